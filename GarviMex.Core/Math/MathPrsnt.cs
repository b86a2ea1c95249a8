using GarviMex.ComModel;
using GarviMex.Core.Tools;
using GarviMex.MathExt;
using GarviMex.MathExtGPU;
using GarviMex.Measure;

namespace GarviMex.Core
{
    /// <summary>
    /// A math channel: after every acquired frame (while on) it computes its result from the
    /// channels' latest frames, by the kind its <see cref="Args"/> name: a formula over the channels
    /// (<see cref="Formula"/>, C1–C8, M1–M8, R1–R8 as <see cref="MathVecBuffer"/> holds them), the
    /// spectrum, the histogram, the envelope, the eye diagram or a magnified stretch (zoom) of one channel
    /// (<see cref="MathArg.Source"/>). The result is its <see cref="IChnlPrsnt.Pack"/> (values in
    /// <see cref="Unit"/>) and, in Y indices of its scale, its block; it is also kept as "Mn" for
    /// the formulas.
    /// </summary>
    public class MathPrsnt : ChannelPrsnt
    {
        /// <summary>Vertical scales in result units per division (1-2-5 steps).</summary>
        public static readonly double[] ScaleTable = Enumerable.Range(-9, 19).SelectMany(e => new[] { 1, 2, 5 }.Select(s => Math.Round(s * Math.Pow(10, e), 12))).ToArray();

        private const string CustomPrefix = "Custom:";
        private static readonly Color[] _Colors = { Color.Red, Color.Orange, Color.Lime, Color.DeepSkyBlue, Color.HotPink, Color.Gold, Color.SpringGreen, Color.MediumPurple };
        private static long _Stamp;

        private readonly DsoPrsnt _Dso;
        private string _Formula = "";
        private MathArg _Args = new MathCustomArg();
        private int _ScaleIndex = Array.IndexOf(ScaleTable, 1d);
        private bool _AutoScale;
        private bool _LabelVisibility = true;
        private string _Unit = "V";
        private DynamicCode _Code;
        private bool _Compiles;
        private FFTGPU _FftGpu;
        private readonly List<double[]> _FftFrames = new List<double[]>();
        private double[] _FftMax, _FftMin;
        private Envelope _Envelope;
        private HistAverage _HistAverage;
        private bool _Reset = true;
        private SamplingPrsnt _ZoomSampling;

        public MathPrsnt(ChannelId id, DsoPrsnt dso) : base(id, dso.Timebase)
        {
            _Dso = dso;
            Label = $"M{id - ChannelId.Math1 + 1}";
            DrawColor = _Colors[(id - ChannelId.Math1) % _Colors.Length];
        }

        /// <summary>
        /// The formula (C# over the channel vectors and <see cref="Execute"/>, e.g. "C1+C2" or
        /// "Execute.Sin(C1)"); a leading "Custom:" is allowed. Computed while <see cref="Args"/> is a
        /// <see cref="MathCustomArg"/>.
        /// </summary>
        public string Formula
        {
            get => _Formula;
            set
            {
                if (!SetProperty(ref _Formula, value ?? "")) return;
                _Code = null;
                ErrMessage = "";
            }
        }

        /// <summary>What the channel computes, with its settings.</summary>
        public MathArg Args
        {
            get => _Args;
            set { if (SetProperty(ref _Args, value)) InitFlag(); }
        }

        /// <summary>
        /// The timebase; a zoom channel has a horizontal scale and position of its own, from a
        /// tenth of its source's scale, centred.
        /// </summary>
        public override SamplingPrsnt Sampling => Args is MathZoomArg zoom
            ? _ZoomSampling ??= new SamplingPrsnt((_Dso.TryGetChannel(zoom.Source, out var source) ? source.Sampling : base.Sampling).Scale / 10)
            : base.Sampling;

        /// <summary>Why the formula gave no result (compiler or run error); empty when it did.</summary>
        public string ErrMessage { get; private set; } = "";

        /// <summary>The horizontal axis follows the result (a trend starts at the left edge).</summary>
        public bool AutoScale { get => _AutoScale; set => SetProperty(ref _AutoScale, value); }

