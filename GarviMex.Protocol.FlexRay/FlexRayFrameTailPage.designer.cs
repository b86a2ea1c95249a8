using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.Controls;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.FlexRay;

public partial class FlexRayFrameTailPage
{
    private IContainer components = null;

    private void InitializeComponent()
    {
        var defaultHighlightPrompt1 = new DefaultHighlightPrompt();
        CbxFrameTail = new SelectComboBox();
        LblFrameTail = new GarviMexLabel();
        SuspendLayout();

        ((Control)CbxFrameTail).AutoSize = true;
        ((Control)CbxFrameTail).BackColor = Color.FromArgb(53, 54, 58);
        CbxFrameTail.BorderColor = Color.FromArgb(53, 54, 58);
        CbxFrameTail.ComBorderColor = Color.Blue;
        CbxFrameTail.DataSource = null;
        CbxFrameTail.ExtText = "";
        ((Control)CbxFrameTail).Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
        ((Control)CbxFrameTail).ForeColor = Color.White;
        ((Control)CbxFrameTail).ImeMode = ImeMode.NoControl;
        CbxFrameTail.Location = new Point(10, 27);
        ((Control)CbxFrameTail).Margin = new Padding(2, 3, 2, 3);
        ((Control)CbxFrameTail).MaximumSize = new Size(9999, 9999);
        ((Control)CbxFrameTail).Name = "CbxFrameTail";
        CbxFrameTail.SelectIndex = -1;
        CbxFrameTail.SelectValue = null;
        ((Control)CbxFrameTail).Size = new Size(180, 36);
        CbxFrameTail.StyleFlags = StyleFlag.All;
        CbxFrameTail.StylizeFlag = true;
        ((Control)CbxFrameTail).TabIndex = 16;

        LblFrameTail.BackColor = Color.Empty;
        LblFrameTail.BorderColor = Color.Black;
        LblFrameTail.BorderThickness = 0;
        LblFrameTail.CornerRadius = 0;
        LblFrameTail.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        LblFrameTail.HighlightPrompt = defaultHighlightPrompt1;
        LblFrameTail.LanguagePattern = LanguageDefinition.LanguagePattern.ID;
        ((Control)LblFrameTail).Location = new Point(10, 1);
        ((Control)LblFrameTail).Margin = new Padding(2, 3, 2, 3);
        LblFrameTail.MultyLineFlag = false;
        ((Control)LblFrameTail).Name = "LblFrameTail";
        ((Control)LblFrameTail).Size = new Size(180, 25);
        LblFrameTail.StyleFlags = StyleFlag.All;
        LblFrameTail.StylizeFlag = true;
        ((Control)LblFrameTail).TabIndex = 15;
        LblFrameTail.TextAlign = ContentAlignment.MiddleLeft;
        LblFrameTail.Token = null;

        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(CbxFrameTail);
        Controls.Add(LblFrameTail);
        Name = "FlexRayFrameTailPage";
        Size = new Size(150, 66);
        ResumeLayout(false);
        PerformLayout();
    }

    private SelectComboBox CbxFrameTail;
    private GarviMexLabel LblFrameTail;
}
