// Stand-in for the GPU plot library's plot model (Veldrid.Common.Plot): line styles, image loading,
// the common base of channel plots, and the draggable cursor (channel, trigger and timebase markers).
using System.Drawing.Drawing2D;
using Veldrid.Common.Button;
using Veldrid.Common.Message;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    /// <summary>The part of a cursor that reacts to the pointer.</summary>
    public enum TouchRegion
    {
        /// <summary>The marker image.</summary>
        Left,
        /// <summary>The marker image.</summary>
        Triangle,
        /// <summary>A circle around the marker image.</summary>
        Round,
        /// <summary>The band of the marker across the whole plot (its row or column).</summary>
        RowBound,
        /// <summary>The marker image and the cursor line across the whole plot.</summary>
        EntireChart,
    }

    /// <summary>How a trace is drawn.</summary>
    public enum LineStyle
    {
        Solid,
        Line,
        Linear,
        Antialias,
        /// <summary>Thin one-pixel line.</summary>
        H1,
        /// <summary>Points only.</summary>
        Dot,
        /// <summary>Steps: horizontal runs joined by vertical edges (logic levels).</summary>
        Vertical,
    }

    /// <summary>How the line of a cursor across the plot is drawn.</summary>
    public enum CursorLineStyle
    {
        /// <summary>No line, the marker only.</summary>
        None,
        /// <summary>No line, the marker only.</summary>
        Direct,
        /// <summary>No line, the marker only.</summary>
        Vertical,
        /// <summary>No line, the marker only (the level has settled).</summary>
        Wiggly,
        /// <summary>Solid line (the level is being changed).</summary>
        Hilbert,
        /// <summary>Dashed line while the marker is held.</summary>
        DashLine,
        Solid,
        Horizontal,
        Focus,
        UnFocus,
        Dash,
        Dashdot,
        Dashed,
        DashedLine,
        HorizontalDashLine,
        VerticalDash,
    }

    /// <summary>Loads images for plots and cursors.</summary>
    public static class VeldridBitmapTools
    {
        /// <summary>A texture holding a copy of the bitmap (the caller keeps its own).</summary>
        public static BitmapTexture LoadFormBitmap(this Bitmap bitmap)
        {
            if (bitmap == null) throw new ArgumentNullException(nameof(bitmap));
            return new BitmapTexture(new Bitmap(bitmap));
        }

        public static BitmapTexture LoadFormStream(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            using var image = Image.FromStream(stream);
            return new BitmapTexture(new Bitmap(image));
        }
    }

    /// <summary>Something the pointer can drag: press, drag and release report virtual points.</summary>
    public interface IDropRender
    {
        event EventHandler<PointF> Dragged;
        event EventHandler<PointF> MouseDown;
        event EventHandler<PointF> MouseUp;
    }

    /// <summary>The label text of a plot; the pointer can drag it.</summary>
    public sealed class PlotLabel : IPointerTarget
    {
        private RectangleF _LastPixels;
        private PointF _GrabOffset;

        /// <summary>The place of the label's left edge, vertical middle, in virtual coordinates.</summary>
        public PointF TextLocal { get; set; }

        /// <summary>Whether a pixel point lies on the label as last drawn.</summary>
        public bool IsInRegion(PointF pixel) => _LastPixels.Width > 0 && _LastPixels.Contains(pixel);

        internal void Draw(RenderContext context, string text, Color color, float fontSize)
        {
            _LastPixels = RectangleF.Empty;
            if (string.IsNullOrEmpty(text)) return;
            var font = RenderContext.Font(null, fontSize, FontStyle.Bold);
            _LastPixels = TextDrawer.Draw(context.Graphics, text, font, color, context.ToPixel(TextLocal),
                HorizontalAlignment.Left, VerticalAlignment.Middle);
        }

        internal bool Hit(RenderContext layout, PointF point) => IsInRegion(layout.ToPixel(point));

        void IPointerTarget.PointerDown(PointerMessage message) =>
            _GrabOffset = new PointF(TextLocal.X - message.Point.X, TextLocal.Y - message.Point.Y);

        void IPointerTarget.PointerMove(PointerMessage message) =>
            TextLocal = new PointF(message.Point.X + _GrabOffset.X, message.Point.Y + _GrabOffset.Y);

        void IPointerTarget.PointerUp(PointerMessage message) { }

        void IPointerTarget.PointerDoubleClick(PointerMessage message) { }
    }

    /// <summary>
    /// A channel plot: its colour, label, marker cursor (Cursors[0], kept at VerticalOffset on the
    /// left edge) and the offsets its data is drawn with.
    /// </summary>
    public abstract class BasePlot : Renderable
    {
        private readonly CursorPlot _Marker;
        private float _VerticalOffset;

        protected BasePlot(IVeldridContent content, bool withMarker) : base(content)
        {
            if (withMarker)
            {
                _Marker = new CursorPlot(content) { Position = Position.Left, LineStyle = CursorLineStyle.None };
                Cursors.Add(_Marker);
            }
        }

        public Color Color { get; set; } = Color.Yellow;

        public string Label { get; set; } = "";

        public bool LabelVisibility { get; set; } = true;

        public PlotLabel LabelPlot { get; } = new PlotLabel();

        public float FontSize { get; set; } = 12;

        public LineStyle LineStyle { get; set; } = LineStyle.Line;

        /// <summary>The line style of the marker cursor.</summary>
        public CursorLineStyle CursorLineStyle
        {
            get => _Marker?.LineStyle ?? CursorLineStyle.None;
            set { if (_Marker != null) _Marker.LineStyle = value; }
        }

        /// <summary>The images of the marker cursor.</summary>
        public List<BitmapTexture> CursorImages => _Marker?.CursorImages ?? new List<BitmapTexture>();

        /// <summary>The image of the marker cursor shown.</summary>
        public int CursorIndex
        {
            get => _Marker?.CursorIndex ?? 0;
            set { if (_Marker != null) _Marker.CursorIndex = value; }
        }

        public List<IDropRender> Cursors { get; } = new List<IDropRender>();

        /// <summary>The vertical place of the plot's marker (virtual).</summary>
        public float VerticalOffset
        {
            get => _VerticalOffset;
            set
            {
                if (_VerticalOffset == value) return;
                _VerticalOffset = value;
                if (_Marker != null) _Marker.Local = value;
                VerticalOffsetChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<float> VerticalOffsetChanged;

        /// <summary>The virtual X of the first sample drawn.</summary>
        public float HorizontalOffset { get; set; }

        /// <summary>Samples per virtual X unit.</summary>
        public float SampleRate { get; set; } = 1;

        public bool IsFocused { get; set; }

        /// <summary>Pixels added around the plot area for this plot.</summary>
        public Padding Margin { get; set; }

        internal Color DrawColor => RenderContext.Dim(Color, Brightness);

        internal sealed override void Render(RenderContext context)
        {
            var area = context.Area;
            var local = new RenderContext(context.Graphics,
                RectangleF.FromLTRB(area.Left + Margin.Left, area.Top + Margin.Top, area.Right - Margin.Right, area.Bottom - Margin.Bottom),
                context.Range, context.ClientSize);
            RenderData(local);
            if (LabelVisibility && !string.IsNullOrEmpty(Label))
            {
                if (LabelPlot.TextLocal.IsEmpty) LabelPlot.TextLocal = new PointF(context.Range.MinX + 20 * context.UnitsPerPixelX, VerticalOffset);
                LabelPlot.Draw(local, Label, DrawColor, FontSize);
            }
            foreach (var cursor in Cursors.OfType<CursorPlot>())
            {
                cursor.Color = cursor == _Marker ? Color : cursor.Color;
                cursor.Brightness = Brightness;
                if (cursor.Visibily) cursor.Render(local);
            }
        }

        internal abstract void RenderData(RenderContext context);

        internal override IPointerTarget HitTest(PointF point, RenderContext layout)
        {
            foreach (var cursor in Cursors.OfType<CursorPlot>())
            {
                var target = cursor.Visibily ? cursor.HitTest(point, layout) : null;
                if (target != null) return target;
            }
            return LabelVisibility && !string.IsNullOrEmpty(Label) && LabelPlot.Hit(layout, point) ? LabelPlot : null;
        }
    }

    /// <summary>
    /// A cursor: a marker image at an edge of the plot and an optional line across it. Local is its
    /// place (Y for cursors on the left or right edge, X for cursors on the top, middle or bottom).
    /// </summary>
    public class CursorPlot : Renderable, IDropRender, IPointerTarget
    {
        private float _Local;
        private TouchRegion? _MouseDownRegion;
        private TouchRegion? _MouseUpRegion;
        private VerticalAlignment? _Vertical;
        private HorizontalAlignment? _Horizontal;
        private RectangleF _LastImage;
        private bool _Held;

        public CursorPlot(IVeldridContent content) : base(content) { }

        public Color Color { get; set; } = Color.White;

        public List<BitmapTexture> CursorImages { get; } = new List<BitmapTexture>();

        public int CursorIndex { get; set; }

        public CursorLineStyle LineStyle { get; set; } = CursorLineStyle.None;

        public Position Position { get; set; } = Position.Left;

        public VerticalAlignment VerticalAlignment
        {
            get => _Vertical ?? (IsVertical ? (Position == Position.Bottom || Position == Position.Position3 ? VerticalAlignment.Bottom : VerticalAlignment.Top) : VerticalAlignment.Middle);
            set => _Vertical = value;
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get => _Horizontal ?? (IsVertical ? HorizontalAlignment.Center : (Position == Position.Right || Position == Position.Position2 ? HorizontalAlignment.Right : HorizontalAlignment.Left));
            set => _Horizontal = value;
        }

        /// <summary>Pixels between the marker image and the edge it sits on.</summary>
        public Padding Margin { get; set; }

        public TouchRegion MouseDownRegion { get => _MouseDownRegion ?? _MouseUpRegion ?? TouchRegion.Left; set => _MouseDownRegion = value; }

        public TouchRegion MouseUpRegion { get => _MouseUpRegion ?? _MouseDownRegion ?? TouchRegion.Left; set => _MouseUpRegion = value; }

        /// <summary>The place of the cursor (virtual X or Y, see the class summary).</summary>
        public float Local
        {
            get => _Local;
            set
            {
                if (_Local == value) return;
                _Local = value;
                LocalChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<float> LocalChanged;

        public event EventHandler<PointF> Dragged;

        public event EventHandler<PointF> MouseDown;

        public event EventHandler<PointF> MouseUp;

        /// <summary>Whether Local is an X (the cursor line is vertical).</summary>
        internal bool IsVertical => Position is Position.Top or Position.Bottom or Position.Middle or Position.Position1 or Position.Position3;

        /// <summary>When set, a drag moves Local to the pointer before Dragged is raised.</summary>
        internal bool MovesWithPointer { get; set; }

        /// <summary>Limits a drag may move Local to (virtual).</summary>
        internal Func<float, float> DragFilter { get; set; }

        internal BitmapTexture CurrentImage => CursorIndex >= 0 && CursorIndex < CursorImages.Count ? CursorImages[CursorIndex] : null;

        /// <summary>The size of the current marker image in virtual units (X wide, Y high).</summary>
        public PointF GetVirtualSize()
        {
            var image = CurrentImage;
            if (image == null) return PointF.Empty;
            var layout = RenderContext.ForLayout(Content);
            return new PointF(image.Width * layout.UnitsPerPixelX, image.Height * layout.UnitsPerPixelY);
        }

        /// <summary>Whether a virtual point lies on the part of the cursor that takes the pointer.</summary>
        public bool IsMouseDownRegion(PointF point) => Visibily && Contains(RenderContext.ForLayout(Content), point, MouseDownRegion);

        internal PointF Anchor(RenderContext context)
        {
            var area = context.Area;
            if (IsVertical)
            {
                float y = Position is Position.Bottom or Position.Position3 ? area.Bottom - Margin.Bottom : area.Top + Margin.Top;
                return new PointF(context.X(Local), y);
            }
            float x = Position is Position.Right or Position.Position2 ? area.Right - Margin.Right : area.Left + Margin.Left;
            return new PointF(x, context.Y(Local));
        }

        internal RectangleF ImageRect(RenderContext context)
        {
            var image = CurrentImage;
            var size = image == null ? new SizeF(10, 10) : new SizeF(image.Width, image.Height);
            return TextDrawer.Place(size, Anchor(context), HorizontalAlignment, VerticalAlignment);
        }

        private bool Contains(RenderContext layout, PointF point, TouchRegion region)
        {
            var pixel = layout.ToPixel(point);
            var image = ImageRect(layout);
            image.Inflate(3, 3);
            switch (region)
            {
                case TouchRegion.Round:
                    var center = new PointF(image.X + image.Width / 2, image.Y + image.Height / 2);
                    float radius = Math.Max(image.Width, image.Height) / 2 + 4;
                    return Math.Pow(pixel.X - center.X, 2) + Math.Pow(pixel.Y - center.Y, 2) <= radius * radius;
                case TouchRegion.RowBound:
                    return IsVertical ? pixel.X >= image.Left && pixel.X <= image.Right : pixel.Y >= image.Top && pixel.Y <= image.Bottom;
                case TouchRegion.EntireChart:
                    var line = IsVertical ? Math.Abs(pixel.X - layout.X(Local)) : Math.Abs(pixel.Y - layout.Y(Local));
                    return image.Contains(pixel) || line <= 6;
                default:
                    return image.Contains(pixel);
            }
        }

        internal override IPointerTarget HitTest(PointF point, RenderContext layout) =>
            Visibily && Contains(layout, point, MouseDownRegion) ? this : null;

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var color = RenderContext.Dim(Color, Brightness);
            var dash = LineDash(LineStyle, _Held);
            if (dash != null)
            {
                using var pen = LineDrawer.Pen(color, LineStyle == CursorLineStyle.Focus ? 2f : 1f, dash.Value);
                var area = context.Area;
                if (IsVertical) g.DrawLine(pen, context.X(Local), area.Top, context.X(Local), area.Bottom);
                else g.DrawLine(pen, area.Left, context.Y(Local), area.Right, context.Y(Local));
            }
            var rect = ImageRect(context);
            _LastImage = rect;
            var image = CurrentImage;
            if (image?.Bitmap != null)
            {
                g.DrawImage(image.Bitmap, rect);
            }
            else
            {
                using var brush = new SolidBrush(color);
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>The dash of the cursor line, or null for no line.</summary>
        internal static DashStyle? LineDash(CursorLineStyle style, bool held) => style switch
        {
            CursorLineStyle.None or CursorLineStyle.Direct or CursorLineStyle.Vertical or CursorLineStyle.Wiggly => null,
            CursorLineStyle.DashLine => held ? DashStyle.Dash : null,
            CursorLineStyle.UnFocus => DashStyle.Dot,
            CursorLineStyle.Dash or CursorLineStyle.Dashed or CursorLineStyle.DashedLine or CursorLineStyle.HorizontalDashLine or CursorLineStyle.VerticalDash => DashStyle.Dash,
            CursorLineStyle.Dashdot => DashStyle.DashDot,
            _ => DashStyle.Solid,
        };

        void IPointerTarget.PointerDown(PointerMessage message)
        {
            _Held = true;
            MouseDown?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerMove(PointerMessage message)
        {
            if (MovesWithPointer)
            {
                var value = IsVertical ? message.Point.X : message.Point.Y;
                Local = DragFilter?.Invoke(value) ?? value;
            }
            Dragged?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerUp(PointerMessage message)
        {
            _Held = false;
            MouseUp?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerDoubleClick(PointerMessage message) { }
    }
}
