using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using static GarviMex.ComModel.ProtocolAudioBus;

namespace GarviMex.Protocol.AudioBus;

/// <summary>
/// Trigger condition page of the two-channel audio formats: the data value, edited while the
/// condition is Data.
/// </summary>
[ToolboxItem(false)]
public class AudioBusDataRelationPage : UserControl, ITriggerSerialView, IStylize
{
    private GarviMexLabel LblData;
    private GarviMexIconButton BtnData;

    public AudioBusDataRelationPage()
    {
        InitializeComponent();
        BtnData.Click += BtnData_Click;
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
    }

    public AudioBusTrigSerialPrsnt Presenter { get; set; }

    /// <summary>
    /// Assigning a presenter that is not an AudioBusTrigSerialPrsnt throws InvalidCastException.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (AudioBusTrigSerialPrsnt)value; }

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.All;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    public void ReLoadSource()
    {
        LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu");
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        ReLoadSource();
        if (Presenter is not null)
        {
            UpdateCondition();
            UpdateData();
        }
    }

    public void UpdateView(object prsnt, string propertyName)
    {
        if (InvokeRequired)
            BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
        else
            Update(prsnt, propertyName);
    }

    private void Update(object presenter, string propertyName)
    {
        if (!Created || Presenter is null) return;
        switch (propertyName)
        {
            case nameof(AudioBusTrigSerialPrsnt.Condition):
                UpdateCondition();
                break;
            case nameof(AudioBusTrigSerialPrsnt.Data):
                UpdateData();
                break;
            case null:
            case "":
                UpdateCondition();
                UpdateData();
                break;
        }
    }

    [UpdateProperty(nameof(AudioBusTrigSerialPrsnt.Condition))]
    private void UpdateCondition()
    {
        LblData.Visible = BtnData.Visible = Presenter.Condition == Condition.Data;
    }

    [UpdateProperty(nameof(AudioBusTrigSerialPrsnt.Data))]
    private void UpdateData()
    {
        // X8 pads to eight hex digits, as on the TDM page.
        BtnData.Text = $"0x{Presenter.Data:X8}";
    }

    private void BtnData_Click(object sender, EventArgs e)
    {
        if (Presenter is null) return;
        Presenter.Data = (uint)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiData"),
            Presenter.Data, Presenter.MaxData, Presenter.MinData);
    }

    protected override void Dispose(bool disposing)
    {
        Presenter?.TryRemoveView(this);
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        LblData = new GarviMexLabel();
        BtnData = new GarviMexIconButton();
        SuspendLayout();
        LblData.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F);
        LblData.HighlightPrompt = new DefaultHighlightPrompt();
        LblData.Location = new System.Drawing.Point(244, 4);
        LblData.Name = "LblData";
        LblData.Size = new System.Drawing.Size(106, 26);
        LblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        BtnData.Location = new System.Drawing.Point(244, 31);
        BtnData.Name = "BtnData";
        BtnData.Size = new System.Drawing.Size(176, 36);
        BtnData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(LblData);
        Controls.Add(BtnData);
        Name = "AudioBusDataRelationPage";
        Size = new System.Drawing.Size(490, 72);
        ResumeLayout(false);
    }
}
