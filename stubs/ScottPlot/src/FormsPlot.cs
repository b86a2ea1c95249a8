// Stand-in for the maker's modified ScottPlot 4 (not served): ScottPlot.FormsPlot, the WinForms control
// that shows a Plot. Render() draws the plot into a bitmap (on the calling thread) and repaints the
// control with it. The mouse drags draggable plottables (markers, cursors, rectangles); elsewhere it
// acts as the touch screen: press / move / release become TouchDown / TouchMove / TouchUp and the
// wheel a pinch (TouchScale; Shift: vertical, Ctrl: both directions).
using ScottPlot.Plottable;

namespace ScottPlot
{
    /// <summary>The direction of a pinch gesture (FormsPlot.TouchScale).</summary>
    public enum ScaleDirection
    {
        Horizontal,
        Vertical,
        Both,
    }

    public class FormsPlot : UserControl
    {
        private readonly object _BitmapLock = new object();
        private Bitmap _Shown;
        private int _RenderVersion;
        private IDraggable _Dragging;
        private Point _LastMouse;
        private bool _Touching;

        public FormsPlot()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            Plot = new Plot(Math.Max(1, Width), Math.Max(1, Height));
        }

        public Plot Plot { get; }

        /// <summary>A plottable is being dragged (sender: the plottable).</summary>
        public event EventHandler PlottableDragged;
        /// <summary>A dragged plottable was released (sender: the plottable).</summary>
        public event EventHandler PlottableDropped;
        public event Action<int, int> TouchDown;
        public event Action<int, int> TouchUp;
        /// <summary>x, y and the movement since the last event, in pixels.</summary>
        public event Action<int, int, int, int> TouchMove;
        /// <summary>Pinch factor (above 1: spread, zoom in) and direction.</summary>
        public event Action<float, ScaleDirection> TouchScale;

        /// <summary>The bitmap shown now (a copy), or null before the first render.</summary>
        public Bitmap GetShownBitmap()
        {
            lock (_BitmapLock)
                return _Shown == null ? null : new Bitmap(_Shown);
        }

        /// <summary>
        /// Renders the plot at the control's size and shows it. The layout follows the control's size
        /// on every render, so recalculateLayout changes nothing here.
        /// </summary>
        public void Render(bool recalculateLayout = false, bool lowQuality = false)
        {
            int version = Volatile.Read(ref _RenderVersion);
            var bmp = Plot.Render(Math.Max(1, Width), Math.Max(1, Height), lowQuality);
            if (version != Volatile.Read(ref _RenderVersion))
            {
                // CancelRender was called meanwhile: this frame is dropped.
                bmp.Dispose();
                return;
            }
            Bitmap old;
            lock (_BitmapLock)
            {
                old = _Shown;
                _Shown = bmp;
            }
            old?.Dispose();
            if (IsHandleCreated && !IsDisposed)
            {
                if (InvokeRequired)
                    BeginInvoke(new Action(Invalidate));
                else
                    Invalidate();
            }
        }

        /// <summary>Drops the frames whose rendering is under way.</summary>
        public void CancelRender() => Interlocked.Increment(ref _RenderVersion);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (_BitmapLock)
            {
                if (_Shown != null)
                    e.Graphics.DrawImageUnscaled(_Shown, 0, 0);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Plot.Resize(Math.Max(1, Width), Math.Max(1, Height));
        }

        private PlotDimensions Dims => Plot.GetSettings(false).GetPlotDimensions(Math.Max(1, Width), Math.Max(1, Height));

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            _LastMouse = e.Location;
            var dims = Dims;
            _Dragging = Plot.GetDraggableUnderMouse(dims, e.X, e.Y);
            if (_Dragging != null)
            {
                _Dragging.PressAt(dims, e.X, e.Y);
                Render(lowQuality: true);
                return;
            }
            _Touching = true;
            TouchDown?.Invoke(e.X, e.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Dragging != null)
            {
                _Dragging.DragTo(Dims, e.X, e.Y);
                PlottableDragged?.Invoke(_Dragging, EventArgs.Empty);
                Render(lowQuality: true);
            }
            else if (_Touching)
            {
                int dx = e.X - _LastMouse.X, dy = e.Y - _LastMouse.Y;
                if (dx != 0 || dy != 0)
                    TouchMove?.Invoke(e.X, e.Y, dx, dy);
            }
            _LastMouse = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_Dragging != null)
            {
                var dropped = _Dragging;
                _Dragging = null;
                dropped.Release(Dims, e.X, e.Y);
                PlottableDropped?.Invoke(dropped, EventArgs.Empty);
                Render();
            }
            else if (_Touching)
            {
                _Touching = false;
                TouchUp?.Invoke(e.X, e.Y);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta == 0)
                return;
            var keys = ModifierKeys;
            var direction = keys.HasFlag(Keys.Control) ? ScaleDirection.Both
                : keys.HasFlag(Keys.Shift) ? ScaleDirection.Vertical
                : ScaleDirection.Horizontal;
            TouchScale?.Invoke(e.Delta > 0 ? Control.TouchSettings.WheelScaleStep : 1 / Control.TouchSettings.WheelScaleStep, direction);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (_BitmapLock)
                {
                    _Shown?.Dispose();
                    _Shown = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}

namespace ScottPlot.WinForms
{
    /// <summary>The same control under the name ScottPlot.WinForms.FormsPlot.</summary>
    public class FormsPlot : ScottPlot.FormsPlot
    {
    }
}

namespace ScottPlot.Control
{
    /// <summary>How a FormsPlot's mouse maps onto its touch events (ScottPlot.Control holds the control-side settings).</summary>
    public static class TouchSettings
    {
        /// <summary>Wheel step as a pinch factor.</summary>
        public const float WheelScaleStep = 1.1f;
    }
}
