using Xunit;

namespace GarviMex.SCPIManager.Tests
{
    public class LxiTests
    {
        [Fact]
        public void StartAndStopWithTheLxiFlag()
        {
            // The VXI-11 server and portmapper run on worker threads of their own: a library that
            // cannot be loaded there would end the whole process.
            var instrument = new TestInstrument();
            Assert.True(instrument.Start(CommunicationType.LXI));
            Thread.Sleep(200);
            SCPIManager.Default.Stop();
            Assert.DoesNotContain(instrument.Log, line => line.StartsWith("Error"));
        }
    }
}
