// Stand-in for the GPU plot library's axes (Veldrid.Common.Plot axes, Veldrid.Common.Plot.AxisRule,
// Veldrid.Common.Plot.ScottPlotConvenities): the grid, the tick marks and the labels of each division,
// drawn with GDI+.
using System.Drawing.Drawing2D;
using System.Globalization;
using Veldrid.Common.Plot.AxisRule;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    public enum LineAxisType
    {
        Linear,
        /// <summary>Plain numbers, without SI prefixes.</summary>
        Number,
        /// <summary>Decades: each division is a power of ten, minor ticks at 2..9.</summary>
        Log,
        Log10,
    }

    /// <summary>The background of the plot area: grid lines and the frame with its tick points.</summary>
    public sealed class GridInfo
    {
        /// <summary>Grid lines at every division.</summary>
        public bool CrossVisibily { get; set; } = true;

        /// <summary>The frame and the centre lines with their tick marks.</summary>
        public bool PointVisibily { get; set; } = true;

        public float CrossBrighness { get; set; } = 100;

        public float PointBrightness { get; set; } = 100;
    }

    /// <summary>
    /// One axis: a division is Step virtual units and is labelled LableStep units (division k from
    /// PointOffset reads (k + OffsetValue) × LableStep), or LabelFormatter(k) when set.
    /// </summary>
    public sealed class LineAxisConfig
    {
        internal LineAxisConfig(bool isX)
        {
            IsX = isX;
            Position = isX ? Position.Bottom : Position.Left;
        }

        internal bool IsX { get; }

        public double LableStep { get; set; } = 1;
        public string Unit { get; set; } = "";
        public int Decimal { get; set; } = 2;
        public Color Color { get; set; } = Color.White;
        /// <summary>The virtual place of division 0 (the value 0 of the axis).</summary>
        public float PointOffset { get; set; }
        public bool Visibily { get; set; } = true;
        /// <summary>Virtual units per division.</summary>
        public float Step { get; set; } = 1000;
        /// <summary>Divisions added to every label's value.</summary>
        public float OffsetValue { get; set; }
        public bool LableVisibily { get; set; } = true;
        public bool ShowGrid { get; set; } = true;
        public Position Position { get; set; }
        public bool HistparmLableVisibily { get; set; }
        public bool IsHistparmX { get; set; }
        /// <summary>Length of the minor tick marks (virtual units, 0 for none).</summary>
        public int MinjorTick { get; set; } = 20;
        /// <summary>Length of the major tick marks (virtual units, 0 for none).</summary>
        public int MajorTick { get; set; } = 40;
        public int MinjorTickCount { get; set; } = 5;
        public float Brightness { get; set; } = 100;
        public LineAxisType Type { get; set; } = LineAxisType.Linear;
        public Func<float, string> LabelFormatter { get; set; }

        /// <summary>The division indices whose place lies inside [min, max].</summary>
        internal IEnumerable<int> Divisions(float min, float max)
        {
            if (!(Step > 0)) yield break;
            int first = (int)Math.Ceiling((min - PointOffset) / Step - 1e-6);
            int last = (int)Math.Floor((max - PointOffset) / Step + 1e-6);
            for (int k = first; k <= last && k - first < 1000; k++) yield return k;
        }

        internal string Label(int k) => LabelFormatter != null
            ? LabelFormatter(k)
            : AxisLabelRule.Format(Type, (k + OffsetValue) * LableStep, k, Decimal, Unit);
    }

    /// <summary>An axis system drawn behind the series; its labels are drawn over them.</summary>
    public abstract class BaseAxis : Renderable
    {
        protected BaseAxis(IVeldridContent content) : base(content) { }

        public GridInfo BackInfo { get; } = new GridInfo();
        public LineAxisConfig XAxis { get; } = new LineAxisConfig(true);
        public LineAxisConfig YAxis { get; } = new LineAxisConfig(false);
        /// <summary>Pixels between the control's edges and the plot area.</summary>
        public Padding Margin { get; set; }

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var area = context.Area;
            var range = context.Range;
            if (BackInfo.CrossVisibily)
            {
                using var pen = LineDrawer.Pen(RenderContext.Dim(Color.FromArgb(110, 110, 110), BackInfo.CrossBrighness * Brightness / 100), 1f, DashStyle.Dot);
                if (XAxis.ShowGrid) foreach (var x in GridPlaces(XAxis, range.MinX, range.MaxX)) g.DrawLine(pen, context.X(x), area.Top, context.X(x), area.Bottom);
                if (YAxis.ShowGrid) foreach (var y in GridPlaces(YAxis, range.MinY, range.MaxY)) g.DrawLine(pen, area.Left, context.Y(y), area.Right, context.Y(y));
            }
            if (BackInfo.PointVisibily)
            {
                var color = RenderContext.Dim(Color.FromArgb(150, 150, 150), BackInfo.PointBrightness * Brightness / 100);
                using var pen = LineDrawer.Pen(color, 1f);
                g.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
                float cx = context.X((range.MinX + range.MaxX) / 2), cy = context.Y((range.MinY + range.MaxY) / 2);
                DrawTicks(context, pen, XAxis, range.MinX, range.MaxX, cy);
                DrawTicks(context, pen, YAxis, range.MinY, range.MaxY, cx);
            }
        }

        private static IEnumerable<float> GridPlaces(LineAxisConfig axis, float min, float max) =>
            axis.Divisions(min, max).Select(k => axis.PointOffset + k * axis.Step);

        /// <summary>Tick marks along a centre line: major at each division, minor between.</summary>
        private static void DrawTicks(RenderContext context, Pen pen, LineAxisConfig axis, float min, float max, float across)
        {
            var g = context.Graphics;
            int minor = Math.Max(1, axis.MinjorTickCount);
            float perPixel = axis.IsX ? context.UnitsPerPixelY : context.UnitsPerPixelX;
            foreach (var k in axis.Divisions(min - axis.Step, max + axis.Step))
            {
                for (int i = 0; i < minor; i++)
                {
                    float place = axis.PointOffset + k * axis.Step + (axis.Type is LineAxisType.Log or LineAxisType.Log10
                        ? (float)Math.Log10(1 + i * 9.0 / minor) * axis.Step
                        : i * axis.Step / minor);
                    if (place < min || place > max) continue;
                    float half = (i == 0 ? axis.MajorTick : axis.MinjorTick) / perPixel / 2;
                    if (half <= 0) continue;
                    if (axis.IsX) g.DrawLine(pen, context.X(place), across - half, context.X(place), across + half);
                    else g.DrawLine(pen, across - half, context.Y(place), across + half, context.Y(place));
                }
            }
        }

        internal void RenderLabels(RenderContext context)
        {
            DrawLabels(context, XAxis);
            DrawLabels(context, YAxis);
            foreach (var extra in ExtraAxes) DrawLabels(context, extra);
        }

        internal virtual IEnumerable<LineAxisConfig> ExtraAxes => Enumerable.Empty<LineAxisConfig>();

        private void DrawLabels(RenderContext context, LineAxisConfig axis)
        {
            if (!axis.Visibily || !axis.LableVisibily) return;
            var g = context.Graphics;
            var area = context.Area;
            var range = context.Range;
            var font = RenderContext.Font(null, 11);
            var color = RenderContext.Dim(axis.Color, axis.Brightness * Brightness / 100);
            float min = axis.IsX ? range.MinX : range.MinY, max = axis.IsX ? range.MaxX : range.MaxY;
            foreach (var k in axis.Divisions(min, max))
            {
                float place = axis.PointOffset + k * axis.Step;
                var text = axis.Label(k);
                if (axis.IsX)
                {
                    bool top = axis.Position is Position.Top;
                    TextDrawer.Draw(g, text, font, color, new PointF(context.X(place), top ? area.Top + 2 : area.Bottom - 2),
                        HorizontalAlignment.Center, top ? VerticalAlignment.Top : VerticalAlignment.Bottom);
                }
                else
                {
                    bool right = axis.Position is Position.Right;
                    TextDrawer.Draw(g, text, font, color, new PointF(right ? area.Right - 2 : area.Left + 2, context.Y(place)),
                        right ? HorizontalAlignment.Right : HorizontalAlignment.Left, VerticalAlignment.Bottom);
                }
            }
        }
    }

    /// <summary>The usual axis system: one X and one Y axis.</summary>
    public class LineAxis : BaseAxis
    {
        public LineAxis(IVeldridContent content) : base(content) { }
    }

    /// <summary>An axis system with a second Y axis (labels on the other side).</summary>
    public class LineDoubleYAxis : BaseAxis
    {
        public LineDoubleYAxis(IVeldridContent content) : base(content)
        {
            YAxis2.Position = Position.Right;
        }

        public LineAxisConfig YAxis2 { get; } = new LineAxisConfig(false);

        internal override IEnumerable<LineAxisConfig> ExtraAxes => new[] { YAxis2 };
    }
}

