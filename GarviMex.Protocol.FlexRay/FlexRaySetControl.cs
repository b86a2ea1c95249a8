/*
 * A WinForms panel that edits the FlexRay decode settings held by a FlexRayDecodePrsnt, which it
 * reaches through Presenter. The constructor only builds and styles the widgets. OnLoad, or
 * Reload, runs Init, which binds the lists, registers the view and pushes presenter values into
 * the widgets. User edits go from change handlers straight into the presenter. The presenter calls
 * back through UpdateView, which copies the change to a mirrored presenter and then runs the
 * update methods tagged with UpdatePropertyAttribute. The _ArgToCtrl and _ReLoadSource flags stop
 * values pushed into the widgets from being written back.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolFlexRay;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Protocol.FlexRay
{
    /// <summary>
    /// The presenter reaches this panel through IProtocolView.UpdateView once Init has registered
    /// it with TryAddView.
    /// </summary>
    [ToolboxItem(false)]
    public class FlexRaySetControl : UserControl, IProtocolView, IStylize
    {
        /// <summary>
        /// GetDestinPrsnt passes this to Presenter.GetDecodePrsnt to find the decoder whose
        /// settings are mirrored from a decode panel.
        /// </summary>
        public ChannelId Id { get; set; }
        /// <summary>
        /// Init and UpdateView check this and skip all presenter access while the form designer
        /// hosts the control.
        /// </summary>
        protected bool DesignMode { get { return DesignTimeHelper.InDesignMode(this); } }
        FlexRayDecodePrsnt? _DestinDecodePrsnt;
        /// <summary>
        /// Assigning a different, non-null presenter copies every public writable property from it
        /// into this control's presenter, so the two start out equal. GetDestinPrsnt can reassign
        /// it from the Update methods, which makes that copy run again.
        /// </summary>
        public FlexRayDecodePrsnt? DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            set
            {
                // Assigning the presenter that is already held does nothing, so it triggers no
                // copy.
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;

                    if (DecodePrsnt != null && value != null)
                    {
                        // Only properties with a setter are copied, taken from the new destination
                        // into DecodePrsnt. Read-only state on the presenter is left as it was.
                        typeof(FlexRayDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite).ToList().ForEach(x =>
                        {
                            x.SetValue(DecodePrsnt, x.GetValue(value));
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Null unless Presenter is a FlexRayDecodePrsnt; the handlers below assume it is set.
        /// </summary>
        private FlexRayDecodePrsnt? DecodePrsnt => Presenter as FlexRayDecodePrsnt;
        /// <summary>
        /// Nearly every handler reads DecodePrsnt from this, so it must hold a FlexRayDecodePrsnt
        /// before Init or any user input.
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// Set while reloading the channel lists, so that rebinding Source1 and Source2 does not
        /// write a source back to the presenter.
        /// </summary>
        bool _ReLoadSource = false;
        /// <summary>
        /// Set while code pushes presenter values into the controls. The change handlers then skip
        /// writing those values back, which would otherwise feed each update back into the
        /// presenter.
        /// </summary>
        bool _ArgToCtrl = false;

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Style1;
        [Description("是否风格化"), Browsable(true), DefaultValue(typeof(bool)), Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        private IContainer components = null;
        /// <summary>
        /// Nothing here reads Presenter. All presenter-dependent setup waits for OnLoad or Reload.
        /// </summary>
        public FlexRaySetControl()
        {
            InitializeComponent();
            InitView();
        }
        public void ReLoadSource()
        {
            // Both flags are raised so that replacing DataSource, which can change the selection,
            // neither writes a source nor any other value back to the presenter.
            _ArgToCtrl = true;
            _ReLoadSource = true;

            // Label texts are fetched again from LanguageManger, so calling Reload after a
            // language switch relabels the panel.
            LblSourceType.Text = LanguageManger.Instance.GetIDMessage("YuanLeiXing");
            LblSignalRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv");
            LblCustomSignalRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv");
            LblSource1.Text = LanguageManger.Instance.GetIDMessage("Yuan");
            LblSource2.Text = LanguageManger.Instance.GetIDMessage("Yuan1");
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi");
            LblByteOffset.Text = LanguageManger.Instance.GetIDMessage("ZiJiePianZhi");
            LblChnanelType.Text = LanguageManger.Instance.GetIDMessage("TongDaoLeiXing");

            // Reload calls Init right after this, and Init rebinds both lists with
            // GetDecodeChannels(true).
            CbxSource1.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels();
            CbxSource2.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels();

            _ReLoadSource = false;
            _ArgToCtrl = false;
        }
        public void Reload()
        {
            // Init must come second, because it rebinds the source lists and selects the
            // presenter's current values in them.
            ReLoadSource();
            Init();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first full initialization happens here, once the control has a handle. Update
            // skips all work until then.
            Init();
        }

        private void InitView()
        {
            // This registers the control and all its children, recursively, with the shared style
            // manager under Style1.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Style1);
        }
        private void Init()
        {
            if (DesignMode == false)
            {
                // The flag is set before anything else, so the data-source assignments below,
                // which can raise SelectedIndexChanged, do not write to the presenter. The lists
                // are bound before UpdateView sets the selected values.
                _ArgToCtrl = true;
                GetDestinPrsnt();
                // Registering the view lets the presenter call UpdateView on this panel. Reload
                // runs Init again, so TryAddView is called more than once.
                Presenter?.TryAddView(this);
                InitHotKnob();
                InitSourceType();
                InitSource1();
                InitSource2();
                InitThreshold();
                InitSignalRate();
                InitCustomSignalRate();
                InitByteOffset();
                InitPayLoadLength();
                InitChannelType();
                // UpdateView clears _ArgToCtrl itself at its end, so the flag is already false
                // when the next line runs.
                UpdateView();
                _ArgToCtrl = false;
            }
        }
        /// <summary>
        /// Picks the presenter that mirrors this one, or null when there is none. For a trigger
        /// panel it is the first FlexRay presenter among the channel decoders, and that presenter
        /// is flagged as trigger. For a decode panel it is the presenter for Id, and it is flagged
        /// as not a trigger.
        /// </summary>
        private void GetDestinPrsnt()
        {
            if (DecodePrsnt == null) return;
            if (DecodePrsnt.IsTrigger)
            {
                // The first FlexRay decoder in the order GetChannlesDecodePrsnt returns is used.
                // Setting its IsTrigger marks it as mirrored from the trigger panel.
                var trgPrsnt = Presenter.GetChannlesDecodePrsnt().Where(x => x is FlexRayDecodePrsnt).Cast<FlexRayDecodePrsnt>().FirstOrDefault();
                if (trgPrsnt != null) trgPrsnt.IsTrigger = true;
                DestinDecodePrsnt = trgPrsnt;
            }
            else
            {
                // With more than one FlexRay decoder, only the presenter for Id is mirrored, and
                // only when it uses the same Source1 as this one.
                if (Presenter.GetChannlesDecodePrsnt().Where(x => x is FlexRayDecodePrsnt).Cast<FlexRayDecodePrsnt>().ToList().Count > 1)
                {
                    // For example, with two FlexRay decoders and this presenter on Source1 = C1, a
                    // decoder for Id that uses C2 gives a null destination, and nothing is
                    // mirrored.
                    if (Presenter.GetDecodePrsnt(Id) is FlexRayDecodePrsnt curPrsnt && curPrsnt.Source1 == DecodePrsnt.Source1)
                    {
                        curPrsnt.IsTrigger = false;
                        DestinDecodePrsnt = curPrsnt;
                    }
                    else DestinDecodePrsnt = null;
                }
                else
                {
                    // With one FlexRay decoder or none, Source1 is not compared. Any FlexRay
                    // decoder found for Id qualifies, unless it is this control's own presenter.
                    if (Presenter.GetDecodePrsnt(Id) is FlexRayDecodePrsnt curPrsnt)
                    {
                        curPrsnt.IsTrigger = false;
                        // Never pick this control's own presenter, so it is never synchronized
                        // onto itself.
                        if (curPrsnt == DecodePrsnt) DestinDecodePrsnt = null;
                        else DestinDecodePrsnt = curPrsnt;
                    }
                    else DestinDecodePrsnt = null;
                }
            }
        }
        /// <summary>
        /// This runs the other way from the DestinDecodePrsnt setter: values flow from this
        /// control's presenter to the destination. A null or empty name copies every public
        /// writable property. Otherwise only the named property is copied, and only if it can be
        /// both read and written; a name that matches no property copies nothing.
        /// </summary>
        private void DecodeSynchronization(string? propertyName)
        {
            // The destination is resolved again on every call, because a source or trigger change
            // since the last call can select a different presenter.
            GetDestinPrsnt();
            if (DestinDecodePrsnt is null) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                typeof(FlexRayDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite).ToList().ForEach(x =>
                {
                    x.SetValue(DestinDecodePrsnt, x.GetValue(DecodePrsnt));
                });
            }
            else
            {
                // A lookup by name also finds non-public properties, which the bulk copy above
                // skips.
                var pro = typeof(FlexRayDecodePrsnt).GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (pro != default && pro.CanWrite && pro.CanRead)
                    pro.SetValue(DestinDecodePrsnt, pro.GetValue(DecodePrsnt));
            }
        }
        public void UpdateView(object presenter, string? propertyName)
        {
            // Presenter notifications can arrive on a non-UI thread. Control access must be
            // marshalled to the thread that owns the handle.
            if (InvokeRequired)
            {
                // Hands the update to the UI thread without waiting for it to finish.
                BeginInvoke(new Action<object, string?>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        private void Update(object presenter, string? propertyName)
        {
            // Nothing is refreshed before the control exists; OnLoad runs a full Init at that
            // point.
            if (Created is false) return;
            // The current flag is saved and restored rather than cleared, so an update that
            // arrives while Init or ReLoadSource holds the flag leaves it set for them.
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            // Mirroring runs before any widget refresh, so the destination presenter gets the
            // change even when no update method matches the property name.
            DecodeSynchronization(propertyName);
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                // Only methods marked with UpdatePropertyAttribute for this name are found. If
                // none matches, nothing runs.
                this.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x =>
                    {
                        var attr = x.GetCustomAttribute<UpdatePropertyAttribute>();
                        return (attr is not null && attr.PropertyName == propertyName);
                    })?.FirstOrDefault()?.Invoke(this, null);
                _ArgToCtrl = argToCtrl;
            }
        }
        /// <summary>
        /// This gives outside callers a way to rebuild only the threshold text from the presenter's
        /// current Threshold and Unit.
        /// </summary>
        public void UpdateThresholdUnit()
        {
            UpdateThreshold();
        }
        private void UpdateView()
        {
            if (DesignMode is false)
            {
                // Every tagged update method assigns control values. With the flag raised, their
                // change handlers do not write those values back.
                _ArgToCtrl = true;
                // GetMethods returns methods in no guaranteed order, so no update method may
                // depend on another having run first.
                this.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList()
                    .ForEach(x => { x?.Invoke(this, null); });
                // The control is repainted once after all update methods have run.
                Refresh();
                _ArgToCtrl = false;
            }
        }

        #region 组件初始化
        private void InitSourceType()
        {
            // The handler is detached before rebinding and attached again afterwards. Init runs on
            // both OnLoad and Reload, so this keeps it from being registered twice.
            CbxSourceType.SelectedIndexChanged -= CbxSourceType_SelectedIndexChanged;

            // Each item's display text is the enum name, and its value is the boxed SourceType
            // that the change handler casts back.
            CbxSourceType.DataSource = Enum.GetValues<SourceType>().Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();

            CbxSourceType.SelectedIndexChanged += CbxSourceType_SelectedIndexChanged;
        }
        private void CbxSourceType_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                // SelectValue returns the value object of the chosen item, which is the boxed enum
                // bound in InitSourceType.
                DecodePrsnt.SourceType = (SourceType)CbxSourceType.SelectValue;
            }
        }

        private void InitSource1()
        {
            CbxSource1.SelectedIndexChanged -= CbxSource1_SelectedIndexChanged;

            // The true argument is passed on both Init paths. ReLoadSource binds the same list
            // without it.
            CbxSource1.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels(true);

            CbxSource1.SelectedIndexChanged += CbxSource1_SelectedIndexChanged;
        }
        private void CbxSource1_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                if (_ReLoadSource == false)
                {
                    DecodePrsnt.Source1 = (ChannelId)CbxSource1.SelectValue;
                    // Refreshes the threshold text after a source change, because that text is
                    // built from the presenter's Threshold and Unit.
                    UpdateThreshold();
                }
            }
        }

        private void InitSource2()
        {
            CbxSource2.SelectedIndexChanged -= CbxSource2_SelectedIndexChanged;

            // Source2 gets the same channel list as Source1, although UpdateSourceType keeps it
            // hidden.
            CbxSource2.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels(true);

            CbxSource2.SelectedIndexChanged += CbxSource2_SelectedIndexChanged;
        }
        private void CbxSource2_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                if (_ReLoadSource == false)
                {
                    DecodePrsnt.Source2 = (ChannelId)CbxSource2.SelectValue;
                }
            }
        }

        private void InitThreshold()
        {
        }
        private void SetThreshold()
        {
            // The number keyboard starts at the current threshold and is limited by MaxThreshold1
            // and MinThreshold1. Its result is written straight to the presenter, and the button
            // text changes only when the presenter calls back into UpdateThreshold.
            DecodePrsnt.Threshold = KeyboardToolkit.ShowNumberKeyboard<FlexRaySetControl>(this, LanguageManger.Instance.GetIDMessage("SheZhiMenXian"), DecodePrsnt.Unit, DecodePrsnt.Threshold, DecodePrsnt.MaxThreshold1, DecodePrsnt.MinThreshold1, 2, true);
        }

        private void InitSignalRate()
        {
            CbxSignalRate.SelectedIndexChanged -= CbxSignalRate_SelectedIndexChanged;

            // Fixed rates get literal labels, and Custom gets a localized label looked up from its
            // enum description. Any other value shows the 1Mbps label but keeps its own value as
            // the item value.
            CbxSignalRate.DataSource = Enum.GetValues<SignalRate>().Select(x => new KeyValuePair<string, object>(x switch
            {
                SignalRate.Speed1Mbps => "1Mbps",
                SignalRate.Speed5Mbps => "5Mbps",
                SignalRate.Speed10Mbps => "10Mbps",
                SignalRate.Custom => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)),
                _ => "1Mbps"
            }, x)).ToList();

            CbxSignalRate.SelectedIndexChanged += CbxSignalRate_SelectedIndexChanged;
        }
        private void CbxSignalRate_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                DecodePrsnt.SignalRate = (SignalRate)CbxSignalRate.SelectValue;
                // The custom-rate label and button are shown only while the rate is Custom.
                // UpdateSignalRate applies the same rule.
                BtnCustomSignalRate.Visible = DecodePrsnt.SignalRate == SignalRate.Custom;
                LblCustomSignalRate.Visible = BtnCustomSignalRate.Visible;
            }
        }

        /// <summary>
        /// Init runs more than once, so both single-click handlers are detached before they are
        /// attached again. This keeps each one registered once.
        /// </summary>
        private void InitHotKnob()
        {
            BtnCustomSignalRate.Click -= BtnCustomSignalRate_Click1;

            BtnThreshold.Click -= BtnThreshold_Click1;

            ControlsHotKnob.Default.InitHotKnob(BtnCustomSignalRate, BtnThreshold);

            BtnCustomSignalRate.Click += BtnCustomSignalRate_Click1;

            BtnThreshold.Click += BtnThreshold_Click1;
        }
        /// <summary>
        /// A single click hands the button to the hot knob. A double click, wired in
        /// InitializeComponent, opens the number keyboard through BtnThreshold_Click.
        /// </summary>
        void BtnThreshold_Click1(object? sender, EventArgs e)
        {
            // The presenter, the button and the Threshold property name are handed to the shared
            // hot knob, together with the number given here.
            ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnThreshold, nameof(DecodePrsnt.Threshold), 0.02);
        }
        void BtnCustomSignalRate_Click1(object? sender, EventArgs e)
        {
            // This does the same as the threshold case, but for CustomSignalRate, with its own
            // number.
            ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnCustomSignalRate, nameof(DecodePrsnt.CustomSignalRate), 0.2);
        }

        private void InitCustomSignalRate()
        {
        }
        /// <summary>
        /// The keyboard starts at the current custom rate in bps and is limited by MaxSignalRate
        /// and MinSignalRate.
        /// </summary>
        private void SetCustomSignalRate()
        {
            // The cast to long drops any fractional part, for example 1234.7 bps becomes 1234.
            DecodePrsnt.CustomSignalRate = (long)KeyboardToolkit.ShowNumberKeyboard<FlexRaySetControl>(this, LanguageManger.Instance.GetIDMessage("SheZhiXinHaoSuLv"), "bps", DecodePrsnt.CustomSignalRate, DecodePrsnt.MaxSignalRate, DecodePrsnt.MinSignalRate, 2, true);
        }

        private void InitByteOffset()
        {
        }
        private void SetByteOffset()
        {
        }

        private void InitPayLoadLength()
        {
        }
        private void SetPayLoadLength()
        {
        }

        private void InitChannelType()
        {
            RbgChannelType.IndexChanged -= RbgChannelType_IndexChanged;

            // One radio button is built per ChannelType value, in declaration order. Each keeps
            // its enum value in Tag.
            RbgChannelType.ButtonItems = Enum.GetValues<GarviMex.ComModel.ProtocolFlexRay.ChannelType>().Select(x =>
            {
                return new RadioButtonItem() { Text = x.ToString(), Tag = x };
            }).ToArray();

            RbgChannelType.IndexChanged += RbgChannelType_IndexChanged;
        }
        private void RbgChannelType_IndexChanged(object? sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                // The Tag holds the enum value set by InitChannelType. The designer's placeholder
                // items have a null Tag, so this requires InitChannelType to have run.
                DecodePrsnt.ChannelType = (GarviMex.ComModel.ProtocolFlexRay.ChannelType)RbgChannelType.ButtonItems[RbgChannelType.ChoosedButtonIndex].Tag;
            }
        }
        #endregion
        #region 组件属性更改
        [UpdatePropertyAttribute(nameof(DecodePrsnt.SourceType))]
        private void UpdateSourceType()
        {
            // Assigning SelectValue can raise SelectedIndexChanged. Callers run this with
            // _ArgToCtrl set, so the handler does not write the value back.
            CbxSourceType.SelectValue = DecodePrsnt.SourceType;
            GetDestinPrsnt();
            // Source 2 stays hidden for every source type.
            LblSource2.Visible = false;
            CbxSource2.Visible = LblSource2.Visible;
        }
        [UpdatePropertyAttribute(nameof(DecodePrsnt.Source1))]
        private void UpdateSource1()
        {
            CbxSource1.SelectValue = DecodePrsnt.Source1;
            // If the new Source1 selects a different destination, the DestinDecodePrsnt setter
            // copies that presenter's writable properties into this one.
            GetDestinPrsnt();
        }
        [UpdatePropertyAttribute(nameof(DecodePrsnt.Source2))]
        private void UpdateSource2()
        {
            CbxSource2.SelectValue = DecodePrsnt.Source2;
            GetDestinPrsnt();
        }
        [UpdatePropertyAttribute(nameof(DecodePrsnt.Threshold))]
        private void UpdateThreshold()
        {
            // The button shows the presenter's Threshold formatted by SIHelper with the
            // presenter's Unit. It therefore has to be refreshed whenever either of them changes.
            BtnThreshold.Text = SIHelper.ValueChangeToSI(DecodePrsnt.Threshold, 2, DecodePrsnt.Unit);
        }
        [UpdatePropertyAttribute(nameof(DecodePrsnt.SignalRate))]
        private void UpdateSignalRate()
        {
            CbxSignalRate.SelectValue = DecodePrsnt.SignalRate;
            // This keeps the custom-rate controls visible only while the rate is Custom, which
            // matches what the change handler does after a user selection.
            BtnCustomSignalRate.Visible = DecodePrsnt.SignalRate == SignalRate.Custom;
            LblCustomSignalRate.Visible = BtnCustomSignalRate.Visible;
        }
        [UpdatePropertyAttribute(nameof(DecodePrsnt.CustomSignalRate))]
        private void UpdateCustomSignalRate()
        {
            // The rate is formatted with the bps unit and the extra SIHelper arguments shown here,
            // which differ from the ones used for the threshold.
            BtnCustomSignalRate.Text = SIHelper.ValueChangeToSI(DecodePrsnt.CustomSignalRate, 2, "bps", 1000, true);
        }
        private void UpdateByteOffset()
        {
        }

        private void UpdatePayLoadLength()
        {
        }

        /// <summary>
        /// FindIndex returns -1 when the presenter's value is not in the enum list.
        /// </summary>
        [UpdatePropertyAttribute(nameof(DecodePrsnt.ChannelType))]
        private void UpdateChannelType()
        {
            // The index follows enum declaration order, which matches the button order built in
            // InitChannelType.
            RbgChannelType.ChoosedButtonIndex = Enum.GetValues<GarviMex.ComModel.ProtocolFlexRay.ChannelType>().ToList().FindIndex(x => x == DecodePrsnt.ChannelType);
        }
        #endregion
        #region 组件事件
        /// <summary>
        /// This is wired to DoubleClick in InitializeComponent. A single click only selects the
        /// button for the hot knob.
        /// </summary>
        private void BtnCustomSignalRate_Click(object sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                SetCustomSignalRate();
            }
        }

        /// <summary>
        /// The _ArgToCtrl check keeps the keyboard from opening while code is pushing presenter
        /// values into the controls.
        /// </summary>
        private void BtnThreshold_Click(object sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                SetThreshold();
            }

        }

        private void BtnByteOffset_Click(object sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                SetByteOffset();
            }
        }

        private void BtnPayLoadLength_Click(object sender, EventArgs e)
        {
            if (_ArgToCtrl is false)
            {
                SetPayLoadLength();
            }
        }


        #endregion

        #region 组件定义
        /// <summary>
        /// components is disposed only when it is non-null. Child controls are released by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// All widgets are built in a fixed 130-pixel-wide grid with columns at x 10, 225 and 455.
        /// The byte offset and payload length rows are created hidden, and the label texts are read
        /// from LanguageManger when the control is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            LblSourceType = new GarviMexLabel();
            CbxSourceType = new SelectComboBox();
            LblSource1 = new GarviMexLabel();
            CbxSource1 = new SelectComboBox();
            LblSource2 = new GarviMexLabel();
            CbxSource2 = new SelectComboBox();
            LblThreshold = new GarviMexLabel();
            BtnThreshold = new GarviMexIconButton();
            LblSignalRate = new GarviMexLabel();
            CbxSignalRate = new SelectComboBox();
            LblCustomSignalRate = new GarviMexLabel();
            BtnCustomSignalRate = new GarviMexIconButton();
            LblByteOffset = new GarviMexLabel();
            BtnByteOffset = new GarviMexIconButton();
            LblChnanelType = new GarviMexLabel();
            RbgChannelType = new UIRadioButtonGroup();
            LblPayLoadLength = new GarviMexLabel();
            BtnPayLoadLength = new GarviMexIconButton();
            SuspendLayout();
            // 
            // LblSourceType
            // 
            LblSourceType.BackColor = Color.Empty;
            LblSourceType.BorderColor = Color.Black;
            LblSourceType.BorderThickness = 0;
            LblSourceType.CornerRadius = 0;
            LblSourceType.Font = new Font("Microsoft YaHei UI", 11F);
            LblSourceType.HighlightPrompt = new DefaultHighlightPrompt();
            LblSourceType.LanguagePattern = LanguagePattern.Message;
            LblSourceType.Location = new Point(10, 10);
            LblSourceType.Margin = new Padding(2, 3, 2, 3);
            LblSourceType.MultyLineFlag = false;
            LblSourceType.Name = "LblSourceType";
            LblSourceType.Size = new Size(130, 20);
            LblSourceType.StyleFlags = StyleFlag.Style1;
			LblSourceType.StylizeFlag = true;
            LblSourceType.TabIndex = 1;
            LblSourceType.Text = LanguageManger.Instance.GetIDMessage("YuanLeiXing");
            LblSourceType.TextAlign = ContentAlignment.MiddleLeft;
            LblSourceType.Token = null;
            // 
            // CbxSourceType
            // 
            CbxSourceType.BackColor = Color.FromArgb(53, 54, 58);
            CbxSourceType.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSourceType.Font = new Font("Microsoft YaHei UI", 9F);
            CbxSourceType.Height = 33;
            CbxSourceType.Location = new Point(10, 38);
            CbxSourceType.Name = "CbxSourceType";
            CbxSourceType.Size = new Size(130, 33);
            CbxSourceType.StyleFlags = StyleFlag.Style1;
			CbxSourceType.StylizeFlag = true;
            CbxSourceType.TabIndex = 2;
            // 
            // LblSource1
            // 
            LblSource1.BackColor = Color.FromArgb(53, 54, 58);
            LblSource1.BorderColor = Color.FromArgb(53, 54, 58);
            LblSource1.BorderThickness = 0;
            LblSource1.CornerRadius = 0;
            LblSource1.Font = new Font("Microsoft YaHei UI", 11F);
            LblSource1.HighlightPrompt = new DefaultHighlightPrompt();
            LblSource1.LanguagePattern = LanguagePattern.Message;
            LblSource1.Location = new Point(10, 88);
            LblSource1.Margin = new Padding(2, 3, 2, 3);
            LblSource1.MultyLineFlag = false;
            LblSource1.Name = "LblSource1";
            LblSource1.Size = new Size(130, 20);
            LblSource1.StyleFlags = StyleFlag.Style1;
			LblSource1.StylizeFlag = true;
            LblSource1.TabIndex = 3;
            LblSource1.Text = LanguageManger.Instance.GetIDMessage("Yuan1");
            LblSource1.TextAlign = ContentAlignment.MiddleLeft;
            LblSource1.Token = null;
            // 
            // CbxSource1
            // 
            CbxSource1.BackColor = Color.FromArgb(53, 54, 58);
            CbxSource1.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSource1.DataSource = null;
            CbxSource1.Font = new Font("Microsoft YaHei UI", 9F);
            CbxSource1.Height = 33;
            CbxSource1.Location = new Point(10, 116);
            CbxSource1.Name = "CbxSource1";
            CbxSource1.Size = new Size(130, 33);
            CbxSource1.StyleFlags = StyleFlag.Style1;
			CbxSource1.StylizeFlag = true;
            CbxSource1.TabIndex = 4;
            // 
            // LblSource2
            // 
            LblSource2.BackColor = Color.Empty;
            LblSource2.BorderColor = Color.Black;
            LblSource2.BorderThickness = 0;
            LblSource2.CornerRadius = 0;
            LblSource2.Font = new Font("Microsoft YaHei UI", 11F);
            LblSource2.HighlightPrompt = new DefaultHighlightPrompt();
            LblSource2.LanguagePattern = LanguagePattern.Message;
            LblSource2.Location = new Point(225, 88);
            LblSource2.Margin = new Padding(2, 3, 2, 3);
            LblSource2.MultyLineFlag = false;
            LblSource2.Name = "LblSource2";
            LblSource2.Size = new Size(130, 20);
            LblSource2.StyleFlags = StyleFlag.Style1;
			LblSource2.StylizeFlag = true;
            LblSource2.TabIndex = 5;
            LblSource2.Text = LanguageManger.Instance.GetIDMessage("Yuan2");
            LblSource2.TextAlign = ContentAlignment.MiddleLeft;
            LblSource2.Token = null;
            // 
            // CbxSource2
            // 
            CbxSource2.BackColor = Color.FromArgb(53, 54, 58);
            CbxSource2.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSource2.DataSource = null;
            CbxSource2.Font = new Font("Microsoft YaHei UI", 9F);
            CbxSource2.Height = 33;
            CbxSource2.Location = new Point(225, 116);
            CbxSource2.Name = "CbxSource2";
            CbxSource2.Size = new Size(130, 33);
            CbxSource2.StyleFlags = StyleFlag.Style1;
			CbxSource2.StylizeFlag = true;
            CbxSource2.TabIndex = 6;
            // 
            // LblThreshold
            // 
            LblThreshold.BackColor = Color.Empty;
            LblThreshold.BorderColor = Color.Black;
            LblThreshold.BorderThickness = 0;
            LblThreshold.CornerRadius = 0;
            LblThreshold.Font = new Font("Microsoft YaHei UI", 11F);
            LblThreshold.HighlightPrompt = new DefaultHighlightPrompt();
            LblThreshold.LanguagePattern = LanguagePattern.Message;
            LblThreshold.Location = new Point(455, 88);
            LblThreshold.Margin = new Padding(2, 3, 2, 3);
            LblThreshold.MultyLineFlag = false;
            LblThreshold.Name = "LblThreshold";
            LblThreshold.Size = new Size(130, 20);
            LblThreshold.StyleFlags = StyleFlag.Style1;
			LblThreshold.StylizeFlag = true;
            LblThreshold.TabIndex = 7;
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi");
            LblThreshold.TextAlign = ContentAlignment.MiddleLeft;
            LblThreshold.Token = null;
            // 
            // BtnThreshold
            // 
            BtnThreshold.BackColor = Color.Transparent;
            BtnThreshold.BorderColor = Color.Black;
            BtnThreshold.BorderThickness = 1;
            BtnThreshold.CornerRadius = 0;
            BtnThreshold.Cursor = Cursors.Hand;
            BtnThreshold.DaskArray = null;
            BtnThreshold.DropKey = Keys.Space;
            BtnThreshold.Font = new Font("Microsoft YaHei UI", 9F);
            BtnThreshold.ForeColor = Color.Black;
            BtnThreshold.Height = 33;
            BtnThreshold.Icon = null;
            BtnThreshold.IconOffset = 10;
            BtnThreshold.IconSize = new Size(24, 24);
            BtnThreshold.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnThreshold.IsIndicatorShow = false;
            BtnThreshold.LanguagePattern = LanguagePattern.Message;
            BtnThreshold.Location = new Point(455, 116);
            BtnThreshold.MouseinBackColor = Color.Transparent;
            BtnThreshold.MouseinBorderColor = SystemColors.Control;
            BtnThreshold.MouseInBorderThickness = 1;
            BtnThreshold.MouseinForeColor = Color.Black;
            BtnThreshold.MouseinSvgForeColor = Color.Blue;
            BtnThreshold.Name = "BtnThreshold";
            BtnThreshold.PressedBackColor = Color.Gray;
            BtnThreshold.PressedBorderColor = SystemColors.Control;
            BtnThreshold.PressedBorderThickness = 1;
            BtnThreshold.PressedForeColor = Color.Black;
            BtnThreshold.PressedSvgForeColor = Color.Blue;
            BtnThreshold.Size = new Size(130, 33);
            BtnThreshold.StyleFlags = StyleFlag.Style1;
			BtnThreshold.StylizeFlag = true;
            BtnThreshold.SVGForeColor = Color.Black;
            BtnThreshold.SVGPath = "";
            BtnThreshold.TabIndex = 8;
            BtnThreshold.Text = "BtnThreshold";
            BtnThreshold.TextAlign = ContentAlignment.MiddleCenter;
            BtnThreshold.DoubleClick += BtnThreshold_Click;
            // 
            // LblSignalRate
            // 
            LblSignalRate.BackColor = Color.Empty;
            LblSignalRate.BorderColor = Color.Black;
            LblSignalRate.BorderThickness = 0;
            LblSignalRate.CornerRadius = 0;
            LblSignalRate.Font = new Font("Microsoft YaHei UI", 11F);
            LblSignalRate.HighlightPrompt = new DefaultHighlightPrompt();
            LblSignalRate.LanguagePattern = LanguagePattern.Message;
            LblSignalRate.Location = new Point(225, 10);
            LblSignalRate.Margin = new Padding(2, 3, 2, 3);
            LblSignalRate.MultyLineFlag = false;
            LblSignalRate.Name = "LblSignalRate";
            LblSignalRate.Size = new Size(130, 20);
            LblSignalRate.StyleFlags = StyleFlag.Style1;
			LblSignalRate.StylizeFlag = true;
            LblSignalRate.TabIndex = 9;
            LblSignalRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv");
            LblSignalRate.TextAlign = ContentAlignment.MiddleLeft;
            LblSignalRate.Token = null;
            // 
            // CbxSignalRate
            // 
            CbxSignalRate.BackColor = Color.FromArgb(53, 54, 58);
            CbxSignalRate.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSignalRate.DataSource = null;
            CbxSignalRate.Font = new Font("Microsoft YaHei UI", 9F);
            CbxSignalRate.Height = 33;
            CbxSignalRate.Location = new Point(225, 38);
            CbxSignalRate.Name = "CbxSignalRate";
            CbxSignalRate.Size = new Size(130, 33);
            CbxSignalRate.StyleFlags = StyleFlag.Style1;
			CbxSignalRate.StylizeFlag = true;
            CbxSignalRate.TabIndex = 10;
            // 
            // LblCustomSignalRate
            // 
            LblCustomSignalRate.BackColor = Color.Empty;
            LblCustomSignalRate.BorderColor = Color.Black;
            LblCustomSignalRate.BorderThickness = 0;
            LblCustomSignalRate.CornerRadius = 0;
            LblCustomSignalRate.Font = new Font("Microsoft YaHei UI", 11F);
            LblCustomSignalRate.HighlightPrompt = new DefaultHighlightPrompt();
            LblCustomSignalRate.LanguagePattern = LanguagePattern.Message;
            LblCustomSignalRate.Location = new Point(455, 10);
            LblCustomSignalRate.Margin = new Padding(2, 3, 2, 3);
            LblCustomSignalRate.MultyLineFlag = false;
            LblCustomSignalRate.Name = "LblCustomSignalRate";
            LblCustomSignalRate.Size = new Size(130, 20);
            LblCustomSignalRate.StyleFlags = StyleFlag.Style1;
			LblCustomSignalRate.StylizeFlag = true;
            LblCustomSignalRate.TabIndex = 11;
            LblCustomSignalRate.Text = LanguageManger.Instance.GetIDMessage("ZiDingYiSuLv");
            LblCustomSignalRate.TextAlign = ContentAlignment.MiddleLeft;
            LblCustomSignalRate.Token = null;
            // 
            // BtnCustomSignalRate
            // 
            BtnCustomSignalRate.BackColor = Color.Transparent;
            BtnCustomSignalRate.BorderColor = Color.Black;
            BtnCustomSignalRate.BorderThickness = 1;
            BtnCustomSignalRate.CornerRadius = 0;
            BtnCustomSignalRate.Cursor = Cursors.Hand;
            BtnCustomSignalRate.DaskArray = null;
            BtnCustomSignalRate.DropKey = Keys.Space;
            BtnCustomSignalRate.Font = new Font("Microsoft YaHei UI", 9F);
            BtnCustomSignalRate.ForeColor = Color.Black;
            BtnCustomSignalRate.Height = 33;
            BtnCustomSignalRate.Icon = null;
            BtnCustomSignalRate.IconOffset = 10;
            BtnCustomSignalRate.IconSize = new Size(24, 24);
            BtnCustomSignalRate.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnCustomSignalRate.IsIndicatorShow = false;
            BtnCustomSignalRate.LanguagePattern = LanguagePattern.Message;
            BtnCustomSignalRate.Location = new Point(455, 38);
            BtnCustomSignalRate.MouseinBackColor = Color.Transparent;
            BtnCustomSignalRate.MouseinBorderColor = SystemColors.Control;
            BtnCustomSignalRate.MouseInBorderThickness = 1;
            BtnCustomSignalRate.MouseinForeColor = Color.Black;
            BtnCustomSignalRate.MouseinSvgForeColor = Color.Blue;
            BtnCustomSignalRate.Name = "BtnCustomSignalRate";
            BtnCustomSignalRate.PressedBackColor = Color.Gray;
            BtnCustomSignalRate.PressedBorderColor = SystemColors.Control;
            BtnCustomSignalRate.PressedBorderThickness = 1;
            BtnCustomSignalRate.PressedForeColor = Color.Black;
            BtnCustomSignalRate.PressedSvgForeColor = Color.Blue;
            BtnCustomSignalRate.Size = new Size(130, 33);
            BtnCustomSignalRate.StyleFlags = StyleFlag.Style1;
			BtnCustomSignalRate.StylizeFlag = true;
            BtnCustomSignalRate.SVGForeColor = Color.Black;
            BtnCustomSignalRate.SVGPath = "";
            BtnCustomSignalRate.TabIndex = 12;
            BtnCustomSignalRate.Text = "GarviMexIconButton1";
            BtnCustomSignalRate.TextAlign = ContentAlignment.MiddleCenter;
            BtnCustomSignalRate.DoubleClick += BtnCustomSignalRate_Click;
            // 
            // LblByteOffset
            // 
            LblByteOffset.BackColor = Color.Empty;
            LblByteOffset.BorderColor = Color.Black;
            LblByteOffset.BorderThickness = 0;
            LblByteOffset.CornerRadius = 0;
            LblByteOffset.Font = new Font("Microsoft YaHei UI", 11F);
            LblByteOffset.HighlightPrompt = new DefaultHighlightPrompt();
            LblByteOffset.LanguagePattern = LanguagePattern.Message;
            LblByteOffset.Location = new Point(10, 166);
            LblByteOffset.Margin = new Padding(2, 3, 2, 3);
            LblByteOffset.MultyLineFlag = false;
            LblByteOffset.Name = "LblByteOffset";
            LblByteOffset.Size = new Size(130, 20);
            LblByteOffset.StyleFlags = StyleFlag.Style1;
			LblByteOffset.StylizeFlag = true;
            LblByteOffset.TabIndex = 13;
            LblByteOffset.Text = LanguageManger.Instance.GetIDMessage("ZiJiePianZhi");
            LblByteOffset.TextAlign = ContentAlignment.MiddleLeft;
            LblByteOffset.Token = null;
            LblByteOffset.Visible = false;
            // 
            // BtnByteOffset
            // 
            BtnByteOffset.BackColor = Color.Transparent;
            BtnByteOffset.BorderColor = Color.Black;
            BtnByteOffset.BorderThickness = 1;
            BtnByteOffset.CornerRadius = 0;
            BtnByteOffset.Cursor = Cursors.Hand;
            BtnByteOffset.DaskArray = null;
            BtnByteOffset.DropKey = Keys.Space;
            BtnByteOffset.Font = new Font("Microsoft YaHei UI", 9F);
            BtnByteOffset.ForeColor = Color.Black;
            BtnByteOffset.Height = 33;
            BtnByteOffset.Icon = null;
            BtnByteOffset.IconOffset = 10;
            BtnByteOffset.IconSize = new Size(24, 24);
            BtnByteOffset.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnByteOffset.IsIndicatorShow = false;
            BtnByteOffset.LanguagePattern = LanguagePattern.Message;
            BtnByteOffset.Location = new Point(10, 194);
            BtnByteOffset.MouseinBackColor = Color.Transparent;
            BtnByteOffset.MouseinBorderColor = SystemColors.Control;
            BtnByteOffset.MouseInBorderThickness = 1;
            BtnByteOffset.MouseinForeColor = Color.Black;
            BtnByteOffset.MouseinSvgForeColor = Color.Blue;
            BtnByteOffset.Name = "BtnByteOffset";
            BtnByteOffset.PressedBackColor = Color.Gray;
            BtnByteOffset.PressedBorderColor = SystemColors.Control;
            BtnByteOffset.PressedBorderThickness = 1;
            BtnByteOffset.PressedForeColor = Color.Black;
            BtnByteOffset.PressedSvgForeColor = Color.Blue;
            BtnByteOffset.Size = new Size(130, 33);
            BtnByteOffset.StyleFlags = StyleFlag.Style1;
			BtnByteOffset.StylizeFlag = true;
            BtnByteOffset.SVGForeColor = Color.Black;
            BtnByteOffset.SVGPath = "";
            BtnByteOffset.TabIndex = 14;
            BtnByteOffset.Text = "ByteOffset";
            BtnByteOffset.TextAlign = ContentAlignment.MiddleCenter;
            BtnByteOffset.Visible = false;
            BtnByteOffset.Click += BtnByteOffset_Click;
            // 
            // LblChnanelType
            // 
            LblChnanelType.BackColor = Color.Empty;
            LblChnanelType.BorderColor = Color.Black;
            LblChnanelType.BorderThickness = 0;
            LblChnanelType.CornerRadius = 0;
            LblChnanelType.Font = new Font("Microsoft YaHei UI", 11F);
            LblChnanelType.HighlightPrompt = new DefaultHighlightPrompt();
            LblChnanelType.LanguagePattern = LanguagePattern.Message;
            LblChnanelType.Location = new Point(455, 166);
            LblChnanelType.Margin = new Padding(2, 3, 2, 3);
            LblChnanelType.MultyLineFlag = false;
            LblChnanelType.Name = "LblChnanelType";
            LblChnanelType.Size = new Size(130, 20);
            LblChnanelType.StyleFlags = StyleFlag.Style1;
			LblChnanelType.StylizeFlag = true;
            LblChnanelType.TabIndex = 17;
            LblChnanelType.Text = LanguageManger.Instance.GetIDMessage("TongDaoLeiXing");
            LblChnanelType.TextAlign = ContentAlignment.MiddleLeft;
            LblChnanelType.Token = null;
            // 
            // RbgChannelType
            // 
            RbgChannelType.BackColor = Color.Black;
            RbgChannelType.BorderColor = Color.Black;
            RbgChannelType.BorderThickness = 1;
            RbgChannelType.ButtonBackColor = Color.DarkGray;
            RbgChannelType.ButtonFont = null;
            RbgChannelType.ButtonItems = new RadioButtonItem[]
            {
        new RadioButtonItem() { Icon = null, Padding = new Padding(0), Tag = null, Text = "buttonItem" },
        new RadioButtonItem() { Icon = null, Padding = new Padding(0), Tag = null, Text = "buttonItem" }
            };
            RbgChannelType.ButtonOffset = 0;
            RbgChannelType.ButtonTextColor = Color.Empty;
            RbgChannelType.ChoosedButtonColor = Color.DeepSkyBlue;
            RbgChannelType.ChoosedButtonIndex = 0;
            RbgChannelType.ChoosedButtonTextColor = Color.Empty;
            RbgChannelType.ContentBackColor = Color.Black;
            RbgChannelType.ContentPadding = new Padding(0);
            RbgChannelType.FocusBorderColor = Color.White;
            RbgChannelType.Font = new Font("Microsoft YaHei UI", 9F);
            RbgChannelType.Height = 33;
            RbgChannelType.LanguagePattern = LanguagePattern.Message;
            RbgChannelType.Location = new Point(455, 194);
            RbgChannelType.Name = "RbgChannelType";
            RbgChannelType.Padding = new Padding(1);
            RbgChannelType.Size = new Size(130, 33);
            RbgChannelType.StyleFlags = StyleFlag.Style1;
			RbgChannelType.StylizeFlag = true;
            RbgChannelType.TabIndex = 18;
            // 
            // LblPayLoadLength
            // 
            LblPayLoadLength.BackColor = Color.Empty;
            LblPayLoadLength.BorderColor = Color.Black;
            LblPayLoadLength.BorderThickness = 0;
            LblPayLoadLength.CornerRadius = 0;
            LblPayLoadLength.Font = new Font("Microsoft YaHei UI", 11F);
            LblPayLoadLength.HighlightPrompt = new DefaultHighlightPrompt();
            LblPayLoadLength.LanguagePattern = LanguagePattern.Message;
            LblPayLoadLength.Location = new Point(225, 166);
            LblPayLoadLength.Margin = new Padding(2, 3, 2, 3);
            LblPayLoadLength.MultyLineFlag = false;
            LblPayLoadLength.Name = "LblPayLoadLength";
            LblPayLoadLength.Size = new Size(130, 20);
            LblPayLoadLength.StyleFlags = StyleFlag.Style1;
			LblPayLoadLength.StylizeFlag = true;
            LblPayLoadLength.TabIndex = 19;
            LblPayLoadLength.Text = LanguageManger.Instance.GetIDMessage("JingHeShu");
            LblPayLoadLength.TextAlign = ContentAlignment.MiddleLeft;
            LblPayLoadLength.Token = null;
            LblPayLoadLength.Visible = false;
            // 
            // BtnPayLoadLength
            // 
            BtnPayLoadLength.BackColor = Color.Transparent;
            BtnPayLoadLength.BorderColor = Color.Black;
            BtnPayLoadLength.BorderThickness = 1;
            BtnPayLoadLength.CornerRadius = 0;
            BtnPayLoadLength.Cursor = Cursors.Hand;
            BtnPayLoadLength.DaskArray = null;
            BtnPayLoadLength.DropKey = Keys.Space;
            BtnPayLoadLength.Font = new Font("Microsoft YaHei UI", 9F);
            BtnPayLoadLength.ForeColor = Color.Black;
            BtnPayLoadLength.Height = 33;
            BtnPayLoadLength.Icon = null;
            BtnPayLoadLength.IconOffset = 10;
            BtnPayLoadLength.IconSize = new Size(24, 24);
            BtnPayLoadLength.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnPayLoadLength.IsIndicatorShow = false;
            BtnPayLoadLength.LanguagePattern = LanguagePattern.Message;
            BtnPayLoadLength.Location = new Point(225, 194);
            BtnPayLoadLength.MouseinBackColor = Color.Transparent;
            BtnPayLoadLength.MouseinBorderColor = SystemColors.Control;
            BtnPayLoadLength.MouseInBorderThickness = 1;
            BtnPayLoadLength.MouseinForeColor = Color.Black;
            BtnPayLoadLength.MouseinSvgForeColor = Color.Blue;
            BtnPayLoadLength.Name = "BtnPayLoadLength";
            BtnPayLoadLength.PressedBackColor = Color.Gray;
            BtnPayLoadLength.PressedBorderColor = SystemColors.Control;
            BtnPayLoadLength.PressedBorderThickness = 1;
            BtnPayLoadLength.PressedForeColor = Color.Black;
            BtnPayLoadLength.PressedSvgForeColor = Color.Blue;
            BtnPayLoadLength.Size = new Size(130, 33);
            BtnPayLoadLength.StyleFlags = StyleFlag.Style1;
			BtnPayLoadLength.StylizeFlag = true;
            BtnPayLoadLength.SVGForeColor = Color.Black;
            BtnPayLoadLength.SVGPath = "";
            BtnPayLoadLength.TabIndex = 20;
            BtnPayLoadLength.Text = "PayLoadLength";
            BtnPayLoadLength.TextAlign = ContentAlignment.MiddleCenter;
            BtnPayLoadLength.Visible = false;
            BtnPayLoadLength.Click += BtnPayLoadLength_Click;
            // 
            // FlexRaySetControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(BtnPayLoadLength);
            Controls.Add(LblPayLoadLength);
            Controls.Add(RbgChannelType);
            Controls.Add(LblChnanelType);
            Controls.Add(BtnByteOffset);
            Controls.Add(LblByteOffset);
            Controls.Add(BtnCustomSignalRate);
            Controls.Add(LblCustomSignalRate);
            Controls.Add(CbxSignalRate);
            Controls.Add(LblSignalRate);
            Controls.Add(BtnThreshold);
            Controls.Add(LblThreshold);
            Controls.Add(CbxSource2);
            Controls.Add(LblSource2);
            Controls.Add(CbxSource1);
            Controls.Add(LblSource1);
            Controls.Add(CbxSourceType);
            Controls.Add(LblSourceType);
            Name = "FlexRaySetControl";
            Size = new Size(595, 420);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The widget fields are assigned only in InitializeComponent. Every Init, change handler
        /// and update method assumes they already exist.
        /// </summary>
        GarviMexLabel LblSourceType;
        SelectComboBox CbxSourceType;
        GarviMexLabel LblSource1;
        SelectComboBox CbxSource1;
        GarviMexLabel LblSource2;
        SelectComboBox CbxSource2;
        GarviMexLabel LblThreshold;
        GarviMexIconButton BtnThreshold;
        GarviMexLabel LblSignalRate;
        SelectComboBox CbxSignalRate;
        GarviMexLabel LblCustomSignalRate;
        GarviMexIconButton BtnCustomSignalRate;
        GarviMexLabel LblByteOffset;
        GarviMexIconButton BtnByteOffset;
        GarviMexLabel LblChnanelType;
        /// <summary>
        /// The designer fills this group with two placeholder buttons that have null Tags.
        /// InitChannelType replaces them with one button per ChannelType.
        /// </summary>
        UIRadioButtonGroup RbgChannelType;
        GarviMexLabel LblPayLoadLength;
        GarviMexIconButton BtnPayLoadLength;
    }

}
