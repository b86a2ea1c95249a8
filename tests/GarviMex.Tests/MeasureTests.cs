using GarviMex.Measure;
using Xunit;

namespace GarviMex.Tests
{
    public class MeasureTests
    {
        // 10 periods of 100 samples, high (3.3) for the first 30 of each, low (0) for the rest.
        private static double[] Square()
        {
            var buf = new double[1000];
            for (int i = 0; i < buf.Length; i++) buf[i] = i % 100 < 30 ? 3.3 : 0;
            return buf;
        }

        [Fact]
        public void SquareWaveMeasurements()
        {
            using var calc = new Calculator(Square());

            var period = calc.Take(MeasParameter.Period);
            Assert.Equal(100, period[1] - period[0], 1);
            var freq = calc.Take(MeasParameter.Freq);
            Assert.Equal(100, freq[1] - freq[0], 1);
            var width = calc.Take(MeasParameter.PWidth);
            Assert.Equal(30, width[1] - width[0], 1);
            var amp = calc.Take(MeasParameter.Amplitude);
            Assert.Equal(3.3, amp[0] - amp[1], 0.01); // within one histogram bin
            Assert.Equal(3.3, calc.Take(MeasParameter.Max)[0], 6);
            Assert.Equal(0.99, calc.Take(MeasParameter.Average)[0], 6);
        }
    }
}
