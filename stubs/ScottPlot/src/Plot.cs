// Stand-in for the maker's modified ScottPlot 4 (not served): ScottPlot.Plot, the figure behind a
// FormsPlot. It keeps the plottables and the two axes, lays out the data area for a figure size and
// renders everything with GDI+ into a bitmap (background, grid, persistence layer, plottables by
// ZIndex, tick labels), then lets RenderEventHandler subscribers draw on top.
using System.Drawing.Imaging;
using ScottPlot.Plottable;
using ScottPlot.Plottables;
using ScottPlot.Renderable;

namespace ScottPlot
{
    public class Plot
    {
        /// <summary>Margins around the data area where the markers sit, in pixels.</summary>
        private const int MarginLeft = 28, MarginRight = 28, MarginTop = 20, MarginBottom = 20;

        private readonly List<IPlottable> _Plottables = new List<IPlottable>();
        private readonly object _Sync = new object();
        private AxisLimits _ViewLimits = new AxisLimits(double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity);
        private Bitmap _PersistLayer;

        public Plot(int width = 800, int height = 600)
        {
            // The oscilloscope's index space: X 0 … 10 divisions, Y ± 4 divisions, 1000 per division.
            XAxis = new Axis(false, 0, 10000);
            YAxis = new Axis(true, -4000, 4000);
            XAxis.SetTickParameters(0, 1000, string.Empty, string.Empty, 1000, false, 4);
            YAxis.SetTickParameters(0, 1000, string.Empty, string.Empty, 1000, false, 4);
            Resize(width, height);
        }

        public Axis XAxis { get; }
        public Axis YAxis { get; }

        public Color FigureBackground { get; set; } = Color.Black;
        public Color DataBackground { get; set; } = Color.Black;
        public Color FrameColor { get; set; } = Color.FromArgb(160, 160, 160);
        public bool GridVisible { get; private set; } = true;
        public Color GridColor { get; private set; } = Color.FromArgb(90, 90, 90);
        public bool CrosslineVisible { get; private set; } = true;
        public Color TickLabelColor { get; private set; } = Color.FromArgb(200, 200, 200);
        public Font TickLabelFont { get; private set; } = new Font(FontFamily.GenericSansSerif, 8f);

        public WaveFormPersist WfmPersist { get; set; } = WaveFormPersist.No;
        public WavePlotLineStyle WaveLineStyle { get; private set; } = WavePlotLineStyle.LimmitAndRow;
        /// <summary>Waveform intensity in percent (100 = full colour).</summary>
        public int WaveIntensity { get; private set; } = 100;
        /// <summary>The render type the last WaveRenderType call gave every wave.</summary>
        public WavePlotRenderType? WaveRender { get; private set; }

        /// <summary>Raised after each render with the new bitmap, so subscribers can draw on it before it is shown.</summary>
        public event EventHandler<(Bitmap Bitmap, PlotDimensions Dims, bool LowQuality)> RenderEventHandler;

        internal Size FigureSize { get; private set; }

        #region layout

        /// <summary>Lays the data area out for a figure of width × height pixels.</summary>
        public void Resize(int width, int height)
        {
            width = Math.Max(width, MarginLeft + MarginRight + 10);
            height = Math.Max(height, MarginTop + MarginBottom + 10);
            FigureSize = new Size(width, height);
            XAxis.Dims.DataOffsetPx = MarginLeft;
            XAxis.Dims.DataSizePx = width - MarginLeft - MarginRight;
            YAxis.Dims.DataOffsetPx = MarginTop;
            YAxis.Dims.DataSizePx = height - MarginTop - MarginBottom;
        }

        internal PlotDimensions GetDimensions(int width, int height, double scale)
        {
            width = Math.Max(width, MarginLeft + MarginRight + 10);
            height = Math.Max(height, MarginTop + MarginBottom + 10);
            return new PlotDimensions(width, height, MarginLeft, MarginTop, width - MarginLeft - MarginRight, height - MarginTop - MarginBottom,
                GetAxisLimits(), scale);
        }

        public Settings GetSettings(bool showWarnings = true) => new Settings(this);

        public AxisLimits GetAxisLimits() => new AxisLimits(XAxis.Dims.Min, XAxis.Dims.Max, YAxis.Dims.Min, YAxis.Dims.Max);

