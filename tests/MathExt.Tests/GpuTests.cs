using GarviMex.MathExt;
using GarviMex.MathExtGPU;
using Xunit;

namespace MathExt.Tests
{
    public class GpuTests
    {
        [Theory]
        [InlineData(FFTCoordUnit.Vrms)]
        [InlineData(FFTCoordUnit.dBmV)]
        public void FftGpuOfSineMatchesCpuFft(FFTCoordUnit unit)
        {
            const int nfft = 1024;
            var sine = SpectrumTests.Sine(nfft, 100, nfft, 2);
            var cpu = Execute.FFT(new Vector(sine, "s", "V", SpectrumTests.Dt), WindowType.Hann, FFTResultOpt.Ampltd, nfft, unit)
                .Elements.ToEnumerable().ToArray();

            var fft = new FFTGPU();
            Assert.True(fft.Excute(sine.Select(o => (float)o).ToArray(), WindowType.Hann, (float)(1 / (SpectrumTests.Dt * nfft)),
                FFTResultOpt.Ampltd, unit, nfft, out var gpu));

            Assert.Equal(nfft / 2, gpu.Length);
            Assert.Equal(100, Array.IndexOf(gpu, gpu.Max()));
            // Bins well above the float noise floor agree with the double-precision CPU spectrum.
            for (int k = 0; k < gpu.Length; k++)
                if (cpu[k] > (unit == FFTCoordUnit.Vrms ? 1e-4 : -20))
                    Assert.Equal(cpu[k], gpu[k], unit == FFTCoordUnit.Vrms ? 1e-4 : 1e-2);
        }

        [Fact]
        public void FftGpuOfALongerSourceTransformsItsFirstNfftSamples()
        {
            const int nfft = 1024;
            var sine = SpectrumTests.Sine(1500, 100, nfft, 2);
            var cpu = Execute.FFT(new Vector(sine.Take(nfft), "s", "V", SpectrumTests.Dt), WindowType.Hann, FFTResultOpt.Ampltd, nfft, FFTCoordUnit.Vrms)
                .Elements.ToEnumerable().ToArray();

            var fft = new FFTGPU();
            Assert.True(fft.Excute(sine.Select(o => (float)o).ToArray(), WindowType.Hann, (float)(1 / (SpectrumTests.Dt * nfft)),
                FFTResultOpt.Ampltd, FFTCoordUnit.Vrms, nfft, out var gpu));

            Assert.Equal(nfft / 2, gpu.Length);
            Assert.Equal(2, gpu[100], 2);
            for (int k = 0; k < gpu.Length; k++)
                if (cpu[k] > 1e-4)
                    Assert.Equal(cpu[k], gpu[k], 1e-4);
        }

        [Fact]
        public void EyeDiagramGpuGivesTheEdgePositionsOfItsSource()
        {
            var square = Enumerable.Range(0, 200).Select(i => (float)(i / 10 % 2)).ToArray();
            var eye = new EyeDiagramGPU();

            Assert.True(eye.Excute(square, 1, 0, 0.2f, 256, 20, out var result, out _));
            Assert.Equal(Enumerable.Range(1, 19).Select(k => 10 * k - 0.5f), result.Take(19));
            Assert.All(result.Skip(19), x => Assert.Equal(0, x));
        }
    }
}
