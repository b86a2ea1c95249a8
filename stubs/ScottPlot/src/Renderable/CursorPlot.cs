// Stand-in for the maker's modified ScottPlot 4 (not served): the A/B measurement cursors and the bar
// chart of the CPU plot family, and the line styles they take. They live in ScottPlot.Renderable, a
// namespace GarviMex.U2's GPU plot files do not import, so that the GPU plot library's own CursorPlot,
// BarPlot and LineStyle keep their plain names there.
using ScottPlot.Plottable;
using ScottPlot.Plottables;

namespace ScottPlot.Renderable
{
    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
    }

    /// <summary>
    /// Two cursor lines A and B (vertical lines at X positions, or horizontal lines at Y positions),
    /// their handles, labels, the sample markers where they cross the wave and a readout of the
    /// differences. A line is picked and dragged with the mouse.
    /// </summary>
    public class CursorPlot : PlottableBase, IDraggable
    {
        public enum LineFocus
        {
            CursorA,
            CursorB,
            All,
        }

        private const float GrabDistance = 8;

        private (Color Line, Color? Text, Color? TextBorder) _Colors = (Color.Yellow, Color.White, Color.Black);

        public CursorPlot(PlotDimensions dims, bool isHorizontal)
        {
            IsHorizontal = isHorizontal;
            double a = isHorizontal ? dims.YMin + dims.YSpan / 3 : dims.XMin + dims.XSpan / 3;
            double b = isHorizontal ? dims.YMin + dims.YSpan * 2 / 3 : dims.XMin + dims.XSpan * 2 / 3;
            LinePositions = (a, b, new double[0], new double[0]);
        }

        /// <summary>True: the lines are horizontal (at Y positions); false: vertical (at X positions).</summary>
        public bool IsHorizontal { get; }

        /// <summary>The line a drag moves.</summary>
        public LineFocus lineFocus = LineFocus.All;

        /// <summary>Whole plottable, both lines, line A, line B, the lock icon between the handles.</summary>
        public (bool Plot, bool Lines, bool CursorA, bool CursorB, bool Lock) Visiable { get; set; } = (true, true, true, true, false);

        /// <summary>Line colour, label text colour and label border; a null text colour or border keeps the current one.</summary>
        public (Color Line, Color? Text, Color? TextBorder) Colors
        {
            get => _Colors;
            set => _Colors = (value.Line, value.Text ?? _Colors.Text, value.TextBorder ?? _Colors.TextBorder);
        }

        /// <summary>Handle images of lines A and B.</summary>
        public (Bitmap A, Bitmap B) IndicationAreaBmps { get; set; }
        public Bitmap IndicationAreaLockBmp { get; set; }
        public (LineStyle A, LineStyle B) LineStyles { get; set; } = (LineStyle.Dash, LineStyle.Dash);
        public Color TextBackgroundColor { get; set; } = Color.FromArgb(40, 40, 40);
        /// <summary>Label of line A, label of line B, and the readout values (one per <see cref="DataName"/>).</summary>
        public (string A, string B, string[] Values) TextLables { get; set; } = (string.Empty, string.Empty, new string[0]);
        public string[] DataName { get; set; } = new string[0];
        /// <summary>Positions of lines A and B (axis units) and the wave values where each crosses the wave.</summary>
        public (double A, double B, double[] AMarks, double[] BMarks) LinePositions { get; set; }

        public event EventHandler Dragged;
        public event Action<LineFocus> OnCursorIDChanged;

        public double GetPosition(LineFocus focus) => focus == LineFocus.CursorB ? LinePositions.B : LinePositions.A;

        private float Pixel(PlotDimensions dims, double value) => IsHorizontal ? dims.GetPixelY(value) : dims.GetPixelX(value);

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var visible = Visiable;
            if (!IsVisible || !visible.Plot)
                return;
            var positions = LinePositions;
            var labels = TextLables;
            var colors = Colors;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            if (visible.CursorA)
                RenderLine(g, dims, positions.A, positions.AMarks, LineStyles.A, IndicationAreaBmps.A, labels.A, visible.Lines, lineFocus == LineFocus.CursorA);
            if (visible.CursorB)
                RenderLine(g, dims, positions.B, positions.BMarks, LineStyles.B, IndicationAreaBmps.B, labels.B, visible.Lines, lineFocus == LineFocus.CursorB);
            if (visible.Lock && IndicationAreaLockBmp != null)
            {
                float mid = (Pixel(dims, positions.A) + Pixel(dims, positions.B)) / 2;
                var lockImage = IndicationAreaLockBmp;
                if (IsHorizontal)
                    g.DrawImage(lockImage, dims.DataOffsetX + dims.DataWidth + 2, mid - lockImage.Height / 2f);
                else
                    g.DrawImage(lockImage, mid - lockImage.Width / 2f, dims.DataOffsetY - lockImage.Height - 2);
            }
            RenderReadout(g, dims, labels.Values, colors);
        }

        private void RenderLine(Graphics g, PlotDimensions dims, double position, double[] marks, LineStyle style, Bitmap handle,
            string label, bool drawLine, bool focused)
        {
            float p = Drawing.Safe(Pixel(dims, position));
            var colors = Colors;
            if (drawLine)
            {
                using var pen = Drawing.PenFor(colors.Line, focused ? 2 : 1, style);
                var data = dims.DataRect;
                g.SetClip(data);
                if (IsHorizontal)
                    g.DrawLine(pen, data.Left, p, data.Right, p);
                else
                    g.DrawLine(pen, p, data.Top, p, data.Bottom);
                // Where the cursor crosses the wave: small rings at the wave values.
                if (!IsHorizontal && marks != null)
                {
                    foreach (var mark in marks.Where(Drawing.IsFinite))
                    {
                        float y = Drawing.Safe(dims.GetPixelY(mark));
                        g.DrawEllipse(pen, p - 3, y - 3, 6, 6);
                    }
                }
                g.ResetClip();
            }
            if (handle != null)
            {
                if (IsHorizontal)
                    g.DrawImage(handle, dims.DataOffsetX + dims.DataWidth - handle.Width, p - handle.Height / 2f);
                else
                    g.DrawImage(handle, p - handle.Width / 2f, dims.DataOffsetY);
            }
            if (!string.IsNullOrEmpty(label))
            {
                var size = g.MeasureString(label, Drawing.DefaultFont);
                float x = IsHorizontal ? dims.DataOffsetX + 4 : p + 4;
                float y = IsHorizontal ? p - size.Height - 2 : dims.DataOffsetY + (handle?.Height ?? 0) + 2;
                Drawing.DrawLabel(g, label, Drawing.DefaultFont, colors.Text ?? colors.Line, TextBackgroundColor, x, y);
            }
        }

        /// <summary>The differences, "name: value" per line, in the data area's upper right corner.</summary>
        private void RenderReadout(Graphics g, PlotDimensions dims, string[] values, (Color Line, Color? Text, Color? TextBorder) colors)
        {
            if (values == null || values.Length == 0)
                return;
            var names = DataName ?? new string[0];
            var lines = values.Select((v, i) => (i < names.Length ? names[i] : string.Empty) + v).ToArray();
            string text = string.Join(Environment.NewLine, lines);
            var size = g.MeasureString(text, Drawing.DefaultFont);
            float x = dims.DataOffsetX + dims.DataWidth - size.Width - 6;
            float y = dims.DataOffsetY + 4;
            Drawing.DrawLabel(g, text, Drawing.DefaultFont, colors.Text ?? colors.Line, TextBackgroundColor, x, y);
            if (colors.TextBorder is { } border)
            {
                using var pen = new Pen(border);
                g.DrawRectangle(pen, x, y, size.Width, size.Height);
            }
        }

        public bool IsUnderMouse(PlotDimensions dims, float x, float y)
        {
            if (!IsVisible || !Visiable.Plot)
                return false;
            if (!dims.DataRect.Contains(x, y))
                return false;
            return Nearest(dims, x, y) != LineFocus.All;
        }

        /// <summary>The visible line within grabbing distance of the point, nearest first; All when none is.</summary>
        private LineFocus Nearest(PlotDimensions dims, float x, float y)
        {
            float along = IsHorizontal ? y : x;
            float da = Visiable.CursorA ? Math.Abs(Pixel(dims, LinePositions.A) - along) : float.MaxValue;
            float db = Visiable.CursorB ? Math.Abs(Pixel(dims, LinePositions.B) - along) : float.MaxValue;
            if (Math.Min(da, db) > GrabDistance)
                return LineFocus.All;
            return da <= db ? LineFocus.CursorA : LineFocus.CursorB;
        }

        public void PressAt(PlotDimensions dims, float x, float y)
        {
            var focus = Nearest(dims, x, y);
            if (focus != lineFocus)
            {
                lineFocus = focus;
                OnCursorIDChanged?.Invoke(focus);
            }
        }

        public void DragTo(PlotDimensions dims, float x, float y)
        {
            var data = dims.DataRect;
            double value = IsHorizontal
                ? dims.GetCoordinateY(Math.Max(data.Top, Math.Min(data.Bottom, y)))
                : dims.GetCoordinateX(Math.Max(data.Left, Math.Min(data.Right, x)));
            var p = LinePositions;
            if (lineFocus == LineFocus.CursorA)
                LinePositions = (value, p.B, p.AMarks, p.BMarks);
            else if (lineFocus == LineFocus.CursorB)
                LinePositions = (p.A, value, p.AMarks, p.BMarks);
            else
                return;
            Dragged?.Invoke(this, EventArgs.Empty);
        }

        public void Release(PlotDimensions dims, float x, float y)
        {
        }
    }

    /// <summary>Bars: series s has bars at Positions[s][i] with heights Values[s][i]; bar i takes DrawColors[i].</summary>
    public class BarPlot : PlottableBase
    {
        public BarPlot(double[][] values, double[][] positions, Color[] colors)
        {
            Values = values;
            Positions = positions;
            DrawColors = colors;
            Color = Color.SteelBlue;
        }

        public double[][] Values { get; set; }
        public double[][] Positions { get; set; }
        public Color[] DrawColors { get; set; }
        /// <summary>Share of the distance between neighbouring positions a bar (group) takes.</summary>
        public double BarWidthFraction { get; set; } = 0.8;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var values = Values;
            var positions = Positions;
            if (!IsVisible || values == null || positions == null)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            int series = values.Length;
            float zero = dims.GetPixelY(Math.Max(dims.YMin, Math.Min(dims.YMax, 0)));
            for (int s = 0; s < series; s++)
            {
                if (values[s] == null || s >= positions.Length || positions[s] == null)
                    continue;
                int count = Math.Min(values[s].Length, positions[s].Length);
                for (int i = 0; i < count; i++)
                {
                    double v = values[s][i], x = positions[s][i];
                    if (!Drawing.IsFinite(v) || !Drawing.IsFinite(x))
                        continue;
                    double width = BarWidthFraction / series;
                    double left = x - BarWidthFraction / 2 + s * width;
                    float x1 = dims.GetPixelX(left), x2 = dims.GetPixelX(left + width);
                    float y = Drawing.Safe(dims.GetPixelY(v));
                    var color = DrawColors != null && i < DrawColors.Length ? DrawColors[i] : Color;
                    using var brush = new SolidBrush(color);
                    g.FillRectangle(brush, Math.Min(x1, x2), Math.Min(y, zero), Math.Max(1, Math.Abs(x2 - x1)), Math.Abs(zero - y));
                }
            }
        }
    }
}
