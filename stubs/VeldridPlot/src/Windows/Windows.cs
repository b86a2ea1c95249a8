// Stand-in for the GPU plot library's Windows Forms side (Veldrid.Windows.Winform, Veldrid.Windows.Plot)
// and its coordinate tools (Veldrid.Common.Tools). VeldridControl has no GPU swap chain: DoRender
// invalidates it and OnPaint draws the axes, the series, the overlays and the cursors with GDI+.
// The pointer drags the item under it; on the background it raises the Touch* gestures.
using System.Numerics;
using System.Windows.Forms;
using Veldrid.Common;
using Veldrid.Common.Button;
using Veldrid.Common.Message;
using Veldrid.Common.Plot;
using Veldrid.Common.VeldridRender;

namespace Veldrid.Windows.Winform
{
    /// <summary>The direction of a pinch (mouse wheel) gesture.</summary>
    public enum ScaleDirection
    {
        Horizontal,
        Vertical,
        Both,
    }

    /// <summary>The control that shows one plot scene.</summary>
    public class VeldridControl : Control
    {
        private readonly VeldridContent _Content = new VeldridContent();
        private IPointerTarget _Capture;
        private Point _Last;
        private bool _Pressed;

        public VeldridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            Axes.Add(new LineAxis(_Content));
        }

        public IVeldridContent Content => _Content;

        /// <summary>Traces and overlays, drawn in ZIndex order.</summary>
        public RenderList<Renderable> Series { get; } = new RenderList<Renderable>();

        /// <summary>Axis systems: grids behind everything, labels over the series.</summary>
        public RenderList<Renderable> Axes { get; } = new RenderList<Renderable>();

        /// <summary>Cursors, drawn over everything else.</summary>
        public RenderList<Renderable> Cursors { get; } = new RenderList<Renderable>();

        /// <summary>Other overlays (zoom rectangle), drawn over the series.</summary>
        public RenderList<Renderable> Sundries { get; } = new RenderList<Renderable>();

        /// <summary>A press on the background (pixels).</summary>
        public event Action<int, int> TouchDown;

        /// <summary>A release after a background press (pixels).</summary>
        public event Action<int, int> TouchUp;

        /// <summary>A move after a background press: pixels, and the pixel distance since the last move.</summary>
        public event Action<int, int, int, int> TouchMove;

        /// <summary>A pinch: above 1 spreads (zoom in), below 1 pinches.</summary>
        public event Action<float, ScaleDirection> TouchScale;

