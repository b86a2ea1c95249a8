namespace GarviMex.Protocol.RS232
{
    partial class RS232SetControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem4 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem5 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem6 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem7 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem8 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt8 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt9 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem9 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem10 = new GarviMex.UserControls.RadioButtonItem();
            this.LblBitRate = new GarviMex.UserControls.GarviMexLabel();
            this.CbxBitRate = new GarviMex.UserControls.SelectComboBox();
            this.LblRealBitRate = new GarviMex.UserControls.GarviMexLabel();
            this.BtnRealBitRate = new GarviMex.UserControls.GarviMexIconButton();
            this.LblDataBits = new GarviMex.UserControls.GarviMexLabel();
            this.RbgDataBits = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblByteOrder = new GarviMex.UserControls.GarviMexLabel();
            this.CbxByteOrder = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblStopBits = new GarviMex.UserControls.GarviMexLabel();
            this.CbxStopBits = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblParity = new GarviMex.UserControls.GarviMexLabel();
            this.CbxParity = new GarviMex.UserControls.SelectComboBox();
            this.LblSource = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSource = new GarviMex.UserControls.SelectComboBox();
            this.LblThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.BtnThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.RbgPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.SuspendLayout();
            // 
            // LblBitRate
            // 
            this.LblBitRate.BackColor = System.Drawing.Color.Empty;
            this.LblBitRate.BorderColor = System.Drawing.Color.Black;
            this.LblBitRate.BorderThickness = 0;
            this.LblBitRate.CornerRadius = 0;
            this.LblBitRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblBitRate.HighlightPrompt = defaultHighlightPrompt1;
            this.LblBitRate.IsOmittext = true;
            this.LblBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblBitRate.Location = new System.Drawing.Point(215, 10);
            this.LblBitRate.MultyLineFlag = false;
            this.LblBitRate.Name = "LblBitRate";
            this.LblBitRate.Size = new System.Drawing.Size(130, 20);
            this.LblBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblBitRate.StylizeFlag = true;
            this.LblBitRate.TabIndex = 0;
            this.LblBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblBitRate.Token = null;
            // 
            // CbxBitRate
            // 
            this.CbxBitRate.AutoSize = true;
            this.CbxBitRate.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxBitRate.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxBitRate.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxBitRate.DataSource = null;
            this.CbxBitRate.ExtText = "";
            this.CbxBitRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxBitRate.ForeColor = System.Drawing.Color.White;
            this.CbxBitRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxBitRate.Location = new System.Drawing.Point(215, 38);
            this.CbxBitRate.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxBitRate.Name = "CbxBitRate";
            this.CbxBitRate.SelectIndex = -1;
            this.CbxBitRate.SelectValue = null;
            this.CbxBitRate.Size = new System.Drawing.Size(144, 33);
            this.CbxBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.CbxBitRate.StylizeFlag = true;
            this.CbxBitRate.TabIndex = 1;
            // 
            // LblRealBitRate
            // 
            this.LblRealBitRate.BackColor = System.Drawing.Color.Empty;
            this.LblRealBitRate.BorderColor = System.Drawing.Color.Black;
            this.LblRealBitRate.BorderThickness = 0;
            this.LblRealBitRate.CornerRadius = 0;
            this.LblRealBitRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblRealBitRate.HighlightPrompt = defaultHighlightPrompt2;
            this.LblRealBitRate.IsOmittext = true;
            this.LblRealBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblRealBitRate.Location = new System.Drawing.Point(215, 88);
            this.LblRealBitRate.MultyLineFlag = false;
            this.LblRealBitRate.Name = "LblRealBitRate";
            this.LblRealBitRate.Size = new System.Drawing.Size(130, 20);
            this.LblRealBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblRealBitRate.StylizeFlag = true;
            this.LblRealBitRate.TabIndex = 0;
            this.LblRealBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblRealBitRate.Token = null;
            // 
            // BtnRealBitRate
            // 
            this.BtnRealBitRate.BackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.BorderColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.BorderThickness = 1;
            this.BtnRealBitRate.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealBitRate.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnRealBitRate.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealBitRate.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealBitRate.CornerRadius = 0;
            this.BtnRealBitRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnRealBitRate.DaskArray = null;
            this.BtnRealBitRate.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnRealBitRate.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnRealBitRate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnRealBitRate.Height = 33;
            this.BtnRealBitRate.Icon = null;
            this.BtnRealBitRate.IconOffset = 10;
            this.BtnRealBitRate.IconSize = new System.Drawing.Size(24, 24);
            this.BtnRealBitRate.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealBitRate.IsChoosed = false;
            this.BtnRealBitRate.IsIndicatorShow = false;
            this.BtnRealBitRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnRealBitRate.Location = new System.Drawing.Point(215, 116);
            this.BtnRealBitRate.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnRealBitRate.MouseInBorderThickness = 1;
            this.BtnRealBitRate.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealBitRate.Name = "BtnRealBitRate";
            this.BtnRealBitRate.PressedBackColor = System.Drawing.Color.Transparent;
            this.BtnRealBitRate.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnRealBitRate.PressedBorderThickness = 1;
            this.BtnRealBitRate.PressedForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealBitRate.Size = new System.Drawing.Size(144, 33);
            this.BtnRealBitRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.BtnRealBitRate.StylizeFlag = true;
            this.BtnRealBitRate.SVGForeColor = System.Drawing.Color.Black;
            this.BtnRealBitRate.SVGPath = "";
            this.BtnRealBitRate.TabIndex = 1;
            this.BtnRealBitRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnRealBitRate.DoubleClick += new System.EventHandler(this.BtnRealBitRate_Click);
            // 
            // LblDataBits
            // 
            this.LblDataBits.BackColor = System.Drawing.Color.Empty;
            this.LblDataBits.BorderColor = System.Drawing.Color.Black;
            this.LblDataBits.BorderThickness = 0;
            this.LblDataBits.CornerRadius = 0;
            this.LblDataBits.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataBits.HighlightPrompt = defaultHighlightPrompt3;
            this.LblDataBits.IsOmittext = true;
            this.LblDataBits.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblDataBits.Location = new System.Drawing.Point(455, 88);
            this.LblDataBits.MultyLineFlag = false;
            this.LblDataBits.Name = "LblDataBits";
            this.LblDataBits.Size = new System.Drawing.Size(130, 20);
            this.LblDataBits.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblDataBits.StylizeFlag = true;
            this.LblDataBits.TabIndex = 0;
            this.LblDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataBits.Token = null;
            // 
            // RbgDataBits
            // 
            this.RbgDataBits.BackColor = System.Drawing.Color.Black;
            this.RbgDataBits.BorderColor = System.Drawing.Color.Black;
            this.RbgDataBits.BorderThickness = 1;
            this.RbgDataBits.ButtonBackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.RbgDataBits.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "7";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "8";
            radioButtonItem3.Icon = null;
            radioButtonItem3.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem3.Tag = null;
            radioButtonItem3.Text = "9";
            this.RbgDataBits.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2,
        radioButtonItem3};
            this.RbgDataBits.ButtonOffset = 0;
            this.RbgDataBits.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDataBits.ChoosedButtonColor = System.Drawing.Color.FromArgb(18, 183, 245);
            this.RbgDataBits.ChoosedButtonIndex = 0;
            this.RbgDataBits.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDataBits.ContentBackColor = System.Drawing.Color.Black;
            this.RbgDataBits.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgDataBits.FocusBorderColor = System.Drawing.Color.White;
            this.RbgDataBits.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgDataBits.Height = 33;
            this.RbgDataBits.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.RbgDataBits.Location = new System.Drawing.Point(455, 116);
            this.RbgDataBits.Margin = new System.Windows.Forms.Padding(4);
            this.RbgDataBits.Name = "RbgDataBits";
            this.RbgDataBits.Padding = new System.Windows.Forms.Padding(1);
            this.RbgDataBits.Size = new System.Drawing.Size(130, 33);
            this.RbgDataBits.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.RbgDataBits.StylizeFlag = true;
            this.RbgDataBits.TabIndex = 1;
            // 
            // LblByteOrder
            // 
            this.LblByteOrder.BackColor = System.Drawing.Color.Empty;
            this.LblByteOrder.BorderColor = System.Drawing.Color.Black;
            this.LblByteOrder.BorderThickness = 0;
            this.LblByteOrder.CornerRadius = 0;
            this.LblByteOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblByteOrder.HighlightPrompt = defaultHighlightPrompt4;
            this.LblByteOrder.IsOmittext = true;
            this.LblByteOrder.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblByteOrder.Location = new System.Drawing.Point(455, 10);
            this.LblByteOrder.MultyLineFlag = false;
            this.LblByteOrder.Name = "LblByteOrder";
            this.LblByteOrder.Size = new System.Drawing.Size(130, 20);
            this.LblByteOrder.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblByteOrder.StylizeFlag = true;
            this.LblByteOrder.TabIndex = 0;
            this.LblByteOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblByteOrder.Token = null;
            // 
            // CbxByteOrder
            // 
            this.CbxByteOrder.BackColor = System.Drawing.Color.Black;
            this.CbxByteOrder.BorderColor = System.Drawing.Color.Black;
            this.CbxByteOrder.BorderThickness = 1;
            this.CbxByteOrder.ButtonBackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.CbxByteOrder.ButtonFont = null;
            radioButtonItem4.Icon = null;
            radioButtonItem4.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem4.Tag = null;
            radioButtonItem4.Text = "LSB";
            radioButtonItem5.Icon = null;
            radioButtonItem5.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem5.Tag = null;
            radioButtonItem5.Text = "MSB";
            this.CbxByteOrder.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem4,
        radioButtonItem5};
            this.CbxByteOrder.ButtonOffset = 0;
            this.CbxByteOrder.ButtonTextColor = System.Drawing.Color.Empty;
            this.CbxByteOrder.ChoosedButtonColor = System.Drawing.Color.FromArgb(18, 183, 245);
            this.CbxByteOrder.ChoosedButtonIndex = 0;
            this.CbxByteOrder.ChoosedButtonTextColor = System.Drawing.Color.Black;
            this.CbxByteOrder.ContentBackColor = System.Drawing.Color.Black;
            this.CbxByteOrder.ContentPadding = new System.Windows.Forms.Padding(0);
            this.CbxByteOrder.FocusBorderColor = System.Drawing.Color.White;
            this.CbxByteOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxByteOrder.Height = 33;
            this.CbxByteOrder.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.CbxByteOrder.Location = new System.Drawing.Point(455, 38);
            this.CbxByteOrder.Margin = new System.Windows.Forms.Padding(4);
            this.CbxByteOrder.Name = "CbxByteOrder";
            this.CbxByteOrder.Padding = new System.Windows.Forms.Padding(1);
            this.CbxByteOrder.Size = new System.Drawing.Size(130, 33);
            this.CbxByteOrder.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.CbxByteOrder.StylizeFlag = true;
            this.CbxByteOrder.TabIndex = 1;
            // 
            // LblStopBits
            // 
            this.LblStopBits.BackColor = System.Drawing.Color.Empty;
            this.LblStopBits.BorderColor = System.Drawing.Color.Black;
            this.LblStopBits.BorderThickness = 0;
            this.LblStopBits.CornerRadius = 0;
            this.LblStopBits.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblStopBits.HighlightPrompt = defaultHighlightPrompt5;
            this.LblStopBits.IsOmittext = true;
            this.LblStopBits.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblStopBits.Location = new System.Drawing.Point(455, 166);
            this.LblStopBits.MultyLineFlag = false;
            this.LblStopBits.Name = "LblStopBits";
            this.LblStopBits.Size = new System.Drawing.Size(130, 20);
            this.LblStopBits.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblStopBits.StylizeFlag = true;
            this.LblStopBits.TabIndex = 0;
            this.LblStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblStopBits.Token = null;
            // 
            // CbxStopBits
            // 
            this.CbxStopBits.BackColor = System.Drawing.Color.Black;
            this.CbxStopBits.BorderColor = System.Drawing.Color.Black;
            this.CbxStopBits.BorderThickness = 1;
            this.CbxStopBits.ButtonBackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.CbxStopBits.ButtonFont = null;
            radioButtonItem6.Icon = null;
            radioButtonItem6.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem6.Tag = null;
            radioButtonItem6.Text = "1";
            radioButtonItem7.Icon = null;
            radioButtonItem7.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem7.Tag = null;
            radioButtonItem7.Text = "1.5";
            radioButtonItem8.Icon = null;
            radioButtonItem8.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem8.Tag = null;
            radioButtonItem8.Text = "2";
            this.CbxStopBits.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem6,
        radioButtonItem7,
        radioButtonItem8};
            this.CbxStopBits.ButtonOffset = 0;
            this.CbxStopBits.ButtonTextColor = System.Drawing.Color.Empty;
            this.CbxStopBits.ChoosedButtonColor = System.Drawing.Color.FromArgb(18, 183, 245);
            this.CbxStopBits.ChoosedButtonIndex = 0;
            this.CbxStopBits.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.CbxStopBits.ContentBackColor = System.Drawing.Color.Black;
            this.CbxStopBits.ContentPadding = new System.Windows.Forms.Padding(0);
            this.CbxStopBits.FocusBorderColor = System.Drawing.Color.White;
            this.CbxStopBits.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxStopBits.Height = 33;
            this.CbxStopBits.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.CbxStopBits.Location = new System.Drawing.Point(455, 194);
            this.CbxStopBits.Margin = new System.Windows.Forms.Padding(4);
            this.CbxStopBits.Name = "CbxStopBits";
            this.CbxStopBits.Padding = new System.Windows.Forms.Padding(1);
            this.CbxStopBits.Size = new System.Drawing.Size(130, 33);
            this.CbxStopBits.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.CbxStopBits.StylizeFlag = true;
            this.CbxStopBits.TabIndex = 1;
            // 
            // LblParity
            // 
            this.LblParity.BackColor = System.Drawing.Color.Empty;
            this.LblParity.BorderColor = System.Drawing.Color.Black;
            this.LblParity.BorderThickness = 0;
            this.LblParity.CornerRadius = 0;
            this.LblParity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblParity.HighlightPrompt = defaultHighlightPrompt6;
            this.LblParity.IsOmittext = true;
            this.LblParity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblParity.Location = new System.Drawing.Point(10, 166);
            this.LblParity.MultyLineFlag = false;
            this.LblParity.Name = "LblParity";
            this.LblParity.Size = new System.Drawing.Size(132, 20);
            this.LblParity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblParity.StylizeFlag = true;
            this.LblParity.TabIndex = 0;
            this.LblParity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblParity.Token = null;
            // 
            // CbxParity
            // 
            this.CbxParity.AutoSize = true;
            this.CbxParity.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxParity.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxParity.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxParity.DataSource = null;
            this.CbxParity.ExtText = "";
            this.CbxParity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxParity.ForeColor = System.Drawing.Color.White;
            this.CbxParity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxParity.Location = new System.Drawing.Point(10, 194);
            this.CbxParity.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxParity.Name = "CbxParity";
            this.CbxParity.Padding = new System.Windows.Forms.Padding(1);
            this.CbxParity.SelectIndex = -1;
            this.CbxParity.SelectValue = null;
            this.CbxParity.Size = new System.Drawing.Size(132, 33);
            this.CbxParity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.CbxParity.StylizeFlag = true;
            this.CbxParity.TabIndex = 1;
            // 
            // LblSource
            // 
            this.LblSource.BackColor = System.Drawing.Color.Empty;
            this.LblSource.BorderColor = System.Drawing.Color.Black;
            this.LblSource.BorderThickness = 0;
            this.LblSource.CornerRadius = 0;
            this.LblSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSource.HighlightPrompt = defaultHighlightPrompt7;
            this.LblSource.IsOmittext = true;
            this.LblSource.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSource.Location = new System.Drawing.Point(10, 10);
            this.LblSource.MultyLineFlag = false;
            this.LblSource.Name = "LblSource";
            this.LblSource.Size = new System.Drawing.Size(130, 20);
            this.LblSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblSource.StylizeFlag = true;
            this.LblSource.TabIndex = 0;
            this.LblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSource.Token = null;
            // 
            // CbxSource
            // 
            this.CbxSource.AutoSize = true;
            this.CbxSource.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSource.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSource.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSource.DataSource = null;
            this.CbxSource.ExtText = "";
            this.CbxSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSource.ForeColor = System.Drawing.Color.White;
            this.CbxSource.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSource.Location = new System.Drawing.Point(10, 38);
            this.CbxSource.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSource.Name = "CbxSource";
            this.CbxSource.SelectIndex = -1;
            this.CbxSource.SelectValue = null;
            this.CbxSource.Size = new System.Drawing.Size(130, 33);
            this.CbxSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.CbxSource.StylizeFlag = true;
            this.CbxSource.TabIndex = 1;
            // 
            // LblThreshold
            // 
            this.LblThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblThreshold.BorderThickness = 0;
            this.LblThreshold.CornerRadius = 0;
            this.LblThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblThreshold.HighlightPrompt = defaultHighlightPrompt8;
            this.LblThreshold.IsOmittext = true;
            this.LblThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblThreshold.Location = new System.Drawing.Point(10, 88);
            this.LblThreshold.MultyLineFlag = false;
            this.LblThreshold.Name = "LblThreshold";
            this.LblThreshold.Size = new System.Drawing.Size(130, 20);
            this.LblThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblThreshold.StylizeFlag = true;
            this.LblThreshold.TabIndex = 0;
            this.LblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThreshold.Token = null;
            // 
            // BtnThreshold
            // 
            this.BtnThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnThreshold.BorderThickness = 1;
            this.BtnThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.CornerRadius = 0;
            this.BtnThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnThreshold.DaskArray = null;
            this.BtnThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnThreshold.Height = 33;
            this.BtnThreshold.Icon = null;
            this.BtnThreshold.IconOffset = 10;
            this.BtnThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.IsChoosed = false;
            this.BtnThreshold.IsIndicatorShow = false;
            this.BtnThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnThreshold.Location = new System.Drawing.Point(10, 116);
            this.BtnThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThreshold.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnThreshold.MouseInBorderThickness = 1;
            this.BtnThreshold.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Name = "BtnThreshold";
            this.BtnThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThreshold.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnThreshold.PressedBorderThickness = 1;
            this.BtnThreshold.PressedForeColor = System.Drawing.Color.Black;
            this.BtnThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Size = new System.Drawing.Size(130, 33);
            this.BtnThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.BtnThreshold.StylizeFlag = true;
            this.BtnThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThreshold.SVGPath = "";
            this.BtnThreshold.TabIndex = 1;
            this.BtnThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThreshold.DoubleClick += new System.EventHandler(this.BtnThreshold_Click);
            // 
            // LblPolarity
            // 
            this.LblPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblPolarity.BorderThickness = 0;
            this.LblPolarity.CornerRadius = 0;
            this.LblPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblPolarity.HighlightPrompt = defaultHighlightPrompt9;
            this.LblPolarity.IsOmittext = true;
            this.LblPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblPolarity.Location = new System.Drawing.Point(215, 166);
            this.LblPolarity.MultyLineFlag = false;
            this.LblPolarity.Name = "LblPolarity";
            this.LblPolarity.Size = new System.Drawing.Size(130, 20);
            this.LblPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.LblPolarity.StylizeFlag = true;
            this.LblPolarity.TabIndex = 0;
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
            radioButtonItem9.Icon = null;
            radioButtonItem9.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem9.Tag = null;
            radioButtonItem9.Text = "Hight";
            radioButtonItem10.Icon = null;
            radioButtonItem10.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem10.Tag = null;
            radioButtonItem10.Text = "Low";
            this.RbgPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem9,
        radioButtonItem10};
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
            this.RbgPolarity.Location = new System.Drawing.Point(215, 194);
            this.RbgPolarity.Margin = new System.Windows.Forms.Padding(4);
            this.RbgPolarity.Name = "RbgPolarity";
            this.RbgPolarity.Padding = new System.Windows.Forms.Padding(1);
            this.RbgPolarity.Size = new System.Drawing.Size(144, 33);
            this.RbgPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.SkinFlag;
            this.RbgPolarity.StylizeFlag = true;
            this.RbgPolarity.TabIndex = 1;
            // 
            // RS232SetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LblBitRate);
            this.Controls.Add(this.CbxBitRate);
            this.Controls.Add(this.LblRealBitRate);
            this.Controls.Add(this.BtnRealBitRate);
            this.Controls.Add(this.LblDataBits);
            this.Controls.Add(this.RbgDataBits);
            this.Controls.Add(this.LblByteOrder);
            this.Controls.Add(this.CbxByteOrder);
            this.Controls.Add(this.LblStopBits);
            this.Controls.Add(this.CbxStopBits);
            this.Controls.Add(this.LblParity);
            this.Controls.Add(this.CbxParity);
            this.Controls.Add(this.LblSource);
            this.Controls.Add(this.CbxSource);
            this.Controls.Add(this.LblThreshold);
            this.Controls.Add(this.BtnThreshold);
            this.Controls.Add(this.LblPolarity);
            this.Controls.Add(this.RbgPolarity);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RS232SetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarviMex.UserControls.GarviMexLabel LblBitRate;
        private GarviMex.UserControls.SelectComboBox CbxBitRate;
        private GarviMex.UserControls.GarviMexLabel LblRealBitRate;
        private GarviMex.UserControls.GarviMexIconButton BtnRealBitRate;
        private GarviMex.UserControls.GarviMexLabel LblDataBits;
        private GarviMex.UserControls.UIRadioButtonGroup RbgDataBits;
        private GarviMex.UserControls.GarviMexLabel LblByteOrder;
        private GarviMex.UserControls.UIRadioButtonGroup CbxByteOrder;
        private GarviMex.UserControls.GarviMexLabel LblStopBits;
        private GarviMex.UserControls.UIRadioButtonGroup CbxStopBits;
        private GarviMex.UserControls.GarviMexLabel LblParity;
        private GarviMex.UserControls.SelectComboBox CbxParity;
        private GarviMex.UserControls.GarviMexLabel LblSource;
        private GarviMex.UserControls.SelectComboBox CbxSource;
        private GarviMex.UserControls.GarviMexLabel LblThreshold;
        private GarviMex.UserControls.GarviMexIconButton BtnThreshold;
        private GarviMex.UserControls.GarviMexLabel LblPolarity;
        private GarviMex.UserControls.UIRadioButtonGroup RbgPolarity;
    }
}
