/*
 * Extension helpers for rectangular double arrays and for one-dimensional sample rows. The matrix
 * part maps, zips, slices, reshapes and smooths arrays, mostly clamping sizes and indices instead
 * of throwing. The row part does waveform math: derivative, running integral, per-chunk max/min, a
 * windowed single-sided FFT with unit conversion, centered smoothing, correlation, convolution and
 * FIR filtering, plus track and trend views of measurement histories. Helpers build on each other:
 * Convolve uses Filter, MaxSubVector and MinSubVector use Chunks, ToRowEnumerable uses ToJagged,
 * and the FFT and correlation rely on Algorithm for windows, the transform and scaling.
 */
using System;
using Measure = System.Double;
using Real = System.Double;
using static System.Math;


namespace GarviMex.MathExt
{
    /// <summary>
    /// Extensions over sample matrices (rows × samples, as in Vector.Elements) and over single rows.
    /// </summary>
    public static class Matrix
    {
        #region - 矩阵 -

        /// <summary>
        /// 元素级变换，保持形状
        /// </summary>
        public static Real[,] Select(this Real[,] m, Func<Real, Real> selector)
        {
            var res = new Real[m.GetLength(0), m.GetLength(1)];
            for (int i = 0; i < m.GetLength(0); i++)
                for (int j = 0; j < m.GetLength(1); j++)
                    res[i, j] = selector(m[i, j]);
            return res;
        }

        /// <summary>
        /// 元素级二元运算，结果取两者共同的行列数
        /// </summary>
        public static Real[,] Zip(this Real[,] l, Real[,] r, Func<Real, Real, Real> selector)
        {
            // Sizes are the overlap of both shapes, so a 2×3 and a 3×2 matrix give a 2×2 result
            // and the extra cells are never read.
            int rows = Min(l.GetLength(0), r.GetLength(0)), cols = Min(l.GetLength(1), r.GetLength(1));
            var res = new Real[rows, cols];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    res[i, j] = selector(l[i, j], r[i, j]);
            return res;
        }

        /// <summary>
        /// 按行展开
        /// </summary>
        public static IEnumerable<Real> ToEnumerable(this Real[,] m)
        {
            // foreach over a multidimensional array visits elements in row-major order, so
            // [[1,2],[3,4]] yields 1,2,3,4.
            foreach (var item in m) yield return item;
        }

        public static IEnumerable<IEnumerable<Real>> ToRowEnumerable(this Real[,] m) => m.ToJagged();

        public static IEnumerable<IEnumerable<Real>> ToColumnEnumerable(this Real[,] m)
        {
            // Each column is copied into a new array lazily as it is enumerated.
            for (int j = 0; j < m.GetLength(1); j++)
            {
                var col = new Real[m.GetLength(0)];
                for (int i = 0; i < col.Length; i++) col[i] = m[i, j];
                yield return col;
            }
        }

        public static Real[][] ToJagged(this Real[,] m)
        {
            var res = new Real[m.GetLength(0)][];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = new Real[m.GetLength(1)];
                for (int j = 0; j < res[i].Length; j++) res[i][j] = m[i, j];
            }
            return res;
        }

        /// <summary>
        /// 按列索引取子矩阵，超出范围的索引被忽略
        /// </summary>
        public static Real[,] SubColumnMatrix(this Real[,] m, IEnumerable<int> columns)
        {
            // Out-of-range indices are dropped while order and duplicates are kept: {2,5,0,2} on a
            // 3-column matrix selects columns 2,0,2.
            var cols = columns.Where(c => c >= 0 && c < m.GetLength(1)).ToArray();
            var res = new Real[m.GetLength(0), cols.Length];
            for (int i = 0; i < m.GetLength(0); i++)
                for (int j = 0; j < cols.Length; j++)
                    res[i, j] = m[i, cols[j]];
            return res;
        }

