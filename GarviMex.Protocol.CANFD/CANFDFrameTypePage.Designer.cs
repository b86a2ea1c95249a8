namespace GarviMex.Protocol.CANFD {
    partial class CANFDFrameTypePage {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANFDFrameTypePage));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxFrameType = new GarviMex.UserControls.SelectComboBox();
            this.LblFrameType = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxFrameType
            // 
            this.CbxFrameType.AutoSize = true;
            this.CbxFrameType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxFrameType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxFrameType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxFrameType.DataSource = ((System.Collections.IList)(resources.GetObject("CbxFrameType.DataSource")));
            this.CbxFrameType.ExtText = "";
            this.CbxFrameType.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxFrameType.ForeColor = System.Drawing.Color.White;
            this.CbxFrameType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxFrameType.Location = new System.Drawing.Point(8, 26);
            this.CbxFrameType.Margin = new System.Windows.Forms.Padding(0);
            this.CbxFrameType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxFrameType.Name = "CbxFrameType";
            this.CbxFrameType.SelectIndex = -1;
            this.CbxFrameType.SelectValue = null;
            this.CbxFrameType.Size = new System.Drawing.Size(183, 39);
            this.CbxFrameType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Mobius;
            this.CbxFrameType.StylizeFlag = true;
            this.CbxFrameType.TabIndex = 24;
            // 
            // LblFrameType
            // 
            this.LblFrameType.BackColor = System.Drawing.Color.Empty;
            this.LblFrameType.BorderColor = System.Drawing.Color.Black;
            this.LblFrameType.BorderThickness = 0;
            this.LblFrameType.CornerRadius = 0;
            this.LblFrameType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFrameType.HighlightPrompt = defaultHighlightPrompt1;
            this.LblFrameType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblFrameType.Location = new System.Drawing.Point(8, 0);
            this.LblFrameType.Margin = new System.Windows.Forms.Padding(0);
            this.LblFrameType.MultyLineFlag = false;
            this.LblFrameType.Name = "LblFrameType";
            this.LblFrameType.Size = new System.Drawing.Size(148, 23);
            this.LblFrameType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Mobius;
            this.LblFrameType.StylizeFlag = true;
            this.LblFrameType.TabIndex = 23;
            this.LblFrameType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFrameType.Token = null;
            // 
            // CANFDFrameTypePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxFrameType);
            this.Controls.Add(this.LblFrameType);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CANFDFrameTypePage";
            this.Size = new System.Drawing.Size(188, 65);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarviMex.UserControls.SelectComboBox CbxFrameType;
        private GarviMex.UserControls.GarviMexLabel LblFrameType;
    }
}
