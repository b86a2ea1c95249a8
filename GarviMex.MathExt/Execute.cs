using GarviMex.MathExt.Filter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.MathExt
{
    /// <summary>
    /// 数学函数方法
    /// </summary>
    public static partial class Execute
    {
        #region - 正负 -

        /// <summary>
        /// 绝对值
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Abs(this Vector vec) => new(vec.Elements.Select(o => Math.Abs(o)), vec.XUnit, vec.YUnit, vec.SampInterval);
        /// <summary>
        /// 绝对值
        /// </summary>
        /// <param name="data">注入标量</param>
        /// <returns></returns>
        public static double Abs(double data) => Math.Abs(data);

        #endregion

        #region - 三角函数 -

        /// <summary>
        /// 三角正弦
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Sin(this Vector vec) => new(vec.Elements.Select(o => Math.Sin(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角正弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Sin(double data) => Math.Sin(data);

        /// <summary>
        /// 三角余弦
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Cos(this Vector vec) => new(vec.Elements.Select(o => Math.Cos(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角余弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Cos(double data) => Math.Cos(data);

        /// <summary>
        /// 三角正切
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Tan(this Vector vec) => new(vec.Elements.Select(o => Math.Tan(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角正切
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Tan(double data) => Math.Tan(data);

        /// <summary>
        /// 三角反正弦
        /// </summary>
        /// <param name="vec">正弦值区间[-1,1]</param>
        /// <returns></returns>
        public static Vector Asin(this Vector vec) => new(vec.Elements.Select(o => Math.Asin(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角反正弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Asin(double data) => Math.Asin(data);

        /// <summary>
        /// 三角反余弦
        /// </summary>
        /// <param name="vec">余弦值区间[-1,1]</param>
        /// <returns></returns>
        public static Vector Acos(this Vector vec) => new(vec.Elements.Select(o => Math.Acos(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角反余弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Acos(double data) => Math.Acos(data);

        /// <summary>
        /// 三角反正切
        /// </summary>
        /// <param name="vec">正切值区间[-∞,∞]</param>
        /// <returns></returns>
        public static Vector Atan(this Vector vec) => new(vec.Elements.Select(o => Math.Atan(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 三角反正切
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Atan(double data) => Math.Atan(data);

        /// <summary>
        /// 双曲正弦
        /// </summary>
        /// <param name="vec">输入向量</param>
        /// <returns></returns>
        public static Vector Sinh(this Vector vec) => new(vec.Elements.Select(o => Math.Sinh(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 双曲正弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Sinh(double data) => Math.Sinh(data);

        /// <summary>
        /// 双曲余弦
        /// </summary>
        /// <param name="vec">输入向量</param>
        /// <returns></returns>
        public static Vector Cosh(this Vector vec) => new(vec.Elements.Select(o => Math.Cosh(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 双曲余弦
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Cosh(double data) => Math.Cosh(data);

        /// <summary>
        /// 双曲正切
        /// </summary>
        /// <param name="vec">输入向量</param>
        /// <returns></returns>
        public static Vector Tanh(this Vector vec) => new(vec.Elements.Select(o => Math.Tanh(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 双曲正切
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Tanh(double data) => Math.Tanh(data);

        #endregion

        #region - 指数与对数 -

        /// <summary>
        /// 指数运算以e为底
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Exp(this Vector vec) => new(vec.Elements.Select(o => Math.Exp(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 指数运算以e为底
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Exp(double data) => Math.Exp(data);

        /// <summary>
        /// 指数运算以10为底
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Exp10(this Vector vec) => new(vec.Elements.Select(o => Math.Pow(10, o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 指数运算以10为底
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Exp10(double data) => Math.Pow(10, data);

        /// <summary>
        /// 自然对数,底数为e
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Ln(this Vector vec) => new(vec.Elements.Select(o => Math.Log(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 自然对数,底数为e
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Ln(double data) => Math.Log(data);

        /// <summary>
        /// 常用对数,底数为10
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Lg(this Vector vec) => new(vec.Elements.Select(o => Math.Log10(o)), "?", "?", vec.SampInterval);
        /// <summary>
        /// 常用对数,底数为10
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Lg(double data) => Math.Log10(data);

        #endregion

        #region - % -

        /// <summary>
        /// 平方根
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Sqrt(this Vector vec) => new(vec.Elements.Select(o => Math.Sqrt(o)), vec.XUnit, UnitParser.RatMultiply(vec.YUnit, "^½"), vec.SampInterval);
        /// <summary>
        /// 平方根
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Sqrt(double data) => Math.Sqrt(data);

        /// <summary>
        /// 平方
        /// </summary>
        /// <param name="vec">注入向量</param>
        /// <returns></returns>
        public static Vector Square(this Vector vec) => new(vec.Elements.Select(o => o * o), vec.XUnit, UnitParser.RatMultiply(vec.YUnit, vec.YUnit), vec.SampInterval);
        /// <summary>
        /// 平方
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static double Square(double data) => Math.Pow(data, 2);

        /// <summary>
        /// 弧度转角度
        /// </summary>
        /// <param name="vec">弧度制向量</param>
        /// <returns></returns>
        public static Vector ToDegree(this Vector vec) => new(vec.Elements.Select(o => o * 180 / Math.PI), vec.XUnit, "°", vec.SampInterval);
        /// <summary>
        /// 弧度转角度
        /// </summary>
        /// <param name="radians"></param>
        /// <returns></returns>
        public static double ToDegree(double radians) => radians * 180 / Math.PI;

        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="vec">角度向量</param>
        /// <returns></returns>
        public static Vector ToRadian(this Vector vec) => new(vec.Elements.Select(o => o * Math.PI / 180), vec.XUnit, "rad", vec.SampInterval);
        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="degrees"></param>
        /// <returns></returns>
        public static double ToRadian(double degrees) => degrees * Math.PI / 180;

        #endregion

        #region - 单目运算符 -

        /// <summary>
        /// 求反
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static Vector Inverse(this Vector vec) => -vec;

        /// <summary>
        /// 求倒数
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static Vector Reciprocal(this Vector vec) => 1 / vec;

        #endregion

        #region - 求导 微分 -

        /// <summary>
        /// 向量的导数
        /// </summary>
        public static Vector Der(this Vector vec) => new(vec.Elements.ToRowEnumerable().Select(row => row.Derivative(vec.SampInterval)).ToRowMatrix(), vec.XUnit, UnitParser.RatDivide(vec.YUnit, vec.XUnit), vec.SampInterval);

        /// <summary>
        /// 向量的积分
        /// </summary>
        public static Vector Int(this Vector vec) => new(vec.Elements.ToRowEnumerable().Select(row => row.Integeral(vec.SampInterval)).ToRowMatrix(), vec.XUnit, UnitParser.RatMultiply(vec.YUnit, vec.XUnit), vec.SampInterval);

        /// <summary>
        /// 移动平均，注意数组截头去尾
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="window">窗口大小</param>
        /// <returns></returns>
        public static Vector Avg(this Vector vec, int window)
        {
            // Negative windows are clamped to zero before MoveAverage. The result keeps the input
            // units and interval, and, as the summary warns, the row is trimmed at both ends.
            if (window < 0) window = 0;
            return new(vec.Elements.MoveAverage(window), vec.XUnit, vec.YUnit, vec.SampInterval);
        }

        #endregion

        #region - 变形 -

        /// <summary>
        /// 子向量，跳采样改变采样间隔
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="stride">跳量</param>
        /// <param name="srcStartIdx">源起始索引</param>
        /// <param name="srcLength">源长度</param>
        /// <returns></returns>
        public static Vector SubVector(this Vector vec, int stride = 1, int srcStartIdx = 0, int srcLength = 0)
        {
            // A stride of zero or less falls back to every sample, so the interval scale below is
            // never zero or negative.
            if (stride <= 0) stride = 1;
            // A length of zero or less means "to the end of the row", taken from the column count
            // of Elements.
            if (srcLength <= 0) srcLength = vec.Elements.GetLength(1) - srcStartIdx;
            // A negative start is moved to zero and the length shortened by the same amount, so
            // the window still ends at srcStartIdx + srcLength. Example: start -3, length 10 gives
            // start 0, length 7, end 7.
            if (srcStartIdx < 0)
            {
                srcLength += srcStartIdx;
                srcStartIdx = 0;
            }
            // Range(start, stride, end) picks the columns to keep. The interval grows by the
            // stride, so 1 ns with stride 4 becomes 4 ns.
            return new(vec.Elements.SubColumnMatrix(Algorithm.Range(srcStartIdx, stride, srcStartIdx + srcLength)), vec.XUnit, vec.YUnit, vec.SampInterval * stride);
        }

        /// <summary>
        /// 向量去斜，不改变采样间隔
        /// </summary>
        /// <param name="y"></param>
        /// <param name="delay">去冗余时间</param>
        /// <returns></returns>
        public static Vector Deskew(this Vector y, double delay)
        {
            // The delay is rounded to a whole number of samples. Example: a delay of 2.6 µs at 1
            // µs spacing gives 3. Math.Round sends .5 cases to the even neighbour.
            int stidx = (int)Math.Round(delay / y.SampInterval);
            int len = y.Elements.GetLength(1);
            // A shift of a whole row or more leaves nothing to keep, so an empty vector with blank
            // units and interval 1 is returned.
            if (Math.Abs(stidx) >= len) return new((IEnumerable<double>?)null, "", "", 1);
            // For a positive shift, keep the first len - stidx columns and put stidx NaN in front,
            // so each row keeps length len. Example: len 10, stidx 3 gives 3 NaN, then samples
            // 0..6.
            if (stidx >= 0)
            {
                var unDelay = y.Elements.SubColumnMatrix(Algorithm.Range(0, 1, len - stidx));
                return new(unDelay.ToRowEnumerable().Select(row => Enumerable.Range(0, stidx).Select(item => double.NaN).Concat(row)).ToRowMatrix(), y.XUnit, y.YUnit, y.SampInterval);
            }
            else
            {
                // For a negative shift, keep the last len + stidx columns and append -stidx NaN
                // at the end, again keeping length len.
                var unDelay = y.Elements.SubColumnMatrix(Algorithm.Range(-stidx, 1, len));
                return new(unDelay.ToRowEnumerable().Select(row => row.Concat(Enumerable.Range(0, -stidx).Select(item => double.NaN))).ToRowMatrix(), y.XUnit, y.YUnit, y.SampInterval);
            }
        }

        /// <summary>
        /// 向量缩放,不改变采样间隔
        /// </summary>
        /// <param name="y"></param>
        /// <param name="delay">起始时间</param>
        /// <param name="duration">持续时间</param>
        /// <param name="times">缩放倍数</param>
        /// <returns></returns>
        public static Vector Zoom(this Vector y, double delay, double duration, int times = 0)
        {
            // Duration is rounded to 7 decimals before the check, so any value below 5e-8 counts
            // as zero and throws.
            if (Math.Round(duration, 7) < double.Epsilon)
                throw new ArgumentException("Duration must larger than 0", nameof(duration));
            // A times value of zero or less means no upsampling.
            if (times <= 0) times = 1;
            // These are the start and the exclusive end sample. Example: delay 2 µs and duration 3
            // µs at 1 µs spacing gives columns 2..4.
            int stidx = (int)Math.Round(delay / y.SampInterval);
            int edidx = (int)Math.Round((duration + delay) / y.SampInterval);

            int mn = 0;
            int mx = y.Elements.GetLength(1);
            // Clamping to the row bounds lets the delay be negative or the window run past the
            // end.
            stidx = Math.Max(stidx, mn);
            edidx = Math.Min(edidx, mx);

            // A window that lies wholly outside the data gives an empty vector instead of
            // throwing.
            if (edidx <= stidx) return new((IEnumerable<double>?)null, "", "", 1);
            var zoomOut = y.Elements.SubColumnMatrix(Algorithm.Range(stidx, 1, edidx));
            // Each source sample becomes times samples through linear interpolation, so the
            // interval below is divided by times.
            double[,] res = new double[zoomOut.GetLength(0), times * zoomOut.GetLength(1)];
            int i = 0;
            foreach (var row in zoomOut.ToJagged())
            {
                Algorithm.LinearItpl(row, 0, row.Length, times).CopyToRow(res, i++);
            }
            return new(res, y.XUnit, y.YUnit, y.SampInterval / times);
        }

        /// <summary>
        /// 向量，取区间内最大值，相当于压缩
        /// </summary>
        /// <param name="y"></param>
        /// <param name="duration">窗口大小</param>
        /// <returns></returns>
        public static Vector MaxSubVector(this Vector y, double duration)
        {
            // Same zero-duration rule as Zoom: anything that rounds to 0 at 7 decimals throws.
            if (Math.Round(duration, 7) < double.Epsilon)
                throw new ArgumentException("Duration must larger than 0", nameof(duration));
            // The window length is rounded to whole samples. Example: 10 µs at 1 µs gives stride
            // 10, and the result interval becomes 10 µs.
            int stride = (int)Math.Round(duration / y.SampInterval);
            return new(y.Elements.ToRowEnumerable().Select(row => row.MaxSubVector(stride)).ToRowMatrix(), y.XUnit, y.YUnit, y.SampInterval * stride);
        }

        /// <summary>
        /// 向量，取区间内最小值，相当于压缩
        /// </summary>
        /// <param name="y"></param>
        /// <param name="duration">窗口大小</param>
        /// <returns></returns>
        public static Vector MinSubVector(this Vector y, double duration)
        {
            // Same window and interval rules as MaxSubVector, but each window keeps its minimum.
            if (Math.Round(duration, 7) < double.Epsilon)
                throw new ArgumentException("Duration must larger than 0", nameof(duration));
            int stride = (int)Math.Round(duration / y.SampInterval);
            return new(y.Elements.ToRowEnumerable().Select(row => row.MinSubVector(stride)).ToRowMatrix(), y.XUnit, y.YUnit, y.SampInterval * stride);
        }

        #endregion

        #region - 谱分析 -

        /// <summary>
        /// 单边FFT
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="wt">窗口函数</param>
        /// <param name="fro">结果选项</param>
        /// <param name="nfft">点数</param>
        /// <param name="fcu">频率幅度单位</param>
        /// <param name="fpu">相位单位</param>
        /// <returns></returns>
        public static Vector FFT(this Vector vec, WindowType wt, FFTResultOpt fro, int nfft, FFTCoordUnit fcu, FFTPhaseUnit fpu = FFTPhaseUnit.Degree)
        {
            // vec is checked first because the frequency resolution reads its interval.
            if (vec is null) throw new ArgumentNullException(nameof(vec));
            // The frequency resolution is 1 / (interval × nfft). Example: a 1 ns interval with
            // nfft 1000 gives 1 MHz, which becomes the spectrum's x spacing in Hz.
            double freqres = 1 / (vec.SampInterval * nfft);
            return new(vec.Elements.ToRowEnumerable().Select(row => row.SingleSidedFFT(freqres, wt, fro, nfft, fcu, fpu)).ToRowMatrix(), "Hz", UnitParser.ConvertToSpectrumUnit(vec.YUnit, fro, fcu, fpu), freqres);
        }

        #endregion

        #region - 概率 -

        /// <summary>
        /// 等效分辨率
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="bits">位数</param>
        /// <returns></returns>
        public static Vector ERes(this Vector vec, double bits) => new(vec.Elements.ToRowEnumerable().Select(row => row.ERes(bits)).ToRowMatrix(), vec.XUnit, vec.YUnit, vec.SampInterval);

        /// <summary>
        /// 方形电平数字化
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="threshold">判决阈值</param>
        /// <returns></returns>
        public static Vector Binarize(this Vector vec, double threshold) => new(vec.Elements.Select(o => o < threshold ? 0d : 1d), vec.XUnit, "", vec.SampInterval);

        /// <summary>
        /// 取位
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="bit">第几位，从低到高，0开始统计，对超过16位的数据不支持</param>
        /// <returns></returns>
        public static Vector TakeBitAt(this Vector vec, int bit) => new
            (vec.Elements.ToColumnEnumerable().ElementAt(bit / 16).Select(o => ((ushort)o >> (bit % 16) & 0x1) == 0 ? 0d : 1d), vec.XUnit, "", vec.SampInterval);

        #endregion

        #region - 插值 -

        /// <summary>
        /// 插值，改变采样间隔
        /// </summary>
        /// <param name="x"></param>
        /// <param name="times">插值倍数，最大50</param>
        /// <param name="itpltype">插值类型：0线性，1正弦，2三次，3随机正弦</param>
        /// <returns></returns>
        public static Vector Interpolate(Vector x, int times, int itpltype)
        {
            // times is clamped to the range 1..50, which bounds the result array size.
            if (times <= 0) times = 1;
            else if (times > 50) times = 50;
            // Every row gets times output columns per source column.
            double[,] res = new double[x.Elements.GetLength(0), x.Elements.GetLength(1) * times];
            int i = 0;
            foreach (var row in x.Elements.ToJagged())
            {
                // Any itpltype outside 0..3 writes nothing for every row, so the result stays all
                // zeros with the divided interval.
                switch (itpltype)
                {
                    case 0:
                        Algorithm.LinearItpl(row, 0, row.Length, times).CopyToRow(res, i++);
                        break;
                    case 1:
                        Algorithm.SinxItpl(row, 0, row.Length, times).CopyToRow(res, i++);
                        break;
                    case 2:
                        Algorithm.CubicItpl(row, 0, row.Length, times).CopyToRow(res, i++);
                        break;
                    case 3:
                        {
                            // Each row builds its own mask with a new Random. The picked positions
                            // are set to 1 before RndSinxItpl uses the mask.
                            int[] mask = new int[times];
                            int[] picks = Algorithm.Rand(new Random(), 2, 0, times);
                            Algorithm.RndSinxItpl(row, 0, row.Length, times, Matrix.Select_(mask, picks, o => 1)).CopyToRow(res, i++);
                            break;
                        }
                }
            }
            // Example: a 1 ns interval with times 4 gives 250 ps.
            return new(res, x.XUnit, x.YUnit, x.SampInterval / times);
        }

        #endregion
    }
}
