// Stand-in for the maker's modified ScottPlot 4 (not served): rectangles, polygons, images and text of
// namespace ScottPlot.Plottable (zoom rectangle, math-zoom region, area histogram, visual-trigger
// polygons, pass/fail masks, spectrogram image, text block). Coordinates are axis units.
using ScottPlot.Plottables;
using ScottPlot.Renderable;

namespace ScottPlot.Plottable
{
    /// <summary>A rectangle in axis units that can be moved with the mouse.</summary>
    public abstract class RectangleArea : PlottableBase, IDraggable
    {
        private PointF _Grab;
        private (double X1, double X2, double Y1, double Y2) _AtGrab;

        protected RectangleArea(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color)
        {
            Color = color;
            double xc = (xDims.Min + xDims.Max) / 2, yc = (yDims.Min + yDims.Max) / 2;
            Rect = (xc - xDims.Span / 4, xc + xDims.Span / 4, yc - yDims.Span / 4, yc + yDims.Span / 4);
        }

        public Color FillColor { get; set; } = Color.FromArgb(128, Color.Gray);

        /// <summary>Left x, right x, lower y, upper y.</summary>
        protected (double X1, double X2, double Y1, double Y2) Rect { get; set; }

        public event EventHandler Dragged;

        /// <summary>Sets the rectangle; true when it changed.</summary>
        public bool SetAreaBoundaryOnly(double x1, double x2, double y1, double y2)
        {
            var rect = (Math.Min(x1, x2), Math.Max(x1, x2), Math.Min(y1, y2), Math.Max(y1, y2));
            if (rect == Rect)
                return false;
            Rect = rect;
            return true;
        }

        protected RectangleF PixelRect(PlotDimensions dims)
        {
            var r = Rect;
            float left = dims.GetPixelX(r.X1), right = dims.GetPixelX(r.X2);
            float top = dims.GetPixelY(r.Y2), bottom = dims.GetPixelY(r.Y1);
            return RectangleF.FromLTRB(Drawing.Safe(left), Drawing.Safe(top), Drawing.Safe(right), Drawing.Safe(bottom));
        }

        public virtual bool IsUnderMouse(PlotDimensions dims, float x, float y) => IsVisible && PixelRect(dims).Contains(x, y);

        public void PressAt(PlotDimensions dims, float x, float y)
        {
            _Grab = new PointF(x, y);
            _AtGrab = Rect;
        }

        /// <summary>Moves the rectangle with the mouse, kept within the axis limits.</summary>
        public void DragTo(PlotDimensions dims, float x, float y)
        {
            double dx = dims.GetCoordinateX(x) - dims.GetCoordinateX(_Grab.X);
            double dy = dims.GetCoordinateY(y) - dims.GetCoordinateY(_Grab.Y);
            var r = _AtGrab;
            dx = Math.Max(dims.XMin - r.X1, Math.Min(dims.XMax - r.X2, dx));
            dy = Math.Max(dims.YMin - r.Y1, Math.Min(dims.YMax - r.Y2, dy));
            Rect = (r.X1 + dx, r.X2 + dx, r.Y1 + dy, r.Y2 + dy);
            Dragged?.Invoke(this, EventArgs.Empty);
        }

        public void Release(PlotDimensions dims, float x, float y)
        {
        }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            var rect = PixelRect(dims);
            using var fill = new SolidBrush(FillColor);
            g.FillRectangle(fill, rect);
            using var pen = new Pen(Color, 1);
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            RenderInside(g, dims, rect);
        }

