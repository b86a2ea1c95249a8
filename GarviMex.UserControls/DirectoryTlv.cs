/*
 * Shows the machine's logical drives as a one-column folder tree and keeps a current folder path
 * in step with the tree selection. RefreshTlvDirs rebuilds the drive items, then walks down from
 * the drive holding CurrentDirPath, expanding each ancestor and selecting the target. Each item
 * added through AddOneItem fills its child folders from Directory.GetDirectories when its
 * AfterExpand event fires. Selecting an item writes its name and full path back to CurrentDirName
 * and CurrentDirPath, with _RefreshFlag keeping that write from rebuilding the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarviMex.UserControls.Controls;

namespace GarviMex.UserControls
{
    public class DirectoryTlv : TreeListViewEx
    {
        //字段
        bool _RefreshFlag = true;
        /// <summary>
        /// Starts at the desktop folder; the constructor builds the tree around this value so it
        /// opens selected.
        /// </summary>
        string _CurrentDirPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string _CurrentDirName;

        #region 属性

        /// <summary>
        /// 保存的是当前选择的文件夹路径（整的）
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CurrentDirPath
        {
            get => _CurrentDirPath;
            set
            {
                // A path that does not exist is rejected with a message box and the current value
                // stays unchanged.
                if (Directory.Exists(value))
                {
                    // String.Equals is ordinal and case-sensitive, so "C:\A" and "c:\a" count as
                    // different paths and trigger a refresh.
                    if (!value.Equals(_CurrentDirPath))
                    {
                        _CurrentDirPath = value;
                        // _RefreshFlag is false only inside SetCurrentDirPathWithoutRefresh, when
                        // the new path came from the tree's own selection and rebuilding would
                        // clear the items just clicked.
                        if (_RefreshFlag) RefreshTlvDirs();
                        OnPropertyChanged("CurrentDirPath");
                    }
                }
                else
                {
                    MessageBox.Show("文件路径不存在！");
                }

            }
        }
        /// <summary>
        /// 获取或设置当前选中的文件夹名称
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]                
        [Browsable(false)]
        public string CurrentDirName
        {
            get => _CurrentDirName;
            set
            {
                _CurrentDirName = value;
                OnPropertyChanged("CurrentDirName");
            }
        }
        #endregion

        #region 构造函数
        public DirectoryTlv() : base()
        { 
            // The column starts as wide as the control; AutoResizeTlvDirs later widens it to fit
            // content.
            this.Columns.Add("层级视图",this.Width);
            // Assigning the field's own value fails the inequality test, so nothing refreshes
            // here; the explicit RefreshTlvDirs call below builds the tree.
            CurrentDirPath = _CurrentDirPath;
            RefreshTlvDirs();
        }
        #endregion


        #region 公共方法

        /// <summary>
        /// 同步设置CurrentDir为当前选择的文件夹名称（无路径前缀）名称项必须为当前选中项目的子文件夹，否则无效
        /// 注意：本方法不会改变CurrentDirPath属性值和CurrentDirName属性值
        /// </summary>
        /// <param name="childDirName"></param>
        public void SynchronizeChildDir(string childDirName)
        {
            // Only the first selected item is used; with nothing selected the call does nothing.
            var item = Enumerable.Cast<TreeListViewItem>(SelectedItems).FirstOrDefault();
            if (item != null)
            {
                if (!item.IsExpanded) item.Expand();
                // Matches the child's displayed text exactly and case-sensitively; if no child
                // matches, the selection is left as it was.
                var node = item.Items.Cast<TreeListViewItem>().FirstOrDefault(child => child.Text == childDirName);
                if (node != null)
                {
                    item.Selected = false;
                    node.Selected = true;                   
                }
            }


        }

        public void AdjustView()
        {
            AutoResizeTlvDirs();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 更新目录树形列表
        /// </summary>
        private void RefreshTlvDirs()
        {
            // Images are disposed and cleared on each refresh, so icon keys and indexes are
            // rebuilt from empty.
            if (SmallImageList == null) SmallImageList = new ImageList();
            for (int i = 0; i < SmallImageList.Images.Count; i++)
            {
                SmallImageList.Images[i]?.Dispose();
            }
            SmallImageList.Images.Clear();
            SmallImageList.ImageSize = new Size(IconAreaLength, IconAreaLength);
            SmallImageList.TransparentColor = Color.Black;
            Items.Clear();
            foreach (var drv in Environment.GetLogicalDrives())
            {
                var node = AddOneItem(Items, new FileorDirInfo(new DirectoryInfo(drv)));
                // For "C:\Users\A" and drive "C:\", the prefix matches, so only this drive's
                // branch is opened and searched.
                if (_CurrentDirPath.StartsWith(drv) && Directory.Exists(_CurrentDirPath))
                {
                    Stack<string> parentsdirs = new Stack<string>();
                    var dir = _CurrentDirPath;
                    // Dropping a trailing separator lets LastIndexOf find the parent's separator
                    // rather than the last character.
                    if (dir.EndsWith(Path.DirectorySeparatorChar)) dir = dir.Substring(0, dir.Length - 1);
                    node.IsExpanded = true;
                    while (true)
                    {
                        // Example: dir "C:\Users\A", drive length 2 after trimming. Index 8 pushes
                        // "C:\Users\A"; index 2 pushes "C:\Users"; "C:" has no separator, so the
                        // loop stops. When the path is the drive root itself, nothing is pushed
                        // and the drive item is selected.
                        int lindex = dir.LastIndexOf(Path.DirectorySeparatorChar);
                        if (lindex >= drv.TrimEnd(Path.DirectorySeparatorChar).Length && _CurrentDirPath != drv)
                        {
                            parentsdirs.Push(dir);
                            dir = dir.Substring(0, lindex);
                        }
                        else break;
                    }
                    // Pops the shallowest folder first; First throws if no child of the expanded
                    // node has that FullPath.
                    while (parentsdirs.Count > 0)
                    {
                        var dirinfo = new FileorDirInfo(new DirectoryInfo(parentsdirs.Pop()));
                        node.IsExpanded = true;
                        node = node.Items.Cast<TreeListViewItem>().First(x => x.FullPath == dirinfo.FullPath);
                    }
                    node.Selected = true;
                }

            }
            AutoResizeTlvDirs();
        }

        /// <summary>
        /// 设置文件夹路径（不刷新列表）
        /// </summary>
        /// <param name="value"></param>
        private void SetCurrentDirPathWithoutRefresh(string value)
        {
            // Clearing the flag lets the setter validate and notify without calling
            // RefreshTlvDirs; it is restored right after.
            _RefreshFlag = false;
            CurrentDirPath = value;
            _RefreshFlag = true;
        }
        #endregion

        #region 效果处理

        void AutoResizeTlvDirs()
        {
            // Fits the column to the widest item, then keeps it at least the control's width:
            // content 120 with control width 200 gives 200.
            Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            Columns[0].Width = Math.Max(this.Width, Columns[0].Width);
        }

        string GetImageKey(FileorDirInfo info)
        {
            // Drive roots match exact GetLogicalDrives strings such as "C:\"; files share one
            // image per extension.
            if (Environment.GetLogicalDrives().Contains(info.FullPath)) return DrvImageKey;
            else if (!info.IsFile) return DirImageKey;
            else return info.Extension;
        }
        void AddOneImage(FileorDirInfo info)
        {
            var key = GetImageKey(info);
            // An icon is stored only if present and its key is unused, so the first icon for a key
            // is kept.
            if (info.Icon != null && !SmallImageList!.Images.Keys.Contains(key)) SmallImageList!.Images.Add(key, info.Icon);
        }
        #endregion

        #region dirTreeListView操作    
        /// <summary>
        /// 添加一项目录内容
        /// </summary>
        TreeListViewItem AddOneItem(TreeListViewItemCollection items, FileorDirInfo itemInfo)
        {
            AddOneImage(itemInfo);
            // When no image exists for the key, index 0 is used instead.
            var index = SmallImageList!.Images.IndexOfKey(GetImageKey(itemInfo));
            TreeListViewItem item = new TreeListViewItem(itemInfo.Name, index >= 0 ? index : 0) { Content = itemInfo };
            // Child folders are loaded only when an item expands, not by scanning whole drives up
            // front.
            item.AfterExpand += (object sender) => { if (sender is TreeListViewItem theitem) ExpandDirectory(theitem); };
            items.Add(item);
            return item;
        }
        /// <summary>
        /// 展开目录
        /// </summary>
        /// <param name="treelistviewitem"></param>
        void ExpandDirectory(TreeListViewItem treelistviewitem)
        {
            if (treelistviewitem.Content is FileorDirInfo info)
            {
                // Starting with an empty list means a folder that cannot be read shows no children
                // instead of throwing.
                IEnumerable<FileorDirInfo> items = new List<FileorDirInfo>();
                try
                {
                    items = Directory.GetDirectories(info.FullPath).Select(x => new FileorDirInfo(new DirectoryInfo(x)));
                }
                catch { }
                // Old children are removed before re-adding, so expanding again reloads from disk
                // without duplicates.
                treelistviewitem.Items.Clear();
                items.ToList().ForEach(x => AddOneItem(treelistviewitem.Items, x));
                treelistviewitem.Expand();
                AutoResizeTlvDirs();
            }
        }
        #endregion

        #region 回调
        /// <summary>
        /// 捕获单击鼠标事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var node = GetItemAt(e.Location);
            if (node == null) return;
            // The hit area is an IconLength-wide strip just left of the item, where OnDrawItem
            // draws +/-; clicking it toggles expansion.
            Rectangle rect = new Rectangle(node.Position.X - IconLength, node.Position.Y, IconLength, node.Bounds.Height);
            if (rect.Contains(e.Location)) node.IsExpanded = !node.IsExpanded;
        }
        /// <summary>
        /// 选择项改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            // Deselect events are ignored; only a newly selected item updates the name and path.
            if (e.IsSelected)
            {
                var item = (TreeListViewItem)e.Item;
                CurrentDirName = item.Text;
                SetCurrentDirPathWithoutRefresh(item.FullPath);
                item.EnsureVisible();
            }

        }
        /// <summary>
        /// 画列头
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            // Stretches the last column so the header reaches the control's right edge.
            if (e.ColumnIndex == Columns.Count - 1 && e.Bounds.X + e.Bounds.Width < Width) e.Header.Width = Width - e.Bounds.X;
            // Leaves a 2-pixel gap as a separator unless the header already ends at the control's
            // edge.
            var wb = e.Bounds.X + e.Bounds.Width == Width ? 0 : 2;
            Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - wb, e.Bounds.Height);
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);
            e.Graphics.FillRectangle(new SolidBrush(Style.DefaultStyleConfig.DefaultTitleBackColor), rect);
            // Text is centred across the whole control width, not the column's width.
            var x = Math.Max((Width - TextRenderer.MeasureText(e.Header.Text, Font).Width) / 2, 0);
            var y = Math.Max((e.Bounds.Height - TextRenderer.MeasureText(e.Header.Text, Font).Height) / 2, 0);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, new Point(e.Bounds.X + x, e.Bounds.Y + y), Style.DefaultStyleConfig.DefaultTitleForeColor);
        }
        /// <summary>
        /// 画项目内容
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            // "-" marks an expanded item and "+" a collapsed one, drawn at double font size and
            // vertically centred.
            var s = ((TreeListViewItem)e.Item).IsExpanded ? "-" : "+";
            int y = Math.Max((e.Bounds.Height - TextRenderer.MeasureText(s, new Font(Font.FontFamily, Font.Size * 2)).Height) / 2, 0);
            TextRenderer.DrawText(e.Graphics, s, new Font(Font.FontFamily, Font.Size * 2), new Point(e.Item.Position.X - IconLength, e.Bounds.Y + y), Style.DefaultStyleConfig.DefaultTitleForeColor);
            // Default drawing still renders the item's icon and text after the marker.
            e.DrawDefault = true;
        }

        #endregion
    }
}
