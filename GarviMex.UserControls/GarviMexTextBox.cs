/*
 * A WinForms user control that wraps an inner GarviMexBaseTextBox, paints its own rounded,
 * bordered background with SVG, and forwards most text-box properties, methods and change events
 * to that inner box. Focus, hover and click state (focused, MouseEnterState, ClickNumber,
 * IsFocusClicked) are gathered by event handlers and read back in DrawBackImage to pick the border
 * colour and to draw a knob image and a fine-adjust dot when Adjustable is on. A click can open a
 * modal on-screen keyboard seeded with the current text, then counts clicks to decide whether
 * OnDoubleClick is raised. SetTextAlignment places the inner box inside the border on every paint.
 * The constructor order matters: the HandleCreated handlers subscribed in Init and most property
 * setters dereference textBox, which InitTextBox assigns.
 */
using Newtonsoft.Json;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Properties;
using GarviMex.UserControls.Style;
using Svg;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using Resource = GarviMex.UserControls.Properties.Resource;

namespace GarviMex.UserControls
{
    public class GarviMexTextBox : System.Windows.Forms.UserControl, ILanguageControl, IStylize, IKnob
    {
        /// <summary>
        /// Inner edit control that holds the real text; created in InitTextBox and added to
        /// Controls by the constructor, and dereferenced by nearly every forwarding property, so
        /// none of those may be set before it exists.
        /// </summary>
        private GarviMexBaseTextBox textBox;
        /// <summary>
        /// Set by both the inner box's focus events and this control's own focus overrides;
        /// DrawBackImage combines it with MouseEnterState to decide whether SelectedColor replaces
        /// BorderColor.
        /// </summary>
        private bool focused = false;
        private bool _MouseEnterState = false;
        /// <summary>
        /// Counts clicks only while Adjustable is on and is reset to 0 in OnLostFocus; an odd value
        /// shows the knob image and an even non-zero value raises OnDoubleClick.
        /// </summary>
        public int ClickNumber = 0;
        /// <summary>
        /// Handed to the keyboard form as MaxCharCount on each click; the default of int.MaxValue
        /// sets no practical limit.
        /// </summary>
        public int KBMaxCharCount { get; set; } = int.MaxValue;
        /// <summary>
        /// Recomputed on every DrawBackImage call; when true the border uses ClickedBorderColor and
        /// the knob image may be drawn.
        /// </summary>
        private bool _isfocus;
        /// <summary>
        /// Starts as FileName for this control, while InitTextBox sets the inner box to
        /// LanguagePattern.String.
        /// </summary>
        private LanguagePattern languagePattern = LanguagePattern.FileName;
        private bool _AutoShowKeyBoard = true;
        private int borderThickness;
        private int cornerRadius;
        private bool isFocusClicked = false;
        private bool isHasKnobEvent = false;
        private bool isHasFine = false;
        /// <summary>
        /// Backs DoubleClickEnable; while false and ClickNumber is 0, every click also raises
        /// OnDoubleClick.
        /// </summary>
        private bool isdiffbyproduct = false;
        /// <summary>
        /// Border colour used while the control counts as active (_isfocus); it overrides both
        /// BorderColor and SelectedColor.
        /// </summary>
        public Color ClickedBorderColor
        {
            get => clickedBorderColor;
            set => clickedBorderColor = value;
        }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [System.ComponentModel.Description("是否风格化")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool))]
        [System.ComponentModel.Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = false;

        /// <summary>
        /// Passed unchanged to the keyboard form as VerifyFunc when the keyboard opens.
        /// </summary>
        [Browsable(false)]
        public Func<string, bool> KeyboardVerify { get; set; }

        #region Property

        #region AutoShowKeyBoard

        [System.ComponentModel.Description("自动显示算键盘")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool))]
        [System.ComponentModel.Category("RalvoDor")]
        public bool AutoShowKeyBoard
        {
            get => _AutoShowKeyBoard;
            set => _AutoShowKeyBoard = value;
        }

        #endregion

        #region Language

        [System.ComponentModel.Category("RalvoDor")]
        [System.ComponentModel.DefaultValue(typeof(LanguagePattern))]
        [System.ComponentModel.Description("多语言处理方式")]
        public LanguagePattern LanguagePattern
        {
            get => languagePattern;
            set => languagePattern = value;
        }

        #endregion

        #region Feature


        [Description("是否具有焦点输入事件")]
        [Browsable(false)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool IsFocusClicked
        {
            get => isFocusClicked;
            set => isFocusClicked = value;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("是否具有旋钮调整数值的事件")]
        [System.ComponentModel.Category("RalvoDor")]
        [System.ComponentModel.DefaultValue(typeof(Color))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Adjustable
        {
            get => isHasKnobEvent;
            set
            {
                if (isHasKnobEvent != value)
                {
                    isHasKnobEvent = value;
                    Refresh();
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("是否具有细调标志")]
        [System.ComponentModel.Category("RalvoDor")]
        [System.ComponentModel.DefaultValue(typeof(Color))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool FineEnable
        {
            get => isHasFine;
            set
            {
                if (isHasFine != value)
                {
                    isHasFine = value;
                    Refresh();
                }
            }
        }


        [Description("是否是产品差异造成的不同")]
        [Category("RalvoDor")]
        [Browsable(true)]
        public bool DoubleClickEnable
        {
            get => isdiffbyproduct;
            set => isdiffbyproduct = value;
        }

        [System.ComponentModel.Description("选中时边框颜色")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Color))]
        [System.ComponentModel.Category("RalvoDor")]
        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                textBox.SelectedColor = value;
                ControlPropertyChanged.SetAndRefresh(this, ref selectedColor, value);
            }
        }

        [System.ComponentModel.Description("是否启用选中时边框颜色")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool))]
        [System.ComponentModel.Category("RalvoDor")]
        public bool EnbleSelectBorder
        {
            get => enbleSelectBorder;
            set => ControlPropertyChanged.SetAndRefresh(this, ref enbleSelectBorder, value);
        }

        #endregion

        #region Base

        [Description("获取或设置控件的背景色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        [Category("RalvoDor")]
        public override Color BackColor
        {
            get => backcolor;
            set
            {
                backcolor = value;
                base.BackColor = Color.Transparent;
                textBox.BackColor = value;
                Refresh();
            }
        }


        [Description("获取或设置一个值，该值指示当更改分配给控件的字体时，是否自动调整控件的高度")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set
            {
                base.AutoSize = value;
                textBox.AutoSize = value;
            }
        }

        [Description("获取或设置一个值，该值指示控件是否可以对用户交互作出响应")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                textBox.Enabled = value;
            }
        }

        [Description("获取或设置一个值，该值指示在多行文本框控件中按 Tab 键时，是否在控件中键入一个 Tab 字符，而不是按选项卡的顺序将焦点移动到下一个控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool AcceptsTab
        {
            get => textBox.AcceptsTab;
            set => textBox.AcceptsTab = value;
        }

        [Description("获取或设置文本框控件中的文本行")]
        [DefaultValue(typeof(string[]))]
        [Browsable(true)]
        public string[] Lines
        {
            get => textBox.Lines;
            set => textBox.Lines = value;
        }

        [Description("获取或设置一个值，该值指示自创建文本框控件或上次设置该控件的内容后，用户修改了该控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool Modified
        {
            get => textBox.Modified;
            set => textBox.Modified = value;
        }

        [Description("获取或设置用户可在文本框控件中键入或粘贴的最大字符数")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public virtual int MaxLength
        {
            get => textBox.MaxLength;
            set => textBox.MaxLength = value;
        }

        [Browsable(false)]
        public int PreferredHeight => textBox.PreferredHeight;

        [Description("获取或设置控件的前景色")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool ReadOnly
        {
            get => textBox.ReadOnly;
            set => textBox.ReadOnly = value;
        }

        [Description("获取或设置一个值，该值指示控件中当前选定的文本")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        [Category("RalvoDor")]
        public virtual string SelectedText
        {
            get => textBox.SelectedText;
            set => textBox.SelectedText = value;
        }

        [Description("获取或设置文本框中选定的字符数")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public virtual int SelectionLength
        {
            get => textBox.SelectionLength;
            set => textBox.SelectionLength = value;
        }

        [Description("文本框中选定的文本的起始位置")]
        [Browsable(true)]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public int SelectionStart
        {
            get => textBox.SelectionStart;
            set => textBox.SelectionStart = value;
        }


        [Description("获取或设置一个值，该值指示是否启用已定义的快捷方式")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public virtual bool ShortcutsEnabled
        {
            get => textBox.ShortcutsEnabled;
            set => textBox.ShortcutsEnabled = value;
        }


        [Description("获取控件中文本的长度")]
        [Browsable(false)]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public virtual int TextLength => textBox.TextLength;

        [Description("获取或设置一个值，该值指示 System.Windows.Forms.TextBox 控件中的文本是否作为默认密码字符显示")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool UseSystemPasswordChar
        {
            get => textBox.UseSystemPasswordChar;
            set => textBox.UseSystemPasswordChar = value;
        }

        [Description("指示多行文本框控件在必要时是否自动换行到下一行的开始")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool WordWrap
        {
            get => textBox.WordWrap;
            set => textBox.WordWrap = value;
        }

        [Description("获取或设置一个值，该值指示当文本框控件没有焦点时，该控件中选定的文本是否保持突出显示")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool HideSelection
        {
            get => textBox.HideSelection;
            set => textBox.HideSelection = value;
        }

        [Description("获取或设置一个值，该值指示这是否为多行 System.Windows.Forms.TextBox 控件")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool Multiline
        {
            get => textBox.Multiline;
            set
            {
                textBox.Multiline = value;

                if (Width <= 0) return;

                if (value)
                    textBox.Width = Width - 2 * BorderThickness;
            }
        }

        [Description("获取或设置控件显示的文字的字体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font))]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Font Font
        {
            get => textBox.Font;
            set
            {
                textBox.Font = value;
                if (!Multiline)
                    textBox.Height = TextRenderer.MeasureText("X", textBox.Font).Height;
                base.Font = value;
            }
        }

        #endregion

        #region Render

        [Browsable(true)]
        [Description("边框大小")]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public int BorderThickness
        {
            get => borderThickness;
            set => ControlPropertyChanged.SetAndRefresh(this, ref borderThickness, value);
        }

        [Browsable(true)]
        [Description("边框颜色")]
        [DefaultValue(typeof(Color))]
        [Category("RalvoDor")]
        public Color BorderColor
        {
            get => borderColor;
            set => ControlPropertyChanged.SetAndRefresh(this, ref borderColor, value);
        }

        [Browsable(true)]
        [Description("圆角大小")]
        [DefaultValue(typeof(int))]
        [Category("RalvoDor")]
        public int CornerRadius
        {
            get => cornerRadius;
            set => ControlPropertyChanged.SetAndRefresh(this, ref cornerRadius, value);
        }

        /// <summary>
        /// Default highlight colour for the selection border, also pushed to the inner box through
        /// SelectedColor.
        /// </summary>
        private Color selectedColor = ColorTranslator.FromHtml("#3399FF");

        private bool enbleSelectBorder = false;
        private Color backcolor = Color.White;
        private Color borderColor = Color.Black;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Center;
        private Color clickedBorderColor = Color.White;

        [Description("获取或设置文本垂直对齐方式")]
        [Browsable(true)]
        [DefaultValue(typeof(VerticalAlignment))]
        [Category("RalvoDor")]
        public VerticalAlignment VerticalAlignment
        {
            get => verticalAlignment;
            set
            {
                verticalAlignment = value;
                SetTextAlignment();
            }
        }

        #endregion

        #region other

        [Description("获取或设置与此控件关联的文本")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        [Category("RalvoDor")]
        public override string Text
        {
            get => textBox.Text;
            set => textBox.Text = value;
        }

        [Description("获取或设置 System.Windows.Forms.TextBox 控件中文本的对齐方式")]
        [Browsable(true)]
        [DefaultValue(typeof(HorizontalAlignment))]
        [Category("RalvoDor")]
        public HorizontalAlignment TextAlign
        {
            get => textBox.TextAlign;
            set => textBox.TextAlign = value;
        }

        [Description("获取或设置控件的前景色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color))]
        [Category("RalvoDor")]
        public override Color ForeColor
        {
            get => textBox.ForeColor;
            set => textBox.ForeColor = value;
        }

        #endregion

        [Browsable(true)]
        [Category("RalvoDor")]
        [System.ComponentModel.Description("控件高度")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new int Height
        {
            get => base.Height;
            set => base.Height = value;
        }

        #endregion
        #region Event

        #region Base
        [Browsable(true)]
        [Description("AcceptsTab属性的值更改后发生")]
        public event EventHandler AcceptsTabChanged;
        public event Action<object, double> KnobMultiLeft;
        public event Action<object, double> KnobMultiRight;
        public event Action<object, double> PushMuti;
        /// <summary>
        /// Raised from OnLostFocus after the knob state has been cleared.
        /// </summary>
        public event Action OnLostKnobEvent;
        /// <summary>
        /// When set, it fully replaces base command-key handling and its return value becomes the
        /// result of ProcessCmdKey.
        /// </summary>
        public Func<object, Keys, bool> ProcessCmdKeyFunc { get; set; }

        [Browsable(true)]
        [Description("HideSelection属性的值更改后发生")]
        public event EventHandler HideSelectionChanged;

        [Browsable(true)]
        [Description("Modified属性的值更改后发生")]
        public event EventHandler ModifiedChanged;

        [Browsable(true)]
        [Description("Multiline属性的值更改后发生")]
        public event EventHandler MultilineChanged;

        [Browsable(true)]
        [Description("ReadOnly属性的值更改后发生")]
        public event EventHandler ReadOnlyChanged;

        [Browsable(true)]
        [Description("TextAlign属性的值更改后发生")]
        public event EventHandler TextAlignChanged;

        /// <summary>
        /// Re-raised from the inner box's TextChanged, with the inner box as sender.
        /// </summary>
        [Browsable(true)]
        [Description("Text属性的值更改后发生")]
        public event EventHandler TextChanged;
        #endregion

        /// <summary>
        /// Hover flag: set true by mouse moves over this control or the inner box, false by mouse
        /// moves over the parent, and on leave copied from the inner box's MouseEventState; the
        /// setter repaints through SetAndRefresh.
        /// </summary>
        public bool MouseEnterState
        {
            get => _MouseEnterState;
            set => ControlPropertyChanged.SetAndRefresh(this, ref _MouseEnterState, value);
        }

        #endregion

        #region Method

        public GarviMexTextBox()
        {
            InitializeComponent();
            Init();
            InitTextBox();

            // The inner box is added only after InitTextBox has configured it and wired its
            // events.
            Controls.Add(textBox);
        }

        private System.ComponentModel.Container components = null;

        #region Init

        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Cursor = Cursors.IBeam;
            // The mouse subscriptions are made when the handle is created, so the layout done here
            // uses real sizes and Parent can be checked.
            HandleCreated += (_, _) =>
            {
                SetTextAlignment();
                // Takes the inner box's hover state instead of false, so moving from the border
                // onto the inner box keeps the highlight.
                MouseLeave += (sender, args) =>
                {
                    MouseEnterState = textBox.MouseEventState;
                    Refresh();
                };

                MouseMove += (sender, args) =>
                {
                    MouseEnterState = true;
                    Refresh();
                };

                textBox.MouseMove += (sender, args) =>
                {
                    MouseEnterState = true;
                    Refresh();
                };
                // Only a parent present when the handle is created is hooked; the change is shown
                // on the next repaint, since this handler does not call Refresh.
                if (Parent != null)
                    Parent.MouseMove += (sender, args) =>
                    {
                        MouseEnterState = false;
                    };
            };
        }

        private void InitTextBox()
        {
            textBox = new GarviMexBaseTextBox();

            textBox.LanguagePattern = LanguagePattern.String;
            // These offsets hold only until the first SetTextAlignment, which moves the inner box
            // to BorderThickness.
            textBox.Left = 2;
            textBox.Top = 2;
            textBox.BorderStyle = BorderStyle.None;
            textBox.BackAlpha = 0;

            // Each forwarding lambda passes the inner box, not this control, as sender.
            textBox.AcceptsTabChanged += (sender, args) => { AcceptsTabChanged?.Invoke(sender, args); };
            textBox.HideSelectionChanged += (sender, args) => { HideSelectionChanged?.Invoke(sender, args); };
            textBox.ModifiedChanged += (sender, args) => { ModifiedChanged?.Invoke(sender, args); };
            textBox.MultilineChanged += (sender, args) => { MultilineChanged?.Invoke(sender, args); };
            textBox.ReadOnlyChanged += (sender, args) => { ReadOnlyChanged?.Invoke(sender, args); };
            textBox.TextAlignChanged += (sender, args) => { TextAlignChanged?.Invoke(sender, args); };
            textBox.TextChanged += (sender, args) => { TextChanged?.Invoke(sender, args); };
            // Runs this control's focus logic as well, so the border repaints when the inner box
            // gets focus directly.
            textBox.GotFocus += (sender, args) =>
            {
                focused = true;
                OnGotFocus(args);
                Refresh();
            };
            textBox.LostFocus += (sender, args) =>
            {
                focused = false;
                OnLostFocus(args);
                Refresh();
            };
            // Clicks on the inner box run through OnClick, so the keyboard and the click counter
            // react to clicks anywhere in the control.
            textBox.KeyPress += (o, e) => OnKeyPress(e);
            textBox.Click += (_, _) => OnClick(new EventArgs());
        }
        #endregion
        /// <summary>
        /// Hands focus to the inner box so typing goes there, and repaints for the focus border.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            focused = true;
            textBox.Focus();
            Refresh();
        }

        /// <summary>
        /// Clears all knob state (click count, fine dot, Adjustable) before notifying
        /// OnLostKnobEvent and repainting.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            focused = false;
            ClickNumber = 0;
            isHasFine = false;
            Adjustable = false;
            base.OnLostFocus(e);
            OnLostKnobEvent?.Invoke();
            Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Gives a provisional inner width of Width - 4; the next paint's SetTextAlignment
            // changes it to Width - 2 * BorderThickness.
            textBox.Width = Width - 4;
            textBox.Refresh();
            Refresh();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Refresh();
        }

        /// <summary>
        /// With AutoShowKeyBoard on, a modal keyboard opens on the current text and its text
        /// replaces Text only on OK; the form is disposed either way.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (AutoShowKeyBoard)
            {
                var keyboardForm = KeyboardForm.CreateInstance(Text, null, this);
                keyboardForm.MaxCharCount = KBMaxCharCount;
                keyboardForm.VerifyFunc = KeyboardVerify;
                if (FormShowByPosition.ShowDialogByPosition(keyboardForm) == DialogResult.OK)
                {
                    Text = keyboardForm.Text;
                }

                keyboardForm.Dispose();
            }

            if (isHasKnobEvent) ClickNumber++;
            // && binds tighter than ||. With Adjustable on, click 1 gives ClickNumber 1 and shows
            // the knob, click 2 gives 2 and raises OnDoubleClick; with Adjustable off and
            // DoubleClickEnable false, every click raises it.
            if (ClickNumber == 0 && !DoubleClickEnable || (ClickNumber != 0 && ClickNumber % 2 == 0)) OnDoubleClick(e);
            Refresh();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Hides Component.DesignMode with the result of DesignTimeHelper.InDesignMode; OnPaint
        /// uses it to skip custom drawing in the designer.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var isDesignMode = false;

                isDesignMode = DesignTimeHelper.InDesignMode(this);

                return isDesignMode;
            }
        }

        /// <summary>
        /// Order of colour choice: BorderColor, then SelectedColor when enabled and focused or
        /// hovered, then ClickedBorderColor when active, then a MixColor(…, 20) tint when disabled.
        /// </summary>
        private void DrawBackImage(Graphics g)
        {
            if (Width == 0 || Height == 0) return;
            var color = BorderColor;
            if (EnbleSelectBorder && SelectedColor != Color.Transparent)
                if (focused || MouseEnterState)
                    color = selectedColor;
            // With Adjustable on, any click or IsFocusClicked makes the control active; otherwise
            // only IsFocusClicked does.
            if (Adjustable)
            {
                if (ClickNumber != 0 || IsFocusClicked)
                    _isfocus = true;
                else
                    _isfocus = false;
            }
            else
                _isfocus = IsFocusClicked;

            // ClickedBorderColor is used while active. Otherwise the colour from the selection
            // test above is kept (BorderColor when that test fails).
            if (_isfocus)
                color = ClickedBorderColor;
            if (!Enabled)
                color = ColorHelper.MixColor(color, 20);
            // The rectangle is inset by half the pen width so the stroke stays inside the control;
            // with BorderThickness 2 it starts at 1,1 and is Width - 2 wide.
            var pw = BorderThickness;

            using (var svgRenderer = SvgRenderer.FromGraphics(g))
            {
                var svgElement = new SvgRectangle
                {
                    X = pw * .5f,
                    Y = pw * .5f,
                    CornerRadiusX = CornerRadius,
                    CornerRadiusY = CornerRadius,
                    Width = Width - pw,
                    Height = Height - pw,
                    Fill = new SvgColourServer(Enabled
                        ? BackColor
                        : BackColor.GetBrightnessColor(DefaultStyleConfig.DefaultDisableBrightness)),
                    FillOpacity = 1,
                    Stroke = new SvgColourServer(color),
                    StrokeWidth = pw,
                    StrokeOpacity = 1
                };
                svgElement.RenderElement(svgRenderer);
            }

            if (Adjustable && _isfocus)
            {
                // The knob image appears only on odd click counts while active, drawn 20 by 20 at
                // offset (2, 4) from the full source image.
                if (ClickNumber % 2 != 0)
                {
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                    var renderer = SvgRenderer.FromGraphics(g);
                    var knobRectWidth = 20;
                    var knobRectHeight = 20;
                    var knobImage = Resource.Knob;
                    g.SetSmoothMode(true);
                    renderer.DrawImage(knobImage,
                        new RectangleF(ClientRectangle.X + 2, ClientRectangle.Y + 4, knobRectWidth,
                            knobRectHeight),
                        new RectangleF(new Point(ClientRectangle.X, ClientRectangle.Y),
                            new Size(knobImage.Width, knobImage.Height)),
                        GraphicsUnit.Pixel);
                    g.SetSmoothMode(false);
                    knobImage = null;
                    renderer.Dispose();
                }
            }

            if (Adjustable && isHasFine)
            {
                // A 10-pixel dot 5 pixels from the right edge and vertically centred; for Height
                // 30 it is drawn at y = 10.
                g.FillEllipse(new SolidBrush(Color.DeepSkyBlue), Width - 15, Height / 2 - 5, 10, 10);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ProcessCmdKeyFunc != null) return ProcessCmdKeyFunc(this, keyData);

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The border is skipped in design mode, but layout and base painting still run.
            if (!DesignMode)
                DrawBackImage(e.Graphics);

            // Layout is refreshed on every paint so the inner box follows size, border and font
            // changes.
            SetTextAlignment();

            base.OnPaint(e);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        /// <summary>
        /// Sizes the inner box to the inside of the border and sets its top from VerticalAlignment;
        /// for example Height 30, inner height 18 and Center give top 6. Multiline boxes use top 0
        /// and height Height - 2 * BorderThickness.
        /// </summary>
        private void SetTextAlignment()
        {
            // Zero width or height skips layout, which would otherwise give the inner box a
            // negative size.
            if (Width == 0 || Height == 0) return;
            textBox.Width = Width - BorderThickness * 2;

            var top = 0;
            if (!Multiline)
                switch (VerticalAlignment)
                {
                    case VerticalAlignment.Top:
                        top = BorderThickness;
                        break;
                    case VerticalAlignment.Center:
                        top = (Height - textBox.Height) / 2;
                        break;
                    case VerticalAlignment.Bottom:
                        top = Height - textBox.Height;
                        break;
                }

            textBox.Top = top;
            textBox.Left = BorderThickness;
            if (Multiline)
                textBox.Height = Height - 2 * BorderThickness;
        }

        /// <summary>
        /// This and the methods below delegate directly to the inner box.
        /// </summary>
        public void AppendText(string text)
        {
            textBox.AppendText(text);
        }

        public void Clear()
        {
            textBox.Clear();
        }
        
        public void Cut()
        {
            textBox.Cut();
        }

        public void ClearUndo()
        {
            textBox.ClearUndo();
        }

        public void Copy()
        {
            textBox.Copy();
        }

        public void DeselectAll()
        {
            textBox.DeselectAll();
        }

        /// <summary>
        /// Clears the font through the Font property while disposing; the inner box is disposed
        /// whether or not disposing is true, before the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Font != null)
                {
                    Font = null;
                }
            }

            textBox.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The point goes to the inner box unchanged, so it is read in the inner box's coordinates,
        /// which are offset by BorderThickness from this control's.
        /// </summary>
        public virtual char GetCharFromPosition(Point pt)
        {
            return textBox.GetCharFromPosition(pt);
        }

        public virtual int GetCharIndexFromPosition(Point pt)
        {
            return textBox.GetCharIndexFromPosition(pt);
        }


        public int GetFirstCharIndexFromLine(int lineNumber)
        {
            return textBox.GetFirstCharIndexFromLine(lineNumber);
        }

        public int GetFirstCharIndexOfCurrentLine()
        {
            return textBox.GetFirstCharIndexOfCurrentLine();
        }

        public virtual int GetLineFromCharIndex(int index)
        {
            return textBox.GetLineFromCharIndex(index);
        }


        /// <summary>
        /// The position returned is in the inner box's coordinates, not this control's.
        /// </summary>
        public virtual Point GetPositionFromCharIndex(int index)
        {
            return textBox.GetPositionFromCharIndex(index);
        }

        #endregion
    }
}
