/*
 * Builds an equal-width histogram of up to a million samples and derives statistics from it. Each
 * construction or Add rebuilds the counts over the current non-NaN minimum and maximum and passes
 * them through HistAverage with a window of 10. It then caches the total, the peak runs and the
 * tallest bins in the low and high search regions. HistAverage resets unless the sample count
 * equals NumOfPoint, so counts are summed across rebuilds only in that case. Most properties are
 * computed on read from HistBuffer, BinWidth and Min; Average, Std, Rms and the time indices read
 * the raw samples instead.
 */
namespace GarviMex.Measure
{
    public class Histogram : IHistogram, IDisposable
    {
        /// <summary>
        /// Holds the ring of recent histograms; CreateHist always asks it for a window of 10.
        /// </summary>
        private HistAverage _Average = new HistAverage();

        /// <summary>
        /// Cap on kept samples: the constructor trims length to it, and Add and AddRange drop the
        /// oldest samples beyond it.
        /// </summary>
        private const int MAX_SAMPLES_NUM = 1000000;

        private readonly List<double> _SampleBuffer;

        public decimal PercentageThreshold { get; set; } = 0.05m;

        /// <summary>
        /// Multiplies the mean count per bin to set the smallest region peak that Top, Base,
        /// HistTop and HistBase accept; the constructor lowers it to 5 for 4096 bins.
        /// </summary>
        public decimal ThresholdCoefficient { get; set; } = 10.0m;

        /// <summary>
        /// Replaced on every rebuild by the array HistAverage returns, which HistAverage may later
        /// add into in place.
        /// </summary>
        public int[] HistBuffer;

        /// <summary>
        /// Set from the constructor's trimmed length; a rebuild continues the averaging only when
        /// the sample count equals it.
        /// </summary>
        public int NumOfPoint;

        private decimal _Ratio
        {
            get;
            set;
        }

        private decimal _RatioTop
        {
            get;
            set;
        }
        private decimal _RatioBase
        {
            get;
            set;
        }

        /// <summary>
        /// Fractions of the bin count searched for the base from the low end and for the top from
        /// the high end; with 0.4 and 10 bins these are bins 0 to 3 and bins 6 to 9.
        /// </summary>
        public decimal BasePercentage = 0.4m;
        public decimal TopPercentage = 0.4m;

        private bool OverThreshold
        {
            get => _Ratio >= PercentageThreshold;
        }

        private bool OverThresholdBase
        {
            get => _RatioBase >= PercentageThreshold;
        }

        private bool OverThresholdTop
        {
            get => _RatioTop >= PercentageThreshold;
        }

        /// <summary>
        /// Tallest counts in the top and base regions, cached by CreateHist and compared in Top,
        /// HistTop, Base and HistBase.
        /// </summary>
        private decimal _TopAreaMaxVal;
        private decimal _BaseAreaMaxVal;

        /// <summary>
        /// Takes length samples from startidx, trimmed to MAX_SAMPLES_NUM; an empty selection
        /// throws ArgumentNullException. Because NumOfPoint is still zero and length cannot be zero
        /// past that check, the first rebuild always clears the averaging.
        /// </summary>
        public Histogram(int nbins, double[] buffer, int startidx, int length)
        {
            if (nbins < 1)
                throw new ArgumentOutOfRangeException("nbins", "nbins must be larger than or equal to 1.");
            if (length > MAX_SAMPLES_NUM)
                length = MAX_SAMPLES_NUM;
            var list = buffer.Skip(startidx)?.Take(length)?.ToList();
            if ((list?.Count ?? 0) == 0)
                throw new ArgumentNullException("buffer", "buffer must not be null.");

            _SampleBuffer = list!;

            // 4096 bins use a threshold coefficient of 5 instead of 10.
            if (nbins == 4096)
            {
                ThresholdCoefficient = 5.0m;
            }

            HistBuffer = new int[nbins];
            bool clear = length != NumOfPoint;
            NumOfPoint = length;
            CreateHist(clear);
        }

