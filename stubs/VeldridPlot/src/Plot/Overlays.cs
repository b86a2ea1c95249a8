// Stand-in for the GPU plot library's overlays (Veldrid.Common.Plot): search markers, measurement
// gates, mask polygons and fail hits, the area histogram, visual trigger areas, the zoom rectangle,
// math zoom bands and plain line plots. Drawn with GDI+; rectangles and areas follow the pointer.
using System.Drawing.Drawing2D;
using Veldrid.Common.Button;
using Veldrid.Common.Message;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    /// <summary>Search result marks: a triangle at the top of the plot for each result X.</summary>
    public class TrianglePlot : Renderable
    {
        public TrianglePlot(IVeldridContent content) : base(content) { }

        public Color Color { get; set; } = Color.White;
        /// <summary>Triangle width in pixels.</summary>
        public float Width { get; set; } = 10;
        public string Label { get; set; } = "";
        /// <summary>Row 0 of the first item holds the result X positions; the second marks the highlighted ones.</summary>
        public (double[,], bool[]) Points { get; set; } = (new double[0, 0], new bool[0]);
        /// <summary>Added to every result X.</summary>
        public float HorizontalOffset { get; set; }

        internal override void Render(RenderContext context)
        {
            var (positions, highlighted) = Points;
            if (positions == null || positions.GetLength(0) == 0) return;
            var g = context.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var color = RenderContext.Dim(Color, Brightness);
            using var brush = new SolidBrush(color);
            using var pen = LineDrawer.Pen(color, 1f);
            float half = Math.Max(2, Width / 2), top = context.Area.Top + 1;
            for (int i = 0; i < positions.GetLength(1); i++)
            {
                float x = context.X(positions[0, i] + HorizontalOffset);
                if (x < context.Area.Left || x > context.Area.Right) continue;
                var shape = new[] { new PointF(x - half, top), new PointF(x + half, top), new PointF(x, top + half * 1.6f) };
                if (highlighted != null && i < highlighted.Length && highlighted[i]) g.FillPolygon(brush, shape);
                else g.DrawPolygon(pen, shape);
            }
        }
    }

    /// <summary>Frequency measurement gates: shaded X bands with a result text each.</summary>
    public class MeasureGatePlot : Renderable
    {
        private (float, float)[] _Gates = new (float, float)[0];

        public MeasureGatePlot(IVeldridContent content) : base(content) { }

        public Color TextBackColor { get; set; } = Color.Black;
        public Color Color { get; set; } = Color.FromArgb(255, 200, 0);
        /// <summary>Result texts and the virtual X each is written at.</summary>
        public (float, string)[] MeasResultInfo { get; set; } = new (float, string)[0];

        /// <summary>The gates: start and end X (virtual) of each.</summary>
        public void SetAllAreaBoundary(IEnumerable<(float, float)> gates) => _Gates = gates?.ToArray() ?? new (float, float)[0];

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var area = context.Area;
            var color = RenderContext.Dim(Color, Brightness);
            using var fill = new SolidBrush(Color.FromArgb(color.A / 6, color));
            using var pen = LineDrawer.Pen(color, 1f, DashStyle.Dash);
            foreach (var (start, end) in _Gates)
            {
                float x0 = context.X(Math.Min(start, end)), x1 = context.X(Math.Max(start, end));
                g.FillRectangle(fill, x0, area.Top, Math.Max(1, x1 - x0), area.Height);
                g.DrawLine(pen, x0, area.Top, x0, area.Bottom);
                g.DrawLine(pen, x1, area.Top, x1, area.Bottom);
            }
            var font = RenderContext.Font(null, 12);
            foreach (var (x, text) in MeasResultInfo ?? new (float, string)[0])
            {
                TextDrawer.Draw(g, text, font, color, new PointF(context.X(x), area.Top + 18), HorizontalAlignment.Center, VerticalAlignment.Top, TextBackColor);
            }
        }
    }

    /// <summary>The text block of a polygon plot: lines of "title info" at Local (virtual).</summary>
    public sealed class PolygonTextConfig
    {
        public string[] Titles { get; set; } = new string[0];
        public string[] Infos { get; set; } = new string[0];
        public Color Color { get; set; } = Color.White;
        public HorizontalAlignment Horizontal { get; set; } = HorizontalAlignment.Left;
        public VerticalAlignment Vertical { get; set; } = VerticalAlignment.Top;
        public PointF Local { get; set; }

        internal string[] Lines
        {
            get
            {
                var titles = Titles ?? new string[0];
                var infos = Infos ?? new string[0];
                return Enumerable.Range(0, Math.Max(titles.Length, infos.Length))
                    .Select(i => (i < titles.Length ? titles[i] : "") + (i < infos.Length ? infos[i] : "")).ToArray();
            }
        }
    }

    /// <summary>Filled mask polygons (virtual points) and a text block.</summary>
    public class PolygonPlot : Renderable
    {
        public PolygonPlot(IVeldridContent content) : base(content) { }

        public Color Color { get; set; } = Color.FromArgb(100, Color.Gray);
        public float FontSize { get; set; } = 12;
        public List<List<(double X, double Y)>> Points { get; set; }
        public PolygonTextConfig TextConfig { get; } = new PolygonTextConfig();

        /// <summary>The size (virtual units) of text line `index`, or null when there is no such line.</summary>
        public SizeF? GetVirtualSizeByMutiText(int index)
        {
            var lines = TextConfig.Lines;
            if (index < 0 || index >= lines.Length || string.IsNullOrEmpty(lines[index])) return null;
            var layout = RenderContext.ForLayout(Content);
            var size = TextDrawer.Measure(null, lines[index], RenderContext.Font(null, FontSize));
            return new SizeF(size.Width * layout.UnitsPerPixelX, size.Height * layout.UnitsPerPixelY);
        }

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var color = RenderContext.Dim(Color, Brightness);
            using var brush = new SolidBrush(color);
            using var pen = LineDrawer.Pen(Color.FromArgb(Math.Min(255, color.A * 2), color), 1f);
            foreach (var polygon in Points ?? new List<List<(double X, double Y)>>())
            {
                if (polygon == null || polygon.Count < 2) continue;
                var shape = polygon.Select(p => new PointF(context.X(p.X), context.Y(p.Y))).ToArray();
                if (shape.Length >= 3) g.FillPolygon(brush, shape);
                g.DrawLines(pen, shape);
            }
            var text = string.Join("\n", TextConfig.Lines);
            if (text.Trim().Length > 0)
            {
                TextDrawer.Draw(g, text, RenderContext.Font(null, FontSize), RenderContext.Dim(TextConfig.Color, Brightness),
                    context.ToPixel(TextConfig.Local), TextConfig.Horizontal, TextConfig.Vertical);
            }
        }
    }

    /// <summary>Mask test failures: single hit points, and line hits given as pairs of segment ends.</summary>
    public class FailPlot : Renderable
    {
        public FailPlot(IVeldridContent content) : base(content) { }

        public Color Color { get; set; } = Color.Red;
        public List<(double, double)> Hits { get; set; }
        public List<(double, double)> LineHits { get; set; }

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var color = RenderContext.Dim(Color, Brightness);
            using var brush = new SolidBrush(color);
            using var pen = LineDrawer.Pen(color, 1.5f);
            foreach (var (x, y) in Hits ?? new List<(double, double)>())
            {
                g.FillRectangle(brush, context.X(x) - 1.5f, context.Y(y) - 1.5f, 3, 3);
            }
            var lines = LineHits ?? new List<(double, double)>();
            for (int i = 0; i + 1 < lines.Count; i += 2)
            {
                g.DrawLine(pen, context.X(lines[i].Item1), context.Y(lines[i].Item2), context.X(lines[i + 1].Item1), context.Y(lines[i + 1].Item2));
            }
        }
    }

    /// <summary>A rectangle (virtual: X..X+Width, Y..Y+Height) the pointer can move.</summary>
    public abstract class RectanglePlot : Renderable, IPointerTarget
    {
        private PointF _Grab;
        private RectangleF _GrabRect;

        protected RectanglePlot(IVeldridContent content) : base(content) { }

        public RectangleF Rect { get; set; }

        /// <summary>Whether a virtual point lies in the rectangle.</summary>
        internal bool Contains(PointF point) =>
            point.X >= Rect.Left && point.X <= Rect.Right && point.Y >= Rect.Top && point.Y <= Rect.Bottom;

        internal RectangleF Pixels(RenderContext context) =>
            RectangleF.FromLTRB(context.X(Rect.Left), context.Y(Rect.Bottom), context.X(Rect.Right), context.Y(Rect.Top));

        internal override IPointerTarget HitTest(PointF point, RenderContext layout) => Contains(point) ? this : null;

        void IPointerTarget.PointerDown(PointerMessage message)
        {
            _Grab = message.Point;
            _GrabRect = Rect;
        }

        void IPointerTarget.PointerMove(PointerMessage message)
        {
            Rect = new RectangleF(_GrabRect.X + message.Point.X - _Grab.X, _GrabRect.Y + message.Point.Y - _Grab.Y, _GrabRect.Width, _GrabRect.Height);
            OnMoved(message.Point);
        }

        void IPointerTarget.PointerUp(PointerMessage message) { }

        void IPointerTarget.PointerDoubleClick(PointerMessage message) => OnDoubleClick();

        protected abstract void OnMoved(PointF point);

        protected virtual void OnDoubleClick() { }
    }

    /// <summary>
    /// The area histogram: how many samples of Datas (rows of samples from OffsetX, ZoomRatio per
    /// virtual X unit) fall in each horizontal band of Rect, drawn as bars from its left edge.
    /// With UseCache the counts add up over frames until ClearCache.
    /// </summary>
    public class SpectAreaBarPlot : RectanglePlot
    {
        private const int Bands = 64;
        private readonly int _MaxSamples;
        private long[] _Counts = new long[Bands];

        public SpectAreaBarPlot(IVeldridContent content, int maxSamples) : base(content)
        {
            _MaxSamples = Math.Max(1, maxSamples);
        }

        public double[,] Datas { get; set; } = new double[0, 0];
        public float OffsetX { get; set; }
        public float ZoomRatio { get; set; } = 1;
        public bool UseCache { get; set; }
        public Color BarPlotColor { get; set; } = Color.Yellow;
        public event Action DoubleClick;
        public event EventHandler<PointF> Dragged;

        public bool IsInPlot(PointF point) => Visibily && Contains(point);

        public void ClearCache() => _Counts = new long[Bands];

        public void UpdaeBarData()
        {
            var counts = UseCache ? (long[])_Counts.Clone() : new long[Bands];
            var data = Datas ?? new double[0, 0];
            var rect = Rect;
            var ratio = ZoomRatio > 0 ? ZoomRatio : 1;
            int columns = data.GetLength(1);
            for (int row = 0; row < data.GetLength(0); row++)
            {
                for (int j = 0; j < Math.Min(columns, _MaxSamples); j++)
                {
                    double x = OffsetX + j / ratio, y = data[row, j];
                    if (x < rect.Left || x > rect.Right || y < rect.Top || y > rect.Bottom || rect.Height <= 0) continue;
                    int band = Math.Min(Bands - 1, (int)((y - rect.Top) / rect.Height * Bands));
                    counts[band]++;
                }
            }
            _Counts = counts;
        }

        protected override void OnMoved(PointF point) => Dragged?.Invoke(this, point);

        protected override void OnDoubleClick() => DoubleClick?.Invoke();

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var pixels = Pixels(context);
            using (var pen = LineDrawer.Pen(RenderContext.Dim(Color.White, Brightness), 1f, DashStyle.Dash))
            {
                g.DrawRectangle(pen, pixels.X, pixels.Y, pixels.Width, pixels.Height);
            }
            var counts = _Counts;
            long max = counts.Max();
            if (max == 0) return;
            using var brush = new SolidBrush(Color.FromArgb(180, RenderContext.Dim(BarPlotColor, Brightness)));
            float bandHeight = pixels.Height / Bands;
            for (int i = 0; i < Bands; i++)
            {
                if (counts[i] == 0) continue;
                float width = pixels.Width * counts[i] / max;
                g.FillRectangle(brush, pixels.Left, pixels.Bottom - (i + 1) * bandHeight, width, Math.Max(1, bandHeight - 1));
            }
        }
    }

    /// <summary>The zoom rectangle of the main view; moving it raises RectChanged.</summary>
    public class ZoomRecPlot : RectanglePlot
    {
        public ZoomRecPlot(IVeldridContent content) : base(content) { }

        public Color BackColor { get; set; } = Color.FromArgb(110, 71, 71, 71);
        public Color BorderColor { get; set; } = Color.Gray;
        public event EventHandler RectChanged;

        protected override void OnMoved(PointF point) => RectChanged?.Invoke(this, EventArgs.Empty);

        internal override void Render(RenderContext context)
        {
            var pixels = Pixels(context);
            using var brush = new SolidBrush(RenderContext.Dim(BackColor, Brightness));
            using var pen = LineDrawer.Pen(RenderContext.Dim(BorderColor, Brightness), 1f);
            context.Graphics.FillRectangle(brush, pixels);
            context.Graphics.DrawRectangle(pen, pixels.X, pixels.Y, pixels.Width, pixels.Height);
        }
    }

    /// <summary>The X band a math zoom channel shows, shaded over the full height.</summary>
    public class MathZoomPlot : Renderable
    {
        private float _Left = float.NaN;
        private float _Right = float.NaN;

        public MathZoomPlot(IVeldridContent content) : base(content) { }

        public Color BackColor { get; set; } = Color.Gray;

        public void SetAreaBoundaryOnly(float left, float right)
        {
            _Left = Math.Min(left, right);
            _Right = Math.Max(left, right);
        }

        internal override void Render(RenderContext context)
        {
            if (float.IsNaN(_Left)) return;
            var area = context.Area;
            float x0 = context.X(_Left), x1 = context.X(_Right);
            var color = RenderContext.Dim(BackColor, Brightness);
            using var brush = new SolidBrush(Color.FromArgb(color.A / 4, color));
            using var pen = LineDrawer.Pen(color, 1f);
            context.Graphics.FillRectangle(brush, x0, area.Top, Math.Max(1, x1 - x0), area.Height);
            context.Graphics.DrawLine(pen, x0, area.Top, x0, area.Bottom);
            context.Graphics.DrawLine(pen, x1, area.Top, x1, area.Bottom);
        }
    }

    /// <summary>A line through (X, Y) points in virtual coordinates.</summary>
    public class LinePlot : BasePlot
    {
        private PointF[] _Points = new PointF[0];

        public LinePlot(IVeldridContent content) : base(content, true) { }

        internal void SetPoints(PointF[] points) => _Points = points ?? new PointF[0];

        internal override void RenderData(RenderContext context)
        {
            var points = _Points;
            var g = context.Graphics;
            TraceDrawer.Smooth(g, LineStyle);
            using var pen = TraceDrawer.TracePen(DrawColor, LineStyle, IsFocused);
            var run = new List<PointF>();
            foreach (var p in points)
            {
                if (!TraceDrawer.Drawable(p.X) || !TraceDrawer.Drawable(p.Y))
                {
                    LineDrawer.DrawRun(g, pen, run, LineStyle == LineStyle.Dot, false);
                    run.Clear();
                    continue;
                }
                run.Add(context.ToPixel(p));
            }
            LineDrawer.DrawRun(g, pen, run, LineStyle == LineStyle.Dot, false);
        }
    }

    public enum VisualTriggerShape
    {
        Rectangle,
        Polygon,
    }

    /// <summary>One visual trigger area: a quadrilateral or a regular polygon (virtual coordinates).</summary>
    public sealed class VisualTriggerItem
    {
        public bool Visibily { get; set; }
        public Color Color { get; set; } = Color.Yellow;
        public Color BorderColor { get; set; } = Color.White;
        public PointF PolygonCenter { get; set; }
        public float PolygonRadius { get; set; }
        public int PolygonEdgeNumber { get; set; } = 6;
        public VisualTriggerShape PolygonShape { get; set; }
        /// <summary>Set to reset the area; the plot clears it and raises ReSetCompleted.</summary>
        public bool Reset { get; set; }
        public string Name { get; set; } = "";
        public Color Name_Color { get; set; } = Color.White;
        public float Name_FontSize { get; set; } = 12;
        public string Name_Label { get; set; } = "";
        public string Name_FontStyle { get; set; } = "";
        public bool Name_LabelVisibility { get; set; }
        public (PointF, PointF, PointF, PointF) RectaglePoints { get; set; }

        internal PointF[] Shape()
        {
            if (PolygonShape == VisualTriggerShape.Polygon && PolygonEdgeNumber >= 3)
            {
                return Enumerable.Range(0, PolygonEdgeNumber).Select(i =>
                {
                    double angle = Math.PI / 2 + 2 * Math.PI * i / PolygonEdgeNumber;
                    return new PointF(PolygonCenter.X + (float)(PolygonRadius * Math.Cos(angle)), PolygonCenter.Y + (float)(PolygonRadius * Math.Sin(angle)));
                }).ToArray();
            }
            var (a, b, c, d) = RectaglePoints;
            return new[] { a, b, c, d };
        }

        /// <summary>Whether a virtual point lies inside the area.</summary>
        public bool IsInPlotArea(PointF point)
        {
            if (!Visibily) return false;
            var shape = Shape();
            bool inside = false;
            for (int i = 0, j = shape.Length - 1; i < shape.Length; j = i++)
            {
                if ((shape[i].Y > point.Y) != (shape[j].Y > point.Y) &&
                    point.X < (shape[j].X - shape[i].X) * (point.Y - shape[i].Y) / (shape[j].Y - shape[i].Y) + shape[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    /// <summary>The visual trigger areas; the pointer selects and moves them.</summary>
    public class VisualTriggerPlot : Renderable
    {
        private readonly VisualTriggerItem[] _Items;

        public VisualTriggerPlot(IVeldridContent content, int count) : base(content)
        {
            _Items = Enumerable.Range(0, Math.Max(0, count)).Select(_ => new VisualTriggerItem()).ToArray();
        }

        public VisualTriggerItem this[int index] => _Items[index];

        public event Action<int> ReSetCompleted;
        public event Action<int, (PointF, PointF, PointF, PointF)> RectangleChanged;
        public event Action<int> DoubleClick;
        public event Action<int> DraggedMove;
        public event Action<int> DraggedOver;
        public event Action<int> Clicked;

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < _Items.Length; i++)
            {
                var item = _Items[i];
                if (item.Reset)
                {
                    item.Reset = false;
                    ReSetCompleted?.Invoke(i);
                }
                if (!item.Visibily) continue;
                var shape = item.Shape().Select(context.ToPixel).ToArray();
                var color = RenderContext.Dim(item.Color, Brightness);
                using (var brush = new SolidBrush(Color.FromArgb(color.A / 4, color))) g.FillPolygon(brush, shape);
                using (var pen = LineDrawer.Pen(RenderContext.Dim(item.BorderColor, Brightness), 1f)) g.DrawPolygon(pen, shape);
                if (item.Name_LabelVisibility && !string.IsNullOrEmpty(item.Name_Label))
                {
                    var style = (item.Name_FontStyle ?? "").IndexOf("bold", StringComparison.OrdinalIgnoreCase) >= 0 ? FontStyle.Bold : FontStyle.Regular;
                    var left = new PointF(shape.Min(p => p.X), shape.Min(p => p.Y));
                    TextDrawer.Draw(g, item.Name_Label, RenderContext.Font(null, item.Name_FontSize, style), RenderContext.Dim(item.Name_Color, Brightness),
                        new PointF(left.X, left.Y - 2), HorizontalAlignment.Left, VerticalAlignment.Bottom);
                }
            }
        }

        internal override IPointerTarget HitTest(PointF point, RenderContext layout)
        {
            for (int i = _Items.Length - 1; i >= 0; i--)
            {
                if (_Items[i].IsInPlotArea(point)) return new ItemDrag(this, i);
            }
            return null;
        }

        private sealed class ItemDrag : IPointerTarget
        {
            private readonly VisualTriggerPlot _Owner;
            private readonly int _Index;
            private PointF _Last;

            internal ItemDrag(VisualTriggerPlot owner, int index)
            {
                _Owner = owner;
                _Index = index;
            }

            public void PointerDown(PointerMessage message)
            {
                _Last = message.Point;
                _Owner.Clicked?.Invoke(_Index);
            }

            public void PointerMove(PointerMessage message)
            {
                var item = _Owner._Items[_Index];
                float dx = message.Point.X - _Last.X, dy = message.Point.Y - _Last.Y;
                _Last = message.Point;
                PointF Move(PointF p) => new PointF(p.X + dx, p.Y + dy);
                var (a, b, c, d) = item.RectaglePoints;
                item.RectaglePoints = (Move(a), Move(b), Move(c), Move(d));
                item.PolygonCenter = Move(item.PolygonCenter);
                _Owner.RectangleChanged?.Invoke(_Index, item.RectaglePoints);
                _Owner.DraggedMove?.Invoke(_Index);
            }

            public void PointerUp(PointerMessage message) => _Owner.DraggedOver?.Invoke(_Index);

            public void PointerDoubleClick(PointerMessage message) => _Owner.DoubleClick?.Invoke(_Index);
        }
    }
}
