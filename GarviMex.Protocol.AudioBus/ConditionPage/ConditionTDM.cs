/*
 * A WinForms panel that edits a TDM audio trigger condition through an AudioBusTrigSerialPrsnt
 * presenter. It shows a channel button and a data button with their labels, and which ones are
 * visible depends on the presenter's ConditionTDM. Presenter changes come in through UpdateView,
 * which refreshes the data text, the channel text and the visibility in that order. Clicking a
 * button opens a numeric keypad bounded by the presenter's min and max values and writes the
 * result back to the presenter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using static GarviMex.ComModel.ProtocolAudioBus;

namespace GarviMex.Protocol.AudioBus.ConditionPage;

/// <summary>
/// Trigger condition panel for TDM audio. It shows the channel and data editors according to
/// Presenter.ConditionTDM.
/// </summary>
public class ConditionTDM : UserControl, ITriggerSerialView, IStylize
{
    /// <summary>
    /// Both buttons are created hidden, so nothing shows until UpdateCondition picks a layout.
    /// </summary>
    private GarviMexIconButton BtnData;
    private GarviMexLabel LblData;
    private GarviMexLabel LblChannelEdit;
    private GarviMexIconButton BtnChannelEdit;
    private IContainer components = null;

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.All;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    public ConditionTDM()
    {
        // This must run first: the style registration, InitLangKey and the bindings below all use
        // the child controls it creates.
        InitializeComponent();

        DefaultStyleManager.Instance.RegisterControlRecursion(this);
        // Replaces the designer's fixed label texts with localized messages.
        InitLangKey();
        // Each label's Visible is bound to its button's Visible. Code that sets only a button's
        // visibility, as the None case does, also shows or hides its label.
        LblChannelEdit.DataBindings.Add("Visible", BtnChannelEdit, "Visible");
        LblData.DataBindings.Add("Visible", BtnData, "Visible");
    }

    public AudioBusTrigSerialPrsnt Presenter { get; set; }

    /// <summary>
    /// Exposes the typed Presenter through the interface, so the same backing value is seen either
    /// way.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
    {
        get => Presenter;
        // Throws InvalidCastException if any other presenter type is assigned.
        set => Presenter = (AudioBusTrigSerialPrsnt)value;
    }

    /// <summary>
    /// ReLoadSource calls this again to reload both label texts.
    /// </summary>
    private void 
        InitLangKey()
    {
        LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu");
        LblChannelEdit.Text = LanguageManger.Instance.GetIDMessage("TongDao");
    }

    /// <summary>
    /// Runs the same three refreshes as Update but skips the Created check, because OnLoad calls
    /// it.
    /// </summary>
    private void InitView()
    {
        UpdateData();
        UpdateDataRelation();
        UpdateCondition();
    }

    public void ReLoadSource()
    {
        InitLangKey();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Without a presenter, both editors keep their designer state, which is hidden.
        if (Presenter is not null)
            InitView();
    }

    public void UpdateView(object prsnt, string propertyName)
    {
        // Presenter changes may arrive off the UI thread. BeginInvoke queues the refresh and
        // returns without waiting for it.
        if (InvokeRequired)
            BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
        else
            Update(prsnt, propertyName);
    }

    /// <summary>
    /// Presenter must be set here, since each refresh reads it without a null check. propertyName
    /// is not used: every call refreshes the whole panel.
    /// </summary>
    public void Update(object presenter, string propertyName)
    {
        // Nothing is refreshed before the control is created; OnLoad does the first full refresh.
        if (!Created)
            return;
        UpdateData();
        UpdateDataRelation();
        UpdateCondition();
    }

    /// <summary>
    /// Specific shows both editors and AllChannel shows only the data editor. Labels are set along
    /// with their buttons, and the binding keeps them matched.
    /// </summary>
    private void UpdateCondition()
    {
        // A condition not listed here leaves visibility as it was.
        switch (Presenter.ConditionTDM)
        {
            case Condition4TDM.None:
                BtnChannelEdit.Visible = false;
                BtnData.Visible = false;
                break;
            case Condition4TDM.Specific:
                LblChannelEdit.Visible = true;
                BtnChannelEdit.Visible = true;
                LblData.Visible = true;
                BtnData.Visible = true;
                break;
            case Condition4TDM.AllChannel:
                LblChannelEdit.Visible = false;
                BtnChannelEdit.Visible = false;
                LblData.Visible = true;
                BtnData.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Update calls this for every change, not only when TDMChannelID changes.
    /// </summary>
    [UpdateProperty(nameof(AudioBusTrigSerialPrsnt.TDMChannelID))]
    private void UpdateDataRelation()
    {
        // Shows the channel as a plain decimal number, for example 3 shows as "3".
        BtnChannelEdit.Text = Presenter.TDMChannelID.ToString();
    }

    [UpdateProperty(nameof(AudioBusTrigSerialPrsnt.Data))]
    private void UpdateData()
    {
        // X8 pads to eight uppercase hex digits, so 255 shows as 0x000000FF.
        BtnData.Text = $"0x{Presenter.Data:X8}";
    }

    private void BtnChannelEdit_Click(object sender, EventArgs e)
    {
        if (Presenter is null)
            return;
        // The two localized strings are joined with no separator between them.
        var name = LanguageManger.Instance.GetIDMessage("XuanZe") + LanguageManger.Instance.GetIDMessage("TongDao");
        // The keypad takes the maximum before the minimum; the same order is used for the data
        // keypad.
        Presenter.TDMChannelID = (uint)KeyboardToolkit.ShowNumberKeyboard(this, name, "", Presenter.TDMChannelID,
                                                                          Presenter.MaxTDMChannelID,
                                                                          Presenter.MinTDMChannelID);
    }

    /// <summary>
    /// The hex keypad starts at the current Data value and is limited to MinData through MaxData.
    /// Its result is cast to uint before it is stored.
    /// </summary>
    private void BtnData_Click(object sender, EventArgs e)
    {
        if (Presenter is null)
            return;
        Presenter.Data = (uint)KeyboardToolkit.ShowHexNumberKeyboard(this,
                                                                    LanguageManger.Instance.GetIDMessage("SheZhiData"),
                                                                    Presenter.Data, Presenter.MaxData, Presenter.MinData);
    }

    /// <summary>
    /// Child controls are released by base.Dispose. components is disposed only when disposing is
    /// true and it is not null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the channel editor at x=10 and the data editor at x=244, with each label above its
    /// button. The label texts set here are replaced later by InitLangKey.
    /// </summary>
    private void InitializeComponent()
    {
        DefaultHighlightPrompt dataHighlightPrompt = new DefaultHighlightPrompt();
        DefaultHighlightPrompt channelHighlightPrompt = new DefaultHighlightPrompt();
        BtnData = new GarviMexIconButton();
        LblData = new GarviMexLabel();
        LblChannelEdit = new GarviMexLabel();
        BtnChannelEdit = new GarviMexIconButton();
        SuspendLayout();
        // 
        // BtnData
        // 
        BtnData.Adjustable = false;
        BtnData.BackColor = Color.Transparent;
        BtnData.BorderColor = Color.Black;
        BtnData.BorderThickness = 1;
        BtnData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
        BtnData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
        BtnData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
        BtnData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
        BtnData.CornerRadius = 0;
        BtnData.DaskArray = null;
        BtnData.DoubleClickEnable = true;
        BtnData.DropKey = Keys.Space;
        BtnData.FineEnable = false;
        BtnData.FocusedBorderColor = Color.DeepSkyBlue;
        BtnData.ForeColor = SystemColors.ActiveCaptionText;
        BtnData.Height = 36;
        BtnData.Icon = null;
        BtnData.IconOffset = 10;
        BtnData.IconSize = new Size(24, 24);
        BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
        BtnData.IsChoosed = false;
        BtnData.IsIndicatorShow = false;
        BtnData.LanguagePattern = LanguagePattern.Default;
        BtnData.Location = new Point(244, 31);
        BtnData.Margin = new Padding(2, 3, 2, 3);
        BtnData.MouseinBackColor = Color.Transparent;
        BtnData.MouseinBorderColor = Color.Blue;
        BtnData.MouseInBorderThickness = 1;
        BtnData.MouseinForeColor = Color.Blue;
        BtnData.MouseinSvgForeColor = Color.Blue;
        BtnData.Name = "BtnData";
        BtnData.PressedBackColor = Color.Gray;
        BtnData.PressedBorderColor = Color.Blue;
        BtnData.PressedBorderThickness = 1;
        BtnData.PressedForeColor = Color.Blue;
        BtnData.PressedSvgForeColor = Color.Blue;
        BtnData.Size = new Size(176, 36);
        BtnData.StyleFlags = StyleFlag.All;
        BtnData.StylizeFlag = true;
        BtnData.SVGForeColor = Color.Black;
        BtnData.SVGPath = "";
        BtnData.TabIndex = 24;
        BtnData.TextAlign = ContentAlignment.MiddleCenter;
        BtnData.Visible = false;
        BtnData.Click += BtnData_Click;
        // 
        // LblData
        // 
        LblData.BackColor = Color.Empty;
        LblData.BorderColor = Color.Black;
        LblData.BorderThickness = 0;
        LblData.CornerRadius = 0;
        LblData.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        LblData.HighlightPrompt = dataHighlightPrompt;
        LblData.IsOmittext = true;
        LblData.LanguagePattern = LanguagePattern.Default;
        LblData.Location = new Point(244, 4);
        LblData.Margin = new Padding(2, 3, 2, 3);
        LblData.MultyLineFlag = false;
        LblData.Name = "LblData";
        LblData.Size = new Size(106, 26);
        LblData.StyleFlags = StyleFlag.All;
        LblData.StylizeFlag = true;
        LblData.TabIndex = 23;
        LblData.Text = "数 据";
        LblData.TextAlign = ContentAlignment.MiddleLeft;
        LblData.Token = null;
        // 
        // LblChannelEdit
        // 
        LblChannelEdit.BackColor = Color.Empty;
        LblChannelEdit.BorderColor = Color.Black;
        LblChannelEdit.BorderThickness = 0;
        LblChannelEdit.CornerRadius = 0;
        LblChannelEdit.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        LblChannelEdit.HighlightPrompt = channelHighlightPrompt;
        LblChannelEdit.IsOmittext = true;
        LblChannelEdit.LanguagePattern = LanguagePattern.Default;
        LblChannelEdit.Location = new Point(10, 4);
        LblChannelEdit.Margin = new Padding(2, 3, 2, 3);
        LblChannelEdit.MultyLineFlag = false;
        LblChannelEdit.Name = "LblChannelEdit";
        LblChannelEdit.Size = new Size(108, 26);
        LblChannelEdit.StyleFlags = StyleFlag.All;
        LblChannelEdit.StylizeFlag = true;
        LblChannelEdit.TabIndex = 21;
        LblChannelEdit.Text = "通 道";
        LblChannelEdit.TextAlign = ContentAlignment.MiddleLeft;
        LblChannelEdit.Token = null;
        // 
        // BtnChannelEdit
        // 
        BtnChannelEdit.Adjustable = false;
        BtnChannelEdit.BackColor = Color.Transparent;
        BtnChannelEdit.BorderColor = Color.Black;
        BtnChannelEdit.BorderThickness = 1;
        BtnChannelEdit.ChoosedBackColor = Color.FromArgb(40, 71, 193);
        BtnChannelEdit.ChoosedForeColor = Color.FromArgb(192, 192, 192);
        BtnChannelEdit.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
        BtnChannelEdit.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
        BtnChannelEdit.CornerRadius = 0;
        BtnChannelEdit.DaskArray = null;
        BtnChannelEdit.DoubleClickEnable = true;
        BtnChannelEdit.DropKey = Keys.Space;
        BtnChannelEdit.FineEnable = false;
        BtnChannelEdit.FocusedBorderColor = Color.DeepSkyBlue;
        BtnChannelEdit.ForeColor = SystemColors.ActiveCaptionText;
        BtnChannelEdit.Height = 36;
        BtnChannelEdit.Icon = null;
        BtnChannelEdit.IconOffset = 10;
        BtnChannelEdit.IconSize = new Size(24, 24);
        BtnChannelEdit.IndicatorColor = Color.FromArgb(40, 71, 193);
        BtnChannelEdit.IsChoosed = false;
        BtnChannelEdit.IsIndicatorShow = false;
        BtnChannelEdit.LanguagePattern = LanguagePattern.Default;
        BtnChannelEdit.Location = new Point(10, 31);
        BtnChannelEdit.Margin = new Padding(2, 3, 2, 3);
        BtnChannelEdit.MouseinBackColor = Color.Transparent;
        BtnChannelEdit.MouseinBorderColor = Color.Blue;
        BtnChannelEdit.MouseInBorderThickness = 1;
        BtnChannelEdit.MouseinForeColor = Color.Blue;
        BtnChannelEdit.MouseinSvgForeColor = Color.Blue;
        BtnChannelEdit.Name = "BtnChannelEdit";
        BtnChannelEdit.PressedBackColor = Color.Gray;
        BtnChannelEdit.PressedBorderColor = Color.Blue;
        BtnChannelEdit.PressedBorderThickness = 1;
        BtnChannelEdit.PressedForeColor = Color.Blue;
        BtnChannelEdit.PressedSvgForeColor = Color.Blue;
        BtnChannelEdit.Size = new Size(176, 36);
        BtnChannelEdit.StyleFlags = StyleFlag.All;
        BtnChannelEdit.StylizeFlag = true;
        BtnChannelEdit.SVGForeColor = Color.Black;
        BtnChannelEdit.SVGPath = "";
        BtnChannelEdit.TabIndex = 25;
        BtnChannelEdit.TextAlign = ContentAlignment.MiddleCenter;
        BtnChannelEdit.Visible = false;
        BtnChannelEdit.Click += BtnChannelEdit_Click;
        // 
        // ConditionTDM
        // 
        AutoScaleDimensions = new SizeF(7f, 17f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(BtnChannelEdit);
        Controls.Add(BtnData);
        Controls.Add(LblData);
        Controls.Add(LblChannelEdit);
        Margin = new Padding(2, 3, 2, 3);
        Name = "ConditionTDM";
        Size = new Size(429, 70);
        ResumeLayout(false);
    }
}
