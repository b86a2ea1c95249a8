namespace GarviMex.Protocol.I2C
{
    partial class I2CTriggerSetControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // TlpPanel
            // 
            this.TlpPanel.ColumnCount = 1;
            this.TlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpPanel.Location = new System.Drawing.Point(0, 0);
            this.TlpPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TlpPanel.Name = "TlpPanel";
            this.TlpPanel.RowCount = 4;
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.Size = new System.Drawing.Size(617, 671);
            this.TlpPanel.TabIndex = 0;
            // 
            // I2CTriggerSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TlpPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "I2CTriggerSetControl";
            this.Size = new System.Drawing.Size(617, 671);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel TlpPanel;
    }
}
