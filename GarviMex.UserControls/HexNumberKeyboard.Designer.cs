namespace GarviMex.UserControls
{
    partial class HexNumberKeyboard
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblValue = new GarviMex.UserControls.GarviMexLabel();
            this.BtnA = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnB = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnC = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnD = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnE = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnF = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnSeven = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnFour = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnFive = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnOne = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnBackSpace = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnZero = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnEight = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnNine = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnSix = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnTwo = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnThree = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnClear = new GarviMex.UserControls.GarviMexIconButton();
            this.LblHex = new GarviMex.UserControls.GarviMexLabel();
            this.LblOct = new GarviMex.UserControls.GarviMexLabel();
            this.LblDec = new GarviMex.UserControls.GarviMexLabel();
            this.LblBin = new GarviMex.UserControls.GarviMexLabel();
            this.BtnOk = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnCancel = new GarviMex.UserControls.GarviMexIconButton();
            this.LblMsg = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // LblValue
            // 
            this.LblValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblValue.BackColor = System.Drawing.Color.Empty;
            this.LblValue.BorderColor = System.Drawing.Color.Black;
            this.LblValue.BorderThickness = 0;
            this.LblValue.CornerRadius = 0;
            this.LblValue.Font = new System.Drawing.Font("Microsoft YaHei UI", 18F);
            this.LblValue.HighlightPrompt = defaultHighlightPrompt1;
            this.LblValue.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblValue.Location = new System.Drawing.Point(0, 0);
            this.LblValue.Margin = new System.Windows.Forms.Padding(0);
            this.LblValue.MultyLineFlag = false;
            this.LblValue.Name = "LblValue";
            this.LblValue.Size = new System.Drawing.Size(448, 40);
            this.LblValue.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblValue.StylizeFlag = true;
            this.LblValue.TabIndex = 0;
            this.LblValue.Text = "0";
            this.LblValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LblValue.Token = null;
            // 
            // BtnA
            // 
            this.BtnA.BackColor = System.Drawing.Color.Transparent;
            this.BtnA.BorderColor = System.Drawing.Color.Black;
            this.BtnA.BorderThickness = 1;
            this.BtnA.CornerRadius = 0;
            this.BtnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnA.DaskArray = null;
            this.BtnA.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnA.ForeColor = System.Drawing.Color.Black;
            this.BtnA.Height = 35;
            this.BtnA.Icon = null;
            this.BtnA.IconOffset = 10;
            this.BtnA.IconSize = new System.Drawing.Size(24, 24);
            this.BtnA.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnA.Location = new System.Drawing.Point(339, 251);
            this.BtnA.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnA.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnA.MouseInBorderThickness = 1;
            this.BtnA.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnA.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnA.Name = "BtnA";
            this.BtnA.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnA.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnA.PressedBorderThickness = 1;
            this.BtnA.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnA.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnA.Size = new System.Drawing.Size(100, 45);
            this.BtnA.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnA.StylizeFlag = true;
            this.BtnA.SVGForeColor = System.Drawing.Color.Black;
            this.BtnA.SVGPath = "";
            this.BtnA.TabIndex = 1;
            this.BtnA.Text = "A";
            this.BtnA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnB
            // 
            this.BtnB.BackColor = System.Drawing.Color.Transparent;
            this.BtnB.BorderColor = System.Drawing.Color.Black;
            this.BtnB.BorderThickness = 1;
            this.BtnB.CornerRadius = 0;
            this.BtnB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnB.DaskArray = null;
            this.BtnB.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnB.ForeColor = System.Drawing.Color.Black;
            this.BtnB.Height = 35;
            this.BtnB.Icon = null;
            this.BtnB.IconOffset = 10;
            this.BtnB.IconSize = new System.Drawing.Size(24, 24);
            this.BtnB.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnB.Location = new System.Drawing.Point(339, 305);
            this.BtnB.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnB.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnB.MouseInBorderThickness = 1;
            this.BtnB.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnB.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnB.Name = "BtnB";
            this.BtnB.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnB.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnB.PressedBorderThickness = 1;
            this.BtnB.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnB.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnB.Size = new System.Drawing.Size(100, 45);
            this.BtnB.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnB.StylizeFlag = true;
            this.BtnB.SVGForeColor = System.Drawing.Color.Black;
            this.BtnB.SVGPath = "";
            this.BtnB.TabIndex = 1;
            this.BtnB.Text = "B";
            this.BtnB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnC
            // 
            this.BtnC.BackColor = System.Drawing.Color.Transparent;
            this.BtnC.BorderColor = System.Drawing.Color.Black;
            this.BtnC.BorderThickness = 1;
            this.BtnC.CornerRadius = 0;
            this.BtnC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnC.DaskArray = null;
            this.BtnC.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnC.ForeColor = System.Drawing.Color.Black;
            this.BtnC.Height = 35;
            this.BtnC.Icon = null;
            this.BtnC.IconOffset = 10;
            this.BtnC.IconSize = new System.Drawing.Size(24, 24);
            this.BtnC.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnC.Location = new System.Drawing.Point(339, 359);
            this.BtnC.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnC.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnC.MouseInBorderThickness = 1;
            this.BtnC.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnC.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnC.Name = "BtnC";
            this.BtnC.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnC.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnC.PressedBorderThickness = 1;
            this.BtnC.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnC.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnC.Size = new System.Drawing.Size(100, 45);
            this.BtnC.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnC.StylizeFlag = true;
            this.BtnC.SVGForeColor = System.Drawing.Color.Black;
            this.BtnC.SVGPath = "";
            this.BtnC.TabIndex = 1;
            this.BtnC.Text = "C";
            this.BtnC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnD
            // 
            this.BtnD.BackColor = System.Drawing.Color.Transparent;
            this.BtnD.BorderColor = System.Drawing.Color.Black;
            this.BtnD.BorderThickness = 1;
            this.BtnD.CornerRadius = 0;
            this.BtnD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnD.DaskArray = null;
            this.BtnD.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnD.ForeColor = System.Drawing.Color.Black;
            this.BtnD.Height = 35;
            this.BtnD.Icon = null;
            this.BtnD.IconOffset = 10;
            this.BtnD.IconSize = new System.Drawing.Size(24, 24);
            this.BtnD.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnD.Location = new System.Drawing.Point(339, 413);
            this.BtnD.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnD.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnD.MouseInBorderThickness = 1;
            this.BtnD.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnD.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnD.Name = "BtnD";
            this.BtnD.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnD.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnD.PressedBorderThickness = 1;
            this.BtnD.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnD.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnD.Size = new System.Drawing.Size(100, 45);
            this.BtnD.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnD.StylizeFlag = true;
            this.BtnD.SVGForeColor = System.Drawing.Color.Black;
            this.BtnD.SVGPath = "";
            this.BtnD.TabIndex = 1;
            this.BtnD.Text = "D";
            this.BtnD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnE
            // 
            this.BtnE.BackColor = System.Drawing.Color.Transparent;
            this.BtnE.BorderColor = System.Drawing.Color.Black;
            this.BtnE.BorderThickness = 1;
            this.BtnE.CornerRadius = 0;
            this.BtnE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnE.DaskArray = null;
            this.BtnE.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnE.ForeColor = System.Drawing.Color.Black;
            this.BtnE.Height = 35;
            this.BtnE.Icon = null;
            this.BtnE.IconOffset = 10;
            this.BtnE.IconSize = new System.Drawing.Size(24, 24);
            this.BtnE.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnE.Location = new System.Drawing.Point(233, 413);
            this.BtnE.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnE.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnE.MouseInBorderThickness = 1;
            this.BtnE.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnE.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnE.Name = "BtnE";
            this.BtnE.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnE.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnE.PressedBorderThickness = 1;
            this.BtnE.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnE.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnE.Size = new System.Drawing.Size(100, 45);
            this.BtnE.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnE.StylizeFlag = true;
            this.BtnE.SVGForeColor = System.Drawing.Color.Black;
            this.BtnE.SVGPath = "";
            this.BtnE.TabIndex = 1;
            this.BtnE.Text = "E";
            this.BtnE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnF
            // 
            this.BtnF.BackColor = System.Drawing.Color.Transparent;
            this.BtnF.BorderColor = System.Drawing.Color.Black;
            this.BtnF.BorderThickness = 1;
            this.BtnF.CornerRadius = 0;
            this.BtnF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnF.DaskArray = null;
            this.BtnF.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnF.ForeColor = System.Drawing.Color.Black;
            this.BtnF.Height = 35;
            this.BtnF.Icon = null;
            this.BtnF.IconOffset = 10;
            this.BtnF.IconSize = new System.Drawing.Size(24, 24);
            this.BtnF.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnF.Location = new System.Drawing.Point(127, 413);
            this.BtnF.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnF.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnF.MouseInBorderThickness = 1;
            this.BtnF.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnF.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnF.Name = "BtnF";
            this.BtnF.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnF.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnF.PressedBorderThickness = 1;
            this.BtnF.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnF.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnF.Size = new System.Drawing.Size(100, 45);
            this.BtnF.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnF.StylizeFlag = true;
            this.BtnF.SVGForeColor = System.Drawing.Color.Black;
            this.BtnF.SVGPath = "";
            this.BtnF.TabIndex = 1;
            this.BtnF.Text = "F";
            this.BtnF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnSeven
            // 
            this.BtnSeven.BackColor = System.Drawing.Color.Transparent;
            this.BtnSeven.BorderColor = System.Drawing.Color.Black;
            this.BtnSeven.BorderThickness = 1;
            this.BtnSeven.CornerRadius = 0;
            this.BtnSeven.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSeven.DaskArray = null;
            this.BtnSeven.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSeven.ForeColor = System.Drawing.Color.Black;
            this.BtnSeven.Height = 35;
            this.BtnSeven.Icon = null;
            this.BtnSeven.IconOffset = 10;
            this.BtnSeven.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSeven.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnSeven.Location = new System.Drawing.Point(21, 251);
            this.BtnSeven.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSeven.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSeven.MouseInBorderThickness = 1;
            this.BtnSeven.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSeven.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSeven.Name = "BtnSeven";
            this.BtnSeven.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSeven.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSeven.PressedBorderThickness = 1;
            this.BtnSeven.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSeven.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSeven.Size = new System.Drawing.Size(100, 45);
            this.BtnSeven.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnSeven.StylizeFlag = true;
            this.BtnSeven.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSeven.SVGPath = "";
            this.BtnSeven.TabIndex = 1;
            this.BtnSeven.Text = "7";
            this.BtnSeven.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnFour
            // 
            this.BtnFour.BackColor = System.Drawing.Color.Transparent;
            this.BtnFour.BorderColor = System.Drawing.Color.Black;
            this.BtnFour.BorderThickness = 1;
            this.BtnFour.CornerRadius = 0;
            this.BtnFour.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnFour.DaskArray = null;
            this.BtnFour.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnFour.ForeColor = System.Drawing.Color.Black;
            this.BtnFour.Height = 35;
            this.BtnFour.Icon = null;
            this.BtnFour.IconOffset = 10;
            this.BtnFour.IconSize = new System.Drawing.Size(24, 24);
            this.BtnFour.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnFour.Location = new System.Drawing.Point(21, 305);
            this.BtnFour.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnFour.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnFour.MouseInBorderThickness = 1;
            this.BtnFour.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnFour.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFour.Name = "BtnFour";
            this.BtnFour.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnFour.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnFour.PressedBorderThickness = 1;
            this.BtnFour.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnFour.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFour.Size = new System.Drawing.Size(100, 45);
            this.BtnFour.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnFour.StylizeFlag = true;
            this.BtnFour.SVGForeColor = System.Drawing.Color.Black;
            this.BtnFour.SVGPath = "";
            this.BtnFour.TabIndex = 1;
            this.BtnFour.Text = "4";
            this.BtnFour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnFive
            // 
            this.BtnFive.BackColor = System.Drawing.Color.Transparent;
            this.BtnFive.BorderColor = System.Drawing.Color.Black;
            this.BtnFive.BorderThickness = 1;
            this.BtnFive.CornerRadius = 0;
            this.BtnFive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnFive.DaskArray = null;
            this.BtnFive.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnFive.ForeColor = System.Drawing.Color.Black;
            this.BtnFive.Height = 35;
            this.BtnFive.Icon = null;
            this.BtnFive.IconOffset = 10;
            this.BtnFive.IconSize = new System.Drawing.Size(24, 24);
            this.BtnFive.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnFive.Location = new System.Drawing.Point(127, 305);
            this.BtnFive.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnFive.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnFive.MouseInBorderThickness = 1;
            this.BtnFive.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnFive.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFive.Name = "BtnFive";
            this.BtnFive.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnFive.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnFive.PressedBorderThickness = 1;
            this.BtnFive.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnFive.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFive.Size = new System.Drawing.Size(100, 45);
            this.BtnFive.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnFive.StylizeFlag = true;
            this.BtnFive.SVGForeColor = System.Drawing.Color.Black;
            this.BtnFive.SVGPath = "";
            this.BtnFive.TabIndex = 1;
            this.BtnFive.Text = "5";
            this.BtnFive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnOne
            // 
            this.BtnOne.BackColor = System.Drawing.Color.Transparent;
            this.BtnOne.BorderColor = System.Drawing.Color.Black;
            this.BtnOne.BorderThickness = 1;
            this.BtnOne.CornerRadius = 0;
            this.BtnOne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOne.DaskArray = null;
            this.BtnOne.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnOne.ForeColor = System.Drawing.Color.Black;
            this.BtnOne.Height = 35;
            this.BtnOne.Icon = null;
            this.BtnOne.IconOffset = 10;
            this.BtnOne.IconSize = new System.Drawing.Size(24, 24);
            this.BtnOne.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnOne.Location = new System.Drawing.Point(21, 359);
            this.BtnOne.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnOne.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnOne.MouseInBorderThickness = 1;
            this.BtnOne.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnOne.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOne.Name = "BtnOne";
            this.BtnOne.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnOne.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnOne.PressedBorderThickness = 1;
            this.BtnOne.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnOne.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOne.Size = new System.Drawing.Size(100, 45);
            this.BtnOne.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnOne.StylizeFlag = true;
            this.BtnOne.SVGForeColor = System.Drawing.Color.Black;
            this.BtnOne.SVGPath = "";
            this.BtnOne.TabIndex = 1;
            this.BtnOne.Text = "1";
            this.BtnOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnBackSpace
            // 
            this.BtnBackSpace.BackColor = System.Drawing.Color.Transparent;
            this.BtnBackSpace.BorderColor = System.Drawing.Color.Black;
            this.BtnBackSpace.BorderThickness = 1;
            this.BtnBackSpace.CornerRadius = 0;
            this.BtnBackSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnBackSpace.DaskArray = null;
            this.BtnBackSpace.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnBackSpace.ForeColor = System.Drawing.Color.Black;
            this.BtnBackSpace.Height = 35;
            this.BtnBackSpace.Icon = null;
            this.BtnBackSpace.IconOffset = 10;
            this.BtnBackSpace.IconSize = new System.Drawing.Size(24, 24);
            this.BtnBackSpace.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnBackSpace.Location = new System.Drawing.Point(339, 197);
            this.BtnBackSpace.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnBackSpace.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.MouseInBorderThickness = 1;
            this.BtnBackSpace.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.Name = "BtnBackSpace";
            this.BtnBackSpace.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnBackSpace.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.PressedBorderThickness = 1;
            this.BtnBackSpace.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnBackSpace.Size = new System.Drawing.Size(100, 45);
            this.BtnBackSpace.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnBackSpace.StylizeFlag = true;
            this.BtnBackSpace.SVGForeColor = System.Drawing.Color.Black;
            this.BtnBackSpace.SVGPath = GarviMex.UserControls.Properties.Resource.NumberKeyBoard_LeftArrowSvg;
            this.BtnBackSpace.TabIndex = 1;
            this.BtnBackSpace.Text = "";
            this.BtnBackSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnZero
            // 
            this.BtnZero.BackColor = System.Drawing.Color.Transparent;
            this.BtnZero.BorderColor = System.Drawing.Color.Black;
            this.BtnZero.BorderThickness = 1;
            this.BtnZero.CornerRadius = 0;
            this.BtnZero.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnZero.DaskArray = null;
            this.BtnZero.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnZero.ForeColor = System.Drawing.Color.Black;
            this.BtnZero.Height = 35;
            this.BtnZero.Icon = null;
            this.BtnZero.IconOffset = 10;
            this.BtnZero.IconSize = new System.Drawing.Size(24, 24);
            this.BtnZero.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnZero.Location = new System.Drawing.Point(21, 413);
            this.BtnZero.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnZero.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnZero.MouseInBorderThickness = 1;
            this.BtnZero.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnZero.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnZero.Name = "BtnZero";
            this.BtnZero.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnZero.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnZero.PressedBorderThickness = 1;
            this.BtnZero.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnZero.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnZero.Size = new System.Drawing.Size(100, 45);
            this.BtnZero.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnZero.StylizeFlag = true;
            this.BtnZero.SVGForeColor = System.Drawing.Color.Black;
            this.BtnZero.SVGPath = "";
            this.BtnZero.TabIndex = 1;
            this.BtnZero.Text = "0";
            this.BtnZero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnEight
            // 
            this.BtnEight.BackColor = System.Drawing.Color.Transparent;
            this.BtnEight.BorderColor = System.Drawing.Color.Black;
            this.BtnEight.BorderThickness = 1;
            this.BtnEight.CornerRadius = 0;
            this.BtnEight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnEight.DaskArray = null;
            this.BtnEight.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnEight.ForeColor = System.Drawing.Color.Black;
            this.BtnEight.Height = 35;
            this.BtnEight.Icon = null;
            this.BtnEight.IconOffset = 10;
            this.BtnEight.IconSize = new System.Drawing.Size(24, 24);
            this.BtnEight.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnEight.Location = new System.Drawing.Point(127, 251);
            this.BtnEight.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnEight.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnEight.MouseInBorderThickness = 1;
            this.BtnEight.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnEight.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnEight.Name = "BtnEight";
            this.BtnEight.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnEight.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnEight.PressedBorderThickness = 1;
            this.BtnEight.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnEight.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnEight.Size = new System.Drawing.Size(100, 45);
            this.BtnEight.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnEight.StylizeFlag = true;
            this.BtnEight.SVGForeColor = System.Drawing.Color.Black;
            this.BtnEight.SVGPath = "";
            this.BtnEight.TabIndex = 1;
            this.BtnEight.Text = "8";
            this.BtnEight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnNine
            // 
            this.BtnNine.BackColor = System.Drawing.Color.Transparent;
            this.BtnNine.BorderColor = System.Drawing.Color.Black;
            this.BtnNine.BorderThickness = 1;
            this.BtnNine.CornerRadius = 0;
            this.BtnNine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnNine.DaskArray = null;
            this.BtnNine.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnNine.ForeColor = System.Drawing.Color.Black;
            this.BtnNine.Height = 35;
            this.BtnNine.Icon = null;
            this.BtnNine.IconOffset = 10;
            this.BtnNine.IconSize = new System.Drawing.Size(24, 24);
            this.BtnNine.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnNine.Location = new System.Drawing.Point(233, 251);
            this.BtnNine.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnNine.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnNine.MouseInBorderThickness = 1;
            this.BtnNine.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnNine.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnNine.Name = "BtnNine";
            this.BtnNine.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnNine.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnNine.PressedBorderThickness = 1;
            this.BtnNine.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnNine.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnNine.Size = new System.Drawing.Size(100, 45);
            this.BtnNine.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnNine.StylizeFlag = true;
            this.BtnNine.SVGForeColor = System.Drawing.Color.Black;
            this.BtnNine.SVGPath = "";
            this.BtnNine.TabIndex = 1;
            this.BtnNine.Text = "9";
            this.BtnNine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnSix
            // 
            this.BtnSix.BackColor = System.Drawing.Color.Transparent;
            this.BtnSix.BorderColor = System.Drawing.Color.Black;
            this.BtnSix.BorderThickness = 1;
            this.BtnSix.CornerRadius = 0;
            this.BtnSix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSix.DaskArray = null;
            this.BtnSix.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSix.ForeColor = System.Drawing.Color.Black;
            this.BtnSix.Height = 35;
            this.BtnSix.Icon = null;
            this.BtnSix.IconOffset = 10;
            this.BtnSix.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSix.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnSix.Location = new System.Drawing.Point(233, 305);
            this.BtnSix.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSix.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSix.MouseInBorderThickness = 1;
            this.BtnSix.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSix.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSix.Name = "BtnSix";
            this.BtnSix.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSix.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSix.PressedBorderThickness = 1;
            this.BtnSix.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSix.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSix.Size = new System.Drawing.Size(100, 45);
            this.BtnSix.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnSix.StylizeFlag = true;
            this.BtnSix.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSix.SVGPath = "";
            this.BtnSix.TabIndex = 1;
            this.BtnSix.Text = "6";
            this.BtnSix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnTwo
            // 
            this.BtnTwo.BackColor = System.Drawing.Color.Transparent;
            this.BtnTwo.BorderColor = System.Drawing.Color.Black;
            this.BtnTwo.BorderThickness = 1;
            this.BtnTwo.CornerRadius = 0;
            this.BtnTwo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnTwo.DaskArray = null;
            this.BtnTwo.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnTwo.ForeColor = System.Drawing.Color.Black;
            this.BtnTwo.Height = 35;
            this.BtnTwo.Icon = null;
            this.BtnTwo.IconOffset = 10;
            this.BtnTwo.IconSize = new System.Drawing.Size(24, 24);
            this.BtnTwo.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnTwo.Location = new System.Drawing.Point(127, 359);
            this.BtnTwo.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnTwo.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnTwo.MouseInBorderThickness = 1;
            this.BtnTwo.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnTwo.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnTwo.Name = "BtnTwo";
            this.BtnTwo.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnTwo.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnTwo.PressedBorderThickness = 1;
            this.BtnTwo.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnTwo.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnTwo.Size = new System.Drawing.Size(100, 45);
            this.BtnTwo.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnTwo.StylizeFlag = true;
            this.BtnTwo.SVGForeColor = System.Drawing.Color.Black;
            this.BtnTwo.SVGPath = "";
            this.BtnTwo.TabIndex = 1;
            this.BtnTwo.Text = "2";
            this.BtnTwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnThree
            // 
            this.BtnThree.BackColor = System.Drawing.Color.Transparent;
            this.BtnThree.BorderColor = System.Drawing.Color.Black;
            this.BtnThree.BorderThickness = 1;
            this.BtnThree.CornerRadius = 0;
            this.BtnThree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnThree.DaskArray = null;
            this.BtnThree.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThree.ForeColor = System.Drawing.Color.Black;
            this.BtnThree.Height = 35;
            this.BtnThree.Icon = null;
            this.BtnThree.IconOffset = 10;
            this.BtnThree.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThree.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnThree.Location = new System.Drawing.Point(233, 359);
            this.BtnThree.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThree.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnThree.MouseInBorderThickness = 1;
            this.BtnThree.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnThree.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThree.Name = "BtnThree";
            this.BtnThree.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThree.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnThree.PressedBorderThickness = 1;
            this.BtnThree.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnThree.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThree.Size = new System.Drawing.Size(100, 45);
            this.BtnThree.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnThree.StylizeFlag = true;
            this.BtnThree.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThree.SVGPath = "";
            this.BtnThree.TabIndex = 1;
            this.BtnThree.Text = "3";
            this.BtnThree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnClear
            // 
            this.BtnClear.BackColor = System.Drawing.Color.Transparent;
            this.BtnClear.BorderColor = System.Drawing.Color.Black;
            this.BtnClear.BorderThickness = 1;
            this.BtnClear.CornerRadius = 0;
            this.BtnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClear.DaskArray = null;
            this.BtnClear.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnClear.ForeColor = System.Drawing.Color.Black;
            this.BtnClear.Height = 35;
            this.BtnClear.Icon = null;
            this.BtnClear.IconOffset = 10;
            this.BtnClear.IconSize = new System.Drawing.Size(24, 24);
            this.BtnClear.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnClear.Location = new System.Drawing.Point(233, 197);
            this.BtnClear.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnClear.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnClear.MouseInBorderThickness = 1;
            this.BtnClear.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnClear.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnClear.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnClear.PressedBorderThickness = 1;
            this.BtnClear.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnClear.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClear.Size = new System.Drawing.Size(100, 45);
            this.BtnClear.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnClear.StylizeFlag = true;
            this.BtnClear.SVGForeColor = System.Drawing.Color.Black;
            this.BtnClear.SVGPath = "";
            this.BtnClear.TabIndex = 1;
            this.BtnClear.Text = global::GarviMex.Controls.Language.LanguageManger.Instance.GetIDMessage("QingChu", "text", "清除");
            this.BtnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblHex
            // 
            this.LblHex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LblHex.BackColor = System.Drawing.Color.Empty;
            this.LblHex.BorderColor = System.Drawing.Color.Black;
            this.LblHex.BorderThickness = 0;
            this.LblHex.CornerRadius = 0;
            this.LblHex.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblHex.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblHex.HighlightPrompt = defaultHighlightPrompt2;
            this.LblHex.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblHex.Location = new System.Drawing.Point(0, 43);
            this.LblHex.MultyLineFlag = false;
            this.LblHex.Name = "LblHex";
            this.LblHex.Size = new System.Drawing.Size(448, 28);
            this.LblHex.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblHex.StylizeFlag = true;
            this.LblHex.TabIndex = 2;
            this.LblHex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblHex.Token = null;
            // 
            // LblOct
            // 
            this.LblOct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LblOct.BackColor = System.Drawing.Color.Empty;
            this.LblOct.BorderColor = System.Drawing.Color.Black;
            this.LblOct.BorderThickness = 0;
            this.LblOct.CornerRadius = 0;
            this.LblOct.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblOct.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblOct.HighlightPrompt = defaultHighlightPrompt3;
            this.LblOct.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblOct.Location = new System.Drawing.Point(0, 72);
            this.LblOct.MultyLineFlag = false;
            this.LblOct.Name = "LblOct";
            this.LblOct.Size = new System.Drawing.Size(448, 27);
            this.LblOct.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblOct.StylizeFlag = true;
            this.LblOct.TabIndex = 2;
            this.LblOct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblOct.Token = null;
            // 
            // LblDec
            // 
            this.LblDec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LblDec.BackColor = System.Drawing.Color.Empty;
            this.LblDec.BorderColor = System.Drawing.Color.Black;
            this.LblDec.BorderThickness = 0;
            this.LblDec.CornerRadius = 0;
            this.LblDec.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblDec.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblDec.HighlightPrompt = defaultHighlightPrompt4;
            this.LblDec.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblDec.Location = new System.Drawing.Point(0, 101);
            this.LblDec.MultyLineFlag = false;
            this.LblDec.Name = "LblDec";
            this.LblDec.Size = new System.Drawing.Size(448, 27);
            this.LblDec.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblDec.StylizeFlag = true;
            this.LblDec.TabIndex = 2;
            this.LblDec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDec.Token = null;
            // 
            // LblBin
            // 
            this.LblBin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LblBin.BackColor = System.Drawing.Color.Empty;
            this.LblBin.BorderColor = System.Drawing.Color.Black;
            this.LblBin.BorderThickness = 0;
            this.LblBin.CornerRadius = 0;
            this.LblBin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblBin.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblBin.HighlightPrompt = defaultHighlightPrompt5;
            this.LblBin.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblBin.Location = new System.Drawing.Point(0, 130);
            this.LblBin.MultyLineFlag = false;
            this.LblBin.Name = "LblBin";
            this.LblBin.Size = new System.Drawing.Size(448, 30);
            this.LblBin.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblBin.StylizeFlag = true;
            this.LblBin.TabIndex = 2;
            this.LblBin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblBin.Token = null;
            // 
            // BtnOk
            // 
            this.BtnOk.BackColor = System.Drawing.Color.Transparent;
            this.BtnOk.BorderColor = System.Drawing.Color.Black;
            this.BtnOk.BorderThickness = 1;
            this.BtnOk.CornerRadius = 0;
            this.BtnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOk.DaskArray = null;
            this.BtnOk.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnOk.ForeColor = System.Drawing.Color.Black;
            this.BtnOk.Height = 35;
            this.BtnOk.Icon = null;
            this.BtnOk.IconOffset = 10;
            this.BtnOk.IconSize = new System.Drawing.Size(24, 24);
            this.BtnOk.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnOk.Location = new System.Drawing.Point(233, 487);
            this.BtnOk.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnOk.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnOk.MouseInBorderThickness = 1;
            this.BtnOk.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnOk.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnOk.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnOk.PressedBorderThickness = 1;
            this.BtnOk.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnOk.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOk.Size = new System.Drawing.Size(100, 45);
            this.BtnOk.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnOk.StylizeFlag = true;
            this.BtnOk.SVGForeColor = System.Drawing.Color.Black;
            this.BtnOk.SVGPath = "";
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = global::GarviMex.Controls.Language.LanguageManger.Instance.GetIDMessage("QueDing", "text", "确定");
            this.BtnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.BorderColor = System.Drawing.Color.Black;
            this.BtnCancel.BorderThickness = 1;
            this.BtnCancel.CornerRadius = 0;
            this.BtnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCancel.DaskArray = null;
            this.BtnCancel.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnCancel.ForeColor = System.Drawing.Color.Black;
            this.BtnCancel.Height = 35;
            this.BtnCancel.Icon = null;
            this.BtnCancel.IconOffset = 10;
            this.BtnCancel.IconSize = new System.Drawing.Size(24, 24);
            this.BtnCancel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.BtnCancel.Location = new System.Drawing.Point(339, 487);
            this.BtnCancel.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnCancel.MouseInBorderThickness = 1;
            this.BtnCancel.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnCancel.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnCancel.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnCancel.PressedBorderThickness = 1;
            this.BtnCancel.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnCancel.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCancel.Size = new System.Drawing.Size(100, 45);
            this.BtnCancel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.BtnCancel.StylizeFlag = true;
            this.BtnCancel.SVGForeColor = System.Drawing.Color.Black;
            this.BtnCancel.SVGPath = "";
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = global::GarviMex.Controls.Language.LanguageManger.Instance.GetIDMessage("QuXiao", "text", "取消");
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMsg
            // 
            this.LblMsg.BackColor = System.Drawing.Color.Transparent;
            this.LblMsg.BorderColor = System.Drawing.Color.Black;
            this.LblMsg.BorderThickness = 0;
            this.LblMsg.CornerRadius = 0;
            this.LblMsg.Font = new System.Drawing.Font("MiSans", 9F);
            this.LblMsg.ForeColor = System.Drawing.Color.Red;
            this.LblMsg.HighlightPrompt = defaultHighlightPrompt6;
            this.LblMsg.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.TextValue;
            this.LblMsg.Location = new System.Drawing.Point(21, 459);
            this.LblMsg.MultyLineFlag = false;
            this.LblMsg.Name = "LblMsg";
            this.LblMsg.Size = new System.Drawing.Size(182, 63);
            this.LblMsg.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.LblMsg.StylizeFlag = false;
            this.LblMsg.TabIndex = 3;
            this.LblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblMsg.Token = null;
            this.LblMsg.Visible = false;
            // 
            // HexNumberKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.Controls.Add(this.LblMsg);
            this.Controls.Add(this.LblBin);
            this.Controls.Add(this.LblDec);
            this.Controls.Add(this.LblOct);
            this.Controls.Add(this.LblHex);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnClear);
            this.Controls.Add(this.BtnZero);
            this.Controls.Add(this.BtnF);
            this.Controls.Add(this.BtnThree);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnBackSpace);
            this.Controls.Add(this.BtnE);
            this.Controls.Add(this.BtnTwo);
            this.Controls.Add(this.BtnOne);
            this.Controls.Add(this.BtnD);
            this.Controls.Add(this.BtnSix);
            this.Controls.Add(this.BtnFive);
            this.Controls.Add(this.BtnC);
            this.Controls.Add(this.BtnNine);
            this.Controls.Add(this.BtnFour);
            this.Controls.Add(this.BtnB);
            this.Controls.Add(this.BtnEight);
            this.Controls.Add(this.BtnSeven);
            this.Controls.Add(this.BtnA);
            this.Controls.Add(this.LblValue);
            this.Name = "HexNumberKeyboard";
            this.Size = new System.Drawing.Size(448, 560);
            this.ResumeLayout(false);

        }

        #endregion

        private GarviMex.UserControls.GarviMexLabel LblValue;
        [HexNumberKeyboardControl(ButtonCommand.A)]
        private GarviMex.UserControls.GarviMexIconButton BtnA;
        [HexNumberKeyboardControl(ButtonCommand.B)]
        private GarviMex.UserControls.GarviMexIconButton BtnB;
        [HexNumberKeyboardControl(ButtonCommand.C)]
        private GarviMex.UserControls.GarviMexIconButton BtnC;
        [HexNumberKeyboardControl(ButtonCommand.D)]
        private GarviMex.UserControls.GarviMexIconButton BtnD;
        [HexNumberKeyboardControl(ButtonCommand.E)]
        private GarviMex.UserControls.GarviMexIconButton BtnE;
        [HexNumberKeyboardControl(ButtonCommand.F)]
        private GarviMex.UserControls.GarviMexIconButton BtnF;
        [HexNumberKeyboardControl(ButtonCommand.Seven)]
        private GarviMex.UserControls.GarviMexIconButton BtnSeven;
        [HexNumberKeyboardControl(ButtonCommand.Four)]
        private GarviMex.UserControls.GarviMexIconButton BtnFour;
        [HexNumberKeyboardControl(ButtonCommand.Five)]
        private GarviMex.UserControls.GarviMexIconButton BtnFive;
        [HexNumberKeyboardControl(ButtonCommand.One)]
        private GarviMex.UserControls.GarviMexIconButton BtnOne;
        [HexNumberKeyboardControl(ButtonCommand.BackSpace)]
        private GarviMex.UserControls.GarviMexIconButton BtnBackSpace;
        [HexNumberKeyboardControl(ButtonCommand.Zero)]
        private GarviMex.UserControls.GarviMexIconButton BtnZero;
        [HexNumberKeyboardControl(ButtonCommand.Eight)]
        private GarviMex.UserControls.GarviMexIconButton BtnEight;
        [HexNumberKeyboardControl(ButtonCommand.Nine)]
        private GarviMex.UserControls.GarviMexIconButton BtnNine;
        [HexNumberKeyboardControl(ButtonCommand.Six)]
        private GarviMex.UserControls.GarviMexIconButton BtnSix;
        [HexNumberKeyboardControl(ButtonCommand.Two)]
        private GarviMex.UserControls.GarviMexIconButton BtnTwo;
        [HexNumberKeyboardControl(ButtonCommand.Three)]
        private GarviMex.UserControls.GarviMexIconButton BtnThree;
        [HexNumberKeyboardControl(ButtonCommand.Clear)]
        private GarviMex.UserControls.GarviMexIconButton BtnClear;
        [HexNumberKeyboardControl(ButtonCommand.Hex)]
        private GarviMex.UserControls.GarviMexLabel LblHex;
        [HexNumberKeyboardControl(ButtonCommand.Oct)]
        private GarviMex.UserControls.GarviMexLabel LblOct;
        [HexNumberKeyboardControl(ButtonCommand.Dec)]
        private GarviMex.UserControls.GarviMexLabel LblDec;
        [HexNumberKeyboardControl(ButtonCommand.Bin)]
        private GarviMex.UserControls.GarviMexLabel LblBin;
        [HexNumberKeyboardControl(ButtonCommand.Ok)]
        private GarviMex.UserControls.GarviMexIconButton BtnOk;
        [HexNumberKeyboardControl(ButtonCommand.Cancel)]
        private GarviMex.UserControls.GarviMexIconButton BtnCancel;
        private GarviMex.UserControls.GarviMexLabel LblMsg;
    }
}
