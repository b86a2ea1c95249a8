using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.SENT;

partial class SENTSlowCRCPage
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
        BtnCRCData = new GarviMex.UserControls.GarviMexIconButton();
        LblCRC = new GarviMex.UserControls.GarviMexLabel();
        SuspendLayout();
        // 
        // BtnCRCData
        // 
        BtnCRCData.Adjustable = false;
        BtnCRCData.BackColor = System.Drawing.Color.Transparent;
        BtnCRCData.BorderColor = System.Drawing.Color.Black;
        BtnCRCData.BorderThickness = 1;
        BtnCRCData.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnCRCData.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        BtnCRCData.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnCRCData.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnCRCData.CornerRadius = 0;
        BtnCRCData.DaskArray = null;
        BtnCRCData.DoubleClickEnable = true;
        BtnCRCData.DropKey = System.Windows.Forms.Keys.Space;
        BtnCRCData.FineEnable = false;
        BtnCRCData.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        BtnCRCData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        BtnCRCData.Height = 36;
        BtnCRCData.Icon = null;
        BtnCRCData.IconOffset = 10;
        BtnCRCData.IconSize = new System.Drawing.Size(24, 24);
        BtnCRCData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        BtnCRCData.IsChoosed = false;
        BtnCRCData.IsIndicatorShow = false;
        BtnCRCData.LanguagePattern = LanguagePattern.Normal;
        BtnCRCData.Location = new System.Drawing.Point(10, 38);
        BtnCRCData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        BtnCRCData.MouseinBackColor = System.Drawing.Color.Transparent;
        BtnCRCData.MouseinBorderColor = System.Drawing.Color.Blue;
        BtnCRCData.MouseInBorderThickness = 1;
        BtnCRCData.MouseinForeColor = System.Drawing.Color.Blue;
        BtnCRCData.MouseinSvgForeColor = System.Drawing.Color.Blue;
        BtnCRCData.Name = "BtnCRCData";
        BtnCRCData.PressedBackColor = System.Drawing.Color.Gray;
        BtnCRCData.PressedBorderColor = System.Drawing.Color.Blue;
        BtnCRCData.PressedBorderThickness = 1;
        BtnCRCData.PressedForeColor = System.Drawing.Color.Blue;
        BtnCRCData.PressedSvgForeColor = System.Drawing.Color.Blue;
        BtnCRCData.Size = new System.Drawing.Size(180, 36);
        BtnCRCData.StyleFlags = StyleFlag.Font;
        BtnCRCData.StylizeFlag = true;
        BtnCRCData.SVGForeColor = System.Drawing.Color.Black;
        BtnCRCData.SVGPath = "";
        BtnCRCData.TabIndex = 16;
        BtnCRCData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // LblCRC
        // 
        LblCRC.BackColor = System.Drawing.Color.Empty;
        LblCRC.BorderColor = System.Drawing.Color.Black;
        LblCRC.BorderThickness = 0;
        LblCRC.CornerRadius = 0;
        LblCRC.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        LblCRC.HighlightPrompt = defaultHighlightPrompt1;
        LblCRC.IsOmittext = true;
        LblCRC.LanguagePattern = LanguagePattern.Normal;
        LblCRC.Location = new System.Drawing.Point(10, 10);
        LblCRC.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        LblCRC.MultyLineFlag = false;
        LblCRC.Name = "LblCRC";
        LblCRC.Size = new System.Drawing.Size(180, 26);
        LblCRC.StyleFlags = StyleFlag.Font;
        LblCRC.StylizeFlag = true;
        LblCRC.TabIndex = 15;
        LblCRC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        LblCRC.Token = null;
        // 
        // SENTSlowCRCPage
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(BtnCRCData);
        Controls.Add(LblCRC);
        Name = "SENTSlowCRCPage";
        Size = new System.Drawing.Size(356, 81);
        ResumeLayout(false);
    }

    private GarviMex.UserControls.GarviMexIconButton BtnCRCData;
    private GarviMex.UserControls.GarviMexLabel LblCRC;
}
