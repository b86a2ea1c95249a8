using GarviMex.MathExt;
using Xunit;

namespace MathExt.Tests
{
    public class SpectrumTests
    {
        internal const double Dt = 1e-6;

        internal static double[] Sine(int n, double cyclesPerNfft, int nfft, double amplitude) =>
            Enumerable.Range(0, n).Select(i => amplitude * Math.Sin(2 * Math.PI * cyclesPerNfft * i / nfft)).ToArray();

        [Fact]
        public void FftOfSinePeaksAtItsFrequency()
        {
            // A little noise gives the spectrum the pits on both sides of a peak that FindPeaks measures from.
            var random = new Random(3);
            var vec = new Vector(Sine(1024, 100, 1024, 2).Select(o => o + 1e-3 * (random.NextDouble() - 0.5)), "s", "V", Dt);

            var fft = Execute.FFT(vec, WindowType.Hann, FFTResultOpt.Ampltd, 1024, FFTCoordUnit.Vrms);

            Assert.Equal(512, fft.Elements.GetLength(1));
            Assert.Equal("Hz", fft.XUnit);
            Assert.Equal("V", fft.YUnit);
            Assert.Equal(1 / (Dt * 1024), fft.SampInterval, 6);
            var row = fft.Elements.ToEnumerable().ToArray();
            Assert.Equal(100, Array.IndexOf(row, row.Max()));
            Assert.Equal(2, row[100], 3);

            var peaks = FindPeaks.FindMarkablePeaks(fft.Elements, 3, 0.5, 0.1);
            Assert.Equal(100, Assert.Single(peaks).Item1);
        }

        [Fact]
        public void FftOfAnyLengthInDbUnits()
        {
            // 1000 points is no power of two; 2 V gives 20·lg(2) + 120 dBμV.
            var vec = new Vector(Sine(1000, 50, 1000, 2), "s", "V", Dt);

            var fft = Execute.FFT(vec, WindowType.Rectangle, FFTResultOpt.Ampltd, 1000, FFTCoordUnit.dBμV);

            var row = fft.Elements.ToEnumerable().ToArray();
            Assert.Equal(500, row.Length);
            Assert.Equal(50, Array.IndexOf(row, row.Max()));
            Assert.Equal(20 * Math.Log10(2) + 120, row[50], 6);
            Assert.Equal("dBμV", fft.YUnit);
        }

        [Fact]
        public void FirLowPassKeepsLowToneOnly()
        {
            // 20 kHz at 1 V plus 250 kHz at 0.3 V; a 100 kHz windowed-FIR low-pass (cut-off given as f1).
            var x = new Vector(Enumerable.Range(0, 400).Select(i => Math.Sin(2 * Math.PI * i / 50) + 0.3 * Math.Sin(2 * Math.PI * i / 4)), "s", "V", Dt);

            var y = Execute.Filter(x, "", 100e3, 0, FilterResponseType.LowPass, 40);

            Assert.Equal(400, y.Elements.GetLength(1));
            var middle = y.Elements.ToEnumerable().Skip(50).Take(300).ToArray();
            Assert.Equal(1, middle.Max(), 1);
            Assert.Equal(-1, middle.Min(), 1);
        }

        [Fact]
        public void FirHighPassKeepsHighToneOnly()
        {
            // The same two tones through a 100 kHz windowed-FIR high-pass (cut-off given as f1).
            var x = new Vector(Enumerable.Range(0, 400).Select(i => Math.Sin(2 * Math.PI * i / 50) + 0.3 * Math.Sin(2 * Math.PI * i / 4)), "s", "V", Dt);

            var y = Execute.Filter(x, "", 100e3, 0, FilterResponseType.HighPass, 40);

            Assert.Equal(400, y.Elements.GetLength(1));
            var middle = y.Elements.ToEnumerable().Skip(50).Take(300).ToArray();
            Assert.Equal(0.3, middle.Max(), 1);
            Assert.Equal(-0.3, middle.Min(), 1);
        }
    }
}