        protected virtual void RenderInside(Graphics g, PlotDimensions dims, RectangleF rect)
        {
        }
    }

    /// <summary>The zoom window's rectangle on the main plot.</summary>
    public class DraggableZoomRectangleArea : RectangleArea
    {
        public DraggableZoomRectangleArea(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color)
            : base(dims, xDims, yDims, color)
        {
        }

        public AxisLimits GetAxisLimits()
        {
            var r = Rect;
            return new AxisLimits(r.X1, r.X2, r.Y1, r.Y2);
        }
    }

    /// <summary>
    /// The time span a math zoom channel shows, as a box over the source wave. Equal lower and upper
    /// y give a box over the whole height.
    /// </summary>
    public class ZoomArea : RectangleArea
    {
        public ZoomArea(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color)
            : base(dims, xDims, yDims, color) => FillColor = Color.FromArgb(40, color);

        public bool IsFocused { get; set; }
        /// <summary>The source channel's level (axis units), marked on the box's edges.</summary>
        public double YPosIndexBymDiv { get; set; }

        public override bool IsUnderMouse(PlotDimensions dims, float x, float y) => false;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            var r = Rect;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            float left = Drawing.Safe(dims.GetPixelX(r.X1)), right = Drawing.Safe(dims.GetPixelX(r.X2));
            float top = r.Y1 == r.Y2 ? dims.DataOffsetY : Drawing.Safe(dims.GetPixelY(r.Y2));
            float bottom = r.Y1 == r.Y2 ? dims.DataOffsetY + dims.DataHeight : Drawing.Safe(dims.GetPixelY(r.Y1));
            var rect = RectangleF.FromLTRB(left, top, Math.Max(right, left + 1), bottom);
            using var fill = new SolidBrush(FillColor);
            g.FillRectangle(fill, rect);
            using var pen = new Pen(Color, IsFocused ? 2 : 1);
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            float level = Drawing.Safe(dims.GetPixelY(YPosIndexBymDiv));
            g.DrawLine(pen, rect.Left - 4, level, rect.Left + 4, level);
            g.DrawLine(pen, rect.Right - 4, level, rect.Right + 4, level);
        }
    }

    /// <summary>
    /// The area histogram: a movable rectangle and, inside it, a histogram of the values of the
    /// samples that fall in it (bars grow from the rectangle's left edge).
    /// </summary>
    public class SpecAreaBarPlot : RectangleArea
    {
        private const int Bins = 32;

        public SpecAreaBarPlot(PlotDimensions dims, AxisDimensions xDims, AxisDimensions yDims, Color color)
            : base(dims, xDims, yDims, color)
        {
        }

        public double[,] YTs { get; set; }
        public double OffsetX { get; set; }
        /// <summary>Samples per x unit.</summary>
        public double ZoomRatio { get; set; } = 1;
        public Color BarPlotColor { get; set; } = Color.Yellow;

        /// <summary>Left x, right x, lower y, upper y.</summary>
        public (double x1, double x2, double y1, double y2) RectUnit => Rect;

        public void InitRectangleArea(double x1, double x2, double y1, double y2) => SetAreaBoundaryOnly(x1, x2, y1, y2);

        /// <summary>How many samples fall into each of the rectangle's value bins (lowest bin first).</summary>
        public int[] CountSamples()
        {
            var counts = new int[Bins];
            var ys = YTs;
            var r = Rect;
            if (ys == null || ZoomRatio <= 0 || !(r.Y2 > r.Y1))
                return counts;
            for (int row = 0; row < ys.GetLength(0); row++)
            {
                for (int j = 0; j < ys.GetLength(1); j++)
                {
                    double x = OffsetX + j / ZoomRatio, y = ys[row, j];
                    if (x < r.X1 || x > r.X2 || y < r.Y1 || y > r.Y2)
                        continue;
                    counts[Math.Min(Bins - 1, (int)((y - r.Y1) / (r.Y2 - r.Y1) * Bins))]++;
                }
            }
            return counts;
        }

        protected override void RenderInside(Graphics g, PlotDimensions dims, RectangleF rect)
        {
            var counts = CountSamples();
            int max = counts.Max();
            if (max == 0)
                return;
            float binHeight = rect.Height / Bins;
            using var brush = new SolidBrush(BarPlotColor);
            for (int i = 0; i < Bins; i++)
            {
                if (counts[i] == 0)
                    continue;
                float width = rect.Width * counts[i] / max;
                g.FillRectangle(brush, rect.Left, rect.Bottom - (i + 1) * binHeight, width, Math.Max(1, binHeight - 1));
            }
        }
    }

    /// <summary>One area of the visual trigger: a regular polygon around a centre.</summary>
    public class VisualTriggerItem
    {
        private (PointF, float, int) _Shape;

        public bool IsVisible { get; set; }
        public Color Color { get; set; } = Color.White;
        public Color FillColor { get; set; } = Color.FromArgb(150, Color.White);
        /// <summary>Centre in axis units.</summary>
        public PointF PolygonCenter { get; set; }
        /// <summary>Distance from the centre to a corner, in axis units.</summary>
        public float PolygonRadius { get; set; } = 1000;
        public int PolygonEdgeNumber { get; set; } = 4;
        /// <summary>The shape kind as its owner names it.</summary>
        public Enum PolygonShape { get; set; }
        /// <summary>Set to rebuild the corners from centre, radius and edge count.</summary>
        public bool Reset { get; set; }
        /// <summary>The corners, in axis units.</summary>
        public PointF[] Polygons { get; private set; } = new PointF[0];

        /// <summary>Rebuilds the corners when asked to or when the shape parameters changed; true when asked.</summary>
        internal bool Update()
        {
            var shape = (PolygonCenter, PolygonRadius, PolygonEdgeNumber);
            bool asked = Reset;
            if (asked || shape != _Shape || Polygons.Length == 0)
            {
                _Shape = shape;
                int n = Math.Max(3, PolygonEdgeNumber);
                Polygons = Enumerable.Range(0, n)
                    .Select(i => 2 * Math.PI * i / n + Math.PI / n)
                    .Select(a => new PointF(PolygonCenter.X + (float)(PolygonRadius * Math.Cos(a)), PolygonCenter.Y + (float)(PolygonRadius * Math.Sin(a))))
                    .ToArray();
                Reset = false;
            }
            return asked;
        }
    }

    /// <summary>The visual trigger's areas; raises ReSetCompleted with an area's index after rebuilding it on request.</summary>
    public class VisualTriggerPlot : PlottableBase
    {
        private readonly VisualTriggerItem[] _Items;

        public VisualTriggerPlot(PlotDimensions dims, int count)
        {
            _Items = Enumerable.Range(0, Math.Max(0, count)).Select(_ => new VisualTriggerItem
            {
                PolygonCenter = new PointF((float)(dims.XMin + dims.XSpan / 2), (float)(dims.YMin + dims.YSpan / 2)),
            }).ToArray();
        }

        public int Count => _Items.Length;

        public VisualTriggerItem this[int index] => _Items[index];

        public event EventHandler<int> ReSetCompleted;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var done = new List<int>();
            for (int i = 0; i < _Items.Length; i++)
                if (_Items[i].Update())
                    done.Add(i);
            if (IsVisible)
            {
                using var g = Drawing.GraphicsFor(bmp, lowQuality);
                Drawing.ClipToData(g, dims);
                foreach (var item in _Items.Where(x => x.IsVisible && x.Polygons.Length > 2))
                {
                    var points = item.Polygons.Select(p => new PointF(Drawing.Safe(dims.GetPixelX(p.X)), Drawing.Safe(dims.GetPixelY(p.Y)))).ToArray();
                    using var fill = new SolidBrush(item.FillColor);
                    g.FillPolygon(fill, points);
                    using var pen = new Pen(item.Color, 1);
                    g.DrawPolygon(pen, points);
                }
            }
            foreach (int i in done)
                ReSetCompleted?.Invoke(this, i);
        }
    }

    /// <summary>Filled polygons (masks, safe operating areas) and marked hit points; x is divided by SampleRate.</summary>
    public class Polygons : PlottableBase
    {
        public Polygons(List<List<(double x, double y)>> polys, Color color, double lineWidth)
        {
            Polys = polys;
            Color = color;
            LineWidth = lineWidth;
        }

        public List<List<(double x, double y)>> Polys { get; set; }
        public List<(double x, double y)> Hits { get; set; }
        public double SampleRate { get; set; } = 1;
        public double LineWidth { get; set; }
        public Color HitColor { get; set; } = Color.Red;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var polys = Polys;
            if (!IsVisible || SampleRate <= 0)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            using var fill = new SolidBrush(Color);
            using var pen = new Pen(Color.FromArgb(255, Color), (float)Math.Max(0, LineWidth));
            foreach (var poly in polys ?? new List<List<(double x, double y)>>())
            {
                var points = poly.Where(p => Drawing.IsFinite(p.x) && Drawing.IsFinite(p.y))
                    .Select(p => new PointF(Drawing.Safe(dims.GetPixelX(p.x / SampleRate)), Drawing.Safe(dims.GetPixelY(p.y)))).ToArray();
                if (points.Length < 3)
                    continue;
                g.FillPolygon(fill, points);
                if (LineWidth > 0)
                    g.DrawPolygon(pen, points);
            }
            WavePlotPolygon.RenderHits(g, dims, Hits, SampleRate, HitColor);
        }
    }

    /// <summary>The band between an upper and a lower limit line (rows: 0 = x, 1 = y), with marked hit points.</summary>
    public class WavePlotPolygon : PlottableBase
    {
        public WavePlotPolygon(Color color) => Color = color;

        public double[,] TopSegment { get; set; }
        public double[,] BtmSegment { get; set; }
        public List<(double x, double y)> Hits { get; set; }
        public Color HitColor { get; set; } = Color.Red;

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            var top = Points(dims, TopSegment);
            var bottom = Points(dims, BtmSegment);
            if (top.Count > 1 && bottom.Count > 1)
            {
                bottom.Reverse();
                using var fill = new SolidBrush(Color);
                g.FillPolygon(fill, top.Concat(bottom).ToArray());
            }
            RenderHits(g, dims, Hits, 1, HitColor);
        }

        private static List<PointF> Points(PlotDimensions dims, double[,] segment)
        {
            var points = new List<PointF>();
            if (segment == null || segment.GetLength(0) < 2)
                return points;
            for (int i = 0; i < segment.GetLength(1); i++)
                if (Drawing.IsFinite(segment[0, i]) && Drawing.IsFinite(segment[1, i]))
                    points.Add(new PointF(Drawing.Safe(dims.GetPixelX(segment[0, i])), Drawing.Safe(dims.GetPixelY(segment[1, i]))));
            return points;
        }

        internal static void RenderHits(Graphics g, PlotDimensions dims, List<(double x, double y)> hits, double sampleRate, Color color)
        {
            if (hits == null)
                return;
            using var pen = new Pen(color, 1.5f);
            foreach (var (x, y) in hits)
            {
                if (!Drawing.IsFinite(x) || !Drawing.IsFinite(y))
                    continue;
                float px = Drawing.Safe(dims.GetPixelX(x / sampleRate)), py = Drawing.Safe(dims.GetPixelY(y));
                g.DrawLine(pen, px - 3, py - 3, px + 3, py + 3);
                g.DrawLine(pen, px - 3, py + 3, px + 3, py - 3);
            }
        }
    }

    /// <summary>An image placed in axis units: columns XRate per x unit, stretched over the data area's height from Y.</summary>
    public class SpectrugramImage : PlottableBase
    {
        public SpectrugramImage(Bitmap bitmap, double x, double y)
        {
            Bitmap = bitmap;
            X = x;
            Y = y;
        }

        public Bitmap Bitmap { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        /// <summary>Image columns per x unit.</summary>
        public double XRate { get; set; } = 1;
        public Alignment Alignment { get; set; } = Alignment.UpperLeft;

        /// <summary>
        /// Pixel rectangle of the image. Horizontally the image spans Width / XRate x units, starting,
        /// centred or ending at X. Vertically a Lower alignment sticks the image to the data area's
        /// bottom edge and lets it reach up to Y; an Upper one sticks it to the top edge and lets it
        /// reach down to Y; a Middle one centres it on Y at its own pixel height.
        /// </summary>
        public RectangleF GetPixelRect(PlotDimensions dims)
        {
            var image = Bitmap;
            if (image == null || XRate <= 0)
                return RectangleF.Empty;
            double width = image.Width / XRate;
            string name = Alignment.ToString();
            double left = name.EndsWith("Left") ? X : name.EndsWith("Right") ? X - width : X - width / 2;
            float x1 = dims.GetPixelX(left), x2 = dims.GetPixelX(left + width);
            float y = dims.GetPixelY(Y);
            float top, bottom;
            if (name.StartsWith("Lower"))
                (top, bottom) = (y, dims.DataOffsetY + dims.DataHeight);
            else if (name.StartsWith("Upper"))
                (top, bottom) = (dims.DataOffsetY, y);
            else
                (top, bottom) = (y - image.Height / 2f, y + image.Height / 2f);
            return RectangleF.FromLTRB(Drawing.Safe(x1), Drawing.Safe(Math.Min(top, bottom)), Drawing.Safe(x2), Drawing.Safe(Math.Max(top, bottom)));
        }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var image = Bitmap;
            if (!IsVisible || image == null)
                return;
            var rect = GetPixelRect(dims);
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.DrawImage(image, rect);
        }
    }

    /// <summary>Lines of text at (X, Y) in axis units: "DataName[i]: Labels[i]".</summary>
    public class TextArray : PlottableBase
    {
        public TextArray(string[] labels, double x, double y, Color color, Font font)
        {
            Labels = labels;
            X = x;
            Y = y;
            Color = color;
            Font = font;
        }

        public string[] Labels { get; set; }
        public string[] DataName { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public Font Font { get; set; }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            var labels = Labels;
            if (!IsVisible || labels == null)
                return;
            var names = DataName ?? new string[0];
            var font = Font ?? Drawing.DefaultFont;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            using var brush = new SolidBrush(Color);
            float x = Drawing.Safe(dims.GetPixelX(X)), y = Drawing.Safe(dims.GetPixelY(Y));
            for (int i = 0; i < labels.Length; i++)
            {
                string text = i < names.Length && !string.IsNullOrEmpty(names[i]) ? names[i] + ": " + labels[i] : labels[i];
                g.DrawString(text, font, brush, x, y);
                y += font.GetHeight(g);
            }
        }
    }
}
