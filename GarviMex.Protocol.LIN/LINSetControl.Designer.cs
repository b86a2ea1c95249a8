namespace GarviMex.Protocol.LIN;

partial class LINSetControl
{
    private GarviMex.UserControls.GarviMexLabel LblSource;
    private GarviMex.UserControls.SelectComboBox CbxSource;
    private GarviMex.UserControls.GarviMexLabel LblThreshold;
    private GarviMex.UserControls.GarviMexIconButton BtnThreshold;
    private GarviMex.UserControls.UIRadioButtonGroup RbgPolarity;
    private GarviMex.UserControls.GarviMexLabel LblPolarity;
    private GarviMex.UserControls.SelectComboBox CbxBPS;
    private GarviMex.UserControls.GarviMexLabel LblBPS;
    private GarviMex.UserControls.GarviMexLabel LblCustomBPS;
    private GarviMex.UserControls.GarviMexIconButton BtnCustomBPS;
    private GarviMex.UserControls.SelectComboBox CbxStandard;
    private GarviMex.UserControls.GarviMexLabel LblStandard;
    private GarviMex.UserControls.GarviMexLabel LblSamplePoint;
    private GarviMex.UserControls.TouchNeb EbxSamplePoint;
    private GarviMex.UserControls.GarviMexIconButton BtnResetSp;
    private GarviMex.UserControls.GarviMexLabel parityWithId;
    private GarviMex.UserControls.UIRadioButtonGroup parityWithIdCheckBtn;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LINSetControl));
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle4 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
        GarviMex.UserControls.RadioButtonItem radioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.RadioButtonItem radioButtonItem4 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt8 = new GarviMex.UserControls.DefaultHighlightPrompt();
        this.LblSource = new GarviMex.UserControls.GarviMexLabel();
        this.CbxSource = new GarviMex.UserControls.SelectComboBox();
        this.LblThreshold = new GarviMex.UserControls.GarviMexLabel();
        this.BtnThreshold = new GarviMex.UserControls.GarviMexIconButton();
        this.RbgPolarity = new GarviMex.UserControls.UIRadioButtonGroup();
        this.LblPolarity = new GarviMex.UserControls.GarviMexLabel();
        this.CbxBPS = new GarviMex.UserControls.SelectComboBox();
        this.LblBPS = new GarviMex.UserControls.GarviMexLabel();
        this.LblCustomBPS = new GarviMex.UserControls.GarviMexLabel();
        this.BtnCustomBPS = new GarviMex.UserControls.GarviMexIconButton();
        this.CbxStandard = new GarviMex.UserControls.SelectComboBox();
        this.LblStandard = new GarviMex.UserControls.GarviMexLabel();
        this.LblSamplePoint = new GarviMex.UserControls.GarviMexLabel();
        this.EbxSamplePoint = new GarviMex.UserControls.TouchNeb();
        this.BtnResetSp = new GarviMex.UserControls.GarviMexIconButton();
        this.parityWithIdCheckBtn = new GarviMex.UserControls.UIRadioButtonGroup();
        this.parityWithId = new GarviMex.UserControls.GarviMexLabel();
        this.SuspendLayout();
        // 
        // LblSource
        // 
        this.LblSource.BackColor = System.Drawing.Color.Empty;
        this.LblSource.BorderColor = System.Drawing.Color.Black;
        this.LblSource.BorderThickness = 0;
        this.LblSource.CornerRadius = 0;
        this.LblSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblSource.HighlightPrompt = defaultHighlightPrompt1;
        this.LblSource.IsOmittext = true;
        this.LblSource.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblSource.Location = new System.Drawing.Point(10, 10);
        this.LblSource.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblSource.MultyLineFlag = false;
        this.LblSource.Name = "LblSource";
        this.LblSource.Size = new System.Drawing.Size(130, 20);
        this.LblSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblSource.StylizeFlag = true;
        this.LblSource.TabIndex = 0;
        this.LblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblSource.Token = null;
        // 
        // CbxSource
        // 
        this.CbxSource.AutoSize = true;
        this.CbxSource.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxSource.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxSource.ComBorderColor = System.Drawing.Color.Blue;
        this.CbxSource.DataSource = (System.Collections.IList)resources.GetObject("CbxSource.DataSource");
        this.CbxSource.ExtText = "";
        this.CbxSource.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxSource.ForeColor = System.Drawing.Color.White;
        this.CbxSource.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.CbxSource.Location = new System.Drawing.Point(10, 38);
        this.CbxSource.MaximumSize = new System.Drawing.Size(9999, 9999);
        this.CbxSource.Name = "CbxSource";
        this.CbxSource.SelectIndex = -1;
        this.CbxSource.SelectValue = null;
        this.CbxSource.Size = new System.Drawing.Size(130, 33);
        this.CbxSource.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.CbxSource.StylizeFlag = true;
        this.CbxSource.TabIndex = 1;
        // 
        // LblThreshold
        // 
        this.LblThreshold.BackColor = System.Drawing.Color.Empty;
        this.LblThreshold.BorderColor = System.Drawing.Color.Black;
        this.LblThreshold.BorderThickness = 0;
        this.LblThreshold.CornerRadius = 0;
        this.LblThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblThreshold.HighlightPrompt = defaultHighlightPrompt2;
        this.LblThreshold.IsOmittext = true;
        this.LblThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblThreshold.Location = new System.Drawing.Point(10, 88);
        this.LblThreshold.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblThreshold.MultyLineFlag = false;
        this.LblThreshold.Name = "LblThreshold";
        this.LblThreshold.Size = new System.Drawing.Size(130, 20);
        this.LblThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblThreshold.StylizeFlag = true;
        this.LblThreshold.TabIndex = 0;
        this.LblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblThreshold.Token = null;
        // 
        // BtnThreshold
        // 
        this.BtnThreshold.Adjustable = false;
        this.BtnThreshold.BackColor = System.Drawing.Color.Transparent;
        this.BtnThreshold.BorderColor = System.Drawing.Color.Black;
        this.BtnThreshold.BorderThickness = 1;
        this.BtnThreshold.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnThreshold.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.BtnThreshold.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnThreshold.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnThreshold.CornerRadius = 0;
        this.BtnThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnThreshold.DaskArray = null;
        this.BtnThreshold.DoubleClickEnable = true;
        this.BtnThreshold.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnThreshold.FineEnable = false;
        this.BtnThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        this.BtnThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.BtnThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnThreshold.Height = 33;
        this.BtnThreshold.Icon = null;
        this.BtnThreshold.IconOffset = 10;
        this.BtnThreshold.IconSize = new System.Drawing.Size(24, 24);
        this.BtnThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnThreshold.IsChoosed = false;
        this.BtnThreshold.IsIndicatorShow = false;
        this.BtnThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.BtnThreshold.Location = new System.Drawing.Point(10, 116);
        this.BtnThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnThreshold.MouseinBorderColor = System.Drawing.SystemColors.Control;
        this.BtnThreshold.MouseInBorderThickness = 1;
        this.BtnThreshold.MouseinForeColor = System.Drawing.Color.Black;
        this.BtnThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnThreshold.Name = "BtnThreshold";
        this.BtnThreshold.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnThreshold.PressedBorderColor = System.Drawing.SystemColors.Control;
        this.BtnThreshold.PressedBorderThickness = 1;
        this.BtnThreshold.PressedForeColor = System.Drawing.Color.Black;
        this.BtnThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnThreshold.Size = new System.Drawing.Size(130, 33);
        this.BtnThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.BtnThreshold.StylizeFlag = true;
        this.BtnThreshold.SVGForeColor = System.Drawing.Color.Black;
        this.BtnThreshold.SVGPath = "";
        this.BtnThreshold.TabIndex = 2;
        this.BtnThreshold.Text = "BtnThreshold";
        this.BtnThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.BtnThreshold.DoubleClick += new System.EventHandler(this.BtnThreshold_DoubleClick);
        // 
        // RbgPolarity
        // 
        this.RbgPolarity.BackColor = System.Drawing.Color.Black;
        this.RbgPolarity.BorderColor = System.Drawing.Color.Black;
        this.RbgPolarity.BorderThickness = 1;
        this.RbgPolarity.ButtonBackColor = System.Drawing.Color.DarkGray;
        this.RbgPolarity.ButtonFont = null;
        radioButtonItem1.Icon = null;
        radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem1.Tag = null;
        radioButtonItem1.Text = "buttonItem";
        radioButtonItem2.Icon = null;
        radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem2.Tag = null;
        radioButtonItem2.Text = "buttonItem";
        this.RbgPolarity.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
    radioButtonItem1,
    radioButtonItem2};
        this.RbgPolarity.ButtonOffset = 0;
        this.RbgPolarity.ButtonTextColor = System.Drawing.Color.Empty;
        this.RbgPolarity.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
        this.RbgPolarity.ChoosedButtonIndex = 0;
        this.RbgPolarity.ChoosedButtonTextColor = System.Drawing.Color.Empty;
        this.RbgPolarity.ContentBackColor = System.Drawing.Color.Black;
        this.RbgPolarity.ContentPadding = new System.Windows.Forms.Padding(0);
        this.RbgPolarity.FocusBorderColor = System.Drawing.Color.White;
        this.RbgPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.RbgPolarity.Height = 33;
        this.RbgPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.RbgPolarity.Location = new System.Drawing.Point(441, 194);
        this.RbgPolarity.Name = "RbgPolarity";
        this.RbgPolarity.Padding = new System.Windows.Forms.Padding(1);
        this.RbgPolarity.Size = new System.Drawing.Size(144, 33);
        this.RbgPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.RbgPolarity.StylizeFlag = true;
        this.RbgPolarity.TabIndex = 3;
        // 
        // LblPolarity
        // 
        this.LblPolarity.BackColor = System.Drawing.Color.Empty;
        this.LblPolarity.BorderColor = System.Drawing.Color.Black;
        this.LblPolarity.BorderThickness = 0;
        this.LblPolarity.CornerRadius = 0;
        this.LblPolarity.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblPolarity.HighlightPrompt = defaultHighlightPrompt3;
        this.LblPolarity.IsOmittext = true;
        this.LblPolarity.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblPolarity.Location = new System.Drawing.Point(441, 166);
        this.LblPolarity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblPolarity.MultyLineFlag = false;
        this.LblPolarity.Name = "LblPolarity";
        this.LblPolarity.Size = new System.Drawing.Size(144, 20);
        this.LblPolarity.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblPolarity.StylizeFlag = true;
        this.LblPolarity.TabIndex = 2;
        this.LblPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblPolarity.Token = null;
        // 
        // CbxBPS
        // 
        this.CbxBPS.AutoSize = true;
        this.CbxBPS.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxBPS.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxBPS.ComBorderColor = System.Drawing.Color.Blue;
        this.CbxBPS.DataSource = (System.Collections.IList)resources.GetObject("CbxBPS.DataSource");
        this.CbxBPS.ExtText = "";
        this.CbxBPS.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxBPS.ForeColor = System.Drawing.Color.White;
        this.CbxBPS.Location = new System.Drawing.Point(441, 38);
        this.CbxBPS.MaximumSize = new System.Drawing.Size(9999, 9999);
        this.CbxBPS.Name = "CbxBPS";
        this.CbxBPS.SelectIndex = -1;
        this.CbxBPS.SelectValue = null;
        this.CbxBPS.Size = new System.Drawing.Size(144, 33);
        this.CbxBPS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.CbxBPS.StylizeFlag = true;
        this.CbxBPS.TabIndex = 5;
        // 
        // LblBPS
        // 
        this.LblBPS.BackColor = System.Drawing.Color.Empty;
        this.LblBPS.BorderColor = System.Drawing.Color.Black;
        this.LblBPS.BorderThickness = 0;
        this.LblBPS.CornerRadius = 0;
        this.LblBPS.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblBPS.HighlightPrompt = defaultHighlightPrompt4;
        this.LblBPS.IsOmittext = true;
        this.LblBPS.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblBPS.Location = new System.Drawing.Point(441, 10);
        this.LblBPS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblBPS.MultyLineFlag = false;
        this.LblBPS.Name = "LblBPS";
        this.LblBPS.Size = new System.Drawing.Size(144, 20);
        this.LblBPS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblBPS.StylizeFlag = true;
        this.LblBPS.TabIndex = 4;
        this.LblBPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblBPS.Token = null;
        // 
        // LblCustomBPS
        // 
        this.LblCustomBPS.BackColor = System.Drawing.Color.Empty;
        this.LblCustomBPS.BorderColor = System.Drawing.Color.Black;
        this.LblCustomBPS.BorderThickness = 0;
        this.LblCustomBPS.CornerRadius = 0;
        this.LblCustomBPS.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblCustomBPS.HighlightPrompt = defaultHighlightPrompt5;
        this.LblCustomBPS.IsOmittext = true;
        this.LblCustomBPS.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblCustomBPS.Location = new System.Drawing.Point(441, 88);
        this.LblCustomBPS.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblCustomBPS.MultyLineFlag = false;
        this.LblCustomBPS.Name = "LblCustomBPS";
        this.LblCustomBPS.Size = new System.Drawing.Size(144, 20);
        this.LblCustomBPS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblCustomBPS.StylizeFlag = true;
        this.LblCustomBPS.TabIndex = 6;
        this.LblCustomBPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblCustomBPS.Token = null;
        // 
        // BtnCustomBPS
        // 
        this.BtnCustomBPS.Adjustable = false;
        this.BtnCustomBPS.BackColor = System.Drawing.Color.Transparent;
        this.BtnCustomBPS.BorderColor = System.Drawing.Color.Black;
        this.BtnCustomBPS.BorderThickness = 1;
        this.BtnCustomBPS.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnCustomBPS.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.BtnCustomBPS.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnCustomBPS.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnCustomBPS.CornerRadius = 0;
        this.BtnCustomBPS.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnCustomBPS.DaskArray = null;
        this.BtnCustomBPS.DoubleClickEnable = true;
        this.BtnCustomBPS.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnCustomBPS.FineEnable = false;
        this.BtnCustomBPS.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        this.BtnCustomBPS.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.BtnCustomBPS.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnCustomBPS.Height = 33;
        this.BtnCustomBPS.Icon = null;
        this.BtnCustomBPS.IconOffset = 10;
        this.BtnCustomBPS.IconSize = new System.Drawing.Size(24, 24);
        this.BtnCustomBPS.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnCustomBPS.IsChoosed = false;
        this.BtnCustomBPS.IsIndicatorShow = false;
        this.BtnCustomBPS.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.BtnCustomBPS.Location = new System.Drawing.Point(441, 116);
        this.BtnCustomBPS.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnCustomBPS.MouseinBorderColor = System.Drawing.SystemColors.Control;
        this.BtnCustomBPS.MouseInBorderThickness = 1;
        this.BtnCustomBPS.MouseinForeColor = System.Drawing.Color.Black;
        this.BtnCustomBPS.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnCustomBPS.Name = "BtnCustomBPS";
        this.BtnCustomBPS.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnCustomBPS.PressedBorderColor = System.Drawing.SystemColors.Control;
        this.BtnCustomBPS.PressedBorderThickness = 1;
        this.BtnCustomBPS.PressedForeColor = System.Drawing.Color.Black;
        this.BtnCustomBPS.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnCustomBPS.Size = new System.Drawing.Size(144, 33);
        this.BtnCustomBPS.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.BtnCustomBPS.StylizeFlag = true;
        this.BtnCustomBPS.SVGForeColor = System.Drawing.Color.Black;
        this.BtnCustomBPS.SVGPath = "";
        this.BtnCustomBPS.TabIndex = 5;
        this.BtnCustomBPS.Text = "GarviMexIconButton1";
        this.BtnCustomBPS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.BtnCustomBPS.DoubleClick += new System.EventHandler(this.BtnCustomBPS_DoubleClick);
        // 
        // CbxStandard
        // 
        this.CbxStandard.AutoSize = true;
        this.CbxStandard.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxStandard.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxStandard.ComBorderColor = System.Drawing.Color.Blue;
        this.CbxStandard.DataSource = (System.Collections.IList)resources.GetObject("CbxStandard.DataSource");
        this.CbxStandard.ExtText = "";
        this.CbxStandard.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxStandard.ForeColor = System.Drawing.Color.White;
        this.CbxStandard.Location = new System.Drawing.Point(225, 38);
        this.CbxStandard.MaximumSize = new System.Drawing.Size(9999, 9999);
        this.CbxStandard.Name = "CbxStandard";
        this.CbxStandard.SelectIndex = -1;
        this.CbxStandard.SelectValue = null;
        this.CbxStandard.Size = new System.Drawing.Size(130, 33);
        this.CbxStandard.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.CbxStandard.StylizeFlag = true;
        this.CbxStandard.TabIndex = 6;
        // 
        // LblStandard
        // 
        this.LblStandard.BackColor = System.Drawing.Color.Empty;
        this.LblStandard.BorderColor = System.Drawing.Color.Black;
        this.LblStandard.BorderThickness = 0;
        this.LblStandard.CornerRadius = 0;
        this.LblStandard.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblStandard.HighlightPrompt = defaultHighlightPrompt6;
        this.LblStandard.IsOmittext = true;
        this.LblStandard.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblStandard.Location = new System.Drawing.Point(225, 10);
        this.LblStandard.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblStandard.MultyLineFlag = false;
        this.LblStandard.Name = "LblStandard";
        this.LblStandard.Size = new System.Drawing.Size(150, 20);
        this.LblStandard.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblStandard.StylizeFlag = true;
        this.LblStandard.TabIndex = 9;
        this.LblStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblStandard.Token = null;
        // 
        // LblSamplePoint
        // 
        this.LblSamplePoint.BackColor = System.Drawing.Color.Empty;
        this.LblSamplePoint.BorderColor = System.Drawing.Color.Black;
        this.LblSamplePoint.BorderThickness = 0;
        this.LblSamplePoint.CornerRadius = 0;
        this.LblSamplePoint.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblSamplePoint.HighlightPrompt = defaultHighlightPrompt7;
        this.LblSamplePoint.IsOmittext = true;
        this.LblSamplePoint.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.LblSamplePoint.Location = new System.Drawing.Point(10, 166);
        this.LblSamplePoint.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.LblSamplePoint.MultyLineFlag = false;
        this.LblSamplePoint.Name = "LblSamplePoint";
        this.LblSamplePoint.Size = new System.Drawing.Size(130, 20);
        this.LblSamplePoint.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.LblSamplePoint.StylizeFlag = true;
        this.LblSamplePoint.TabIndex = 8;
        this.LblSamplePoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblSamplePoint.Token = null;
        // 
        // EbxSamplePoint
        // 
        this.EbxSamplePoint.AddButtonImg = null;
        buttonBaseStyle1.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
        buttonBaseStyle1.BorderColor = System.Drawing.Color.Transparent;
        buttonBaseStyle1.BorderThickness = 0;
        buttonBaseStyle1.ForeColor = System.Drawing.Color.White;
        buttonStyle1.MouseClickStyle = buttonBaseStyle1;
        buttonBaseStyle2.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
        buttonBaseStyle2.BorderColor = System.Drawing.Color.Green;
        buttonBaseStyle2.BorderThickness = 0;
        buttonBaseStyle2.ForeColor = System.Drawing.Color.White;
        buttonStyle1.MouseInStyle = buttonBaseStyle2;
        buttonBaseStyle3.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
        buttonBaseStyle3.BorderColor = System.Drawing.Color.Transparent;
        buttonBaseStyle3.BorderThickness = 0;
        buttonBaseStyle3.ForeColor = System.Drawing.Color.White;
        buttonStyle1.NomalStyle = buttonBaseStyle3;
        this.EbxSamplePoint.AddButtonStyle = buttonStyle1;
        this.EbxSamplePoint.Adjustable = false;
        this.EbxSamplePoint.AllwaysShowFocusImage = false;
        this.EbxSamplePoint.BorderColor = System.Drawing.Color.Black;
        this.EbxSamplePoint.BorderThickness = 1;
        this.EbxSamplePoint.ClickedBorderColor = System.Drawing.Color.White;
        this.EbxSamplePoint.DisableHoldOnInput = false;
        this.EbxSamplePoint.DoubleClickEnable = false;
        this.EbxSamplePoint.DropKey = System.Windows.Forms.Keys.Space;
        this.EbxSamplePoint.FineEnable = false;
        this.EbxSamplePoint.FocusBoederColor = System.Drawing.SystemColors.Control;
        this.EbxSamplePoint.FocusForeColor = System.Drawing.Color.Blue;
        this.EbxSamplePoint.FocusImage = null;
        this.EbxSamplePoint.FocusImagePosition = GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.Left;
        this.EbxSamplePoint.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
        this.EbxSamplePoint.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.EbxSamplePoint.Height = 30;
        this.EbxSamplePoint.HoldOnSpeedLevel = 5;
        this.EbxSamplePoint.IconWidthProportion = 1F;
        this.EbxSamplePoint.Interval = 0.1D;
        this.EbxSamplePoint.IsFocusClicked = false;
        this.EbxSamplePoint.LanguageKey = null;
        this.EbxSamplePoint.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.EbxSamplePoint.Location = new System.Drawing.Point(10, 197);
        this.EbxSamplePoint.Margin = new System.Windows.Forms.Padding(0);
        this.EbxSamplePoint.MaxValue = double.MaxValue;
        this.EbxSamplePoint.MinValue = double.MinValue;
        this.EbxSamplePoint.Name = "EbxSamplePoint";
        this.EbxSamplePoint.Size = new System.Drawing.Size(183, 30);
        this.EbxSamplePoint.StringFormatFunc = null;
        this.EbxSamplePoint.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.EbxSamplePoint.StylizeFlag = true;
        this.EbxSamplePoint.SubButtonImg = null;
        buttonBaseStyle4.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
        buttonBaseStyle4.BorderColor = System.Drawing.Color.Transparent;
        buttonBaseStyle4.BorderThickness = 0;
        buttonBaseStyle4.ForeColor = System.Drawing.Color.White;
        buttonStyle2.MouseClickStyle = buttonBaseStyle4;
        buttonBaseStyle5.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
        buttonBaseStyle5.BorderColor = System.Drawing.Color.Green;
        buttonBaseStyle5.BorderThickness = 0;
        buttonBaseStyle5.ForeColor = System.Drawing.Color.White;
        buttonStyle2.MouseInStyle = buttonBaseStyle5;
        buttonBaseStyle6.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
        buttonBaseStyle6.BorderColor = System.Drawing.Color.Transparent;
        buttonBaseStyle6.BorderThickness = 0;
        buttonBaseStyle6.ForeColor = System.Drawing.Color.White;
        buttonStyle2.NomalStyle = buttonBaseStyle6;
        this.EbxSamplePoint.SubButtonStyle = buttonStyle2;
        this.EbxSamplePoint.TabIndex = 27;
        this.EbxSamplePoint.Value = 0D;
        // 
        // BtnResetSp
        // 
        this.BtnResetSp.Adjustable = false;
        this.BtnResetSp.BackColor = System.Drawing.Color.Transparent;
        this.BtnResetSp.BorderColor = System.Drawing.Color.Black;
        this.BtnResetSp.BorderThickness = 1;
        this.BtnResetSp.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnResetSp.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.BtnResetSp.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnResetSp.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnResetSp.CornerRadius = 0;
        this.BtnResetSp.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnResetSp.DaskArray = null;
        this.BtnResetSp.DoubleClickEnable = true;
        this.BtnResetSp.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnResetSp.FineEnable = false;
        this.BtnResetSp.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
        this.BtnResetSp.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.BtnResetSp.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnResetSp.Height = 30;
        this.BtnResetSp.Icon = null;
        this.BtnResetSp.IconOffset = 10;
        this.BtnResetSp.IconSize = new System.Drawing.Size(24, 24);
        this.BtnResetSp.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnResetSp.IsChoosed = false;
        this.BtnResetSp.IsIndicatorShow = false;
        this.BtnResetSp.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.BtnResetSp.Location = new System.Drawing.Point(200, 197);
        this.BtnResetSp.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnResetSp.MouseinBorderColor = System.Drawing.Color.Blue;
        this.BtnResetSp.MouseInBorderThickness = 1;
        this.BtnResetSp.MouseinForeColor = System.Drawing.Color.Blue;
        this.BtnResetSp.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnResetSp.Name = "BtnResetSp";
        this.BtnResetSp.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnResetSp.PressedBorderColor = System.Drawing.Color.Blue;
        this.BtnResetSp.PressedBorderThickness = 1;
        this.BtnResetSp.PressedForeColor = System.Drawing.Color.Blue;
        this.BtnResetSp.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnResetSp.Size = new System.Drawing.Size(80, 30);
        this.BtnResetSp.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.BtnResetSp.StylizeFlag = true;
        this.BtnResetSp.SVGForeColor = System.Drawing.Color.Black;
        this.BtnResetSp.SVGPath = "";
        this.BtnResetSp.TabIndex = 26;
        this.BtnResetSp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // parityWithIdCheckBtn
        // 
        this.parityWithIdCheckBtn.BackColor = System.Drawing.Color.Black;
        this.parityWithIdCheckBtn.BorderColor = System.Drawing.Color.Black;
        this.parityWithIdCheckBtn.BorderThickness = 1;
        this.parityWithIdCheckBtn.ButtonBackColor = System.Drawing.Color.DarkGray;
        this.parityWithIdCheckBtn.ButtonFont = null;
        radioButtonItem3.Icon = null;
        radioButtonItem3.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem3.Tag = null;
        radioButtonItem3.Text = "buttonItem";
        radioButtonItem4.Icon = null;
        radioButtonItem4.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem4.Tag = null;
        radioButtonItem4.Text = "buttonItem";
        this.parityWithIdCheckBtn.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
    radioButtonItem3,
    radioButtonItem4};
        this.parityWithIdCheckBtn.ButtonOffset = 0;
        this.parityWithIdCheckBtn.ButtonTextColor = System.Drawing.Color.Empty;
        this.parityWithIdCheckBtn.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
        this.parityWithIdCheckBtn.ChoosedButtonIndex = 0;
        this.parityWithIdCheckBtn.ChoosedButtonTextColor = System.Drawing.Color.Empty;
        this.parityWithIdCheckBtn.ContentBackColor = System.Drawing.Color.Black;
        this.parityWithIdCheckBtn.ContentPadding = new System.Windows.Forms.Padding(0);
        this.parityWithIdCheckBtn.FocusBorderColor = System.Drawing.Color.White;
        this.parityWithIdCheckBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.parityWithIdCheckBtn.Height = 33;
        this.parityWithIdCheckBtn.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.parityWithIdCheckBtn.Location = new System.Drawing.Point(10, 284);
        this.parityWithIdCheckBtn.Name = "parityWithIdCheckBtn";
        this.parityWithIdCheckBtn.Padding = new System.Windows.Forms.Padding(1);
        this.parityWithIdCheckBtn.Size = new System.Drawing.Size(144, 33);
        this.parityWithIdCheckBtn.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.parityWithIdCheckBtn.StylizeFlag = true;
        this.parityWithIdCheckBtn.TabIndex = 54;
        this.parityWithIdCheckBtn.IndexChanged += new System.EventHandler(this.parityWithIdCheckBtn_IndexChanged);
        // 
        // parityWithId
        // 
        this.parityWithId.BackColor = System.Drawing.Color.Empty;
        this.parityWithId.BorderColor = System.Drawing.Color.Black;
        this.parityWithId.BorderThickness = 0;
        this.parityWithId.CornerRadius = 0;
        this.parityWithId.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.parityWithId.HighlightPrompt = defaultHighlightPrompt8;
        this.parityWithId.IsOmittext = true;
        this.parityWithId.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
        this.parityWithId.Location = new System.Drawing.Point(10, 255);
        this.parityWithId.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.parityWithId.MultyLineFlag = false;
        this.parityWithId.Name = "parityWithId";
        this.parityWithId.Size = new System.Drawing.Size(144, 33);
        this.parityWithId.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
        this.parityWithId.StylizeFlag = true;
        this.parityWithId.TabIndex = 55;
        this.parityWithId.Text = GarviMex.Controls.Language.LanguageManger.Instance.GetIDMessage("IDBaoKuoJiOuWei");
        this.parityWithId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.parityWithId.Token = null;
        // 
        // LINSetControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.parityWithId);
        this.Controls.Add(this.parityWithIdCheckBtn);
        this.Controls.Add(this.EbxSamplePoint);
        this.Controls.Add(this.BtnResetSp);
        this.Controls.Add(this.CbxStandard);
        this.Controls.Add(this.LblStandard);
        this.Controls.Add(this.LblSamplePoint);
        this.Controls.Add(this.LblCustomBPS);
        this.Controls.Add(this.BtnCustomBPS);
        this.Controls.Add(this.CbxBPS);
        this.Controls.Add(this.LblBPS);
        this.Controls.Add(this.RbgPolarity);
        this.Controls.Add(this.LblPolarity);
        this.Controls.Add(this.CbxSource);
        this.Controls.Add(this.LblThreshold);
        this.Controls.Add(this.LblSource);
        this.Controls.Add(this.BtnThreshold);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "LINSetControl";
        this.Size = new System.Drawing.Size(595, 420);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
