// Stand-in for the maker's modified ScottPlot 4 (not served): the waveform plottables of namespace
// ScottPlot.Plottable (WavePlot and the plots built like it: marker triangles, digital bits, XY, RF
// spectrum traces). Sample j of row r sits at x = OffsetX + j / SampleRate, y = YTs[r, j] (axis units).
using System.Drawing.Drawing2D;
using ScottPlot.Plottables;

namespace ScottPlot.Plottable
{
    /// <summary>How a wave's samples are drawn.</summary>
    public enum WavePlotRenderType
    {
        Lines,
        FillNegative,
        DotsColored,
        LineColoredContinuous,
        Dots,
        /// <summary>One vertical bar per pixel column from the column's lowest to its highest sample.</summary>
        Rectangle,
    }

    /// <summary>Whether waves are cut at the data area (LimmitAndRow) or may run over the whole figure (NoLimit).</summary>
    public enum WavePlotLineStyle
    {
        NoLimit,
        LimmitAndRow,
    }

    /// <summary>Waveform persistence: how long earlier frames stay visible behind the current one.</summary>
    public enum WaveFormPersist
    {
        No,
        Transparent,
        Transparent_Innerness,
    }

    /// <summary>Line pattern of one trace (RF traces: by pick mode).</summary>
    public enum LineType
    {
        Normal,
        MaximumHold,
        MinimumHold,
        Average,
        Dotted,
        Dashed,
        DashDot,
        DashDotDot,
        Straight,
        /// <summary>Each value held until the next sample.</summary>
        Step,
    }

    /// <summary>Rows of samples on the shared x mapping; the base of the waveform plottables.</summary>
    public abstract class SampledPlot : PlottableBase
    {
        public double[,] YTs { get; set; } = new double[0, 0];
        public double OffsetX { get; set; }
        public double SampleRate { get; set; } = 1;

        /// <summary>
        /// Pixel points of one row. Rows with many more samples than pixel columns keep, per column,
        /// the first, lowest and highest sample, so the drawn envelope stays the same.
        /// </summary>
        internal static List<PointF> RowPoints(PlotDimensions dims, double[,] ys, int row, double offsetX, double sampleRate, float offsetYPx = 0)
        {
            int count = ys.GetLength(1);
            var points = new List<PointF>(Math.Min(count, 8192));
            if (sampleRate <= 0 || !Drawing.IsFinite(sampleRate))
                return points;
            bool decimate = count > 4 * Math.Max(1, dims.DataWidth);
            int column = int.MinValue;
            double lo = 0, hi = 0, first = 0;
            float columnX = 0;
            for (int j = 0; j < count; j++)
            {
                double y = ys[row, j];
                float px = dims.GetPixelX(offsetX + j / sampleRate);
                if (!decimate)
                {
                    points.Add(new PointF(px, Drawing.IsFinite(y) ? dims.GetPixelY(y) + offsetYPx : float.NaN));
                    continue;
                }
                int c = (int)Math.Floor(px);
                if (c != column)
                {
                    if (column != int.MinValue)
                        AddColumn(points, dims, columnX, first, lo, hi, offsetYPx);
                    column = c;
                    columnX = c;
                    first = lo = hi = y;
                }
                else if (Drawing.IsFinite(y))
                {
                    if (!Drawing.IsFinite(lo) || y < lo) lo = y;
                    if (!Drawing.IsFinite(hi) || y > hi) hi = y;
                }
            }
            if (decimate && column != int.MinValue)
                AddColumn(points, dims, columnX, first, lo, hi, offsetYPx);
            return points;
        }

        private static void AddColumn(List<PointF> points, PlotDimensions dims, float x, double first, double lo, double hi, float offsetYPx)
        {
            if (!Drawing.IsFinite(lo) || !Drawing.IsFinite(hi))
            {
                points.Add(new PointF(x, float.NaN));
                return;
            }
            points.Add(new PointF(x, dims.GetPixelY(Drawing.IsFinite(first) ? first : lo) + offsetYPx));
            points.Add(new PointF(x, dims.GetPixelY(lo) + offsetYPx));
            points.Add(new PointF(x, dims.GetPixelY(hi) + offsetYPx));
        }

        /// <summary>Clip for a wave: the data area, or the whole figure when the plot lets waves run over.</summary>
        internal void ClipWave(Graphics g, PlotDimensions dims)
        {
            if (Owner == null || Owner.WaveLineStyle == WavePlotLineStyle.LimmitAndRow)
                Drawing.ClipToData(g, dims);
        }

