namespace GarviMex.Protocol.ARINC429
{
    partial class ARINC429SetControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem4 = new GarviMex.UserControls.RadioButtonItem();
            this.BtnCustomBaud = new GarviMex.UserControls.GarviMexIconButton();
            this.LblCustomBaud = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSignalRate = new GarviMex.UserControls.SelectComboBox();
            this.LblSignalRate = new GarviMex.UserControls.GarviMexLabel();
            this.LblDecodeMode = new GarviMex.UserControls.GarviMexLabel();
            this.RbgDecodeMode = new GarviMex.UserControls.UIRadioButtonGroup();
            this.BtnThresholdL = new GarviMex.UserControls.GarviMexIconButton();
            this.LblThresholdL = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSignalInput = new GarviMex.UserControls.SelectComboBox();
            this.LblSignalInput = new GarviMex.UserControls.GarviMexLabel();
            this.LblPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.RbgPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblThresholdH = new GarviMex.UserControls.GarviMexLabel();
            this.BtnThresholdH = new GarviMex.UserControls.GarviMexIconButton();
            this.SuspendLayout();
            // 
            // CbxSignalInput
            // 
            this.CbxSignalInput.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput.DataSource = null;
            this.CbxSignalInput.ExtText = "";
            this.CbxSignalInput.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSignalInput.ForeColor = System.Drawing.Color.White;
            this.CbxSignalInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSignalInput.Location = new System.Drawing.Point(10, 38);
            this.CbxSignalInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSignalInput.Name = "CbxSignalInput";
            this.CbxSignalInput.SelectIndex = -1;
            this.CbxSignalInput.SelectValue = null;
            this.CbxSignalInput.Size = new System.Drawing.Size(140, 36);
            this.CbxSignalInput.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxSignalInput.StylizeFlag = true;
            this.CbxSignalInput.TabIndex = 36;
            // 
            // LblSignalInput
            // 
            this.LblSignalInput.BackColor = System.Drawing.Color.Empty;
            this.LblSignalInput.BorderColor = System.Drawing.Color.Black;
            this.LblSignalInput.BorderThickness = 0;
            this.LblSignalInput.CornerRadius = 0;
            this.LblSignalInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSignalInput.HighlightPrompt = defaultHighlightPrompt5;
            this.LblSignalInput.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSignalInput.Location = new System.Drawing.Point(10, 10);
            this.LblSignalInput.MultyLineFlag = false;
            this.LblSignalInput.Name = "LblSignalInput";
            this.LblSignalInput.Size = new System.Drawing.Size(130, 23);
            this.LblSignalInput.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblSignalInput.StylizeFlag = true;
            this.LblSignalInput.TabIndex = 35;
            this.LblSignalInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSignalInput.Token = null;
            // 
            // CbxSignalRate
            // 
            this.CbxSignalRate.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalRate.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalRate.DataSource = null;
            this.CbxSignalRate.ExtText = "";
            this.CbxSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSignalRate.ForeColor = System.Drawing.Color.White;
            this.CbxSignalRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSignalRate.Location = new System.Drawing.Point(307, 38);
            this.CbxSignalRate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSignalRate.Name = "CbxSignalRate";
            this.CbxSignalRate.SelectIndex = -1;
            this.CbxSignalRate.SelectValue = null;
            this.CbxSignalRate.Size = new System.Drawing.Size(140, 36);
            this.CbxSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxSignalRate.StylizeFlag = true;
            this.CbxSignalRate.TabIndex = 32;
            // 
            // LblSignalRate
            // 
            this.LblSignalRate.BackColor = System.Drawing.Color.Empty;
            this.LblSignalRate.BorderColor = System.Drawing.Color.Black;
            this.LblSignalRate.BorderThickness = 0;
            this.LblSignalRate.CornerRadius = 0;
            this.LblSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSignalRate.HighlightPrompt = defaultHighlightPrompt2;
            this.LblSignalRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSignalRate.Location = new System.Drawing.Point(307, 10);
            this.LblSignalRate.MultyLineFlag = false;
            this.LblSignalRate.Name = "LblSignalRate";
            this.LblSignalRate.Size = new System.Drawing.Size(140, 23);
            this.LblSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblSignalRate.StylizeFlag = true;
            this.LblSignalRate.TabIndex = 30;
            this.LblSignalRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSignalRate.Token = null;
            // 
            // LblThresholdH
            // 
            this.LblThresholdH.BackColor = System.Drawing.Color.Empty;
            this.LblThresholdH.BorderColor = System.Drawing.Color.Black;
            this.LblThresholdH.BorderThickness = 0;
            this.LblThresholdH.CornerRadius = 0;
            this.LblThresholdH.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblThresholdH.HighlightPrompt = defaultHighlightPrompt7;
            this.LblThresholdH.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblThresholdH.Location = new System.Drawing.Point(10, 88);
            this.LblThresholdH.MultyLineFlag = false;
            this.LblThresholdH.Name = "LblThresholdH";
            this.LblThresholdH.Size = new System.Drawing.Size(140, 23);
            this.LblThresholdH.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblThresholdH.StylizeFlag = true;
            this.LblThresholdH.TabIndex = 37;
            this.LblThresholdH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThresholdH.Token = null;
            // 
            // BtnThresholdH
            // 
            this.BtnThresholdH.BackColor = System.Drawing.Color.White;
            this.BtnThresholdH.BorderColor = System.Drawing.Color.Black;
            this.BtnThresholdH.BorderThickness = 1;
            this.BtnThresholdH.CornerRadius = 0;
            this.BtnThresholdH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnThresholdH.DaskArray = null;
            this.BtnThresholdH.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThresholdH.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnThresholdH.ForeColor = System.Drawing.Color.Black;
            this.BtnThresholdH.Height = 36;
            this.BtnThresholdH.Icon = null;
            this.BtnThresholdH.IconOffset = 10;
            this.BtnThresholdH.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThresholdH.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThresholdH.IsChoosed = false;
            this.BtnThresholdH.IsIndicatorShow = false;
            this.BtnThresholdH.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnThresholdH.Location = new System.Drawing.Point(10, 116);
            this.BtnThresholdH.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThresholdH.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.MouseInBorderThickness = 1;
            this.BtnThresholdH.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.Name = "BtnThresholdH";
            this.BtnThresholdH.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThresholdH.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.PressedBorderThickness = 1;
            this.BtnThresholdH.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdH.Size = new System.Drawing.Size(140, 36);
            this.BtnThresholdH.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnThresholdH.StylizeFlag = true;
            this.BtnThresholdH.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThresholdH.SVGPath = "";
            this.BtnThresholdH.TabIndex = 38;
            this.BtnThresholdH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThresholdH.DoubleClick += new System.EventHandler(this.BtnThresholdH_Click);
            // 
            // LblThresholdL
            // 
            this.LblThresholdL.BackColor = System.Drawing.Color.Empty;
            this.LblThresholdL.BorderColor = System.Drawing.Color.Black;
            this.LblThresholdL.BorderThickness = 0;
            this.LblThresholdL.CornerRadius = 0;
            this.LblThresholdL.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblThresholdL.HighlightPrompt = defaultHighlightPrompt4;
            this.LblThresholdL.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblThresholdL.Location = new System.Drawing.Point(10, 166);
            this.LblThresholdL.MultyLineFlag = false;
            this.LblThresholdL.Name = "LblThresholdL";
            this.LblThresholdL.Size = new System.Drawing.Size(140, 23);
            this.LblThresholdL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblThresholdL.StylizeFlag = true;
            this.LblThresholdL.TabIndex = 37;
            this.LblThresholdL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThresholdL.Token = null;
            // 
            // BtnThresholdL
            // 
            this.BtnThresholdL.BackColor = System.Drawing.Color.White;
            this.BtnThresholdL.BorderColor = System.Drawing.Color.Black;
            this.BtnThresholdL.BorderThickness = 1;
            this.BtnThresholdL.CornerRadius = 0;
            this.BtnThresholdL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnThresholdL.DaskArray = null;
            this.BtnThresholdL.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThresholdL.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnThresholdL.ForeColor = System.Drawing.Color.Black;
            this.BtnThresholdL.Height = 36;
            this.BtnThresholdL.Icon = null;
            this.BtnThresholdL.IconOffset = 10;
            this.BtnThresholdL.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThresholdL.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThresholdL.IsChoosed = false;
            this.BtnThresholdL.IsIndicatorShow = false;
            this.BtnThresholdL.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnThresholdL.Location = new System.Drawing.Point(10, 194);
            this.BtnThresholdL.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThresholdL.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.MouseInBorderThickness = 1;
            this.BtnThresholdL.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.Name = "BtnThresholdL";
            this.BtnThresholdL.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThresholdL.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.PressedBorderThickness = 1;
            this.BtnThresholdL.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThresholdL.Size = new System.Drawing.Size(140, 36);
            this.BtnThresholdL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnThresholdL.StylizeFlag = true;
            this.BtnThresholdL.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThresholdL.SVGPath = "";
            this.BtnThresholdL.TabIndex = 38;
            this.BtnThresholdL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThresholdL.DoubleClick += new System.EventHandler(this.BtnThresholdL_Click);
            // 
            // BtnCustomBaud
            // 
            this.BtnCustomBaud.BackColor = System.Drawing.Color.Transparent;
            this.BtnCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.BtnCustomBaud.BorderThickness = 1;
            this.BtnCustomBaud.CornerRadius = 0;
            this.BtnCustomBaud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCustomBaud.DaskArray = null;
            this.BtnCustomBaud.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnCustomBaud.ForeColor = System.Drawing.Color.Black;
            this.BtnCustomBaud.Height = 36;
            this.BtnCustomBaud.Icon = null;
            this.BtnCustomBaud.IconOffset = 10;
            this.BtnCustomBaud.IconSize = new System.Drawing.Size(24, 24);
            this.BtnCustomBaud.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCustomBaud.IsChoosed = false;
            this.BtnCustomBaud.IsIndicatorShow = false;
            this.BtnCustomBaud.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnCustomBaud.Location = new System.Drawing.Point(307, 116);
            this.BtnCustomBaud.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnCustomBaud.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.MouseInBorderThickness = 1;
            this.BtnCustomBaud.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.Name = "BtnCustomBaud";
            this.BtnCustomBaud.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnCustomBaud.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.PressedBorderThickness = 1;
            this.BtnCustomBaud.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCustomBaud.Size = new System.Drawing.Size(140, 36);
            this.BtnCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnCustomBaud.StylizeFlag = true;
            this.BtnCustomBaud.SVGForeColor = System.Drawing.Color.Black;
            this.BtnCustomBaud.SVGPath = "";
            this.BtnCustomBaud.TabIndex = 34;
            this.BtnCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCustomBaud.DoubleClick += new System.EventHandler(this.BtnCustomBaud_Click);
            // 
            // LblCustomBaud
            // 
            this.LblCustomBaud.BackColor = System.Drawing.Color.Empty;
            this.LblCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.LblCustomBaud.BorderThickness = 0;
            this.LblCustomBaud.CornerRadius = 0;
            this.LblCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblCustomBaud.HighlightPrompt = defaultHighlightPrompt1;
            this.LblCustomBaud.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblCustomBaud.Location = new System.Drawing.Point(307, 88);
            this.LblCustomBaud.MultyLineFlag = false;
            this.LblCustomBaud.Name = "LblCustomBaud";
            this.LblCustomBaud.Size = new System.Drawing.Size(140, 23);
            this.LblCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblCustomBaud.StylizeFlag = true;
            this.LblCustomBaud.TabIndex = 33;
            this.LblCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblCustomBaud.Token = null;
            // 
            // LblPolarity
            // 
            this.LblPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblPolarity.BorderThickness = 0;
            this.LblPolarity.CornerRadius = 0;
            this.LblPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblPolarity.HighlightPrompt = defaultHighlightPrompt6;
            this.LblPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblPolarity.Location = new System.Drawing.Point(307, 166);
            this.LblPolarity.MultyLineFlag = false;
            this.LblPolarity.Name = "LblPolarity";
            this.LblPolarity.Size = new System.Drawing.Size(130, 20);
            this.LblPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblPolarity.StylizeFlag = true;
            this.LblPolarity.TabIndex = 22;
            this.LblPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblPolarity.Token = null;
            // 
            // RbgPolarity
            // 
            this.RbgPolarity.BackColor = System.Drawing.Color.Black;
            this.RbgPolarity.BorderColor = System.Drawing.Color.Black;
            this.RbgPolarity.BorderThickness = 1;
            this.RbgPolarity.ButtonBackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.RbgPolarity.ButtonFont = null;
            radioButtonItem3.Icon = null;
            radioButtonItem3.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem3.Tag = null;
            radioButtonItem3.Text = "Hight";
            radioButtonItem4.Icon = null;
            radioButtonItem4.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem4.Tag = null;
            radioButtonItem4.Text = "Low";
            this.RbgPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem3,
        radioButtonItem4};
            this.RbgPolarity.ButtonOffset = 0;
            this.RbgPolarity.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ChoosedButtonColor = System.Drawing.Color.FromArgb(18, 183, 245);
            this.RbgPolarity.ChoosedButtonIndex = 0;
            this.RbgPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ContentBackColor = System.Drawing.Color.Black;
            this.RbgPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgPolarity.FocusBorderColor = System.Drawing.Color.White;
            this.RbgPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgPolarity.Height = 33;
            this.RbgPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.RbgPolarity.Location = new System.Drawing.Point(307, 194);
            this.RbgPolarity.Margin = new System.Windows.Forms.Padding(4);
            this.RbgPolarity.Name = "RbgPolarity";
            this.RbgPolarity.Padding = new System.Windows.Forms.Padding(1);
            this.RbgPolarity.Size = new System.Drawing.Size(144, 33);
            this.RbgPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RbgPolarity.StylizeFlag = true;
            this.RbgPolarity.TabIndex = 23;
            // 
            // LblDecodeMode
            // 
            this.LblDecodeMode.BackColor = System.Drawing.Color.Empty;
            this.LblDecodeMode.BorderColor = System.Drawing.Color.Black;
            this.LblDecodeMode.BorderThickness = 0;
            this.LblDecodeMode.CornerRadius = 0;
            this.LblDecodeMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDecodeMode.HighlightPrompt = defaultHighlightPrompt3;
            this.LblDecodeMode.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblDecodeMode.Location = new System.Drawing.Point(10, 244);
            this.LblDecodeMode.MultyLineFlag = false;
            this.LblDecodeMode.Name = "LblDecodeMode";
            this.LblDecodeMode.Size = new System.Drawing.Size(180, 23);
            this.LblDecodeMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblDecodeMode.StylizeFlag = true;
            this.LblDecodeMode.TabIndex = 29;
            this.LblDecodeMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDecodeMode.Token = null;
            // 
            // RbgDecodeMode
            // 
            this.RbgDecodeMode.BorderColor = System.Drawing.Color.Empty;
            this.RbgDecodeMode.BorderThickness = 0;
            this.RbgDecodeMode.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgDecodeMode.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.RbgDecodeMode.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
            this.RbgDecodeMode.ButtonOffset = 0;
            this.RbgDecodeMode.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDecodeMode.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgDecodeMode.ChoosedButtonIndex = 0;
            this.RbgDecodeMode.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDecodeMode.ContentBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.RbgDecodeMode.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgDecodeMode.FocusBorderColor = System.Drawing.Color.White;
            this.RbgDecodeMode.Height = 36;
            this.RbgDecodeMode.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.RbgDecodeMode.Location = new System.Drawing.Point(10, 272);
            this.RbgDecodeMode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RbgDecodeMode.Name = "RbgDecodeMode";
            this.RbgDecodeMode.Size = new System.Drawing.Size(140, 36);
            this.RbgDecodeMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RbgDecodeMode.StylizeFlag = true;
            this.RbgDecodeMode.TabIndex = 31;
            // 
            // ARINC429SetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnThresholdH);
            this.Controls.Add(this.BtnThresholdL);
            this.Controls.Add(this.LblThresholdH);
            this.Controls.Add(this.LblThresholdL);
            this.Controls.Add(this.CbxSignalInput);
            this.Controls.Add(this.LblSignalInput);
            this.Controls.Add(this.BtnCustomBaud);
            this.Controls.Add(this.LblCustomBaud);
            this.Controls.Add(this.CbxSignalRate);
            this.Controls.Add(this.RbgDecodeMode);
            this.Controls.Add(this.LblSignalRate);
            this.Controls.Add(this.LblDecodeMode);
            this.Controls.Add(this.LblPolarity);
            this.Controls.Add(this.RbgPolarity);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ARINC429SetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);

        }

        private GarviMex.UserControls.GarviMexIconButton BtnCustomBaud;
        private GarviMex.UserControls.GarviMexLabel LblCustomBaud;
        private GarviMex.UserControls.SelectComboBox CbxSignalRate;
        private GarviMex.UserControls.GarviMexLabel LblSignalRate;
        private GarviMex.UserControls.UIRadioButtonGroup RbgDecodeMode;
        private GarviMex.UserControls.GarviMexLabel LblDecodeMode;
        private GarviMex.UserControls.GarviMexIconButton BtnThresholdL;
        private GarviMex.UserControls.GarviMexLabel LblThresholdL;
        private GarviMex.UserControls.SelectComboBox CbxSignalInput;
        private GarviMex.UserControls.GarviMexLabel LblSignalInput;
        private GarviMex.UserControls.GarviMexLabel LblThresholdH;
        private GarviMex.UserControls.GarviMexIconButton BtnThresholdH;
        private GarviMex.UserControls.GarviMexLabel LblPolarity;
        private GarviMex.UserControls.UIRadioButtonGroup RbgPolarity;
    }
}