        /// <summary>Sets the visible range (null keeps a limit), kept within the view limits.</summary>
        public void SetAxisLimits(double? xMin = null, double? xMax = null, double? yMin = null, double? yMax = null)
        {
            XAxis.Dims.Min = Math.Max(_ViewLimits.XMin, xMin ?? XAxis.Dims.Min);
            XAxis.Dims.Max = Math.Min(_ViewLimits.XMax, xMax ?? XAxis.Dims.Max);
            YAxis.Dims.Min = Math.Max(_ViewLimits.YMin, yMin ?? YAxis.Dims.Min);
            YAxis.Dims.Max = Math.Min(_ViewLimits.YMax, yMax ?? YAxis.Dims.Max);
        }

        /// <summary>The outermost range the axis limits may ever take.</summary>
        public void SetViewLimits(double xMin = double.NegativeInfinity, double xMax = double.PositiveInfinity,
            double yMin = double.NegativeInfinity, double yMax = double.PositiveInfinity)
        {
            _ViewLimits = new AxisLimits(xMin, xMax, yMin, yMax);
            SetAxisLimits();
        }

        #endregion

        #region axes and style

        /// <summary>
        /// Vertical labelling for a channel: position is the axis unit of the channel's zero, scale the
        /// value of one division in the named prefix, unitsPerDivision the axis units of one division.
        /// </summary>
        public void ResetChannelParameter(double position, double scale, string prefix, string unit,
            double unitsPerDivision = 1000, bool autoPrefix = true, int digits = 4) =>
            YAxis.SetTickParameters(position, scale, prefix, unit, unitsPerDivision, autoPrefix, digits);

        /// <summary>Horizontal labelling for a timebase; the parameters are those of <see cref="ResetChannelParameter"/>.</summary>
        public void ResetTimebaseParameter(double position, double scale, string prefix, string unit,
            double unitsPerDivision = 1000, bool autoPrefix = true, int digits = 4) =>
            XAxis.SetTickParameters(position, scale, prefix, unit, unitsPerDivision, autoPrefix, digits);

        /// <summary>Grid lines on the major ticks on or off, and their colour.</summary>
        public void Grid(bool? enable = null, Color? color = null)
        {
            GridVisible = enable ?? GridVisible;
            GridColor = color ?? GridColor;
        }

        /// <summary>The centre cross with its minor ticks on or off.</summary>
        public void GridCrosslineVisible(bool visible) => CrosslineVisible = visible;

        public void SetTickLabelColor(Color color) => TickLabelColor = color;

        /// <summary>Tick label colour and font; null keeps the current value.</summary>
        public void SetTickLabelStyle(Color? color = null, string fontName = null, float? fontSize = null)
        {
            TickLabelColor = color ?? TickLabelColor;
            if (fontName != null || fontSize != null)
                TickLabelFont = new Font(fontName ?? TickLabelFont.FontFamily.Name, fontSize ?? TickLabelFont.Size);
        }

        /// <summary>Whether waves stop at the data area (LimmitAndRow) or may run over the figure (NoLimit).</summary>
        public void WavePlotStyle(WavePlotLineStyle style) => WaveLineStyle = style;

        /// <summary>Waveform intensity in percent.</summary>
        public void WavePlotStyle(int intensity) => WaveIntensity = Math.Max(0, Math.Min(100, intensity));

        /// <summary>Gives every wave (and those added later) this render type.</summary>
        public void WaveRenderType(WavePlotRenderType type)
        {
            WaveRender = type;
            foreach (var wave in GetPlottables().OfType<WavePlot>())
                wave.WavePlotRenderType = type;
        }

        /// <summary>Forgets the earlier frames kept for persistence.</summary>
        public void ClearWfmPersistCache()
        {
            lock (_Sync)
            {
                _PersistLayer?.Dispose();
                _PersistLayer = null;
            }
        }

        #endregion

        #region plottables

        public IPlottable[] GetPlottables()
        {
            lock (_Sync)
                return _Plottables.ToArray();
        }

        public void Add(IPlottable plottable)
        {
            if (plottable is PlottableBase owned)
                owned.Owner = this;
            lock (_Sync)
                _Plottables.Add(plottable);
        }

        public void Remove(IPlottable plottable)
        {
            if (plottable == null)
                return;
            lock (_Sync)
                _Plottables.Remove(plottable);
        }

