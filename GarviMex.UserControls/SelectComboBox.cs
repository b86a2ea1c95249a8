using System.Collections;
using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// A selection box over a list of (text, value) pairs: shows the selected text (with ExtText
    /// after it) and opens a list of the texts on a click.
    /// </summary>
    public class SelectComboBox : UserControl, IStylize
    {
        public delegate void EventHandler(object sender, EventArgs e);

        private List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();
        private IEnumerable _dataSource;
        private int _selectIndex = -1;
        private Color borderColor = Color.Black;
        private Color comBorderColor = Color.Blue;
        private string extText = "";
        private ToolStripDropDown _dropDown;

        public SelectComboBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Size = new Size(120, 30);
            Cursor = Cursors.Hand;
        }

        /// <summary>Raised when another entry is selected.</summary>
        public event EventHandler SelectedIndexChanged;

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }
        [Category("RalvoDor")] public Color BorderColor { get => borderColor; set => this.SetAndRefresh(ref borderColor, value); }
        /// <summary>Border colour of the open list.</summary>
        [Category("RalvoDor")] public Color ComBorderColor { get => comBorderColor; set => this.SetAndRefresh(ref comBorderColor, value); }
        /// <summary>Text shown after the selected entry's text (e.g. a unit).</summary>
        [Category("RalvoDor")] public string ExtText { get => extText; set => this.SetAndRefresh(ref extText, value ?? ""); }

        /// <summary>
        /// The entries: KeyValuePair&lt;string, object&gt; (text, value); any other item is its own
        /// text and value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                _items = value == null ? new List<KeyValuePair<string, object>>()
                    : value.Cast<object>().Select(x => x is KeyValuePair<string, object> kv ? kv : new KeyValuePair<string, object>(x?.ToString() ?? "", x)).ToList();
                var old = _selectIndex;
                _selectIndex = _items.Count == 0 ? -1 : Math.Min(Math.Max(_selectIndex, 0), _items.Count - 1);
                Invalidate();
                if (old != _selectIndex) SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The entry texts; setting them makes each entry's index its value (SelectValue 0 is the first).</summary>
        [Category("RalvoDor")]
        public string[] Items
        {
            get => _items.Select(x => x.Key).ToArray();
            set => DataSource = value?.Select((x, i) => new KeyValuePair<string, object>(x, i)).ToList();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectIndex
        {
            get => _selectIndex;
            set
            {
                var index = value < 0 || value >= _items.Count ? -1 : value;
                if (index == _selectIndex) return;
                _selectIndex = index;
                Invalidate();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Value of the selected entry; setting it selects the entry with that value.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectValue
        {
            get => _selectIndex >= 0 ? _items[_selectIndex].Value : null;
            set
            {
                var index = _items.FindIndex(x => Equals(x.Value, value));
                if (index >= 0) SelectIndex = index;
            }
        }

        [Browsable(false)] public string SelectText => _selectIndex >= 0 ? _items[_selectIndex].Key : "";

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_items.Count == 0) return;
            _dropDown?.Dispose();
            _dropDown = new ToolStripDropDown { BackColor = BackColor, ForeColor = ForeColor, Padding = new Padding(1) };
            for (int i = 0; i < _items.Count; i++)
            {
                int index = i;
                var item = new ToolStripMenuItem(_items[i].Key) { AutoSize = false, Size = new Size(Width, Height), Font = Font, ForeColor = ForeColor, Checked = i == _selectIndex };
                item.Click += (_, _) => SelectIndex = index;
                _dropDown.Items.Add(item);
            }
            _dropDown.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            if (BorderColor.A > 0)
            {
                using var pen = new Pen(Focused ? ComBorderColor : BorderColor);
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            int cx = Width - 12, cy = Height / 2;
            using (var arrow = new SolidBrush(ForeColor))
                g.FillPolygon(arrow, new[] { new Point(cx - 5, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 4) });
            TextRenderer.DrawText(g, SelectText + ExtText, Font, new Rectangle(Padding.Left + 4, 0, Width - 28, Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _dropDown?.Dispose();
            base.Dispose(disposing);
        }
    }
}