namespace Veldrid.Common.Plot.AxisRule
{
    using Veldrid.Common.Plot.ScottPlotConvenities;

    /// <summary>How a division's label reads for each kind of axis.</summary>
    internal static class AxisLabelRule
    {
        internal static string Format(LineAxisType type, double value, int division, int decimals, string unit)
        {
            switch (type)
            {
                case LineAxisType.Number:
                    return value.ToString("F" + Math.Max(0, decimals), CultureInfo.InvariantCulture) + unit;
                case LineAxisType.Log:
                case LineAxisType.Log10:
                    return SIFormat.Format(Math.Pow(10, division), decimals, unit);
                default:
                    return SIFormat.Format(value, decimals, unit);
            }
        }
    }
}

namespace Veldrid.Common.Plot.ScottPlotConvenities
{
    /// <summary>Numbers with SI prefixes (1.50mV, 20.00µs), as tick labels read.</summary>
    internal static class SIFormat
    {
        private static readonly string[] Prefixes = { "p", "n", "µ", "m", "", "k", "M", "G", "T" };

        internal static string Format(double value, int decimals, string unit)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) return "--" + unit;
            int exponent = 0;
            if (Math.Abs(value) > 1e-15)
            {
                exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
                exponent = Math.Max(-4, Math.Min(4, exponent));
            }
            var scaled = value / Math.Pow(1000, exponent);
            return scaled.ToString("F" + Math.Max(0, decimals), CultureInfo.InvariantCulture) + Prefixes[exponent + 4] + unit;
        }
    }
}
