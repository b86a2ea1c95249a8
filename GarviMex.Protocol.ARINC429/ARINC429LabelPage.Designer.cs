namespace GarviMex.Protocol.ARINC429
{
    partial class ARINC429LabelPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnLabel = new GarviMex.UserControls.GarviMexIconButton();
            this.LblLabel = new GarviMex.UserControls.GarviMexLabel();
            this.CbxDataRelation = new GarviMex.UserControls.SelectComboBox();
            this.LblDataRelation = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnLabel
            // 
            this.BtnLabel.BackColor = System.Drawing.Color.Transparent;
            this.BtnLabel.BorderColor = System.Drawing.Color.Black;
            this.BtnLabel.BorderThickness = 1;
            this.BtnLabel.CornerRadius = 0;
            this.BtnLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnLabel.DaskArray = null;
            this.BtnLabel.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnLabel.ForeColor = System.Drawing.Color.Black;
            this.BtnLabel.Height = 36;
            this.BtnLabel.Icon = null;
            this.BtnLabel.IconOffset = 10;
            this.BtnLabel.IconSize = new System.Drawing.Size(24, 24);
            this.BtnLabel.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnLabel.IsChoosed = false;
            this.BtnLabel.IsIndicatorShow = false;
            this.BtnLabel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.BtnLabel.Location = new System.Drawing.Point(10, 26);
            this.BtnLabel.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnLabel.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnLabel.MouseInBorderThickness = 1;
            this.BtnLabel.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnLabel.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLabel.Name = "BtnLabel";
            this.BtnLabel.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnLabel.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnLabel.PressedBorderThickness = 1;
            this.BtnLabel.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnLabel.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLabel.Size = new System.Drawing.Size(183, 36);
            this.BtnLabel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            this.BtnLabel.StylizeFlag = true;
            this.BtnLabel.SVGForeColor = System.Drawing.Color.Black;
            this.BtnLabel.SVGPath = "";
            this.BtnLabel.TabIndex = 35;
            this.BtnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblLabel
            // 
            this.LblLabel.BackColor = System.Drawing.Color.Empty;
            this.LblLabel.BorderColor = System.Drawing.Color.Black;
            this.LblLabel.BorderThickness = 0;
            this.LblLabel.CornerRadius = 0;
            this.LblLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblLabel.HighlightPrompt = defaultHighlightPrompt1;
            this.LblLabel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblLabel.Location = new System.Drawing.Point(10, 0);
            this.LblLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LblLabel.MultyLineFlag = false;
            this.LblLabel.Name = "LblLabel";
            this.LblLabel.Size = new System.Drawing.Size(120, 23);
            this.LblLabel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            this.LblLabel.StylizeFlag = true;
            this.LblLabel.TabIndex = 34;
            this.LblLabel.Text = "Label";
            this.LblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblLabel.Token = null;
            // 
            // CbxDataRelation
            // 
            this.CbxDataRelation.AutoSize = true;
            this.CbxDataRelation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxDataRelation.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxDataRelation.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxDataRelation.DataSource = null;
            this.CbxDataRelation.ExtText = "";
            this.CbxDataRelation.Font = new System.Drawing.Font("MiSans", 9F);
            this.CbxDataRelation.ForeColor = System.Drawing.Color.White;
            this.CbxDataRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxDataRelation.Location = new System.Drawing.Point(326, 26);
            this.CbxDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxDataRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxDataRelation.Name = "CbxDataRelation";
            this.CbxDataRelation.SelectIndex = -1;
            this.CbxDataRelation.SelectValue = null;
            this.CbxDataRelation.Size = new System.Drawing.Size(108, 36);
            this.CbxDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            this.CbxDataRelation.StylizeFlag = true;
            this.CbxDataRelation.TabIndex = 37;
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
            this.LblDataRelation.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblDataRelation.Location = new System.Drawing.Point(326, 3);
            this.LblDataRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataRelation.MultyLineFlag = false;
            this.LblDataRelation.Name = "LblDataRelation";
            this.LblDataRelation.Size = new System.Drawing.Size(108, 26);
            this.LblDataRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultStyle;
            this.LblDataRelation.StylizeFlag = true;
            this.LblDataRelation.TabIndex = 36;
            this.LblDataRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataRelation.Token = null;
            this.LblDataRelation.Visible = false;
            // 
            // ARINC429LabelPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxDataRelation);
            this.Controls.Add(this.LblDataRelation);
            this.Controls.Add(this.BtnLabel);
            this.Controls.Add(this.LblLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LabelPage";
            this.Size = new System.Drawing.Size(498, 65);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UserControls.GarviMexIconButton BtnLabel;
        private UserControls.GarviMexLabel LblLabel;
        private UserControls.SelectComboBox CbxDataRelation;
        private UserControls.GarviMexLabel LblDataRelation;
    }
}
