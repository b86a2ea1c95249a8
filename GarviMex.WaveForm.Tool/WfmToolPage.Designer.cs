using OxyPlot.WindowsForms;
using System.Windows.Forms;
using GarviMex.Core.Sculpture;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.WaveForm.Tool.Properties;

namespace GarviMex.WaveForm.Tool
{
    partial class WfmToolPage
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

        private void InitializeComponent()
        {
            var highlightPrompt1 = new DefaultHighlightPrompt();
            Tlp = new TableLayoutPanel();
            PlotVu = new PlotView();
            BtnSelectPath = new GarviMexIconButton();
            TbxWfmPath = new GarviMexTextBox();
            LblWfmPath = new GarviMexLabel();
            Tlp.SuspendLayout();
            SuspendLayout();
            // 
            // Tlp
            // 
            Tlp.ColumnCount = 3;
            Tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            Tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            Tlp.Controls.Add(PlotVu, 0, 1);
            Tlp.Controls.Add(BtnSelectPath, 2, 0);
            Tlp.Controls.Add(TbxWfmPath, 1, 0);
            Tlp.Controls.Add(LblWfmPath, 0, 0);
            Tlp.Dock = DockStyle.Fill;
            Tlp.Location = new Point(0, 0);
            Tlp.Name = "Tlp";
            Tlp.RowCount = 2;
            Tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            Tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            Tlp.Size = new Size(1200, 600);
            Tlp.TabIndex = 0;
            // 
            // PlotVu
            // 
            PlotVu.BackColor = Color.FromArgb(41, 42, 44);
            Tlp.SetColumnSpan(PlotVu, 3);
            PlotVu.Dock = DockStyle.Fill;
            PlotVu.Location = new Point(4, 53);
            PlotVu.Margin = new Padding(4, 3, 4, 3);
            PlotVu.Name = "PlotVu";
            PlotVu.PanCursor = Cursors.Hand;
            PlotVu.Size = new Size(1192, 544);
            PlotVu.TabIndex = 24;
            PlotVu.Text = "plotView1";
            PlotVu.ZoomHorizontalCursor = Cursors.SizeWE;
            PlotVu.ZoomRectangleCursor = Cursors.SizeNWSE;
            PlotVu.ZoomVerticalCursor = Cursors.SizeNS;
            PlotVu.DoubleClick += PlotVu_DoubleClick;
            // 
            // BtnSelectPath
            // 
            BtnSelectPath.Adjustable = false;
            BtnSelectPath.BackColor = Color.Transparent;
            BtnSelectPath.BorderColor = Color.FromArgb(53, 54, 58);
            BtnSelectPath.BorderThickness = 0;
            BtnSelectPath.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnSelectPath.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnSelectPath.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnSelectPath.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnSelectPath.CornerRadius = 0;
            BtnSelectPath.Cursor = Cursors.Hand;
            BtnSelectPath.DaskArray = null;
            BtnSelectPath.Dock = DockStyle.Fill;
            BtnSelectPath.DoubleClickEnable = true;
            BtnSelectPath.DropKey = Keys.Space;
            BtnSelectPath.FineEnable = false;
            BtnSelectPath.FocusedBorderColor = Color.DeepSkyBlue;
            BtnSelectPath.Font = new Font("Arial", 9F, FontStyle.Bold);
            BtnSelectPath.ForeColor = SystemColors.ActiveCaptionText;
            BtnSelectPath.Height = 44;
            BtnSelectPath.Icon = Resources.FolderBrowser;
            BtnSelectPath.IconOffset = 0;
            BtnSelectPath.IconSize = new Size(30, 30);
            BtnSelectPath.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSelectPath.IsChoosed = false;
            BtnSelectPath.IsIndicatorShow = false;
            BtnSelectPath.Location = new Point(1143, 3);
            BtnSelectPath.MouseinBackColor = Color.Transparent;
            BtnSelectPath.MouseinBorderColor = Color.FromArgb(53, 54, 58);
            BtnSelectPath.MouseInBorderThickness = 0;
            BtnSelectPath.MouseinForeColor = Color.FromArgb(185, 192, 199);
            BtnSelectPath.MouseinSvgForeColor = Color.FromArgb(0, 157, 255);
            BtnSelectPath.Name = "BtnSelectPath";
            BtnSelectPath.PressedBackColor = Color.Transparent;
            BtnSelectPath.PressedBorderColor = Color.FromArgb(53, 54, 58);
            BtnSelectPath.PressedBorderThickness = 0;
            BtnSelectPath.PressedForeColor = Color.FromArgb(185, 192, 199);
            BtnSelectPath.PressedSvgForeColor = Color.FromArgb(0, 157, 255);
            BtnSelectPath.Size = new Size(54, 44);
            BtnSelectPath.StyleFlags = StyleFlag.None;
            BtnSelectPath.StylizeFlag = false;
            BtnSelectPath.SVGForeColor = Color.FromArgb(185, 192, 199);
            BtnSelectPath.SVGPath = "";
            BtnSelectPath.TabIndex = 23;
            BtnSelectPath.Tag = "";
            BtnSelectPath.TextAlign = ContentAlignment.MiddleLeft;
            BtnSelectPath.Click += BtnSelectPath_Click;
            // 
            // TbxWfmPath
            // 
            TbxWfmPath.AcceptsTab = false;
            TbxWfmPath.Adjustable = false;
            TbxWfmPath.AutoShowKeyBoard = false;
            TbxWfmPath.AutoSize = false;
            TbxWfmPath.BackColor = Color.FromArgb(53, 54, 58);
            TbxWfmPath.BorderColor = Color.FromArgb(53, 54, 58);
            TbxWfmPath.BorderThickness = 0;
            TbxWfmPath.ClickedBorderColor = Color.White;
            TbxWfmPath.CornerRadius = 0;
            TbxWfmPath.Cursor = Cursors.IBeam;
            TbxWfmPath.Dock = DockStyle.Fill;
            TbxWfmPath.DoubleClickEnable = false;
            TbxWfmPath.Enabled = true;
            TbxWfmPath.EnbleSelectBorder = true;
            TbxWfmPath.FineEnable = false;
            TbxWfmPath.Font = new Font("Arial", 9F);
            TbxWfmPath.ForeColor = Color.FromArgb(185, 192, 199);
            TbxWfmPath.Height = 34;
            TbxWfmPath.HideSelection = true;
            TbxWfmPath.IsFocusClicked = false;
            TbxWfmPath.KeyboardVerify = null;
            TbxWfmPath.Location = new Point(88, 8);
            TbxWfmPath.Margin = new Padding(8, 8, 2, 8);
            TbxWfmPath.MaxLength = 32767;
            TbxWfmPath.Modified = false;
            TbxWfmPath.MouseEnterState = false;
            TbxWfmPath.Multiline = false;
            TbxWfmPath.Name = "TbxWfmPath";
            TbxWfmPath.ProcessCmdKeyFunc = null;
            TbxWfmPath.ReadOnly = true;
            TbxWfmPath.SelectedColor = Color.FromArgb(0, 157, 255);
            TbxWfmPath.SelectedText = "";
            TbxWfmPath.SelectionLength = 0;
            TbxWfmPath.SelectionStart = 0;
            TbxWfmPath.ShortcutsEnabled = true;
            TbxWfmPath.Size = new Size(1050, 34);
            TbxWfmPath.StyleFlags = StyleFlag.None;
            TbxWfmPath.StylizeFlag = true;
            TbxWfmPath.TabIndex = 22;
            TbxWfmPath.TextAlign = HorizontalAlignment.Left;
            TbxWfmPath.UseSystemPasswordChar = false;
            TbxWfmPath.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            TbxWfmPath.WordWrap = true;
            // 
            // LblWfmPath
            // 
            LblWfmPath.BackColor = Color.Empty;
            LblWfmPath.BorderColor = Color.Black;
            LblWfmPath.BorderThickness = 0;
            LblWfmPath.CornerRadius = 0;
            LblWfmPath.Dock = DockStyle.Fill;
            LblWfmPath.Font = new Font("Arial", 9F);
            LblWfmPath.ForeColor = Color.White;
            LblWfmPath.HighlightPrompt = highlightPrompt1;
            LblWfmPath.ImeMode = ImeMode.NoControl;
            LblWfmPath.IsOmittext = true;
            LblWfmPath.Location = new Point(5, 5);
            LblWfmPath.Margin = new Padding(5);
            LblWfmPath.MultyLineFlag = false;
            LblWfmPath.Name = "LblWfmPath";
            LblWfmPath.Size = new Size(70, 40);
            LblWfmPath.StyleFlags = StyleFlag.None;
            LblWfmPath.StylizeFlag = true;
            LblWfmPath.TabIndex = 15;
            LblWfmPath.TabStop = false;
            LblWfmPath.Text = "File Path";
            LblWfmPath.TextAlign = ContentAlignment.MiddleLeft;
            LblWfmPath.Token = null;
            // 
            // WfmToolPage
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(39, 41, 48);
            Controls.Add(Tlp);
            DoubleBuffered = true;
            Font = new Font("Arial", 9F);
            Name = "WfmToolPage";
            Size = new Size(1200, 600);
            Tlp.ResumeLayout(false);
            ResumeLayout(false);
        }
        private TableLayoutPanel Tlp;
        private GarviMexLabel LblWfmPath;
        private GarviMexTextBox TbxWfmPath;
        private GarviMexIconButton BtnSelectPath;
        private PlotView PlotVu;

        #endregion
    }
}
