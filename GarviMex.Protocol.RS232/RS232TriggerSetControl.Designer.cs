using System;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.Protocol.RS232
{
    partial class RS232TriggerSetControl
    {
        private GarviMex.UserControls.GarviMexLabel LblCompare;
        private GarviMex.UserControls.GarviMexLabel LblValue;
        private GarviMex.UserControls.GarviMexIconButton BtnValue;
        private GarviMex.UserControls.ComboBoxEx CbxCompare;
        private GarviMex.UserControls.GarviMexLabel LblClkNumberPerChannl;
        private GarviMex.UserControls.GarviMexIconButton BtnClkNumberPerChannl;
        private GarviMex.UserControls.GarviMexLabel LblDataByte;
        private GarviMex.UserControls.GarviMexIconButton BtnDataByte;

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
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblCompare = new GarviMex.UserControls.GarviMexLabel();
            this.LblValue = new GarviMex.UserControls.GarviMexLabel();
            this.BtnValue = new GarviMex.UserControls.GarviMexIconButton();
            this.CbxCompare = new GarviMex.UserControls.ComboBoxEx();
            this.LblDataByte = new GarviMex.UserControls.GarviMexLabel();
            this.BtnDataByte = new GarviMex.UserControls.GarviMexIconButton();
            this.SuspendLayout();
            // 
            // LblCompare
            // 
            this.LblCompare.BackColor = System.Drawing.Color.Empty;
            this.LblCompare.BorderColor = System.Drawing.Color.Black;
            this.LblCompare.BorderThickness = 0;
            this.LblCompare.CornerRadius = 0;
            this.LblCompare.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblCompare.HighlightPrompt = defaultHighlightPrompt1;
            this.LblCompare.IsOmittext = true;
            this.LblCompare.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblCompare.Location = new System.Drawing.Point(384, 0);
            this.LblCompare.Margin = new System.Windows.Forms.Padding(0);
            this.LblCompare.MultyLineFlag = false;
            this.LblCompare.Name = "LblCompare";
            this.LblCompare.Size = new System.Drawing.Size(130, 24);
            this.LblCompare.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblCompare.StylizeFlag = true;
            this.LblCompare.TabIndex = 2;
            this.LblCompare.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblCompare.Token = null;
            this.LblCompare.Visible = false;
            // 
            // LblValue
            // 
            this.LblValue.BackColor = System.Drawing.Color.Empty;
            this.LblValue.BorderColor = System.Drawing.Color.Black;
            this.LblValue.BorderThickness = 0;
            this.LblValue.CornerRadius = 0;
            this.LblValue.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblValue.HighlightPrompt = defaultHighlightPrompt2;
            this.LblValue.IsOmittext = true;
            this.LblValue.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblValue.Location = new System.Drawing.Point(244, 5);
            this.LblValue.Margin = new System.Windows.Forms.Padding(0);
            this.LblValue.MultyLineFlag = false;
            this.LblValue.Name = "LblValue";
            this.LblValue.Size = new System.Drawing.Size(94, 24);
            this.LblValue.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblValue.StylizeFlag = true;
            this.LblValue.TabIndex = 3;
            this.LblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblValue.Token = null;
            // 
            // BtnValue
            // 
            this.BtnValue.Adjustable = false;
            this.BtnValue.BackColor = System.Drawing.Color.Transparent;
            this.BtnValue.BorderColor = System.Drawing.Color.Black;
            this.BtnValue.BorderThickness = 1;
            this.BtnValue.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnValue.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnValue.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnValue.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnValue.CornerRadius = 0;
            this.BtnValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnValue.DaskArray = null;
            this.BtnValue.DoubleClickEnable = true;
            this.BtnValue.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnValue.FineEnable = false;
            this.BtnValue.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnValue.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnValue.Height = 36;
            this.BtnValue.Icon = null;
            this.BtnValue.IconOffset = 10;
            this.BtnValue.IconSize = new System.Drawing.Size(24, 24);
            this.BtnValue.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnValue.IsChoosed = false;
            this.BtnValue.IsIndicatorShow = false;
            this.BtnValue.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Text;
            this.BtnValue.Location = new System.Drawing.Point(244, 34);
            this.BtnValue.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnValue.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnValue.MouseInBorderThickness = 1;
            this.BtnValue.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnValue.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnValue.Name = "BtnValue";
            this.BtnValue.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnValue.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnValue.PressedBorderThickness = 1;
            this.BtnValue.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnValue.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnValue.Size = new System.Drawing.Size(100, 36);
            this.BtnValue.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnValue.StylizeFlag = true;
            this.BtnValue.SVGForeColor = System.Drawing.Color.Black;
            this.BtnValue.SVGPath = "";
            this.BtnValue.TabIndex = 4;
            this.BtnValue.Text = "BtnValue";
            this.BtnValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnValue.Click += new System.EventHandler(this.BtnValue_Click);
            // 
            // CbxCompare
            // 
            this.CbxCompare.BackColor = System.Drawing.Color.Transparent;
            this.CbxCompare.BorderColor = System.Drawing.Color.Black;
            this.CbxCompare.BorderThickness = 1;
            this.CbxCompare.ContainerBackColor = null;
            this.CbxCompare.ContainerForeColor = null;
            this.CbxCompare.CornerRadius = 0;
            this.CbxCompare.DataSource = null;
            this.CbxCompare.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CbxCompare.DropDownHeight = 200;
            this.CbxCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxCompare.DropDownWidth = 100;
            this.CbxCompare.DropKey = System.Windows.Forms.Keys.Space;
            this.CbxCompare.DroppedDown = false;
            this.CbxCompare.FocusColor = System.Drawing.Color.Blue;
            this.CbxCompare.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxCompare.GetDisPlayName = null;
            this.CbxCompare.Height = 36;
            this.CbxCompare.ImageMode = false;
            this.CbxCompare.ItemHeight = 28;
            this.CbxCompare.KeyDropEnble = true;
            this.CbxCompare.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.CbxCompare.Location = new System.Drawing.Point(384, 31);
            this.CbxCompare.Margin = new System.Windows.Forms.Padding(0);
            this.CbxCompare.MaxDropDownItems = 8;
            this.CbxCompare.Name = "CbxCompare";
            this.CbxCompare.RectBtnWidth = 20;
            this.CbxCompare.SelectedBackColor = System.Drawing.Color.Blue;
            this.CbxCompare.SelectedIndex = -1;
            this.CbxCompare.SelectedItem = null;
            this.CbxCompare.SelectedText = "";
            this.CbxCompare.Size = new System.Drawing.Size(100, 36);
            this.CbxCompare.Soreted = false;
            this.CbxCompare.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.CbxCompare.StylizeFlag = true;
            this.CbxCompare.TabIndex = 5;
            this.CbxCompare.Text = "comboBoxEx1";
            this.CbxCompare.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.CbxCompare.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.CbxCompare.Visible = false;
            // 
            // LblDataByte
            // 
            this.LblDataByte.BackColor = System.Drawing.Color.Empty;
            this.LblDataByte.BorderColor = System.Drawing.Color.Black;
            this.LblDataByte.BorderThickness = 0;
            this.LblDataByte.CausesValidation = false;
            this.LblDataByte.CornerRadius = 0;
            this.LblDataByte.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblDataByte.HighlightPrompt = defaultHighlightPrompt3;
            this.LblDataByte.IsOmittext = true;
            this.LblDataByte.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.LblDataByte.Location = new System.Drawing.Point(13, 4);
            this.LblDataByte.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.LblDataByte.MultyLineFlag = false;
            this.LblDataByte.Name = "LblDataByte";
            this.LblDataByte.Size = new System.Drawing.Size(140, 24);
            this.LblDataByte.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblDataByte.StylizeFlag = true;
            this.LblDataByte.TabIndex = 51;
            this.LblDataByte.Text = "数据字节";
            this.LblDataByte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblDataByte.Token = null;
            this.LblDataByte.Visible = false;
            // 
            // BtnDataByte
            // 
            this.BtnDataByte.Adjustable = false;
            this.BtnDataByte.BackColor = System.Drawing.Color.Transparent;
            this.BtnDataByte.BorderColor = System.Drawing.Color.Black;
            this.BtnDataByte.BorderThickness = 1;
            this.BtnDataByte.CausesValidation = false;
            this.BtnDataByte.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnDataByte.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnDataByte.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnDataByte.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnDataByte.CornerRadius = 0;
            this.BtnDataByte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDataByte.DaskArray = null;
            this.BtnDataByte.DoubleClickEnable = true;
            this.BtnDataByte.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnDataByte.FineEnable = false;
            this.BtnDataByte.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnDataByte.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnDataByte.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnDataByte.Height = 33;
            this.BtnDataByte.Icon = null;
            this.BtnDataByte.IconOffset = 10;
            this.BtnDataByte.IconSize = new System.Drawing.Size(24, 24);
            this.BtnDataByte.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnDataByte.IsChoosed = false;
            this.BtnDataByte.IsIndicatorShow = false;
            this.BtnDataByte.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.BtnDataByte.Location = new System.Drawing.Point(13, 32);
            this.BtnDataByte.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnDataByte.MouseinBorderColor = System.Drawing.SystemColors.Control;
            this.BtnDataByte.MouseInBorderThickness = 1;
            this.BtnDataByte.MouseinForeColor = System.Drawing.Color.Black;
            this.BtnDataByte.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataByte.Name = "BtnDataByte";
            this.BtnDataByte.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnDataByte.PressedBorderColor = System.Drawing.SystemColors.Control;
            this.BtnDataByte.PressedBorderThickness = 1;
            this.BtnDataByte.PressedForeColor = System.Drawing.Color.Black;
            this.BtnDataByte.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnDataByte.Size = new System.Drawing.Size(172, 33);
            this.BtnDataByte.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.BtnDataByte.StylizeFlag = true;
            this.BtnDataByte.SVGForeColor = System.Drawing.Color.Black;
            this.BtnDataByte.SVGPath = "";
            this.BtnDataByte.TabIndex = 52;
            this.BtnDataByte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnDataByte.Visible = false;
            this.BtnDataByte.Click += new System.EventHandler(this.BtnDataByte_Click);
            // 
            // RS232TriggerSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LblDataByte);
            this.Controls.Add(this.BtnDataByte);
            this.Controls.Add(this.LblCompare);
            this.Controls.Add(this.LblValue);
            this.Controls.Add(this.BtnValue);
            this.Controls.Add(this.CbxCompare);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RS232TriggerSetControl";
            this.Size = new System.Drawing.Size(561, 65);
            this.ResumeLayout(false);
        }
    }
}
