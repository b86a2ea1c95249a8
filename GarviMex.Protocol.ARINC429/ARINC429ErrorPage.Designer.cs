using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.ARINC429
{
    partial class ARINC429ErrorPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要与代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARINC429ErrorPage));
            LblErrorType = new GarviMexLabel();
            CbxErrorType = new SelectComboBox();
            SuspendLayout();
            // 
            // LblErrorType
            // 
            LblErrorType.BackColor = System.Drawing.Color.Empty;
            LblErrorType.BorderColor = System.Drawing.Color.Black;
            LblErrorType.BorderThickness = 0;
            LblErrorType.CornerRadius = 0;
            LblErrorType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblErrorType.HighlightPrompt = defaultHighlightPrompt1;
            LblErrorType.IsOmittext = true;
            LblErrorType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Normal;
            LblErrorType.Location = new System.Drawing.Point(8, 3);
            LblErrorType.MultyLineFlag = false;
            LblErrorType.Name = "LblErrorType";
            LblErrorType.Size = new System.Drawing.Size(142, 23);
            LblErrorType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Fill;
            LblErrorType.StylizeFlag = true;
            LblErrorType.TabIndex = 1;
            LblErrorType.Text = "Error Type";
            LblErrorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblErrorType.Token = null;
            // 
            // CbxErrorType
            // 
            CbxErrorType.AutoSize = true;
            CbxErrorType.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxErrorType.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxErrorType.ComBorderColor = System.Drawing.Color.Blue;
            CbxErrorType.DataSource = (System.Collections.IList)resources.GetObject("CbxErrorType.DataSource");
            CbxErrorType.ExtText = "";
            CbxErrorType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CbxErrorType.ForeColor = System.Drawing.Color.White;
            CbxErrorType.Location = new System.Drawing.Point(8, 30);
            CbxErrorType.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxErrorType.Name = "CbxErrorType";
            CbxErrorType.SelectIndex = -1;
            CbxErrorType.SelectValue = null;
            CbxErrorType.Size = new System.Drawing.Size(144, 33);
            CbxErrorType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Fill;
            CbxErrorType.StylizeFlag = true;
            CbxErrorType.TabIndex = 27;
            // 
            // ARINC429ErrorPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(CbxErrorType);
            Controls.Add(LblErrorType);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ARINC429ErrorPage";
            Size = new System.Drawing.Size(472, 79);
            ResumeLayout(false);
            PerformLayout();
        }
        private GarviMexLabel LblErrorType;
        private SelectComboBox CbxErrorType;
    }
}
