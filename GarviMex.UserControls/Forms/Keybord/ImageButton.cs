using GarviMex.UserControls.Utilities;

namespace GarviMex.UserControls.Forms.Keybord
{
    /// <summary>
    /// One key of the on-screen keyboard, drawn on its KeyboardForm (not a control of its own).
    /// A press and release inside the key is a click: it sends the key (SendKeys). Caps and the
    /// combination keys (Shift, Ctrl, Alt) latch: each click toggles IsChecked and sends the new
    /// state (IsUp = released). Keys that AllowBatter repeat while held down.
    /// </summary>
    internal class ImageButton
    {
        private const float Radius = 4;
        private bool _pressed;
        private bool _repeated;
        private bool _isMouseIn;
        private Timer _batterTimer;
        private SizeF _normalSize;

        public ImageButton(Keys keyChar, bool isCaps, bool isCombination, List<Keys> extendKeys)
        {
            KeyChar = keyChar;
            IsCaps = isCaps;
            IsCombination = isCombination;
            RelationalKeys = new List<Keys> { keyChar };
            if (extendKeys != null) RelationalKeys.AddRange(extendKeys);
            TextInfos.PropertyChanged += (_, _) => Draw = false;
        }

        public class SendKeysArgs : EventArgs
        {
            public Keys KeyChar { get; set; }

            /// <summary>For a latching key: it was released (unchecked).</summary>
            public bool IsUp { get; set; }

            public bool IsCaps { get; set; }
        }

        public event EventHandler<SendKeysArgs> SendKeys;

        /// <summary>The key this button sends.</summary>
        public Keys KeyChar { get; private set; }

        /// <summary>Physical keys shown as presses of this button.</summary>
        public List<Keys> RelationalKeys { get; }

        /// <summary>What the key draws: texts and SVG paths.</summary>
        public PropertyChangedList<BaseInfo> TextInfos { get; } = new PropertyChangedList<BaseInfo>();

        /// <summary>The character the key types: the text drawn as the key character, or "".</summary>
        public string Text => TextInfos.OfType<TextInfo>().FirstOrDefault(x => x.IsKeyChar)?.Text ?? "";

        public int Row { get; set; }
        public int Colnum { get; set; }
        public double WidthRatio { get; set; } = 1;
        public double SkipWidthRatio { get; set; }
        public bool AllowBatter { get; set; }
        public RectangleF Bounds { get; set; }
        public Func<Color> ParentBackColor { get; set; }
        public KeyboardForm _Parent;

        public bool IsCaps { get; }
        public bool IsCombination { get; }
        public bool IsChecked { get; set; }
        public bool IsFirst { get; set; } = true;

        /// <summary>False while the key needs drawing again.</summary>
        public bool Draw { get; set; }

        public bool IsMouseIn
        {
            get => _isMouseIn;
            set
            {
                if (_isMouseIn == value) return;
                _isMouseIn = value;
                Draw = false;
            }
        }

        public void SetNomalSize(float height, float width) => _normalSize = new SizeF(width, height);

        /// <summary>Makes the button send another key (the Fn layer).</summary>
        public void SetKey(Keys key)
        {
            RelationalKeys.Remove(KeyChar);
            KeyChar = key;
            RelationalKeys.Insert(0, key);
            Draw = false;
        }

        public void OnClick()
        {
            var args = new SendKeysArgs { KeyChar = KeyChar, IsCaps = IsCaps };
            if (IsCaps || IsCombination)
            {
                IsChecked = !IsChecked;
                args.IsUp = !IsChecked;
            }
            Draw = false;
            SendKeys?.Invoke(this, args);
            Refresh();
        }

        public void Click(Point point)
        {
            if (Bounds.Contains(point)) OnClick();
        }

