namespace GarviMex.Protocol.SENT
{
    partial class SENTFastDataPage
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
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle4 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnTrigDataLen = new GarviMex.UserControls.GarviMexNumericEditBox();
            this.LblTrigDataLen = new GarviMex.UserControls.GarviMexLabel();
            this.BtnData = new GarviMex.UserControls.GarviMexIconButton();
            this.LblData = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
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
            this.BtnTrigDataLen.FocusImagePosition = GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.Left;
            this.BtnTrigDataLen.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.BtnTrigDataLen.ForeColor = System.Drawing.Color.Black;
            this.BtnTrigDataLen.Height = 36;
            this.BtnTrigDataLen.HoldOnSpeedLevel = 1;
            this.BtnTrigDataLen.IconWidthProportion = 1F;
            this.BtnTrigDataLen.Interval = 1D;
            this.BtnTrigDataLen.IsFocusClicked = false;
            this.BtnTrigDataLen.LanguageKey = null;
            this.BtnTrigDataLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.BtnTrigDataLen.Location = new System.Drawing.Point(10, 38);
            this.BtnTrigDataLen.MaxValue = double.MaxValue;
            this.BtnTrigDataLen.MinValue = double.MinValue;
            this.BtnTrigDataLen.Name = "BtnTrigDataLen";
            this.BtnTrigDataLen.Size = new System.Drawing.Size(180, 36);
            this.BtnTrigDataLen.StringFormatFunc = null;
            this.BtnTrigDataLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.OwnForm;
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
            this.BtnTrigDataLen.TabIndex = 22;
            this.BtnTrigDataLen.Value = 0D;
            // 
            // LblTrigDataLen
            // 
            this.LblTrigDataLen.BackColor = System.Drawing.Color.Empty;
            this.LblTrigDataLen.BorderColor = System.Drawing.Color.Black;
            this.LblTrigDataLen.BorderThickness = 0;
            this.LblTrigDataLen.CornerRadius = 0;
            this.LblTrigDataLen.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblTrigDataLen.HighlightPrompt = defaultHighlightPrompt1;
            this.LblTrigDataLen.IsOmittext = true;
            this.LblTrigDataLen.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.LblTrigDataLen.Location = new System.Drawing.Point(10, 10);
            this.LblTrigDataLen.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblTrigDataLen.MultyLineFlag = false;
            this.LblTrigDataLen.Name = "LblTrigDataLen";
            this.LblTrigDataLen.Size = new System.Drawing.Size(180, 26);
            this.LblTrigDataLen.StyleFlags = GarviMex.UserControls.Style.StyleFlag.OwnForm;
            this.LblTrigDataLen.StylizeFlag = true;
            this.LblTrigDataLen.TabIndex = 21;
            this.LblTrigDataLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblTrigDataLen.Token = null;
            // 
            // BtnData
            // 
            this.BtnData.Adjustable = false;
            this.BtnData.BackColor = System.Drawing.Color.Transparent;
            this.BtnData.BorderColor = System.Drawing.Color.Black;
            this.BtnData.BorderThickness = 1;
            this.BtnData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnData.CornerRadius = 0;
            this.BtnData.DaskArray = null;
            this.BtnData.DoubleClickEnable = true;
            this.BtnData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnData.FineEnable = false;
            this.BtnData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnData.Height = 36;
            this.BtnData.Icon = null;
            this.BtnData.IconOffset = 10;
            this.BtnData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnData.IsChoosed = false;
            this.BtnData.IsIndicatorShow = false;
            this.BtnData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.BtnData.Location = new System.Drawing.Point(247, 38);
            this.BtnData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnData.MouseInBorderThickness = 1;
            this.BtnData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnData.Name = "BtnData";
            this.BtnData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnData.PressedBorderThickness = 1;
            this.BtnData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnData.Size = new System.Drawing.Size(200, 36);
            this.BtnData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.OwnForm;
            this.BtnData.StylizeFlag = true;
            this.BtnData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnData.SVGPath = "";
            this.BtnData.TabIndex = 20;
            this.BtnData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblData
            // 
            this.LblData.BackColor = System.Drawing.Color.Empty;
            this.LblData.BorderColor = System.Drawing.Color.Black;
            this.LblData.BorderThickness = 0;
            this.LblData.CornerRadius = 0;
            this.LblData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblData.HighlightPrompt = defaultHighlightPrompt2;
            this.LblData.IsOmittext = true;
            this.LblData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            this.LblData.Location = new System.Drawing.Point(247, 10);
            this.LblData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblData.MultyLineFlag = false;
            this.LblData.Name = "LblData";
            this.LblData.Size = new System.Drawing.Size(200, 26);
            this.LblData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.OwnForm;
            this.LblData.StylizeFlag = true;
            this.LblData.TabIndex = 19;
            this.LblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblData.Token = null;
            // 
            // SENTFastDataPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnTrigDataLen);
            this.Controls.Add(this.LblTrigDataLen);
            this.Controls.Add(this.BtnData);
            this.Controls.Add(this.LblData);
            this.Name = "SENTFastDataPage";
            this.Size = new System.Drawing.Size(560, 81);
            this.ResumeLayout(false);

        }

        private GarviMex.UserControls.GarviMexNumericEditBox BtnTrigDataLen;
        private GarviMex.UserControls.GarviMexLabel LblTrigDataLen;
        private GarviMex.UserControls.GarviMexIconButton BtnData;
        private GarviMex.UserControls.GarviMexLabel LblData;
    }
}
