using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// On/off switch: a track with a slider that moves to the right when Checked; shows Text off
    /// and CheckedText on. A click (or DropKey) toggles it and raises CheckedChangedEvent.
    /// </summary>
    public class GarviMexSwitchButton : Control, ILanguageControl, IStylize
    {
        public enum Shape
        {
            Rectangle,
            Round,
        }

        private bool _checked;
        private float _position;
        private Timer _animation;
        private int _step;
        private Color borderColor = Color.Black;
        private int borderThickness;
        private Color checkedBackColor = DefaultStyleConfig.DefaultCheckedBackColor;
        private Color checkedForeColor = DefaultStyleConfig.DefaultCheckedForeColor;
        private Color checkedSliderColor = DefaultStyleConfig.DefaultIconForeColor;
        private Color sliderColor = DefaultStyleConfig.DefaultIconForeColor;
        private Color focusBorderColor = DefaultStyleConfig.DefaultFocusBorderColor;
        private int sliderButtonWidth = 30;
        private string checkedText = "";
        private Shape switchShape = Shape.Rectangle;

        public GarviMexSwitchButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Size = new Size(100, 30);
            Cursor = Cursors.Hand;
        }

        public event EventHandler CheckedChangedEvent;

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")] public LanguagePattern LanguagePattern { get; set; }
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }

        [Category("RalvoDor")]
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                StartMove();
                CheckedChangedEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        [Category("RalvoDor")] public string CheckedText { get => checkedText; set => this.SetAndRefresh(ref checkedText, value ?? ""); }
        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        [Category("RalvoDor")] public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }
        [Category("RalvoDor")] public Color CheckedBackColor { get => checkedBackColor; set => this.SetAndRefresh(ref checkedBackColor, value); }
        [Category("RalvoDor")] public Color CheckedForeColor { get => checkedForeColor; set => this.SetAndRefresh(ref checkedForeColor, value); }
        [Category("RalvoDor")] public Color CheckedSliderColor { get => checkedSliderColor; set => this.SetAndRefresh(ref checkedSliderColor, value); }
        [Category("RalvoDor")] public Color SliderColor { get => sliderColor; set => this.SetAndRefresh(ref sliderColor, value); }
        [Category("RalvoDor")] public Color FocusBorderColor { get => focusBorderColor; set => this.SetAndRefresh(ref focusBorderColor, value); }
        [Category("RalvoDor")] public int SliderButtonWidth { get => sliderButtonWidth; set => this.SetAndRefresh(ref sliderButtonWidth, value); }
        [Category("RalvoDor")] public Shape SwitchShape { get => switchShape; set => this.SetAndRefresh(ref switchShape, value); }
        [Category("RalvoDor")] public Keys DropKey { get; set; } = Keys.Space;

        /// <summary>Move the slider in steps instead of at once.</summary>
        [Category("RalvoDor")] public bool UseAnimation { get; set; }

        /// <summary>Number of steps of the slider's move.</summary>
        [Category("RalvoDor")] public int AnimationCount { get; set; } = 8;

        /// <summary>Easing of the move: progress 0..1 to position 0..1 (null: linear).</summary>
        [Browsable(false)] public Func<double, double> AnimationFunc { get; set; }

        [Category("RalvoDor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height { get => base.Height; set => base.Height = value; }

        private void StartMove()
        {
            if (!UseAnimation || AnimationCount <= 1 || !IsHandleCreated)
            {
                _position = _checked ? 1 : 0;
                Invalidate();
                return;
            }
            _step = 0;
            _animation ??= new Timer { Interval = 15 };
            _animation.Tick -= Animate;
            _animation.Tick += Animate;
            _animation.Start();
        }

        private void Animate(object sender, EventArgs e)
        {
            _step++;
            double t = Math.Min(1, (double)_step / AnimationCount);
            double eased = AnimationFunc?.Invoke(t) ?? t;
            _position = (float)(_checked ? eased : 1 - eased);
            if (t >= 1) _animation.Stop();
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == DropKey && DropKey != Keys.None) Checked = !Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (Parent != null) g.Clear(Parent.BackColor);
            g.SetSmoothMode(true);
            int radius = SwitchShape == Shape.Round ? Height / 2 : 0;
            Utilities.SvgPathDrawing.DrawBox(g, ClientRectangle, radius, _checked ? CheckedBackColor : BackColor, Focused ? FocusBorderColor : BorderColor, BorderThickness);
            int inset = Math.Max(2, BorderThickness + 1);
            int sliderWidth = Math.Min(SliderButtonWidth, Width - 2 * inset);
            float x = inset + (Width - 2 * inset - sliderWidth) * _position;
            var slider = new RectangleF(x, inset, sliderWidth, Height - 2 * inset);
            using (var path = Utilities.SvgPathDrawing.RoundRect(slider, radius == 0 ? 0 : slider.Height / 2))
            using (var brush = new SolidBrush(_checked ? CheckedSliderColor : SliderColor))
                g.FillPath(brush, path);
            g.SetSmoothMode(false);
            var textRect = _checked ? new Rectangle(inset, 0, (int)x - inset, Height) : new Rectangle((int)slider.Right, 0, Width - (int)slider.Right - inset, Height);
            TextRenderer.DrawText(g, _checked ? CheckedText : Text, Font, textRect, _checked ? CheckedForeColor : ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _animation?.Dispose();
            base.Dispose(disposing);
        }
    }
}
