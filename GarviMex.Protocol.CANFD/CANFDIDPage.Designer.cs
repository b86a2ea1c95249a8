using GarviMex.Controls.Language;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.CANFD
{
    partial class CANFDIDPage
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
            ((Core.Decode.TrigSerialPrsnt)Presenter)?.TryRemoveView(this);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANFDIDPage));
            CbxIDStandard = new SelectComboBox();
            BtnStandardID = new GarviMexIconButton();
            LblStandardID = new GarviMexLabel();
            LblIDStandard = new GarviMexLabel();
            CbxIDFrameDirection = new SelectComboBox();
            LblIDFrameDirection = new GarviMexLabel();
            SuspendLayout();
            // 
            // CbxIDStandard
            // 
            CbxIDStandard.AutoSize = true;
            CbxIDStandard.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDStandard.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDStandard.ComBorderColor = System.Drawing.Color.Blue;
            CbxIDStandard.DataSource = (System.Collections.IList)resources.GetObject("CbxIDStandard.DataSource");
            CbxIDStandard.ExtText = "";
            CbxIDStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CbxIDStandard.ForeColor = System.Drawing.Color.White;
            CbxIDStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxIDStandard.Location = new System.Drawing.Point(8, 31);
            CbxIDStandard.Margin = new System.Windows.Forms.Padding(0);
            CbxIDStandard.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxIDStandard.Name = "CbxIDStandard";
            CbxIDStandard.SelectIndex = -1;
            CbxIDStandard.SelectValue = null;
            CbxIDStandard.Size = new System.Drawing.Size(175, 30);
            CbxIDStandard.StyleFlags = StyleFlag.Default;
            CbxIDStandard.StylizeFlag = true;
            CbxIDStandard.TabIndex = 26;
            // 
            // BtnStandardID
            // 
            BtnStandardID.Adjustable = false;
            BtnStandardID.BackColor = System.Drawing.Color.Transparent;
            BtnStandardID.BorderColor = System.Drawing.Color.Black;
            BtnStandardID.BorderThickness = 1;
            BtnStandardID.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnStandardID.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            BtnStandardID.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnStandardID.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnStandardID.CornerRadius = 0;
            BtnStandardID.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnStandardID.DaskArray = null;
            BtnStandardID.DoubleClickEnable = true;
            BtnStandardID.DropKey = System.Windows.Forms.Keys.Space;
            BtnStandardID.FineEnable = false;
            BtnStandardID.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            BtnStandardID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            BtnStandardID.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            BtnStandardID.Height = 38;
            BtnStandardID.Icon = null;
            BtnStandardID.IconOffset = 10;
            BtnStandardID.IconSize = new System.Drawing.Size(24, 24);
            BtnStandardID.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            BtnStandardID.IsChoosed = false;
            BtnStandardID.IsIndicatorShow = false;
            BtnStandardID.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            BtnStandardID.Location = new System.Drawing.Point(244, 38);
            BtnStandardID.MouseinBackColor = System.Drawing.Color.Transparent;
            BtnStandardID.MouseinBorderColor = System.Drawing.Color.Blue;
            BtnStandardID.MouseInBorderThickness = 1;
            BtnStandardID.MouseinForeColor = System.Drawing.Color.Blue;
            BtnStandardID.MouseinSvgForeColor = System.Drawing.Color.Blue;
            BtnStandardID.Name = "BtnStandardID";
            BtnStandardID.PressedBackColor = System.Drawing.Color.Gray;
            BtnStandardID.PressedBorderColor = System.Drawing.Color.Blue;
            BtnStandardID.PressedBorderThickness = 1;
            BtnStandardID.PressedForeColor = System.Drawing.Color.Blue;
            BtnStandardID.PressedSvgForeColor = System.Drawing.Color.Blue;
            BtnStandardID.Size = new System.Drawing.Size(140, 38);
            BtnStandardID.StyleFlags = StyleFlag.Default;
            BtnStandardID.StylizeFlag = true;
            BtnStandardID.SVGForeColor = System.Drawing.Color.Black;
            BtnStandardID.SVGPath = "";
            BtnStandardID.TabIndex = 25;
            BtnStandardID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblStandardID
            // 
            LblStandardID.BackColor = System.Drawing.Color.Empty;
            LblStandardID.BorderColor = System.Drawing.Color.Black;
            LblStandardID.BorderThickness = 0;
            LblStandardID.CornerRadius = 0;
            LblStandardID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblStandardID.HighlightPrompt = new DefaultHighlightPrompt();
            LblStandardID.IsOmittext = true;
            LblStandardID.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            LblStandardID.Location = new System.Drawing.Point(244, 3);
            LblStandardID.MultyLineFlag = false;
            LblStandardID.Name = "LblStandardID";
            LblStandardID.Size = new System.Drawing.Size(140, 23);
            LblStandardID.StyleFlags = StyleFlag.Default;
            LblStandardID.StylizeFlag = true;
            LblStandardID.TabIndex = 24;
            LblStandardID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LblStandardID.Token = null;
            // 
            // LblIDStandard
            // 
            LblIDStandard.BackColor = System.Drawing.Color.Empty;
            LblIDStandard.BorderColor = System.Drawing.Color.Black;
            LblIDStandard.BorderThickness = 0;
            LblIDStandard.CornerRadius = 0;
            LblIDStandard.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblIDStandard.HighlightPrompt = new DefaultHighlightPrompt();
            LblIDStandard.IsOmittext = true;
            LblIDStandard.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            LblIDStandard.Location = new System.Drawing.Point(8, 3);
            LblIDStandard.Margin = new System.Windows.Forms.Padding(0);
            LblIDStandard.MultyLineFlag = false;
            LblIDStandard.Name = "LblIDStandard";
            LblIDStandard.Size = new System.Drawing.Size(75, 23);
            LblIDStandard.StyleFlags = StyleFlag.Default;
            LblIDStandard.StylizeFlag = true;
            LblIDStandard.TabIndex = 23;
            LblIDStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LblIDStandard.Token = null;
            // 
            // CbxIDFrameDirection
            // 
            CbxIDFrameDirection.AutoSize = true;
            CbxIDFrameDirection.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDFrameDirection.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDFrameDirection.ComBorderColor = System.Drawing.Color.Blue;
            CbxIDFrameDirection.DataSource = (System.Collections.IList)resources.GetObject("CbxIDFrameDirection.DataSource");
            CbxIDFrameDirection.ExtText = "";
            CbxIDFrameDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CbxIDFrameDirection.ForeColor = System.Drawing.Color.White;
            CbxIDFrameDirection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxIDFrameDirection.Location = new System.Drawing.Point(381, 31);
            CbxIDFrameDirection.Margin = new System.Windows.Forms.Padding(0);
            CbxIDFrameDirection.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxIDFrameDirection.Name = "CbxIDFrameDirection";
            CbxIDFrameDirection.SelectIndex = -1;
            CbxIDFrameDirection.SelectValue = null;
            CbxIDFrameDirection.Size = new System.Drawing.Size(120, 30);
            CbxIDFrameDirection.StyleFlags = StyleFlag.Default;
            CbxIDFrameDirection.StylizeFlag = true;
            CbxIDFrameDirection.TabIndex = 22;
            CbxIDFrameDirection.Visible = false;
            // 
            // LblIDFrameDirection
            // 
            LblIDFrameDirection.BackColor = System.Drawing.Color.Empty;
            LblIDFrameDirection.BorderColor = System.Drawing.Color.Black;
            LblIDFrameDirection.BorderThickness = 0;
            LblIDFrameDirection.CornerRadius = 0;
            LblIDFrameDirection.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblIDFrameDirection.HighlightPrompt = new DefaultHighlightPrompt();
            LblIDFrameDirection.IsOmittext = true;
            LblIDFrameDirection.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            LblIDFrameDirection.Location = new System.Drawing.Point(367, 15);
            LblIDFrameDirection.Margin = new System.Windows.Forms.Padding(0);
            LblIDFrameDirection.MultyLineFlag = false;
            LblIDFrameDirection.Name = "LblIDFrameDirection";
            LblIDFrameDirection.Size = new System.Drawing.Size(160, 23);
            LblIDFrameDirection.StyleFlags = StyleFlag.Default;
            LblIDFrameDirection.StylizeFlag = true;
            LblIDFrameDirection.TabIndex = 21;
            LblIDFrameDirection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LblIDFrameDirection.Token = null;
            LblIDFrameDirection.Visible = false;
            // 
            // CANFDIDPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(CbxIDStandard);
            Controls.Add(BtnStandardID);
            Controls.Add(LblStandardID);
            Controls.Add(LblIDStandard);
            Controls.Add(CbxIDFrameDirection);
            Controls.Add(LblIDFrameDirection);
            Name = "CANFDIDPage";
            Size = new System.Drawing.Size(539, 68);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private GarviMexLabel LblIDFrameDirection;
        private SelectComboBox CbxIDFrameDirection;
        private GarviMexLabel LblIDStandard;
        private SelectComboBox CbxIDStandard;
        private GarviMexLabel LblStandardID;
        private GarviMexIconButton BtnStandardID;
    }
}