        public Histogram(int nbins, double[] buffer)
            : this(nbins, buffer, 0, buffer.Length) { }

        #region Property

        /// <summary>
        /// Gets the width of a bin.
        /// </summary>
        public double BinWidth
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets total population.
        /// </summary>
        public int TotalPop
        {
            get;
            set;
        }
        /// <summary>
        /// Minimum Value (Vmin)
        /// </summary>
        public double Min
        {
            get;
            set;
        }

        /// <summary>
        /// Maximum Value(Vmax).
        /// </summary>
        public double Max
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Appends one sample, keeps only the newest MAX_SAMPLES_NUM and rebuilds; at 1,000,001
        /// samples the oldest one is removed.
        /// </summary>
        public void Add(double value)
        {
            _SampleBuffer.Add(value);
            if (_SampleBuffer.Count >= MAX_SAMPLES_NUM)
                _SampleBuffer.RemoveRange(0, (_SampleBuffer.Count - MAX_SAMPLES_NUM));

            // Averaging continues only when the count now equals NumOfPoint, such as when a full
            // buffer was constructed with length MAX_SAMPLES_NUM.
            CreateHist(_SampleBuffer.Count != NumOfPoint);
        }

        /// <summary>
        /// Same trimming and rebuild as Add, applied once after the whole collection is appended.
        /// </summary>
        public void AddRange(IEnumerable<double> collection)
        {
            _SampleBuffer.AddRange(collection);
            if (_SampleBuffer.Count >= MAX_SAMPLES_NUM)
                _SampleBuffer.RemoveRange(0, (_SampleBuffer.Count - MAX_SAMPLES_NUM));

            CreateHist(_SampleBuffer.Count != NumOfPoint);
        }

        /// <summary>
        /// Rebuilds the counts under a lock on the current buffer's SyncRoot.
        /// </summary>
        private void CreateHist(bool clear = true)
        {
            lock (HistBuffer.SyncRoot)
            {
                // NaN samples are left out of the counts; if every sample is NaN, Max throws
                // InvalidOperationException on the empty array.
                double[] data = _SampleBuffer.Where(o => !double.IsNaN(o)).ToArray();

                Max = data.Max();
                Min = data.Min();

                // Equal-width bins span Min to Max. The 1e-14 floor keeps the division finite when
                // all samples are equal, putting them all in bin 0.
                BinWidth = (Max - Min) / HistBuffer.Length;
                if (BinWidth < 1e-14) BinWidth = 1e-14;

                HistBuffer = new int[HistBuffer.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    // Example: Min 0, Max 10 and 5 bins give width 2. A value of 3.9 maps to bin
                    // 1, and 10 maps to 5, which is pulled back to the last bin, 4.
                    int tmp = (int)Math.Floor(((data[i] - Min) / BinWidth));
                    if (tmp >= HistBuffer.Length) tmp--;
                    HistBuffer[tmp]++;
                }

                // When averaging continues, the result is a sum of up to 10 histograms, so
                // TotalPop can exceed the sample count.
                HistBuffer = _Average.Average(HistBuffer, clear, 10);

                TotalPop = HistBuffer.Sum();

                _Peaks = FindPeaks(HistBuffer, 0, HistBuffer.Length);

                // These caches use the same regions as Top, Base, HistTop and HistBase.
                _BaseAreaMaxVal = HistBuffer.Take((int)Math.Ceiling(HistBuffer.Length * BasePercentage)).Max();
                _TopAreaMaxVal = HistBuffer.Skip((int)Math.Ceiling(HistBuffer.Length * (1 - TopPercentage))).Max();
            }
        }

        /// <summary>
        /// Moving average over window bins on each side, shortened at the ends and truncated to
        /// int; with window 1, {3, 0, 6} becomes {1, 3, 3}.
        /// </summary>
        private static int[] Smooth(int[] hist, int window)
        {
            int[] smoothed = new int[hist.Length];

            for (int i = 0; i < hist.Length; i++)
            {
                int begin = i - window;
                if (begin < 0) begin = 0;

                int end = i + window + 1;
                if (end > hist.Length) end = hist.Length;

                smoothed[i] = (int)hist.Skip(begin).Take(end - begin).Average();
            }

            return smoothed;
        }

