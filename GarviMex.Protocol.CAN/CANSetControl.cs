/*
 * A WinForms panel that edits one CAN decode presenter: signal type, preset or custom rate, one or
 * two sources, sample point and threshold. User actions in the controls write straight to the
 * presenter, and the _ArgToCtrl flag blocks those writes while code itself is setting control
 * values. Presenter notifications enter through UpdateView(object, string). They move to the UI
 * thread, copy the changed property onto a linked CAN presenter by reflection, then run the method
 * tagged with the matching UpdateProperty name. Init expects Presenter to hold a CAN presenter: it
 * resolves the link, registers the view, wires handlers once and fills every control.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCAN;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.CAN
{
    /// <summary>
    /// Settings view for one CAN decoder or trigger. A second CAN presenter, DestinDecodePrsnt, is
    /// kept in step with the one this view edits.
    /// </summary>
    [ToolboxItem(false)]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public class CANSetControl : UserControl, IProtocolView, IStylize
    {
        /// <summary>
        /// Channel whose decoder GetDestinPrsnt looks up through Presenter.GetDecodePrsnt(Id) when
        /// this view is not a trigger.
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// Hides the inherited DesignMode and asks DesignTimeHelper instead. Init and UpdateView
        /// both return at once when it is true, so the designer never reaches a presenter.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool designmode = false;
                designmode = DesignTimeHelper.InDesignMode(this);
                return designmode;
            }
        }
        /// <summary>
        /// The linked presenter. Property changes made through this view are copied onto it.
        /// </summary>
        CANDecodePrsnt _DestinDecodePrsnt;
        public CANDecodePrsnt DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            set
            {
                // Same reference means nothing to copy. Without this check the copy below would
                // rerun on every reassignment from GetDestinPrsnt.
                if (_DestinDecodePrsnt == value) return;
                _DestinDecodePrsnt = value;
                // This copy runs the other way from DecodeSynchronization: every public read/write
                // property of the new linked presenter is written into this view's own presenter.
                if (CANDecodePrsnt != null && value != null)
                {
                    // Only public instance properties that have both a getter and a setter are
                    // copied. Any other property keeps its own value on each side.
                    typeof(CANDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x =>
                    {
                        x.SetValue(CANDecodePrsnt, x.GetValue(value));
                    });
                }
            }
        }

        /// <summary>
        /// Null when Presenter is some other protocol's presenter. Most handlers dereference it
        /// without a check, so they rely on a CAN presenter being set.
        /// </summary>
        private CANDecodePrsnt CANDecodePrsnt => Presenter as CANDecodePrsnt;
        /// <summary>
        /// Init registers this view here with TryAddView, and Dispose removes it with
        /// TryRemoveView. The CAN handlers read it through CANDecodePrsnt.
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [Category("RalvoDor"), DefaultValue(typeof(bool))]
        [Browsable(true), Description("是否风格化")]
        public bool StylizeFlag { get; set; } = true;

        #region 参数

        /// <summary>
        /// True only while ReLoadSource replaces the channel lists, so the source handlers do not
        /// write a half-built selection back.
        /// </summary>
        private bool _ReLoadSource = false;

        /// <summary>
        /// 与控件交互
        /// </summary>
        bool _ArgToCtrl = false;
        /// <summary>
        /// Makes sure Init wires the control handlers only once, even though Init runs on every
        /// load and every Reload.
        /// </summary>
        bool _ConnectedCallBack = false;

        #endregion

        #region 构造函数

        /// <summary>
        /// Builds the child controls and sets their captions only. Nothing reads Presenter here, so
        /// it can be assigned after construction and before the control loads.
        /// </summary>
        public CANSetControl()
        {
            InitializeComponent();
            ReloadLang();
        }

        /// <summary>
        /// 语言变化
        /// </summary>
        private void ReloadLang()
        {
            // Each caption is fetched again from LanguageManger on every call, so a later call
            // picks up a language change. LblCustomBaud uses the same key as LblSignalRate, so
            // both show the same caption.
            LblSignalType.Text = LanguageManger.Instance.GetIDMessage("XinHaoLeiXing", "text");//信号类型
            LblSignalInput1.Text = LanguageManger.Instance.GetIDMessage("Yuan", "text");//源
            LblSignalRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv", "text");//信号速率
            lblSamplePoint.Text = LanguageManger.Instance.GetIDMessage("CaiYangDian", "text");//采样点
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi", "text");//阈值
            BtnResetSp.Text = LanguageManger.Instance.GetIDMessage("FuWei", "text");//复位
            LblCustomBaud.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv", "text");//信号速率
            LblSignalInput2.Text = LanguageManger.Instance.GetIDMessage("XinHaoShuRu2", "text");//信号输入2
        }

        /// <summary>
        /// The lists are rebuilt before Init so that the UpdateView inside Init selects values in
        /// the new lists. Calling Init again reruns the link lookup and the full control refresh,
        /// but it does not wire the handlers a second time.
        /// </summary>
        public void Reload()
        {
            ReLoadSource();
            Init();
        }
        #endregion
        /// <summary>
        /// Init runs after base.OnLoad, so the handle exists by the time values are pushed. Styling
        /// is applied last, after the controls hold their values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
            InitView();
        }

        /// <summary>
        /// Rebuilds the rate list and both source lists, and reloads captions as well. Each source
        /// entry pairs a channel's text with the channel value, and both source boxes get the same
        /// set.
        /// </summary>
        public void ReLoadSource()
        {
            //部分数据可能没有及时加载
            ReloadLang();
            // Both guards are raised because replacing a DataSource can raise
            // SelectedIndexChanged.
            _ArgToCtrl = true;
            // _ReLoadSource is set together with _ArgToCtrl. The source handlers check
            // _ReLoadSource separately, after the _ArgToCtrl test.
            _ReLoadSource = true;
            // User shows a localized caption. Any member not listed falls back to its numeric
            // value as text.
            CbxSignalRate.DataSource = Enum.GetValues<SignalRate>().Select(x => new KeyValuePair<string, object>(x switch
            {
                SignalRate.User => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),

                SignalRate.Rate10k => "10k",
                SignalRate.Rate20k => "20k",
                SignalRate.Rate33_3k => "33.3k",
                SignalRate.Rate50k => "50k",
                SignalRate.Rate62_5k => "62.5k",
                SignalRate.Rate83_3k => "83.3k",
                SignalRate.Rate100k => "100k",
                SignalRate.Rate125k => "125k",
                SignalRate.Rate1M => "1M",
                SignalRate.Rate19_2k => "19.2k",
                SignalRate.Rate38_4k => "38.4k",
                SignalRate.Rate57_6k => "57.6k",
                SignalRate.Rate115_2k => "115.2k",
                SignalRate.Rate230_4k => "230.4k",
                SignalRate.Rate250k => "250k",
                SignalRate.Rate490_8k => "490.8k",
                SignalRate.Rate500k => "500k",
                SignalRate.Rate800k => "800k",
                SignalRate.Rate921_6k => "921.6k",
                SignalRate.Rate2M => "2M",
                SignalRate.Rate3M => "3M",
                SignalRate.Rate4M => "4M",
                SignalRate.Rate5M => "5M",
                _ => ((uint)x).ToString(),
            }, x)).ToList();
            // Replaces the designer-time lists with the channels that are active now.
            CbxSignalInput1.DataSource = CANDecodePrsnt.ActivedChannels.Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            CbxSignalInput2.DataSource = CANDecodePrsnt.ActivedChannels.Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            // Both flags are cleared at the end no matter what they held when the method was
            // entered.
            _ReLoadSource = false;
            _ArgToCtrl = false;
        }

        /// <summary>
        /// Order matters here. The linked presenter is resolved and the view registered first, then
        /// handlers are wired once, and then UpdateView pushes every presenter value into the
        /// controls while _ArgToCtrl blocks writes back.
        /// </summary>
        private void Init()
        {
            // In the designer there is no presenter to read, so nothing is linked, wired or
            // updated.
            if (DesignMode) return;
            _ArgToCtrl = true;
            // The link is resolved before the view registers and before any value is pushed, so
            // the first UpdateView already copies toward the correct linked presenter.
            GetDestinPrsnt();
            Presenter?.TryAddView(this);
            if (!_ConnectedCallBack)
            {
                InitHotKnob();
                InitSignalType();
                InitSignalRate();
                InitSignalInput1();
                InitSignalInput2();
                SetSamplePoint();
                SetBtnResetSp();
                InitSDAThreshold();
                InitRealCustomSignalRate();
                _ConnectedCallBack = true;
            }
            // UpdateView raises _ArgToCtrl itself and clears it when done. The assignment that
            // follows only confirms the false state.
            UpdateView();
            _ArgToCtrl = false;
        }

        /// <summary>
        /// Walks this control and all of its children so that the default theme reaches every inner
        /// control. The ! only silences the nullable warning.
        /// </summary>
        private void InitView()
        {
            //更新所有内部控件主题
            DefaultStyleManager.Instance!.RegisterControlRecursion(this);
        }

        /// <summary>
        /// Decides which presenter receives this view's changes. A trigger view links to the first
        /// CAN decoder found and marks it as a trigger. A decoder view with more than one CAN
        /// decoder links only when its channel's decoder shares Source1. With one CAN decoder it
        /// links to that decoder unless it is this same presenter, so nothing is ever linked to
        /// itself.
        /// </summary>
        private void GetDestinPrsnt()
        {
            // With no CAN presenter set, the method returns and leaves any earlier link untouched.
            if (CANDecodePrsnt == null) return;
            if (CANDecodePrsnt.IsTrigger)
            {
                // Takes the first CAN presenter in the order GetChannlesDecodePrsnt returns them.
                // That presenter's IsTrigger is set only when one is found, and the link becomes
                // null otherwise.
                var destin = Presenter.GetChannlesDecodePrsnt().Where(x => x is CANDecodePrsnt).Cast<CANDecodePrsnt>().FirstOrDefault();
                if (destin != null)
                    destin.IsTrigger = true;
                DestinDecodePrsnt = destin;
            }
            else
            {
                // For example, with CAN decoders on two channels, the decoder for Id is linked
                // only when its Source1 equals this presenter's Source1. A mismatch clears the
                // link.
                if (Presenter.GetChannlesDecodePrsnt().Where(x => x is CANDecodePrsnt).Cast<CANDecodePrsnt>().ToList().Count > 1)
                {
                    //找及这个通道的协议解码数据类
                    var selfP = Presenter.GetDecodePrsnt(Id) as CANDecodePrsnt;
                    if (selfP != null && selfP.Source1 == CANDecodePrsnt.Source1)
                    {
                        selfP.IsTrigger = false;
                        DestinDecodePrsnt = selfP;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
                else
                {
                    var selfP = Presenter.GetDecodePrsnt(Id) as CANDecodePrsnt;
                    if (selfP != null)
                    {
                        selfP.IsTrigger = false;
                        var trigP = Presenter.GetChannlesDecodePrsnt().Where(x => x is CANDecodePrsnt).Cast<CANDecodePrsnt>().FirstOrDefault();
                        // This is a reference comparison. If the decoder for Id is the very
                        // presenter being edited, no link is kept.
                        if (selfP == CANDecodePrsnt)
                            DestinDecodePrsnt = null;
                        else
                            DestinDecodePrsnt = selfP;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
            }
        }

        /// <summary>
        /// Pushes this presenter's values to the linked one. An empty name copies all public
        /// read/write properties. A name that is not a readable and writable property copies
        /// nothing.
        /// </summary>
        private void DecodeSynchronization(string propertyName)
        {
            // The link is looked up again before every copy, so a change of sources or decoders
            // since the last call is already reflected.
            GetDestinPrsnt();
            if (DestinDecodePrsnt == null) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                //全部更新
                typeof(CANDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x =>
                {
                    x.SetValue(DestinDecodePrsnt, x.GetValue(CANDecodePrsnt));
                });
            }
            else
            {
                // Unlike the full copy above, this lookup also finds non-public properties. A
                // changed non-public property is therefore copied too, as long as it has both
                // accessors.
                var info = typeof(CANDecodePrsnt).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (info != null && info.CanWrite && info.CanRead)
                {
                    info.SetValue(DestinDecodePrsnt, info.GetValue(CANDecodePrsnt));
                }

            }
        }

        //主界面直接调用这个更新，所以加上控件释放判断
        public void UpdateView(object presenter, string propertyName)
        {
            //如果当前不是此句柄创建的控件
            if (this.InvokeRequired)
            {
                // Presenter notifications can arrive off the UI thread. BeginInvoke queues the
                // update without blocking the caller.
                this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                // Already on the UI thread, so the update runs synchronously before UpdateView
                // returns.
                Update(presenter, propertyName);
            }
        }

        private void Update(object presenter, string propertyName)
        {
            // Skips updates before the handle exists or after it is destroyed, because a handle is
            // needed to touch the child controls.
            if (this.Created == false) return;
            // The caller's flag is saved and then restored after the update. This lets Update run
            // inside Init or another update without dropping that caller's guard early.
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            // The copy to the linked presenter runs before any control is touched. With an empty
            // name it copies every property.
            DecodeSynchronization(propertyName);
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                //没有固定的对象，更新所有的属性
                _ArgToCtrl = argToCtrl;
            }
            else
            {

                // Only the first non-public method whose UpdateProperty name matches is run. A
                // property with no such method updates no control.
                this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x =>
                {
                    var attr = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return (attr != null && attr.PropertyName == propertyName);
                }).FirstOrDefault()?.
                Invoke(this, null);
                _ArgToCtrl = argToCtrl;
            }
        }

        //发生单位变化
        public void UpdateThresholdUnit()
        {
            // Only the threshold text is rewritten, because it is the one control that shows
            // SDAUnit.
            UpdateSDAThreshold();
        }

        /// <summary>
        /// Pushes every presenter value into the controls, then repaints with Refresh.
        /// </summary>
        private void UpdateView()
        {
            if (DesignMode) return;
            _ArgToCtrl = true;
            // Runs every UpdateProperty method, so each method has to be safe to call at any time.
            this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => x?.Invoke(this, null));
            Refresh();
            _ArgToCtrl = false;
        }

        #region 信号类型
        private void InitSignalType()
        {
            // Removing before adding keeps a repeated call from attaching a second handler.
            CbxSignalType.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxSignalType_SelectedIndexChanged);
            // Only CAN and FD are offered, even though the enum has more members.
            CbxSignalType.DataSource = Enum.GetValues<SignalType>().Select(x => new KeyValuePair<string, object>(x.ToString(), x)).Where(
                x => ((SignalType)x.Value == SignalType.CAN) ||
                ((SignalType)x.Value == SignalType.FD)).ToList();
            CbxSignalType.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxSignalType_SelectedIndexChanged);
        }

        /// <summary>
        /// SelectValue is cast straight to SignalType, so the list must hold SignalType values.
        /// InitSignalType makes sure it does.
        /// </summary>
        private void CbxSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _ArgToCtrl is raised while code sets the selection, so only user picks reach the
            // presenter.
            if (!_ArgToCtrl)
                CANDecodePrsnt.SignalType = (SignalType)CbxSignalType.SelectValue!;
        }
        #endregion

        #region 信号速率
        /// <summary>
        /// Builds the same list as ReLoadSource. For example, Rate33_3k shows "33.3k", while User
        /// shows text looked up through the key taken from its enum description.
        /// </summary>
        private void InitSignalRate()
        {
            CbxSignalRate.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxSignalRate_SelectedIndexChanged);
            CbxSignalRate.DataSource = Enum.GetValues<SignalRate>().Select(x => new KeyValuePair<string, object>(x switch
            {
                SignalRate.User => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),

                SignalRate.Rate10k => "10k",
                SignalRate.Rate20k => "20k",

                SignalRate.Rate33_3k => "33.3k",
                SignalRate.Rate50k => "50k",
                SignalRate.Rate62_5k => "62.5k",
                SignalRate.Rate83_3k => "83.3k",

                SignalRate.Rate100k => "100k",
                SignalRate.Rate125k => "125k",
                SignalRate.Rate1M => "1M",

                SignalRate.Rate19_2k => "19.2k",
                SignalRate.Rate38_4k => "38.4k",
                SignalRate.Rate57_6k => "57.6k",
                SignalRate.Rate115_2k => "115.2k",
                SignalRate.Rate230_4k => "230.4k",

                SignalRate.Rate250k => "250k",
                SignalRate.Rate490_8k => "490.8k",
                SignalRate.Rate500k => "500k",
                SignalRate.Rate800k => "800k",
                SignalRate.Rate921_6k => "921.6k",

                SignalRate.Rate2M => "2M",
                SignalRate.Rate3M => "3M",
                SignalRate.Rate4M => "4M",
                SignalRate.Rate5M => "5M",
                _ => ((uint)x).ToString(),
            }, x)).ToList();
            CbxSignalRate.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxSignalRate_SelectedIndexChanged);
        }


        private void CbxSignalRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                var rate = (SignalRate)CbxSignalRate.SelectValue!;
                // The custom-rate box is shown before the presenter changes, so a User choice is
                // visible at once.
                SetCustomBaudVisibility(rate == SignalRate.User);
                CANDecodePrsnt.SignalRate = rate;
            }

        }

        //设置源1
        private void InitSignalInput1()
        {
            CbxSignalInput1.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxSignalInput1_SelectedIndexChanged);
            // Init wires the handler around this list. A later ReLoadSource replaces it with the
            // ActivedChannels pairs.
            CbxSignalInput1.DataSource = CANDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSignalInput1.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxSignalInput1_SelectedIndexChanged);
        }

        private void CbxSignalInput1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Ignores the selection churn while the channel lists are being rebuilt.
                if (_ReLoadSource) return;
                // The value is cast to ChannelId, so every entry in the list must carry a
                // ChannelId value.
                CANDecodePrsnt.Source1 = (ChannelId)CbxSignalInput1.SelectValue!;//设置通道源
                // The threshold text is refreshed because its unit is read from the presenter, and
                // that may depend on the source.
                UpdateSDAThreshold();
                // Runs after Source1 is stored, so the link lookup compares against the new
                // source.
                SourceChanged();
            }
        }

        //设置源2
        private void InitSignalInput2()
        {
            CbxSignalInput2.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxSignalInput2_SelectedIndexChanged);
            CbxSignalInput2.DataSource = CANDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSignalInput2.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxSignalInput2_SelectedIndexChanged);
        }

        private void CbxSignalInput2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                if (_ReLoadSource) return;
                // Source2 takes no part in the link match, but the link is still looked up again
                // afterwards.
                CANDecodePrsnt.Source2 = (ChannelId)CbxSignalInput2.SelectValue!;//设置通道源
                SourceChanged();
            }
        }

        /// <summary>
        /// 显示或隐藏自定义速率
        /// </summary>
        private void SetCustomBaudVisibility(bool visibility = false)
        {
            // The label and its button are always shown or hidden together. Calling with no
            // argument hides both.
            BtnCustomBaud.Visible = visibility;
            LblCustomBaud.Visible = visibility;
        }


        /// <summary>
        /// 数据源变化了，需要更新一下联动的触发源参数
        /// </summary>
        void SourceChanged()
        {
            // Changing the source can change which decoder is linked.
            GetDestinPrsnt();
        }

        #endregion

        //采样点
        void SetSamplePoint()
        {
            //所有的参数都默认有事件，主要分时间变化和生效。生效值可能对器件选项有影响
            EbxSamplePoint.EditValueOnceClicked -= EbxSamplePoint_EditValueOnceClicked;
            EbxSamplePoint.ValueChanged -= EbxSamplePoint_ValueChanged;
            EbxSamplePoint.EditValueChicked -= EbxSamplePoint_EditValueChicked;

            // The box is registered with the hot knob after its old handlers are removed and
            // before any are attached again.
            ControlsHotKnob.Default.InitHotKnob(EbxSamplePoint);
            EbxSamplePoint.EditValueOnceClicked += EbxSamplePoint_EditValueOnceClicked;
            // Step of 1 overrides the designer value of 0.1. This matches the integer SamplePoint.
            EbxSamplePoint.Interval = 1;
            // The limits come from the presenter, so manual entry and the spin buttons share one
            // range.
            EbxSamplePoint.MaxValue = CANDecodePrsnt.MaxSamplePoint;
            // Init wires handlers only once per control, so these limits are read only at that
            // time. A later change to MaxSamplePoint or MinSamplePoint does not reach the box.
            EbxSamplePoint.MinValue = CANDecodePrsnt.MinSamplePoint;
            EbxSamplePoint.ValueChanged += EbxSamplePoint_ValueChanged;

            // These lambdas are not removed before being added, unlike the named handlers. They
            // stay single only because SetSamplePoint runs once per control.
            EbxSamplePoint.AddClicked += (_, _) =>
            {
                // Only the presenter changes here. The box shows the new number when
                // UpdateSamplePoint runs, and that runs through the tagged update path.
                CANDecodePrsnt.SamplePoint++;
            };
            EbxSamplePoint.SubClicked += (_, _) =>
            {
                CANDecodePrsnt.SamplePoint--;
            };
            // Shows the value with a % suffix, using SIHelper with 3 digits and base 1000.
            EbxSamplePoint.StringFormatFunc = (val) => SIHelper.ValueChangeToSI(val, 3, "%", 1000, false);
            EbxSamplePoint.EditValueChicked += EbxSamplePoint_EditValueChicked;
            // Formats the current value at once so the % text shows before any update arrives.
            EbxSamplePoint.UpdateValueString();
        }

        private void EbxSamplePoint_EditValueOnceClicked(object? sender, double args)
        {
            // Hands the SamplePoint property to the hot knob with a step of 1.
            ControlsHotKnob.Default.SetHotKnob(CANDecodePrsnt, EbxSamplePoint, nameof(CANDecodePrsnt.SamplePoint), 1);
        }

        private void EbxSamplePoint_ValueChanged(object? sender, (double Old, double New) args)
        {
            if (_ArgToCtrl == false)
            {
                // The double value is truncated to an integer. For example, 62.9 becomes 62.
                CANDecodePrsnt.SamplePoint = (Int32)args.New;
                // The text is formatted again right away, so the % form shows even if no update
                // comes back.
                EbxSamplePoint.UpdateValueString();
            }
        }

        private void EbxSamplePoint_EditValueChicked(object? sender, double args)
        {
            // The sample point is edited through the on-screen keyboard. The hot knob is given the
            // box on a single click instead.
            EditPosition();
        }

        private void EditPosition()
        {
            if (_ArgToCtrl == false)
            {
                // The keyboard is given the current value and the presenter's max and min, in that
                // order. The result is truncated to an integer.
                CANDecodePrsnt.SamplePoint = (int)KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiCaiYangDian", "text"),
                    "%", CANDecodePrsnt.SamplePoint, CANDecodePrsnt.MaxSamplePoint, CANDecodePrsnt.MinSamplePoint);
                // The keyboard returns a double, and the cast truncates it, so 50.7 is stored as
                // 50.
                EbxSamplePoint.UpdateValueString();
            }
        }

        /// <summary>
        /// Removing the handler and then adding it leaves exactly one handler attached, however
        /// many times this runs.
        /// </summary>
        void SetBtnResetSp()
        {
            BtnResetSp.Click -= new EventHandler(BtnResetSp_Click);
            BtnResetSp.Click += new EventHandler(BtnResetSp_Click);
        }

        private void BtnResetSp_Click(object? sender, EventArgs e)
        {
            if (_ArgToCtrl == false)
            {
                // Reset means the minimum sample point, not a separate default.
                CANDecodePrsnt.SamplePoint = CANDecodePrsnt.MinSamplePoint;

                // Only the formatted text is refreshed here. The numeric value of the box follows
                // through UpdateSamplePoint.
                EbxSamplePoint.UpdateValueString();
            }
        }


        //初始化快捷旋钮配置
        void InitHotKnob()
        {
            BtnSDAThreshold.Click -= new EventHandler(BtnSDAThreshold_Click);
            BtnCustomBaud.Click -= new EventHandler(BtnCustomBaud_Click);

            // Registers both buttons with the hot knob before their click handlers are attached.
            ControlsHotKnob.Default.InitHotKnob(BtnSDAThreshold, BtnCustomBaud);

            BtnSDAThreshold.Click += new EventHandler(BtnSDAThreshold_Click);
            BtnCustomBaud.Click += new EventHandler(BtnCustomBaud_Click);
        }

        private void BtnCustomBaud_Click(object? sender, EventArgs e)
        {
            // The knob changes CustomSignalRate in steps of 20 bps.
            ControlsHotKnob.Default.SetHotKnob(this.CANDecodePrsnt, this.BtnCustomBaud, nameof(CANDecodePrsnt.CustomSignalRate), 20);

        }

        /// <summary>
        /// A single click only hands the property to the knob. Typing a value needs the
        /// double-click handler.
        /// </summary>
        private void BtnSDAThreshold_Click(object? sender, EventArgs e)
        {
            // The knob changes SDAThreshold in steps of 0.02, in the unit given by SDAUnit.
            ControlsHotKnob.Default.SetHotKnob(this.CANDecodePrsnt, this.BtnSDAThreshold, nameof(CANDecodePrsnt.SDAThreshold), 0.02);
        }

        //阈值设置
        void InitSDAThreshold()
        {
            // Uses the same formatting as UpdateSDAThreshold: 2 digits, SDAUnit, base 1000. The
            // button shows a value before the first update arrives.
            BtnSDAThreshold.DoubleClick -= new EventHandler(BtnSDAThreshold_Click1);
            BtnSDAThreshold.Text = SIHelper.ValueChangeToSI(CANDecodePrsnt.SDAThreshold, 2, CANDecodePrsnt.SDAUnit, 1000, true);
            BtnSDAThreshold.DoubleClick += new EventHandler(BtnSDAThreshold_Click1);
        }

        /// <summary>
        /// Unlike the sample point handlers, this one does not check _ArgToCtrl. The keyboard
        /// result, limited to the presenter's threshold range, is written to the presenter as is.
        /// </summary>
        private void BtnSDAThreshold_Click1(object? sender, EventArgs e)
        {

            // Entry is limited to MaxThreshold and MinThreshold and uses 2 decimal places.
            CANDecodePrsnt.SDAThreshold = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiYuZhi", "text"),//设置阈值
                CANDecodePrsnt.SDAUnit,
                CANDecodePrsnt.SDAThreshold,
                CANDecodePrsnt.MaxThreshold,
                CANDecodePrsnt.MinThreshold, 2);
        }

        /// <summary>
        /// Opens the keyboard with the current custom rate. The min and max follow it, in the order
        /// the other keyboard calls use.
        /// </summary>
        void SetCustomSignalRate()
        {
            // The entered value is truncated to a whole bps and limited to MaxSignalRate and
            // MinSignalRate.
            CANDecodePrsnt.CustomSignalRate = (long)KeyboardToolkit.ShowNumberKeyboard(this,
                LanguageManger.Instance.GetIDMessage("SheZhiZiDingYiXinHaoSuLv", "text"),//设置自定义信号速率
                "bps",
                CANDecodePrsnt.CustomSignalRate,
                CANDecodePrsnt.MaxSignalRate,
                CANDecodePrsnt.MinSignalRate);

        }

        void InitRealCustomSignalRate()
        {
            BtnCustomBaud.DoubleClick -= new EventHandler(BtnCustomBaud_Click1);
            BtnCustomBaud.DoubleClick += new EventHandler(BtnCustomBaud_Click1);
        }

        /// <summary>
        /// Double-clicking the custom-rate button opens the keyboard. A single click hands the
        /// value to the hot knob instead.
        /// </summary>
        private void BtnCustomBaud_Click1(object? sender, EventArgs e)
        {
            SetCustomSignalRate();
        }

        [UpdateProperty(nameof(CANDecodePrsnt.SignalType))]
        private void UpdateSignalType()
        {
            // The ! only silences the nullable warning. A null presenter still fails at this
            // point.
            CbxSignalType.SelectValue = CANDecodePrsnt!.SignalType;
            //如果是双通道下则显示
            LblSignalInput2.Visible = CANDecodePrsnt.SignalType == SignalType.Differential;
            CbxSignalInput2.Visible = LblSignalInput2.Visible;
        }

        [UpdateProperty(nameof(CANDecodePrsnt.SamplePoint))]
        private void UpdateSamplePoint()
        {
            // Runs under _ArgToCtrl, so the ValueChanged this raises does not write back to the
            // presenter.
            EbxSamplePoint.Value = CANDecodePrsnt.SamplePoint;
            EbxSamplePoint.UpdateValueString();

        }

        [UpdateProperty(nameof(CANDecodePrsnt.SignalRate))]
        private void UpdateSignalRate()
        {
            // This keeps the custom-rate row visible only when the User rate is selected, matching
            // the selection handler.
            if (CANDecodePrsnt.SignalRate == SignalRate.User)
            {
                SetCustomBaudVisibility(true);
            }
            else
            {
                SetCustomBaudVisibility(false);
            }

            // The row is made visible before the selection is set. The handler that fires then
            // does nothing, because _ArgToCtrl is raised.
            CbxSignalRate.SelectValue = CANDecodePrsnt.SignalRate;
        }

        [UpdateProperty(nameof(CANDecodePrsnt.SDAThreshold))]
        private void UpdateSDAThreshold()
        {
            BtnSDAThreshold.Text = SIHelper.ValueChangeToSI(CANDecodePrsnt.SDAThreshold, 2, CANDecodePrsnt.SDAUnit, 1000, true);
        }

        [UpdateProperty(nameof(CANDecodePrsnt.Source1))]
        private void UpdateSignalInput1()
        {
            // Selecting the source is followed by a new link lookup, because the link depends on
            // Source1.
            CbxSignalInput1.SelectValue = CANDecodePrsnt.Source1;
            //数据源变化了，需要更新一下联动的触发源参数
            GetDestinPrsnt();
        }

        [UpdateProperty(nameof(CANDecodePrsnt.Source2))]
        private void UpdateSignalInput2()
        {
            CbxSignalInput2.SelectValue = CANDecodePrsnt.Source2;
            //数据源变化了，需要更新一下联动的触发源参数
            GetDestinPrsnt();
        }

        /// <summary>
        /// Maps the custom rate back to a preset when the rate map has an entry whose value equals
        /// it. For example, if the entry with key 7 holds the current rate, the member at index 7
        /// is selected and the custom row hides. Otherwise the row stays visible with User
        /// selected.
        /// </summary>
        [UpdateProperty(nameof(CANDecodePrsnt.CustomSignalRate))]
        private void UpdateCustomSignalRate()
        {
            // -1 means no preset matches the custom rate.
            int addr = -1;
            foreach (var item in CANDecodePrsnt.SignalRateMap)
            {
                // The first matching entry wins, in the map's enumeration order.
                if (item.Value == CANDecodePrsnt.CustomSignalRate)
                {
                    // The key is used as a position in the SignalRate member array, not as an enum
                    // value. For example, a matching key of 3 selects the fourth declared member.
                    addr = Convert.ToInt32(item.Key);
                    break;
                }
            }

            // A key of 0 is treated the same as no match, so that case falls back to User.
            if (addr > 0)
            {
                // Enum.GetValues returns members sorted by their underlying value, so the index
                // counts in that order.
                CbxSignalRate.SelectValue = Enum.GetValues<SignalRate>()[addr];
                SetCustomBaudVisibility(false);
            }
            else
            {
                CbxSignalRate.SelectValue = SignalRate.User;
                SetCustomBaudVisibility(true);
            }

            // The rate is shown with a bps suffix, 2 digits and base 1000.
            BtnCustomBaud.Text = SIHelper.ValueChangeToSI(CANDecodePrsnt.CustomSignalRate, 2, "bps", 1000, true);
        }



        /// <summary>
        /// Used by the DebuggerDisplay attribute on the class, so the debugger shows the ToString
        /// text.
        /// </summary>
        private string GetDebuggerDisplay()
        {
            return ToString();
        }

        #region 组件设计器生成的代码

        private IContainer components = null;

        private GarviMexLabel LblSignalType;
        private SelectComboBox CbxSignalType;
        private GarviMexLabel LblSignalInput1;
        private SelectComboBox CbxSignalInput1;
        private GarviMexLabel LblSignalRate;
        private SelectComboBox CbxSignalRate;
        private GarviMexLabel LblCustomBaud;
        /// <summary>
        /// Single click gives CustomSignalRate to the hot knob, and double click opens the
        /// keyboard. It is visible only while the User rate is selected.
        /// </summary>
        private GarviMexIconButton BtnCustomBaud;
        private GarviMexLabel lblSamplePoint;
        /// <summary>
        /// Edits SamplePoint. Its step, limits and % formatting are set in SetSamplePoint,
        /// replacing the values from InitializeComponent.
        /// </summary>
        private TouchNeb EbxSamplePoint;
        private GarviMexIconButton BtnResetSp;
        private GarviMexLabel LblThreshold;
        /// <summary>
        /// Single click gives SDAThreshold to the hot knob, and double click opens the keyboard.
        /// Its text is rewritten whenever the threshold or its unit changes.
        /// </summary>
        private GarviMexIconButton BtnSDAThreshold;
        /// <summary>
        /// Hidden unless the presenter's signal type is Differential, together with
        /// LblSignalInput2.
        /// </summary>
        private SelectComboBox CbxSignalInput2;
        private GarviMexLabel LblSignalInput2;

        protected override void Dispose(bool disposing)
        {
            // The view is removed from the presenter on every Dispose call, including
            // finalizer-driven calls where disposing is false.
            Presenter?.TryRemoveView(this);
            // Only the components container is disposed here. The child controls are disposed by
            // base.Dispose, because they sit in Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout and styles only. The combo box lists and item texts, and the sample
        /// point's step and limits, are replaced when Init and ReLoadSource run.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt3 = new DefaultHighlightPrompt();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CANSetControl));
            DefaultHighlightPrompt defaultHighlightPrompt4 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt5 = new DefaultHighlightPrompt();
            GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMexNumericEditBox.ButtonStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMexNumericEditBox.ButtonStyle buttonStyle2 = new GarviMexNumericEditBox.ButtonStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle4 = new GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle5 = new GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle6 = new GarviMexNumericEditBox.ButtonBaseStyle();
            DefaultHighlightPrompt defaultHighlightPrompt6 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt7 = new DefaultHighlightPrompt();
            LblSignalType = new GarviMexLabel();
            LblSignalInput1 = new GarviMexLabel();
            LblSignalRate = new GarviMexLabel();
            CbxSignalInput1 = new SelectComboBox();
            CbxSignalRate = new SelectComboBox();
            lblSamplePoint = new GarviMexLabel();
            CbxSignalType = new SelectComboBox();
            LblThreshold = new GarviMexLabel();
            BtnSDAThreshold = new GarviMexIconButton();
            BtnResetSp = new GarviMexIconButton();
            EbxSamplePoint = new TouchNeb();
            LblCustomBaud = new GarviMexLabel();
            BtnCustomBaud = new GarviMexIconButton();
            CbxSignalInput2 = new SelectComboBox();
            LblSignalInput2 = new GarviMexLabel();
            SuspendLayout();
            // 
            // LblSignalType
            // 
            LblSignalType.BackColor = Color.Empty;
            LblSignalType.BorderColor = Color.Black;
            LblSignalType.BorderThickness = 0;
            LblSignalType.CornerRadius = 0;
            LblSignalType.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblSignalType.HighlightPrompt = defaultHighlightPrompt1;
            LblSignalType.LanguagePattern = LanguagePattern.None;
            LblSignalType.Location = new Point(10, 10);
            LblSignalType.MultyLineFlag = false;
            LblSignalType.Name = "LblSignalType";
            LblSignalType.Size = new Size(130, 23);
            LblSignalType.StyleFlags = StyleFlag.Default;
            LblSignalType.StylizeFlag = true;
            LblSignalType.TabIndex = 5;
            LblSignalType.TextAlign = ContentAlignment.MiddleLeft;
            LblSignalType.Token = null;
            // 
            // LblSignalInput1
            // 
            LblSignalInput1.BackColor = Color.Empty;
            LblSignalInput1.BorderColor = Color.Black;
            LblSignalInput1.BorderThickness = 0;
            LblSignalInput1.CornerRadius = 0;
            LblSignalInput1.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblSignalInput1.HighlightPrompt = defaultHighlightPrompt2;
            LblSignalInput1.LanguagePattern = LanguagePattern.None;
            LblSignalInput1.Location = new Point(10, 88);
            LblSignalInput1.MultyLineFlag = false;
            LblSignalInput1.Name = "LblSignalInput1";
            LblSignalInput1.Size = new Size(116, 23);
            LblSignalInput1.StyleFlags = StyleFlag.Default;
            LblSignalInput1.StylizeFlag = true;
            LblSignalInput1.TabIndex = 7;
            LblSignalInput1.TextAlign = ContentAlignment.MiddleLeft;
            LblSignalInput1.Token = null;
            // 
            // LblSignalRate
            // 
            LblSignalRate.BackColor = Color.Empty;
            LblSignalRate.BorderColor = Color.Black;
            LblSignalRate.BorderThickness = 0;
            LblSignalRate.CornerRadius = 0;
            LblSignalRate.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblSignalRate.HighlightPrompt = defaultHighlightPrompt3;
            LblSignalRate.LanguagePattern = LanguagePattern.None;
            LblSignalRate.Location = new Point(307, 88);
            LblSignalRate.MultyLineFlag = false;
            LblSignalRate.Name = "LblSignalRate";
            LblSignalRate.Size = new Size(130, 23);
            LblSignalRate.StyleFlags = StyleFlag.Default;
            LblSignalRate.StylizeFlag = true;
            LblSignalRate.TabIndex = 8;
            LblSignalRate.TextAlign = ContentAlignment.MiddleLeft;
            LblSignalRate.Token = null;
            // 
            // CbxSignalInput1
            // 
            CbxSignalInput1.BackColor = Color.FromArgb(53, 54, 58);
            CbxSignalInput1.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSignalInput1.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalInput1.DataSource");
            CbxSignalInput1.ExtText = "";
            CbxSignalInput1.Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxSignalInput1.ForeColor = Color.White;
            CbxSignalInput1.ImeMode = ImeMode.NoControl;
            CbxSignalInput1.Items = new string[] { "C1", "C2", "C3", "C4" };
            CbxSignalInput1.Location = new Point(10, 116);
            CbxSignalInput1.Name = "CbxSignalInput1";
            CbxSignalInput1.SelectIndex = 0;
            CbxSignalInput1.SelectValue = 0;
            CbxSignalInput1.Size = new Size(130, 30);
            CbxSignalInput1.StyleFlags = StyleFlag.Default;
            CbxSignalInput1.StylizeFlag = true;
            CbxSignalInput1.TabIndex = 9;
            // 
            // CbxSignalRate
            // 
            CbxSignalRate.BackColor = Color.FromArgb(53, 54, 58);
            CbxSignalRate.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSignalRate.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalRate.DataSource");
            CbxSignalRate.ExtText = "";
            CbxSignalRate.Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxSignalRate.ForeColor = Color.White;
            CbxSignalRate.ImeMode = ImeMode.NoControl;
            CbxSignalRate.Items = new string[] { "10Kbps", "20Kbps", "33.3Kbps", "50Kbps", "62.5Kbps", "83.3Kbps", "100Kbps", "125Kbps", "1Mbps" };
            CbxSignalRate.Location = new Point(307, 116);
            CbxSignalRate.Name = "CbxSignalRate";
            CbxSignalRate.SelectIndex = 0;
            CbxSignalRate.SelectValue = 0;
            CbxSignalRate.Size = new Size(130, 30);
            CbxSignalRate.StyleFlags = StyleFlag.Default;
            CbxSignalRate.StylizeFlag = true;
            CbxSignalRate.TabIndex = 10;
            // 
            // lblSamplePoint
            // 
            lblSamplePoint.BackColor = Color.Empty;
            lblSamplePoint.BorderColor = Color.Black;
            lblSamplePoint.BorderThickness = 0;
            lblSamplePoint.CornerRadius = 0;
            lblSamplePoint.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lblSamplePoint.HighlightPrompt = defaultHighlightPrompt4;
            lblSamplePoint.LanguagePattern = LanguagePattern.None;
            lblSamplePoint.Location = new Point(10, 244);
            lblSamplePoint.MultyLineFlag = false;
            lblSamplePoint.Name = "lblSamplePoint";
            lblSamplePoint.Size = new Size(140, 23);
            lblSamplePoint.StyleFlags = StyleFlag.Default;
            lblSamplePoint.StylizeFlag = true;
            lblSamplePoint.TabIndex = 13;
            lblSamplePoint.TextAlign = ContentAlignment.MiddleLeft;
            lblSamplePoint.Token = null;
            // 
            // CbxSignalType
            // 
            CbxSignalType.BackColor = Color.FromArgb(53, 54, 58);
            CbxSignalType.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSignalType.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalType.DataSource");
            CbxSignalType.ExtText = "";
            CbxSignalType.Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxSignalType.ForeColor = Color.White;
            CbxSignalType.ImeMode = ImeMode.NoControl;
            CbxSignalType.Items = new string[] { "C1", "C2", "C3", "C4" };
            CbxSignalType.Location = new Point(10, 38);
            CbxSignalType.Name = "CbxSignalType";
            CbxSignalType.SelectIndex = 0;
            CbxSignalType.SelectValue = 0;
            CbxSignalType.Size = new Size(130, 30);
            CbxSignalType.StyleFlags = StyleFlag.Default;
            CbxSignalType.StylizeFlag = true;
            CbxSignalType.TabIndex = 20;
            // 
            // LblThreshold
            // 
            LblThreshold.BackColor = Color.Empty;
            LblThreshold.BorderColor = Color.Black;
            LblThreshold.BorderThickness = 0;
            LblThreshold.CornerRadius = 0;
            LblThreshold.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblThreshold.HighlightPrompt = defaultHighlightPrompt5;
            LblThreshold.LanguagePattern = LanguagePattern.None;
            LblThreshold.Location = new Point(10, 166);
            LblThreshold.MultyLineFlag = false;
            LblThreshold.Name = "LblThreshold";
            LblThreshold.Size = new Size(140, 23);
            LblThreshold.StyleFlags = StyleFlag.Default;
            LblThreshold.StylizeFlag = true;
            LblThreshold.TabIndex = 21;
            LblThreshold.TextAlign = ContentAlignment.MiddleLeft;
            LblThreshold.Token = null;
            // 
            // BtnSDAThreshold
            // 
            BtnSDAThreshold.BackColor = Color.Transparent;
            BtnSDAThreshold.BorderColor = Color.Black;
            BtnSDAThreshold.BorderThickness = 1;
            BtnSDAThreshold.CornerRadius = 0;
            BtnSDAThreshold.Cursor = Cursors.Hand;
            BtnSDAThreshold.DaskArray = null;
            BtnSDAThreshold.DropKey = Keys.Space;
            BtnSDAThreshold.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            BtnSDAThreshold.ForeColor = SystemColors.ActiveCaptionText;
            BtnSDAThreshold.Height = 36;
            BtnSDAThreshold.Icon = null;
            BtnSDAThreshold.IconOffset = 10;
            BtnSDAThreshold.IconSize = new Size(24, 24);
            BtnSDAThreshold.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSDAThreshold.IsChoosed = false;
            BtnSDAThreshold.IsIndicatorShow = false;
            BtnSDAThreshold.LanguagePattern = LanguagePattern.None;
            BtnSDAThreshold.Location = new Point(10, 194);
            BtnSDAThreshold.MouseinBackColor = Color.Transparent;
            BtnSDAThreshold.MouseinBorderColor = Color.Blue;
            BtnSDAThreshold.MouseInBorderThickness = 1;
            BtnSDAThreshold.MouseinForeColor = Color.Blue;
            BtnSDAThreshold.MouseinSvgForeColor = Color.Blue;
            BtnSDAThreshold.Name = "BtnSDAThreshold";
            BtnSDAThreshold.PressedBackColor = Color.Gray;
            BtnSDAThreshold.PressedBorderColor = Color.Blue;
            BtnSDAThreshold.PressedBorderThickness = 1;
            BtnSDAThreshold.PressedForeColor = Color.Blue;
            BtnSDAThreshold.PressedSvgForeColor = Color.Blue;
            BtnSDAThreshold.Size = new Size(130, 36);
            BtnSDAThreshold.StyleFlags = StyleFlag.Default;
            BtnSDAThreshold.StylizeFlag = true;
            BtnSDAThreshold.SVGForeColor = Color.Black;
            BtnSDAThreshold.SVGPath = "";
            BtnSDAThreshold.TabIndex = 22;
            BtnSDAThreshold.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // BtnResetSp
            // 
            BtnResetSp.BackColor = Color.Transparent;
            BtnResetSp.BorderColor = Color.Black;
            BtnResetSp.BorderThickness = 1;
            BtnResetSp.CornerRadius = 0;
            BtnResetSp.Cursor = Cursors.Hand;
            BtnResetSp.DaskArray = null;
            BtnResetSp.DropKey = Keys.Space;
            BtnResetSp.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            BtnResetSp.ForeColor = SystemColors.ActiveCaptionText;
            BtnResetSp.Height = 30;
            BtnResetSp.Icon = null;
            BtnResetSp.IconOffset = 10;
            BtnResetSp.IconSize = new Size(24, 24);
            BtnResetSp.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnResetSp.IsChoosed = false;
            BtnResetSp.IsIndicatorShow = false;
            BtnResetSp.LanguagePattern = LanguagePattern.None;
            BtnResetSp.Location = new Point(200, 272);
            BtnResetSp.MouseinBackColor = Color.Transparent;
            BtnResetSp.MouseinBorderColor = Color.Blue;
            BtnResetSp.MouseInBorderThickness = 1;
            BtnResetSp.MouseinForeColor = Color.Blue;
            BtnResetSp.MouseinSvgForeColor = Color.Blue;
            BtnResetSp.Name = "BtnResetSp";
            BtnResetSp.PressedBackColor = Color.Gray;
            BtnResetSp.PressedBorderColor = Color.Blue;
            BtnResetSp.PressedBorderThickness = 1;
            BtnResetSp.PressedForeColor = Color.Blue;
            BtnResetSp.PressedSvgForeColor = Color.Blue;
            BtnResetSp.Size = new Size(80, 30);
            BtnResetSp.StyleFlags = StyleFlag.Default;
            BtnResetSp.StylizeFlag = true;
            BtnResetSp.SVGForeColor = Color.Black;
            BtnResetSp.SVGPath = "";
            BtnResetSp.TabIndex = 24;
            BtnResetSp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // EbxSamplePoint
            // 
            EbxSamplePoint.AddButtonImg = null;
            buttonBaseStyle1.BackColor = Color.FromArgb(16, 164, 220);
            buttonBaseStyle1.BorderColor = Color.Transparent;
            buttonBaseStyle1.BorderThickness = 0;
            buttonBaseStyle1.ForeColor = Color.White;
            buttonStyle1.MouseClickStyle = buttonBaseStyle1;
            buttonBaseStyle2.BackColor = Color.FromArgb(16, 164, 220);
            buttonBaseStyle2.BorderColor = Color.Green;
            buttonBaseStyle2.BorderThickness = 0;
            buttonBaseStyle2.ForeColor = Color.White;
            buttonStyle1.MouseInStyle = buttonBaseStyle2;
            buttonBaseStyle3.BackColor = Color.FromArgb(18, 183, 245);
            buttonBaseStyle3.BorderColor = Color.Transparent;
            buttonBaseStyle3.BorderThickness = 0;
            buttonBaseStyle3.ForeColor = Color.White;
            buttonStyle1.NomalStyle = buttonBaseStyle3;
            EbxSamplePoint.AddButtonStyle = buttonStyle1;
            EbxSamplePoint.AllwaysShowFocusImage = false;
            EbxSamplePoint.BorderColor = Color.Black;
            EbxSamplePoint.BorderThickness = 1;
            EbxSamplePoint.DisableHoldOnInput = false;
            EbxSamplePoint.DropKey = Keys.Space;
            EbxSamplePoint.FocusBoederColor = SystemColors.Control;
            EbxSamplePoint.FocusForeColor = Color.Blue;
            EbxSamplePoint.FocusImage = null;
            EbxSamplePoint.FocusImagePosition = GarviMexNumericEditBox.FocusImagePositionEnum.Left;
            EbxSamplePoint.FocusImageRect = new Rectangle(0, 0, 0, 0);
            EbxSamplePoint.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            EbxSamplePoint.Height = 30;
            EbxSamplePoint.HoldOnSpeedLevel = 5;
            EbxSamplePoint.IconWidthProportion = 1F;
            EbxSamplePoint.Interval = 0.1D;
            EbxSamplePoint.LanguageKey = null;
            EbxSamplePoint.LanguagePattern = LanguagePattern.Custom;
            EbxSamplePoint.Location = new Point(10, 272);
            EbxSamplePoint.Margin = new Padding(0);
            EbxSamplePoint.MaxValue = double.MaxValue;
            EbxSamplePoint.MinValue = double.MinValue;
            EbxSamplePoint.Name = "EbxSamplePoint";
            EbxSamplePoint.Size = new Size(183, 30);
            EbxSamplePoint.StringFormatFunc = null;
            EbxSamplePoint.StyleFlags = StyleFlag.Default;
            EbxSamplePoint.StylizeFlag = true;
            EbxSamplePoint.SubButtonImg = null;
            buttonBaseStyle4.BackColor = Color.FromArgb(16, 164, 220);
            buttonBaseStyle4.BorderColor = Color.Transparent;
            buttonBaseStyle4.BorderThickness = 0;
            buttonBaseStyle4.ForeColor = Color.White;
            buttonStyle2.MouseClickStyle = buttonBaseStyle4;
            buttonBaseStyle5.BackColor = Color.FromArgb(16, 164, 220);
            buttonBaseStyle5.BorderColor = Color.Green;
            buttonBaseStyle5.BorderThickness = 0;
            buttonBaseStyle5.ForeColor = Color.White;
            buttonStyle2.MouseInStyle = buttonBaseStyle5;
            buttonBaseStyle6.BackColor = Color.FromArgb(18, 183, 245);
            buttonBaseStyle6.BorderColor = Color.Transparent;
            buttonBaseStyle6.BorderThickness = 0;
            buttonBaseStyle6.ForeColor = Color.White;
            buttonStyle2.NomalStyle = buttonBaseStyle6;
            EbxSamplePoint.SubButtonStyle = buttonStyle2;
            EbxSamplePoint.TabIndex = 25;
            EbxSamplePoint.Value = 0D;
            // 
            // LblCustomBaud
            // 
            LblCustomBaud.BackColor = Color.Empty;
            LblCustomBaud.BorderColor = Color.Black;
            LblCustomBaud.BorderThickness = 0;
            LblCustomBaud.CornerRadius = 0;
            LblCustomBaud.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblCustomBaud.HighlightPrompt = defaultHighlightPrompt6;
            LblCustomBaud.LanguagePattern = LanguagePattern.None;
            LblCustomBaud.Location = new Point(307, 166);
            LblCustomBaud.MultyLineFlag = false;
            LblCustomBaud.Name = "LblCustomBaud";
            LblCustomBaud.Size = new Size(140, 23);
            LblCustomBaud.StyleFlags = StyleFlag.Default;
            LblCustomBaud.StylizeFlag = true;
            LblCustomBaud.TabIndex = 28;
            LblCustomBaud.TextAlign = ContentAlignment.MiddleLeft;
            LblCustomBaud.Token = null;
            // 
            // BtnCustomBaud
            // 
            BtnCustomBaud.BackColor = Color.Transparent;
            BtnCustomBaud.BorderColor = Color.Black;
            BtnCustomBaud.BorderThickness = 1;
            BtnCustomBaud.CornerRadius = 0;
            BtnCustomBaud.Cursor = Cursors.Hand;
            BtnCustomBaud.DaskArray = null;
            BtnCustomBaud.DropKey = Keys.Space;
            BtnCustomBaud.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            BtnCustomBaud.ForeColor = SystemColors.ActiveCaptionText;
            BtnCustomBaud.Height = 30;
            BtnCustomBaud.Icon = null;
            BtnCustomBaud.IconOffset = 10;
            BtnCustomBaud.IconSize = new Size(24, 24);
            BtnCustomBaud.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnCustomBaud.IsChoosed = false;
            BtnCustomBaud.IsIndicatorShow = false;
            BtnCustomBaud.LanguagePattern = LanguagePattern.None;
            BtnCustomBaud.Location = new Point(307, 194);
            BtnCustomBaud.MouseinBackColor = Color.Transparent;
            BtnCustomBaud.MouseinBorderColor = Color.Blue;
            BtnCustomBaud.MouseInBorderThickness = 1;
            BtnCustomBaud.MouseinForeColor = Color.Blue;
            BtnCustomBaud.MouseinSvgForeColor = Color.Blue;
            BtnCustomBaud.Name = "BtnCustomBaud";
            BtnCustomBaud.PressedBackColor = Color.Gray;
            BtnCustomBaud.PressedBorderColor = Color.Blue;
            BtnCustomBaud.PressedBorderThickness = 1;
            BtnCustomBaud.PressedForeColor = Color.Blue;
            BtnCustomBaud.PressedSvgForeColor = Color.Blue;
            BtnCustomBaud.Size = new Size(130, 30);
            BtnCustomBaud.StyleFlags = StyleFlag.Default;
            BtnCustomBaud.StylizeFlag = true;
            BtnCustomBaud.SVGForeColor = Color.Black;
            BtnCustomBaud.SVGPath = "";
            BtnCustomBaud.TabIndex = 29;
            BtnCustomBaud.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CbxSignalInput2
            // 
            CbxSignalInput2.BackColor = Color.FromArgb(53, 54, 58);
            CbxSignalInput2.BorderColor = Color.FromArgb(53, 54, 58);
            CbxSignalInput2.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalInput2.DataSource");
            CbxSignalInput2.ExtText = "";
            CbxSignalInput2.Font = new Font("MiSans", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxSignalInput2.ForeColor = Color.White;
            CbxSignalInput2.ImeMode = ImeMode.NoControl;
            CbxSignalInput2.Items = new string[] { "C1", "C2", "C3", "C4" };
            CbxSignalInput2.Location = new Point(447, 272);
            CbxSignalInput2.Name = "CbxSignalInput2";
            CbxSignalInput2.SelectIndex = 0;
            CbxSignalInput2.SelectValue = 0;
            CbxSignalInput2.Size = new Size(141, 30);
            CbxSignalInput2.StyleFlags = StyleFlag.Default;
            CbxSignalInput2.StylizeFlag = true;
            CbxSignalInput2.TabIndex = 31;
            // 
            // LblSignalInput2
            // 
            LblSignalInput2.BackColor = Color.Empty;
            LblSignalInput2.BorderColor = Color.Black;
            LblSignalInput2.BorderThickness = 0;
            LblSignalInput2.CornerRadius = 0;
            LblSignalInput2.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblSignalInput2.HighlightPrompt = defaultHighlightPrompt7;
            LblSignalInput2.LanguagePattern = LanguagePattern.None;
            LblSignalInput2.Location = new Point(447, 244);
            LblSignalInput2.MultyLineFlag = false;
            LblSignalInput2.Name = "LblSignalInput2";
            LblSignalInput2.Size = new Size(116, 23);
            LblSignalInput2.StyleFlags = StyleFlag.Default;
            LblSignalInput2.StylizeFlag = true;
            LblSignalInput2.TabIndex = 30;
            LblSignalInput2.TextAlign = ContentAlignment.MiddleLeft;
            LblSignalInput2.Token = null;
            // 
            // CANSetControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(CbxSignalInput2);
            Controls.Add(LblSignalInput2);
            Controls.Add(BtnCustomBaud);
            Controls.Add(LblCustomBaud);
            Controls.Add(EbxSamplePoint);
            Controls.Add(BtnResetSp);
            Controls.Add(BtnSDAThreshold);
            Controls.Add(LblThreshold);
            Controls.Add(CbxSignalType);
            Controls.Add(lblSamplePoint);
            Controls.Add(CbxSignalRate);
            Controls.Add(CbxSignalInput1);
            Controls.Add(LblSignalRate);
            Controls.Add(LblSignalInput1);
            Controls.Add(LblSignalType);
            Margin = new Padding(0);
            Name = "CANSetControl";
            Size = new Size(595, 420);
            ResumeLayout(false);
        }

        #endregion
    }
}
