/*
 * Provides the element-wise comparison and logic operators, signal-processing helpers,
 * user-program hooks and jitter-result getters of Execute, all returning new Vector objects.
 * Comparisons round both sides to 7 decimals and give 1 or 0 per element. Filtering takes its
 * coefficients from an explicit list, a window design or a key in MathVecBuffer.Default. The
 * user-program hooks need two calls: the first turns a source into a UserProgramVector, and a
 * later call hands that object to an external engine. Jitter getters read JitterBuff.Default by
 * key and return a 1×1000 zero vector when nothing is stored.
 */
using GarviMex.MathExt.Filter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.MathExt
{
    public static partial class Execute
    {
        #region - 逻辑运算 -

        /// <summary>
        /// Tests whether the relative difference is within epsilon. With 100 and 101 and epsilon
        /// 0.01, the divisor is 101 and |−1/101| ≈ 0.0099, so the result is true.
        /// </summary>
        private static bool IsApproximatelyEqual(double value1, double value2, double epsilon)
        {
            // Exact equality returns early, which also covers both values being zero before any
            // division.
            if (value1.Equals(value2))
                return true;

            // An infinity or NaN on either side allows only exact equality, so relative-error
            // arithmetic is never done on such values.
            if ((double.IsInfinity(value1) | double.IsNaN(value1)))
                return value1.Equals(value2);
            else if (double.IsInfinity(value2) | double.IsNaN(value2))
                return value1.Equals(value2);

            // The divisor is the larger of the two signed values.
            double absDenominator = Math.Max(value1, value2);
            // If the larger value is 0, the smaller one is used instead. For 0 and −3 this gives
            // |3/−3| = 1.
            if (absDenominator.Equals(0d))
                absDenominator = Math.Min(value1, value2);
            // Relative error compared with epsilon. Both values are already finite here.
            return Math.Abs((value1 - value2) / absDenominator) <= epsilon;
        }

        /// <summary>
        /// 在epsilon的估计误差范围内，元素级检查对应元素是否相等，不要求单位和采样间隔相同
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <param name="ignoreSampInt"></param>
        /// <returns></returns>
        public static Vector ElementWiseEqu(Vector lvec, Vector rvec, bool ignoreSampInt = true)
        {
            // Units and sampling interval are kept only when ignoreSampInt is false and IsSameSR
            // accepts both vectors. Otherwise the X unit becomes "?" and the interval 1. Rounding
            // to 7 decimals makes 1.00000004 and 1.0 compare as equal (1).
            if (!ignoreSampInt && Vector.IsSameSR.Invoke(lvec, rvec))
                return new
                        (lvec.Elements.Zip(rvec.Elements, (l, r) => Math.Round(l, 7) == Math.Round(r, 7) ? 1d : 0d),
                        UnitParser.RatAdd(lvec.XUnit, rvec.XUnit),
                        "",
                        lvec.SampInterval);
            else return new
                        (lvec.Elements.Zip(rvec.Elements, (l, r) => Math.Round(l, 7) == Math.Round(r, 7) ? 1d : 0d),
                        "?",
                        "",
                        1);
        }

        /// <summary>
        /// 在epsilon的估计误差范围内，向量所有元素与给定值进行元素级比较
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Vector ElementWiseEqu(Vector vec, double data) => new
            (vec.Elements.Select(o => Math.Round(o, 7) == Math.Round(data, 7) ? 1d : 0d), vec.XUnit, "", vec.SampInterval);
        /// <summary>
        /// 在epsilon的估计误差范围内，向量所有元素与给定值进行元素级比较
        /// </summary>
        /// <param name="data"></param>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static Vector ElementWiseEqu(double data, Vector vec) => ElementWiseEqu(vec, data);

        /// <summary>
        /// 元素级检查对应元素是否不同，不要求单位和采样间隔相同
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <param name="ignoreSampInt"></param>
        /// <returns></returns>
        public static Vector ElementWiseNotEqu(Vector lvec, Vector rvec, bool ignoreSampInt = true)
        {
            // Same branch rules as ElementWiseEqu, with the test inverted: elements that differ
            // after rounding to 7 decimals give 1.
            if (!ignoreSampInt && Vector.IsSameSR.Invoke(lvec, rvec))
                return new
                        (lvec.Elements.Zip(rvec.Elements, (l, r) => Math.Round(l, 7) != Math.Round(r, 7) ? 1d : 0d),
                        UnitParser.RatAdd(lvec.XUnit, rvec.XUnit),
                        "",
                        lvec.SampInterval);
            else return new
                        (lvec.Elements.Zip(rvec.Elements, (l, r) => Math.Round(l, 7) != Math.Round(r, 7) ? 1d : 0d),
                        "?",
                        "",
                        1);
        }

        /// <summary>
        /// 向量所有元素与给定值进行元素级不等比较
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Vector ElementWiseNotEqu(Vector vec, double data) => new
            (vec.Elements.Select(o => Math.Round(o, 7) != Math.Round(data, 7) ? 1d : 0d), vec.XUnit, "", vec.SampInterval);
        /// <summary>
        /// 向量所有元素与给定值进行元素级不等比较
        /// </summary>
        /// <param name="data"></param>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static Vector ElementWiseNotEqu(double data, Vector vec) => ElementWiseNotEqu(vec, data);

        /// <summary>
        /// 对应元素同或
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Eqv(Vector lvec, Vector rvec) => ~(lvec ^ rvec);

        /// <summary>
        /// 对应元素与非
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Nand(Vector lvec, Vector rvec) => ~(lvec & rvec);

        /// <summary>
        /// 对应元素或非
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Nor(Vector lvec, Vector rvec) => ~(lvec | rvec);

        #endregion

        #region - 信号处理 -

        /// <summary>
        /// 相关性
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Corr(Vector lvec, Vector rvec) 
            => new(lvec.Elements.ToJagged().Zip(rvec.Elements.ToJagged(), (l, r) => l.Correlate(r, CorrScaleOpt.Coeff)).ToRowMatrix(), lvec.XUnit, UnitParser.RatMultiply(lvec.YUnit, rvec.YUnit), lvec.SampInterval);
        /// <summary>
        /// 卷积
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Conv(Vector lvec, Vector rvec) 
            => new(lvec.Elements.ToJagged().Zip(rvec.Elements.ToJagged(), (l, r) => l.Convolve(r, ConvModeOpt.Same)).ToRowMatrix(), lvec.XUnit, UnitParser.RatMultiply(lvec.YUnit, rvec.YUnit), lvec.SampInterval);

        /// <summary>
        /// 共模分量
        /// </summary>
        /// <param name="lvec"></param>
        /// <param name="rvec"></param>
        /// <returns></returns>
        public static Vector Comm(Vector lvec, Vector rvec) => (lvec + rvec) / 2;

        /// <summary>
        /// 滤波
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="coeff">滤波器系数</param>
        /// <returns></returns>
        public static Vector Filter(Vector vec, IEnumerable<double> coeff)
        {
            // The coefficient count sets how many leading filter outputs are skipped below.
            var coefflen = coeff.Count();
            // Each row is filtered, then ceil((n−1)/2) leading outputs are dropped: 2 for 5
            // coefficients and also 2 for 4. Take then keeps at most the original column count, so
            // output length never exceeds input length.
            return new(vec.Elements.ToRowEnumerable().Select(row => row.Filter(coeff).Skip((int)Math.Ceiling((coefflen - 1) / 2.0)).Take(vec.Elements.GetLength(1))).ToRowMatrix(), vec.XUnit, vec.YUnit, vec.SampInterval);
        }

        /// <summary>
        /// 滤波
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="coeffKey">滤波器系数键</param>
        /// <param name="f1">下限频，为0则没有下限</param>
        /// <param name="f2">上限频，上限频最大不能大于奈奎斯特采样频的一半</param>
        /// <param name="resp">滤波类型</param>
        /// <param name="order">滤波阶数</param>
        /// <param name="win">窗</param>
        /// <returns></returns>
        public static Vector Filter(Vector vec, string coeffKey, double f1, double f2, FilterResponseType resp, int order = 2000, WindowType win = WindowType.Hann)
        {
            // An empty or whitespace key selects designing a window FIR. A non-empty key selects
            // coefficients stored in MathVecBuffer.Default.
            if (string.IsNullOrWhiteSpace(coeffKey))
            {
                // The cutoffs are passed as 2·f·SampInterval, that is, as a fraction of half the
                // sampling rate. With SampInterval 1e-6 and f2 = 100 000, the value passed is 0.2.
                var coeff = Fir.CreateByWindow(order, win, resp, 2 * f1 * vec.SampInterval, 2 * f2 * vec.SampInterval);
                // A null design falls through to return the input unchanged.
                if (coeff is not null)
                {
                    // Delegates to the coefficient overload, so the same output-trimming applies.
                    return Filter(vec, coeff);
                }
            }
            else if(MathVecBuffer.Default.TryGetVector(coeffKey, out Vector? v))
            {
                // The stored vector's elements, flattened, become the coefficient list.
                return Filter(vec, v.Elements.ToEnumerable());
            }
            // Reached when the design returns null or the key is not in the buffer. The input
            // vector itself is returned, not a copy.
            return vec;
        }

        /// <summary>
        /// D触发器
        /// </summary>
        /// <param name="clk"></param>
        /// <param name="x"></param>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static Vector DFlipFlop(Vector clk, Vector x, Vector cs) 
            => new(Algorithm.DFlipFlop(clk.Elements.ToRowEnumerable().First(), x.Elements.ToRowEnumerable().First(), cs.Elements.ToRowEnumerable().First()), x.XUnit, x.YUnit, x.SampInterval);

        /// <summary>
        /// 直方图
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="nbins">分区数</param>
        /// <returns></returns>
        public static Vector Hist(Vector vec, int nbins) => new(Algorithm.Hist(vec.Elements.ToEnumerable(), nbins, false), vec.YUnit, "#", Algorithm.SampIntval, Algorithm.RefSampPos);

        /// <summary>
        /// 过程监控轨迹图
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static Vector Track(Vector vec, int len) => new(vec.Calc?.Invoke().Track(len), vec.XUnit, vec.YUnit, vec.SampInterval);
        /// <summary>
        /// 过程监控趋势图
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static Vector Trend(Vector vec, int len) => new(vec.Calc?.Invoke().Trend(len), vec.XUnit, vec.YUnit, vec.SampInterval);

        #endregion

        #region - 用户命令 -

        /// <summary>
        /// 提供给matlab使用（不在此应用）
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="result">执行结果</param>
        /// <returns></returns>
        public static Vector Matlab(Vector source, Vector result)
        {
            // On the first call, result is not yet a UserProgramVector, so a new one is built from
            // source's elements, units, interval and RefSampPos, and no engine runs. Callers must
            // pass that object back as result for the engine to act on it.
            if (result is not UserProgramVector)
                return new UserProgramVector(source.Elements, source.XUnit, source.YUnit, source.SampInterval, source.RefSampPos);
            // The engine writes into result, and that same object is returned.
            MatlabEngine.TryExecute(source, result as UserProgramVector);
            return result;
        }

        /// <summary>
        /// 提供给JavaScript使用（不在此应用）
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="result">执行结果</param>
        /// <returns></returns>
        public static Vector JavaScript(Vector source, Vector result)
        {
            // Same two-stage protocol as Matlab: the first call only creates the
            // UserProgramVector.
            if (result is not UserProgramVector)
                return new UserProgramVector(source.Elements, source.XUnit, source.YUnit, source.SampInterval, source.RefSampPos);
            // The JavaScript engine runs source against the existing result object, which is then
            // returned.
            ClearScriptEngine.TryExecuteJS(source, result as UserProgramVector);
            return result;
        }

        /// <summary>
        /// 提供给VbScript使用（不在此应用）
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="result">执行结果</param>
        /// <returns></returns>
        public static Vector VbScript(Vector source, Vector result)
        {
            // Same two-stage protocol: the first call only wraps source.
            if (result is not UserProgramVector)
                return new UserProgramVector(source.Elements, source.XUnit, source.YUnit, source.SampInterval, source.RefSampPos);
            // The VBScript path of the same engine class used for JavaScript.
            ClearScriptEngine.TryExecuteVBS(source, result as UserProgramVector);
            return result;
        }

        /// <summary>
        /// 提供给c++使用（不在此应用）
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="result">执行结果</param>
        /// <returns></returns>
        public static Vector CPlusPlus(Vector source, Vector result)
        {
            // Same two-stage protocol: the first call only wraps source.
            if (result is not UserProgramVector)
                return new UserProgramVector(source.Elements, source.XUnit, source.YUnit, source.SampInterval, source.RefSampPos);
            // The C++ function runs against the UserProgramVector passed back in.
            CplusPlusFunc.TryExecute(source, result as UserProgramVector);
            return result;
        }

        /// <summary>
        /// 提供给Excel使用（不在此应用）
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="result">执行结果</param>
        /// <returns></returns>
        public static Vector Excel(Vector source, Vector result)
        {
            // Same two-stage protocol: the first call only wraps source.
            if (result is not UserProgramVector)
                return new UserProgramVector(source.Elements, source.XUnit, source.YUnit, source.SampInterval, source.RefSampPos);
            // The Excel engine runs against the UserProgramVector passed back in.
            ExcelEngine.TryExecute(source, result as UserProgramVector);
            return result;
        }

        #endregion

        #region - 抖动数据 -

        /// <summary>
        /// 获取抖动谱
        /// </summary>
        /// <returns></returns>
        public static Vector JitterSpectrum()
        {
            // Looks up the spectrum by its exact key, leading spaces included. The method relies
            // on v being null rather than on TryGetVector's return value.
            JitterBuff.Default.TryGetVector("  JitterSpectrum", out var v);
            // A missing entry leaves v null.
            if (v == null)
            {
                // The fallback is a single row of 1000 zeros with empty units and sampling
                // interval 1.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // A new Vector is built from the flattened elements with the stored units, interval
            // and RefSampPos, so the buffered instance is not returned itself.
            return new(v.Elements.ToEnumerable(), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        /// <summary>
        /// 获取抖动趋势
        /// </summary>
        /// <returns></returns>
        public static Vector JitterTrend()
        {
            // Same lookup pattern as JitterSpectrum, using the trend key.
            JitterBuff.Default.TryGetVector("  JitterTrend", out var v);
            // A null v means no trend has been stored.
            if (v == null)
            {
                // Same 1×1000 zero fallback as the other jitter getters.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // Flattened like the spectrum, with no reshape to the stored row count.
            return new(v.Elements.ToEnumerable(), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        /// <summary>
        /// 获取抖动眼图
        /// </summary>
        /// <returns></returns>
        public static Vector JitterEye()
        {
            // Eye data is read under its own key from the same buffer.
            JitterBuff.Default.TryGetVector("  JitterEye", out var v);
            // A null v means no eye data is present.
            if (v == null)
            {
                // Same 1×1000 zero fallback.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // The flattened elements are reshaped to the stored row and column counts, so
            // two-dimensional eye data keeps its shape.
            return new(v.Elements.ToEnumerable().ToMatrix(v.Elements.GetLength(0), v.Elements.GetLength(1)), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        /// <summary>
        /// 获取抖动直方图
        /// </summary>
        /// <returns></returns>
        public static Vector JitterHist()
        {
            // Histogram data is read under its own key.
            JitterBuff.Default.TryGetVector("  JitterHist", out var v);
            // A null v means no histogram has been stored.
            if (v == null)
            {
                // Same 1×1000 zero fallback.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // Reshaped to the stored dimensions, as for the eye data.
            return new(v.Elements.ToEnumerable().ToMatrix(v.Elements.GetLength(0), v.Elements.GetLength(1)), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        /// <summary>
        /// 获取抖动的位错误率统计
        /// </summary>
        /// <returns></returns>
        public static Vector JitterBathWave()
        {
            // Bathtub data is read under its own key.
            JitterBuff.Default.TryGetVector("  JitterBathWave", out var v);
            // A null v means nothing is stored.
            if (v == null)
            {
                // Same 1×1000 zero fallback.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // Reshaped to the stored row and column counts.
            return new(v.Elements.ToEnumerable().ToMatrix(v.Elements.GetLength(0), v.Elements.GetLength(1)), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        /// <summary>
        /// 获取抖动的Q值统计
        /// </summary>
        /// <returns></returns>
        public static Vector JitterQWave()
        {
            // Q-value data is read under its own key.
            JitterBuff.Default.TryGetVector("  JitterQWave", out var v);
            // A null v means nothing is stored.
            if (v == null)
            {
                // Same 1×1000 zero fallback.
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            // Reshaped to the stored row and column counts, keeping units, interval and
            // RefSampPos.
            return new(v.Elements.ToEnumerable().ToMatrix(v.Elements.GetLength(0), v.Elements.GetLength(1)), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }

        #endregion
    }
}
