using System.Drawing.Drawing2D;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;

namespace GarviMex.Measure
{
    /// <summary>Values of <see cref="MeasurePrsnt.Indicator"/>: above <see cref="Off"/>, the 1-based number of the item whose indicator is drawn.</summary>
    public static class Indicator
    {
        public const int Off = 0;
    }

    /// <summary>
    /// One automatic measurement: a parameter of a channel's frame, its latest value and its
    /// statistics over the frames since the settings last changed.
    /// </summary>
    public class MeasureItemPrsnt
    {
        private ChannelId _Source;
        private MeasParameter _Parameter;

        public MeasureItemPrsnt(ChannelId source, MeasParameter parameter)
        {
            _Source = source;
            _Parameter = parameter;
        }

        public ChannelId Source { get => _Source; set { _Source = value; Statistic.Clear(); } }

        public MeasParameter Parameter { get => _Parameter; set { _Parameter = value; Statistic.Clear(); } }

        public bool Enabled { get; set; } = true;

        /// <summary>The latest value (in <see cref="Unit"/>); null when the frame did not give it.</summary>
        public double? Current { get; internal set; }

        public string Unit { get; internal set; } = "";

        public StatisticBuffer Statistic { get; } = new StatisticBuffer();

        /// <summary>Where the latest value was taken: sample positions in the frame, and levels (in the channel's base unit).</summary>
        public IReadOnlyList<double> Positions { get; internal set; } = new double[0];
        public IReadOnlyList<double> Levels { get; internal set; } = new double[0];

        public override string ToString() =>
            $"{Parameter}({Source}): " + (Current is double v ? new Quantity(v, Prefix.None, Unit).ToString("0.###", true) : "--");
    }

    /// <summary>The measurement list and which item's indicator the waveform views draw.</summary>
    public class MeasurePrsnt : MulticastPrsnt<IView>
    {
        private readonly List<MeasureItemPrsnt> _Items = new List<MeasureItemPrsnt>();
        private int _Indicator = GarviMex.Measure.Indicator.Off;

        /// <summary><see cref="Indicator.Off"/>, or the 1-based number of the item whose positions are drawn.</summary>
        public int Indicator { get => _Indicator; set => SetProperty(ref _Indicator, value); }

        public MeasureItemPrsnt this[int index] { get { lock (_Items) return _Items[index]; } }

        public int Count { get { lock (_Items) return _Items.Count; } }

        public IReadOnlyList<MeasureItemPrsnt> Items { get { lock (_Items) return _Items.ToList(); } }

        public MeasureItemPrsnt Add(ChannelId source, MeasParameter parameter)
        {
            var item = new MeasureItemPrsnt(source, parameter);
            lock (_Items) _Items.Add(item);
            UpdateView(nameof(Items));
            return item;
        }

        public bool Remove(MeasureItemPrsnt item)
        {
            bool removed;
            lock (_Items) removed = _Items.Remove(item);
            if (removed && Indicator > Count) Indicator = GarviMex.Measure.Indicator.Off;
            UpdateView(nameof(Items));
            return removed;
        }
    }

    /// <summary>
    /// The automatic measurements: after every acquired frame each enabled item's parameter is taken
    /// from its channel's frame (one <see cref="Calculator"/> per channel), converted from sample
    /// positions to time and value, and added to the item's statistics. Draws the indicator (where
    /// the chosen item was measured) on the waveform views.
    /// </summary>
    public class MeasureApp
    {
        private readonly DsoPrsnt _Dso;
        private int _SoftResetCount = -1;
        private readonly Dictionary<IVeldridContent, (VeldridControl Control, MeasureGatePlot Plot)> _GpuIndicators = new Dictionary<IVeldridContent, (VeldridControl, MeasureGatePlot)>();

        public MeasureApp(DsoPrsnt dso)
        {
            _Dso = dso;
        }

        /// <summary>The measurements of the running program.</summary>
        public static MeasureApp Default { get; internal set; }

        public MeasurePrsnt Presenter { get; } = new MeasurePrsnt();

