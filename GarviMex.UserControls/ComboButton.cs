/*
 * Splits a combo box into a clickable button part on the left, ButtonWidth pixels wide, and the
 * drop-down part to its right. Mouse moves set CurrentState and the base pressed flag by which
 * part is under the cursor. A press raises Click for the button part or passes to the base
 * otherwise. OnPaint then draws a divider and a translucent highlight over the hovered part.
 */
using System;
using System.Drawing;
using GarviMex.Controls.Common.Helper;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarviMex.UserControls
{
    public class ComboButton : ComboBoxEx
    {
        private FocusState _CurrentState = FocusState.None;
        private bool _MousePressed = false;

        [Browsable(true)]
        [Category("RalvoDor")]
        [DefaultValue(20)]
        [Description("按钮的宽度")]
        public int ButtonWidth
        {
            get => _ButtonWidth;
            set
            {
                // Clamped against the width at the time of setting: with Width 90 the limit is 60,
                // so 100 becomes 60 and 0 becomes 1; a later resize does not re-clamp.
                if (value > this.Width * 2 / 3)
                    _ButtonWidth = this.Width * 2 / 3;
                else if (value < 1)
                    _ButtonWidth = 1;
                else
                    _ButtonWidth = value;
            }
        }

        private int _ButtonWidth = 20;

        /// <summary>
        /// Raised only from OnMouseDown when the press lands in the button part; this declaration
        /// hides Control.Click rather than raising it.
        /// </summary>
        public event EventHandler Click;

        private FocusState CurrentState
        {
            get => _CurrentState;
            set
            {
                // Returning on an unchanged value avoids a repaint on every mouse move.
                if (value == _CurrentState)
                    return;
                _CurrentState = value;
                this.Invalidate();
            }
        }

        private bool MousePressed
        {
            get => _MousePressed;
            set
            {
                if (value == _MousePressed)
                    return;
                _MousePressed = value;
                this.Invalidate();
            }
        }

        private enum FocusState
        {
            None = 0,
            Button = 1,
            Drop = 2,
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.CurrentState = FocusState.None;
            this.pressed = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var rt = new Rectangle(0, 0, this.ButtonWidth, this.Height); //按钮区域
            // Compared in screen coordinates via Control.MousePosition instead of e.Location, so
            // the button rectangle goes through RectangleToScreen first.
            if (this.RectangleToScreen(rt).Contains(Control.MousePosition))
            {
                Cursor = Cursors.Hand;
                this.CurrentState = FocusState.Button;
                this.pressed = false;
                // Returning here keeps the base from seeing moves over the button part.
                return;
            }
            base.OnMouseMove(e);
            this.CurrentState = FocusState.Drop;
            this.pressed = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var rt = new Rectangle(0, 0, this.ButtonWidth, this.Height); //按钮区域
            if (this.RectangleToScreen(rt).Contains(Control.MousePosition))
            {
                //触发按钮点击事件
                Click?.Invoke(this, e);
            }
            else
            {
                //触发Combox点击事件
                base.OnMouseDown(e);
            }
            MousePressed = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MousePressed = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); //调用基类的OnPaint

            // Drawn after base.OnPaint so it lies over it; with Width 100 and ButtonWidth 20 the
            // button highlight spans x 0 to 21 and the drop highlight x 19 to 100.
            var clr = this.MousePressed ?
                this.BackColor.GetBrightnessColor(0.4D) :
                this.BackColor.GetBrightnessColor(0.2D);

            //绘制中间线
            e.Graphics.DrawLine(new Pen(this.BackColor.GetBrightnessColor(0.2D), 2),
                                new Point(this.ButtonWidth, 2),
                                new Point(this.ButtonWidth, this.Height - 2));

            //高亮显示， 注意高亮区域会略超过分割线
            //高亮显示-按钮
            if (this.CurrentState == FocusState.Button)
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, clr)),
                                         new Rectangle(0, 0, this.ButtonWidth + 1, this.Height));
            //高亮显示-Combox弹出按钮
            else if (this.CurrentState == FocusState.Drop)
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, clr)),
                                         new Rectangle(this.ButtonWidth - 1, 0, this.Width - this.ButtonWidth + 1, this.Height));
        }

        /// <summary>
        /// 获取文字坐标（绘制文字位置默认：宽度靠左显示，垂直自动居中；此方法不适合改变文字垂直方向）
        /// </summary>
        /// <returns></returns>
        protected override Point GetTextPos()
        {
            //获取默认文字位置（宽度靠左显示，垂直自动居中）
            var pt = base.GetTextPos();
            // Centres the text in the span from the base X to ButtonWidth: base X 3, ButtonWidth
            // 40 and text width 20 give (40 - 3 - 20) / 2 = 8, so X = 11; wider text gives a
            // negative shift.
            var szTxt = TextRenderer.MeasureText(this.Text, this.Font);
            //计算文字水平左侧距离
            var nWidthLeft = (this.ButtonWidth - pt.X - szTxt.Width) / 2;
            return new Point(pt.X + nWidthLeft, pt.Y);
        }

        /// <summary>
        /// Negates half the width left after the button part and RectBtnWidth: Width 120,
        /// ButtonWidth 20 and RectBtnWidth 20 return -40.
        /// </summary>
        protected override int GetDropDownOffset()
        {
            // 不带滚动条和Padding后，弹窗靠左就行
            return -1 * (this.Width - this.ButtonWidth - RectBtnWidth) / 2;
        }
    }
}
