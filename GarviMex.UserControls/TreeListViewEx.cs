using System.Collections;
using System.ComponentModel;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.UserControls
{
    /// <summary>
    /// A list view in details view that shows a tree: each TreeListViewItem has child Items,
    /// shown indented under it while it is expanded. Siblings are ordered by Comparer.
    /// </summary>
    public class TreeListViewEx : ListView, ILanguageControl, INotifyPropertyChanged
    {
        private TreeListViewItemCollection.TreeListViewItemCollectionComparer _comparer = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
        private int _updating;
        private int _suspended;

        /// <summary>
        /// Lays the tree out once after action, however many items it adds or removes.
        /// </summary>
        internal void Batch(Action action)
        {
            _suspended++;
            try
            {
                action();
            }
            finally
            {
                _suspended--;
            }
            RefreshView();
        }

        public TreeListViewEx()
        {
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
            HeaderStyle = ColumnHeaderStyle.Nonclickable;
            Items = new TreeListViewItemCollection(this, null);
        }

        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")]
        public LanguagePattern LanguagePattern { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>The top-level items.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TreeListViewItemCollection Items { get; }

        /// <summary>Orders the items of each level.</summary>
        [Browsable(false)]
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer
        {
            get => _comparer;
            set
            {
                _comparer = value;
                RefreshView();
            }
        }

        /// <summary>Width of the expand mark drawn in front of each item's picture.</summary>
        [Category("RalvoDor")] public int IconLength { get; set; } = 16;

        /// <summary>Size of the item pictures.</summary>
        [Category("RalvoDor")] public int IconAreaLength { get; set; } = 16;

        /// <summary>Image list key of the folder picture.</summary>
        [Category("RalvoDor")] public string DirImageKey { get; set; } = "Dir";

        /// <summary>Image list key of the drive picture.</summary>
        [Category("RalvoDor")] public string DrvImageKey { get; set; } = "Drv";

        [Browsable(false)]
        public new TreeListViewItem FocusedItem => base.FocusedItem as TreeListViewItem;

        public TreeListViewItem GetItemAt(Point point) => base.GetItemAt(point.X, point.Y) as TreeListViewItem;

        /// <summary>
        /// Lays the shown (expanded) part of the tree out again.
        /// </summary>
        internal void RefreshView()
        {
            if (_updating > 0 || _suspended > 0) return;
            _updating++;
            try
            {
                BeginUpdate();
                var shown = new List<TreeListViewItem>();
                Collect(Items, 0, shown);
                var selected = shown.Where(x => x.Selected).ToList();
                var current = base.Items.Cast<ListViewItem>().ToList();
                if (!current.SequenceEqual(shown))
                {
                    base.Items.Clear();
                    base.Items.AddRange(shown.ToArray());
                    foreach (var item in selected) item.Selected = true;
                }
                EndUpdate();
            }
            finally
            {
                _updating--;
            }
        }

        private void Collect(TreeListViewItemCollection items, int level, List<TreeListViewItem> shown)
        {
            foreach (var item in items.Sorted(_comparer))
            {
                item.IndentCount = level;
                shown.Add(item);
                if (item.IsExpanded) Collect(item.Items, level + 1, shown);
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }
    }

    /// <summary>
    /// An item of a TreeListViewEx with child items of its own.
    /// </summary>
    public class TreeListViewItem : ListViewItem
    {
        private bool _isExpanded;

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        /// <summary>What the item stands for.</summary>
        public object Content { get; set; }

        public TreeListViewItem Parent { get; internal set; }

        internal TreeListViewEx Owner { get; set; }

        internal TreeListViewEx TreeView => Owner ?? Parent?.TreeView;

        public TreeListViewItemCollection Items { get; }

        /// <summary>Raised with the item when it opens, before its children are shown.</summary>
        public event Action<object> AfterExpand;

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (value) Expand();
                else Collapse();
            }
        }

        /// <summary>The path of the item: its parent's path and its own text.</summary>
        public string FullPath => Parent == null ? Text : Path.Combine(Parent.FullPath, Text);

        public void Expand()
        {
            if (!_isExpanded)
            {
                _isExpanded = true;
                var view = TreeView;
                if (view != null) view.Batch(() => AfterExpand?.Invoke(this));
                else AfterExpand?.Invoke(this);
            }
            TreeView?.RefreshView();
        }

        public void Collapse()
        {
            if (!_isExpanded) return;
            _isExpanded = false;
            TreeView?.RefreshView();
        }
    }

    /// <summary>
    /// The child items of a TreeListViewEx or of an item.
    /// </summary>
    public class TreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        private readonly List<TreeListViewItem> _items = new List<TreeListViewItem>();
        private readonly TreeListViewEx _owner;
        private readonly TreeListViewItem _parent;

        internal TreeListViewItemCollection(TreeListViewEx owner, TreeListViewItem parent)
        {
            _owner = owner;
            _parent = parent;
        }

        public int Count => _items.Count;

        public TreeListViewItem this[int index] => _items[index];

        private TreeListViewEx TreeView => _owner ?? _parent?.TreeView;

        public TreeListViewItem Add(TreeListViewItem item)
        {
            item.Parent = _parent;
            item.Owner = _owner;
            _items.Add(item);
            Changed();
            return item;
        }

        public bool Remove(TreeListViewItem item)
        {
            var removed = _items.Remove(item);
            if (removed)
            {
                item.Parent = null;
                item.Owner = null;
                Changed();
            }
            return removed;
        }

        public void Clear()
        {
            if (_items.Count == 0) return;
            foreach (var item in _items)
            {
                item.Parent = null;
                item.Owner = null;
            }
            _items.Clear();
            Changed();
        }

        internal IEnumerable<TreeListViewItem> Sorted(IComparer<TreeListViewItem> comparer) =>
            comparer == null ? _items : _items.OrderBy(x => x, comparer);

        private void Changed()
        {
            // Children of a closed item are not shown, so nothing needs laying out.
            if (_parent == null || _parent.IsExpanded) TreeView?.RefreshView();
        }

        public IEnumerator<TreeListViewItem> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();

        /// <summary>
        /// Orders items by the text of one column, ascending or descending (None keeps the order
        /// they were added in).
        /// </summary>
        public class TreeListViewItemCollectionComparer : IComparer<TreeListViewItem>
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; } = SortOrder.Ascending;

            public int Compare(TreeListViewItem x, TreeListViewItem y)
            {
                if (SortOrder == SortOrder.None) return 0;
                string Text(TreeListViewItem item) => item == null ? "" : Column < item.SubItems.Count ? item.SubItems[Column].Text : item.Text;
                int result = string.Compare(Text(x), Text(y), StringComparison.CurrentCultureIgnoreCase);
                return SortOrder == SortOrder.Descending ? -result : result;
            }
        }
    }
}
