namespace GarviMex.Protocol.SENT
{
    partial class SENTFastStatusPage
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            global::GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new global::GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnStatusData = new global::GarviMex.UserControls.GarviMexIconButton();
            this.LblStatus = new global::GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnStatusData
            // 
            this.BtnStatusData.Adjustable = false;
            this.BtnStatusData.BackColor = System.Drawing.Color.Transparent;
            this.BtnStatusData.BorderColor = System.Drawing.Color.Black;
            this.BtnStatusData.BorderThickness = 1;
            this.BtnStatusData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStatusData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnStatusData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStatusData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStatusData.CornerRadius = 0;
            this.BtnStatusData.DaskArray = null;
            this.BtnStatusData.DoubleClickEnable = true;
            this.BtnStatusData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnStatusData.FineEnable = false;
            this.BtnStatusData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnStatusData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnStatusData.Height = 36;
            this.BtnStatusData.Icon = null;
            this.BtnStatusData.IconOffset = 10;
            this.BtnStatusData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnStatusData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStatusData.IsChoosed = false;
            this.BtnStatusData.IsIndicatorShow = false;
            this.BtnStatusData.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.BtnStatusData.Location = new System.Drawing.Point(10, 38);
            this.BtnStatusData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnStatusData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnStatusData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnStatusData.MouseInBorderThickness = 1;
            this.BtnStatusData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnStatusData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnStatusData.Name = "BtnStatusData";
            this.BtnStatusData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnStatusData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnStatusData.PressedBorderThickness = 1;
            this.BtnStatusData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnStatusData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnStatusData.Size = new System.Drawing.Size(180, 36);
            this.BtnStatusData.StyleFlags = global::GarviMex.UserControls.Style.StyleFlag.Dark;
            this.BtnStatusData.StylizeFlag = true;
            this.BtnStatusData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnStatusData.SVGPath = "";
            this.BtnStatusData.TabIndex = 18;
            this.BtnStatusData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblStatus
            // 
            this.LblStatus.BackColor = System.Drawing.Color.Empty;
            this.LblStatus.BorderColor = System.Drawing.Color.Black;
            this.LblStatus.BorderThickness = 0;
            this.LblStatus.CornerRadius = 0;
            this.LblStatus.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblStatus.HighlightPrompt = defaultHighlightPrompt1;
            this.LblStatus.IsOmittext = true;
            this.LblStatus.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblStatus.Location = new System.Drawing.Point(10, 10);
            this.LblStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblStatus.MultyLineFlag = false;
            this.LblStatus.Name = "LblStatus";
            this.LblStatus.Size = new System.Drawing.Size(180, 26);
            this.LblStatus.StyleFlags = global::GarviMex.UserControls.Style.StyleFlag.Dark;
            this.LblStatus.StylizeFlag = true;
            this.LblStatus.TabIndex = 17;
            this.LblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblStatus.Token = null;
            // 
            // SENTFastStatusPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnStatusData);
            this.Controls.Add(this.LblStatus);
            this.Name = "SENTFastStatusPage";
            this.Size = new System.Drawing.Size(356, 81);
            this.ResumeLayout(false);
        }

        private global::GarviMex.UserControls.GarviMexIconButton BtnStatusData;
        private global::GarviMex.UserControls.GarviMexLabel LblStatus;
    }
}