        /// <summary>Draws the scene again (from any thread).</summary>
        public void DoRender()
        {
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired) BeginInvoke((Action)Invalidate);
            else Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            _Content.WindowSize = ClientSize;
            base.OnSizeChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            _Content.WindowSize = ClientSize;
            base.OnHandleCreated(e);
        }

        private RectangleF PlotArea()
        {
            var area = new RectangleF(0, 0, Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            if (Axes.OfType<LineAxis>().FirstOrDefault() is LineAxis axis)
            {
                var m = axis.Margin;
                area = RectangleF.FromLTRB(area.Left + m.Left, area.Top + m.Top, area.Right - m.Right, area.Bottom - m.Bottom);
            }
            return area.Width > 1 && area.Height > 1 ? area : new RectangleF(0, 0, Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _Content.WindowSize = ClientSize;
            var area = PlotArea();
            _Content.PlotArea = area;
            var context = new RenderContext(e.Graphics, area, _Content.Range, ClientSize);
            var axes = Axes.OrderBy(x => x.ZIndex).ToArray();
            foreach (var axis in axes) context.Draw(axis);
            foreach (var item in Series.OrderBy(x => x.ZIndex)) context.Draw(item);
            foreach (var item in Sundries.OrderBy(x => x.ZIndex)) context.Draw(item);
            foreach (var axis in axes.OfType<BaseAxis>().Where(x => x.Visibily && !x.IsDisposed)) axis.RenderLabels(context);
            foreach (var item in Cursors.OrderBy(x => x.ZIndex)) context.Draw(item);
            _Content.RaiseRendered();
        }

        private PointerMessage Message(Point pixel)
        {
            var layout = RenderContext.ForLayout(_Content);
            return new PointerMessage(pixel, layout.ToVirtual(pixel));
        }

        /// <summary>The item part under a virtual point: cursors first, then overlays, then series (top first).</summary>
        private IPointerTarget HitTest(PointF point)
        {
            var layout = RenderContext.ForLayout(_Content);
            foreach (var list in new[] { Cursors, Sundries, Series })
            {
                foreach (var item in list.OrderByDescending(x => x.ZIndex))
                {
                    if (!item.Visibily || item.IsDisposed) continue;
                    var target = item.HitTest(point, layout);
                    if (target != null) return target;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var message = Message(e.Location);
            _Pressed = true;
            _Last = e.Location;
            _Capture = HitTest(message.Point);
            if (_Capture != null) _Capture.PointerDown(message);
            else TouchDown?.Invoke(e.X, e.Y);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_Pressed) return;
            if (_Capture != null) _Capture.PointerMove(Message(e.Location));
            else TouchMove?.Invoke(e.X, e.Y, e.X - _Last.X, e.Y - _Last.Y);
            _Last = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_Pressed || e.Button != MouseButtons.Left) return;
            _Pressed = false;
            var capture = _Capture;
            _Capture = null;
            if (capture != null) capture.PointerUp(Message(e.Location));
            else TouchUp?.Invoke(e.X, e.Y);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var message = Message(e.Location);
            HitTest(message.Point)?.PointerDoubleClick(message);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            var keys = ModifierKeys;
            var direction = (keys & Keys.Control) != 0 ? ScaleDirection.Both : (keys & Keys.Shift) != 0 ? ScaleDirection.Horizontal : ScaleDirection.Vertical;
            TouchScale?.Invoke(e.Delta > 0 ? 1.1f : 1 / 1.1f, direction);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var list in new[] { Series, Axes, Cursors, Sundries })
                {
                    foreach (var item in list) item.Dispose();
                    list.Clear();
                }
            }
            base.Dispose(disposing);
        }
    }
}

namespace Veldrid.Windows.Plot
{
    /// <summary>
    /// A line through XY point pairs (XY mode, SOA, PSRR). X values are centred on the middle of the
    /// X range; the markers are YCursorPlot (left edge, at VerticalOffset) and XCursorPlot (bottom edge).
    /// </summary>
    public class LinePlotXY : LinePlot
    {
        private readonly int _MaxPoints;

        public LinePlotXY(IVeldridContent content, int maxPointsPerRow) : base(content)
        {
            _MaxPoints = Math.Max(1, maxPointsPerRow);
            XCursorPlot = new CursorPlot(content) { Position = Position.Bottom };
            Cursors.Add(XCursorPlot);
        }

        public CursorPlot YCursorPlot => (CursorPlot)Cursors[0];

        public CursorPlot XCursorPlot { get; }

        /// <summary>The X place of the X marker (virtual).</summary>
        public float XVerticalOffset { get; set; }

        /// <summary>Pairs xs[r, c] with ys[r, c].</summary>
        public void UpdatePoints(double[,] xs, double[,] ys)
        {
            if (xs == null || ys == null)
            {
                SetPoints(new PointF[0]);
                return;
            }
            var center = (LineRange.MinX + LineRange.MaxX) / 2;
            int rows = Math.Min(xs.GetLength(0), ys.GetLength(0));
            int columns = Math.Min(Math.Min(xs.GetLength(1), ys.GetLength(1)), _MaxPoints);
            var points = new List<PointF>(rows * (columns + 1));
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++) points.Add(new PointF((float)(xs[r, c] + center), (float)ys[r, c]));
                points.Add(new PointF(float.NaN, float.NaN));
            }
            SetPoints(points.ToArray());
        }
    }
}

namespace Veldrid.Common.Tools
{
    /// <summary>Converts between pixels of the control and the virtual coordinates of a plot.</summary>
    public static class AxesTransfer
    {
        public static PointF LocalPointToVirtualPoint(Renderable plot, Vector2 pixel)
        {
            if (plot == null) throw new ArgumentNullException(nameof(plot));
            return RenderContext.ForLayout(plot.Content).ToVirtual(new PointF(pixel.X, pixel.Y));
        }
    }
}