        /// <summary>Measures the latest frames (called once per acquired frame).</summary>
        public void Calculate()
        {
            // Settings changed since the last frame: the statistics start again.
            bool reset = _SoftResetCount != _Dso.SoftResetCount;
            _SoftResetCount = _Dso.SoftResetCount;
            foreach (var group in Presenter.Items.GroupBy(x => x.Source))
            {
                if (reset) foreach (var item in group) item.Statistic.Clear();
                var items = group.Where(x => x.Enabled).ToList();
                if (items.Count == 0) continue;
                if (!_Dso.TryGetChannel(group.Key, out var chnl) || !chnl.Active || chnl.Pack is not WfmPack pack || pack.Length < 2)
                {
                    foreach (var item in items) item.Current = null;
                    continue;
                }
                var samples = new double[pack.Length];
                for (int i = 0; i < samples.Length; i++) samples[i] = Quantity.ConvertByPrefix(pack.Buffer[0, i], chnl.Prefix, Prefix.None);
                using var calculator = new Calculator(samples);
                foreach (var item in items)
                {
                    Take(item, calculator, pack.Properties.SampInterval, pack.Properties.TmbPosition.Item2, chnl.Unit);
                    if (item.Current is double value && double.IsFinite(value)) item.Statistic.Insert(value);
                }
            }
        }

        /// <summary>
        /// The item's value from the calculator's result: levels as they are, spans of two sample
        /// positions as time (frequency as its inverse), sums as areas; null for the parameters
        /// not shown as one value.
        /// </summary>
        private static void Take(MeasureItemPrsnt item, Calculator calculator, double dt, double t0, string unit)
        {
            List<double> r;
            try { r = calculator.Take(item.Parameter); }
            catch (Exception) { r = null; }
            item.Positions = new double[0];
            item.Levels = new double[0];
            item.Current = null;
            item.Unit = unit;
            if (r == null || r.Count == 0) return;
            switch (item.Parameter)
            {
                case MeasParameter.Max:
                case MeasParameter.Min:
                case MeasParameter.Average:
                case MeasParameter.RMS:
                case MeasParameter.Top:
                case MeasParameter.Base:
                case MeasParameter.Mid:
                case MeasParameter.Upper:
                case MeasParameter.Lower:
                case MeasParameter.CycMax:
                case MeasParameter.CycMin:
                case MeasParameter.CycAverage:
                case MeasParameter.CycRMS:
                case MeasParameter.CycMid:
                case MeasParameter.HistMax:
                case MeasParameter.HistMin:
                case MeasParameter.HistMean:
                case MeasParameter.HistMid:
                case MeasParameter.HistMode:
                case MeasParameter.HistTop:
                case MeasParameter.HistBase:
                    item.Current = r[0];
                    item.Levels = new[] { r[0] };
                    break;
                case MeasParameter.Stddev:
                case MeasParameter.HistSigma:
                case MeasParameter.HistRange:
                case MeasParameter.HistAmp:
                    item.Current = r[0];
                    break;
                case MeasParameter.Pk2Pk:
                case MeasParameter.Amplitude:
                    if (r.Count < 2) return;
                    item.Current = r[0] - r[1];
                    item.Levels = new[] { r[0], r[1] };
                    break;
                case MeasParameter.Rise:
                case MeasParameter.Fall:
                case MeasParameter.Period:
                case MeasParameter.PWidth:
                case MeasParameter.NWidth:
                    if (r.Count < 2) return;
                    item.Current = (r[1] - r[0]) * dt;
                    item.Unit = "s";
                    item.Positions = new[] { r[0], r[1] };
                    break;
                case MeasParameter.Freq:
                    if (r.Count < 2 || r[1] <= r[0]) return;
                    item.Current = 1 / ((r[1] - r[0]) * dt);
                    item.Unit = "Hz";
                    item.Positions = new[] { r[0], r[1] };
                    break;
                case MeasParameter.TAtMax:
                case MeasParameter.TAtMin:
                    item.Current = t0 + r[0] * dt;
                    item.Unit = "s";
                    item.Positions = new[] { r[0] };
                    break;
                case MeasParameter.Area:
                case MeasParameter.PosArea:
                case MeasParameter.NegArea:
                case MeasParameter.AbsArea:
                    item.Current = r[0] * dt;
                    item.Unit = unit + "s";
                    break;
                case MeasParameter.HistTotalPop:
                case MeasParameter.HistMaxPop:
                case MeasParameter.PulseCount:
                case MeasParameter.WfmLength:
                    item.Current = r[0];
                    item.Unit = "";
                    break;
            }
        }

        /// <summary>The chosen item (<see cref="MeasurePrsnt.Indicator"/>) and its channel; null when off or gone.</summary>
        private (MeasureItemPrsnt Item, IChnlPrsnt Chnl)? Chosen()
        {
            int index = Presenter.Indicator - 1;
            if (index < 0 || index >= Presenter.Count) return null;
            var item = Presenter[index];
            if (!_Dso.TryGetChannel(item.Source, out var chnl) || chnl.VuDatabase.Current is not WfmVuBlock) return null;
            return (item, chnl);
        }

