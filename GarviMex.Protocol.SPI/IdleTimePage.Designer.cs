using GarviMex.UserControls;
namespace GarviMex.Protocol.SPI
{
    partial class IdleTimePage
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.SPIDecodePrsnt?.TryRemoveView(this);

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.LblFrameMode = new GarviMex.UserControls.GarviMexLabel();
            this.CbxFrameMode = new GarviMex.UserControls.SelectComboBox();
            this.LblDecodeChannel = new GarviMex.UserControls.GarviMexLabel();
            this.CbxDecodeChannel = new GarviMex.UserControls.SelectComboBox();
            this.LblIdleTime = new GarviMex.UserControls.GarviMexLabel();
            this.BtnIdleTime = new GarviMex.UserControls.GarviMexIconButton();
            this.SuspendLayout();
            //
            // LblFrameMode
            //
            this.LblFrameMode.BackColor = System.Drawing.Color.Empty;
            this.LblFrameMode.BorderColor = System.Drawing.Color.Black;
            this.LblFrameMode.BorderThickness = 0;
            this.LblFrameMode.CornerRadius = 0;
            this.LblFrameMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFrameMode.HighlightPrompt = ((GarviMex.UserControls.IHighlightPrompt<GarviMex.UserControls.DefaultPromptProperty>)(new GarviMex.UserControls.DefaultHighlightPrompt()));
            this.LblFrameMode.IsOmittext = true;
            this.LblFrameMode.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Dynamic;
            this.LblFrameMode.Location = new System.Drawing.Point(5, 3);
            this.LblFrameMode.Margin = new System.Windows.Forms.Padding(0);
            this.LblFrameMode.MultyLineFlag = false;
            this.LblFrameMode.Name = "LblFrameMode";
            this.LblFrameMode.Size = new System.Drawing.Size(130, 23);
            this.LblFrameMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblFrameMode.StylizeFlag = true;
            this.LblFrameMode.TabIndex = 0;
            this.LblFrameMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFrameMode.Token = null;
            this.LblFrameMode.ToolTip = true;
            //
            // CbxFrameMode
            //
            this.CbxFrameMode.AutoSize = true;
            this.CbxFrameMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxFrameMode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxFrameMode.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxFrameMode.DataSource = null;
            this.CbxFrameMode.ExtText = "";
            this.CbxFrameMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxFrameMode.ForeColor = System.Drawing.Color.White;
            this.CbxFrameMode.Location = new System.Drawing.Point(5, 31);
            this.CbxFrameMode.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxFrameMode.Name = "CbxFrameMode";
            this.CbxFrameMode.SelectIndex = -1;
            this.CbxFrameMode.SelectValue = null;
            this.CbxFrameMode.Size = new System.Drawing.Size(144, 39);
            this.CbxFrameMode.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxFrameMode.StylizeFlag = true;
            this.CbxFrameMode.TabIndex = 1;
            //
            // LblDecodeChannel
            //
            this.LblDecodeChannel.BackColor = System.Drawing.Color.Empty;
            this.LblDecodeChannel.BorderColor = System.Drawing.Color.Black;
            this.LblDecodeChannel.BorderThickness = 0;
            this.LblDecodeChannel.CornerRadius = 0;
            this.LblDecodeChannel.Enabled = false;
            this.LblDecodeChannel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDecodeChannel.HighlightPrompt = ((GarviMex.UserControls.IHighlightPrompt<GarviMex.UserControls.DefaultPromptProperty>)(new GarviMex.UserControls.DefaultHighlightPrompt()));
            this.LblDecodeChannel.IsOmittext = true;
            this.LblDecodeChannel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Dynamic;
            this.LblDecodeChannel.Location = new System.Drawing.Point(447, 3);
            this.LblDecodeChannel.MultyLineFlag = true;
            this.LblDecodeChannel.Name = "LblDecodeChannel";
            this.LblDecodeChannel.Size = new System.Drawing.Size(144, 23);
            this.LblDecodeChannel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblDecodeChannel.StylizeFlag = true;
            this.LblDecodeChannel.TabIndex = 2;
            this.LblDecodeChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDecodeChannel.Token = null;
            this.LblDecodeChannel.ToolTip = true;
            this.LblDecodeChannel.Visible = false;
            //
            // CbxDecodeChannel
            //
            this.CbxDecodeChannel.AutoSize = true;
            this.CbxDecodeChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxDecodeChannel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxDecodeChannel.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxDecodeChannel.DataSource = null;
            this.CbxDecodeChannel.Enabled = false;
            this.CbxDecodeChannel.ExtText = "";
            this.CbxDecodeChannel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxDecodeChannel.ForeColor = System.Drawing.Color.White;
            this.CbxDecodeChannel.Location = new System.Drawing.Point(447, 31);
            this.CbxDecodeChannel.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxDecodeChannel.Name = "CbxDecodeChannel";
            this.CbxDecodeChannel.SelectIndex = -1;
            this.CbxDecodeChannel.SelectValue = null;
            this.CbxDecodeChannel.Size = new System.Drawing.Size(130, 39);
            this.CbxDecodeChannel.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxDecodeChannel.StylizeFlag = true;
            this.CbxDecodeChannel.TabIndex = 3;
            this.CbxDecodeChannel.Visible = false;
            //
            // LblIdleTime
            //
            this.LblIdleTime.BackColor = System.Drawing.Color.Empty;
            this.LblIdleTime.BorderColor = System.Drawing.Color.Black;
            this.LblIdleTime.BorderThickness = 0;
            this.LblIdleTime.CornerRadius = 0;
            this.LblIdleTime.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblIdleTime.HighlightPrompt = ((GarviMex.UserControls.IHighlightPrompt<GarviMex.UserControls.DefaultPromptProperty>)(new GarviMex.UserControls.DefaultHighlightPrompt()));
            this.LblIdleTime.IsOmittext = true;
            this.LblIdleTime.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Dynamic;
            this.LblIdleTime.Location = new System.Drawing.Point(215, 3);
            this.LblIdleTime.MultyLineFlag = false;
            this.LblIdleTime.Name = "LblIdleTime";
            this.LblIdleTime.Size = new System.Drawing.Size(130, 23);
            this.LblIdleTime.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblIdleTime.StylizeFlag = true;
            this.LblIdleTime.TabIndex = 4;
            this.LblIdleTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblIdleTime.Token = null;
            this.LblIdleTime.ToolTip = true;
            this.LblIdleTime.Visible = false;
            //
            // BtnIdleTime
            //
            this.BtnIdleTime.Adjustable = false;
            this.BtnIdleTime.BackColor = System.Drawing.Color.Transparent;
            this.BtnIdleTime.BorderColor = System.Drawing.Color.Black;
            this.BtnIdleTime.BorderThickness = 1;
            this.BtnIdleTime.ChoosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnIdleTime.ChoosedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.BtnIdleTime.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnIdleTime.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnIdleTime.CornerRadius = 0;
            this.BtnIdleTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnIdleTime.DaskArray = null;
            this.BtnIdleTime.DoubleClickEnable = true;
            this.BtnIdleTime.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnIdleTime.FineEnable = true;
            this.BtnIdleTime.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnIdleTime.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnIdleTime.Height = 39;
            this.BtnIdleTime.Icon = null;
            this.BtnIdleTime.IconOffset = 10;
            this.BtnIdleTime.IconSize = new System.Drawing.Size(24, 24);
            this.BtnIdleTime.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnIdleTime.IsChoosed = false;
            this.BtnIdleTime.IsIndicatorShow = false;
            this.BtnIdleTime.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Dynamic;
            this.BtnIdleTime.Location = new System.Drawing.Point(215, 31);
            this.BtnIdleTime.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnIdleTime.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.MouseInBorderThickness = 1;
            this.BtnIdleTime.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.Name = "BtnIdleTime";
            this.BtnIdleTime.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnIdleTime.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.PressedBorderThickness = 1;
            this.BtnIdleTime.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIdleTime.Size = new System.Drawing.Size(130, 39);
            this.BtnIdleTime.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnIdleTime.StylizeFlag = true;
            this.BtnIdleTime.SVGForeColor = System.Drawing.Color.Black;
            this.BtnIdleTime.SVGPath = "";
            this.BtnIdleTime.TabIndex = 5;
            this.BtnIdleTime.Text = "GarviMexIconButton1";
            this.BtnIdleTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnIdleTime.Visible = false;
            //
            // IdleTimePage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnIdleTime);
            this.Controls.Add(this.LblIdleTime);
            this.Controls.Add(this.CbxDecodeChannel);
            this.Controls.Add(this.LblDecodeChannel);
            this.Controls.Add(this.CbxFrameMode);
            this.Controls.Add(this.LblFrameMode);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IdleTimePage";
            this.Size = new System.Drawing.Size(595, 76);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarviMexLabel LblFrameMode;
        private SelectComboBox CbxFrameMode;
        private GarviMexLabel LblDecodeChannel;
        private SelectComboBox CbxDecodeChannel;
        private GarviMexLabel LblIdleTime;
        private GarviMexIconButton BtnIdleTime;
    }
}
