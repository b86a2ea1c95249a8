namespace GarviMex.Protocol.AudioBus
{
    partial class AudioBusSetControl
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
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem4 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem5 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem6 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem7 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem8 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem9 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem10 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioBusSetControl));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt8 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt9 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt10 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt11 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt12 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt13 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt14 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt15 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt16 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt17 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnDataBitCount = new GarviMex.UserControls.GarviMexIconButton();
            this.LblDataBitCount = new GarviMex.UserControls.GarviMexLabel();
            this.BtnSoundChannelCount = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSoundChannelCount = new GarviMex.UserControls.GarviMexLabel();
            this.RbgSoundChannel = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblSoundChannel = new GarviMex.UserControls.GarviMexLabel();
            this.RbgMSBLSB = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblMSBLSB = new GarviMex.UserControls.GarviMexLabel();
            this.RbgDataPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblDataPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.RbgClockEdge = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblClockEdge = new GarviMex.UserControls.GarviMexLabel();
            this.RbgSyncPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblSyncPolarity = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSubType = new GarviMex.UserControls.SelectComboBox();
            this.LblSubType = new GarviMex.UserControls.GarviMexLabel();
            this.BtnSCLThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSCLThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSCL = new GarviMex.UserControls.SelectComboBox();
            this.LblSCL = new GarviMex.UserControls.GarviMexLabel();
            this.BtnWSThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblWsThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.CbxWS = new GarviMex.UserControls.SelectComboBox();
            this.LblWS = new GarviMex.UserControls.GarviMexLabel();
            this.BtnSDAThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSDAThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSDA = new GarviMex.UserControls.SelectComboBox();
            this.LblSDA = new GarviMex.UserControls.GarviMexLabel();
            this.LblBitDelay = new GarviMex.UserControls.GarviMexLabel();
            this.BtnBitDelay = new GarviMex.UserControls.GarviMexIconButton();
            this.LblClockBitNumber = new GarviMex.UserControls.GarviMexLabel();
            this.BtnClockBitNumber = new GarviMex.UserControls.GarviMexIconButton();
            this.LblClkNumberPerChannl = new GarviMex.UserControls.GarviMexLabel();
            this.BtnClkNumberPerChannl = new GarviMex.UserControls.GarviMexIconButton();
            this.SuspendLayout();
            // 
            // BtnDataBitCount
            // 
            this.BtnDataBitCount.Adjustable = false;
            this.BtnDataBitCount.BackColor = System.Drawing.Color.Transparent;
            this.BtnDataBitCount.BorderColor = System.Drawing.Color.Black;
            this.BtnDataBitCount.BorderThickness = 1;
            this.BtnDataBitCount.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataBitCount.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnDataBitCount.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataBitCount.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataBitCount.CornerRadius = 0;
            this.BtnDataBitCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDataBitCount.DaskArray = null;
            this.BtnDataBitCount.DoubleClickEnable = true;
            this.BtnDataBitCount.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnDataBitCount.FineEnable = true;
            this.BtnDataBitCount.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnDataBitCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnDataBitCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnDataBitCount.Height = 33;
            this.BtnDataBitCount.Icon = null;
            this.BtnDataBitCount.IconOffset = 10;
            this.BtnDataBitCount.IconSize = new System.Drawing.Size(24, 24);
            this.BtnDataBitCount.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataBitCount.IsChoosed = false;
            this.BtnDataBitCount.IsIndicatorShow = false;
            this.BtnDataBitCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnDataBitCount.Location = new System.Drawing.Point(215, 101);
            this.BtnDataBitCount.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnDataBitCount.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnDataBitCount.MouseInBorderThickness = 1;
            this.BtnDataBitCount.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnDataBitCount.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataBitCount.Name = "BtnDataBitCount";
            this.BtnDataBitCount.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnDataBitCount.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnDataBitCount.PressedBorderThickness = 1;
            this.BtnDataBitCount.PressedForeColor = System.Drawing.Color.Black;
            this.BtnDataBitCount.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataBitCount.Size = new System.Drawing.Size(140, 33);
            this.BtnDataBitCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnDataBitCount.StylizeFlag = true;
            this.BtnDataBitCount.SVGForeColor = System.Drawing.Color.Black;
            this.BtnDataBitCount.SVGPath = "";
            this.BtnDataBitCount.TabIndex = 54;
            this.BtnDataBitCount.Text = "ByteOffset";
            this.BtnDataBitCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblDataBitCount
            // 
            this.LblDataBitCount.BackColor = System.Drawing.Color.Empty;
            this.LblDataBitCount.BorderColor = System.Drawing.Color.Black;
            this.LblDataBitCount.BorderThickness = 0;
            this.LblDataBitCount.CornerRadius = 0;
            this.LblDataBitCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataBitCount.HighlightPrompt = defaultHighlightPrompt1;
            this.LblDataBitCount.IsOmittext = true;
            this.LblDataBitCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblDataBitCount.Location = new System.Drawing.Point(215, 76);
            this.LblDataBitCount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataBitCount.MultyLineFlag = false;
            this.LblDataBitCount.Name = "LblDataBitCount";
            this.LblDataBitCount.Size = new System.Drawing.Size(160, 24);
            this.LblDataBitCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblDataBitCount.StylizeFlag = true;
            this.LblDataBitCount.TabIndex = 53;
            this.LblDataBitCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataBitCount.Token = null;
            this.LblDataBitCount.ToolTip = false;
            // 
            // BtnSoundChannelCount
            // 
            this.BtnSoundChannelCount.Adjustable = false;
            this.BtnSoundChannelCount.BackColor = System.Drawing.Color.Transparent;
            this.BtnSoundChannelCount.BorderColor = System.Drawing.Color.Black;
            this.BtnSoundChannelCount.BorderThickness = 1;
            this.BtnSoundChannelCount.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSoundChannelCount.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnSoundChannelCount.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSoundChannelCount.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSoundChannelCount.CornerRadius = 0;
            this.BtnSoundChannelCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSoundChannelCount.DaskArray = null;
            this.BtnSoundChannelCount.DoubleClickEnable = true;
            this.BtnSoundChannelCount.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSoundChannelCount.FineEnable = true;
            this.BtnSoundChannelCount.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnSoundChannelCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnSoundChannelCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnSoundChannelCount.Height = 33;
            this.BtnSoundChannelCount.Icon = null;
            this.BtnSoundChannelCount.IconOffset = 10;
            this.BtnSoundChannelCount.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSoundChannelCount.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSoundChannelCount.IsChoosed = false;
            this.BtnSoundChannelCount.IsIndicatorShow = false;
            this.BtnSoundChannelCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnSoundChannelCount.Location = new System.Drawing.Point(10, 102);
            this.BtnSoundChannelCount.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSoundChannelCount.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnSoundChannelCount.MouseInBorderThickness = 1;
            this.BtnSoundChannelCount.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnSoundChannelCount.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSoundChannelCount.Name = "BtnSoundChannelCount";
            this.BtnSoundChannelCount.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSoundChannelCount.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnSoundChannelCount.PressedBorderThickness = 1;
            this.BtnSoundChannelCount.PressedForeColor = System.Drawing.Color.Black;
            this.BtnSoundChannelCount.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSoundChannelCount.Size = new System.Drawing.Size(140, 33);
            this.BtnSoundChannelCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnSoundChannelCount.StylizeFlag = true;
            this.BtnSoundChannelCount.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSoundChannelCount.SVGPath = "";
            this.BtnSoundChannelCount.TabIndex = 50;
            this.BtnSoundChannelCount.Text = "ByteOffset";
            this.BtnSoundChannelCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblSoundChannelCount
            // 
            this.LblSoundChannelCount.BackColor = System.Drawing.Color.Empty;
            this.LblSoundChannelCount.BorderColor = System.Drawing.Color.Black;
            this.LblSoundChannelCount.BorderThickness = 0;
            this.LblSoundChannelCount.CornerRadius = 0;
            this.LblSoundChannelCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSoundChannelCount.HighlightPrompt = defaultHighlightPrompt2;
            this.LblSoundChannelCount.IsOmittext = true;
            this.LblSoundChannelCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSoundChannelCount.Location = new System.Drawing.Point(10, 76);
            this.LblSoundChannelCount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblSoundChannelCount.MultyLineFlag = false;
            this.LblSoundChannelCount.Name = "LblSoundChannelCount";
            this.LblSoundChannelCount.Size = new System.Drawing.Size(160, 24);
            this.LblSoundChannelCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSoundChannelCount.StylizeFlag = true;
            this.LblSoundChannelCount.TabIndex = 49;
            this.LblSoundChannelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSoundChannelCount.Token = null;
            this.LblSoundChannelCount.ToolTip = false;
            // 
            // RbgSoundChannel
            // 
            this.RbgSoundChannel.BackColor = System.Drawing.Color.Black;
            this.RbgSoundChannel.BorderColor = System.Drawing.Color.Black;
            this.RbgSoundChannel.BorderThickness = 1;
            this.RbgSoundChannel.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgSoundChannel.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.RbgSoundChannel.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
            this.RbgSoundChannel.ButtonOffset = 0;
            this.RbgSoundChannel.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSoundChannel.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgSoundChannel.ChoosedButtonIndex = 0;
            this.RbgSoundChannel.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSoundChannel.ContentBackColor = System.Drawing.Color.Black;
            this.RbgSoundChannel.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgSoundChannel.FocusBorderColor = System.Drawing.Color.White;
            this.RbgSoundChannel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgSoundChannel.Height = 33;
            this.RbgSoundChannel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.RbgSoundChannel.Location = new System.Drawing.Point(413, 38);
            this.RbgSoundChannel.Name = "RbgSoundChannel";
            this.RbgSoundChannel.Padding = new System.Windows.Forms.Padding(1);
            this.RbgSoundChannel.Size = new System.Drawing.Size(172, 33);
            this.RbgSoundChannel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.RbgSoundChannel.StylizeFlag = true;
            this.RbgSoundChannel.TabIndex = 48;
            // 
            // LblSoundChannel
            // 
            this.LblSoundChannel.BackColor = System.Drawing.Color.Empty;
            this.LblSoundChannel.BorderColor = System.Drawing.Color.Black;
            this.LblSoundChannel.BorderThickness = 0;
            this.LblSoundChannel.CornerRadius = 0;
            this.LblSoundChannel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSoundChannel.HighlightPrompt = defaultHighlightPrompt3;
            this.LblSoundChannel.IsOmittext = true;
            this.LblSoundChannel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSoundChannel.Location = new System.Drawing.Point(413, 10);
            this.LblSoundChannel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblSoundChannel.MultyLineFlag = false;
            this.LblSoundChannel.Name = "LblSoundChannel";
            this.LblSoundChannel.Size = new System.Drawing.Size(160, 24);
            this.LblSoundChannel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSoundChannel.StylizeFlag = true;
            this.LblSoundChannel.TabIndex = 47;
            this.LblSoundChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSoundChannel.Token = null;
            this.LblSoundChannel.ToolTip = false;
            // 
            // RbgMSBLSB
            // 
            this.RbgMSBLSB.BackColor = System.Drawing.Color.Black;
            this.RbgMSBLSB.BorderColor = System.Drawing.Color.Black;
            this.RbgMSBLSB.BorderThickness = 1;
            this.RbgMSBLSB.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgMSBLSB.ButtonFont = null;
            radioButtonItem3.Icon = null;
            radioButtonItem3.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem3.Tag = null;
            radioButtonItem3.Text = "buttonItem";
            radioButtonItem4.Icon = null;
            radioButtonItem4.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem4.Tag = null;
            radioButtonItem4.Text = "buttonItem";
            this.RbgMSBLSB.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem3,
        radioButtonItem4};
            this.RbgMSBLSB.ButtonOffset = 0;
            this.RbgMSBLSB.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgMSBLSB.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgMSBLSB.ChoosedButtonIndex = 0;
            this.RbgMSBLSB.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgMSBLSB.ContentBackColor = System.Drawing.Color.Black;
            this.RbgMSBLSB.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgMSBLSB.FocusBorderColor = System.Drawing.Color.White;
            this.RbgMSBLSB.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgMSBLSB.Height = 33;
            this.RbgMSBLSB.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.RbgMSBLSB.Location = new System.Drawing.Point(215, 38);
            this.RbgMSBLSB.Name = "RbgMSBLSB";
            this.RbgMSBLSB.Padding = new System.Windows.Forms.Padding(1);
            this.RbgMSBLSB.Size = new System.Drawing.Size(140, 33);
            this.RbgMSBLSB.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.RbgMSBLSB.StylizeFlag = true;
            this.RbgMSBLSB.TabIndex = 46;
            // 
            // LblMSBLSB
            // 
            this.LblMSBLSB.BackColor = System.Drawing.Color.Empty;
            this.LblMSBLSB.BorderColor = System.Drawing.Color.Black;
            this.LblMSBLSB.BorderThickness = 0;
            this.LblMSBLSB.CornerRadius = 0;
            this.LblMSBLSB.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblMSBLSB.HighlightPrompt = defaultHighlightPrompt4;
            this.LblMSBLSB.IsOmittext = true;
            this.LblMSBLSB.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblMSBLSB.Location = new System.Drawing.Point(215, 10);
            this.LblMSBLSB.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblMSBLSB.MultyLineFlag = false;
            this.LblMSBLSB.Name = "LblMSBLSB";
            this.LblMSBLSB.Size = new System.Drawing.Size(140, 24);
            this.LblMSBLSB.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblMSBLSB.StylizeFlag = true;
            this.LblMSBLSB.TabIndex = 45;
            this.LblMSBLSB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblMSBLSB.Token = null;
            this.LblMSBLSB.ToolTip = false;
            // 
            // RbgDataPolarity
            // 
            this.RbgDataPolarity.BackColor = System.Drawing.Color.Black;
            this.RbgDataPolarity.BorderColor = System.Drawing.Color.Black;
            this.RbgDataPolarity.BorderThickness = 1;
            this.RbgDataPolarity.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgDataPolarity.ButtonFont = null;
            radioButtonItem5.Icon = null;
            radioButtonItem5.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem5.Tag = null;
            radioButtonItem5.Text = "buttonItem";
            radioButtonItem6.Icon = null;
            radioButtonItem6.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem6.Tag = null;
            radioButtonItem6.Text = "buttonItem";
            this.RbgDataPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem5,
        radioButtonItem6};
            this.RbgDataPolarity.ButtonOffset = 0;
            this.RbgDataPolarity.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDataPolarity.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgDataPolarity.ChoosedButtonIndex = 0;
            this.RbgDataPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgDataPolarity.ContentBackColor = System.Drawing.Color.Black;
            this.RbgDataPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgDataPolarity.FocusBorderColor = System.Drawing.Color.White;
            this.RbgDataPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgDataPolarity.Height = 33;
            this.RbgDataPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.RbgDataPolarity.Location = new System.Drawing.Point(413, 362);
            this.RbgDataPolarity.Name = "RbgDataPolarity";
            this.RbgDataPolarity.Padding = new System.Windows.Forms.Padding(1);
            this.RbgDataPolarity.Size = new System.Drawing.Size(140, 33);
            this.RbgDataPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.RbgDataPolarity.StylizeFlag = true;
            this.RbgDataPolarity.TabIndex = 44;
            // 
            // LblDataPolarity
            // 
            this.LblDataPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblDataPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblDataPolarity.BorderThickness = 0;
            this.LblDataPolarity.CornerRadius = 0;
            this.LblDataPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataPolarity.HighlightPrompt = defaultHighlightPrompt5;
            this.LblDataPolarity.IsOmittext = true;
            this.LblDataPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblDataPolarity.Location = new System.Drawing.Point(413, 334);
            this.LblDataPolarity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataPolarity.MultyLineFlag = false;
            this.LblDataPolarity.Name = "LblDataPolarity";
            this.LblDataPolarity.Size = new System.Drawing.Size(140, 24);
            this.LblDataPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblDataPolarity.StylizeFlag = true;
            this.LblDataPolarity.TabIndex = 43;
            this.LblDataPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataPolarity.Token = null;
            this.LblDataPolarity.ToolTip = false;
            // 
            // RbgClockEdge
            // 
            this.RbgClockEdge.BackColor = System.Drawing.Color.Black;
            this.RbgClockEdge.BorderColor = System.Drawing.Color.Black;
            this.RbgClockEdge.BorderThickness = 1;
            this.RbgClockEdge.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgClockEdge.ButtonFont = null;
            radioButtonItem7.Icon = null;
            radioButtonItem7.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem7.Tag = null;
            radioButtonItem7.Text = "buttonItem";
            radioButtonItem8.Icon = null;
            radioButtonItem8.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem8.Tag = null;
            radioButtonItem8.Text = "buttonItem";
            this.RbgClockEdge.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem7,
        radioButtonItem8};
            this.RbgClockEdge.ButtonOffset = 0;
            this.RbgClockEdge.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgClockEdge.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgClockEdge.ChoosedButtonIndex = 0;
            this.RbgClockEdge.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgClockEdge.ContentBackColor = System.Drawing.Color.Black;
            this.RbgClockEdge.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgClockEdge.FocusBorderColor = System.Drawing.Color.White;
            this.RbgClockEdge.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgClockEdge.Height = 33;
            this.RbgClockEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.RbgClockEdge.Location = new System.Drawing.Point(413, 229);
            this.RbgClockEdge.Name = "RbgClockEdge";
            this.RbgClockEdge.Padding = new System.Windows.Forms.Padding(1);
            this.RbgClockEdge.Size = new System.Drawing.Size(172, 33);
            this.RbgClockEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.RbgClockEdge.StylizeFlag = true;
            this.RbgClockEdge.TabIndex = 42;
            // 
            // LblClockEdge
            // 
            this.LblClockEdge.BackColor = System.Drawing.Color.Empty;
            this.LblClockEdge.BorderColor = System.Drawing.Color.Black;
            this.LblClockEdge.BorderThickness = 0;
            this.LblClockEdge.CornerRadius = 0;
            this.LblClockEdge.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblClockEdge.HighlightPrompt = defaultHighlightPrompt6;
            this.LblClockEdge.IsOmittext = true;
            this.LblClockEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblClockEdge.Location = new System.Drawing.Point(413, 200);
            this.LblClockEdge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblClockEdge.MultyLineFlag = false;
            this.LblClockEdge.Name = "LblClockEdge";
            this.LblClockEdge.Size = new System.Drawing.Size(180, 24);
            this.LblClockEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblClockEdge.StylizeFlag = true;
            this.LblClockEdge.TabIndex = 41;
            this.LblClockEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblClockEdge.Token = null;
            this.LblClockEdge.ToolTip = false;
            // 
            // RbgSyncPolarity
            // 
            this.RbgSyncPolarity.BackColor = System.Drawing.Color.Black;
            this.RbgSyncPolarity.BorderColor = System.Drawing.Color.Black;
            this.RbgSyncPolarity.BorderThickness = 1;
            this.RbgSyncPolarity.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgSyncPolarity.ButtonFont = null;
            radioButtonItem9.Icon = null;
            radioButtonItem9.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem9.Tag = null;
            radioButtonItem9.Text = "buttonItem";
            radioButtonItem10.Icon = null;
            radioButtonItem10.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem10.Tag = null;
            radioButtonItem10.Text = "buttonItem";
            this.RbgSyncPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem9,
        radioButtonItem10};
            this.RbgSyncPolarity.ButtonOffset = 0;
            this.RbgSyncPolarity.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSyncPolarity.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgSyncPolarity.ChoosedButtonIndex = 0;
            this.RbgSyncPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSyncPolarity.ContentBackColor = System.Drawing.Color.Black;
            this.RbgSyncPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgSyncPolarity.FocusBorderColor = System.Drawing.Color.White;
            this.RbgSyncPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgSyncPolarity.Height = 33;
            this.RbgSyncPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.RbgSyncPolarity.Location = new System.Drawing.Point(413, 289);
            this.RbgSyncPolarity.Name = "RbgSyncPolarity";
            this.RbgSyncPolarity.Padding = new System.Windows.Forms.Padding(1);
            this.RbgSyncPolarity.Size = new System.Drawing.Size(140, 33);
            this.RbgSyncPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.RbgSyncPolarity.StylizeFlag = true;
            this.RbgSyncPolarity.TabIndex = 40;
            // 
            // LblSyncPolarity
            // 
            this.LblSyncPolarity.BackColor = System.Drawing.Color.Empty;
            this.LblSyncPolarity.BorderColor = System.Drawing.Color.Black;
            this.LblSyncPolarity.BorderThickness = 0;
            this.LblSyncPolarity.CornerRadius = 0;
            this.LblSyncPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSyncPolarity.HighlightPrompt = defaultHighlightPrompt7;
            this.LblSyncPolarity.IsOmittext = true;
            this.LblSyncPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSyncPolarity.Location = new System.Drawing.Point(413, 260);
            this.LblSyncPolarity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblSyncPolarity.MultyLineFlag = false;
            this.LblSyncPolarity.Name = "LblSyncPolarity";
            this.LblSyncPolarity.Size = new System.Drawing.Size(180, 24);
            this.LblSyncPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSyncPolarity.StylizeFlag = true;
            this.LblSyncPolarity.TabIndex = 39;
            this.LblSyncPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSyncPolarity.Token = null;
            this.LblSyncPolarity.ToolTip = false;
            // 
            // CbxSubType
            // 
            this.CbxSubType.AutoSize = true;
            this.CbxSubType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSubType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSubType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSubType.DataSource = ((System.Collections.IList)(resources.GetObject("CbxSubType.DataSource")));
            this.CbxSubType.ExtText = "";
            this.CbxSubType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSubType.ForeColor = System.Drawing.Color.White;
            this.CbxSubType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSubType.Location = new System.Drawing.Point(10, 38);
            this.CbxSubType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSubType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSubType.Name = "CbxSubType";
            this.CbxSubType.SelectIndex = -1;
            this.CbxSubType.SelectValue = null;
            this.CbxSubType.Size = new System.Drawing.Size(140, 33);
            this.CbxSubType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.CbxSubType.StylizeFlag = true;
            this.CbxSubType.TabIndex = 38;
            // 
            // LblSubType
            // 
            this.LblSubType.BackColor = System.Drawing.Color.Empty;
            this.LblSubType.BorderColor = System.Drawing.Color.Black;
            this.LblSubType.BorderThickness = 0;
            this.LblSubType.CornerRadius = 0;
            this.LblSubType.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSubType.HighlightPrompt = defaultHighlightPrompt8;
            this.LblSubType.IsOmittext = true;
            this.LblSubType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSubType.Location = new System.Drawing.Point(10, 10);
            this.LblSubType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblSubType.MultyLineFlag = false;
            this.LblSubType.Name = "LblSubType";
            this.LblSubType.Size = new System.Drawing.Size(140, 24);
            this.LblSubType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSubType.StylizeFlag = true;
            this.LblSubType.TabIndex = 37;
            this.LblSubType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSubType.Token = null;
            this.LblSubType.ToolTip = false;
            // 
            // BtnSCLThreshold
            // 
            this.BtnSCLThreshold.Adjustable = false;
            this.BtnSCLThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnSCLThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnSCLThreshold.BorderThickness = 1;
            this.BtnSCLThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnSCLThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLThreshold.CornerRadius = 0;
            this.BtnSCLThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSCLThreshold.DaskArray = null;
            this.BtnSCLThreshold.DoubleClickEnable = true;
            this.BtnSCLThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSCLThreshold.FineEnable = true;
            this.BtnSCLThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnSCLThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnSCLThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnSCLThreshold.Height = 36;
            this.BtnSCLThreshold.Icon = null;
            this.BtnSCLThreshold.IconOffset = 10;
            this.BtnSCLThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSCLThreshold.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLThreshold.IsChoosed = false;
            this.BtnSCLThreshold.IsIndicatorShow = false;
            this.BtnSCLThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnSCLThreshold.Location = new System.Drawing.Point(215, 226);
            this.BtnSCLThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSCLThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.MouseInBorderThickness = 1;
            this.BtnSCLThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.Name = "BtnSCLThreshold";
            this.BtnSCLThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSCLThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.PressedBorderThickness = 1;
            this.BtnSCLThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSCLThreshold.Size = new System.Drawing.Size(140, 36);
            this.BtnSCLThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnSCLThreshold.StylizeFlag = true;
            this.BtnSCLThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSCLThreshold.SVGPath = "";
            this.BtnSCLThreshold.TabIndex = 60;
            this.BtnSCLThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblSCLThreshold
            // 
            this.LblSCLThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblSCLThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblSCLThreshold.BorderThickness = 0;
            this.LblSCLThreshold.CornerRadius = 0;
            this.LblSCLThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSCLThreshold.HighlightPrompt = defaultHighlightPrompt9;
            this.LblSCLThreshold.IsOmittext = true;
            this.LblSCLThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSCLThreshold.Location = new System.Drawing.Point(215, 201);
            this.LblSCLThreshold.MultyLineFlag = false;
            this.LblSCLThreshold.Name = "LblSCLThreshold";
            this.LblSCLThreshold.Size = new System.Drawing.Size(140, 23);
            this.LblSCLThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSCLThreshold.StylizeFlag = true;
            this.LblSCLThreshold.TabIndex = 59;
            this.LblSCLThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSCLThreshold.Token = null;
            this.LblSCLThreshold.ToolTip = false;
            // 
            // CbxSCL
            // 
            this.CbxSCL.AutoSize = true;
            this.CbxSCL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSCL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSCL.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSCL.DataSource = ((System.Collections.IList)(resources.GetObject("CbxSCL.DataSource")));
            this.CbxSCL.ExtText = "";
            this.CbxSCL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSCL.ForeColor = System.Drawing.Color.White;
            this.CbxSCL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSCL.Items = new string[] {
        "C1",
        "C2",
        "C3",
        "C4"};
            this.CbxSCL.Location = new System.Drawing.Point(8, 229);
            this.CbxSCL.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSCL.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSCL.Name = "CbxSCL";
            this.CbxSCL.SelectIndex = 0;
            this.CbxSCL.SelectValue = 0;
            this.CbxSCL.Size = new System.Drawing.Size(140, 33);
            this.CbxSCL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.CbxSCL.StylizeFlag = true;
            this.CbxSCL.TabIndex = 58;
            // 
            // LblSCL
            // 
            this.LblSCL.BackColor = System.Drawing.Color.Empty;
            this.LblSCL.BorderColor = System.Drawing.Color.Black;
            this.LblSCL.BorderThickness = 0;
            this.LblSCL.CornerRadius = 0;
            this.LblSCL.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSCL.HighlightPrompt = defaultHighlightPrompt10;
            this.LblSCL.IsOmittext = true;
            this.LblSCL.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSCL.Location = new System.Drawing.Point(8, 200);
            this.LblSCL.MultyLineFlag = false;
            this.LblSCL.Name = "LblSCL";
            this.LblSCL.Size = new System.Drawing.Size(140, 23);
            this.LblSCL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSCL.StylizeFlag = true;
            this.LblSCL.TabIndex = 57;
            this.LblSCL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSCL.Token = null;
            this.LblSCL.ToolTip = false;
            // 
            // BtnWSThreshold
            // 
            this.BtnWSThreshold.Adjustable = false;
            this.BtnWSThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnWSThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnWSThreshold.BorderThickness = 1;
            this.BtnWSThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnWSThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnWSThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnWSThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnWSThreshold.CornerRadius = 0;
            this.BtnWSThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnWSThreshold.DaskArray = null;
            this.BtnWSThreshold.DoubleClickEnable = true;
            this.BtnWSThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnWSThreshold.FineEnable = true;
            this.BtnWSThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnWSThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnWSThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnWSThreshold.Height = 36;
            this.BtnWSThreshold.Icon = null;
            this.BtnWSThreshold.IconOffset = 10;
            this.BtnWSThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnWSThreshold.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnWSThreshold.IsChoosed = false;
            this.BtnWSThreshold.IsIndicatorShow = false;
            this.BtnWSThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnWSThreshold.Location = new System.Drawing.Point(215, 289);
            this.BtnWSThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnWSThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.MouseInBorderThickness = 1;
            this.BtnWSThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.Name = "BtnWSThreshold";
            this.BtnWSThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnWSThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.PressedBorderThickness = 1;
            this.BtnWSThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnWSThreshold.Size = new System.Drawing.Size(140, 36);
            this.BtnWSThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnWSThreshold.StylizeFlag = true;
            this.BtnWSThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnWSThreshold.SVGPath = "";
            this.BtnWSThreshold.TabIndex = 64;
            this.BtnWSThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblWsThreshold
            // 
            this.LblWsThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblWsThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblWsThreshold.BorderThickness = 0;
            this.LblWsThreshold.CornerRadius = 0;
            this.LblWsThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblWsThreshold.HighlightPrompt = defaultHighlightPrompt11;
            this.LblWsThreshold.IsOmittext = true;
            this.LblWsThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblWsThreshold.Location = new System.Drawing.Point(215, 264);
            this.LblWsThreshold.MultyLineFlag = false;
            this.LblWsThreshold.Name = "LblWsThreshold";
            this.LblWsThreshold.Size = new System.Drawing.Size(140, 23);
            this.LblWsThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblWsThreshold.StylizeFlag = true;
            this.LblWsThreshold.TabIndex = 63;
            this.LblWsThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblWsThreshold.Token = null;
            this.LblWsThreshold.ToolTip = false;
            // 
            // CbxWS
            // 
            this.CbxWS.AutoSize = true;
            this.CbxWS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxWS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxWS.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxWS.DataSource = ((System.Collections.IList)(resources.GetObject("CbxWS.DataSource")));
            this.CbxWS.ExtText = "";
            this.CbxWS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxWS.ForeColor = System.Drawing.Color.White;
            this.CbxWS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxWS.Items = new string[] {
        "C1",
        "C2",
        "C3",
        "C4"};
            this.CbxWS.Location = new System.Drawing.Point(8, 292);
            this.CbxWS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxWS.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxWS.Name = "CbxWS";
            this.CbxWS.SelectIndex = 0;
            this.CbxWS.SelectValue = 0;
            this.CbxWS.Size = new System.Drawing.Size(140, 33);
            this.CbxWS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.CbxWS.StylizeFlag = true;
            this.CbxWS.TabIndex = 62;
            // 
            // LblWS
            // 
            this.LblWS.BackColor = System.Drawing.Color.Empty;
            this.LblWS.BorderColor = System.Drawing.Color.Black;
            this.LblWS.BorderThickness = 0;
            this.LblWS.CornerRadius = 0;
            this.LblWS.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblWS.HighlightPrompt = defaultHighlightPrompt12;
            this.LblWS.IsOmittext = true;
            this.LblWS.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblWS.Location = new System.Drawing.Point(8, 264);
            this.LblWS.MultyLineFlag = false;
            this.LblWS.Name = "LblWS";
            this.LblWS.Size = new System.Drawing.Size(140, 23);
            this.LblWS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblWS.StylizeFlag = true;
            this.LblWS.TabIndex = 61;
            this.LblWS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblWS.Token = null;
            this.LblWS.ToolTip = false;
            // 
            // BtnSDAThreshold
            // 
            this.BtnSDAThreshold.Adjustable = false;
            this.BtnSDAThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnSDAThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnSDAThreshold.BorderThickness = 1;
            this.BtnSDAThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnSDAThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.CornerRadius = 0;
            this.BtnSDAThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSDAThreshold.DaskArray = null;
            this.BtnSDAThreshold.DoubleClickEnable = true;
            this.BtnSDAThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSDAThreshold.FineEnable = true;
            this.BtnSDAThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnSDAThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnSDAThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnSDAThreshold.Height = 36;
            this.BtnSDAThreshold.Icon = null;
            this.BtnSDAThreshold.IconOffset = 10;
            this.BtnSDAThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSDAThreshold.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.IsChoosed = false;
            this.BtnSDAThreshold.IsIndicatorShow = false;
            this.BtnSDAThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnSDAThreshold.Location = new System.Drawing.Point(215, 359);
            this.BtnSDAThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSDAThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.MouseInBorderThickness = 1;
            this.BtnSDAThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.Name = "BtnSDAThreshold";
            this.BtnSDAThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSDAThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.PressedBorderThickness = 1;
            this.BtnSDAThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDAThreshold.Size = new System.Drawing.Size(140, 36);
            this.BtnSDAThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnSDAThreshold.StylizeFlag = true;
            this.BtnSDAThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSDAThreshold.SVGPath = "";
            this.BtnSDAThreshold.TabIndex = 68;
            this.BtnSDAThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblSDAThreshold
            // 
            this.LblSDAThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblSDAThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblSDAThreshold.BorderThickness = 0;
            this.LblSDAThreshold.CornerRadius = 0;
            this.LblSDAThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSDAThreshold.HighlightPrompt = defaultHighlightPrompt13;
            this.LblSDAThreshold.IsOmittext = true;
            this.LblSDAThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSDAThreshold.Location = new System.Drawing.Point(215, 334);
            this.LblSDAThreshold.MultyLineFlag = false;
            this.LblSDAThreshold.Name = "LblSDAThreshold";
            this.LblSDAThreshold.Size = new System.Drawing.Size(140, 23);
            this.LblSDAThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSDAThreshold.StylizeFlag = true;
            this.LblSDAThreshold.TabIndex = 67;
            this.LblSDAThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDAThreshold.Token = null;
            this.LblSDAThreshold.ToolTip = false;
            // 
            // CbxSDA
            // 
            this.CbxSDA.AutoSize = true;
            this.CbxSDA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSDA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSDA.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSDA.DataSource = ((System.Collections.IList)(resources.GetObject("CbxSDA.DataSource")));
            this.CbxSDA.ExtText = "";
            this.CbxSDA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSDA.ForeColor = System.Drawing.Color.White;
            this.CbxSDA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSDA.Items = new string[] {
        "C1",
        "C2",
        "C3",
        "C4"};
            this.CbxSDA.Location = new System.Drawing.Point(8, 359);
            this.CbxSDA.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxSDA.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSDA.Name = "CbxSDA";
            this.CbxSDA.SelectIndex = 0;
            this.CbxSDA.SelectValue = 0;
            this.CbxSDA.Size = new System.Drawing.Size(140, 33);
            this.CbxSDA.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.CbxSDA.StylizeFlag = true;
            this.CbxSDA.TabIndex = 66;
            // 
            // LblSDA
            // 
            this.LblSDA.BackColor = System.Drawing.Color.Empty;
            this.LblSDA.BorderColor = System.Drawing.Color.Black;
            this.LblSDA.BorderThickness = 0;
            this.LblSDA.CornerRadius = 0;
            this.LblSDA.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSDA.HighlightPrompt = defaultHighlightPrompt14;
            this.LblSDA.IsOmittext = true;
            this.LblSDA.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblSDA.Location = new System.Drawing.Point(7, 334);
            this.LblSDA.MultyLineFlag = false;
            this.LblSDA.Name = "LblSDA";
            this.LblSDA.Size = new System.Drawing.Size(140, 23);
            this.LblSDA.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblSDA.StylizeFlag = true;
            this.LblSDA.TabIndex = 65;
            this.LblSDA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDA.Token = null;
            this.LblSDA.ToolTip = false;
            // 
            // LblBitDelay
            // 
            this.LblBitDelay.BackColor = System.Drawing.Color.Empty;
            this.LblBitDelay.BorderColor = System.Drawing.Color.Black;
            this.LblBitDelay.BorderThickness = 0;
            this.LblBitDelay.CornerRadius = 0;
            this.LblBitDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblBitDelay.HighlightPrompt = defaultHighlightPrompt15;
            this.LblBitDelay.IsOmittext = true;
            this.LblBitDelay.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblBitDelay.Location = new System.Drawing.Point(413, 136);
            this.LblBitDelay.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblBitDelay.MultyLineFlag = false;
            this.LblBitDelay.Name = "LblBitDelay";
            this.LblBitDelay.Size = new System.Drawing.Size(140, 24);
            this.LblBitDelay.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblBitDelay.StylizeFlag = true;
            this.LblBitDelay.TabIndex = 49;
            this.LblBitDelay.Text = "位延迟";
            this.LblBitDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblBitDelay.Token = null;
            this.LblBitDelay.ToolTip = false;
            // 
            // BtnBitDelay
            // 
            this.BtnBitDelay.Adjustable = false;
            this.BtnBitDelay.BackColor = System.Drawing.Color.Transparent;
            this.BtnBitDelay.BorderColor = System.Drawing.Color.Black;
            this.BtnBitDelay.BorderThickness = 1;
            this.BtnBitDelay.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnBitDelay.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnBitDelay.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnBitDelay.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnBitDelay.CornerRadius = 0;
            this.BtnBitDelay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnBitDelay.DaskArray = null;
            this.BtnBitDelay.DoubleClickEnable = true;
            this.BtnBitDelay.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnBitDelay.FineEnable = true;
            this.BtnBitDelay.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnBitDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnBitDelay.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnBitDelay.Height = 33;
            this.BtnBitDelay.Icon = null;
            this.BtnBitDelay.IconOffset = 10;
            this.BtnBitDelay.IconSize = new System.Drawing.Size(24, 24);
            this.BtnBitDelay.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnBitDelay.IsChoosed = false;
            this.BtnBitDelay.IsIndicatorShow = false;
            this.BtnBitDelay.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnBitDelay.Location = new System.Drawing.Point(413, 163);
            this.BtnBitDelay.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnBitDelay.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnBitDelay.MouseInBorderThickness = 1;
            this.BtnBitDelay.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnBitDelay.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnBitDelay.Name = "BtnBitDelay";
            this.BtnBitDelay.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnBitDelay.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnBitDelay.PressedBorderThickness = 1;
            this.BtnBitDelay.PressedForeColor = System.Drawing.Color.Black;
            this.BtnBitDelay.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnBitDelay.Size = new System.Drawing.Size(172, 33);
            this.BtnBitDelay.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnBitDelay.StylizeFlag = true;
            this.BtnBitDelay.SVGForeColor = System.Drawing.Color.Black;
            this.BtnBitDelay.SVGPath = "";
            this.BtnBitDelay.TabIndex = 50;
            this.BtnBitDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnBitDelay.Visible = false;
            // 
            // LblClockBitNumber
            // 
            this.LblClockBitNumber.BackColor = System.Drawing.Color.Empty;
            this.LblClockBitNumber.BorderColor = System.Drawing.Color.Black;
            this.LblClockBitNumber.BorderThickness = 0;
            this.LblClockBitNumber.CornerRadius = 0;
            this.LblClockBitNumber.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblClockBitNumber.HighlightPrompt = defaultHighlightPrompt16;
            this.LblClockBitNumber.IsOmittext = true;
            this.LblClockBitNumber.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblClockBitNumber.Location = new System.Drawing.Point(413, 74);
            this.LblClockBitNumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblClockBitNumber.MultyLineFlag = false;
            this.LblClockBitNumber.Name = "LblClockBitNumber";
            this.LblClockBitNumber.Size = new System.Drawing.Size(140, 24);
            this.LblClockBitNumber.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblClockBitNumber.StylizeFlag = true;
            this.LblClockBitNumber.TabIndex = 49;
            this.LblClockBitNumber.Text = "每通道时钟位";
            this.LblClockBitNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblClockBitNumber.Token = null;
            this.LblClockBitNumber.ToolTip = false;
            // 
            // BtnClockBitNumber
            // 
            this.BtnClockBitNumber.Adjustable = false;
            this.BtnClockBitNumber.BackColor = System.Drawing.Color.Transparent;
            this.BtnClockBitNumber.BorderColor = System.Drawing.Color.Black;
            this.BtnClockBitNumber.BorderThickness = 1;
            this.BtnClockBitNumber.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClockBitNumber.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnClockBitNumber.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClockBitNumber.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClockBitNumber.CornerRadius = 0;
            this.BtnClockBitNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClockBitNumber.DaskArray = null;
            this.BtnClockBitNumber.DoubleClickEnable = true;
            this.BtnClockBitNumber.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnClockBitNumber.FineEnable = true;
            this.BtnClockBitNumber.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnClockBitNumber.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnClockBitNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnClockBitNumber.Height = 33;
            this.BtnClockBitNumber.Icon = null;
            this.BtnClockBitNumber.IconOffset = 10;
            this.BtnClockBitNumber.IconSize = new System.Drawing.Size(24, 24);
            this.BtnClockBitNumber.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClockBitNumber.IsChoosed = false;
            this.BtnClockBitNumber.IsIndicatorShow = false;
            this.BtnClockBitNumber.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnClockBitNumber.Location = new System.Drawing.Point(413, 100);
            this.BtnClockBitNumber.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnClockBitNumber.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnClockBitNumber.MouseInBorderThickness = 1;
            this.BtnClockBitNumber.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnClockBitNumber.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClockBitNumber.Name = "BtnClockBitNumber";
            this.BtnClockBitNumber.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnClockBitNumber.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnClockBitNumber.PressedBorderThickness = 1;
            this.BtnClockBitNumber.PressedForeColor = System.Drawing.Color.Black;
            this.BtnClockBitNumber.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClockBitNumber.Size = new System.Drawing.Size(172, 33);
            this.BtnClockBitNumber.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnClockBitNumber.StylizeFlag = true;
            this.BtnClockBitNumber.SVGForeColor = System.Drawing.Color.Black;
            this.BtnClockBitNumber.SVGPath = "";
            this.BtnClockBitNumber.TabIndex = 50;
            this.BtnClockBitNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnClockBitNumber.Visible = false;
            // 
            // LblClkNumberPerChannl
            // 
            this.LblClkNumberPerChannl.BackColor = System.Drawing.Color.Empty;
            this.LblClkNumberPerChannl.BorderColor = System.Drawing.Color.Black;
            this.LblClkNumberPerChannl.BorderThickness = 0;
            this.LblClkNumberPerChannl.CornerRadius = 0;
            this.LblClkNumberPerChannl.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblClkNumberPerChannl.HighlightPrompt = defaultHighlightPrompt17;
            this.LblClkNumberPerChannl.IsOmittext = true;
            this.LblClkNumberPerChannl.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.LblClkNumberPerChannl.Location = new System.Drawing.Point(215, 137);
            this.LblClkNumberPerChannl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblClkNumberPerChannl.MultyLineFlag = false;
            this.LblClkNumberPerChannl.Name = "LblClkNumberPerChannl";
            this.LblClkNumberPerChannl.Size = new System.Drawing.Size(180, 24);
            this.LblClkNumberPerChannl.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.LblClkNumberPerChannl.StylizeFlag = true;
            this.LblClkNumberPerChannl.TabIndex = 49;
            this.LblClkNumberPerChannl.Text = "每帧通道数";
            this.LblClkNumberPerChannl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblClkNumberPerChannl.Token = null;
            this.LblClkNumberPerChannl.ToolTip = false;
            this.LblClkNumberPerChannl.Visible = false;
            // 
            // BtnClkNumberPerChannl
            // 
            this.BtnClkNumberPerChannl.Adjustable = false;
            this.BtnClkNumberPerChannl.BackColor = System.Drawing.Color.Transparent;
            this.BtnClkNumberPerChannl.BorderColor = System.Drawing.Color.Black;
            this.BtnClkNumberPerChannl.BorderThickness = 1;
            this.BtnClkNumberPerChannl.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClkNumberPerChannl.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnClkNumberPerChannl.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClkNumberPerChannl.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClkNumberPerChannl.CornerRadius = 0;
            this.BtnClkNumberPerChannl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClkNumberPerChannl.DaskArray = null;
            this.BtnClkNumberPerChannl.DoubleClickEnable = true;
            this.BtnClkNumberPerChannl.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnClkNumberPerChannl.FineEnable = true;
            this.BtnClkNumberPerChannl.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnClkNumberPerChannl.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnClkNumberPerChannl.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnClkNumberPerChannl.Height = 33;
            this.BtnClkNumberPerChannl.Icon = null;
            this.BtnClkNumberPerChannl.IconOffset = 10;
            this.BtnClkNumberPerChannl.IconSize = new System.Drawing.Size(24, 24);
            this.BtnClkNumberPerChannl.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnClkNumberPerChannl.IsChoosed = false;
            this.BtnClkNumberPerChannl.IsIndicatorShow = false;
            this.BtnClkNumberPerChannl.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.MenuOne;
            this.BtnClkNumberPerChannl.Location = new System.Drawing.Point(215, 163);
            this.BtnClkNumberPerChannl.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnClkNumberPerChannl.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnClkNumberPerChannl.MouseInBorderThickness = 1;
            this.BtnClkNumberPerChannl.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnClkNumberPerChannl.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClkNumberPerChannl.Name = "BtnClkNumberPerChannl";
            this.BtnClkNumberPerChannl.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnClkNumberPerChannl.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnClkNumberPerChannl.PressedBorderThickness = 1;
            this.BtnClkNumberPerChannl.PressedForeColor = System.Drawing.Color.Black;
            this.BtnClkNumberPerChannl.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnClkNumberPerChannl.Size = new System.Drawing.Size(172, 33);
            this.BtnClkNumberPerChannl.StyleFlags = GarviMex.UserControls.Style.StyleFlag.BaseStyle;
            this.BtnClkNumberPerChannl.StylizeFlag = true;
            this.BtnClkNumberPerChannl.SVGForeColor = System.Drawing.Color.Black;
            this.BtnClkNumberPerChannl.SVGPath = "";
            this.BtnClkNumberPerChannl.TabIndex = 50;
            this.BtnClkNumberPerChannl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnClkNumberPerChannl.Visible = false;
            // 
            // AudioBusSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnSDAThreshold);
            this.Controls.Add(this.LblSDAThreshold);
            this.Controls.Add(this.CbxSDA);
            this.Controls.Add(this.LblSDA);
            this.Controls.Add(this.BtnWSThreshold);
            this.Controls.Add(this.LblWsThreshold);
            this.Controls.Add(this.CbxWS);
            this.Controls.Add(this.LblWS);
            this.Controls.Add(this.BtnSCLThreshold);
            this.Controls.Add(this.LblSCLThreshold);
            this.Controls.Add(this.CbxSCL);
            this.Controls.Add(this.LblSCL);
            this.Controls.Add(this.BtnDataBitCount);
            this.Controls.Add(this.LblDataBitCount);
            this.Controls.Add(this.BtnSoundChannelCount);
            this.Controls.Add(this.LblSoundChannelCount);
            this.Controls.Add(this.RbgSoundChannel);
            this.Controls.Add(this.LblSoundChannel);
            this.Controls.Add(this.RbgMSBLSB);
            this.Controls.Add(this.LblMSBLSB);
            this.Controls.Add(this.RbgDataPolarity);
            this.Controls.Add(this.LblDataPolarity);
            this.Controls.Add(this.RbgClockEdge);
            this.Controls.Add(this.LblClockEdge);
            this.Controls.Add(this.RbgSyncPolarity);
            this.Controls.Add(this.LblSyncPolarity);
            this.Controls.Add(this.CbxSubType);
            this.Controls.Add(this.LblSubType);
            this.Controls.Add(this.LblBitDelay);
            this.Controls.Add(this.BtnBitDelay);
            this.Controls.Add(this.LblClockBitNumber);
            this.Controls.Add(this.BtnClockBitNumber);
            this.Controls.Add(this.LblClkNumberPerChannl);
            this.Controls.Add(this.BtnClkNumberPerChannl);
            this.Name = "AudioBusSetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarviMex.UserControls.GarviMexIconButton BtnDataBitCount;
        private GarviMex.UserControls.GarviMexLabel LblDataBitCount;
        private GarviMex.UserControls.GarviMexIconButton BtnSoundChannelCount;
        private GarviMex.UserControls.GarviMexLabel LblSoundChannelCount;
        private GarviMex.UserControls.UIRadioButtonGroup RbgSoundChannel;
        private GarviMex.UserControls.GarviMexLabel LblSoundChannel;
        private GarviMex.UserControls.UIRadioButtonGroup RbgMSBLSB;
        private GarviMex.UserControls.GarviMexLabel LblMSBLSB;
        private GarviMex.UserControls.UIRadioButtonGroup RbgDataPolarity;
        private GarviMex.UserControls.GarviMexLabel LblDataPolarity;
        private GarviMex.UserControls.UIRadioButtonGroup RbgClockEdge;
        private GarviMex.UserControls.GarviMexLabel LblClockEdge;
        private GarviMex.UserControls.UIRadioButtonGroup RbgSyncPolarity;
        private GarviMex.UserControls.GarviMexLabel LblSyncPolarity;
        private GarviMex.UserControls.SelectComboBox CbxSubType;
        private GarviMex.UserControls.GarviMexLabel LblSubType;
        private GarviMex.UserControls.GarviMexIconButton BtnSCLThreshold;
        private GarviMex.UserControls.GarviMexLabel LblSCLThreshold;
        private GarviMex.UserControls.SelectComboBox CbxSCL;
        private GarviMex.UserControls.GarviMexLabel LblSCL;
        private GarviMex.UserControls.GarviMexIconButton BtnWSThreshold;
        private GarviMex.UserControls.GarviMexLabel LblWsThreshold;
        private GarviMex.UserControls.SelectComboBox CbxWS;
        private GarviMex.UserControls.GarviMexLabel LblWS;
        private GarviMex.UserControls.GarviMexIconButton BtnSDAThreshold;
        private GarviMex.UserControls.GarviMexLabel LblSDAThreshold;
        private GarviMex.UserControls.SelectComboBox CbxSDA;
        private GarviMex.UserControls.GarviMexLabel LblSDA;
        private GarviMex.UserControls.GarviMexLabel LblBitDelay;
        private GarviMex.UserControls.GarviMexIconButton BtnBitDelay;
        private GarviMex.UserControls.GarviMexLabel LblClockBitNumber;
        private GarviMex.UserControls.GarviMexIconButton BtnClockBitNumber;
        private GarviMex.UserControls.GarviMexLabel LblClkNumberPerChannl;
        private GarviMex.UserControls.GarviMexIconButton garvimexIconButton1;
        private GarviMex.UserControls.GarviMexIconButton BtnClkNumberPerChannl;
    }
}
