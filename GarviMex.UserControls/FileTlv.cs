/*
 * Lists the subdirectories and the files of a single folder in a four-column tree list view, with
 * files shown only when their extension matches the current type filter. Setting DirPath, FileType
 * or GetFileTypeExtension rebuilds the whole list through RefreshTlvFiles, which also clears the
 * selected file. Selecting a file fills FileName and FullFileName, and double-clicking an entry
 * raises ChooseFile or ChooseDir with the entry's name only. Directory entries get a "+" glyph
 * drawn left of their text, and clicking that glyph also raises ChooseDir.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    public class FileTlv : TreeListViewEx
    {
        private string[] _ColnumNames = new string[] { "名称", "类型", "已修改", "大小" };
        private Enum _FileType = null;
        private string _DirPath = null;
        private string _FileName = null;
        private string _FileFullName = "";

        /// <summary>
        /// 设置过滤的文件类型
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Enum FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                if (value == null) return;
                // A null value is ignored, so the filter cannot be cleared once set, and assigning
                // an equal value skips the rebuild.
                if (!object.Equals(_FileType, value))
                {
                    _FileType = value;
                    RefreshTlvFiles();
                }
            }
        }

        /// <summary>
        /// 设置浏览的文件夹路径
        /// </summary>
        public string DirPath
        {
            get
            {
                return _DirPath;
            }
            set
            {
                // Unlike FileType, this refreshes even when the same path is assigned again.
                _DirPath = value;
                RefreshTlvFiles();
            }
        }

        /// <summary>
        /// 选中的文件名
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            private set
            {
                _FileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// 选中的包含路径的文件名字
        /// </summary>
        public string FullFileName
        {
            get
            {
                return _FileFullName;
            }
        }

        /// <summary>
        /// 传入一个获取文件类型后缀的委托
        /// </summary>
        public Func<Enum, string> GetFileTypeExtension
        {
            get
            {
                return _GetFileTypeExtension;
            }
            set
            {
                _GetFileTypeExtension = value;
                RefreshTlvFiles();
            }
        }

        #region Constructor

        public FileTlv() : this(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory))
        {

        }

        /// <summary>
        /// Columns are added before DirPath is assigned because the DirPath setter fills rows whose
        /// sub-items need those columns. Each column gets an equal share of the current width: a
        /// width of 400 gives 100 per column.
        /// </summary>
        public FileTlv(string folderPath)
        {
            foreach (string name in _ColnumNames)
            {
                Columns.Add(name, Width / _ColnumNames.Count());
            }
            DirPath = folderPath;
        }
        #endregion

        /// <summary>
        /// Recomputes equal column widths after a resize. The last column is then set to -2, which
        /// makes ListView stretch it to fill the remaining width.
        /// </summary>
        public void AdjustView()
        {
            foreach (ColumnHeader header in Columns)
                header.Width = Width / Columns.Count;
            Columns.Cast<ColumnHeader>().Last().Width = -2;
        }

        public Func<Enum, string> _GetFileTypeExtension;

        /// <summary>
        /// Clears the rows and icons, then lists files before directories. Each entry's icon is
        /// keyed by file extension, or by DirImageKey for a directory.
        /// </summary>
        private void RefreshTlvFiles()
        {
            IEnumerable<FileorDirInfo> fileorDirInfoCollection = new List<FileorDirInfo>();
            IEnumerable<FileorDirInfo> dirorDirInfoCollection = new List<FileorDirInfo>();

            string ext = "";
            if (null != FileType)
            {
                var fileType = GetFileTypeExtension?.Invoke(FileType);
                // The delegate's result takes priority, and the enum name is the fallback. For
                // example, a value named Csv with no delegate gives "csv", so "A.CSV" passes the
                // case-insensitive ".csv" test below.
                ext = fileType ?? FileType?.ToString();
            }

            if (SmallImageList == null) SmallImageList = new ImageList();

            // Icons are re-collected on every refresh, so an image index from an earlier listing
            // is not reused.
            SmallImageList.Images.Clear();
            // Black pixels in the icons are drawn transparent.
            SmallImageList.ImageSize = new Size(IconAreaLength, IconAreaLength);
            SmallImageList.TransparentColor = Color.Black;

            Items.Clear();

            try
            {
                // GetDirectories and GetFiles run here, so an unreadable or missing path throws
                // inside the try. If the first call succeeds and the second fails, the directories
                // still show but no files do.
                dirorDirInfoCollection = Directory.GetDirectories(DirPath).Select(dir => new FileorDirInfo(new DirectoryInfo(dir)));
                fileorDirInfoCollection = Directory
                    .GetFiles(DirPath, "*.*")
                    .Where(x => x.ToLower().EndsWith("." + ext.ToLower()))
                    .Select(x => new FileorDirInfo(new FileInfo(x)));
            }
            catch
            {
            }

            fileorDirInfoCollection.ToList().ForEach(fileInfo => AddOneItem(Items, fileInfo));
            dirorDirInfoCollection.ToList().ForEach(dirInfo => AddOneItem(Items, dirInfo));
            // This raises PropertyChanged for FileName. _FileFullName is cleared as well.
            _FileFullName = "";
            FileName = "";//重置选择文件
        }

        /// <summary>
        /// A missing icon falls back to image index 0. Directories get only three cells, because
        /// the size cell is added for files only.
        /// </summary>
        private TreeListViewItem AddOneItem(TreeListViewItemCollection items, FileorDirInfo itemInfo)
        {
            AddOneImage(itemInfo);
            int index = SmallImageList.Images.IndexOfKey(itemInfo.IsFile ? itemInfo.Extension : DirImageKey);
            TreeListViewItem item = new TreeListViewItem(itemInfo.Name, index >= 0 ? index : 0);
            item.Content = itemInfo;
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, itemInfo.IsFile ? itemInfo.Extension.ToUpper() : DirImageKey.ToUpper()));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, itemInfo.LastWrite.ToString("yyyy-MM-dd HH:mm:ss")));
            if (itemInfo.IsFile)
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, SIHelper.ValueChangeToSI(itemInfo.Size, 2, "B", 1024d, true)));
            items.Add(item);
            return item;
        }
        /// <summary>
        /// The first icon seen for an extension is kept for every later file with that extension.
        /// </summary>
        private void AddOneImage(FileorDirInfo info)
        {
            string index = info.IsFile ? info.Extension : DirImageKey;
            if (info.Icon != null && !SmallImageList.Images.Keys.Contains(index)) SmallImageList.Images.Add(index, info.Icon);
        }

        /// <summary>
        /// Both events pass the entry's display name, not a full path, so handlers must combine it
        /// with DirPath themselves.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (FocusedItem != null)
            {
                if (FocusedItem.Content is FileorDirInfo fileInfo)
                {
                    if (!fileInfo.IsFile)
                    {
                        ChooseDir?.Invoke(FocusedItem.Text);
                    }
                    else
                    {
                        ChooseFile?.Invoke(FocusedItem.Text);
                    }
                }
            }
        }


        /// <summary>
        /// 鼠标点击目录查看子目录文件
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TreeListViewItem item = GetItemAt(e.Location);
            if (item?.Content is FileorDirInfo fileInfo && !fileInfo.IsFile)
            {
                // This hit box is the IconLength-wide strip just left of the item text, where
                // OnDrawItem draws the "+" glyph.
                Rectangle itemIconRec = new Rectangle(item.Position.X - IconLength, item.Position.Y, IconLength, item.Bounds.Height);
                if (itemIconRec.Contains(e.Location)) ChooseDir?.Invoke(item.Text);
            }
        }

        public event Action<string> ChooseDir;
        public event Action<string> ChooseFile;

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            // Deselection events are ignored, so FileName keeps its value until another item is
            // selected. Selecting a directory clears both names.
            if (e.IsSelected)
            {
                if (e.Item is TreeListViewItem item && item.Content is FileorDirInfo fileInfo && fileInfo.IsFile)
                {
                    FileName = e.Item.Text;
                    _FileFullName = fileInfo.FullPath;
                }
                else _FileFullName = FileName = "";
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            // The last header is widened to reach the control's right edge.
            if (e.ColumnIndex == Columns.Count - 1 && e.Bounds.X + e.Bounds.Width < Width)
                e.Header.Width = Width - e.Bounds.X;
            // Headers that stop short of the right edge are drawn 2 pixels narrower, so a strip of
            // BackColor separates neighbouring headers. A header with X=300 and width 100 in a
            // 400-wide control gets no gap.
            int widthOffset = e.Bounds.X + e.Bounds.Width == Width ? 0 : 2;
            Rectangle columnHeaderRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - widthOffset, e.Bounds.Height);
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);
            e.Graphics.FillRectangle(new SolidBrush(GarviMex.UserControls.Style.DefaultStyleConfig.DefaultTitleBackColor), columnHeaderRectangle);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, new Point(e.Bounds.X + 10, 0), GarviMex.UserControls.Style.DefaultStyleConfig.DefaultTitleForeColor);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            // The "+" glyph is drawn at 1.5 times the font size, and default drawing still renders
            // the row itself.
            if (e.Item is TreeListViewItem item && item.Content is FileorDirInfo fileInfo && !fileInfo.IsFile)
            {
                TextRenderer.DrawText(e.Graphics, "+", new Font(Font.FontFamily, Font.Size * 1.5f), new Point(e.Item.Position.X - IconLength, e.Bounds.Y), GarviMex.UserControls.Style.DefaultStyleConfig.DefaultTitleForeColor);
                e.DrawDefault = true;
            }
            e.DrawDefault = true;
        }

    }
}
