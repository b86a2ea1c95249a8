namespace GarviMex.Protocol.SPI;

partial class BitWidthPage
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

    #region 组件设计器生成的代码

    private void InitializeComponent()
    {
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
        this.LblBitWidth = new GarviMex.UserControls.GarviMexLabel();
        this.BtnBitWidth = new GarviMex.UserControls.GarviMexIconButton();
        this.LblByteOrder = new GarviMex.UserControls.GarviMexLabel();
        this.RbgByteOyder = new GarviMex.UserControls.UIRadioButtonGroup();
        this.SuspendLayout();
        // 
        // LblBitWidth
        // 
        this.LblBitWidth.BackColor = System.Drawing.Color.Empty;
        this.LblBitWidth.BorderColor = System.Drawing.Color.Black;
        this.LblBitWidth.BorderThickness = 0;
        this.LblBitWidth.CornerRadius = 0;
        this.LblBitWidth.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblBitWidth.HighlightPrompt = defaultHighlightPrompt1;
        this.LblBitWidth.IsOmittext = true;
        this.LblBitWidth.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblBitWidth.Location = new System.Drawing.Point(10, 5);
        this.LblBitWidth.Margin = new System.Windows.Forms.Padding(0);
        this.LblBitWidth.MultyLineFlag = false;
        this.LblBitWidth.Name = "LblBitWidth";
        this.LblBitWidth.Size = new System.Drawing.Size(130, 23);
        this.LblBitWidth.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
        this.LblBitWidth.StylizeFlag = true;
        this.LblBitWidth.TabIndex = 0;
        this.LblBitWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblBitWidth.Token = null;
        this.LblBitWidth.ToolTip = true;
        // 
        // BtnBitWidth
        // 
        this.BtnBitWidth.Adjustable = false;
        this.BtnBitWidth.BackColor = System.Drawing.Color.Transparent;
        this.BtnBitWidth.BorderColor = System.Drawing.Color.Black;
        this.BtnBitWidth.BorderThickness = 1;
        this.BtnBitWidth.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnBitWidth.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.BtnBitWidth.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnBitWidth.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnBitWidth.CornerRadius = 0;
        this.BtnBitWidth.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnBitWidth.DaskArray = null;
        this.BtnBitWidth.DoubleClickEnable = true;
        this.BtnBitWidth.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnBitWidth.FineEnable = true;
        this.BtnBitWidth.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        this.BtnBitWidth.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.BtnBitWidth.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnBitWidth.Height = 39;
        this.BtnBitWidth.Icon = null;
        this.BtnBitWidth.IconOffset = 10;
        this.BtnBitWidth.IconSize = new System.Drawing.Size(24, 24);
        this.BtnBitWidth.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnBitWidth.IsChoosed = false;
        this.BtnBitWidth.IsIndicatorShow = false;
        this.BtnBitWidth.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.BtnBitWidth.Location = new System.Drawing.Point(10, 34);
        this.BtnBitWidth.Margin = new System.Windows.Forms.Padding(0);
        this.BtnBitWidth.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnBitWidth.MouseinBorderColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.MouseInBorderThickness = 1;
        this.BtnBitWidth.MouseinForeColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.Name = "BtnBitWidth";
        this.BtnBitWidth.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnBitWidth.PressedBorderColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.PressedBorderThickness = 1;
        this.BtnBitWidth.PressedForeColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnBitWidth.Size = new System.Drawing.Size(130, 39);
        this.BtnBitWidth.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
        this.BtnBitWidth.StylizeFlag = true;
        this.BtnBitWidth.SVGForeColor = System.Drawing.Color.Black;
        this.BtnBitWidth.SVGPath = "";
        this.BtnBitWidth.TabIndex = 1;
        this.BtnBitWidth.Text = "GarviMexIconButton1";
        this.BtnBitWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // LblByteOrder
        // 
        this.LblByteOrder.BackColor = System.Drawing.Color.Empty;
        this.LblByteOrder.BorderColor = System.Drawing.Color.Black;
        this.LblByteOrder.BorderThickness = 0;
        this.LblByteOrder.CornerRadius = 0;
        this.LblByteOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblByteOrder.HighlightPrompt = defaultHighlightPrompt2;
        this.LblByteOrder.IsOmittext = true;
        this.LblByteOrder.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblByteOrder.Location = new System.Drawing.Point(215, 6);
        this.LblByteOrder.MultyLineFlag = false;
        this.LblByteOrder.Name = "LblByteOrder";
        this.LblByteOrder.Size = new System.Drawing.Size(144, 23);
        this.LblByteOrder.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
        this.LblByteOrder.StylizeFlag = true;
        this.LblByteOrder.TabIndex = 2;
        this.LblByteOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblByteOrder.Token = null;
        this.LblByteOrder.ToolTip = true;
        // 
        // RbgByteOyder
        // 
        this.RbgByteOyder.BorderColor = System.Drawing.Color.Empty;
        this.RbgByteOyder.BorderThickness = 0;
        this.RbgByteOyder.ButtonBackColor = System.Drawing.Color.DarkGray;
        this.RbgByteOyder.ButtonFont = null;
        radioButtonItem1.Icon = null;
        radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem1.Tag = null;
        radioButtonItem1.Text = "buttonItem";
        radioButtonItem2.Icon = null;
        radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem2.Tag = null;
        radioButtonItem2.Text = "buttonItem";
        this.RbgByteOyder.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
        this.RbgByteOyder.ButtonOffset = 0;
        this.RbgByteOyder.ButtonTextColor = System.Drawing.Color.Empty;
        this.RbgByteOyder.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
        this.RbgByteOyder.ChoosedButtonIndex = 0;
        this.RbgByteOyder.ChoosedButtonTextColor = System.Drawing.Color.Empty;
        this.RbgByteOyder.ContentBackColor = System.Drawing.SystemColors.Control;
        this.RbgByteOyder.ContentPadding = new System.Windows.Forms.Padding(0);
        this.RbgByteOyder.FocusBorderColor = System.Drawing.Color.White;
        this.RbgByteOyder.Height = 39;
        this.RbgByteOyder.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.RbgByteOyder.Location = new System.Drawing.Point(215, 33);
        this.RbgByteOyder.Margin = new System.Windows.Forms.Padding(4);
        this.RbgByteOyder.Name = "RbgByteOyder";
        this.RbgByteOyder.Size = new System.Drawing.Size(144, 39);
        this.RbgByteOyder.StyleFlags = GarviMex.UserControls.Style.StyleFlag.None;
        this.RbgByteOyder.StylizeFlag = true;
        this.RbgByteOyder.TabIndex = 3;
        // 
        // BitWidthPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.RbgByteOyder);
        this.Controls.Add(this.LblByteOrder);
        this.Controls.Add(this.BtnBitWidth);
        this.Controls.Add(this.LblBitWidth);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "BitWidthPage";
        this.Size = new System.Drawing.Size(595, 75);
        this.ResumeLayout(false);

    }

    #endregion

    private GarviMex.UserControls.GarviMexLabel LblBitWidth;
    private GarviMex.UserControls.GarviMexIconButton BtnBitWidth;
    private GarviMex.UserControls.GarviMexLabel LblByteOrder;
    private GarviMex.UserControls.UIRadioButtonGroup RbgByteOyder;
}
