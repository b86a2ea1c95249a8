/*
 * A settings panel for the MOSI line of an SPI decoder, with a channel dropdown, a polarity radio
 * group and a threshold button, all backed by the SPIDecodePrsnt reached through Presenter. User
 * edits go from the control event handlers into presenter properties. Presenter changes come back
 * through UpdateView, which moves onto the UI thread and uses reflection to run the private setter
 * tagged with UpdateProperty for that property name, or every tagged setter when the name is
 * empty. While code writes presenter values into controls, _ArgToCtrl and _ReLoadSource are raised
 * so the handlers don't write those values back.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Protocol.SPI;

[ToolboxItem(false)]
public partial class MOSIPage : UserControl, IProtocolView, IStylize
{
    public ChannelId Id { get; set; }
    public IProtocolPrsnt Presenter { get; set; }
    /// <summary>
    /// The cast yields null when Presenter is another presenter type. Only ReLoadSource and Dispose
    /// check for null; the other members dereference it directly.
    /// </summary>
    private SPIDecodePrsnt SPIDecodePrsnt => Presenter as SPIDecodePrsnt;
    protected bool DesignMode
    {
        get
        {
            var outFlag = false;
            // Hides the inherited DesignMode, so Init and UpdateView ask the helper instead.
            outFlag = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
            return outFlag;
        }
    }

    /// <summary>
    /// Raised only for the length of ReLoadSource; both selection handlers return early while it is
    /// set.
    /// </summary>
    private bool _ReLoadSource = false;
    /// <summary>
    /// Raised while presenter values are pushed into controls. The channel handler and the
    /// threshold double-click check it, but the polarity handler checks only _ReLoadSource.
    /// </summary>
    private bool _ArgToCtrl = false;

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    /// <summary>
    /// Makes Init's setup run once. InitMOSIEdgeState also rebuilds the polarity items and rewires
    /// their handler only while this is still false.
    /// </summary>
    private bool _IsLoaded = false;
    public MOSIPage()
    {
        InitializeComponent();
        ReloadLang();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
    }
    private void ReloadLang()
    {
        LblMOSI.Text = LanguageManger.Instance.GetIDMessage("ShuJuShuRu", "text");
        LblMOSIEdge.Text = LanguageManger.Instance.GetIDMessage("ShuJuJiXing", "text");
        MOSIThreshold.Text = LanguageManger.Instance.GetIDMessage("ShuJuYuZhi", "text");

        // Each button's key is the enclosing type's full name, then the enum type name, then the
        // value. If GetIDMessage returns the key unchanged, it counts as not found; the code then
        // tries the resources and finally uses the bare enum name. Tag keeps the Polarity value
        // itself.
        RbgMOSIEdge.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
               {
                   string strText = string.Empty;
                   string strKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                   string strTemp = LanguageManger.Instance.GetIDMessage(strKey, "text");
                   if (strKey == strTemp)
                   {
                       strText = Properties.Resources.ResourceManager.GetString(strKey);
                   }
                   else
                       strText = strTemp;
                   if (string.IsNullOrEmpty(strText))
                       strText = x.ToString();
                   return new GarviMex.UserControls.RadioButtonItem { Tag = x, Text = strText };
               }).ToArray();
    }
    public void ReLoadSource()
    {
        // Both flags stay set while the polarity items and the channel list are swapped, because
        // replacing them can raise the selection events and must not overwrite the presenter.
        _ArgToCtrl = true;
        _ReLoadSource = true;
        ReloadLang();
        if (SPIDecodePrsnt != null)
        {
            // Nothing checks the current selection against the new list; the next line reselects
            // the presenter's channel.
            CbxMOSI.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels();
            CbxMOSI.SelectValue = SPIDecodePrsnt.MOSI;
            // After load, this only reselects the polarity button; the items were already rebuilt
            // by ReloadLang above.
            InitMOSIEdgeState();
        }
        _ReLoadSource = false;
        _ArgToCtrl = false;
    }
    public void UpdateView(object presenter, string propertyName)
    {
        Action<object, string> action = new Action<object, string>(Update);
        // BeginInvoke queues the update and returns without waiting, so calls from other threads
        // finish before the controls change.
        if (InvokeRequired)
            BeginInvoke(action, presenter, propertyName);
        else
            Update(presenter, propertyName);
    }

    private void Update(object presenter, string propertyName)
    {
        // Drops updates that arrive before the handle exists; Init reads every value from the
        // presenter once the control loads.
        if (!Created)
            return;
        if (string.IsNullOrEmpty(propertyName))
        {
            UpdateView();
            return;
        }
        _ArgToCtrl = true;
        // Only the first matching setter runs; an unknown property name does nothing.
        this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(x =>
          {
              var attr = x.GetCustomAttribute<UpdatePropertyAttribute>();
              return attr != null && attr.PropertyName == propertyName;
          }).FirstOrDefault()?.Invoke(this, null);
        _ArgToCtrl = false;
    }
    public void UpdateThresholdUnit()
    {
        // Reformats the threshold text so it picks up a changed MOSIUnit.
        SetMOSIThreshold();
    }
    private void UpdateView()
    {
        if (DesignMode)
        {
            return;
        }
        _ArgToCtrl = true;
        this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList()
            .ForEach(x =>
            {
                x?.Invoke(this, null);
            });
        Refresh();
        _ArgToCtrl = false;
    }
    public void Reload()
    {
        ReLoadSource();
        Init();
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        Init();
    }
    private void Init()
    {
        if (DesignMode)
        {
            return;
        }
        if (!_IsLoaded)
        {
            _ArgToCtrl = true;
            InitMOSI();
            InitMOSIThreshold();
            InitMOSIEdgeState();
            _ArgToCtrl = false;
            _IsLoaded = true;
        }
    }
    private void InitMOSI()
    {
        // The handler is detached while DataSource is replaced, so swapping the list can't push a
        // channel to the presenter.
        CbxMOSI.SelectedIndexChanged -= CbxMOSI_SelectedValueChanged;
        CbxMOSI.DataSource = SPIDecodePrsnt!.ActivedChannels.GetDecodeChannels();
        CbxMOSI.SelectedIndexChanged += CbxMOSI_SelectedValueChanged;

        SetMOSI();
    }
    private void CbxMOSI_SelectedValueChanged(object sender, EventArgs e)
    {
        if (_ArgToCtrl)
            return;
        if (_ReLoadSource)
            return;
        // Assumes SelectValue holds a ChannelId from GetDecodeChannels. The threshold text is then
        // reformatted from the presenter.
        SPIDecodePrsnt.MOSI = (ChannelId)CbxMOSI.SelectValue;
        SetMOSIThreshold();
    }
    private void InitMOSIThreshold()
    {
        ControlsHotKnob.Default.InitHotKnob(BtnMISOThreshold);
        // A single click hands the presenter's MOSIThreshold property to the hot knob, passing
        // 0.02. A double click, wired in the designer, opens the number keyboard instead.
        BtnMISOThreshold.Click += (_, _) =>
        {
            ControlsHotKnob.Default.SetHotKnob(SPIDecodePrsnt, BtnMISOThreshold, nameof(SPIDecodePrsnt.MOSIThreshold),
                0.02);
        };

        SetMOSIThreshold();
    }
    private void InitMOSIEdgeState()
    {
        if (!_IsLoaded)
        {
            RbgMOSIEdge.IndexChanged -= RbgMOSIEdge_IndexChanged;
            RbgMOSIEdge.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
              {
                  string strText = string.Empty;
                  string strKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                  string strTemp = LanguageManger.Instance.GetIDMessage(strKey, "text");
                  if (strKey == strTemp)
                  {
                      strText = Properties.Resources.ResourceManager.GetString(strKey);
                  }
                  else
                      strText = strTemp;
                  if (string.IsNullOrEmpty(strText))
                      strText = x.ToString();
                  return new RadioButtonItem { Tag = x, Text = strText };
              }).ToArray();
            RbgMOSIEdge.IndexChanged += RbgMOSIEdge_IndexChanged;
        }
        SetMOSIEdgeState();
    }
    private void RbgMOSIEdge_IndexChanged(object sender, EventArgs e)
    {
        if (_ReLoadSource)
            return;
        // Reads the Polarity stored in the chosen button's Tag when the items were built.
        SPIDecodePrsnt.MOSIPolarity = (Polarity)RbgMOSIEdge.ButtonItems[RbgMOSIEdge.ChoosedButtonIndex].Tag;
    }
    [UpdateProperty(nameof(SPIDecodePrsnt.MOSI))]
    private void SetMOSI()
    {
        CbxMOSI.SelectValue = SPIDecodePrsnt.MOSI;
    }
    [UpdateProperty(nameof(SPIDecodePrsnt.MOSIThreshold))]
    private void SetMOSIThreshold()
    {
        // Formats the value with SI prefixes and two decimal places, in the presenter's MOSIUnit.
        BtnMISOThreshold.Text = SIHelper.ValueChangeToSI(SPIDecodePrsnt.MOSIThreshold, unit: SPIDecodePrsnt.MOSIUnit, fixPointCnt: 2);
    }
    [UpdateProperty(nameof(SPIDecodePrsnt.MOSIPolarity))]
    private void SetMOSIEdgeState()
    {
        // Buttons are built from the same Enum.GetValues order, so the enum index is the button
        // index; FindIndex gives -1 when the value is absent.
        var index = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == SPIDecodePrsnt.MOSIPolarity);
        // Skips the write when the right button is already chosen.
        if (index != RbgMOSIEdge.ChoosedButtonIndex)
        {
            RbgMOSIEdge.ChoosedButtonIndex = index;
        }
    }
    private void BtnMISOThreshold_Click(object sender, EventArgs e)
    {
        if (_ArgToCtrl)
            return;
        // The keyboard is titled with a localised string and bounded by the presenter's min and
        // max MOSI thresholds; whatever it returns is assigned to the presenter.
        SPIDecodePrsnt.MOSIThreshold = this.ShowNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiYuZhi", "text"),
            SPIDecodePrsnt.MOSIUnit, SPIDecodePrsnt.MOSIThreshold, SPIDecodePrsnt.MaxThresholdMOSI, SPIDecodePrsnt.MinThresholdMOSI);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // Detaches from the presenter whether or not disposing is true, and is skipped when no
        // SPIDecodePrsnt is attached.
        SPIDecodePrsnt?.TryRemoveView(this);
        base.Dispose(disposing);
    }
}