        /// <summary>The wave colour with the plot's waveform intensity applied.</summary>
        internal Color WaveColor(Color color) => Owner == null ? color : Drawing.WithAlpha(color, Owner.WaveIntensity / 100.0);
    }

    /// <summary>An analog-style waveform: rows of samples (one per spliced segment).</summary>
    public class WavePlot : SampledPlot
    {
        public WavePlot(double[,] ys, double sampleRate, Color color, bool drawLine)
        {
            YTs = ys ?? new double[0, 0];
            SampleRate = sampleRate;
            Color = color;
            DrawLine = drawLine;
        }

        /// <summary>False draws the samples as dots whatever the render type.</summary>
        public bool DrawLine { get; set; }
        public float LineWidth { get; set; } = 1;
        /// <summary>The channel's zero line in axis units (the fill baseline).</summary>
        public double YPosition { get; set; }
        /// <summary>Rows of the buffer that are spliced segments; all rows are drawn.</summary>
        public int SplicingNumber { get; set; } = 1;
        public WavePlotRenderType WavePlotRenderType { get; set; } = WavePlotRenderType.Lines;
        /// <summary>Drawn into the plot's persistence layer as well while persistence is on.</summary>
        public bool IsPersist { get; set; }
        /// <summary>Intensity-graded image (rows top to bottom over the Y range, columns over the X range), or null.</summary>
        public byte[,] UPOData { get; set; }
        /// <summary>Value of <see cref="UPOData"/> drawn at full colour.</summary>
        public int UPOMax { get; set; } = 255;
        /// <summary>Share of the data area's width the intensity image covers.</summary>
        public double DpxCorrection { get; set; } = 1;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            ClipWave(g, dims);
            var color = WaveColor(Color);
            if (UPOData != null)
                RenderIntensity(g, dims, color);
            var ys = YTs;
            if (ys == null)
                return;
            using var pen = new Pen(color, LineWidth);
            using var brush = new SolidBrush(color);
            var type = DrawLine ? WavePlotRenderType : WavePlotRenderType.Dots;
            for (int row = 0; row < ys.GetLength(0); row++)
            {
                var points = RowPoints(dims, ys, row, OffsetX, SampleRate);
                switch (type)
                {
                    case WavePlotRenderType.Dots:
                    case WavePlotRenderType.DotsColored:
                        foreach (var p in points)
                            if (!float.IsNaN(p.Y))
                                g.FillRectangle(brush, Drawing.Safe(p.X), Drawing.Safe(p.Y), 1.5f, 1.5f);
                        break;
                    case WavePlotRenderType.Rectangle:
                        RenderColumns(g, pen, points);
                        break;
                    case WavePlotRenderType.FillNegative:
                        RenderFill(g, dims, color, points);
                        Drawing.DrawPolyline(g, pen, points);
                        break;
                    default:
                        Drawing.DrawPolyline(g, pen, points);
                        break;
                }
            }
        }

        /// <summary>Per pixel column a bar from its lowest to its highest point, joined to the next column.</summary>
        private static void RenderColumns(Graphics g, Pen pen, List<PointF> points)
        {
            var bars = new SortedDictionary<int, (float Lo, float Hi)>();
            foreach (var p in points)
            {
                if (float.IsNaN(p.Y) || float.IsInfinity(p.Y))
                    continue;
                int c = (int)Math.Floor(p.X);
                bars[c] = bars.TryGetValue(c, out var b) ? (Math.Min(b.Lo, p.Y), Math.Max(b.Hi, p.Y)) : (p.Y, p.Y);
            }
            (int X, float Lo, float Hi)? previous = null;
            foreach (var bar in bars)
            {
                float lo = Drawing.Safe(bar.Value.Lo), hi = Drawing.Safe(bar.Value.Hi);
                if (previous is { } prev && bar.Key - prev.X <= 2)
                {
                    // Joining the neighbour keeps a steep edge continuous.
                    lo = Math.Min(lo, prev.Hi);
                    hi = Math.Max(hi, prev.Lo);
                }
                g.DrawLine(pen, bar.Key, lo, bar.Key, Math.Max(hi, lo + 1));
                previous = (bar.Key, Drawing.Safe(bar.Value.Lo), Drawing.Safe(bar.Value.Hi));
            }
        }

        private void RenderFill(Graphics g, PlotDimensions dims, Color color, List<PointF> points)
        {
            float baseline = Drawing.Safe(dims.GetPixelY(YPosition));
            var finite = points.Where(p => !float.IsNaN(p.Y) && !float.IsInfinity(p.Y)).Select(p => new PointF(Drawing.Safe(p.X), Drawing.Safe(p.Y))).ToList();
            if (finite.Count < 2)
                return;
            finite.Insert(0, new PointF(finite[0].X, baseline));
            finite.Add(new PointF(finite[finite.Count - 1].X, baseline));
            using var fill = new SolidBrush(Drawing.WithAlpha(color, 0.35));
            g.FillPolygon(fill, finite.ToArray());
        }

