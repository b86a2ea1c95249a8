using System;
using System.Windows.Forms;
using GarviMex.ComModel;
using GarviMex.UserControls;

namespace GarviMex.Config.Tool;

partial class ConfigToolForm
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ConfigDataGridView = new System.Windows.Forms.DataGridView();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConfigDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FromArgb(50, 55, 65);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ConfigDataGridView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SaveBtn, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 45);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(830, 755);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // ConfigDataGridView
            // 
            this.ConfigDataGridView.AllowUserToAddRows = false;
            this.ConfigDataGridView.AllowUserToDeleteRows = false;
            this.ConfigDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ConfigDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ConfigDataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.ConfigDataGridView.Name = "ConfigDataGridView";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MiSans Normal", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ConfigDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ConfigDataGridView.RowTemplate.Height = 25;
            this.ConfigDataGridView.Size = new System.Drawing.Size(830, 695);
            this.ConfigDataGridView.TabIndex = 1;
            this.ConfigDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ConfigDataGridView_CellDoubleClick);
            // 
            // SaveBtn
            // 
            this.SaveBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SaveBtn.BackColor = Color.FromArgb(3, 170, 207);
            this.SaveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveBtn.ForeColor = Color.Black;
            this.SaveBtn.Location = new System.Drawing.Point(365, 710);
            this.SaveBtn.Margin = new System.Windows.Forms.Padding(0);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(100, 30);
            this.SaveBtn.TabIndex = 0;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = false;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // ConfigToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderBackColor = System.Drawing.Color.Blue;
            this.CanClose = false;
            this.ClientSize = new System.Drawing.Size(830, 800);
            this.ContentBackColor = Color.FromArgb(41, 42, 45);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("MiSans Normal", 12F);
            this.HeadBackColor = Color.FromArgb(50, 55, 65);
            this.IconWidth = 26;
            this.IsShowPin = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigToolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Title = "设置";
            this.TitleColor = System.Drawing.Color.White;
            this.TitleFont = new System.Drawing.Font("MiSans Normal", 12F);
            this.ToolIconSize = new Size(26, 26);
            this.Load += new System.EventHandler(this.ConfigToolForm_Load);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConfigDataGridView)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion
    private TableLayoutPanel tableLayoutPanel1;
    private Button SaveBtn;
    private DataGridView ConfigDataGridView;
}
