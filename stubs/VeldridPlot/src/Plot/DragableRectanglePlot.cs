// Stand-in for the GPU plot library's user-drawn rectangles (Veldrid.Common.Plot.Plot): in Drag mode
// the pointer draws the rectangle (press at one corner, release at the other); afterwards it can be
// clicked and moved. Drawn with GDI+.
using Veldrid.Common.Button;
using Veldrid.Common.Message;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;

namespace Veldrid.Common.Plot.Plot
{
    public enum RectangleMode
    {
        /// <summary>The user draws the rectangle with the pointer first.</summary>
        Drag,
        /// <summary>The rectangle is placed by code.</summary>
        Fixed,
    }

    public enum FillType
    {
        None,
        Fill,
    }

    public class DragableRectanglePlot : Renderable, IPointerTarget
    {
        private bool _Drawing;
        private bool _Complete;
        private PointF _Start;
        private PointF _Last;

        public DragableRectanglePlot(IVeldridContent content) : base(content) { }

        public RectangleMode Mode { get; set; } = RectangleMode.Drag;
        public FillType Fill { get; set; } = FillType.None;
        public bool ShowVertex { get; set; }
        public Color Color { get; set; } = Color.DeepSkyBlue;

        /// <summary>The rectangle (virtual): X..X+Width, Y..Y+Height.</summary>
        public RectangleF Rect { get; set; }

        /// <summary>The corners: A top left, B top right, C bottom right, D bottom left (virtual).</summary>
        public (PointF A, PointF B, PointF C, PointF D) Bound =>
            (new PointF(Rect.Left, Rect.Bottom), new PointF(Rect.Right, Rect.Bottom), new PointF(Rect.Right, Rect.Top), new PointF(Rect.Left, Rect.Top));

        /// <summary>Raised when the user has drawn the rectangle.</summary>
        public event Action<DragableRectanglePlot> DrawComplete;

        /// <summary>Raised when the drawn rectangle is pressed (virtual point).</summary>
        public event Action<DragableRectanglePlot, PointF> Clicked;

        public bool IsInRectangle(PointF point) =>
            Visibily && point.X >= Rect.Left && point.X <= Rect.Right && point.Y >= Rect.Top && point.Y <= Rect.Bottom;

        internal override IPointerTarget HitTest(PointF point, RenderContext layout) =>
            (Mode == RectangleMode.Drag && !_Complete) || IsInRectangle(point) ? this : null;

        void IPointerTarget.PointerDown(PointerMessage message)
        {
            _Last = message.Point;
            if (Mode == RectangleMode.Drag && !_Complete)
            {
                _Drawing = true;
                _Start = message.Point;
                Rect = new RectangleF(message.Point, SizeF.Empty);
                return;
            }
            Clicked?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerMove(PointerMessage message)
        {
            if (_Drawing)
            {
                var p = message.Point;
                Rect = RectangleF.FromLTRB(Math.Min(_Start.X, p.X), Math.Min(_Start.Y, p.Y), Math.Max(_Start.X, p.X), Math.Max(_Start.Y, p.Y));
                return;
            }
            Rect = new RectangleF(Rect.X + message.Point.X - _Last.X, Rect.Y + message.Point.Y - _Last.Y, Rect.Width, Rect.Height);
            _Last = message.Point;
        }

        void IPointerTarget.PointerUp(PointerMessage message)
        {
            if (!_Drawing) return;
            _Drawing = false;
            _Complete = true;
            DrawComplete?.Invoke(this);
        }

        void IPointerTarget.PointerDoubleClick(PointerMessage message) { }

        internal override void Render(RenderContext context)
        {
            if (Rect.Width <= 0 && Rect.Height <= 0) return;
            var g = context.Graphics;
            var pixels = RectangleF.FromLTRB(context.X(Rect.Left), context.Y(Rect.Bottom), context.X(Rect.Right), context.Y(Rect.Top));
            var color = RenderContext.Dim(Color, Brightness);
            if (Fill == FillType.Fill)
            {
                using var brush = new SolidBrush(Color.FromArgb(color.A / 4, color));
                g.FillRectangle(brush, pixels);
            }
            using var pen = LineDrawer.Pen(color, 1.5f);
            g.DrawRectangle(pen, pixels.X, pixels.Y, pixels.Width, pixels.Height);
            if (!ShowVertex) return;
            using var vertex = new SolidBrush(color);
            foreach (var corner in new[] { new PointF(pixels.Left, pixels.Top), new PointF(pixels.Right, pixels.Top), new PointF(pixels.Right, pixels.Bottom), new PointF(pixels.Left, pixels.Bottom) })
            {
                g.FillRectangle(vertex, corner.X - 3, corner.Y - 3, 6, 6);
            }
        }
    }
}