        /// <summary>
        /// 子矩阵：从(rowStart, colStart)起rowCount行colCount列，截到矩阵边界
        /// </summary>
        public static Real[,] SubMatrix(Real[,] m, int rowStart, int rowCount, int colStart, int colCount)
        {
            rowStart = Max(rowStart, 0);
            colStart = Max(colStart, 0);
            // With 4 rows, rowStart 3 and rowCount 5, the count becomes min(5,1)=1; a start past
            // the end gives a negative remainder, clamped to 0, so the result is empty. A negative
            // start is moved to 0 without growing the count.
            rowCount = Max(Min(rowCount, m.GetLength(0) - rowStart), 0);
            colCount = Max(Min(colCount, m.GetLength(1) - colStart), 0);
            var res = new Real[rowCount, colCount];
            for (int i = 0; i < rowCount; i++)
                for (int j = 0; j < colCount; j++)
                    res[i, j] = m[rowStart + i, colStart + j];
            return res;
        }

        /// <summary>
        /// 每行移动平均，只保留完整窗口的点（截头去尾，行长减window-1）
        /// </summary>
        public static Real[,] MoveAverage(this Real[,] m, int window)
        {
            if (window < 1) window = 1;
            // A window longer than the row leaves 0 columns.
            int cols = Max(m.GetLength(1) - window + 1, 0);
            var res = new Real[m.GetLength(0), cols];
            for (int i = 0; i < m.GetLength(0); i++)
            {
                Real sum = 0;
                for (int j = 0; j < m.GetLength(1); j++)
                {
                    sum += m[i, j];
                    // Running sum: the sample leaving the window is subtracted. For row [1,2,3,4]
                    // and window 2 the outputs are 1.5, 2.5, 3.5.
                    if (j >= window) sum -= m[i, j - window];
                    if (j >= window - 1) res[i, j - window + 1] = sum / window;
                }
            }
            return res;
        }

        /// <summary>
        /// 行序列组成矩阵，列数取最长行，短行以NaN补齐
        /// </summary>
        public static Real[,] ToRowMatrix(this IEnumerable<IEnumerable<Real>> rows)
        {
            // Null rows become empty and therefore fill with NaN; rows [1,2] and [3] give a 2×2
            // matrix with NaN at [1,1].
            var jagged = rows.Select(r => r?.ToArray() ?? Array.Empty<Real>()).ToArray();
            int cols = jagged.Length == 0 ? 0 : jagged.Max(r => r.Length);
            var res = new Real[jagged.Length, cols];
            for (int i = 0; i < jagged.Length; i++)
                for (int j = 0; j < cols; j++)
                    res[i, j] = j < jagged[i].Length ? jagged[i][j] : Real.NaN;
            return res;
        }

        /// <summary>
        /// 按行填入rows×cols矩阵，多余数据丢弃，不足补0
        /// </summary>
        public static Real[,] ToMatrix(this IEnumerable<Real> data, int rows, int cols)
        {
            var res = new Real[rows, cols];
            int idx = 0;
            foreach (var item in data)
            {
                // Stops once every cell is filled. When rows or cols is 0 the loop breaks before
                // idx/cols can divide by zero.
                if (idx >= res.Length) break;
                // Row-major placement: with cols 3, item 4 (idx 4) lands at [1,1]; cells not
                // reached stay 0.
                res[idx / cols, idx % cols] = item;
                idx++;
            }
            return res;
        }

        /// <summary>
        /// 拷贝到矩阵的一行，超出列数的数据丢弃
        /// </summary>
        public static void CopyToRow(this IEnumerable<Real> row, Real[,] m, int rowIndex)
        {
            int j = 0;
            foreach (var item in row)
            {
                // rowIndex itself is not clamped; a row outside the matrix throws
                // IndexOutOfRangeException.
                if (j >= m.GetLength(1)) break;
                m[rowIndex, j++] = item;
            }
        }

