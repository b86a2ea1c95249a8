namespace GarviMex.Protocol.ARINC429
{
    partial class ARINC429SSMPage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            BtnSSM = new GarviMex.UserControls.GarviMexIconButton();
            LblSSM = new GarviMex.UserControls.GarviMexLabel();
            CbxDataRelation = new GarviMex.UserControls.SelectComboBox();
            LblDataRelation = new GarviMex.UserControls.GarviMexLabel();
            SuspendLayout();
            // 
            // BtnSSM
            // 
            BtnSSM.BackColor = System.Drawing.Color.Transparent;
            BtnSSM.BorderColor = System.Drawing.Color.Black;
            BtnSSM.BorderThickness = 1;
            BtnSSM.CornerRadius = 0;
            BtnSSM.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnSSM.DaskArray = null;
            BtnSSM.DropKey = System.Windows.Forms.Keys.Space;
            BtnSSM.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            BtnSSM.ForeColor = System.Drawing.Color.Black;
            BtnSSM.Height = 36;
            BtnSSM.Icon = null;
            BtnSSM.IconOffset = 10;
            BtnSSM.IconSize = new System.Drawing.Size(24, 24);
            BtnSSM.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnSSM.IsChoosed = false;
            BtnSSM.IsIndicatorShow = false;
            BtnSSM.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            BtnSSM.Location = new System.Drawing.Point(10, 29);
            BtnSSM.Margin = new System.Windows.Forms.Padding(0);
            BtnSSM.MouseinBackColor = System.Drawing.Color.Transparent;
            BtnSSM.MouseinBorderColor = System.Drawing.Color.Blue;
            BtnSSM.MouseInBorderThickness = 1;
            BtnSSM.MouseinForeColor = System.Drawing.Color.Blue;
            BtnSSM.MouseinSvgForeColor = System.Drawing.Color.Blue;
            BtnSSM.Name = "BtnSSM";
            BtnSSM.PressedBackColor = System.Drawing.Color.Gray;
            BtnSSM.PressedBorderColor = System.Drawing.Color.Blue;
            BtnSSM.PressedBorderThickness = 1;
            BtnSSM.PressedForeColor = System.Drawing.Color.Blue;
            BtnSSM.PressedSvgForeColor = System.Drawing.Color.Blue;
            BtnSSM.Size = new System.Drawing.Size(183, 36);
            BtnSSM.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            BtnSSM.StylizeFlag = true;
            BtnSSM.SVGForeColor = System.Drawing.Color.Black;
            BtnSSM.SVGPath = "";
            BtnSSM.TabIndex = 39;
            BtnSSM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblSSM
            // 
            LblSSM.BackColor = System.Drawing.Color.Empty;
            LblSSM.BorderColor = System.Drawing.Color.Black;
            LblSSM.BorderThickness = 0;
            LblSSM.CornerRadius = 0;
            LblSSM.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblSSM.HighlightPrompt = defaultHighlightPrompt1;
            LblSSM.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            LblSSM.Location = new System.Drawing.Point(10, 3);
            LblSSM.MultyLineFlag = false;
            LblSSM.Name = "LblSSM";
            LblSSM.Size = new System.Drawing.Size(120, 23);
            LblSSM.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            LblSSM.StylizeFlag = true;
            LblSSM.TabIndex = 38;
            LblSSM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblSSM.Token = null;
            // 
            // CbxDataRelation
            // 
            CbxDataRelation.AutoSize = true;
            CbxDataRelation.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxDataRelation.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxDataRelation.ComBorderColor = System.Drawing.Color.Blue;
            CbxDataRelation.DataSource = null;
            CbxDataRelation.ExtText = "";
            CbxDataRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CbxDataRelation.ForeColor = System.Drawing.Color.White;
            CbxDataRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxDataRelation.Location = new System.Drawing.Point(316, 26);
            CbxDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            CbxDataRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxDataRelation.Name = "CbxDataRelation";
            CbxDataRelation.SelectIndex = -1;
            CbxDataRelation.SelectValue = null;
            CbxDataRelation.Size = new System.Drawing.Size(108, 36);
            CbxDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            CbxDataRelation.StylizeFlag = true;
            CbxDataRelation.TabIndex = 41;
            CbxDataRelation.Visible = false;
            // 
            // LblDataRelation
            // 
            LblDataRelation.BackColor = System.Drawing.Color.Empty;
            LblDataRelation.BorderColor = System.Drawing.Color.Black;
            LblDataRelation.BorderThickness = 0;
            LblDataRelation.CornerRadius = 0;
            LblDataRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblDataRelation.HighlightPrompt = defaultHighlightPrompt2;
            LblDataRelation.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            LblDataRelation.Location = new System.Drawing.Point(316, 3);
            LblDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            LblDataRelation.MultyLineFlag = false;
            LblDataRelation.Name = "LblDataRelation";
            LblDataRelation.Size = new System.Drawing.Size(108, 26);
            LblDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            LblDataRelation.StylizeFlag = true;
            LblDataRelation.TabIndex = 40;
            LblDataRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblDataRelation.Token = null;
            LblDataRelation.Visible = false;
            // 
            // ARINC429SSMPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(CbxDataRelation);
            Controls.Add(LblDataRelation);
            Controls.Add(BtnSSM);
            Controls.Add(LblSSM);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "SSMPage";
            Size = new System.Drawing.Size(498, 65);
            ResumeLayout(false);
            PerformLayout();
        }

        private GarviMex.UserControls.GarviMexIconButton BtnSSM;
        private GarviMex.UserControls.GarviMexLabel LblSSM;
        private GarviMex.UserControls.SelectComboBox CbxDataRelation;
        private GarviMex.UserControls.GarviMexLabel LblDataRelation;
    }
}
