/*
 * Draws a vertical spectrum bar with three draggable black markers and reports the color under a
 * dragged marker. Rows are painted one pixel high from a table that maps each row index to a
 * color. That table is rebuilt lazily whenever its entry count differs from Height. Marker
 * positions are fractions of Height: a mouse press within two pixels of a marker locks it, and
 * mouse moves then rewrite that fraction, raise PositionChanged with the row color and repaint. A
 * release or leaving the control unlocks the marker, and the public lookups turn a marker or a 0–1
 * fraction into a row and read the same table.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;

namespace CSharpGL.Windows.ColorPick
{
    internal partial class ColorPick : Control
    {
        #region 拾取位置

        /// <summary>
        /// Marker positions as fractions of Height, 0 at the top row and 1 at the bottom edge; the
        /// setters do not clamp, while drawing and the float color lookup do.
        /// </summary>
        public float TopPosition { get; set; } = 0;
        public float MiddlePosition { get; set; } = 0.5f;
        public float BottomPosition { get; set; } = 1;

        /// <summary>
        /// 拾取的位置
        /// </summary>
        private PickedPosition pickedPosition = PickedPosition.NaN;

        /// <summary>
        /// Raised only while a marker is being dragged, carrying that marker and the color of the
        /// cursor's row.
        /// </summary>
        public event EventHandler<PositionChangedEventArgs> PositionChanged;

        #endregion

        #region 构造函数

        public ColorPick()
        {
            // Double buffering with all painting done in WM_PAINT keeps the per-row line drawing
            // from flickering; ResizeRedraw repaints on a height change, which is what rebuilds
            // the row table.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #endregion

        #region 生成颜色表

        /// <summary>
        /// 生成颜色表
        /// </summary>
        private void CreatColorList()
        {
            //计算出颜色表
            if (_ColorList.Count == this.Height) return;
            // Entries are keyed 0 to Height-1, which the count check above and the row lookups
            // rely on.
            _ColorList.Clear();

            for (int y = 0; y < this.Height; y++)
            {
                // Integer division spreads the rows over the value range: with Height 100 the step
                // is 165813, so row 50 gets 8290650, which the spectrum mapping puts at about 640
                // of 1280, giving (0,255,127); row 0 gives magenta (254,0,255) and row 99 near red
                // (255,12,0).
                _ColorList[y] = GetSpectrumColor_8Bit(16581375 / this.Height * y, 0, 16581375);

            }

        }

        #endregion

        #region 设计师（界面设计器）

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawColor(e.Graphics);
        }

        /// <summary>
        /// 绘制颜色
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawColor(Graphics graphics)
        {
            // Rebuilds the table first if Height changed since it was last filled, so every row
            // has an entry before drawing.
            CreatColorList();
            graphics.Clear(Color.Transparent);
            

            // 绘制1像素高度的线条

            _ColorList.ToList().ForEach((x) =>
            {
                // Each table entry becomes a one-pixel horizontal line across the full width at
                // its row.
                var brush = new SolidBrush(x.Value);
                graphics.DrawLine(new Pen(brush, 1), 0, x.Key, this.Width, x.Key);
            }
                );


            //绘制1宽高度的标志
            DrawDrop(graphics, (int)(this.TopPosition * Height) - 0);
            // Markers are drawn after the spectrum so they sit on top; fraction times Height is
            // truncated, so Middle 0.5 on a 100-pixel control lands on row 50.
            DrawDrop(graphics, (int)(this.MiddlePosition * Height) - 0);
            DrawDrop(graphics, (int)(this.BottomPosition * Height) - 0);

        }

        /// <summary>
        /// 绘制三角形标记
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="position"></param>
        private void DrawDrop(Graphics graphics, int position)
        {
            //超界处理
            if (position < 0)
                position = 0;
            // Positions are clamped to 0..Height, so a marker dragged past either edge is drawn at
            // that edge.
            if (position > this.Height)
                position = this.Height;

            // Each marker is a 2-pixel band starting at its row; at the bottom edge, for example
            // BottomPosition 1 giving row Height, it is moved up 2 pixels so it stays inside the
            // control.
            if (position != this.Height)
            {
                graphics.FillRectangle(new SolidBrush(Color.Black), new Rectangle(0, position, this.Width + 1, 2));
            }
            else
            {
                graphics.FillRectangle(new SolidBrush(Color.Black), new Rectangle(0, position - 2, this.Width + 1, 2));

            }

        }

        #endregion

        #region 鼠标控制

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // With no marker locked, movement only changes the cursor: within two pixels of any
            // marker it shows the vertical-move cursor.
            if (this.pickedPosition == PickedPosition.NaN)//默认拾取
            {
                //判断相应指针的位置点
                if (e.Y <= this.TopPosition * this.Height + 2 && e.Y >= this.TopPosition * this.Height - 2)
                {
                    this.Cursor = Cursors.NoMoveVert;

                }
                else if (e.Y <= this.MiddlePosition * this.Height + 2 && e.Y >= this.MiddlePosition * this.Height - 2)
                {
                    this.Cursor = Cursors.NoMoveVert;
                }
                else if (e.Y <= this.BottomPosition * this.Height + 2 && e.Y >= this.BottomPosition * this.Height - 2)
                {
                    this.Cursor = Cursors.NoMoveVert;

                }
                else
                    this.Cursor = Cursors.Default;
            }
            else//上锁拾取
            {
                /* 移动指向点 */
                switch (this.pickedPosition)
                {
                    // The locked marker follows the cursor as e.Y / Height, for example Y 50 on a
                    // 200-pixel control gives 0.25.
                    case PickedPosition.Bottom:
                        this.BottomPosition = (float)e.Y / (float)this.Height;
                        break;
                    case PickedPosition.Middle:
                        this.MiddlePosition = (float)e.Y / (float)this.Height;
                        break;
                    case PickedPosition.Top:
                        this.TopPosition = (float)e.Y / (float)this.Height;
                        break;
                    default:
                        return;
                }

                // 触发事件
                this.PositionChanged?.Invoke(this, new PositionChangedEventArgs(this.pickedPosition, this.GetPositionColor(e.Y)));

                // 刷新显示
                this.Invalidate();
            }
        }

        /// <summary>
        /// 鼠标按键释放事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button ends the drag, so the next move only updates the cursor.
            this.pickedPosition = PickedPosition.NaN;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 鼠标按键按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.pickedPosition == PickedPosition.NaN)
            {
                // Markers are tested Top, Middle, Bottom, so when their two-pixel bands overlap
                // the earlier one in that order is picked.
                if (e.Y <= this.TopPosition * this.Height + 2 && e.Y >= this.TopPosition * this.Height - 2)
                {
                    this.pickedPosition = PickedPosition.Top;
                }
                else if (e.Y <= this.MiddlePosition * this.Height + 2 && e.Y >= this.MiddlePosition * this.Height - 2)
                {
                    this.pickedPosition = PickedPosition.Middle;
                }
                else if (e.Y <= this.BottomPosition * this.Height + 2 && e.Y >= this.BottomPosition * this.Height - 2)
                {
                    this.pickedPosition = PickedPosition.Bottom;
                }
                else
                    this.pickedPosition = PickedPosition.NaN;
            }

        }

        /// <summary>
        /// 鼠标离开区域事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control also ends the drag and restores the default cursor.
            this.pickedPosition = PickedPosition.NaN;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 获得指定纵向位置的颜色
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private Color GetPositionColor(int position)
        {
            // Row Height, which a fraction of 1 produces, maps to the last row, Height-1.
            if (position == this.Height)
                position--;

            if (!(this._ColorList.Count == this.Height))
                this.CreatColorList();

            Color result;
            // Rows outside the table, such as a negative Y while dragging above the top, fall back
            // to the dictionary's last enumerated entry; with Height 0 the table is empty and
            // Last() throws.
            if (this._ColorList.TryGetValue(position, out result))
                return result;

            return this._ColorList.Last().Value;
        }

        /// <summary>
        /// 获得Top、Middle、Bottom三个位置的颜色
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public Color GetPositionColor(PickedPosition position)
        {
            float pos = 0;

            // Resolves a marker to its stored fraction; NaN is rejected with
            // NotSupportedException.
            switch (position)
            {
                case PickedPosition.Bottom:
                    pos = BottomPosition;
                    break;
                case PickedPosition.Middle:
                    pos = MiddlePosition;
                    break;
                case PickedPosition.Top:
                    pos = TopPosition;
                    break;
                default:
                    throw new NotSupportedException();
            }

            return GetPositionColor(pos);
        }

        /// <summary>
        /// 获得指定位置的颜色
        /// </summary>
        /// <param name="position">0.0 - 1.0绝对坐标</param>
        /// <returns></returns>
        public Color GetPositionColor(float position)
        {
            // Clamped to 0..1 before scaling, then truncated to a row, so 1.0 becomes Height,
            // which the row overload moves to the last row.
            if (position < 0)
                position = 0;
            if (position > 1)
                position = 1;

            return GetPositionColor((int)(position * Height));
        }

        /// <summary>
        /// 生成256*256位彩虹色
        /// 从-150到30可以生成纯光谱色彩(红到紫)，建议使用330度绘制（即从-300到30）
        /// 使用lowest 和 highest 变量控制数值区间
        /// </summary>
        /// <param name="value">待绘制数值</param>
        /// <param name="lowest">数值区间下限</param>
        /// <param name="highest">数值区间上限</param>
        /// <returns></returns>
        private Color GetSpectrumColor_8Bit(double value, double lowest = -300, double highest = 30)
        {
            // The lowest argument is replaced, so the range always starts at -150 whatever the
            // caller passes.
            lowest = -150;//修正一下值域
            // Swaps the bounds when inverted, which with lowest fixed at -150 happens only when
            // highest is at or below -150.
            if (lowest >= highest)
            {
                var tmpValue = highest;
                highest = lowest;
                lowest = tmpValue;
            }
            Color c = Color.Black;
            const double MinValue = 0;
            const double _256 = 256;
            const double _512 = 512;
            const double _768 = 768;
            const double _1024 = 1024;
            const double _1280 = 1280;
            var num1 = highest - lowest;
            // Scales value linearly onto 0..1280, split into five 256-wide bands running magenta
            // to blue, blue to cyan, cyan to green, green to yellow and yellow to red.
            var result = _1280 * (value - lowest) / num1;
            if (result > _1024 && result <= _1280)
            {
                double cx = result - _1024;
                c = Color.FromArgb(255, (int)(255 - (255 * cx / _256)), 0);
            }
            else if (result > _768 && result <= _1024)
            {
                double newadd = result - _768;

                c = Color.FromArgb((int)(255 * newadd / _256), 255, 0);
            }
            else if (result > _512 && result <= _768)
            {
                double newadd = result - _512;

                c = Color.FromArgb(0, 255, (int)(255 - (255 * newadd / _256)));
            }
            else if (result > _256 && result <= _512)
            {
                double newadd = result - _256;

                c = Color.FromArgb(0, (int)(255 * newadd / _256), 255);
            }
            else if (result >= MinValue && result <= _256)
            {
                double tempadd = result;
                c = Color.FromArgb((int)(255 - (255 * tempadd / _256)), 0, 255);
            }
            else if (result > _1280)
            {
                // Above the range the result is pure red; below it the final else gives black.
                c = Color.Red;
            }
            else
            {
                c = Color.Black;
            }

            return c;
        }

        #endregion
    }
}
