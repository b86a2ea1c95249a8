/*
 * Computes waveform measurements over a slice of a sample buffer, with Take(parameter) dispatching
 * on MeasParameter and caching each result list in _Results. Most level statistics come from an
 * IHistogram built in the constructor. Timing measurements scan _OrderIndexes, a position-sorted
 * list of (fractional sample index, tag) crossings where -1, 0 and 1 mark the low, middle and high
 * reference levels. That list is built lazily from HistTop and HistBase, and small state machines
 * match tag patterns such as -1, 0, 1 for Rise. Dependent measurements call Take recursively, and
 * the public level-percentage methods replace _OrderIndexes for later uncached measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Collections.Concurrent;
using System.Reflection.Metadata.Ecma335;

namespace GarviMex.Measure
{
    /// <summary>
    /// Owns a copy of the measured slice, the histogram over it and the result cache; Dispose
    /// empties all three.
    /// </summary>
    public class Calculator : IDisposable
    {
        /// <summary>
        /// Whole input array as passed in. Apart from construction and Dispose, only
        /// TakeUnitInterval reads it, so that measurement ignores StartIndex and the slice length.
        /// </summary>
        private double[] _Buffer;
        public readonly int StartIndex;
        /// <summary>
        /// Sample count of the slice after clamping to the buffer end.
        /// </summary>
        private readonly int _Length;
        /// <summary>
        /// List copy of the slice made with Skip/Take/ToList. Every sample-based measurement and
        /// every crossing position refers to indexes within this list, not within _Buffer.
        /// </summary>
        private readonly List<double> _Range;
        /// <summary>
        /// Read-only view over the very same list, so the Clear in Dispose empties what callers see
        /// here too.
        /// </summary>
        public readonly IReadOnlyList<double> Range;
        private readonly IHistogram _Hist;
        /// <summary>
        /// Precomputed histogram counts; only the second constructor sets it, and it stays null
        /// with the first.
        /// </summary>
        private int[] _HistBuffer = null;
        /// <summary>
        /// Half-width, in percent of the top-to-base span, of the band TakeOrderIndexes places
        /// around each reference level; for a 50 percent level the band runs from 47.5 to 52.5
        /// percent.
        /// </summary>
        private const double PLACE_THRESHOLD = 2.5;
        private bool disposedValue;
        /// <summary>
        /// Smallest span still treated as a signal: at or below it, TakeOrderIndexesBy returns
        /// three (0, 0) entries and IsFlat reports true. Can only be set at construction through
        /// init.
        /// </summary>
        public double MinPk2Pk { get; init; } = 1e-12;
        /// <summary>
        /// Measures the whole buffer from index 0 with its full length, passing m through to the
        /// Histogram constructor.
        /// </summary>
        public Calculator(double[] buffer, int m = 512) : this(buffer, 0, buffer.Length, m) { }
        /// <summary>
        /// Result cache keyed by parameter. Take hands out the stored list itself, so a caller that
        /// modifies a returned list changes what later calls get. A null result is stored as well,
        /// so a measurement that found nothing is not retried.
        /// </summary>
        private readonly ConcurrentDictionary<MeasParameter, List<double>> _Results = new ConcurrentDictionary<MeasParameter, List<double>>();
        /// <summary>
        /// Clamps the slice into the buffer instead of rejecting it: a start past the end becomes
        /// the last index, a negative start becomes 0, and a length running past the end is cut
        /// short. For a 1000-sample buffer, start 900 with length 200 gives StartIndex 900 and
        /// _Length 100; start 1200 gives StartIndex 999 and a length of at most 1.
        /// </summary>
        public Calculator(double[] buffer, int startidx, int length, int m = 512)
        {
            this._Buffer = buffer;
            // An empty array is rejected the same way as a null one, so _Buffer.Length is at least
            // 1 from here on.
            if ((_Buffer?.Length ?? 0) == 0) { throw new ArgumentNullException(nameof(buffer), "buffer must not be null."); }
            if (startidx >= _Buffer.Length) { startidx = _Buffer.Length - 1; }
            else if (startidx < 0) { startidx = 0; }
            StartIndex = startidx;
            // Only negative lengths throw; a length of 0 is accepted and leaves _Range empty,
            // which is the case the Max, Min, Average, RMS and area measurements answer with null.
            if (length < 0) { throw new ArgumentNullException(nameof(length), "length must be larger than 0."); }
            if (StartIndex + length > _Buffer.Length) { length = _Buffer.Length - StartIndex; }
            _Length = length;
            _Range = _Buffer.Skip(StartIndex).Take(_Length).ToList();

            // The histogram receives the original array with the clamped start and length rather
            // than the _Range copy.
            _Hist = new Histogram(m, buffer, StartIndex, _Length);
            this.Range = _Range;
        }
        /// <summary>
        /// Builds the same clamped slice but takes its histogram from the supplied counts through
        /// HistogramByFPGA, with config and calcMethod passed through; buffer and hist must both be
        /// non-empty and config non-null.
        /// </summary>
        public Calculator(double[] buffer, int[] hist, int startidx, int length, HistConfig config, int calcMethod)
        {
            _Buffer = buffer;
            if ((_Buffer?.Length ?? 0) == 0) { throw new ArgumentNullException(nameof(buffer), "buffer must not be null."); }
            _HistBuffer = hist;
            if ((_HistBuffer?.Length ?? 0) == 0) { throw new ArgumentNullException(nameof(hist), "hist must not be null."); }
            if (config == null) { throw new ArgumentNullException(nameof(config), "config must not be null."); }
            if (startidx >= _Buffer.Length) { startidx = _Buffer.Length - 1; }
            else if (startidx < 0) { startidx = 0; }
            StartIndex = startidx;
            if (length < 0) { throw new ArgumentNullException(nameof(length), "length must be larger than 0."); }
            if (StartIndex + length > _Buffer.Length) { length = _Buffer.Length - StartIndex; }
            _Length = length;
            _Range = _Buffer.Skip(StartIndex).Take(_Length).ToList();

            // This histogram gets the counts and the start index but not the slice length.
            _Hist = new HistogramByFPGA(this._HistBuffer, this.StartIndex, config, calcMethod);

            this.Range = _Range;
        }
        /// <summary>
        /// Returns the value list for one parameter, computing it on first request and serving the
        /// cached list afterwards. Most cases produce one value; pairs such as Pk2Pk, Amplitude or
        /// Rise hold two levels or positions, the sequence cases hold many, and some cases yield
        /// null when nothing was found. Parameters that depend on others call Take recursively,
        /// e.g. Mid asks for Top and Base, so the dependencies land in the cache too. Unknown
        /// parameters throw NotImplementedException.
        /// </summary>
        public List<double> Take(MeasParameter parameter)
        {
            // A cached null is returned here as well.
            if(_Results.TryGetValue(parameter, out var result)) { return result; }
            List<double> output = new List<double>();
            switch (parameter)
            {
                #region 直方图参数
                // The Hist cases copy histogram properties straight through and have no
                // empty-range check.
                case MeasParameter.HistMax:
                    output.Add(_Hist.High);
                    break;
                case MeasParameter.HistMin:
                    output.Add(_Hist.Low);
                    break;
                case MeasParameter.HistRange:
                    output.Add(_Hist.Range);
                    break;
                case MeasParameter.HistTotalPop:
                    output.Add(_Hist.TotalPop);
                    break;
                case MeasParameter.HistMid:
                    output.Add(_Hist.Median);
                    break;
                case MeasParameter.HistMean:
                    output.Add(_Hist.Average);
                    break;
                case MeasParameter.HistMaxPop:
                    output.Add(_Hist.MaxPop);
                    break;
                case MeasParameter.HistMode:
                    output.Add(_Hist.Mode);
                    break;
                case MeasParameter.HistMeanPop:
                    output.Add(_Hist.MeanPop);
                    break;
                case MeasParameter.HistTop:
                    output.Add(_Hist.HistTop);
                    break;
                case MeasParameter.HistBase:
                    output.Add(_Hist.HistBase);
                    break;
                case MeasParameter.HistAmp:
                    output.Add(_Hist.HistAmplitude);
                    break;
                case MeasParameter.HistArea:
                    output.Add(_Hist.Area);
                    break;
                case MeasParameter.HistSigma:
                    output.Add(_Hist.Sigma);
                    break;
                case MeasParameter.HistMu1Sigma:
                    output.Add(_Hist.Sigma1Pop);
                    break;
                case MeasParameter.HistMu2Sigma:
                    output.Add(_Hist.Sigma2Pop);
                    break;
                case MeasParameter.HistMu3Sigma:
                    output.Add(_Hist.Sigma3Pop);
                    break;
                #endregion
                // A single calculator always reports one waveform.
                case MeasParameter.HistWfmCnt:
                    output.Add(1);
                    break;
                // With an empty slice these statistics return null instead of asking the
                // histogram.
                case MeasParameter.Max:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Hist.Max);
                    break;
                case MeasParameter.Min:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Hist.Min);
                    break;
                case MeasParameter.Average:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Hist.Average);
                    break;
                case MeasParameter.Stddev:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Hist.Std);
                    break;
                case MeasParameter.RMS:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Hist.Rms);
                    break;
                // Stores [max, min] rather than their difference; IsFlat subtracts the two.
                case MeasParameter.Pk2Pk:
                    output.AddRange(TakePeak());
                    break;
                case MeasParameter.Sum:
                case MeasParameter.Area:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Range.Sum());
                    break;
                case MeasParameter.PosArea:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Range.Where(x => x > 0).Sum());
                    break;
                case MeasParameter.NegArea:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Range.Where(x => x < 0).Sum());
                    break;
                case MeasParameter.AbsoluteSum:
                case MeasParameter.AbsArea:
                    if (_Range.Count == 0) { output = null; }
                    else output.Add(_Range.Sum(x => Math.Abs(x)));
                    break;
                // Top and Base are read from the histogram without the empty-range check; Mid,
                // Upper, Lower, the overshoot results and the threshold searches are derived from
                // them.
                case MeasParameter.Top:
                    output.Add(_Hist.Top);
                    break;
                case MeasParameter.Base:
                    output.Add(_Hist.Base);
                    break;
                // Stores [top, base], not their difference.
                case MeasParameter.Amplitude:
                    output.AddRange(TakeAmplitude());
                    break;
                case MeasParameter.Mid:
                    output.Add(TakeMedian());
                    break;
                case MeasParameter.Upper:
                    output.Add(TakeUpper());
                    break;
                case MeasParameter.Lower:
                    output.Add(TakeLower());
                    break;
                // Rise and Fall give the [start, end] positions of the first complete edge in
                // _OrderIndexes, or null if there is none.
                case MeasParameter.Rise:
                    output = TakeIndexOfFirstEdge(1);
                    break;
                case MeasParameter.Fall:
                    output = TakeIndexOfFirstEdge(-1);
                    break;
                // Period and Freq both store the [start, end] positions of the first full period,
                // so the two entries hold equal lists.
                case MeasParameter.Period:
                    output = TakeIndexOfFirstPeriod();
                    break;
                case MeasParameter.Freq:
                    output = TakeIndexOfFirstPeriod();
                    break;
                // See TakeNPeriods(List) for how the end position is chosen.
                case MeasParameter.NPeriods:
                    output = TakeNPeriods();
                    break;
                case MeasParameter.PWidth:
                    output = TakeIndexOfFirstWidth(1);
                    break;
                case MeasParameter.NWidth:
                    output = TakeIndexOfFirstWidth(-1);
                    break;
                case MeasParameter.TAtMax:
                    double maxtmp = TakeIndexOfMax();
                    output.Add(_Hist.TimeMax);
                    break;
                case MeasParameter.TAtMin:
                    double mintmp = TakeIndexOfMin();
                    output.Add(_Hist.TimeMin);
                    break;
                case MeasParameter.POverShoot:
                    output = TakeFirstPosOverShoot();
                    break;
                case MeasParameter.NOverShoot:
                    output = TakeFirstNegOverShoot();
                    break;
                case MeasParameter.PPreShoot:
                    output = TakeFirstPosPreShoot();
                    break;
                case MeasParameter.NPreShoot:
                    output = TakeFirstNegPreShoot();
                    break;
                // FirstMid and LastMid fall back to position 0 when no middle crossing exists,
                // because List.Find and FindLast return the default tuple.
                case MeasParameter.FirstMid:
                    output.Add(TakeIndexOfFirstMid());
                    break;
                case MeasParameter.LastMid:
                    output.Add(TakeIndexOfLastMid());
                    break;
                // The typed variants return a list or null instead and apply extra rules; see the
                // static TakeIndexOfFirstMid and TakeIndexOfLastMid.
                case MeasParameter.FirstRiseMid:
                    output = TakeIndexOfFirstMid(1);
                    break;
                case MeasParameter.FirstFallMid:
                    output = TakeIndexOfFirstMid(-1);
                    break;
                case MeasParameter.LastRiseMid:
                    output = TakeIndexOfLastMid(1);
                    break;
                case MeasParameter.LastFallMid:
                    output = TakeIndexOfLastMid(-1);
                    break;
                // All four burst results are null for a flat signal.
                case MeasParameter.BurstLen:
                    output = TakeBurstLength();
                    break;
                case MeasParameter.BurstWidth:
                    output = TakeBurstWidth();
                    break;
                case MeasParameter.BurstInterval:
                    output = TakeBurstInterval();
                    break;
                case MeasParameter.BurstCycle:
                    output = TakeBurstCycle();
                    break;
                case MeasParameter.Cycles:
                    output = TakeCycles();
                    break;
                // Each edge pair is flattened into consecutive values, [start0, end0, start1,
                // end1, ...]; when TakeEdges returns null for a flat signal the empty list is
                // stored instead.
                case MeasParameter.RiseEdges:
                    var edges = TakeEdges(1);
                    if (edges is not null)
                        output = edges.SelectMany(range => new double[] { range.Item1, range.Item2 }).ToList();
                    break;
                case MeasParameter.FallEdges:
                    var edgesf = TakeEdges(-1);
                    if (edgesf is not null)
                        output = edgesf.SelectMany(range => new double[] { range.Item1, range.Item2 }).ToList();
                    break;
                // TakeIndexesAllWidthsBy rebuilds _OrderIndexes at the default 50/10/90 levels
                // before collecting pulses.
                case MeasParameter.PosPulses:
                    var positives = TakeIndexesAllWidthsBy(1);
                    if (positives is not null)
                        output = positives.SelectMany(range => new double[] { range.Item1, range.Item2 }).ToList();
                    break;
                case MeasParameter.NegPulses:
                    var negatives = TakeIndexesAllWidthsBy(-1);
                    if (negatives is not null)
                        output = negatives.SelectMany(range => new double[] { range.Item1, range.Item2 }).ToList();
                    break;
                // Reports the histogram's TotalPop, the same value HistTotalPop stores.
                case MeasParameter.WfmLength:
                    output.Add(_Hist.TotalPop);
                    break;
                // The Cyc values are taken over the first full period and fall back to the
                // whole-slice value when no period is found.
                case MeasParameter.CycMax:
                    output.Add(TakeFirstCycMax());
                    break;
                case MeasParameter.CycMin:
                    output.Add(TakeFirstCycMin());
                    break;
                case MeasParameter.CycRMS:
                    output.Add(TakeFirstCycRMS());
                    break;
                case MeasParameter.CycAverage:
                    output.Add(TakeFirstCycAverage());
                    break;
                case MeasParameter.CycPeak:
                    output = TakeFirstCycPeak();
                    break;
                case MeasParameter.CycArea:
                case MeasParameter.CycSum:
                    output.Add(TakeFirstCycSum());
                    break;
                case MeasParameter.CycPosArea:
                    output.Add(TakeFirstCycPostiveSum());
                    break;
                case MeasParameter.CycNegArea:
                    output.Add(TakeFirstCycNegativeSum());
                    break;
                case MeasParameter.CycAbsArea:
                case MeasParameter.AbsoluteCycSum:
                    output.Add(TakeFirstCycAbsoluteSum());
                    break;
                case MeasParameter.CycMid:
                    output.Add(TakeFirstCycMid());
                    break;
                // OutsideTime, HighTime and LowTime list positions of middle, high and low
                // crossings respectively; see TakeIndexesOfWidth with widtype equal to type.
                case MeasParameter.OutsideTime:
                    output = TakeOutsideTime(0);
                    break;
                case MeasParameter.HighTime:
                    output = TakeOutsideTime(1);
                    break;
                case MeasParameter.LowTime:
                    output = TakeOutsideTime(-1);
                    break;
                // EdgeSequence returns before the cache step, so it is recomputed on every call;
                // it lists every crossing position regardless of tag.
                case MeasParameter.EdgeSequence:
                    return TakeIndexesOfEdge();
                case MeasParameter.RiseSequence:
                    output = TakeIndexesOfEdge(1);
                    break;
                case MeasParameter.FallSequence:
                    output = TakeIndexesOfEdge(-1);
                    break;
                case MeasParameter.PeriodSequence:
                    output = TakeIndexesOfPeriod();
                    break;
                case MeasParameter.PWidthSequence:
                    output = TakeIndexesOfWidth(1);
                    break;
                case MeasParameter.NWidthSequence:
                    output = TakeIndexesOfWidth(-1);
                    break;
                // Each sequence value is computed per span between consecutive PeriodSequence
                // boundaries; the whole-slice value is used as the single entry only when no
                // boundary list exists.
                case MeasParameter.MaxSequence:
                    output = TakeCycValues(Enumerable.Max, Take(MeasParameter.Max).First());
                    break;
                case MeasParameter.MinSequence:
                    output = TakeCycValues(Enumerable.Min, Take(MeasParameter.Min).First());
                    break;
                case MeasParameter.RMSSequence:
                    output = TakeCycValues(ArrayExtension.Rms, Take(MeasParameter.RMS).First());
                    break;
                case MeasParameter.AveSequence:
                    output = TakeCycValues(Enumerable.Average, Take(MeasParameter.Average).First());
                    break;
                case MeasParameter.PeakSequence:
                    output = TakeCycPeak();
                    break;
                case MeasParameter.SumSequence:
                    output = TakeCycValues(Enumerable.Sum, Take(MeasParameter.Sum).First());
                    break;
                // UI is measured on the whole input buffer, not the slice.
                case MeasParameter.UI:
                    output.Add(TakeUnitInterval());
                    break;
                case MeasParameter.PulseCount:
                    output.Add(TakePulseCount());
                    break;
                // PRunts and NRunts store the start positions of runt patterns, not a count.
                case MeasParameter.PRunts:
                    output = this.TakeRuntCount(1);
                    break;
                case MeasParameter.NRunts:
                    output = this.TakeRuntCount(-1);
                    break;
                default:
                    throw new NotImplementedException("Sorry, parameter is not implemented.");
            }
            // GetOrAdd keeps whichever list was stored first; if another thread stored one in
            // between, this call still returns its own list.
            _Results.GetOrAdd(parameter, output);
            return output;
        }
        /// <summary>
        /// Builds a de-bounced crossing list from _Range.Solve at three levels, tagging the results
        /// -1, 0 and 1 and sorting by position. Consecutive entries with the same tag lying less
        /// than avgst apart are merged into their mean, and a group is emitted when the tag changes
        /// or the gap grows. With avgst 3, entries (10.0, 0), (11.5, 0), (20.0, 1) become (10.75,
        /// 0) and (20.0, 1).
        /// </summary>
        private List<(double, int)> OrderIndexesOf(double y10, double y50, double y90)
        {
            var IndexOf10 = _Range.Solve(y10).Select(o => (o, -1));
            var IndexOf50 = _Range.Solve(y50).Select(o => (o, 0));
            var IndexOf90 = _Range.Solve(y90).Select(o => (o, 1));
            var orderblock = IndexOf10.Concat(IndexOf50).Concat(IndexOf90).OrderBy(o => o.Item1).ToList();
            List<(double, int)> output = new List<(double, int)>();
            if (orderblock.Count <= 0) { return output; }
            var lastblock = orderblock[0];
            //消抖动处理
            var lastvalue = lastblock.Item1;
            var lasttype = lastblock.Item2;
            int count = 1;
            var avgposition = lastvalue;
            //在缩放顶点处于边沿的情况下，顶点1个样点变化不应该被滤除
            double avgst = (double)_Range.Count * 0.0015;
            if (avgst < 1) { avgst = 1; }
            for (int i = 1; i < orderblock.Count; i++)
            {
                var newblock = orderblock[i];
                var value = newblock.Item1;
                var type = newblock.Item2;
                if (type == lasttype && value - lastvalue < avgst)
                {
                    avgposition += value;
                    count++;
                }
                else
                {
                    avgposition /= count;
                    output.Add((avgposition, lasttype));
                    lasttype = type;
                    avgposition = value;
                    count = 1;
                }
                lastvalue = value;
            }
            // The last open group is flushed after the loop.
            output.Add((avgposition / count, lasttype));
            return output;
        }
        /// <summary>
        /// Finds crossings of three levels given as percentages of the ytop-to-ybtm span (bp tagged
        /// -1, mp tagged 0, tp tagged 1) and merges them into one list sorted by position. When
        /// either level is NaN or the span is at most MinPk2Pk it returns three (0, 0) entries,
        /// which the pattern scanners read as three middle crossings at position 0. This overload
        /// does not touch _OrderIndexes.
        /// </summary>
        public List<(double, int)> TakeOrderIndexesBy(double ytop, double ybtm, int mp = 50, int bp = 10, int tp = 90)
        {
            if (double.IsNaN(ytop) || double.IsNaN(ybtm) || (ytop - ybtm) <= MinPk2Pk)
                return new List<(double, int)>() { (0, 0), (0, 0), (0, 0) };
            var IndexOf10 = TakeOrderIndexes(ytop, ybtm, bp).Select(x => (x, -1));
            var IndexOf50 = TakeOrderIndexes(ytop, ybtm, mp).Select(x => (x, 0));
            var IndexOf90 = TakeOrderIndexes(ytop, ybtm, tp).Select(x => (x, 1));
            return IndexOf10.Concat(IndexOf50).Concat(IndexOf90).OrderBy(x => x.Item1).ToList();
        }
        /// <summary>
        /// Same as TakeOrderIndexesBy but with absolute levels converted to percentages of the span
        /// first: with ytop 2 and ybtm 0, mpv 1 becomes 50 percent. Levels outside the span give
        /// percentages below 0 or above 100.
        /// </summary>
        public List<(double, int)> TakeOrderIndexesByAbsolute(double ytop, double ybtm, double mpv = 0, double bpv = -1000, double tpv = 10000)
        {
            if (double.IsNaN(ytop) || double.IsNaN(ybtm) || (ytop - ybtm) <= MinPk2Pk)
                return new List<(double, int)>() { (0, 0), (0, 0), (0, 0) };
            double mp = (mpv - ybtm) / (ytop - ybtm) * 100.0;
            double bp = (bpv - ybtm) / (ytop - ybtm) * 100.0;
            double tp = (tpv - ybtm) / (ytop - ybtm) * 100.0;
            var IndexOf10 = TakeOrderIndexes(ytop, ybtm, bp).Select(x => (x, -1));
            var IndexOf50 = TakeOrderIndexes(ytop, ybtm, mp).Select(x => (x, 0));
            var IndexOf90 = TakeOrderIndexes(ytop, ybtm, tp).Select(x => (x, 1));
            return IndexOf10.Concat(IndexOf50).Concat(IndexOf90).OrderBy(x => x.Item1).ToList();
        }
        /// <summary>
        /// Returns fractional sample positions where _Range passes completely through a narrow band
        /// around the level at place percent, using hysteresis so noise inside the band adds no
        /// crossings. The band is place plus and minus PLACE_THRESHOLD, clipped to 0..100. A
        /// crossing counts only when the signal enters at one band edge and leaves at the other;
        /// its position is the entry point moved toward the exit point by realscale. Reported
        /// crossings alternate in direction.
        /// </summary>
        private List<double> TakeOrderIndexes(double ytop, double ybtm, double place)
        {
            double lsbtm = Math.Max(place - PLACE_THRESHOLD, 0);
            double lstop = Math.Min(100, place + PLACE_THRESHOLD);
            // Band edges in signal units; with ytop 1, ybtm 0 and place 50 they are 0.475 and
            // 0.525.
            var btm = (ytop - ybtm) * (lsbtm / 100.0) + ybtm;
            var top = (ytop - ybtm) * (lstop / 100.0) + ybtm;
            double interpltvalue = Double.NaN;
            // Relative position of place within the clipped band: 0.5 for a full-width band, 0 for
            // place 0 (band 0 to 2.5), 1 for place 100, and 1/3.5 for place 1 (band 0 to 3.5).
            double realscale = (place - lsbtm) / (lstop - lsbtm);
            //交叉点处理 避免重复
            List<double> output = new List<double>();
            bool crossmid = false;
            bool istop = true;
            int i = 0;
            while (i < _Range.Count - 1)
            {
                // First phase: find the first sample pair that crosses either band edge, which
                // decides whether the first reported crossing rises or falls.
                if (istop) //搜寻一阶段 搜寻第一个交叉点
                {
                    var toptop = Math.Sign(_Range[i] - btm) != Math.Sign(_Range[i + 1] - btm);
                    var topbtm = Math.Sign(_Range[i] - top) != Math.Sign(_Range[i + 1] - top);
                    if (toptop || topbtm)  //上出现交叉点 进入估算
                    {
                        // Both edges crossed between two samples: the direction comes from the
                        // slope, and i-- makes the next pass re-read the same pair in the second
                        // phase so the jump itself is measured.
                        if (toptop && topbtm)  //极加极性向量 通过差值略去 直接跳入边沿测量
                        { crossmid = _Range[i] < _Range[i + 1]; istop = false; i--; }
                        else if (toptop) //第二阶段 向上移动直到穿越低电平或再次穿越高电平
                        {
                            // Lower edge crossed alone, so a rising crossing is expected. A rising
                            // pair is re-read so its entry point is kept; after a falling pair the
                            // entry is taken at the next pass of the lower edge.
                            crossmid = true;
                            istop = false;
                            if (_Range[i] <= _Range[i + 1])
                                i--;
                        }
                        else  //第二阶段 向下移动直到穿越高电平或再次穿越低电平
                        {
                            // Upper edge crossed alone, so a falling crossing is expected, with
                            // the pair re-read only when it falls.
                            crossmid = false;
                            istop = false;
                            if (_Range[i] >= _Range[i + 1])
                                i--;
                        }
                    }
                }
                else if (crossmid)  //检查点是否穿越阈值电平 如果穿越 计算下一个电平的边沿位置
                {
                    // Rising phase: every crossing of the lower edge, in either direction,
                    // replaces the entry point, so an excursion that drops back below the band
                    // before reaching the upper edge leaves nothing. Math.Sign gives 0 for a
                    // sample exactly on an edge, so touching an edge counts as crossing it.
                    if (Math.Sign(_Range[i] - btm) != Math.Sign(_Range[i + 1] - btm))
                    { interpltvalue = ((btm - _Range[i]) / (_Range[i + 1] - _Range[i]) + i); }
                    if (Math.Sign(_Range[i] - top) != Math.Sign(_Range[i + 1] - top) && !double.IsNaN(interpltvalue))
                    {
                        double tmptop = (top - _Range[i]) / (_Range[i + 1] - _Range[i]) + i;
                        // Entry moved toward exit by realscale: entry 10.2 and exit 10.6 with
                        // realscale 0.5 give 10.4.
                        output.Add((tmptop - interpltvalue) * realscale + interpltvalue);
                        interpltvalue = double.NaN;
                        crossmid = !crossmid;
                    }
                }
                else
                {
                    // Falling phase mirrors the rising one, with the upper edge as entry and the
                    // lower edge as exit.
                    if (Math.Sign(_Range[i] - top) != Math.Sign(_Range[i + 1] - top))
                    {
                        interpltvalue = ((top - _Range[i]) / (_Range[i + 1] - _Range[i]) + i);
                    }
                    if (Math.Sign(_Range[i] - btm) != Math.Sign(_Range[i + 1] - btm) && !double.IsNaN(interpltvalue))
                    {
                        double tmpbtm = (btm - _Range[i]) / (_Range[i + 1] - _Range[i]) + i;
                        output.Add((tmpbtm - interpltvalue) * realscale + interpltvalue);
                        interpltvalue = double.NaN;
                        crossmid = !crossmid;
                    }
                }
                i++;
            }

            return output;
        }
        /// <summary>
        /// Returns [start, end] positions of the first edge of the given direction: for type 1 a -1
        /// entry, then a 0, then a 1, and the mirror for type -1. Repeated start tags move the
        /// start to the latest one, and a start tag after the middle restarts there. Tags [-1, -1,
        /// 0, 1] at positions [3, 4, 5, 6] give [4, 6]; no complete edge gives null.
        /// </summary>
        public static List<double> TakeIndexOfFirstEdge(List<(double, int)> orderindexes, int type)
        {
            int status = 0;
            int leftIndex = -1;
            int rightIndex = -1;
            for (int i = 0; i < orderindexes.Count; i++)
            {
                var position = orderindexes[i].Item2;
                switch (status)
                {
                    case 0:
                        if (position == -type)
                        { leftIndex = i; status = 1; }
                        break;
                    case 1:
                        if (position == -type) { leftIndex = i; }
                        else if (position == 0) { status = 2; }
                        else { status = 0; leftIndex = -1; }
                        break;
                    case 2:
                        if (position == type)
                        {
                            rightIndex = i;
                            return new List<double>() { orderindexes[leftIndex].Item1, orderindexes[rightIndex].Item1 };
                        }
                        else if (position == -type)
                        {
                            status = 0;
                            // Stepping back two makes the loop revisit the preceding middle, which
                            // state 0 ignores, and then this start tag, which opens the next
                            // attempt.
                            i -= 2;
                            leftIndex = -1;
                        }
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the [start, end] positions of the first full period, or null. Runs of equal tags
        /// are collapsed first, the same step several methods below repeat, and FindFirstPeriod
        /// then looks for middle, one side, middle, the other side, middle.
        /// </summary>
        public List<double> TakeIndexOfFirstPeriod(List<(double, int)> orderindexes)
        {
            if (orderindexes is null)
            {
                return null;
            }
            int i = -1;
            List<(double, int)> block = new List<(double, int)>();
            // Collapses each run of equal tags into one entry at the mean of the run's first and
            // last positions; the final run keeps its first position. (2,-1), (3,-1), (5,0),
            // (8,1), (9,1) becomes (2.5,-1), (5,0), (8,1).
            for (i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }
            //取最左遍历下标，由最左遍历下标返回找到第一个周期数据
            int stindex = 0;
            var nxt = FindFirstPeriod(block, ref stindex);
            return nxt.HasValue ? new List<double>() { nxt.Value.Item1, nxt.Value.Item2 } : null;
        }

        /// <summary>
        /// Rebuilds _OrderIndexes at the default 50/10/90 levels on every call, replacing the list
        /// later timing measurements read, then returns every period.
        /// </summary>
        public List<(double, double)> TakeIndexOfAllPeriods(int type = 0)
        {
            TakeOrderIndexesBy();
            return TakeIndexOfAllPeriods(_OrderIndexes, type);
        }
        /// <summary>
        /// As above with caller-chosen levels; the rebuilt _OrderIndexes stays in place for later
        /// uncached Take calls.
        /// </summary>
        public List<(double, double)> TakeIndexOfAllPeriodsBy(int type = 0, int mp = 50, int bp = 10, int tp = 90)
        {
            TakeOrderIndexesBy(mp, bp, tp);
            return TakeIndexOfAllPeriods(_OrderIndexes, type);
        }
        /// <summary>
        /// Collapses tag runs, then calls FindFirstPeriod repeatedly. Each call leaves startindex
        /// on the closing middle entry, which opens the next search, so consecutive periods share a
        /// boundary, as in (10, 30), (30, 50). A nonzero type restricts which side is crossed
        /// first.
        /// </summary>
        public List<(double, double)> TakeIndexOfAllPeriods(List<(double, int)> orderindexes, int type = 0)
        {
            if (orderindexes is null)
            {
                return null;
            }
            int i = -1;
            List<(double, int)> block = new List<(double, int)>();
            for (i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }
            //取最左遍历下标，由最左遍历下标返回找到第一个周期数据
            int stindex = 0;
            List<(double, double)> edges = new List<(double, double)>();
            while (stindex < block.Count - 2)
            {
                var nxt = FindFirstPeriod(block, ref stindex, type);
                if (!nxt.HasValue)
                {
                    break;
                }
                edges.Add((nxt.Value.Item1, nxt.Value.Item2));
            }
            return edges;
        }
        /// <summary>
        /// Looks from startindex for middle, side A, middle, side B, middle in a collapsed tag
        /// list, with B opposite to A, and returns the positions of the first and last middles. On
        /// success startindex moves to the closing middle. type 0 accepts either side first; 1 or
        /// -1 requires A to be that side. Middles at 10 and 20 around a high entry, then a low
        /// entry and a middle at 30, give (10, 30).
        /// </summary>
        private (double, double)? FindFirstPeriod(List<(double, int)> list, ref int startindex, int type = 0)
        {
            // 负极性 正极性 负极性 开始计时 下降沿
            // 正极性 负极性 正极性 开始计时 上升沿
            if (list is null || list.Count == 0) { return null; }
            int step = 0;
            int tmpleft = -1;
            int tmpright = -1;

            for (int i = startindex; i < list.Count; i++)
            {
                int type_t = list[i].Item2;
                //1：在区间内检索第一个middle
                switch (step)
                {
                    case 0:
                        if (type_t is 0)
                        {
                            tmpleft = i;
                            step = 1;
                        }
                        break;
                    case 1:
                        // A side tag that does not match a nonzero type leaves the search in this
                        // step, so the next middle becomes the new start.
                        if (type_t is 1 or -1)
                        {
                            if (type != 0 && type_t == type)
                            {
                                step = 2;
                            }
                            else if (type == 0)
                            {
                                step = 2;
                            }
                        }
                        else if (type_t == 0)
                        {
                            tmpleft = i;
                        }
                        else
                        {
                            step = 0;
                            tmpleft = -1;
                        }
                        break;
                    //2：检索到极性B，等待检索到Middle
                    case 2:
                        if (type_t == 0)
                        {
                            step = 3;
                        }
                        else
                        {
                            step = 0;
                            // A side tag where a middle was expected restarts the search one entry
                            // back.
                            i -= 2;
                            tmpleft = -1;
                        }
                        break;
                    //3：再次检索到Middle ，等待检索到极性A
                    case 3:
                        // Side B must be the opposite of the entry right after the opening middle,
                        // which is side A.
                        if (list[tmpleft + 1].Item2 == 1 && type_t == -1
                            || list[tmpleft + 1].Item2 == -1 && type_t == 1)
                        {
                            step = 4;
                        }
                        else if (type_t != 0)
                        {
                            step = 0;
                            i -= 2;
                            tmpleft = -1;
                        }
                        break;
                    case 4:
                        if (type_t == 0)
                        {
                            tmpright = i;
                            startindex = i;
                            return (list[tmpleft].Item1, list[tmpright].Item1);
                        }
                        else
                        {
                            step = 0;
                            tmpleft = -1;
                        }
                        break;
                    default:
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// Searches the tag list after blockstartindex. With blocklen 0 it returns -1; with
        /// blocklen 1 it returns the next index whose tag equals the tag at blockstartindex, or -1.
        /// </summary>
        int BlockSearch(List<(double, int)> orderindexes, int blockstartindex, int blocklen)
        {
            if (blocklen == 0) return -1;
            if (blocklen == 1)
            {
                for (int j = blockstartindex + 1; j < orderindexes.Count; j++)
                {
                    if (orderindexes[j].Item2 == orderindexes[blockstartindex].Item2)
                        return j;
                }
                return -1;
            }

            int resultindex = -1;
            int resultlen = 0;
            // For longer blocks, candidates run from blockstartindex + blocklen and stop blocklen
            // entries before the end of the list.
            for (int j = blockstartindex + blocklen; j < orderindexes.Count - blocklen; j++)
            {
                if (resultindex is -1)
                {
                    if (orderindexes[j].Item2 == orderindexes[blockstartindex].Item2)
                    {
                        resultindex = j;
                        resultlen = 1;
                    }
                    continue;
                }

                if (orderindexes[j].Item2 == orderindexes[blockstartindex + j - resultindex].Item2)
                {
                    resultlen += 1;
                }
                else
                {
                    resultlen = 0;
                    resultindex = -1;
                    j--;
                }
                if (resultlen == blocklen)
                { return resultindex; }
                if (resultlen > 0)
                {
                    return resultindex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns [start, end] positions of the first pulse on the type side, found as middle,
        /// type, middle in the collapsed list. Middles at 10 and 20 around a high entry give [10,
        /// 20] for type 1; any other tag after the side resets the search, and null means none was
        /// found.
        /// </summary>
        public static List<double> TakeIndexOfFirstWidth(List<(double, int)> orderindexes, int type)
        {
            int i = -1;

            List<(double, int)> block = new List<(double, int)>();
            for (i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }
            int status = 0;
            int leftIndex = -1;
            int rightIndex = -1;
            for (int j = 0; j < block.Count; j++)
            {
                var position = block[j].Item2;
                switch (status)
                {
                    case 0:
                        if (position == 0)
                        { leftIndex = j; status = 1; }
                        break;
                    case 1:
                        if (position == type)
                        { status = 2; }
                        else if (position == 0)
                        { leftIndex = j; }
                        else
                        { status = 0; leftIndex = -1; }
                        break;
                    case 2:
                        if (position == 0)
                        {
                            rightIndex = j;
                            return new List<double>() { block[leftIndex].Item1, block[rightIndex].Item1 };
                        }
                        else { status = 0; leftIndex = -1; }
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// Works on the uncollapsed list: from the first middle entry it needs the next two entries
        /// to share a tag and returns the positions of that middle and the entry three places
        /// later. Tags [0, 1, 1, 0] at [5, 6, 7, 9] give [5, 9].
        /// </summary>
        public static List<double> TakeIndexOfFirstWidth(List<(double, int)> orderindexes)
        {
            int index = orderindexes.FindIndex(o => o.Item2 == 0);
            if (index < 0) return null;
            else if (index + 3 < orderindexes.Count && orderindexes[index + 1].Item2 == orderindexes[index + 2].Item2)
                return new List<double>() { orderindexes[index].Item1, orderindexes[index + 3].Item1 };
            else return null;
        }
        /// <summary>
        /// For each middle entry followed by a type entry, looks back for the nearest -type entry
        /// whose successor lies at or after startindex, and returns [that successor's position, the
        /// type entry's position]. Middles below position 100 or at index 0 are skipped. Tags [-1,
        /// 0, 1] at [120, 130, 140] with type 1 give [130, 140]; a null list, no middle or no match
        /// gives null.
        /// </summary>
        public static List<double> TakeIndexOfFirstMid(List<(double, int)> orderindexes, int type, double startindex = 0)
        {
            if (orderindexes is null) return null;

            if (!orderindexes.Any(x => x.Item2 == 0)) return null;
            for (int i = 0; i < orderindexes.Count - 1; i++)
            {
                if (orderindexes[i].Item2 == 0)
                {
                    if (orderindexes[i + 1].Item2 == type)
                    {
                        if (orderindexes[i].Item1 < 100) { continue; }
                        if (i is 0) { continue; }

                        //前项为非0，后项为1，中间为非1 切跨越50%电平 即找到起始点
                        for (int j = i - 1; j >= 0; j--)
                        {
                            if (orderindexes[j].Item2 == -type && j + 1 < orderindexes.Count && orderindexes[j + 1].Item1 >= startindex)
                            {
                                return new List<double>() { orderindexes[j + 1].Item1, orderindexes[i + 1].Item1 };
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the last middle entry, which needs index 3 or more and at least three entries after
        /// it. If the entry before it is tagged -type, that middle's position is returned; else, if
        /// the entry two back is tagged type, the position three entries back is returned. The
        /// result is a single value or null.
        /// </summary>
        public static List<double> TakeIndexOfLastMid(List<(double, int)> orderindexes, int type)
        {
            int index = orderindexes.FindLastIndex(o => o.Item2 == 0);
            if (index < 3 || orderindexes.Count < index + 4) return null;
            else if (index - 1 >= 0 && orderindexes[index - 1].Item2 == -type)
                return new List<double>() { orderindexes[index].Item1 };
            else if (index - 3 >= 0 && orderindexes[index - 2].Item2 == type)
                return new List<double>() { orderindexes[index - 3].Item1 };
            else return null;
        }

        /// <summary>
        /// Returns [first middle, end middle] positions. The tag right after the first middle is
        /// the reference; the end is the last middle whose preceding entry has the opposite tag, or
        /// failing that the middle before it. Tags [0, 1, 0, -1, 0, 1, 0] give entries 0 and 4,
        /// since entry 6 is preceded by 1 and entry 4 by -1.
        /// </summary>
        public static List<double> TakeNPeriods(List<(double, int)> orderindexes)
        {
            int leftItem2 = orderindexes.FindIndex(o => o.Item2 == 0);
            if (leftItem2 < 0) { return null; }
            if (leftItem2 + 1 < orderindexes.Count)
            {
                int rightItem2 = orderindexes.FindLastIndex(o => o.Item2 == 0);
                if (rightItem2 < 0) { return null; }
                if (rightItem2 - 1 >= 0 && orderindexes[rightItem2 - 1].Item2 == -orderindexes[leftItem2 + 1].Item2)
                {
                    return new List<double>() { orderindexes[leftItem2].Item1, orderindexes[rightItem2].Item1 };
                }
                rightItem2 = rightItem2 > 0 ? orderindexes.FindLastIndex(rightItem2 - 1, o => o.Item2 == 0) : -1;
                if (rightItem2 < 0) { return null; }
                if (rightItem2 - 1 >= 0 && orderindexes[rightItem2 - 1].Item2 == -orderindexes[leftItem2 + 1].Item2)
                {
                    return new List<double>() { orderindexes[leftItem2].Item1, orderindexes[rightItem2].Item1 };
                }
            }
            return null;
        }
        /// <summary>
        /// [max, min] pair for Pk2Pk, each read through the cache.
        /// </summary>
        private List<double> TakePeak()
        {
            var max = Take(MeasParameter.Max).First();
            var min = Take(MeasParameter.Min).First();
            return new List<double> { max, min };
        }
        /// <summary>
        /// True when the peak-to-peak span (Max − Min) is MinPk2Pk or less.
        /// </summary>
        private bool IsFlat()
        {
            var peak = Take(MeasParameter.Pk2Pk);
            return peak[0] - peak[1] <= MinPk2Pk;
        }
        private List<double> TakeAmplitude()
        {
            var top = Take(MeasParameter.Top).First();
            var btm = Take(MeasParameter.Base).First();
            return new List<double> { top, btm };
        }
        /// <summary>
        /// Midpoint between Top and Base; with Top 3 and Base 1 this is 2, while TakeUpper and
        /// TakeLower below give the 90 and 10 percent levels 2.8 and 1.2.
        /// </summary>
        private double TakeMedian()
        {
            var top = Take(MeasParameter.Top).First();
            var btm = Take(MeasParameter.Base).First();
            return (top + btm) / 2;
        }

        private double TakeUpper()
        {
            var top = Take(MeasParameter.Top).First();
            var btm = Take(MeasParameter.Base).First();
            return (top - btm) * 0.9 + btm;
        }

        private double TakeLower()
        {
            var top = Take(MeasParameter.Top).First();
            var btm = Take(MeasParameter.Base).First();
            return (top - btm) * 0.1 + btm;
        }
        /// <summary>
        /// Index of the first sample at or above Max, returned as a double; -1 if none.
        /// </summary>
        private double TakeIndexOfMax()
        {
            var max = Take(MeasParameter.Max).First();
            return _Range.FindIndex(o => o >= max);
        }
        private double TakeIndexOfMin()
        {
            var min = Take(MeasParameter.Min).First();
            return _Range.FindIndex(o => o <= min);
        }
        /// <summary>
        /// Crossing list shared by most timing measurements: built lazily by the private
        /// TakeOrderIndexesBy and replaced by the public methods that take level percentages. Null
        /// until first built.
        /// </summary>
        private List<(double, int)> _OrderIndexes;
        /// <summary>
        /// Exposes the same list instance, null before any timing measurement has run.
        /// </summary>
        public List<(double, int)> OrderIndexes => _OrderIndexes;
        /// <summary>
        /// Builds _OrderIndexes from the cached HistTop and HistBase values with the given level
        /// percentages.
        /// </summary>
        private void TakeOrderIndexesBy(int mp = 50, int bp = 10, int tp = 90)
        {
            double vtop = Take(MeasParameter.HistTop).First();
            double vbtm = Take(MeasParameter.HistBase).First();
            _OrderIndexes = TakeOrderIndexesBy(vtop, vbtm, mp, bp, tp);
        }
        /// <summary>
        /// This and the private wrappers below build _OrderIndexes only if it is still null and
        /// then delegate to the static overload of the same name.
        /// </summary>
        private List<double> TakeIndexOfFirstEdge(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexOfFirstEdge(_OrderIndexes, type);
        }
        private double TakeIndexOfFirstMid()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return _OrderIndexes.Find(o => o.Item2 == 0).Item1;
        }
        private double TakeIndexOfLastMid()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return _OrderIndexes.FindLast(o => o.Item2 == 0).Item1;
        }
        private List<double> TakeIndexOfFirstMid(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexOfFirstMid(_OrderIndexes, type);
        }
        private List<double> TakeIndexOfLastMid(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexOfLastMid(_OrderIndexes, type);
        }

        /// <summary>
        /// [first middle, last middle] positions through the FirstMid and LastMid cache entries, or
        /// null for a flat signal.
        /// </summary>
        private List<double> TakeBurstLength()
        {
            if (IsFlat()) return null;
            double first = Take(MeasParameter.FirstMid).First();
            double last = Take(MeasParameter.LastMid).First();
            return new List<double>() { first, last };
        }
        /// <summary>
        /// Running average of the largest gaps between the entries GetNMids(false) pairs up, as
        /// GetAverageMax computes it. Null when flat, with fewer than four crossings, or with too
        /// few pairs.
        /// </summary>
        private List<double> TakeBurstWidth()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            if (IsFlat()) return null;
            if (_OrderIndexes.Count < 4) return null;
            if (GetNMids(false) is not null)
                if (GetAverageMax(GetNMids(false), 0.05) is not null)
                {
                    return new List<double>() { GetAverageMax(GetNMids(false), 0.05)[0].Item1 };
                }
            return null;
        }
        /// <summary>
        /// Same as TakeBurstWidth but over the GetNMids(true) pairs.
        /// </summary>
        private List<double> TakeBurstInterval()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            if (IsFlat()) return null;
            if (_OrderIndexes.Count < 4) return null;
            if (GetNMids(true) is not null)
                if (GetAverageMax(GetNMids(true), 0.05) is not null)
                {
                    return new List<double>() { GetAverageMax(GetNMids(true), 0.05)[0].Item1 };
                }
            return null;
        }
        /// <summary>
        /// Smaller of the two gap counts GetAverageMax reports for the width and interval pairings,
        /// returned as a single value.
        /// </summary>
        private List<double> TakeBurstCycle()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            if (IsFlat()) return null;
            if (_OrderIndexes.Count < 4) return null;
            if (GetNMids(true) is not null && GetNMids(false) is not null)
                if (GetAverageMax(GetNMids(false), 0.05) is not null && GetAverageMax(GetNMids(true), 0.05) is not null)
                {
                    int widthner = GetAverageMax(GetNMids(false), 0.05)[0].Item2;
                    int intervaler = GetAverageMax(GetNMids(true), 0.05)[0].Item2;
                    return new List<double>() { Math.Min(widthner, intervaler) };
                }
            return null;
        }
        /// <summary>
        /// Collects pairs from _OrderIndexes: each middle directly followed by -1 starts a pair,
        /// and the entry just before the next 1 ends it, after which the scan resumes from that
        /// end. Tags [0, -1, -1, 0, 1] give entries 0 and 3. With isnegative false the first entry
        /// is dropped, so pairs run from one end to the next start. An odd leftover is dropped;
        /// fewer than two entries before that gives null.
        /// </summary>
        private List<(double, int)> GetNMids(bool isnegative = true)
        {
            List<(double, int)> result = new();
            int i = 0, len = 1;
            // The Count - 4 bound means a start among the last four entries is never taken.
            for (i = 0; i < _OrderIndexes.Count - 4; i += len)
            {
                len = 1;
                if (_OrderIndexes[i].Item2 == 0 && _OrderIndexes[i + 1].Item2 == -1)
                {
                    result.Add(_OrderIndexes[i]);
                    for (; i + len + 1 < _OrderIndexes.Count; len++)
                    {
                        if (_OrderIndexes[i + len + 1].Item2 == 1)
                        {
                            result.Add(_OrderIndexes[i + len]);
                            break;
                        }
                    }
                }
            }
            if (result.Count < 2) return null;
            if (!isnegative) result.Remove(result.First());
            if (result.Count % 2 == 1) result.Remove(result.Last());
            return result;
        }
        /// <summary>
        /// Turns each pair into a gap (second minus first), sorts gaps from largest down and
        /// averages them in that order, stopping before the first gap that makes the largest exceed
        /// the average by more than percent of the average. Returns (average, gaps used). Gaps 100,
        /// 98, 60 at 5 percent: 99 after two (1 percent), 86 after three (16 percent), so (99, 2).
        /// One gap gives (gap, 1).
        /// </summary>
        private List<(double, int)> GetAverageMax(List<(double, int)> result, double percent = 0.05)
        {
            if (result.Count < 2) return null;
            List<(double, (double, int), (double, int))> zips = new();
            for (int index = 0; index < result.Count; index++)
            {
                if (index % 2 == 1)
                {
                    zips.Add((result[index].Item1 - result[index - 1].Item1, result[index - 1], result[index]));
                }
            }
            if (zips.Count < 2)
            {
                return new List<(double, int)>() { (zips[0].Item1, 1) };
            }
            else
            {
                // The descending tuple sort compares the gap first; ties fall through to the
                // position tuples.
                zips.Sort((x, y) => -x.CompareTo(y));
                double positionmax = zips[0].Item1;
                double averageposition = zips[0].Item1;
                //将最大的数据项作为第一项均值，取最大的数据项 q2
                //三项均值 q3 如果 q2>=q3 继续迭代
                //否则 啄木鸟状态 输出当前数据项
                //数据项小余2个 输出跨越阈值的数量
                //对数据值排序
                //对所有极大值求均值，迭代检索数据边缘
                for (int n = 1; n < zips.Count; n++)
                {
                    var lastaverage = averageposition;
                    averageposition = (averageposition * n + zips[n].Item1) / (n + 1);
                    if ((positionmax - averageposition) / averageposition > percent)
                    {
                        return new List<(double, int)>() { (lastaverage, n) };
                    }
                }
                return new List<(double, int)>() { (averageposition, zips.Count) };
            }
        }
        /// <summary>
        /// List version of the same running average: it sorts the caller's list in place, returns
        /// NaN for an empty list and the lone value for one element; 10, 9.8 and 5 give 9.9.
        /// </summary>
        private double GetAverageMax(List<double> data, double percent = 0.05)
        {
            if (data.Count > 0)
            {
                if (data.Count < 2)
                {
                    return data[0];
                }
                else
                {
                    data.Sort((x, y) => -x.CompareTo(y));
                    double positionmax = data[0];
                    double averageposition = data[0];
                    for (int n = 1; n < data.Count; n++)
                    {
                        var lastaverage = averageposition;
                        averageposition = (averageposition * n + data[n]) / (n + 1);
                        if ((positionmax - averageposition) / averageposition > percent)
                        {
                            return lastaverage;
                        }
                    }
                    return averageposition;
                }
            }
            else return double.NaN;
        }
        private List<double> TakeIndexOfFirstPeriod()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexOfFirstPeriod(_OrderIndexes);
        }
        private List<double> TakeIndexOfFirstWidth(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexOfFirstWidth(_OrderIndexes, type);
        }
        /// <summary>
        /// Returns the sample window for overshoot or preshoot around the first edge of the given
        /// direction, which starts at the first -type entry and ends at a type entry two or three
        /// entries later. The window is four times the edge length, at least four samples.
        /// Overshoot starts at the edge end; preshoot ends before the entry two back from the end
        /// and is cut at sample 0. Entries -1 at 10, 0 at 12, 1 at 14 give width 16, overshoot
        /// samples 14 to 29 and preshoot samples 0 to 9.
        /// </summary>
        private IEnumerable<double> FindRingRange(int type, bool overshoot = true)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            int st = _OrderIndexes.FindIndex(o => o.Item2 == -type);
            if (st < 0) return null;
            int ed = st;
            if (ed + 2 < _OrderIndexes.Count && _OrderIndexes[ed + 2].Item2 == type) ed += 2;
            else if (ed + 3 < _OrderIndexes.Count && _OrderIndexes[ed + 3].Item2 == type) ed += 3;
            else return null;

            int width = Math.Max(1, (int)(_OrderIndexes[ed].Item1 - _OrderIndexes[ed - 2].Item1)) * 4;
            if (overshoot) return _Range.Skip((int)_OrderIndexes[ed].Item1).Take(width);
            else
            {
                ed = (int)_OrderIndexes[ed - 2].Item1 - width;
                if (ed < 0) return _Range.Take(width + ed);
                return _Range.Skip(ed).Take(width);
            }

        }
        /// <summary>
        /// Overshoot pairs are [reference level, extreme]: [Top, window max] here and [Base, window
        /// min] for the negative case; preshoot pairs are [window min, Base] and [window max, Top].
        /// Null when no window is found or it is empty.
        /// </summary>
        private List<double> TakeFirstPosOverShoot()
        {
            var range = FindRingRange(1);
            if (range is not null && range.Count() > 0) return new List<double>() { Take(MeasParameter.Top).First(), range.Max() };
            else return null;
        }
        private List<double> TakeFirstNegOverShoot()
        {
            var range = FindRingRange(-1);
            if (range is not null && range.Count() > 0) return new List<double>() { Take(MeasParameter.Base).First(), range.Min() };
            else return null;
        }
        private List<double> TakeFirstPosPreShoot()
        {
            var range = FindRingRange(1, false);
            if (range is not null && range.Count() > 0) return new List<double>() { range.Min(), Take(MeasParameter.Base).First() };
            else return null;
        }
        private List<double> TakeFirstNegPreShoot()
        {
            var range = FindRingRange(-1, false);
            if (range is not null && range.Count() > 0) return new List<double>() { range.Max(), Take(MeasParameter.Top).First() };
            else return null;
        }

        /// <summary>
        /// Null for a flat signal; otherwise the positions TakeCycleIndexs counts as cycle
        /// boundaries.
        /// </summary>
        private List<double> TakeCycles()
        {
            if (IsFlat()) return null;
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeCycleIndexs(_OrderIndexes);
        }
        /// <summary>
        /// Rebuilds _OrderIndexes at the given levels and collects every edge of the given
        /// direction as a position pair.
        /// </summary>
        public List<(double, double)> TakeEdgesBy(int type = 1, int mp = 50, int bp = 10, int tp = 90)
        {
            TakeOrderIndexesBy(mp, bp, tp);
            int start = 0;
            var retEdge = new List<(double, double)>();
            while (true)
            {
                var nextedge = FindFirstEdgeIndexs(_OrderIndexes, start, type);
                if (nextedge.HasValue)
                {
                    retEdge.Add((_OrderIndexes[nextedge.Value.Item1].Item1, _OrderIndexes[nextedge.Value.Item2].Item1));
                    // The next search starts past the end entry, so consecutive edges never share
                    // an entry.
                    start = nextedge.Value.Item2 + 1;
                    if (start >= _OrderIndexes.Count) break;
                }
                else
                {
                    break;
                }
            }
            return retEdge;
        }
        /// <summary>
        /// Same collection on the current _OrderIndexes, built at default levels if missing; null
        /// for a flat signal.
        /// </summary>
        private List<(double, double)> TakeEdges(int type = 1)
        {
            if (IsFlat()) return null;
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            int start = 0;
            var retEdge = new List<(double, double)>();
            while (true)
            {
                var nextedge = FindFirstEdgeIndexs(_OrderIndexes, start, type);
                if (nextedge.HasValue)
                {
                    retEdge.Add((_OrderIndexes[nextedge.Value.Item1].Item1, _OrderIndexes[nextedge.Value.Item2].Item1));
                    start = nextedge.Value.Item2 + 1;
                    if (start >= _OrderIndexes.Count) break;
                }
                else
                {
                    break;
                }
            }
            return retEdge;
        }
        /// <summary>
        /// Rebuilds _OrderIndexes at the given levels, collapses tag runs and collects every pulse
        /// on the given side as a (start, end) pair of middle positions. The search restarts on the
        /// closing middle, so a pulse may begin where the previous one ended. Null when the list
        /// has no -type entry at all.
        /// </summary>
        public List<(double, double)> TakeIndexesAllWidthsBy(int type = 1, int mp = 50, int bp = 10, int tp = 90)
        {
            TakeOrderIndexesBy(mp, bp, tp);
            int i = _OrderIndexes.FindIndex(o => o.Item2 == -type);
            if (i < 0) { return null; }
            int start = 0;
            var retPulse = new List<(double, double)>();
            List<(double, int)> block = new List<(double, int)>();
            for (i = 0; i < _OrderIndexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(_OrderIndexes[i]);
                }
                else
                {
                    if (_OrderIndexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (_OrderIndexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + _OrderIndexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(_OrderIndexes[i]);
                    }
                }
            }
            while (true)
            {
                var nextedge = FindFirstWidthIndexs(block, start, type);
                if (nextedge.HasValue)
                {
                    retPulse.Add((block[nextedge.Value.Item1].Item1, block[nextedge.Value.Item2].Item1));
                    start = nextedge.Value.Item2;
                    if (start >= block.Count) break;
                }
                else
                {
                    break;
                }
            }
            return retPulse;

        }
        /// <summary>
        /// Collapses tag runs, then after the first middle takes the first side tag seen as the
        /// reference and lists the position of every later entry with that same tag. Tags [0, 1, 0,
        /// -1, 0, 1, 0, -1, 0, 1] list entries 5 and 9. No middle, or a middle that is the last
        /// entry, gives an empty list.
        /// </summary>
        private List<double> TakeCycleIndexs(List<(double, int)> orderindexes)
        {
            if (orderindexes is null)
            {
                return null;
            }

            List<(double, int)> block = new List<(double, int)>();
            for (int i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }

            List<double> retcount = new List<double>();
            var middleindex = block.FindIndex(x => x.Item2 == 0);
            if (middleindex == -1 || middleindex == block.Count - 1) return retcount;
            int? type = null;
            for (int i = middleindex + 1; i < block.Count; i++)
            {
                if (block[i].Item2 == 0)
                    continue;
                if (!type.HasValue)
                    type = block[i].Item2;
                else
                {
                    if (block[i].Item2 == type)
                    {
                        retcount.Add(block[i].Item1);
                    }
                }
            }
            return retcount;
        }

        public List<double> TakeNPeriods()
        {
            if (IsFlat()) return null;
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeNPeriods(_OrderIndexes);
        }
        /// <summary>
        /// Converts an absolute threshold into a whole-number middle percentage between Base and
        /// Top and returns a fresh crossing list without storing it in _OrderIndexes. Thresholds
        /// outside Base..Top give null. With Top 3 and Base 1, threshold 1.5 gives mp50 0.75 and mp
        /// 25; the cast truncates, so 1.999 gives 49.
        /// </summary>
        private List<(double, int)> SearchTakeOrderIndexes(double threshold, int bp = 10, int tp = 90)
        {
            double vtop = Take(MeasParameter.Top).First();
            double vbtm = Take(MeasParameter.Base).First();

            if (threshold < vbtm) return null;
            if (threshold > vtop) return null;
            var mp50 = (vtop - threshold) / (vtop - vbtm);
            int mp = (int)((1 - mp50) * 100);
            return TakeOrderIndexesBy(vtop, vbtm, mp, bp, tp);
        }
        /// <summary>
        /// Edge pairs at an absolute threshold; null when the threshold lies outside Base..Top.
        /// </summary>
        public List<(double, double)> SearchTakeIndexesOfEdge(double threshold, int type)
        {
            var orderindexes = SearchTakeOrderIndexes(threshold);
            if (orderindexes is null) return null;
            return SearchTakeIndexesOfEdge(orderindexes, type);
        }
        /// <summary>
        /// Collapses tag runs and collects every edge of the given direction as a position pair;
        /// null when no -type entry exists.
        /// </summary>
        public List<(double, double)> SearchTakeIndexesOfEdge(List<(double, int)> orderindexes, int type)
        {
            var i = orderindexes.FindIndex(o => o.Item2 == -type);
            if (i < 0) { return null; }
            List<(double, int)> block = new List<(double, int)>();
            for (i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }
            int start = 0;
            var retEdge = new List<(double, double)>();
            while (true)
            {
                var nextedge = FindFirstEdgeIndexs(block, start, type);
                if (nextedge.HasValue)
                {
                    retEdge.Add((block[nextedge.Value.Item1].Item1, block[nextedge.Value.Item2].Item1));
                    start = nextedge.Value.Item2 + 1;
                    if (start >= orderindexes.Count) break;
                }
                else
                {
                    break;
                }
            }
            return retEdge;
        }
        /// <summary>
        /// Index-returning edge search from start: a -type entry opens the edge and later -type
        /// entries move it, a middle must follow, and the first type entry after that closes it. A
        /// type entry before the middle drops back to state 0, and a -type entry after the middle
        /// reopens the edge there. Null when no edge completes.
        /// </summary>
        private static (int, int)? FindFirstEdgeIndexs(List<(double, int)> orderindexes, int start, int type)
        {
            int status = 0;
            int leftIndex = -1;
            int rightIndex = -1;
            for (int i = start; i < orderindexes.Count; i++)
            {
                var position = orderindexes[i].Item2;
                switch (status)
                {
                    case 0:
                        if (position == -type)
                        { leftIndex = i; status = 1; }
                        break;
                    case 1:
                        if (position == 0)
                        { status = 2; }
                        else if (position == -type)
                        { leftIndex = i; }
                        else
                        { status = 0; }
                        break;
                    case 2:
                        if (position == type)
                        {
                            rightIndex = i;
                            return (leftIndex, rightIndex);
                        }
                        else if (position == -type)
                        { leftIndex = i; status = 1; }
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// Merges positive and negative pulse boundaries at a threshold into one ascending list.
        /// Shared boundaries are kept twice: positive [10, 20] and negative [20, 30] give [10, 20,
        /// 20, 30]. The first SearchTakeOrderIndexes call only checks the threshold; each width
        /// search builds its own list again.
        /// </summary>
        public List<double> SearchTakeIndexesOfAllWidth(double threshold)
        {
            var orderindexes = SearchTakeOrderIndexes(threshold);
            if (orderindexes is null) return null;
            var positives_t = SearchTakeIndexesOfWidth(threshold, 1);
            var negatives_t = SearchTakeIndexesOfWidth(threshold, -1);
            List<double> retList = new List<double>();
            if (positives_t is not null && positives_t.Count > 0)
            {
                retList.AddRange(positives_t);
            }
            if (negatives_t is not null && negatives_t.Count > 0)
            {
                retList.AddRange(negatives_t);
            }
            return retList.OrderBy(x => x).ToList();
        }
        public List<double> SearchTakeIndexesOfWidth(double threshold, int type)
        {
            var orderindexes = SearchTakeOrderIndexes(threshold);
            if (orderindexes is null) return null;
            return SearchTakeIndexesOfWidths(orderindexes, type);
        }
        /// <summary>
        /// Same pulse collection as TakeIndexesAllWidthsBy, but the boundaries are flattened to
        /// [start0, end0, start1, end1, ...].
        /// </summary>
        private List<double> SearchTakeIndexesOfWidths(List<(double, int)> orderindexes, int type)
        {
            var i = orderindexes.FindIndex(o => o.Item2 == -type);
            if (i < 0) { return null; }
            int start = 0;
            var retPulse = new List<double>();
            List<(double, int)> block = new List<(double, int)>();
            for (i = 0; i < orderindexes.Count; i++)
            {
                if (block.Count == 0)
                {
                    block.Add(orderindexes[i]);
                }
                else
                {
                    if (orderindexes[i].Item2 != block[block.Count - 1].Item2)
                    {
                        if (orderindexes[i - 1].Item2 == block[block.Count - 1].Item2)
                        {
                            block[block.Count - 1] = ((block[block.Count - 1].Item1 + orderindexes[i - 1].Item1) / 2, block[block.Count - 1].Item2);
                        }
                        block.Add(orderindexes[i]);
                    }
                }
            }
            while (true)
            {
                var nextedge = FindFirstWidthIndexs(block, start, type);
                if (nextedge.HasValue)
                {
                    retPulse.Add(block[nextedge.Value.Item1].Item1);
                    retPulse.Add(block[nextedge.Value.Item2].Item1);
                    start = nextedge.Value.Item2;
                    if (start >= block.Count) break;
                }
                else
                {
                    break;
                }
            }
            return retPulse;

        }
        /// <summary>
        /// Index-returning pulse search: a middle opens it and later middles move it, the next
        /// entry must carry tag type, and the following middle closes it. Any other tag right after
        /// the opening middle resets; entries after the side tag are passed over until a middle
        /// appears.
        /// </summary>
        private static (int, int)? FindFirstWidthIndexs(List<(double, int)> orderindexes, int start, int type)
        {
            int status = 0;
            int leftIndex = -1;
            int rightIndex = -1;
            for (int i = start; i < orderindexes.Count; i++)
            {
                var position = orderindexes[i].Item2;
                switch (status)
                {
                    case 0:
                        if (position == 0)
                        { leftIndex = i; status = 1; }
                        break;
                    case 1:
                        if (position == type)
                        { status = 2; }
                        else if (position == 0)
                        { leftIndex = i; }
                        else
                        { status = 0; leftIndex = -1; }
                        break;
                    case 2:
                        if (position == 0)
                        {
                            rightIndex = i;
                            return (leftIndex, rightIndex);
                        }
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Sample span of the first period: Period positions are truncated to int and the span runs
        /// from start up to but excluding end, so [10.7, 30.2] covers samples 10 to 29. Null when
        /// no period was found.
        /// </summary>
        private IEnumerable<double> TakeFirstPeriodSpan()
        {
            var periodlen = Take(MeasParameter.Period)?.Select(o => (int)o).ToList();
            if (periodlen is not null) return _Range.Skip(periodlen[0]).Take(periodlen[1] - periodlen[0]);
            return null;
        }
        /// <summary>
        /// Each first-period value here uses that span and, when it is null, the matching
        /// whole-slice result from the cache.
        /// </summary>
        private double TakeFirstCycMax()
        {
            return TakeFirstPeriodSpan()?.Max() ?? Take(MeasParameter.Max).First();
        }
        private double TakeFirstCycMin()
        {
            return TakeFirstPeriodSpan()?.Min() ?? Take(MeasParameter.Min).First();
        }
        private double TakeFirstCycRMS()
        {
            return TakeFirstPeriodSpan()?.Rms() ?? Take(MeasParameter.RMS).First();
        }
        private double TakeFirstCycAverage()
        {
            return TakeFirstPeriodSpan()?.Average() ?? Take(MeasParameter.Average).First();
        }
        /// <summary>
        /// A single value, CycMax minus CycMin, unlike Pk2Pk which stores both.
        /// </summary>
        private List<double> TakeFirstCycPeak()
        {
            var max = Take(MeasParameter.CycMax).First();
            var min = Take(MeasParameter.CycMin).First();
            return new List<double>() { max - min };
        }
        private double TakeFirstCycSum()
        {
            return TakeFirstPeriodSpan()?.Sum() ?? Take(MeasParameter.Sum).First();
        }
        private double TakeFirstCycPostiveSum()
        {
            return TakeFirstPeriodSpan()?.Where(x => x > 0)?.Sum() ?? Take(MeasParameter.PosArea).First();
        }
        private double TakeFirstCycNegativeSum()
        {
            return TakeFirstPeriodSpan()?.Where(x => x < 0)?.Sum() ?? Take(MeasParameter.NegArea).First();
        }
        private double TakeFirstCycAbsoluteSum()
        {
            return TakeFirstPeriodSpan()?.Sum(x => Math.Abs(x)) ?? Take(MeasParameter.AbsoluteSum).First();
        }
        private double TakeFirstCycMid()
        {
            return TakeFirstPeriodSpan()?.Mid() ?? Take(MeasParameter.Mid).First();
        }
        /// <summary>
        /// Every other middle-crossing position, starting with the first: middles at 10, 20, 30, 40
        /// and 50 give [10, 30, 50].
        /// </summary>
        public static List<double> TakeIndexesOfPeriod(List<(double, int)> orderindexes)
        {
            return orderindexes.Where(o => o.Item2 == 0).Select(o => o.Item1).Where((o, i) => i % 2 == 0)?.ToList() ?? null;
        }
        /// <summary>
        /// Lists positions of entries tagged widtype, middles by default. If the entry after the
        /// first middle carries -type, everything up to and including that middle is skipped. For
        /// type 1 with middles at 5, 15 and 25 and a -1 right after 5, the result is [15, 25];
        /// nothing found gives null.
        /// </summary>
        public static List<double> TakeIndexesOfWidth(List<(double, int)> orderindexes, int type, int widtype = 0)
        {
            var startindex = orderindexes.FindIndex(o => o.Item2 == 0);
            if (startindex < 0) return null;
            IEnumerable<double> taken;
            if (startindex + 1 < orderindexes.Count && orderindexes[startindex + 1].Item2 == -type)
                taken = orderindexes.Skip(startindex + 1).Where(o => o.Item2 == widtype).Select(o => o.Item1);
            else
                taken = orderindexes.Where(o => o.Item2 == widtype).Select(o => o.Item1);
            return taken.Any() ? taken.ToList() : null;
        }
        /// <summary>
        /// Pairs a -type entry with the entry two places later, moving on by one first if that
        /// later entry is not tagged type, then strides six entries at a time, so entries at other
        /// spacings are not looked at. Tags [-1, 0, 1, 1, 0, -1, -1, 0, 1] give the positions of
        /// entries 0, 2, 6 and 8; null when fewer than three entries remain from the start.
        /// </summary>
        public static List<double> TakeIndexesOfEdge(List<(double, int)> orderindexes, int type)
        {
            var startindex = orderindexes.FindIndex(o => o.Item2 == -type);
            if (startindex < 0) return null;

            if (startindex + 2 < orderindexes.Count)
            {
                if (orderindexes[startindex + 2].Item2 != type)
                    startindex++;
                if (startindex + 2 >= orderindexes.Count) return null;
            }
            else return null;

            var retresult = new List<double>();
            do
            {
                retresult.Add(orderindexes[startindex].Item1);
                retresult.Add(orderindexes[startindex + 2].Item1);
                startindex += 6;
            }
            while (startindex < orderindexes.Count - 2);
            return retresult;
        }

        /// <summary>
        /// All period boundaries in order with shared ones removed: periods (10, 30) and (30, 50)
        /// give [10, 30, 50].
        /// </summary>
        private List<double> TakeIndexesOfPeriod()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();

            var positions = TakeIndexOfAllPeriods(_OrderIndexes);
            return positions.SelectMany(x => new List<double> { x.Item1, x.Item2 }).Distinct().ToList();
        }
        private List<double> TakeIndexesOfWidth(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexesOfWidth(_OrderIndexes, type);
        }
        private List<double> TakeIndexesOfEdge(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexesOfEdge(_OrderIndexes, type);
        }

        /// <summary>
        /// Every crossing position in order, whatever its tag.
        /// </summary>
        private List<double> TakeIndexesOfEdge()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return _OrderIndexes.Select(o => o.Item1).ToList();
        }

        /// <summary>
        /// Applies func to each span between consecutive PeriodSequence boundaries, truncated to
        /// int; boundaries [10, 30, 50] give spans 10..29 and 30..49. A single boundary gives an
        /// empty list, and defvalue is used only when PeriodSequence is null.
        /// </summary>
        private List<double> TakeCycValues(Func<IEnumerable<double>, double> func, double defvalue)
        {
            var periodindexes = Take(MeasParameter.PeriodSequence)?.Select(o => (int)o).ToList();
            List<double> values = new List<double>();
            if (periodindexes is not null)
                for (int i = 0; i < periodindexes.Count - 1; i++)
                {
                    var maxvalue = func(_Range.Skip(periodindexes[i]).Take(periodindexes[i + 1] - periodindexes[i]));
                    values.Add(maxvalue);
                }
            else values.Add(defvalue);
            return values;
        }
        /// <summary>
        /// Per-period max minus min; Zip stops at the shorter of the two lists.
        /// </summary>
        private List<double> TakeCycPeak()
        {
            var maxs = Take(MeasParameter.MaxSequence);
            var mins = Take(MeasParameter.MinSequence);
            return maxs.Zip(mins, (max, min) => max - min).ToList();
        }

        public List<double> TakeOutsideTime(int type)
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            return TakeIndexesOfWidth(_OrderIndexes, type, type);
        }

        /// <summary>
        /// Counts every place where three consecutive crossing entries are tagged -1, 0, 1: tags
        /// [-1, 0, 1, 0, -1, 0, 1] count 2.
        /// </summary>
        public double TakePulseCount()
        {
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            double count = 0;
            for (int i = 0; i < _OrderIndexes.Count - 2; i++)
            {
                if (_OrderIndexes[i].Item2 == -1 && _OrderIndexes[i + 1].Item2 == 0 && _OrderIndexes[i + 2].Item2 == 1)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Records the first position of each runt pattern on the side opposite polarity: four
        /// consecutive entries with that tag, or two of them, two middles and two more. polarity 1
        /// looks at -1 entries, anything else at 1 entries. After a match, if a later entry with
        /// another tag is found, the scan resumes just past it.
        /// </summary>
        public List<double> TakeRuntCount(int polarity = 1)
        {
            int type = polarity == 1 ? -1 : 1;
            if (_OrderIndexes is null)
                TakeOrderIndexesBy();
            double count = 0;
            var positions = new List<double>();
            for (int i = 0; i < _OrderIndexes.Count - 3;)
            {
                if (_OrderIndexes[i].Item2 == type && _OrderIndexes[i + 1].Item2 == type && _OrderIndexes[i + 2].Item2 == type && _OrderIndexes[i + 3].Item2 == type)
                {
                    count++;
                    positions.Add(_OrderIndexes[i].Item1);
                    for (int j = i + 3; j < _OrderIndexes.Count - 3; j++)
                    {
                        if (_OrderIndexes[j].Item2 != type)
                        {
                            i = j;
                            break;
                        }
                    }
                }
                else if (i < _OrderIndexes.Count - 5 && _OrderIndexes[i].Item2 == type && _OrderIndexes[i + 1].Item2 == type
                    && _OrderIndexes[i + 2].Item2 == 0 && _OrderIndexes[i + 3].Item2 == 0
                    && _OrderIndexes[i + 4].Item2 == type && _OrderIndexes[i + 5].Item2 == type)
                {
                    count++;
                    positions.Add(_OrderIndexes[i].Item1);
                    for (int j = i + 5; j < _OrderIndexes.Count - 5; j++)
                    {
                        if (_OrderIndexes[j].Item2 != type)
                        {
                            i = j;
                            break;
                        }
                    }
                }
                else { }
                i++;
            }
            return positions;
        }
        /// <summary>
        /// Estimates the unit interval of the whole input buffer. A 4096-bin histogram gives top
        /// and base levels, and the code alternates between rising and falling passes through a
        /// band of plus and minus 10 percent of the amplitude around the middle, starting with
        /// rising, recording each pass's mean interpolated middle crossing. Gaps between crossings
        /// are rounded and counted, a locally dominant gap length becomes the base interval (else
        /// the smallest gap), and the result is the total span divided by the number of base
        /// intervals it holds.
        /// </summary>
        public double TakeUnitInterval()
        {
            double[] buf = this._Buffer;

            // Built over the full array rather than _Range, and separate from _Hist.
            Histogram hist = new Histogram(4096, buf);
            int index = 0;
            double left = 0;
            double right = 0;
            double tmpavg, avg;
            int pos;
            bool MiddleTrend = true;
            double hist_top = hist.Top;
            double hist_base = hist.Base;
            double hist_amplitude = hist_top - hist_base;
            double hist_middle = (hist_top + hist_base) / 2;
            //区域扩展
            double threhold_scale = 0.1;
            List<double> risefallmid = new List<double>();
            // Each pass of this loop handles one transition; the direction only flips when at
            // least one middle crossing was found, and the index++ at the end skips one sample
            // between passes.
            while (index < buf.Length - 1)
            {
                //1：检索到电平上侧点，Middle状态为False，进入左侧检索
                if (MiddleTrend)
                {
                    //移动到满足条件的末尾
                    //将左侧设置为最后一个满足条件的样点
                    while (index < buf.Length - 1 && (buf[index] >= hist_middle - threhold_scale * hist_amplitude))
                    {
                        // Rising pass: left ends as the last sample still at or above the lower
                        // band edge, then moves to any later sample that dips below it, while
                        // right stops at the first sample reaching the upper band edge.
                        left = index;
                        index++;
                    }
                    //向右搜索，到第一个满足阈值之内的样点，但如果小于左阈值，则需要刷新左侧 刷新至该样点处与阈值电平对应的样点
                    while (index < buf.Length - 1 && (buf[index] < hist_middle + threhold_scale * hist_amplitude))
                    {
                        if (buf[index] < hist_middle - threhold_scale * hist_amplitude)
                        {
                            left = index;
                        }
                        index++;
                    }
                    right = index;
                    tmpavg = 0;
                    pos = 0;
                    // Averages every upward middle crossing between left and right, so noise
                    // crossing the middle several times yields one position. Samples 0.4 and 0.8
                    // around a middle of 0.5 at i = 5 give 4 + 0.1 / 0.4 = 4.25.
                    for (int i = (int)left + 1; i < right; i++)
                    {
                        if (buf[i - 1] <= hist_middle && buf[i] > hist_middle)
                        {
                            tmpavg = (tmpavg + i - 1 + (hist_middle - buf[i - 1]) / (buf[i] - buf[i - 1]));
                            pos++;
                        }
                    }
                    if (pos != 0)
                    {
                        avg = tmpavg / pos;
                        risefallmid.Add(avg);
                        MiddleTrend = !MiddleTrend;
                    }
                }
                //2：如果检索到电平下测点 Middle状态为True 等待回升 
                else
                {
                    //移动到满足条件的末尾
                    //将右侧设置为最后一个满足条件的样点
                    while (index < buf.Length - 1 && (buf[index] <= hist_middle + threhold_scale * hist_amplitude))
                    {
                        // Falling pass mirrors the rising one with the band edges swapped.
                        right = index;
                        index++;
                    }
                    //向左搜索，到第一个满足阈值之内的样点，但如果大于右阈值，则需要刷新右侧 刷新至该样点处与阈值电平对应的样点
                    while (index < buf.Length - 1 && (buf[index] > hist_middle - threhold_scale * hist_amplitude))
                    {
                        if (buf[index] > hist_middle + threhold_scale * hist_amplitude)
                        {
                            right = index;
                        }
                        index++;
                    }

                    left = index;
                    tmpavg = 0;
                    pos = 0;
                    for (int i = (int)right + 1; i < left; i++)
                    {
                        if (buf[i - 1] >= hist_middle && buf[i] < hist_middle)
                        {
                            tmpavg = (tmpavg + i - 1 + (buf[i - 1] - hist_middle) / (buf[i - 1] - buf[i]));
                            pos++;
                        }
                    }
                    if (pos != 0)
                    {
                        tmpavg = tmpavg / pos;
                        risefallmid.Add(tmpavg);
                        MiddleTrend = !MiddleTrend;
                    }

                }
                index++;
            }
            // No crossings give 0; a single crossing gives NaN below because no gap exists.
            if (risefallmid.Count < 1)
            { return 0; }
            int[] intervals = new int[risefallmid.Count - 1];
            double[] positions = new double[risefallmid.Count - 1];
            for (int i = 0; i < intervals.Length; i++)
            {
                intervals[i] = (int)Math.Round(risefallmid[i + 1] - risefallmid[i]);
                positions[i] = (risefallmid[i + 1] - risefallmid[i]);
            }
            if (intervals.Count() < 1)
            { return double.NaN; }
            // repeats[k] counts the gaps that round to k samples.
            int[] repeats = new int[intervals.Max() + 1];
            for (int i = 0; i < intervals.Length; i++)
            {
                repeats[intervals[i]]++;
            }

            int interval = intervals.Min();
            int interval_max = 0, interval_repeat = 0;
            bool findIntervalMode = false;
            int step_presign = 0;
            // Scans gap lengths upward for the first whose count is at least that of both
            // neighbours and is not exceeded in a window from the last empty length below it to as
            // far above. Crossings at 0, 10.2, 19.8 and 40.1 give gaps 10, 10 and 20; length 10
            // has count 2 with empty neighbours, so the base interval is 10.
            for (int i = 1; i < intervals.Max() && !findIntervalMode; i++)
            {
                if (repeats[i] == 0)
                {
                    step_presign = i + 1;
                    continue;
                }
                if (repeats[i] < repeats[i - 1] || repeats[i] < repeats[i + 1])
                {
                    continue;
                }
                else
                {
                    interval_repeat = repeats[i];
                    interval_max = i;
                    findIntervalMode = true;
                    for (int j = i - (i - step_presign); j < Math.Min(i + (i - step_presign), repeats.Length - 1); j++)
                    {
                        if (interval_repeat < repeats[j])
                        {
                            findIntervalMode = false;
                            break;
                        }
                    }
                }
            }
            if (findIntervalMode)
                interval = interval_max;

            // Each gap counts as its length divided by the base interval, rounded: 10.2, 9.6 and
            // 20.3 count 1, 1 and 2, so 40.1 / 4 gives 10.025.
            int intervalcount = 0;
            double distance = 0;
            for (int i = 0; i < intervals.Length; i++)
            {
                distance += positions[i];
                intervalcount += (int)Math.Round(positions[i] / interval);
            }
            avg = distance / intervalcount;
            return avg;
        }
        #region DISPOSE
        /// <summary>
        /// With disposing true it empties both arrays, clears the slice list and with it the public
        /// Range view, disposes the histogram and drops the cache; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._HistBuffer = Array.Empty<int>();
                    this._Buffer = Array.Empty<double>();
                    _Range?.Clear();
                    _Hist?.Dispose();
                    _Results?.Clear();

                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // 不要更改此代码。请将清理代码放入“Dispose(bool disposing)”方法中
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
