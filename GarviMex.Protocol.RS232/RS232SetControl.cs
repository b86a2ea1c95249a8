/*
 * A WinForms settings panel for RS232 decoding that shows and edits an RS232DecodePrsnt, obtained
 * by casting Presenter. Init pushes every presenter value into its control while _ArgToCtrl is
 * true, so the controls' change handlers do not write back. After that, user edits in the controls
 * write straight to presenter properties. In the other direction, the presenter calls UpdateView,
 * which moves onto the UI thread, copies values to a peer RS232 presenter chosen by
 * GetDestinPrsnt, and runs the private method whose UpdatePropertyAttribute names the changed
 * property. Handlers for the source, bit rate, data bits, byte order, parity and polarity controls
 * are subscribed only while _IsLoaded is still false.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.ComModel.ProtocolRS232;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
using static GarviMex.Controls.Common.Helper.EnumHelper;

namespace GarviMex.Protocol.RS232
{
    /// <summary>
    /// RS232解码设置控件
    /// </summary>
    [ToolboxItem(false)]
    public partial class RS232SetControl : UserControl, IProtocolView, IStylize
    {

        /// <summary>
        /// 目标展示
        /// </summary>
        private RS232DecodePrsnt _DestinDecodePrsnt;
        /// <summary>
        /// 展示器实例
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }
        /// <summary>
        /// Builds the designer controls, then registers this control with the style manager for
        /// skin styling once those child controls exist.
        /// </summary>
        public RS232SetControl()
        {
            InitializeComponent();
            InitView();
        }

        /// <summary>
        /// Refreshes localized texts and lists, then reruns Init so the controls show the
        /// presenter's current values; guarded handlers are not added again because _IsLoaded is
        /// already true.
        /// </summary>
        public void Reload()
        {
            ReLoadSource();
            Init();
        }
        /// <summary>
        /// 界面加载时回调
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CbxBitRate.DataSource = Enum.GetValues<BPSList>().Select(x => new KeyValuePair<string, object>(x switch
            {
                BPSList.ADAPTED => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)),
                BPSList.Baud115200 => "115200bps",
                BPSList.Baud19200 => "19200bps",
                BPSList.Baud2400 => "2400bps",
                BPSList.Baud38400 => "38400bps",
                BPSList.Baud4800 => "4800bps",
                BPSList.Baud57600 => "57600bps",
                BPSList.Baud9600 => "9600bps",
                _ => (uint)x + "bps"
            }, x)).ToList();
            // While _ReLoadSource is true, SourceSelectedValueChanged returns early, so replacing
            // the channel list cannot write a transient selection into Source1.
            _ReLoadSource = true;
            CbxSource.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            _ReLoadSource = false;
            CbxBitRate.DataSource = Enum.GetValues<BPSList>().Select(x => new KeyValuePair<string, object>(x switch
            {
                BPSList.ADAPTED => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)),
                BPSList.Baud115200 => "115200bps",
                BPSList.Baud19200 => "19200bps",
                BPSList.Baud2400 => "2400bps",
                BPSList.Baud38400 => "38400bps",
                BPSList.Baud4800 => "4800bps",
                BPSList.Baud57600 => "57600bps",
                BPSList.Baud9600 => "9600bps",
                _ => (uint)x + "bps"
            }, x)).ToList();
            // Runs after the lists are bound so that Init has items to select.
            Init();
        }

        /// <summary>
        /// 重新加载资源文件中的内容
        /// </summary>
        public void ReLoadSource()
        {
            // Each text is looked up by message ID; the bit rate and real bit rate labels share
            // the same ID.
            LblBitRate.Text = LanguageManger.Instance.GetIDMessage("BoTeLv");
            LblRealBitRate.Text = LanguageManger.Instance.GetIDMessage("BoTeLv");
            LblSource.Text = LanguageManger.Instance.GetIDMessage("Yuan");
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi");
            LblByteOrder.Text = LanguageManger.Instance.GetIDMessage("WeiShunXu");
            LblDataBits.Text = LanguageManger.Instance.GetIDMessage("WeiKuan");
            LblStopBits.Text = LanguageManger.Instance.GetIDMessage("Ting__Zhi");
            LblParity.Text = LanguageManger.Instance.GetIDMessage("QiOuXiaoYan");
            LblPolarity.Text = LanguageManger.Instance.GetIDMessage("JiXing");
            // The channel list is rebound and Source1 is reselected under _ReLoadSource, so the
            // shown source follows the presenter even if the list changed.
            _ReLoadSource = true;
            CbxSource.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSource.SelectValue = DecodePrsnt.Source1;
            _ReLoadSource = false;
            // Rebuilds the item texts of these three controls in the current language; after the
            // first load they only replace items, and parity and bit rate also reselect the
            // presenter's value.
            InitPolarity();
            InitParity();
            InitBiteRate();
        }

        private void InitView()
        {
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.SkinFlag);
        }

        private void Init()
        {
            // DesignTimeHelper decides this, so the designer never runs code that reads
            // DecodePrsnt.
            if (!DesignMode)
            {
                // GetDestinPrsnt runs first because assigning a new peer copies its properties
                // into DecodePrsnt, and the Init methods that follow must show those copied
                // values.
                _ArgToCtrl = true;
                GetDestinPrsnt();
                // Registers this view with the presenter so that later property changes arrive
                // through UpdateView.
                Presenter?.TryAddView(this);
                InitSource();
                InitBiteRate();
                InitRealBiteRate();
                InitDataBits();
                InitByteOrder();
                InitStopBits();
                InitParity();
                InitThreshold();
                InitPolarity();
                _ArgToCtrl = false;
                // From now on, Init and ReLoadSource skip handler subscription in the guarded Init
                // methods.
                _IsLoaded = true;
            }
        }

        /// <summary>
        /// Picks the peer RS232 presenter whose settings are mirrored, or null when there is none;
        /// a null DecodePrsnt leaves the current peer untouched.
        /// </summary>
        private void GetDestinPrsnt()
        {
            if (DecodePrsnt == null)
                return;
            RS232DecodePrsnt? temp = null;
            if (DecodePrsnt.IsTrigger)
            {
                // In trigger mode the first RS232 presenter among the channel presenters becomes
                // the peer and is flagged IsTrigger.
                temp = Presenter.GetChannlesDecodePrsnt().Where(x => x is RS232DecodePrsnt).Cast<RS232DecodePrsnt>().FirstOrDefault();
                if (temp != null) temp.IsTrigger = true;
                DestinDecodePrsnt = temp;
            }
            else
            {
                // With two or more RS232 channel presenters, the one for Id is the peer only if it
                // decodes the same Source1; otherwise there is no peer.
                if (Presenter.GetChannlesDecodePrsnt().Where(x => x is RS232DecodePrsnt).Cast<RS232DecodePrsnt>().ToList().Count > 1)
                {
                    if (Presenter.GetDecodePrsnt(Id) is RS232DecodePrsnt destin && destin.Source1 == DecodePrsnt.Source1)
                    {
                        destin.IsTrigger = false;
                        DestinDecodePrsnt = destin;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
                else
                {
                    if (Presenter.GetDecodePrsnt(Id) is RS232DecodePrsnt destin)
                    {
                        destin.IsTrigger = false;
                        temp = Presenter.GetChannlesDecodePrsnt().Where(x => x is RS232DecodePrsnt).Cast<RS232DecodePrsnt>().FirstOrDefault();
                        // With at most one RS232 channel presenter, the Id lookup is the peer
                        // unless it is DecodePrsnt itself, so a presenter never mirrors itself.
                        DestinDecodePrsnt = DecodePrsnt == destin ? null : destin;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
            }
        }

        /// <summary>
        /// 获取设计模式状态
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                // Replaces Component.DesignMode inside this class with the result of
                // DesignTimeHelper.InDesignMode.
                bool inDesignMode = false;
                inDesignMode = DesignTimeHelper.InDesignMode(this);
                return inDesignMode;
            }
        }

        private RS232DecodePrsnt? DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            // Acts only when the instance changes: each public, readable and writable instance
            // property of RS232DecodePrsnt is then copied from the new peer into DecodePrsnt;
            // assigning null copies nothing.
            set
            {
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;
                    if (DecodePrsnt != null && value != null)
                    {
                        //常规属性
                        typeof(RS232DecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                            .Where(x => x.CanWrite && x.CanRead)
                            .ToList().ForEach(x => { x.SetValue(DecodePrsnt, x.GetValue(value)); });
                    }
                }
            }
        }

        /// <summary>
        /// 获取RS232解码展示器
        /// </summary>
        private RS232DecodePrsnt DecodePrsnt => Presenter as RS232DecodePrsnt;

        /// <summary>
        /// 获取或设置通道ID
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// True while CbxSource's DataSource is swapped, so the source handler ignores that change.
        /// </summary>
        private bool _ReLoadSource = false;
        /// <summary>
        /// True while code pushes presenter values into controls; every change handler checks it
        /// and skips writing back.
        /// </summary>
        private bool _ArgToCtrl = false;
        /// <summary>
        /// Set after the first full Init and never cleared; it marks that the one-time handler
        /// subscriptions are done.
        /// </summary>
        private bool _IsLoaded = false;
        /// <summary>
        /// 初始化极性
        /// </summary>
        private void InitPolarity()
        {
            // Button text lookup: a key is built from the enum's reflected type, its name and the
            // member name. If LanguageManger returns the key unchanged, the project resources are
            // tried, and if that gives null or empty, the member name itself is shown.
            RbgPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                var str = string.Empty;
                var resourceString = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                var localized = LanguageManger.Instance.GetIDMessage(resourceString);
                if (resourceString == localized)
                {
                    str = Properties.Resources.ResourceManager.GetString(resourceString);
                }
                else
                {
                    str = localized;
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = x.ToString();
                }
                return new RadioButtonItem() { Tag = x, Text = str };
            }).ToArray();
            // On later calls only the items are rebuilt; the handler is not subscribed again and
            // the index is not set here.
            if (_IsLoaded) return;
            RbgPolarity.IndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    // Each button's Tag holds its Polarity value, so the chosen index maps
                    // straight back to the enum.
                    DecodePrsnt.Polarity = (Polarity)RbgPolarity.ButtonItems[RbgPolarity.ChoosedButtonIndex].Tag;
                }
            };
            // The index is the presenter's polarity position in enum declaration order; FindIndex
            // gives -1 if the value is not a declared member.
            RbgPolarity.ChoosedButtonIndex = ((Polarity[])Enum.GetValues(typeof(Polarity))).ToList().FindIndex(x => x == DecodePrsnt.Polarity);
        }

        /// <summary>
        /// 初始化阈值
        /// </summary>
        private void InitThreshold()
        {
            // The unit defaults to "V" and is replaced by the unit of the source channel when
            // DsoPrsnt finds that channel.
            var unit = "V";
            IChnlPrsnt chnl = null;
            if (DsoPrsnt.DefaultDsoPrsnt.TryGetChannel(DecodePrsnt.Source1, out chnl))
            {
                unit = chnl.Unit;
            }
            BtnThreshold.Text = SIHelper.ValueChangeToSI(DecodePrsnt.Threshold, 2, unit, 1000d, true);
            // Clicking hands the button to the hot knob bound to the Threshold property, with 0.01
            // as the value argument.
            ControlsHotKnob.Default.InitHotKnob(BtnThreshold);
            BtnThreshold.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnThreshold, nameof(RS232DecodePrsnt.Threshold), 0.01);
            };
        }

        /// <summary>
        /// 初始化奇偶校验
        /// </summary>
        private void InitParity()
        {
            // Items are built with the same lookup and fallback order as the polarity buttons, and
            // each item carries its OddEvenCheck value.
            CbxParity.DataSource = Enum.GetValues<OddEvenCheck>().Select(x =>
            {
                string str = string.Empty;
                var resourceString = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                var localized = LanguageManger.Instance.GetIDMessage(resourceString);
                if (resourceString == localized)
                {
                    str = Properties.Resources.ResourceManager.GetString(resourceString);
                }
                else
                {
                    str = localized;
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = x.ToString();
                }
                return new KeyValuePair<string, object>(str, x);
            }).ToList();
            // Runs on every call, so a reload reselects the presenter's parity after the list has
            // been replaced.
            UpdateParity();
            if (_IsLoaded) return;
            CbxParity.SelectedIndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    DecodePrsnt.Parity = (OddEvenCheck)CbxParity.SelectValue;
                }
            };
            CbxParity.SelectValue = DecodePrsnt.Parity;
        }

        /// <summary>
        /// 初始化停止位宽
        /// </summary>
        private void InitStopBits()
        {
            // ONE shows "1" and TWO shows "2"; any other StopBit member gets an empty text.
            CbxStopBits.ButtonItems = Enum.GetValues<StopBit>().Select(x => new RadioButtonItem()
            {
                Text = x switch
                {
                    StopBit.ONE => "1",
                    StopBit.TWO => "2",
                    _ => ""
                },
                Tag = x
            }).ToArray();
            CbxStopBits.IndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    // Maps by button text rather than Tag: "2" selects TWO, and every other text,
                    // including an empty one, selects ONE.
                    switch (CbxStopBits.ButtonItems[CbxStopBits.ChoosedButtonIndex].Text)
                    {
                        case "2": DecodePrsnt.StopBits = StopBit.TWO; break;
                        default: DecodePrsnt.StopBits = StopBit.ONE; break;
                    }
                }
            };
            // Selects the button at the presenter's StopBits position in enum declaration order.
            CbxStopBits.ChoosedButtonIndex = ((StopBit[])Enum.GetValues(typeof(StopBit))).ToList().FindIndex(x => x == DecodePrsnt.StopBits);
        }

        /// <summary>
        /// 初始化字节顺序
        /// </summary>
        private void InitByteOrder()
        {
            // The whole method, including the initial selection, runs only on the first load;
            // later changes reach the buttons through UpdateByteOrder.
            if (_IsLoaded) return;
            CbxByteOrder.ButtonItems =
                Enum.GetValues<MSB_LSB>().Select(x => new RadioButtonItem() { Text = x.GetDescription(), Tag = x })
                    .ToArray();
            CbxByteOrder.IndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    DecodePrsnt.ByteOrder = (MSB_LSB)CbxByteOrder.ButtonItems[CbxByteOrder.ChoosedButtonIndex].Tag;
                }
            };
            // Uses the enum value itself as the index, whereas UpdateByteOrder looks the value up
            // by its position.
            CbxByteOrder.ChoosedButtonIndex = (int)DecodePrsnt.ByteOrder;
        }

        /// <summary>
        /// 初始化数据位宽
        /// </summary>
        private void InitDataBits()
        {
            // Runs only on the first load; it replaces the designer's placeholder items with
            // FIVE_BITS to EIGHT_BITS as "5" to "8".
            if (_IsLoaded) return;
            RbgDataBits.ButtonItems = Enum.GetValues<DataBitWidth>().Select(x =>
            {
                string text = x switch
                {
                    DataBitWidth.FIVE_BITS => "5",
                    DataBitWidth.SIX_BITS => "6",
                    DataBitWidth.SEVEN_BITS => "7",
                    DataBitWidth.EIGHT_BITS => "8",
                    _ => ""
                };
                return new RadioButtonItem() { Text = text, Tag = x };
            }).ToArray();
            RbgDataBits.IndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    DecodePrsnt.DataBits = (DataBitWidth)RbgDataBits.ButtonItems[RbgDataBits.ChoosedButtonIndex].Tag;
                }
            };
            RbgDataBits.ChoosedButtonIndex = ((DataBitWidth[])Enum.GetValues(typeof(DataBitWidth))).ToList().FindIndex(x => x == DecodePrsnt.DataBits);
        }

        private void InitRealBiteRate()
        {
            // The button is bound to the hot knob for BitRate with 10 as the value argument, and
            // its text then shows the current BitRate.
            ControlsHotKnob.Default.InitHotKnob(BtnRealBitRate);
            BtnRealBitRate.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnRealBitRate, nameof(RS232DecodePrsnt.BitRate), 10);
            };
            UpdateRealBitRate();
        }
        private void InitBiteRate()
        {
            // Each BPSList member becomes a text and value pair: ADAPTED gets localized text, the
            // listed rates get fixed texts, and any other member shows its numeric value, so a
            // member worth 1200 reads "1200bps".
            CbxBitRate.DataSource = Enum.GetValues<BPSList>().Select(x => new KeyValuePair<string, object>(x switch
            {
                BPSList.ADAPTED => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x)),
                BPSList.Baud115200 => "115200bps",
                BPSList.Baud19200 => "19200bps",
                BPSList.Baud2400 => "2400bps",
                BPSList.Baud38400 => "38400bps",
                BPSList.Baud4800 => "4800bps",
                BPSList.Baud57600 => "57600bps",
                BPSList.Baud9600 => "9600bps",
                _ => (uint)x + "bps"
            }, x)).ToList();
            // Selects the presenter's Baud and shows the real bit rate controls only when it is
            // ADAPTED.
            UpdateBitRate();
            if (_IsLoaded) return;
            CbxBitRate.SelectedIndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    var bitrate = (BPSList)CbxBitRate.SelectValue;
                    // Visibility is updated before Baud is written, so choosing ADAPTED reveals
                    // the manual bit rate button and choosing a fixed rate hides it.
                    SetRealBitRateVisibility(bitrate == BPSList.ADAPTED);
                    DecodePrsnt.Baud = bitrate;
                }
            };
            if (Created)
                UpdateBitRate();
        }

        private void InitSource()
        {
            if (_IsLoaded) return;
            // The handler is removed before rebinding and added back afterwards, so it is attached
            // once and does not see the rebinding's own selection change.
            CbxSource.SelectedIndexChanged -= SourceSelectedValueChanged;
            CbxSource.DataSource = DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSource.SelectedIndexChanged += SourceSelectedValueChanged;
            // Because Init has _ArgToCtrl set, the selection change raised here is ignored by the
            // handler.
            CbxSource.SelectValue = DecodePrsnt.Source1;
        }

        private void SourceSelectedValueChanged(object sender, EventArgs args)
        {
            if (!_ArgToCtrl)
            {
                // A rebinding in progress is ignored even when _ArgToCtrl is false.
                if (_ReLoadSource) return;
                DecodePrsnt.Source1 = (ChannelId)CbxSource.SelectValue;
                // The threshold text is refreshed because its unit depends on the source; the peer
                // presenter and Source2 are then adjusted for the new source.
                UpdateThreshold();
                SourceChanged();
            }
        }
        /// <summary>
        /// 源改变时需要切换其他的解码选项
        /// </summary>
        private void SourceChanged()
        {
            GetDestinPrsnt();
            ChangeSourceL();
        }
        /// <summary>
        /// 改变Source2的值与Source1值不一样
        /// </summary>
        private void ChangeSourceL()
        {
            // Only analog sources are adjusted. When Source2 equals Source1, Source2 moves to a
            // neighbour: from the last analog channel down by one, from the first up by one,
            // otherwise up by one. For example, both on the last analog channel moves Source2 to
            // the channel before it.
            if (DecodePrsnt.ChType == SignalType.Analog)
            {
                if (DecodePrsnt.Source2 == DecodePrsnt.Source1)
                {
                    if (DecodePrsnt.Source2 == ChannelIdExt.GetAnalogs().Last()) DecodePrsnt.Source2 =
                        ChannelIdExt.GetAnalogs().Last() - 1;
                    else if (DecodePrsnt.Source2 == ChannelIdExt.GetAnalogs().First())
                        DecodePrsnt.Source2 = ChannelIdExt.GetAnalogs().First() + 1;
                    else DecodePrsnt.Source2++;
                }
            }
        }
        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="propertyName"></param>
        private void DecodeSynchronization(string propertyName)
        {
            // The peer is resolved again first. An empty name copies every public, readable and
            // writable property from DecodePrsnt to the peer; a name copies just that property,
            // found even if non-public. This is the reverse direction of the DestinDecodePrsnt
            // setter.
            GetDestinPrsnt();
            if (DestinDecodePrsnt == null)
                return;
            if (string.IsNullOrEmpty(propertyName))
            {
                typeof(RS232DecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(x => x.CanWrite && x.CanRead)
                    .ToList().ForEach(x => { x.SetValue(DestinDecodePrsnt, x.GetValue(DecodePrsnt)); });
            }
            else
            {
                var property = typeof(RS232DecodePrsnt).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                if (property != null && property.CanRead && property.CanWrite)
                    property.SetValue(DestinDecodePrsnt, property.GetValue(DecodePrsnt));
            }

        }
        private void SetBitRate()
        {
            // Opens the numeric keyboard starting at the current BitRate, limited by MaxSignalRate
            // and MinSignalRate, and stores the result as uint.
            DecodePrsnt!.BitRate = (uint)KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiBoTeLv"), "bps", DecodePrsnt.BitRate, DecodePrsnt.MaxSignalRate, DecodePrsnt.MinSignalRate, 2, true);
        }

        private void SetThreshold()
        {
            // Same as SetBitRate, but for Threshold in the presenter's unit, limited by
            // MaxThreshold and MinThreshold.
            DecodePrsnt!.Threshold = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiYuZhi"), DecodePrsnt.Unit, DecodePrsnt.Threshold, DecodePrsnt.MaxThreshold, DecodePrsnt.MinThreshold, 2, true);
        }

        private void SetRealBitRateVisibility(bool visibility = false)
        {
            BtnRealBitRate.Visible = visibility;
            LblRealBitRate.Visible = visibility;
        }

        public void UpdateView(object presenter, string propertyName)
        {
            // Calls from another thread are posted with BeginInvoke, so the caller does not wait
            // for the controls to update.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        private void Update(object presenter, string propertyName)
        {

            // Nothing happens before the window handle exists. _ArgToCtrl is saved and restored
            // rather than cleared, so an update that arrives during Init keeps it true.
            if (!Created) return;
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            DecodeSynchronization(propertyName);
            // An empty name refreshes every control; otherwise only the first tagged method whose
            // PropertyName matches runs, so "Parity" runs UpdateParity and an unknown name changes
            // nothing.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)
                    .FirstOrDefault(x => x.GetCustomAttribute<UpdatePropertyAttribute>()!.PropertyName == propertyName)
                    ?.Invoke(this, null);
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
                // Invokes every private instance method tagged with UpdatePropertyAttribute, in
                // the order reflection returns them; _ArgToCtrl keeps their control changes from
                // writing back.
                GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                    .ToList().ForEach(x => x?.Invoke(this, null));
                this.Refresh();
                _ArgToCtrl = false;
            }
        }

        #region 更新控件

        [UpdateProperty(nameof(RS232DecodePrsnt.Source1))]
        private void UpdataChannelId()
        {
            // A new source can change which presenter is the peer, so the peer is resolved again.
            CbxSource.SelectValue = DecodePrsnt.Source1;
            GetDestinPrsnt();
        }
        [UpdateProperty(nameof(RS232DecodePrsnt.Baud))]
        private void UpdateBitRate()
        {
            CbxBitRate.SelectValue = DecodePrsnt.Baud;
            SetRealBitRateVisibility(DecodePrsnt.Baud == BPSList.ADAPTED);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.BitRate))]
        private void UpdateRealBitRate()
        {
            // The button shows BitRate converted by SIHelper with the "bps" unit.
            BtnRealBitRate.Text = SIHelper.ValueChangeToSI(DecodePrsnt.BitRate, 2, "bps", 1000d, true);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.ByteOrder))]
        private void UpdateByteOrder()
        {
            CbxByteOrder.ChoosedButtonIndex = ((MSB_LSB[])Enum.GetValues(typeof(MSB_LSB))).ToList().FindIndex(x => x == DecodePrsnt.ByteOrder);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.DataBits))]
        private void UpdateDataBits()
        {
            RbgDataBits.ChoosedButtonIndex = ((DataBitWidth[])Enum.GetValues(typeof(DataBitWidth))).ToList().FindIndex(x => x == DecodePrsnt.DataBits);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.Parity))]
        private void UpdateParity()
        {
            CbxParity.SelectValue = DecodePrsnt.Parity;
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.StopBits))]
        private void UpdateStopBits()
        {
            CbxStopBits.ChoosedButtonIndex = ((StopBit[])Enum.GetValues(typeof(StopBit))).ToList().FindIndex(x => x == DecodePrsnt.StopBits);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.Threshold))]
        private void UpdateThreshold()
        {
            // Uses DecodePrsnt.Unit, while InitThreshold takes the unit from the source channel.
            BtnThreshold.Text = SIHelper.ValueChangeToSI(DecodePrsnt.Threshold, 2, DecodePrsnt.Unit, 1000d, true);
        }

        [UpdateProperty(nameof(RS232DecodePrsnt.Polarity))]
        private void UpdatePolarity()
        {
            // The index is applied through BeginInvoke, so it runs after Update has returned and
            // restored _ArgToCtrl.
            this.BeginInvoke(new Action(() => RbgPolarity.ChoosedButtonIndex = ((Polarity[])Enum.GetValues(typeof(Polarity)))
                .ToList().FindIndex(x => x == DecodePrsnt.Polarity)));
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// Wired in the designer to the button's DoubleClick; it opens the keyboard only when the
        /// control is not being filled from the presenter.
        /// </summary>
        private void BtnRealBitRate_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetBitRate();
            }
        }

        /// <summary>
        /// Wired in the designer to the threshold button's DoubleClick, with the same _ArgToCtrl
        /// guard.
        /// </summary>
        private void BtnThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetThreshold();
            }
        }
        #endregion

        /// <summary>
        /// Required by IStylize; this control always starts with the skin style flag.
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.SkinFlag;
        [DefaultValue(typeof(bool)), Browsable(true), Category("RalvoDor"), Description("是否风格化")]
        public bool StylizeFlag { get; set; } = true;

        protected override void Dispose(bool disposing)
        {
            // Unregisters from the presenter before disposing, so the presenter no longer has this
            // view registered.
            Presenter?.TryRemoveView(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