        /// <summary>
        /// 对mask中idx所指的元素就地变换，返回mask
        /// </summary>
        public static int[] Select_(int[] mask, int[] idx, Func<int, int> selector)
        {
            // mask is changed in place; an index listed twice is transformed twice, so {1,1} with
            // x+1 adds 2.
            foreach (var i in idx) mask[i] = selector(mask[i]);
            return mask;
        }

        #endregion

        #region - 行运算 -

        /// <summary>
        /// 导数：内部中心差分，两端单边差分，长度不变
        /// </summary>
        public static IEnumerable<Real> Derivative(this IEnumerable<Real> row, double dt)
        {
            var x = row.ToArray();
            var d = new Real[x.Length];
            // Rows of length 0 or 1 return all zeros.
            if (x.Length < 2) return d;
            d[0] = (x[1] - x[0]) / dt;
            d[x.Length - 1] = (x[x.Length - 1] - x[x.Length - 2]) / dt;
            // For x=[0,1,4], dt=1: ends give 1 and 3, the center (4-0)/2 = 2.
            for (int i = 1; i < x.Length - 1; i++) d[i] = (x[i + 1] - x[i - 1]) / (2 * dt);
            return d;
        }

        /// <summary>
        /// 积分：累加和乘以采样间隔，长度不变
        /// </summary>
        public static IEnumerable<Real> Integeral(this IEnumerable<Real> row, double dt)
        {
            Real sum = 0;
            foreach (var item in row)
            {
                // Rectangle-rule running sum, produced lazily: [1,2,3] with dt 0.5 yields 0.5,
                // 1.5, 3.
                sum += item * dt;
                yield return sum;
            }
        }

        /// <summary>
        /// 每stride个点取最大值
        /// </summary>
        public static IEnumerable<Real> MaxSubVector(this IEnumerable<Real> row, int stride) => row.Chunks(stride).Select(c => c.Max());

        /// <summary>
        /// 每stride个点取最小值
        /// </summary>
        public static IEnumerable<Real> MinSubVector(this IEnumerable<Real> row, int stride) => row.Chunks(stride).Select(c => c.Min());

        private static IEnumerable<Real[]> Chunks(this IEnumerable<Real> row, int stride)
        {
            if (stride < 1) stride = 1;
            var chunk = new List<Real>(stride);
            foreach (var item in row)
            {
                chunk.Add(item);
                if (chunk.Count == stride)
                {
                    // A copy is yielded because the list is cleared and reused for the next chunk.
                    yield return chunk.ToArray();
                    chunk.Clear();
                }
            }
            // The trailing partial chunk is kept: 5 items with stride 2 give chunks of 2, 2 and 1.
            if (chunk.Count > 0) yield return chunk.ToArray();
        }

