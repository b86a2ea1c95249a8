using System.Collections;
using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// A measurement tile: a header line (title, an optional indicator and up to two header
    /// infos) and the measurement's name with its first value. A click opens the list of all
    /// values (name: value per DataSource item, read through DisplayMember and ValueMember)
    /// over the form; another click closes it.
    /// </summary>
    public class GarviMexListPage : UserControl, ILanguageControl, IStylize
    {
        private GarviMexListPageDropDown _dropDown;
        private IList _dataSource;

        public GarviMexListPage()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = DefaultStyleConfig.DefaultContextBackColor;
        }

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")] public LanguagePattern LanguagePattern { get; set; }
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }

        [Category("RalvoDor")] public string Header { get; set; } = "";
        /// <summary>Two texts at the right of the header; the second is left of the first when set.</summary>
        [Category("RalvoDor")] public string[] HeaderInfos { get; set; } = { "", "" };
        [Category("RalvoDor")] public Color[] HeaderInfoForeColors { get; set; } = { Color.White, Color.White };
        [Category("RalvoDor")] public Color HeaderBackColor { get; set; } = DefaultStyleConfig.DefaultTitleBackColor;
        [Category("RalvoDor")] public Color HeaderForeColor { get; set; } = DefaultStyleConfig.DefaultTitleForeColor;
        [Category("RalvoDor")] public bool ShowHeader { get; set; } = true;
        [Category("RalvoDor")] public bool ShowIndicator { get; set; }
        [Category("RalvoDor")] public int DropedHeaderHeight { get; set; } = 24;
        [Category("RalvoDor")] public Font DropedHeaderFont { get; set; } = DefaultStyleConfig.DefaultContextFont;
        [Category("RalvoDor")] public int DropedValueItemHeight { get; set; } = 22;
        [Category("RalvoDor")] public Font DropedValueFont { get; set; } = DefaultStyleConfig.DefaultContextFont;
        [Category("RalvoDor")] public int DropedMeasNameItemHeight { get; set; } = 24;
        [Category("RalvoDor")] public Font DropedMeasNameItemFont { get; set; } = DefaultStyleConfig.DefaultContextFont;
        [Category("RalvoDor")] public int MeasNameItemHeight { get; set; } = 24;
        [Category("RalvoDor")] public float[] DashArray { get; set; }
        [Category("RalvoDor")] public Color DisplayForeColor { get; set; } = DefaultStyleConfig.DefaultContextForeColor;
        [Category("RalvoDor")] public Color ValueForeColor { get; set; } = DefaultStyleConfig.DefaultTitleForeColor;
        [Category("RalvoDor")] public Color BorderColor { get; set; } = DefaultStyleConfig.DefaultBorderColor;
        [Category("RalvoDor")] public int BorderThickness { get; set; } = 1;
        /// <summary>Name of the measurement shown above its values.</summary>
        [Category("RalvoDor")] public string MeasItemName { get; set; } = "";

        [Category("RalvoDor")] public string DisplayMember { get; set; }
        [Category("RalvoDor")] public string ValueMember { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Invalidate();
                if (_dropDown?.Visible == true) _dropDown.Refresh();
            }
        }

        /// <summary>Number of values the open list shows.</summary>
        [Browsable(false)] public int RunTimeDisplayItemCount => _dataSource?.Count ?? 0;

        [Browsable(false)] public bool IsDroped => _dropDown?.Visible == true;

        public object GetDisplayMemberValue(int index) => GetMember(index, DisplayMember);

        public object GetValueMemberValue(int index) => GetMember(index, ValueMember);

        private object GetMember(int index, string member)
        {
            if (_dataSource == null || index < 0 || index >= _dataSource.Count) return null;
            var item = _dataSource[index];
            if (item == null || string.IsNullOrEmpty(member)) return item;
            return item.GetType().GetProperty(member)?.GetValue(item) ?? item.GetType().GetField(member)?.GetValue(item);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_dropDown == null)
            {
                _dropDown = new GarviMexListPageDropDown(this);
                // The open list covers the tile: the click that closes it lands on the list.
                _dropDown.Click += (s, a) => _dropDown.Hide();
            }
            if (_dropDown.Visible && _dropDown.Parent != null) _dropDown.Hide();
            else _dropDown.Show();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            int top = 0;
            if (ShowHeader)
            {
                using (var brush = new SolidBrush(HeaderBackColor))
                    g.FillRectangle(brush, 0, 0, Width, DropedHeaderHeight);
                TextRenderer.DrawText(g, Header, DropedHeaderFont, new Rectangle(4, 0, Width - 8, DropedHeaderHeight), HeaderForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                TextRenderer.DrawText(g, HeaderInfos?.FirstOrDefault() ?? "", DropedHeaderFont, new Rectangle(4, 0, Width - 8, DropedHeaderHeight), HeaderInfoForeColors?.FirstOrDefault() ?? HeaderForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                top = DropedHeaderHeight;
            }
            TextRenderer.DrawText(g, MeasItemName, DropedMeasNameItemFont, new Rectangle(0, top, Width, MeasNameItemHeight), DisplayForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (RunTimeDisplayItemCount > 0)
            {
                var line = GetDisplayMemberValue(0) + ": " + GetValueMemberValue(0);
                TextRenderer.DrawText(g, line, DropedValueFont, new Rectangle(0, top + MeasNameItemHeight, Width, Math.Max(0, Height - top - MeasNameItemHeight)), ValueForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (BorderThickness > 0)
            {
                using var pen = new Pen(BorderColor, BorderThickness) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset };
                if (DashArray != null && DashArray.Length > 0 && DashArray.All(x => x > 0)) pen.DashPattern = DashArray;
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _dropDown?.Dispose();
            base.Dispose(disposing);
        }
    }
}
