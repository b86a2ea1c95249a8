// Stand-in for the maker's modified ScottPlot 4 (not served): GDI+ drawing helpers the plottables share
// (namespace ScottPlot.Plottables, which one GarviMex.U2 file imports).
using System.Drawing.Drawing2D;
using ScottPlot.Plottable;
using ScottPlot.Renderable;

namespace ScottPlot.Plottables
{
    internal static class Drawing
    {
        /// <summary>GDI+ overflows on huge coordinates; points far off the figure are pulled in.</summary>
        private const float Far = 1e5f;

        internal static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8f);

        internal static Graphics GraphicsFor(Bitmap bmp, bool lowQuality)
        {
            var g = Graphics.FromImage(bmp);
            g.SmoothingMode = lowQuality ? SmoothingMode.None : SmoothingMode.AntiAlias;
            g.TextRenderingHint = lowQuality ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit : System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            return g;
        }

        internal static void ClipToData(Graphics g, PlotDimensions dims) => g.SetClip(dims.DataRect);

        internal static float Safe(float v) => float.IsNaN(v) ? 0 : Math.Max(-Far, Math.Min(Far, v));

        internal static bool IsFinite(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        internal static Pen PenFor(Color color, float width, LineStyle style)
        {
            var pen = new Pen(color, width);
            switch (style)
            {
                case LineStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
                case LineStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
            }
            return pen;
        }

        internal static Pen PenFor(Color color, float width, LineType type)
        {
            var pen = new Pen(color, width);
            switch (type)
            {
                case LineType.Dotted: pen.DashStyle = DashStyle.Dot; break;
                case LineType.Dashed: pen.DashStyle = DashStyle.Dash; break;
                case LineType.DashDot: pen.DashStyle = DashStyle.DashDot; break;
                case LineType.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
            }
            return pen;
        }

        /// <summary>A polyline through the finite points; a gap (NaN/∞) starts a new piece.</summary>
        internal static void DrawPolyline(Graphics g, Pen pen, IList<PointF> points)
        {
            var piece = new List<PointF>();
            foreach (var p in points)
            {
                if (float.IsNaN(p.X) || float.IsNaN(p.Y) || float.IsInfinity(p.X) || float.IsInfinity(p.Y))
                {
                    Flush(g, pen, piece);
                    continue;
                }
                piece.Add(new PointF(Safe(p.X), Safe(p.Y)));
            }
            Flush(g, pen, piece);
        }

        /// <summary>The points with each value held until the next point (a step line).</summary>
        internal static List<PointF> ToSteps(List<PointF> points)
        {
            var steps = new List<PointF>(points.Count * 2);
            for (int i = 0; i < points.Count; i++)
            {
                if (i > 0 && !float.IsNaN(points[i].Y) && !float.IsNaN(points[i - 1].Y))
                    steps.Add(new PointF(points[i].X, points[i - 1].Y));
                steps.Add(points[i]);
            }
            return steps;
        }

        private static void Flush(Graphics g, Pen pen, List<PointF> piece)
        {
            if (piece.Count == 1)
                g.FillRectangle(new SolidBrush(pen.Color), piece[0].X, piece[0].Y, pen.Width, pen.Width);
            else if (piece.Count > 1)
                g.DrawLines(pen, piece.ToArray());
            piece.Clear();
        }

        /// <summary>Text on a filled box, top-left at (x, y).</summary>
        internal static SizeF DrawLabel(Graphics g, string text, Font font, Color textColor, Color backColor, float x, float y)
        {
            var size = g.MeasureString(text, font);
            if (backColor.A > 0)
            {
                using var back = new SolidBrush(backColor);
                g.FillRectangle(back, x, y, size.Width, size.Height);
            }
            using var brush = new SolidBrush(textColor);
            g.DrawString(text, font, brush, x, y);
            return size;
        }

        /// <summary>A filled triangle pointing in direction (dx, dy) with its tip at (x, y).</summary>
        internal static void FillArrow(Graphics g, Color color, float x, float y, float dx, float dy, float size)
        {
            float px = -dy, py = dx;
            var points = new[]
            {
                new PointF(x, y),
                new PointF(x - dx * size + px * size / 2, y - dy * size + py * size / 2),
                new PointF(x - dx * size - px * size / 2, y - dy * size - py * size / 2),
            };
            using var brush = new SolidBrush(color);
            g.FillPolygon(brush, points);
        }

        internal static Color WithAlpha(Color color, double factor) =>
            Color.FromArgb((int)Math.Max(0, Math.Min(255, color.A * factor)), color.R, color.G, color.B);
    }
}
