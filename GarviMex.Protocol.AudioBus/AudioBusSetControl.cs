/*
 * Edits the settings of an audio-bus decode presenter: the protocol sub-type, the SCL, WS and SDA
 * input channels and their thresholds, the polarities, the clock edge, the bit order, the sound
 * channel and several counts. The constructor loads label texts and registers styling. OnLoad and
 * Reload call Init, which wires the click handlers and resolves a partner audio-bus presenter.
 * Init then registers the control with Presenter, builds the choice lists and fills every control
 * from the presenter. A user edit flows from a control event into a DecodePrsnt property. The
 * public UpdateView(object, string) entry point pushes the change to the partner and redraws the
 * controls tagged for that property. The shared _ArgToCtrl flag marks code-driven control updates,
 * and while it is set every handler declines to write back into the presenter.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolAudioBus;
using static GarviMex.ComModel.ProtocolCommon;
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

namespace GarviMex.Protocol.AudioBus
{
    [ToolboxItem(false)]
    public partial class AudioBusSetControl : UserControl, IProtocolView, IStylize
    {
        #region variable define
        /// <summary>
        /// True only while ReLoadSource swaps the SCL, WS and SDA lists; the three channel handlers
        /// return early so the swap cannot overwrite the presenter's channel assignments.
        /// </summary>
        bool _ReLoadSource = false;
        /// <summary>
        /// Backing field for the partner presenter: a second AudioBusDecodePrsnt whose writable
        /// properties are kept equal to this control's presenter.
        /// </summary>
        AudioBusDecodePrsnt _DestinDecodePrsnt;

        #endregion

        #region attribute define
        /// <summary>
        /// Lookup key passed to Presenter.GetDecodePrsnt when GetDestinPrsnt searches for the
        /// partner presenter.
        /// </summary>
        public ChannelId Id { get; set; }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.BaseStyle;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// Replaces the inherited designer check with DesignTimeHelper; Init and UpdateView use it
        /// to skip all presenter work while the control is hosted in the designer.
        /// </summary>
        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        /// <summary>
        /// Assigning a new, non-null partner pulls its state into this control's own presenter by
        /// copying every public writable property from the partner into DecodePrsnt.
        /// DecodeSynchronization copies in the opposite direction.
        /// </summary>
        public AudioBusDecodePrsnt DestinDecodePrsnt { 
            get => _DestinDecodePrsnt; 
            set 
            {
                // Reference comparison, so assigning the partner that is already held does not
                // repeat the copy; assigning null only clears the field.
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;
                    if (DecodePrsnt != null && value != null)
                    {
                        // Only public instance properties with a setter are copied; read-only ones
                        // such as the Max and Min limits are left as they are.
                        typeof(AudioBusDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                            .Where(x => x.CanWrite).ToList()
                            .ForEach(x => 
                            {
                                x.SetValue(DecodePrsnt, x.GetValue(value));
                            });
                    }
                }
            }
        }
        /// <summary>
        /// Null when Presenter is not an AudioBusDecodePrsnt. Most methods here dereference it
        /// without a check, so outside the designer Presenter must be this type before Init runs.
        /// </summary>
        private AudioBusDecodePrsnt DecodePrsnt => Presenter as AudioBusDecodePrsnt;

        public IProtocolPrsnt Presenter { get; set; }
        #endregion

        #region Construct
        /// <summary>
        /// Set while code writes presenter values into the controls. Handlers test it so that a
        /// programmatic selection is not echoed back into the presenter.
        /// </summary>
        bool _ArgToCtrl = false;

        /// <summary>
        /// InitializeComponent must run first because ReloadLang and InitView touch the
        /// designer-created controls; no presenter is needed at this stage.
        /// </summary>
        public AudioBusSetControl()
        {
            InitializeComponent();
            DoubleBuffered = true;
            ReloadLang();
            InitView();
        }
        #endregion

        #region language initial
        /// <summary>
        /// Overwrites the designer placeholder texts with messages fetched by ID from the language
        /// manager; it is called again by Reload and ReLoadSource after a language switch.
        /// </summary>
        private void ReloadLang()
        {
            LblDataBitCount.Text = LanguageManger.Instance.GetIDMessage("MeiShengDaoShuJuWeiShu");
            LblSoundChannelCount.Text = LanguageManger.Instance.GetIDMessage("ShengDaoShu");
            LblSoundChannel.Text = LanguageManger.Instance.GetIDMessage("ShengDaoLeiXing");

            LblMSBLSB.Text = LanguageManger.Instance.GetIDMessage("WeiXu");
            LblDataPolarity.Text = LanguageManger.Instance.GetIDMessage("ShuJuJiXing");
            LblClockEdge.Text = LanguageManger.Instance.GetIDMessage("YouXiaoShiZhongYan");
            LblSyncPolarity.Text = LanguageManger.Instance.GetIDMessage("TongBuJiXing");
            LblSubType.Text = LanguageManger.Instance.GetIDMessage("XieYiLeiXing");
            LblSCLThreshold.Text = LanguageManger.Instance.GetIDMessage("ShiZhongYuZhi");
            LblSCL.Text = LanguageManger.Instance.GetIDMessage("ShiZhongShuRu");
            LblWsThreshold.Text = LanguageManger.Instance.GetIDMessage("PianXuanYuZhi");
            LblWS.Text = LanguageManger.Instance.GetIDMessage("PianXuanShuRu");
            LblSDAThreshold.Text = LanguageManger.Instance.GetIDMessage("ShuJuYuZhi");
            LblSDA.Text = LanguageManger.Instance.GetIDMessage("ShuJuShuRu");
            LblBitDelay.Text = LanguageManger.Instance.GetIDMessage("AudioBusBitDelay");
            LblClockBitNumber.Text = LanguageManger.Instance.GetIDMessage("AudioBusClockBit");
            LblClkNumberPerChannl.Text = LanguageManger.Instance.GetIDMessage("AudioBusChannelNumberPerFream");

        }
        #endregion

        /// <summary>
        /// Refreshes the texts and then runs the whole Init sequence again. The named handlers are
        /// detached before being attached, so each of them stays subscribed once.
        /// </summary>
        public void Reload()
        {
            ReloadLang();
            Init();
        }

        #region initial ui
        /// <summary>
        /// Init is deferred to load time because Presenter and Id are normally assigned after
        /// construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
        }

        /// <summary>
        /// Shows or hides, together, the sound-channel-count pair, the clock-bit pair and the
        /// bit-delay pair; each pair is a label and its button. The channels-per-frame pair is not
        /// touched here and keeps the hidden state set by the designer.
        /// </summary>
        private void SetTDMContorlsState(bool visible)
        {
            // The chained assignment evaluates from right to left, so every listed Visible
            // property receives the same value.
            LblSoundChannelCount.Visible = BtnSoundChannelCount.Visible = BtnClockBitNumber.Visible = BtnBitDelay.Visible = LblClockBitNumber.Visible = LblBitDelay.Visible = visible;
        }

        void InitView()
        {
            // Registers this control and its children, recursively, with the style manager under
            // the base style.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.BaseStyle);
        }

        /// <summary>
        /// Refreshes the texts and the three channel lists, for example after the set of active
        /// channels changes. The call below runs while _ArgToCtrl is still false, so it writes the
        /// sub-type currently shown in the combo box into the presenter and updates the TDM
        /// visibility.
        /// </summary>
        public void ReLoadSource()
        {
            ReloadLang();
            CbxSubType_SelectedValueChanged(null, null);
            // Both flags are raised before the data sources change. Any SelectedIndexChanged
            // raised during the swap is therefore ignored, and the saved SCL, WS and SDA values
            // survive.
            _ArgToCtrl = true;

            _ReLoadSource = true;
                // The cast throws InvalidCastException if GetDecodeChannels(true) does not return
                // this exact list type. The selected value is then set back from the presenter so
                // that the new list keeps the same channel.
                CbxSCL.DataSource = (List<KeyValuePair<string, object>>)DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
                CbxSCL.SelectValue = DecodePrsnt.SCL;

                CbxWS.DataSource = (List<KeyValuePair<string, object>>)DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
                CbxWS.SelectValue = DecodePrsnt.WS;

                CbxSDA.DataSource = (List<KeyValuePair<string, object>>)DecodePrsnt.ActivedChannels.GetDecodeChannels(true);
                CbxSDA.SelectValue = DecodePrsnt.SDA;
            // The flags are lowered only after all three lists and selections are restored.
            _ReLoadSource = false;
            _ArgToCtrl = false;
        }

        /// <summary>
        /// Attaches the double-click handlers, which open the numeric keyboards. It then resolves
        /// the partner and fills every control from the presenter.
        /// </summary>
        void Init()
        {
            BtnClkNumberPerChannl.DoubleClick -= BtnClkNumberPerChannl_Click;
            BtnClkNumberPerChannl.DoubleClick += BtnClkNumberPerChannl_Click;

            LblClkNumberPerChannl.Click -= LblClkNumberPerChannl_Click;
            LblClkNumberPerChannl.Click += LblClkNumberPerChannl_Click;

            BtnClockBitNumber.DoubleClick -= BtnClockBitNumber_Click;
            BtnClockBitNumber.DoubleClick += BtnClockBitNumber_Click;

            BtnBitDelay.DoubleClick -= BtnBitDelay_Click;
            BtnBitDelay.DoubleClick += BtnBitDelay_Click;

            BtnSDAThreshold.DoubleClick -= BtnSDAThreshold_Click;
            BtnSDAThreshold.DoubleClick += BtnSDAThreshold_Click;
           
            BtnWSThreshold.DoubleClick -= BtnWSThreshold_Click;
            BtnWSThreshold.DoubleClick += BtnWSThreshold_Click;

            BtnSCLThreshold.DoubleClick -= BtnSCLThreshold_Click;
            BtnSCLThreshold.DoubleClick += BtnSCLThreshold_Click;

            BtnSoundChannelCount.DoubleClick -= BtnSoundChannelCount_Click;
            BtnSoundChannelCount.DoubleClick += BtnSoundChannelCount_Click;

            BtnDataBitCount.DoubleClick -= BtnDataBitCount_Click;
            BtnDataBitCount.DoubleClick += BtnDataBitCount_Click;

            if (!DesignMode)
            {
                // Held through the whole build so that setting lists and selections does not write
                // into the presenter; UpdateView clears it at the end.
                _ArgToCtrl = true;

                // Resolves the partner before the controls are filled. A newly found partner has
                // already copied its settings into DecodePrsnt through the DestinDecodePrsnt
                // setter, so the controls show the adopted values.
                GetDestinPrsnt();
                Presenter?.TryAddView(this);
                InitHotKnob();

                InitSubType();
                InitSyncPolarity();
                InitClockEdge();
                InitDataPolarity();
                InitMSBLSB();
                InitSoundChannel();
                InitSoundChannelCount();
                InitClockBitCount();
                InitDataBitCount();
                InitSCL();
                InitSCLThreshold();
                InitWS();
                InitWSThreshold();
                InitSDA();
                InitSDAThreshold();

                // Runs every UpdateProperty-tagged method so that each control shows the current
                // presenter value.
                UpdateView();
                _ArgToCtrl = false;
            }
        }

        private void InitHotKnob()
        {
            // Registers the eight value buttons with the shared hot-knob helper.
            ControlsHotKnob.Default.InitHotKnob(
                BtnSoundChannelCount,
                BtnDataBitCount,
                BtnClockBitNumber,
                BtnBitDelay,
                BtnClkNumberPerChannl,
                BtnSCLThreshold,
                BtnWSThreshold,
                BtnSDAThreshold);

            // A single click binds the button to a presenter property by name. The count
            // properties pass 1 and the three threshold properties pass 0.2. Double-click, wired
            // in Init, opens the numeric keyboard instead. Each lambda reads DecodePrsnt at click
            // time, so it always targets the current presenter.
            BtnSoundChannelCount.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnSoundChannelCount, nameof(DecodePrsnt.SoundChannelCount), 1); };
            BtnDataBitCount.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnDataBitCount, nameof(DecodePrsnt.DataBitCount), 1); };
			BtnClockBitNumber.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnClockBitNumber, nameof(DecodePrsnt.ClockBitCount), 1); };
			BtnBitDelay.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnBitDelay, nameof(DecodePrsnt.BitDelayCount), 1); };
			BtnClkNumberPerChannl.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnClkNumberPerChannl, nameof(DecodePrsnt.ChannelNumberPerFream), 1); };
			BtnSCLThreshold.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnSCLThreshold, nameof(DecodePrsnt.SCLThreshold), 0.2); };
			BtnWSThreshold.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnWSThreshold, nameof(DecodePrsnt.WSThreshold), 0.2); };
			BtnSDAThreshold.Click += (object _, EventArgs _) => { ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnSDAThreshold, nameof(DecodePrsnt.SDAThreshold), 0.2); };

		}

        private void InitSCL()
        {
            // Each item pairs the channel's text with the channel value itself, so SelectValue
            // yields the channel id directly.
            CbxSCL.DataSource = DecodePrsnt.ActivedChannels
                .Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            CbxSCL.SelectedIndexChanged += (object _, EventArgs _) =>
            {
                if (!_ArgToCtrl)
                {
                    // This check is reached only when _ArgToCtrl is false, so it applies only if
                    // _ReLoadSource is set on its own.
                    if (_ReLoadSource)
                        return;
                    DecodePrsnt.SCL = (ChannelId)CbxSCL.SelectValue;
                    // The threshold button is redrawn after the input changes so its text shows
                    // the current SCLThreshold with the current SCLUnit.
                    UpdateSCLThreshold();
                }
            };
        }

        private void InitSCLThreshold()
        {
            
        }

        void SetSCLThreshold()
        {
            // Opens a numeric keyboard titled from the message ID, with the unit, the current
            // value, then the maximum and the minimum. The keyboard's result becomes the new
            // SCLThreshold.
            DecodePrsnt.SCLThreshold = KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this,
                LanguageManger.Instance.GetIDMessage("ShiZhongYuZhi"), DecodePrsnt.SCLUnit,
                DecodePrsnt.SCLThreshold, DecodePrsnt.MaxThresholdSCL, DecodePrsnt.MinThresholdSCL, 2);
        }

        private void InitWS()
        {
            // Detaches the handler while the list is replaced so that a selection change caused by
            // the new source does not reach the presenter; it is reattached afterwards.
            CbxWS.SelectedIndexChanged -= CbxWS_SelectedIndexChanged;
            CbxWS.DataSource = DecodePrsnt.ActivedChannels
                .Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            CbxWS.SelectedIndexChanged += CbxWS_SelectedIndexChanged;
        }

        private void CbxWS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                if (_ReLoadSource)
                    return;
                // Writes the chosen channel and then redraws the WS threshold text.
                DecodePrsnt.WS = (ChannelId)CbxWS.SelectValue;
                UpdateWSThreshold();
            }
        }

        private void InitWSThreshold()
        {

        }

        void SetWSThreshold()
        {
            // Same keyboard flow as SetSCLThreshold, using the WS title, unit and limits.
            DecodePrsnt.WSThreshold = KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this,
                LanguageManger.Instance.GetIDMessage("PianXuanYuZhi"), DecodePrsnt.WSUnit,
                DecodePrsnt.WSThreshold, DecodePrsnt.MaxThresholdWS, DecodePrsnt.MinThresholdWS, 2);
        }

        private void InitSDA()
        {
            // Same detach, rebuild and reattach order as InitWS, here for the SDA list.
            CbxSDA.SelectedIndexChanged -= CbxSDA_SelectedIndexChanged;
            CbxSDA.DataSource = DecodePrsnt.ActivedChannels
                .Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            CbxSDA.SelectedIndexChanged += CbxSDA_SelectedIndexChanged;
        }

        private void CbxSDA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                if (_ReLoadSource)
                    return;
                // Writes the chosen SDA channel and then redraws the SDA threshold text.
                DecodePrsnt.SDA = (ChannelId)CbxSDA.SelectValue;
                UpdateSDAThreshold();
            }
        }

        private void InitSDAThreshold()
        {

        }

        void SetSDAThreshold()
        {
            // Same keyboard flow as SetSCLThreshold, using the SDA title, unit and limits.
            DecodePrsnt.SDAThreshold = KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this, 
                LanguageManger.Instance.GetIDMessage("ShuJuYuZhi"), DecodePrsnt.SDAUnit,
                DecodePrsnt.SDAThreshold, DecodePrsnt.MaxThresholdSDA, DecodePrsnt.MinThresholdSDA, 2);
        }

        /// <summary>
        /// Chooses the partner presenter, or null when there is none. The choice depends on
        /// IsTrigger and on how many audio-bus decode presenters Presenter returns. Every
        /// assignment goes through the DestinDecodePrsnt setter, which may copy the partner's
        /// settings into DecodePrsnt.
        /// </summary>
        private void GetDestinPrsnt()
        {
            if (DecodePrsnt == null)
                return;
            // Trigger side: the partner is the first audio-bus decode presenter. It is marked as
            // trigger as well; null is used when there is none.
            if (DecodePrsnt.IsTrigger)
            {
                AudioBusDecodePrsnt destinDecodePrsnt = Presenter.GetChannlesDecodePrsnt()
                .Where(x => x is AudioBusDecodePrsnt).Cast<AudioBusDecodePrsnt>().FirstOrDefault();
                if (destinDecodePrsnt != null)
                    destinDecodePrsnt.IsTrigger = true;
                DestinDecodePrsnt = destinDecodePrsnt;
            }
            else
            {
                // Decode side with more than one audio-bus decoder: the presenter found by Id is
                // accepted only if it has the same ProtocolType and the same SDA channel as this
                // one. For example, a match on both makes it the partner, while a different SDA
                // gives null.
                if (Presenter.GetChannlesDecodePrsnt()
                    .Where(x => x is AudioBusDecodePrsnt).Cast<AudioBusDecodePrsnt>().ToList().Count > 1)
                {
                    AudioBusDecodePrsnt triggerPrsnt = Presenter.GetDecodePrsnt(Id) as AudioBusDecodePrsnt;
                    if (triggerPrsnt != null
                        && triggerPrsnt.ProtocolType == DecodePrsnt.ProtocolType
                        && triggerPrsnt.SDA == DecodePrsnt.SDA)
                    {
                        // The partner is marked as not being a trigger before it is adopted.
                        triggerPrsnt.IsTrigger = false;
                        DestinDecodePrsnt = triggerPrsnt;
                    }
                    else
                        DestinDecodePrsnt = null;
                            
                }
                else
                {
                    // With at most one audio-bus decoder, the presenter found by Id becomes the
                    // partner unless it is this control's own presenter, because that would pair
                    // it with itself.
                    AudioBusDecodePrsnt triggerPrsnt = Presenter.GetDecodePrsnt(Id) as AudioBusDecodePrsnt;
                    if (triggerPrsnt != null)
                    {
                        triggerPrsnt.IsTrigger = false;
                        AudioBusDecodePrsnt destinDecodePrsnt = Presenter.GetChannlesDecodePrsnt()
                        .Where(x => x is AudioBusDecodePrsnt).Cast<AudioBusDecodePrsnt>().FirstOrDefault();
                        if (triggerPrsnt == DecodePrsnt)
                            DestinDecodePrsnt = null;
                        else
                            DestinDecodePrsnt = triggerPrsnt;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
            }
        }

        /// <summary>
        /// Pushes this control's values into the partner. An empty name copies every public
        /// writable property, while a name copies only that property. The partner is resolved again
        /// first. A newly found partner has already given its values to DecodePrsnt in the setter,
        /// so the copy back leaves both equal.
        /// </summary>
        private void DecodeSynchronization(string propertyName)
        {
            GetDestinPrsnt();
            if (DestinDecodePrsnt == null) return;
            
            if (string.IsNullOrEmpty(propertyName))
            {
				typeof(AudioBusDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite== true).ToList().ForEach(x => 
                {
					x.SetValue(DestinDecodePrsnt, x.GetValue(DecodePrsnt));
                });
            }
            else
            {
                // The lookup also accepts non-public properties. A name that matches no property
                // returns null, and nothing is copied.
                var propertyInfo = typeof(AudioBusDecodePrsnt).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (propertyInfo != default(PropertyInfo))
                    propertyInfo.SetValue(DestinDecodePrsnt, propertyInfo.GetValue(DecodePrsnt));
			}
        }

        /// <summary>
        /// Public entry for change notices, where an empty or null name means that everything
        /// changed. Calls from another thread are queued with BeginInvoke, so they return before
        /// the controls are updated.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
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
             // Notices that arrive before the window handle exists are dropped; OnLoad and Init
             // fill the controls later anyway.
             if (!this.Created)
                return;
            // Saves the previous flag value and restores it afterwards, so a notice that arrives
            // during Init does not end Init's suppression early.
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            DecodeSynchronization(propertyName);
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                // Runs the first method whose UpdateProperty name equals the property. For
                // example, "SCLThreshold" runs UpdateSCLThreshold, and a name with no tagged
                // method updates nothing.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
               .Where(x =>
               {
                   var pro = x.GetCustomAttribute<UpdatePropertyAttribute>();
                   return pro != null && pro.PropertyName == propertyName;
               })
               .FirstOrDefault()?.Invoke(this, null);
                _ArgToCtrl = argToCtrl;
            }
        }

		/// <summary>
		/// Redraws the three threshold buttons from their current values and units, for use when
		/// only the units changed.
		/// </summary>
		public void UpdateThresholdUnit()
		{
			UpdateSDAThreshold();
			UpdateSCLThreshold();
			UpdateWSThreshold();
		}

        private void UpdateView()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                // Reflection does not fix the order of the returned methods, so each tagged method
                // must work regardless of which runs first. UpdateSubType also resolves the
                // partner again during a full refresh.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x =>
                {
                    var pro = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return pro != null;
                }).ToList().ForEach(x => {
                    x?.Invoke(this, null);
                });
                // Repaints at once so that all the new texts and selections appear together.
                this.Refresh();
                _ArgToCtrl = false;
            }
        }

        void InitSubType()
        {
            // Lists every SubType value, each with its enum name as the display text and the value
            // as the item.
            CbxSubType.DataSource = Enum.GetValues(typeof(SubType)).Cast<SubType>()
                .Select(x => new KeyValuePair<string, object>(x.ToString(), x))
                .ToList();
            CbxSubType.SelectedIndexChanged -= CbxSubType_SelectedValueChanged;
            CbxSubType.SelectedIndexChanged += CbxSubType_SelectedValueChanged;
            // The TDM-only controls start out matching the presenter's sub-type, shown for Tdm and
            // hidden otherwise.
            SetTDMContorlsState(DecodePrsnt.SubType == SubType.Tdm);
		}

        private void CbxSubType_SelectedValueChanged(object sender, EventArgs e)
		{
            // A null selection, such as the -1 index set in the designer, is ignored, as are
            // code-driven changes.
            if (!_ArgToCtrl && CbxSubType.SelectValue != null)
			{
				DecodePrsnt.SubType = (SubType)CbxSubType.SelectValue;
                if (DecodePrsnt.SubType == SubType.Tdm)
                {
                    SetTDMContorlsState(true);
                }
                else
                {
                    SetTDMContorlsState(false);
				}
			}
		}

		void InitSyncPolarity()
        {
            // One button per Polarity value, in Enum.GetValues order. The Update methods map a
            // value back to its index with that same order, so the button order must not be
            // changed.
            RbgSyncPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                string text = string.Empty;
                // The key is built from the enclosing type's full name, the enum type's name and
                // the member name, each joined by a dot.
                string key = ((object)x).GetType().ReflectedType.FullName + "." + ((object)x).GetType().Name + "." + x.ToString();
                string languageString = LanguageManger.Instance.GetIDMessage(key);
                // The code takes a returned text equal to the key to mean a missing message. It
                // then tries the assembly resources, and finally falls back to the member name
                // when both lookups give nothing.
                if (key == languageString)
                {
                    text = Properties.Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = languageString;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                // Tag holds the enum value that the index-change handler reads back.
                return new RadioButtonItem { Text = text, Tag = x };
            }).ToArray();
            RbgSyncPolarity.IndexChanged -= RbgSyncPolarity_IndexChanged;
            RbgSyncPolarity.IndexChanged += RbgSyncPolarity_IndexChanged;
        }

        private void RbgSyncPolarity_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Reads the enum from the chosen button's Tag rather than casting the index.
                DecodePrsnt.SyncPolarity = (Polarity)RbgSyncPolarity.ButtonItems[RbgSyncPolarity.ChoosedButtonIndex].Tag;
            }
        }

        void InitClockEdge()
        {
            // Same three-step text lookup as InitSyncPolarity, here for the Edge values.
            RbgClockEdge.ButtonItems = Enum.GetValues<Edge>().Select(x =>
            {
                string text = string.Empty;
                string key = ((object)x).GetType().ReflectedType.FullName + "." + ((object)x).GetType().Name + "." + x.ToString();
                string languageString = LanguageManger.Instance.GetIDMessage(key);
                if (key == languageString)
                {
                    text = Properties.Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = languageString;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new RadioButtonItem { Text = text, Tag = x };
            }).ToArray();
            RbgClockEdge.IndexChanged -= RbgClockEdge_IndexChanged;
            RbgClockEdge.IndexChanged += RbgClockEdge_IndexChanged;
        }

        private void RbgClockEdge_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Reads the chosen clock edge from the button Tag and writes it to the presenter.
                DecodePrsnt.ClockEdge = (Edge)RbgClockEdge.ButtonItems[RbgClockEdge.ChoosedButtonIndex].Tag;
            }
        }

        void InitDataPolarity()
        {
            // Same text lookup as InitSyncPolarity. The data polarity uses the same Polarity enum
            // as the sync polarity but has its own group and handler.
            RbgDataPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                string text = string.Empty;
                string key = ((object)x).GetType().ReflectedType.FullName + "." + ((object)x).GetType().Name + "." + x.ToString();
                string languageString = LanguageManger.Instance.GetIDMessage(key);
                if (key == languageString)
                {
                    text = Properties.Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = languageString;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new RadioButtonItem { Text = text, Tag = x };
            }).ToArray(); 
            RbgDataPolarity.IndexChanged -= RbgDataPolarity_IndexChanged;
            RbgDataPolarity.IndexChanged += RbgDataPolarity_IndexChanged;
        }

        private void RbgDataPolarity_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                DecodePrsnt.DataPolarity = (Polarity)RbgDataPolarity.ButtonItems[RbgDataPolarity.ChoosedButtonIndex].Tag;
            }
        }

        void InitMSBLSB()
        {
            // Bit-order buttons show the raw enum names; no language or resource lookup is made.
            RbgMSBLSB.ButtonItems = Enum.GetValues<MSB_LSB>().Select(x =>
            {
                return new RadioButtonItem { Text = x.ToString(), Tag = x };
            }).ToArray();
            RbgMSBLSB.IndexChanged -= RbgMSBLSB_IndexChanged;
            RbgMSBLSB.IndexChanged += RbgMSBLSB_IndexChanged;
        }

        private void RbgMSBLSB_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                DecodePrsnt.MSB_LSB = (MSB_LSB)RbgMSBLSB.ButtonItems[RbgMSBLSB.ChoosedButtonIndex].Tag;
            }
        }

        void InitSoundChannel()
        {
            // Same text lookup as InitSyncPolarity, here for the SoundChannel values.
            RbgSoundChannel.ButtonItems = Enum.GetValues<SoundChannel>().Select(x =>
            {
                string text = string.Empty;
                string key = ((object)x).GetType().ReflectedType.FullName + "." + ((object)x).GetType().Name + "." + x.ToString();
                string languageString = LanguageManger.Instance.GetIDMessage(key);
                if (key == languageString)
                {
                    text = Properties.Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = languageString;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new RadioButtonItem { Text = text, Tag = x };
            }).ToArray();
            RbgSoundChannel.IndexChanged -= RbgSoundChannel_IndexChanged;
            RbgSoundChannel.IndexChanged += RbgSoundChannel_IndexChanged;
        }

        private void RbgSoundChannel_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                DecodePrsnt.SoundChannel = (SoundChannel)RbgSoundChannel.ButtonItems[RbgSoundChannel.ChoosedButtonIndex].Tag;
            }
        }

        void InitSoundChannelCount()
        {

        }
        void SetSoundChannelCount()
        {
            // Opens the keyboard with no unit and the sound-channel limits. The result is cast to
            // int before it is stored.
            DecodePrsnt.SoundChannelCount = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this, 
                LanguageManger.Instance.GetIDMessage("ShengDaoShu"), "",
                DecodePrsnt.SoundChannelCount, DecodePrsnt.MaxSoundChannelCount, DecodePrsnt.MinSoundChannelCount, 2);
        }

        void InitClockBitCount()
        {

        }

        void SetClockBitCount()
        {
            // Same keyboard flow, for the clock bits per channel.
            DecodePrsnt.ClockBitCount = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this,
                LanguageManger.Instance.GetIDMessage("MeiShengDaoShiZhongShu"), "",
                DecodePrsnt.ClockBitCount, DecodePrsnt.MaxClockBitCount, DecodePrsnt.MinClockBitCount, 2);
        }

        void InitDataBitCount()
        {

        }

        void SetDataBitCount()
        {
            // Same keyboard flow, for the data bits per channel, using that message ID as the
            // title.
            DecodePrsnt.DataBitCount = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this,
                LanguageManger.Instance.GetIDMessage("MeiShengDaoShuJuWeiShu"), "",
                DecodePrsnt.DataBitCount, DecodePrsnt.MaxDataBitCount, DecodePrsnt.MinDataBitCount, 2);
        }
        #endregion

        #region UpdateView
        /// <summary>
        /// The attribute's name links this method to change notices for SubType in Update and
        /// UpdateView.
        /// </summary>
        [UpdateProperty(nameof(DecodePrsnt.SubType))]
        void UpdateSubType()
        {
            CbxSubType.SelectValue = DecodePrsnt.SubType;
            SetTDMContorlsState(DecodePrsnt.SubType == SubType.Tdm);
            // Resolves the partner again because a sub-type change can alter which presenter is
            // matched.
            GetDestinPrsnt();
        }


        [UpdateProperty(nameof(DecodePrsnt.SyncPolarity))]
        void UpdateSyncPolarity()
        {
            // Converts the enum value to its button index. FindIndex returns -1 when the value is
            // not among the enum's values.
            RbgSyncPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == DecodePrsnt.SyncPolarity);
        }

        [UpdateProperty(nameof(DecodePrsnt.ClockEdge))]
        void UpdateClockEdge()
        {
            RbgClockEdge.ChoosedButtonIndex = Enum.GetValues<Edge>().ToList().FindIndex(x => x == DecodePrsnt.ClockEdge);
        }

        [UpdateProperty(nameof(DecodePrsnt.DataPolarity))]
        void UpdateDataPolarity()
        {
            RbgDataPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == DecodePrsnt.DataPolarity);
        }

        [UpdateProperty(nameof(DecodePrsnt.MSB_LSB))]
        void UpdateMSBLSB()
        {
            RbgMSBLSB.ChoosedButtonIndex = Enum.GetValues<MSB_LSB>().ToList().FindIndex(x => x == DecodePrsnt.MSB_LSB);
        }

        [UpdateProperty(nameof(DecodePrsnt.SoundChannel))]
        void UpdateSoundChannel()
        {
            RbgSoundChannel.ChoosedButtonIndex = Enum.GetValues<SoundChannel>().ToList().FindIndex(x => x == DecodePrsnt.SoundChannel);
        }

        [UpdateProperty(nameof(DecodePrsnt.SoundChannelCount))]
        void UpdateSoundChannelCount()
        {
            // Count buttons show the plain number with no unit.
            BtnSoundChannelCount.Text = $"{DecodePrsnt.SoundChannelCount}";
        }

        [UpdateProperty(nameof(DecodePrsnt.SCL))]
        void UpdateSCL()
        {
            // The combo box is driven by value, so the channel must be present in the current list
            // to be shown.
            CbxSCL.SelectValue = DecodePrsnt.SCL;
        }

        [UpdateProperty(nameof(DecodePrsnt.SCLThreshold))]
        void UpdateSCLThreshold()
        {
            // Formats the threshold with SIHelper, passing 2 and the SCL unit, so the text follows
            // unit changes.
            BtnSCLThreshold.Text = $"{SIHelper.ValueChangeToSI(DecodePrsnt.SCLThreshold, 2, DecodePrsnt.SCLUnit)}";
        }

        [UpdateProperty(nameof(DecodePrsnt.WS))]
        void UpdateWS()
        {
            CbxWS.SelectValue = DecodePrsnt.WS;
        }

        [UpdateProperty(nameof(DecodePrsnt.WSThreshold))]
        void UpdateWSThreshold()
        {
            // Formats the WS threshold the same way, using WSUnit.
            BtnWSThreshold.Text = $"{SIHelper.ValueChangeToSI(DecodePrsnt.WSThreshold, 2, DecodePrsnt.WSUnit)}";
        }

        [UpdateProperty(nameof(DecodePrsnt.SDA))]
        void UpdateSDA()
        {
            CbxSDA.SelectValue = DecodePrsnt.SDA;
        }

        [UpdateProperty(nameof(DecodePrsnt.SDAThreshold))]
        void UpdateSDAThreshold()
        {
            // Formats the SDA threshold the same way, using SDAUnit.
            BtnSDAThreshold.Text = $"{SIHelper.ValueChangeToSI(DecodePrsnt.SDAThreshold, 2, DecodePrsnt.SDAUnit)}";
        }

        [UpdateProperty(nameof(DecodePrsnt.DataBitCount))]
        void UpdateDataBitCount()
        {
            BtnDataBitCount.Text = $"{DecodePrsnt.DataBitCount}";
        }

        [UpdateProperty(nameof(DecodePrsnt.BitDelayCount))]
        void UpdateBitDelayCount()
        {
            // The bit-delay button shows the raw integer.
            BtnBitDelay.Text = DecodePrsnt.BitDelayCount.ToString();
        }

        [UpdateProperty(nameof(DecodePrsnt.ClockBitCount))]
        void UpdateClockBitNumberPerChannel()
        {
            BtnClockBitNumber.Text = DecodePrsnt.ClockBitCount.ToString();
        }

        [UpdateProperty(nameof(DecodePrsnt.ChannelNumberPerFream))]
        void UpdateChannelNumberPerFream()
        {
            // The channels-per-frame button shows the raw integer.
            BtnClkNumberPerChannl.Text = DecodePrsnt.ChannelNumberPerFream.ToString();
        }
        #endregion

        #region click event
        /// <summary>
        /// Attached to DoubleClick in Init; it is ignored while code is filling the controls.
        /// </summary>
        private void BtnSoundChannelCount_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetSoundChannelCount();
            }
        }

        private void BtnClockBitCount_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetClockBitCount();
            }
        }

        private void BtnDataBitCount_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetDataBitCount();
            }
        }

        private void BtnSCLThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetSCLThreshold();
            }
        }

        private void BtnWSThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetWSThreshold();
            }
        }

        private void BtnSDAThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetSDAThreshold();
            }
        }

        private void BtnBitDelay_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Opens the keyboard with no unit and the bit-delay limits, and stores the result
                // cast to int.
                DecodePrsnt.BitDelayCount = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this, 
                LanguageManger.Instance.GetIDMessage("WeiYanShi"), "",
                DecodePrsnt.BitDelayCount, DecodePrsnt.MaxBitDelayCount, DecodePrsnt.MinBitDelayCount, 2);
            }
        }

        private void BtnClockBitNumber_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The title joins two messages, the setting prefix followed by the clock-bit name.
                string title = string.Concat(LanguageManger.Instance.GetIDMessage("AboutSetting"), LanguageManger.Instance.GetIDMessage("AudioBusClockBit"));
                DecodePrsnt.ClockBitCount = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this,
                title, "",
                DecodePrsnt.ClockBitCount, DecodePrsnt.MaxClockBitCount, DecodePrsnt.MinClockBitCount, 2);
            }
        }

        private void BtnClkNumberPerChannl_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The title joins the setting prefix and the channels-per-frame name. The result
                // is limited by that property's Max and Min.
                string title = string.Concat(LanguageManger.Instance.GetIDMessage("AboutSetting"), LanguageManger.Instance.GetIDMessage("AudioBusChannelNumberPerFream"));
                DecodePrsnt.ChannelNumberPerFream = (int)KeyboardToolkit
                .ShowNumberKeyboard<AudioBusSetControl>(this, title, "",
                DecodePrsnt.ChannelNumberPerFream, DecodePrsnt.MaxChannelNumberPerFream, DecodePrsnt.MinChannelNumberPerFream, 2);
            }
        }
        #endregion

        private void LblClkNumberPerChannl_Click(object sender, EventArgs e)
        {

        }
    }
}
