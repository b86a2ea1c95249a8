namespace GarviMex.Protocol.FlexRay
{
    partial class FlexRayDataPage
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
            Presenter?.TryRemoveView(this);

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
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle4 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnDataH = new GarviMex.UserControls.GarviMexIconButton();
            this.LblDataH = new GarviMex.UserControls.GarviMexLabel();
            this.BtnDataL = new GarviMex.UserControls.GarviMexIconButton();
            this.LblDataL = new GarviMex.UserControls.GarviMexLabel();
            this.BtnTrigDataLen = new GarviMex.UserControls.GarviMexNumericEditBox();
            this.LblTrigDataLen = new GarviMex.UserControls.GarviMexLabel();
            this.ChkByteOffset = new GarviMex.UserControls.GarviMexSwitchButton();
            this.LblByteOffsetLen = new GarviMex.UserControls.GarviMexLabel();
            this.BtnByteOffsetLen = new GarviMex.UserControls.GarviMexNumericEditBox();
            this.LblByteOffset = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnDataH
            // 
            this.BtnDataH.Adjustable = false;
            this.BtnDataH.BackColor = System.Drawing.Color.Transparent;
            this.BtnDataH.BorderColor = System.Drawing.Color.Black;
            this.BtnDataH.BorderThickness = 1;
            this.BtnDataH.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataH.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnDataH.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataH.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataH.CornerRadius = 0;
            this.BtnDataH.DaskArray = null;
            this.BtnDataH.DoubleClickEnable = true;
            this.BtnDataH.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnDataH.FineEnable = false;
            this.BtnDataH.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnDataH.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnDataH.Height = 36;
            this.BtnDataH.Icon = null;
            this.BtnDataH.IconOffset = 10;
            this.BtnDataH.IconSize = new System.Drawing.Size(24, 24);
            this.BtnDataH.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataH.IsChoosed = false;
            this.BtnDataH.IsIndicatorShow = false;
            this.BtnDataH.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.BtnDataH.Location = new System.Drawing.Point(245, 97);
            this.BtnDataH.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnDataH.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnDataH.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnDataH.MouseInBorderThickness = 1;
            this.BtnDataH.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnDataH.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataH.Name = "BtnDataH";
            this.BtnDataH.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnDataH.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnDataH.PressedBorderThickness = 1;
            this.BtnDataH.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnDataH.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataH.Size = new System.Drawing.Size(300, 36);
            this.BtnDataH.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.BtnDataH.StylizeFlag = true;
            this.BtnDataH.SVGForeColor = System.Drawing.Color.Black;
            this.BtnDataH.SVGPath = "";
            this.BtnDataH.TabIndex = 16;
            this.BtnDataH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnDataH.Click += new System.EventHandler(this.BtnDataH_Click);
            // 
            // LblDataH
            // 
            this.LblDataH.BackColor = System.Drawing.Color.Empty;
            this.LblDataH.BorderColor = System.Drawing.Color.Black;
            this.LblDataH.BorderThickness = 0;
            this.LblDataH.CornerRadius = 0;
            this.LblDataH.IsOmittext = true;
            this.LblDataH.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataH.HighlightPrompt = defaultHighlightPrompt1;
            this.LblDataH.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.LblDataH.Location = new System.Drawing.Point(245, 70);
            this.LblDataH.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataH.MultyLineFlag = false;
            this.LblDataH.Name = "LblDataH";
            this.LblDataH.Size = new System.Drawing.Size(300, 26);
            this.LblDataH.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.LblDataH.StylizeFlag = true;
            this.LblDataH.TabIndex = 15;
            this.LblDataH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataH.Token = null;
            // 
            // BtnDataL
            // 
            this.BtnDataL.Adjustable = false;
            this.BtnDataL.BackColor = System.Drawing.Color.Transparent;
            this.BtnDataL.BorderColor = System.Drawing.Color.Black;
            this.BtnDataL.BorderThickness = 1;
            this.BtnDataL.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataL.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnDataL.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataL.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataL.CornerRadius = 0;
            this.BtnDataL.DaskArray = null;
            this.BtnDataL.DoubleClickEnable = true;
            this.BtnDataL.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnDataL.FineEnable = false;
            this.BtnDataL.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnDataL.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnDataL.Height = 36;
            this.BtnDataL.Icon = null;
            this.BtnDataL.IconOffset = 10;
            this.BtnDataL.IconSize = new System.Drawing.Size(24, 24);
            this.BtnDataL.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnDataL.IsChoosed = false;
            this.BtnDataL.IsIndicatorShow = false;
            this.BtnDataL.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.BtnDataL.Location = new System.Drawing.Point(245, 30);
            this.BtnDataL.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnDataL.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnDataL.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnDataL.MouseInBorderThickness = 1;
            this.BtnDataL.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnDataL.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataL.Name = "BtnDataL";
            this.BtnDataL.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnDataL.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnDataL.PressedBorderThickness = 1;
            this.BtnDataL.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnDataL.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataL.Size = new System.Drawing.Size(300, 36);
            this.BtnDataL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.BtnDataL.StylizeFlag = true;
            this.BtnDataL.SVGForeColor = System.Drawing.Color.Black;
            this.BtnDataL.SVGPath = "";
            this.BtnDataL.TabIndex = 16;
            this.BtnDataL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnDataL.Click += new System.EventHandler(this.BtnDataL_Click);
            // 
            // LblDataL
            // 
            this.LblDataL.BackColor = System.Drawing.Color.Empty;
            this.LblDataL.BorderColor = System.Drawing.Color.Black;
            this.LblDataL.BorderThickness = 0;
            this.LblDataL.CornerRadius = 0;
            this.LblDataL.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataL.HighlightPrompt = defaultHighlightPrompt1;
            this.LblDataL.IsOmittext = true;
            this.LblDataL.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.LblDataL.Location = new System.Drawing.Point(245, 3);
            this.LblDataL.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataL.MultyLineFlag = false;
            this.LblDataL.Name = "LblDataL";
            this.LblDataL.Size = new System.Drawing.Size(300, 26);
            this.LblDataL.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.LblDataL.StylizeFlag = true;
            this.LblDataL.TabIndex = 15;
            this.LblDataL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataL.Token = null;
            // 
            // BtnTrigDataLen
            // 
            this.BtnTrigDataLen.AddButtonImg = null;
            buttonBaseStyle1.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle1.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle1.BorderThickness = 2;
            buttonBaseStyle1.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseClickStyle = buttonBaseStyle1;
            buttonBaseStyle2.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle2.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle2.BorderThickness = 2;
            buttonBaseStyle2.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseInStyle = buttonBaseStyle2;
            buttonBaseStyle3.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle3.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle3.BorderThickness = 0;
            buttonBaseStyle3.ForeColor = System.Drawing.Color.White;
            buttonStyle1.NomalStyle = buttonBaseStyle3;
            this.BtnTrigDataLen.AddButtonStyle = buttonStyle1;
            this.BtnTrigDataLen.Adjustable = false;
            this.BtnTrigDataLen.AllwaysShowFocusImage = false;
            this.BtnTrigDataLen.BackColor = System.Drawing.Color.Transparent;
            this.BtnTrigDataLen.BorderColor = System.Drawing.Color.Black;
            this.BtnTrigDataLen.BorderThickness = 1;
            this.BtnTrigDataLen.ClickedBorderColor = System.Drawing.Color.White;
            this.BtnTrigDataLen.DisableHoldOnInput = false;
            this.BtnTrigDataLen.DoubleClickEnable = false;
            this.BtnTrigDataLen.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnTrigDataLen.FineEnable = false;
            this.BtnTrigDataLen.FocusBoederColor = System.Drawing.Color.Black;
            this.BtnTrigDataLen.FocusForeColor = System.Drawing.Color.Blue;
            this.BtnTrigDataLen.FocusImage = null;
            this.BtnTrigDataLen.FocusImagePosition = GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.Right;
            this.BtnTrigDataLen.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.BtnTrigDataLen.ForeColor = System.Drawing.Color.Black;
            this.BtnTrigDataLen.Height = 36;
            this.BtnTrigDataLen.HoldOnSpeedLevel = ((byte)(1));
            this.BtnTrigDataLen.IconWidthProportion = 1F;
            this.BtnTrigDataLen.Interval = 1D;
            this.BtnTrigDataLen.IsFocusClicked = false;
            this.BtnTrigDataLen.LanguageKey = null;
            this.BtnTrigDataLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.BtnTrigDataLen.Location = new System.Drawing.Point(10, 30);
            this.BtnTrigDataLen.MaxValue = double.MaxValue;
            this.BtnTrigDataLen.MinValue = double.MinValue;
            this.BtnTrigDataLen.Name = "BtnTrigDataLen";
            this.BtnTrigDataLen.Size = new System.Drawing.Size(180, 36);
            this.BtnTrigDataLen.StringFormatFunc = null;
            this.BtnTrigDataLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.BtnTrigDataLen.StylizeFlag = true;
            this.BtnTrigDataLen.SubButtonImg = null;
            buttonBaseStyle4.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle4.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle4.BorderThickness = 2;
            buttonBaseStyle4.ForeColor = System.Drawing.Color.White;
            buttonStyle2.MouseClickStyle = buttonBaseStyle4;
            buttonBaseStyle5.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle5.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle5.BorderThickness = 2;
            buttonBaseStyle5.ForeColor = System.Drawing.Color.White;
            buttonStyle2.MouseInStyle = buttonBaseStyle5;
            buttonBaseStyle6.BackColor = System.Drawing.Color.Blue;
            buttonBaseStyle6.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle6.BorderThickness = 0;
            buttonBaseStyle6.ForeColor = System.Drawing.Color.White;
            buttonStyle2.NomalStyle = buttonBaseStyle6;
            this.BtnTrigDataLen.SubButtonStyle = buttonStyle2;
            this.BtnTrigDataLen.TabIndex = 18;
            this.BtnTrigDataLen.Value = 0D;
            // 
            // LblTrigDataLen
            // 
            this.LblTrigDataLen.BackColor = System.Drawing.Color.Empty;
            this.LblTrigDataLen.BorderColor = System.Drawing.Color.Black;
            this.LblTrigDataLen.BorderThickness = 0;
            this.LblTrigDataLen.CornerRadius = 0;
            this.LblTrigDataLen.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblTrigDataLen.HighlightPrompt = defaultHighlightPrompt2;
            this.LblTrigDataLen.IsOmittext = true;
            this.LblTrigDataLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.LblTrigDataLen.Location = new System.Drawing.Point(10, 3);
            this.LblTrigDataLen.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblTrigDataLen.MultyLineFlag = false;
            this.LblTrigDataLen.Name = "LblTrigDataLen";
            this.LblTrigDataLen.Size = new System.Drawing.Size(180, 26);
            this.LblTrigDataLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.LblTrigDataLen.StylizeFlag = true;
            this.LblTrigDataLen.TabIndex = 17;
            this.LblTrigDataLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblTrigDataLen.Token = null;
            // 
            // ChkByteOffset
            // 
            this.ChkByteOffset.AnimationCount = 8;
            this.ChkByteOffset.AnimationFunc = null;
            this.ChkByteOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkByteOffset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkByteOffset.BorderThickness = 0;
            this.ChkByteOffset.Checked = false;
            this.ChkByteOffset.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.ChkByteOffset.CheckedForeColor = System.Drawing.Color.Black;
            this.ChkByteOffset.CheckedSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.ChkByteOffset.CheckedText = "开";
            this.ChkByteOffset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChkByteOffset.DropKey = System.Windows.Forms.Keys.Space;
            this.ChkByteOffset.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkByteOffset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.ChkByteOffset.Height = 35;
            this.ChkByteOffset.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.ChkByteOffset.Location = new System.Drawing.Point(10, 175);
            this.ChkByteOffset.Margin = new System.Windows.Forms.Padding(0);
            this.ChkByteOffset.Name = "ChkByteOffset";
            this.ChkByteOffset.Size = new System.Drawing.Size(100, 35);
            this.ChkByteOffset.SliderButtonWidth = 30;
            this.ChkByteOffset.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.ChkByteOffset.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.ChkByteOffset.StylizeFlag = true;
            this.ChkByteOffset.SwitchShape = GarviMex.UserControls.GarviMexSwitchButton.Shape.Rectangle;
            this.ChkByteOffset.TabIndex = 97;
            this.ChkByteOffset.Text = "关";
            this.ChkByteOffset.UseAnimation = true;
            this.ChkByteOffset.Click += new System.EventHandler(this.ChkByteOffset_Click);
            // 
            // LblByteOffsetLen
            // 
            this.LblByteOffsetLen.BackColor = System.Drawing.Color.Empty;
            this.LblByteOffsetLen.BorderColor = System.Drawing.Color.Black;
            this.LblByteOffsetLen.BorderThickness = 0;
            this.LblByteOffsetLen.CornerRadius = 0;
            this.LblByteOffsetLen.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblByteOffsetLen.HighlightPrompt = defaultHighlightPrompt1;
            this.LblByteOffsetLen.IsOmittext = true;
            this.LblByteOffsetLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.LblByteOffsetLen.Location = new System.Drawing.Point(245, 143);
            this.LblByteOffsetLen.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblByteOffsetLen.MultyLineFlag = false;
            this.LblByteOffsetLen.Name = "LblByteOffsetLen";
            this.LblByteOffsetLen.Size = new System.Drawing.Size(170, 26);
            this.LblByteOffsetLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.LblByteOffsetLen.StylizeFlag = true;
            this.LblByteOffsetLen.TabIndex = 15;
            this.LblByteOffsetLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblByteOffsetLen.Token = null;
            // 
            // BtnByteOffsetLen
            // 
            this.BtnByteOffsetLen.AddButtonImg = null;
            this.BtnByteOffsetLen.AddButtonStyle = buttonStyle1;
            this.BtnByteOffsetLen.Adjustable = false;
            this.BtnByteOffsetLen.AllwaysShowFocusImage = false;
            this.BtnByteOffsetLen.BackColor = System.Drawing.Color.Transparent;
            this.BtnByteOffsetLen.BorderColor = System.Drawing.Color.Black;
            this.BtnByteOffsetLen.BorderThickness = 1;
            this.BtnByteOffsetLen.ClickedBorderColor = System.Drawing.Color.White;
            this.BtnByteOffsetLen.DisableHoldOnInput = false;
            this.BtnByteOffsetLen.DoubleClickEnable = false;
            this.BtnByteOffsetLen.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnByteOffsetLen.FineEnable = false;
            this.BtnByteOffsetLen.FocusBoederColor = System.Drawing.Color.Black;
            this.BtnByteOffsetLen.FocusForeColor = System.Drawing.Color.Blue;
            this.BtnByteOffsetLen.FocusImage = null;
            this.BtnByteOffsetLen.FocusImagePosition = GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.Right;
            this.BtnByteOffsetLen.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.BtnByteOffsetLen.ForeColor = System.Drawing.Color.Black;
            this.BtnByteOffsetLen.Height = 36;
            this.BtnByteOffsetLen.HoldOnSpeedLevel = ((byte)(1));
            this.BtnByteOffsetLen.IconWidthProportion = 1F;
            this.BtnByteOffsetLen.Interval = 1D;
            this.BtnByteOffsetLen.IsFocusClicked = false;
            this.BtnByteOffsetLen.LanguageKey = null;
            this.BtnByteOffsetLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.BtnByteOffsetLen.Location = new System.Drawing.Point(245, 175);
            this.BtnByteOffsetLen.MaxValue = double.MaxValue;
            this.BtnByteOffsetLen.MinValue = double.MinValue;
            this.BtnByteOffsetLen.Name = "BtnByteOffsetLen";
            this.BtnByteOffsetLen.Size = new System.Drawing.Size(170, 36);
            this.BtnByteOffsetLen.StringFormatFunc = null;
            this.BtnByteOffsetLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.BtnByteOffsetLen.StylizeFlag = true;
            this.BtnByteOffsetLen.SubButtonImg = null;
            this.BtnByteOffsetLen.SubButtonStyle = buttonStyle2;
            this.BtnByteOffsetLen.TabIndex = 18;
            this.BtnByteOffsetLen.Value = 0D;
            // 
            // LblByteOffset
            // 
            this.LblByteOffset.BackColor = System.Drawing.Color.Empty;
            this.LblByteOffset.BorderColor = System.Drawing.Color.Black;
            this.LblByteOffset.BorderThickness = 0;
            this.LblByteOffset.CornerRadius = 0;
            this.LblByteOffset.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblByteOffset.HighlightPrompt = defaultHighlightPrompt3;
            this.LblByteOffset.IsOmittext = true;
            this.LblByteOffset.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.OnlyStringLiteral;
            this.LblByteOffset.Location = new System.Drawing.Point(10, 143);
            this.LblByteOffset.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblByteOffset.MultyLineFlag = false;
            this.LblByteOffset.Name = "LblByteOffset";
            this.LblByteOffset.Size = new System.Drawing.Size(140, 26);
            this.LblByteOffset.StyleFlags = GarviMex.UserControls.Style.StyleFlag.StyleLIN;
            this.LblByteOffset.StylizeFlag = true;
            this.LblByteOffset.TabIndex = 15;
            this.LblByteOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblByteOffset.Token = null;
            // 
            // FlexRayDataPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnTrigDataLen);
            this.Controls.Add(this.LblTrigDataLen);
            this.Controls.Add(this.BtnDataH);
            this.Controls.Add(this.LblDataH);
            this.Controls.Add(this.BtnDataL);
            this.Controls.Add(this.LblDataL);
            this.Controls.Add(this.LblByteOffset);
            this.Controls.Add(this.LblByteOffsetLen);
            this.Controls.Add(this.ChkByteOffset);
            this.Controls.Add(this.BtnByteOffsetLen);
            this.Name = "FlexRayDataPage";
            this.Size = new System.Drawing.Size(600, 217);
            this.ResumeLayout(false);
        }

        #endregion
        private UserControls.GarviMexNumericEditBox BtnTrigDataLen;
        private UserControls.GarviMexLabel LblTrigDataLen;
        private UserControls.GarviMexLabel LblDataH;
        private UserControls.GarviMexIconButton BtnDataH;
        private UserControls.GarviMexLabel LblDataL;
        private UserControls.GarviMexIconButton BtnDataL;
        private UserControls.GarviMexSwitchButton ChkByteOffset;
        private UserControls.GarviMexLabel LblByteOffsetLen;
        private UserControls.GarviMexNumericEditBox BtnByteOffsetLen;
        private UserControls.GarviMexLabel LblByteOffset;
    }
}
