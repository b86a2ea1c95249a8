// Stand-in for the GPU plot library's line and text renderers (Veldrid.Common.VeldridRender.LineRender
// and .TextRender): how traces are stacked, how polylines and texts are put on the plot with GDI+.
using System.Drawing.Drawing2D;

namespace Veldrid.Common.VeldridRender.LineRender
{
    /// <summary>How the rows (segments) of a trace are laid out.</summary>
    public enum StackingMode
    {
        /// <summary>All rows drawn over each other.</summary>
        Off,
        /// <summary>Only the newest (last) row.</summary>
        Flat,
        /// <summary>Each row shifted by the stack offsets from the one before it.</summary>
        Stacking,
        /// <summary>Each row in its own horizontal band.</summary>
        Parallel,
    }

    internal static class LineDrawer
    {
        /// <summary>
        /// Draws runs of pixel points as polylines (or dots). A run with more points than twice its
        /// pixel width is reduced to the lowest and highest point of each pixel column first.
        /// </summary>
        internal static void DrawRun(Graphics g, Pen pen, List<PointF> run, bool dots, bool steps)
        {
            if (run.Count == 0) return;
            if (dots)
            {
                using var brush = new SolidBrush(pen.Color);
                foreach (var p in run) g.FillRectangle(brush, p.X - 0.75f, p.Y - 0.75f, 1.5f, 1.5f);
                return;
            }
            if (run.Count == 1)
            {
                using var brush = new SolidBrush(pen.Color);
                g.FillRectangle(brush, run[0].X - 0.5f, run[0].Y - 0.5f, 1f, 1f);
                return;
            }
            var points = steps ? Steps(run) : Decimate(run);
            g.DrawLines(pen, points);
        }

        private static PointF[] Steps(List<PointF> run)
        {
            var points = new List<PointF>(run.Count * 2) { run[0] };
            for (int i = 1; i < run.Count; i++)
            {
                points.Add(new PointF(run[i].X, run[i - 1].Y));
                points.Add(run[i]);
            }
            return points.ToArray();
        }

        private static PointF[] Decimate(List<PointF> run)
        {
            float minX = run.Min(p => p.X), maxX = run.Max(p => p.X);
            if (run.Count <= 2 * Math.Max(1f, maxX - minX) + 4) return run.ToArray();
            var points = new List<PointF>();
            int column = (int)Math.Floor(run[0].X);
            float low = run[0].Y, high = run[0].Y, first = run[0].Y, last = run[0].Y;
            void Flush()
            {
                points.Add(new PointF(column, first));
                points.Add(new PointF(column, first < last ? low : high));
                points.Add(new PointF(column, first < last ? high : low));
                points.Add(new PointF(column, last));
            }
            foreach (var p in run.Skip(1))
            {
                int c = (int)Math.Floor(p.X);
                if (c != column)
                {
                    Flush();
                    column = c;
                    low = high = first = p.Y;
                }
                low = Math.Min(low, p.Y);
                high = Math.Max(high, p.Y);
                last = p.Y;
            }
            Flush();
            return points.ToArray();
        }

        internal static Pen Pen(Color color, float width, DashStyle dash = DashStyle.Solid) =>
            new Pen(color, width) { DashStyle = dash };
    }
}

namespace Veldrid.Common.VeldridRender.TextRender
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Middle,
        Bottom,
    }

    internal static class TextDrawer
    {
        /// <summary>The rectangle a text takes when placed at an anchor with the given alignment.</summary>
        internal static RectangleF Place(SizeF size, PointF anchor, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            float x = horizontal switch
            {
                HorizontalAlignment.Center => anchor.X - size.Width / 2,
                HorizontalAlignment.Right => anchor.X - size.Width,
                _ => anchor.X,
            };
            float y = vertical switch
            {
                VerticalAlignment.Center or VerticalAlignment.Middle => anchor.Y - size.Height / 2,
                VerticalAlignment.Bottom => anchor.Y - size.Height,
                _ => anchor.Y,
            };
            return new RectangleF(x, y, size.Width, size.Height);
        }

        internal static SizeF Measure(Graphics g, string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return SizeF.Empty;
            if (g != null) return g.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
            using var bitmap = new Bitmap(1, 1);
            using var measure = Graphics.FromImage(bitmap);
            return measure.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
        }

        /// <summary>Draws a (multi-line) text at an anchor; returns the rectangle it took.</summary>
        internal static RectangleF Draw(Graphics g, string text, Font font, Color color, PointF anchor,
            HorizontalAlignment horizontal, VerticalAlignment vertical, Color? back = null)
        {
            if (string.IsNullOrEmpty(text)) return RectangleF.Empty;
            var size = Measure(g, text, font);
            var rect = Place(new SizeF(size.Width + 4, size.Height + 2), anchor, horizontal, vertical);
            if (back is Color b && b.A > 0)
            {
                using var brush = new SolidBrush(b);
                g.FillRectangle(brush, rect);
            }
            using (var brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, rect.X + 2, rect.Y + 1, StringFormat.GenericTypographic);
            }
            return rect;
        }
    }
}