        private T AddPlottable<T>(T plottable) where T : IPlottable
        {
            Add(plottable);
            return plottable;
        }

        public WavePlot AddWave(double[,] ys, double sampleRate = 1, bool drawLine = true, Color? color = null,
            bool sharedAxes = true, Color? lineColor = null, string label = null)
        {
            var wave = new WavePlot(ys, sampleRate, lineColor ?? color ?? Color.Yellow, drawLine) { Label = label };
            if (WaveRender is { } type)
                wave.WavePlotRenderType = type;
            return AddPlottable(wave);
        }

        public XYWavePlot AddXYWave(double[,] xs, double[,] ys, double sampleRate = 1, bool drawLine = false, Color? color = null, float markerSize = 2) =>
            AddPlottable(new XYWavePlot(xs, ys, sampleRate, drawLine, color ?? Color.Yellow, markerSize));

        public RadioFrequencyPlot AddRFWave(double[,] normal, double[,] average, double[,] maxHold, double[,] minHold, double sampleRate = 1, bool drawLine = true,
            Color? normalColor = null, Color? averageColor = null, Color? maxHoldColor = null, Color? minHoldColor = null) =>
            AddPlottable(new RadioFrequencyPlot((normal, average, maxHold, minHold), sampleRate, drawLine,
                (normalColor ?? Color.Yellow, averageColor ?? Color.Cyan, maxHoldColor ?? Color.Red, minHoldColor ?? Color.Lime)));

        public DigitalWavePlot AddDigitalWave(double[,] ys, Color? color = null, string label = null, int bitNum = 16) =>
            AddPlottable(new DigitalWavePlot(ys, color ?? Color.Lime, label, bitNum));

        public DecodePlot AddDecode(DecodePlot.BaseDecodeData[] datas) => AddPlottable(new DecodePlot(datas));

        public MarkerTrianglesPlot AddMarkerTriangles(double[,] ys, Color? color = null, string label = null) =>
            AddPlottable(new MarkerTrianglesPlot(ys, color ?? Color.Orange, label));

        public VLIndicationArea AddVLIndicationArea(PlotDimensions dims, bool sharedAxes = true, Color? color = null, string label = null,
            string name = null, string labelYAxis = null) =>
            AddPlottable(new VLIndicationArea(dims, sharedAxes, color ?? Color.Red, label, name, labelYAxis));

        public VLArrowIndicationArea AddVLArrowIndicationArea(PlotDimensions dims, bool sharedAxes = true, Color? color = null, string label = null, string name = null) =>
            AddPlottable(new VLArrowIndicationArea(dims, sharedAxes, color ?? Color.Red, label, name));

        public VRIndicationArea AddVRIndicationArea(PlotDimensions dims, bool sharedAxes = true, Color? color = null, string label = null, string name = null) =>
            AddPlottable(new VRIndicationArea(dims, sharedAxes, color ?? Color.Red, label, name));

        public HTIndicationArea AddHTIndicationArea(PlotDimensions dims, bool sharedAxes = true, Color? color = null, string label = null, string name = null) =>
            AddPlottable(new HTIndicationArea(dims, sharedAxes, color ?? Color.Red, label, name));

        public HBIndicationArea AddHBIndicationArea(PlotDimensions dims, bool sharedAxes = true, Color? color = null, string label = null,
            string name = null, string labelXAxis = null) =>
            AddPlottable(new HBIndicationArea(dims, sharedAxes, color ?? Color.Red, label, name, labelXAxis));

        /// <summary>A/B cursors: horizontal lines (at Y positions) when isHorizontal, else vertical lines.</summary>
        public CursorPlot AddCursorPlot(PlotDimensions dims, bool isHorizontal) => AddPlottable(new CursorPlot(dims, isHorizontal));

        public VisualTriggerPlot AddVisualTriggerPlot(PlotDimensions dims, int count) => AddPlottable(new VisualTriggerPlot(dims, count));

        public ZoomArea AddMathZoomArea(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color) =>
            AddPlottable(new ZoomArea(dims, xDims, yDims, color));

        public DraggableZoomRectangleArea AddDraggableZoomRectangleArea(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color) =>
            AddPlottable(new DraggableZoomRectangleArea(dims, xDims, yDims, color));

