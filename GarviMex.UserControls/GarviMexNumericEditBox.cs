using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;
using GarviMex.UserControls.Utilities;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Numeric box: a sub button (-), the value, an add button (+). The buttons step the value by
    /// Interval within MinValue..MaxValue (held down they repeat, faster with HoldOnSpeedLevel,
    /// unless DisableHoldOnInput) and raise SubClicked / AddClicked; ValueChanged gets (old, new).
    /// The first click on the value selects the box for the knob (EditValueOnceClicked), the next
    /// one asks for typed input (EditValueChicked). StringFormatFunc formats the value shown.
    /// </summary>
    public class GarviMexNumericEditBox : Control, ILanguageControl, IStylize, IKnob
    {
        public enum FocusImagePositionEnum
        {
            Left,
            Right,
            TopLeft,
        }

        /// <summary>Colours and border of a button in one state.</summary>
        public class ButtonBaseStyle
        {
            public Color BackColor { get; set; } = DefaultStyleConfig.DefaultTitleBackColor;
            public Color ForeColor { get; set; } = DefaultStyleConfig.DefaultContextForeColor;
            public Color BorderColor { get; set; } = Color.Transparent;
            public int BorderThickness { get; set; }
        }

        /// <summary>Looks of a button: normal, with the mouse over it, pressed.</summary>
        public class ButtonStyle
        {
            public ButtonBaseStyle NomalStyle { get; set; } = new ButtonBaseStyle();
            public ButtonBaseStyle MouseInStyle { get; set; } = new ButtonBaseStyle { BackColor = DefaultStyleConfig.DefaultCheckedBackColor, ForeColor = DefaultStyleConfig.DefaultTitleForeColor };
            public ButtonBaseStyle MouseClickStyle { get; set; } = new ButtonBaseStyle { BackColor = DefaultStyleConfig.DefaultCheckedBackColor, ForeColor = DefaultStyleConfig.DefaultTitleForeColor };
        }

        /// <summary>A step made by the add or sub button.</summary>
        public class NumericButtonEventData : EventArgs
        {
            public NumericButtonEventData(double value, double interval)
            {
                Value = value;
                Interval = interval;
            }

            /// <summary>The value after the step.</summary>
            public double Value { get; }

            public double Interval { get; }
        }

        private enum Part { None, Sub, Value, Add }

        private double _value;
        private double _maxValue = double.MaxValue;
        private double _minValue = double.MinValue;
        private Part _mouseIn;
        private Part _pressed;
        private Timer _holdTimer;
        private int _holdTicks;
        private bool _isFocusClicked;
        private bool adjustable;
        private bool fineEnable;
        private Color borderColor = Color.Black;
        private int borderThickness;
        private float iconWidthProportion = 1.6f;
        private Func<double, string> stringFormatFunc;

        public GarviMexNumericEditBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Size = new Size(180, 30);
            UpdateValueString();
        }

        #region Events

        public event EventHandler<(double, double)> ValueChanged;

        /// <summary>Raised by the first click on the value.</summary>
        public event EventHandler<double> EditValueOnceClicked;

        /// <summary>Called by the second click on the value (to type a new value).</summary>
        [Browsable(false)]
        public EventHandler<double> EditValueChicked { get; set; }

        public event EventHandler<NumericButtonEventData> AddClicked;

        public event EventHandler<NumericButtonEventData> SubClicked;

        public event Action<object, double> KnobMultiLeft;
        public event Action<object, double> KnobMultiRight;
        public event Action<object, double> PushMuti;
        public event Action OnLostKnobEvent;

        #endregion

        #region Properties

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")] public LanguagePattern LanguagePattern { get; set; }
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }
        /// <summary>Language key of the box's text, if it has one.</summary>
        [Category("RalvoDor")] public string LanguageKey { get; set; }

        [Category("RalvoDor")]
        public double Value
        {
            get => _value;
            set
            {
                var v = Math.Clamp(value, Math.Min(MinValue, MaxValue), Math.Max(MinValue, MaxValue));
                if (v == _value) return;
                var old = _value;
                _value = v;
                UpdateValueString();
                ValueChanged?.Invoke(this, (old, v));
            }
        }

        [Category("RalvoDor")] public double MaxValue { get => _maxValue; set { _maxValue = value; if (_value > value) Value = value; } }
        [Category("RalvoDor")] public double MinValue { get => _minValue; set { _minValue = value; if (_value < value) Value = value; } }
        /// <summary>Step of the add and sub buttons.</summary>
        [Category("RalvoDor")] public double Interval { get; set; } = 1;

        /// <summary>Text of the value; null: the value's own text.</summary>
        [Browsable(false)]
        public Func<double, string> StringFormatFunc { get => stringFormatFunc; set { stringFormatFunc = value; UpdateValueString(); } }

        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        [Category("RalvoDor")] public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }
        [Category("RalvoDor")] public Color ClickedBorderColor { get; set; } = Color.White;
        [Category("RalvoDor")] public Color FocusBoederColor { get; set; } = DefaultStyleConfig.DefaultFocusBorderColor;
        [Category("RalvoDor")] public Color FocusForeColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        /// <summary>Width of a button as a multiple of the box's height.</summary>
        [Category("RalvoDor")] public float IconWidthProportion { get => iconWidthProportion; set => this.SetAndRefresh(ref iconWidthProportion, value); }
        [Category("RalvoDor")] public ButtonStyle AddButtonStyle { get; set; } = new ButtonStyle();
        [Category("RalvoDor")] public ButtonStyle SubButtonStyle { get; set; } = new ButtonStyle();
        [Category("RalvoDor")] public Image AddButtonImg { get; set; }
        [Category("RalvoDor")] public Image SubButtonImg { get; set; }
        /// <summary>Picture drawn while the box is selected (always with AllwaysShowFocusImage).</summary>
        [Category("RalvoDor")] public Image FocusImage { get; set; }
        [Category("RalvoDor")] public Rectangle FocusImageRect { get; set; }
        [Category("RalvoDor")] public FocusImagePositionEnum FocusImagePosition { get; set; }
        [Category("RalvoDor")] public bool AllwaysShowFocusImage { get; set; }
        /// <summary>No repeating while a button is held down.</summary>
        [Category("RalvoDor")] public bool DisableHoldOnInput { get; set; }
        /// <summary>How fast a held button repeats (1 slow .. 10 fast).</summary>
        [Category("RalvoDor")] public byte HoldOnSpeedLevel { get; set; } = 1;
        [Category("RalvoDor")] public bool DoubleClickEnable { get; set; }
        [Category("RalvoDor")] public Keys DropKey { get; set; } = Keys.Space;

        /// <summary>The box is selected (its value was clicked once).</summary>
        [Category("RalvoDor")]
        public bool IsFocusClicked { get => _isFocusClicked; set { _isFocusClicked = value; Invalidate(); } }

        [Category("RalvoDor")] public bool Adjustable { get => adjustable; set => this.SetAndRefresh(ref adjustable, value); }
        [Category("RalvoDor")] public bool FineEnable { get => fineEnable; set => this.SetAndRefresh(ref fineEnable, value); }

        [Category("RalvoDor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height { get => base.Height; set => base.Height = value; }

        #endregion

        /// <summary>Shows the value again through StringFormatFunc.</summary>
        public void UpdateValueString()
        {
            Text = StringFormatFunc != null ? StringFormatFunc(Value) : Value.ToString();
            Invalidate();
        }

        private int ButtonWidth => Math.Min(Width / 3, (int)(Height * IconWidthProportion));

        private Part PartAt(Point p) => p.X < ButtonWidth ? Part.Sub : p.X >= Width - ButtonWidth ? Part.Add : Part.Value;

        private void Step(Part part)
        {
            if (part == Part.Add)
            {
                Value += Interval;
                AddClicked?.Invoke(this, new NumericButtonEventData(Value, Interval));
            }
            else if (part == Part.Sub)
            {
                Value -= Interval;
                SubClicked?.Invoke(this, new NumericButtonEventData(Value, Interval));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Focus();
            _pressed = PartAt(e.Location);
            if (_pressed is Part.Add or Part.Sub)
            {
                Step(_pressed);
                if (!DisableHoldOnInput)
                {
                    _holdTicks = 0;
                    _holdTimer ??= CreateHoldTimer();
                    _holdTimer.Interval = 500;
                    _holdTimer.Start();
                }
            }
            Invalidate();
        }

        private Timer CreateHoldTimer()
        {
            var timer = new Timer();
            timer.Tick += (_, _) =>
            {
                if (_pressed is not (Part.Add or Part.Sub))
                {
                    timer.Stop();
                    return;
                }
                _holdTicks++;
                timer.Interval = Math.Max(20, 200 / Math.Max(1, (int)HoldOnSpeedLevel));
                Step(_pressed);
            };
            return timer;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _holdTimer?.Stop();
            var released = _pressed;
            _pressed = Part.None;
            if (released == Part.Value && PartAt(e.Location) == Part.Value)
            {
                if (!IsFocusClicked)
                {
                    IsFocusClicked = true;
                    EditValueOnceClicked?.Invoke(this, Value);
                }
                else
                {
                    EditValueChicked?.Invoke(this, Value);
                }
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var part = PartAt(e.Location);
            if (part == _mouseIn) return;
            _mouseIn = part;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseIn = Part.None;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == DropKey && DropKey != Keys.None) EditValueChicked?.Invoke(this, Value);
            else if (e.KeyCode is Keys.Up or Keys.Right) Step(Part.Add);
            else if (e.KeyCode is Keys.Down or Keys.Left) Step(Part.Sub);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            _isFocusClicked = false;
            if (adjustable) OnLostKnobEvent?.Invoke();
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        private ButtonBaseStyle StyleOf(ButtonStyle style, Part part) =>
            _pressed == part ? style.MouseClickStyle : _mouseIn == part ? style.MouseInStyle : style.NomalStyle;

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (Parent != null && BackColor.A < 255) g.Clear(Parent.BackColor);
            var back = Enabled ? BackColor : BackColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness);
            var border = IsFocusClicked ? ClickedBorderColor : Focused ? FocusBoederColor : BorderColor;
            SvgPathDrawing.DrawBox(g, ClientRectangle, 0, back, border, Math.Max(IsFocusClicked ? 1 : 0, BorderThickness));
            int bw = ButtonWidth;
            DrawButton(g, new Rectangle(0, 0, bw, Height), StyleOf(SubButtonStyle, Part.Sub), SubButtonImg, "-");
            DrawButton(g, new Rectangle(Width - bw, 0, bw, Height), StyleOf(AddButtonStyle, Part.Add), AddButtonImg, "+");
            TextRenderer.DrawText(g, Text, Font, new Rectangle(bw, 0, Width - 2 * bw, Height), IsFocusClicked ? FocusForeColor : ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (FocusImage != null && (AllwaysShowFocusImage || IsFocusClicked))
            {
                var r = FocusImageRect.Width > 0 && FocusImageRect.Height > 0 ? FocusImageRect : FocusImagePosition switch
                {
                    FocusImagePositionEnum.Right => new Rectangle(Width - bw - Height / 2 - 2, Height / 4, Height / 2, Height / 2),
                    FocusImagePositionEnum.TopLeft => new Rectangle(bw + 2, 2, Height / 3, Height / 3),
                    _ => new Rectangle(bw + 2, Height / 4, Height / 2, Height / 2),
                };
                g.DrawImage(FocusImage, r);
            }
            if (Adjustable && FineEnable)
            {
                using var dot = new SolidBrush(Color.DeepSkyBlue);
                g.FillEllipse(dot, Width - bw - 14, Height / 2 - 5, 10, 10);
            }
        }

        private void DrawButton(Graphics g, Rectangle r, ButtonBaseStyle style, Image image, string sign)
        {
            SvgPathDrawing.DrawBox(g, r, 0, style.BackColor, style.BorderColor, style.BorderThickness);
            if (image != null)
            {
                int size = Math.Min(r.Width, r.Height) * 2 / 3;
                g.DrawImage(image, new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size));
            }
            else
                TextRenderer.DrawText(g, sign, Font, r, style.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _holdTimer?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The numeric box as the touch panels place it.
    /// </summary>
    public class TouchNeb : GarviMexNumericEditBox
    {
        public TouchNeb()
        {
            base.AddClicked += (s, e) => AddClicked?.Invoke(s, e);
            base.SubClicked += (s, e) => SubClicked?.Invoke(s, e);
        }

        /// <summary>What the + button does; the touch panels bind one action, assigning replaces it.</summary>
        public new EventHandler<NumericButtonEventData> AddClicked { get; set; }

        /// <summary>What the - button does; assigning replaces it.</summary>
        public new EventHandler<NumericButtonEventData> SubClicked { get; set; }
    }
}
