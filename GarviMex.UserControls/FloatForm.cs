/*
 * Implements a floating BaseForm with up to five title-bar tool icons, which closes on clicks
 * outside it or on a key press. The constructor builds the icon list in a fixed order that the
 * IsShow* and IsFixed properties index into. It also creates a FloatFormMsgFilter, which is
 * registered application-wide on Load and removed in Dispose. The filter reports left or right
 * mouse-downs and key-downs to the form, which then raises LostFocusClick for clicks outside its
 * window or closes on key code 27, both only while CanClose is true. The pin icon toggles IsFixed,
 * which swaps the pin image, raises FormFixed or FormUnfixed and sets CanClose to the inverse.
 */
using GarviMex.Controls.Language;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GarviMex.UserControls
{
    public class FloatForm : BaseForm
    {
        protected override CreateParams CreateParams
        {
            get
            {
                var abc = base.CreateParams;

                // The extra class-style bit is OR-ed in so that every style the base form already
                // set is kept.
                abc.ClassStyle |= 0x0200;
                return abc;
            }
        }

        /// <summary>
        /// 是否可关闭，FixForm为true时可以关闭
        /// </summary>
        public bool CanClose { get; set; }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsFixed
        {
            get => _isFixed;
            // Only a real change has any effect. For example, going from false to true puts the
            // Fixed image on index 1, raises FormFixed and sets CanClose to false, so outside
            // clicks and key 27 stop reaching LostFocusClick or Close until the form is unpinned.
            set
            {
                if (_isFixed != value)
                {
                    _isFixed = value;
                    if (_isFixed)
                    {
                        FixedToolIconInfos[1].Icon = Properties.Resource.Fixed;
                        FormFixed?.Invoke();
                    }
                    else
                    {
                        FixedToolIconInfos[1].Icon = Properties.Resource.Unfixed;
                        FormUnfixed?.Invoke();
                    }

                    CanClose = !_isFixed;
                    RefreshToolIcons();
                }
            }
        }

        [Description("是否显示钉住图标")]
        [Category("RalvoDor")]
        public bool IsShowPin
        {
            get => FixedToolIconInfos[1].IsShow;
            // Index 1 is the pin icon. Showing or hiding it also sets CanClose to the same value,
            // so hiding the pin turns off closing by outside click and by key.
            set
            {
                FixedToolIconInfos[1].IsShow = value;
                CanClose = value;
                RefreshToolIcons();
            }
        }
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("是否显示关闭图标")]
        [DefaultValue(true)]
        public bool IsShowClose
        {
            get => FixedToolIconInfos[0].IsShow;
            set
            {
                // Index 0 is the close icon. The comparison makes RefreshToolIcons run only on a
                // real change.
                if (FixedToolIconInfos[0].IsShow != value)
                {
                    FixedToolIconInfos[0].IsShow = value;
                    RefreshToolIcons();
                }
            }
        }
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("是否显示帮助图标")]
        [DefaultValue(true)]
        public bool IsShowHelp
        {
            get => FixedToolIconInfos[2].IsShow;
            set
            {
                // Index 2 is the help icon. As with IsShowClose, the title bar is redrawn only
                // when the value actually changes.
                if (FixedToolIconInfos[2].IsShow != value)
                {
                    FixedToolIconInfos[2].IsShow = value;
                    RefreshToolIcons();
                }
            }
        }

        #region 事件

        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("第四工具按钮点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? FourClick;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("工具点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? ToolClick;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("帮助点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? HelpClick;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("Pin点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? PinClick;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("关闭点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? CloseClick;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("窗体被固定事件")]
        [DefaultValue(typeof(Action))]
        public event Action? FormFixed;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("窗体解除固定事件")]
        [DefaultValue(typeof(Action))]
        public event Action? FormUnfixed;
        [Bindable(true)]
        [Category("RalvoDor")]
        [Description("在父控件中失去焦点的点击事件")]
        [DefaultValue(typeof(EventHandler))]
        public event EventHandler? LostFocusClick;
        /// <summary>
        /// Fills a RECT with the window's outer bounds in screen coordinates. MouseDownHandle uses
        /// it to test where a click landed.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowRect(IntPtr hWnd, out RECT lpRect);
        /// <summary>
        /// The fields must stay in the order Left, Top, Right, Bottom so the struct matches the
        /// Win32 RECT layout that GetWindowRect writes.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion

        #region 私有变量

        /// <summary>
        /// Created once in the constructor and reused. The same instance is passed to
        /// AddMessageFilter and to RemoveMessageFilter, so the removal finds it.
        /// </summary>
        private FloatFormMsgFilter _messageFilter;
        bool _flashingFlag = false;
        int _flashNeedless = 2;
        bool _isFixed = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        #endregion


        #region 生命周期

        /// <summary>
        /// Initializes a new instance of the <see cref="FloatForm"/> class.
        /// </summary>
        public FloatForm()
        {
            InitializeComponent();
            _messageFilter = new FloatFormMsgFilter(MouseDownHandle, KeyDownHandle);
            // The form starts out closable. IsFixed and IsShowPin change this later.
            this.CanClose = true;
            HeadBackColor = UIStyleDefine.TitleBackColor;
            BorderThickness = 0;

            // The properties rely on this index order: 0 close, 1 pin, 2 help, 3 tool and 4 the
            // fourth button. The last two stay hidden until their IsShow is set.
            FixedToolIconInfos =
            [
                new ToolIconInfo() { IsShow = true, Icon = Properties.Resource.Close, ClickHandler = OnRightPbClick },
                new ToolIconInfo() { IsShow = true, Icon = Properties.Resource.Unfixed, ClickHandler = OnMiddlePbClick },
                new ToolIconInfo() { IsShow = true, Icon = Properties.Resource.Help, ClickHandler = OnLeftPbClick },
                new ToolIconInfo() { IsShow = false, Icon = Properties.Resource.Config, ClickHandler = OnToolPbClick },
                new ToolIconInfo() { IsShow = false, Icon = Properties.Resource.TriggerLocation, ClickHandler = OnFourPbClick },
            ];

            // The filter is registered on Load rather than here, so it starts reporting only once
            // the form has loaded.
            Load += this.FloatForm_Load;
        }

        protected override void Dispose(bool disposing)
        {
            // The filter is removed first on every Dispose call, whatever disposing is. An
            // application-wide filter would otherwise keep calling this form's handlers after the
            // form is gone.
            System.Windows.Forms.Application.RemoveMessageFilter(_messageFilter);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (Font != null) this.Font = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event</param>
        private void FloatForm_Load(object? sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.AddMessageFilter(_messageFilter);
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The form activates itself after being shown so the new window takes focus.
            Activate();
        }

        private void OnToolPbClick(object? sender, System.EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("OnToolPbClick");

            ToolClick?.Invoke(sender, e);
        }


        private void OnFourPbClick(object? sender, System.EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("OnToolPbClick");

            FourClick?.Invoke(sender, e);
        }

        private void OnLeftPbClick(object? sender, System.EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("OnLeftPbClick");


            HelpClick?.Invoke(sender, e);
        }

        private void OnMiddlePbClick(object? sender, System.EventArgs e)
        {
            // The toggle goes through IsFixed so the icon swap, the fixed or unfixed event and the
            // CanClose update all run before PinClick.
            this.IsFixed = !_isFixed;

            PinClick?.Invoke(sender, e);
        }

        private void OnRightPbClick(object? sender, System.EventArgs e)
        {
            // Close runs first and CloseClick follows, so handlers run with the form already asked
            // to close.
            Close();

            CloseClick?.Invoke(sender, e);
        }

        private void MouseDownHandle(Point point)
        {
            RECT rect = new RECT();
            try
            {
                // The rectangle turns the right and bottom edges into width and height. For
                // example, Left 100 and Right 400 give a width of 300. Contains then tests the
                // screen cursor point passed in by the filter.
                GetWindowRect(this.Handle, out rect);
                Rectangle controlRect = new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
                // The event is only raised here, and closing the form, if any, is left to
                // subscribers.
                if (!controlRect.Contains(point) && CanClose)
                    LostFocusClick?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // Any failure is written to debug output and that click is ignored.
                System.Diagnostics.Debug.WriteLine($"{ex.Message}:\r\n{ex.StackTrace}");
            }
        }


        private void KeyDownHandle(int keyValue)
        {
            // keyValue is the WParam of a key-down message. Only code 27 closes the form, and only
            // while CanClose holds.
            if (keyValue == 27 && CanClose)
            {
                Close();
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_ACTIVATEAPP = 0x7F;
            base.WndProc(ref m);

            if (Modal && m.Msg == WM_ACTIVATEAPP)
            {
            }
        }

        #region 私有函数

        /// <summary>
        /// 标头标题闪烁
        /// </summary>
        private void FlashHead()
        {
            if (_flashingFlag)
                return;
            _flashingFlag = true;
            Task.Run(() =>
            {
                try
                {
                    var c = HeadBackColor;
                    for (int i = 0; i < 3; i++)
                    {
                        // 变亮
                        Invoke(new Action(() => HeadBackColor = ExtensionGDI.GetBrightnessColor(c, 0.5)));
                        Thread.Sleep(200);
                        // 变回原来颜色
                        Invoke(new Action(() => HeadBackColor = c));
                        Thread.Sleep(200);
                    }
                    _flashingFlag = false;
                }
                catch { }
            });
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FloatForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            ClientSize = new Size(521, 410);
            Name = "FloatForm";
            TitleIconSize = new Size(0, 0);
            ToolIconSize = new Size(22, 26);
            ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Forwards left and right mouse-down messages and key-down messages to the two callbacks it is
    /// given, and never consumes a message.
    /// </summary>
    class FloatFormMsgFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x201;  // 鼠标左键按下的消息 
        private const int WM_RBUTTONDOWN = 0x204;  // 鼠标右键按下的消息 
        private const int WM_KEYDOWN = 0x0100;// 表示按键按下消息

        private Action<Point> _mouseDownHandler;
        private Action<int> _keyDownHandler;

        public FloatFormMsgFilter(Action<Point> mouseDownHandler, Action<int> keyDownHandler)
        {
            _mouseDownHandler = mouseDownHandler;
            _keyDownHandler = keyDownHandler;
        }

        /// <summary>
        /// Runs for messages in the application's message loop before they are dispatched,
        /// whichever window they target.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
            {
                // 取得鼠标位置 
                _mouseDownHandler?.Invoke(Control.MousePosition);
            }
            else if (m.Msg == WM_KEYDOWN)
            {
                // For key-down messages, WParam holds the virtual-key code handed to
                // KeyDownHandle.
                _keyDownHandler?.Invoke(m.WParam.ToInt32());
            }
            // 不改变鼠标消息的传递，因此此处应返回false
            return false;
        }
    }
    #endregion
}
