using System.ComponentModel;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls;

namespace GarviMex.Protocol.I2C;
partial class I2CAddressPage
{
    private System.ComponentModel.IContainer components = null;

    #region Windows 窗体设计器生成的代码

    /// <summary> 
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new UserControls.DefaultHighlightPrompt();
        UserControls.RadioButtonItem radioButtonItem1 = new UserControls.RadioButtonItem();
        UserControls.RadioButtonItem radioButtonItem2 = new UserControls.RadioButtonItem();
        DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(I2CAddressPage));
        UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new UserControls.DefaultHighlightPrompt();
        this.LblDataDirection = new UserControls.GarviMexLabel();
        this.CbxDataDirection = new GarviMex.UserControls.UIRadioButtonGroup();
        this.LblRelation = new GarviMex.UserControls.GarviMexLabel();
        this.CbxRelation = new GarviMex.UserControls.SelectComboBox();
        this.LblAddressData = new GarviMex.UserControls.GarviMexLabel();
        this.BtnAddressData = new GarviMex.UserControls.GarviMexIconButton();
        this.SuspendLayout();
        // 
        // LblDataDirection
        // 
        this.LblDataDirection.BackColor = System.Drawing.Color.Empty;
        this.LblDataDirection.BorderColor = System.Drawing.Color.Black;
        this.LblDataDirection.BorderThickness = 0;
        this.LblDataDirection.CornerRadius = 0;
        this.LblDataDirection.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblDataDirection.HighlightPrompt = defaultHighlightPrompt1;
        this.LblDataDirection.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.LblDataDirection.Location = new System.Drawing.Point(11, 1);
        this.LblDataDirection.MultyLineFlag = false;
        this.LblDataDirection.Name = "LblDataDirection";
        this.LblDataDirection.Size = new System.Drawing.Size(170, 23);
        this.LblDataDirection.StyleFlags = UserControls.Style.StyleFlag.Default;
        this.LblDataDirection.StylizeFlag = true;
        this.LblDataDirection.TabIndex = 2;
        this.LblDataDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblDataDirection.Token = null;
        // 
        // CbxDataDirection
        // 
        this.CbxDataDirection.BackColor = System.Drawing.Color.Black;
        this.CbxDataDirection.BorderColor = System.Drawing.Color.Black;
        this.CbxDataDirection.BorderThickness = 0;
        this.CbxDataDirection.ButtonBackColor = System.Drawing.Color.DarkGray;
        this.CbxDataDirection.ButtonFont = null;
        radioButtonItem1.Icon = null;
        radioButtonItem1.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem1.Tag = null;
        radioButtonItem1.Text = "buttonItem";
        radioButtonItem2.Icon = null;
        radioButtonItem2.Padding = new System.Windows.Forms.Padding(0);
        radioButtonItem2.Tag = null;
        radioButtonItem2.Text = "buttonItem";
        this.CbxDataDirection.ButtonItems = new UserControls.RadioButtonItem[] {
        radioButtonItem1,
        radioButtonItem2};
        this.CbxDataDirection.ButtonOffset = 0;
        this.CbxDataDirection.ButtonTextColor = System.Drawing.Color.Empty;
        this.CbxDataDirection.ChoosedButtonColor = System.Drawing.Color.DeepSkyBlue;
        this.CbxDataDirection.ChoosedButtonIndex = 0;
        this.CbxDataDirection.ChoosedButtonTextColor = System.Drawing.Color.Empty;
        this.CbxDataDirection.ContentBackColor = System.Drawing.Color.Black;
        this.CbxDataDirection.ContentPadding = new System.Windows.Forms.Padding(0);
        this.CbxDataDirection.FocusBorderColor = System.Drawing.Color.White;
        this.CbxDataDirection.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxDataDirection.Height = 36;
        this.CbxDataDirection.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.CbxDataDirection.Location = new System.Drawing.Point(11, 27);
        this.CbxDataDirection.Margin = new System.Windows.Forms.Padding(4);
        this.CbxDataDirection.Name = "CbxDataDirection";
        this.CbxDataDirection.Size = new System.Drawing.Size(183, 36);
        this.CbxDataDirection.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.CbxDataDirection.StylizeFlag = true;
        this.CbxDataDirection.TabIndex = 1;
        // 
        // LblRelation
        // 
        this.LblRelation.BackColor = System.Drawing.Color.Empty;
        this.LblRelation.BorderColor = System.Drawing.Color.Black;
        this.LblRelation.BorderThickness = 0;
        this.LblRelation.CornerRadius = 0;
        this.LblRelation.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblRelation.HighlightPrompt = defaultHighlightPrompt2;
        this.LblRelation.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.LblRelation.Location = new System.Drawing.Point(369, 1);
        this.LblRelation.MultyLineFlag = false;
        this.LblRelation.Name = "LblRelation";
        this.LblRelation.Size = new System.Drawing.Size(130, 23);
        this.LblRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.LblRelation.StylizeFlag = true;
        this.LblRelation.TabIndex = 0;
        this.LblRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblRelation.Token = null;
        this.LblRelation.Visible = false;
        // 
        // CbxRelation
        // 
        this.CbxRelation.AutoSize = true;
        this.CbxRelation.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxRelation.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
        this.CbxRelation.ComBorderColor = System.Drawing.Color.Blue;
        this.CbxRelation.DataSource = ((System.Collections.IList)(resources.GetObject("CbxRelation.DataSource")));
        this.CbxRelation.ExtText = "";
        this.CbxRelation.Font = new System.Drawing.Font("MiSans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.CbxRelation.ForeColor = System.Drawing.Color.White;
        this.CbxRelation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.CbxRelation.Location = new System.Drawing.Point(287, 23);
        this.CbxRelation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.CbxRelation.MaximumSize = new System.Drawing.Size(6049, 7224);
        this.CbxRelation.Name = "CbxRelation";
        this.CbxRelation.SelectIndex = -1;
        this.CbxRelation.SelectValue = null;
        this.CbxRelation.Size = new System.Drawing.Size(74, 31);
        this.CbxRelation.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.CbxRelation.StylizeFlag = true;
        this.CbxRelation.TabIndex = 1;
        this.CbxRelation.Visible = false;
        // 
        // LblAddressData
        // 
        this.LblAddressData.BackColor = System.Drawing.Color.Empty;
        this.LblAddressData.BorderColor = System.Drawing.Color.Black;
        this.LblAddressData.BorderThickness = 0;
        this.LblAddressData.CornerRadius = 0;
        this.LblAddressData.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LblAddressData.HighlightPrompt = defaultHighlightPrompt3;
        this.LblAddressData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.LblAddressData.Location = new System.Drawing.Point(249, 1);
        this.LblAddressData.MultyLineFlag = false;
        this.LblAddressData.Name = "LblAddressData";
        this.LblAddressData.Size = new System.Drawing.Size(95, 23);
        this.LblAddressData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.LblAddressData.StylizeFlag = true;
        this.LblAddressData.TabIndex = 0;
        this.LblAddressData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.LblAddressData.Token = null;
        // 
        // BtnAddressData
        // 
        this.BtnAddressData.BackColor = System.Drawing.Color.Transparent;
        this.BtnAddressData.BorderColor = System.Drawing.Color.Black;
        this.BtnAddressData.BorderThickness = 1;
        this.BtnAddressData.CornerRadius = 0;
        this.BtnAddressData.Cursor = System.Windows.Forms.Cursors.Hand;
        this.BtnAddressData.DaskArray = null;
        this.BtnAddressData.DropKey = System.Windows.Forms.Keys.Space;
        this.BtnAddressData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BtnAddressData.Height = 36;
        this.BtnAddressData.Icon = null;
        this.BtnAddressData.IconOffset = 10;
        this.BtnAddressData.IconSize = new System.Drawing.Size(24, 24);
        this.BtnAddressData.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
        this.BtnAddressData.IsChoosed = false;
        this.BtnAddressData.IsIndicatorShow = false;
        this.BtnAddressData.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Custom;
        this.BtnAddressData.Location = new System.Drawing.Point(249, 32);
        this.BtnAddressData.MouseinBackColor = System.Drawing.Color.Transparent;
        this.BtnAddressData.MouseinBorderColor = System.Drawing.Color.Blue;
        this.BtnAddressData.MouseInBorderThickness = 1;
        this.BtnAddressData.MouseinForeColor = System.Drawing.Color.Blue;
        this.BtnAddressData.MouseinSvgForeColor = System.Drawing.Color.Blue;
        this.BtnAddressData.Name = "BtnAddressData";
        this.BtnAddressData.PressedBackColor = System.Drawing.Color.Gray;
        this.BtnAddressData.PressedBorderColor = System.Drawing.Color.Blue;
        this.BtnAddressData.PressedBorderThickness = 1;
        this.BtnAddressData.PressedForeColor = System.Drawing.Color.Blue;
        this.BtnAddressData.PressedSvgForeColor = System.Drawing.Color.Blue;
        this.BtnAddressData.Size = new System.Drawing.Size(183, 36);
        this.BtnAddressData.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        this.BtnAddressData.StylizeFlag = true;
        this.BtnAddressData.SVGForeColor = System.Drawing.Color.Black;
        this.BtnAddressData.SVGPath = "";
        this.BtnAddressData.TabIndex = 3;
        this.BtnAddressData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // I2CAddressPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.BtnAddressData);
        this.Controls.Add(this.LblDataDirection);
        this.Controls.Add(this.CbxDataDirection);
        this.Controls.Add(this.CbxRelation);
        this.Controls.Add(this.LblAddressData);
        this.Controls.Add(this.LblRelation);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "I2CAddressPage";
        this.Size = new System.Drawing.Size(480, 66);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private GarviMexLabel LblDataDirection;
    private GarviMex.UserControls.UIRadioButtonGroup CbxDataDirection;
    private GarviMex.UserControls.GarviMexLabel LblRelation;
    private GarviMex.UserControls.SelectComboBox CbxRelation;
    private GarviMex.UserControls.GarviMexLabel LblAddressData;
    private GarviMexIconButton BtnAddressData;
}