        public bool LabelVisibility { get => _LabelVisibility; set => SetProperty(ref _LabelVisibility, value); }

        public override int ScaleIndex
        {
            get => _ScaleIndex;
            set { if (SetProperty(ref _ScaleIndex, Math.Clamp(value, 0, ScaleTable.Length - 1))) UpdateView(nameof(Scale)); }
        }

        /// <summary>Vertical scale in <see cref="Unit"/> per division.</summary>
        public double Scale => ScaleTable[_ScaleIndex];

        public override Prefix Prefix => Prefix.None;

        /// <summary>Unit of the result's values.</summary>
        public override string Unit => _Unit;

        /// <summary>Drops what was kept over frames (holds, averages, envelope, summed histograms).</summary>
        public void InitFlag() => _Reset = true;

        /// <summary>The timebase changed: what was kept over frames was taken at the old one.</summary>
        public void TmbInitFlag() => InitFlag();

        /// <summary>The channel's latest frame as a vector in the unit's base (volts, not millivolts); null without a frame.</summary>
        internal static Vector ToVector(IChnlPrsnt chnl)
        {
            if (chnl?.Pack is not WfmPack pack || pack.Buffer.Length == 0) return null;
            var values = new double[pack.Buffer.GetLength(0), pack.Buffer.GetLength(1)];
            for (int r = 0; r < values.GetLength(0); r++)
                for (int j = 0; j < values.GetLength(1); j++)
                    values[r, j] = Quantity.ConvertByPrefix(pack.Buffer[r, j], chnl.Prefix, Prefix.None);
            return new Vector(values, "s", chnl.Unit, pack.Properties.SampInterval) { Stamp = Interlocked.Increment(ref _Stamp) };
        }

        /// <summary>The vector key formulas name <paramref name="id"/> by (C1, M1, R1...); null for other channels.</summary>
        internal static string VectorKey(ChannelId id) =>
            id.IsAnalog() ? $"C{id - ChannelIdExt.MinAChId + 1}" :
            id >= ChannelId.Math1 && id <= ChannelId.Math8 ? $"M{id - ChannelId.Math1 + 1}" :
            id.IsReference() ? $"R{id - ChannelId.Ref1 + 1}" : null;

