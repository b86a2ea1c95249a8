// Part of the CyUSB stand-in: the one device it presents, the oscilloscope's FX3 USB-TMC bridge, kept in
// memory. Its firmware runs in one of three modes (application, boot loader, boot programmer), each listed
// under its own friendly name; endpoint 0 serves the vendor requests the host sends; the bulk pipes carry
// the USBTMC packets of a remote client (ClientSend / ClientReceive stand for that client's side of the
// bridge).
using System.Collections.Concurrent;
using System.Text;

namespace CyUSB
{
    public sealed class UsbBridgeDevice
    {
        public enum DeviceMode { App, BootLoader, BootProgrammer }

        public static readonly UsbBridgeDevice Default = new UsbBridgeDevice();

        internal const int MaxPacketSize = 1024;
        private const int VersionLength = 24;

        private readonly object _lock = new object();
        // Client packets on their way to the host's bulk-IN pipe, and the host reads waiting for them.
        private readonly Queue<byte[]> _toHost = new Queue<byte[]>();
        private readonly Queue<KeyValuePair<byte[], IntPtr>> _reads = new Queue<KeyValuePair<byte[], IntPtr>>();
        private readonly Dictionary<byte[], byte[]> _finished = new Dictionary<byte[], byte[]>();
        // What the host wrote on its bulk-OUT pipe, for the client.
        private readonly BlockingCollection<byte[]> _toClient = new BlockingCollection<byte[]>();
        private bool _relaying;
        private bool _writeSession;
        private string _pendingSerial;

        public DeviceMode Mode { get; private set; } = DeviceMode.App;
        public string FirmwareVersion { get; set; } = "1.0.2.0";
        /// <summary>Ability bits the firmware reports (request 0xDA).</summary>
        public uint Abilities { get; set; } = 0x1;
        public string SerialNumber { get; private set; } = "";
        /// <summary>The firmware image in the I2C EEPROM, booted by request 0xE0.</summary>
        public byte[] Eeprom { get; private set; } = new byte[0];

        internal string FriendlyName => Mode switch
        {
            DeviceMode.App => "GHzScope USB-TMC Device",
            DeviceMode.BootLoader => "GHzGarviMex USB BootLoader Device",
            _ => "GHzGarviMex USB BootProgrammer Device",
        };

        internal ushort ProductId => 0x4720;

        /// <summary>A remote USBTMC client sends a packet through the bridge (one bulk transfer per packet).</summary>
        public void ClientSend(byte[] packet)
        {
            lock (_lock)
            {
                for (var offset = 0; offset < packet.Length; offset += MaxPacketSize)
                    _toHost.Enqueue(packet.Skip(offset).Take(MaxPacketSize).ToArray());
                MatchReads();
            }
        }

        /// <summary>The next packet the host sent to the client, or null when none comes in time.</summary>
        public byte[] ClientReceive(int millisecondsTimeout) =>
            _toClient.TryTake(out var packet, millisecondsTimeout) ? packet : null;

        internal bool ControlRequest(byte reqCode, bool toHost, ushort value, byte[] buf, ref int len)
        {
            lock (_lock)
            {
                var app = Mode == DeviceMode.App;
                switch (reqCode)
                {
                    case 0xBA when app && toHost:
                        return Reply(Encoding.ASCII.GetBytes(FirmwareVersion.PadRight(VersionLength)), buf, ref len);
                    case 0xDA when app && toHost:
                        return Reply(BitConverter.GetBytes(Abilities), buf, ref len);
                    case 0xD9 when app && toHost:
                        return Reply(BitConverter.GetBytes(1u), buf, ref len); // bit 0: running on USB 3.0
                    case 0x20 when app && toHost:
                        return Reply(BitConverter.GetBytes((ushort)MaxPacketSize), buf, ref len);
                    case 0xFF when app && toHost:
                        var pending = new byte[8];
                        BitConverter.GetBytes(_toHost.Sum(p => p.Length)).CopyTo(pending, 0);
                        return Reply(pending, buf, ref len);
                    case 0xC1 when app:
                        _relaying = true;
                        MatchReads();
                        return true;
                    case 0xC0 when app:
                    case 0xC3 when app:
                        _relaying = false;
                        return true;
                    case 0xBC when app:
                        Reenumerate(DeviceMode.BootLoader);
                        return true;
                    case 0xE0:
                        Reenumerate(Eeprom.Length > 0 ? DeviceMode.App : DeviceMode.BootLoader);
                        return true;
                    case 0xA1 when app:
                        _writeSession = true;
                        _pendingSerial = null;
                        return true;
                    case 0xAD when app && _writeSession:
                        _pendingSerial = Encoding.ASCII.GetString(buf, 0, Math.Min(len, buf.Length));
                        return true;
                    case 0xAF when app && _writeSession:
                        if (_pendingSerial != null) SerialNumber = _pendingSerial;
                        _writeSession = false;
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>The boot loader runs an image loaded into RAM: the boot programmer.</summary>
        internal bool RunRamImage(List<byte> image)
        {
            lock (_lock)
            {
                if (Mode != DeviceMode.BootLoader || image == null || image.Count == 0) return false;
                Reenumerate(DeviceMode.BootProgrammer);
                return true;
            }
        }

        /// <summary>The boot programmer, or the application within a write session (cross update), programs the EEPROM.</summary>
        internal bool ProgramEeprom(List<byte> image, bool isCrossUpdate)
        {
            lock (_lock)
            {
                if (image == null || image.Count == 0) return false;
                if (Mode != DeviceMode.BootProgrammer && !(isCrossUpdate && Mode == DeviceMode.App && _writeSession)) return false;
                Eeprom = image.ToArray();
                return true;
            }
        }

        internal void BeginRead(byte[] ov, IntPtr hEvent)
        {
            lock (_lock)
            {
                _reads.Enqueue(new KeyValuePair<byte[], IntPtr>(ov, hEvent));
                MatchReads();
            }
        }

        /// <summary>The data of a finished read, or null when it was aborted or has not finished.</summary>
        internal byte[] FinishRead(byte[] ov)
        {
            lock (_lock)
            {
                if (_finished.Remove(ov, out var data)) return data;
                var others = _reads.Where(r => r.Key != ov).ToList();
                _reads.Clear();
                others.ForEach(_reads.Enqueue);
                return null;
            }
        }

        internal void AbortReads()
        {
            lock (_lock)
            {
                foreach (var read in _reads) PInvoke.SetEvent(read.Value);
                _reads.Clear();
            }
        }

        internal bool HostWrite(byte[] buf, int len)
        {
            lock (_lock)
            {
                if (Mode != DeviceMode.App) return false;
                _toClient.Add(buf.Take(len).ToArray());
                return true;
            }
        }

        private void MatchReads()
        {
            while (_relaying && Mode == DeviceMode.App && _reads.Count > 0 && _toHost.Count > 0)
            {
                var read = _reads.Dequeue();
                _finished[read.Key] = _toHost.Dequeue();
                PInvoke.SetEvent(read.Value);
            }
        }

        /// <summary>The device restarts in another mode: pipes and sessions of the old firmware are gone.</summary>
        private void Reenumerate(DeviceMode mode)
        {
            Mode = mode;
            _relaying = false;
            _writeSession = false;
            _toHost.Clear();
            foreach (var read in _reads) PInvoke.SetEvent(read.Value);
            _reads.Clear();
        }

        private static bool Reply(byte[] data, byte[] buf, ref int len)
        {
            len = Math.Min(Math.Min(len, buf.Length), data.Length);
            Array.Copy(data, buf, len);
            return true;
        }
    }
}
