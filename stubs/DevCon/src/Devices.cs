// Part of the stand-in for the Windows devcon tool and the HID touch screen it switches (GarviMex.Touch):
// the devices of this machine as Windows lists them, i.e. HidSharp's own list plus the enabled
// touch screens of the device list file (a disabled device drops out, as on Windows).
using HidSharp;

namespace DevCon
{
    public sealed class Devices : DeviceList
    {
        public static Devices Local { get; } = new Devices();

        private Devices()
        {
        }

        public override bool AreDriversBeingInstalled => DeviceList.Local.AreDriversBeingInstalled;

        public override IEnumerable<Device> GetAllDevices()
        {
            return DeviceList.Local.GetAllDevices()
                .Concat(TouchScreens.Read().Where(x => x.Enabled).Select(x => new TouchScreenDevice(x.InstanceId)));
        }
    }
}