        /// <summary>X index of a sample position of the channel's frame.</summary>
        private static double XIndex(IChnlPrsnt chnl, double position)
        {
            var block = chnl.VuDatabase.Current;
            return block.Start + position / (block.ZoomRatio == 0 ? 1 : block.ZoomRatio);
        }

        /// <summary>Y index of a level (base unit) on the channel's trace; null for channels without a vertical scale.</summary>
        private static double? YIndex(IChnlPrsnt chnl, double level)
        {
            double? perUnit = chnl switch
            {
                AnalogPrsnt analog => Constants.IDX_PER_YDIV / (analog.ScaleBymV / 1000),
                ReferencePrsnt reference => Constants.IDX_PER_YDIV / (reference.Scale / 1000),
                MathPrsnt math => Constants.IDX_PER_YDIV / math.Scale,
                _ => null,
            };
            return perUnit * level + chnl.PosIndexBymDiv;
        }

        /// <summary>
        /// Draws the chosen item's indicator on a frame of the older (ScottPlot) views: dashed
        /// lines at the positions and levels it was measured at, in the data area of
        /// <paramref name="e"/>'s dimensions (X and Y indices).
        /// </summary>
        public void DrawIndicator(object sender, (Bitmap Bitmap, ScottPlot.PlotDimensions Dims, bool LowQuality) e)
        {
            if (e.Bitmap == null || e.Dims == null || Chosen() is not var (item, chnl)) return;
            var d = e.Dims;
            using var g = Graphics.FromImage(e.Bitmap);
            using var pen = new Pen(chnl.DrawColor, 1) { DashStyle = DashStyle.Dash };
            g.SetClip(new RectangleF(d.DataOffsetX, d.DataOffsetY, d.DataWidth, d.DataHeight));
            foreach (var position in item.Positions)
            {
                float x = (float)(d.DataOffsetX + (XIndex(chnl, position) - d.XMin) / (d.XMax - d.XMin) * d.DataWidth);
                g.DrawLine(pen, x, d.DataOffsetY, x, d.DataOffsetY + d.DataHeight);
            }
            foreach (var level in item.Levels)
            {
                if (YIndex(chnl, level) is not double y) continue;
                float py = (float)(d.DataOffsetY + (d.YMax - y) / (d.YMax - d.YMin) * d.DataHeight);
                g.DrawLine(pen, d.DataOffsetX, py, d.DataOffsetX + d.DataWidth, py);
            }
        }

        /// <summary>
        /// Shows the chosen item's indicator on a GPU view (the view whose scene is
        /// <paramref name="content"/>): a gate over the positions it was measured between, with its
        /// value. Takes effect from the view's next frame.
        /// </summary>
        public void DrawIndicatorByGPU(IVeldridContent content)
        {
            if (Chosen() is not var (item, chnl)) { CloseIndicatorByGPU(content); return; }
            if (!_GpuIndicators.TryGetValue(content, out var indicator))
            {
                var control = FindControl(content);
                if (control == null) return;
                indicator = (control, new MeasureGatePlot(content) { Tag = nameof(MeasureApp) });
                control.Sundries.Add(indicator.Plot);
                _GpuIndicators[content] = indicator;
            }
            var xs = item.Positions.Select(p => (float)XIndex(chnl, p)).ToList();
            var gates = new List<(float, float)>();
            for (int i = 0; i < xs.Count; i += 2) gates.Add((xs[i], i + 1 < xs.Count ? xs[i + 1] : xs[i]));
            float textX = xs.Count > 0 ? xs.Average() : (float)(Constants.MAX_XPOS_IDX / 2);
            indicator.Plot.Color = chnl.DrawColor;
            indicator.Plot.SetAllAreaBoundary(gates);
            indicator.Plot.MeasResultInfo = new[] { (textX, item.ToString()) };
            indicator.Plot.Visibily = true;
        }

        /// <summary>Takes the indicator off the GPU view whose scene is <paramref name="content"/>.</summary>
        public void CloseIndicatorByGPU(IVeldridContent content)
        {
            if (content == null || !_GpuIndicators.TryGetValue(content, out var indicator)) return;
            _GpuIndicators.Remove(content);
            indicator.Control.Sundries.Remove(indicator.Plot);
            indicator.Plot.Dispose();
        }

        /// <summary>The open view that shows <paramref name="content"/>.</summary>
        private static VeldridControl FindControl(IVeldridContent content)
        {
            var pending = new Stack<Control>(Application.OpenForms.Cast<Form>());
            while (pending.Count > 0)
            {
                var control = pending.Pop();
                if (control is VeldridControl view && view.Content == content) return view;
                foreach (Control child in control.Controls) pending.Push(child);
            }
            return null;
        }
    }
}
