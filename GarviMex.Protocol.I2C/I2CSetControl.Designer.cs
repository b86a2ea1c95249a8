namespace GarviMex.Protocol.I2C
{
    partial class I2CSetControl
    {
        /// <summary> 
        /// 必需的Designer变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

 
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            this.LblSCLK = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSCLK = new GarviMex.UserControls.SelectComboBox();
            this.LblSCLKThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.BtnSCLKThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSDA = new GarviMex.UserControls.GarviMexLabel();
            this.LblSDAThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSDA = new GarviMex.UserControls.SelectComboBox();
            this.BtnSDAThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblBitWidth = new GarviMex.UserControls.GarviMexLabel();
            this.CbxAddressBitWidth = new GarviMex.UserControls.UIRadioButtonGroup();
            this.SuspendLayout();
            this.LblSCLK.BackColor = global::System.Drawing.Color.Empty;
            this.LblSCLK.BorderColor = global::System.Drawing.Color.Black;
            this.LblSCLK.BorderThickness = 0;
            this.LblSCLK.CornerRadius = 0;
            this.LblSCLK.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.LblSCLK.HighlightPrompt = defaultHighlightPrompt1;
            this.LblSCLK.IsOmittext = true;
            this.LblSCLK.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSCLK.Location = new global::System.Drawing.Point(10, 10);
            this.LblSCLK.MultyLineFlag = false;
            this.LblSCLK.Name = "LblSCLK";
            this.LblSCLK.Size = new global::System.Drawing.Size(130, 23);
            this.LblSCLK.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.LblSCLK.StylizeFlag = true;
            this.LblSCLK.TabIndex = 0;
            this.LblSCLK.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSCLK.Token = null;
            this.CbxSCLK.AutoSize = true;
            this.CbxSCLK.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSCLK.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSCLK.ComBorderColor = global::System.Drawing.Color.Blue;
            this.CbxSCLK.DataSource = null;
            this.CbxSCLK.ExtText = "";
            this.CbxSCLK.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.CbxSCLK.ForeColor = global::System.Drawing.Color.White;
            this.CbxSCLK.Location = new global::System.Drawing.Point(10, 38);
            this.CbxSCLK.MaximumSize = new global::System.Drawing.Size(9999, 9999);
            this.CbxSCLK.Name = "CbxSCLK";
            this.CbxSCLK.SelectIndex = -1;
            this.CbxSCLK.SelectValue = null;
            this.CbxSCLK.Size = new global::System.Drawing.Size(130, 30);
            this.CbxSCLK.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.CbxSCLK.StylizeFlag = true;
            this.CbxSCLK.TabIndex = 1;
            this.LblSCLKThreshold.BackColor = global::System.Drawing.Color.Empty;
            this.LblSCLKThreshold.BorderColor = global::System.Drawing.Color.Black;
            this.LblSCLKThreshold.BorderThickness = 0;
            this.LblSCLKThreshold.CornerRadius = 0;
            this.LblSCLKThreshold.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.LblSCLKThreshold.HighlightPrompt = defaultHighlightPrompt2;
            this.LblSCLKThreshold.IsOmittext = true;
            this.LblSCLKThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSCLKThreshold.Location = new global::System.Drawing.Point(307, 10);
            this.LblSCLKThreshold.MultyLineFlag = false;
            this.LblSCLKThreshold.Name = "LblSCLKThreshold";
            this.LblSCLKThreshold.Size = new global::System.Drawing.Size(150, 23);
            this.LblSCLKThreshold.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.LblSCLKThreshold.StylizeFlag = true;
            this.LblSCLKThreshold.TabIndex = 0;
            this.LblSCLKThreshold.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSCLKThreshold.Token = null;
            this.BtnSCLKThreshold.BackColor = global::System.Drawing.Color.Transparent;
            this.BtnSCLKThreshold.BorderColor = global::System.Drawing.Color.Black;
            this.BtnSCLKThreshold.BorderThickness = 1;
            this.BtnSCLKThreshold.ChoosedBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLKThreshold.ChoosedForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnSCLKThreshold.ChoosedMouseinBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLKThreshold.ChoosedPressedBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLKThreshold.CornerRadius = 0;
            this.BtnSCLKThreshold.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.BtnSCLKThreshold.DaskArray = null;
            this.BtnSCLKThreshold.DropKey = global::System.Windows.Forms.Keys.Space;
            this.BtnSCLKThreshold.FocusedBorderColor = global::System.Drawing.Color.DeepSkyBlue;
            this.BtnSCLKThreshold.ForeColor = global::System.Drawing.Color.Black;
            this.BtnSCLKThreshold.Height = 30;
            this.BtnSCLKThreshold.Icon = null;
            this.BtnSCLKThreshold.IconOffset = 10;
            this.BtnSCLKThreshold.IconSize = new global::System.Drawing.Size(24, 24);
            this.BtnSCLKThreshold.IndicatorColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSCLKThreshold.IsChoosed = false;
            this.BtnSCLKThreshold.IsIndicatorShow = false;
            this.BtnSCLKThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnSCLKThreshold.Location = new global::System.Drawing.Point(307, 38);
            this.BtnSCLKThreshold.MouseinBackColor = global::System.Drawing.Color.Transparent;
            this.BtnSCLKThreshold.MouseinBorderColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.MouseInBorderThickness = 1;
            this.BtnSCLKThreshold.MouseinForeColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.MouseinSvgForeColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.Name = "BtnSCLKThreshold";
            this.BtnSCLKThreshold.PressedBackColor = global::System.Drawing.Color.Gray;
            this.BtnSCLKThreshold.PressedBorderColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.PressedBorderThickness = 1;
            this.BtnSCLKThreshold.PressedForeColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.PressedSvgForeColor = global::System.Drawing.Color.Blue;
            this.BtnSCLKThreshold.Size = new global::System.Drawing.Size(130, 30);
            this.BtnSCLKThreshold.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.BtnSCLKThreshold.StylizeFlag = true;
            this.BtnSCLKThreshold.SVGForeColor = global::System.Drawing.Color.Black;
            this.BtnSCLKThreshold.SVGPath = "";
            this.BtnSCLKThreshold.TabIndex = 2;
            this.BtnSCLKThreshold.Text = "GarviMexIconButton1";
            this.BtnSCLKThreshold.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnSCLKThreshold.DoubleClick += new global::System.EventHandler(this.BtnSCLKThreshold_Click);
            this.LblSDA.BackColor = global::System.Drawing.Color.Empty;
            this.LblSDA.BorderColor = global::System.Drawing.Color.Black;
            this.LblSDA.BorderThickness = 0;
            this.LblSDA.CornerRadius = 0;
            this.LblSDA.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.LblSDA.HighlightPrompt = defaultHighlightPrompt3;
            this.LblSDA.IsOmittext = true;
            this.LblSDA.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSDA.Location = new global::System.Drawing.Point(10, 88);
            this.LblSDA.MultyLineFlag = false;
            this.LblSDA.Name = "LblSDA";
            this.LblSDA.Size = new global::System.Drawing.Size(130, 23);
            this.LblSDA.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.LblSDA.StylizeFlag = true;
            this.LblSDA.TabIndex = 0;
            this.LblSDA.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDA.Token = null;
            this.LblSDAThreshold.BackColor = global::System.Drawing.Color.Empty;
            this.LblSDAThreshold.BorderColor = global::System.Drawing.Color.Black;
            this.LblSDAThreshold.BorderThickness = 0;
            this.LblSDAThreshold.CornerRadius = 0;
            this.LblSDAThreshold.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.LblSDAThreshold.HighlightPrompt = defaultHighlightPrompt4;
            this.LblSDAThreshold.IsOmittext = true;
            this.LblSDAThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblSDAThreshold.Location = new global::System.Drawing.Point(307, 88);
            this.LblSDAThreshold.MultyLineFlag = false;
            this.LblSDAThreshold.Name = "LblSDAThreshold";
            this.LblSDAThreshold.Size = new global::System.Drawing.Size(130, 23);
            this.LblSDAThreshold.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.LblSDAThreshold.StylizeFlag = true;
            this.LblSDAThreshold.TabIndex = 0;
            this.LblSDAThreshold.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDAThreshold.Token = null;
            this.CbxSDA.AutoSize = true;
            this.CbxSDA.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSDA.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSDA.ComBorderColor = global::System.Drawing.Color.Blue;
            this.CbxSDA.DataSource = null;
            this.CbxSDA.ExtText = "";
            this.CbxSDA.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.CbxSDA.ForeColor = global::System.Drawing.Color.White;
            this.CbxSDA.Location = new global::System.Drawing.Point(10, 116);
            this.CbxSDA.MaximumSize = new global::System.Drawing.Size(9999, 9999);
            this.CbxSDA.Name = "CbxSDA";
            this.CbxSDA.SelectIndex = -1;
            this.CbxSDA.SelectValue = null;
            this.CbxSDA.Size = new global::System.Drawing.Size(130, 30);
            this.CbxSDA.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.CbxSDA.StylizeFlag = true;
            this.CbxSDA.TabIndex = 1;
            this.BtnSDAThreshold.BackColor = global::System.Drawing.Color.Transparent;
            this.BtnSDAThreshold.BorderColor = global::System.Drawing.Color.Black;
            this.BtnSDAThreshold.BorderThickness = 1;
            this.BtnSDAThreshold.ChoosedBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.ChoosedForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnSDAThreshold.ChoosedMouseinBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.ChoosedPressedBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.CornerRadius = 0;
            this.BtnSDAThreshold.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.BtnSDAThreshold.DaskArray = null;
            this.BtnSDAThreshold.DropKey = global::System.Windows.Forms.Keys.Space;
            this.BtnSDAThreshold.FocusedBorderColor = global::System.Drawing.Color.DeepSkyBlue;
            this.BtnSDAThreshold.ForeColor = global::System.Drawing.Color.Black;
            this.BtnSDAThreshold.Height = 30;
            this.BtnSDAThreshold.Icon = null;
            this.BtnSDAThreshold.IconOffset = 10;
            this.BtnSDAThreshold.IconSize = new global::System.Drawing.Size(24, 24);
            this.BtnSDAThreshold.IndicatorColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnSDAThreshold.IsChoosed = false;
            this.BtnSDAThreshold.IsIndicatorShow = false;
            this.BtnSDAThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.BtnSDAThreshold.Location = new global::System.Drawing.Point(307, 116);
            this.BtnSDAThreshold.MouseinBackColor = global::System.Drawing.Color.Transparent;
            this.BtnSDAThreshold.MouseinBorderColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.MouseInBorderThickness = 1;
            this.BtnSDAThreshold.MouseinForeColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.MouseinSvgForeColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.Name = "BtnSDAThreshold";
            this.BtnSDAThreshold.PressedBackColor = global::System.Drawing.Color.Gray;
            this.BtnSDAThreshold.PressedBorderColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.PressedBorderThickness = 1;
            this.BtnSDAThreshold.PressedForeColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.PressedSvgForeColor = global::System.Drawing.Color.Blue;
            this.BtnSDAThreshold.Size = new global::System.Drawing.Size(130, 30);
            this.BtnSDAThreshold.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.BtnSDAThreshold.StylizeFlag = true;
            this.BtnSDAThreshold.SVGForeColor = global::System.Drawing.Color.Black;
            this.BtnSDAThreshold.SVGPath = "";
            this.BtnSDAThreshold.TabIndex = 2;
            this.BtnSDAThreshold.Text = "GarviMexIconButton1";
            this.BtnSDAThreshold.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnSDAThreshold.DoubleClick += new global::System.EventHandler(this.BtnSDAThreshold_Click);
            this.LblBitWidth.BackColor = global::System.Drawing.Color.Empty;
            this.LblBitWidth.BorderColor = global::System.Drawing.Color.Black;
            this.LblBitWidth.BorderThickness = 0;
            this.LblBitWidth.CornerRadius = 0;
            this.LblBitWidth.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.LblBitWidth.HighlightPrompt = defaultHighlightPrompt5;
            this.LblBitWidth.IsOmittext = true;
            this.LblBitWidth.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.LblBitWidth.Location = new global::System.Drawing.Point(10, 166);
            this.LblBitWidth.MultyLineFlag = false;
            this.LblBitWidth.Name = "LblBitWidth";
            this.LblBitWidth.Size = new global::System.Drawing.Size(150, 23);
            this.LblBitWidth.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.LblBitWidth.StylizeFlag = true;
            this.LblBitWidth.TabIndex = 3;
            this.LblBitWidth.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.LblBitWidth.Token = null;
            this.CbxAddressBitWidth.BackColor = global::System.Drawing.Color.Black;
            this.CbxAddressBitWidth.BorderColor = global::System.Drawing.Color.Black;
            this.CbxAddressBitWidth.BorderThickness = 0;
            this.CbxAddressBitWidth.ButtonBackColor = global::System.Drawing.Color.DarkGray;
            this.CbxAddressBitWidth.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new global::System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new global::System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.CbxAddressBitWidth.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
            this.CbxAddressBitWidth.ButtonOffset = 0;
            this.CbxAddressBitWidth.ButtonTextColor = global::System.Drawing.Color.Empty;
            this.CbxAddressBitWidth.ChoosedButtonColor = global::System.Drawing.Color.DeepSkyBlue;
            this.CbxAddressBitWidth.ChoosedButtonIndex = 0;
            this.CbxAddressBitWidth.ChoosedButtonTextColor = global::System.Drawing.Color.Empty;
            this.CbxAddressBitWidth.ContentBackColor = global::System.Drawing.Color.Black;
            this.CbxAddressBitWidth.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.CbxAddressBitWidth.FocusBorderColor = global::System.Drawing.Color.White;
            this.CbxAddressBitWidth.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.CbxAddressBitWidth.Height = 36;
            this.CbxAddressBitWidth.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            this.CbxAddressBitWidth.Location = new global::System.Drawing.Point(10, 194);
            this.CbxAddressBitWidth.Margin = new global::System.Windows.Forms.Padding(4);
            this.CbxAddressBitWidth.Name = "CbxAddressBitWidth";
            this.CbxAddressBitWidth.Size = new global::System.Drawing.Size(130, 36);
            this.CbxAddressBitWidth.StyleFlags = UserControls.Style.StyleFlag.BackColor;
            this.CbxAddressBitWidth.StylizeFlag = true;
            this.CbxAddressBitWidth.TabIndex = 4;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxAddressBitWidth);
            this.Controls.Add(this.LblBitWidth);
            this.Controls.Add(this.BtnSDAThreshold);
            this.Controls.Add(this.BtnSCLKThreshold);
            this.Controls.Add(this.CbxSDA);
            this.Controls.Add(this.CbxSCLK);
            this.Controls.Add(this.LblSDAThreshold);
            this.Controls.Add(this.LblSDA);
            this.Controls.Add(this.LblSCLKThreshold);
            this.Controls.Add(this.LblSCLK);
            this.DoubleBuffered = true;
            this.Margin = new global::System.Windows.Forms.Padding(0);
            this.Name = "I2CSetControl";
            this.Size = new global::System.Drawing.Size(595, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private UserControls.GarviMexLabel LblSCLK;
        private UserControls.SelectComboBox CbxSCLK;
        private UserControls.GarviMexLabel LblSCLKThreshold;
        private UserControls.GarviMexIconButton BtnSCLKThreshold;
        private UserControls.GarviMexLabel LblSDA;
        private UserControls.GarviMexLabel LblSDAThreshold;
        private UserControls.SelectComboBox CbxSDA;
        private UserControls.GarviMexIconButton BtnSDAThreshold;
        private UserControls.GarviMexLabel LblBitWidth;
        private UserControls.UIRadioButtonGroup CbxAddressBitWidth;
    }
}
