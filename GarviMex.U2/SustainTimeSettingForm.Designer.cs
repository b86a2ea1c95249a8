namespace GarviMex.U2
{
    partial class SustainTimeSettingForm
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
                @TrigPresenter.TryRemoveView(this);
                DigiPresenter?.TryRemoveView(this);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            GarviMex.UILibrary.Containers.UUVerticalSplitLine VsLine;
            GarviMex.UserControls.DefaultHighlightPrompt garviMexLabel2Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt garviMexLabel3Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt LblAnyPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt LblPositionPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt LblTrigger1Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem3 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem10 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem11 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem12 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt LblTrigger2Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem14 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem15 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem16 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt LblTrigger3Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem18 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem19 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem20 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt LblTrigger4Prompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt LblSettingPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem22 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem23 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt LblExtPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt LblSelectionPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SustainTimeSettingForm));
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle addButtonStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle subButtonStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle addButtonStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle subButtonStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle addButtonStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle subButtonStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle10 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle10 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle10 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle addButtonStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle11 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle11 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle11 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle subButtonStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle12 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle12 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle12 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle addButtonStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle13 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle13 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle13 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle subButtonStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle mouseClickStyle14 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle MouseInStyle14 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle nomalStyle14 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem24 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem25 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.RadioButtonItem uiRadioButtonItem26 = new GarviMex.UserControls.RadioButtonItem();
            GarviMex.UserControls.DefaultHighlightPrompt LblErrorPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblGreater = new GarviMex.UserControls.GarviMexLabel();
            this.LblLess = new GarviMex.UserControls.GarviMexLabel();
            this.LblAny = new GarviMex.UserControls.GarviMexLabel();
            this.LblPosition = new GarviMex.UserControls.GarviMexLabel();
            this.LblTrigger1 = new GarviMex.UserControls.GarviMexLabel();
            this.RdoCondition1 = new GarviMex.UserControls.UIRadioButtonGroup();
            this.RdoCondition2 = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblTrigger2 = new GarviMex.UserControls.GarviMexLabel();
            this.RdoCondition3 = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblTrigger3 = new GarviMex.UserControls.GarviMexLabel();
            this.RdoCondition4 = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblTrigger4 = new GarviMex.UserControls.GarviMexLabel();
            this.LblSetting = new GarviMex.UserControls.GarviMexLabel();
            this.RdoConditionExt = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblExt = new GarviMex.UserControls.GarviMexLabel();
            this.LblSelection = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSelectGroup = new GarviMex.UserControls.SelectComboBox();
            this.NebThreshold1 = new GarviMex.UserControls.TouchNeb();
            this.NebThreshold2 = new GarviMex.UserControls.TouchNeb();
            this.NebThreshold3 = new GarviMex.UserControls.TouchNeb();
            this.NebThreshold4 = new GarviMex.UserControls.TouchNeb();
            this.NebThresholdExt = new GarviMex.UserControls.TouchNeb();
            this.RdoAllThrold = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblError = new GarviMex.UserControls.GarviMexLabel();
            VsLine = new global::GarviMex.UILibrary.Containers.UUVerticalSplitLine(this.components);
            this.SuspendLayout();
            // 
            // VsLine
            // 
            VsLine.BackColor = global::System.Drawing.Color.Transparent;
            VsLine.DarkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            VsLine.LightColor = global::System.Drawing.Color.White;
            VsLine.Location = new global::System.Drawing.Point(16, 402);
            VsLine.Name = "VsLine";
            VsLine.Size = new global::System.Drawing.Size(458, 1);
            VsLine.TabIndex = 21;
            // 
            // LblGreater
            // 
            this.LblGreater.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblGreater.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblGreater.BorderThickness = 0;
            this.LblGreater.CornerRadius = 0;
            this.LblGreater.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblGreater.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblGreater.HighlightPrompt = garviMexLabel2Prompt;
            this.LblGreater.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblGreater.Location = new global::System.Drawing.Point(80, 105);
            this.LblGreater.MultyLineFlag = false;
            this.LblGreater.Name = "LblGreater";
            this.LblGreater.Size = new global::System.Drawing.Size(73, 18);
            this.LblGreater.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblGreater.StylizeFlag = true;
            this.LblGreater.TabIndex = 3;
            this.LblGreater.TabStop = false;
            this.LblGreater.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblGreater.Token = null;
            // 
            // LblLess
            // 
            this.LblLess.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblLess.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblLess.BorderThickness = 0;
            this.LblLess.CornerRadius = 0;
            this.LblLess.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblLess.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblLess.HighlightPrompt = garviMexLabel3Prompt;
            this.LblLess.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblLess.Location = new global::System.Drawing.Point(155, 105);
            this.LblLess.MultyLineFlag = false;
            this.LblLess.Name = "LblLess";
            this.LblLess.Size = new global::System.Drawing.Size(73, 18);
            this.LblLess.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblLess.StylizeFlag = true;
            this.LblLess.TabIndex = 4;
            this.LblLess.TabStop = false;
            this.LblLess.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblLess.Token = null;
            // 
            // LblAny
            // 
            this.LblAny.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblAny.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblAny.BorderThickness = 0;
            this.LblAny.CornerRadius = 0;
            this.LblAny.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblAny.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblAny.HighlightPrompt = LblAnyPrompt;
            this.LblAny.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblAny.Location = new global::System.Drawing.Point(221, 105);
            this.LblAny.MultyLineFlag = false;
            this.LblAny.Name = "LblAny";
            this.LblAny.Size = new global::System.Drawing.Size(73, 18);
            this.LblAny.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblAny.StylizeFlag = true;
            this.LblAny.TabIndex = 5;
            this.LblAny.TabStop = false;
            this.LblAny.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblAny.Token = null;
            // 
            // LblPosition
            // 
            this.LblPosition.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblPosition.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblPosition.BorderThickness = 0;
            this.LblPosition.CornerRadius = 0;
            this.LblPosition.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblPosition.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblPosition.HighlightPrompt = LblPositionPrompt;
            this.LblPosition.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblPosition.Location = new global::System.Drawing.Point(299, 105);
            this.LblPosition.MultyLineFlag = false;
            this.LblPosition.Name = "LblPosition";
            this.LblPosition.Size = new global::System.Drawing.Size(220, 18);
            this.LblPosition.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblPosition.StylizeFlag = true;
            this.LblPosition.TabIndex = 7;
            this.LblPosition.TabStop = false;
            this.LblPosition.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblPosition.Token = null;
            // 
            // LblTrigger1
            // 
            this.LblTrigger1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblTrigger1.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblTrigger1.BorderThickness = 0;
            this.LblTrigger1.CornerRadius = 0;
            this.LblTrigger1.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblTrigger1.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblTrigger1.HighlightPrompt = LblTrigger1Prompt;
            this.LblTrigger1.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblTrigger1.Location = new global::System.Drawing.Point(4, 129);
            this.LblTrigger1.MultyLineFlag = false;
            this.LblTrigger1.Name = "LblTrigger1";
            this.LblTrigger1.Size = new global::System.Drawing.Size(44, 30);
            this.LblTrigger1.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblTrigger1.StylizeFlag = true;
            this.LblTrigger1.TabIndex = 2;
            this.LblTrigger1.TabStop = false;
            this.LblTrigger1.Text = "C1";
            this.LblTrigger1.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblTrigger1.Token = null;
            // 
            // RdoCondition1
            // 
            this.RdoCondition1.BackColor = global::System.Drawing.Color.Black;
            this.RdoCondition1.BorderColor = global::System.Drawing.Color.Black;
            this.RdoCondition1.BorderThickness = 0;
            this.RdoCondition1.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition1.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new global::System.Windows.Forms.Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "H";
            uiRadioButtonItem2.Icon = null;
            uiRadioButtonItem2.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem2.Tag = null;
            uiRadioButtonItem2.Text = "L";
            uiRadioButtonItem3.Icon = null;
            uiRadioButtonItem3.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem3.Tag = null;
            uiRadioButtonItem3.Text = "X";
            this.RdoCondition1.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        radioButtonItem1,
        uiRadioButtonItem2,
        uiRadioButtonItem3};
            this.RdoCondition1.ButtonOffset = 10;
            this.RdoCondition1.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoCondition1.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoCondition1.ChoosedButtonIndex = 0;
            this.RdoCondition1.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoCondition1.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoCondition1.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition1.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition1.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoCondition1.Height = 30;
            this.RdoCondition1.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoCondition1.Location = new global::System.Drawing.Point(54, 129);
            this.RdoCondition1.Margin = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition1.Name = "RdoCondition1";
            this.RdoCondition1.Size = new global::System.Drawing.Size(225, 30);
            this.RdoCondition1.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoCondition1.StylizeFlag = true;
            this.RdoCondition1.TabIndex = 6;
            this.RdoCondition1.IndexChanged += new global::System.EventHandler(this.RdoConditionCh1_IndexChanged);
            // 
            // RdoCondition2
            // 
            this.RdoCondition2.BackColor = global::System.Drawing.Color.Black;
            this.RdoCondition2.BorderColor = global::System.Drawing.Color.Black;
            this.RdoCondition2.BorderThickness = 0;
            this.RdoCondition2.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition2.ButtonFont = null;
            uiRadioButtonItem10.Icon = null;
            uiRadioButtonItem10.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem10.Tag = null;
            uiRadioButtonItem10.Text = "H";
            uiRadioButtonItem11.Icon = null;
            uiRadioButtonItem11.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem11.Tag = null;
            uiRadioButtonItem11.Text = "L";
            uiRadioButtonItem12.Icon = null;
            uiRadioButtonItem12.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem12.Tag = null;
            uiRadioButtonItem12.Text = "X";
            this.RdoCondition2.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        uiRadioButtonItem10,
        uiRadioButtonItem11,
        uiRadioButtonItem12};
            this.RdoCondition2.ButtonOffset = 10;
            this.RdoCondition2.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoCondition2.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoCondition2.ChoosedButtonIndex = 0;
            this.RdoCondition2.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoCondition2.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoCondition2.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition2.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition2.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoCondition2.Height = 30;
            this.RdoCondition2.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoCondition2.Location = new global::System.Drawing.Point(54, 178);
            this.RdoCondition2.Margin = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition2.Name = "RdoCondition2";
            this.RdoCondition2.Size = new global::System.Drawing.Size(225, 30);
            this.RdoCondition2.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoCondition2.StylizeFlag = true;
            this.RdoCondition2.TabIndex = 10;
            this.RdoCondition2.IndexChanged += new global::System.EventHandler(this.RdoConditionCh2_IndexChanged);
            // 
            // LblTrigger2
            // 
            this.LblTrigger2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblTrigger2.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblTrigger2.BorderThickness = 0;
            this.LblTrigger2.CornerRadius = 0;
            this.LblTrigger2.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblTrigger2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblTrigger2.HighlightPrompt = LblTrigger2Prompt;
            this.LblTrigger2.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblTrigger2.Location = new global::System.Drawing.Point(4, 178);
            this.LblTrigger2.MultyLineFlag = false;
            this.LblTrigger2.Name = "LblTrigger2";
            this.LblTrigger2.Size = new global::System.Drawing.Size(44, 30);
            this.LblTrigger2.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblTrigger2.StylizeFlag = true;
            this.LblTrigger2.TabIndex = 9;
            this.LblTrigger2.TabStop = false;
            this.LblTrigger2.Text = "C2";
            this.LblTrigger2.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblTrigger2.Token = null;
            // 
            // RdoCondition3
            // 
            this.RdoCondition3.BackColor = global::System.Drawing.Color.Black;
            this.RdoCondition3.BorderColor = global::System.Drawing.Color.Black;
            this.RdoCondition3.BorderThickness = 0;
            this.RdoCondition3.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition3.ButtonFont = null;
            uiRadioButtonItem14.Icon = null;
            uiRadioButtonItem14.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem14.Tag = null;
            uiRadioButtonItem14.Text = "H";
            uiRadioButtonItem15.Icon = null;
            uiRadioButtonItem15.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem15.Tag = null;
            uiRadioButtonItem15.Text = "L";
            uiRadioButtonItem16.Icon = null;
            uiRadioButtonItem16.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem16.Tag = null;
            uiRadioButtonItem16.Text = "X";
            this.RdoCondition3.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        uiRadioButtonItem14,
        uiRadioButtonItem15,
        uiRadioButtonItem16};
            this.RdoCondition3.ButtonOffset = 10;
            this.RdoCondition3.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoCondition3.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoCondition3.ChoosedButtonIndex = 0;
            this.RdoCondition3.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoCondition3.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoCondition3.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition3.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition3.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoCondition3.Height = 30;
            this.RdoCondition3.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoCondition3.Location = new global::System.Drawing.Point(54, 227);
            this.RdoCondition3.Margin = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition3.Name = "RdoCondition3";
            this.RdoCondition3.Size = new global::System.Drawing.Size(225, 30);
            this.RdoCondition3.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoCondition3.StylizeFlag = true;
            this.RdoCondition3.TabIndex = 13;
            this.RdoCondition3.IndexChanged += new global::System.EventHandler(this.RdoConditionCh3_IndexChanged);
            // 
            // LblTrigger3
            // 
            this.LblTrigger3.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblTrigger3.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblTrigger3.BorderThickness = 0;
            this.LblTrigger3.CornerRadius = 0;
            this.LblTrigger3.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblTrigger3.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblTrigger3.HighlightPrompt = LblTrigger3Prompt;
            this.LblTrigger3.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblTrigger3.Location = new global::System.Drawing.Point(4, 227);
            this.LblTrigger3.MultyLineFlag = false;
            this.LblTrigger3.Name = "LblTrigger3";
            this.LblTrigger3.Size = new global::System.Drawing.Size(44, 30);
            this.LblTrigger3.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblTrigger3.StylizeFlag = true;
            this.LblTrigger3.TabIndex = 12;
            this.LblTrigger3.TabStop = false;
            this.LblTrigger3.Text = "C3";
            this.LblTrigger3.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblTrigger3.Token = null;
            // 
            // RdoCondition4
            // 
            this.RdoCondition4.BackColor = global::System.Drawing.Color.Black;
            this.RdoCondition4.BorderColor = global::System.Drawing.Color.Black;
            this.RdoCondition4.BorderThickness = 0;
            this.RdoCondition4.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition4.ButtonFont = null;
            uiRadioButtonItem18.Icon = null;
            uiRadioButtonItem18.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem18.Tag = null;
            uiRadioButtonItem18.Text = "H";
            uiRadioButtonItem19.Icon = null;
            uiRadioButtonItem19.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem19.Tag = null;
            uiRadioButtonItem19.Text = "L";
            uiRadioButtonItem20.Icon = null;
            uiRadioButtonItem20.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem20.Tag = null;
            uiRadioButtonItem20.Text = "X";
            this.RdoCondition4.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        uiRadioButtonItem18,
        uiRadioButtonItem19,
        uiRadioButtonItem20};
            this.RdoCondition4.ButtonOffset = 10;
            this.RdoCondition4.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoCondition4.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoCondition4.ChoosedButtonIndex = 0;
            this.RdoCondition4.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoCondition4.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoCondition4.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition4.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoCondition4.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoCondition4.Height = 30;
            this.RdoCondition4.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoCondition4.Location = new global::System.Drawing.Point(54, 276);
            this.RdoCondition4.Margin = new global::System.Windows.Forms.Padding(0);
            this.RdoCondition4.Name = "RdoCondition4";
            this.RdoCondition4.Size = new global::System.Drawing.Size(225, 30);
            this.RdoCondition4.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoCondition4.StylizeFlag = true;
            this.RdoCondition4.TabIndex = 16;
            this.RdoCondition4.IndexChanged += new global::System.EventHandler(this.RdoConditionCh4_IndexChanged);
            // 
            // LblTrigger4
            // 
            this.LblTrigger4.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblTrigger4.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblTrigger4.BorderThickness = 0;
            this.LblTrigger4.CornerRadius = 0;
            this.LblTrigger4.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblTrigger4.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblTrigger4.HighlightPrompt = LblTrigger4Prompt;
            this.LblTrigger4.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblTrigger4.Location = new global::System.Drawing.Point(4, 276);
            this.LblTrigger4.MultyLineFlag = false;
            this.LblTrigger4.Name = "LblTrigger4";
            this.LblTrigger4.Size = new global::System.Drawing.Size(44, 30);
            this.LblTrigger4.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblTrigger4.StylizeFlag = true;
            this.LblTrigger4.TabIndex = 15;
            this.LblTrigger4.TabStop = false;
            this.LblTrigger4.Text = "C4";
            this.LblTrigger4.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblTrigger4.Token = null;
            // 
            // LblSetting
            // 
            this.LblSetting.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblSetting.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblSetting.BorderThickness = 0;
            this.LblSetting.CornerRadius = 0;
            this.LblSetting.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblSetting.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblSetting.HighlightPrompt = LblSettingPrompt;
            this.LblSetting.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblSetting.Location = new global::System.Drawing.Point(4, 418);
            this.LblSetting.MultyLineFlag = false;
            this.LblSetting.Name = "LblSetting";
            this.LblSetting.Size = new global::System.Drawing.Size(100, 30);
            this.LblSetting.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblSetting.StylizeFlag = true;
            this.LblSetting.TabIndex = 22;
            this.LblSetting.TabStop = false;
            this.LblSetting.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblSetting.Token = null;
            // 
            // RdoConditionExt
            // 
            this.RdoConditionExt.BackColor = global::System.Drawing.Color.Black;
            this.RdoConditionExt.BorderColor = global::System.Drawing.Color.Black;
            this.RdoConditionExt.BorderThickness = 0;
            this.RdoConditionExt.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoConditionExt.ButtonFont = null;
            uiRadioButtonItem22.Icon = null;
            uiRadioButtonItem22.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem22.Tag = null;
            uiRadioButtonItem22.Text = "H";
            uiRadioButtonItem23.Icon = null;
            uiRadioButtonItem23.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem23.Tag = null;
            uiRadioButtonItem23.Text = "L";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new global::System.Windows.Forms.Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "X";
            this.RdoConditionExt.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        uiRadioButtonItem22,
        uiRadioButtonItem23,
        radioButtonItem2};
            this.RdoConditionExt.ButtonOffset = 10;
            this.RdoConditionExt.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoConditionExt.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoConditionExt.ChoosedButtonIndex = 0;
            this.RdoConditionExt.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoConditionExt.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoConditionExt.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoConditionExt.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoConditionExt.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoConditionExt.Height = 30;
            this.RdoConditionExt.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoConditionExt.Location = new global::System.Drawing.Point(54, 325);
            this.RdoConditionExt.Margin = new global::System.Windows.Forms.Padding(0);
            this.RdoConditionExt.Name = "RdoConditionExt";
            this.RdoConditionExt.Size = new global::System.Drawing.Size(225, 30);
            this.RdoConditionExt.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoConditionExt.StylizeFlag = true;
            this.RdoConditionExt.TabIndex = 19;
            this.RdoConditionExt.Visible = false;
            this.RdoConditionExt.IndexChanged += new global::System.EventHandler(this.RdoConditionExt_IndexChanged);
            // 
            // LblExt
            // 
            this.LblExt.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblExt.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblExt.BorderThickness = 0;
            this.LblExt.CornerRadius = 0;
            this.LblExt.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblExt.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblExt.HighlightPrompt = LblExtPrompt;
            this.LblExt.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblExt.Location = new global::System.Drawing.Point(4, 325);
            this.LblExt.MultyLineFlag = false;
            this.LblExt.Name = "LblExt";
            this.LblExt.Size = new global::System.Drawing.Size(44, 30);
            this.LblExt.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblExt.StylizeFlag = true;
            this.LblExt.TabIndex = 18;
            this.LblExt.TabStop = false;
            this.LblExt.Text = "Ext";
            this.LblExt.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblExt.Token = null;
            this.LblExt.Visible = false;
            // 
            // LblSelection
            // 
            this.LblSelection.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblSelection.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblSelection.BorderThickness = 0;
            this.LblSelection.CornerRadius = 0;
            this.LblSelection.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblSelection.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.LblSelection.HighlightPrompt = LblSelectionPrompt;
            this.LblSelection.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblSelection.Location = new global::System.Drawing.Point(4, 60);
            this.LblSelection.MultyLineFlag = false;
            this.LblSelection.Name = "LblSelection";
            this.LblSelection.Size = new global::System.Drawing.Size(136, 30);
            this.LblSelection.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblSelection.StylizeFlag = true;
            this.LblSelection.TabIndex = 0;
            this.LblSelection.TabStop = false;
            this.LblSelection.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblSelection.Token = null;
            // 
            // CbxSelectGroup
            // 
            this.CbxSelectGroup.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSelectGroup.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.CbxSelectGroup.DataSource = ((global::System.Collections.IList)(resources.GetObject("CbxSelectGroup.DataSource")));
            this.CbxSelectGroup.ExtText = "";
            this.CbxSelectGroup.Font = new global::System.Drawing.Font("Microsoft YaHei UI", 9.75F);
            this.CbxSelectGroup.ForeColor = global::System.Drawing.Color.White;
            this.CbxSelectGroup.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.CbxSelectGroup.Items = new string[] {
        "C1",
        "C2",
        "C3",
        "C4"};
            this.CbxSelectGroup.Location = new global::System.Drawing.Point(133, 60);
            this.CbxSelectGroup.MaximumSize = new global::System.Drawing.Size(99999, 99999);
            this.CbxSelectGroup.Name = "CbxSelectGroup";
            this.CbxSelectGroup.SelectIndex = 0;
            this.CbxSelectGroup.SelectValue = 0;
            this.CbxSelectGroup.Size = new global::System.Drawing.Size(100, 30);
            this.CbxSelectGroup.TabIndex = 24;
            this.CbxSelectGroup.SelectedIndexChanged += new GarviMex.UserControls.SelectComboBox.EventHandler(this.selectTouch1_SelectedIndexChanged);
            // 
            // NebThreshold1
            // 
            this.NebThreshold1.AddButtonImg = null;
            mouseClickStyle5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle5.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle5.BorderThickness = 0;
            mouseClickStyle5.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle5.MouseClickStyle = mouseClickStyle5;
            MouseInStyle5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle5.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle5.BorderThickness = 0;
            MouseInStyle5.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle5.MouseInStyle = MouseInStyle5;
            nomalStyle5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle5.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle5.BorderThickness = 0;
            nomalStyle5.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle5.NomalStyle = nomalStyle5;
            this.NebThreshold1.AddButtonStyle = addButtonStyle5;
            this.NebThreshold1.AllwaysShowFocusImage = false;
            this.NebThreshold1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold1.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold1.BorderThickness = 0;
            this.NebThreshold1.DisableHoldOnInput = false;
            this.NebThreshold1.DropKey = global::System.Windows.Forms.Keys.Space;
            this.NebThreshold1.FocusBoederColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold1.FocusForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.NebThreshold1.FocusImage = null;
            this.NebThreshold1.FocusImagePosition = global::GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.TopLeft;
            this.NebThreshold1.FocusImageRect = new global::System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebThreshold1.Font = new global::System.Drawing.Font("Arial", 9F);
            this.NebThreshold1.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.NebThreshold1.Height = 30;
            this.NebThreshold1.HoldOnSpeedLevel = 10;
            this.NebThreshold1.IconWidthProportion = 1F;
            this.NebThreshold1.Interval = 0.1D;
            this.NebThreshold1.LanguageKey = null;
            this.NebThreshold1.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.Engineering;
            this.NebThreshold1.Location = new global::System.Drawing.Point(299, 129);
            this.NebThreshold1.MaxValue = double.MaxValue;
            this.NebThreshold1.MinValue = double.MinValue;
            this.NebThreshold1.Name = "NebThreshold1";
            this.NebThreshold1.Size = new global::System.Drawing.Size(220, 30);
            this.NebThreshold1.StringFormatFunc = null;
            this.NebThreshold1.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.NebThreshold1.StylizeFlag = true;
            this.NebThreshold1.SubButtonImg = null;
            mouseClickStyle6.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle6.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle6.BorderThickness = 0;
            mouseClickStyle6.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle5.MouseClickStyle = mouseClickStyle6;
            MouseInStyle6.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle6.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle6.BorderThickness = 0;
            MouseInStyle6.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle5.MouseInStyle = MouseInStyle6;
            nomalStyle6.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle6.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle6.BorderThickness = 0;
            nomalStyle6.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle5.NomalStyle = nomalStyle6;
            this.NebThreshold1.SubButtonStyle = subButtonStyle5;
            this.NebThreshold1.TabIndex = 8;
            this.NebThreshold1.Text = "0mV";
            this.NebThreshold1.Value = 0D;
            // 
            // NebThreshold2
            // 
            this.NebThreshold2.AddButtonImg = null;
            mouseClickStyle7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle7.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle7.BorderThickness = 0;
            mouseClickStyle7.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle6.MouseClickStyle = mouseClickStyle7;
            MouseInStyle7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle7.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle7.BorderThickness = 0;
            MouseInStyle7.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle6.MouseInStyle = MouseInStyle7;
            nomalStyle7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle7.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle7.BorderThickness = 0;
            nomalStyle7.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle6.NomalStyle = nomalStyle7;
            this.NebThreshold2.AddButtonStyle = addButtonStyle6;
            this.NebThreshold2.AllwaysShowFocusImage = false;
            this.NebThreshold2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold2.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold2.BorderThickness = 0;
            this.NebThreshold2.DisableHoldOnInput = false;
            this.NebThreshold2.DropKey = global::System.Windows.Forms.Keys.Space;
            this.NebThreshold2.FocusBoederColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold2.FocusForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.NebThreshold2.FocusImage = null;
            this.NebThreshold2.FocusImagePosition = global::GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.TopLeft;
            this.NebThreshold2.FocusImageRect = new global::System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebThreshold2.Font = new global::System.Drawing.Font("Arial", 9F);
            this.NebThreshold2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.NebThreshold2.Height = 30;
            this.NebThreshold2.HoldOnSpeedLevel = 10;
            this.NebThreshold2.IconWidthProportion = 1F;
            this.NebThreshold2.Interval = 0.1D;
            this.NebThreshold2.LanguageKey = null;
            this.NebThreshold2.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.Engineering;
            this.NebThreshold2.Location = new global::System.Drawing.Point(299, 178);
            this.NebThreshold2.MaxValue = double.MaxValue;
            this.NebThreshold2.MinValue = double.MinValue;
            this.NebThreshold2.Name = "NebThreshold2";
            this.NebThreshold2.Size = new global::System.Drawing.Size(220, 30);
            this.NebThreshold2.StringFormatFunc = null;
            this.NebThreshold2.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.NebThreshold2.StylizeFlag = true;
            this.NebThreshold2.SubButtonImg = null;
            mouseClickStyle8.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle8.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle8.BorderThickness = 0;
            mouseClickStyle8.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle6.MouseClickStyle = mouseClickStyle8;
            MouseInStyle8.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle8.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle8.BorderThickness = 0;
            MouseInStyle8.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle6.MouseInStyle = MouseInStyle8;
            nomalStyle8.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle8.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle8.BorderThickness = 0;
            nomalStyle8.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle6.NomalStyle = nomalStyle8;
            this.NebThreshold2.SubButtonStyle = subButtonStyle6;
            this.NebThreshold2.TabIndex = 11;
            this.NebThreshold2.Text = "0mV";
            this.NebThreshold2.Value = 0D;
            // 
            // NebThreshold3
            // 
            this.NebThreshold3.AddButtonImg = null;
            mouseClickStyle9.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle9.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle9.BorderThickness = 0;
            mouseClickStyle9.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle7.MouseClickStyle = mouseClickStyle9;
            MouseInStyle9.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle9.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle9.BorderThickness = 0;
            MouseInStyle9.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle7.MouseInStyle = MouseInStyle9;
            nomalStyle9.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle9.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle9.BorderThickness = 0;
            nomalStyle9.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle7.NomalStyle = nomalStyle9;
            this.NebThreshold3.AddButtonStyle = addButtonStyle7;
            this.NebThreshold3.AllwaysShowFocusImage = false;
            this.NebThreshold3.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold3.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold3.BorderThickness = 0;
            this.NebThreshold3.DisableHoldOnInput = false;
            this.NebThreshold3.DropKey = global::System.Windows.Forms.Keys.Space;
            this.NebThreshold3.FocusBoederColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold3.FocusForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.NebThreshold3.FocusImage = null;
            this.NebThreshold3.FocusImagePosition = global::GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.TopLeft;
            this.NebThreshold3.FocusImageRect = new global::System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebThreshold3.Font = new global::System.Drawing.Font("Arial", 9F);
            this.NebThreshold3.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.NebThreshold3.Height = 30;
            this.NebThreshold3.HoldOnSpeedLevel = 10;
            this.NebThreshold3.IconWidthProportion = 1F;
            this.NebThreshold3.Interval = 0.1D;
            this.NebThreshold3.LanguageKey = null;
            this.NebThreshold3.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.Engineering;
            this.NebThreshold3.Location = new global::System.Drawing.Point(299, 227);
            this.NebThreshold3.MaxValue = double.MaxValue;
            this.NebThreshold3.MinValue = double.MinValue;
            this.NebThreshold3.Name = "NebThreshold3";
            this.NebThreshold3.Size = new global::System.Drawing.Size(220, 30);
            this.NebThreshold3.StringFormatFunc = null;
            this.NebThreshold3.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.NebThreshold3.StylizeFlag = true;
            this.NebThreshold3.SubButtonImg = null;
            mouseClickStyle10.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle10.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle10.BorderThickness = 0;
            mouseClickStyle10.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle7.MouseClickStyle = mouseClickStyle10;
            MouseInStyle10.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle10.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle10.BorderThickness = 0;
            MouseInStyle10.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle7.MouseInStyle = MouseInStyle10;
            nomalStyle10.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle10.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle10.BorderThickness = 0;
            nomalStyle10.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle7.NomalStyle = nomalStyle10;
            this.NebThreshold3.SubButtonStyle = subButtonStyle7;
            this.NebThreshold3.TabIndex = 14;
            this.NebThreshold3.Text = "0mV";
            this.NebThreshold3.Value = 0D;
            // 
            // NebThreshold4
            // 
            this.NebThreshold4.AddButtonImg = null;
            mouseClickStyle11.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle11.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle11.BorderThickness = 0;
            mouseClickStyle11.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle8.MouseClickStyle = mouseClickStyle11;
            MouseInStyle11.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle11.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle11.BorderThickness = 0;
            MouseInStyle11.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle8.MouseInStyle = MouseInStyle11;
            nomalStyle11.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle11.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle11.BorderThickness = 0;
            nomalStyle11.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle8.NomalStyle = nomalStyle11;
            this.NebThreshold4.AddButtonStyle = addButtonStyle8;
            this.NebThreshold4.AllwaysShowFocusImage = false;
            this.NebThreshold4.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold4.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold4.BorderThickness = 0;
            this.NebThreshold4.DisableHoldOnInput = false;
            this.NebThreshold4.DropKey = global::System.Windows.Forms.Keys.Space;
            this.NebThreshold4.FocusBoederColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThreshold4.FocusForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.NebThreshold4.FocusImage = null;
            this.NebThreshold4.FocusImagePosition = global::GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.TopLeft;
            this.NebThreshold4.FocusImageRect = new global::System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebThreshold4.Font = new global::System.Drawing.Font("Arial", 9F);
            this.NebThreshold4.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.NebThreshold4.Height = 30;
            this.NebThreshold4.HoldOnSpeedLevel = 10;
            this.NebThreshold4.IconWidthProportion = 1F;
            this.NebThreshold4.Interval = 0.1D;
            this.NebThreshold4.LanguageKey = null;
            this.NebThreshold4.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.Engineering;
            this.NebThreshold4.Location = new global::System.Drawing.Point(299, 276);
            this.NebThreshold4.MaxValue = double.MaxValue;
            this.NebThreshold4.MinValue = double.MinValue;
            this.NebThreshold4.Name = "NebThreshold4";
            this.NebThreshold4.Size = new global::System.Drawing.Size(220, 30);
            this.NebThreshold4.StringFormatFunc = null;
            this.NebThreshold4.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.NebThreshold4.StylizeFlag = true;
            this.NebThreshold4.SubButtonImg = null;
            mouseClickStyle12.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle12.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle12.BorderThickness = 0;
            mouseClickStyle12.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle8.MouseClickStyle = mouseClickStyle12;
            MouseInStyle12.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle12.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle12.BorderThickness = 0;
            MouseInStyle12.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle8.MouseInStyle = MouseInStyle12;
            nomalStyle12.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle12.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle12.BorderThickness = 0;
            nomalStyle12.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle8.NomalStyle = nomalStyle12;
            this.NebThreshold4.SubButtonStyle = subButtonStyle8;
            this.NebThreshold4.TabIndex = 17;
            this.NebThreshold4.Text = "0mV";
            this.NebThreshold4.Value = 0D;
            // 
            // NebThresholdExt
            // 
            this.NebThresholdExt.AddButtonImg = null;
            mouseClickStyle13.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle13.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle13.BorderThickness = 0;
            mouseClickStyle13.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle9.MouseClickStyle = mouseClickStyle13;
            MouseInStyle13.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle13.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle13.BorderThickness = 0;
            MouseInStyle13.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle9.MouseInStyle = MouseInStyle13;
            nomalStyle13.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle13.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle13.BorderThickness = 0;
            nomalStyle13.ForeColor = global::System.Drawing.Color.White;
            addButtonStyle9.NomalStyle = nomalStyle13;
            this.NebThresholdExt.AddButtonStyle = addButtonStyle9;
            this.NebThresholdExt.AllwaysShowFocusImage = false;
            this.NebThresholdExt.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThresholdExt.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThresholdExt.BorderThickness = 0;
            this.NebThresholdExt.DisableHoldOnInput = false;
            this.NebThresholdExt.DropKey = global::System.Windows.Forms.Keys.Space;
            this.NebThresholdExt.FocusBoederColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.NebThresholdExt.FocusForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.NebThresholdExt.FocusImage = null;
            this.NebThresholdExt.FocusImagePosition = global::GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum.TopLeft;
            this.NebThresholdExt.FocusImageRect = new global::System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebThresholdExt.Font = new global::System.Drawing.Font("Arial", 9F);
            this.NebThresholdExt.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.NebThresholdExt.Height = 30;
            this.NebThresholdExt.HoldOnSpeedLevel = 10;
            this.NebThresholdExt.IconWidthProportion = 1F;
            this.NebThresholdExt.Interval = 0.1D;
            this.NebThresholdExt.LanguageKey = null;
            this.NebThresholdExt.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.Engineering;
            this.NebThresholdExt.Location = new global::System.Drawing.Point(299, 325);
            this.NebThresholdExt.MaxValue = double.MaxValue;
            this.NebThresholdExt.MinValue = double.MinValue;
            this.NebThresholdExt.Name = "NebThresholdExt";
            this.NebThresholdExt.Size = new global::System.Drawing.Size(220, 30);
            this.NebThresholdExt.StringFormatFunc = null;
            this.NebThresholdExt.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.NebThresholdExt.StylizeFlag = true;
            this.NebThresholdExt.SubButtonImg = null;
            mouseClickStyle14.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            mouseClickStyle14.BorderColor = global::System.Drawing.Color.Transparent;
            mouseClickStyle14.BorderThickness = 0;
            mouseClickStyle14.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle9.MouseClickStyle = mouseClickStyle14;
            MouseInStyle14.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(164)))), ((int)(((byte)(220)))));
            MouseInStyle14.BorderColor = global::System.Drawing.Color.Green;
            MouseInStyle14.BorderThickness = 0;
            MouseInStyle14.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle9.MouseInStyle = MouseInStyle14;
            nomalStyle14.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(183)))), ((int)(((byte)(245)))));
            nomalStyle14.BorderColor = global::System.Drawing.Color.Transparent;
            nomalStyle14.BorderThickness = 0;
            nomalStyle14.ForeColor = global::System.Drawing.Color.White;
            subButtonStyle9.NomalStyle = nomalStyle14;
            this.NebThresholdExt.SubButtonStyle = subButtonStyle9;
            this.NebThresholdExt.TabIndex = 20;
            this.NebThresholdExt.Text = "0mV";
            this.NebThresholdExt.Value = 0D;
            this.NebThresholdExt.Visible = false;
            // 
            // RdoAllThrold
            // 
            this.RdoAllThrold.BackColor = global::System.Drawing.Color.Black;
            this.RdoAllThrold.BorderColor = global::System.Drawing.Color.Black;
            this.RdoAllThrold.BorderThickness = 0;
            this.RdoAllThrold.ButtonBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoAllThrold.ButtonFont = null;
            uiRadioButtonItem24.Icon = null;
            uiRadioButtonItem24.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem24.Tag = null;
            uiRadioButtonItem24.Text = "H";
            uiRadioButtonItem25.Icon = null;
            uiRadioButtonItem25.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem25.Tag = null;
            uiRadioButtonItem25.Text = "L";
            uiRadioButtonItem26.Icon = null;
            uiRadioButtonItem26.Padding = new global::System.Windows.Forms.Padding(0);
            uiRadioButtonItem26.Tag = null;
            uiRadioButtonItem26.Text = "X";
            this.RdoAllThrold.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        uiRadioButtonItem24,
        uiRadioButtonItem25,
        uiRadioButtonItem26};
            this.RdoAllThrold.ButtonOffset = 10;
            this.RdoAllThrold.ButtonTextColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(192)))), ((int)(((byte)(199)))));
            this.RdoAllThrold.ChoosedButtonColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.RdoAllThrold.ChoosedButtonIndex = 0;
            this.RdoAllThrold.ChoosedButtonTextColor = global::System.Drawing.Color.Black;
            this.RdoAllThrold.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.RdoAllThrold.ContentPadding = new global::System.Windows.Forms.Padding(0);
            this.RdoAllThrold.FocusBorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.RdoAllThrold.Font = new global::System.Drawing.Font("Arial", 9F);
            this.RdoAllThrold.Height = 30;
            this.RdoAllThrold.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.RdoAllThrold.Location = new global::System.Drawing.Point(110, 418);
            this.RdoAllThrold.Name = "RdoAllThrold";
            this.RdoAllThrold.Size = new global::System.Drawing.Size(315, 30);
            this.RdoAllThrold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.RdoAllThrold.StylizeFlag = true;
            this.RdoAllThrold.TabIndex = 23;
            this.RdoAllThrold.IndexChanged += new global::System.EventHandler(this.RdoAllThrold_IndexChanged);
            this.RdoAllThrold.OnItemClicked += new global::System.Action<int>(this.RdoAllThrold_OnItemClicked);
            // 
            // LblError
            // 
            this.LblError.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.LblError.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(54)))), ((int)(((byte)(58)))));
            this.LblError.BorderThickness = 0;
            this.LblError.CornerRadius = 0;
            this.LblError.Font = new global::System.Drawing.Font("Arial", 9F);
            this.LblError.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(115)))), ((int)(((byte)(48)))));
            this.LblError.HighlightPrompt = LblErrorPrompt;
            this.LblError.LanguagePattern = global::GarviMex.Controls.LanguageDefinition.LanguagePattern.NoSpaceChar;
            this.LblError.Location = new global::System.Drawing.Point(54, 366);
            this.LblError.MultyLineFlag = false;
            this.LblError.Name = "LblError";
            this.LblError.Size = new global::System.Drawing.Size(416, 30);
            this.LblError.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
            this.LblError.StylizeFlag = true;
            this.LblError.TabIndex = 28;
            this.LblError.TabStop = false;
            this.LblError.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.LblError.Token = null;
            this.LblError.Visible = false;
            // 
            // SustainTimeSettingForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(41)))), ((int)(((byte)(48)))));
            this.BorderBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(55)))), ((int)(((byte)(65)))));
            this.BorderThickness = 2;
            this.CanClose = false;
            this.ClientSize = new global::System.Drawing.Size(535, 458);
            this.ContentBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(41)))), ((int)(((byte)(48)))));
            this.ControlBox = false;
            this.Controls.Add(this.RdoAllThrold);
            this.Controls.Add(this.NebThresholdExt);
            this.Controls.Add(this.NebThreshold4);
            this.Controls.Add(this.NebThreshold3);
            this.Controls.Add(this.NebThreshold2);
            this.Controls.Add(this.NebThreshold1);
            this.Controls.Add(VsLine);
            this.Controls.Add(this.CbxSelectGroup);
            this.Controls.Add(this.LblSelection);
            this.Controls.Add(this.RdoConditionExt);
            this.Controls.Add(this.LblExt);
            this.Controls.Add(this.LblSetting);
            this.Controls.Add(this.RdoCondition4);
            this.Controls.Add(this.LblTrigger4);
            this.Controls.Add(this.RdoCondition3);
            this.Controls.Add(this.LblTrigger3);
            this.Controls.Add(this.RdoCondition2);
            this.Controls.Add(this.LblTrigger2);
            this.Controls.Add(this.RdoCondition1);
            this.Controls.Add(this.LblTrigger1);
            this.Controls.Add(this.LblPosition);
            this.Controls.Add(this.LblError);
            this.Controls.Add(this.LblAny);
            this.Controls.Add(this.LblLess);
            this.Controls.Add(this.LblGreater);
            this.DoubleBuffered = true;
            this.Font = new global::System.Drawing.Font("Arial", 9F);
            this.FormOpacity = 95;
            this.HeadBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(55)))), ((int)(((byte)(65)))));
            this.HelpLabel = "16";
            this.IconInterval = 21;
            this.IconWidth = 26;
            this.KeyPreview = true;
            this.Margin = new global::System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SustainTimeSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
            this.TitleColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.TitleFont = new global::System.Drawing.Font("Arial", 11.25F);
            this.ToolIconInterval = 21;
            this.ToolIconSize = new global::System.Drawing.Size(26, 26);
            this.Controls.SetChildIndex(this.LblGreater, 0);
            this.Controls.SetChildIndex(this.LblLess, 0);
            this.Controls.SetChildIndex(this.LblAny, 0);
            this.Controls.SetChildIndex(this.LblError, 0);
            this.Controls.SetChildIndex(this.LblPosition, 0);
            this.Controls.SetChildIndex(this.LblTrigger1, 0);
            this.Controls.SetChildIndex(this.RdoCondition1, 0);
            this.Controls.SetChildIndex(this.LblTrigger2, 0);
            this.Controls.SetChildIndex(this.RdoCondition2, 0);
            this.Controls.SetChildIndex(this.LblTrigger3, 0);
            this.Controls.SetChildIndex(this.RdoCondition3, 0);
            this.Controls.SetChildIndex(this.LblTrigger4, 0);
            this.Controls.SetChildIndex(this.RdoCondition4, 0);
            this.Controls.SetChildIndex(this.LblSetting, 0);
            this.Controls.SetChildIndex(this.LblExt, 0);
            this.Controls.SetChildIndex(this.RdoConditionExt, 0);
            this.Controls.SetChildIndex(this.LblSelection, 0);
            this.Controls.SetChildIndex(this.CbxSelectGroup, 0);
            this.Controls.SetChildIndex(VsLine, 0);
            this.Controls.SetChildIndex(this.NebThreshold1, 0);
            this.Controls.SetChildIndex(this.NebThreshold2, 0);
            this.Controls.SetChildIndex(this.NebThreshold3, 0);
            this.Controls.SetChildIndex(this.NebThreshold4, 0);
            this.Controls.SetChildIndex(this.NebThresholdExt, 0);
            this.Controls.SetChildIndex(this.RdoAllThrold, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private GarviMex.UserControls.GarviMexLabel LblGreater;
        private GarviMex.UserControls.GarviMexLabel LblLess;
        private GarviMex.UserControls.GarviMexLabel LblAny;
        private GarviMex.UserControls.GarviMexLabel LblPosition;
        private GarviMex.UserControls.GarviMexLabel LblTrigger1;
        private GarviMex.UserControls.UIRadioButtonGroup RdoCondition1;
        private GarviMex.UserControls.UIRadioButtonGroup RdoCondition2;
        private GarviMex.UserControls.GarviMexLabel LblTrigger2;
        private GarviMex.UserControls.UIRadioButtonGroup RdoCondition3;
        private GarviMex.UserControls.GarviMexLabel LblTrigger3;
        private GarviMex.UserControls.UIRadioButtonGroup RdoCondition4;
        private GarviMex.UserControls.GarviMexLabel LblTrigger4;
        private GarviMex.UserControls.GarviMexLabel LblSetting;
        private GarviMex.UserControls.UIRadioButtonGroup RdoConditionExt;
        private GarviMex.UserControls.GarviMexLabel LblExt;
        private GarviMex.UserControls.GarviMexLabel LblSelection;
        private GarviMex.UserControls.TouchNeb NebThreshold1;
        private GarviMex.UserControls.TouchNeb NebThreshold2;
        private GarviMex.UserControls.TouchNeb NebThreshold3;
        private GarviMex.UserControls.TouchNeb NebThreshold4;
        private GarviMex.UserControls.TouchNeb NebThresholdExt;
        private GarviMex.UserControls.UIRadioButtonGroup RdoAllThrold;
        private GarviMex.UserControls.SelectComboBox CbxSelectGroup;
        private GarviMex.UserControls.GarviMexLabel LblError;
    }
}
