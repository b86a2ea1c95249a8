using GarviMex.Core.Decode;
using GarviMex.ComModel;
using GarviMex.UserControls.Style;
using GarviMex.Controls.LanguageDefinition;
using System.Windows.Forms;
using System.Drawing;
using GarviMex.UserControls;

namespace GarviMex.Protocol.FlexRay
{
    partial class FlexRayIDPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GarviMexIconButton BtnIDData;
        private GarviMexLabel LblID;
        private SelectComboBox CbxIDRelation;
        private GarviMexLabel LblIDRelation;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.BtnIDData = new GarviMexIconButton();
            this.LblID = new GarviMexLabel();
            this.CbxIDRelation = new SelectComboBox();
            this.LblIDRelation = new GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnIDData
            // 
            this.BtnIDData.BackColor = System.Drawing.Color.Transparent;
            this.BtnIDData.BorderColor = System.Drawing.Color.Black;
            this.BtnIDData.BorderThickness = 1;
            this.BtnIDData.CornerRadius = 0;
            this.BtnIDData.DaskArray = null;
            this.BtnIDData.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnIDData.ForeColor = System.Drawing.Color.Black;
            this.BtnIDData.Height = 36;
            this.BtnIDData.Icon = null;
            this.BtnIDData.IconOffset = 10;
            this.BtnIDData.IconSize = new System.Drawing.Size(24, 24);
            this.BtnIDData.IndicatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(193)))));
            this.BtnIDData.IsChoosed = false;
            this.BtnIDData.IsIndicatorShow = false;
            this.BtnIDData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.BtnIDData.Location = new System.Drawing.Point(10, 32);
            this.BtnIDData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnIDData.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnIDData.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnIDData.MouseInBorderThickness = 1;
            this.BtnIDData.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.Name = "BtnIDData";
            this.BtnIDData.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnIDData.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnIDData.PressedBorderThickness = 1;
            this.BtnIDData.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnIDData.Size = new System.Drawing.Size(106, 36);
            this.BtnIDData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnIDData.StylizeFlag = true;
            this.BtnIDData.SVGForeColor = System.Drawing.Color.Black;
            this.BtnIDData.SVGPath = "";
            this.BtnIDData.TabIndex = 12;
            this.BtnIDData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblID
            // 
            this.LblID.BackColor = System.Drawing.Color.Empty;
            this.LblID.BorderColor = System.Drawing.Color.Black;
            this.LblID.BorderThickness = 0;
            this.LblID.CornerRadius = 0;
            this.LblID.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblID.HighlightPrompt = defaultHighlightPrompt1;
            this.LblID.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblID.Location = new System.Drawing.Point(10, 0);
            this.LblID.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblID.MultyLineFlag = false;
            this.LblID.Name = "LblID";
            this.LblID.Size = new System.Drawing.Size(106, 25);
            this.LblID.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblID.StylizeFlag = true;
            this.LblID.TabIndex = 11;
            this.LblID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblID.Token = null;
            // 
            // CbxIDRelation
            // 
            this.CbxIDRelation.AutoSize = true;
            this.CbxIDRelation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxIDRelation.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxIDRelation.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxIDRelation.DataSource = null;
            this.CbxIDRelation.ExtText = "";
            this.CbxIDRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxIDRelation.ForeColor = System.Drawing.Color.White;
            this.CbxIDRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxIDRelation.Location = new System.Drawing.Point(261, 32);
            this.CbxIDRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxIDRelation.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxIDRelation.Name = "CbxIDRelation";
            this.CbxIDRelation.SelectIndex = -1;
            this.CbxIDRelation.SelectValue = null;
            this.CbxIDRelation.Size = new System.Drawing.Size(108, 36);
            this.CbxIDRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxIDRelation.StylizeFlag = true;
            this.CbxIDRelation.TabIndex = 10;
            this.CbxIDRelation.Visible = false;
            // 
            // LblIDRelation
            // 
            this.LblIDRelation.BackColor = System.Drawing.Color.Empty;
            this.LblIDRelation.BorderColor = System.Drawing.Color.Black;
            this.LblIDRelation.BorderThickness = 0;
            this.LblIDRelation.CornerRadius = 0;
            this.LblIDRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblIDRelation.HighlightPrompt = defaultHighlightPrompt2;
            this.LblIDRelation.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblIDRelation.Location = new System.Drawing.Point(261, 0);
            this.LblIDRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblIDRelation.MultyLineFlag = false;
            this.LblIDRelation.Name = "LblIDRelation";
            this.LblIDRelation.Size = new System.Drawing.Size(108, 25);
            this.LblIDRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblIDRelation.StylizeFlag = true;
            this.LblIDRelation.TabIndex = 9;
            this.LblIDRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblIDRelation.Token = null;
            this.LblIDRelation.Visible = false;
            // 
            // FlexRayIDPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnIDData);
            this.Controls.Add(this.LblID);
            this.Controls.Add(this.CbxIDRelation);
            this.Controls.Add(this.LblIDRelation);
            this.Name = "FlexRayIDPage";
            this.Size = new System.Drawing.Size(640, 76);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
