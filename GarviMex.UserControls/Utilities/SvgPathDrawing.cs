using System.Drawing.Drawing2D;

namespace GarviMex.UserControls.Utilities
{
    /// <summary>
    /// Draws SVG path data (the "d" attribute) scaled into a rectangle.
    /// </summary>
    internal static class SvgPathDrawing
    {
        internal static GraphicsPath ToGraphicsPath(string pathData, RectangleF target, bool keepAspect = true)
        {
            var path = new GraphicsPath();
            var segments = Svg.SvgPathBuilder.Parse(pathData);
            var point = PointF.Empty;
            foreach (Svg.Pathing.SvgPathSegment segment in segments)
                point = segment.AddToPath(path, point, segments);
            var bounds = path.GetBounds();
            if (bounds.Width <= 0 || bounds.Height <= 0 || target.Width <= 0 || target.Height <= 0)
                return path;
            float sx = target.Width / bounds.Width, sy = target.Height / bounds.Height;
            if (keepAspect) sx = sy = Math.Min(sx, sy);
            using var matrix = new Matrix();
            matrix.Translate(target.X + (target.Width - bounds.Width * sx) / 2, target.Y + (target.Height - bounds.Height * sy) / 2);
            matrix.Scale(sx, sy);
            matrix.Translate(-bounds.X, -bounds.Y);
            path.Transform(matrix);
            return path;
        }

        internal static void Fill(Graphics g, string pathData, RectangleF target, Color color)
        {
            if (string.IsNullOrEmpty(pathData)) return;
            using var path = ToGraphicsPath(pathData, target);
            using var brush = new SolidBrush(color);
            g.FillPath(brush, path);
        }

        /// <summary>
        /// Outline of a rectangle with rounded corners (radius 0: plain rectangle).
        /// </summary>
        internal static GraphicsPath RoundRect(RectangleF r, float radius)
        {
            var path = new GraphicsPath();
            radius = Math.Min(radius, Math.Min(r.Width, r.Height) / 2);
            if (radius <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            float d = radius * 2;
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Fills and outlines a rounded rectangle lying inside bounds (the stroke kept inside).
        /// </summary>
        internal static void DrawBox(Graphics g, Rectangle bounds, int radius, Color back, Color border, int thickness, float[] dash = null)
        {
            var r = new RectangleF(bounds.X + thickness / 2f, bounds.Y + thickness / 2f, bounds.Width - thickness - 1 + (thickness == 0 ? 1 : 0), bounds.Height - thickness - 1 + (thickness == 0 ? 1 : 0));
            if (r.Width <= 0 || r.Height <= 0) return;
            using var path = RoundRect(r, radius);
            if (back.A > 0)
            {
                using var brush = new SolidBrush(back);
                g.FillPath(brush, path);
            }
            if (thickness > 0 && border.A > 0)
            {
                using var pen = new Pen(border, thickness);
                if (dash != null && dash.Length > 0 && dash.All(x => x > 0)) pen.DashPattern = dash;
                g.DrawPath(pen, path);
            }
        }

        internal static TextFormatFlags ToTextFormat(ContentAlignment align)
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix;
            switch (align)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft: f |= TextFormatFlags.Left; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: f |= TextFormatFlags.Right; break;
                default: f |= TextFormatFlags.HorizontalCenter; break;
            }
            switch (align)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight: f |= TextFormatFlags.Top; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: f |= TextFormatFlags.Bottom; break;
                default: f |= TextFormatFlags.VerticalCenter; break;
            }
            return f;
        }
    }
}
