using GarviMex.UserControls;

namespace GarviMex.Protocol.SENT
{
    partial class SENTSlowMessageConditionPage
    {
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
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblSlowMessageCondition = new GarviMex.UserControls.GarviMexLabel();
            this.RbgSlowMessageCondition = new GarviMex.UserControls.UIRadioButtonGroup();
            this.RbgSlowEnhancedMessageType = new GarviMex.UserControls.UIRadioButtonGroup();
            this.LblSlowEnhancedMessageType = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            // 
            // LblSlowMessageCondition
            // 
            this.LblSlowMessageCondition.BackColor = System.Drawing.Color.Empty;
            this.LblSlowMessageCondition.BorderColor = System.Drawing.Color.Black;
            this.LblSlowMessageCondition.BorderThickness = 0;
            this.LblSlowMessageCondition.CornerRadius = 0;
            this.LblSlowMessageCondition.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSlowMessageCondition.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblSlowMessageCondition.IsOmittext = true;
            this.LblSlowMessageCondition.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Static;
            this.LblSlowMessageCondition.Location = new System.Drawing.Point(10, 10);
            this.LblSlowMessageCondition.Margin = new System.Windows.Forms.Padding(0);
            this.LblSlowMessageCondition.MultyLineFlag = false;
            this.LblSlowMessageCondition.Name = "LblSlowMessageCondition";
            this.LblSlowMessageCondition.Size = new System.Drawing.Size(180, 26);
            this.LblSlowMessageCondition.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
            this.LblSlowMessageCondition.StylizeFlag = true;
            this.LblSlowMessageCondition.TabIndex = 0;
            this.LblSlowMessageCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSlowMessageCondition.Token = null;
            // 
            // RbgSlowMessageCondition
            // 
            this.RbgSlowMessageCondition.BackColor = System.Drawing.Color.Black;
            this.RbgSlowMessageCondition.BorderColor = System.Drawing.Color.Black;
            this.RbgSlowMessageCondition.BorderThickness = 1;
            this.RbgSlowMessageCondition.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgSlowMessageCondition.ButtonFont = null;
            this.RbgSlowMessageCondition.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        new GarviMex.UserControls.RadioButtonItem() {Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "buttonItem"},
        new GarviMex.UserControls.RadioButtonItem() {Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "buttonItem"}};
            this.RbgSlowMessageCondition.ButtonOffset = 0;
            this.RbgSlowMessageCondition.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSlowMessageCondition.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgSlowMessageCondition.ChoosedButtonIndex = 0;
            this.RbgSlowMessageCondition.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSlowMessageCondition.ContentBackColor = System.Drawing.Color.Black;
            this.RbgSlowMessageCondition.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgSlowMessageCondition.FocusBorderColor = System.Drawing.Color.White;
            this.RbgSlowMessageCondition.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgSlowMessageCondition.Height = 36;
            this.RbgSlowMessageCondition.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Static;
            this.RbgSlowMessageCondition.Location = new System.Drawing.Point(10, 38);
            this.RbgSlowMessageCondition.Name = "RbgSlowMessageCondition";
            this.RbgSlowMessageCondition.Padding = new System.Windows.Forms.Padding(1);
            this.RbgSlowMessageCondition.Size = new System.Drawing.Size(180, 36);
            this.RbgSlowMessageCondition.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
            this.RbgSlowMessageCondition.StylizeFlag = true;
            this.RbgSlowMessageCondition.TabIndex = 19;
            // 
            // RbgSlowEnhancedMessageType
            // 
            this.RbgSlowEnhancedMessageType.BackColor = System.Drawing.Color.Black;
            this.RbgSlowEnhancedMessageType.BorderColor = System.Drawing.Color.Black;
            this.RbgSlowEnhancedMessageType.BorderThickness = 1;
            this.RbgSlowEnhancedMessageType.ButtonBackColor = System.Drawing.Color.DarkGray;
            this.RbgSlowEnhancedMessageType.ButtonFont = null;
            this.RbgSlowEnhancedMessageType.ButtonItems = new GarviMex.UserControls.RadioButtonItem[] {
        new GarviMex.UserControls.RadioButtonItem() {Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "buttonItem"},
        new GarviMex.UserControls.RadioButtonItem() {Icon = null, Padding = new System.Windows.Forms.Padding(0), Tag = null, Text = "buttonItem"}};
            this.RbgSlowEnhancedMessageType.ButtonOffset = 0;
            this.RbgSlowEnhancedMessageType.ButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSlowEnhancedMessageType.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
            this.RbgSlowEnhancedMessageType.ChoosedButtonIndex = 0;
            this.RbgSlowEnhancedMessageType.ChoosedButtonTextColor = System.Drawing.Color.Empty;
            this.RbgSlowEnhancedMessageType.ContentBackColor = System.Drawing.Color.Black;
            this.RbgSlowEnhancedMessageType.ContentPadding = new System.Windows.Forms.Padding(0);
            this.RbgSlowEnhancedMessageType.FocusBorderColor = System.Drawing.Color.White;
            this.RbgSlowEnhancedMessageType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RbgSlowEnhancedMessageType.Height = 36;
            this.RbgSlowEnhancedMessageType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Static;
            this.RbgSlowEnhancedMessageType.Location = new System.Drawing.Point(247, 38);
            this.RbgSlowEnhancedMessageType.Name = "RbgSlowEnhancedMessageType";
            this.RbgSlowEnhancedMessageType.Padding = new System.Windows.Forms.Padding(1);
            this.RbgSlowEnhancedMessageType.Size = new System.Drawing.Size(180, 36);
            this.RbgSlowEnhancedMessageType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
            this.RbgSlowEnhancedMessageType.StylizeFlag = true;
            this.RbgSlowEnhancedMessageType.TabIndex = 21;
            // 
            // LblSlowEnhancedMessageType
            // 
            this.LblSlowEnhancedMessageType.BackColor = System.Drawing.Color.Empty;
            this.LblSlowEnhancedMessageType.BorderColor = System.Drawing.Color.Black;
            this.LblSlowEnhancedMessageType.BorderThickness = 0;
            this.LblSlowEnhancedMessageType.CornerRadius = 0;
            this.LblSlowEnhancedMessageType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSlowEnhancedMessageType.HighlightPrompt = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.LblSlowEnhancedMessageType.IsOmittext = true;
            this.LblSlowEnhancedMessageType.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Static;
            this.LblSlowEnhancedMessageType.Location = new System.Drawing.Point(247, 10);
            this.LblSlowEnhancedMessageType.Margin = new System.Windows.Forms.Padding(0);
            this.LblSlowEnhancedMessageType.MultyLineFlag = true;
            this.LblSlowEnhancedMessageType.Name = "LblSlowEnhancedMessageType";
            this.LblSlowEnhancedMessageType.Size = new System.Drawing.Size(180, 26);
            this.LblSlowEnhancedMessageType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Color;
            this.LblSlowEnhancedMessageType.StylizeFlag = true;
            this.LblSlowEnhancedMessageType.TabIndex = 20;
            this.LblSlowEnhancedMessageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSlowEnhancedMessageType.Token = null;
            // 
            // SENTSlowMessageConditionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RbgSlowEnhancedMessageType);
            this.Controls.Add(this.LblSlowEnhancedMessageType);
            this.Controls.Add(this.RbgSlowMessageCondition);
            this.Controls.Add(this.LblSlowMessageCondition);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SENTSlowMessageConditionPage";
            this.Size = new System.Drawing.Size(465, 81);
            this.ResumeLayout(false);

        }

        #endregion

        private GarviMexLabel LblSlowMessageCondition;
        private UIRadioButtonGroup RbgSlowMessageCondition;
        private UIRadioButtonGroup RbgSlowEnhancedMessageType;
        private GarviMexLabel LblSlowEnhancedMessageType;
    }
}
