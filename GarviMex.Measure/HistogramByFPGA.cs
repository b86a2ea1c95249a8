/*
 * Holds a histogram of ADC code counts passed in by the caller and turns codes into physical
 * values through HistConfig, where a code maps to (code - Pos0ByAdc) / YDiv * ChannelScale +
 * ChannelBias. The constructor runs CreateHist, which sets Min, Max, the bin start and width, runs
 * the buffer through the HistAverage averager, totals the counts, finds peaks and stores the top
 * and base area maxima; every later property reads that shared state. Statistics such as mean,
 * RMS, deviation, percentiles and sigma populations are computed on demand from HistBuffer. Top,
 * Base, HistTop and HistBase pick a level either as the most populated bin in an upper or lower
 * share of the ADC range (HistMode) or as the bin that splits the area of the upper or lower half
 * of the range (HistArea). They fall back to Max or Min when the histogram shows no clear level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.Measure
{
	/// <summary>
	/// FPGA直方图的处理(幅值计算等)
	/// </summary>
	public class HistogramByFPGA : IHistogram, IDisposable
	{
		private decimal _Ratio = 0;
		private decimal _RatioTop = 0;
		private decimal _RatioBase = 0;
		/// <summary>
		/// Each of these flags compares one ratio field with PercentageThreshold, and equality
		/// counts as reaching it.
		/// </summary>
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
		/// PercentageThreshold值默认为 0.05
		/// </summary>
		public decimal PercentageThreshold { get; set; } = 0.05m;//百分比阈值
		
		//1常用的高低值占比
		public decimal BasePercentage = 0.4m;
		/// <summary>
		/// BasePercentage and TopPercentage set the share of the ADC range, from the bottom and
		/// from the top, in which Base and Top look for their level. For example, with MinAdcValue
		/// 0, MaxAdcValue 255 and 0.4, Base searches bins 0..102 (ceil(256*0.4) = 103 bins) and Top
		/// searches from bin ceil(256*0.6) - 1 = 153 upward.
		/// </summary>
		public decimal TopPercentage = 0.4m;
		//2新增高低值门限系数与区域面积门限共同决定高低值取峰值
		/// <summary>
		/// ThresholdCoefficient值默认为 5
		/// </summary>
		public decimal ThresholdCoefficient { get; set; } = 5.0m;
		/// <summary>
		/// HistAreaThreshold值默认为 0.015m
		/// </summary>
		public decimal HistAreaThreshold { get; set; } = 0.015m;

		/// <summary>
		/// 域值最大计数
		/// </summary>
		private decimal _TopAreaMaxVal, _BaseAreaMaxVal;

		/// <summary>
		/// 最大采样个数
		/// </summary>
		const int MAX_SAMPLES_NUM = 1000000;

		/// <summary>
		/// This is the value of one ADC code, ChannelScale / YDiv. CreateHist floors it at 1e-14.
		/// </summary>
		public double BinWidth { get; set; }
		/// <summary>
		/// Sum of the averaged counts. It is the denominator for the sigma populations and the
		/// threshold tests.
		/// </summary>
		public int TotalPop { get; set; }
		/// <summary>
		/// Min and Max are the physical values of MinAdcValue and MaxAdcValue. They are the
		/// fallback results of Base and Top.
		/// </summary>
		public double Min { get; set; }
		public double Max { get; set; }
		/// <summary>
		/// CreateHist replaces this with the array returned by the averager, and every statistic
		/// reads that averaged array.
		/// </summary>
		public int[] HistBuffer;
		/// <summary>
		/// Number of bins. It is the divisor of the mean-count threshold ThresholdCoefficient *
		/// TotalPop / NumOfPoint.
		/// </summary>
		public int NumOfPoint;
		readonly private List<double> _SampleBuffer;
		/// <summary>
		/// Physical value at code 0. Bin i covers _BinStart + i * BinWidth up to one width higher.
		/// </summary>
		private decimal _BinStart;
		/// <summary>
		/// Physical value at code HistBuffer.Length, the upper edge of the last bin.
		/// </summary>
		private decimal _BinEnd;
		/// <summary>
		/// Fixed at construction. It selects which branch Top, Base, HistTop and HistBase take.
		/// </summary>
		readonly private PeakCalcTopBaseMethod _PeakMethod;
		readonly HistConfig _HistConfig;
		private bool disposedValue;
		/// <summary>
		/// 平均器
		/// </summary>
		HistAverage _Average = new();

		/// <summary>
		/// 求幅值的方法，
		/// 0 直方图模式
		/// 1 面积法
		/// </summary>
		public enum PeakCalcTopBaseMethod
		{
			/// <summary>
			/// The constructor maps calcMethod 1 to HistArea and any other value to HistMode.
			/// </summary>
			HistMode = 0,
			HistArea = 1,
		}
		/// <summary>
		/// 获取直方图数组非0索引
		/// </summary>
		/// <param name="hist"></param>
		/// <returns></returns>
		(int startIndx, int endIndx) GetNonZeroIndices(int[] hist)
		{
			// Both stay -1 when every bin is zero; otherwise they hold the first and last nonzero
			// bins, so {0,3,0,5,0} gives (1,3).
			int startIndx = -1;
			int endIndx = -1;
			for (int i = 0; i < hist.Length; i++)
			{
				if (hist[i] != 0)
				{
					if (startIndx == -1)
						startIndx = i;
					endIndx = i;
				}
			}
			return (startIndx, endIndx);
		}
		/// <summary>
		/// The caller's array becomes HistBuffer. CreateHist(true) then reassigns HistBuffer to
		/// whatever the averager returns, so all derived values describe the averaged data.
		/// </summary>
		public HistogramByFPGA(int[] hist, int startidx, HistConfig config, int calcMethod)
		{
			_PeakMethod = calcMethod == 1 ? PeakCalcTopBaseMethod.HistArea : PeakCalcTopBaseMethod.HistMode;
			_HistConfig = config;
			HistBuffer = new int[hist.Length];
			NumOfPoint = hist.Length;
			HistBuffer = hist;
			CreateHist(true);
		}
		/// <summary>
		/// A 256-entry array is used as is. Any other array is folded into 2048 bins by summing
		/// neighbouring pairs, so it needs at least 4096 entries; for example, entries 6 and 7
		/// become bin 3.
		/// </summary>
		void InitHistBuffer(int[] hist)
		{
			if (hist.Length == 256)
			{
				HistBuffer = new int[hist.Length];
				NumOfPoint = hist.Length;
				HistBuffer = hist;
			}
			else
			{
				int[] bufferint = new int[2048];
				for (int i = 0; i < 2048; i++)
				{
					bufferint[i] = hist[i * 2] + hist[i * 2 + 1];
				}
				HistBuffer = new int[bufferint.Length];
				HistBuffer = bufferint;
				NumOfPoint = bufferint.Length;
			}
		}

		/// <summary>
		/// 在指定范围内查找最大的线段，并返回这个线段的起始索引值和这个线段的数值。
		/// </summary>
		/// <param name="startIndex">指定的起始索引</param>
		/// <param name="endIndex">指定的结束索引</param>
		/// <param name="mergeCount">线段的长度，用来合并个数</param>
		/// <returns></returns>
		private (int maxBinIndex, int maxBinPopulation) GetMaxBinAndCount(int startIndex, int endIndex, int mergeCount)
		{
			int maxBinPopulation = 0;
			int maxBinIndex = 0;
			int sumpop = 0;
			// Scanning starts at the merge group holding startIndex, so startIndex 10 with
			// mergeCount 4 starts at 8. endValue caps group starts so that i + mergeCount - 1
			// stays inside the buffer. Ties keep the earlier group, an all-zero range returns
			// (0,0), and mergeCount must be positive for the modulo.
			int mergeIndex = startIndex - startIndex % mergeCount;
			int endValue = endIndex < HistBuffer.Length - mergeCount ? endIndex : HistBuffer.Length - mergeCount;
			for (int i = mergeIndex; i <= endValue; i += mergeCount)
			{
				sumpop = 0;
				for (int j = 0; j < mergeCount; j++)
				{
					sumpop += HistBuffer[i + j];
				}
				if (sumpop > maxBinPopulation)
				{
					maxBinPopulation = sumpop;
					maxBinIndex = i;
				}
			}
			return (maxBinIndex, maxBinPopulation);
		}
		/// <summary>
		/// 创建直方图
		/// </summary>
		/// <param name="clear"></param>
		private void CreateHist(bool clear)
		{
			// The lock is taken on the array held when the method is entered, even though
			// HistBuffer is reassigned inside it.
			lock (HistBuffer.SyncRoot)
			{
				Max = ((_HistConfig.MaxAdcValue - _HistConfig.Pos0ByAdc) / _HistConfig.YDiv) * _HistConfig.ChannelScale + _HistConfig.ChannelBias;
				Min = ((_HistConfig.MinAdcValue - _HistConfig.Pos0ByAdc) / _HistConfig.YDiv) * _HistConfig.ChannelScale + _HistConfig.ChannelBias;
				// Bin edges follow the same code-to-value mapping as Min and Max. Code 0 gives
				// _BinStart and code Length gives _BinEnd.
				_BinStart = (decimal)(((double)0 - _HistConfig.Pos0ByAdc) / _HistConfig.YDiv * _HistConfig.ChannelScale + _HistConfig.ChannelBias);
				_BinEnd = (decimal)(((double)HistBuffer.Length - _HistConfig.Pos0ByAdc) / _HistConfig.YDiv * _HistConfig.ChannelScale + _HistConfig.ChannelBias);
				BinWidth = (1d / _HistConfig.YDiv) * _HistConfig.ChannelScale;
				// The floor keeps later divisions by BinWidth, as in GetSumPop and GetPercentile,
				// finite.
				if (BinWidth < 1e-14) BinWidth = 1e-14;
				// Averaging runs before the totals and the peak search, so TotalPop and _Peaks
				// match the buffer that the properties read.
				HistBuffer = _Average.Average(HistBuffer, clear, 10);
				TotalPop = HistBuffer.Sum();
				_Peaks = FindPeaks(HistBuffer, 0, HistBuffer.Length);
				// The tallest bin is taken from the lower and the upper share of the ADC range.
				// For example, MinAdcValue 20, MaxAdcValue 220 and 0.4 take bins 0..99 for the
				// base and bins from ceil(20 + 200 * 0.6) = 140 upward for the top.
				if (TotalPop != 0 && _HistConfig.MaxAdcValue != _HistConfig.MinAdcValue)
				{
					_BaseAreaMaxVal = HistBuffer.Take((int)Math.Ceiling(_HistConfig.MinAdcValue + (_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue) * BasePercentage)).Max();
					_TopAreaMaxVal = HistBuffer.Skip((int)Math.Ceiling(_HistConfig.MinAdcValue + (_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue) * (1 - TopPercentage))).Max();
				}
				else
				{
					// With no counts or a zero-width ADC range, both maxima are set one below the
					// mean-count threshold. The HistMode branches of Top, Base, HistTop and
					// HistBase then return Max or Min.
					_BaseAreaMaxVal = ThresholdCoefficient * TotalPop / NumOfPoint - 1;
					_TopAreaMaxVal = ThresholdCoefficient * TotalPop / NumOfPoint - 1;
				}
			}
		}

		public HistogramByFPGA(int[] hist, HistConfig config, int calcMethod)
			: this(hist, 0, config, calcMethod) { }

		public double GetValueAt(int bin)
		{
			// This gives the bin centre measured from _BinStart, the voltage of code 0.
			return bin * BinWidth + (double)_BinStart + BinWidth / 2;
		}

		//获取统计数据的最大值
		public double High { get => GetValueAt(Array.FindLastIndex(HistBuffer, pop => pop != 0)); }

		//获取统计数据的最小值
		public double Low { get => GetValueAt(Array.FindIndex(HistBuffer, pop => pop != 0)); }

		/// <summary>
		/// Span between the centres of the first and last non-empty bins.
		/// </summary>
		public double Range { get => High - Low; }

		//统计数据的峰值
		public int MaxPop { get => HistBuffer.Max(); }

		/// <summary>
		/// Array.IndexOf returns the lowest bin holding the largest count.
		/// </summary>
		public double Mode { get => GetValueAt(Array.IndexOf(HistBuffer, MaxPop)); }

		/// <summary>
		/// Computes the count-weighted mean of bin centres over [startbin, startbin + length). An
		/// all-zero range gives 0/0, which is NaN in double.
		/// </summary>
		private double GetAverage(int startbin, int length)
		{
			double result = 0;
			int pops = 0;
			for (int c = startbin; c < startbin + length; c++)
			{
				result += GetValueAt(c) * HistBuffer[c];
				pops += HistBuffer[c];
			}
			return result / pops;
		}

		//返回直方图标准差
		public double Sigma { get => GetSigma(0, HistBuffer.Length); }

		//获取直方图标准差
		private double GetSigma(int startbin, int length)
		{
			// Sample deviation with a pops - 1 divisor around GetAverage. A single count divides 0
			// by 0 and gives NaN.
			double result = 0;
			int pops = 0;
			double avg = GetAverage(startbin, length);
			for (int c = startbin; c < startbin + length; c++)
			{
				result += Math.Pow(GetValueAt(c) - avg, 2) * HistBuffer[c];
				pops += HistBuffer[c];
			}
			return (double)Math.Sqrt(result / (pops - 1));
		}

		public double Average { get => GetAverageVal(); }
		//获取平均值
		public double GetAverageVal()
		{
			// Uses (index - Pos0ByAdc) * BinWidth without the half-bin offset that GetValueAt
			// adds, and adds ChannelBias after dividing. For example, counts {0,2,2}, Pos0ByAdc 1,
			// BinWidth 0.5 and bias 0 give (2*0 + 2*0.5) / 4 = 0.25. An empty histogram returns 0.
			int totalpop = HistBuffer.Sum();
			if (totalpop == 0) return 0;
			else
			{
				double result = (double)HistBuffer.Select((count, index) =>
				{
					decimal volt = ((decimal)index - (decimal)_HistConfig.Pos0ByAdc) * ((decimal)BinWidth);
					return count * volt;
				}).Sum() / totalpop;
				return result + _HistConfig.ChannelBias;
			}
		}


		public double Rms { get => GetRmsValue(); }
		//获取统计值的均方根Sqrt[Sum V(i)^2 * h(i)/Sum(h(i))]
		private double GetRmsValue()
		{
			int totalpop = HistBuffer.Sum();
			if (totalpop == 0) return 0;
			else
			{
				// Root mean square of the values with the bias included before squaring. An empty
				// histogram returns 0.
				double result = Math.Sqrt((double)HistBuffer.Select((count, index) =>
				{
					decimal volt = ((decimal)index - (decimal)_HistConfig.Pos0ByAdc) * ((decimal)BinWidth) + (decimal)_HistConfig.ChannelBias;
					return count * volt * volt;
				}).Sum() / totalpop);
				return result;
			}
		}

		public double Std { get => GetStdValue(); }
		//获取统计值的标准偏差 Sqrt[Sum(h(i)*(V(i)-Avg))^2 /Sum(h(i))]
		private double GetStdValue()
		{
			int totalpop = HistBuffer.Sum();
			if (totalpop == 0) return 0;
			else
			{
				// The bias is removed from the mean so that it matches the bias-free volts below.
				// The divisor is totalpop, the population form, unlike GetSigma.
				double avg = GetAverageVal();
				avg -= _HistConfig.ChannelBias;
				double result = Math.Sqrt((double)HistBuffer.Select((count, index) =>
				{
					decimal volt = ((decimal)index - (decimal)_HistConfig.Pos0ByAdc) * ((decimal)BinWidth);
					decimal volt_temp = (volt - (decimal)avg);
					return count * volt_temp * volt_temp;
				}).Sum() / totalpop);

				return result;
			}
		}

		/// <summary>
		/// Sum of bin centre times count over all bins, not scaled by BinWidth.
		/// </summary>
		public double Area { get => GetArea(0, HistBuffer.Length); }

		//计算面积(每个值与计数乘积之和)
		private double GetArea(int startbin, int length)
		{
			double result = 0;
			for (int c = startbin; c < startbin + length; c++)
			{
				result += GetValueAt(c) * HistBuffer[c];
			}
			return result;
		}

		/// <summary>
		/// Raw count total over both inclusive ends, with no conversion to values.
		/// </summary>
		private double GetAdcArea(int startbin, int endbin)
		{
			double result = 0;
			for (int c = startbin; c <= endbin; c++)
			{
				result += HistBuffer[c];
			}
			return result;
		}

		public double Median { get => GetPercentile(50); }

		/// <summary>
		/// 获取百分比
		/// </summary>
		public double GetPercentile(int percent)
		{
			if (percent > 100 || percent < 0) throw new ArgumentOutOfRangeException("percent", "percent must be between 0 and 100.");
			return GetPercentile(percent, 0, HistBuffer.Length);
		}

		/// <summary>
		/// 获取直方图百分比
		/// GetPercentile(int percent, int startbin, int length)
		/// </summary>
		/// <param name="percent"></param>
		/// <param name="startbin"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private double GetPercentile(int percent, int startbin, int length)
		{
			// Finds the bin where the running count reaches percent of the total and interpolates
			// inside it. For counts {4,4}, _BinStart 0 and width 1, 50% gives pos 4, which is
			// reached at bin 0 and returns 0 + (4 - 0) * 1 / 4 = 1.0.
			int totalSum = 0;
			for (int b = startbin; b < startbin + length; b++) totalSum += HistBuffer[b];
			double pos = totalSum * ((float)percent / 100);
			totalSum = 0;
			for (int b = startbin; b < startbin + length; b++)
			{
				totalSum += HistBuffer[b];
				if (totalSum >= pos)
				{
					return b * BinWidth + (double)_BinStart + (HistBuffer[b] - (totalSum - pos)) * BinWidth / HistBuffer[b];
				}
			}
			// Reached when the loop returns nothing, such as on an empty range. It interpolates
			// linearly between the outermost non-empty bin centres.
			double pmin = GetValueAt(Array.FindIndex(HistBuffer, startbin, length, pop => pop != 0));
			double pmax = GetValueAt(Array.FindLastIndex(HistBuffer, length - 1, length, pop => pop != 0));
			return pmin + (pmax - pmin) * ((float)percent / 100);
		}

		/// <summary>
		/// Fraction of counts within Average ± n * Sigma. GetSumPop counts the edge bins in
		/// proportion to how much of each the interval covers.
		/// </summary>
		public double Sigma1Pop { get => GetSumPop(Average - Sigma, 2 * Sigma) / TotalPop; }

		public double Sigma2Pop { get => GetSumPop(Average - 2 * Sigma, 4 * Sigma) / TotalPop; }

		public double Sigma3Pop { get => GetSumPop(Average - 3 * Sigma, 6 * Sigma) / TotalPop; }

		/// <summary>
		/// 获取指定起始点和长度数据的和
		/// </summary>
		private double GetSumPop(double startval, double length)
		{
			// Example with _BinStart 0 and width 1: startval 1.5 and length 2 give bins 1..3. The
			// result is half of bin 1, all of bin 2 and half of bin 3. A start below the histogram
			// is clamped to _BinStart, and an end past it is trimmed to the last bin's upper edge.
			int binstart = (int)Math.Floor((startval - (double)_BinStart) / BinWidth);
			if (binstart < 0)
			{
				binstart = 0;
				startval = (double)_BinStart;
			}
			int binend = (int)Math.Floor((startval + length - (double)_BinStart) / BinWidth);
			if (binend >= HistBuffer.Length)
			{
				binend = HistBuffer.Length - 1;
				length = (double)_BinStart + (binend + 1) * BinWidth - startval;
			}
			int totalbins = binend - binstart;

			if (totalbins < 1)
			{	//In 1 bin
				// The whole interval lies in one bin, so that bin's count is scaled by length /
				// BinWidth.
				return length / BinWidth * HistBuffer[binstart];
			}
			else
			{
				double result = 0;
				if (totalbins > 1) result = HistBuffer.Skip(binstart + 1).Take(totalbins - 1).Sum();
				result += (((double)_BinStart + (binstart + 1) * BinWidth - startval) / BinWidth) * HistBuffer[binstart];
				result += (startval + length - ((double)_BinStart + binend * BinWidth)) / BinWidth * HistBuffer[binend];
				return result;
			}
		}

		/// <summary>
		/// Filled by CreateHist through FindPeaks with (start bin, end bin) pairs. Dispose clears
		/// it.
		/// </summary>
		private List<(int, int)> _Peaks;
		public IReadOnlyCollection<(int startIndex, int endIndex)> Peaks { get => _Peaks.AsReadOnly(); }

		public int PeakNum { get => _Peaks.Count; }

		/// <summary>
		/// Average count per bin over the whole buffer.
		/// </summary>
		public double MeanPop { get => (double)TotalPop / HistBuffer.Length; }

		/// <summary>
		/// The loop treats length as an exclusive end index but divides by length. With startbin 0,
		/// as FindPeaks is called, this is the per-bin mean count.
		/// </summary>
		private double GetMeanPop(int startbin, int length)
		{
			double sum = 0;
			for (int i = startbin; i < length; i++) sum += HistBuffer[i];
			return (double)sum / length;
		}

		/// <summary>
		/// Population deviation of only the counts that pass the predicate. It returns 0 when none
		/// pass.
		/// </summary>
		private double GetSigmaPop(int startbin, int length, double meanpop, Predicate<double> predicate)
		{
			double sum = 0;
			int count = 0;
			for (int i = startbin; i < length; i++)
			{
				if (predicate(HistBuffer[i]))
				{
					sum += Math.Pow(HistBuffer[i] - meanpop, 2);
					count++;
				}
			}
			return count > 0 ? Math.Sqrt((double)sum / count) : 0.0;
		}

		/// <summary>
		/// 查找峰值
		/// </summary>
		/// <param name="hist"></param>
		/// <param name="startbin"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		protected List<(int startIndex, int endIndex)> FindPeaks(int[] hist, int startbin, int length)
		{
			// Merge gap is 1% of the bin count with a minimum of 2, so 256 bins give 2 and 2048
			// give 20.
			int bin_threshold = hist.Length / 100;
			if (bin_threshold < 2) bin_threshold = 2;
			double mean = GetMeanPop(startbin, length);
			double stdev = GetSigmaPop(startbin, length, mean, pop => true);

			// Only bins at or above mean + 2 * stdev are taken as peak candidates.
			double t2 = mean + 2 * stdev;//upper limit
			int start = startbin;
			//查找超过上限的点
			List<int> peaks = new List<int>();
			while (start < length)
			{
				start = Array.FindIndex(hist, start, item => item >= t2);
				if (start == -1)
				{
					break;
				}
				else
				{
					peaks.Add(start);
					start++;
				}
			}

			//根据阈值过滤相近的的峰值
			List<(int, int)> validpeaks = new List<(int, int)>();
			// Merges candidates whose gaps are at most bin_threshold into (first, last) runs. For
			// example, [10,11,12,40,41] with a gap of 2 yields (10,12) and (40,41), and the last
			// run is always added after the loop.
			if (peaks.Count > 0)
			{
				start = startbin;
				int iStart = peaks[0];
				while (start < peaks.Count)
				{
					iStart = peaks[start];
					start++;
					while (start < peaks.Count)
					{
						if (peaks[start] - peaks[start - 1] > bin_threshold)
						{
							validpeaks.Add((iStart, peaks[start - 1]));
							break;
						}
						start++;
					}
				}
				validpeaks.Add((iStart, peaks.Last()));
			}
			// With one run or none, the peaks are replaced by two single-bin entries: the first
			// and the last bins whose count is at least half the mean.
			if (validpeaks.Count <= 1)
			{
				validpeaks.Clear();
				start = Array.FindIndex(hist, startbin, length, pop => pop >= mean / 2);
				validpeaks.Add((start, start));
				start = Array.FindLastIndex(hist, length - 1, length, pop => pop >= mean / 2);
				validpeaks.Add((start, start));
			}
			return validpeaks;
		}

		/// <summary>
		/// 获取最大面积处峰值-------> 宽度
		/// 1.获取最大面积
		/// 2.根据比例计算decreasingRatio
		/// 3.根据counts[begin_index] and counts[last_index] 找峰值宽度
		/// </summary>
		public double MaxAreaPeakWidth
		{
			// For each peak, the half-height bounds come from GetPeakRange. The area is the sum of
			// the bins strictly between those bounds times BinWidth. The interpolated width of the
			// peak with the largest area is returned, and 0 if no area exceeds 0.
			get
			{
				double maxArea = 0;
				double result = 0;
				double width = 0;
				//循环所有的峰值累加求最大值
				foreach ((int startbin, int endbin) peakRange in _Peaks)
				{
					int peakstartbin = peakRange.startbin;
					int peakendbin = peakRange.endbin;
					//获取峰处50%阈值范围
					(int pekstartbin, int pekendbin) = GetPeakRange(50, peakstartbin, peakendbin - peakstartbin + 1, out double bp);
					maxArea = 0;
					for (int j = pekstartbin + 1; j < pekendbin; j++) maxArea += HistBuffer[j];
					maxArea *= BinWidth;
					double fWidth = GetPeakWidth(bp, pekstartbin, pekendbin - pekstartbin + 1);
					if (result < maxArea)
					{
						result = maxArea;
						width = fWidth;
					}
				}
				return width;
			}
		}

		/// <summary>
		/// 计算峰处百分比阈值
		/// 寻找峰值阈值部分[startindex,endindex]
		/// </summary>
		/// <param name="percent"></param>
		/// <param name="startbin"></param>
		/// <param name="length"></param>
		/// <param name="threshold"></param>
		private (int startbin, int endbin) GetPeakRange(int percent, int startbin, int length, out double threshold)
		{
			// Picks the first tallest bin and sets threshold to percent of its count. The right
			// bound is the first bin from the peak onward at or below threshold, or the range end
			// if there is none. The left bound is the first such bin scanning from the range
			// start, not the one nearest the peak.
			int peakPop = 0;
			int peakIndex = startbin;
			for (int b = startbin; b < startbin + length; b++)
			{
				if (peakPop < HistBuffer[b])
				{
					peakPop = HistBuffer[b];
					peakIndex = b;
				}
			}
			threshold = peakPop * ((float)percent / 100);//计算百分比阈值
			//寻找右侧阈值位置
			int endIndex = startbin + length - 1;
			for (int b = peakIndex; b <= startbin + length - 1; b++)
			{
				if (threshold >= HistBuffer[b])
				{
					endIndex = b;
					break;
				}
			}
			//寻找左侧阈值位置
			int startIndex = startbin;
			for (int b = startbin; b <= peakIndex; b++)
			{
				if (threshold >= HistBuffer[b])
				{
					startIndex = b;
					break;
				}
			}
			return (startIndex, endIndex);
		}

		/// <summary>
		/// Interpolates where the count crosses pop on the rising pair (startbin, startbin + 1) and
		/// the falling pair (last - 1, last), and returns the distance between them. For example,
		/// counts 2 then 10, pop 5 and width 1 put the left crossing 3/8 of a bin past the first
		/// centre. Ranges shorter than 2 bins give 0.
		/// </summary>
		private double GetPeakWidth(double pop, int startbin, int length)
		{
			if (length < 2) return 0.0;
			double ratio = BinWidth / (HistBuffer[startbin + 1] - HistBuffer[startbin]);
			double increasingPeakVal = pop - HistBuffer[startbin];
			double result = GetValueAt(startbin) + ratio * increasingPeakVal;
			int indexTemp = startbin + length - 1;
			ratio = BinWidth / (HistBuffer[indexTemp - 1] - HistBuffer[indexTemp]);
			increasingPeakVal = pop - HistBuffer[indexTemp];
			result = GetValueAt(indexTemp) - ratio * increasingPeakVal - result;
			return result;
		}
		/// <summary>
		/// 幅值
		/// </summary>
		public double HistAmplitude { get => HistTop - HistBase; }

		public double Amplitude { get => Top - Base; }
		/// <summary>
		/// 高值新取值方式,采用无效区域过滤后取最大值或采用平均值处理
		/// </summary>
		public double Top
		{
			get
			{
				// Returns Max when the tallest top-area bin is below ThresholdCoefficient times
				// the mean count per bin. For example, 256000 counts over 256 bins with
				// coefficient 5 need at least 5000 in that bin.
				if (_PeakMethod == PeakCalcTopBaseMethod.HistMode)
				{
					if (_TopAreaMaxVal < (ThresholdCoefficient * TotalPop / NumOfPoint))
						return Max;
					int bottomCount = (int)Math.Ceiling((_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue + 1) * (1 - TopPercentage)) + _HistConfig.MinAdcValue - 1;
					List<int> list = HistBuffer.Skip(bottomCount).ToList();
					int tophistvalue = list.Max();
					// FindLastIndex makes ties go to the highest bin. The skipped count is added
					// back to turn the list index into a bin index.
					int index = list.FindLastIndex(x => x == tophistvalue) + bottomCount; //找出最大值对应的索引
					// This is GetValueAt(index) computed in decimal.
					return (double)((decimal)BinWidth * index + _BinStart + ((decimal)BinWidth / 2));
				}
				else
				{
					// Takes the bin at which the running count from the ADC midpoint up reaches
					// half of the upper half's total. For MinAdcValue 0 and MaxAdcValue 255 the
					// midpoint is 127.
					int leftindex = (_HistConfig.MinAdcValue + _HistConfig.MaxAdcValue) >> 1;
					int rightindex = _HistConfig.MaxAdcValue;
					double totalArea = GetAdcArea(leftindex, rightindex);
					double areaThh = totalArea * 0.5;
					double tempArea = 0;
					int hh = _HistConfig.MaxAdcValue;
					for (int c = leftindex + 1; c <= rightindex; c++)
					{
						tempArea += HistBuffer[c];
						if (tempArea >= areaThh)
						{
							hh = c;
							break;
						}
					}
					//增加右侧面积比值小于1.5%不取幅值
					if (TotalPop == 0 || ((decimal)HistBuffer[hh] / TotalPop) < HistAreaThreshold)
					{
						return Max;
					}
					return (double)((decimal)BinWidth * hh + _BinStart + ((decimal)BinWidth / 2));
				}
			}
		}
		/// <summary>
		/// 直方图高电平波图 --> 面积法计算
		/// </summary>
		public double HistTop
		{
			get
			{
				if (_PeakMethod == PeakCalcTopBaseMethod.HistMode)
				{
					if (_TopAreaMaxVal < (ThresholdCoefficient * TotalPop / NumOfPoint))
						return Max;
					int bottomCount = (int)Math.Ceiling((_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue + 1) * (1 - TopPercentage)) + _HistConfig.MinAdcValue - 1;
					List<int> list = HistBuffer.Skip(bottomCount).ToList();
					int tophistvalue = list.Max();
					double tophistaverage = list.Average();
					int index = list.FindLastIndex(x => x == tophistvalue) + bottomCount; //找出最大值对应的索引
					// Flatness test: if three times the mean count in the window exceeds its peak,
					// there is no distinct level. For example, an average of 40 and a peak of 100
					// give 120 > 100, so Max is returned.
					if (tophistaverage * 3 > tophistvalue)
					{
						return Max;
					}
					return (double)((decimal)BinWidth * index + _BinStart + ((decimal)BinWidth / 2));
				}
				else
				{
					// Same area-split search and 1.5% share test as the HistArea branch of Top.
					int leftindex = (_HistConfig.MinAdcValue + _HistConfig.MaxAdcValue) >> 1;
					int rightindex = _HistConfig.MaxAdcValue;
					double totalArea = GetAdcArea(leftindex, rightindex);
					double areaThh = totalArea * 0.5;
					double tempArea = 0;
					int hh = _HistConfig.MaxAdcValue;

					for (int c = leftindex + 1; c <= rightindex; c++)
					{
						tempArea += HistBuffer[c];
						if (tempArea >= areaThh)
						{
							hh = c;
							break;
						}
					}
					//增加右侧面积比值小于1.5%不取幅值
					if (TotalPop == 0 || ((decimal)HistBuffer[hh] / TotalPop) < HistAreaThreshold)
					{
						return Max;
					}
					return (double)((decimal)BinWidth * hh + _BinStart + ((decimal)BinWidth / 2));
				}
			}
		}
		/// <summary>
		/// 直方图低电平波图 --> 面积法计算
		/// </summary>
		public double HistBase
		{
			get
			{
				if (_PeakMethod == PeakCalcTopBaseMethod.HistMode)
				{
					// Same mean-count test as HistTop, falling back to Min.
					if (_BaseAreaMaxVal < (ThresholdCoefficient * TotalPop / NumOfPoint))
						return Min;

					int bottomCount = (int)Math.Ceiling((_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue + 1) * BasePercentage) + _HistConfig.MinAdcValue;
					List<int> list = HistBuffer.Take(bottomCount).ToList();
					int basehistvalue = list.Max();
					double basehistaverage = list.Average();
					// FindIndex makes ties go to the lowest bin. Take starts at bin 0, so the list
					// index is already the bin index.
					int index = list.FindIndex(x => x == basehistvalue);
					// Same flatness test as HistTop: an average times 3 above the peak means the
					// lower window has no distinct level.
					if (basehistaverage * 3 > basehistvalue)
					{
						return Min;
					}
					return (double)((decimal)BinWidth * index + _BinStart + ((decimal)BinWidth / 2));
				}
				else
				{
					// Searches from MinAdcValue up to the ADC midpoint, starting at leftindex
					// itself, for the bin where half of that window's count is reached.
					int leftindex = _HistConfig.MinAdcValue;
					int rightindex = (_HistConfig.MinAdcValue + _HistConfig.MaxAdcValue) >> 1;
					double totalArea = GetAdcArea(leftindex, rightindex);
					double areaThh = totalArea * 0.5;
					double tempArea = 0;
					int hh = _HistConfig.MinAdcValue;

					for (int c = leftindex; c <= rightindex; c++)
					{
						tempArea += HistBuffer[c];
						if (tempArea >= areaThh)
						{
							hh = c;
							break;
						}
					}
					//增加左侧面积比值小于1.5%不取幅值
					if (TotalPop == 0 || ((decimal)HistBuffer[hh] / TotalPop) < HistAreaThreshold)
					{
						return Min;
					}
					return (double)((decimal)BinWidth * hh + _BinStart + ((decimal)BinWidth / 2));
				}
			}
		}
		/// <summary>
		/// 低值新取值方式,采用无效区域过滤后取最大值或采用平均值处理
		/// </summary>
		public double Base
		{
			get
			{
				if (_PeakMethod == PeakCalcTopBaseMethod.HistMode)
				{
					if (_BaseAreaMaxVal < (ThresholdCoefficient * TotalPop / NumOfPoint))
						return Min;

					// Same window and lowest-bin choice as HistBase, but without the flatness
					// test.
					int bottomCount = (int)Math.Ceiling((_HistConfig.MaxAdcValue - _HistConfig.MinAdcValue + 1) * BasePercentage) + _HistConfig.MinAdcValue;
					List<int> list = HistBuffer.Take(bottomCount).ToList();
					int basehistvalue = list.Max();
					int index = list.FindIndex(x => x == basehistvalue);
					return (double)((decimal)BinWidth * index + _BinStart + ((decimal)BinWidth / 2));
				}
				else
				{
					// Same area-split search and share test as the HistArea branch of HistBase.
					int leftindex = _HistConfig.MinAdcValue;
					int rightindex = (_HistConfig.MinAdcValue + _HistConfig.MaxAdcValue) >> 1;
					double totalArea = GetAdcArea(leftindex, rightindex);
					double areaThh = totalArea * 0.5;
					double tempArea = 0;
					int hh = _HistConfig.MinAdcValue;

					for (int c = leftindex; c <= rightindex; c++)
					{
						tempArea += HistBuffer[c];
						if (tempArea >= areaThh)
						{
							hh = c;
							break;
						}
					}
					//增加左侧面积比值小于1.5%不取幅值
					if (TotalPop == 0 || ((decimal)HistBuffer[hh] / TotalPop) < HistAreaThreshold)
					{
						return Min;
					}
					return (double)((decimal)BinWidth * hh + _BinStart + ((decimal)BinWidth / 2));
				}
			}
		}
		/// <summary>
		/// TimeMax and TimeMin pass MaxAdcIndex and MinAdcIndex from the configuration through
		/// unchanged.
		/// </summary>
		public double TimeMax
		{
			get
			{
				return _HistConfig.MaxAdcIndex;
			}
		}

		public double TimeMin
		{
			get
			{
				return _HistConfig.MinAdcIndex;
			}
		}

		/// <summary>
		/// Runs its body once. It leaves HistBuffer empty and _Peaks cleared, so statistics read
		/// afterwards see no data, and it disposes the averager.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					_SampleBuffer?.Clear();
					HistBuffer = new int[0];
					_Peaks.Clear();
					_Average?.Dispose();
				}
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
