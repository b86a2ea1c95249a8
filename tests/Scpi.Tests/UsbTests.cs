using System.Text;
using CyUSB;
using GarviMex.Oscilloscope;
using Xunit;

namespace GarviMex.Scpi.Tests
{
    /// <summary>The program's USBTMC transport and the bridge's tools, against the stand-in FX3 device.</summary>
    [Collection("Program")]
    public class UsbTests
    {
        private static UsbBridgeDevice Device => UsbBridgeDevice.Default;
        private readonly RemoteProgram _Program;

        public UsbTests(RemoteProgram program) => _Program = program;

        /// <summary>One command sent as a USBTMC client does (DEV_DEP_MSG_OUT), and the reply to REQUEST_DEV_DEP_MSG_IN.</summary>
        private static string UsbQuery(string command, byte tag)
        {
            var payload = Encoding.ASCII.GetBytes(command + "\n");
            Device.ClientSend(Packet(1, tag, payload, (uint)payload.Length));
            if (!command.Contains("?")) return null;
            Device.ClientSend(Packet(2, (byte)(tag + 1), new byte[0], 1024));
            var reply = Device.ClientReceive(5000);
            Assert.NotNull(reply);
            return Encoding.ASCII.GetString(reply, 12, BitConverter.ToInt32(reply, 4));
        }

        private static byte[] Packet(byte msgId, byte tag, byte[] payload, uint transferSize)
        {
            var packet = new byte[12 + (payload.Length + 3) / 4 * 4];
            packet[0] = msgId;
            packet[1] = tag;
            packet[2] = (byte)~tag;
            BitConverter.GetBytes(transferSize).CopyTo(packet, 4);
            packet[8] = 0x01;
            payload.CopyTo(packet, 12);
            return packet;
        }

        [Fact]
        public void CommandThroughUsbtmcReachesThePresenter()
        {
            UsbQuery(":CHANnel3:OFFSet 1.5", 10);
            Assert.Equal("1.50000E+000", UsbQuery(":CHAN3:OFFS?", 20));
        }

        [Fact]
        public void FirmwareUpdateRunsOnTheBridgeOfTheRunningTransport()
        {
            var boot = Path.GetTempFileName();
            var image = Path.GetTempFileName();
            var bytes = Enumerable.Range(0, 5000).Select(i => (byte)(i * 13)).ToArray();
            File.WriteAllBytes(boot, new byte[] { 1, 2, 3, 4 });
            File.WriteAllBytes(image, bytes);
            try
            {
                Assert.True(RemoteEntry.UpdateFirmware(boot, image, out var message), message);
                Assert.Equal(bytes, Device.Eeprom);
                Assert.Equal(UsbBridgeDevice.DeviceMode.App, Device.Mode);
            }
            finally
            {
                // The transport ended with the bridge's restart: the remote control starts again.
                SCPIManager.SCPIManager.Default.Stop();
                _Program.OnUi(() => RemoteEntry.Start(_Program.Form, _Program.Config));
                File.Delete(boot);
                File.Delete(image);
            }
        }

        [Fact]
        public void SerialNumberWrittenIsTheOneTheInstrumentReports()
        {
            var old = _Program.Config.SERIAL_NUMBER;
            try
            {
                Assert.True(RemoteEntry.WriteSerialNumber(" GMX-0042 ", _Program.Config));
                Assert.Equal("GMX-0042", Device.SerialNumber);
                Assert.Equal("GMX-0042", _Program.Query(":SYST:INFO?").Split(',')[1]);
            }
            finally
            {
                _Program.Config.SERIAL_NUMBER = old;
            }
        }
    }
}