        /// <summary> 
        /// ビン中心値 
        /// </summary> 
        /// <param name="bin"></param> 
        /// <returns></returns> 
        public double GetValueAt(int bin) => bin * BinWidth + Min + BinWidth / 2;

        /// <summary> 
        /// 上の値 
        /// </summary> 
        public double High => GetValueAt(Array.FindLastIndex(HistBuffer, o => o != 0));

        /// <summary> 
        /// 下の値 
        /// </summary> 
        public double Low => GetValueAt(Array.FindIndex(HistBuffer, pop => pop != 0));

        /// <summary> 
        /// レンジ 
        /// </summary> 
        public double Range => High - Low;

        /// <summary> 
        /// 最大積分値 
        /// </summary> 
        public int MaxPop => HistBuffer.Max();
        /// <summary> 
        /// 最頻値 
        /// </summary> 
        public double Mode => GetValueAt(Array.IndexOf(HistBuffer, MaxPop));

        /// <summary> 
        /// 値の対応範囲における平均値 
        /// </summary> 
        /// <param name="startbin">開始ビン</param> 
        /// <param name="length">長さ</param> 
        /// <returns></returns> 
        private double GetAverage(int startbin, int length)
        {
            // Count-weighted mean of bin centres; an empty range gives 0/0, which is NaN.
            double sum = 0;
            int pop = 0;
            for (int i = startbin; i < startbin + length; i++)
            {
                sum += GetValueAt(i) * HistBuffer[i];
                pop += HistBuffer[i];
            }

            return sum / pop;
        }

        /// <summary>
        /// Computed from the raw samples rather than from HistBuffer, unlike Sigma and the other
        /// bin-based statistics.
        /// </summary>
        public double Average => GetAverageValue();

        private double GetAverageValue()
        {
            return _SampleBuffer.Average();
        }

        /// <summary>
        /// Gets the standard deviation from the specified observations.
        /// </summary>
        public double Std => GetStdValue();

        private double GetStdValue()
        {
            // An empty buffer gives 0 without calling Sigma.
            if (_SampleBuffer.Count == 0)
                return 0.0;

            return _SampleBuffer.Sigma();
        }

        /// <summary>
        /// Calculate the root mean square from the specified observations.
        /// </summary>
        public double Rms => GetRmsValue();

        private double GetRmsValue()
        {
            return _SampleBuffer.Rms();
        }

        /// <summary>
        /// 最大値時間
        /// </summary>
        public double TimeMax => TakeIndexOfMax();

        private double TakeIndexOfMax()
        {
            // Index of the first raw sample at or above the cached Max, returned as a double; -1
            // when none matches.
            double max = Max;
            return _SampleBuffer.FindIndex(o => o >= max);
        }

        /// <summary>
        /// 最小値時間
        /// </summary>
        public double TimeMin => TakeIndexOfMin();

        private double TakeIndexOfMin()
        {
            // Index of the first raw sample at or below the cached Min, returned as a double; -1
            // when none matches.
            double min = Min;
            return _SampleBuffer.FindIndex(o => o <= min);
        }


        /// <summary> 標準偏差 (σ) </summary> 
        public double Sigma => GetSigma(0, HistBuffer.Length);

        private double GetSigma(int startbin, int length)
        {
            // Sample standard deviation of bin centres weighted by count, dividing by one less
            // than the total count.
            double sum = 0;
            int pop = 0;
            double ave = GetAverage(startbin, length);
            for (int i = startbin; i < startbin + length; i++)
            {
                sum += Math.Pow(GetValueAt(i) - ave, 2) * HistBuffer[i];
                pop += HistBuffer[i];
            }

            return (double)Math.Sqrt(sum / (pop - 1));
        }

        /// <summary> 面積 </summary> 
        public double Area => GetArea(0, HistBuffer.Length);

