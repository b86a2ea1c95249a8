// Part of the stand-in for the Windows devcon tool and the HID touch screen it switches (GarviMex.Touch):
// one touch screen of the device list file as a HID device. Its report descriptor is a Digitizer /
// Touch Screen application collection (one finger: tip switch, X, Y); it sends no reports.
using System.Text.RegularExpressions;
using HidSharp;

namespace DevCon
{
    public sealed class TouchScreenDevice : HidDevice
    {
        // GUID_DEVINTERFACE_HID, the interface class a HID device path ends with.
        private const string HidInterface = "{4d1e55b2-f16f-11cf-88cb-001111000030}";

        private static readonly byte[] ReportDescriptor =
        {
            0x05, 0x0D,       // Usage Page (Digitizers)
            0x09, 0x04,       // Usage (Touch Screen)
            0xA1, 0x01,       // Collection (Application)
            0x85, 0x01,       //   Report ID (1)
            0x09, 0x22,       //   Usage (Finger)
            0xA1, 0x02,       //   Collection (Logical)
            0x09, 0x42,       //     Usage (Tip Switch)
            0x15, 0x00,       //     Logical Minimum (0)
            0x25, 0x01,       //     Logical Maximum (1)
            0x75, 0x01,       //     Report Size (1)
            0x95, 0x01,       //     Report Count (1)
            0x81, 0x02,       //     Input (Data, Variable, Absolute)
            0x75, 0x07,       //     Report Size (7)
            0x81, 0x03,       //     Input (Constant)
            0x05, 0x01,       //     Usage Page (Generic Desktop)
            0x09, 0x30,       //     Usage (X)
            0x09, 0x31,       //     Usage (Y)
            0x26, 0xFF, 0x7F, //     Logical Maximum (32767)
            0x75, 0x10,       //     Report Size (16)
            0x95, 0x02,       //     Report Count (2)
            0x81, 0x02,       //     Input (Data, Variable, Absolute)
            0xC0,             //   End Collection
            0xC0,             // End Collection
        };

        private readonly string _InstanceId;

        public TouchScreenDevice(string instanceId)
        {
            _InstanceId = instanceId;
        }

        /// <summary>HID\VID_0EEF&amp;PID_C000&amp;COL01\7&amp;2A8E5F0&amp;0&amp;0000 -> \\?\hid#vid_0eef&amp;pid_c000&amp;col01#7&amp;2a8e5f0&amp;0&amp;0000#{4d1e55b2-...}</summary>
        public override string DevicePath => @"\\?\" + _InstanceId.Replace('\\', '#').ToLowerInvariant() + "#" + HidInterface;

        public override int VendorID => IdPart("VID");

        public override int ProductID => IdPart("PID");

        public override int ReleaseNumberBcd => 0;

        public override string GetFileSystemName() => DevicePath;

        public override string GetFriendlyName() => "HID touch screen (stand-in)";

        public override byte[] GetRawReportDescriptor() => (byte[])ReportDescriptor.Clone();

        // Report ID, tip switch byte, X and Y.
        public override int GetMaxInputReportLength() => 6;

        public override int GetMaxOutputReportLength() => 0;

        public override int GetMaxFeatureReportLength() => 0;

        protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig)
        {
            throw new NotSupportedException("The stand-in touch screen sends no reports.");
        }

        private int IdPart(string name)
        {
            var match = Regex.Match(_InstanceId, name + "_([0-9A-Fa-f]{4})");
            return match.Success ? Convert.ToInt32(match.Groups[1].Value, 16) : 0;
        }
    }
}
