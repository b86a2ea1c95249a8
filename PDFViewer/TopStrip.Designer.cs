namespace PDFViewer;

partial class TopStrip
{
	/// <summary> 
	/// 必需的设计器变量。
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// 清理所有正在使用的资源。
	/// </summary>
	/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region 组件设计器生成的代码

	/// <summary> 
	/// 设计器支持所需的方法 - 不要
	/// 使用代码编辑器修改此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{
        SuspendLayout();

        TbxPage = new()
        {
            AcceptsTab = false,
            AutoShowKeyBoard = false,
            AutoSize = false,
            BackColor = System.Drawing.Color.FromArgb(53, 54, 58),
            BorderColor = System.Drawing.Color.FromArgb(53, 54, 58),
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.IBeam,
            Dock = System.Windows.Forms.DockStyle.Fill,
            Enabled = true,
            EnbleSelectBorder = true,
            Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.White,
            Height = 17,
            HideSelection = true,
            KeyboardVerify = null,
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Lines = new string[] { "0" },
            Location = new System.Drawing.Point(105, 5),
            Margin = new System.Windows.Forms.Padding(5, 5, 0, 5),
            MaxLength = 32767,
            Modified = false,
            MouseEnterState = false,
            Multiline = false,
            Name = "TbxPage",
            ProcessCmdKeyFunc = null,
            ReadOnly = false,
            SelectedColor = System.Drawing.Color.FromArgb(51, 153, 255),
            SelectedText = "",
            SelectionLength = 0,
            SelectionStart = 0,
            ShortcutsEnabled = true,
            Size = new System.Drawing.Size(45, 17),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            TabIndex = 2,
            TextAlign = System.Windows.Forms.HorizontalAlignment.Right,
            UseSystemPasswordChar = false,
            VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center,
            WordWrap = true,
        };
        TbxPage.TextChanged += TbxPage_TextChanged;
        TbxPage.KeyPress += TbxPage_KeyPress;

