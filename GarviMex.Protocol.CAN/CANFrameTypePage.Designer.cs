namespace GarviMex.Protocol.CAN
{
    partial class CANFrameTypePage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANFrameTypePage));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxFrameType = new GarviMex.UserControls.SelectComboBox();
            this.LblFrameType = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxFrameType
            // 
            this.CbxFrameType.AutoSize = true;
            this.CbxFrameType.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFrameType.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFrameType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxFrameType.DataSource = (System.Collections.IList)resources.GetObject("CbxFrameType.DataSource");
            this.CbxFrameType.ExtText = "";
            this.CbxFrameType.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxFrameType.ForeColor = System.Drawing.Color.White;
            this.CbxFrameType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxFrameType.Location = new System.Drawing.Point(8, 26);
            this.CbxFrameType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxFrameType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxFrameType.Name = "CbxFrameType";
            this.CbxFrameType.SelectIndex = -1;
            this.CbxFrameType.SelectValue = null;
            this.CbxFrameType.Size = new System.Drawing.Size(183, 30);
            this.CbxFrameType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Decode;
            this.CbxFrameType.StylizeFlag = true;
            this.CbxFrameType.TabIndex = 5;
            // 
            // LblFrameType
            // 
            this.LblFrameType.BackColor = System.Drawing.Color.Empty;
            this.LblFrameType.BorderColor = System.Drawing.Color.Black;
            this.LblFrameType.BorderThickness = 0;
            this.LblFrameType.CornerRadius = 0;
            this.LblFrameType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFrameType.HighlightPrompt = defaultHighlightPrompt1;
            this.LblFrameType.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblFrameType.Location = new System.Drawing.Point(8, 0);
            this.LblFrameType.MultyLineFlag = false;
            this.LblFrameType.Name = "LblFrameType";
            this.LblFrameType.Size = new System.Drawing.Size(120, 23);
            this.LblFrameType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Decode;
            this.LblFrameType.StylizeFlag = true;
            this.LblFrameType.TabIndex = 4;
            this.LblFrameType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFrameType.Token = null;
            // 
            // CANFrameTypePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxFrameType);
            this.Controls.Add(this.LblFrameType);
            this.Name = "CANFrameTypePage";
            this.Size = new System.Drawing.Size(498, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarviMex.UserControls.SelectComboBox CbxFrameType;
        private GarviMex.UserControls.GarviMexLabel LblFrameType;
    }
}