        private double GetArea(int startbin, int length)
        {
            // Sum of centre times count, the same numerator that GetAverage divides by the
            // population.
            double area = 0;
            for (int i = startbin; i < startbin + length; i++)
            {
                area += GetValueAt(i) * HistBuffer[i];
            }

            return area;
        }

        /// <summary> 中央値 </summary> 
        public double Median => GetPercentile(50);

        /// <summary> 値の対応範囲における指定したパーセンタイルの値を取得 </summary> 
        public double GetPercentile(int percent)
        {
            if (percent > 100 || percent < 0)
                throw new ArgumentOutOfRangeException("percent", "percent must be between 0 and 100.");

            return GetPercentile(percent, 0, HistBuffer.Length);
        }

        /// <summary> 値の対応範囲における指定したパーセンタイルの値を取得 </summary> 
        /// <param name="percent">指定するパーセンタイル(0～100)</param> 
        /// <param name="startbin">開始ビン</param> 
        /// <param name="length">長さ</param> 
        /// <returns></returns> 
        private double GetPercentile(int percent, int startbin, int length)
        {
            // Total count of the range, used to set the cumulative target.
            int pop = 0;
            for (int i = startbin; i < startbin + length; i++) pop += HistBuffer[i];

            // Cumulative target; for 50 percent of 10 counts it is 5.
            double threshold = pop * (percent / 100.0f);
            pop = 0;
            for (int i = startbin; i < startbin + length; i++)
            {
                pop += HistBuffer[i];
                if (pop >= threshold)
                {
                    // Linear interpolation inside the bin where the cumulative count reaches the
                    // target. Example: Min 0, width 1, counts {2, 4, 4}: the target 5 is reached
                    // at bin 1 with a cumulative 6, giving 1 + (4 - 1) / 4 = 1.75.
                    return i * BinWidth + Min + (HistBuffer[i] - (pop - threshold)) * BinWidth / HistBuffer[i];
                }
            }

            // Reached only if the cumulative count never meets the target; the value is then
            // interpolated between the lowest and highest nonzero bin centres.
            double min = GetValueAt(Array.FindIndex(HistBuffer, startbin, length, pop => pop != 0));
            double max = GetValueAt(Array.FindLastIndex(HistBuffer, length - 1, length, pop => pop != 0));
            return min + (max - min) * (percent / 100.0f);
        }

        /// <summary> +- 1σに入っている割合 </summary> 
        public double Sigma1Pop => GetSumPop(Average - Sigma, 2 * Sigma) / TotalPop;

        /// <summary> +- 2σに入っている割合 </summary> 
        public double Sigma2Pop => GetSumPop(Average - 2 * Sigma, 4 * Sigma) / TotalPop;

        /// <summary> +- 3σに入っている割合 </summary> 
        public double Sigma3Pop => GetSumPop(Average - 3 * Sigma, 6 * Sigma) / TotalPop;

        /// <summary>
        /// Estimates the count in [startval, startval + length), treating each bin's count as
        /// spread evenly over its width. The SigmaNPop properties divide this by TotalPop around
        /// the raw-sample Average with the bin-based Sigma. Example: Min 0, width 1, counts {4, 4,
        /// 4, 4}, start 0.5, length 2: full bin 1 gives 4, half of bin 0 gives 2, half of bin 2
        /// gives 2, total 8.
        /// </summary>
        private double GetSumPop(double startval, double length)
        {
            int bs = (int)Math.Floor((startval - Min) / BinWidth);
            // A start below Min is moved to Min and bin 0.
            if (bs < 0)
            {
                bs = 0;
                startval = Min;
            }
            int be = (int)Math.Floor((startval + length - Min) / BinWidth);
            // An end past the last bin is cut back to the last bin's upper edge.
            if (be >= HistBuffer.Length)
            {
                be = HistBuffer.Length - 1;
                length = Min + (be + 1) * BinWidth - startval;
            }

            int bl = be - bs;
            // When both ends fall in one bin, the result is the proportional share of that bin.
            if (bl < 1)
            {
                return (length / BinWidth) * HistBuffer[bs];
            }

            double sum = 0.0;
            if (bl > 1)
            {
                sum = HistBuffer.Skip(bs + 1).Take((bl - 1)).Sum();
            }
            sum += ((Min + ((bs + 1) * BinWidth)) - startval) / BinWidth * HistBuffer[bs];
            sum += (startval + length - (Min + (be * BinWidth))) / BinWidth * HistBuffer[be];

            return sum;
        }

