/*
 * A group box that replaces the standard painting with its own: a background fill, an optional
 * rectangular border, and the caption. Colour, thickness and visibility setters redraw the box.
 * When the box is disabled, the background, border and caption colours are shifted with
 * GetBrightnessColor before painting. The stylize flags and language pattern are stored values
 * that OnPaint does not read.
 */
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    public class GarviMexGroupBox : System.Windows.Forms.GroupBox, ILanguageControl, IStylize
    {
        #region Properties
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = false;

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        #endregion


        #region Properties
        private Color _BorderColor = Color.Black;
        private uint _BorderThickness = 1;

        private bool _IsBorderVisiable = false;

        /// <summary>
        /// 边界颜色
        /// </summary>
        [Browsable(true)]
        [DisplayName("边框颜色")]
        [Category("RalvoDor")]
        [Description("边框颜色")]
        [DefaultValue(typeof(Color))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BorderColor
        {
            get => _BorderColor;
            set
            {
                if (_BorderColor != value)
                {
                    _BorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边界宽度
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("边框粗细")]
        public uint BorderThickness
        {
            get => _BorderThickness; set
            {
                // A thickness of zero is ignored, so the previous thickness stays.
                if (value != 0)
                {
                    _BorderThickness = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边界可见性
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("边框是否显示")]
        public bool BorderVisiable
        {
            get => _IsBorderVisiable; set
            {
                if (_IsBorderVisiable != value)
                {
                    _IsBorderVisiable = value;
                    Invalidate();
                }
            }
        }

        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("字体样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Font Font { get => base.Font; set => base.Font = value; }

        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("前景色")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Color ForeColor { get => base.ForeColor; set => base.ForeColor = value; }

        #endregion

        private LanguagePattern languagePattern = LanguagePattern.Old;
        [Category("RalvoDor")]
        [DefaultValue(typeof(LanguagePattern))]
        [Description("多语言处理方式")]
        public LanguagePattern LanguagePattern
        {
            get => languagePattern; set => languagePattern = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background always darkens by a fixed 0.1 step when disabled, while the border
            // and caption use the shared disabled brightness.
            Color bkColor = Enabled ? BackColor : BackColor.GetBrightnessColor(-0.1);
            Color brColor = Enabled ? BorderColor : BorderColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness);
            SizeF sizeF = e.Graphics.MeasureString(Text, Font);
            Color foreColor = Enabled ? this.ForeColor : ForeColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness);

            var gap = 2;
            e.Graphics.FillRectangle(new SolidBrush(bkColor), ClientRectangle);
            // The top edge sits at half the caption height, so the caption straddles the line.
            // With a caption 16 high, the border starts at y=10 and is Height-12 tall.
            if (_IsBorderVisiable) e.Graphics.DrawRectangle(new Pen(brColor, _BorderThickness), new Rectangle(gap, gap + (int)sizeF.Height / 2, Width - 2 * gap, Height - 2 * gap - (int)sizeF.Height / 2));

            // The caption is drawn over the background colour, which blanks the border line behind
            // the text.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(gap + 6, gap), foreColor, bkColor);
        }
    }
}
