/*
 * Provides a details-mode ListView that is drawn entirely by its own code and whose scrolling is
 * driven by an external IScrollContainer instead of native scroll bars. Colour and row-height
 * properties feed OnDrawColumnHeader and OnDrawSubItem. Scroll clamps requested deltas through
 * GetRealScrollX and GetRealScrollY, which read GetScrollInfo, sends LVM_SCROLL, and then asks the
 * container to refresh its scrollers. WndProc strips the native scroll-bar styles whenever the
 * style changes and tells the container which orientation was affected. CreateHandle records the
 * header height that the vertical page size depends on.
 */
using GarviMex.Controls.Common;
using GarviMex.Controls.Common.APIs;
using GarviMex.UserControls.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    public class GarviMexListView : ListView, IScrollControl
    {
        #region 属性

        /// <summary>
        /// Hides the base GridLines, which the constructor forces to false. This flag only controls
        /// the rectangles drawn in OnDrawSubItem.
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("是否显示行线")]
        public bool GridLines { 
            get=>_GridLines;
            set=>_GridLines=value;
        }

        /// <summary>
        /// 行的高度
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("行的高度")]
        public int RowHeight {
            get=> _RowHeight;
            // Assigning a fresh SmallImageList whose images are 1 pixel wide and value pixels high
            // is what makes the rows that tall.
            set
            {
                this.SmallImageList = new ImageList()
                {
                    ImageSize = new Size(1, value)
                };
                _RowHeight= value;
            }
        }
        /// <summary>
        /// 标题栏的背景色
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("标题栏的背景色")]
        public Color HeaderBackColor { 
            get=> _HeaderBackColor;
            set {
                // The setters of the colour properties only store the value and do not invalidate
                // the control, so a new colour appears on the next repaint.
                _HeaderBackColor= value;
            }
        } 
        /// <summary>
        /// 标题栏的前景色
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("标题栏的前景色")]
        public Color HeaderForeColor {
            get=> _HeaderForeColor; 
            set
            {
                _HeaderForeColor= value;
            }
        } 
        /// <summary>
        /// 行线的颜色
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("标题栏的前景色")]
        public Color GridLinesColor { 
            get=> _GridLinesColor; 
            set
            {
                _GridLinesColor= value;
            }
        }
        /// <summary>
        /// 选中行的背景色
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("选中行的背景色")]
        public Color SelectedRowColor {
            get=> _SelectedRowColor; 
            set
            {
                _SelectedRowColor= value;
            }
        }
       
        #endregion

        #region 字段
        //标题高度
        protected int ColumnHeaderHeight = 0;

        /// <summary>
        /// Default values. The constructor reapplies _RowHeight through RowHeight so that the
        /// 20-pixel row height takes effect.
        /// </summary>
        private bool _GridLines = false;
        private int _RowHeight = 20;
        private Color _HeaderBackColor = Color.Gray;
        private Color _HeaderForeColor = Color.White;
        private Color _GridLinesColor = Color.Black;
        private Color _SelectedRowColor = Color.Blue;
        #endregion

        /// <summary>
        /// 是否是独立窗口
        /// </summary>
        [Browsable(true)]
        [Category("RalvoDor")]
        [Description("是否是独立窗口")]
        public bool IsIndependentWindow { get; set; } = false;

        public GarviMexListView()
        {
            this.DoubleBuffered = true;
            BorderStyle = BorderStyle.None;
            View = View.Details;
            base.GridLines=false;
            FullRowSelect=true;
            RowHeight = _RowHeight;
            // OwnerDraw is required for the OnDrawColumnHeader and OnDrawSubItem overrides to be
            // called.
            OwnerDraw = true;
        }
        private IScrollContainer _ScrollContainer = null;
        /// <summary>
        /// 滚动容器
        /// </summary>
        public IScrollContainer ScrollContainer
        {
            get => _ScrollContainer;
            set
            {
                // A null assignment is ignored, so once a container is set it cannot be cleared.
                if (value != null)
                    _ScrollContainer = value;
            }
        }
        public Control Control
        {
            get => this;
        }

        /// <summary>
        /// 滚动
        /// </summary>
        public void Scroll(int x, int y)
        {
            // Both deltas are in pixels. The vertical one is clamped in multiples of RowHeight +
            // 2, which is the row pitch GetScrollInfo assumes.
            var realHscroll = GetRealScrollX(x);
            var realVscroll = GetRealScrollY(y);
            APIsUser32.SendMessage(Handle, APIsUser32.LVM_SCROLL, realHscroll, realVscroll);
            PerformLayout();
            ScrollContainer?.FreshScroller();
        }
        /// <summary>
        /// ScrollBar 方向
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public Scroller.SCROLLINFO GetScrollInfo(Scroller.SBOrientation ort)
        {
            if (ort == Scroller.SBOrientation.SB_VERT)
            {
                // GetScrollInfo dereferences ScrollContainer directly in both branches, so it
                // needs a container set first. The vertical page is the number of rows of
                // RowHeight + 2 pixels that fit below the header, with at least 1. For example,
                // height 200, header 24 and a visible scroller of 10 give 166 / 22 = 7. nMax is
                // never less than the page.
                var scrollinfo = Scroller.GetScrollInfoEx(this.Handle, ort);
                int height = Height - ColumnHeaderHeight - (ScrollContainer.GetScrollerVisible(ScrollerOrientation.Vertical) ? ScrollContainer.ScrollThickness : 0);
                scrollinfo.nPage = (uint)Math.Max(height / (RowHeight + 2), 1);
                scrollinfo.nMax = Math.Max(Items.Count, (int)scrollinfo.nPage);
                return scrollinfo;
            }
            else if (ort == Scroller.SBOrientation.SB_HORZ)
            {
                var scrollinfo = Scroller.GetScrollInfoEx(Handle, ort);
                // nMax is adjusted using the native nPage before nPage is overwritten with the
                // width less any visible horizontal scroller. Swapping these two lines would
                // change nMax.
                scrollinfo.nMax = scrollinfo.nMax - (int)(Width - scrollinfo.nPage - 1);
                scrollinfo.nPage = (uint)(Width-(ScrollContainer.GetScrollerVisible(ScrollerOrientation.Horizontal) ? ScrollContainer.ScrollThickness : 0));
                return scrollinfo;
            }
            // Orientations other than vertical and horizontal are rejected.
            throw new ArgumentOutOfRangeException(nameof(ort));
        }


        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.Graphics.FillRectangle(new SolidBrush(HeaderBackColor), e.Bounds);

            if (e.ColumnIndex != 0)
            {
                // Every column except the first gets a separator line on its left edge, in a
                // colour derived from HeaderBackColor by GetBrightnessColor.
                e.Graphics.DrawLine(new Pen(ExtensionGDI.GetBrightnessColor(HeaderBackColor,-0.3)), new Point(e.Bounds.Left, e.Bounds.Top), new Point(e.Bounds.Left, e.Bounds.Bottom));
            }

            // The vertical offset centres the header text. It is drawn 10 pixels from the column's
            // left edge.
            int y= (e.Bounds.Height - TextRenderer.MeasureText(e.Header.Text, Font).Height) / 2;

            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font,new Point(e.Bounds.Left+10,e.Bounds.Top+ y), HeaderForeColor);

        }
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (SelectedItems != null && SelectedItems.Contains(e.Item))
            {
                // Selected rows are filled with SelectedRowColor. All other rows are filled with
                // BackColor.
                e.Graphics.FillRectangle(new SolidBrush(SelectedRowColor), e.Bounds);
            }
            else
                e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);

            if (GridLines)
            {
                var bounds=e.Bounds;
                // In the last column the rectangle is one pixel narrower so that its right edge
                // stays inside the cell bounds.
                if (e.ColumnIndex == Columns.Count - 1) bounds =new Rectangle( e.Bounds.X,e.Bounds.Y,e.Bounds.Width-1,e.Bounds.Height); 
                e.Graphics.DrawRectangle(new Pen(this.GridLinesColor), bounds);
            }

            var y = (e.Bounds.Height - TextRenderer.MeasureText(e.SubItem.Text, this.Font).Height) / 2;

            var sizef= e.Graphics.MeasureString(e.SubItem.Text, Font);

            // Text wider than the sub-item width plus 6 is replaced by the result of
            // SplitTextByWidth before drawing.
            if (sizef.Width > e.SubItem.Bounds.Width + 6)
            {
                var txt=TextSizeHelper.SplitTextByWidth(e.Graphics, e.SubItem.Text, e.SubItem.Bounds.Width + 4,this.Font,6);
                TextRenderer.DrawText(e.Graphics, txt, this.Font, new Point(e.Bounds.Left + 10, e.Bounds.Top + y), this.ForeColor);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, this.Font, new Point(e.Bounds.Left + 10, e.Bounds.Top + y), this.ForeColor);
            }

            base.OnDrawSubItem(e);
        }
        protected override void WndProc(ref Message m)
        {
            // On every style change, the current style is read, both scroll-bar bits are cleared,
            // and the container is refreshed for each orientation that had its bit set. The style
            // is written back before the base processes the message.
            const int WM_STYLECHANGING = 0x007C;
            int iStyle;
            switch (m.Msg)
            {
                case WM_STYLECHANGING:
                    iStyle = (int)APIsUser32.GetWindowLong(this.Handle, APIsUser32.GWL_STYLE);
                    uint newStyle = (uint)iStyle;
                    if ((iStyle & APIsUser32.WS_VSCROLL) == APIsUser32.WS_VSCROLL)
                    {
                        newStyle &= ~APIsUser32.WS_VSCROLL;
                        _ScrollContainer?.FreshScroller(ScrollerOrientation.Vertical);
                    }
                    if ((iStyle & APIsUser32.WS_HSCROLL) == APIsUser32.WS_HSCROLL)
                    {
                        newStyle &= ~APIsUser32.WS_HSCROLL;
                        _ScrollContainer?.FreshScroller(ScrollerOrientation.Horizontal);
                    }
                    APIsUser32.SetWindowLong(this.Handle, APIsUser32.GWL_STYLE, newStyle);
                    break;
            }
            base.WndProc(ref m);
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            // A change in column width changes the horizontal extent, so the container refreshes
            // its scrollers.
            base.OnColumnWidthChanged(e);
            this.ScrollContainer?.FreshScroller();
        }


        protected override void CreateHandle()
        {
            base.CreateHandle();
            // The header height is read only once the handle exists and outside design mode. In
            // design mode it stays 0.
            if (!this.DesignMode)
            {
                var hwHeader = (IntPtr)APIsUser32.SendMessage(Handle, APIsUser32.LVM_GETHEADER, 0, 0);//获取ListView的Header句柄
                APIsStructs.RECT rect = new APIsStructs.RECT();
                if (APIsUser32.GetWindowRect(hwHeader, ref rect))//获取句柄对应窗体的大小位置信息
                {
                    ColumnHeaderHeight = rect.bottom - rect.top;
                }
            }
        }


        /// <summary>
        /// If the content has any horizontal range and the move would pass nMax, only the remaining
        /// distance is returned. For example, nMax 500, nPos 300, nPage 150 and delta 100 give 50.
        /// Negative deltas pass through unchanged.
        /// </summary>
        private int GetRealScrollX(int originX)
        {
            var scrollinfo = GetScrollInfo(Scroller.SBOrientation.SB_HORZ);
            if (scrollinfo.nMax > 0)
            {
                if (scrollinfo.nPos + scrollinfo.nPage + originX > scrollinfo.nMax)
                {
                    return (int)(scrollinfo.nMax - (scrollinfo.nPos + scrollinfo.nPage));
                }
            }
            return originX;
        }
        /// <summary>
        /// Only downward moves are clamped. At the end the result is 0. Otherwise the pixel delta
        /// is rounded to rows and limited to the rows remaining. For example, with RowHeight 20,
        /// nMax 30, nPos 20 and nPage 7, three rows remain, so a delta of 110 (5 rows) becomes 3 *
        /// 22 = 66.
        /// </summary>
        private int GetRealScrollY(int originY)
        {
            var scrollinfo = GetScrollInfo(Scroller.SBOrientation.SB_VERT);
            if (originY > 0)
            {
                if (!(scrollinfo.nPos + scrollinfo.nPage < scrollinfo.nMax)) return 0;
                if (Math.Round((decimal)originY / (RowHeight + 2)) > scrollinfo.nMax - scrollinfo.nPos - scrollinfo.nPage) return (int)(scrollinfo.nMax - scrollinfo.nPos - scrollinfo.nPage) * (RowHeight + 2);
            }
            return originY;
        }
    }
}
