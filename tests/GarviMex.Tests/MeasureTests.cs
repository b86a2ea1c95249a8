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
            Assert.Equal(3.3, calc.Take(MeasParameter.HistAmp)[0], 0.01);
            Assert.Equal(3.3, calc.Take(MeasParameter.Max)[0], 6);
            Assert.Equal(0.99, calc.Take(MeasParameter.Average)[0], 6);
        }

        [Fact]
        public void SquareWaveBelowZeroHasItsPeriodsAndBurst()
        {
            var low = Square().Select(x => x - 3.3).ToArray();
            using var calc = new Calculator(Square());
            using var below = new Calculator(low);

            Assert.Equal(calc.Take(MeasParameter.NPeriods), below.Take(MeasParameter.NPeriods));
            Assert.Equal(calc.Take(MeasParameter.BurstLen), below.Take(MeasParameter.BurstLen));
        }

        [Fact]
        public void RampWithoutAFullPeriodTakesItsCycleAreasFromTheWholeWindow()
        {
            // -1 to 1: one middle crossing, so no period.
            using var calc = new Calculator(Enumerable.Range(0, 1000).Select(i => i / 499.5 - 1).ToArray());

            Assert.Equal(calc.Take(MeasParameter.PosArea)[0], calc.Take(MeasParameter.CycPosArea)[0], 6);
            Assert.Equal(calc.Take(MeasParameter.NegArea)[0], calc.Take(MeasParameter.CycNegArea)[0], 6);
        }

        [Fact]
        public void SigmaRangePastTheTopCountsItsSamplesOnce()
        {
            // 1 for 99 samples of each 100, 0 for the rest: the range of one sigma around the
            // average starts inside the bins and ends past the top.
            using var calc = new Calculator(Enumerable.Range(0, 1000).Select(i => i % 100 == 0 ? 0.0 : 1.0).ToArray());

            Assert.Equal(0.99, calc.Take(MeasParameter.HistMu1Sigma)[0], 6);
        }

        [Fact]
        public void NPeriodsOfACrossingListWithOnlyItsFirstEntryInTheMiddleIsNone()
        {
            Assert.Null(Calculator.TakeNPeriods(new List<(double, int)> { (5, 0), (8, 1) }));
        }
    }
}