        /// <summary>Computes the result of the latest frames (called once per acquired frame).</summary>
        internal void Calculate()
        {
            if (!Active) return;
            bool reset = _Reset;
            _Reset = false;
            _Dso.TryGetChannel(Args?.Source ?? ChannelId.CH1, out var source);
            try
            {
                switch (Args)
                {
                    case MathFftArg fft:
                        Spectrum(fft, ToVector(source), reset);
                        break;
                    case MathHistArg hist:
                        Histogram(hist, ToVector(source), reset);
                        break;
                    case MathEnvelopeArg envelope:
                        EnvelopeOf(envelope, ToVector(source), source, reset);
                        break;
                    case MathEyeArg eye:
                        Eye(eye, ToVector(source), reset);
                        break;
                    case MathZoomArg _:
                        Zoom(source);
                        break;
                    default:
                        RunFormula(source);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                SetResult(null, DrawMethod.Line, null);
            }
        }

        private void RunFormula(IChnlPrsnt timing)
        {
            var expression = Formula.StartsWith(CustomPrefix) ? Formula.Substring(CustomPrefix.Length) : Formula;
            if (string.IsNullOrWhiteSpace(expression)) { SetResult(null, DrawMethod.Line, null); return; }
            // A formula that does not compile is compiled again only after it is changed.
            if (_Code == null)
            {
                _Code = new DynamicCode(expression);
                _Compiles = _Code.Run(true, out _);
                ErrMessage = _Code.ErrMessage;
            }
            if (!_Compiles || !_Code.Run(false, out var result) || result == null || result.Elements.Length == 0)
            {
                ErrMessage = _Code.ErrMessage;
                SetResult(null, DrawMethod.Line, null);
                return;
            }
            ErrMessage = "";
            SetResult(result, DrawMethod.Line, timing?.Pack?.Properties);
        }

        /// <summary>
        /// The single-sided spectrum of the source's first row. The GPU views' layouts
        /// (<see cref="TimebasePrsnt.RenderType"/>) take it from the GPU FFT; what that cannot give
        /// (dB of volts: its units pass volts on as they are) and the older views take it from <see cref="Execute.FFT"/>.
        /// </summary>
        private void Spectrum(MathFftArg arg, Vector source, bool reset)
        {
            if (source == null) { SetResult(null, DrawMethod.Line, null); return; }
            var row = Enumerable.Range(0, source.Elements.GetLength(1)).Select(j => source.Elements[0, j]).ToArray();
            Vector spectrum = null;
            if (_Dso.Timebase.RenderType <= PlotRenderType.WIDGETV && !(arg.ResultType == FFTResultOpt.dB && arg.CoordUnit == FFTCoordUnit.Vrms))
            {
                int nfft = FFTGPU.GetValidNfft(row.Length).Item1;
                var option = arg.ResultType == FFTResultOpt.dB ? FFTResultOpt.Ampltd : arg.ResultType;
                _FftGpu ??= new FFTGPU();
                if (_FftGpu.Excute(row.Select(x => (float)x).ToArray(), arg.Window, (float)(1 / (source.SampInterval * nfft)), option, arg.CoordUnit, nfft, out var gpu))
                    spectrum = new Vector(gpu.Select(x => (double)x), "Hz", UnitParser.ConvertToSpectrumUnit(source.YUnit, arg.ResultType, arg.CoordUnit, FFTPhaseUnit.Degree), 1 / (source.SampInterval * nfft));
            }
            spectrum ??= new Vector(row, "s", source.YUnit, source.SampInterval).FFT(arg.Window, arg.ResultType, row.Length, arg.CoordUnit);

            var values = Enumerable.Range(0, spectrum.Elements.GetLength(1)).Select(k => spectrum.Elements[0, k]).ToArray();
            if (reset || _FftMax == null || _FftMax.Length != values.Length)
            {
                _FftMax = (double[])values.Clone();
                _FftMin = (double[])values.Clone();
                _FftFrames.Clear();
            }
            _FftFrames.Add(values);
            while (_FftFrames.Count > Math.Max(1, arg.AverageCount)) _FftFrames.RemoveAt(0);
            var average = new double[values.Length];
            for (int k = 0; k < values.Length; k++)
            {
                _FftMax[k] = Math.Max(_FftMax[k], values[k]);
                _FftMin[k] = Math.Min(_FftMin[k], values[k]);
                average[k] = _FftFrames.Average(f => f[k]);
            }

            var peaks = FindPeaks.FindMarkablePeaks(spectrum.Elements, arg.MaxPeakCount, arg.PeakExcursion, arg.PeakThreshold);
            arg.Peaks = peaks.Select(p => (p.Item1 * spectrum.SampInterval, p.Item2)).ToList();

            double span = spectrum.SampInterval * values.Length;
            var properties = new WfmPackProperties
            {
                SampInterval = spectrum.SampInterval,
                TmbPosition = (0, 0),
                TmbScale = (Prefix.None, span / Constants.VIS_XDIVS_NUM),
                TmbUnit = (Prefix.None, "Hz"),
            };
            SetResult(spectrum, DrawMethod.Line, properties);
            arg.VuDatabaseNormal.Current = VuDatabase.Current;
            arg.VuDatabaseMaxHold.Current = Block(new[] { _FftMax }, DrawMethod.Line);
            arg.VuDatabaseMinHold.Current = Block(new[] { _FftMin }, DrawMethod.Line);
            arg.VuDatabaseAverage.Current = Block(new[] { average }, DrawMethod.Line);
        }

        /// <summary>The histogram of the source's values (<see cref="HistParamter.NBins"/> bins over its range), summed over the frames kept.</summary>
        private void Histogram(MathHistArg arg, Vector source, bool reset)
        {
            if (source == null) { SetResult(null, DrawMethod.Barplots, null); return; }
            var values = Enumerable.Range(0, source.Elements.GetLength(1)).Select(j => source.Elements[0, j]).ToArray();
            using var histogram = new Histogram(Math.Max(1, arg.HistParamter.NBins), values);
            var counts = (int[])histogram.HistBuffer.Clone();
            if (reset || _HistAverage == null)
            {
                _HistAverage?.Dispose();
                _HistAverage = new HistAverage();
            }
            // The bins move with the frame's range; summing is meant for a steady signal.
            var summed = _HistAverage.Average(counts, reset, arg.AverageCount > 1 ? arg.AverageCount : 0);
            var p = arg.HistParamter;
            p.FixedBins = summed.Length;
            p.MinValue = histogram.Min;
            p.MaxValue = histogram.Min + histogram.BinWidth * summed.Length;
            p.Total = summed.Sum(x => (long)x);
            var result = new Vector(summed.Select(x => (double)x), source.YUnit, "#", histogram.BinWidth, 0);
            var properties = new WfmPackProperties
            {
                SampInterval = histogram.BinWidth,
                TmbPosition = (0, p.MinValue),
                TmbScale = (Prefix.None, (p.MaxValue - p.MinValue) / Constants.VIS_XDIVS_NUM),
                TmbUnit = (Prefix.None, source.YUnit),
            };
            SetResult(result, DrawMethod.Barplots, properties);
        }

        /// <summary>The envelope of the source over the last <see cref="MathEnvelopeArg.MaxCount"/> frames.</summary>
        private void EnvelopeOf(MathEnvelopeArg arg, Vector source, IChnlPrsnt chnl, bool reset)
        {
            if (source == null) { SetResult(null, DrawMethod.Line, null); return; }
            if (reset || _Envelope == null)
            {
                _Envelope = new Envelope(source.Elements.GetLength(0), source.Elements.GetLength(1), arg.MaxCount, Math.Max(16, arg.MaxCount));
            }
            var result = _Envelope.Run(source.Elements, arg.Option);
            SetResult(new Vector(result, source.XUnit, source.YUnit, source.SampInterval), DrawMethod.Line, chnl.Pack.Properties);
        }

        /// <summary>
        /// The eye diagram of the source: each unit interval (from one level crossing, at the bit
        /// rate) laid over the others, <see cref="MathEyeArg.Height"/> levels high from the frame's
        /// minimum to its maximum; rows of the result are levels, columns time.
        /// </summary>
        private void Eye(MathEyeArg arg, Vector source, bool reset)
        {
            if (source == null) { SetResult(null, DrawMethod.Eye, null); return; }
            var samples = Enumerable.Range(0, source.Elements.GetLength(1)).Select(j => source.Elements[0, j]).ToList();
            double low = samples.Min(), high = samples.Max();
            var crossings = samples.Solve((low + high) / 2);
            double ui = arg.BitRate > 0 ? 1 / (arg.BitRate * source.SampInterval)
                : crossings.Count > 1 ? crossings.Zip(crossings.Skip(1), (a, b) => b - a).Min() : 0;
            if (crossings.Count == 0 || ui < 2 || high <= low) { SetResult(null, DrawMethod.Eye, null); return; }

            var edges = new List<double>();
            for (double t = crossings[0]; t < samples.Count; t += ui) edges.Add(t);
            EyeDiagram.CalculateTimebase(ui, 1 / source.SampInterval, out double uiOnScreen);
            int height = Math.Max(2, arg.Height);
            double step = (high - low) / (height - 1);
            var matrix = EyeDiagram.GetEyeDiagramMatrix(height, low, step, samples.ToArray(), edges.ToArray(), ui, uiOnScreen, out var levels);
            EyeDiagram.GetEyeAmplitude(levels, out EyeDiagram.EyeAmplitudePara amplitude);
            arg.Amplitude = amplitude;

            var eye = new double[matrix.GetLength(1), matrix.GetLength(0)];
            for (int x = 0; x < matrix.GetLength(0); x++)
                for (int y = 0; y < matrix.GetLength(1); y++)
                    eye[y, x] = matrix[x, y];
            var properties = new WfmPackProperties
            {
                SampInterval = ui * source.SampInterval / Math.Max(1, matrix.GetLength(0)),
                TmbPosition = (0, 0),
                TmbScale = (Prefix.None, ui * source.SampInterval / Constants.VIS_XDIVS_NUM),
                TmbUnit = (Prefix.None, "s"),
            };
            SetResult(new Vector(eye, "s", "#", properties.SampInterval), DrawMethod.Eye, properties);
        }

        /// <summary>
        /// The stretch of the source's frame that the channel's own scale and position cover (the
        /// window the MathZoom views mark), across the screen; its timing is the source's.
        /// </summary>
        private void Zoom(IChnlPrsnt chnl)
        {
            var source = ToVector(chnl);
            if (source == null) { SetResult(null, DrawMethod.Line, null); return; }
            var timing = chnl.Pack.Properties;
            int n = source.Elements.GetLength(1);
            double ratio = Sampling.Scale / timing.TmbScale.Item2;
            double left = timing.TmbPosition.Item1 - (Sampling.PosIndexBymDiv - timing.TmbPosition.Item1) * ratio - ratio * Constants.MAX_XPOS_IDX / 2;
            int first = Math.Clamp((int)Math.Round(left / Constants.MAX_XPOS_IDX * n), 0, n - 1);
            int count = Math.Clamp((int)Math.Round(ratio * n), 1, n - first);
            var properties = new WfmPackProperties
            {
                SampInterval = source.SampInterval,
                TmbPosition = (timing.TmbPosition.Item1, timing.TmbPosition.Item2 + first * source.SampInterval),
                TmbScale = timing.TmbScale,
                TmbUnit = timing.TmbUnit,
            };
            SetResult(source.SubVector(1, first, count), DrawMethod.Line, properties);
        }

        /// <summary>Keeps <paramref name="result"/> (null: none) as the pack and the block, and as "Mn" for the formulas.</summary>
        private void SetResult(Vector result, DrawMethod draw, WfmPackProperties timing)
        {
            if (result == null)
            {
                Pack = null;
                VuDatabase.Current = null;
                return;
            }
            if (draw == DrawMethod.Line) _Unit = result.YUnit;
            var buffer = result.Elements;
            Pack = new WfmPack
            {
                Length = buffer.GetLength(1),
                Buffer = buffer,
                Properties = new WfmPackProperties
                {
                    SampInterval = result.SampInterval,
                    TmbPosition = timing?.TmbPosition ?? (_Dso.Timebase.PosIndexBymDiv, 0),
                    TmbScale = timing?.TmbScale ?? (_Dso.Timebase.Prefix, _Dso.Timebase.Scale),
                    TmbUnit = timing?.TmbUnit ?? (_Dso.Timebase.Prefix, _Dso.Timebase.Unit),
                    DrawMethod = draw,
                },
            };
            var rows = Enumerable.Range(0, buffer.GetLength(0)).Select(r => Enumerable.Range(0, buffer.GetLength(1)).Select(j => buffer[r, j]).ToArray()).ToArray();
            VuDatabase.Current = Block(rows, draw);
            if (VectorKey(Id) is string key)
            {
                MathVecBuffer.Default.Provide(key, new Vector(buffer, result.XUnit, result.YUnit, result.SampInterval) { Stamp = Interlocked.Increment(ref _Stamp) });
            }
        }

        /// <summary>
        /// The block the views draw: a trace in Y indices of the scale (0 at the channel's
        /// position), bins and eye hits as they are; the row spans the screen.
        /// </summary>
        private WfmVuBlock Block(double[][] rows, DrawMethod draw)
        {
            int n = rows.Length == 0 ? 0 : rows[0].Length;
            var buffer = new double[rows.Length, n];
            double perUnit = draw == DrawMethod.Line ? Constants.IDX_PER_YDIV / Scale : 1;
            double offset = draw == DrawMethod.Line ? PosIndexBymDiv : 0;
            for (int r = 0; r < rows.Length; r++)
                for (int j = 0; j < n; j++)
                    buffer[r, j] = rows[r][j] * perUnit + offset;
            return new WfmVuBlock { Buffer = buffer, Start = 0, ZoomRatio = Math.Max(1, n) / Constants.MAX_XPOS_IDX };
        }
    }
}
