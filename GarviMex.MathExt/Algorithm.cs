using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.MathExt
{
    /// <summary>
    /// 数值算法：索引序列、插值、随机数、D触发器、直方图、窗函数、FFT
    /// </summary>
    public static class Algorithm
    {
        /// <summary>
        /// start, start+stride, ... 小于end
        /// </summary>
        public static IEnumerable<int> Range(int start, int stride, int end)
        {
            if (stride <= 0) stride = 1;
            for (int i = start; i < end; i += stride) yield return i;
        }

        #region - 插值 -

        /// <summary>
        /// 线性插值：row[start..start+len)每点变为times点，末点之后保持
        /// </summary>
        public static double[] LinearItpl(double[] row, int start, int len, int times)
        {
            var res = new double[len * times];
            for (int i = 0; i < len; i++)
            {
                double a = row[start + i];
                double b = start + i + 1 < row.Length ? row[start + i + 1] : a;
                for (int j = 0; j < times; j++) res[i * times + j] = a + (b - a) * j / times;
            }
            return res;
        }

        /// <summary>
        /// sin(x)/x插值，每侧取SincTaps个原始点
        /// </summary>
        public static double[] SinxItpl(double[] row, int start, int len, int times)
        {
            var res = new double[len * times];
            for (int i = 0; i < len; i++)
                for (int j = 0; j < times; j++)
                    res[i * times + j] = SincAt(row, start + i + (double)j / times);
            return res;
        }

        /// <summary>
        /// 三次（Catmull-Rom）插值，边界点重复
        /// </summary>
        public static double[] CubicItpl(double[] row, int start, int len, int times)
        {
            var res = new double[len * times];
            double At(int k) => row[Math.Min(Math.Max(k, 0), row.Length - 1)];
            for (int i = 0; i < len; i++)
            {
                int n = start + i;
                double p0 = At(n - 1), p1 = At(n), p2 = At(n + 1), p3 = At(n + 2);
                for (int j = 0; j < times; j++)
                {
                    double t = (double)j / times;
                    res[i * times + j] = 0.5 * (2 * p1 + (-p0 + p2) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t * t + (-p0 + 3 * p1 - 3 * p2 + p3) * t * t * t);
                }
            }
            return res;
        }

        /// <summary>
        /// 随机相位sin(x)/x插值：每个原始点及mask非0的相位按sin(x)/x计算，其余相位保持前一个值
        /// </summary>
        public static double[] RndSinxItpl(double[] row, int start, int len, int times, int[] mask)
        {
            var res = new double[len * times];
            for (int i = 0; i < len; i++)
                for (int j = 0; j < times; j++)
                    res[i * times + j] = j == 0 || mask[j] != 0 ? SincAt(row, start + i + (double)j / times) : res[i * times + j - 1];
            return res;
        }

        private const int SincTaps = 16;

        private static double SincAt(double[] row, double t)
        {
            int n0 = (int)Math.Floor(t);
            if (t == n0) return row[n0];
            double sum = 0;
            for (int n = Math.Max(n0 - SincTaps + 1, 0); n <= Math.Min(n0 + SincTaps, row.Length - 1); n++)
            {
                double x = Math.PI * (t - n);
                sum += row[n] * Math.Sin(x) / x;
            }
            return sum;
        }

        #endregion

        /// <summary>
        /// n个[lo, hi)之间的随机整数
        /// </summary>
        public static int[] Rand(Random random, int n, int lo, int hi)
        {
            var res = new int[n];
            for (int i = 0; i < n; i++) res[i] = random.Next(lo, hi);
            return res;
        }

        /// <summary>
        /// D触发器：片选有效(≥0.5)时在时钟上升沿锁存数据(≥0.5为1)，输出Q，初值0
        /// </summary>
        public static double[] DFlipFlop(IEnumerable<double> clk, IEnumerable<double> x, IEnumerable<double> cs)
        {
            var c = clk.ToArray();
            var d = x.ToArray();
            var s = cs.ToArray();
            var q = new double[Math.Min(c.Length, Math.Min(d.Length, s.Length))];
            double state = 0;
            for (int i = 0; i < q.Length; i++)
            {
                if (i > 0 && c[i - 1] < 0.5 && c[i] >= 0.5 && s[i] >= 0.5)
                    state = d[i] >= 0.5 ? 1 : 0;
                q[i] = state;
            }
            return q;
        }

        /// <summary>
        /// 最近一次Hist的分区宽度
        /// </summary>
        public static double SampIntval { get; private set; } = 1;

        /// <summary>
        /// 最近一次Hist的参考点：分区j的中心 = (j - RefSampPos) × SampIntval
        /// </summary>
        public static double RefSampPos { get; private set; }

        /// <summary>
        /// 直方图：nbins个等宽分区覆盖[最小值, 最大值]，非有限值不计；normalize为真时给出比例
        /// </summary>
        public static double[] Hist(IEnumerable<double> data, int nbins, bool normalize)
        {
            if (nbins < 1) nbins = 1;
            var values = data.Where(double.IsFinite).ToArray();
            var res = new double[nbins];
            if (values.Length == 0)
            {
                SampIntval = 1;
                RefSampPos = 0;
                return res;
            }
            double min = values.Min(), max = values.Max();
            double width = max > min ? (max - min) / nbins : 1;
            foreach (var v in values)
                res[Math.Min((int)((v - min) / width), nbins - 1)]++;
            if (normalize) Multiply_(res, 1.0 / values.Length);
            SampIntval = width;
            RefSampPos = -(min / width + 0.5);
            return res;
        }

        /// <summary>
        /// 对称窗系数
        /// </summary>
        public static double[] GetWindowCoefficient(int N, WindowType window)
        {
            var w = new double[Math.Max(N, 0)];
            if (N == 1) w[0] = 1;
            if (N <= 1) return w;
            double M = N - 1;
            for (int n = 0; n < N; n++)
            {
                double c = 2 * Math.PI * n / M;
                w[n] = window switch
                {
                    WindowType.Hann => 0.5 - 0.5 * Math.Cos(c),
                    WindowType.Hamming => 0.54 - 0.46 * Math.Cos(c),
                    WindowType.Blackman => 0.42 - 0.5 * Math.Cos(c) + 0.08 * Math.Cos(2 * c),
                    WindowType.Flattop => 0.21557895 - 0.41663158 * Math.Cos(c) + 0.277263158 * Math.Cos(2 * c) - 0.083578947 * Math.Cos(3 * c) + 0.006947368 * Math.Cos(4 * c),
                    WindowType.Kaiser => BesselI0(KaiserBeta * Math.Sqrt(1 - Math.Pow(2 * n / M - 1, 2))) / BesselI0(KaiserBeta),
                    WindowType.Gaussian => Math.Exp(-0.5 * Math.Pow(GaussianAlpha * (2 * n / M - 1), 2)),
                    _ => 1,
                };
            }
            return w;
        }

        private const double KaiserBeta = 8.6;
        private const double GaussianAlpha = 2.5;

        private static double BesselI0(double x)
        {
            double sum = 1, term = 1;
            for (int k = 1; k < 50; k++)
            {
                term *= x / (2 * k) * (x / (2 * k));
                sum += term;
                if (term < 1e-16 * sum) break;
            }
            return sum;
        }

        /// <summary>
        /// 就地乘以常数
        /// </summary>
        public static void Multiply_(double[] data, double factor)
        {
            for (int i = 0; i < data.Length; i++) data[i] *= factor;
        }

        /// <summary>
        /// 就地正向DFT X[k] = Σ x[n]·e^(-2πikn/N)：2的幂用基2，其余用Bluestein
        /// </summary>
        internal static void Fft(double[] re, double[] im)
        {
            int n = re.Length;
            if (n <= 1) return;
            if ((n & (n - 1)) == 0)
            {
                Radix2(re, im, false);
                return;
            }
            // Bluestein: X[k] = w[k]·Σ (x[n]·w[n])·conj(w[k-n]), w[n] = e^(-iπn²/N)
            int m = 1;
            while (m < 2 * n - 1) m <<= 1;
            var wr = new double[n];
            var wi = new double[n];
            for (int k = 0; k < n; k++)
            {
                double a = Math.PI * ((long)k * k % (2L * n)) / n;
                wr[k] = Math.Cos(a);
                wi[k] = -Math.Sin(a);
            }
            var ar = new double[m]; var ai = new double[m];
            var br = new double[m]; var bi = new double[m];
            for (int k = 0; k < n; k++)
            {
                ar[k] = re[k] * wr[k] - im[k] * wi[k];
                ai[k] = re[k] * wi[k] + im[k] * wr[k];
            }
            br[0] = wr[0]; bi[0] = -wi[0];
            for (int k = 1; k < n; k++)
            {
                br[k] = br[m - k] = wr[k];
                bi[k] = bi[m - k] = -wi[k];
            }
            Radix2(ar, ai, false);
            Radix2(br, bi, false);
            for (int k = 0; k < m; k++)
            {
                double r = ar[k] * br[k] - ai[k] * bi[k];
                ai[k] = ar[k] * bi[k] + ai[k] * br[k];
                ar[k] = r;
            }
            Radix2(ar, ai, true);
            for (int k = 0; k < n; k++)
            {
                double r = ar[k] / m, i = ai[k] / m;
                re[k] = r * wr[k] - i * wi[k];
                im[k] = r * wi[k] + i * wr[k];
            }
        }

        private static void Radix2(double[] re, double[] im, bool inverse)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    (re[i], re[j]) = (re[j], re[i]);
                    (im[i], im[j]) = (im[j], im[i]);
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double ang = (inverse ? 2 : -2) * Math.PI / len;
                for (int i = 0; i < n; i += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double cr = Math.Cos(ang * k), ci = Math.Sin(ang * k);
                        int a = i + k, b = a + len / 2;
                        double tr = re[b] * cr - im[b] * ci, ti = re[b] * ci + im[b] * cr;
                        re[b] = re[a] - tr; im[b] = im[a] - ti;
                        re[a] += tr; im[a] += ti;
                    }
            }
        }
    }
}