        /// <summary>
        /// 单边谱，nfft/2点，频率间隔freqres。前min(行长, nfft)点加窗后补零到nfft点。
        /// 幅度为正弦分量的幅值 2|X|/Σw；dB单位为 20lg(幅度)+偏置（50Ω），功率类为 10lg。
        /// </summary>
        public static IEnumerable<Real> SingleSidedFFT(this IEnumerable<Real> row, double freqres, WindowType wt, FFTResultOpt fro, int nfft, FFTCoordUnit fcu, FFTPhaseUnit fpu)
        {
            if (nfft < 2) return Array.Empty<Real>();
            // Only the first nfft samples are used; shorter rows are zero-padded because re starts
            // at all zeros, and the window spans only the real samples.
            var data = row.Take(nfft).ToArray();
            var win = Algorithm.GetWindowCoefficient(data.Length, wt);
            var re = new Real[nfft];
            var im = new Real[nfft];
            for (int i = 0; i < data.Length; i++) re[i] = data[i] * win[i];
            // Results are read back from re and im, so the transform is relied on to work in
            // place.
            Algorithm.Fft(re, im);

            // Dividing by the window sum and doubling gives single-sided amplitude, undoing the
            // window's gain.
            double scale = 2 / win.Sum();
            // The 50 Ω load converts voltage to power: dBm offset is 30 − 10·lg 50 ≈ 13.01.
            double offset = fcu switch
            {
                FFTCoordUnit.dBm => 30 - 10 * Log10(50),
                FFTCoordUnit.dBμW => 60 - 10 * Log10(50),
                FFTCoordUnit.dBmV => 60,
                FFTCoordUnit.dBμV => 120,
                FFTCoordUnit.dBmA => 60 - 20 * Log10(50),
                FFTCoordUnit.dBμA => 120 - 20 * Log10(50),
                _ => 0,
            };
            // Any unit other than Vrms, or an explicit dB request, puts Power, PSD and magnitude
            // on a log scale.
            bool logScale = fcu != FFTCoordUnit.Vrms || fro == FFTResultOpt.dB;

            // nfft 1024 gives 512 bins.
            var res = new Real[nfft / 2];
            for (int k = 0; k < res.Length; k++)
            {
                Measure ampl = Sqrt(re[k] * re[k] + im[k] * im[k]) * scale;
                res[k] = fro switch
                {
                    FFTResultOpt.Power => logScale ? 20 * Log10(ampl) + offset : ampl * ampl,
                    FFTResultOpt.Psd => logScale ? 10 * Log10(ampl * ampl / freqres) + offset : ampl * ampl / freqres,
                    FFTResultOpt.Real => re[k] * scale,
                    FFTResultOpt.Imaginary => im[k] * scale,
                    FFTResultOpt.Phase => Atan2(im[k], re[k]),
                    _ => logScale ? 20 * Log10(ampl) + offset : ampl,
                };
            }
            if (fro == FFTResultOpt.Phase)
            {
                if (fpu == FFTPhaseUnit.Degree)
                    for (int k = 0; k < res.Length; k++) res[k] *= 180 / PI;
                else if (fpu == FFTPhaseUnit.GroupDelay)
                {
                    // 群时延 -dφ/dω，相位先展开
                    var phase = res.ToArray();
                    for (int k = 1; k < phase.Length; k++)
                        phase[k] = phase[k - 1] + IEEERemainder(phase[k] - phase[k - 1], 2 * PI);
                    for (int k = 0; k < res.Length; k++)
                    {
                        // Backward difference, except bin 0 uses bins 0 and 1; a single-bin result
                        // gets 0.
                        int k0 = k == 0 ? 0 : k - 1, k1 = k == 0 ? Min(1, res.Length - 1) : k;
                        // The bin step in angular frequency is 2π·freqres, so the delay comes out
                        // in the reciprocal of freqres's unit.
                        res[k] = k1 == k0 ? 0 : -(phase[k1] - phase[k0]) / (2 * PI * freqres * (k1 - k0));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 等效高分辨率：以 4^bits 点的居中移动平均平滑，长度不变
        /// </summary>
        public static IEnumerable<Real> ERes(this IEnumerable<Real> row, double bits)
        {
            var x = row.ToArray();
            // bits 1 gives a 4-point window, 0.5 gives 2; 0.25 rounds to 1, which returns the
            // input unchanged.
            int window = bits <= 0 ? 1 : (int)Round(Pow(4, bits));
            if (window <= 1) return x;
            var res = new Real[x.Length];
            int half = window / 2;
            for (int i = 0; i < x.Length; i++)
            {
                // With window 4, point i averages i−2..i+1; near the ends the window is cut and
                // the sum divided by the points actually present.
                int st = Max(0, i - half), ed = Min(x.Length, i - half + window);
                Real sum = 0;
                for (int j = st; j < ed; j++) sum += x[j];
                res[i] = sum / (ed - st);
            }
            return res;
        }

        /// <summary>
        /// 互相关 r[m] = Σ x[n+m]·y[n]，m = -(N-1)..N-1，N为较长者的长度
        /// </summary>
        public static Real[] Correlate(this Real[] x, Real[] y, CorrScaleOpt scale)
        {
            int n = Max(x.Length, y.Length);
            if (n == 0) return Array.Empty<Real>();
            var res = new Real[2 * n - 1];
            for (int m = -(n - 1); m <= n - 1; m++)
            {
                Real sum = 0;
                // Only overlapping pairs contribute. For x=[1,2], y=[3,4]: lags −1,0,1 give 4, 11,
                // 6.
                for (int i = Max(0, -m); i < y.Length && i + m < x.Length; i++) sum += x[i + m] * y[i];
                res[m + n - 1] = scale switch
                {
                    CorrScaleOpt.Biased => sum / n,
                    CorrScaleOpt.Unbiased => sum / (n - Abs(m)),
                    _ => sum,
                };
            }
            // Coeff first takes the raw sums via the default arm, then divides by √(Σx²·Σy²);
            // all-zero input is left unscaled.
            if (scale == CorrScaleOpt.Coeff)
            {
                var norm = Sqrt(x.Sum(o => o * o) * y.Sum(o => o * o));
                if (norm > 0) Algorithm.Multiply_(res, 1 / norm);
            }
            return res;
        }

        /// <summary>
        /// 卷积：Full长度 n+m-1，Same取居中的n点，Valid取完全重叠部分
        /// </summary>
        public static Real[] Convolve(this Real[] x, Real[] h, ConvModeOpt mode)
        {
            var full = x.Filter(h).ToArray();
            switch (mode)
            {
                case ConvModeOpt.Same:
                    // Same takes the centered x.Length points: x of 5 and h of 3 give a full
                    // length of 7, skip 1, take 5.
                    return full.Skip(h.Length / 2).Take(x.Length).ToArray();
                case ConvModeOpt.Valid:
                    // Valid keeps |len x − len h| + 1 points starting at index min−1; for 5 and 3
                    // that is indices 2..4.
                    int len = Max(x.Length, h.Length) - Min(x.Length, h.Length) + 1;
                    return x.Length == 0 || h.Length == 0 ? Array.Empty<Real>() : full.Skip(Min(x.Length, h.Length) - 1).Take(len).ToArray();
                default:
                    return full;
            }
        }

        /// <summary>
        /// FIR滤波 y[n] = Σ h[k]·x[n-k]，输出完整长度 n+m-1
        /// </summary>
        public static IEnumerable<Real> Filter(this IEnumerable<Real> row, IEnumerable<Real> coeff)
        {
            var x = row.ToArray();
            var h = coeff.ToArray();
            if (x.Length == 0 || h.Length == 0) return Array.Empty<Real>();
            var y = new Real[x.Length + h.Length - 1];
            for (int i = 0; i < x.Length; i++)
                for (int k = 0; k < h.Length; k++)
                    y[i + k] += h[k] * x[i];
            return y;
        }

        /// <summary>
        /// 轨迹图：把测量值序列铺满len点，每个值占相同宽度
        /// </summary>
        public static IEnumerable<Real> Track(this IEnumerable<Real> values, int len)
        {
            var v = values.ToArray();
            for (int k = 0; k < len; k++)
                yield return v.Length == 0 ? Real.NaN : v[(int)((long)k * v.Length / len)];
        }

        /// <summary>
        /// 趋势图：最近len个测量值，不足时前面补NaN
        /// </summary>
        public static IEnumerable<Real> Trend(this IEnumerable<Real> values, int len)
        {
            var v = values.ToArray();
            for (int k = 0; k < len; k++)
            {
                // With 3 values and len 5 the output is NaN, NaN, v0, v1, v2; longer inputs keep
                // only the last len values.
                int idx = v.Length - len + k;
                yield return idx < 0 ? Real.NaN : v[idx];
            }
        }

        #endregion
    }
}
