/*
 * A WinForms settings panel for ARINC429 decoding that shows and edits the decode presenter's
 * signal rate, custom baud, source channel, high and low thresholds, bit format and polarity.
 * Control events write user choices into the presenter, and presenter changes come back through
 * UpdateView, which reflects over methods tagged with UpdatePropertyAttribute to refresh only the
 * affected control. The shared _ArgToCtrl flag is raised whenever code, not the user, moves values
 * into controls, so the event handlers do not write those values back. The constructor sets texts,
 * styles and knob buttons; the Presenter-dependent setup runs later in Init, from OnLoad or
 * Reload. A second ARINC429 presenter, DestinDecodePrsnt, is kept in step by copying public
 * read/write properties by reflection in both directions.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolARINC429;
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
using System.Text;
using System.Windows.Forms;

namespace GarviMex.Protocol.ARINC429
{
    /// <summary>
    /// ARINC429协议基础配置界面
    /// </summary>
    [ToolboxItem(false)]
    public partial class ARINC429SetControl : UserControl, IProtocolView, IStylize
    {
        /// <summary>
        /// Channel key passed to Presenter.GetDecodePrsnt when GetDestinPrsnt looks up the
        /// channel's own ARINC429 decoder.
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// 是否处于设计状态
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                // Delegates to DesignTimeHelper so that Init and UpdateView can skip presenter
                // work inside the designer.
                bool flag = DesignTimeHelper.InDesignMode(this, null);
                return flag;
            }
        }
        /// <summary>
        /// 全局解码呈现
        /// </summary>
        private ARINC429DecodePrsnt? _DestinDecodePrsnt;
        /// <summary>
        /// 全局解码呈现
        /// </summary>
        public ARINC429DecodePrsnt? DestinDecodePrsnt
        {
            get
            {
                return _DestinDecodePrsnt;
            }
            set
            {
                // Assigning the same instance again does nothing, so no properties are copied a
                // second time.
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;

                    // Pulls settings from the new target into this view's presenter: every public
                    // instance property that is both readable and writable is copied from value
                    // onto DecodePrsnt. Assigning null only clears the field and copies nothing.
                    if (DecodePrsnt != null && value != null)
                    {
                        typeof(ARINC429DecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                            .Where(x => x.CanWrite && x.CanRead)
                            .ToList()
                            .ForEach(x =>
                            {
                                x.SetValue(DecodePrsnt, x.GetValue(value));
                            });
                    }
                }

            }
        }

        /// <summary>
        /// 解码呈现
        /// </summary>
        private ARINC429DecodePrsnt? DecodePrsnt
        {
            get
            {
                // Null whenever Presenter is not an ARINC429DecodePrsnt; ReLoadSource and most
                // Init steps dereference it, so Presenter must hold one before they run.
                return Presenter as ARINC429DecodePrsnt;
            }
        }

        public IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// Raised while ReLoadSource rebuilds data sources, so the source combo's handler ignores
        /// selection changes caused by the rebuild.
        /// </summary>
        private bool _ReloadSource = false;
        /// <summary>
        /// True while code pushes presenter values into controls; every control handler checks it
        /// and skips writing to DecodePrsnt while it is set.
        /// </summary>
        private bool _ArgToCtrl = false;

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("Contoso")]
        public bool StylizeFlag { get; set; } = true;

        public ARINC429SetControl()
        {
            // Controls must exist before ReloadLang sets their texts and InitView registers them
            // for styling.
            InitializeComponent();
            ReloadLang();
            InitView();
            InitHotKnob();
        }
        private void ReloadLang()
        {
            this.LblCustomBaud.Text = LanguageManger.Instance.GetIDMessage("ZiDingYiSuLv", "text");
            this.LblSignalRate.Text = LanguageManger.Instance.GetIDMessage("XinHaoSuLv", "text");
            this.LblDecodeMode.Text = LanguageManger.Instance.GetIDMessage("ShuJuGeShi", "text");
            this.LblThresholdL.Text = LanguageManger.Instance.GetIDMessage("DiYuZhi", "text");
            this.LblSignalInput.Text = LanguageManger.Instance.GetIDMessage("Yuan", "text");
            this.LblThresholdH.Text = LanguageManger.Instance.GetIDMessage("GaoYuZhi", "text");
            this.LblPolarity.Text = LanguageManger.Instance.GetIDMessage("JiXing", "text");

        }
        public void Reload()
        {
            // Sources are rebuilt first so that Init's UpdateView selects values in up-to-date
            // lists.
            ReLoadSource();
            Init();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
        }
        public void ReLoadSource()
        {
            ReloadLang();
            // Both flags stay up while DataSource is replaced, because replacing it can raise
            // SelectedIndexChanged; they are lowered again at the end.
            _ArgToCtrl = true;
            _ReloadSource = true;

            // Display text per rate: Hz12500 shows "12.5k", Hz100000 "100k", Custom a localized
            // label, and any other member its numeric value as text.
            CbxSignalRate.DataSource = Enum.GetValues<SignalRate>()
                .Select(x => new KeyValuePair<string, object>(
                    x switch
                    {
                        SignalRate.Hz12500 => "12.5k",
                        SignalRate.Hz100000 => "100k",
                        SignalRate.Custom => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),
                        _ => ((uint)x).ToString(),
                    }, x))
                .ToList();

            CbxSignalInput.DataSource = DecodePrsnt.ActivedChannels.Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();
            _ReloadSource = false;
            _ArgToCtrl = false;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            if (!DesignMode)
            {
                // The flag stays up for the whole sequence so that filling and selecting controls
                // never writes back into DecodePrsnt.
                _ArgToCtrl = true;
                // Runs first, so settings copied from a target presenter are already in
                // DecodePrsnt when the controls are filled.
                GetDestinPrsnt();
                Presenter?.TryAddView(this);
                SetDecodeMode();
                InitSignalRate();
                InitRealCustomBaud();
                InitSource();
                InitSourceL();
                InitThresholdL();
                InitThresholdH();
                InitInputMode();
                InitPolarity();
                UpdateView();
                _ArgToCtrl = false;
            }
        }
        /// <summary>
        /// 信号输入通道初始化
        /// </summary>
        private void InitSource()
        {
            // Each active channel becomes an item whose text is the channel's ToString and whose
            // value is the ChannelId itself.
            CbxSignalInput.DataSource = DecodePrsnt.ActivedChannels.Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList();

            CbxSignalInput.SelectedIndexChanged += (_, _) =>
            {

                if (!_ArgToCtrl)
                {
                    // Even with _ArgToCtrl clear, a rebuild in progress must not change Source1.
                    if (_ReloadSource) return;
                    DecodePrsnt.Source1 = (ChannelId)CbxSignalInput.SelectValue;
                }
            };
        }
        /// <summary>
        /// 低位信号
        /// </summary>
        private void InitSourceL()
        {

        }
        private void InitView()
        {
            // Registers this control and its children with the shared style manager.
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
        }
        /// <summary>
        /// 寻找解码呈现
        /// </summary>
        private void GetDestinPrsnt()
        {
            /// 如果为空
            if (DecodePrsnt == null) return;

            // A trigger presenter targets the first ARINC429 decoder among the channel decoders.
            // dc is flagged as trigger before the assignment, whose setter then copies dc's
            // readable and writable properties into DecodePrsnt.
            if (DecodePrsnt.IsTrigger)
            {
                var dc = Presenter.GetChannlesDecodePrsnt().Where(x => x is ARINC429DecodePrsnt).Cast<ARINC429DecodePrsnt>().FirstOrDefault();
                if (dc != null)
                    dc.IsTrigger = true;
                DestinDecodePrsnt = dc;
            }
            else
            {
                /// 如果存在解码呈现
                if (Presenter.GetChannlesDecodePrsnt().Where(x => x is ARINC429DecodePrsnt).Cast<ARINC429DecodePrsnt>().ToList().Count > 1)
                {
                    if (Presenter.GetDecodePrsnt(Id) is ARINC429DecodePrsnt dr &&
                        dr.DecodeMode == DecodePrsnt.DecodeMode && dr.Source1 == DecodePrsnt.Source1)
                    {
                        dr.IsTrigger = false;
                        DestinDecodePrsnt = dr;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
                else
                {
                    // With at most one ARINC429 decoder, the channel's decoder is the target
                    // unless it is the very object this view edits, which would only copy a
                    // presenter onto itself.
                    if (Presenter.GetDecodePrsnt(Id) is ARINC429DecodePrsnt dt)
                    {
                        dt.IsTrigger = false;
                        var d2r = Presenter.GetChannlesDecodePrsnt().Where(x => x is ARINC429DecodePrsnt).Cast<ARINC429DecodePrsnt>().FirstOrDefault();

                        if (dt == DecodePrsnt)
                            DestinDecodePrsnt = null;
                        else
                            DestinDecodePrsnt = dt;
                    }
                    else
                        DestinDecodePrsnt = null;
                }
            }
        }
        /// <summary>
        /// 解码同步
        /// </summary>
        private void DecodeSynchronization(string propertyName)
        {
            // The target is looked up again first, since Source1 or DecodeMode may have changed
            // which presenter matches.
            GetDestinPrsnt();
            if (DestinDecodePrsnt == null) return;
            // An empty name copies every public read/write property from DecodePrsnt to the
            // target; a name copies only that one property, and only if it exists and can be both
            // read and written.
            if (String.IsNullOrEmpty(propertyName))
            {
                typeof(ARINC429DecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                            .Where(x => x.CanWrite && x.CanRead)
                            .ToList()
                            .ForEach(x =>
                            {
                                x.SetValue(DestinDecodePrsnt, x.GetValue(DecodePrsnt));
                            });
            }
            else
            {
                var pinf = typeof(ARINC429DecodePrsnt).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (pinf != null)
                {
                    if (pinf.CanWrite && pinf.CanRead)
                        pinf.SetValue(DestinDecodePrsnt, pinf.GetValue(DecodePrsnt));
                }

            }
        }
        public void UpdateView(object presenter, string propertyName)
        {
            // Presenter notifications may arrive off the UI thread; BeginInvoke queues Update on
            // the control's thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        public void Update(object presenter, string propertyName)
        {
            // Nothing is touched before the control's handle exists.
            if (!Created) return;
            // The previous flag value is saved so that a nested call restores it rather than
            // forcing it false.
            bool argToCtrl = _ArgToCtrl;
            _ArgToCtrl = true;
            /// 呈现同步
            DecodeSynchronization(propertyName);

            // With an empty name, UpdateView refreshes everything. With a name, only the method
            // tagged with that property name runs. If no method carries the tag, no control
            // changes. Either way the flag goes back to its previous value.
            if (String.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                // Example: propertyName "ThresholdH" matches UpdateThresholdH through its
                // attribute, so only that button's text is refreshed.
                MethodInfo mtd = this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute upattr && upattr.PropertyName == propertyName)
                    .FirstOrDefault();
                mtd?.Invoke(this, null);

                _ArgToCtrl = argToCtrl;
            }
        }
        private void InitHotKnob()
        {
            // Registers the three value buttons as knobs; each Click binds the knob to one
            // presenter property by name, with 10 passed for the baud and 0.01 for the thresholds.
            ControlsHotKnob.Default.InitHotKnob(new IKnob[] { BtnCustomBaud, BtnThresholdH, BtnThresholdL });

            BtnCustomBaud.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnCustomBaud, nameof(DecodePrsnt.CustomBaud), 10);
            };
            BtnThresholdH.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnThresholdH, nameof(DecodePrsnt.ThresholdH), 0.01);
            };
            BtnThresholdL.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(DecodePrsnt, BtnThresholdL, nameof(DecodePrsnt.ThresholdL), 0.01);
            };
        }
        /// <summary>
        /// 更新相关的单位的tip
        /// </summary>
        public void UpdateThresholdUnit()
        {
            // Only the high threshold's text is refreshed here.
            UpdateThresholdH();
        }
        private void UpdateView()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                // Runs every method tagged with UpdatePropertyAttribute, whatever its property
                // name, then repaints. The flag ends false, and Update restores its saved value
                // afterwards.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                    .ToList()
                    .ForEach(x => x?.Invoke(this, null)
                    );
                this.Refresh();
                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// 初始化信号速率
        /// </summary>
        private void InitSignalRate()
        {
            // Same item list as in ReLoadSource, built here for the first load.
            CbxSignalRate.DataSource = Enum.GetValues<SignalRate>()
                                           .Select(x => new KeyValuePair<string, object>(
                                               x switch
                                               {
                                                   SignalRate.Hz12500 => "12.5k",
                                                   SignalRate.Hz100000 => "100k",
                                                   SignalRate.Custom => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),
                                                   _ => ((uint)x).ToString(),
                                               }, x))
                                           .ToList();
            CbxSignalRate.SelectedIndexChanged += (sender, args) =>
            {
                // A user choice stores the rate and shows the custom baud label and button only
                // when Custom is picked.
                if (!_ArgToCtrl)
                {
                    DecodePrsnt.SignalRate = (SignalRate)CbxSignalRate.SelectValue;
                    LblCustomBaud.Visible = DecodePrsnt.SignalRate == SignalRate.Custom;
                    BtnCustomBaud.Visible = LblCustomBaud.Visible;
                }
            };

            // Selects the presenter's current rate; _ArgToCtrl is up during Init, so the handler
            // above does not write it back.
            UpdateSignalRate();
        }

        /// <summary>
        /// 低位阈值设置
        /// </summary>
        private void InitThresholdL()
        {

        }
        /// <summary>
        /// 高位阈值设置
        /// </summary>
        private void InitThresholdH()
        {

        }

        /// <summary>
        /// 输入信号输入模式
        /// </summary>
        private void InitInputMode()
        {

        }
        private void InitPolarity()
        {
            // Each polarity member gets a language key of its containing type's full name, the
            // enum name and the member, such as "<containing type>.Polarity.Low".
            RbgPolarity.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                string polarityText = string.Empty;
                string language = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string languageMsg = LanguageManger.Instance.GetIDMessage(language, "text");
                // A result equal to the key counts as no translation, so the text falls back to
                // the assembly's resources and then to the bare member name.
                if (language == languageMsg)
                {
                    polarityText = global::GarviMex.Protocol.ARINC429.Properties.Resources.ResourceManager.GetString(language);
                }
                else
                {
                    polarityText = languageMsg;
                }
                if (string.IsNullOrEmpty(polarityText))
                {
                    polarityText = x.ToString();
                }
                return new RadioButtonItem
                {
                    Tag = x,
                    Text = polarityText,
                };
            }).ToArray();
            RbgPolarity.IndexChanged += (_, _) =>
            {
                if (!_ArgToCtrl)
                {
                    // The chosen item's Tag holds the Polarity member, so the presenter receives
                    // the enum value, not the displayed text.
                    DecodePrsnt.Polarity = (Polarity)RbgPolarity.ButtonItems[RbgPolarity.ChoosedButtonIndex].Tag;
                }
            };
        }
        private void SetThresholdL()
        {
            // Opens the number keyboard titled with the threshold label, showing UnitL and the
            // current value, bounded by MaxThreshold and MinThreshold in that argument order; its
            // result replaces ThresholdL.
            DecodePrsnt.ThresholdL = KeyboardToolkit.ShowNumberKeyboard<ARINC429SetControl>(
               this,
               LanguageManger.Instance.GetIDMessage("YuZhi", "text"),
               DecodePrsnt.UnitL,
               DecodePrsnt.ThresholdL,
               DecodePrsnt.MaxThreshold,
               DecodePrsnt.MinThreshold,
               2, true);
        }
        private void SetThresholdH()
        {
            // Same as SetThresholdL but with UnitH, and the result goes to ThresholdH.
            DecodePrsnt.ThresholdH = KeyboardToolkit.ShowNumberKeyboard<ARINC429SetControl>(
                this,
                LanguageManger.Instance.GetIDMessage("YuZhi", "text"),
                DecodePrsnt.UnitH,
                DecodePrsnt.ThresholdH,
                DecodePrsnt.MaxThreshold,
                DecodePrsnt.MinThreshold,
                2, true);
        }
        private void SetDecodeMode()
        {
            // Handlers on IndexChanged are cleared before the new one is attached, because Init,
            // and with it this method, can run more than once.
            EventHandleHelper.ClearEventHandle(RbgDecodeMode, nameof(RbgDecodeMode.IndexChanged));

            // Hex23 shows "23bit", Hex21 "21bit", and Hex19 or any other member "19bit".
            RbgDecodeMode.ButtonItems = Enum.GetValues<DecodeMode>().Select(x => new RadioButtonItem
            {
                Tag = x,
                Text = x switch
                {
                    DecodeMode.Hex23 => $"23bit",
                    DecodeMode.Hex21 => $"21bit",
                    DecodeMode.Hex19 => $"19bit",
                    _ => $"19bit",
                }
            }).ToArray();
            RbgDecodeMode.IndexChanged += (sender, args) =>
            {
                if (!_ArgToCtrl)
                {
                    DecodePrsnt.DecodeMode = (DecodeMode)RbgDecodeMode.ButtonItems[RbgDecodeMode.ChoosedButtonIndex].Tag;
                }
            };
            // The choice is found by the member's position in the enum; if the current mode is not
            // a member, FindIndex gives -1.
            RbgDecodeMode.ChoosedButtonIndex = Enum.GetValues<DecodeMode>().ToList().FindIndex(x => x == DecodePrsnt.DecodeMode);
        }
        private void InitCustomBaud()
        {
            // The keyboard result is cast to int, so a fraction is dropped: 12345.6 becomes 12345.
            DecodePrsnt.CustomBaud = (int)KeyboardToolkit.ShowNumberKeyboard<ARINC429SetControl>(
                this,
                LanguageManger.Instance.GetIDMessage("XinHaoSuLv", "text"),
                "bps",
                DecodePrsnt.CustomBaud,
                DecodePrsnt.MaxBaud,
                DecodePrsnt.MinBaud,
                2, true);
            // Refreshes the button text right away instead of waiting for a presenter
            // notification.
            UpdateCustomBaud();
        }
        private void InitRealCustomBaud()
        {
            // Hands BtnCustomBaud and the event name "Click" to the helper on every Init; the baud
            // keyboard is reached through the DoubleClick wiring in InitializeComponent.
            EventHandleHelper.ClearEventHandle<Control>(BtnCustomBaud, "Click");
        }
        [UpdateProperty("CustomBaud")]
        private void UpdateCustomBaud()
        {
            // Formats the baud with the unit "bps" and 1000 as the SI scaling base.
            BtnCustomBaud.Text = SIHelper.ValueChangeToSI(DecodePrsnt.CustomBaud, 2, "bps", 1000d, true);
        }
        [UpdateProperty(nameof(DecodePrsnt.SignalRate))]
        private void UpdateSignalRate()
        {
            // Selecting the value and setting visibility here matches what the combo's own handler
            // does for a user choice.
            CbxSignalRate.SelectValue = DecodePrsnt.SignalRate;
            LblCustomBaud.Visible = DecodePrsnt.SignalRate == SignalRate.Custom;
            BtnCustomBaud.Visible = DecodePrsnt.SignalRate == SignalRate.Custom;
        }
        [UpdateProperty(nameof(DecodePrsnt.DecodeMode))]
        private void UpdateDecodeMode()
        {
            // Uses the same enum-position lookup as SetDecodeMode, so button order must follow the
            // DecodeMode declaration order.
            RbgDecodeMode.ChoosedButtonIndex = Enum.GetValues<DecodeMode>().ToList().FindIndex(x => x == DecodePrsnt.DecodeMode);
        }
        [UpdateProperty(nameof(DecodePrsnt.Source1))]
        private void UpdateSource()
        {
            // A new source can change the high threshold's unit and whether another presenter
            // matches, so both are refreshed.
            CbxSignalInput.SelectValue = DecodePrsnt.Source1;
            UpdateThresholdH();
            GetDestinPrsnt();
        }
        [UpdateProperty(nameof(DecodePrsnt.InputMode))]
        private void UpdateInputMode()
        {

        }
        [UpdateProperty(nameof(DecodePrsnt.ThresholdL))]
        private void UpdateThresholdL()
        {
            // Falls back to "V" when the source channel is not found; otherwise the channel's own
            // unit is shown.
            var u = "V";
            if (DsoPrsnt.DefaultDsoPrsnt.TryGetChannel(DecodePrsnt.Source1, out IChnlPrsnt? chnlPrsnt))
            {
                u = chnlPrsnt.Unit;
            }
            BtnThresholdL.Text = SIHelper.ValueChangeToSI(DecodePrsnt.ThresholdL, 2, u, 1000d, true);
        }
        [UpdateProperty(nameof(DecodePrsnt.ThresholdH))]
        private void UpdateThresholdH()
        {
            // Unlike the low threshold, the unit here comes from the presenter's UnitH.
            BtnThresholdH.Text = SIHelper.ValueChangeToSI(DecodePrsnt.ThresholdH, 2, DecodePrsnt.UnitH, 1000d, true);
        }
        [UpdateProperty(nameof(DecodePrsnt.Polarity))]
        private void UpdatePolarity()
        {
            // Same position lookup as the decode mode, against the Polarity enum.
            RbgPolarity.ChoosedButtonIndex = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == DecodePrsnt.Polarity);
        }

        private void BtnCustomBaud_Click(object sender, EventArgs e)
        {
            // Wired to DoubleClick in InitializeComponent; ignored while code is filling controls.
            if (!_ArgToCtrl)
            {
                InitCustomBaud();
            }
        }
        private void BtnThresholdH_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetThresholdH();
            }
        }
        private void BtnThresholdL_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                SetThresholdL();
            }
        }

    }
}
