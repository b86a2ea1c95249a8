using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// One option of a UIRadioButtonGroup: its text or icon and the value (Tag) it stands for.
    /// </summary>
    public class RadioButtonItem
    {
        public object Tag { get; set; }
        public string Text { get; set; }
        public Image Icon { get; set; }
        public Padding Padding { get; set; }
    }

    /// <summary>
    /// A row of option buttons of which one is chosen (ChoosedButtonIndex); a click on another
    /// chooses it and raises IndexChanged.
    /// </summary>
    public class UIRadioButtonGroup : Control, ILanguageControl, IStylize
    {
        private RadioButtonItem[] _buttonItems = new RadioButtonItem[0];
        private int _choosedButtonIndex = -1;
        private Color borderColor = Color.Black;
        private int borderThickness;
        private Color buttonBackColor = DefaultStyleConfig.DefaultTitleBackColor;
        private int buttonOffset = 10;
        private Color buttonTextColor = DefaultStyleConfig.DefaultContextForeColor;
        private Color choosedButtonColor = DefaultStyleConfig.DefaultCheckedBackColor;
        private Color choosedButtonTextColor = DefaultStyleConfig.DefaultCheckedForeColor;
        private Color contentBackColor = DefaultStyleConfig.DefaultContextBackColor;
        private Padding contentPadding;
        private Color focusBorderColor = DefaultStyleConfig.DefaultFocusBorderColor;
        private Font buttonFont = DefaultStyleConfig.DefaultContextFont;

        public UIRadioButtonGroup()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Size = new Size(200, 30);
        }

        public event EventHandler IndexChanged;

        /// <summary>Raised with the index of a clicked option, chosen or not.</summary>
        public event Action<int> OnItemClicked;

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")] public LanguagePattern LanguagePattern { get; set; }
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }

        [Category("RalvoDor")]
        public RadioButtonItem[] ButtonItems
        {
            get => _buttonItems;
            set
            {
                _buttonItems = value ?? new RadioButtonItem[0];
                if (_choosedButtonIndex >= _buttonItems.Length) _choosedButtonIndex = _buttonItems.Length - 1;
                Invalidate();
            }
        }

        [Category("RalvoDor")]
        public int ChoosedButtonIndex
        {
            get => _choosedButtonIndex;
            set
            {
                if (value == _choosedButtonIndex) return;
                _choosedButtonIndex = value;
                Invalidate();
                IndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        [Category("RalvoDor")] public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }
        [Category("RalvoDor")] public Color ButtonBackColor { get => buttonBackColor; set => this.SetAndRefresh(ref buttonBackColor, value); }
        /// <summary>Gap between two option buttons.</summary>
        [Category("RalvoDor")] public int ButtonOffset { get => buttonOffset; set => this.SetAndRefresh(ref buttonOffset, value); }
        [Category("RalvoDor")] public Color ButtonTextColor { get => buttonTextColor; set => this.SetAndRefresh(ref buttonTextColor, value); }
        [Category("RalvoDor")] public Color ChoosedButtonColor { get => choosedButtonColor; set => this.SetAndRefresh(ref choosedButtonColor, value); }
        [Category("RalvoDor")] public Color ChoosedButtonTextColor { get => choosedButtonTextColor; set => this.SetAndRefresh(ref choosedButtonTextColor, value); }
        [Category("RalvoDor")] public Color ContentBackColor { get => contentBackColor; set => this.SetAndRefresh(ref contentBackColor, value); }
        [Category("RalvoDor")] public Padding ContentPadding { get => contentPadding; set => this.SetAndRefresh(ref contentPadding, value); }
        [Category("RalvoDor")] public Color FocusBorderColor { get => focusBorderColor; set => this.SetAndRefresh(ref focusBorderColor, value); }
        [Category("RalvoDor")] public Font ButtonFont { get => buttonFont; set => this.SetAndRefresh(ref buttonFont, value); }

        [Category("RalvoDor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height { get => base.Height; set => base.Height = value; }

        private Rectangle ButtonBounds(int index)
        {
            var area = new Rectangle(ContentPadding.Left + BorderThickness, ContentPadding.Top + BorderThickness,
                Width - ContentPadding.Horizontal - 2 * BorderThickness, Height - ContentPadding.Vertical - 2 * BorderThickness);
            int n = Math.Max(1, _buttonItems.Length);
            int width = (area.Width - ButtonOffset * (n - 1)) / n;
            return new Rectangle(area.X + index * (width + ButtonOffset), area.Y, width, area.Height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < _buttonItems.Length; i++)
            {
                if (!ButtonBounds(i).Contains(e.Location)) continue;
                OnItemClicked?.Invoke(i);
                ChoosedButtonIndex = i;
                return;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(ContentBackColor);
            for (int i = 0; i < _buttonItems.Length; i++)
            {
                var item = _buttonItems[i];
                var r = ButtonBounds(i);
                bool chosen = i == _choosedButtonIndex;
                using (var brush = new SolidBrush(chosen ? ChoosedButtonColor : ButtonBackColor))
                    g.FillRectangle(brush, r);
                var inner = new Rectangle(r.X + item.Padding.Left, r.Y + item.Padding.Top, r.Width - item.Padding.Horizontal, r.Height - item.Padding.Vertical);
                if (item.Icon != null)
                {
                    int size = Math.Min(inner.Width, inner.Height);
                    g.DrawImage(item.Icon, new Rectangle(inner.X + (inner.Width - size) / 2, inner.Y + (inner.Height - size) / 2, size, size));
                }
                else
                    TextRenderer.DrawText(g, item.Text ?? "", ButtonFont ?? Font, inner, chosen ? ChoosedButtonTextColor : ButtonTextColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            if (BorderThickness > 0)
            {
                using var pen = new Pen(Focused ? FocusBorderColor : BorderColor, BorderThickness) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset };
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
