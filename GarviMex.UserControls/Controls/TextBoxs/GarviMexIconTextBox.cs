/*
 * Wraps a borderless inner text box inside a custom-drawn frame. Each full repaint draws a rounded
 * rectangle into the control's BackgroundImage bitmap, with an optional bitmap or SVG-path glyph
 * at the left, then positions the inner box beside the glyph. Nearly all text behaviour, from Text
 * and Font to selection, clipboard and line queries, is delegated to the inner box, and its change
 * events are raised again from this control. A shared focused flag is set by the inner box's focus
 * events and decides whether the border uses SelectedColor. Clicking the control can open a modal
 * on-screen keyboard seeded with the current text, and layout needs a nonzero size, so it is
 * redone once the window handle exists and on each full paint.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarviMex.UserControls.Controls.TextBoxs
{
    /// <summary>
    /// 带图标的文本框
    /// </summary>
    public class GarviMexIconTextBox : GarviMexBaseControl, ILanguageControl
    {
        /// <summary>
        /// 文本框，用于处理字符交互
        /// </summary>
        private GarviMexBaseTextBox textBox;

        /// <summary>
        /// 图标
        /// </summary>
        private Image icon;

        /// <summary>
        /// 是否显示图标
        /// </summary>
        private bool iconVisibility;

        /// <summary>
        /// 边框阔度
        /// </summary>
        private int borderThickness;

        /// <summary>
        /// 边框圆角弧度
        /// </summary>
        private int cornerRadius;

        /// <summary>
        /// 是否是焦点
        /// </summary>
        private bool focused = false;

        /// <summary>
        /// 组件容器
        /// </summary>
        private Container components = null;

        /// <summary>
        /// 获得或设置多语言处理方式
        /// </summary>
        private LanguagePattern languagePattern = LanguagePattern.NonMultilingual;

        /// <summary>
        /// SVG图标路径
        /// </summary>
        private string svgpath = "M832 896H730.56l-72.576-210.24H361.856L293.44 896H192l270.848-768h98.24L832 896zM629.504 598.976L522.112 279.68c-3.392-10.176-7.04-28.096-11.008-53.504H508.8c-3.392 23.168-7.232 40.96-11.456 53.504l-106.56 319.296h238.72z";

        /// <summary>
        /// SVG图标颜色
        /// </summary>
        private Color svgColor = Color.Gray;

        /// <summary>
        /// 选中时边框颜色
        /// </summary>
        private Color selectedColor = Color.Blue;

        /// <summary>
        /// 是否启用选中时边框颜色
        /// </summary>
        private bool enbleSelectBorder = false;

        /// <summary>
        /// 获取或设置控件的背景色
        /// 默认为White
        /// </summary>
        private Color backcolor = Color.White;

        /// <summary>
        /// 获取或设置控件的边框颜色
        /// 默认为Black
        /// </summary>
        private Color borderColor = Color.Black;

        /// <summary>
        /// 文本垂直对齐方式
        /// </summary>
        private VerticalAlignment verticalAlignment = VerticalAlignment.Center;

        /// <summary>
        /// 自动显示算键盘
        /// </summary>
        private bool _AutoShowKeyBoard = true;

        /// <summary>
        /// 键盘验证，触摸屏文本框输入验证
        /// </summary>
        [Browsable(false)]
        public Func<string, bool> KeyboardVerify { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GarviMexIconTextBox() : base()
        {
            //初始化
            InitializeComponent();

            //涂层背景放在底层绘图
            BackgroundImage = null;
            // User painting plus Selectable lets the control do its own drawing and still take
            // focus. SupportsTransparentBackColor allows BackColor to be Transparent, which the
            // frame fill then honours.
            SetStyle(ControlStyles.UserPaint | ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.UserMouse
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.StandardDoubleClick | ControlStyles.UseTextForAccessibility, true);

            //设置由I型光标指针显示的鼠标指针图像
            Cursor = Cursors.IBeam;

            //初始化文本框
            textBox = new GarviMexBaseTextBox
            {

                LanguagePattern = LanguagePattern.OnlyForeignMultilingual,//属性值
                BorderStyle = BorderStyle.None,
                BackAlpha = 0
            };
            #region 事件绑定

            //当 AcceptsTab 属性值更改后发生。
            textBox.AcceptsTabChanged += (sender, args) =>
            {
                // Each forwarder passes the inner box as sender, so handlers attached to this
                // control see that box rather than this control.
                AcceptsTabChanged?.Invoke(sender, args);
            };
            //当 HideSelection 属性值更改后发生。
            textBox.HideSelectionChanged += (sender, args) =>
            {
                HideSelectionChanged?.Invoke(sender, args);
            };
            //当 Modified 属性的值更改后发生。
            textBox.ModifiedChanged += (sender, args) =>
            {
                ModifiedChanged?.Invoke(sender, args);
            };
            //Multiline更改后发生。
            textBox.MultilineChanged += (sender, args) =>
            {
                MultilineChanged?.Invoke(sender, args);
            };
            //当 ReadOnly 属性的值更改后发生。
            textBox.ReadOnlyChanged += (sender, args) =>
            {
                ReadOnlyChanged?.Invoke(sender, args);
            };
            //TextAlign更改后发生。
            textBox.TextAlignChanged += (sender, args) =>
            {
                TextAlignChanged?.Invoke(sender, args);
            };
            //Text属性的值更改后发生。
            textBox.TextChanged += (sender, args) =>
            {
                // Text lives only in the inner box, so this forward is how subscribers here learn
                // of edits, including the text written back by the keyboard dialog in OnClick.
                TextChanged?.Invoke(sender, args);
            };
            textBox.GotFocus += (sender, args) =>
            {
                // The flag must be set before the repaint so DrawBackImage chooses the focus
                // border colour.
                focused = true;
                // Calling OnGotFocus goes through the override below, which focuses the inner box
                // again and repaints as well.
                OnGotFocus(args);
                Refresh();
            };
            textBox.LostFocus += (sender, args) =>
            {
                // Clearing the flag and repainting restores BorderColor and BorderThickness on the
                // frame.
                focused = false;
                OnLostFocus(args);
                Refresh();
            };
            #endregion

            // Adding the inner box as a child places it over the painted background, and because
            // it draws no border the frame around it stays visible.
            Controls.Add(textBox);
            // Builds the first background bitmap, or returns at once if the control has no size
            // yet.
            DrawBackImage();
            // Layout is skipped while Width or Height is 0, so it is repeated once the window
            // handle has been created.
            HandleCreated += (_, _) => SetTextAlignment();
        }

        /// <summary>
        /// 当控件接收焦点时发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Focus given to this container is passed straight to the inner box so keystrokes
            // reach it. The base method is not called here.
            focused = true;
            textBox.Focus();
            Refresh();

        }

        /// <summary>
        /// 当控件失去焦点时发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            // The flag is cleared before the repaint so the frame is drawn with the normal border
            // again.
            focused = false;
            base.OnLostFocus(e);
            Refresh();
        }

        /// <summary>
        /// 控件大小调整时发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // This interim width does not last. Refresh leads to SetTextAlignment through OnPaint,
            // which sets the width again after subtracting the border, padding and icon area, as
            // long as the inner box does not start at x = 0.
            base.OnResize(e);
            //重新设置宽度
            textBox.Width = Width - 4;
            //重绘文本框
            textBox.Refresh();
            //重绘控件
            Refresh();
        }

        /// <summary>
        /// 在 Size 属性值更改后发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Refresh invalidates the whole client area, so OnPaint takes its rebuild branch and
            // the bitmap is recreated at the new size.
            base.OnSizeChanged(e);
            //使此控件的工作区的指定区域无效且强制将无效区域立即重绘。
            Refresh();
        }

        /// <summary>
        /// 绘制背景图片
        /// </summary>
        private void DrawBackImage()
        {
            // A Bitmap cannot be created with a zero width or height, so nothing is drawn until
            // the control has an area.
            if (Width == 0 || Height == 0)
                return;
            if (BackgroundImage == null)
                BackgroundImage = new Bitmap(Width, Height);
            // The bitmap is reused while its size matches the control. After a resize the old one
            // is disposed before a matching one replaces it, so only one is held at a time.
            if (BackgroundImage.Width != Width || BackgroundImage.Height != Height)
            {
                BackgroundImage.Dispose();
                BackgroundImage = null;
                BackgroundImage = new Bitmap(Width, Height);
            }
            // Defaults come from the public properties. The override below applies only when
            // EnbleSelectBorder is on, SelectedColor is not Transparent and the inner box has
            // focus.
            Color color = BorderColor;
            int thickness = BorderThickness;
            if (EnbleSelectBorder && SelectedColor != Color.Transparent)
            {
                if (focused)
                {
                    color = selectedColor;
                    // A focused border is always drawn 1 pixel wide, whatever BorderThickness
                    // holds.
                    thickness = 1;
                }
            }

            // Wraps the bitmap in an SVG renderer, which is disposed at the end of this method.
            Svg.ISvgRenderer graphics = Svg.SvgRenderer.FromImage(BackgroundImage);

            // An SVG stroke is centred on the shape edge, so insetting by half the thickness and
            // shrinking by the full thickness keeps the whole stroke inside the bitmap. For
            // thickness 2 on a 200x30 control the rectangle runs from (1,1) to (199,29), and the
            // stroke covers 0 to 2 and 198 to 200 horizontally.
            Svg.SvgRectangle shape = new Svg.SvgRectangle()
            {
                X = thickness * 0.5f,
                Y = thickness * 0.5f,
                CornerRadiusX = CornerRadius,
                CornerRadiusY = CornerRadius,
                Width = Width - thickness,
                Height = Height - thickness
            };

            // The fill uses BackColor at full opacity, so a Transparent BackColor, whose alpha is
            // 0, leaves the frame interior unfilled.
            shape.Fill = new Svg.SvgColourServer(BackColor);
            shape.FillOpacity = 1;
            shape.Stroke = new Svg.SvgColourServer(color);
            shape.StrokeWidth = thickness;
            shape.StrokeOpacity = 1;
            shape.RenderElement(graphics);
            // The glyph box is a square 60% of the height on each side, 4 pixels from the left and
            // centred vertically with 20% above and below. Height 30 gives an 18x18 box at (4, 6).
            if (IconVisibility)
            {
                RectangleF rectangleF = new RectangleF();
                rectangleF.Width = Height * 0.6f;
                rectangleF.Height = Height * 0.6f;
                rectangleF.X = 4;
                rectangleF.Y = Height * 0.2f;

                // A bitmap Icon takes precedence over the SVG path, which is drawn only while Icon
                // is null.
                if (Icon != null)
                {
                    var graphicsUnit = GraphicsUnit.Pixel;
                    // The source rectangle is the whole image in pixels, so the picture is
                    // stretched to fill the glyph box whatever its aspect ratio.
                    graphics.DrawImage(icon, rectangleF, icon.GetBounds(ref graphicsUnit), graphicsUnit);
                }
                else if (!string.IsNullOrEmpty(SVGPath))
                {
                    // The path data is parsed into segments and appended to a GDI+ path in its own
                    // coordinate space, which can be of any size.
                    GraphicsPath graphicsPath = new GraphicsPath();
                    Matrix matrix;

                    foreach (Svg.Pathing.SvgPathSegment segment in Svg.SvgPathBuilder.Parse(SVGPath))
                        segment.AddToPath(graphicsPath);
                    matrix = new Matrix();
                    rectangleF = graphicsPath.GetBounds();

                    // Each axis is scaled on its own so the path bounds become exactly 60% of
                    // Height wide and high. The aspect ratio is not kept.
                    matrix.Scale((Height * 0.6f) / rectangleF.Width, (Height * 0.6f) / rectangleF.Height);
                    graphicsPath.Transform(matrix);

                    // Bounds are measured again after scaling, because scaling also moves the
                    // path's top-left corner.
                    rectangleF = graphicsPath.GetBounds();
                    matrix = new Matrix();
                    // The translation moves the scaled bounds so that both their left and top
                    // edges sit at (Height - glyph height) / 2. For Height 30 that is (30 - 18) /
                    // 2 = 6, which places the glyph at (6, 6), two pixels right of where a bitmap
                    // Icon starts.
                    matrix.Translate((Height - rectangleF.Height) / 2 - rectangleF.X, (Height - rectangleF.Height) / 2 - rectangleF.Y);
                    graphicsPath.Transform(matrix);

                    // SVGColor fills the whole path, and a new brush is created for each draw.
                    graphics.FillPath(new SolidBrush(SVGColor), graphicsPath);
                }
            }
            // Disposing the renderer ends drawing on this bitmap, which stays assigned as
            // BackgroundImage.
            graphics.Dispose();
        }

        /// <summary>
        /// 当重绘控件时发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A full invalidation has a clip whose left edge is 0, while the inner box starts at 4
            // plus the border or further right. Ordinary repaints therefore take the second
            // branch, and only a clip starting exactly at the inner box runs the base painting and
            // its Paint event.
            if (e.ClipRectangle.Left == textBox.Left)
            {
                base.OnPaint(e);
            }
            else
            {
                // Rebuilds the background bitmap for the current size, border, focus state and
                // icon, then lays out the inner box again. This branch does not call the base
                // method.
                DrawBackImage();
                SetTextAlignment();
            }
        }

        /// <summary>
        /// When AutoShowKeyBoard is true, which is its default, a click opens a modal keyboard
        /// dialog seeded with the current text. The result is applied only when the dialog returns
        /// OK, so cancelling leaves Text untouched.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (AutoShowKeyBoard)
            {
                KeyboardForm KeyboardForm = KeyboardForm.CreateInstance(Text, null, null);
                // KeyboardVerify is handed to the dialog as its verify function, and it stays null
                // unless a caller has set it.
                KeyboardForm.VerifyFunc = KeyboardVerify;
                if (KeyboardForm.ShowDialogByPosition() == DialogResult.OK)
                {
                    // Assigning Text writes through to the inner box, which raises the forwarded
                    // TextChanged.
                    Text = KeyboardForm.Text;
                }
            }
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// 设置文本对齐
        /// </summary>
        private void SetTextAlignment()
        {
            // Returns early before the control has a size, as DrawBackImage does.
            if (Width == 0 || Height == 0)
                return;
            // The inner box width leaves a border and 4 pixels of padding on each side, plus room
            // for the icon square and a gap when the icon is shown. For Width 200, Height 30,
            // border 1 and icon shown: 200 - 2 - 8 - 34 = 156.
            textBox.Width = Width - BorderThickness * 2 - 8 - (iconVisibility ? Height + 4 : 0);
            // Top starts at 4 as a fallback for any alignment value not listed below.
            int top = 4;
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    top = 4 + BorderThickness;
                    break;
                case VerticalAlignment.Center:
                    // Center subtracts a further 4 pixels. For Height 30 and an inner box 21 high,
                    // (30 - 21) / 2 - 4 gives 4 - 4 = 0 with integer division.
                    top = (Height - textBox.Height) / 2 - 4;
                    break;
                case VerticalAlignment.Bottom:
                    // Bottom leaves a 4-pixel gap below the inner box, and here the border
                    // thickness is not added as it is for Top.
                    top = (Height - textBox.Height) - 4;
                    break;
            }
            textBox.Top = top;
            // The left offset reserves the full control height for the icon area, as the width
            // calculation does.
            textBox.Left = 4 + BorderThickness + (iconVisibility ? Height + 4 : 0);
            // Only a multiline box is stretched to the inner height, which is the control height
            // less both borders and 4 pixels of padding at top and bottom. A single-line box keeps
            // its own height.
            if(Multiline)
                textBox.Height = Height - 2 * BorderThickness - 8;
        }

        /// <summary>
        /// 将指定的字符串追加到文本框文本的当前文本中。
        /// </summary>
        /// <param name="text"></param>
        public void AppendText(string text) => textBox.AppendText(text);

        /// <summary>
        /// 清除所有文本
        /// </summary>
        public void Clear() => textBox.Clear();

        /// <summary>
        /// 清除文本框控件的撤消缓冲区中的信息。
        /// </summary>
        public void ClearUndo() => textBox.ClearUndo();

        /// <summary>
        /// 清除当前内容，并将此内容复制到剪贴板。
        /// </summary>
        public void Cut() => textBox.Cut();

        /// <summary>
        /// 将文本框中当前选定的内容复制到剪贴板中。
        /// </summary>
        public void Copy() => textBox.Copy();

        /// <summary>
        /// 取消选择文本框中的所有文本。
        /// </summary>
        public void DeselectAll() => textBox.DeselectAll();

        /// <summary>
        /// 清理正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal Font is set to null, which the Font override passes on to the
            // inner box.
            if (disposing)
            {
                if (Font != null)
                {
                    Font = null;
                }
            }
            // The inner box is disposed on both the explicit path and the finalizer path, before
            // the base class tears down the control.
            textBox.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 从指定的位置检索文本框控件内的字符。
        /// </summary>
        /// <param name="pt"></param>
        public virtual char GetCharFromPosition(Point pt) => textBox.GetCharFromPosition(pt);

        /// <summary>
        /// 从指定的位置检索文本框控件中最近的字符。
        /// </summary>
        /// <param name="pt"></param>
        public virtual int GetCharIndexFromPosition(Point pt) => textBox.GetCharIndexFromPosition(pt);

        /// <summary>
        /// 返回指定行中第一个字符的从零开始的字符索引。
        /// </summary>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        public int GetFirstCharIndexFromLine(int lineNumber) => textBox.GetFirstCharIndexFromLine(lineNumber);

        /// <summary>
        /// 从控件的当前行获取第一个字符的索引。
        /// </summary>
        /// <returns></returns>
        public int GetFirstCharIndexOfCurrentLine() => textBox.GetFirstCharIndexOfCurrentLine();

        /// <summary>
        /// 获取指定文本的行号。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual int GetLineFromCharIndex(int index) => textBox.GetLineFromCharIndex(index);

        /// <summary>
        /// 获取指定字符的大致坐标。
        /// </summary>
        /// <param name="index"></param>
        public virtual Point GetPositionFromCharIndex(int index) => textBox.GetPositionFromCharIndex(index);

        #region 属性、事件

        #region ScopeX属性

        /// <summary>
        /// 获取或设置一个值，该值指示在多行文本框控件中按 Tab 键时，是否在控件中键入一个 Tab 字符，而不是按选项卡的顺序将焦点移动到下一个控件
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示在多行文本框控件中按 Tab 键时，是否在控件中键入一个 Tab 字符，而不是按选项卡的顺序将焦点移动到下一个控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool AcceptsTab
        {
            // Like the other pass-through properties below, the value is stored only on the inner
            // box. This control keeps no copy, so a read returns whatever the inner box currently
            // holds.
            get => textBox.AcceptsTab;
            set => textBox.AcceptsTab = value;
        }

        /// <summary>
        /// 获取或设置文本框控件中的文本行
        /// </summary>
        [Description("获取或设置文本框控件中的文本行")]
        [Browsable(true)]
        [DefaultValue(typeof(string[]))]
        public string[] Lines
        {
            get => textBox.Lines;
            set => textBox.Lines = value;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示自创建文本框控件或上次设置该控件的内容后，用户修改了该控件
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示自创建文本框控件或上次设置该控件的内容后，用户修改了该控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool Modified
        {
            get => textBox.Modified;
            set => textBox.Modified = value;
        }

        /// <summary>
        /// 获取或设置用户可在文本框控件中键入或粘贴的最大字符数
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置用户可在文本框控件中键入或粘贴的最大字符数")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        public virtual int MaxLength
        {
            get => textBox.MaxLength;
            set => textBox.MaxLength = value;
        }

        /// <summary>
        /// 获取文本框控件的首选高度
        /// </summary>
        [Browsable(false)]
        public int PreferredHeight
        {
            // Reports the inner box's preferred height, not anything measured from this control's
            // own Height.
            get => textBox.PreferredHeight;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示文本框是否为只读
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置控件的前景色")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool ReadOnly
        {
            get => textBox.ReadOnly;
            set => textBox.ReadOnly = value;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示控件中当前选定的文本
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示控件中当前选定的文本")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        public virtual string SelectedText
        {
            get => textBox.SelectedText;
            set => textBox.SelectedText = value;
        }

        /// <summary>
        /// 获取或设置文本框中选定的字符数
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置文本框中选定的字符数")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        public virtual int SelectionLength
        {
            get => textBox.SelectionLength;
            set => textBox.SelectionLength = value;
        }

        /// <summary>
        /// 文本框中选定的文本的起始位置
        /// </summary>
        [Category("RalvoDor")]
        [Description("文本框中选定的文本的起始位置")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        public int SelectionStart
        {
            get => textBox.SelectionStart;
            set => textBox.SelectionStart = value;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示是否启用已定义的快捷方式
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示是否启用已定义的快捷方式")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public virtual bool ShortcutsEnabled
        {
            get => textBox.ShortcutsEnabled;
            set => textBox.ShortcutsEnabled = value;
        }

        /// <summary>
        /// 获取控件中文本的长度
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取控件中文本的长度")]
        [Browsable(false)]
        [DefaultValue(typeof(int))]
        public virtual int TextLength
        {
            get => textBox.TextLength;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示 System.Windows.Forms.TextBox 控件中的文本是否作为默认密码字符显示
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示 System.Windows.Forms.TextBox 控件中的文本是否作为默认密码字符显示")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool UseSystemPasswordChar
        {
            get => textBox.UseSystemPasswordChar;
            set => textBox.UseSystemPasswordChar = value;
        }

        /// <summary>
        /// 指示多行文本框控件在必要时是否自动换行到下一行的开始
        /// </summary>
        [Category("RalvoDor")]
        [Description("指示多行文本框控件在必要时是否自动换行到下一行的开始")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool WordWrap
        {
            get => textBox.WordWrap;
            set => textBox.WordWrap = value;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示当文本框控件没有焦点时，该控件中选定的文本是否保持突出显示
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示当文本框控件没有焦点时，该控件中选定的文本是否保持突出显示")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool HideSelection
        {
            get => textBox.HideSelection;
            set => textBox.HideSelection = value;
        }

        /// <summary>
        /// 获取或设置一个值，该值指示这是否为多行 System.Windows.Forms.TextBox 控件
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示这是否为多行 System.Windows.Forms.TextBox 控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool Multiline
        {
            get => textBox.Multiline;
            set
            {
                // This setter widens the inner box to the control width less both borders and 8
                // pixels of padding, with no icon area subtracted. The next SetTextAlignment run
                // sets the width again, including the icon area when the icon is shown.
                textBox.Multiline = value;
                if(value)
                    textBox.Width = Width - 2 * BorderThickness - 8;
            }
        }
        #endregion

        #region Winform重写属性

        /// <summary>
        /// 获取或设置控件显示的文字的字体
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置控件显示的文字的字体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font))]
        public override Font Font
        {
            // Font is read from and written to the inner box only, and the container's own base
            // font is left as it was.
            get => textBox.Font;
            set
            {
                textBox.Font = value;
            }
        }

        /// <summary>
        /// 边框大小
        /// </summary>
        [Category("RalvoDor")]
        [Browsable(true)]
        [DisplayName("边框大小")]
        [DefaultValue(typeof(int))]
        public int BorderThickness
        {
            get
            {
                return borderThickness;
            }
            set
            {
                // Border thickness feeds both the drawn stroke and the inner box's offsets and
                // width in SetTextAlignment.
                this.SetAndRefresh(ref borderThickness, value);
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("RalvoDor")]
        [Browsable(true)]
        [DisplayName("边框颜色")]
        [DefaultValue(typeof(Color))]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                this.SetAndRefresh(ref borderColor, value);
            }
        }

        /// <summary>
        /// 边框圆角弧度
        /// </summary>
        [Category("RalvoDor")]
        [Browsable(true)]
        [DisplayName("圆角大小")]
        [DefaultValue(typeof(int))]
        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                // CornerRadius is used for both the horizontal and the vertical radius of the
                // frame rectangle.
                this.SetAndRefresh(ref cornerRadius, value);
            }
        }

        /// <summary>
        /// 获取或设置文本垂直对齐方式
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置文本垂直对齐方式")]
        [Browsable(true)]
        [DefaultValue(typeof(VerticalAlignment))]
        public VerticalAlignment VerticalAlignment
        {
            get => verticalAlignment;
            set
            {
                // The change takes effect at once, because SetTextAlignment is called directly
                // rather than waiting for a paint.
                verticalAlignment = value;
                SetTextAlignment();
            }
        }

        /// <summary>
        /// 获取或设置与此控件关联的文本
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置与此控件关联的文本")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        public override string Text
        {
            // Text overrides the base property and lives only in the inner box, so the container's
            // base Text is not updated.
            get => textBox.Text;
            set => textBox.Text = value;
        }

        /// <summary>
        /// 获取或设置 System.Windows.Forms.TextBox 控件中文本的对齐方式
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置 System.Windows.Forms.TextBox 控件中文本的对齐方式")]
        [Browsable(true)]
        [DefaultValue(typeof(HorizontalAlignment))]
        public HorizontalAlignment TextAlign
        {
            get => textBox.TextAlign;
            set
            {
                textBox.TextAlign = value;
            }
        }

        /// <summary>
        /// 获取或设置控件的前景色
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置控件的前景色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        public override Color ForeColor
        {
            get => textBox.ForeColor;
            set
            {
                // Only the inner box is recoloured. The frame and glyph use BorderColor and
                // SVGColor instead.
                textBox.ForeColor = value;
            }
        }

        #endregion

        /// <summary>
        /// 当 AcceptsTab 属性值更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("AcceptsTab属性的值更改后发生")]
        public event EventHandler AcceptsTabChanged;

        /// <summary>
        /// 当 HideSelection 属性值更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("HideSelection属性的值更改后发生")]
        public event EventHandler HideSelectionChanged;

        /// <summary>
        /// 当 Modified 属性的值更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("Modified属性的值更改后发生")]
        public event EventHandler ModifiedChanged;

        /// <summary>
        /// Multiline更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("Multiline属性的值更改后发生")]
        public event EventHandler MultilineChanged;

        /// <summary>
        /// 当 ReadOnly 属性的值更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("ReadOnly属性的值更改后发生")]
        public event EventHandler ReadOnlyChanged;

        /// <summary>
        /// TextAlign更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("TextAlign属性的值更改后发生")]
        public event EventHandler TextAlignChanged;

        /// <summary>
        /// Text属性的值更改后发生。
        /// </summary>
        [Browsable(true)]
        [Description("Text属性的值更改后发生")]
        public event EventHandler TextChanged;

        /// <summary>
        /// 图标
        /// </summary>
        [Description("图标")]
        [Browsable(true)]
        [DefaultValue(typeof(Image))]
        [Category("RalvoDor")]
        public Image Icon
        {
            get
            {
                return icon;
            }
            set
            {
                // While an Icon is set it replaces the SVG glyph, and setting it back to null
                // falls back to SVGPath.
                this.SetAndRefresh(ref icon, value);
            }
        }

        /// <summary>
        /// SVG图标路径
        /// </summary>
        [Description("SVG图标路径")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SVGPath
        {
            get
            {
                return svgpath;
            }
            set
            {
                // A null or empty path with no Icon leaves the glyph area blank, while
                // IconVisibility still reserves its space in the layout.
                this.SetAndRefresh(ref svgpath, value);
            }
        }

        /// <summary>
        /// SVG图标颜色
        /// </summary>
        [Description("SVG图标颜色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        [Category("RalvoDor")]
        public Color SVGColor
        {
            get
            {
                return svgColor;
            }
            set
            {
                this.SetAndRefresh(ref svgColor, value);
            }
        }

        /// <summary>
        /// 是否显示图标
        /// </summary>
        [Description("是否显示图标")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool IconVisibility
        {
            get
            {
                return iconVisibility;
            }
            set
            {
                // This flag also drives layout: when it is true, SetTextAlignment shifts the inner
                // box right and narrows it by Height + 4.
                this.SetAndRefresh(ref iconVisibility, value);
            }
        }

        /// <summary>
        /// 选中时边框颜色
        /// </summary>
        [Description("选中时边框颜色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        [Category("RalvoDor")]
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                // Used only while EnbleSelectBorder is true and the inner box has focus. A
                // Transparent value turns the focus colour off.
                this.SetAndRefresh(ref selectedColor, value);
            }
        }

        /// <summary>
        /// 是否启用选中时边框颜色
        /// </summary>
        [Description("是否启用选中时边框颜色")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool EnbleSelectBorder
        {
            get
            {
                return enbleSelectBorder;
            }
            set
            {
                this.SetAndRefresh(ref enbleSelectBorder, value);
            }
        }

        /// <summary>
        /// 指示如何处理特定语言的文本。
        /// </summary>
        [Category("RalvoDor")]
        [DefaultValue(typeof(LanguagePattern))]
        [Description("多语言处理方式")]
        public LanguagePattern LanguagePattern { get => languagePattern; set => languagePattern = value; }

        /// <summary>
        /// 获取或设置控件的背景色
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置控件的背景色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        public override Color BackColor
        {
            get => backcolor;
            set
            {
                // The value is kept here for the frame fill. The inner box receives it only when
                // it is not Transparent, and otherwise keeps its previous colour.
                backcolor = value;
                if (value != Color.Transparent)
                    textBox.BackColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示当更改分配给控件的字体时，是否自动调整控件的高度
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示当更改分配给控件的字体时，是否自动调整控件的高度")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set
            {
                // AutoSize is applied to both this control and the inner box so the two stay in
                // step.
                base.AutoSize = value;
                textBox.AutoSize = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示控件是否可以对用户交互作出响应
        /// </summary>
        [Category("RalvoDor")]
        [Description("获取或设置一个值，该值指示控件是否可以对用户交互作出响应")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public new bool Enabled
        {
            get => base.Enabled;
            set
            {
                // Enabled is declared with new, so this setter runs only when the control is used
                // through this type. Setting Enabled through a Control reference skips it.
                base.Enabled = value;
                textBox.Enabled = value;
            }
        }

        /// <summary>
        /// 自动显示算键盘
        /// </summary>
        [Category("RalvoDor")]
        [Description("自动显示算键盘")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        public bool AutoShowKeyBoard { get => _AutoShowKeyBoard; set { _AutoShowKeyBoard = value; } }
        #endregion

    }
}
