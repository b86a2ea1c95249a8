using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.SENT;

partial class SENTSlowDataPage
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
        BtnData = new GarviMex.UserControls.GarviMexIconButton();
        LblData = new GarviMex.UserControls.GarviMexLabel();
        SuspendLayout();
        // 
        // BtnData
        // 
        BtnData.Adjustable = false;
        BtnData.BackColor = System.Drawing.Color.Transparent;
        BtnData.BorderColor = System.Drawing.Color.Black;
        BtnData.BorderThickness = 1;
        BtnData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        BtnData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnData.CornerRadius = 0;
        BtnData.DaskArray = null;
        BtnData.DoubleClickEnable = true;
        BtnData.DropKey = System.Windows.Forms.Keys.Space;
        BtnData.FineEnable = false;
        BtnData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        BtnData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        BtnData.Height = 36;
        BtnData.Icon = null;
        BtnData.IconOffset = 10;
        BtnData.IconSize = new System.Drawing.Size(24, 24);
        BtnData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnData.IsChoosed = false;
        BtnData.IsIndicatorShow = false;
        BtnData.LanguagePattern = LanguagePattern.Normal;
        BtnData.Location = new System.Drawing.Point(10, 38);
        BtnData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        BtnData.MouseinBackColor = System.Drawing.Color.Transparent;
        BtnData.MouseinBorderColor = System.Drawing.Color.Blue;
        BtnData.MouseInBorderThickness = 1;
        BtnData.MouseinForeColor = System.Drawing.Color.Blue;
        BtnData.MouseinSvgForeColor = System.Drawing.Color.Blue;
        BtnData.Name = "BtnData";
        BtnData.PressedBackColor = System.Drawing.Color.Gray;
        BtnData.PressedBorderColor = System.Drawing.Color.Blue;
        BtnData.PressedBorderThickness = 1;
        BtnData.PressedForeColor = System.Drawing.Color.Blue;
        BtnData.PressedSvgForeColor = System.Drawing.Color.Blue;
        BtnData.Size = new System.Drawing.Size(180, 36);
        BtnData.StyleFlags = StyleFlag.Font;
        BtnData.StylizeFlag = true;
        BtnData.SVGForeColor = System.Drawing.Color.Black;
        BtnData.SVGPath = "";
        BtnData.TabIndex = 18;
        BtnData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // LblData
        // 
        LblData.BackColor = System.Drawing.Color.Empty;
        LblData.BorderColor = System.Drawing.Color.Black;
        LblData.BorderThickness = 0;
        LblData.CornerRadius = 0;
        LblData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        LblData.HighlightPrompt = defaultHighlightPrompt1;
        LblData.IsOmittext = true;
        LblData.LanguagePattern = LanguagePattern.Normal;
        LblData.Location = new System.Drawing.Point(10, 10);
        LblData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        LblData.MultyLineFlag = false;
        LblData.Name = "LblData";
        LblData.Size = new System.Drawing.Size(180, 26);
        LblData.StyleFlags = StyleFlag.Font;
        LblData.StylizeFlag = true;
        LblData.TabIndex = 17;
        LblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        LblData.Token = null;
        // 
        // SENTSlowDataPage
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(BtnData);
        Controls.Add(LblData);
        Name = "SENTSlowDataPage";
        Size = new System.Drawing.Size(356, 81);
        ResumeLayout(false);
    }

    private GarviMex.UserControls.GarviMexIconButton BtnData;
    private GarviMex.UserControls.GarviMexLabel LblData;
}
