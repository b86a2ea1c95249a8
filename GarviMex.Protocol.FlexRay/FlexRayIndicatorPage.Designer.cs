using GarviMex.Core.Decode;
using GarviMex.ComModel;
using GarviMex.UserControls.Style;
using GarviMex.Controls.LanguageDefinition;
using System.Windows.Forms;
using System.Drawing;
using GarviMex.UserControls;

namespace GarviMex.Protocol.FlexRay
{
    partial class FlexRayIndicatorPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SelectComboBox CbxIndicatorRelation;
        private GarviMexLabel LblIndicatorRelation;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxIndicatorRelation = new SelectComboBox();
            this.LblIndicatorRelation = new GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxIndicatorRelation
            // 
            this.CbxIndicatorRelation.AutoSize = true;
            this.CbxIndicatorRelation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxIndicatorRelation.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxIndicatorRelation.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxIndicatorRelation.DataSource = null;
            this.CbxIndicatorRelation.ExtText = "";
            this.CbxIndicatorRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxIndicatorRelation.ForeColor = System.Drawing.Color.White;
            this.CbxIndicatorRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxIndicatorRelation.Location = new System.Drawing.Point(10, 38);
            this.CbxIndicatorRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxIndicatorRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxIndicatorRelation.Name = "CbxIndicatorRelation";
            this.CbxIndicatorRelation.SelectIndex = -1;
            this.CbxIndicatorRelation.SelectValue = null;
            this.CbxIndicatorRelation.Size = new System.Drawing.Size(140, 36);
            this.CbxIndicatorRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxIndicatorRelation.StylizeFlag = true;
            this.CbxIndicatorRelation.TabIndex = 14;
            this.CbxIndicatorRelation.Visible = true;
            // 
            // LblIndicatorRelation
            // 
            this.LblIndicatorRelation.BackColor = System.Drawing.Color.Empty;
            this.LblIndicatorRelation.BorderColor = System.Drawing.Color.Black;
            this.LblIndicatorRelation.BorderThickness = 0;
            this.LblIndicatorRelation.CornerRadius = 0;
            this.LblIndicatorRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblIndicatorRelation.HighlightPrompt = defaultHighlightPrompt3;
            this.LblIndicatorRelation.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblIndicatorRelation.Location = new System.Drawing.Point(10, 9);
            this.LblIndicatorRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblIndicatorRelation.MultyLineFlag = false;
            this.LblIndicatorRelation.Name = "LblIndicatorRelation";
            this.LblIndicatorRelation.Size = new System.Drawing.Size(140, 25);
            this.LblIndicatorRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblIndicatorRelation.StylizeFlag = true;
            this.LblIndicatorRelation.TabIndex = 13;
            this.LblIndicatorRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblIndicatorRelation.Token = null;
            this.LblIndicatorRelation.Visible = true;
            // 
            // FlexRayIndicatorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxIndicatorRelation);
            this.Controls.Add(this.LblIndicatorRelation);
            this.Name = "FlexRayIndicatorPage";
            this.Size = new System.Drawing.Size(352, 78);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
