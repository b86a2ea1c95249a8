namespace GarviMex.Protocol.CAN
{
    partial class CANErrorPacketPage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANErrorPacketPage));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxErrorPacketType = new GarviMex.UserControls.SelectComboBox();
            this.LblErrorPacketType = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxErrorPacketType
            // 
            this.CbxErrorPacketType.AutoSize = true;
            this.CbxErrorPacketType.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxErrorPacketType.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxErrorPacketType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxErrorPacketType.DataSource = (System.Collections.IList)resources.GetObject("CbxErrorPacketType.DataSource");
            this.CbxErrorPacketType.ExtText = "";
            this.CbxErrorPacketType.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxErrorPacketType.ForeColor = System.Drawing.Color.White;
            this.CbxErrorPacketType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxErrorPacketType.Location = new System.Drawing.Point(6, 26);
            this.CbxErrorPacketType.Margin = new System.Windows.Forms.Padding(0);
            this.CbxErrorPacketType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxErrorPacketType.Name = "CbxErrorPacketType";
            this.CbxErrorPacketType.SelectIndex = -1;
            this.CbxErrorPacketType.SelectValue = null;
            this.CbxErrorPacketType.Size = new System.Drawing.Size(183, 30);
            this.CbxErrorPacketType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Decode;
            this.CbxErrorPacketType.StylizeFlag = true;
            this.CbxErrorPacketType.TabIndex = 17;
            // 
            // LblErrorPacketType
            // 
            this.LblErrorPacketType.BackColor = System.Drawing.Color.Empty;
            this.LblErrorPacketType.BorderColor = System.Drawing.Color.Black;
            this.LblErrorPacketType.BorderThickness = 0;
            this.LblErrorPacketType.CornerRadius = 0;
            this.LblErrorPacketType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblErrorPacketType.HighlightPrompt = defaultHighlightPrompt1;
            this.LblErrorPacketType.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblErrorPacketType.Location = new System.Drawing.Point(6, 1);
            this.LblErrorPacketType.Margin = new System.Windows.Forms.Padding(0);
            this.LblErrorPacketType.MultyLineFlag = false;
            this.LblErrorPacketType.Name = "LblErrorPacketType";
            this.LblErrorPacketType.Size = new System.Drawing.Size(180, 23);
            this.LblErrorPacketType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Decode;
            this.LblErrorPacketType.StylizeFlag = true;
            this.LblErrorPacketType.TabIndex = 16;
            this.LblErrorPacketType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblErrorPacketType.Token = null;
            // 
            // CANErrorPacketPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxErrorPacketType);
            this.Controls.Add(this.LblErrorPacketType);
            this.Name = "CANErrorPacketPage";
            this.Size = new System.Drawing.Size(150, 66);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarviMex.UserControls.SelectComboBox CbxErrorPacketType;
        private GarviMex.UserControls.GarviMexLabel LblErrorPacketType;
    }
}
