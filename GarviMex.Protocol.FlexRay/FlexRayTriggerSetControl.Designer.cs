namespace GarviMex.Protocol.FlexRay
{
    partial class FlexRayTriggerSetControl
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
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            TlpPanel = new System.Windows.Forms.TableLayoutPanel();
            SuspendLayout();
            // 
            // TlpPanel
            // 
            TlpPanel.ColumnCount = 1;
            TlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpPanel.Location = new System.Drawing.Point(0, 0);
            TlpPanel.Margin = new System.Windows.Forms.Padding(0);
            TlpPanel.Name = "TlpPanel";
            TlpPanel.RowCount = 7;
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpPanel.Size = new System.Drawing.Size(539, 633);
            TlpPanel.TabIndex = 3;
            // 
            // FlexRayTriggerSetControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(TlpPanel);
            Name = "FlexRayTriggerSetControl";
            Size = new System.Drawing.Size(539, 639);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TlpPanel;
    }
}
