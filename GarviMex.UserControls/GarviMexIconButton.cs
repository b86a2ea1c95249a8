using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;
using GarviMex.UserControls.Utilities;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Owner-drawn button with an image or SVG icon, text, and colours for the normal, mouse-over,
    /// pressed and chosen states. DropKey clicks it from the keyboard; while Adjustable the knob
    /// marker is drawn and the knob events can drive it.
    /// </summary>
    public class GarviMexIconButton : Control, ILanguageControl, IStylize, IKnob
    {
        private bool _mouseIn;
        private bool _pressed;
        private bool _isChoosed;
        private Image icon;
        private Size iconSize = new Size(24, 24);
        private int iconOffset = 10;
        private string svgPath = "";
        private Color svgForeColor = Color.Black;
        private Color borderColor = Color.Black;
        private int borderThickness;
        private int cornerRadius;
        private float[] daskArray;
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        private bool isIndicatorShow;
        private Color indicatorColor = Color.FromArgb(40, 71, 193);
        private bool adjustable;
        private bool fineEnable;
        private bool doubleClickEnable;

        public GarviMexIconButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Cursor = Cursors.Hand;
            Size = new Size(100, 30);
        }

        #region Style

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")]
        public LanguagePattern LanguagePattern { get; set; }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [Category("RalvoDor"), Description("是否风格化")]
        public bool StylizeFlag { get; set; }

        [Category("RalvoDor")] public Image Icon { get => icon; set => this.SetAndRefresh(ref icon, value); }
        [Category("RalvoDor")] public Size IconSize { get => iconSize; set => this.SetAndRefresh(ref iconSize, value); }
        [Category("RalvoDor"), Description("图标距左边界的距离")] public int IconOffset { get => iconOffset; set => this.SetAndRefresh(ref iconOffset, value); }
        [Category("RalvoDor"), Description("SVG图标路径")] public string SVGPath { get => svgPath; set => this.SetAndRefresh(ref svgPath, value); }
        [Category("RalvoDor")] public Color SVGForeColor { get => svgForeColor; set => this.SetAndRefresh(ref svgForeColor, value); }
        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        [Category("RalvoDor")] public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }
        [Category("RalvoDor")] public int CornerRadius { get => cornerRadius; set => this.SetAndRefresh(ref cornerRadius, value); }
        [Category("RalvoDor"), Description("边框虚线样式")] public float[] DaskArray { get => daskArray; set => this.SetAndRefresh(ref daskArray, value); }
        [Category("RalvoDor")] public ContentAlignment TextAlign { get => textAlign; set => this.SetAndRefresh(ref textAlign, value); }

        [Category("RalvoDor")] public Color MouseinBackColor { get; set; } = Color.Transparent;
        [Category("RalvoDor")] public Color MouseinBorderColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public int MouseInBorderThickness { get; set; }
        [Category("RalvoDor")] public Color MouseinForeColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public Color MouseinSvgForeColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public Color PressedBackColor { get; set; } = Color.Gray;
        [Category("RalvoDor")] public Color PressedBorderColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public int PressedBorderThickness { get; set; }
        [Category("RalvoDor")] public Color PressedForeColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public Color PressedSvgForeColor { get; set; } = Color.Blue;
        [Category("RalvoDor")] public Color ChoosedBackColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        [Category("RalvoDor")] public Color ChoosedForeColor { get; set; } = DefaultStyleConfig.DefaultCheckedForeColor;
        [Category("RalvoDor")] public Color ChoosedMouseinBackColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        [Category("RalvoDor")] public Color ChoosedPressedBackColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        [Category("RalvoDor"), Description("获得焦点时边框颜色")] public Color FocusedBorderColor { get; set; } = Color.Empty;

        /// <summary>
        /// The chosen (checked) state: drawn with the Choosed colours.
        /// </summary>
        [Category("RalvoDor")] public bool IsChoosed { get => _isChoosed; set => this.SetAndRefresh(ref _isChoosed, value); }

        [Category("RalvoDor")] public bool IsIndicatorShow { get => isIndicatorShow; set => this.SetAndRefresh(ref isIndicatorShow, value); }
        [Category("RalvoDor")] public Color IndicatorColor { get => indicatorColor; set => this.SetAndRefresh(ref indicatorColor, value); }

        /// <summary>
        /// Key that clicks the button while it has the focus.
        /// </summary>
        [Category("RalvoDor")] public Keys DropKey { get; set; } = Keys.Space;

        [Category("RalvoDor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height { get => base.Height; set => base.Height = value; }

        #endregion

        #region Knob

        [Category("RalvoDor"), Description("是否具有旋钮调整数值的事件")]
        public bool Adjustable { get => adjustable; set => this.SetAndRefresh(ref adjustable, value); }

        [Category("RalvoDor"), Description("是否具有细调标志")]
        public bool FineEnable { get => fineEnable; set => this.SetAndRefresh(ref fineEnable, value); }

        /// <summary>
        /// Raises DoubleClick on a double click (otherwise each click is a single Click).
        /// </summary>
        [Category("RalvoDor")]
        public bool DoubleClickEnable
        {
            get => doubleClickEnable;
            set
            {
                doubleClickEnable = value;
                SetStyle(ControlStyles.StandardDoubleClick, value);
            }
        }

        public event Action<object, double> KnobMultiLeft;
        public event Action<object, double> KnobMultiRight;
        public event Action<object, double> PushMuti;
        public event Action OnLostKnobEvent;

        #endregion

        public void PerformClick() => OnClick(EventArgs.Empty);

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseIn = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseIn = false;
            _pressed = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _pressed = false;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == DropKey && DropKey != Keys.None)
            {
                OnClick(EventArgs.Empty);
                e.Handled = true;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (adjustable) OnLostKnobEvent?.Invoke();
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (Parent != null && BackColor.A < 255)
            {
                using var parentBrush = new SolidBrush(Parent.BackColor);
                g.FillRectangle(parentBrush, ClientRectangle);
            }

            Color back, fore, svg, border;
            int thickness;
            if (_pressed)
            {
                back = IsChoosed ? ChoosedPressedBackColor : PressedBackColor;
                fore = PressedForeColor; svg = PressedSvgForeColor; border = PressedBorderColor; thickness = PressedBorderThickness;
            }
            else if (_mouseIn)
            {
                back = IsChoosed ? ChoosedMouseinBackColor : MouseinBackColor;
                fore = IsChoosed ? ChoosedForeColor : MouseinForeColor; svg = MouseinSvgForeColor; border = MouseinBorderColor; thickness = MouseInBorderThickness;
            }
            else
            {
                back = IsChoosed ? ChoosedBackColor : BackColor;
                fore = IsChoosed ? ChoosedForeColor : ForeColor; svg = SVGForeColor; border = BorderColor; thickness = BorderThickness;
            }
            if (Focused && FocusedBorderColor != Color.Empty && FocusedBorderColor.A > 0)
            {
                border = FocusedBorderColor;
                thickness = Math.Max(1, thickness);
            }
            if (!Enabled)
            {
                back = back.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness);
                fore = ColorHelper.MixColor(fore, 50);
                svg = ColorHelper.MixColor(svg, 50);
            }

            g.SetSmoothMode(true);
            SvgPathDrawing.DrawBox(g, ClientRectangle, CornerRadius, back, border, thickness, DaskArray);

            if (IsIndicatorShow)
            {
                using var brush = new SolidBrush(IndicatorColor);
                g.FillRectangle(brush, 0, Height / 5, 4, Height * 3 / 5);
            }

            var iconRect = new RectangleF(IconOffset, (Height - IconSize.Height) / 2f, IconSize.Width, IconSize.Height);
            bool hasIcon = false;
            if (Icon != null)
            {
                g.DrawImage(Icon, iconRect);
                hasIcon = true;
            }
            else if (!string.IsNullOrEmpty(SVGPath))
            {
                try
                {
                    SvgPathDrawing.Fill(g, SVGPath, string.IsNullOrEmpty(Text) ? new RectangleF((Width - IconSize.Width) / 2f, iconRect.Y, IconSize.Width, IconSize.Height) : iconRect, svg);
                    hasIcon = true;
                }
                catch (Exception)
                {
                    // Path data that does not parse draws no icon.
                }
            }
            g.SetSmoothMode(false);

            if (!string.IsNullOrEmpty(Text))
            {
                var textRect = ClientRectangle;
                if (hasIcon && (TextAlign == ContentAlignment.MiddleLeft || TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.BottomLeft))
                    textRect = new Rectangle((int)iconRect.Right + 4, 0, Math.Max(0, Width - (int)iconRect.Right - 4), Height);
                TextRenderer.DrawText(g, Text, Font, textRect, fore, SvgPathDrawing.ToTextFormat(TextAlign) | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }

            if (Adjustable && Focused)
            {
                using var pen = new Pen(DefaultStyleConfig.DefaultCheckedBackColor, 2);
                g.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
            }
            if (Adjustable && FineEnable)
            {
                using var brush = new SolidBrush(Color.DeepSkyBlue);
                g.FillEllipse(brush, Width - 15, Height / 2 - 5, 10, 10);
            }
            base.OnPaint(e);
        }
    }
}
