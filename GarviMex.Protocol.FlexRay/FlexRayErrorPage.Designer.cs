using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.Controls;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.FlexRay;

public partial class FlexRayErrorPage
{
    private IContainer components = null;

    private void InitializeComponent()
    {
        var defaultHighlightPrompt1 = new DefaultHighlightPrompt();
        CbxErrorType = new SelectComboBox();
        LblErrorType = new GarviMexLabel();
        SuspendLayout();

        ((Control)CbxErrorType).AutoSize = true;
        ((Control)CbxErrorType).BackColor = Color.FromArgb(53, 54, 58);
        CbxErrorType.BorderColor = Color.FromArgb(53, 54, 58);
        CbxErrorType.ComBorderColor = Color.Blue;
        CbxErrorType.DataSource = null;
        CbxErrorType.ExtText = "";
        ((Control)CbxErrorType).Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
        ((Control)CbxErrorType).ForeColor = Color.White;
        ((Control)CbxErrorType).ImeMode = ImeMode.NoControl;
        CbxErrorType.Location = new Point(8, 28);
        ((Control)CbxErrorType).Margin = new Padding(0, 0, 0, 0);
        ((Control)CbxErrorType).MaximumSize = new Size(9999, 9999);
        ((Control)CbxErrorType).Name = "CbxErrorType";
        CbxErrorType.SelectIndex = -1;
        CbxErrorType.SelectValue = null;
        ((Control)CbxErrorType).Size = new Size(210, 36);
        CbxErrorType.StyleFlags = StyleFlag.All;
        CbxErrorType.StylizeFlag = true;
        ((Control)CbxErrorType).TabIndex = 16;

        LblErrorType.BackColor = Color.Empty;
        LblErrorType.BorderColor = Color.Black;
        LblErrorType.BorderThickness = 0;
        LblErrorType.CornerRadius = 0;
        LblErrorType.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        LblErrorType.HighlightPrompt = defaultHighlightPrompt1;
        LblErrorType.LanguagePattern = LanguageDefinition.LanguagePattern.ID;
        ((Control)LblErrorType).Location = new Point(8, 0);
        ((Control)LblErrorType).Margin = new Padding(0, 0, 0, 0);
        LblErrorType.MultyLineFlag = false;
        ((Control)LblErrorType).Name = "LblErrorType";
        ((Control)LblErrorType).Size = new Size(148, 25);
        LblErrorType.StyleFlags = StyleFlag.All;
        LblErrorType.StylizeFlag = true;
        ((Control)LblErrorType).TabIndex = 15;
        LblErrorType.TextAlign = ContentAlignment.MiddleLeft;
        LblErrorType.Token = null;

        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(CbxErrorType);
        Controls.Add(LblErrorType);
        Name = "FlexRayErrorPage";
        Size = new Size(193, 66);
        ResumeLayout(false);
        PerformLayout();
    }

    private SelectComboBox CbxErrorType;
    private GarviMexLabel LblErrorType;
}