        /// <summary>ピークの配列</summary>
        private List<(int start, int end)> _Peaks;

        public IReadOnlyCollection<(int start, int end)> Peaks
        {
            get => _Peaks.AsReadOnly();
        }

        /// <summary>
        /// FindPeaks returns at least two entries, so this is never below 2 after construction.
        /// </summary>
        public int PeakNum
        {
            get => _Peaks.Count;
        }

        /// <summary>
        /// 平均
        /// </summary>
        public double MeanPop => (double)TotalPop / HistBuffer.Length;

        /// <summary>
        /// Sums bins from startbin up to index length, exclusive, and divides by length; FindPeaks
        /// passes startbin 0 and the full length, giving the mean count per bin.
        /// </summary>
        private double GetMeanPop(int startbin, int length)
        {
            double sum = 0;
            for (int i = startbin; i < length; i++) sum += HistBuffer[i];
            return sum / length;
        }

        /// <summary> 
        /// 値の対応範囲におけるnビン目からを標準偏差 
        /// </summary> 
        /// <param name="startbin">開始ビン(n)</param> 
        /// <param name="length">長さ</param> 
        /// <param name="predicate">ts以上はノイズとみて除外して計算</param> 
        /// <returns></returns> 
        private double GetSigmaPop(int startbin, int length, double meanpop, Predicate<double> predicate)
        {
            // Population standard deviation of the counts that pass predicate, taken around
            // meanpop; 0 when none pass.
            double sum = 0;
            int pop = 0;
            for (int i = startbin; i < length; i++)
            {
                if (predicate.Invoke(HistBuffer[i]))
                {
                    sum += Math.Pow(HistBuffer[i] - meanpop, 2);
                    pop++;
                }
            }

            return pop > 0 ? (double)Math.Sqrt(sum / pop) : 0.0;
        }

        /// <summary>
        /// Marks bins whose count is at least the mean plus twice the standard deviation of all
        /// counts. It then groups marked bins whose gaps are at most ignorerange into (start, end)
        /// runs.
        /// </summary>
        protected List<(int start, int end)> FindPeaks(int[] hist, int startbin, int length)
        {
            // Gap tolerance of 1 percent of the bin count, at least 2; 4096 bins give 40.
            int ignorerange = hist.Length / 100;
            if (ignorerange < 2) ignorerange = 2;

            double mean = GetMeanPop(startbin, length);
            double sigma = GetSigmaPop(startbin, length, mean, o => true);
            double zs = mean + 2 * sigma;
            int idx = startbin;
            List<int> peakspoint = new();
            while (idx < length)
            {
                // Each search runs from idx to the end of hist, collecting every marked bin in
                // order.
                idx = Array.FindIndex(hist, idx, item => item >= zs);
                if (idx == -1)
                {
                    break;
                }
                peakspoint.Add(idx);
                ++idx;
            }

            List<(int start, int end)> peaks = new();
            if (peakspoint.Count > 0)
            {
                // idx now walks peakspoint, and a gap larger than ignorerange closes the current
                // run. Example with tolerance 2 and marked bins {10, 11, 13, 30, 31}: the 17-bin
                // gap closes (10, 13), and the final add after the loop gives (30, 31).
                idx = startbin;
                int startpeakpos = peakspoint[0];
                while (idx < peakspoint.Count)
                {
                    startpeakpos = peakspoint[idx];
                    idx++;
                    while (idx < peakspoint.Count)
                    {
                        if (peakspoint[idx] - peakspoint[idx - 1] > ignorerange)
                        {
                            peaks.Add((startpeakpos, peakspoint[idx - 1]));
                            break;
                        }
                        ++idx;
                    }
                }
                peaks.Add((startpeakpos, peakspoint.Last()));
            }

            // With fewer than two runs, the result is replaced by two single-bin entries: the
            // first and last bins whose count is at least half the mean.
            if (peaks.Count <= 1)
            {
                peaks.Clear();
                idx = Array.FindIndex(hist, startbin, length, pop => pop >= mean / 2);
                peaks.Add((idx, idx));
                idx = Array.FindLastIndex(hist, length - 1, length, pop => pop >= mean / 2);
                peaks.Add((idx, idx));
            }

            return peaks;
        }

