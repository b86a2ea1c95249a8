namespace GarviMex.Protocol.SENT
{
    partial class SENTFastError
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SENTFastError));
            global::GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new global::GarviMex.UserControls.DefaultHighlightPrompt();
            this.CbxFastyError = new global::GarviMex.UserControls.SelectComboBox();
            this.LblastError = new global::GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // CbxFastyError
            // 
            this.CbxFastyError.AutoSize = true;
            this.CbxFastyError.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFastyError.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFastyError.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxFastyError.DataSource = (System.Collections.IList)resources.GetObject("CbxFastyError.DataSource");
            this.CbxFastyError.ExtText = "";
            this.CbxFastyError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxFastyError.ForeColor = System.Drawing.Color.White;
            this.CbxFastyError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxFastyError.Location = new System.Drawing.Point(10, 38);
            this.CbxFastyError.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.CbxFastyError.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxFastyError.Name = "CbxFastyError";
            this.CbxFastyError.SelectIndex = -1;
            this.CbxFastyError.SelectValue = null;
            this.CbxFastyError.Size = new System.Drawing.Size(200, 36);
            this.CbxFastyError.StyleFlags = global::GarviMex.UserControls.Style.StyleFlag.Dark;
            this.CbxFastyError.StylizeFlag = true;
            this.CbxFastyError.TabIndex = 18;
            // 
            // LblastError
            // 
            this.LblastError.BackColor = System.Drawing.Color.Empty;
            this.LblastError.BorderColor = System.Drawing.Color.Black;
            this.LblastError.BorderThickness = 0;
            this.LblastError.CornerRadius = 0;
            this.LblastError.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblastError.HighlightPrompt = defaultHighlightPrompt1;
            this.LblastError.IsOmittext = true;
            this.LblastError.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblastError.Location = new System.Drawing.Point(10, 10);
            this.LblastError.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblastError.MultyLineFlag = false;
            this.LblastError.Name = "LblastError";
            this.LblastError.Size = new System.Drawing.Size(180, 26);
            this.LblastError.StyleFlags = global::GarviMex.UserControls.Style.StyleFlag.Dark;
            this.LblastError.StylizeFlag = true;
            this.LblastError.TabIndex = 17;
            this.LblastError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblastError.Token = null;
            // 
            // SENTFastError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CbxFastyError);
            this.Controls.Add(this.LblastError);
            this.Name = "SENTFastError";
            this.Size = new System.Drawing.Size(150, 81);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private global::GarviMex.UserControls.SelectComboBox CbxFastyError;
        private global::GarviMex.UserControls.GarviMexLabel LblastError;
    }
}
