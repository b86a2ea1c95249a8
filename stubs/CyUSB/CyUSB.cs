// Stand-in for CyUSB.dll, the Cypress FX3 USB device library (Windows only; it needs its kernel
// driver). Only the members that GarviMex.USBBridge calls. Instead of the USB bus it lists the one
// in-memory device of UsbBridgeDevice.Default; the endpoints hand bytes to and from that device, and
// the overlapped-transfer events are managed wait handles instead of kernel32 events.
using System.Runtime.InteropServices;

namespace CyUSB
{
    public enum XMODE { BUFFERED, DIRECT }

    public enum FX3_FWDWNLOAD_MEDIA_TYPE { RAM, I2CE2PROM }

    public enum FX3_FWDWNLOAD_ERROR_CODE { SUCCESS, FAILURE }

    public static class CyConst
    {
        /// <summary>Bytes the library reserves for the signal of one overlapped transfer.</summary>
        public const int OverlapSignalAllocSize = 32;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OVERLAPPED
    {
        public IntPtr Internal;
        public IntPtr InternalHigh;
        public int Offset;
        public int OffsetHigh;
        public IntPtr hEvent;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ISO_PKT_INFO
    {
        public ushort Status;
        public ushort Length;
    }

    /// <summary>Event handles of the overlapped transfers (kernel32 events on Windows).</summary>
    public static class PInvoke
    {
        private const uint WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 0x102, WAIT_FAILED = 0xFFFFFFFF;
        private static readonly Dictionary<IntPtr, EventWaitHandle> _events = new Dictionary<IntPtr, EventWaitHandle>();
        private static long _lastHandle;

        public static IntPtr CreateEvent(uint lpEventAttributes, uint bManualReset, uint bInitialState, uint lpName)
        {
            var handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
            lock (_events)
                _events[handle] = new EventWaitHandle(bInitialState != 0, bManualReset != 0 ? EventResetMode.ManualReset : EventResetMode.AutoReset);
            return handle;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            lock (_events)
            {
                if (!_events.TryGetValue(handle, out var ev)) return false;
                _events.Remove(handle);
                ev.Dispose();
                return true;
            }
        }

        public static uint WaitForSingleObject(IntPtr handle, uint milliseconds)
        {
            var ev = Find(handle);
            if (ev == null) return WAIT_FAILED;
            return ev.WaitOne(milliseconds == uint.MaxValue ? Timeout.Infinite : (int)milliseconds) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
        }

        internal static void SetEvent(IntPtr handle) => Find(handle)?.Set();

        private static EventWaitHandle Find(IntPtr handle)
        {
            lock (_events)
                return _events.TryGetValue(handle, out var ev) ? ev : null;
        }
    }

    /// <summary>The devices present when the list is made (one enumeration of the bus).</summary>
    public class USBDeviceList
    {
        private readonly List<USBDevice> _devices = new List<USBDevice>();

        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;

        public USBDeviceList(byte deviceMask)
        {
            _devices.Add(new CyFX3Device(UsbBridgeDevice.Default));
        }

        public int Count => _devices.Count;

        public USBDevice this[int index] => _devices[index];
    }

    public class USBDevice
    {
        public string FriendlyName { get; protected set; } = "";
        public ushort ProductID { get; protected set; }
    }

    public class CyUSBDevice : USBDevice
    {
        public CyControlEndPoint ControlEndPt { get; protected set; }
        public CyBulkEndPoint BulkInEndPt { get; protected set; }
        public CyBulkEndPoint BulkOutEndPt { get; protected set; }
    }

    public class CyFX3Device : CyUSBDevice
    {
        private readonly UsbBridgeDevice _device;

        internal CyFX3Device(UsbBridgeDevice device)
        {
            _device = device;
            FriendlyName = device.FriendlyName;
            ProductID = device.ProductId;
            ControlEndPt = new CyControlEndPoint(device);
            // Only the application firmware has the bulk pipes; the boot modes have endpoint 0 alone.
            if (device.Mode == UsbBridgeDevice.DeviceMode.App)
            {
                BulkInEndPt = new CyBulkEndPoint(device, true);
                BulkOutEndPt = new CyBulkEndPoint(device, false);
            }
        }

        public FX3_FWDWNLOAD_ERROR_CODE DownloadFw(string fileName, FX3_FWDWNLOAD_MEDIA_TYPE mediaType, bool isCrossUpdate)
        {
            if (!File.Exists(fileName)) return FX3_FWDWNLOAD_ERROR_CODE.FAILURE;
            return DownloadFw(File.ReadAllBytes(fileName).ToList(), mediaType, isCrossUpdate);
        }

        public FX3_FWDWNLOAD_ERROR_CODE DownloadFw(List<byte> image, FX3_FWDWNLOAD_MEDIA_TYPE mediaType, bool isCrossUpdate)
        {
            var ok = mediaType == FX3_FWDWNLOAD_MEDIA_TYPE.RAM
                ? _device.RunRamImage(image)
                : _device.ProgramEeprom(image, isCrossUpdate);
            return ok ? FX3_FWDWNLOAD_ERROR_CODE.SUCCESS : FX3_FWDWNLOAD_ERROR_CODE.FAILURE;
        }

        public string GetFwErrorString(FX3_FWDWNLOAD_ERROR_CODE code) =>
            code == FX3_FWDWNLOAD_ERROR_CODE.SUCCESS ? "Succeeded" : "Failed";

        public bool IsBootLoaderRunning() => _device.Mode == UsbBridgeDevice.DeviceMode.BootLoader;
    }

    /// <summary>Endpoint 0: vendor requests set up by the properties, then sent by Read/Write/XferData.</summary>
    public class CyControlEndPoint
    {
        private readonly UsbBridgeDevice _device;

        internal CyControlEndPoint(UsbBridgeDevice device) => _device = device;

        public byte Target { get; set; }
        public byte ReqType { get; set; }
        public byte Direction { get; set; }
        public byte ReqCode { get; set; }
        public ushort Value { get; set; }
        public ushort Index { get; set; }
        public uint TimeOut { get; set; } = 10000;

        public bool Read(ref byte[] buf, ref int len)
        {
            Direction = 0x80;
            return XferData(ref buf, ref len);
        }

        public bool Write(ref byte[] buf, ref int len)
        {
            Direction = 0x00;
            return XferData(ref buf, ref len);
        }

        public bool XferData(ref byte[] buf, ref int len) =>
            _device.ControlRequest(ReqCode, (Direction & 0x80) != 0, Value, buf, ref len);
    }

    /// <summary>A bulk pipe of the device: IN gives the bytes the device sends, OUT takes the host's bytes.</summary>
    public class CyBulkEndPoint
    {
        private readonly UsbBridgeDevice _device;
        private readonly bool _isIn;

        internal CyBulkEndPoint(UsbBridgeDevice device, bool isIn)
        {
            _device = device;
            _isIn = isIn;
        }

        public uint TimeOut { get; set; } = 10000;
        public int MaxPktSize => UsbBridgeDevice.MaxPacketSize;
        public XMODE XferMode { get; set; } = XMODE.DIRECT;

        public bool BeginDataXfer(ref byte[] singleXfer, ref byte[] buffer, ref int len, ref byte[] ov)
        {
            if (!_isIn) return false;
            _device.BeginRead(ov, EventOf(ov));
            return true;
        }

        public bool WaitForXfer(IntPtr ovlEvent, uint tOut) => PInvoke.WaitForSingleObject(ovlEvent, tOut) == 0;

        public bool FinishDataXfer(ref byte[] singleXfer, ref byte[] buffer, ref int len, ref byte[] ov)
        {
            var data = _device.FinishRead(ov);
            if (data == null)
            {
                len = 0;
                return false;
            }
            len = Math.Min(data.Length, buffer.Length);
            Array.Copy(data, buffer, len);
            return true;
        }

        public bool Abort()
        {
            _device.AbortReads();
            return true;
        }

        public bool XferData(ref byte[] buf, ref int len)
        {
            if (_isIn) return false;
            return _device.HostWrite(buf, len);
        }

        private static IntPtr EventOf(byte[] ov)
        {
            var handle = GCHandle.Alloc(ov, GCHandleType.Pinned);
            try
            {
                return ((OVERLAPPED)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(OVERLAPPED))).hEvent;
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