        /// <summary>
        /// 面積最大のピークの 50% 幅
        /// </summary>
        public double MaxAreaPeakWidth
        {
            // For each run, finds the half-height bounds and sums the counts strictly between them
            // times BinWidth as the area. It keeps the interpolated width of the run with the
            // largest area, returning 0 when no area is positive.
            get
            {
                double maxsum = 0.0;
                double aveWidth = 0.0;
                foreach ((int start, int end) in _Peaks)
                {
                    int sectionstart = start;
                    int length = (end - start + 1);
                    var (first, last) = GetPeakRange(50, sectionstart, length, out double threshold);
                    double sum = 0.0;
                    for (int i = first + 1; i < last; i++)
                        sum += HistBuffer[i];
                    sum *= BinWidth;

                    double width = GetPeakWidth(threshold, first, last - first + 1);
                    if(maxsum < sum)
                    {
                        maxsum = sum;
                        aveWidth = width;
                    }
                }

                return aveWidth;
            }
        }

        /// <summary>
        /// 指定した範囲のピーク閾値から計算したタプルを返します
        /// </summary>
        /// <param name="percent">閾値（％）</param>
        /// <param name="startbin">開始ビン</param>
        /// <param name="length">長さ</param>
        /// <returns></returns>
        private (int start, int end) GetPeakRange(int percent, int startbin, int length, out double threshold)
        {
            // Locates the first tallest bin, then the first bin at or after it and the first bin
            // from startbin up to it whose count is at or below the threshold, defaulting to the
            // range ends. Example with counts {1, 5, 10, 4, 2} from bin 0 and 50 percent: peak 10
            // at bin 2, threshold 5, result (0, 3).
            int peakmax = 0;
            int idx = startbin;
            for (int i = startbin; i < startbin + length; i++)
            {
                if (peakmax < HistBuffer[i])
                {
                    peakmax = HistBuffer[i];
                    idx = i;
                }
            }

            threshold = peakmax * (percent / 100.0f);
            int last = startbin + length - 1; 
            for (int i = idx; i <= startbin + length - 1; i++)
            {
                if (threshold >= HistBuffer[i])
                {
                    last = i;
                    break;
                }
            }

            int first = startbin;
            for (int i = startbin; i <= idx; i++)
            {
                if (threshold >= HistBuffer[i])
                {
                    first = i;
                    break;
                }
            }

            return (first, last);
        }

        /// <summary>
        /// Interpolates where the count crosses pop between the first two bins and between the last
        /// two bins, and returns the distance. Continuing the example with Min 0 and width 1: the
        /// left crossing is 0.5 + (5 - 1) / 4 = 1.5, the right is 3.5 - (5 - 4) / 6 ≈ 3.33, width
        /// about 1.83.
        /// </summary>
        private double GetPeakWidth(double pop, int startbin, int length)
        {
            // Fewer than two bins leave nothing to interpolate between.
            if (length < 2) return 0.0;
            double val = BinWidth / (HistBuffer[startbin + 1] - HistBuffer[startbin]);
            double diff = pop - HistBuffer[startbin];
            double first = GetValueAt(startbin) + val * diff;

            int idx = startbin + length - 1;
            val = BinWidth / (HistBuffer[idx - 1] - HistBuffer[idx]);
            diff = pop - HistBuffer[idx];

            return GetValueAt(idx) - val * diff - first;
        }

