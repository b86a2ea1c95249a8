using System.Text;
using CyUSB;
using GarviMex.USBBridge;
using Xunit;

namespace GarviMex.SCPIManager.Tests
{
    /// <summary>The USBTMC transport and the bridge's firmware jobs, against the stand-in FX3 device.</summary>
    public class UsbTests
    {
        private static UsbBridgeDevice Device => UsbBridgeDevice.Default;

        /// <summary>A USBTMC bulk-OUT packet as the remote client sends it (header, payload, padding).</summary>
        private static byte[] ClientPacket(byte msgId, byte tag, byte[] payload, uint transferSize)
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
        public void CommandThroughUsbtmcReachesTheCoreAndItsReplyComesBack()
        {
            var instrument = new TestInstrument();
            Assert.True(instrument.Start(CommunicationType.USB));
            try
            {
                var command = Encoding.ASCII.GetBytes("*IDN?\n");
                Device.ClientSend(ClientPacket(1, 7, command, (uint)command.Length));
                Device.ClientSend(ClientPacket(2, 8, new byte[0], 1024));

                var reply = Device.ClientReceive(5000);
                Assert.NotNull(reply);
                Assert.Equal(new byte[] { 2, 8, unchecked((byte)~8) }, reply.Take(3));
                var length = BitConverter.ToInt32(reply, 4);
                Assert.Equal(1, reply[8] & 0x01);
                Assert.Equal(TestInstrument.Idn, Encoding.ASCII.GetString(reply, 12, length));
            }
            finally
            {
                SCPIManager.Default.Stop();
            }
        }

        [Fact]
        public void ReadRequestWithNothingToReadLeavesLaterCommandsWorking()
        {
            var instrument = new TestInstrument();
            Assert.True(instrument.Start(CommunicationType.USB));
            try
            {
                // A setting has no reply, so the read request after it finds nothing to send.
                var setting = Encoding.ASCII.GetBytes(":CHAN1:SCAL 0.5\n");
                Device.ClientSend(ClientPacket(1, 1, setting, (uint)setting.Length));
                Device.ClientSend(ClientPacket(2, 2, new byte[0], 1024));
                var command = Encoding.ASCII.GetBytes("*IDN?\n");
                Device.ClientSend(ClientPacket(1, 3, command, (uint)command.Length));
                Device.ClientSend(ClientPacket(2, 4, new byte[0], 1024));

                var reply = Device.ClientReceive(5000);
                Assert.NotNull(reply);
                Assert.Equal(new byte[] { 2, 4, unchecked((byte)~4) }, reply.Take(3));
                Assert.Equal(TestInstrument.Idn, Encoding.ASCII.GetString(reply, 12, BitConverter.ToInt32(reply, 4)));
                Assert.Equal(0.5, instrument.Scale[1]);
            }
            finally
            {
                SCPIManager.Default.Stop();
            }
        }

        [Fact]
        public void FirmwareUpdateProgramsTheImageAndTheAppRestarts()
        {
            var image = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToList();
            var bootProgrammer = Path.GetTempFileName();
            File.WriteAllBytes(bootProgrammer, new byte[] { 1, 2, 3, 4 });
            Tmc.Init();
            Assert.True(Tmc.Default.UsbtmcBridge_Open(null, null, null, isUpdate: true));
            try
            {
                Assert.True(Tmc.Default.StartUpdateImage(bootProgrammer, image, false, out var msg), msg);
                Assert.Equal(image, Device.Eeprom);
                Assert.Equal(UsbState.IsApp, Tmc.Default.UsbState);
                Assert.Equal(UsbBridgeDevice.DeviceMode.App, Device.Mode);
            }
            finally
            {
                Tmc.Default.UsbtmcBridge_Close();
                File.Delete(bootProgrammer);
            }
        }

        [Fact]
        public void WriteSnStoresTheSerialNumberOnTheDevice()
        {
            Tmc.Init();
            Assert.True(Tmc.Default.UsbtmcBridge_Open(null, null, null, isUpdate: true));
            try
            {
                Assert.True(Tmc.Default.UsbtmcBridge_WriteSN(" GMX-0042 "));
                Assert.Equal("GMX-0042", Device.SerialNumber);
            }
            finally
            {
                Tmc.Default.UsbtmcBridge_Close();
            }
        }
    }
}