        public void MouseDown(Point point)
        {
            if (!Bounds.Contains(point)) return;
            _pressed = true;
            _repeated = false;
            if (!IsCaps && !IsCombination) IsChecked = true;
            if (AllowBatter)
            {
                _batterTimer ??= CreateBatterTimer();
                _batterTimer.Interval = 500;
                _batterTimer.Start();
            }
            Refresh();
        }

        public void MouseUp(Point point)
        {
            if (!_pressed) return;
            _pressed = false;
            _batterTimer?.Stop();
            if (!IsCaps && !IsCombination) IsChecked = false;
            if (Bounds.Contains(point) && !_repeated) OnClick();
            else Refresh();
        }

        public void MouseMove(Point point)
        {
            var inside = Bounds.Contains(point);
            if (inside == IsMouseIn) return;
            IsMouseIn = inside;
            Refresh();
        }

        private Timer CreateBatterTimer()
        {
            var timer = new Timer();
            timer.Tick += (_, _) =>
            {
                if (!_pressed)
                {
                    timer.Stop();
                    return;
                }
                timer.Interval = 80;
                _repeated = true;
                OnClick();
            };
            return timer;
        }

        /// <summary>Draws the key again on its form.</summary>
        public void Refresh()
        {
            if (_Parent == null || _Parent.IsDisposed || !_Parent.Visible || !_Parent.IsHandleCreated) return;
            using var g = _Parent.CreateGraphics();
            var back = ParentBackColor?.Invoke() ?? _Parent.BackColor;
            using (var brush = new SolidBrush(back))
                g.FillRectangle(brush, Rectangle.Ceiling(Bounds));
            DrawButton(g);
        }

        public void DrawButton(Graphics g)
        {
            if (_Parent == null) return;
            var back = IsChecked || _pressed ? _Parent.ButtonClickedBackColor
                : IsMouseIn ? _Parent.ButtonMouseInBackColor : _Parent.ButtonNomalBackColor;
            var smoothing = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var path = SvgPathDrawing.RoundRect(Bounds, Radius))
            using (var brush = new SolidBrush(back))
                g.FillPath(brush, path);

            var inner = RectangleF.Inflate(Bounds, -6, -4);
            foreach (var info in TextInfos.Where(x => x.Visible))
            {
                if (info is TextInfo text && !string.IsNullOrEmpty(text.Text))
                {
                    var font = text.Font ?? _Parent.Font;
                    TextRenderer.DrawText(g, text.Text, font, Rectangle.Round(inner), text.ForeColor,
                        SvgPathDrawing.ToTextFormat(text.Poisition) | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                }
                else if (info is PathInfo path && !string.IsNullOrEmpty(path.SvgText))
                {
                    var size = new SizeF(Math.Min(path.Width, inner.Width), Math.Min(path.Height, inner.Height));
                    var target = Align(inner, size, path.Poisition);
                    using var gp = SvgPathDrawing.ToGraphicsPath(path.SvgText, target);
                    using var fill = new SolidBrush(Color.FromArgb((int)(Math.Clamp(path.FillOpacity, 0f, 1f) * 255), path.FillColor));
                    g.FillPath(fill, gp);
                    if (path.StrokeWidth > 0)
                    {
                        using var pen = new Pen(Color.FromArgb((int)(Math.Clamp(path.StrokeOpacity, 0f, 1f) * 255), path.StrokeColor), path.StrokeWidth);
                        g.DrawPath(pen, gp);
                    }
                }
            }
            g.SmoothingMode = smoothing;
            Draw = true;
            IsFirst = false;
        }

        private static RectangleF Align(RectangleF area, SizeF size, ContentAlignment alignment)
        {
            float x = area.X + (area.Width - size.Width) / 2, y = area.Y + (area.Height - size.Height) / 2;
            switch (alignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft: x = area.X; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: x = area.Right - size.Width; break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight: y = area.Y; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: y = area.Bottom - size.Height; break;
            }
            return new RectangleF(new PointF(x, y), size);
        }
    }
}
