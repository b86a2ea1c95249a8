using System.ComponentModel;
using System.Windows.Forms;

namespace GarviMex.Protocol.SPI;

partial class MOSIPage
{
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
        this.LblMOSI = new GarviMex.UserControls.GarviMexLabel();
        this.CbxMOSI = new GarviMex.UserControls.SelectComboBox();
        this.LblMOSIEdge = new GarviMex.UserControls.GarviMexLabel();
        this.RbgMOSIEdge = new GarviMex.UserControls.UIRadioButtonGroup();
        this.MOSIThreshold = new GarviMex.UserControls.GarviMexLabel();
        this.BtnMISOThreshold = new GarviMex.UserControls.GarviMexIconButton();
        this.SuspendLayout();
        // 
        // LblMOSI
        // 
        this.LblMOSI.BackColor = System.Drawing.Color.Empty;
        this.LblMOSI.BorderColor = System.Drawing.Color.Black;
        this.LblMOSI.BorderThickness = 0;
        this.LblMOSI.Margin = new System.Windows.Forms.Padding(0);
        this.LblMOSI.CornerRadius = 0;
        this.LblMOSI.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblMOSI.HighlightPrompt = defaultHighlightPrompt1;
        this.LblMOSI.IsOmittext = true;
        this.LblMOSI.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Auto;
        this.LblMOSI.Location = new System.Drawing.Point(10, 6);
        this.LblMOSI.MultyLineFlag = false;
        this.LblMOSI.Name = "LblMOSI";
        this.LblMOSI.Size = new System.Drawing.Size(130, 23);
        this.LblMOSI.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.LblMOSI.StylizeFlag = true;
        this.LblMOSI.TabIndex = 0;
        this.LblMOSI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblMOSI.Token = null;
        this.LblMOSI.ToolTip = true;
        // 
        // CbxMOSI
        // 
        this.CbxMOSI.AutoSize = true;
        this.CbxMOSI.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxMOSI.BorderColor = System.Drawing.Color.Black;
        this.CbxMOSI.ComBorderColor = System.Drawing.Color.Blue;
        this.CbxMOSI.DataSource = null;
        this.CbxMOSI.ExtText = "";
        this.CbxMOSI.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxMOSI.ForeColor = System.Drawing.Color.White;
        this.CbxMOSI.Location = new System.Drawing.Point(10, 32);
        this.CbxMOSI.MaximumSize = new System.Drawing.Size(9999, 9999);
        this.CbxMOSI.Name = "CbxMOSI";
        this.CbxMOSI.SelectIndex = -1;
        this.CbxMOSI.SelectValue = null;
        this.CbxMOSI.Size = new System.Drawing.Size(130, 39);
        this.CbxMOSI.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.CbxMOSI.StylizeFlag = true;
        this.CbxMOSI.TabIndex = 1;
        // 
        // LblMOSIEdge
        // 
        this.LblMOSIEdge.BackColor = System.Drawing.Color.Empty;
        this.LblMOSIEdge.BorderColor = System.Drawing.Color.Black;
        this.LblMOSIEdge.BorderThickness = 0;
        this.LblMOSIEdge.Margin = new System.Windows.Forms.Padding(0);
        this.LblMOSIEdge.CornerRadius = 0;
        this.LblMOSIEdge.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblMOSIEdge.HighlightPrompt = defaultHighlightPrompt2;
        this.LblMOSIEdge.IsOmittext = true;
        this.LblMOSIEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Auto;
        this.LblMOSIEdge.Location = new System.Drawing.Point(215, 4);
        this.LblMOSIEdge.MultyLineFlag = false;
        this.LblMOSIEdge.Name = "LblMOSIEdge";
        this.LblMOSIEdge.Size = new System.Drawing.Size(144, 23);
        this.LblMOSIEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.LblMOSIEdge.StylizeFlag = true;
        this.LblMOSIEdge.TabIndex = 2;
        this.LblMOSIEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblMOSIEdge.Token = null;
        this.LblMOSIEdge.ToolTip = true;
        // 
        // RbgMOSIEdge
        // 
        this.RbgMOSIEdge.BorderColor = System.Drawing.Color.Empty;
        this.RbgMOSIEdge.BorderThickness = 0;
        this.RbgMOSIEdge.ButtonBackColor = System.Drawing.Color.DarkGray;
        this.RbgMOSIEdge.ButtonFont = null;
        this.RbgMOSIEdge.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        new GarviMex.UserControls.RadioButtonItem() {
            Icon = null,
            Padding = new System.Windows.Forms.Padding(0),
            Tag = null,
            Text = "buttonItem"},
        new GarviMex.UserControls.RadioButtonItem() {
            Icon = null,
            Padding = new System.Windows.Forms.Padding(0),
            Tag = null,
            Text = "buttonItem"}};
        this.RbgMOSIEdge.ButtonOffset = 0;
        this.RbgMOSIEdge.ButtonTextColor = System.Drawing.Color.Empty;
        this.RbgMOSIEdge.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
        this.RbgMOSIEdge.ChoosedButtonIndex = 0;
        this.RbgMOSIEdge.ChoosedButtonTextColor = System.Drawing.Color.Empty;
        this.RbgMOSIEdge.ContentBackColor = System.Drawing.SystemColors.Control;
        this.RbgMOSIEdge.ContentPadding = new System.Windows.Forms.Padding(0);
        this.RbgMOSIEdge.FocusBorderColor = System.Drawing.Color.White;
        this.RbgMOSIEdge.Height = 39;
        this.RbgMOSIEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Auto;
        this.RbgMOSIEdge.Location = new System.Drawing.Point(215, 30);
        this.RbgMOSIEdge.Margin = new System.Windows.Forms.Padding(4);
        this.RbgMOSIEdge.Name = "RbgMOSIEdge";
        this.RbgMOSIEdge.Size = new System.Drawing.Size(144, 39);
        this.RbgMOSIEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.RbgMOSIEdge.StylizeFlag = true;
        this.RbgMOSIEdge.TabIndex = 3;
        // 
        // MOSIThreshold
        // 
        this.MOSIThreshold.BackColor = System.Drawing.Color.Empty;
        this.MOSIThreshold.BorderColor = System.Drawing.Color.Black;
        this.MOSIThreshold.BorderThickness = 0;
        this.MOSIThreshold.Margin = new System.Windows.Forms.Padding(0);
        this.MOSIThreshold.CornerRadius = 0;
        this.MOSIThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.MOSIThreshold.HighlightPrompt = defaultHighlightPrompt3;
        this.MOSIThreshold.IsOmittext = true;
        this.MOSIThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Auto;
        this.MOSIThreshold.Location = new System.Drawing.Point(440, 3);
        this.MOSIThreshold.MultyLineFlag = false;
        this.MOSIThreshold.Name = "MOSIThreshold";
        this.MOSIThreshold.Size = new System.Drawing.Size(152, 23);
        this.MOSIThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.MOSIThreshold.StylizeFlag = true;
        this.MOSIThreshold.TabIndex = 4;
        this.MOSIThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.MOSIThreshold.Token = null;
        this.MOSIThreshold.ToolTip = true;
        // 
        // BtnMISOThreshold
        // 
        this.BtnMISOThreshold.Adjustable = false;
        this.BtnMISOThreshold.BackColor = System.Drawing.Color.Transparent;
        this.BtnMISOThreshold.BorderColor = System.Drawing.Color.Black;
        this.BtnMISOThreshold.BorderThickness = 1;
        this.BtnMISOThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnMISOThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.BtnMISOThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnMISOThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnMISOThreshold.CornerRadius = 0;
        this.BtnMISOThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnMISOThreshold.DaskArray = null;
        this.BtnMISOThreshold.DoubleClickEnable = true;
        this.BtnMISOThreshold.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnMISOThreshold.FineEnable = true;
        this.BtnMISOThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        this.BtnMISOThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnMISOThreshold.Height = 39;
        this.BtnMISOThreshold.Icon = null;
        this.BtnMISOThreshold.IconOffset = 10;
        this.BtnMISOThreshold.IconSize = new System.Drawing.Size(24, 24);
        this.BtnMISOThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnMISOThreshold.IsChoosed = false;
        this.BtnMISOThreshold.IsIndicatorShow = false;
        this.BtnMISOThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Auto;
        this.BtnMISOThreshold.Location = new System.Drawing.Point(440, 29);
        this.BtnMISOThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnMISOThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.MouseInBorderThickness = 1;
        this.BtnMISOThreshold.MouseinForeColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.Name = "BtnMISOThreshold";
        this.BtnMISOThreshold.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnMISOThreshold.PressedBorderColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.PressedBorderThickness = 1;
        this.BtnMISOThreshold.PressedForeColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnMISOThreshold.Size = new System.Drawing.Size(130, 39);
        this.BtnMISOThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.BtnMISOThreshold.StylizeFlag = true;
        this.BtnMISOThreshold.SVGForeColor = System.Drawing.Color.Black;
        this.BtnMISOThreshold.SVGPath = "";
        this.BtnMISOThreshold.TabIndex = 5;
        this.BtnMISOThreshold.Text = "GarviMexIconButton1";
        this.BtnMISOThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.BtnMISOThreshold.DoubleClick += new System.EventHandler(this.BtnMISOThreshold_Click);
        // 
        // MOSIPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.BtnMISOThreshold);
        this.Controls.Add(this.MOSIThreshold);
        this.Controls.Add(this.RbgMOSIEdge);
        this.Controls.Add(this.LblMOSIEdge);
        this.Controls.Add(this.CbxMOSI);
        this.Controls.Add(this.LblMOSI);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "MOSIPage";
        this.Size = new System.Drawing.Size(595, 79);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private GarviMex.UserControls.GarviMexLabel LblMOSI;
    private GarviMex.UserControls.SelectComboBox CbxMOSI;
    private GarviMex.UserControls.GarviMexLabel LblMOSIEdge;
    private GarviMex.UserControls.UIRadioButtonGroup RbgMOSIEdge;
    private GarviMex.UserControls.GarviMexLabel MOSIThreshold;
    private GarviMex.UserControls.GarviMexIconButton BtnMISOThreshold;
}
