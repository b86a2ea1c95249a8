/*
 * Lays out, paints and updates the keys of an on-screen keyboard drawn directly onto a
 * KeyboardForm, keeping every key as an ImageButton in ButtonList. CreatButton adds keys row by
 * row and records their original contents in _KeyInfos, which InitFn later uses to swap the number
 * row with F1 to F12 and back. The form's size, mouse and paint events are routed here: resizing
 * recomputes key size and relays out rows, mouse events go to every button, and painting redraws
 * all keys off-screen before copying them to the form. SetCapsState and SetShiftKeyState relabel
 * the letter keys and redraw, and each button's SendKeys is re-raised through SendKey.
 */
using GarviMex.Controls.Common.APIs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.UserControls.Forms.Keybord
{
    // 自绘按钮容器
    internal class ImageButtonControl<T> where T : Form
    {
        #region 字段属性
        private KeyboardForm _Parent;
        public int FontSize { get; set; } = 24;
        public int KeyHeight { get; private set; } = 72;
        public int KeyWidth { get; private set; } = 66;
        public int Spacing { get; } = 4;
        public List<ImageButton> ButtonList { get; } = new List<ImageButton>();
        /// <summary>
        /// Twelve pairs, each linking a key that carries a button to the function key that replaces
        /// it while Fn is active: D1 to D0 give F1 to F10, then minus and plus give F11 and F12.
        /// </summary>
        public List<(Keys key1, Keys key2)> _FnKeys = new List<(Keys key1, Keys key2)>
        { (Keys.D1, Keys.F1),(Keys.D2, Keys.F2),(Keys.D3, Keys.F3),(Keys.D4, Keys.F4),(Keys.D5, Keys.F5),
          (Keys.D6, Keys.F6),(Keys.D7, Keys.F7),(Keys.D8, Keys.F8),(Keys.D9,Keys.F9),(Keys.D0, Keys.F10)
,(Keys.OemMinus, Keys.F11),(Keys.Oemplus, Keys.F12)};
        /// <summary>
        /// Lookup from key to the contents shown for it; FindIndex returns the first match, so when
        /// a key is added twice the earlier entry wins.
        /// </summary>
        public List<(Keys key, List<BaseInfo> infos)> _KeyInfos = new List<(Keys key, List<BaseInfo> infos)>();
        /// <summary>
        /// 大小写锁定键
        /// </summary>
        public List<Keys> _CapsKeys = new List<Keys> { Keys.CapsLock };
        /// <summary>
        /// shift按键
        /// </summary>
        public List<Keys> _ShiftKeys = new List<Keys> { Keys.Shift, Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey };
        /// <summary>
        /// 控制按键按键
        /// </summary>
        public List<Keys> _ControlKeys = new List<Keys> { Keys.Control, Keys.LControlKey, Keys.RControlKey, Keys.ControlKey };
        /// <summary>
        /// Alt按键
        /// </summary>
        public List<Keys> _AltKeys = new List<Keys> { Keys.Menu, Keys.LMenu, Keys.RMenu };
        /// <summary>
        /// 是否按下大写锁定状态
        /// </summary>
        private bool CapsState
        {
            get
            {
                return Control.IsKeyLocked(Keys.CapsLock);
            }
        }
        /// <summary>
        /// 是否按下shift键
        /// </summary>
        private bool ShiftState
        {
            get
            {
                return APIsUser32.GetKeyState((int)Keys.ShiftKey) >> 15 == 1;
            }
        }
        /// <summary>
        /// 特殊键字体
        /// </summary>
        public int CharFontSize
        {
            get
            {
                return FontSize + 4;
            }
        }
        /// <summary>
        /// /初始化控制键键值
        /// </summary>
        public List<Keys> CombinationKeys
        {
            get
            {
                // A new list is built on every read, so changes to the Alt, Shift or Control lists
                // show up in the next CreatButton call.
                var keys = new List<Keys>();
                keys.AddRange(_AltKeys);
                keys.AddRange(_ShiftKeys);
                keys.AddRange(_ControlKeys);
                return keys;
            }
        }
        /// <summary>
        /// 初始化功能键
        /// </summary>
        public void InitFnKeyInfos()
        {
            // Adds one entry per function key whose single TextInfo shows the key's enum name,
            // such as "F1", drawn top-left in the form's font and colour; without these entries
            // InitFn finds no target when switching to function keys.
            _FnKeys.Select(x => x.Item2).ToList()
                       .ForEach(x =>
                       {
                           _KeyInfos.Add((x, new List<BaseInfo> { new TextInfo
                           { Font = _Parent.Font, ForeColor = _Parent.ForeColor,Poisition=ContentAlignment.TopLeft  , Text = x.ToString() } }));
                       });
        }
        /// <summary>
        /// 处理功能键状态
        /// </summary>
        /// <param name="isChecked"></param>
        public void InitFn(bool isChecked)
        {
            // With isChecked true, a button whose key is D1 takes the F1 contents and key; with
            // false, a button currently on F1 gets back the D1 contents that CreatButton recorded.
            // Calling with true twice changes nothing the second time, because no D1 button
            // remains.
            _FnKeys.ForEach(x =>
            {
                var srt = isChecked ? x.key1 : x.key2;
                var dst = isChecked ? x.key2 : x.key1;
                var b = ButtonList.FirstOrDefault(a => a.KeyChar == srt);
                if (b == null) return;
                var index = _KeyInfos.FindIndex(f => f.key == dst);//功能键
                if (index == -1) return;
                var infos = _KeyInfos[index].infos;//获得按钮内容
                // The contents are copied into the button's own list, so later edits to its
                // TextInfos leave the _KeyInfos entry in place.
                b.TextInfos.Clear();
                b.TextInfos.AddRange(infos);
                b.SetKey(dst);
            });
        }
        /// <summary>
        /// 处理大小写变换
        /// </summary>
        /// <param name="state"></param>
        public void SetCapsState(bool state, bool shiftstate)
        {
            // Marks every Caps Lock button checked or unchecked to match the given state.
            ButtonList.Where(x => _CapsKeys.FindIndex(y => y == x.KeyChar) >= 0).Select(x => x).ToList()
                .ForEach(x =>
                {
                    x.IsChecked = state;
                })
                ; ButtonList.Where(x => x.KeyChar >= Keys.A && x.KeyChar <= Keys.Z).ToList().ForEach(x =>
                {
                    x.Draw = false;
                    var a = x.TextInfos.First(b => b is TextInfo) as TextInfo;
                    // The letter is upper case when exactly one of caps and shift is on; for
                    // example caps on with shift held gives lower case. A letter button with no
                    // TextInfo makes First throw.
                    if (state && !shiftstate)
                    {
                        a.Text = a.Text.ToUpper();
                    }
                    else if (state && shiftstate)
                    {
                        a.Text = a.Text.ToLower();
                    }
                    else if (!state && shiftstate)
                    {
                        a.Text = a.Text.ToUpper();
                    }
                    else if (!state && !shiftstate)
                    {
                        a.Text = a.Text.ToLower();
                    }
                });
            DrawButtons();
        }
        /// <summary>
        /// 处理shift键变换
        /// </summary>
        /// <param name="state"></param>
        public void SetShiftKeyState(bool state, bool capsstate)
        {
            //改变状态，更改状态
            ButtonList.Where(x => _ShiftKeys.FindIndex(y => y == x.KeyChar) >= 0).Select(x => x).ToList()
                .ForEach(x =>
                {
                    x.IsChecked = state;
                });
            // Uses the same exactly-one-of rule as SetCapsState, with the arguments in the other
            // order.
            ButtonList.Where(x => x.KeyChar >= Keys.A && x.KeyChar <= Keys.Z).ToList().ForEach(x =>
            {
                x.Draw = false;
                var a = x.TextInfos.First(b => b is TextInfo) as TextInfo;
                if (capsstate && !state)
                {
                    a.Text = a.Text.ToUpper();
                }
                else if (state && capsstate)
                {
                    a.Text = a.Text.ToLower();
                }
                else if (state && !capsstate)
                {
                    a.Text = a.Text.ToUpper();
                }
                else if (!state && !capsstate)
                {
                    a.Text = a.Text.ToLower();
                }
            });

            // Keys with exactly two text labels show which label is active: with shift on, the
            // first label is the key character in the normal colour and the second is dimmed with
            // UnSelectedForeColor; with shift off the roles swap.
            ButtonList.Where(x => x.TextInfos.Count() == 2 && x.TextInfos[0] is TextInfo && x.TextInfos[1] is TextInfo).ToList().ForEach(x =>
            {
                x.Draw = false;
                var a = x.TextInfos.First(b => b is TextInfo) as TextInfo;
                a.IsKeyChar = state;
                a.ForeColor = state ? _Parent.ForeColor : _Parent.UnSelectedForeColor;
                a = x.TextInfos[1] as TextInfo;
                a.ForeColor = state ? _Parent.UnSelectedForeColor : _Parent.ForeColor;
                a.IsKeyChar = !state;
            });
            DrawButtons();
        }
        /// <summary>
        /// 处理control按键状态
        /// </summary>
        public void InitControlKey()
        {
            // Queries GetKeyState for the generic Control key and sets the checked state of every
            // Control button from the result.
            var state = APIsUser32.GetKeyState((int)Keys.ControlKey) >> 15 == 1;
            ButtonList.Where(x => _ControlKeys.FindIndex(y => y == x.KeyChar) >= 0).Select(x => x).ToList()
                .ForEach(x => x.IsChecked = state);
        }

        /// <summary>
        /// 处理alt按键状态
        /// </summary>
        public void InitAltKey()
        {
            // Does the same for Alt, which Windows Forms names Menu.
            var state = APIsUser32.GetKeyState((int)Keys.Menu) >> 15 == 1;
            ButtonList.Where(x => _AltKeys.FindIndex(y => y == x.KeyChar) >= 0).Select(x => x).ToList()
                .ForEach(x => x.IsChecked = state);
        }
        #endregion
        #region 事件定义
        /// <summary>
        /// 发送键值
        /// </summary>
        public event EventHandler<ImageButton.SendKeysArgs> SendKey;
        #endregion
        public ImageButtonControl(KeyboardForm parent)
        {
            _Parent = parent;
            _Parent.SizeChanged += _Parent_SizeChanged;
            _Parent.MouseDown += _Parent_MouseDown;
            _Parent.MouseUp += _Parent_MouseUp;
            _Parent.MouseMove += _Parent_MouseMove;
            _Parent.MouseLeave += _Parent_MouseLeave;
            // Any repaint of the form redraws the whole keyboard through DrawButtons.
            _Parent.Paint += (a, b) => DrawButtons();//画笔的消息投递到容器的消息中心
            // Only key size is set here; key positions come from CreatButton and from AutoLayout,
            // which runs only after a size change.
            InitButtonSize();
        }

        private void _Parent_MouseUp(object sender, MouseEventArgs e)
        {
            // Each button gets the location and decides for itself whether it was hit.
            ButtonList.ForEach(x => x.MouseUp(e.Location));
            _Parent.SetCaratState(false);
        }
        private void _Parent_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonList.ForEach(x => x.MouseDown(e.Location));
            _Parent.SetCaratState(true);
        }
        /// <summary>
        /// 重新绘制按钮
        /// </summary>
        internal void Refresh()
        {
            ButtonList.ForEach(x => x.Refresh());
        }
        /// <summary>
        /// 鼠标离开窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Parent_MouseLeave(object sender, EventArgs e)
        {
            ButtonList.ForEach(x => x.IsMouseIn = false);
        }
        /// <summary>
        /// 鼠标在窗体中移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Parent_MouseMove(object sender, MouseEventArgs e)
        {
            // Every button gets the move so each can update its own hover state before the hover
            // check below.
            ButtonList.ForEach(x =>
            {
                x.MouseMove(e.Location);
            });
            // Shows the hand cursor while any key is under the pointer; leaving all keys also
            // calls SetCaratState(false), as a mouse-up would.
            if (ButtonList.Any(x => x.IsMouseIn))
                _Parent.Cursor = Cursors.Hand;
            else
            {
                _Parent.Cursor = Cursors.Default;
                _Parent.SetCaratState(false);
            }
        }
        /// <summary>
        /// 键盘区域距上距离
        /// </summary>
        public int Top
        {
            get { return _Parent.KeyBoardRect.Y; }
        }
        /// <summary>
        /// 键盘区高度
        /// </summary>
        public int Height
        {
            get { return _Parent.KeyBoardRect.Height; }
        }
        /// <summary>
        /// 键盘区宽度
        /// </summary>
        public int Width
        {
            get { return _Parent.KeyBoardRect.Width; }
        }
        public Rectangle Bound
        {
            get { return _Parent.KeyBoardRect; }
        }
        private void _Parent_Click(object sender, EventArgs e)
        {
            Point point = _Parent.PointToClient(Control.MousePosition);
            if (Bound.Contains(point))
            {
                ButtonList.ToList().ForEach(x => x.Click(point));
            }
        }
        private void _Parent_SizeChanged(object sender, EventArgs e)
        {
            InitButtonSize();
            AutoLayout();
        }

        /// <summary>
        /// 初始化按钮大小
        /// </summary>
        private void InitButtonSize()
        {
            // One row holds 15.5 standard key widths plus 14 gaps. For a 1000 by 400 keyboard
            // area, width is (1000 - 56) / 15.5 = 60.9, truncated to 60, and height is (400 - 20)
            // / 5 = 76.
            KeyWidth = (int)((Width - Spacing * 14) / 15.5f);
            KeyHeight = (Height - Spacing * 5) / 5;
        }
        /// <summary>
        /// 绘制按钮
        /// </summary>
        private void DrawButtons()
        {
            if (_Parent.Visible)
            {
                // Buttons are drawn into an off-screen bitmap and copied to the form in one
                // DrawImage call at offset 1,1, leaving a one-pixel margin inside the client area.
                var g = System.Drawing.Graphics.FromHwnd(_Parent.Handle);
                System.Drawing.Bitmap autoBmp = new System.Drawing.Bitmap(
                    _Parent.ClientRectangle.Width - 2,
                    _Parent.ClientRectangle.Height - 2);
                var g1 = System.Drawing.Graphics.FromImage(autoBmp);
                g1.Clear(_Parent.BackColor);
                ButtonList.ToList().ForEach(x =>
                {
                    // IsFirst is cleared on each button before every draw.
                    x.IsFirst = false;
                    x.DrawButton(g1);
                });
                g.DrawImage(autoBmp, 1, 1);
                autoBmp.Dispose();
                g.Dispose();
                g1.Dispose();
            }
        }
        /// <summary>
        /// 自动布局按钮
        /// </summary>
        private void AutoLayout()
        {
            // Only rows 0 to 4 are laid out; a button with another row number keeps its old
            // bounds.
            Enumerable.Range(0, 5).ToList().ForEach(index =>
            {
                // Spacing / 2 is integer division, 2 for the default spacing of 4, and this value
                // also marks that no key has been placed yet in the row.
                float left = Spacing / 2;
                ButtonList.Where(x => x.Row == index).OrderBy(x => x.Colnum).ToList()
                    .ForEach(x =>
                    {
                        // The first key in a row starts at 2 plus its skip width; each later key
                        // starts 4 past the previous key's right edge plus its skip. With KeyWidth
                        // 60 and skip 0.5, a later key starts at previous right + 4 + 30.
                        float _left = (left == Spacing / 2 ? left : left + Spacing) + (float)(x.SkipWidthRatio * KeyWidth);
                        float _width = (float)Math.Ceiling(KeyWidth * x.WidthRatio);
                        // With KeyHeight 76, row 2 starts at 2 * 80 + 2 = 162 below the top of the
                        // keyboard area.
                        float _top = (index * (KeyHeight + Spacing) + Spacing / 2 + _Parent.KeyBoardRect.Top);
                        float _height = KeyHeight;
                        x.Bounds = new RectangleF(_left, _top, _width, _height);
                        left = x.Bounds.Right;
                    });
            });
        }
        /// <summary>
        /// 创建按钮对象
        /// </summary>
        /// <param name="keys">键值</param>
        /// <param name="row">按钮行号</param>
        /// <param name="col">按钮列号</param>
        /// <param name="infos">按键内容</param>
        /// <param name="width">按键占宽率</param>
        /// <param name="skipwidth">按键前空白占宽率</param>
        /// <param name="allowbatter">是否记录键值</param>
        /// <param name="extendkeys">需要匹配的功能键</param>
        public void CreatButton(Keys keys, int row, int col, List<BaseInfo> infos, double width = 1, double skipwidth = 0, bool allowbatter = true,
            List<Keys> extendkeys = null)
        {
            // A key already in ButtonList is ignored without error, so each key gets one button
            // and one _KeyInfos entry.
            if (!ButtonList.Any(x => x.KeyChar == keys))
            {
                // The constructor is told whether the key is a Caps Lock key and whether it is a
                // modifier from CombinationKeys.
                var button = new ImageButton(keys,
                    _CapsKeys.FindIndex(x => x == keys) >= 0, CombinationKeys.FindIndex(x => x == keys) >= 0,
                    extendkeys);
                button.TextInfos.AddRange(infos);
                button.Row = row;
                button.AllowBatter = allowbatter;
                button.Colnum = col;
                button.WidthRatio = width;
                button.SkipWidthRatio = skipwidth;
                // The form's background colour is read through a delegate at use time, so a later
                // BackColor change reaches the button.
                button.ParentBackColor = () => _Parent.BackColor;
                button.SendKeys += (a, e) =>
                {
                    SendKey?.Invoke(a, e);//说明注册多个事件币可触发多个事件
                };
                // Placement follows the highest-column button already in the row, so buttons
                // created out of column order overlap until the next AutoLayout sorts the row by
                // column.
                var lastButton = ButtonList.Where(x => x.Row == row).OrderByDescending(x => x.Colnum).FirstOrDefault();
                float left = 0;
                if (lastButton == null)
                {
                    // Unlike AutoLayout, the skip width is rounded up to whole pixels here, so
                    // positions can shift by up to a pixel after the first resize.
                    left = Spacing / 2 + (int)Math.Ceiling(KeyWidth * skipwidth);//注：Spacing是按钮的外边距
                }
                else
                {
                    left = lastButton.Bounds.Right + Spacing + (int)Math.Ceiling(KeyWidth * skipwidth);//注：Spacing是按钮的外边距
                }
                float Width = (int)Math.Ceiling(KeyWidth * width);
                float height = KeyHeight;
                // Top is the keyboard area's Y, the same origin AutoLayout uses through
                // KeyBoardRect.Top.
                float top = row * (KeyHeight + Spacing) + Spacing / 2 + Top;
                button.Bounds = new RectangleF(left, top, Width, height);
                // These starting dimensions are passed to the button through SetNomalSize.
                button.SetNomalSize(height, Width);//设置按钮大小作为初始化大小
                button._Parent = _Parent;
                ButtonList.Add(button);
                //记录键值
                _KeyInfos.Add((keys, infos));
            }
        }
    }
}
