namespace GarviMex.Protocol.ARINC429
{
    partial class ARINC429SDIPage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnSDI = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSDI = new GarviMex.UserControls.GarviMexLabel();
            this.CbxDataRelation = new GarviMex.UserControls.SelectComboBox();
            this.LblDataRelation = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnSDI
            // 
            this.BtnSDI.BackColor = System.Drawing.Color.Transparent;
            this.BtnSDI.BorderColor = System.Drawing.Color.Black;
            this.BtnSDI.BorderThickness = 1;
            this.BtnSDI.CornerRadius = 0;
            this.BtnSDI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSDI.DaskArray = null;
            this.BtnSDI.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSDI.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnSDI.ForeColor = System.Drawing.Color.Black;
            this.BtnSDI.Height = 36;
            this.BtnSDI.Icon = null;
            this.BtnSDI.IconOffset = 10;
            this.BtnSDI.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSDI.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnSDI.IsChoosed = false;
            this.BtnSDI.IsIndicatorShow = false;
            this.BtnSDI.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnSDI.Location = new System.Drawing.Point(10, 29);
            this.BtnSDI.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSDI.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSDI.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSDI.MouseInBorderThickness = 1;
            this.BtnSDI.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSDI.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDI.Name = "BtnSDI";
            this.BtnSDI.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSDI.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSDI.PressedBorderThickness = 1;
            this.BtnSDI.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSDI.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDI.Size = new System.Drawing.Size(183, 36);
            this.BtnSDI.StyleFlags = GarviMex.UserControls.Style.StyleFlag.GarviMex;
            this.BtnSDI.StylizeFlag = true;
            this.BtnSDI.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSDI.SVGPath = "";
            this.BtnSDI.TabIndex = 37;
            this.BtnSDI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblSDI
            // 
            this.LblSDI.BackColor = System.Drawing.Color.Empty;
            this.LblSDI.BorderColor = System.Drawing.Color.Black;
            this.LblSDI.BorderThickness = 0;
            this.LblSDI.CornerRadius = 0;
            this.LblSDI.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSDI.HighlightPrompt = defaultHighlightPrompt1;
            this.LblSDI.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSDI.Location = new System.Drawing.Point(10, 0);
            this.LblSDI.Margin = new System.Windows.Forms.Padding(0);
            this.LblSDI.MultyLineFlag = false;
            this.LblSDI.Name = "LblSDI";
            this.LblSDI.Size = new System.Drawing.Size(120, 23);
            this.LblSDI.StyleFlags = GarviMex.UserControls.Style.StyleFlag.GarviMex;
            this.LblSDI.StylizeFlag = true;
            this.LblSDI.TabIndex = 36;
            this.LblSDI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDI.Token = null;
            // 
            // CbxDataRelation
            // 
            this.CbxDataRelation.AutoSize = true;
            this.CbxDataRelation.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxDataRelation.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxDataRelation.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxDataRelation.DataSource = null;
            this.CbxDataRelation.ExtText = "";
            this.CbxDataRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxDataRelation.ForeColor = System.Drawing.Color.White;
            this.CbxDataRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxDataRelation.Location = new System.Drawing.Point(299, 26);
            this.CbxDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxDataRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxDataRelation.Name = "CbxDataRelation";
            this.CbxDataRelation.SelectIndex = -1;
            this.CbxDataRelation.SelectValue = null;
            this.CbxDataRelation.Size = new System.Drawing.Size(108, 36);
            this.CbxDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.GarviMex;
            this.CbxDataRelation.StylizeFlag = true;
            this.CbxDataRelation.TabIndex = 39;
            this.CbxDataRelation.Visible = false;
            // 
            // LblDataRelation
            // 
            this.LblDataRelation.BackColor = System.Drawing.Color.Empty;
            this.LblDataRelation.BorderColor = System.Drawing.Color.Black;
            this.LblDataRelation.BorderThickness = 0;
            this.LblDataRelation.CornerRadius = 0;
            this.LblDataRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataRelation.HighlightPrompt = defaultHighlightPrompt2;
            this.LblDataRelation.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblDataRelation.Location = new System.Drawing.Point(299, 3);
            this.LblDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataRelation.MultyLineFlag = false;
            this.LblDataRelation.Name = "LblDataRelation";
            this.LblDataRelation.Size = new System.Drawing.Size(108, 26);
            this.LblDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.GarviMex;
            this.LblDataRelation.StylizeFlag = true;
            this.LblDataRelation.TabIndex = 38;
            this.LblDataRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataRelation.Token = null;
            this.LblDataRelation.Visible = false;
            // 
            // ARINC429SDIPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxDataRelation);
            this.Controls.Add(this.LblDataRelation);
            this.Controls.Add(this.BtnSDI);
            this.Controls.Add(this.LblSDI);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SDIPage";
            this.Size = new System.Drawing.Size(498, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarviMex.UserControls.GarviMexIconButton BtnSDI;
        private GarviMex.UserControls.GarviMexLabel LblSDI;
        private GarviMex.UserControls.SelectComboBox CbxDataRelation;
        private GarviMex.UserControls.GarviMexLabel LblDataRelation;
    }
}