        BtnEndPage = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.LastPage,
            IconOffset = 7,
            IconSize = new System.Drawing.Size(15, 15),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(230, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnEndPage",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(30, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.DarkRed,
            SVGPath = "",
            TabIndex = 38,
            Tag = "上一页",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnEndPage.Click += BtnEndPage_Click;

        BtnStartPage = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.FirstPage,
            IconOffset = 8,
            IconSize = new System.Drawing.Size(15, 15),
            ImeMode = System.Windows.Forms.ImeMode.NoControl,
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(40, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnStartPage",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(30, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.DarkRed,
            SVGPath = "",
            TabIndex = 37,
            Tag = "上一页",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnStartPage.Click += BtnStartPage_Click;

        BtnRotateRight = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.Rotate_Right,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(420, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnRotateRight",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 36,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnRotateRight.Click += BtnRotateRight_Click;

        BtnRotateLeft = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.Rotate_Left,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(380, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnRotateLeft",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 35,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnRotateLeft.Click += BtnRotateLeft_Click;

        BtnCatalog = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Left,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.catalog,
            IconOffset = 9,
            IconSize = new System.Drawing.Size(20, 22),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(0, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnCatalog",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Transparent,
            SVGPath = "",
            TabIndex = 34,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnCatalog.Click += BtnCatalog_Click;

        BtnFind = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.SouSuo,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(260, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnFind",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 33,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnFind.Click += BtnFind_Click;

        BtnFitBest = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.Fit_Size,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(540, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnFitBest",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 32,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnFitBest.Click += BtnFitBest_Click;

        BtnFitHeight = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.Height,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(500, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnFitHeight",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 31,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnFitHeight.Click += BtnFitHeight_Click;

        BtnFitWidth = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.Width,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(460, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnFitWidth",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 30,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnFitWidth.Click += BtnFitWidth_Click;

        BtnZoomOut = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.zoom_out,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(340, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnZoomOut",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 29,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnZoomOut.Click += BtnZoomOut_Click;

        BtnZoomIn = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            Dock = System.Windows.Forms.DockStyle.Fill,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.zoom_in,
            IconOffset = 11,
            IconSize = new System.Drawing.Size(18, 18),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(300, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnZoomIn",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(40, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 28,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnZoomIn.Click += BtnZoomIn_Click;

        BtnNextPage = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.下一页,
            IconOffset = 8,
            IconSize = new System.Drawing.Size(15, 15),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(200, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnNextPage",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(30, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.Black,
            SVGPath = "",
            TabIndex = 27,
            Tag = "光标",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnNextPage.Click += BtnNextPage_Click;

        BtnLastPage = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            BorderColor = System.Drawing.Color.Black,
            BorderThickness = 0,
            CornerRadius = 0,
            Cursor = System.Windows.Forms.Cursors.Hand,
            DaskArray = null,
            DropKey = System.Windows.Forms.Keys.Space,
            Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
            ForeColor = System.Drawing.Color.Black,
            Height = 27,
            Icon = PDFViewer.Properties.Resources.上一页,
            IconOffset = 7,
            IconSize = new System.Drawing.Size(15, 15),
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(70, 0),
            Margin = new System.Windows.Forms.Padding(0),
            MouseinBackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            MouseinBorderColor = System.Drawing.Color.Empty,
            MouseInBorderThickness = 0,
            MouseinForeColor = System.Drawing.Color.Empty,
            MouseinSvgForeColor = System.Drawing.Color.Empty,
            Name = "BtnLastPage",
            PressedBackColor = System.Drawing.Color.FromArgb(30, 30, 30),
            PressedBorderColor = System.Drawing.Color.Empty,
            PressedBorderThickness = 0,
            PressedForeColor = System.Drawing.Color.Empty,
            PressedSvgForeColor = System.Drawing.Color.Empty,
            Size = new System.Drawing.Size(30, 27),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            SVGForeColor = System.Drawing.Color.DarkRed,
            SVGPath = "",
            TabIndex = 26,
            Tag = "上一页",
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        };
        BtnLastPage.Click += BtnLastPage_Click;


        LblTotalPage = new()
        {
            BackColor = System.Drawing.Color.FromArgb(53, 54, 58),
            BorderColor = System.Drawing.Color.FromArgb(255, 255, 45),
            BorderThickness = 0,
            CornerRadius = 0,
            Dock = System.Windows.Forms.DockStyle.Fill,
            Font = new System.Drawing.Font("Arial", 9F),
            ForeColor = System.Drawing.Color.White,
            LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Manual,
            Location = new System.Drawing.Point(150, 5),
            Margin = new System.Windows.Forms.Padding(0, 5, 5, 5),
            MultyLineFlag = false,
            Name = "LblTotalPage",
            Size = new System.Drawing.Size(45, 17),
            StyleFlags = GarviMex.UserControls.Style.StyleFlag.None,
            StylizeFlag = false,
            TabIndex = 3,
            Text = "/  0",
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
        };

        TlpBody = new()
        {
            BackColor = System.Drawing.Color.FromArgb(41, 42, 45),
            ColumnCount = 15,
            ColumnStyles =
            {
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F),
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F)
            },
            Controls =
            {
                { BtnEndPage, 6, 0 },
                { BtnStartPage, 1, 0 },
                { BtnRotateRight, 11, 0 },
                { BtnRotateLeft, 10, 0 },
                { BtnCatalog, 0, 0 },
                { BtnFind, 7, 0 },
                { BtnFitBest, 14, 0 },
                { BtnFitHeight, 13, 0 },
                { BtnFitWidth, 12, 0 },
                { BtnZoomOut, 9, 0 },
                { BtnZoomIn, 8, 0 },
                { BtnNextPage, 5, 0 },
                { BtnLastPage, 2, 0 },
                { TbxPage, 3, 0 },
                { LblTotalPage, 4, 0 }
            },
            Dock = System.Windows.Forms.DockStyle.Fill,
            Location = new System.Drawing.Point(0, 0),
            Name = "TlpBody",
            RowCount = 1,
            RowStyles =
            {
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F)
            },
            Size = new System.Drawing.Size(580, 27),
            TabIndex = 0,
        };

        // 
        // TopStrip
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.Black;
        Controls.Add(TlpBody);
        Name = "TopStrip";
        Size = new System.Drawing.Size(580, 27);
        TlpBody.ResumeLayout(false);
        ResumeLayout(false);

    }

    #endregion

    private GarviMex.UserControls.GarviMexTextBox? TbxPage;

    private System.Windows.Forms.TableLayoutPanel? TlpBody;

    private GarviMex.UserControls.GarviMexIconButton? BtnLastPage;

    private GarviMex.UserControls.GarviMexIconButton? BtnNextPage;

    private GarviMex.UserControls.GarviMexIconButton? BtnZoomOut;

    private GarviMex.UserControls.GarviMexIconButton? BtnZoomIn;

    private GarviMex.UserControls.GarviMexIconButton? BtnFitBest;

    private GarviMex.UserControls.GarviMexIconButton? BtnFitHeight;

    private GarviMex.UserControls.GarviMexIconButton? BtnFitWidth;

    private GarviMex.UserControls.GarviMexIconButton? BtnFind;

    private GarviMex.UserControls.GarviMexIconButton? BtnCatalog;

    private GarviMex.UserControls.GarviMexIconButton? BtnRotateRight;

    private GarviMex.UserControls.GarviMexIconButton? BtnRotateLeft;

    private GarviMex.UserControls.GarviMexIconButton? BtnStartPage;

    private GarviMex.UserControls.GarviMexIconButton? BtnEndPage;

    private GarviMex.UserControls.GarviMexLabel? LblTotalPage;
}
