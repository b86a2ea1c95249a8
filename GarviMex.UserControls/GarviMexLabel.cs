using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;
using GarviMex.UserControls.Utilities;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Label with a (rounded) border, optional ellipsis for text that does not fit, and a
    /// highlight prompt (the text is drawn in the prompt's font and colour while prompted).
    /// </summary>
    public class GarviMexLabel : Label, ILanguageControl, IStylize, IPromptable<DefaultPromptProperty>
    {
        private Color borderColor = Color.White;
        private int borderThickness;
        private int cornerRadius;
        private bool multyLineFlag;
        private bool isOmittext;
        private bool toolTip;
        private System.Windows.Forms.ToolTip _toolTip;
        private DefaultPromptProperty _promptProperty;

        public GarviMexLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            HighlightPrompt = new DefaultHighlightPrompt();
        }

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default"), Description("多语言处理方式")]
        public LanguagePattern LanguagePattern { get; set; }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [Category("RalvoDor"), Description("是否风格化")]
        public bool StylizeFlag { get; set; }

        [Category("RalvoDor"), Description("边框颜色")]
        public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }

        [Category("RalvoDor"), Description("边框大小")]
        public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }

        [Category("RalvoDor"), Description("圆角大小")]
        public int CornerRadius { get => cornerRadius; set => this.SetAndRefresh(ref cornerRadius, value); }

        [Category("RalvoDor"), Description("是否多行显示")]
        public bool MultyLineFlag { get => multyLineFlag; set => this.SetAndRefresh(ref multyLineFlag, value); }

        [Category("RalvoDor"), Description("文字过长时是否显示省略号")]
        public bool IsOmittext { get => isOmittext; set => this.SetAndRefresh(ref isOmittext, value); }

        /// <summary>
        /// Shows the whole text as a tool tip while the mouse is over the label.
        /// </summary>
        [Category("RalvoDor"), Description("是否显示文字提示")]
        public bool ToolTip
        {
            get => toolTip;
            set
            {
                toolTip = value;
                if (value && _toolTip == null) _toolTip = new System.Windows.Forms.ToolTip();
                _toolTip?.SetToolTip(this, value ? Text : null);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IHighlightPrompt<DefaultPromptProperty> HighlightPrompt { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultPromptProperty PromptProperty
        {
            get => _promptProperty;
            set
            {
                _promptProperty = value;
                Invalidate();
            }
        }

        [Category("RalvoDor"), Description("提示标识")]
        public string Token { get; set; }

        public void Prompt(DefaultPromptProperty newValue, string token = "")
        {
            Token = token;
            if (HighlightPrompt != null) HighlightPrompt.Highlight(this, newValue);
            else PromptProperty = newValue;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (toolTip) _toolTip?.SetToolTip(this, Text);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var back = BackColor;
            if (back.A > 0)
            {
                using var brush = new SolidBrush(back);
                if (CornerRadius > 0 && Parent != null)
                {
                    using var parentBrush = new SolidBrush(Parent.BackColor);
                    g.FillRectangle(parentBrush, ClientRectangle);
                }
                else
                    g.FillRectangle(brush, ClientRectangle);
            }
            g.SetSmoothMode(true);
            SvgPathDrawing.DrawBox(g, ClientRectangle, CornerRadius, CornerRadius > 0 ? back : Color.Transparent, BorderColor, BorderThickness);
            g.SetSmoothMode(false);

            var font = PromptProperty?.Font ?? Font;
            var color = PromptProperty != null ? PromptProperty.Color : (Enabled ? ForeColor : ForeColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness));
            var flags = SvgPathDrawing.ToTextFormat(TextAlign);
            flags |= MultyLineFlag ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            if (IsOmittext) flags |= TextFormatFlags.EndEllipsis;
            var rect = Rectangle.Inflate(ClientRectangle, -Math.Max(BorderThickness, Padding.Left), -Math.Max(BorderThickness, Padding.Top));
            TextRenderer.DrawText(g, Text, font, rect, color, flags);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
