namespace GarviMex.Protocol.CANFD
{
    partial class CANFDDataPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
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
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnData = new GarviMex.UserControls.GarviMexIconButton();
            this.LblData = new GarviMex.UserControls.GarviMexLabel();
            this.BtnOffset = new GarviMex.UserControls.GarviMexIconButton();
            this.LbOffset = new GarviMex.UserControls.GarviMexLabel();
            this.ChkOffsetEnable = new GarviMex.UserControls.GarviMexSwitchButton();
            this.LbOffsetEnable = new GarviMex.UserControls.GarviMexLabel();
            this.BtnByteCount = new GarviMex.UserControls.GarviMexIconButton();
            this.LblByteCount = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnData
            // 
            this.BtnData.Adjustable = false;
            this.BtnData.BackColor = System.Drawing.Color.Transparent;
            this.BtnData.BorderColor = System.Drawing.Color.Black;
            this.BtnData.BorderThickness = 1;
            this.BtnData.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnData.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnData.CornerRadius = 0;
            this.BtnData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnData.DaskArray = null;
            this.BtnData.DoubleClickEnable = true;
            this.BtnData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnData.FineEnable = false;
            this.BtnData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnData.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnData.Height = 36;
            this.BtnData.Icon = null;
            this.BtnData.IconOffset = 10;
            this.BtnData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnData.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnData.IsChoosed = false;
            this.BtnData.IsIndicatorShow = false;
            this.BtnData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.BtnData.Location = new System.Drawing.Point(244, 30);
            this.BtnData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnData.MouseInBorderThickness = 1;
            this.BtnData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnData.Name = "BtnData";
            this.BtnData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnData.PressedBorderThickness = 1;
            this.BtnData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnData.Size = new System.Drawing.Size(240, 36);
            this.BtnData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.BtnData.StylizeFlag = true;
            this.BtnData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnData.SVGPath = "";
            this.BtnData.TabIndex = 25;
            this.BtnData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblData
            // 
            this.LblData.BackColor = System.Drawing.Color.Empty;
            this.LblData.BorderColor = System.Drawing.Color.Black;
            this.LblData.BorderThickness = 0;
            this.LblData.CornerRadius = 0;
            this.LblData.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblData.HighlightPrompt = defaultHighlightPrompt1;
            this.LblData.IsOmittext = true;
            this.LblData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.LblData.Location = new System.Drawing.Point(244, 3);
            this.LblData.MultyLineFlag = false;
            this.LblData.Name = "LblData";
            this.LblData.Size = new System.Drawing.Size(120, 23);
            this.LblData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.LblData.StylizeFlag = true;
            this.LblData.TabIndex = 22;
            this.LblData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblData.Token = null;
            // 
            // BtnOffset
            // 
            this.BtnOffset.Adjustable = false;
            this.BtnOffset.BackColor = System.Drawing.Color.Transparent;
            this.BtnOffset.BorderColor = System.Drawing.Color.Black;
            this.BtnOffset.BorderThickness = 1;
            this.BtnOffset.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnOffset.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnOffset.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnOffset.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnOffset.CornerRadius = 0;
            this.BtnOffset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOffset.DaskArray = null;
            this.BtnOffset.DoubleClickEnable = true;
            this.BtnOffset.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnOffset.Enabled = false;
            this.BtnOffset.FineEnable = false;
            this.BtnOffset.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnOffset.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnOffset.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnOffset.Height = 36;
            this.BtnOffset.Icon = null;
            this.BtnOffset.IconOffset = 10;
            this.BtnOffset.IconSize = new System.Drawing.Size(24, 24);
            this.BtnOffset.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnOffset.IsChoosed = false;
            this.BtnOffset.IsIndicatorShow = false;
            this.BtnOffset.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.BtnOffset.Location = new System.Drawing.Point(478, 31);
            this.BtnOffset.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnOffset.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnOffset.MouseInBorderThickness = 1;
            this.BtnOffset.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnOffset.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOffset.Name = "BtnOffset";
            this.BtnOffset.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnOffset.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnOffset.PressedBorderThickness = 1;
            this.BtnOffset.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnOffset.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnOffset.Size = new System.Drawing.Size(89, 36);
            this.BtnOffset.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.BtnOffset.StylizeFlag = true;
            this.BtnOffset.SVGForeColor = System.Drawing.Color.Black;
            this.BtnOffset.SVGPath = "";
            this.BtnOffset.TabIndex = 27;
            this.BtnOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnOffset.Visible = false;
            // 
            // LbOffset
            // 
            this.LbOffset.BackColor = System.Drawing.Color.Empty;
            this.LbOffset.BorderColor = System.Drawing.Color.Black;
            this.LbOffset.BorderThickness = 0;
            this.LbOffset.CornerRadius = 0;
            this.LbOffset.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LbOffset.HighlightPrompt = defaultHighlightPrompt4;
            this.LbOffset.IsOmittext = true;
            this.LbOffset.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.LbOffset.Location = new System.Drawing.Point(478, 2);
            this.LbOffset.MultyLineFlag = false;
            this.LbOffset.Name = "LbOffset";
            this.LbOffset.Size = new System.Drawing.Size(120, 23);
            this.LbOffset.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.LbOffset.StylizeFlag = true;
            this.LbOffset.TabIndex = 26;
            this.LbOffset.Text = "偏移量";
            this.LbOffset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LbOffset.Token = null;
            this.LbOffset.Visible = false;
            // 
            // ChkOffsetEnable
            // 
            this.ChkOffsetEnable.AnimationCount = 8;
            this.ChkOffsetEnable.AnimationFunc = null;
            this.ChkOffsetEnable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkOffsetEnable.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkOffsetEnable.BorderThickness = 0;
            this.ChkOffsetEnable.Checked = false;
            this.ChkOffsetEnable.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.ChkOffsetEnable.CheckedForeColor = System.Drawing.Color.Black;
            this.ChkOffsetEnable.CheckedSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.ChkOffsetEnable.CheckedText = "开";
            this.ChkOffsetEnable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChkOffsetEnable.DropKey = System.Windows.Forms.Keys.Space;
            this.ChkOffsetEnable.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.ChkOffsetEnable.Font = new System.Drawing.Font("Arial", 9F);
            this.ChkOffsetEnable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.ChkOffsetEnable.Height = 30;
            this.ChkOffsetEnable.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.ChkOffsetEnable.Location = new System.Drawing.Point(390, 36);
            this.ChkOffsetEnable.Margin = new System.Windows.Forms.Padding(0);
            this.ChkOffsetEnable.Name = "ChkOffsetEnable";
            this.ChkOffsetEnable.Size = new System.Drawing.Size(88, 30);
            this.ChkOffsetEnable.SliderButtonWidth = 30;
            this.ChkOffsetEnable.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.ChkOffsetEnable.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
            this.ChkOffsetEnable.StylizeFlag = true;
            this.ChkOffsetEnable.SwitchShape = GarviMex.UserControls.GarviMexSwitchButton.Shape.Round;
            this.ChkOffsetEnable.TabIndex = 45;
            this.ChkOffsetEnable.Text = "关";
            this.ChkOffsetEnable.UseAnimation = true;
            this.ChkOffsetEnable.Visible = false;
            this.ChkOffsetEnable.CheckedChangedEvent += new System.EventHandler(this.ChkOffsetEnable_CheckedChangedEvent);
            // 
            // LbOffsetEnable
            // 
            this.LbOffsetEnable.BackColor = System.Drawing.Color.Empty;
            this.LbOffsetEnable.BorderColor = System.Drawing.Color.Black;
            this.LbOffsetEnable.BorderThickness = 0;
            this.LbOffsetEnable.CornerRadius = 0;
            this.LbOffsetEnable.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LbOffsetEnable.HighlightPrompt = defaultHighlightPrompt5;
            this.LbOffsetEnable.IsOmittext = true;
            this.LbOffsetEnable.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.LbOffsetEnable.Location = new System.Drawing.Point(390, 2);
            this.LbOffsetEnable.MultyLineFlag = false;
            this.LbOffsetEnable.Name = "LbOffsetEnable";
            this.LbOffsetEnable.Size = new System.Drawing.Size(120, 23);
            this.LbOffsetEnable.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.LbOffsetEnable.StylizeFlag = true;
            this.LbOffsetEnable.TabIndex = 46;
            this.LbOffsetEnable.Text = "偏移使能";
            this.LbOffsetEnable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LbOffsetEnable.Token = null;
            this.LbOffsetEnable.Visible = false;
            // 
            // BtnByteCount
            // 
            this.BtnByteCount.Adjustable = false;
            this.BtnByteCount.BackColor = System.Drawing.Color.Transparent;
            this.BtnByteCount.BorderColor = System.Drawing.Color.Black;
            this.BtnByteCount.BorderThickness = 1;
            this.BtnByteCount.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnByteCount.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnByteCount.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnByteCount.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnByteCount.CornerRadius = 0;
            this.BtnByteCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnByteCount.DaskArray = null;
            this.BtnByteCount.DoubleClickEnable = true;
            this.BtnByteCount.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnByteCount.FineEnable = false;
            this.BtnByteCount.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnByteCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnByteCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnByteCount.Height = 36;
            this.BtnByteCount.Icon = null;
            this.BtnByteCount.IconOffset = 10;
            this.BtnByteCount.IconSize = new System.Drawing.Size(24, 24);
            this.BtnByteCount.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnByteCount.IsChoosed = false;
            this.BtnByteCount.IsIndicatorShow = false;
            this.BtnByteCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.BtnByteCount.Location = new System.Drawing.Point(8, 30);
            this.BtnByteCount.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnByteCount.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnByteCount.MouseInBorderThickness = 1;
            this.BtnByteCount.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnByteCount.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnByteCount.Name = "BtnByteCount";
            this.BtnByteCount.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnByteCount.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnByteCount.PressedBorderThickness = 1;
            this.BtnByteCount.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnByteCount.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnByteCount.Size = new System.Drawing.Size(183, 36);
            this.BtnByteCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.BtnByteCount.StylizeFlag = true;
            this.BtnByteCount.SVGForeColor = System.Drawing.Color.Black;
            this.BtnByteCount.SVGPath = "";
            this.BtnByteCount.TabIndex = 48;
            this.BtnByteCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblByteCount
            // 
            this.LblByteCount.BackColor = System.Drawing.Color.Empty;
            this.LblByteCount.BorderColor = System.Drawing.Color.Black;
            this.LblByteCount.BorderThickness = 0;
            this.LblByteCount.CornerRadius = 0;
            this.LblByteCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.LblByteCount.HighlightPrompt = defaultHighlightPrompt2;
            this.LblByteCount.IsOmittext = true;
            this.LblByteCount.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Current;
            this.LblByteCount.Location = new System.Drawing.Point(8, 3);
            this.LblByteCount.MultyLineFlag = false;
            this.LblByteCount.Name = "LblByteCount";
            this.LblByteCount.Size = new System.Drawing.Size(180, 23);
            this.LblByteCount.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Font;
            this.LblByteCount.StylizeFlag = true;
            this.LblByteCount.TabIndex = 47;
            this.LblByteCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblByteCount.Token = null;
            // 
            // CANFDDataPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnByteCount);
            this.Controls.Add(this.LblByteCount);
            this.Controls.Add(this.LbOffsetEnable);
            this.Controls.Add(this.ChkOffsetEnable);
            this.Controls.Add(this.BtnOffset);
            this.Controls.Add(this.LbOffset);
            this.Controls.Add(this.BtnData);
            this.Controls.Add(this.LblData);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CANFDDataPage";
            this.Size = new System.Drawing.Size(602, 69);
            this.ResumeLayout(false);

        }

        #endregion
        private GarviMex.UserControls.GarviMexLabel LblData;
        private GarviMex.UserControls.GarviMexIconButton BtnData;
        private GarviMex.UserControls.GarviMexIconButton BtnOffset;
        private GarviMex.UserControls.GarviMexLabel LbOffset;
        private GarviMex.UserControls.GarviMexSwitchButton ChkOffsetEnable;
        private GarviMex.UserControls.GarviMexLabel LbOffsetEnable;
        private GarviMex.UserControls.GarviMexIconButton garvimexIconButton1;
        private GarviMex.UserControls.GarviMexLabel garvimexLabel1;
        private GarviMex.UserControls.GarviMexIconButton BtnByteCount;
        private GarviMex.UserControls.GarviMexLabel LblByteCount;

    }
}
