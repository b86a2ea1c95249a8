namespace GarviMex.Protocol.SPI
{
    partial class CLKPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblCLK = new GarviMex.UserControls.GarviMexLabel();
            this.CbxCLK = new GarviMex.UserControls.SelectComboBox();
            this.LblCLKEdge = new GarviMex.UserControls.GarviMexLabel();
            this.RbgCLKEdge = new GarviMex.UserControls.UIRadioButtonGroup();
            this.CLKThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.BtnCLKThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.SuspendLayout();
            // 
            // LblCLK
            // 
            this.LblCLK.BackColor = System.Drawing.Color.Empty;
            this.LblCLK.BorderColor = System.Drawing.Color.Black;
            this.LblCLK.BorderThickness = 0;
            this.LblCLK.CornerRadius = 0;
            this.LblCLK.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblCLK.HighlightPrompt = defaultHighlightPrompt1;
            this.LblCLK.IsOmittext = true;
            this.LblCLK.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblCLK.Location = new System.Drawing.Point(10, 5);
            this.LblCLK.Margin = new System.Windows.Forms.Padding(0);
            this.LblCLK.MultyLineFlag = false;
            this.LblCLK.Name = "LblCLK";
            this.LblCLK.Size = new System.Drawing.Size(130, 23);
            this.LblCLK.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblCLK.StylizeFlag = true;
            this.LblCLK.TabIndex = 0;
            this.LblCLK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblCLK.Token = null;
            this.LblCLK.ToolTip = true;
            // 
            // CbxCLK
            // 
            this.CbxCLK.AutoSize = true;
            this.CbxCLK.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxCLK.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxCLK.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxCLK.DataSource = null;
            this.CbxCLK.ExtText = "";
            this.CbxCLK.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxCLK.ForeColor = System.Drawing.Color.White;
            this.CbxCLK.Location = new System.Drawing.Point(10, 33);
            this.CbxCLK.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxCLK.Name = "CbxCLK";
            this.CbxCLK.SelectIndex = -1;
            this.CbxCLK.SelectValue = null;
            this.CbxCLK.Size = new System.Drawing.Size(130, 39);
            this.CbxCLK.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxCLK.StylizeFlag = true;
            this.CbxCLK.TabIndex = 1;
            // 
            // LblCLKEdge
            // 
            this.LblCLKEdge.BackColor = System.Drawing.Color.Empty;
            this.LblCLKEdge.BorderColor = System.Drawing.Color.Black;
            this.LblCLKEdge.BorderThickness = 0;
            this.LblCLKEdge.CornerRadius = 0;
            this.LblCLKEdge.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblCLKEdge.HighlightPrompt = defaultHighlightPrompt2;
            this.LblCLKEdge.IsOmittext = true;
            this.LblCLKEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblCLKEdge.Location = new System.Drawing.Point(215, 5);
            this.LblCLKEdge.MultyLineFlag = false;
            this.LblCLKEdge.Name = "LblCLKEdge";
            this.LblCLKEdge.Size = new System.Drawing.Size(144, 23);
            this.LblCLKEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblCLKEdge.StylizeFlag = true;
            this.LblCLKEdge.TabIndex = 2;
            this.LblCLKEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblCLKEdge.Token = null;
            this.LblCLKEdge.ToolTip = true;
            // 
            // RbgCLKEdge
            // 
            this.RbgCLKEdge.BorderColor = System.Drawing.Color.Empty;
            this.RbgCLKEdge.BorderThickness = 0;
            this.RbgCLKEdge.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgCLKEdge.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.RbgCLKEdge.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
            this.RbgCLKEdge.ButtonOffset = 0;
            this.RbgCLKEdge.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgCLKEdge.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgCLKEdge.ChoosedButtonIndex = 0;
            this.RbgCLKEdge.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgCLKEdge.ContentBackColor = System.Drawing.SystemColors.Control;
            this.RbgCLKEdge.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgCLKEdge.FocusBorderColor = System.Drawing.Color.White;
            this.RbgCLKEdge.Height = 39;
            this.RbgCLKEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.RbgCLKEdge.Location = new System.Drawing.Point(215, 33);
            this.RbgCLKEdge.Margin = new System.Windows.Forms.Padding(4);
            this.RbgCLKEdge.Name = "RbgCLKEdge";
            this.RbgCLKEdge.Size = new System.Drawing.Size(144, 39);
            this.RbgCLKEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RbgCLKEdge.StylizeFlag = true;
            this.RbgCLKEdge.TabIndex = 3;
            // 
            // CLKThreshold
            // 
            this.CLKThreshold.BackColor = System.Drawing.Color.Empty;
            this.CLKThreshold.BorderColor = System.Drawing.Color.Black;
            this.CLKThreshold.BorderThickness = 0;
            this.CLKThreshold.CornerRadius = 0;
            this.CLKThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CLKThreshold.HighlightPrompt = defaultHighlightPrompt3;
            this.CLKThreshold.IsOmittext = true;
            this.CLKThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.CLKThreshold.Location = new System.Drawing.Point(440, 5);
            this.CLKThreshold.MultyLineFlag = false;
            this.CLKThreshold.Name = "CLKThreshold";
            this.CLKThreshold.Size = new System.Drawing.Size(152, 23);
            this.CLKThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CLKThreshold.StylizeFlag = true;
            this.CLKThreshold.TabIndex = 4;
            this.CLKThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CLKThreshold.Token = null;
            this.CLKThreshold.ToolTip = true;
            // 
            // BtnCLKThreshold
            // 
            this.BtnCLKThreshold.Adjustable = false;
            this.BtnCLKThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnCLKThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnCLKThreshold.BorderThickness = 1;
            this.BtnCLKThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCLKThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnCLKThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCLKThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCLKThreshold.CornerRadius = 0;
            this.BtnCLKThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCLKThreshold.DaskArray = null;
            this.BtnCLKThreshold.DoubleClickEnable = true;
            this.BtnCLKThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnCLKThreshold.FineEnable = true;
            this.BtnCLKThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnCLKThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnCLKThreshold.Height = 39;
            this.BtnCLKThreshold.Icon = null;
            this.BtnCLKThreshold.IconOffset = 10;
            this.BtnCLKThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnCLKThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnCLKThreshold.IsChoosed = false;
            this.BtnCLKThreshold.IsIndicatorShow = false;
            this.BtnCLKThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.BtnCLKThreshold.Location = new System.Drawing.Point(440, 33);
            this.BtnCLKThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnCLKThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.MouseInBorderThickness = 1;
            this.BtnCLKThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.Name = "BtnCLKThreshold";
            this.BtnCLKThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnCLKThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.PressedBorderThickness = 1;
            this.BtnCLKThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnCLKThreshold.Size = new System.Drawing.Size(130, 39);
            this.BtnCLKThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnCLKThreshold.StylizeFlag = true;
            this.BtnCLKThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnCLKThreshold.SVGPath = "";
            this.BtnCLKThreshold.TabIndex = 5;
            this.BtnCLKThreshold.Text = "GarviMexIconButton1";
            this.BtnCLKThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCLKThreshold.DoubleClick += new System.EventHandler(this.BtnCLKThreshold_Click);
            // 
            // CLKPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnCLKThreshold);
            this.Controls.Add(this.CLKThreshold);
            this.Controls.Add(this.RbgCLKEdge);
            this.Controls.Add(this.LblCLKEdge);
            this.Controls.Add(this.CbxCLK);
            this.Controls.Add(this.LblCLK);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CLKPage";
            this.Size = new System.Drawing.Size(595, 78);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarviMex.UserControls.GarviMexLabel LblCLK;
        private GarviMex.UserControls.SelectComboBox CbxCLK;
        private GarviMex.UserControls.GarviMexLabel LblCLKEdge;
        private GarviMex.UserControls.UIRadioButtonGroup RbgCLKEdge;
        private GarviMex.UserControls.GarviMexLabel CLKThreshold;
        private GarviMex.UserControls.GarviMexIconButton BtnCLKThreshold;
    }
}
