using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;
using GarviMex.UserControls.Utilities;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Owner-drawn drop-down list: a (rounded) box with the selected text and a drop button of
    /// RectBtnWidth on the right; the open list draws its items with the selected one in
    /// SelectedBackColor. DropKey opens the list from the keyboard while KeyDropEnble.
    /// </summary>
    public class ComboBoxEx : ComboBox, ILanguageControl, IStylize
    {
        private Color borderColor = Color.Black;
        private int borderThickness = 1;
        private int cornerRadius;
        private int rectBtnWidth = 20;
        private Color focusColor = Color.Blue;
        private bool soreted;
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Center;

        /// <summary>True while the mouse is over the drop part (drawn highlighted).</summary>
        protected bool pressed;

        public ComboBoxEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            base.ItemHeight = 28;
        }

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")] public LanguagePattern LanguagePattern { get; set; }
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }

        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        [Category("RalvoDor")] public int BorderThickness { get => borderThickness; set => this.SetAndRefresh(ref borderThickness, value); }
        [Category("RalvoDor")] public int CornerRadius { get => cornerRadius; set => this.SetAndRefresh(ref cornerRadius, value); }
        [Category("RalvoDor"), Description("下拉按钮宽度")] public int RectBtnWidth { get => rectBtnWidth; set => this.SetAndRefresh(ref rectBtnWidth, value); }
        [Category("RalvoDor"), Description("获得焦点时边框颜色")] public Color FocusColor { get => focusColor; set => this.SetAndRefresh(ref focusColor, value); }
        [Category("RalvoDor"), Description("选中项背景色")] public Color SelectedBackColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        /// <summary>Background of the open list; null: BackColor.</summary>
        [Category("RalvoDor")] public Color? ContainerBackColor { get; set; }
        /// <summary>Text colour of the open list; null: ForeColor.</summary>
        [Category("RalvoDor")] public Color? ContainerForeColor { get; set; }
        [Category("RalvoDor")] public Keys DropKey { get; set; } = Keys.Space;
        [Category("RalvoDor")] public bool KeyDropEnble { get; set; } = true;
        /// <summary>Items that are images are drawn as images.</summary>
        [Category("RalvoDor")] public bool ImageMode { get; set; }
        /// <summary>Text shown for an item; null: the list's own display text.</summary>
        [Browsable(false)] public Func<object, string> GetDisPlayName { get; set; }
        [Category("RalvoDor")] public HorizontalAlignment TextAlign { get => textAlign; set => this.SetAndRefresh(ref textAlign, value); }
        [Category("RalvoDor")] public VerticalAlignment VerticalAlignment { get => verticalAlignment; set => this.SetAndRefresh(ref verticalAlignment, value); }

        /// <summary>Items are kept in alphabetical order.</summary>
        [Category("RalvoDor")]
        public bool Soreted
        {
            get => soreted;
            set
            {
                soreted = value;
                if (DataSource == null) Sorted = value;
            }
        }

        [Category("RalvoDor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height { get => base.Height; set => base.Height = value; }

        /// <summary>Where the selected text is drawn.</summary>
        protected virtual Point GetTextPos()
        {
            var size = TextRenderer.MeasureText(Text ?? "", Font);
            int areaWidth = Width - RectBtnWidth - BorderThickness * 2;
            int x = TextAlign switch
            {
                HorizontalAlignment.Center => (areaWidth - size.Width) / 2,
                HorizontalAlignment.Right => areaWidth - size.Width,
                _ => BorderThickness + 4,
            };
            int y = VerticalAlignment switch
            {
                VerticalAlignment.Top => BorderThickness,
                VerticalAlignment.Bottom => Height - size.Height - BorderThickness,
                _ => (Height - size.Height) / 2,
            };
            return new Point(Math.Max(BorderThickness, x), y);
        }

        /// <summary>Horizontal shift of the drop arrow from the drop button's middle.</summary>
        protected virtual int GetDropDownOffset() => 0;

        private string DisplayText(object item) => item == null ? "" : GetDisPlayName != null ? GetDisPlayName(item) : GetItemText(item);

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (Parent != null)
            {
                using var parentBrush = new SolidBrush(Parent.BackColor);
                g.FillRectangle(parentBrush, ClientRectangle);
            }
            g.SetSmoothMode(true);
            var back = Enabled ? BackColor : BackColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness);
            SvgPathDrawing.DrawBox(g, ClientRectangle, CornerRadius, back, Focused ? FocusColor : BorderColor, Math.Max(Focused ? 1 : 0, BorderThickness));
            if (pressed)
            {
                using var hover = new SolidBrush(Color.FromArgb(40, ForeColor));
                g.FillRectangle(hover, Width - RectBtnWidth - BorderThickness, BorderThickness, RectBtnWidth, Height - 2 * BorderThickness);
            }
            int cx = Width - BorderThickness - RectBtnWidth / 2 + GetDropDownOffset(), cy = Height / 2;
            using (var arrow = new SolidBrush(ForeColor))
                g.FillPolygon(arrow, new[] { new Point(cx - 5, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 4) });
            g.SetSmoothMode(false);
            var text = SelectedIndex >= 0 ? DisplayText(SelectedItem) : Text;
            if (ImageMode && SelectedItem is Image image)
                g.DrawImage(image, new Rectangle(BorderThickness + 2, BorderThickness + 2, Height - 4 - 2 * BorderThickness, Height - 4 - 2 * BorderThickness));
            else
                TextRenderer.DrawText(g, text, Font, GetTextPos(), ForeColor, TextFormatFlags.NoPrefix);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? SelectedBackColor : ContainerBackColor ?? BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            var item = Items[e.Index];
            if (ImageMode && item is Image image)
                e.Graphics.DrawImage(image, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height - 4, e.Bounds.Height - 4));
            else
                TextRenderer.DrawText(e.Graphics, DisplayText(item), Font, e.Bounds, ContainerForeColor ?? ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | (TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool over = e.X >= Width - RectBtnWidth - BorderThickness;
            if (over != pressed)
            {
                pressed = over;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            pressed = false;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDropEnble && e.KeyCode == DropKey && DropKey != Keys.None)
            {
                DroppedDown = !DroppedDown;
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }
}
