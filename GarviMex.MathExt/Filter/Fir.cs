/*
 * Designs FIR filter taps in two ways. The first is frequency sampling, where the desired
 * amplitude is given either as samples or as breakpoints that CreateDesiredAmpl interpolates. The
 * second is windowing, where ideal sinc lowpass responses from IdealLp are added and subtracted
 * into highpass, bandpass or bandstop shapes and then multiplied by a window. Lowpass and bandstop
 * results go through Window, which also scales them to unity DC gain. Highpass and bandpass
 * results are windowed inline without that scaling.
 */
using System;
using System.Linq;

namespace GarviMex.MathExt.Filter
{
    public static class Fir
    {
        /// <summary>
        /// Linearly interpolates the piecewise-linear magnitude spec (freqCoord in radians, 0..π)
        /// at M1+1 evenly spaced points. freqCoord needs at least two entries, and N must be
        /// positive.
        /// </summary>
        private static double[] CreateDesiredAmpl(int N, double[] freqCoord, double[] magCoord)
        {
            // M1 is the highest sample index. Integer division makes N=20 and N=21 give 9 and 10,
            // so the result has N/2 or (N+1)/2 entries.
            var M1 = (N - 1) / 2;
            var amp = new double[M1 + 1];
            // Spacing between samples matches the DFT bins 2πk/N. For example, N=21 gives M1=10 and dw=2π/21.
            var dw = 2 * Math.PI / N;
            var coordIndex = 0;
            var freq = 0.0;
            for (var k = 0; k <= M1; k++)
            {
                // Straight-line interpolation on the current segment. Past the last breakpoint, or
                // before the first, the nearest segment is extrapolated.
                amp[k] = magCoord[coordIndex] +
                         (freq - freqCoord[coordIndex]) *
                         (magCoord[coordIndex + 1] - magCoord[coordIndex]) /
                         (freqCoord[coordIndex + 1] - freqCoord[coordIndex]);
                // freq is advanced before the segment check, so the next sample uses the segment
                // its frequency falls in. The index moves at most one segment per step and stops
                // at the last one, so coordIndex+1 stays inside freqCoord.
                freq += dw;
                //如果达到区间临界值，下一个区间
                if (freq > freqCoord[coordIndex + 1] && coordIndex < freqCoord.Length - 2)
                {
                    ++coordIndex;
                }
            }

            return amp;
        }

        /// <summary>
        /// Each tap is an inverse DFT of real amplitude samples with the linear-phase delay M2
        /// folded in. symm 1 gives a symmetric cosine form and any other value an antisymmetric
        /// sine form. desiredFreqResponse must reach index M2 for odd N, N/2-1 for even N with symm
        /// 1, and N/2 in the other even case.
        /// </summary>
        public static double[] CreateByFS(int N, double[] desiredFreqResponse, int symm = 1)
        {
            double wk, h;
            var hn = new double[N];
            // 处理对称点
            var M2 = (N - 1) * 1.0 / 2;

            switch (symm)
            {
                case 1:
                {
                    if (N % 2 == 1)
                    {
                        for (var n = 0; n < N; n++)
                        {
                            h = desiredFreqResponse[0];
                            wk = 2 * Math.PI * (n - M2) / N;
                            // Example N=5: M2=2 and k runs 1..2, so hn[n] = (H0 +
                            // 2H1·cos(2π(n-2)/5) + 2H2·cos(4π(n-2)/5))/5.
                            for (var k = 1; k <= M2; k++) h += 2.0 * desiredFreqResponse[k] * Math.Cos(wk * k);
                            hn[n] = h / N;
                        }
                    }
                    else
                    {
                        for (var n = 0; n < N; n++)
                        {
                            h = desiredFreqResponse[0];
                            wk = 2 * Math.PI * (n - M2) / N;
                            // The Nyquist sample is left out because its weight cos(π(n-M2)) is
                            // zero when n-M2 is a half integer.
                            for (var k = 1; k <= N / 2 - 1; k++) h += 2.0 * desiredFreqResponse[k] * Math.Cos(wk * k);
                            hn[n] = h / N;
                        }
                    }

                    break;
                }
                default:
                {
                    if (N % 2 == 1)
                    {
                        for (var n = 0; n < N; n++)
                        {
                            // There is no DC term because the sine weight is zero at k=0, so
                            // desiredFreqResponse[0] is never read here.
                            h = 0;
                            // The offset is M2-n, so tap n and tap N-1-n come out with opposite
                            // signs.
                            wk = 2 * Math.PI * (M2 - n) / N;
                            for (var k = 1; k <= M2; k++) h += 2.0 * desiredFreqResponse[k] * Math.Sin(wk * k);
                            hn[n] = h / N;
                        }
                    }
                    else
                    {
                        for (var n = 0; n < N; n++)
                        {
                            // For even N the antisymmetric case has a Nyquist term at k=N/2,
                            // weighted by sin(π(M2-n)).
                            h = desiredFreqResponse[N / 2] * Math.Sin(Math.PI * (M2 - n));
                            wk = 2 * Math.PI * (M2 - n) / N;
                            for (var k = 1; k <= N / 2 - 1; k++) h += 2.0 * desiredFreqResponse[k] * Math.Sin(wk * k);
                            hn[n] = h / N;
                        }
                    }

                    break;
                }
            }

            return hn;
        }

