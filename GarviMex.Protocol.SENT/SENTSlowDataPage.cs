/*
 * Shows and edits the slow-channel data value of a SENT serial trigger held on a
 * SENTTrigSerialPrsnt presenter. Its structure matches the CRC page: a click on the button opens a
 * hex keyboard and writes the result into the presenter. Presenter notifications are sent to the
 * UI thread and then, through reflection, to the method whose UpdateProperty attribute matches the
 * property name. Presenter must be set before OnLoad, which calls every attributed method.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.SENT;

public partial class SENTSlowDataPage : UserControl, ITriggerSerialView, IStylize
{
    public SENTTrigSerialPrsnt Presenter { get; set; }
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter {
        get => Presenter;
        // The cast throws InvalidCastException if the presenter is not a SENTTrigSerialPrsnt.
        set => Presenter = (SENTTrigSerialPrsnt)value;
    }

    protected bool DesignMode {
        get {
            bool isInDesign = false;
            isInDesign = DesignTimeHelper.InDesignMode(this);
            return isInDesign;
        }
    }

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Font;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    public SENTSlowDataPage() {
        InitializeComponent();
        ReLoadSource();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Font);
        InitView();
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        // The label text is reloaded at load time and all bound values are pushed to the button.
        ReLoadSource();
        UpdateView();
    }

    public void ReLoadSource() {
        LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
    }

    void InitView() {
        InitData();
    }

    public void UpdateView(object presenter, string propertyName) {
        if (InvokeRequired) {
            // BeginInvoke moves the call onto the UI thread without waiting for it; Update ignores
            // the presenter argument.
            BeginInvoke(new Action<object, string>(Update), new object[] { presenter, propertyName });
        }
        else {
            Update(presenter, propertyName);
        }
    }

    public void Update(object presenter, string propertyName) {
        if (!Created) return;
        // A null or empty name redraws every bound value instead of only one.
        if (string.IsNullOrEmpty(propertyName)) {
            UpdateView();
            return;
        }

        // Private methods are searched, and only the first one whose attribute name matches is
        // invoked.
        GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
           .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { } att && att.PropertyName == propertyName)?
           .FirstOrDefault()?
           .Invoke(this, null);
    }

    void UpdateView() {
        GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
             .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
             .ToList()
             .ForEach(x => {
                 // UpdateSlowChannelData runs once directly and once through each of the two
                 // wrappers below.
                 x?.Invoke(this, null);
             });

        Refresh();
    }

    void InitData() {
        // Unsubscribing before subscribing keeps the handler from being attached twice.
        BtnData.Click -= BtnData_Click;
        BtnData.Click += BtnData_Click;
    }

    private void BtnData_Click(object sender, EventArgs e) {
        SetSlowData();
    }

    void SetSlowData() {
        Presenter.SlowChannelData = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiID", "text"), Presenter.SlowChannelData, Presenter.MaxSlowChannelData, Presenter.MinSlowChannelData, HexValueType.Hex2);
        // The button text is refreshed straight away from the stored presenter value.
        UpdateSlowChannelData();
    }

    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowChannelData))]
    void UpdateSlowChannelData() {
        // The width depends on the message format. For example, 0x1F shows as "1Fh" by default, as
        // "01Fh" for 12-bit with 8-bit enhanced type, and as "001Fh" for 12-bit with any other
        // type.
        int padling = 2;
        if (Presenter.SlowMessageCondition == SlowMessageCondition.Message_12bit) {
            if (Presenter.SlowEnhancedMessageType == SlowEnhancedMessageType.Message_8bit) {
                padling = 3;
            }
            else {
                padling = 4;
            }
        }
        BtnData.Text = Convert.ToString(Presenter.SlowChannelData, 16).ToUpper().PadLeft(padling, '0') + "h";
    }

    /// <summary>
    /// The condition and the enhanced type both change the padding width, so both of them redraw
    /// the data text.
    /// </summary>
    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowMessageCondition))]
    void UpdateSlowMessageCondition() => UpdateSlowChannelData();

    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowEnhancedMessageType))]
    void UpdateSlowEnhancedMessageType() => UpdateSlowChannelData();
}