        private void RenderIntensity(Graphics g, PlotDimensions dims, Color color)
        {
            int rows = UPOData.GetLength(0), columns = UPOData.GetLength(1);
            if (rows == 0 || columns == 0 || UPOMax <= 0)
                return;
            using var image = new Bitmap(columns, rows, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    int alpha = Math.Min(255, UPOData[r, c] * 255 / UPOMax);
                    if (alpha > 0)
                        image.SetPixel(c, r, Color.FromArgb(alpha, color));
                }
            var oldMode = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.DrawImage(image, dims.DataOffsetX, dims.DataOffsetY, (float)(dims.DataWidth * DpxCorrection), dims.DataHeight);
            g.InterpolationMode = oldMode;
        }
    }

    /// <summary>Small triangles on the top edge at the x positions held in row 0 (search results).</summary>
    public class MarkerTrianglesPlot : SampledPlot
    {
        public MarkerTrianglesPlot(double[,] ys, Color color, string label)
        {
            YTs = ys ?? new double[0, 0];
            Color = color;
            Label = label;
        }

        public float TriangleSize { get; set; } = 9;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var ys = YTs;
            if (!IsVisible || ys == null || ys.GetLength(0) == 0 || SampleRate <= 0)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            for (int i = 0; i < ys.GetLength(1); i++)
            {
                double sample = ys[0, i];
                if (!Drawing.IsFinite(sample))
                    continue;
                float x = dims.GetPixelX(OffsetX + sample / SampleRate);
                if (x < dims.DataOffsetX || x > dims.DataOffsetX + dims.DataWidth)
                    continue;
                Drawing.FillArrow(g, Color, x, dims.DataOffsetY + TriangleSize, 0, 1, TriangleSize);
            }
        }
    }

    /// <summary>Logic bits: one row per bit, each drawn in its own colour and pixel offset when active.</summary>
    public class DigitalWavePlot : SampledPlot
    {
        private readonly bool[] _Active;
        private readonly Color?[] _Colors;
        private readonly float[] _OffsetY;

        public DigitalWavePlot(double[,] ys, Color color, string label, int bitNum)
        {
            YTs = ys ?? new double[0, 0];
            Color = color;
            Label = label;
            BitNum = Math.Max(0, bitNum);
            _Active = Enumerable.Repeat(true, BitNum).ToArray();
            _Colors = new Color?[BitNum];
            _OffsetY = new float[BitNum];
        }

        public int BitNum { get; }
        /// <summary>The bit drawn with a thicker line.</summary>
        public int FocusBitId { get; set; } = -1;

        public void SetBitActive(int bit, bool active) { if (bit >= 0 && bit < BitNum) _Active[bit] = active; }

        public void SetBitColor(int bit, Color color) { if (bit >= 0 && bit < BitNum) _Colors[bit] = color; }

        /// <summary>Extra vertical shift of a bit's trace, in pixels (while its marker is dragged).</summary>
        public void SetBitOffsetY(int bit, float offsetPx) { if (bit >= 0 && bit < BitNum) _OffsetY[bit] = offsetPx; }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var ys = YTs;
            if (!IsVisible || ys == null)
                return;
            using var g = Drawing.GraphicsFor(bmp, true);
            ClipWave(g, dims);
            for (int bit = 0; bit < Math.Min(BitNum, ys.GetLength(0)); bit++)
            {
                if (!_Active[bit])
                    continue;
                // Logic levels change in steps: each level is held until the next sample.
                var steps = Drawing.ToSteps(RowPoints(dims, ys, bit, OffsetX, SampleRate, _OffsetY[bit]));
                using var pen = new Pen(WaveColor(_Colors[bit] ?? Color), bit == FocusBitId ? 2 : 1);
                Drawing.DrawPolyline(g, pen, steps);
            }
        }
    }

    /// <summary>Sample pairs (XTs[r, j], YTs[r, j]) in axis units: XY / Lissajous and V–I plots.</summary>
    public class XYWavePlot : SampledPlot
    {
        public XYWavePlot(double[,] xs, double[,] ys, double sampleRate, bool drawLine, Color color, float markerSize)
        {
            XTs = xs;
            YTs = ys;
            SampleRate = sampleRate;
            DrawLine = drawLine;
            Color = color;
            MarkerSize = markerSize;
        }

        public double[,] XTs { get; set; }
        public bool DrawLine { get; set; }
        public float MarkerSize { get; set; }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var xs = XTs;
            var ys = YTs;
            if (!IsVisible || xs == null || ys == null)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            ClipWave(g, dims);
            var color = WaveColor(Color);
            using var pen = new Pen(color, 1);
            using var brush = new SolidBrush(color);
            int rows = Math.Min(xs.GetLength(0), ys.GetLength(0));
            int columns = Math.Min(xs.GetLength(1), ys.GetLength(1));
            for (int r = 0; r < rows; r++)
            {
                var points = new List<PointF>(columns);
                for (int j = 0; j < columns; j++)
                {
                    double x = xs[r, j], y = ys[r, j];
                    points.Add(Drawing.IsFinite(x) && Drawing.IsFinite(y) ? new PointF(dims.GetPixelX(x), dims.GetPixelY(y)) : new PointF(float.NaN, float.NaN));
                }
                if (DrawLine)
                    Drawing.DrawPolyline(g, pen, points);
                float size = Math.Max(1, MarkerSize);
                foreach (var p in points)
                    if (!float.IsNaN(p.X))
                        g.FillRectangle(brush, Drawing.Safe(p.X) - size / 2, Drawing.Safe(p.Y) - size / 2, size, size);
            }
        }
    }

    /// <summary>A spectrum with four traces (normal, average, max hold, min hold) on one x mapping.</summary>
    public class RadioFrequencyPlot : SampledPlot
    {
        public RadioFrequencyPlot((double[,], double[,], double[,], double[,]) ys, double sampleRate, bool drawLine, (Color, Color, Color, Color) colors)
        {
            YTsAll = ys;
            SampleRate = sampleRate;
            DrawLine = drawLine;
            ColorAll = colors;
            Color = colors.Item1;
        }

        public (double[,] Normal, double[,] Average, double[,] MaxHold, double[,] MinHold) YTsAll { get; set; }
        public (Color Normal, Color Average, Color MaxHold, Color MinHold) ColorAll { get; set; }
        public (bool Normal, bool Average, bool MaxHold, bool MinHold) IsVisibleAll { get; set; } = (true, false, false, false);
        public (LineType Normal, LineType Average, LineType MaxHold, LineType MinHold) LineTypeAll { get; set; }
        public bool DrawLine { get; set; }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            ClipWave(g, dims);
            var ys = YTsAll;
            var colors = ColorAll;
            var visible = IsVisibleAll;
            var types = LineTypeAll;
            RenderTrace(g, dims, ys.Normal, colors.Normal, visible.Normal, types.Normal);
            RenderTrace(g, dims, ys.Average, colors.Average, visible.Average, types.Average);
            RenderTrace(g, dims, ys.MaxHold, colors.MaxHold, visible.MaxHold, types.MaxHold);
            RenderTrace(g, dims, ys.MinHold, colors.MinHold, visible.MinHold, types.MinHold);
        }

        private void RenderTrace(Graphics g, PlotDimensions dims, double[,] ys, Color color, bool visible, LineType type)
        {
            if (!visible || ys == null)
                return;
            using var pen = Drawing.PenFor(WaveColor(color), 1, type);
            using var brush = new SolidBrush(WaveColor(color));
            for (int row = 0; row < ys.GetLength(0); row++)
            {
                var points = RowPoints(dims, ys, row, OffsetX, SampleRate);
                if (type == LineType.Step)
                    points = Drawing.ToSteps(points);
                if (DrawLine)
                    Drawing.DrawPolyline(g, pen, points);
                else
                    foreach (var p in points)
                        if (!float.IsNaN(p.Y))
                            g.FillRectangle(brush, Drawing.Safe(p.X), Drawing.Safe(p.Y), 1.5f, 1.5f);
            }
        }
    }

    /// <summary>Plain x/y series (one line through the points).</summary>
    public class ScatterPlot : PlottableBase
    {
        public ScatterPlot(double[] xs, double[] ys)
        {
            Xs = xs;
            Ys = ys;
        }

        public double[] Xs { get; set; }
        public double[] Ys { get; set; }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible || Xs == null || Ys == null)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            using var pen = new Pen(Color, 1);
            var points = Enumerable.Range(0, Math.Min(Xs.Length, Ys.Length))
                .Select(i => Drawing.IsFinite(Xs[i]) && Drawing.IsFinite(Ys[i]) ? new PointF(dims.GetPixelX(Xs[i]), dims.GetPixelY(Ys[i])) : new PointF(float.NaN, float.NaN))
                .ToList();
            Drawing.DrawPolyline(g, pen, points);
        }
    }
}
