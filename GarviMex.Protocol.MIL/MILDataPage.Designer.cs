using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.MIL
{
    partial class MILDataPage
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
            LblData = new GarviMexLabel();
            BtnData = new GarviMexIconButton();
            LblPairty = new GarviMexLabel();
            BtnPairty = new GarviMexIconButton();
            SuspendLayout();
            // 
            // LblData
            // 
            LblData.BackColor = Color.Empty;
            LblData.BorderColor = Color.Black;
            LblData.BorderThickness = 0;
            LblData.CornerRadius = 0;
            LblData.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblData.HighlightPrompt = new DefaultHighlightPrompt();
            LblData.IsOmittext = true;
            LblData.LanguagePattern = LanguagePattern.Text;
            LblData.Location = new Point(11, 3);
            LblData.MultyLineFlag = false;
            LblData.Name = "LblData";
            LblData.Size = new Size(147, 25);
            LblData.StyleFlags = StyleFlag.Theme;
            LblData.StylizeFlag = true;
            LblData.TabIndex = 0;
            LblData.Text = "Data";
            LblData.TextAlign = ContentAlignment.MiddleLeft;
            LblData.Token = null;
            LblData.ToolTip = false;
            // 
            // BtnData
            // 
            BtnData.Adjustable = false;
            BtnData.BackColor = Color.Transparent;
            BtnData.BorderColor = Color.Black;
            BtnData.BorderThickness = 1;
            BtnData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.CornerRadius = 0;
            BtnData.DaskArray = null;
            BtnData.DoubleClickEnable = true;
            BtnData.DropKey = Keys.Space;
            BtnData.FineEnable = true;
            BtnData.FocusedBorderColor = Color.DeepSkyBlue;
            BtnData.ForeColor = SystemColors.ActiveCaptionText;
            BtnData.Height = 34;
            BtnData.Icon = null;
            BtnData.IconOffset = 10;
            BtnData.IconSize = new Size(24, 24);
            BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnData.IsChoosed = false;
            BtnData.IsIndicatorShow = false;
            BtnData.LanguagePattern = LanguagePattern.Text;
            BtnData.Location = new Point(11, 32);
            BtnData.MouseinBackColor = Color.Transparent;
            BtnData.MouseinBorderColor = Color.Blue;
            BtnData.MouseInBorderThickness = 1;
            BtnData.MouseinForeColor = Color.Blue;
            BtnData.MouseinSvgForeColor = Color.Blue;
            BtnData.Name = "BtnData";
            BtnData.PressedBackColor = Color.Gray;
            BtnData.PressedBorderColor = Color.Blue;
            BtnData.PressedBorderThickness = 1;
            BtnData.PressedForeColor = Color.Blue;
            BtnData.PressedSvgForeColor = Color.Blue;
            BtnData.Size = new Size(206, 34);
            BtnData.StyleFlags = StyleFlag.Theme;
            BtnData.StylizeFlag = true;
            BtnData.SVGForeColor = Color.Black;
            BtnData.SVGPath = "";
            BtnData.TabIndex = 2;
            BtnData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblPairty
            // 
            LblPairty.BackColor = Color.Empty;
            LblPairty.BorderColor = Color.Black;
            LblPairty.BorderThickness = 0;
            LblPairty.CornerRadius = 0;
            LblPairty.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblPairty.HighlightPrompt = new DefaultHighlightPrompt();
            LblPairty.IsOmittext = true;
            LblPairty.LanguagePattern = LanguagePattern.Text;
            LblPairty.Location = new Point(247, 3);
            LblPairty.MultyLineFlag = false;
            LblPairty.Name = "LblPairty";
            LblPairty.Size = new Size(142, 23);
            LblPairty.StyleFlags = StyleFlag.Theme;
            LblPairty.StylizeFlag = true;
            LblPairty.TabIndex = 4;
            LblPairty.Text = "Pairty";
            LblPairty.TextAlign = ContentAlignment.MiddleLeft;
            LblPairty.Token = null;
            LblPairty.ToolTip = false;
            // 
            // BtnPairty
            // 
            BtnPairty.Adjustable = false;
            BtnPairty.BackColor = Color.Transparent;
            BtnPairty.BorderColor = Color.Black;
            BtnPairty.BorderThickness = 1;
            BtnPairty.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnPairty.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.CornerRadius = 0;
            BtnPairty.DaskArray = null;
            BtnPairty.DoubleClickEnable = true;
            BtnPairty.DropKey = Keys.Space;
            BtnPairty.FineEnable = true;
            BtnPairty.FocusedBorderColor = Color.DeepSkyBlue;
            BtnPairty.ForeColor = SystemColors.ActiveCaptionText;
            BtnPairty.Height = 32;
            BtnPairty.Icon = null;
            BtnPairty.IconOffset = 10;
            BtnPairty.IconSize = new Size(24, 24);
            BtnPairty.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnPairty.IsChoosed = false;
            BtnPairty.IsIndicatorShow = false;
            BtnPairty.LanguagePattern = LanguagePattern.Text;
            BtnPairty.Location = new Point(247, 34);
            BtnPairty.MouseinBackColor = Color.Transparent;
            BtnPairty.MouseinBorderColor = Color.Blue;
            BtnPairty.MouseInBorderThickness = 1;
            BtnPairty.MouseinForeColor = Color.Blue;
            BtnPairty.MouseinSvgForeColor = Color.Blue;
            BtnPairty.Name = "BtnPairty";
            BtnPairty.PressedBackColor = Color.Gray;
            BtnPairty.PressedBorderColor = Color.Blue;
            BtnPairty.PressedBorderThickness = 1;
            BtnPairty.PressedForeColor = Color.Blue;
            BtnPairty.PressedSvgForeColor = Color.Blue;
            BtnPairty.Size = new Size(178, 32);
            BtnPairty.StyleFlags = StyleFlag.Theme;
            BtnPairty.StylizeFlag = true;
            BtnPairty.SVGForeColor = Color.Black;
            BtnPairty.SVGPath = "";
            BtnPairty.TabIndex = 5;
            BtnPairty.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MILDataPage
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(LblPairty);
            Controls.Add(BtnPairty);
            Controls.Add(LblData);
            Controls.Add(BtnData);
            Margin = new Padding(0);
            Name = "MILDataPage";
            Size = new Size(480, 83);
            ResumeLayout(false);
        }

        #endregion

        private GarviMexLabel LblData;
        private GarviMexIconButton BtnData;
        private GarviMexLabel LblPairty;
        private GarviMexIconButton BtnPairty;
    }
}