        public static double[] CreateByFS(int N, double[] freqCoord, double[] magCoord)
        {
            // The interpolated amplitude feeds the symmetric form, since symm keeps its default of
            // 1.
            var desiredAmpl = CreateDesiredAmpl(N, freqCoord, magCoord);
            return CreateByFS(N, desiredAmpl);
        }

        /// <summary>
        /// order is the filter order and gives order+1 taps. wc1 and wc2 are fractions of π, so
        /// wc1=0.25 means π/4 rad per sample. Highpass and bandstop need an odd tap count, i.e. an
        /// even order, and return an empty array otherwise.
        /// </summary>
        public static double[] CreateByWindow(int order, WindowType window, FilterResponseType filterType, double wc1 = 0.1,
            double wc2 = 0.6)
        {
            double[] h;
            order += 1;
            wc1 *= Math.PI;
            wc2 *= Math.PI;

            if (order % 2 == 0 && filterType == FilterResponseType.BandStop)
                return Array.Empty<double>();

            switch (filterType)
            {
                //理想高通滤波器
                case FilterResponseType.HighPass:
                {
                    if (order % 2 == 0) return Array.Empty<double>();

                    // For odd lengths, IdealLp at π is a unit impulse at the centre tap, since
                    // sin(π(n-alpha)) is zero at every other tap. Subtracting the wc1 lowpass from
                    // it leaves the highpass.
                    var resA = IdealLp(Math.PI, order);
                    h = IdealLp(wc1, order);
                    for (var i = 0; i < order; i++) h[i] = resA[i] - h[i];

                    break;
                }
                //理想带通滤波器
                case FilterResponseType.BandPass:
                {
                    // The difference of two lowpasses keeps the band between wc1 and wc2.
                    var resB = IdealLp(wc2, order);
                    h = IdealLp(wc1, order);
                    for (var i = 0; i < order; i++) h[i] = resB[i] - h[i];

                    break;
                }
                //理想带阻滤波器
                case FilterResponseType.BandStop:
                {
                    var resB = IdealLp(wc2, order);
                    h = IdealLp(wc1, order);
                    var resA = IdealLp(Math.PI, order);
                    // Impulse minus the wc2 lowpass plus the wc1 lowpass, which is a lowpass below
                    // wc1 added to a highpass above wc2.
                    for (var i = 0; i < order; i++) h[i] = resA[i] - resB[i] + h[i];

                    break;
                }
                //理想低通滤波器
                default:
                {
                    h = IdealLp(wc1, order);
                    break;
                }
            }

            if (filterType == FilterResponseType.HighPass || filterType == FilterResponseType.BandPass)
                return h.Zip(Algorithm.GetWindowCoefficient(h.Length, window), (x, y) => x * y).ToArray();
            return Window(h, window);
        }

        /// <summary>
        /// Ideal sinc lowpass with N taps. alpha is (N-1)/2 as a real number, so for even N the
        /// response is centred between two taps and stays symmetric.
        /// </summary>
        public static double[] IdealLp(double wc, int N)
        {
            // alpha equals an integer n only for odd N, so the centre branch runs once for odd N
            // and never for even N. Example N=5, wc=π/2: hd[2]=0.5 and hd[1]=hd[3]=1/π.
            var alpha = (N - 1) / 2.0;
            var hd = new double[N];
            var n = 0;
            while (n < N)
            {
                if (n == alpha)
                    hd[n] = wc / Math.PI;
                else
                    hd[n] = Math.Sin(wc * (n - alpha)) / (Math.PI * (n - alpha));

                n++;
            }

            return hd;
        }

        private static double[] Window(double[] hd, WindowType window)
        {
            // Taps are multiplied pointwise by window coefficients of the same length before the
            // gain is scaled.
            var N = hd.Count();
            var res = Algorithm.GetWindowCoefficient(N, window);
            var win = hd.Zip(res, (x, y) => x * y).ToArray();
            // Normalises the coefficients to sum to 1, which gives unity DC gain. This divides by
            // zero if the sum is 0, so highpass and bandpass taps are not passed here.
            var v = 1 / win.Sum();
            Algorithm.Multiply_(win, v);
            return win;
        }
    }
}
