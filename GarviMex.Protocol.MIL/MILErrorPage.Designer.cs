using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.MIL
{
    partial class MILErrorPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MILErrorPage));
            LblErrorType = new GarviMexLabel();
            CbxErrorType = new SelectComboBox();
            SuspendLayout();
            // 
            // LblErrorType
            // 
            LblErrorType.BackColor = Color.Empty;
            LblErrorType.BorderColor = Color.Black;
            LblErrorType.BorderThickness = 0;
            LblErrorType.CornerRadius = 0;
            LblErrorType.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblErrorType.HighlightPrompt = new DefaultHighlightPrompt();
            LblErrorType.IsOmittext = true;
            LblErrorType.LanguagePattern = LanguagePattern.Text;
            LblErrorType.Location = new Point(11, 3);
            LblErrorType.MultyLineFlag = false;
            LblErrorType.Name = "LblErrorType";
            LblErrorType.Size = new Size(200, 23);
            LblErrorType.StyleFlags = StyleFlag.Theme;
            LblErrorType.StylizeFlag = true;
            LblErrorType.TabIndex = 1;
            LblErrorType.Text = "Error Type";
            LblErrorType.TextAlign = ContentAlignment.MiddleLeft;
            LblErrorType.Token = null;
            LblErrorType.ToolTip = false;
            // 
            // CbxErrorType
            // 
            CbxErrorType.AutoSize = true;
            CbxErrorType.BackColor = Color.FromArgb(53, 54, 58);
            CbxErrorType.BorderColor = Color.FromArgb(53, 54, 58);
            CbxErrorType.ComBorderColor = Color.Blue;
            CbxErrorType.DataSource = (System.Collections.IList)resources.GetObject("CbxErrorType.DataSource");
            CbxErrorType.ExtText = "";
            CbxErrorType.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxErrorType.ForeColor = Color.White;
            CbxErrorType.Location = new Point(11, 29);
            CbxErrorType.MaximumSize = new Size(9999, 9999);
            CbxErrorType.Name = "CbxErrorType";
            CbxErrorType.SelectIndex = -1;
            CbxErrorType.SelectValue = null;
            CbxErrorType.Size = new Size(200, 33);
            CbxErrorType.StyleFlags = StyleFlag.Theme;
            CbxErrorType.StylizeFlag = true;
            CbxErrorType.TabIndex = 27;
            // 
            // MILErrorPage
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(CbxErrorType);
            Controls.Add(LblErrorType);
            Margin = new Padding(0);
            Name = "MILErrorPage";
            Size = new Size(472, 79);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GarviMexLabel LblErrorType;
        private SelectComboBox CbxErrorType;
    }
}
