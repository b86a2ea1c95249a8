namespace GarviMex.Protocol.SENT
{
    partial class SENTSetControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SENTSetControl));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem4 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt8 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem5 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem6 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt9 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem7 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem8 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt10 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            this.LblSource = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSource = new GarviMex.UserControls.SelectComboBox();
            this.LblThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.LblPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.RbgPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.BtnThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblClockTick = new GarviMex.UserControls.GarviMexLabel();
            this.BtnRealClockTick = new GarviMex.UserControls.GarviMexIconButton();
            this.CbxClockTick = new GarviMex.UserControls.SelectComboBox();
            this.LblRealClockTick = new GarviMex.UserControls.GarviMexLabel();
            this.LblPauseBit = new GarviMex.UserControls.GarviMexLabel();
            this.RbgPauseBit = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblDataLength = new GarviMex.UserControls.GarviMexLabel();
            this.CbxDataLength = new GarviMex.UserControls.SelectComboBox();
            this.LblMode = new GarviMex.UserControls.GarviMexLabel();
            this.RbgMode = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblFastMode = new GarviMex.UserControls.GarviMexLabel();
            this.RbgFastMode = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblTolerance = new GarviMex.UserControls.GarviMexLabel();
            this.EbxTolerance = new GarviMex.UserControls.TouchNeb();
            this.SuspendLayout();
            // 
            // LblSource
            // 
            this.LblSource.BackColor = System.Drawing.Color.Empty;
            this.LblSource.BorderColor = System.Drawing.Color.Black;
            this.LblSource.BorderThickness = 0;
            this.LblSource.CornerRadius = 0;
            this.LblSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSource.HighlightPrompt = defaultHighlightPrompt1;
            this.LblSource.IsOmittext = true;
            this.LblSource.LanguagePattern = default;
            this.LblSource.Location = new System.Drawing.Point(10, 10);
            this.LblSource.MultyLineFlag = false;
            this.LblSource.Name = "LblSource";
            this.LblSource.Size = new System.Drawing.Size(180, 23);
            this.LblSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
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
            this.CbxSource.DataSource = (System.Collections.IList)resources.GetObject("CbxSource.DataSource");
            this.CbxSource.ExtText = "";
            this.CbxSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSource.ForeColor = System.Drawing.Color.White;
            this.CbxSource.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSource.Location = new System.Drawing.Point(10, 38);
            this.CbxSource.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSource.MaximumSize = new System.Drawing.Size(6049, 7224);
            this.CbxSource.Name = "CbxSource";
            this.CbxSource.SelectIndex = -1;
            this.CbxSource.SelectValue = null;
            this.CbxSource.Size = new System.Drawing.Size(180, 28);
            this.CbxSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.CbxSource.StylizeFlag = true;
            this.CbxSource.TabIndex = 0;
            // 
            // LblThreshold
            // 
            this.LblThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblThreshold.BorderThickness = 0;
            this.LblThreshold.CornerRadius = 0;
            this.LblThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblThreshold.HighlightPrompt = defaultHighlightPrompt2;
            this.LblThreshold.IsOmittext = true;
            this.LblThreshold.LanguagePattern = default;
            this.LblThreshold.Location = new System.Drawing.Point(10, 88);
            this.LblThreshold.MultyLineFlag = false;
            this.LblThreshold.Name = "LblThreshold";
            this.LblThreshold.Size = new System.Drawing.Size(180, 23);
            this.LblThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblThreshold.StylizeFlag = true;
            this.LblThreshold.TabIndex = 0;
            this.LblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThreshold.Token = null;
            // 
            // LblPolarity
            // 
            this.LblPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblPolarity.BorderThickness = 0;
            this.LblPolarity.CornerRadius = 0;
            this.LblPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblPolarity.HighlightPrompt = defaultHighlightPrompt3;
            this.LblPolarity.IsOmittext = true;
            this.LblPolarity.LanguagePattern = default;
            this.LblPolarity.Location = new System.Drawing.Point(432, 10);
            this.LblPolarity.MultyLineFlag = false;
            this.LblPolarity.Name = "LblPolarity";
            this.LblPolarity.Size = new System.Drawing.Size(153, 23);
            this.LblPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblPolarity.StylizeFlag = true;
            this.LblPolarity.TabIndex = 0;
            this.LblPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblPolarity.Token = null;
            // 
            // RbgPolarity
            // 
            this.RbgPolarity.BorderColor = System.Drawing.Color.Empty;
            this.RbgPolarity.BorderThickness = 0;
            this.RbgPolarity.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgPolarity.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.RbgPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] { radioButtonItem1, radioButtonItem2 };
            this.RbgPolarity.ButtonOffset = 0;
            this.RbgPolarity.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgPolarity.ChoosedButtonIndex = 0;
            this.RbgPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPolarity.ContentBackColor = System.Drawing.SystemColors.Control;
            this.RbgPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgPolarity.FocusBorderColor = System.Drawing.Color.White;
            this.RbgPolarity.Height = 28;
            this.RbgPolarity.LanguagePattern = default;
            this.RbgPolarity.Location = new System.Drawing.Point(432, 38);
            this.RbgPolarity.Margin = new System.Windows.Forms.Padding(4);
            this.RbgPolarity.Name = "RbgPolarity";
            this.RbgPolarity.Size = new System.Drawing.Size(153, 28);
            this.RbgPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.RbgPolarity.StylizeFlag = true;
            this.RbgPolarity.TabIndex = 1;
            // 
            // BtnThreshold
            // 
            this.BtnThreshold.Adjustable = false;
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
            this.BtnThreshold.DoubleClickEnable = true;
            this.BtnThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThreshold.FineEnable = false;
            this.BtnThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnThreshold.Height = 28;
            this.BtnThreshold.Icon = null;
            this.BtnThreshold.IconOffset = 10;
            this.BtnThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.IsChoosed = false;
            this.BtnThreshold.IsIndicatorShow = false;
            this.BtnThreshold.LanguagePattern = default;
            this.BtnThreshold.Location = new System.Drawing.Point(10, 116);
            this.BtnThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnThreshold.MouseInBorderThickness = 1;
            this.BtnThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Name = "BtnThreshold";
            this.BtnThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnThreshold.PressedBorderThickness = 1;
            this.BtnThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Size = new System.Drawing.Size(180, 28);
            this.BtnThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.BtnThreshold.StylizeFlag = true;
            this.BtnThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThreshold.SVGPath = "";
            this.BtnThreshold.TabIndex = 2;
            this.BtnThreshold.Text = "GarviMexIconButton1";
            this.BtnThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThreshold.DoubleClick += new System.EventHandler(this.BtnThreshold_Click);
            // 
            // LblClockTick
            // 
            this.LblClockTick.BackColor = System.Drawing.Color.Empty;
            this.LblClockTick.BorderColor = System.Drawing.Color.Black;
            this.LblClockTick.BorderThickness = 0;
            this.LblClockTick.CornerRadius = 0;
            this.LblClockTick.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblClockTick.HighlightPrompt = defaultHighlightPrompt4;
            this.LblClockTick.IsOmittext = true;
            this.LblClockTick.LanguagePattern = default;
            this.LblClockTick.Location = new System.Drawing.Point(225, 10);
            this.LblClockTick.MultyLineFlag = false;
            this.LblClockTick.Name = "LblClockTick";
            this.LblClockTick.Size = new System.Drawing.Size(153, 23);
            this.LblClockTick.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblClockTick.StylizeFlag = true;
            this.LblClockTick.TabIndex = 0;
            this.LblClockTick.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblClockTick.Token = null;
            // 
            // BtnRealClockTick
            // 
            this.BtnRealClockTick.Adjustable = false;
            this.BtnRealClockTick.BackColor = System.Drawing.Color.Transparent;
            this.BtnRealClockTick.BorderColor = System.Drawing.Color.Black;
            this.BtnRealClockTick.BorderThickness = 1;
            this.BtnRealClockTick.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealClockTick.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnRealClockTick.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealClockTick.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealClockTick.CornerRadius = 0;
            this.BtnRealClockTick.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnRealClockTick.DaskArray = null;
            this.BtnRealClockTick.DoubleClickEnable = true;
            this.BtnRealClockTick.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnRealClockTick.FineEnable = false;
            this.BtnRealClockTick.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnRealClockTick.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnRealClockTick.Height = 28;
            this.BtnRealClockTick.Icon = null;
            this.BtnRealClockTick.IconOffset = 10;
            this.BtnRealClockTick.IconSize = new System.Drawing.Size(24, 24);
            this.BtnRealClockTick.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnRealClockTick.IsChoosed = false;
            this.BtnRealClockTick.IsIndicatorShow = false;
            this.BtnRealClockTick.LanguagePattern = default;
            this.BtnRealClockTick.Location = new System.Drawing.Point(225, 116);
            this.BtnRealClockTick.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnRealClockTick.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.MouseInBorderThickness = 1;
            this.BtnRealClockTick.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.Name = "BtnRealClockTick";
            this.BtnRealClockTick.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnRealClockTick.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.PressedBorderThickness = 1;
            this.BtnRealClockTick.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnRealClockTick.Size = new System.Drawing.Size(153, 28);
            this.BtnRealClockTick.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.BtnRealClockTick.StylizeFlag = true;
            this.BtnRealClockTick.SVGForeColor = System.Drawing.Color.Black;
            this.BtnRealClockTick.SVGPath = "";
            this.BtnRealClockTick.TabIndex = 4;
            this.BtnRealClockTick.Text = "GarviMexIconButton1";
            this.BtnRealClockTick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnRealClockTick.DoubleClick += new System.EventHandler(this.BtnRealSignalRate_DoubleClick);
            // 
            // CbxClockTick
            // 
            this.CbxClockTick.AutoSize = true;
            this.CbxClockTick.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxClockTick.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxClockTick.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxClockTick.DataSource = (System.Collections.IList)resources.GetObject("CbxClockTick.DataSource");
            this.CbxClockTick.ExtText = "";
            this.CbxClockTick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxClockTick.ForeColor = System.Drawing.Color.White;
            this.CbxClockTick.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxClockTick.Location = new System.Drawing.Point(225, 38);
            this.CbxClockTick.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxClockTick.MaximumSize = new System.Drawing.Size(6049, 7224);
            this.CbxClockTick.Name = "CbxClockTick";
            this.CbxClockTick.SelectIndex = -1;
            this.CbxClockTick.SelectValue = null;
            this.CbxClockTick.Size = new System.Drawing.Size(153, 28);
            this.CbxClockTick.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.CbxClockTick.StylizeFlag = true;
            this.CbxClockTick.TabIndex = 3;
            // 
            // LblRealClockTick
            // 
            this.LblRealClockTick.BackColor = System.Drawing.Color.Empty;
            this.LblRealClockTick.BorderColor = System.Drawing.Color.Black;
            this.LblRealClockTick.BorderThickness = 0;
            this.LblRealClockTick.CornerRadius = 0;
            this.LblRealClockTick.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblRealClockTick.HighlightPrompt = defaultHighlightPrompt5;
            this.LblRealClockTick.IsOmittext = true;
            this.LblRealClockTick.LanguagePattern = default;
            this.LblRealClockTick.Location = new System.Drawing.Point(225, 88);
            this.LblRealClockTick.MultyLineFlag = false;
            this.LblRealClockTick.Name = "LblRealClockTick";
            this.LblRealClockTick.Size = new System.Drawing.Size(153, 23);
            this.LblRealClockTick.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblRealClockTick.StylizeFlag = true;
            this.LblRealClockTick.TabIndex = 0;
            this.LblRealClockTick.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblRealClockTick.Token = null;
            // 
            // LblPauseBit
            // 
            this.LblPauseBit.BackColor = System.Drawing.Color.Empty;
            this.LblPauseBit.BorderColor = System.Drawing.Color.Black;
            this.LblPauseBit.BorderThickness = 0;
            this.LblPauseBit.CornerRadius = 0;
            this.LblPauseBit.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblPauseBit.HighlightPrompt = defaultHighlightPrompt6;
            this.LblPauseBit.IsOmittext = true;
            this.LblPauseBit.LanguagePattern = default;
            this.LblPauseBit.Location = new System.Drawing.Point(225, 180);
            this.LblPauseBit.MultyLineFlag = false;
            this.LblPauseBit.Name = "LblPauseBit";
            this.LblPauseBit.Size = new System.Drawing.Size(153, 23);
            this.LblPauseBit.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblPauseBit.StylizeFlag = true;
            this.LblPauseBit.TabIndex = 0;
            this.LblPauseBit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblPauseBit.Token = null;
            // 
            // RbgPauseBit
            // 
            this.RbgPauseBit.BorderColor = System.Drawing.Color.Empty;
            this.RbgPauseBit.BorderThickness = 0;
            this.RbgPauseBit.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgPauseBit.ButtonFont = null;
            radioButtonItem3.Icon = null;
            radioButtonItem3.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem3.Tag = null;
            radioButtonItem3.Text = "buttonItem";
            radioButtonItem4.Icon = null;
            radioButtonItem4.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem4.Tag = null;
            radioButtonItem4.Text = "buttonItem";
            this.RbgPauseBit.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] { radioButtonItem3, radioButtonItem4 };
            this.RbgPauseBit.ButtonOffset = 0;
            this.RbgPauseBit.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPauseBit.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgPauseBit.ChoosedButtonIndex = 0;
            this.RbgPauseBit.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgPauseBit.ContentBackColor = System.Drawing.SystemColors.Control;
            this.RbgPauseBit.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgPauseBit.FocusBorderColor = System.Drawing.Color.White;
            this.RbgPauseBit.Height = 28;
            this.RbgPauseBit.LanguagePattern = default;
            this.RbgPauseBit.Location = new System.Drawing.Point(225, 208);
            this.RbgPauseBit.Margin = new System.Windows.Forms.Padding(4);
            this.RbgPauseBit.Name = "RbgPauseBit";
            this.RbgPauseBit.Size = new System.Drawing.Size(153, 28);
            this.RbgPauseBit.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.RbgPauseBit.StylizeFlag = true;
            this.RbgPauseBit.TabIndex = 5;
            // 
            // LblDataLength
            // 
            this.LblDataLength.BackColor = System.Drawing.Color.Empty;
            this.LblDataLength.BorderColor = System.Drawing.Color.Black;
            this.LblDataLength.BorderThickness = 0;
            this.LblDataLength.CornerRadius = 0;
            this.LblDataLength.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataLength.HighlightPrompt = defaultHighlightPrompt7;
            this.LblDataLength.IsOmittext = true;
            this.LblDataLength.LanguagePattern = default;
            this.LblDataLength.Location = new System.Drawing.Point(225, 279);
            this.LblDataLength.MultyLineFlag = false;
            this.LblDataLength.Name = "LblDataLength";
            this.LblDataLength.Size = new System.Drawing.Size(153, 23);
            this.LblDataLength.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblDataLength.StylizeFlag = true;
            this.LblDataLength.TabIndex = 0;
            this.LblDataLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataLength.Token = null;
            // 
            // CbxDataLength
            // 
            this.CbxDataLength.AutoSize = true;
            this.CbxDataLength.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxDataLength.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxDataLength.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxDataLength.DataSource = (System.Collections.IList)resources.GetObject("CbxDataLength.DataSource");
            this.CbxDataLength.ExtText = "";
            this.CbxDataLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxDataLength.ForeColor = System.Drawing.Color.White;
            this.CbxDataLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxDataLength.Location = new System.Drawing.Point(225, 307);
            this.CbxDataLength.MaximumSize = new System.Drawing.Size(6049, 7224);
            this.CbxDataLength.Name = "CbxDataLength";
            this.CbxDataLength.SelectIndex = -1;
            this.CbxDataLength.SelectValue = null;
            this.CbxDataLength.Size = new System.Drawing.Size(153, 28);
            this.CbxDataLength.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.CbxDataLength.StylizeFlag = true;
            this.CbxDataLength.TabIndex = 6;
            // 
            // LblMode
            // 
            this.LblMode.BackColor = System.Drawing.Color.Empty;
            this.LblMode.BorderColor = System.Drawing.Color.Black;
            this.LblMode.BorderThickness = 0;
            this.LblMode.CornerRadius = 0;
            this.LblMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblMode.HighlightPrompt = defaultHighlightPrompt8;
            this.LblMode.IsOmittext = true;
            this.LblMode.LanguagePattern = default;
            this.LblMode.Location = new System.Drawing.Point(10, 180);
            this.LblMode.MultyLineFlag = false;
            this.LblMode.Name = "LblMode";
            this.LblMode.Size = new System.Drawing.Size(180, 23);
            this.LblMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblMode.StylizeFlag = true;
            this.LblMode.TabIndex = 0;
            this.LblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblMode.Token = null;
            // 
            // RbgMode
            // 
            this.RbgMode.BorderColor = System.Drawing.Color.Empty;
            this.RbgMode.BorderThickness = 0;
            this.RbgMode.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgMode.ButtonFont = null;
            radioButtonItem5.Icon = null;
            radioButtonItem5.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem5.Tag = null;
            radioButtonItem5.Text = "buttonItem";
            radioButtonItem6.Icon = null;
            radioButtonItem6.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem6.Tag = null;
            radioButtonItem6.Text = "buttonItem";
            this.RbgMode.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] { radioButtonItem5, radioButtonItem6 };
            this.RbgMode.ButtonOffset = 0;
            this.RbgMode.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgMode.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgMode.ChoosedButtonIndex = 0;
            this.RbgMode.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgMode.ContentBackColor = System.Drawing.SystemColors.Control;
            this.RbgMode.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgMode.FocusBorderColor = System.Drawing.Color.White;
            this.RbgMode.Height = 28;
            this.RbgMode.LanguagePattern = default;
            this.RbgMode.Location = new System.Drawing.Point(10, 208);
            this.RbgMode.Margin = new System.Windows.Forms.Padding(4);
            this.RbgMode.Name = "RbgMode";
            this.RbgMode.Size = new System.Drawing.Size(180, 28);
            this.RbgMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.RbgMode.StylizeFlag = true;
            this.RbgMode.TabIndex = 7;
            // 
            // LblFastMode
            // 
            this.LblFastMode.BackColor = System.Drawing.Color.Empty;
            this.LblFastMode.BorderColor = System.Drawing.Color.Black;
            this.LblFastMode.BorderThickness = 0;
            this.LblFastMode.CornerRadius = 0;
            this.LblFastMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFastMode.HighlightPrompt = defaultHighlightPrompt9;
            this.LblFastMode.IsOmittext = true;
            this.LblFastMode.LanguagePattern = default;
            this.LblFastMode.Location = new System.Drawing.Point(10, 279);
            this.LblFastMode.MultyLineFlag = false;
            this.LblFastMode.Name = "LblFastMode";
            this.LblFastMode.Size = new System.Drawing.Size(180, 23);
            this.LblFastMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblFastMode.StylizeFlag = true;
            this.LblFastMode.TabIndex = 0;
            this.LblFastMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFastMode.Token = null;
            // 
            // RbgFastMode
            // 
            this.RbgFastMode.BorderColor = System.Drawing.Color.Empty;
            this.RbgFastMode.BorderThickness = 0;
            this.RbgFastMode.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgFastMode.ButtonFont = null;
            radioButtonItem7.Icon = null;
            radioButtonItem7.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem7.Tag = null;
            radioButtonItem7.Text = "buttonItem";
            radioButtonItem8.Icon = null;
            radioButtonItem8.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem8.Tag = null;
            radioButtonItem8.Text = "buttonItem";
            this.RbgFastMode.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] { radioButtonItem7, radioButtonItem8 };
            this.RbgFastMode.ButtonOffset = 0;
            this.RbgFastMode.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgFastMode.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgFastMode.ChoosedButtonIndex = 0;
            this.RbgFastMode.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgFastMode.ContentBackColor = System.Drawing.SystemColors.Control;
            this.RbgFastMode.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgFastMode.FocusBorderColor = System.Drawing.Color.White;
            this.RbgFastMode.Height = 28;
            this.RbgFastMode.LanguagePattern = default;
            this.RbgFastMode.Location = new System.Drawing.Point(10, 307);
            this.RbgFastMode.Margin = new System.Windows.Forms.Padding(4);
            this.RbgFastMode.Name = "RbgFastMode";
            this.RbgFastMode.Size = new System.Drawing.Size(180, 28);
            this.RbgFastMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.RbgFastMode.StylizeFlag = true;
            this.RbgFastMode.TabIndex = 7;
            // 
            // LblTolerance
            // 
            this.LblTolerance.BackColor = System.Drawing.Color.Empty;
            this.LblTolerance.BorderColor = System.Drawing.Color.Black;
            this.LblTolerance.BorderThickness = 0;
            this.LblTolerance.CornerRadius = 0;
            this.LblTolerance.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblTolerance.HighlightPrompt = defaultHighlightPrompt10;
            this.LblTolerance.IsOmittext = true;
            this.LblTolerance.LanguagePattern = default;
            this.LblTolerance.Location = new System.Drawing.Point(432, 88);
            this.LblTolerance.MultyLineFlag = false;
            this.LblTolerance.Name = "LblTolerance";
            this.LblTolerance.Size = new System.Drawing.Size(153, 23);
            this.LblTolerance.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.LblTolerance.StylizeFlag = true;
            this.LblTolerance.TabIndex = 0;
            this.LblTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblTolerance.Token = null;
            // 
            // EbxTolerance
            // 
            this.EbxTolerance.AddButtonImg = null;
            buttonBaseStyle1.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle1.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle1.BorderThickness = 0;
            buttonBaseStyle1.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseClickStyle = buttonBaseStyle1;
            buttonBaseStyle2.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle2.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle2.BorderThickness = 0;
            buttonBaseStyle2.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseInStyle = buttonBaseStyle2;
            buttonBaseStyle3.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
            buttonBaseStyle3.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle3.BorderThickness = 0;
            buttonBaseStyle3.ForeColor = System.Drawing.Color.White;
            buttonStyle1.NomalStyle = buttonBaseStyle3;
            this.EbxTolerance.AddButtonStyle = buttonStyle1;
            this.EbxTolerance.Adjustable = false;
            this.EbxTolerance.AllwaysShowFocusImage = false;
            this.EbxTolerance.BorderColor = System.Drawing.Color.Black;
            this.EbxTolerance.BorderThickness = 1;
            this.EbxTolerance.ClickedBorderColor = System.Drawing.Color.White;
            this.EbxTolerance.DisableHoldOnInput = false;
            this.EbxTolerance.DoubleClickEnable = false;
            this.EbxTolerance.DropKey = System.Windows.Forms.Keys.Space;
            this.EbxTolerance.FineEnable = false;
            this.EbxTolerance.FocusBoederColor = System.Drawing.SystemColors.Control;
            this.EbxTolerance.FocusForeColor = System.Drawing.Color.Blue;
            this.EbxTolerance.FocusImage = null;
            this.EbxTolerance.FocusImagePosition = default;
            this.EbxTolerance.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.EbxTolerance.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EbxTolerance.Height = 30;
            this.EbxTolerance.HoldOnSpeedLevel = 5;
            this.EbxTolerance.IconWidthProportion = 1F;
            this.EbxTolerance.Interval = 1D;
            this.EbxTolerance.IsFocusClicked = false;
            this.EbxTolerance.LanguageKey = null;
            this.EbxTolerance.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Key;
            this.EbxTolerance.Location = new System.Drawing.Point(432, 116);
            this.EbxTolerance.Margin = new System.Windows.Forms.Padding(0);
            this.EbxTolerance.MaxValue = double.MaxValue;
            this.EbxTolerance.MinValue = double.MinValue;
            this.EbxTolerance.Name = "EbxTolerance";
            this.EbxTolerance.Size = new System.Drawing.Size(153, 30);
            this.EbxTolerance.StringFormatFunc = null;
            this.EbxTolerance.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Normal;
            this.EbxTolerance.StylizeFlag = true;
            this.EbxTolerance.SubButtonImg = null;
            this.EbxTolerance.SubButtonStyle = buttonStyle1;
            this.EbxTolerance.TabIndex = 25;
            this.EbxTolerance.Value = 0D;
            // 
            // SENTSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EbxTolerance);
            this.Controls.Add(this.BtnRealClockTick);
            this.Controls.Add(this.BtnThreshold);
            this.Controls.Add(this.RbgPauseBit);
            this.Controls.Add(this.RbgFastMode);
            this.Controls.Add(this.RbgMode);
            this.Controls.Add(this.CbxDataLength);
            this.Controls.Add(this.RbgPolarity);
            this.Controls.Add(this.CbxClockTick);
            this.Controls.Add(this.LblTolerance);
            this.Controls.Add(this.CbxSource);
            this.Controls.Add(this.LblRealClockTick);
            this.Controls.Add(this.LblPauseBit);
            this.Controls.Add(this.LblFastMode);
            this.Controls.Add(this.LblClockTick);
            this.Controls.Add(this.LblMode);
            this.Controls.Add(this.LblThreshold);
            this.Controls.Add(this.LblDataLength);
            this.Controls.Add(this.LblPolarity);
            this.Controls.Add(this.LblSource);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SENTSetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GarviMex.UserControls.GarviMexLabel LblSource;
        private GarviMex.UserControls.SelectComboBox CbxSource;
        private GarviMex.UserControls.GarviMexLabel LblThreshold;
        private GarviMex.UserControls.GarviMexIconButton BtnThreshold;
        private GarviMex.UserControls.GarviMexLabel LblPolarity;
        private GarviMex.UserControls.UIRadioButtonGroup RbgPolarity;
        private GarviMex.UserControls.GarviMexLabel LblClockTick;
        private GarviMex.UserControls.SelectComboBox CbxClockTick;
        private GarviMex.UserControls.GarviMexLabel LblRealClockTick;
        private GarviMex.UserControls.GarviMexIconButton BtnRealClockTick;
        private GarviMex.UserControls.GarviMexLabel LblPauseBit;
        private GarviMex.UserControls.UIRadioButtonGroup RbgPauseBit;
        private GarviMex.UserControls.GarviMexLabel LblDataLength;
        private GarviMex.UserControls.SelectComboBox CbxDataLength;
        private GarviMex.UserControls.GarviMexLabel LblMode;
        private GarviMex.UserControls.UIRadioButtonGroup RbgMode;
        private GarviMex.UserControls.GarviMexLabel LblFastMode;
        private GarviMex.UserControls.UIRadioButtonGroup RbgFastMode;
        private GarviMex.UserControls.GarviMexLabel LblTolerance;
        private GarviMex.UserControls.TouchNeb EbxTolerance;
    }
}
