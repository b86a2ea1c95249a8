/*
 * Builds a header strip from one single-row TableLayoutPanel that holds an indicator label, a
 * title picture box, a title label and five icon buttons, and exposes properties that restyle and
 * resize those parts. Layout works by rewriting the Absolute widths of the table's ColumnStyles by
 * index, while the percentage title column takes whatever is left. The constructor only runs
 * InitializeComponent, so the designer's widths and button sizes stay in force until some property
 * setter runs. Several setters call each other or read each other's state, so the order in which
 * callers set properties decides the final column widths.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarviMex.UserControls.Common;
using System.Drawing;

namespace GarviMex.UserControls.Forms
{
    /// <summary>
    /// Header strip laid out as a one-row table of nine columns: side gap, indicator, title icon,
    /// title label, then five tool buttons. A part is hidden by shrinking its column to width 0, so
    /// column positions never shift.
    /// </summary>
    [ToolboxItem(true)]
    internal class BaseTopStrip : UserControl
    {
        /// <summary>
        /// Backing value for TitleIconSize. The constructor never applies it, so the title column
        /// keeps its designer width of 20 until TitleIconSize, HeadHeight or IsTitleIconShow is
        /// set.
        /// </summary>
        private Size _titleIconSize = new Size(28, 28);
        /// <summary>
        /// Public field, so assigning it directly skips the ToolIconSize setter and changes neither
        /// the buttons nor the columns. The buttons keep their designer IconSize of 24x24 until the
        /// setter runs.
        /// </summary>
        public Size _toolIconSize = new Size(28, 28);

        /// <summary>
        /// These indices must match the order in which InitializeComponent adds the ColumnStyles.
        /// Reordering either side resizes the wrong column.
        /// </summary>
        private const int _leftSideDistanceColumnIndex = 0;

        /// <summary>
        /// Column 1 holds LbIndicator. Its width comes from IndicatorWidth or IsIndicatorShow.
        /// </summary>
        private const int _indicatorColumnIndex = 1;
        /// <summary>
        /// Column 2 holds TitlePb. The icon is hidden only by zeroing this column, never through
        /// TitlePb.Visible.
        /// </summary>
        private const int _titlePbColumnIndex = 2;
        /// <summary>
        /// The title label column is the only percentage column (100%), so it takes whatever width
        /// the fixed columns leave.
        /// </summary>
        private const int _titleLabelColumnIndex = 3;

        /// <summary>
        /// Columns 4 to 8 hold the five tool buttons from left to right. Each visible one is sized
        /// icon width plus interval.
        /// </summary>
        private const int _FourToolIconColumnIndex = 4;
        private const int _ExtraToolIconColumnIndex = 5;
        private const int _LeftToolIconColumnIndex = 6;
        private const int _MiddleToolIconColumnIndex = 7;
        /// <summary>
        /// Column 8 is the last column, so it also absorbs IconSideDistance when it is shown.
        /// </summary>
        private const int _RightToolIconColumnIndex = 8;

        #region 属性

        /// <summary>
        /// Defaults to 0, so until it is set, a tool column is exactly the icon width and each icon
        /// offset is 0.
        /// </summary>
        private int _toolIconInterval;
        /// <summary>
        /// The visibility flags all start true to match the designer, where every button and the
        /// picture box are present. The size setters read these flags to decide which columns they
        /// may widen.
        /// </summary>
        private bool _isTitleIconShow = true;
        private bool _isFourToolIconShow = true;
        private bool _isExtraToolIconShow = true;
        private bool _isLeftToolIconShow = true;
        private bool _isMiddleToolIconShow = true;
        private bool _isRightToolIconShow = true;
        /// <summary>
        /// Starts at 10, the same width the designer gives column 1. It is remembered while the
        /// indicator is hidden, so showing it again restores this width.
        /// </summary>
        private int _IndicatorWidth = 10;
        /// <summary>
        /// Starts false while the designer leaves column 1 at 10 pixels. The column is only zeroed
        /// once IsIndicatorShow is actually assigned.
        /// </summary>
        private bool _isIndicatorShow = false;


        [Category("RalvoDor"), Description("标题内容")]
        public string Title
        {
            // Reads the label's text directly, so the designer default "basePage" is returned
            // until a title is set.
            get
            {
                return TitleLabel.Text;
            }
            set
            {
                TitleLabel.Text = value;
            }
        }

        [Category("RalvoDor"), Description("背景颜色")]
        public Color TopStripBackColor
        {
            get
            {
                return TableLayoutPanel.BackColor;
            }
            // One colour is pushed to the table, picture box, label, the control and four of the
            // buttons. FourToolBtn is not touched, so it keeps its own Transparent and Gray
            // colours from InitializeComponent.
            set
            {
                TableLayoutPanel.BackColor = value;
                TitleLabel.BackColor = value;
                TitlePb.BackColor = value;
                BackColor = value;

                ExtraToolBtn.BackColor = value;
                // Hover and pressed colours are set to the background as well, so these buttons
                // show no background change on hover or press.
                ExtraToolBtn.MouseinBackColor = value;
                ExtraToolBtn.PressedBackColor = value;

                LeftToolBtn.BackColor = value;
                LeftToolBtn.MouseinBackColor = value;
                LeftToolBtn.PressedBackColor = value;

                MiddleToolBtn.BackColor = value;
                MiddleToolBtn.MouseinBackColor = value;
                MiddleToolBtn.PressedBackColor = value;

                RightToolBtn.BackColor = value;
                RightToolBtn.MouseinBackColor = value;
                RightToolBtn.PressedBackColor = value;
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so this and the other hidden properties are never
        /// written into a form's designer file and must be set from code.
        /// </summary>
        [Category("RalvoDor"), Description("标题图标大小"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Size TitleIconSize
        {
            get
            {
                return _titleIconSize;
            }
            // If the icon is hidden, neither the column nor the margins change. Showing it again
            // through IsTitleIconShow calls this setter, so the stored size and margins are
            // applied at that point.
            set
            {
                _titleIconSize = value;
                // Centres the icon vertically through its margins. With a 45 pixel strip and a 28
                // pixel icon, each margin is (45 - 28) / 2 = 8; an odd difference loses one pixel
                // to integer division.
                int distance = (HeadHeight - value.Height) / 2;
                // The column width only changes while the icon is shown, so a hidden icon keeps
                // its zero-width column.
                if (IsTitleIconShow)
                {
                    TableLayoutPanel.ColumnStyles[_titlePbColumnIndex].Width = value.Width;
                    TitlePb.SetMarginValue(-1, distance, -1, distance);
                }
            }
        }

        [Category("RalvoDor"), Description("工具图标大小"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Size ToolIconSize
        {
            get
            {
                return _toolIconSize;
            }
            // The IconSize of every button is updated whatever its visibility. Only shown columns
            // are widened, and a hidden column stays at 0 until its IsXxxShow flag brings it back.
            set
            {
                _toolIconSize = value;
                FourToolBtn.IconSize = _toolIconSize;
                ExtraToolBtn.IconSize = _toolIconSize;
                // Each visible tool column is icon width plus interval, e.g. 28 + 10 = 38. Hidden
                // columns stay at 0.
                if (IsFourToolIconShow)
                    TableLayoutPanel.ColumnStyles[_FourToolIconColumnIndex].Width = _toolIconSize.Width + ToolIconInterval;
                if (IsExtraToolIconShow)
                    TableLayoutPanel.ColumnStyles[_ExtraToolIconColumnIndex].Width = _toolIconSize.Width + ToolIconInterval;

                LeftToolBtn.IconSize = _toolIconSize;
                if (IsLeftToolIconShow)
                    TableLayoutPanel.ColumnStyles[_LeftToolIconColumnIndex].Width = _toolIconSize.Width + ToolIconInterval;

                MiddleToolBtn.IconSize = _toolIconSize;
                if (IsMiddleToolIconShow)
                    TableLayoutPanel.ColumnStyles[_MiddleToolIconColumnIndex].Width = _toolIconSize.Width + ToolIconInterval;

                RightToolBtn.IconSize = _toolIconSize;
                if (IsRightToolIconShow)
                    TableLayoutPanel.ColumnStyles[_RightToolIconColumnIndex].Width = _toolIconSize.Width + ToolIconInterval;
            }
        }

        [Category("RalvoDor"), Description("工具图标间距"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ToolIconInterval
        {
            get
            {
                return _toolIconInterval;
            }
            // With an odd interval, integer division drops the remainder: an interval of 7 gives
            // an offset of 3 and a 35 pixel column for a 28 pixel icon.
            set
            {
                _toolIconInterval = value;
                // Half the interval becomes the icon offset, so the icon sits centred in a column
                // widened by the full interval. An interval of 10 gives an offset of 5 inside a 38
                // pixel column for a 28 pixel icon.
                FourToolBtn.IconOffset = _toolIconInterval / 2;
                if (IsFourToolIconShow)
                    TableLayoutPanel.ColumnStyles[_FourToolIconColumnIndex].Width = ToolIconSize.Width + _toolIconInterval;

                ExtraToolBtn.IconOffset = _toolIconInterval / 2;
                if (IsExtraToolIconShow)
                    TableLayoutPanel.ColumnStyles[_ExtraToolIconColumnIndex].Width = ToolIconSize.Width + _toolIconInterval;

                LeftToolBtn.IconOffset = _toolIconInterval / 2;
                if (IsLeftToolIconShow)
                    TableLayoutPanel.ColumnStyles[_LeftToolIconColumnIndex].Width = ToolIconSize.Width + _toolIconInterval;

                MiddleToolBtn.IconOffset = _toolIconInterval / 2;
                if (IsMiddleToolIconShow)
                    TableLayoutPanel.ColumnStyles[_MiddleToolIconColumnIndex].Width = ToolIconSize.Width + _toolIconInterval;

                RightToolBtn.IconOffset = _toolIconInterval / 2;
                if (IsRightToolIconShow)
                    TableLayoutPanel.ColumnStyles[_RightToolIconColumnIndex].Width = ToolIconSize.Width + _toolIconInterval;
            }
        }

        [Category("RalvoDor"), Description("标题栏高度")]
        public int HeadHeight
        {
            get
            {
                return Height;
            }
            // With HeadHeight 60 and a 28 pixel title icon, TitleIconSize recomputes its margins
            // as (60 - 28) / 2 = 16. Going through the properties rather than the fields makes the
            // visibility checks run again.
            set
            {
                // Height is set before the sizes are re-applied, because both size setters compute
                // their margins from HeadHeight.
                Height = value;
                TitleIconSize = _titleIconSize;
                ToolIconSize = _toolIconSize;
            }
        }

        [Category("RalvoDor"), Description("标题标签高度"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int TitleLabelHeight
        {
            get
            {
                return TitleLabel.Height;
            }
            // If value exceeds HeadHeight, the distance goes negative and is passed on as is: (45
            // - 50) / 2 = -2, because C# division truncates toward zero.
            set
            {
                // Nothing is stored here. The value only becomes vertical margins around the
                // label, e.g. (45 - 25) / 2 = 10. The getter reports the label's laid-out height
                // instead.
                int distance = (HeadHeight - value) / 2;
                TitleLabel.SetMarginValue(-1, distance, -1, distance);
            }
        }

        [Category("RalvoDor"), Description("标题排布")]
        public ContentAlignment TitleAlign
        {
            // Pass-through to the label. The value is not stored here.
            get
            {
                return TitleLabel.TextAlign;
            }
            set
            {
                TitleLabel.TextAlign = value;
            }
        }

        [Category("RalvoDor"), Description("图标与边界（左右）的距离"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int IconSideDistance
        {
            get
            {
                // The column width is a float and the cast truncates it. The designer sets it to
                // 0, so the getter reads 0 until a side distance is assigned.
                return (int)(TableLayoutPanel.ColumnStyles[_leftSideDistanceColumnIndex].Width);
            }
            // A later ToolIconSize or ToolIconInterval assignment rewrites column 8 as icon width
            // plus interval only. This setter therefore has to run after those for the right-hand
            // gap to stay.
            set
            {
                TableLayoutPanel.ColumnStyles[_leftSideDistanceColumnIndex].Width = value;
                // The right-most tool column also carries the side gap, mirroring column 0 so both
                // ends of the strip get the same spacing: 28 + 10 + 8 = 46.
                if (IsRightToolIconShow)
                    TableLayoutPanel.ColumnStyles[_RightToolIconColumnIndex].Width = (_toolIconSize.Width + _toolIconInterval + value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsTitleIconShow
        {
            get
            {
                return _isTitleIconShow;
            }
            // The field is set before TitleIconSize is called, because that setter checks
            // IsTitleIconShow and would skip resizing if it still read false.
            set
            {
                _isTitleIconShow = value;
                if (value)
                    TitleIconSize = _titleIconSize;
                else
                    TableLayoutPanel.ColumnStyles[_titlePbColumnIndex].Width = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsFourToolIconShow
        {
            get
            {
                return _isFourToolIconShow;
            }
            // Showing the button restores icon width plus the current interval, so a hidden button
            // picks up any size or interval changes made while it was hidden.
            set
            {
                _isFourToolIconShow = value;
                FourToolBtn.Visible = value;
                // Hiding zeroes the column as well as the button, so the freed width goes to the
                // percentage title column.
                if (value)
                    TableLayoutPanel.ColumnStyles[_FourToolIconColumnIndex].Width = _toolIconSize.Width + _toolIconInterval;
                else
                    TableLayoutPanel.ColumnStyles[_FourToolIconColumnIndex].Width = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsExtraToolIconShow
        {
            get
            {
                return _isExtraToolIconShow;
            }
            set
            {
                _isExtraToolIconShow = value;
                ExtraToolBtn.Visible = value;
                if (value)
                    TableLayoutPanel.ColumnStyles[_ExtraToolIconColumnIndex].Width = _toolIconSize.Width + _toolIconInterval;
                else
                    TableLayoutPanel.ColumnStyles[_ExtraToolIconColumnIndex].Width = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsLeftToolIconShow
        {
            get
            {
                return _isLeftToolIconShow;
            }
            set
            {
                _isLeftToolIconShow = value;
                LeftToolBtn.Visible = value;
                if (value)
                    TableLayoutPanel.ColumnStyles[_LeftToolIconColumnIndex].Width = _toolIconSize.Width + _toolIconInterval;
                else
                    TableLayoutPanel.ColumnStyles[_LeftToolIconColumnIndex].Width = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsMiddleToolIconShow
        {
            get
            {
                return _isMiddleToolIconShow;
            }
            set
            {
                _isMiddleToolIconShow = value;
                MiddleToolBtn.Visible = value;
                if (value)
                    TableLayoutPanel.ColumnStyles[_MiddleToolIconColumnIndex].Width = _toolIconSize.Width + _toolIconInterval;
                else
                    TableLayoutPanel.ColumnStyles[_MiddleToolIconColumnIndex].Width = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsRightToolIconShow
        {
            get
            {
                return _isRightToolIconShow;
            }
            // IconSideDistance is read back from column 0 here, so the gap matches whatever the
            // left side currently has.
            set
            {
                _isRightToolIconShow = value;
                RightToolBtn.Visible = value;
                // Unlike the other tool columns, this one adds IconSideDistance to keep the
                // right-hand gap.
                if (value)
                    TableLayoutPanel.ColumnStyles[_RightToolIconColumnIndex].Width = _toolIconSize.Width + _toolIconInterval + IconSideDistance;
                else
                    TableLayoutPanel.ColumnStyles[_RightToolIconColumnIndex].Width = 0;
            }
        }
        [Category("RalvoDor"), Description("指示标识区域的宽度(1-20)")]
        [Browsable(true)]
        public int IndicatorWidth
        {
            get => _IndicatorWidth;
            // The column is resized even while IsIndicatorShow is false, so the empty column then
            // takes that width. Zero is rejected, so hiding has to go through IsIndicatorShow.
            set
            {
                // Values outside 1 to 20 are ignored without error, and the previous width stays.
                if (value >= 1 && value <= 20)
                {
                    _IndicatorWidth = value;
                    this.TableLayoutPanel.ColumnStyles[_indicatorColumnIndex].Width = value;
                }
            }
        }
        [Category("RalvoDor"), Description("指示标识的Padding")]
        [Browsable(true)]
        public Padding IndicatorMargin
        {
            // Reads and writes the label's Margin directly, with no stored copy.
            get => LbIndicator.Margin;
            set => LbIndicator.Margin = value;
        }
        [Category("RalvoDor"), Description("指示标识的颜色")]
        [Browsable(true)]
        public Color IndicatorColor
        {
            get => LbIndicator.BackColor;
            // IsIndicatorShow does not touch BackColor. If the flag changes after this setter, the
            // background stays as chosen here until IndicatorColor is assigned again.
            set
            {
                LbIndicator.BackColor = value;
                // While the indicator is shown, the control's own background follows the indicator
                // colour; otherwise it falls back to a fixed colour.
                if (IsIndicatorShow)
                    this.BackColor = value;
                else
                    this.BackColor = Color.FromArgb(50, 55, 65);
            }
        }
        [Category("RalvoDor"), Description("指示标识是否显示")]
        [Browsable(true)]
        public bool IsIndicatorShow
        {
            get => _isIndicatorShow;
            set
            {
                // Visibility and column width change together. Hiding sets the width to 0 but
                // keeps _IndicatorWidth, so showing restores the last accepted width.
                _isIndicatorShow = value;
                LbIndicator.Visible = value;
                this.TableLayoutPanel.ColumnStyles[_indicatorColumnIndex].Width = value ? _IndicatorWidth : 0;
            }
        }
        #endregion

        /// <summary>
        /// No property setter runs here, so every width, margin and icon size is the designer value
        /// until a caller assigns properties.
        /// </summary>
        public BaseTopStrip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only forwards to the base, and adds nothing at load time.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        #region 内部控件
        /// <summary>
        /// The table, picture box and title label are internal, so code in this assembly can change
        /// them directly, bypassing the setters that keep column widths in step.
        /// </summary>
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel;
        internal System.Windows.Forms.PictureBox TitlePb;
        internal System.Windows.Forms.Label TitleLabel;
        /// <summary>
        /// The five buttons are public so callers can set icons and handlers. Changing their size
        /// or visibility directly does not update the matching column.
        /// </summary>
        public GarviMexIconButton FourToolBtn;
        public GarviMexIconButton ExtraToolBtn;
        public GarviMexIconButton LeftToolBtn;
        public GarviMexIconButton MiddleToolBtn;
        public GarviMexIconButton RightToolBtn;
        /// <summary>
        /// Private, so the indicator is reached only through the Indicator properties.
        /// </summary>
        private Label LbIndicator;
        #endregion
        /// <summary>
        /// Stays null in the shown code, so Dispose skips it. Child controls are disposed by the
        /// base class through its Controls collection.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Follows the standard dispose pattern: the container is released only on an explicit
        /// dispose, and the base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode is None, so every pixel size here and in the properties is used as-is,
        /// without font or DPI scaling. The table is docked to the bottom of the control, so any
        /// height beyond the table's own stays empty above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TitlePb = new System.Windows.Forms.PictureBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.FourToolBtn = new GarviMex.UserControls.GarviMexIconButton();
            this.ExtraToolBtn = new GarviMex.UserControls.GarviMexIconButton();
            this.LeftToolBtn = new GarviMex.UserControls.GarviMexIconButton();
            this.MiddleToolBtn = new GarviMex.UserControls.GarviMexIconButton();
            this.RightToolBtn = new GarviMex.UserControls.GarviMexIconButton();
            this.LbIndicator = new System.Windows.Forms.Label();
            this.TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePb)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.ColumnCount = 9;
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.Controls.Add(this.TitlePb, 2, 0);
            this.TableLayoutPanel.Controls.Add(this.TitleLabel, 3, 0);
            this.TableLayoutPanel.Controls.Add(this.FourToolBtn, 4, 0);
            this.TableLayoutPanel.Controls.Add(this.ExtraToolBtn, 5, 0);
            this.TableLayoutPanel.Controls.Add(this.LeftToolBtn, 6, 0);
            this.TableLayoutPanel.Controls.Add(this.MiddleToolBtn, 7, 0);
            this.TableLayoutPanel.Controls.Add(this.RightToolBtn, 8, 0);
            this.TableLayoutPanel.Controls.Add(this.LbIndicator, 1, 0);
            this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TableLayoutPanel.Location = new System.Drawing.Point(0, 5);
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 1;
            this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel.Size = new System.Drawing.Size(400, 40);
            this.TableLayoutPanel.TabIndex = 0;
            // 
            // TitlePb
            // 
            this.TitlePb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitlePb.Location = new System.Drawing.Point(10, 0);
            this.TitlePb.Margin = new System.Windows.Forms.Padding(0);
            this.TitlePb.Name = "TitlePb";
            this.TitlePb.Size = new System.Drawing.Size(20, 40);
            this.TitlePb.TabIndex = 2;
            this.TitlePb.TabStop = false;
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleLabel.Location = new System.Drawing.Point(33, 3);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(3);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(284, 34);
            this.TitleLabel.TabIndex = 5;
            this.TitleLabel.Text = "basePage";
            // 
            // FourToolBtn
            // 
            this.FourToolBtn.BackColor = System.Drawing.Color.Transparent;
            this.FourToolBtn.BorderColor = System.Drawing.Color.Black;
            this.FourToolBtn.BorderThickness = 0;
            this.FourToolBtn.CornerRadius = 0;
            this.FourToolBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FourToolBtn.DaskArray = null;
            this.FourToolBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FourToolBtn.DropKey = System.Windows.Forms.Keys.Space;
            this.FourToolBtn.ForeColor = System.Drawing.Color.Black;
            this.FourToolBtn.Height = 40;
            this.FourToolBtn.Icon = null;
            this.FourToolBtn.IconOffset = 10;
            this.FourToolBtn.IconSize = new System.Drawing.Size(24, 24);
            this.FourToolBtn.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.FourToolBtn.IsIndicatorShow = false;
            this.FourToolBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.FourToolBtn.Location = new System.Drawing.Point(300, 0);
            this.FourToolBtn.Margin = new System.Windows.Forms.Padding(0);
            this.FourToolBtn.MouseinBackColor = System.Drawing.Color.Transparent;
            this.FourToolBtn.MouseinBorderColor = System.Drawing.Color.Blue;
            this.FourToolBtn.MouseInBorderThickness = 0;
            this.FourToolBtn.MouseinForeColor = System.Drawing.Color.Blue;
            this.FourToolBtn.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.FourToolBtn.Name = "FourToolBtn";
            this.FourToolBtn.PressedBackColor = System.Drawing.Color.Gray;
            this.FourToolBtn.PressedBorderColor = System.Drawing.Color.Blue;
            this.FourToolBtn.PressedBorderThickness = 0;
            this.FourToolBtn.PressedForeColor = System.Drawing.Color.Blue;
            this.FourToolBtn.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.FourToolBtn.Size = new System.Drawing.Size(20, 40);
            this.FourToolBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.FourToolBtn.StylizeFlag = false;
            this.FourToolBtn.SVGForeColor = System.Drawing.Color.Black;
            this.FourToolBtn.SVGPath = "";
            this.FourToolBtn.TabIndex = 6;
            this.FourToolBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExtraToolBtn
            // 
            this.ExtraToolBtn.BackColor = System.Drawing.Color.Transparent;
            this.ExtraToolBtn.BorderColor = System.Drawing.Color.Black;
            this.ExtraToolBtn.BorderThickness = 0;
            this.ExtraToolBtn.CornerRadius = 0;
            this.ExtraToolBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExtraToolBtn.DaskArray = null;
            this.ExtraToolBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExtraToolBtn.DropKey = System.Windows.Forms.Keys.Space;
            this.ExtraToolBtn.ForeColor = System.Drawing.Color.Black;
            this.ExtraToolBtn.Height = 40;
            this.ExtraToolBtn.Icon = null;
            this.ExtraToolBtn.IconOffset = 10;
            this.ExtraToolBtn.IconSize = new System.Drawing.Size(24, 24);
            this.ExtraToolBtn.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.ExtraToolBtn.IsIndicatorShow = false;
            this.ExtraToolBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.ExtraToolBtn.Location = new System.Drawing.Point(320, 0);
            this.ExtraToolBtn.Margin = new System.Windows.Forms.Padding(0);
            this.ExtraToolBtn.MouseinBackColor = System.Drawing.Color.Transparent;
            this.ExtraToolBtn.MouseinBorderColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.MouseInBorderThickness = 0;
            this.ExtraToolBtn.MouseinForeColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.Name = "ExtraToolBtn";
            this.ExtraToolBtn.PressedBackColor = System.Drawing.Color.Gray;
            this.ExtraToolBtn.PressedBorderColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.PressedBorderThickness = 0;
            this.ExtraToolBtn.PressedForeColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.ExtraToolBtn.Size = new System.Drawing.Size(20, 40);
            this.ExtraToolBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.ExtraToolBtn.StylizeFlag = false;
            this.ExtraToolBtn.SVGForeColor = System.Drawing.Color.Black;
            this.ExtraToolBtn.SVGPath = "";
            this.ExtraToolBtn.TabIndex = 7;
            this.ExtraToolBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LeftToolBtn
            // 
            this.LeftToolBtn.BackColor = System.Drawing.Color.Transparent;
            this.LeftToolBtn.BorderColor = System.Drawing.Color.Black;
            this.LeftToolBtn.BorderThickness = 0;
            this.LeftToolBtn.CornerRadius = 0;
            this.LeftToolBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LeftToolBtn.DaskArray = null;
            this.LeftToolBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftToolBtn.DropKey = System.Windows.Forms.Keys.Space;
            this.LeftToolBtn.ForeColor = System.Drawing.Color.Black;
            this.LeftToolBtn.Height = 40;
            this.LeftToolBtn.Icon = null;
            this.LeftToolBtn.IconOffset = 10;
            this.LeftToolBtn.IconSize = new System.Drawing.Size(24, 24);
            this.LeftToolBtn.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.LeftToolBtn.IsIndicatorShow = false;
            this.LeftToolBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.LeftToolBtn.Location = new System.Drawing.Point(340, 0);
            this.LeftToolBtn.Margin = new System.Windows.Forms.Padding(0);
            this.LeftToolBtn.MouseinBackColor = System.Drawing.Color.Transparent;
            this.LeftToolBtn.MouseinBorderColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.MouseInBorderThickness = 0;
            this.LeftToolBtn.MouseinForeColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.Name = "LeftToolBtn";
            this.LeftToolBtn.PressedBackColor = System.Drawing.Color.Gray;
            this.LeftToolBtn.PressedBorderColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.PressedBorderThickness = 0;
            this.LeftToolBtn.PressedForeColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.LeftToolBtn.Size = new System.Drawing.Size(20, 40);
            this.LeftToolBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LeftToolBtn.StylizeFlag = false;
            this.LeftToolBtn.SVGForeColor = System.Drawing.Color.Black;
            this.LeftToolBtn.SVGPath = "";
            this.LeftToolBtn.TabIndex = 8;
            this.LeftToolBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MiddleToolBtn
            // 
            this.MiddleToolBtn.BackColor = System.Drawing.Color.Transparent;
            this.MiddleToolBtn.BorderColor = System.Drawing.Color.Black;
            this.MiddleToolBtn.BorderThickness = 0;
            this.MiddleToolBtn.CornerRadius = 0;
            this.MiddleToolBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MiddleToolBtn.DaskArray = null;
            this.MiddleToolBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MiddleToolBtn.DropKey = System.Windows.Forms.Keys.Space;
            this.MiddleToolBtn.ForeColor = System.Drawing.Color.Black;
            this.MiddleToolBtn.Height = 40;
            this.MiddleToolBtn.Icon = null;
            this.MiddleToolBtn.IconOffset = 10;
            this.MiddleToolBtn.IconSize = new System.Drawing.Size(24, 24);
            this.MiddleToolBtn.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.MiddleToolBtn.IsIndicatorShow = false;
            this.MiddleToolBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.MiddleToolBtn.Location = new System.Drawing.Point(360, 0);
            this.MiddleToolBtn.Margin = new System.Windows.Forms.Padding(0);
            this.MiddleToolBtn.MouseinBackColor = System.Drawing.Color.Transparent;
            this.MiddleToolBtn.MouseinBorderColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.MouseInBorderThickness = 0;
            this.MiddleToolBtn.MouseinForeColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.Name = "MiddleToolBtn";
            this.MiddleToolBtn.PressedBackColor = System.Drawing.Color.Gray;
            this.MiddleToolBtn.PressedBorderColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.PressedBorderThickness = 0;
            this.MiddleToolBtn.PressedForeColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.MiddleToolBtn.Size = new System.Drawing.Size(20, 40);
            this.MiddleToolBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.MiddleToolBtn.StylizeFlag = false;
            this.MiddleToolBtn.SVGForeColor = System.Drawing.Color.Black;
            this.MiddleToolBtn.SVGPath = "";
            this.MiddleToolBtn.TabIndex = 9;
            this.MiddleToolBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RightToolBtn
            // 
            this.RightToolBtn.BackColor = System.Drawing.Color.Transparent;
            this.RightToolBtn.BorderColor = System.Drawing.Color.Black;
            this.RightToolBtn.BorderThickness = 0;
            this.RightToolBtn.CornerRadius = 0;
            this.RightToolBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RightToolBtn.DaskArray = null;
            this.RightToolBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightToolBtn.DropKey = System.Windows.Forms.Keys.Space;
            this.RightToolBtn.ForeColor = System.Drawing.Color.Black;
            this.RightToolBtn.Height = 40;
            this.RightToolBtn.Icon = null;
            this.RightToolBtn.IconOffset = 10;
            this.RightToolBtn.IconSize = new System.Drawing.Size(24, 24);
            this.RightToolBtn.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.RightToolBtn.IsIndicatorShow = false;
            this.RightToolBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.RightToolBtn.Location = new System.Drawing.Point(380, 0);
            this.RightToolBtn.Margin = new System.Windows.Forms.Padding(0);
            this.RightToolBtn.MouseinBackColor = System.Drawing.Color.Transparent;
            this.RightToolBtn.MouseinBorderColor = System.Drawing.Color.Blue;
            this.RightToolBtn.MouseInBorderThickness = 0;
            this.RightToolBtn.MouseinForeColor = System.Drawing.Color.Blue;
            this.RightToolBtn.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.RightToolBtn.Name = "RightToolBtn";
            this.RightToolBtn.PressedBackColor = System.Drawing.Color.Gray;
            this.RightToolBtn.PressedBorderColor = System.Drawing.Color.Blue;
            this.RightToolBtn.PressedBorderThickness = 0;
            this.RightToolBtn.PressedForeColor = System.Drawing.Color.Blue;
            this.RightToolBtn.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.RightToolBtn.Size = new System.Drawing.Size(20, 40);
            this.RightToolBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.RightToolBtn.StylizeFlag = false;
            this.RightToolBtn.SVGForeColor = System.Drawing.Color.Black;
            this.RightToolBtn.SVGPath = "";
            this.RightToolBtn.TabIndex = 10;
            this.RightToolBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LbIndicator
            // 
            this.LbIndicator.AutoSize = true;
            this.LbIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LbIndicator.Location = new System.Drawing.Point(0, 0);
            this.LbIndicator.Margin = new System.Windows.Forms.Padding(0);
            this.LbIndicator.Name = "LbIndicator";
            this.LbIndicator.Size = new System.Drawing.Size(10, 40);
            this.LbIndicator.TabIndex = 11;
            // 
            // BaseTopStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.TableLayoutPanel);
            this.Name = "BaseTopStrip";
            this.Size = new System.Drawing.Size(400, 45);
            this.TableLayoutPanel.ResumeLayout(false);
            this.TableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePb)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
