namespace GarviMex.Protocol.FlexRay
{
    partial class FlexRayHeaderPage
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
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblCycleData = new GarviMex.UserControls.GarviMexLabel();
            this.BtnCycleData = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnIndicatorData = new GarviMex.UserControls.GarviMexIconButton();
            this.LblIndicatorData = new GarviMex.UserControls.GarviMexLabel();
            this.BtnIDData = new GarviMex.UserControls.GarviMexIconButton();
            this.LblIDData = new GarviMex.UserControls.GarviMexLabel();
            this.BtnPayloadData = new GarviMex.UserControls.GarviMexIconButton();
            this.LblPayload = new GarviMex.UserControls.GarviMexLabel();
            this.BtnHeaderCRC = new GarviMex.UserControls.GarviMexIconButton();
            this.LblHeaderCRC = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // LblCycleData
            // 
            this.LblCycleData.BackColor = System.Drawing.Color.Empty;
            this.LblCycleData.BorderColor = System.Drawing.Color.Black;
            this.LblCycleData.BorderThickness = 0;
            this.LblCycleData.CornerRadius = 0;
            this.LblCycleData.IsOmittext = true;
            this.LblCycleData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblCycleData.HighlightPrompt = defaultHighlightPrompt1;
            this.LblCycleData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblCycleData.Location = new System.Drawing.Point(10, 12);
            this.LblCycleData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblCycleData.MultyLineFlag = false;
            this.LblCycleData.Name = "LblCycleData";
            this.LblCycleData.Size = new System.Drawing.Size(180, 26);
            this.LblCycleData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblCycleData.StylizeFlag = true;
            this.LblCycleData.TabIndex = 21;
            this.LblCycleData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblCycleData.Token = null;
            // 
            // BtnCycleData
            // 
            this.BtnCycleData.Adjustable = false;
            this.BtnCycleData.BackColor = System.Drawing.Color.Transparent;
            this.BtnCycleData.BorderColor = System.Drawing.Color.Black;
            this.BtnCycleData.BorderThickness = 1;
            this.BtnCycleData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCycleData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnCycleData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCycleData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCycleData.CornerRadius = 0;
            this.BtnCycleData.DaskArray = null;
            this.BtnCycleData.DoubleClickEnable = true;
            this.BtnCycleData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnCycleData.FineEnable = false;
            this.BtnCycleData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnCycleData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnCycleData.Height = 36;
            this.BtnCycleData.Icon = null;
            this.BtnCycleData.IconOffset = 10;
            this.BtnCycleData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnCycleData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCycleData.IsChoosed = false;
            this.BtnCycleData.IsIndicatorShow = false;
            this.BtnCycleData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnCycleData.Location = new System.Drawing.Point(10, 40);
            this.BtnCycleData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnCycleData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnCycleData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnCycleData.MouseInBorderThickness = 1;
            this.BtnCycleData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnCycleData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCycleData.Name = "BtnCycleData";
            this.BtnCycleData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnCycleData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnCycleData.PressedBorderThickness = 1;
            this.BtnCycleData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnCycleData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCycleData.Size = new System.Drawing.Size(180, 36);
            this.BtnCycleData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnCycleData.StylizeFlag = true;
            this.BtnCycleData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnCycleData.SVGPath = "";
            this.BtnCycleData.TabIndex = 20;
            this.BtnCycleData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCycleData.Click += new System.EventHandler(this.BtnCycleData_Click);
            // 
            // BtnIndicatorData
            // 
            this.BtnIndicatorData.Adjustable = false;
            this.BtnIndicatorData.BackColor = System.Drawing.Color.Transparent;
            this.BtnIndicatorData.BorderColor = System.Drawing.Color.Black;
            this.BtnIndicatorData.BorderThickness = 1;
            this.BtnIndicatorData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIndicatorData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnIndicatorData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIndicatorData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIndicatorData.CornerRadius = 0;
            this.BtnIndicatorData.DaskArray = null;
            this.BtnIndicatorData.DoubleClickEnable = true;
            this.BtnIndicatorData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnIndicatorData.FineEnable = false;
            this.BtnIndicatorData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnIndicatorData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnIndicatorData.Height = 36;
            this.BtnIndicatorData.Icon = null;
            this.BtnIndicatorData.IconOffset = 10;
            this.BtnIndicatorData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnIndicatorData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIndicatorData.IsChoosed = false;
            this.BtnIndicatorData.IsIndicatorShow = false;
            this.BtnIndicatorData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnIndicatorData.Location = new System.Drawing.Point(245, 40);
            this.BtnIndicatorData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnIndicatorData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnIndicatorData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.MouseInBorderThickness = 1;
            this.BtnIndicatorData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.Name = "BtnIndicatorData";
            this.BtnIndicatorData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnIndicatorData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.PressedBorderThickness = 1;
            this.BtnIndicatorData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIndicatorData.Size = new System.Drawing.Size(180, 36);
            this.BtnIndicatorData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnIndicatorData.StylizeFlag = true;
            this.BtnIndicatorData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnIndicatorData.SVGPath = "";
            this.BtnIndicatorData.TabIndex = 20;
            this.BtnIndicatorData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnIndicatorData.Click += new System.EventHandler(this.BtnIndicatorData_Click);
            // 
            // LblIndicatorData
            // 
            this.LblIndicatorData.BackColor = System.Drawing.Color.Empty;
            this.LblIndicatorData.BorderColor = System.Drawing.Color.Black;
            this.LblIndicatorData.BorderThickness = 0;
            this.LblIndicatorData.IsOmittext = true;
            this.LblIndicatorData.CornerRadius = 0;
            this.LblIndicatorData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblIndicatorData.HighlightPrompt = defaultHighlightPrompt2;
            this.LblIndicatorData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblIndicatorData.Location = new System.Drawing.Point(234, 12);
            this.LblIndicatorData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblIndicatorData.MultyLineFlag = false;
            this.LblIndicatorData.Name = "LblIndicatorData";
            this.LblIndicatorData.Size = new System.Drawing.Size(180, 26);
            this.LblIndicatorData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblIndicatorData.StylizeFlag = true;
            this.LblIndicatorData.TabIndex = 21;
            this.LblIndicatorData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblIndicatorData.Token = null;
            // 
            // BtnIDData
            // 
            this.BtnIDData.Adjustable = false;
            this.BtnIDData.BackColor = System.Drawing.Color.Transparent;
            this.BtnIDData.BorderColor = System.Drawing.Color.Black;
            this.BtnIDData.BorderThickness = 1;
            this.BtnIDData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIDData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnIDData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIDData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIDData.CornerRadius = 0;
            this.BtnIDData.DaskArray = null;
            this.BtnIDData.DoubleClickEnable = true;
            this.BtnIDData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnIDData.FineEnable = false;
            this.BtnIDData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnIDData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnIDData.Height = 36;
            this.BtnIDData.Icon = null;
            this.BtnIDData.IconOffset = 10;
            this.BtnIDData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnIDData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnIDData.IsChoosed = false;
            this.BtnIDData.IsIndicatorShow = false;
            this.BtnIDData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnIDData.Location = new System.Drawing.Point(10, 116);
            this.BtnIDData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnIDData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnIDData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnIDData.MouseInBorderThickness = 1;
            this.BtnIDData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.Name = "BtnIDData";
            this.BtnIDData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnIDData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnIDData.PressedBorderThickness = 1;
            this.BtnIDData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.Size = new System.Drawing.Size(180, 36);
            this.BtnIDData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnIDData.StylizeFlag = true;
            this.BtnIDData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnIDData.SVGPath = "";
            this.BtnIDData.TabIndex = 20;
            this.BtnIDData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnIDData.Click += new System.EventHandler(this.BtnIDData_Click);
            // 
            // LblIDData
            // 
            this.LblIDData.BackColor = System.Drawing.Color.Empty;
            this.LblIDData.BorderColor = System.Drawing.Color.Black;
            this.LblIDData.BorderThickness = 0;
            this.LblIDData.CornerRadius = 0;
            this.LblIDData.IsOmittext = true;
            this.LblIDData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblIDData.HighlightPrompt = defaultHighlightPrompt3;
            this.LblIDData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblIDData.Location = new System.Drawing.Point(10, 88);
            this.LblIDData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblIDData.MultyLineFlag = false;
            this.LblIDData.Name = "LblIDData";
            this.LblIDData.Size = new System.Drawing.Size(180, 26);
            this.LblIDData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblIDData.StylizeFlag = true;
            this.LblIDData.TabIndex = 21;
            this.LblIDData.Text = "ID";
            this.LblIDData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblIDData.Token = null;
            // 
            // BtnPayloadData
            // 
            this.BtnPayloadData.Adjustable = false;
            this.BtnPayloadData.BackColor = System.Drawing.Color.Transparent;
            this.BtnPayloadData.BorderColor = System.Drawing.Color.Black;
            this.BtnPayloadData.BorderThickness = 1;
            this.BtnPayloadData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnPayloadData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnPayloadData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnPayloadData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnPayloadData.CornerRadius = 0;
            this.BtnPayloadData.DaskArray = null;
            this.BtnPayloadData.DoubleClickEnable = true;
            this.BtnPayloadData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnPayloadData.FineEnable = false;
            this.BtnPayloadData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnPayloadData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnPayloadData.Height = 36;
            this.BtnPayloadData.Icon = null;
            this.BtnPayloadData.IconOffset = 10;
            this.BtnPayloadData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnPayloadData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnPayloadData.IsChoosed = false;
            this.BtnPayloadData.IsIndicatorShow = false;
            this.BtnPayloadData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnPayloadData.Location = new System.Drawing.Point(245, 116);
            this.BtnPayloadData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnPayloadData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnPayloadData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.MouseInBorderThickness = 1;
            this.BtnPayloadData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.Name = "BtnPayloadData";
            this.BtnPayloadData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnPayloadData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.PressedBorderThickness = 1;
            this.BtnPayloadData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnPayloadData.Size = new System.Drawing.Size(180, 36);
            this.BtnPayloadData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnPayloadData.StylizeFlag = true;
            this.BtnPayloadData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnPayloadData.SVGPath = "";
            this.BtnPayloadData.TabIndex = 20;
            this.BtnPayloadData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnPayloadData.Click += new System.EventHandler(this.BtnPayloadData_Click);
            // 
            // LblPayload
            // 
            this.LblPayload.BackColor = System.Drawing.Color.Empty;
            this.LblPayload.BorderColor = System.Drawing.Color.Black;
            this.LblPayload.BorderThickness = 0;
            this.LblPayload.CornerRadius = 0;
            this.LblPayload.IsOmittext = true;
            this.LblPayload.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblPayload.HighlightPrompt = defaultHighlightPrompt4;
            this.LblPayload.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblPayload.Location = new System.Drawing.Point(245, 88);
            this.LblPayload.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblPayload.MultyLineFlag = false;
            this.LblPayload.Name = "LblPayload";
            this.LblPayload.Size = new System.Drawing.Size(180, 26);
            this.LblPayload.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblPayload.StylizeFlag = true;
            this.LblPayload.TabIndex = 21;
            this.LblPayload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblPayload.Token = null;
            // 
            // BtnHeaderCRC
            // 
            this.BtnHeaderCRC.Adjustable = false;
            this.BtnHeaderCRC.BackColor = System.Drawing.Color.Transparent;
            this.BtnHeaderCRC.BorderColor = System.Drawing.Color.Black;
            this.BtnHeaderCRC.BorderThickness = 1;
            this.BtnHeaderCRC.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnHeaderCRC.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnHeaderCRC.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnHeaderCRC.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnHeaderCRC.CornerRadius = 0;
            this.BtnHeaderCRC.DaskArray = null;
            this.BtnHeaderCRC.DoubleClickEnable = true;
            this.BtnHeaderCRC.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnHeaderCRC.FineEnable = false;
            this.BtnHeaderCRC.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnHeaderCRC.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnHeaderCRC.Height = 36;
            this.BtnHeaderCRC.Icon = null;
            this.BtnHeaderCRC.IconOffset = 10;
            this.BtnHeaderCRC.IconSize = new System.Drawing.Size(24, 24);
            this.BtnHeaderCRC.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnHeaderCRC.IsChoosed = false;
            this.BtnHeaderCRC.IsIndicatorShow = false;
            this.BtnHeaderCRC.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnHeaderCRC.Location = new System.Drawing.Point(10, 192);
            this.BtnHeaderCRC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnHeaderCRC.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnHeaderCRC.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.MouseInBorderThickness = 1;
            this.BtnHeaderCRC.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.Name = "BtnHeaderCRC";
            this.BtnHeaderCRC.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnHeaderCRC.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.PressedBorderThickness = 1;
            this.BtnHeaderCRC.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnHeaderCRC.Size = new System.Drawing.Size(180, 36);
            this.BtnHeaderCRC.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnHeaderCRC.StylizeFlag = true;
            this.BtnHeaderCRC.SVGForeColor = System.Drawing.Color.Black;
            this.BtnHeaderCRC.SVGPath = "";
            this.BtnHeaderCRC.TabIndex = 20;
            this.BtnHeaderCRC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnHeaderCRC.Click += new System.EventHandler(this.BtnHeaderCRC_Click);
            // 
            // LblHeaderCRC
            // 
            this.LblHeaderCRC.BackColor = System.Drawing.Color.Empty;
            this.LblHeaderCRC.BorderColor = System.Drawing.Color.Black;
            this.LblHeaderCRC.BorderThickness = 0;
            this.LblHeaderCRC.CornerRadius = 0;
            this.LblHeaderCRC.IsOmittext = true;
            this.LblHeaderCRC.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblHeaderCRC.HighlightPrompt = defaultHighlightPrompt5;
            this.LblHeaderCRC.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblHeaderCRC.Location = new System.Drawing.Point(10, 164);
            this.LblHeaderCRC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblHeaderCRC.MultyLineFlag = false;
            this.LblHeaderCRC.Name = "LblHeaderCRC";
            this.LblHeaderCRC.Size = new System.Drawing.Size(180, 26);
            this.LblHeaderCRC.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblHeaderCRC.StylizeFlag = true;
            this.LblHeaderCRC.TabIndex = 21;
            this.LblHeaderCRC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblHeaderCRC.Token = null;
            // 
            // FlexRayHeaderPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LblHeaderCRC);
            this.Controls.Add(this.LblPayload);
            this.Controls.Add(this.LblIDData);
            this.Controls.Add(this.LblIndicatorData);
            this.Controls.Add(this.LblCycleData);
            this.Controls.Add(this.BtnHeaderCRC);
            this.Controls.Add(this.BtnPayloadData);
            this.Controls.Add(this.BtnIDData);
            this.Controls.Add(this.BtnIndicatorData);
            this.Controls.Add(this.BtnCycleData);
            this.Name = "FlexRayHeaderPage";
            this.Size = new System.Drawing.Size(444, 280);
            this.ResumeLayout(false);
        }

        private GarviMex.UserControls.GarviMexLabel LblCycleData;
        private GarviMex.UserControls.GarviMexIconButton BtnCycleData;
        private GarviMex.UserControls.GarviMexIconButton BtnIndicatorData;
        private GarviMex.UserControls.GarviMexLabel LblIndicatorData;
        private GarviMex.UserControls.GarviMexIconButton BtnIDData;
        private GarviMex.UserControls.GarviMexLabel LblIDData;
        private GarviMex.UserControls.GarviMexIconButton BtnPayloadData;
        private GarviMex.UserControls.GarviMexLabel LblPayload;
        private GarviMex.UserControls.GarviMexIconButton BtnHeaderCRC;
        private GarviMex.UserControls.GarviMexLabel LblHeaderCRC;
    }
}