        public SpecAreaBarPlot AddSpecAreaBarPlot(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color) =>
            AddPlottable(new SpecAreaBarPlot(dims, xDims, yDims, color));

        public SpectrugramImage AddSpectrugramImage(Bitmap bitmap, double x, double y) => AddPlottable(new SpectrugramImage(bitmap, x, y));

        public WavePlotPolygon AddWavePlotPolygon(Color color) => AddPlottable(new WavePlotPolygon(color));

        public Polygons AddPolygons(List<List<(double x, double y)>> polys, Color color, double lineWidth = 1) =>
            AddPlottable(new Polygons(polys, color, lineWidth));

        public BarPlot AddBar(double[][] values, double[][] positions, Color[] colors = null) => AddPlottable(new BarPlot(values, positions, colors));

        public TextArray AddText(string[] labels, double x, double y, Color color, Font font) => AddPlottable(new TextArray(labels, x, y, color, font));

        #endregion

        #region render

        /// <summary>Renders the figure into a new bitmap of width × height pixels and raises RenderEventHandler.</summary>
        public Bitmap Render(int width, int height, bool lowQuality = false)
        {
            var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
            Render(bmp, lowQuality);
            return bmp;
        }

        /// <summary>Renders the figure into bmp (laid out for its size) and raises RenderEventHandler.</summary>
        public void Render(Bitmap bmp, bool lowQuality = false)
        {
            PlotDimensions dims;
            lock (_Sync)
            {
                Resize(bmp.Width, bmp.Height);
                dims = GetSettings(false).GetPlotDimensions();
                using (var g = Drawing.GraphicsFor(bmp, lowQuality))
                {
                    g.Clear(FigureBackground);
                    using var back = new SolidBrush(DataBackground);
                    g.FillRectangle(back, dims.DataRect);
                    RenderGrid(g, dims);
                    if (WfmPersist != WaveFormPersist.No && _PersistLayer != null && _PersistLayer.Size == bmp.Size)
                        g.DrawImageUnscaled(_PersistLayer, 0, 0);
                }
                var ordered = _Plottables.Select((p, i) => (Plottable: p, Order: i))
                    .OrderBy(x => (x.Plottable as IPlotBase)?.ZIndex ?? 0).ThenBy(x => x.Order).Select(x => x.Plottable).ToList();
                foreach (var plottable in ordered)
                    plottable.Render(dims, bmp, lowQuality);
                UpdatePersistLayer(dims, bmp.Size, ordered, lowQuality);
                using (var g = Drawing.GraphicsFor(bmp, lowQuality))
                    RenderTickLabels(g, dims);
            }
            RenderEventHandler?.Invoke(this, (bmp, dims, lowQuality));
        }

