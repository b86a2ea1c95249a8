namespace GarviMex.Protocol.CANFD {
    partial class CANFDErrorTypePage {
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
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxErrorType = new GarviMex.UserControls.SelectComboBox();
            this.LblErrorType = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxErrorType
            // 
            this.CbxErrorType.AutoSize = true;
            this.CbxErrorType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxErrorType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxErrorType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxErrorType.DataSource = null;
            this.CbxErrorType.ExtText = "";
            this.CbxErrorType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxErrorType.ForeColor = System.Drawing.Color.White;
            this.CbxErrorType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxErrorType.Location = new System.Drawing.Point(8, 30);
            this.CbxErrorType.Margin = new System.Windows.Forms.Padding(0);
            this.CbxErrorType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxErrorType.Name = "CbxErrorType";
            this.CbxErrorType.SelectIndex = -1;
            this.CbxErrorType.SelectValue = null;
            this.CbxErrorType.Size = new System.Drawing.Size(183, 39);
            this.CbxErrorType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Mobius;
            this.CbxErrorType.StylizeFlag = true;
            this.CbxErrorType.TabIndex = 19;
            // 
            // LblErrorType
            // 
            this.LblErrorType.BackColor = System.Drawing.Color.Empty;
            this.LblErrorType.BorderColor = System.Drawing.Color.Black;
            this.LblErrorType.BorderThickness = 0;
            this.LblErrorType.CornerRadius = 0;
            this.LblErrorType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblErrorType.HighlightPrompt = defaultHighlightPrompt1;
            this.LblErrorType.IsOmittext = true;
            this.LblErrorType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblErrorType.Location = new System.Drawing.Point(8, 1);
            this.LblErrorType.Margin = new System.Windows.Forms.Padding(0);
            this.LblErrorType.MultyLineFlag = false;
            this.LblErrorType.Name = "LblErrorType";
            this.LblErrorType.Size = new System.Drawing.Size(148, 23);
            this.LblErrorType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Mobius;
            this.LblErrorType.StylizeFlag = true;
            this.LblErrorType.TabIndex = 18;
            this.LblErrorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblErrorType.Token = null;
            // 
            // CANFDErrorTypePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxErrorType);
            this.Controls.Add(this.LblErrorType);
            this.Name = "CANFDErrorTypePage";
            this.Size = new System.Drawing.Size(188, 66);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarviMex.UserControls.SelectComboBox CbxErrorType;
        private GarviMex.UserControls.GarviMexLabel LblErrorType;
    }
}
