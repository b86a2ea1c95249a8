/*
 * Binds a LIN decode presenter to a settings panel for source, threshold, polarity, baud rate,
 * signal standard, sample point and ID parity. OnLoad and Reload fill the controls from the
 * presenter through the Init* methods, and control events write user changes back to it. The
 * _ArgToCtrl flag stops those handlers from writing back while code is the one setting the
 * controls. Presenter changes arrive through UpdateView, which runs the method tagged with the
 * matching UpdateProperty name. DecodeSynchronization then copies the changed values to a paired
 * LIN presenter on another channel, which GetDestinPrsnt chooses.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.ComModel.ProtocolLIN;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace GarviMex.Protocol.LIN;

/// <summary>
/// LIN decode setting menu user controller.
/// </summary>
[ToolboxItem(false)]
public partial class LINSetControl : UserControl, IProtocolView, IStylize
{
    /// <summary>
    /// Paired LIN presenter that receives copies of this view's presenter properties; null when
    /// there is no pairing.
    /// </summary>
    private LINDecodePrsnt _DestinDecodePrsnt;
    /// <summary>
    /// True only while ReLoadSource runs, so that replacing CbxSource's data source does not write
    /// a Source back.
    /// </summary>
    private bool _ReLoadSource = false;
    /// <summary>
    /// True while code is pushing presenter values into controls; every handler that writes to the
    /// presenter checks it first and returns early.
    /// </summary>
    private bool _ArgToCtrl = false;

    /// <summary>
    ///     Initialize Class.
    /// </summary>
    public LINSetControl()
    {
        InitializeComponent();
    }

    /// <summary>
    ///     Bus ID .
    /// </summary>
    public ChannelId Id { get; set; }

    /// <summary>
    /// Not shown in the property grid; controls which style aspects DefaultStyleManager applies.
    /// </summary>
    [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.Color;

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    #region View

    /// <summary>
    /// 是否在设计器模式
    /// </summary>
    protected new bool DesignMode => DesignTimeHelper.InDesignMode(this);

    /// <summary>
    ///     Linked LIN decode presenter.
    /// </summary>
    public LINDecodePrsnt DestinDecodePrsnt
    {
        get => _DestinDecodePrsnt;
        set
        {
            // Assigning the same instance again is a no-op, so no properties are copied.
            if (_DestinDecodePrsnt == value) return;
            _DestinDecodePrsnt = value;
            // Copying needs both this view's presenter and the new pairing; with either one null
            // only the field changes.
            if (LINDecodePrsnt == null || value == null) return;
            // Copies every public readable and writable property from the new paired presenter
            // into this view's presenter, so the pairing starts from the partner's settings.
            typeof(LINDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                  .Where(x => x.CanWrite && x.CanRead)
                                  .ToList()
                                  .ForEach(x => { x.SetValue(LINDecodePrsnt, x.GetValue(value)); });
        }
    }

    /// <summary>
    /// LIN 解码模块
    /// </summary>
    private LINDecodePrsnt LINDecodePrsnt => Presenter as LINDecodePrsnt;

    /// <summary>
    /// 解码模块接口
    /// </summary>
    public IProtocolPrsnt Presenter { get; set; }
    #endregion

    #region InitView

    /// <summary>
    /// 重新加载资源
    /// </summary>
    public void Reload()
    {
        // Relabels the controls in the current language first; Init then reapplies presenter
        // values and handlers.
        ReLoadSource();
        Init();
    }

    /// <summary>
    /// 加载时调用
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // The styling registration runs only here, not on Reload.
        InitView();
        Init();
    }

    public void ReLoadSource()
    {
        // Both flags stay raised until the end, so the DataSource replacement below cannot fire a
        // Source write.
        _ArgToCtrl = true;
        _ReLoadSource = true;
        LblSource.Text = LanguageManger.Instance.GetIDMessage("Yuan");
        LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi");

        LblPolarity.Text = LanguageManger.Instance.GetIDMessage("JiXing");

        LblBPS.Text = LanguageManger.Instance.GetIDMessage("BoTeLv");

        LblCustomBPS.Text = LanguageManger.Instance.GetIDMessage("BoTeLv");

        LblStandard.Text = LanguageManger.Instance.GetIDMessage("XinHaoBiaoZhun");

        LblSamplePoint.Text = LanguageManger.Instance.GetIDMessage("CaiYangDian");

        BtnResetSp.Text = LanguageManger.Instance.GetIDMessage("FuWei");
        // Rebuilds the source list from the presenter's currently active decode channels.
        CbxSource.DataSource = LINDecodePrsnt.ActivedChannels.GetDecodeChannels().ToList();
        parityWithId.Text = LanguageManger.Instance.GetIDMessage("IDBaoKuoJiOuWei");
        _ReLoadSource = false;
        _ArgToCtrl = false;
    }

    private void InitView()
    {
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Color);
    }
    void Init() {
        // At design time there is no presenter, so nothing is bound.
        if (!DesignMode){
            _ArgToCtrl = true;
            #region 通道解码关联
            // The pairing is resolved and the view registered with the presenter before any
            // control is filled.
            GetDestinPrsnt();
            Presenter?.TryAddView(this);
            #endregion
            #region 初始化界面
            // All Init* calls run with _ArgToCtrl raised, so their selection changes only display
            // presenter values.
            InitHotKnob();
            InitSource();
            InitPidVerify();
            InitBPS();
            InitCustomBPS();
            InitPolarity();
            InitThreshold();
            InitStandard();
            SetBtnResetSp();
            SetSamplePoint();
            UpdateCheckPIDParity();
            #endregion
            _ArgToCtrl = false;
        }
    }
    void InitSource(){
        // The list must be set before UpdateSource selects the presenter's Source in it.
        CbxSource.DataSource = LINDecodePrsnt.ActivedChannels.GetDecodeChannels().ToList();
        CbxSource.SelectedIndexChanged += CbxSource_SelectedIndexChanged;
        UpdateSource();
    }

    private void CbxSource_SelectedIndexChanged(object sender, EventArgs e){
        if (_ArgToCtrl) return;
        if (_ReLoadSource) return;
        // SelectValue holds the ChannelId taken from the active-channel list.
        LINDecodePrsnt.Source = (ChannelId)CbxSource.SelectValue;
        // The threshold text is rebuilt so it shows the presenter's Unit after the source change.
        UpdateThresholdUnit();
    }

    void InitHotKnob() {
        ControlsHotKnob.Default.InitHotKnob(BtnThreshold,BtnCustomBPS);
        // Removing the handler before adding it keeps exactly one subscription when Init runs
        // again through Reload.
        BtnThreshold.Click -= BtnThreshold_Click;
        BtnThreshold.Click += BtnThreshold_Click;
        BtnCustomBPS.Click -= BtnCustomBPS_Click;
        BtnCustomBPS.Click += BtnCustomBPS_Click;
    }
    void InitThreshold(){
        UpdateThreshold();
    }
    void InitPidVerify(){
        var p1=new RadioButtonItem();
        var p2=new RadioButtonItem();
        // The Tag holds a bool: the first button means yes and the second means no.
        p1.Tag = true;
        p1.Text = LanguageManger.Instance.GetIDMessage("Yes");
        p2.Tag = false;
        p2.Text = LanguageManger.Instance.GetIDMessage("No");
        parityWithIdCheckBtn.ButtonItems = new RadioButtonItem[]{p1,p2};
        parityWithIdCheckBtn.IndexChanged += RbgPidVerify_IndexChanged;
        UpdateCheckPIDParity();
    }

    private void RbgPidVerify_IndexChanged(object sender, EventArgs e){
        if (_ArgToCtrl) return;
    }

    private void InitPolarity()
    {
        // Builds one radio button per Polarity value, in enum order; UpdatePolarity depends on
        // this same order.
        RbgPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
        {
            var text = string.Empty;
            // ReflectedType is only set for a nested enum, so this requires Polarity to be
            // declared inside a class; for value V the key becomes "<outer type full
            // name>.Polarity.V".
            var key = x.GetType().ReflectedType!.FullName + "." + x.GetType().Name + "." + x;
            var keyVal = LanguageManger.Instance.GetIDMessage(key);
            // The language manager returns the key itself when it has no translation, so the
            // project resources are tried next.
            if (key == keyVal)
            {
                text = Properties.Resources.ResourceManager.GetString(key);
            }
            else
            {
                text = keyVal;
            }

            // Last fallback is the enum member name.
            if (string.IsNullOrEmpty(text))
            {
                text = x.ToString();
            }
            return new RadioButtonItem
            {
                Tag = x,
                Text = text
            };
        }).ToArray();
        RbgPolarity.IndexChanged += RbgPolarity_IndexChanged;
        UpdatePolarity();
    }

    private void RbgPolarity_IndexChanged(object sender, EventArgs e)
    {
        if (!_ArgToCtrl)
        {
            LINDecodePrsnt.Polarity = (Polarity)RbgPolarity.ButtonItems[RbgPolarity.ChoosedButtonIndex].Tag;
        }
    }
    void InitBPS(){
        // Each entry pairs its display text with the BPS_ID value, and SelectValue later yields
        // that value; any unmapped value is shown as "2400bps".
        CbxBPS.DataSource = Enum.GetValues<BPS_ID>().Select(x =>{
            return new KeyValuePair<string, object>(x switch
            {
                BPS_ID._2400BPS => "2400bps",
                BPS_ID._4800BPS => "4800bps",
                BPS_ID._9600BPS => "9600bps",
                BPS_ID._19200BPS =>"19200bps",
                BPS_ID._Custom=>LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)),
                _ => "2400bps"
            }, x);
        }).ToList();
        CbxBPS.SelectedIndexChanged += CbxBPS_SelectedIndexChanged;
        UpdateBPS();
    }

    private void CbxBPS_SelectedIndexChanged(object sender, EventArgs e){
        if (!_ArgToCtrl){
            LINDecodePrsnt.BPS = (BPS_ID)CbxBPS.SelectValue;
        }
        // Runs even while _ArgToCtrl is raised, so the custom-rate button and label follow the
        // presenter's BPS however the selection changed.
        BtnCustomBPS.Visible = LINDecodePrsnt.BPS == BPS_ID._Custom;
        LblCustomBPS.Visible = BtnCustomBPS.Visible;
    }

    void InitCustomBPS(){
        UpdateCustomBPS();
    }

    void InitStandard(){
        // Standard._1_0_and_2_0 is shown as "Both"; any other unmapped value is shown as "LIN1.0".
        CbxStandard.DataSource = Enum.GetValues<Standard>().Select(x =>
        {
            return new KeyValuePair<string, object>(x switch
            {
                Standard._1_0=>"LIN1.0",
                Standard._2_0=>"LIN2.0",
                Standard._1_0_and_2_0=>"Both",
                _ => "LIN1.0"
            }, x);
        }).ToList();
        CbxStandard.SelectedIndexChanged += CbxStandard_SelectedIndexChanged;
        UpdateStandard();
    }

    private void CbxStandard_SelectedIndexChanged(object sender, EventArgs e){
        if (!_ArgToCtrl){
            LINDecodePrsnt.Standard = (Standard)CbxStandard.SelectValue;
        }
    }

    void SetSamplePoint(){
        // Steps of 1 match the int SamplePoint stored on the presenter.
        EbxSamplePoint.Interval = 1;
        EbxSamplePoint.Value = LINDecodePrsnt.SamplePoint;
        EbxSamplePoint.MaxValue = LINDecodePrsnt.MaxSamplePoint;
        EbxSamplePoint.MinValue = LINDecodePrsnt.MinSamplePoint;
        // Handlers are detached while the hot knob is initialised and reattached after it, and -=
        // before += leaves one subscription after repeated Init calls.
        EbxSamplePoint.ValueChanged -= EbxSamplePoint_ValueChanged;
        EbxSamplePoint.StringFormatFunc -= SamplePoint2String;
        EbxSamplePoint.EditValueOnceClicked -= EbxSamplePoint_EditValueOnceClicked;
        ControlsHotKnob.Default.InitHotKnob(EbxSamplePoint);
        EbxSamplePoint.ValueChanged += EbxSamplePoint_ValueChanged;
        EbxSamplePoint.StringFormatFunc += SamplePoint2String;
        EbxSamplePoint.EditValueOnceClicked += EbxSamplePoint_EditValueOnceClicked;
        // Assignment replaces any earlier delegate, so tapping the value opens only one keypad.
        EbxSamplePoint.EditValueChicked = (sender,args)=>EditPosition();
        EbxSamplePoint.UpdateValueString();
    }

    private void EbxSamplePoint_ValueChanged(object sender, (double OrginValue, double ChangedValue) args){
        if (!_ArgToCtrl) {
            // The fractional part of the edited value is dropped by the int cast.
            LINDecodePrsnt.SamplePoint = (int)args.ChangedValue;
        }
    }

    private string SamplePoint2String(double val){
        // Formats the presenter's current SamplePoint with three digits, "%" as the unit and a
        // divisor of 1000.
        return SIHelper.ValueChangeToSI(LINDecodePrsnt.SamplePoint,
            3, "%", customDivisor:1000, keepPlaces: false);
    }

    private void EbxSamplePoint_EditValueOnceClicked(object sender, double args){
        // Points the shared hot knob at the presenter's SamplePoint property by name, so knob
        // input changes that property.
        ControlsHotKnob.Default.SetHotKnob(LINDecodePrsnt,EbxSamplePoint,"SamplePoint",1);  
    }

    private void EbxSamplePoint_AddClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
    {
        LINDecodePrsnt.SamplePoint++;
    }

    private void EbxSamplePoint_SubClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
    {
        LINDecodePrsnt.SamplePoint--;
    }

    [UpdateProperty(nameof(LINDecodePrsnt.SamplePoint))]
    private void UpdateSamplePoint(){
        // Tagged for UpdateView, which runs this on a full refresh or when SamplePoint changes.
        EbxSamplePoint.Value = LINDecodePrsnt.SamplePoint;
        EbxSamplePoint.UpdateValueString();
    }

    private void EditPosition(){
        if ( _ArgToCtrl == false ) {
            // Opens the numeric keypad bounded by MaxSamplePoint and MinSamplePoint; the result is
            // cast to int.
            LINDecodePrsnt.SamplePoint =(int)this.ShowNumberKeyboard(LanguageManger.Instance.GetIDMessage("CaiYangDian"),"%",
                LINDecodePrsnt.SamplePoint,LINDecodePrsnt.MaxSamplePoint,LINDecodePrsnt.MinSamplePoint,0);
            EbxSamplePoint.UpdateValueString();
        }
    }

    void SetBtnResetSp(){
        BtnResetSp.Click -= BtnResetSp_Clicked;
        BtnResetSp.Click += BtnResetSp_Clicked;
    }

    private void BtnResetSp_Clicked(object sender, EventArgs e){
        if (!_ArgToCtrl){
            // Reset means setting MinSamplePoint, not zero or any midpoint.
            LINDecodePrsnt.SamplePoint = LINDecodePrsnt.MinSamplePoint;
            EbxSamplePoint.UpdateValueString();
        }
    }

    private void BtnCustomBPS_DoubleClick(object sender, EventArgs e)
    {
        if (!_ArgToCtrl)
        {
            SetCustomBPS();
        }
    }

    private void SetCustomBPS(){
        // Keypad input is bounded by MinBPS and MaxBPS and truncated to int before it is stored.
        LINDecodePrsnt.CustomBPS = (int)this.ShowNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiBoTeLv"), "bps",
            LINDecodePrsnt.CustomBPS, LINDecodePrsnt.MaxBPS, LINDecodePrsnt.MinBPS,2);
    }
    private void BtnThreshold_DoubleClick(object sender, EventArgs e)
    {
        if (!_ArgToCtrl)
        {
            SetThreshold();
        }
    }
    private void SetThreshold(){
        // The keypad shows the presenter's current Unit and keeps a double, with no int cast.
        LINDecodePrsnt.Threshold =
        this.ShowNumberKeyboard(LanguageManger.Instance.GetIDMessage("YuZhi"), LINDecodePrsnt.Unit,
            LINDecodePrsnt.Threshold, LINDecodePrsnt.MaxThreshold,
            LINDecodePrsnt.MinThreshold, 2);
    }
    #endregion

    #region 通道解码关联
    private void GetDestinPrsnt(){
        if (LINDecodePrsnt == null) return;
        // A trigger presenter pairs with the first LIN presenter found among the channel decoders
        // and marks it as a trigger too; with none found, the pairing is cleared.
        if (LINDecodePrsnt.IsTrigger) {
            var destinDecodePrsnt = (Presenter.GetChannlesDecodePrsnt().Where(x => x is LINDecodePrsnt).Cast<LINDecodePrsnt>().FirstOrDefault());
            if (destinDecodePrsnt != null) destinDecodePrsnt.IsTrigger = true;
            DestinDecodePrsnt = destinDecodePrsnt;
        }else{
            // With more than one channel LIN decoder, pairing needs the decoder on this Id to
            // share this presenter's Source; otherwise the pairing is dropped.
            if (Presenter.GetChannlesDecodePrsnt().Where(x => x is LINDecodePrsnt).Cast<LINDecodePrsnt>().ToList().Count > 1) {
                if (Presenter.GetDecodePrsnt(Id) is LINDecodePrsnt t && t.Source == LINDecodePrsnt.Source){
                    t.IsTrigger = false;
                    DestinDecodePrsnt = t;
                }else DestinDecodePrsnt = null;
            }else {
                // With one or no channel decoder, the decoder on this Id is used unless it is this
                // very presenter, since pairing with itself would copy onto itself.
                LINDecodePrsnt source = Presenter.GetDecodePrsnt(Id) as LINDecodePrsnt;
                if (source!=null){
                    source.IsTrigger = false;
                    if (source == LINDecodePrsnt) DestinDecodePrsnt = null;
                    else DestinDecodePrsnt = source;
                }else DestinDecodePrsnt = null;
            }
        }
    }

    /// <summary>
    /// Runs inside Update with _ArgToCtrl raised, and re-resolves the pairing first because Source
    /// or trigger state may have changed.
    /// </summary>
    private void DecodeSynchronization(string propertyName){
        #region 更新协议解码关联
        GetDestinPrsnt();
        #endregion
        #region 解码模块同步
        if (DestinDecodePrsnt == null) return;
        // An empty name copies every readable, writable public property from this presenter to the
        // partner.
        if (string.IsNullOrEmpty(propertyName))
        {
            typeof(LINDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.CanWrite && x.CanRead)
                .ToList()
                .ForEach(x => { x.SetValue(DestinDecodePrsnt, x.GetValue(LINDecodePrsnt)); });
        }else{
            // An unknown name, or a property that is not both readable and writable, is skipped.
            var info = typeof(LINDecodePrsnt).GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (info != null && info.CanWrite && info.CanRead)
                info.SetValue(DestinDecodePrsnt, info.GetValue(LINDecodePrsnt));
        }
        #endregion
    }
    #endregion
    #region View
    /// <summary>
    /// 更新视图协议(如果属性未填则更新全部界面,否则更新相应控件)
    /// </summary>
    /// <param name="presenter">协议解码实例</param>
    /// <param name="propertyName">协议/协议解码类变量名字</param>
    public void UpdateView(object presenter, string propertyName)
    {
        if (InvokeRequired)
        {
            // Calls from other threads are queued with BeginInvoke onto the UI thread and return
            // before the refresh runs.
            BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        }else{
            Update(presenter, propertyName);
        }
    }

    private void Update(object presenter, string propertyName){
        // Ignored until the control's handle exists, so early notifications are dropped.
        if (!Created) return;
        // The earlier flag value is saved and restored, so a nested refresh does not unmask
        // handlers too soon.
        bool argToCtrl = _ArgToCtrl;
        _ArgToCtrl = true;
        DecodeSynchronization(propertyName);
        if(string.IsNullOrEmpty(propertyName)){
            UpdateView();
            _ArgToCtrl = argToCtrl;
        }else{
            // Runs only the first method whose UpdateProperty name matches; with no match nothing
            // is refreshed.
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Where(x =>
                {
                    var attribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return attribute != null && attribute.PropertyName == propertyName;
                }).FirstOrDefault()?.Invoke(this, null);
            _ArgToCtrl = argToCtrl;
        }
    }
    public void UpdateThresholdUnit(){
        UpdateThreshold();
    }
    void UpdateView(){
        if (DesignMode == false) {
            _ArgToCtrl = true;
            #region 更新界面
            // Runs every UpdateProperty method, in the order reflection returns them.
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                .ToList()
                .ForEach(x => { x?.Invoke(this, null); });
            #endregion
            Refresh();
            // Clears the flag outright; the Update caller then restores its saved value.
            _ArgToCtrl = false;
        }
    }

    [UpdateProperty(nameof(LINDecodePrsnt.Source))]
    private void UpdateSource()
    {
        CbxSource.SelectValue = LINDecodePrsnt.Source;
        // A Source change can alter the pairing chosen in the non-trigger case, so it is resolved
        // again.
        GetDestinPrsnt();
    }


    [UpdateProperty(nameof(LINDecodePrsnt.Threshold))]
    private void UpdateThreshold(){
        // The presenter's Unit is passed as the suffix, with 2 digits and a divisor of 1000.
        BtnThreshold.Text = SIHelper.ValueChangeToSI(LINDecodePrsnt.Threshold, 2, 
            LINDecodePrsnt.Unit, customDivisor:1000);
    }
    [UpdateProperty(nameof(LINDecodePrsnt.PIncludeOddEven))]
    private void UpdateCheckPIDParity(){
        // Include selects button 0; any other value selects button 1.
        parityWithIdCheckBtn.ChoosedButtonIndex = LINDecodePrsnt.PIncludeOddEven == PIncludeOddEven.Include ? 0 : 1;
    }

    [UpdateProperty(nameof(LINDecodePrsnt.Polarity))]
    private void UpdatePolarity()
    {
        // Uses the same enum order as InitPolarity; a value not in the enum gives -1.
        RbgPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == LINDecodePrsnt.Polarity);
    }

    [UpdateProperty(nameof(LINDecodePrsnt.BPS))]
    private void UpdateBPS(){
        CbxBPS.SelectValue = LINDecodePrsnt.BPS;
        // The custom-rate controls are shown only for BPS_ID._Custom.
        BtnCustomBPS.Visible = LINDecodePrsnt.BPS == BPS_ID._Custom;
        LblCustomBPS.Visible = BtnCustomBPS.Visible;
    }

    [UpdateProperty(nameof(LINDecodePrsnt.CustomBPS))]
    private void UpdateCustomBPS(){
        BtnCustomBPS.Text = SIHelper.ValueChangeToSI(LINDecodePrsnt.CustomBPS, 2,"bps", customDivisor:1000);
    }

    [UpdateProperty(nameof(LINDecodePrsnt.Standard))]
    private void UpdateStandard(){
        CbxStandard.SelectValue = LINDecodePrsnt.Standard;
    }
    #endregion
#region 旋钮
    private void BtnThreshold_Click(object sender, EventArgs e)
    {
        // Points the shared hot knob at the presenter's Threshold property by name, with 2e-2 as
        // the last argument.
        ControlsHotKnob.Default.SetHotKnob(LINDecodePrsnt, BtnThreshold,nameof(LINDecodePrsnt.Threshold), 2e-2);
    }

    private void BtnCustomBPS_Click(object sender, EventArgs e)
    {
        // Same as the threshold knob, but for CustomBPS, with 20 as the last argument.
        ControlsHotKnob.Default.SetHotKnob(LINDecodePrsnt, BtnCustomBPS,nameof(LINDecodePrsnt.CustomBPS), 20);
    }

    private void BtnDataCount_Click(object sender, EventArgs e)
    {
    }
#endregion
    private void ParityWithIdCheckBtn_Load(object sender, EventArgs e)
    {
        if(!_ArgToCtrl){
            LINDecodePrsnt.PIncludeOddEven=(PIncludeOddEven)parityWithIdCheckBtn.ButtonItems[parityWithIdCheckBtn.ChoosedButtonIndex].Tag;
        }
    }

    private void parityWithIdCheckBtn_IndexChanged(object sender, EventArgs e)
    {
        if(!_ArgToCtrl){
            // The chosen index is cast straight to PIncludeOddEven, while UpdateCheckPIDParity
            // maps Include to index 0 and every other value to 1.
            LINDecodePrsnt.PIncludeOddEven = (PIncludeOddEven)parityWithIdCheckBtn.ChoosedButtonIndex;
        }
    }
}
