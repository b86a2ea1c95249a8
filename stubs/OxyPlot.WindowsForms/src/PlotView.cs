// Stand-in for OxyPlot.WindowsForms' PlotView (OxyPlot.WindowsForms is not served): a Control that
// draws the served OxyPlot.Core PlotModel through GdiRenderContext and hands mouse input to
// OxyPlot.Core's PlotController (pan, zoom, tracker as the model's controller defines them).
using System.ComponentModel;

namespace OxyPlot.WindowsForms
{
    public class PlotView : Control, IPlotView
    {
        private readonly object _InvalidateLock = new object();
        private PlotModel _Model;
        private IPlotController _DefaultController;
        private bool _UpdateData = true;
        private bool _Invalidated = true;
        private OxyRect? _ZoomRectangle;
        private string _Tracker;
        private ScreenPoint _TrackerPosition;

        public PlotView()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PlotModel Model
        {
            get => _Model;
            set
            {
                if (_Model == value) return;
                ((IPlotModel)_Model)?.AttachPlotView(null);
                _Model = value;
                ((IPlotModel)_Model)?.AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPlotController Controller { get; set; }

        public Cursor PanCursor { get; set; } = Cursors.Hand;

        public Cursor ZoomHorizontalCursor { get; set; } = Cursors.SizeWE;

        public Cursor ZoomRectangleCursor { get; set; } = Cursors.SizeNWSE;

        public Cursor ZoomVerticalCursor { get; set; } = Cursors.SizeNS;

        public PlotModel ActualModel => _Model;

        Model IView.ActualModel => _Model;

        public IController ActualController => Controller ?? (_DefaultController ??= new PlotController());

        public OxyRect ClientArea => new OxyRect(0, 0, ClientSize.Width, ClientSize.Height);

        /// <summary>
        /// Marks the model for an update (with its data re-read from the series' sources when
        /// <paramref name="updateData"/>) and repaints; may be called from any thread.
        /// </summary>
        public void InvalidatePlot(bool updateData = true)
        {
            lock (_InvalidateLock)
            {
                _Invalidated = true;
                _UpdateData |= updateData;
            }
            if (!IsHandleCreated) return;
            if (InvokeRequired) BeginInvoke(new Action(Invalidate));
            else Invalidate();
        }

        public void ShowTracker(TrackerHitResult trackerHitResult)
        {
            _Tracker = trackerHitResult?.Text;
            _TrackerPosition = trackerHitResult?.Position ?? default;
            Invalidate();
        }

        public void HideTracker()
        {
            _Tracker = null;
            Invalidate();
        }

        public void ShowZoomRectangle(OxyRect rectangle)
        {
            _ZoomRectangle = rectangle;
            Invalidate();
        }

        public void HideZoomRectangle()
        {
            _ZoomRectangle = null;
            Invalidate();
        }

        public void SetClipboardText(string text) => Clipboard.SetText(text);

        public void SetCursorType(CursorType cursorType)
        {
            Cursor = cursorType switch
            {
                CursorType.Pan => PanCursor,
                CursorType.ZoomRectangle => ZoomRectangleCursor,
                CursorType.ZoomHorizontal => ZoomHorizontalCursor,
                CursorType.ZoomVertical => ZoomVerticalCursor,
                _ => Cursors.Arrow,
            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var model = (IPlotModel)_Model;
            if (model == null) return;
            lock (_Model.SyncRoot)
            {
                bool update, updateData;
                lock (_InvalidateLock)
                {
                    update = _Invalidated;
                    updateData = _UpdateData;
                    _Invalidated = _UpdateData = false;
                }
                if (update) model.Update(updateData);
                using var rc = new GdiRenderContext(e.Graphics);
                model.Render(rc, ClientArea);
                if (_ZoomRectangle is OxyRect zoom)
                {
                    using var fill = new SolidBrush(Color.FromArgb(40, Color.Yellow));
                    var r = new RectangleF((float)zoom.Left, (float)zoom.Top, (float)zoom.Width, (float)zoom.Height);
                    e.Graphics.FillRectangle(fill, r);
                    e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                }
                if (_Tracker != null)
                {
                    using var font = new Font(Font.FontFamily, 9F);
                    var size = e.Graphics.MeasureString(_Tracker, font);
                    var at = new PointF((float)_TrackerPosition.X + 8, (float)_TrackerPosition.Y - size.Height - 8);
                    e.Graphics.FillRectangle(Brushes.LightYellow, at.X, at.Y, size.Width, size.Height);
                    e.Graphics.DrawString(_Tracker, font, Brushes.Black, at);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Capture = true;
            ActualController.HandleMouseDown(this, new OxyMouseDownEventArgs
            {
                ChangedButton = ToButton(e.Button),
                ClickCount = e.Clicks,
                Position = new ScreenPoint(e.X, e.Y),
                ModifierKeys = Modifiers(),
            });
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ActualController.HandleMouseMove(this, new OxyMouseEventArgs { Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Capture = false;
            ActualController.HandleMouseUp(this, new OxyMouseEventArgs { Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ActualController.HandleMouseWheel(this, new OxyMouseWheelEventArgs { Delta = e.Delta, Position = new ScreenPoint(e.X, e.Y), ModifierKeys = Modifiers() });
        }

        private static OxyMouseButton ToButton(MouseButtons button) => button switch
        {
            MouseButtons.Left => OxyMouseButton.Left,
            MouseButtons.Middle => OxyMouseButton.Middle,
            MouseButtons.Right => OxyMouseButton.Right,
            MouseButtons.XButton1 => OxyMouseButton.XButton1,
            MouseButtons.XButton2 => OxyMouseButton.XButton2,
            _ => OxyMouseButton.None,
        };

        private static OxyModifierKeys Modifiers()
        {
            var keys = OxyModifierKeys.None;
            if ((ModifierKeys & Keys.Shift) == Keys.Shift) keys |= OxyModifierKeys.Shift;
            if ((ModifierKeys & Keys.Control) == Keys.Control) keys |= OxyModifierKeys.Control;
            if ((ModifierKeys & Keys.Alt) == Keys.Alt) keys |= OxyModifierKeys.Alt;
            return keys;
        }
    }
}
