/*
 * Provides a scrollable panel that keeps Windows Forms auto-scroll behaviour but removes the
 * native scroll bars. Whenever the system recalculates the non-client area, the scroll-bar styles
 * are stripped and the attached scroll container is told to refresh its own scroller. Callers move
 * the content by calling Scroll with pixel deltas, and the mouse wheel does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarviMex.Controls.Common.APIs;

namespace GarviMex.UserControls
{
    /// <summary>
    /// 滚动控件容器
    /// </summary>
    public class ScrollPanel : Panel, IScrollControl
    {
        public ScrollPanel()
        {
            this.AutoScroll = true;
        }

        private IScrollContainer _ScrollContainer = null;

        public IScrollContainer ScrollContainer
        {
            get => _ScrollContainer;
            set
            {
                // A null value is ignored, so once a container is attached it cannot be detached
                // through this property.
                if (value != null)
                {
                    _ScrollContainer = value;
                }
            }
        }

        public Control Control => this;

        /// <summary>
        /// 执行滚动指定的距离
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Scroll(int x, int y)
        {
            InnerScroll(this.HorizontalScroll, x);
            InnerScroll(this.VerticalScroll, y);
        }

        /// <summary>
        /// 执行滚动距离
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="delta"></param>
        private void InnerScroll(ScrollProperties sp, int delta)
        {
            int maxiumn;
            // The upper limit is the scroll maximum minus the visible extent on that axis, floored
            // at 0. For example, a Maximum of 500 with a height of 200 allows values up to 300.
            if (sp is HScrollProperties) maxiumn = Math.Max(sp.Maximum - Size.Width, 0);
            else maxiumn = Math.Max(sp.Maximum - Size.Height, 0);
            // The value is clamped to both ends; for example, Value 250 with delta 100 gives 350,
            // which is cut back to 300.
            int value = Math.Max(sp.Value + delta, sp.Minimum);
            value = Math.Min(value, maxiumn);
            // Layout and the external scroller are refreshed only when the position actually
            // changes.
            if (sp.Value != value)
            {
                sp.Value = value;
                PerformLayout();
                _ScrollContainer?.FreshScroller();
            }
        }

        /// <summary>
        /// 获取滚动条信息
        /// </summary>
        /// <param name="ort"></param>
        /// <returns></returns>
        public Scroller.SCROLLINFO GetScrollInfo(Scroller.SBOrientation ort)
        {
            return Scroller.GetScrollInfoEx(Handle, ort);
        }

        #region Override Methods

        protected override void WndProc(ref Message m)
        {
            const int WM_NCCALCSIZE = 0x83;
            int savedStyle;
            uint newValue;

            switch (m.Msg)
            {
                case WM_NCCALCSIZE:
                    // The styles are cleared before base.WndProc handles the message, so the
                    // client area is computed without room for native scroll bars.
                    savedStyle = (int)APIsUser32.GetWindowLong(Handle, APIsUser32.GWL_STYLE);
                    newValue = (uint)savedStyle;
                    if ((savedStyle & Scroller.WS_VSCROLL) == Scroller.WS_VSCROLL)
                    {//竖直滚动条样式存在
                     //取消竖直滚动条样式标志
                        newValue = (uint)(newValue & ~Scroller.WS_VSCROLL);

                        _ScrollContainer?.FreshScroller(ScrollerOrientation.Vertical); //通知滚动条容器刷新控件
                    }
                    if ((savedStyle & Scroller.WS_HSCROLL) == Scroller.WS_HSCROLL)
                    {//横向滚动条样式存在
                     //取消横向滚动条样式标志
                        newValue &= ~Scroller.WS_HSCROLL;
                        //通知滚动条容器刷新控件
                        _ScrollContainer?.FreshScroller(ScrollerOrientation.Horizontal);
                    }
                    //设置原生滚动条样式
                    APIsUser32.SetWindowLong(Handle, APIsUser32.GWL_STYLE, newValue);
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 屏蔽鼠标滚轮动作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #endregion
    }
}
