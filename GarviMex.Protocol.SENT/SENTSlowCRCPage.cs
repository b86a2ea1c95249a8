/*
 * Shows and edits the slow-channel data value of a SENT serial trigger held on a
 * SENTTrigSerialPrsnt presenter. A button click opens a hex keyboard, stores the result and
 * redraws the button. Change notifications go through UpdateView(object, string), which moves to
 * the UI thread and then uses reflection to call the method whose UpdateProperty attribute names
 * the property. Presenter must be set before load, because OnLoad runs every attributed method and
 * each one reads it.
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

public partial class SENTSlowCRCPage : UserControl,ITriggerSerialView, IStylize
{
    public SENTTrigSerialPrsnt Presenter { get; set; }
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter {
        get => Presenter;
        // The cast means that assigning any ITriggerPrsnt other than a SENTTrigSerialPrsnt throws
        // InvalidCastException.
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

    public SENTSlowCRCPage() {
        // This must run first, because ReLoadSource and InitView use the label and button it
        // creates.
        InitializeComponent();
        ReLoadSource();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Font);
        InitView();
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        ReLoadSource();
        UpdateView();
    }

    public void ReLoadSource() {
        LblCRC.Text = LanguageManger.Instance.GetIDMessage("CRC", "text");
    }

    void InitView() {
        InitIDData();
    }

    public void UpdateView(object presenter, string propertyName) {
        if (InvokeRequired) {
            // BeginInvoke queues the call and returns at once. The presenter argument is passed
            // on, but Update never reads it.
            BeginInvoke(new Action<object, string>(Update), new object[] { presenter, propertyName });
        }
        else {
            Update(presenter, propertyName);
        }
    }

    public void Update(object presenter, string propertyName) {
        // Calls that arrive before the handle exists are dropped, and OnLoad later redraws
        // everything.
        if (!Created) return;
        if (string.IsNullOrEmpty(propertyName)) {
            UpdateView();
            return;
        }

        // Only the first matching non-public method runs, and a name with no match does nothing.
        GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
           .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { } att && att.PropertyName == propertyName)?
           .FirstOrDefault()?
           .Invoke(this, null);
    }

    void UpdateView() {
        // UpdateSlowChannelCRCData runs three times here: once directly and once through each
        // wrapper.
        GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
             .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
             .ToList()
             .ForEach(x => {
                 x?.Invoke(this, null);
             });

        Refresh();
    }

    void InitIDData() {
        // Removing the handler before adding it keeps a single subscription if this is called
        // again.
        BtnCRCData.Click -= BtnCRCData_Click;
        BtnCRCData.Click += BtnCRCData_Click;
    }

    private void BtnCRCData_Click(object sender, EventArgs e) {
        SetSlowCRCData();
    }

    void SetSlowCRCData() {
        Presenter.SlowChannelCRC = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiCRC", "text"), Presenter.SlowChannelCRC, Presenter.MaxSlowChannelCRC, Presenter.MinSlowChannelCRC, HexValueType.Hex2);
        // The button is redrawn here, so the page does not depend on the presenter raising a
        // notification.
        UpdateSlowChannelCRCData();
    }

    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowChannelCRC))]
    void UpdateSlowChannelCRCData() {
        // For example, a CRC of 10 shows as "Ah" by default and as "0Ah" under the 12-bit
        // condition.
        int padLen = 1;
        if (Presenter.SlowMessageCondition == SlowMessageCondition.Message_12bit) {
            padLen = 2;
        }
        BtnCRCData.Text = Convert.ToString(Presenter.SlowChannelCRC, 16).ToUpper().PadLeft(padLen, '0') + "h";
    }

    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowMessageCondition))]
    void UpdateSlowMessageCondition() => UpdateSlowChannelCRCData();

    [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowEnhancedMessageType))]
    void UpdateSlowEnhancedMessageType() => UpdateSlowChannelCRCData();
}