        /// <summary>
        /// トップ
        /// </summary>
        public double Top
        {
            // If the top region's tallest count is below ThresholdCoefficient times the mean count
            // per bin, Max is returned; with 100 bins, 10,000 counts and coefficient 10 the bar is
            // 1,000. Otherwise returns the centre of the first tallest bin in the region, computed
            // in decimal.
            get
            {
                if (_TopAreaMaxVal < ThresholdCoefficient * TotalPop / HistBuffer.Length)
                    return Max;

                int startidx = (int)Math.Ceiling(HistBuffer.Length * (1 - TopPercentage));
                var vals = HistBuffer.Skip(startidx).ToList();
                int? tophistvalue = vals.Max();
                int idx = vals.FirstIndex(x => x == tophistvalue)!.Value + startidx;
                return (double)((decimal)BinWidth * idx + (decimal)Min + (decimal)BinWidth / 2);
            }
        }

        public double HistTop
        {
            // Same as Top but in double arithmetic. It also returns Max when three times the
            // region's average count exceeds its tallest count, meaning the region has no clear
            // peak.
            get
            {
                if (_TopAreaMaxVal < ThresholdCoefficient * TotalPop / HistBuffer.Length)
                    return Max;

                int startidx = (int)Math.Ceiling(HistBuffer.Length * (1 - TopPercentage));
                var vals = HistBuffer.Skip(startidx).ToList();
                int? tophistvalue = vals.Max();
                double aveval = vals.Average();
                int idx = vals.FirstIndex(x => x == tophistvalue)!.Value + startidx;
                if (aveval * 3 > tophistvalue)
                {
                    return Max;
                }

                return BinWidth * idx + Min + BinWidth / 2;
            }
        }

        /// <summary>
        /// ベース
        /// </summary>
        public double HistBase
        {
            // Mirror of HistTop over the low region, falling back to Min.
            get
            {
                if (_BaseAreaMaxVal < ThresholdCoefficient * TotalPop / HistBuffer.Length)
                    return Min;

                int endidx = (int)Math.Ceiling(HistBuffer.Length * BasePercentage);
                var vals = HistBuffer.Take(endidx).ToList();
                int? tophistvalue = vals.Max();
                double aveval = vals.Average();
                int idx = vals.FindIndex(x => x == tophistvalue);
                if (aveval * 3 > tophistvalue)
                {
                    return Min;
                }

                return BinWidth * idx + Min + BinWidth / 2;
            }
        }

        /// <summary>
        /// Falls back to Max - Min when neither region has a clear peak.
        /// </summary>
        public double HistAmplitude => HistTop - HistBase;

        /// <summary>
        /// ベース
        /// </summary>
        public double Base
        {
            // Mirror of Top over the low region; idx is already an absolute bin because the region
            // starts at bin 0.
            get
            {
                if (_BaseAreaMaxVal < ThresholdCoefficient * TotalPop / HistBuffer.Length)
                    return Min;

                int endidx = (int)Math.Ceiling(HistBuffer.Length * BasePercentage);
                var vals = HistBuffer.Take(endidx).ToList();
                int? tophistvalue = vals.Max();
                int idx = vals.FindIndex(x => x == tophistvalue);
                return (double)((decimal)BinWidth * idx + (decimal)Min + (decimal)BinWidth / 2);
            }
        }

        /// <summary> 
        /// トップ - ベース 
        /// </summary> 
        public double Amplitude => Top - Base;

        #region IDisposable

        private bool disposedValue;

        /// <summary>
        /// Releases the samples, bins, peaks and averager on the first call only; HistBuffer
        /// becomes empty, so bin-based properties read afterwards see no bins.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // マネージド状態を破棄します (マネージド オブジェクト)
                    _SampleBuffer?.Clear();
                    HistBuffer = new int[] { };
                    _Peaks.Clear();
                    _Average?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
