// Part of the OxyPlot.WindowsForms stand-in (OxyPlot.WindowsForms is not served): the render
// context that draws OxyPlot.Core's output (lines, polygons, text) with GDI+. OxyPlot.Core's
// ClippingRenderContext supplies rectangles, ellipses and the clip stack from these few members.
using System.Drawing.Drawing2D;

namespace OxyPlot.WindowsForms
{
    public class GdiRenderContext : ClippingRenderContext, IDisposable
    {
        private readonly Graphics _Graphics;
        private readonly Dictionary<(string, float, bool), Font> _Fonts = new Dictionary<(string, float, bool), Font>();

        public GdiRenderContext(Graphics graphics)
        {
            _Graphics = graphics;
            RendersToScreen = true;
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count < 2 || !stroke.IsVisible() || thickness <= 0) return;
            _Graphics.SmoothingMode = Smoothing(edgeRenderingMode);
            using var pen = CreatePen(stroke, thickness, dashArray, lineJoin);
            _Graphics.DrawLines(pen, ToPoints(points));
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count < 2) return;
            _Graphics.SmoothingMode = Smoothing(edgeRenderingMode);
            var pts = ToPoints(points);
            if (fill.IsVisible())
            {
                using var brush = new SolidBrush(ToColor(fill));
                _Graphics.FillPolygon(brush, pts);
            }
            if (stroke.IsVisible() && thickness > 0)
            {
                using var pen = CreatePen(stroke, thickness, dashArray, lineJoin);
                _Graphics.DrawPolygon(pen, pts);
            }
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotation, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || !fill.IsVisible()) return;
            var font = GetFont(fontFamily, fontSize, fontWeight);
            var size = _Graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
            if (maxSize is OxySize max)
            {
                size.Width = Math.Min(size.Width, (float)max.Width);
                size.Height = Math.Min(size.Height, (float)max.Height);
            }
            float dx = halign == HorizontalAlignment.Center ? -size.Width / 2 : halign == HorizontalAlignment.Right ? -size.Width : 0;
            float dy = valign == VerticalAlignment.Middle ? -size.Height / 2 : valign == VerticalAlignment.Bottom ? -size.Height : 0;
            var state = _Graphics.Save();
            _Graphics.TranslateTransform((float)p.X, (float)p.Y);
            if (Math.Abs(rotation) > double.Epsilon) _Graphics.RotateTransform((float)rotation);
            _Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using var brush = new SolidBrush(ToColor(fill));
            _Graphics.DrawString(text, font, brush, new RectangleF(dx, dy, size.Width + 1, size.Height + 1), StringFormat.GenericTypographic);
            _Graphics.Restore(state);
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text)) return OxySize.Empty;
            var size = _Graphics.MeasureString(text, GetFont(fontFamily, fontSize, fontWeight), PointF.Empty, StringFormat.GenericTypographic);
            return new OxySize(size.Width, size.Height);
        }

        protected override void SetClip(OxyRect clippingRectangle)
        {
            _Graphics.SetClip(new RectangleF((float)clippingRectangle.Left, (float)clippingRectangle.Top, (float)clippingRectangle.Width, (float)clippingRectangle.Height));
        }

        protected override void ResetClip() => _Graphics.ResetClip();

        public void Dispose()
        {
            foreach (var font in _Fonts.Values) font.Dispose();
            _Fonts.Clear();
        }

        private Font GetFont(string fontFamily, double fontSize, double fontWeight)
        {
            var key = (fontFamily ?? "", (float)fontSize, fontWeight >= FontWeights.Bold);
            if (!_Fonts.TryGetValue(key, out var font))
            {
                // Sizes are in device-independent units (1/96 inch), as GDI+ pixels at 96 dpi.
                font = new Font(string.IsNullOrEmpty(fontFamily) ? FontFamily.GenericSansSerif.Name : fontFamily, Math.Max(key.Item2, 1f), key.Item3 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
                _Fonts[key] = font;
            }
            return font;
        }

        private static Pen CreatePen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            var pen = new Pen(ToColor(stroke), (float)thickness);
            if (dashArray != null && dashArray.Length > 0) pen.DashPattern = dashArray.Select(x => (float)Math.Max(x, 0.1)).ToArray();
            pen.LineJoin = lineJoin switch
            {
                LineJoin.Round => System.Drawing.Drawing2D.LineJoin.Round,
                LineJoin.Bevel => System.Drawing.Drawing2D.LineJoin.Bevel,
                _ => System.Drawing.Drawing2D.LineJoin.Miter,
            };
            return pen;
        }

        private static SmoothingMode Smoothing(EdgeRenderingMode mode) =>
            mode == EdgeRenderingMode.PreferSharpness || mode == EdgeRenderingMode.PreferSpeed ? SmoothingMode.None : SmoothingMode.AntiAlias;

        private static PointF[] ToPoints(IList<ScreenPoint> points) => points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray();

        private static Color ToColor(OxyColor c) => Color.FromArgb(c.A, c.R, c.G, c.B);
    }
}