        /// <summary>
        /// The persistence layer keeps the earlier frames of persisting waves, fading them each frame
        /// (quickly for Transparent, slowly for Transparent_Innerness), and takes in the current frame.
        /// </summary>
        private void UpdatePersistLayer(PlotDimensions dims, Size size, List<IPlottable> ordered, bool lowQuality)
        {
            if (WfmPersist == WaveFormPersist.No)
            {
                _PersistLayer?.Dispose();
                _PersistLayer = null;
                return;
            }
            var layer = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            if (_PersistLayer != null && _PersistLayer.Size == size)
            {
                float keep = WfmPersist == WaveFormPersist.Transparent ? 0.8f : 0.93f;
                using var g = Graphics.FromImage(layer);
                using var attributes = new ImageAttributes();
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = keep });
                g.DrawImage(_PersistLayer, new Rectangle(Point.Empty, size), 0, 0, size.Width, size.Height, GraphicsUnit.Pixel, attributes);
            }
            foreach (var wave in ordered.OfType<WavePlot>().Where(w => w.IsPersist))
                wave.Render(dims, layer, lowQuality);
            _PersistLayer?.Dispose();
            _PersistLayer = layer;
        }

        private void RenderGrid(Graphics g, PlotDimensions dims)
        {
            var rect = dims.DataRect;
            var xTicks = XAxis.GetMajorTicks();
            var yTicks = YAxis.GetMajorTicks();
            g.SetClip(rect);
            if (GridVisible)
            {
                using var pen = new Pen(GridColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
                foreach (var (position, _) in xTicks)
                {
                    float x = dims.GetPixelX(position);
                    g.DrawLine(pen, x, rect.Top, x, rect.Bottom);
                }
                foreach (var (position, _) in yTicks)
                {
                    float y = dims.GetPixelY(position);
                    g.DrawLine(pen, rect.Left, y, rect.Right, y);
                }
            }
            float cx = rect.Left + rect.Width / 2, cy = rect.Top + rect.Height / 2;
            using (var tickPen = new Pen(GridColor))
            {
                if (CrosslineVisible)
                {
                    g.DrawLine(tickPen, rect.Left, cy, rect.Right, cy);
                    g.DrawLine(tickPen, cx, rect.Top, cx, rect.Bottom);
                }
                // Minor ticks on the frame, and on the centre cross when it is shown.
                foreach (var minor in XAxis.GetMinorTicks(xTicks))
                {
                    float x = dims.GetPixelX(minor);
                    g.DrawLine(tickPen, x, rect.Bottom - 4, x, rect.Bottom);
                    g.DrawLine(tickPen, x, rect.Top, x, rect.Top + 4);
                    if (CrosslineVisible)
                        g.DrawLine(tickPen, x, cy - 3, x, cy + 3);
                }
                foreach (var minor in YAxis.GetMinorTicks(yTicks))
                {
                    float y = dims.GetPixelY(minor);
                    g.DrawLine(tickPen, rect.Left, y, rect.Left + 4, y);
                    g.DrawLine(tickPen, rect.Right - 4, y, rect.Right, y);
                    if (CrosslineVisible)
                        g.DrawLine(tickPen, cx - 3, y, cx + 3, y);
                }
            }
            g.ResetClip();
            using var frame = new Pen(FrameColor);
            g.DrawRectangle(frame, rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>Tick labels inside the data area, along the edge each axis names.</summary>
        private void RenderTickLabels(Graphics g, PlotDimensions dims)
        {
            var rect = dims.DataRect;
            using var brush = new SolidBrush(TickLabelColor);
            if (XAxis.IsVisible)
            {
                foreach (var (position, label) in XAxis.GetMajorTicks())
                {
                    if (string.IsNullOrEmpty(label))
                        continue;
                    var size = g.MeasureString(label, TickLabelFont);
                    float x = Math.Max(rect.Left, Math.Min(rect.Right - size.Width, dims.GetPixelX(position) - size.Width / 2));
                    float y = XAxis.Edge == Edge.Top ? rect.Top + 1 : rect.Bottom - size.Height - 1;
                    g.DrawString(label, TickLabelFont, brush, x, y);
                }
            }
            if (YAxis.IsVisible)
            {
                // The row the X labels take; Y labels that would fall into it are left out.
                float band = XAxis.IsVisible ? TickLabelFont.GetHeight(g) + 1 : 0;
                float bandTop = XAxis.Edge == Edge.Top ? rect.Top : rect.Bottom - band;
                foreach (var (position, label) in YAxis.GetMajorTicks())
                {
                    if (string.IsNullOrEmpty(label))
                        continue;
                    var size = g.MeasureString(label, TickLabelFont);
                    float y = Math.Max(rect.Top, Math.Min(rect.Bottom - size.Height, dims.GetPixelY(position) - size.Height / 2));
                    if (band > 0 && y < bandTop + band && y + size.Height > bandTop)
                        continue;
                    float x = YAxis.Edge == Edge.Right ? rect.Right - size.Width - 1 : rect.Left + 1;
                    g.DrawString(label, TickLabelFont, brush, x, y);
                }
            }
        }

        #endregion

        /// <summary>The draggable plottable under a figure pixel, topmost first; null when none.</summary>
        internal IDraggable GetDraggableUnderMouse(PlotDimensions dims, float x, float y)
        {
            var candidates = GetPlottables().Select((p, i) => (Plottable: p, Order: i))
                .Where(p => p.Plottable.IsVisible && p.Plottable is IDraggable)
                .OrderByDescending(p => (p.Plottable as IPlotBase)?.ZIndex ?? 0).ThenByDescending(p => p.Order);
            foreach (var candidate in candidates)
            {
                var draggable = (IDraggable)candidate.Plottable;
                if (draggable.IsUnderMouse(dims, x, y))
                    return draggable;
            }
            return null;
        }
    }
}
