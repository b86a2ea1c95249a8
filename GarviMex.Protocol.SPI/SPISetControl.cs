/*
 * Declares the designer layout for the SPI settings control: a single-column, six-row table that
 * fills the control and receives the sub-pages at runtime.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using System.ComponentModel;

namespace GarviMex.Protocol.SPI
{
    public partial class SPISetControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TableLayoutPanel TablePage;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unregisters the control from the presenter that Init added it to, whether or not
            // disposing is true.
            Presenter?.TryRemoveView(this);

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TablePage = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            //
            // TablePage
            //
            this.TablePage.ColumnCount = 1;
            this.TablePage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TablePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablePage.Location = new System.Drawing.Point(0, 0);
            this.TablePage.Margin = new System.Windows.Forms.Padding(0);
            this.TablePage.Name = "TablePage";
            this.TablePage.RowCount = 6;
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePage.Size = new System.Drawing.Size(595, 440);
            this.TablePage.TabIndex = 0;
            //
            // SPISetControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TablePage);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPISetControl";
            this.Size = new System.Drawing.Size(595, 440);
            this.ResumeLayout(false);

        }
    }
}
