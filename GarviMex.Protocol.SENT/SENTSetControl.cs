/*
 * A WinForms settings panel for SENT decoding binds its child controls to the SENTDecodePrsnt
 * found in Presenter, writing user edits into that presenter and reading its values back into the
 * controls. Init fills each selector and wires its handlers, then UpdateView pushes the
 * presenter's values into the controls, while the shared _ArgToCtrl flag makes every handler
 * ignore events raised by those programmatic writes. UpdateView(presenter, propertyName) is the
 * view entry point: it moves onto the UI thread and, by reflection, runs the private method whose
 * UpdateProperty attribute names that property, or all of them for an empty name. Before each such
 * update, GetDestinPrsnt picks a linked SENT decoder on the trigger or channel side, and
 * DecodeSynchronization copies the changed properties into it so both decoders share the same
 * settings.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.SENT
{
    [ToolboxItem(false)]
    public partial class SENTSetControl : UserControl, IProtocolView, IStylize
    {

        #region 变量

        /// <summary>
        /// Linked SENT decoder chosen by GetDestinPrsnt, null when there is none; always assigned
        /// through the DestinDecodePrsnt property so that a new link can copy settings.
        /// </summary>
        private SENTDecodePrsnt _DestinDecodePrsnt;
        #endregion

        #region 构造函数
        public SENTSetControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the language-dependent texts and the source and clock lists, then runs the full
        /// Init; both steps leave _ArgToCtrl false on return.
        /// </summary>
        public void Reload()
        {
            ReLoadSource();
            Init();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The constructor does not set Presenter, so Init waits until load, when the owner can
            // have assigned it; Reload runs Init again later.
            Init();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Channel key passed to Presenter.GetDecodePrsnt in GetDestinPrsnt to find the
        /// channel-side decoder to link with.
        /// </summary>
        public ChannelId Id { get; set; }

        #region 风格化
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Normal;

        /// <summary>
        /// 使用加载风格 true 加载 
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        #endregion

        /// <summary>
        /// 设计时模式
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var val = false;
                // Uses DesignTimeHelper rather than the base Component property; Init and
                // UpdateView skip all presenter access while this is true.
                val = DesignTimeHelper.InDesignMode(this);
                return val;
            }
        }

        private SENTDecodePrsnt DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            set
            {
                // Acts only on a real change, so reassigning the same decoder on every update does
                // nothing. On a new non-null link, every public readable and writable property of
                // the linked decoder is copied into this view's presenter, pulling its settings
                // over; assigning null just drops the link without copying.
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;
                    if (SENTDecodePrsnt != null && value != null)
                    {
                        typeof(SENTDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                            .Where(x => x.CanWrite && x.CanRead).ToList()
                            .ForEach(x => x.SetValue(SENTDecodePrsnt, x.GetValue(value)));
                    }
                }
            }
        }

        private SENTDecodePrsnt SENTDecodePrsnt
        {
            // Null when Presenter is not a SENTDecodePrsnt; the Init methods and event handlers
            // dereference it without a check, so Presenter must be a SENTDecodePrsnt before the
            // control loads.
            get => Presenter as SENTDecodePrsnt;
        }

        /// <summary>
        /// Init registers this view with the presenter through TryAddView.
        /// </summary>
        public IProtocolPrsnt Presenter
        {
            get;
            set;
        }
        #endregion

        #region 公共方法
        #region ReLoadSource
        /// <summary>
        /// 重新加载不随buffer变化的项目
        /// </summary>
        private bool _ReLoadSource = false;

        public void ReLoadSource()
        {
            // Both flags are raised so that any SelectedIndexChanged fired by the DataSource
            // assignments below returns early instead of writing a selection into the presenter.
            _ArgToCtrl = true;
            _ReLoadSource = true;

            // Label texts are looked up by key in the language manager, so a repeated call picks
            // up whatever language is current.
            LblSource.Text = LanguageManger.Instance.GetIDMessage("Yuan");
            LblClockTick.Text = LanguageManger.Instance.GetIDMessage("ShiZhongZhouQi");
            LblTolerance.Text = LanguageManger.Instance.GetIDMessage("ShiZhongRongCha");
            LblDataLength.Text = LanguageManger.Instance.GetIDMessage("ShuJuChangDu");
            LblPolarity.Text = LanguageManger.Instance.GetIDMessage("JiXing");
            LblRealClockTick.Text = LanguageManger.Instance.GetIDMessage("ShiZhongZhouQi");
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi");
            LblPauseBit.Text = LanguageManger.Instance.GetIDMessage("ZanTingWei");
            LblMode.Text = LanguageManger.Instance.GetIDMessage("MoShi");
            LblFastMode.Text = LanguageManger.Instance.GetIDMessage("ShuJuDuanGeShi");

            // Lists only the channels ChannelIdExt derives from the presenter's ActivedChannels;
            // the selection is set later by UpdateSource.
            CbxSource.DataSource = ChannelIdExt.GetDecodeChannels(SENTDecodePrsnt.ActivedChannels).ToList();
            CbxClockTick.DataSource = Enum.GetValues<ClockTick>()
                .Select(x =>
                {
                    // Each entry pairs display text with the ClockTick value: Custom shows a
                    // translated description, every other tick shows its period from GetRealRate
                    // formatted by SIHelper at zero decimals with unit s, e.g. T4 gives 3E-5
                    // seconds.
                    return new KeyValuePair<string, object>(x == ClockTick.Custom ? LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)) :
                    SIHelper.ValueChangeToSI(GetRealRate(x), 0, "s"), x);
                }).ToList();
            _ReLoadSource = false;

            _ArgToCtrl = false;
        }
        #endregion

        private void Init()
        {
            if (!DesignMode)
            {
                // Held true for the whole setup so that events raised by rebuilt lists and button
                // items are ignored rather than written into the presenter.
                _ArgToCtrl = true;
                // Linking is resolved first; a new link copies the linked decoder's settings into
                // this presenter, so the controls filled below already show them.
                GetDestinPrsnt();
                // Registers this control with the presenter; the null-conditional skips
                // registration when Presenter is null.
                Presenter?.TryAddView(this);
                // Each direct child is registered with the style manager at the Normal style;
                // nested controls are not walked here.
                Controls.Cast<Control>().ToList().ForEach(x => DefaultStyleManager.Instance.RegisterControl(x, StyleFlag.Normal));

                // The Init methods fill items and wire handlers; UpdateView must come after them
                // because its selection writes look values up in those lists.
                InitSource();
                InitThreshold();
                InitPolarity();
                InitDataLength();
                InitMode();
                InitSignalRate();
                InitRealClockTick();
                InitTolerance();
                InitAinTerval();
                UpdateView();

                _ArgToCtrl = false;
            }
        }

        #region Source
        private void InitSource()
        {
            // Detaching before attaching keeps a single subscription when Init runs again from
            // Reload.
            CbxSource.SelectedIndexChanged -= CbxSource_SelectedIndexChanged;
            CbxSource.DataSource = ChannelIdExt.GetDecodeChannels(SENTDecodePrsnt.ActivedChannels).ToList();
            CbxSource.SelectedIndexChanged += CbxSource_SelectedIndexChanged;
        }

        private void CbxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the view is writing controls or ReLoadSource is rebuilding the list.
            if (_ArgToCtrl) return;
            if (_ReLoadSource) return;
            // SelectValue holds the ChannelId of the chosen item. The threshold text is redrawn
            // right away because it is rendered with the presenter's Unit as well as its value.
            SENTDecodePrsnt.Source = (ChannelId)CbxSource.SelectValue;
            UpdateThreshold();
        }

        #endregion

        #region Threshold
        private void InitThreshold()
        {
            BtnThreshold.Click -= BtnThreshold_Click1;
            // A single click binds the hot knob to Threshold with a step of 0.02; the double click
            // wired in InitializeComponent opens the number keyboard through BtnThreshold_Click
            // instead.
            ControlsHotKnob.Default.InitHotKnob(BtnThreshold);
            BtnThreshold.Click += BtnThreshold_Click1;
        }

        private void BtnThreshold_Click1(object sender, EventArgs e)
        {
            ControlsHotKnob.Default.SetHotKnob(SENTDecodePrsnt, BtnThreshold, nameof(SENTDecodePrsnt.Threshold), 0.02);
        }
        #endregion

        #region Polarity
        private void InitPolarity()
        {
            RbgPolarity.IndexChanged -= RbgPolarity_IndexChanged;
            // Items are built in Enum.GetValues order and carry the enum value in Tag, which
            // RbgPolarity_IndexChanged reads back and which UpdatePolarity's index lookup relies
            // on.
            RbgPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                string value = string.Empty;
                // The language key is the full name of the declaring type, then the enum name,
                // then the member, e.g. Outer.Polarity.Member; ReflectedType is null for a
                // top-level type, so this needs the enum nested in a class.
                var type = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string sTemp = LanguageManger.Instance.GetIDMessage(type);
                // GetIDMessage handing back the key unchanged means no translation exists, so the
                // project resources are tried next, and the member name is the last fallback for a
                // null or empty result.
                if (type == sTemp)
                {
                    value = Properties.Resources.ResourceManager.GetString(type);
                }
                else
                {
                    value = sTemp;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = x.ToString();
                }
                return new RadioButtonItem() { Tag = x, Text = value };
            }).ToArray();
            RbgPolarity.IndexChanged += RbgPolarity_IndexChanged;
        }

        private void RbgPolarity_IndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            // ChoosedButtonIndex indexes ButtonItems, so the Tag yields the enum value no matter
            // what text is shown.
            SENTDecodePrsnt.Polarity = (Polarity)RbgPolarity.ButtonItems[RbgPolarity.ChoosedButtonIndex].Tag;
        }
        #endregion

        #region Datalength
        private void InitDataLength()
        {
            CbxDataLength.SelectedIndexChanged -= CbxDataLength_SelectedIndexChanged;
            // Display text is each member's GetDescription result; the value half is the
            // DataLength member that comes back as SelectValue.
            CbxDataLength.DataSource = Enum.GetValues<DataLength>().Select(x => new KeyValuePair<string, object>(x.GetDescription(), x)).ToList();
            CbxDataLength.SelectedIndexChanged += CbxDataLength_SelectedIndexChanged;
        }

        private void CbxDataLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.DataLength = (DataLength)CbxDataLength.SelectValue;
        }
        #endregion

        #region Mode
        private void InitMode()
        {
            RbgMode.IndexChanged -= RbgMode_IndexChanged;
            // Same labeling scheme as InitPolarity, applied to ChannelMode here and to
            // FastChannelMode below.
            RbgMode.ButtonItems = Enum.GetValues<ChannelMode>().Select(x =>
            {
                string value = string.Empty;
                var type = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string sTemp = LanguageManger.Instance.GetIDMessage(type);
                if (type == sTemp)
                {
                    value = Properties.Resources.ResourceManager.GetString(type);
                }
                else
                {
                    value = sTemp;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = x.ToString();
                }
                return new RadioButtonItem() { Tag = x, Text = value };
            }).ToArray();
            RbgMode.IndexChanged += RbgMode_IndexChanged;

            RbgFastMode.IndexChanged -= RbgFastMode_IndexChanged;
            RbgFastMode.ButtonItems = Enum.GetValues<FastChannelMode>().Select(x =>
            {
                string value = string.Empty;
                var type = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string sTemp = LanguageManger.Instance.GetIDMessage(type);
                if (type == sTemp)
                {
                    value = Properties.Resources.ResourceManager.GetString(type);
                }
                else
                {
                    value = sTemp;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = x.ToString();
                }
                return new RadioButtonItem() { Tag = x, Text = value };
            }).ToArray();
            RbgFastMode.IndexChanged += RbgFastMode_IndexChanged;
        }

        private void RbgMode_IndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.ChannelMode = (ChannelMode)RbgMode.ButtonItems[RbgMode.ChoosedButtonIndex].Tag;
        }

        private void RbgFastMode_IndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.FastChannelMode = (FastChannelMode)RbgFastMode.ButtonItems[RbgFastMode.ChoosedButtonIndex].Tag;
        }
        #endregion

        #region SignalRate
        private void InitSignalRate()
        {
            CbxClockTick.SelectedIndexChanged -= CbxSignalRate_SelectedIndexChanged;
            // Same list as ReLoadSource builds; the value half of each pair is what
            // CbxSignalRate_SelectedIndexChanged casts back to ClockTick.
            CbxClockTick.DataSource = Enum.GetValues<ClockTick>().Select(x => new KeyValuePair<string, object>(
                x == ClockTick.Custom ? LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)) :
                SIHelper.ValueChangeToSI(GetRealRate(x), 0, "s"), x)).ToList();
            CbxClockTick.SelectedIndexChanged += CbxSignalRate_SelectedIndexChanged;
        }

        private void CbxSignalRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.ClockTick = (ClockTick)CbxClockTick.SelectValue;
            // Choosing Custom reveals the real clock tick label and button at once; any other tick
            // hides them.
            UpdateRealClockTickVisible(SENTDecodePrsnt.ClockTick == ClockTick.Custom);
        }
        #endregion

        #region RealSignalRate
        private void InitRealClockTick()
        {
            BtnRealClockTick.Click -= BtnRealClockTick_Click1;
            // A click binds the hot knob to RealClockTick with a step of 1E-6; the DoubleClick
            // handler BtnRealSignalRate_DoubleClick is attached in InitializeComponent.
            ControlsHotKnob.Default.InitHotKnob(BtnRealClockTick);
            BtnRealClockTick.Click += BtnRealClockTick_Click1;
        }

        private void BtnRealClockTick_Click1(object sender, EventArgs e)
        {
            ControlsHotKnob.Default.SetHotKnob(SENTDecodePrsnt, BtnRealClockTick, nameof(SENTDecodePrsnt.RealClockTick), 1E-6);
        }
        #endregion

        #region Tolerance
        private void InitTolerance()
        {
            // Step of one, with bounds taken from the presenter's tolerance limits.
            EbxTolerance.Interval = 1;
            EbxTolerance.MaxValue = SENTDecodePrsnt.MaxTolerance;
            EbxTolerance.MinValue = SENTDecodePrsnt.MinTolerance;
            // All five handlers are removed before InitHotKnob and added back after it, keeping
            // exactly one subscription each across repeated Init calls.
            EbxTolerance.EditValueOnceClicked -= EbxTolerance_EditValueOnceClicked;
            EbxTolerance.ValueChanged -= EbxTolerance_ValueChanged;
            EbxTolerance.StringFormatFunc -= Tolerance2String;
            EbxTolerance.AddClicked -= EbxTolerance_AddClicked;
            EbxTolerance.SubClicked -= EbxTolerance_SubClicked;
            ControlsHotKnob.Default.InitHotKnob(EbxTolerance);
            EbxTolerance.EditValueOnceClicked += EbxTolerance_EditValueOnceClicked;
            EbxTolerance.ValueChanged += EbxTolerance_ValueChanged;
            EbxTolerance.StringFormatFunc += Tolerance2String;
            EbxTolerance.AddClicked += EbxTolerance_AddClicked;
            EbxTolerance.SubClicked += EbxTolerance_SubClicked;

            // Plain assignment, so a repeated Init replaces this callback rather than stacking it.
            EbxTolerance.EditValueChicked = (object sender, double args) => EditPosition();
            // Rebuilds the text through Tolerance2String now that the format function is attached.
            EbxTolerance.UpdateValueString();
        }

        private void EbxTolerance_AddClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData e)
        {
            // Steps the presenter directly by one whatever Interval is; the box value follows only
            // when Update runs UpdateTolerance.
            SENTDecodePrsnt.Tolerance++;
        }

        private void EbxTolerance_SubClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData e)
        {
            SENTDecodePrsnt.Tolerance--;
        }

        private void EbxTolerance_EditValueOnceClicked(object sender, double args)
        {
            // Binds the hot knob to Tolerance with a step of 1.
            ControlsHotKnob.Default.SetHotKnob(SENTDecodePrsnt, EbxTolerance, nameof(SENTDecodePrsnt.Tolerance), 1);
        }

        private void EbxTolerance_ValueChanged(object sender, ValueTuple<double, double> args)
        {
            if (_ArgToCtrl) return;
            // Item2 is taken as the new value and truncated toward zero before storing, e.g. 2.7
            // becomes 2.
            SENTDecodePrsnt.Tolerance = (int)args.Item2;
        }

        private void EditPosition()
        {
            if (_ArgToCtrl) return;
            // Opens the number keyboard seeded with the current tolerance, its max and min, and a
            // percent unit; the result is truncated to int, and the text is rebuilt directly
            // afterwards.
            SENTDecodePrsnt.Tolerance = (int)this.ShowNumberKeyboard<SENTSetControl>(LanguageManger.Instance.GetIDMessage("SheZhiShiZhongRongCha"), "%",
                    SENTDecodePrsnt.Tolerance, SENTDecodePrsnt.MaxTolerance, SENTDecodePrsnt.MinTolerance);
            EbxTolerance.UpdateValueString();
        }

        private string Tolerance2String(double val)
        {
            // Ignores the value the box passes in and formats the presenter's Tolerance, at three
            // decimals with a percent sign, so the text tracks the presenter even before the box's
            // Value is updated.
            return SIHelper.ValueChangeToSI(SENTDecodePrsnt.Tolerance, 3, "%", 1000, false);
        }
        #endregion

        #region AinTerval
        private void InitAinTerval()
        {
            RbgPauseBit.IndexChanged -= RbgPauseBit_IndexChanged;
            // Pause bit choices use the same labeling scheme; UpdateAinTerval selects by casting
            // the enum to int, so each member's value must equal its item index.
            RbgPauseBit.ButtonItems = Enum.GetValues<PauseBit>().Select(x =>
            {
                string value = string.Empty;
                var type = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string sTemp = LanguageManger.Instance.GetIDMessage(type);
                if (type == sTemp)
                {
                    value = Properties.Resources.ResourceManager.GetString(type);
                }
                else
                {
                    value = sTemp;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = x.ToString();
                }
                return new RadioButtonItem() { Tag = x, Text = value };
            }).ToArray();
            RbgPauseBit.IndexChanged += RbgPauseBit_IndexChanged;
        }

        private void RbgPauseBit_IndexChanged(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.PauseBit = (PauseBit)RbgPauseBit.ButtonItems[RbgPauseBit.ChoosedButtonIndex].Tag;
        }
        #endregion

        #region 联动逻辑处理
        /// <summary>
        /// 获取联动解码对象
        /// </summary>
        private void GetDestinPrsnt()
        {
            // Without a SENT presenter the current link is left unchanged.
            if (SENTDecodePrsnt == null) return;
            // A trigger-side decoder links to the first SENT decoder among the channel decoders
            // and flags it as trigger; the setter then copies that decoder's settings in when the
            // link is new.
            if (SENTDecodePrsnt.IsTrigger)//是触发源解
            {
                var same = Presenter.GetChannlesDecodePrsnt().Where(x => x is SENTDecodePrsnt).Cast<SENTDecodePrsnt>().FirstOrDefault();
                if (same != null) same.IsTrigger = true;
                DestinDecodePrsnt = same;
            }
            else
            {
                // With more than one SENT channel decoder, the one for Id is linked only when
                // CheckRules finds the same Source; otherwise the link is dropped.
                if (Presenter.GetChannlesDecodePrsnt().Where(x => x is SENTDecodePrsnt).Cast<SENTDecodePrsnt>().ToList().Count > 1)
                {
                    var trigger = Presenter.GetDecodePrsnt(Id) as SENTDecodePrsnt;
                    if (trigger != null && CheckRules(trigger, SENTDecodePrsnt))
                    {
                        trigger.IsTrigger = false;
                        DestinDecodePrsnt = trigger;
                    }
                    else DestinDecodePrsnt = null;
                }
                else
                {
                    // With at most one, the decoder for Id is linked whenever it is a SENT
                    // decoder, unless it is this view's own presenter, and its trigger flag is
                    // cleared either way.
                    var trigger = Presenter.GetDecodePrsnt(Id) as SENTDecodePrsnt;
                    if (trigger != null)
                    {
                        trigger.IsTrigger = false;

                        if (trigger == SENTDecodePrsnt)
                            DestinDecodePrsnt = null;
                        else DestinDecodePrsnt = trigger;
                    }
                    else DestinDecodePrsnt = null;
                }
            }
        }

        /// <summary>
        /// 联动解码规则：解码源相同
        /// </summary>
        private bool CheckRules(SENTDecodePrsnt fisrt, SENTDecodePrsnt second)
        {
            // Null on either side counts as no match.
            if (fisrt == null || second == null) return false;
            return fisrt.Source == second.Source;
        }
        #endregion
        #endregion

        #region IView
        public void UpdateView(object presenter, string propertyName)
        {
            // Calls from another thread are queued onto the UI thread with BeginInvoke and return
            // before the controls change.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        /// <summary>
        /// True while code writes presenter values into controls; every handler guarded by it
        /// returns early while set, so those writes do not echo back into the presenter.
        /// </summary>
        private bool _ArgToCtrl = false;
        public void Update(object presenter, string propertyName)
        {
            // Before the control is created the update is dropped; Init's UpdateView fills
            // everything on load.
            if (!Created) return;
            // The caller's flag is saved and restored on both branches, because UpdateView clears
            // it on its own.
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            // The linked decoder is updated before any control is touched.
            DecodeSynchronization(propertyName);//联动同步
            if (string.IsNullOrEmpty(propertyName))
            {
                // An empty name means every view method runs.
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                // Runs the first private instance method whose UpdateProperty attribute names this
                // property; a name no method carries updates nothing.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x =>
                {
                    var att = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return att != null && att.PropertyName == propertyName;
                }).FirstOrDefault()?.Invoke(this, null);
                _ArgToCtrl = argToCtrl;
            }
        }

        public void UpdateThresholdUnit()
        {
            UpdateThreshold();
        }

        private void UpdateView()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                // Runs every attributed private update method in the order GetMethods returns
                // them, then repaints; the flag is cleared at the end rather than restored.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x =>
                    {
                        x?.Invoke(this, null);
                    });
                Refresh();
                _ArgToCtrl = false;
            }
        }

        private void DecodeSynchronization(string propertyName)
        {
            GetDestinPrsnt();//获取联动解码 
            if (DestinDecodePrsnt == null) return;
            // An empty name copies every public readable and writable property from this view's
            // presenter to the linked one, the reverse direction of the DestinDecodePrsnt setter.
            if (string.IsNullOrEmpty(propertyName))
            {
                typeof(SENTDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                        .Where(x => x.CanWrite && x.CanRead).ToList()
                        .ForEach(x => x.SetValue(DestinDecodePrsnt, x.GetValue(SENTDecodePrsnt)));
            }
            else
            {
                // Otherwise only the named property is copied, and a name matching no readable and
                // writable property copies nothing.
                var p = typeof(SENTDecodePrsnt).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null && p.CanWrite && p.CanRead)
                    p.SetValue(DestinDecodePrsnt, p.GetValue(SENTDecodePrsnt));
            }
        }


        /// <summary>
        /// 更新视图：解码源
        /// </summary>
        [UpdateProperty("Source")]
        private void UpdateSource()
        {
            CbxSource.SelectValue = SENTDecodePrsnt.Source;
            // The link is rechecked because, with several SENT decoders, it depends on CheckRules
            // finding the same Source.
            GetDestinPrsnt();
        }
        /// <summary>
        /// 更新视图：阈值
        /// </summary>
        [UpdateProperty("Threshold")]
        private void UpdateThreshold()
        {
            // Two decimals, with the presenter's Unit appended.
            BtnThreshold.Text = SIHelper.ValueChangeToSI(SENTDecodePrsnt.Threshold, 2, SENTDecodePrsnt.Unit);
        }
        /// <summary>
        /// 更新视图：极性
        /// </summary>
        [UpdateProperty("Polarity")]
        private void UpdatePolarity()
        {
            // Position of the value in Enum.GetValues order, the same order the buttons were built
            // in; a value not in that list gives -1.
            RbgPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == SENTDecodePrsnt.Polarity);
        }

        /// <summary>
        /// 更新视图：数据长度
        /// </summary>
        [UpdateProperty(nameof(DataLength))]
        private void UpdateDataLength()
        {
            CbxDataLength.SelectValue = SENTDecodePrsnt.DataLength;
        }

        /// <summary>
        /// 更新视图：模式
        /// </summary>
        [UpdateProperty(nameof(ChannelMode))]
        private void UpdateMode()
        {
            // The cast treats each ChannelMode value as its button index. The data length and fast
            // mode rows are shown only for FastChannel.
            RbgMode.ChoosedButtonIndex = (int)SENTDecodePrsnt.ChannelMode;
            LblDataLength.Visible = CbxDataLength.Visible = LblFastMode.Visible = RbgFastMode.Visible = SENTDecodePrsnt.ChannelMode == ChannelMode.FastChannel;
        }


        [UpdateProperty(nameof(FastChannelMode))]
        private void UpdateFastChannelMode()
        {
            RbgFastMode.ChoosedButtonIndex = (int)SENTDecodePrsnt.FastChannelMode;
            // In fast channel mode, the data length row stays visible only while FastChannelMode
            // is None.
            if (SENTDecodePrsnt.ChannelMode == ChannelMode.FastChannel)
            {
                CbxDataLength.Visible = LblDataLength.Visible = SENTDecodePrsnt.FastChannelMode == FastChannelMode.None;
            }
        }

        /// <summary>
        /// 更新视图：ClockTick
        /// </summary>
        [UpdateProperty(nameof(ClockTick))]
        private void UpdateSignalRate()
        {
            CbxClockTick.SelectValue = SENTDecodePrsnt.ClockTick;
            UpdateRealClockTickVisible(SENTDecodePrsnt.ClockTick == ClockTick.Custom);
        }
        /// <summary>
        /// 更新视图：RealClockTick
        /// </summary>
        [UpdateProperty("RealClockTick")]
        private void UpdateRealClockTick()
        {
            // Zero decimals with a seconds unit.
            BtnRealClockTick.Text = SIHelper.ValueChangeToSI(SENTDecodePrsnt.RealClockTick, 0, "s");
        }
        /// <summary>
        /// 更新视图：Tolerance
        /// </summary>
        [UpdateProperty("Tolerance")]
        private void UpdateTolerance()
        {
            // Skips the write and the text rebuild when the box already holds the presenter's
            // value.
            if (EbxTolerance.Value != SENTDecodePrsnt.Tolerance)
            {
                EbxTolerance.Value = SENTDecodePrsnt.Tolerance;
                EbxTolerance.UpdateValueString();
            }
        }
        /// <summary>
        /// 更新视图：AinTerval
        /// </summary>
        [UpdateProperty(nameof(PauseBit))]
        private void UpdateAinTerval()
        {
            RbgPauseBit.ChoosedButtonIndex = (int)SENTDecodePrsnt.PauseBit;
        }

        private void UpdateRealClockTickVisible(bool visible = false)
        {
            // Label and button always share visibility; called with no argument both are hidden.
            LblRealClockTick.Visible = visible;
            BtnRealClockTick.Visible = LblRealClockTick.Visible;
        }

        private double GetRealRate(ClockTick tick)
        {
            // Periods in seconds for the fixed ticks; any other member maps to -1, while Custom
            // gets translated text instead in both clock lists.
            return tick switch
            {
                ClockTick.T1 => 1E-6,
                ClockTick.T2 => 3E-6,
                ClockTick.T3 => 1E-5,
                ClockTick.T4 => 3E-5,
                ClockTick.T5 => 1E-4,
                ClockTick.T6 => 3E-4,
                _ => -1,
            };
        }
        #endregion


        #region 控件事件处理
        #region Threshold
        private void BtnThreshold_Click(object sender, EventArgs e)
        {
            // Attached to the button's DoubleClick in InitializeComponent. The keyboard is seeded
            // with the current threshold, its max and min and the presenter's Unit, at two
            // decimals.
            if (_ArgToCtrl) return;
            SENTDecodePrsnt.Threshold = this.ShowNumberKeyboard<SENTSetControl>(LanguageManger.Instance.GetIDMessage("SheZhiYuZhi"), SENTDecodePrsnt.Unit,
             SENTDecodePrsnt.Threshold, SENTDecodePrsnt.MaxThreshold, SENTDecodePrsnt.MinThreshold, 2);
        }
        #endregion

        #region RealSignalRate
        private void BtnRealSignalRate_DoubleClick(object sender, EventArgs e)
        {
            if (_ArgToCtrl) return;
            // Attached to BtnRealClockTick's DoubleClick in InitializeComponent; the keyboard is
            // seeded with the current real clock tick and its max and min, in seconds.
            SENTDecodePrsnt.RealClockTick = this.ShowNumberKeyboard<SENTSetControl>(LanguageManger.Instance.GetIDMessage("SheZhiShiZhongZhouQi"), "s",
                SENTDecodePrsnt.RealClockTick, SENTDecodePrsnt.MaxClockTick, SENTDecodePrsnt.MinClockTick);
        }
        #endregion
        #endregion
    }
}
