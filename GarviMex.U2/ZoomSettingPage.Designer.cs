using System.ComponentModel;
using GarviMex.Controls.Language;

namespace GarviMex.U2
{
    partial class ZoomSettingPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            this._IsDispose = true;
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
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
            label1 = new System.Windows.Forms.Label();
            LabHScale = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            LabVScale = new System.Windows.Forms.Label();
            BtnHAdd = new UserControls.GarviMexIconButton();
            BtnHSub = new UserControls.GarviMexIconButton();
            BtnVAdd = new UserControls.GarviMexIconButton();
            BtnVSub = new UserControls.GarviMexIconButton();
            CenterXBtn = new UserControls.GarviMexIconButton();
            CenterYBtn = new UserControls.GarviMexIconButton();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(56, 17);
            label1.TabIndex = 0;
            label1.Text = LanguageManger.Instance.GetIDMessage("ShuiPingKuoZhan", "text");
            // 
            // LabHScale
            // 
            LabHScale.AutoSize = true;
            LabHScale.Location = new System.Drawing.Point(176, 5);
            LabHScale.Name = "LabHScale";
            LabHScale.Size = new System.Drawing.Size(81, 17);
            LabHScale.TabIndex = 3;
            LabHScale.Text = LanguageManger.Instance.GetIDMessage("_2_000x_SuoFang_", "text");
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(280, 5);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 17);
            label3.TabIndex = 4;
            label3.Text = LanguageManger.Instance.GetIDMessage("ChuiZhiKuoZhan", "text");
            // 
            // LabVScale
            // 
            LabVScale.AutoSize = true;
            LabVScale.Location = new System.Drawing.Point(439, 4);
            LabVScale.Name = "LabVScale";
            LabVScale.Size = new System.Drawing.Size(81, 17);
            LabVScale.TabIndex = 7;
            LabVScale.Text = LanguageManger.Instance.GetIDMessage("_2_000x_SuoFang_", "text");
            // 
            // BtnHAdd
            // 
            BtnHAdd.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHAdd.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHAdd.BorderThickness = 1;
            BtnHAdd.CornerRadius = 0;
            BtnHAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnHAdd.DaskArray = null;
            BtnHAdd.DropKey = System.Windows.Forms.Keys.Space;
            BtnHAdd.Font = new System.Drawing.Font("Arial", 12F);
            BtnHAdd.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHAdd.Height = 20;
            BtnHAdd.Icon = null;
            BtnHAdd.IconOffset = 10;
            BtnHAdd.IconSize = new System.Drawing.Size(24, 24);
            BtnHAdd.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            BtnHAdd.Location = new System.Drawing.Point(80, 2);
            BtnHAdd.Margin = new System.Windows.Forms.Padding(0);
            BtnHAdd.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHAdd.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHAdd.MouseInBorderThickness = 0;
            BtnHAdd.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHAdd.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnHAdd.Name = "BtnHAdd";
            BtnHAdd.PressedBackColor = System.Drawing.Color.Gray;
            BtnHAdd.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHAdd.PressedBorderThickness = 0;
            BtnHAdd.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHAdd.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnHAdd.Size = new System.Drawing.Size(40, 20);
            BtnHAdd.StyleFlags = UserControls.Style.StyleFlag.None;
            BtnHAdd.StylizeFlag = true;
            BtnHAdd.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHAdd.SVGPath = "";
            BtnHAdd.TabIndex = 11;
            BtnHAdd.Text = "+";
            BtnHAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnHAdd.Click += BtnHAdd_Click;
            // 
            // BtnHSub
            // 
            BtnHSub.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHSub.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHSub.BorderThickness = 1;
            BtnHSub.CornerRadius = 0;
            BtnHSub.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnHSub.DaskArray = null;
            BtnHSub.DropKey = System.Windows.Forms.Keys.Space;
            BtnHSub.Font = new System.Drawing.Font("Arial", 9F);
            BtnHSub.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHSub.Height = 20;
            BtnHSub.Icon = null;
            BtnHSub.IconOffset = 10;
            BtnHSub.IconSize = new System.Drawing.Size(24, 24);
            BtnHSub.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            BtnHSub.Location = new System.Drawing.Point(126, 2);
            BtnHSub.Margin = new System.Windows.Forms.Padding(0);
            BtnHSub.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHSub.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHSub.MouseInBorderThickness = 0;
            BtnHSub.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHSub.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnHSub.Name = "BtnHSub";
            BtnHSub.PressedBackColor = System.Drawing.Color.Gray;
            BtnHSub.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnHSub.PressedBorderThickness = 0;
            BtnHSub.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHSub.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnHSub.Size = new System.Drawing.Size(40, 20);
            BtnHSub.StyleFlags = UserControls.Style.StyleFlag.None;
            BtnHSub.StylizeFlag = true;
            BtnHSub.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnHSub.SVGPath = "";
            BtnHSub.TabIndex = 12;
            BtnHSub.Text = "-";
            BtnHSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnHSub.Click += BtnHSub_Click;
            // 
            // BtnVAdd
            // 
            BtnVAdd.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVAdd.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVAdd.BorderThickness = 1;
            BtnVAdd.CornerRadius = 0;
            BtnVAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnVAdd.DaskArray = null;
            BtnVAdd.DropKey = System.Windows.Forms.Keys.Space;
            BtnVAdd.Font = new System.Drawing.Font("Arial", 12F);
            BtnVAdd.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVAdd.Height = 20;
            BtnVAdd.Icon = null;
            BtnVAdd.IconOffset = 10;
            BtnVAdd.IconSize = new System.Drawing.Size(24, 24);
            BtnVAdd.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            BtnVAdd.Location = new System.Drawing.Point(342, 2);
            BtnVAdd.Margin = new System.Windows.Forms.Padding(0);
            BtnVAdd.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVAdd.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVAdd.MouseInBorderThickness = 0;
            BtnVAdd.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVAdd.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnVAdd.Name = "BtnVAdd";
            BtnVAdd.PressedBackColor = System.Drawing.Color.Gray;
            BtnVAdd.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVAdd.PressedBorderThickness = 0;
            BtnVAdd.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVAdd.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnVAdd.Size = new System.Drawing.Size(40, 20);
            BtnVAdd.StyleFlags = UserControls.Style.StyleFlag.None;
            BtnVAdd.StylizeFlag = true;
            BtnVAdd.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVAdd.SVGPath = "";
            BtnVAdd.TabIndex = 13;
            BtnVAdd.Text = "+";
            BtnVAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnVAdd.Click += BtnVAdd_Click;
            // 
            // BtnVSub
            // 
            BtnVSub.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVSub.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVSub.BorderThickness = 1;
            BtnVSub.CornerRadius = 0;
            BtnVSub.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnVSub.DaskArray = null;
            BtnVSub.DropKey = System.Windows.Forms.Keys.Space;
            BtnVSub.Font = new System.Drawing.Font("Arial", 9F);
            BtnVSub.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVSub.Height = 20;
            BtnVSub.Icon = null;
            BtnVSub.IconOffset = 10;
            BtnVSub.IconSize = new System.Drawing.Size(24, 24);
            BtnVSub.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            BtnVSub.Location = new System.Drawing.Point(388, 2);
            BtnVSub.Margin = new System.Windows.Forms.Padding(0);
            BtnVSub.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVSub.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVSub.MouseInBorderThickness = 0;
            BtnVSub.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVSub.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnVSub.Name = "BtnVSub";
            BtnVSub.PressedBackColor = System.Drawing.Color.Gray;
            BtnVSub.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            BtnVSub.PressedBorderThickness = 0;
            BtnVSub.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVSub.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            BtnVSub.Size = new System.Drawing.Size(40, 20);
            BtnVSub.StyleFlags = UserControls.Style.StyleFlag.None;
            BtnVSub.StylizeFlag = true;
            BtnVSub.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            BtnVSub.SVGPath = "";
            BtnVSub.TabIndex = 14;
            BtnVSub.Text = "-";
            BtnVSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnVSub.Click += BtnVSub_Click;
            // 
            // CenterXBtn
            // 
            CenterXBtn.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterXBtn.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterXBtn.BorderThickness = 1;
            CenterXBtn.CornerRadius = 0;
            CenterXBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            CenterXBtn.DaskArray = null;
            CenterXBtn.DropKey = System.Windows.Forms.Keys.Space;
            CenterXBtn.Font = new System.Drawing.Font("Arial", 9F);
            CenterXBtn.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterXBtn.Height = 20;
            CenterXBtn.Icon = null;
            CenterXBtn.IconOffset = 10;
            CenterXBtn.IconSize = new System.Drawing.Size(24, 24);
            CenterXBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            CenterXBtn.Location = new System.Drawing.Point(522, 2);
            CenterXBtn.Margin = new System.Windows.Forms.Padding(0);
            CenterXBtn.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterXBtn.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterXBtn.MouseInBorderThickness = 0;
            CenterXBtn.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterXBtn.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            CenterXBtn.Name = "CenterXBtn";
            CenterXBtn.PressedBackColor = System.Drawing.Color.Gray;
            CenterXBtn.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterXBtn.PressedBorderThickness = 0;
            CenterXBtn.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterXBtn.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            CenterXBtn.Size = new System.Drawing.Size(60, 20);
            CenterXBtn.StyleFlags = UserControls.Style.StyleFlag.None;
            CenterXBtn.StylizeFlag = true;
            CenterXBtn.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterXBtn.SVGPath = "";
            CenterXBtn.TabIndex = 15;
            CenterXBtn.Text = "水平居中";
            CenterXBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            CenterXBtn.Visible = false;
            CenterXBtn.Click += CenterXBtn_Click;
            // 
            // CenterYBtn
            // 
            CenterYBtn.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterYBtn.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterYBtn.BorderThickness = 1;
            CenterYBtn.CornerRadius = 0;
            CenterYBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            CenterYBtn.DaskArray = null;
            CenterYBtn.DropKey = System.Windows.Forms.Keys.Space;
            CenterYBtn.Font = new System.Drawing.Font("Arial", 9F);
            CenterYBtn.ForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterYBtn.Height = 20;
            CenterYBtn.Icon = null;
            CenterYBtn.IconOffset = 10;
            CenterYBtn.IconSize = new System.Drawing.Size(24, 24);
            CenterYBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Disable;
            CenterYBtn.Location = new System.Drawing.Point(613, 2);
            CenterYBtn.Margin = new System.Windows.Forms.Padding(0);
            CenterYBtn.MouseinBackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterYBtn.MouseinBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterYBtn.MouseInBorderThickness = 0;
            CenterYBtn.MouseinForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterYBtn.MouseinSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            CenterYBtn.Name = "CenterYBtn";
            CenterYBtn.PressedBackColor = System.Drawing.Color.Gray;
            CenterYBtn.PressedBorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CenterYBtn.PressedBorderThickness = 0;
            CenterYBtn.PressedForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterYBtn.PressedSvgForeColor = System.Drawing.Color.FromArgb(0, 157, 255);
            CenterYBtn.Size = new System.Drawing.Size(60, 20);
            CenterYBtn.StyleFlags = UserControls.Style.StyleFlag.None;
            CenterYBtn.StylizeFlag = true;
            CenterYBtn.SVGForeColor = System.Drawing.Color.FromArgb(185, 192, 199);
            CenterYBtn.SVGPath = "";
            CenterYBtn.TabIndex = 16;
            CenterYBtn.Text = "垂直居中";
            CenterYBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            CenterYBtn.Visible = false;
            CenterYBtn.Click += CenterYBtn_Click;
            // 
            // ZoomSettingPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(93, 95, 94);
            Controls.Add(CenterYBtn);
            Controls.Add(CenterXBtn);
            Controls.Add(BtnVSub);
            Controls.Add(BtnVAdd);
            Controls.Add(BtnHSub);
            Controls.Add(BtnHAdd);
            Controls.Add(LabVScale);
            Controls.Add(label3);
            Controls.Add(LabHScale);
            Controls.Add(label1);
            Name = "ZoomSettingPage";
            Size = new System.Drawing.Size(1180, 25);
            ResumeLayout(false);
            PerformLayout();
        }
        
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LabHScale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LabVScale;
        private UserControls.GarviMexIconButton BtnHAdd;
        private UserControls.GarviMexIconButton BtnHSub;
        private UserControls.GarviMexIconButton BtnVAdd;
        private UserControls.GarviMexIconButton BtnVSub;
        private UserControls.GarviMexIconButton CenterXBtn;
        private UserControls.GarviMexIconButton CenterYBtn;
    }
}
