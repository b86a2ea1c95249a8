/*
 * Edits the CAN and CAN FD decode settings of one presenter through a WinForms panel: signal type,
 * SD and FD rates (preset or custom), source channels, the two sample points and the threshold.
 * OnLoad runs Init, which fills every control from the presenter with the _ArgToCtrl guard raised,
 * registers the panel as a view and resolves a partner presenter whose settings are copied in.
 * User edits write straight to the presenter, and the presenter answers through UpdateView.
 * UpdateView moves the call to the UI thread, copies the changed property to the partner by
 * reflection and runs the UpdateProperty method named for that property. Disposal removes the
 * panel from the presenter's views.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.CANFD
{
    using static GarviMex.ComModel.ProtocolCANFD;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using IView = Core.IView;

    /// <summary>
    /// Hidden from the toolbox. UpdateView and UpdateThresholdUnit are the public ways in for
    /// presenter notifications. Reload and ReLoadSource rebuild the source lists and relabel the
    /// controls.
    /// </summary>
    [ToolboxItem(false)]
    public class CANFDSetControl : UserControl, IProtocolView, IStylize
    {
        /// <summary>
        /// The linked presenter whose settings are kept in step with this panel's own presenter. It
        /// can be null when no partner qualifies.
        /// </summary>
        private CANFDDecodePrsnt _DestinDecodePrsnt;
        /// <summary>
        /// The controls are created and placed in InitializeComponent. Their values come only from
        /// the presenter, through Init and the Update methods.
        /// </summary>
        private GarviMex.UserControls.GarviMexLabel LblSignalType;
        private GarviMex.UserControls.SelectComboBox CbxSignalType;
        private GarviMex.UserControls.GarviMexLabel LblSignalInput1;
        private GarviMex.UserControls.SelectComboBox CbxSignalInput1;
        private GarviMex.UserControls.GarviMexLabel LblSDSignalRate;
        private GarviMex.UserControls.SelectComboBox CbxSDSignalRate;
        /// <summary>
        /// BtnSDCustomBaud and LblSDCustomBaud are shown together, only while the SD rate box holds
        /// Custom. BtnFDCustomBaud and LblFDCustomBaud work the same way for the FD rate box.
        /// </summary>
        private GarviMex.UserControls.GarviMexIconButton BtnSDCustomBaud;
        private GarviMex.UserControls.GarviMexLabel LblSDCustomBaud;
        private GarviMex.UserControls.GarviMexLabel lblSamplePoint;
        /// <summary>
        /// Holds the arbitration-phase sample point. The presenter stores it as a whole percent, so
        /// the handlers cast the box value to int before writing it.
        /// </summary>
        private GarviMex.UserControls.TouchNeb EbxSamplePoint;
        private GarviMex.UserControls.GarviMexIconButton BtnResetSp;
        private GarviMex.UserControls.GarviMexLabel LblThreshold;
        private GarviMex.UserControls.GarviMexIconButton BtnThreshold;
        private GarviMex.UserControls.GarviMexLabel LblFDSignalRate;
        private GarviMex.UserControls.SelectComboBox CbxFDSignalRate;
        private GarviMex.UserControls.GarviMexIconButton BtnFDCustomBaud;
        private GarviMex.UserControls.GarviMexLabel LblFDCustomBaud;
        /// <summary>
        /// The second source label and box are visible only while the presenter's SignalType is
        /// CANFD_LIN.
        /// </summary>
        private GarviMex.UserControls.GarviMexLabel LblSignalInput2;
        private GarviMex.UserControls.SelectComboBox CbxSignalInput2;
        /// <summary>
        /// Holds the data-phase sample point. Its value is kept in the presenter's DataSamplePoint
        /// with the same int handling as EbxSamplePoint.
        /// </summary>
        private GarviMex.UserControls.TouchNeb NebLbDataZoneSamplingRate;
        private GarviMex.UserControls.GarviMexIconButton BtnLbDataZoneSamplingRateReset;
        private GarviMex.UserControls.GarviMexLabel LbDataZoneSamplingRate;

        /// <summary>
        /// The channel id.
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// 是否进入设计模式下
        /// </summary>
        protected bool DesignMode
        {
            // This hides the base DesignMode with DesignTimeHelper's check. Init and UpdateView
            // skip all presenter access while it is true, so the designer can host the panel
            // without a presenter.
            get
            {
                var b = false;
                b = DesignTimeHelper.InDesignMode(this);
                return b;
            }
        }

        /// <summary>
        /// 目的presenter
        /// </summary>
        public CANFDDecodePrsnt DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            set
            {
                // Only a change of target triggers the copy. Assigning the same presenter again
                // does not pull its values a second time.
                if (_DestinDecodePrsnt != value)
                {
                    // The field is stored before the copy starts, so any read of DestinDecodePrsnt
                    // during the copy already returns the new partner.
                    _DestinDecodePrsnt = value;

                    // The copy runs from the new target into this panel's presenter, so the panel
                    // takes on the partner's settings as soon as a partner is found. Both sides
                    // must be non-null.
                    if (CANFDDecodePrsnt != null && value != null)
                    {
                        // Every public instance property that can be read and written is copied.
                        // Adding such a property to CANFDDecodePrsnt makes it part of the copy
                        // without further changes.
                        typeof(CANFDDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x =>
                        {
                            // Each value passes through the property setter on this panel's
                            // presenter, so setter logic runs for every copied property. For
                            // example, a partner SamplePoint of 80 becomes 80 here.
                            x.SetValue(CANFDDecodePrsnt, x.GetValue(value));
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Null when Presenter is null or is another protocol's presenter. Most handlers below
        /// dereference it without a check, so they need a CAN FD presenter to be set.
        /// </summary>
        private CANFDDecodePrsnt CANFDDecodePrsnt => Presenter as CANFDDecodePrsnt;

        /// <summary>
        /// The presenter.
        /// </summary>
        public Core.Decode.IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// Set while ReLoadSource rebinds the source lists. The source selection handlers return
        /// early, so rebinding the items does not write a channel back to the presenter.
        /// </summary>
        bool _ReLoadSource = false;
        /// <summary>
        /// While true, the panel is pushing presenter values into its controls. Every change
        /// handler checks it and then does nothing, which keeps refreshes from echoing back into
        /// the presenter as user edits.
        /// </summary>
        bool _ArgToCtrl = false;

        /// <summary>
        /// 风格构造器
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.DefaultSm;

        /// <summary>
        /// 是否启用风格
        /// </summary>
        [System.ComponentModel.Description("是否风格化"), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(typeof(bool)), System.ComponentModel.Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public CANFDSetControl()
        {
            // Only the designer layout is built here. Presenter values are first loaded in OnLoad
            // through Init.
            InitializeComponent();
        }

        /// <summary>
        /// Res the load source.
        /// </summary>
        public void ReLoadSource()
        {
            // Both flags are raised before the DataSource swaps, because changing the items can
            // raise SelectedIndexChanged on the source boxes.
            _ArgToCtrl = true;
            _ReLoadSource = true;

            // The cast requires GetDecodeChannels to return a List of key/value pairs. Any other
            // runtime type throws here.
            CbxSignalInput1.DataSource = (List<KeyValuePair<string, object>>)ChannelIdExt.GetDecodeChannels(CANFDDecodePrsnt.ActivedChannels, true);
            CbxSignalInput2.DataSource = (List<KeyValuePair<string, object>>)ChannelIdExt.GetDecodeChannels(CANFDDecodePrsnt.ActivedChannels, true);
            // ReLoadSource also resets the text of every label and reset button through
            // LanguageManger. Calling it after a language change therefore relabels the whole
            // panel.
            BtnResetSp.Text = LanguageManger.Instance.GetIDMessage("FuWei", "text");
            BtnLbDataZoneSamplingRateReset.Text = LanguageManger.Instance.GetIDMessage("FuWei", "text");
            LblThreshold.Text = LanguageManger.Instance.GetIDMessage("YuZhi", "text");
            lblSamplePoint.Text = LanguageManger.Instance.GetIDMessage("ZhongCaiYuCaiYangDian", "text");
            LbDataZoneSamplingRate.Text = LanguageManger.Instance.GetIDMessage("ShuJuYuCaiYangDian", "text");
            LblSDSignalRate.Text = LanguageManger.Instance.GetIDMessage("SDXinHaoSuLv", "text");
            LblSignalInput1.Text = LanguageManger.Instance.GetIDMessage("Yuan", "text");
            LblSignalType.Text = LanguageManger.Instance.GetIDMessage("XinHaoLeiXing", "text");
            LblSDCustomBaud.Text = LanguageManger.Instance.GetIDMessage("SDXinHaoSuLv", "text");
            LblFDCustomBaud.Text = LanguageManger.Instance.GetIDMessage("FDXinHaoSuLv", "text");
            LblFDSignalRate.Text = LanguageManger.Instance.GetIDMessage("FDXinHaoSuLv", "text");
            LblSignalInput2.Text = LanguageManger.Instance.GetIDMessage("XinHaoShuRu2", "text");
            // The flags are lowered in reverse order and only at the end. An exception above would
            // leave them raised and the handlers muted.
            _ReLoadSource = false;
            _ArgToCtrl = false;
        }

        /// <summary>
        /// 重新加载.
        /// </summary>
        public void Reload()
        {
            // Sources and labels are rebuilt first, so Init selects values from the fresh channel
            // lists.
            ReLoadSource();
            // Init raises and lowers _ArgToCtrl by itself, after ReLoadSource has already lowered
            // it.
            Init();
        }

        /// <summary>
        /// To load event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Init must run before InitView so the controls hold presenter values before the style
            // manager walks them.
            Init();
            // The style manager registration happens on every load, after the values are in place.
            InitView();
        }

        /// <summary>
        /// To Init.
        /// </summary>
        private void Init()
        {
            if (!DesignMode)
            {
                // The guard stays raised for the whole Init. Setting DataSource, SelectValue and
                // Value on the controls below must not write back into the presenter.
                _ArgToCtrl = true;
                // The partner presenter is resolved, and its values copied in, before the controls
                // are filled. The controls therefore show the synchronised values.
                GetDestinPrsnt();

                // Registering as a view lets the presenter call UpdateView on later changes.
                Presenter?.TryAddView(this);
                // InitHotKnob goes first so the three buttons and two numeric boxes are registered
                // with the hot knob before their values are set.
                InitHotKnob();
                InitSignalType();
                InitSDSignalRate();
                InitFDSignalRate();
                // Both source boxes are rebound here as well as in ReLoadSource, so Init alone is
                // enough to refresh the channel lists.
                InitSignalInput1();
                InitSignalInput2();
                // These two steps also reattach the numeric box handlers and the value formatting,
                // not just the values.
                SetSamplePoint();
                SetDataZoneSamplingRate();
                SetBtnResetSp();
                // The threshold button gets its text here. It has no list or selection to fill.
                InitSDAThreshold();
                // This runs last among the steps because it may override the SD and FD selections
                // made by InitSDSignalRate and InitFDSignalRate.
                InitRealCustomSignalRate();
                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// Gets the destin prsnt.
        /// </summary>
        private void GetDestinPrsnt()
        {
            // The method does nothing without a CAN FD presenter, and DestinDecodePrsnt keeps its
            // previous value.
            if (CANFDDecodePrsnt == null)
                return;

            // In trigger mode the partner is the first CAN FD decode presenter across all
            // channels. It is flagged as a trigger as well.
            if (CANFDDecodePrsnt.IsTrigger)
            {
                // The search follows the order GetChannlesDecodePrsnt returns. If no channel
                // decodes CAN FD, prsnt is null and the panel becomes unlinked.
                var prsnt = Presenter.GetChannlesDecodePrsnt().Where(x => x is CANFDDecodePrsnt).Cast<CANFDDecodePrsnt>().FirstOrDefault();
                if (prsnt != null)
                    prsnt.IsTrigger = true;

                // Going through the property setter means the partner's values are copied into
                // this panel's presenter only when the partner actually changes.
                DestinDecodePrsnt = prsnt;

            }
            else
            {
                // In decode mode with more than one CAN FD decoder, this channel's decoder is the
                // partner only when it reads the same Source1. Otherwise the panel stays unlinked.
                var trigPrsnts = Presenter.GetChannlesDecodePrsnt().Where(x => x is CANFDDecodePrsnt).Cast<CANFDDecodePrsnt>().ToList();
                // For example, with two channels decoding CAN FD the count is 2 and the Source1
                // match below decides the link.
                if (trigPrsnts.Count > 1)
                {
                    // The lookup uses this panel's Id, so the candidate is the decoder of the
                    // panel's own channel.
                    var trigPrsnt = Presenter.GetDecodePrsnt(Id) as CANFDDecodePrsnt;
                    if (trigPrsnt != null && trigPrsnt.Source1 == CANFDDecodePrsnt.Source1)
                    {
                        // A decode-side partner is always marked as not a trigger, the reverse of
                        // the trigger branch above.
                        trigPrsnt.IsTrigger = false;
                        DestinDecodePrsnt = trigPrsnt;
                    }
                    else
                    {
                        // With no partner, DecodeSynchronization returns early and edits stay in
                        // this panel's presenter.
                        DestinDecodePrsnt = null;
                    }
                }
                else
                {
                    // With at most one CAN FD decoder, this channel's decoder is the partner
                    // unless it is this panel's own presenter, so a presenter is never linked to
                    // itself. The decoder is marked as not a trigger in either case.
                    var trigPrsnt = Presenter.GetDecodePrsnt(Id) as CANFDDecodePrsnt;
                    if (trigPrsnt != null)
                    {
                        trigPrsnt.IsTrigger = false;

                        // firstPrsnt is not used by the branches below.
                        var firstPrsnt = Presenter.GetChannlesDecodePrsnt().Where(x => x is CANFDDecodePrsnt).Cast<CANFDDecodePrsnt>().FirstOrDefault();
                        // This is a reference comparison, so only the very same presenter object
                        // counts as this panel's own.
                        if (trigPrsnt == CANFDDecodePrsnt)
                        {
                            DestinDecodePrsnt = null;
                        }
                        else
                        {
                            DestinDecodePrsnt = trigPrsnt;
                        }
                    }
                    else
                    {
                        // No CAN FD decoder on this channel leaves the panel unlinked.
                        DestinDecodePrsnt = null;
                    };
                }

            }


        }

        /// <summary>
        /// The direction here is the opposite of the DestinDecodePrsnt setter. Values flow from
        /// this panel's presenter out to the partner.
        /// </summary>
        private void DecodeSynchronization(string propertyName)
        {
            // The partner is resolved again on every update, because sources or trigger state may
            // have changed since the last call.
            GetDestinPrsnt();

            // Nothing is pushed out while unlinked. The refresh in Update still runs.
            if (DestinDecodePrsnt == null)
                return;

            // A null or empty name means "everything changed", so every readable and writable
            // public property is copied.
            if (string.IsNullOrEmpty(propertyName))
            {
                // For example, a notification with an empty name after several edits copies
                // SamplePoint, SDSignalRate and every other read-write property in one pass.
                typeof(CANFDDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x =>
                {
                    x.SetValue(DestinDecodePrsnt, x.GetValue(CANFDDecodePrsnt));
                });
            }
            else
            {
                // An unknown name, or a property that cannot be both read and written, is skipped
                // without error.
                var property = typeof(CANFDDecodePrsnt).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                // The lookup flags include NonPublic, but the property must still have both a
                // getter and a setter to be copied.
                if (property != null && property.CanRead && property.CanWrite)
                    property.SetValue(DestinDecodePrsnt, property.GetValue(CANFDDecodePrsnt));
            }
        }

        /// <summary>
        /// 更新视图.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            // Presenters may notify from other threads. Marshalling with BeginInvoke keeps control
            // access on the UI thread, and the caller does not wait.
            if (InvokeRequired)
            {
                // BeginInvoke needs the control's handle. The Created check in Update covers calls
                // that reach it directly on the UI thread.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                // On the UI thread the update runs at once, before UpdateView returns.
                Update(presenter, propertyName);
            }
        }

        /// <summary>
        /// 更新视图操作.
        /// </summary>
        private void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the handle exists, for example between construction
            // and load, are dropped.
            if (!Created)
                return;
            // The guard is raised before synchronising so that control refreshes triggered by the
            // update are not taken as user input.
            bool argToCtrl = _ArgToCtrl;
            // The previous value is saved so that a notification raised during Init or another
            // refresh leaves the guard raised when it finishes.
            _ArgToCtrl = true;
            // The partner is updated before the controls, so it gets the new value even when no
            // UpdateProperty method matches the name.
            DecodeSynchronization(propertyName);

            // A full refresh goes through UpdateView. Either branch puts the guard back as it
            // was.
            if (string.IsNullOrEmpty(propertyName))
            {
                // UpdateView lowers the guard itself, so the saved value is put back right after
                // it.
                UpdateView();
                _ArgToCtrl = argToCtrl;
            }
            else
            {
                // Only the first method whose UpdateProperty attribute matches the name is run. A
                // name with no matching method only synchronises the partner.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>()?.PropertyName == propertyName).FirstOrDefault()?.Invoke(this, null);
                // A matched update method can call GetDestinPrsnt, which may change the partner
                // and copy its values in while the guard is still raised.
                _ArgToCtrl = argToCtrl;
            }
        }

        /// <summary>
        /// 切换当前单位
        /// </summary>
        public void UpdateThresholdUnit()
        {
            // Both the number and the unit come from the presenter, so a unit change alone redraws
            // the button text without changing the threshold value.
            UpdateSDAThreshold();
        }

        /// <summary>
        /// 刷新仪表所有控件的数值.
        /// </summary>
        private void UpdateView()
        {
            if (!DesignMode)
            {
                // The guard stops the SelectValue and Value writes in the update methods from
                // reaching the change handlers as user input.
                _ArgToCtrl = true;

                // All private methods carrying UpdateProperty are run, in the order reflection
                // returns them. None of them may depend on another having run first.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                    .ToList().ForEach(x =>
                    {
                        // Every method runs with no arguments, so an UpdateProperty method must
                        // take no parameters.
                        x?.Invoke(this, null);
                    });

                // Refresh repaints the panel and its children after all values are set.
                Refresh();

                // The guard is lowered unconditionally here. Update then restores the value it
                // saved before the call.
                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// To Init view.
        /// </summary>
        private void InitView()
        {
            // Every child control is registered recursively with the DefaultSm flag, whatever the
            // panel's own StyleFlags holds.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.DefaultSm);
        }

        /// <summary>
        /// To Init hot knob.
        /// </summary>
        private void InitHotKnob()
        {
            // Handlers are detached before they are attached, so repeated Init calls leave exactly
            // one subscription each.
            BtnThreshold.Click -= BtnThreshold_Click1;
            BtnFDCustomBaud.Click -= BtnFDCustomBaud_Click1;
            BtnSDCustomBaud.Click -= BtnSDCustomBaud_Click1;  

            // The hot-knob registration happens between the detach and the attach, so that
            // registration cannot trigger the click handlers.
            ControlsHotKnob.Default.InitHotKnob(new IKnob[] {
                 BtnThreshold,
                 BtnFDCustomBaud,
                 BtnSDCustomBaud ,
                 EbxSamplePoint ,
                 NebLbDataZoneSamplingRate 
            });
            // A single click on these buttons binds the hot knob. The keyboard editors are on
            // DoubleClick, which InitializeComponent wires.
            BtnThreshold.Click += BtnThreshold_Click1;
            BtnFDCustomBaud.Click += BtnFDCustomBaud_Click1;
            BtnSDCustomBaud.Click += BtnSDCustomBaud_Click1;
        }
        /// <summary>
        /// Adds one to the presenter's arbitration sample point. It does not check _ArgToCtrl.
        /// </summary>
        private void EbxSamplePoint_AddClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
        {
            // The presenter is changed directly. Range clamping, if any, is left to the presenter,
            // and the box refreshes through the SamplePoint update.
            CANFDDecodePrsnt.SamplePoint++;
        }

        /// <summary>
        /// Subtracts one from the presenter's arbitration sample point, the counterpart of
        /// EbxSamplePoint_AddClicked.
        /// </summary>
        private void EbxSamplePoint_SubClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
        {
            CANFDDecodePrsnt.SamplePoint--;
        }

        /// <summary>
        /// Adds one to the presenter's data-phase sample point.
        /// </summary>
        private void NebLbDataZoneSamplingRate_AddClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
        {
            CANFDDecodePrsnt.DataSamplePoint++;
        }

        /// <summary>
        /// Subtracts one from the presenter's data-phase sample point.
        /// </summary>
        private void NebLbDataZoneSamplingRate_SubClicked(object sender, GarviMexNumericEditBox.NumericButtonEventData args)
        {
            CANFDDecodePrsnt.DataSamplePoint--;
        }

        /// <summary>
        /// Binds the hot knob to the presenter's DataSamplePoint by property name, so knob turns
        /// change the presenter rather than the box.
        /// </summary>
        private void NebLbDataZoneSamplingRate_EditValueOnceClicked(object sender, double e)
        {
            // The knob step is 1 for the sample point boxes, 20 for the custom rates and 0.02 for
            // the threshold, in the presenter's units.
            ControlsHotKnob.Default.SetHotKnob(CANFDDecodePrsnt, NebLbDataZoneSamplingRate, nameof(CANFDDecodePrsnt.DataSamplePoint), 1);
        }

        /// <summary>
        /// Binds the hot knob to the presenter's SamplePoint with a step of 1.
        /// </summary>
        private void EbxSamplePoint_EditValueOnceClicked(object sender, double e)
        {
            ControlsHotKnob.Default.SetHotKnob(CANFDDecodePrsnt, EbxSamplePoint, nameof(CANFDDecodePrsnt.SamplePoint), 1);
        }

        void BtnSDCustomBaud_Click1(object sender, EventArgs e)
        {
            // The knob drives SDCustomSignalRate by name. The button text follows through
            // UpdateSDCustomSignalRate when the presenter notifies.
            ControlsHotKnob.Default.SetHotKnob(CANFDDecodePrsnt, BtnSDCustomBaud, nameof(CANFDDecodePrsnt.SDCustomSignalRate), 20);
        }

        void BtnFDCustomBaud_Click1(object sender, EventArgs e)
        {
            // Same binding as the SD button, but for FDCustomSignalRate.
            ControlsHotKnob.Default.SetHotKnob(CANFDDecodePrsnt, BtnFDCustomBaud, nameof(CANFDDecodePrsnt.FDCustomSignalRate), 20);
        }

        void BtnThreshold_Click1(object sender, EventArgs e)
        {
            // Binds the knob to SDAThreshold. The button text updates through UpdateSDAThreshold.
            ControlsHotKnob.Default.SetHotKnob(CANFDDecodePrsnt, BtnThreshold, nameof(CANFDDecodePrsnt.SDAThreshold), 0.02);
        }
        /// <summary>
        /// 设置信号类型
        /// </summary>
        private void InitSignalType()
        {
            // The handler is detached while the list and selection change, so filling the box
            // cannot write the signal type back.
            CbxSignalType.SelectedIndexChanged -= CbxSignalType_SelectedIndexChanged;
            // Only CANFD and CAN are offered, even though SignalType has more values.
            CbxSignalType.DataSource = Enum.GetValues<SignalType>().Select(x => new KeyValuePair<string, object>(x.GetDisplay(), x)).Where(x => (SignalType)x.Value == SignalType.CANFD || (SignalType)x.Value == SignalType.CAN).ToList();
            // The presenter's value must be one of the two listed items for the box to show a
            // selection.
            CbxSignalType.SelectValue = CANFDDecodePrsnt.SignalType;
            CbxSignalType.SelectedIndexChanged += CbxSignalType_SelectedIndexChanged;
        }

        /// <summary>
        /// 信号类型选择.
        /// </summary>
        private void CbxSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The cast needs SelectValue to hold a SignalType, which holds because the items
                // above carry the enum value itself.
                CANFDDecodePrsnt.SignalType = (SignalType)CbxSignalType.SelectValue;

                // The second source is shown only for CANFD_LIN. That value is not in the list
                // above, so this choice hides it.
                SetSignalInput2Visibility(CANFDDecodePrsnt.SignalType == SignalType.CANFD_LIN);
            }
        }

        /// <summary>
        /// 设置SD信号速率
        /// </summary>
        private void InitSDSignalRate()
        {
            // The handler is detached so that rebuilding the list and setting the selection cannot
            // write a rate back to the presenter.
            CbxSDSignalRate.SelectedIndexChanged -= CbxSDSignalRate_SelectedIndexChanged;
            // The enum value is carried as the item value and the text is only its label. Unlisted
            // values show their numeric value, for example a value of 7 shows "7".
            CbxSDSignalRate.DataSource = Enum.GetValues<SDSignalRate>().Select(x => new KeyValuePair<string, object>(x switch
            {
                SDSignalRate.Rate125k => "125k",
                SDSignalRate.Rate100k => "100k",
                SDSignalRate.Rate83_3k => "83.3k",
                SDSignalRate.Rate62p5k => "62.5k",
                SDSignalRate.Rate33_3k => "33.3k",
                SDSignalRate.Rate50k => "50k",
                SDSignalRate.Rate20k => "20k",
                SDSignalRate.Rate10kb => "10k",
                SDSignalRate.Rate255k => "19.2k",
                SDSignalRate.Rate38_4k => "38.4k",
                SDSignalRate.Rate57_6k => "57.6k",
                SDSignalRate.Rate115_2k => "115.2k",
                SDSignalRate.Rate230_4k => "230.4k",
                SDSignalRate.Rate250k => "250k",
                SDSignalRate.Rate490_8k => "490.8k",
                SDSignalRate.Rate500k => "500k",
                SDSignalRate.Rate800k => "800k",
                SDSignalRate.Rate1Mb => "1M",
                SDSignalRate.Rate2M => "2M",
                SDSignalRate.Rate3M => "3M",
                SDSignalRate.Rate4M => "4M",
                SDSignalRate.Rate5M => "5M",
                SDSignalRate.Rate922_4k => "921.6k",
                SDSignalRate.Custom => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),
                _ => ((uint)x).ToString(),
            }, x)).ToList();
            // The current rate is selected before the handler is attached, so the initial
            // selection does not reach the presenter.
            UpdateSDSignalRate();
            // From here on, only user changes with the guard lowered reach the presenter.
            CbxSDSignalRate.SelectedIndexChanged += CbxSDSignalRate_SelectedIndexChanged;
        }

        /// <summary>
        /// SD速率选择.
        /// </summary>
        private void CbxSDSignalRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The cast needs SelectValue to hold an SDSignalRate, which holds because each
                // item's value is the enum value.
                var val = (SDSignalRate)CbxSDSignalRate.SelectValue;
                // The custom rate button is shown before the presenter changes, so it is already
                // visible when the presenter's update arrives.
                SetSDCustomBaudVisibility(val == SDSignalRate.Custom);
                // The presenter notifies through UpdateView. UpdateSDSignalRate then sets the same
                // selection and visibility again.
                CANFDDecodePrsnt.SDSignalRate = val;
            }
        }

        /// <summary>
        /// 设置FD信号速率
        /// </summary>
        private void InitFDSignalRate()
        {
            // Same pattern as InitSDSignalRate: detach, rebuild the list, select, reattach.
            CbxFDSignalRate.SelectedIndexChanged -= CbxFDSignalRate_SelectedIndexChanged;
            // Custom takes its text from the language table. Any FDSignalRate value not listed
            // falls back to its numeric value.
            CbxFDSignalRate.DataSource = Enum.GetValues<FDSignalRate>().Select(x => new KeyValuePair<string, object>(x switch
            {
                FDSignalRate.Rate250k => "250k",
                FDSignalRate.Rate500k => "500k",
                FDSignalRate.Rate800k => "800k",
                FDSignalRate.Rate1M => "1M",
                FDSignalRate.Rate1p5M => "1.5M",
                FDSignalRate.Rate2M => "2M",
                FDSignalRate.Rate3M => "3M",
                FDSignalRate.Rate4M => "4M",
                FDSignalRate.Rate5M => "5M",
                FDSignalRate.Rate6M => "6M",
                FDSignalRate.Rate7M => "7M",
                FDSignalRate.Rate8M => "8M",
                FDSignalRate.Custom => LanguageManger.Instance.GetIDMessage(ProtocolLanguageHelper.GetEnumDescription(x), "text"),
                _ => ((uint)x).ToString(),
            }, x)).ToList();
            // Shows the presenter's FD rate and the matching custom controls before the handler is
            // attached.
            UpdateFDSignalRate();
            CbxFDSignalRate.SelectedIndexChanged += CbxFDSignalRate_SelectedIndexChanged;
        }

        /// <summary>
        /// FD速率选择.
        /// </summary>
        private void CbxFDSignalRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // SelectValue must hold an FDSignalRate, as the items above carry the enum value.
                var val = (FDSignalRate)CbxFDSignalRate.SelectValue;
                // The custom FD controls are shown only when Custom is picked, and hidden for any
                // preset.
                SetFDCustomBaudVisibility(val == FDSignalRate.Custom);
                CANFDDecodePrsnt.FDSignalRate = val;
            }
        }

        /// <summary>
        /// 设置信号源1
        /// </summary>
        private void InitSignalInput1()
        {
            // Detaching here keeps the DataSource swap and the selection below from setting
            // Source1.
            CbxSignalInput1.SelectedIndexChanged -= CbxSignalInput1_SelectedIndexChanged;
            CbxSignalInput1.DataSource = (List<KeyValuePair<string, object>>)ChannelIdExt.GetDecodeChannels(CANFDDecodePrsnt.ActivedChannels, true);
            // Source1 is matched against the item values that GetDecodeChannels returns.
            CbxSignalInput1.SelectValue = CANFDDecodePrsnt.Source1;
            CbxSignalInput1.SelectedIndexChanged += CbxSignalInput1_SelectedIndexChanged;
        }

        /// <summary>
        /// 信号源1选择.
        /// </summary>
        private void CbxSignalInput1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // This early return is reached only when _ArgToCtrl is false, and ReLoadSource
                // raises both flags together.
                if (_ReLoadSource)
                    return;
                // The cast expects each item value to be a ChannelId.
                CANFDDecodePrsnt.Source1 = (ChannelId)CbxSignalInput1.SelectValue;
                // The threshold text is redrawn after a source change because its value and unit
                // are read from the presenter.
                UpdateSDAThreshold();
                // A new source can change which decoder counts as the partner, so the partner is
                // resolved again.
                SourceChanged();
            }
        }

        /// <summary>
        /// 设置信号源2
        /// </summary>
        private void InitSignalInput2()
        {
            // Same detach, bind and select steps as for the first source.
            CbxSignalInput2.SelectedIndexChanged -= CbxSignalInput2_SelectedIndexChanged;
            CbxSignalInput2.DataSource = (List<KeyValuePair<string, object>>)ChannelIdExt.GetDecodeChannels(CANFDDecodePrsnt.ActivedChannels, true);
            // The visibility is decided from the presenter's type before the selection, so the box
            // is hidden for any type other than CANFD_LIN.
            SetSignalInput2Visibility(CANFDDecodePrsnt.SignalType == SignalType.CANFD_LIN);
            // The selection is set as an int here, while UpdateSignalInput2 sets the ChannelId
            // itself. Both must match the item values from GetDecodeChannels.
            CbxSignalInput2.SelectValue = (int)CANFDDecodePrsnt.Source2;
            CbxSignalInput2.SelectedIndexChanged += CbxSignalInput2_SelectedIndexChanged;
        }

        /// <summary>
        /// 信号源2选择.
        /// </summary>
        private void CbxSignalInput2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                if (_ReLoadSource)
                    return;
                // The cast expects each item value to be a ChannelId, the same as for the first
                // source.
                CANFDDecodePrsnt.Source2 = (ChannelId)CbxSignalInput2.SelectValue;
                SourceChanged();
            }
        }

        /// <summary>
        /// Only resolves the partner again. If the partner changes, the DestinDecodePrsnt setter
        /// copies the partner's settings into this panel's presenter. A source edit can therefore
        /// overwrite this presenter's other settings.
        /// </summary>
        private void SourceChanged()
        {
            GetDestinPrsnt();
        }

        /// <summary>
        /// Called without an argument, this hides the label and box.
        /// </summary>
        private void SetSignalInput2Visibility(bool visibility = false)
        {
            CbxSignalInput2.Visible = visibility;
            LblSignalInput2.Visible = visibility;
        }

        /// <summary>
        /// Shows or hides the SD custom rate button and its label together.
        /// </summary>
        private void SetSDCustomBaudVisibility(bool visibility = false)
        {
            BtnSDCustomBaud.Visible = visibility;
            LblSDCustomBaud.Visible = visibility;
        }

        /// <summary>
        /// Shows or hides the FD custom rate button and its label together.
        /// </summary>
        private void SetFDCustomBaudVisibility(bool visibility = false)
        {
            BtnFDCustomBaud.Visible = visibility;
            LblFDCustomBaud.Visible = visibility;
        }

        /// <summary>
        /// 设置采样点.
        /// </summary>
        private void SetSamplePoint()
        {
            // Interval 1 replaces the designer's 0.1, so each step is one whole percent, matching
            // the int SamplePoint.
            this.EbxSamplePoint.Interval = 1;
            // The value is set while no handlers are attached, and under the Init guard.
            this.EbxSamplePoint.Value = CANFDDecodePrsnt.SamplePoint;
            // The limits come from the presenter on each Init, so a change of range only shows
            // after Init runs again.
            this.EbxSamplePoint.MaxValue = CANFDDecodePrsnt.MaxSamplePoint;
            // For example, a minimum of 50 and a maximum of 90 bound both the knob and the +/-
            // buttons of the box, if the box enforces its limits.
            this.EbxSamplePoint.MinValue = CANFDDecodePrsnt.MinSamplePoint;
            this.EbxSamplePoint.EditValueOnceClicked -= EbxSamplePoint_EditValueOnceClicked;
            this.EbxSamplePoint.ValueChanged -= EbxSamplePoint_ValueChanged;
            this.EbxSamplePoint.EditValueChicked -= EbxSamplePoint_EditValueChicked;
            // Hot knob registration is done with the three handlers detached, so it cannot fire
            // them.
            ControlsHotKnob.Default.InitHotKnob(new IKnob[] { EbxSamplePoint });
            this.EbxSamplePoint.Interval = 1;
            this.EbxSamplePoint.EditValueOnceClicked += EbxSamplePoint_EditValueOnceClicked;
            this.EbxSamplePoint.ValueChanged += EbxSamplePoint_ValueChanged;
            this.EbxSamplePoint.EditValueChicked += EbxSamplePoint_EditValueChicked;
            // Values are shown with three significant digits and a "%" unit.
            this.EbxSamplePoint.StringFormatFunc = val => SIHelper.ValueChangeToSI(val, 3, "%", 1000, false);
            // This assignment leaves the lambda as the only EditValueChicked handler, in place of
            // the one attached just above. Both paths call EditSamplePoint.
            this.EbxSamplePoint.EditValueChicked = (s, args) => EditSamplePoint();
            // Redraws the shown text through StringFormatFunc, so the new value appears with its
            // "%" unit.
            EbxSamplePoint.UpdateValueString();
        }

        /// <summary>
        /// 设置数据域采样率.
        /// </summary>
        private void SetDataZoneSamplingRate()
        {
            // This mirrors SetSamplePoint for the data-phase sample point, with the same step,
            // range source and formatting.
            this.NebLbDataZoneSamplingRate.Interval = 1;
            // The presenter's data-phase value and limits replace the designer defaults of 0 and
            // the full double range.
            this.NebLbDataZoneSamplingRate.Value = CANFDDecodePrsnt.DataSamplePoint;
            this.NebLbDataZoneSamplingRate.MaxValue = CANFDDecodePrsnt.MaxDataSamplePoint;
            this.NebLbDataZoneSamplingRate.MinValue = CANFDDecodePrsnt.MinDataSamplePoint;
            this.NebLbDataZoneSamplingRate.EditValueOnceClicked -= NebLbDataZoneSamplingRate_EditValueOnceClicked;
            this.NebLbDataZoneSamplingRate.EditValueOnceClicked += NebLbDataZoneSamplingRate_EditValueOnceClicked;
            this.NebLbDataZoneSamplingRate.EditValueOnceClicked -= NebLbDataZoneSamplingRate_EditValueOnceClicked;
            this.NebLbDataZoneSamplingRate.ValueChanged -= NebLbDataZoneSamplingRate_ValueChanged;
            this.NebLbDataZoneSamplingRate.EditValueChicked -= NebLbDataZoneSamplingRate_EditValueChicked;
            // Registration happens while ValueChanged and EditValueChicked are detached.
            ControlsHotKnob.Default.InitHotKnob(new IKnob[] { NebLbDataZoneSamplingRate });
            this.NebLbDataZoneSamplingRate.Interval = 1;
            this.NebLbDataZoneSamplingRate.EditValueOnceClicked += NebLbDataZoneSamplingRate_EditValueOnceClicked;
            this.NebLbDataZoneSamplingRate.ValueChanged += NebLbDataZoneSamplingRate_ValueChanged;
            this.NebLbDataZoneSamplingRate.EditValueChicked += NebLbDataZoneSamplingRate_EditValueChicked;
            // Uses the same format as the arbitration box.
            this.NebLbDataZoneSamplingRate.StringFormatFunc = val => SIHelper.ValueChangeToSI(val, 3, "%", 1000, false);
            // As with the arbitration sample point, the assignment leaves the lambda as the only
            // handler, and it calls EditDataSamplePoint.
            this.NebLbDataZoneSamplingRate.EditValueChicked = (s, args) => EditDataSamplePoint();
            // Redraws the text so the value set above shows at once.
            NebLbDataZoneSamplingRate.UpdateValueString();
        }

        /// <summary>
        /// 设置采样点.
        /// </summary>
        private void NebLbDataZoneSamplingRate_ValueChanged(object sender, (double, double) args)
        {
            if (!_ArgToCtrl)
            {
                // Item2 is the new value. The cast to int drops any fraction, so 62.9 becomes 62.
                CANFDDecodePrsnt.DataSamplePoint = (int)args.Item2;
                // Redraws the box text at once, before any notification comes back from the
                // presenter.
                NebLbDataZoneSamplingRate.UpdateValueString();
            }
        }

        private void NebLbDataZoneSamplingRate_EditValueChicked(object sender, double args)
        {
            // Opens the numeric keyboard for the data-phase sample point.
            EditDataSamplePoint();
        }

        /// <summary>
        /// 设置采样点.
        /// </summary>
        private void EbxSamplePoint_ValueChanged(object sender, (double, double) args)
        {
            if (!_ArgToCtrl)
            {
                // For example, stepping from 74 to 75 stores 75. The value changes at once and the
                // presenter is notified through its setter.
                CANFDDecodePrsnt.SamplePoint = (int)args.Item2;
                EbxSamplePoint.UpdateValueString();
            }
        }

        /// <summary>
        /// Forwards to EditSamplePoint, which holds the guard check.
        /// </summary>
        private void EbxSamplePoint_EditValueChicked(object sender, double args)
        {
            EditSamplePoint();
        }

        /// <summary>
        /// 设置采样点.
        /// </summary>
        private void EditSamplePoint()
        {
            if (!_ArgToCtrl)
            {
                // The keyboard gets the presenter's maximum and minimum. Its result is cut to int,
                // so 75.6 is stored as 75.
                CANFDDecodePrsnt.SamplePoint =
                    (int)KeyboardToolkit.ShowNumberKeyboard(
                        this,
                        LanguageManger.Instance.GetIDMessage("ZhongCaiYuCaiYangDian", "text"),
                        "%",
                        CANFDDecodePrsnt.SamplePoint,
                        CANFDDecodePrsnt.MaxSamplePoint, CANFDDecodePrsnt.MinSamplePoint);
                // Redraws the text of the arbitration box with the value from the keyboard.
                EbxSamplePoint.UpdateValueString();
            }
        }

        /// <summary>
        /// 设置数据域采样率.
        /// </summary>
        private void EditDataSamplePoint()
        {
            if (!_ArgToCtrl)
            {
                // The keyboard opens with the current data-phase value and its limits. The result
                // is cut to int, so 70.8 becomes 70.
                CANFDDecodePrsnt.DataSamplePoint =
                    (int)KeyboardToolkit.ShowNumberKeyboard(
                        this,
                        LanguageManger.Instance.GetIDMessage("ShuJuYuCaiYangDian", "text"),
                        "%",
                        CANFDDecodePrsnt.DataSamplePoint,
                        CANFDDecodePrsnt.MaxDataSamplePoint, CANFDDecodePrsnt.MinDataSamplePoint);
                // The text is refreshed here because the box value may not change until the
                // presenter notifies.
                this.NebLbDataZoneSamplingRate.UpdateValueString();
            }
        }

        /// <summary>
        /// 复位采样点.
        /// </summary>
        private void SetBtnResetSp()
        {
            // Detaching first keeps repeated Init calls from stacking Click handlers on the reset
            // buttons.
            this.BtnResetSp.Click -= BtnResetSp_Click;
            this.BtnResetSp.Click += BtnResetSp_Click;

            this.BtnLbDataZoneSamplingRateReset.Click -= BtnLbDataZoneSamplingRateReset_Click;
            // InitializeComponent also attaches this handler, and the -= here removes only one
            // copy of it.
            this.BtnLbDataZoneSamplingRateReset.Click += BtnLbDataZoneSamplingRateReset_Click;
        }

        /// <summary>
        /// Reset sets the sample point to the presenter's minimum, cast to int.
        /// </summary>
        private void BtnResetSp_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // For example, a minimum of 60.0 stores 60. The cast drops any fraction of the
                // minimum.
                CANFDDecodePrsnt.SamplePoint = (int)CANFDDecodePrsnt.MinSamplePoint;
                this.EbxSamplePoint.UpdateValueString();
            }
        }

        /// <summary>
        /// 初始化阈值.
        /// </summary>
        private void InitSDAThreshold()
        {
            // The button shows the threshold in the presenter's unit with 2 as the precision
            // argument, where the sample point boxes pass 3.
            this.BtnThreshold.Text = SIHelper.ValueChangeToSI(CANFDDecodePrsnt.SDAThreshold, 2, CANFDDecodePrsnt.SDAUnit, 1000, true);
        }

        /// <summary>
        /// 设置SD自定义速率.
        /// </summary>
        private void SetSDCustomSignalRate()
        {
            // The rate is entered in bps and stored as a long, so any fraction is dropped. The
            // keyboard is bounded by MaxSDSignalRate and MinSDSignalRate.
            CANFDDecodePrsnt.SDCustomSignalRate = (long)KeyboardToolkit.ShowNumberKeyboard(this,
                    LanguageManger.Instance.GetIDMessage("SDXinHaoSuLv", "text"),
                    "bps",
                    CANFDDecodePrsnt.SDCustomSignalRate,
                    CANFDDecodePrsnt.MaxSDSignalRate,
                    CANFDDecodePrsnt.MinSDSignalRate, 2);
        }

        /// <summary>
        /// 设置FD自定义速率.
        /// </summary>
        private void SetFDCustomSignalRate()
        {
            // The FD custom rate follows the same rule as the SD one, bounded by MaxFDSignalRate
            // and MinFDSignalRate and cut to long.
            CANFDDecodePrsnt.FDCustomSignalRate = (long)KeyboardToolkit.ShowNumberKeyboard(this,
                    LanguageManger.Instance.GetIDMessage("FDXinHaoSuLv", "text"),
                    "bps",
                    CANFDDecodePrsnt.FDCustomSignalRate,
                    CANFDDecodePrsnt.MaxFDSignalRate,
                    CANFDDecodePrsnt.MinFDSignalRate, 2);
        }

        /// <summary>
        /// This runs after the preset boxes are filled so the custom rate can override their
        /// selection.
        /// </summary>
        private void InitRealCustomSignalRate()
        {
            // For example, if SDCustomSignalRate equals a preset's map value, that preset is
            // selected even when SDSignalRate itself holds Custom.
            UpdateSDCustomSignalRate();
            UpdateFDCustomSignalRate();
        }
        /// <summary>
        /// 刷新信号类型
        /// </summary>
        [UpdateProperty("SignalType")]
        private void UpdateSignalType()
        {
            // Only the selection is set. The second source's visibility is not changed on this
            // path.
            CbxSignalType.SelectValue = CANFDDecodePrsnt.SignalType;
        }

        /// <summary>
        /// 刷新SD信号速率.
        /// </summary>
        [UpdateProperty("SDSignalRate")]
        private void UpdateSDSignalRate()
        {
            // The custom rate controls are shown exactly when the selected rate is Custom.
            CbxSDSignalRate.SelectValue = CANFDDecodePrsnt.SDSignalRate;
            // Called from InitSDSignalRate too, so Init shows the custom controls only when the
            // stored rate is Custom.
            SetSDCustomBaudVisibility(CANFDDecodePrsnt.SDSignalRate == SDSignalRate.Custom);
        }

        /// <summary>
        /// 刷新阈值.
        /// </summary>
        [UpdateProperty("SDAThreshold")]
        private void UpdateSDAThreshold()
        {
            // Same text as InitSDAThreshold, run again when SDAThreshold or a source changes.
            this.BtnThreshold.Text = SIHelper.ValueChangeToSI(CANFDDecodePrsnt.SDAThreshold, 2, CANFDDecodePrsnt.SDAUnit, 1000, true);
        }

        /// <summary>
        /// 刷新FD信号速率.
        /// </summary>
        [UpdateProperty("FDSignalRate")]
        private void UpdateFDSignalRate()
        {
            CbxFDSignalRate.SelectValue = CANFDDecodePrsnt.FDSignalRate;
            // Shows the FD custom controls only for Custom.
            SetFDCustomBaudVisibility(CANFDDecodePrsnt.FDSignalRate == FDSignalRate.Custom);
        }

        /// <summary>
        /// 刷新信号源1.
        /// </summary>
        [UpdateProperty("Source1")]
        private void UpdateSignalInput1()
        {
            // Source changes from elsewhere can change the partner, so it is resolved again after
            // the box updates.
            CbxSignalInput1.SelectValue = CANFDDecodePrsnt.Source1;
            // The DestinDecodePrsnt setter may then copy a new partner's values into this
            // presenter while the guard is raised.
            GetDestinPrsnt();
        }

        /// <summary>
        /// 刷新信号源2.
        /// </summary>
        [UpdateProperty("Source2")]
        private void UpdateSignalInput2()
        {
            // Here the ChannelId is assigned directly, while InitSignalInput2 passes the same
            // value as an int.
            CbxSignalInput2.SelectValue = CANFDDecodePrsnt.Source2;
            // A change of Source2 can also change the partner, so it is resolved again.
            GetDestinPrsnt();
        }

        /// <summary>
        /// 刷新采样点.
        /// </summary>
        [UpdateProperty("SamplePoint")]
        private void UpdateSamplePoint()
        {
            // The value is written while Update holds the guard, so EbxSamplePoint_ValueChanged
            // does not write it back.
            this.EbxSamplePoint.Value = CANFDDecodePrsnt.SamplePoint;
            this.EbxSamplePoint.UpdateValueString();
        }

        /// <summary>
        /// 刷新数据域采样率.
        /// </summary>
        [UpdateProperty("DataSamplePoint")]
        private void UpdateDataSamplePoint()
        {
            // Same as UpdateSamplePoint, for the data-phase box.
            this.NebLbDataZoneSamplingRate.Value = CANFDDecodePrsnt.DataSamplePoint;
            this.NebLbDataZoneSamplingRate.UpdateValueString();
        }

        /// <summary>
        /// 刷新SD自定义速率
        /// </summary>
        [UpdateProperty("SDCustomSignalRate")]
        private void UpdateSDCustomSignalRate()
        {
            // -1 marks "no preset matched" and falls through to Custom below.
            var index = -1;
            // The custom rate is looked up among the preset rates. A match selects that preset
            // instead of Custom.
            foreach (var speed in CANFDDecodePrsnt.SDSignalRateMap)
            {
                if (speed.Value == CANFDDecodePrsnt.SDCustomSignalRate)
                {
                    // The map key, converted to int, is used as a position in Enum.GetValues
                    // order, not as the enum's value. A key of 3 selects the fourth enum value.
                    index = Convert.ToInt32(speed.Key);
                    // The first match in map order wins if two presets carry the same rate.
                    break;
                }
            }
            // Only keys above 0 select a preset. No match, or a match on key 0, leaves the box on
            // Custom with the custom controls shown.
            if (index > 0)
            {
                // In UpdateView this and UpdateSDSignalRate both set the SD box, so the final
                // selection depends on the order reflection returns them.
                CbxSDSignalRate.SelectValue = Enum.GetValues<SDSignalRate>()[index];
                SetSDCustomBaudVisibility(false);
            }
            else
            {
                // The box falls back to Custom and the custom button stays visible, so the rate
                // can still be edited.
                CbxSDSignalRate.SelectValue = SDSignalRate.Custom;
                SetSDCustomBaudVisibility(true);
            }


            // The button shows the raw custom rate in either case, for example 500000 shows as an
            // SI value in bps.
            this.BtnSDCustomBaud.Text = SIHelper.ValueChangeToSI(CANFDDecodePrsnt.SDCustomSignalRate, 2, "bps", 1000, true);
        }

        /// <summary>
        /// 刷新FD自定义速率
        /// </summary>
        [UpdateProperty("FDCustomSignalRate")]
        private void UpdateFDCustomSignalRate()
        {
            // -1 stands for no match, the same as in the SD lookup.
            var index = -1;
            // Same lookup as the SD rate, against FDSignalRateMap and FDSignalRate order.
            foreach (var speed in CANFDDecodePrsnt.FDSignalRateMap)
            {
                if (speed.Value == CANFDDecodePrsnt.FDCustomSignalRate)
                {
                    // As with SD, the key is a position in the Enum.GetValues order of
                    // FDSignalRate.
                    index = Convert.ToInt32(speed.Key);
                    break;
                }
            }
            if (index > 0)
            {
                // A matched preset hides the FD custom button and label.
                CbxFDSignalRate.SelectValue = Enum.GetValues<FDSignalRate>()[index];
                SetFDCustomBaudVisibility(false);
            }
            else
            {
                CbxFDSignalRate.SelectValue = FDSignalRate.Custom;
                SetFDCustomBaudVisibility(true);
            }


            // The FD custom rate is shown in bps whatever the selection.
            this.BtnFDCustomBaud.Text = SIHelper.ValueChangeToSI(CANFDDecodePrsnt.FDCustomSignalRate, 2, "bps", 1000, true);
        }

        /// <summary>
        /// Debugger显示的内容.
        /// </summary>
        private string GetDebuggerDisplay()
        {
            // Returns the base ToString text.
            return ToString();
        }

        /// <summary>
        /// 设置阈值
        /// </summary>
        void BtnThreshold_Click(object sender, EventArgs e)
        {
            // Wired to DoubleClick in InitializeComponent, so it runs on a double click while a
            // single click binds the hot knob.
            if (!_ArgToCtrl)
            {
                // Double-click opens the keyboard with the presenter's unit and limits, and the
                // result is kept with two decimals as passed.
                CANFDDecodePrsnt.SDAThreshold =
                    KeyboardToolkit.ShowNumberKeyboard(this,
                    LanguageManger.Instance.GetIDMessage("YuZhi", "text"),
                    CANFDDecodePrsnt.SDAUnit,
                    CANFDDecodePrsnt.SDAThreshold,
                    CANFDDecodePrsnt.MaxThreshold,
                    CANFDDecodePrsnt.MinThreshold, 2);
            }
        }

        /// <summary>
        /// 设置SD自定义速率
        /// </summary>
        private void BtnSDCustomBaud_Click(object sender, EventArgs e)
        {
            // Wired to the button's DoubleClick, so the keyboard opens only on a double click.
            if (!_ArgToCtrl)
            {
                // Opens the keyboard and stores the result as the SD custom rate.
                SetSDCustomSignalRate();
            }
        }

        /// <summary>
        /// 设置FD自定义速率
        /// </summary>
        private void BtnFDCustomBaud_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Opens the keyboard and stores the result as the FD custom rate.
                SetFDCustomSignalRate();
            }
        }

        /// <summary>
        /// 数据域采样率复位.
        /// </summary>
        private void BtnLbDataZoneSamplingRateReset_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Reset sets the data-phase sample point to the presenter's minimum.
                CANFDDecodePrsnt.DataSamplePoint = (int)CANFDDecodePrsnt.MinDataSamplePoint;
                // Redraws the box text at once with the reset value.
                this.NebLbDataZoneSamplingRate.UpdateValueString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The view is removed from the presenter before disposal so that later notifications
            // do not reach a disposed control.
            Presenter?.TryRemoveView(this);
            // This runs for both disposing and finalizer calls, since it is outside the disposing
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout: creates every control, sets its look, position and tab order, and
        /// adds it to the panel. The sample point boxes start with a 0.1 step and unbounded limits,
        /// which Init replaces. The list boxes start with DataSource lists read from resources.
        /// Only the reset and double-click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle1 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle2 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle4 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle5 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle6 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANFDSetControl));
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt4 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt5 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt6 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt7 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt8 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt9 = new GarviMex.UserControls.DefaultHighlightPrompt();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle3 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle7 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle8 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle9 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle buttonStyle4 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle10 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle11 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle buttonBaseStyle12 = new GarviMex.UserControls.GarviMexNumericEditBox.ButtonBaseStyle();
            GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt10 = new GarviMex.UserControls.DefaultHighlightPrompt();
            this.EbxSamplePoint = new GarviMex.UserControls.TouchNeb();
            this.BtnResetSp = new GarviMex.UserControls.GarviMexIconButton();
            this.BtnThreshold = new GarviMex.UserControls.GarviMexIconButton();
            this.LblThreshold = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSignalType = new GarviMex.UserControls.SelectComboBox();
            this.lblSamplePoint = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSDSignalRate = new GarviMex.UserControls.SelectComboBox();
            this.CbxSignalInput1 = new GarviMex.UserControls.SelectComboBox();
            this.LblSDSignalRate = new GarviMex.UserControls.GarviMexLabel();
            this.LblSignalInput1 = new GarviMex.UserControls.GarviMexLabel();
            this.LblSignalType = new GarviMex.UserControls.GarviMexLabel();
            this.BtnSDCustomBaud = new GarviMex.UserControls.GarviMexIconButton();
            this.LblSDCustomBaud = new GarviMex.UserControls.GarviMexLabel();
            this.BtnFDCustomBaud = new GarviMex.UserControls.GarviMexIconButton();
            this.LblFDCustomBaud = new GarviMex.UserControls.GarviMexLabel();
            this.LblFDSignalRate = new GarviMex.UserControls.GarviMexLabel();
            this.CbxFDSignalRate = new GarviMex.UserControls.SelectComboBox();
            this.LblSignalInput2 = new GarviMex.UserControls.GarviMexLabel();
            this.CbxSignalInput2 = new GarviMex.UserControls.SelectComboBox();
            this.NebLbDataZoneSamplingRate = new GarviMex.UserControls.TouchNeb();
            this.BtnLbDataZoneSamplingRateReset = new GarviMex.UserControls.GarviMexIconButton();
            this.LbDataZoneSamplingRate = new GarviMex.UserControls.GarviMexLabel();
            this.SuspendLayout();
            this.EbxSamplePoint.AddButtonImg = null;
            buttonBaseStyle1.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle1.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle1.BorderThickness = 0;
            buttonBaseStyle1.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseClickStyle = buttonBaseStyle1;
            buttonBaseStyle2.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle2.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle2.BorderThickness = 0;
            buttonBaseStyle2.ForeColor = System.Drawing.Color.White;
            buttonStyle1.MouseInStyle = buttonBaseStyle2;
            buttonBaseStyle3.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
            buttonBaseStyle3.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle3.BorderThickness = 0;
            buttonBaseStyle3.ForeColor = System.Drawing.Color.White;
            buttonStyle1.NomalStyle = buttonBaseStyle3;
            this.EbxSamplePoint.AddButtonStyle = buttonStyle1;
            this.EbxSamplePoint.AllwaysShowFocusImage = false;
            this.EbxSamplePoint.BorderColor = System.Drawing.Color.Black;
            this.EbxSamplePoint.BorderThickness = 1;
            this.EbxSamplePoint.ClickedBorderColor = System.Drawing.Color.White;
            this.EbxSamplePoint.DisableHoldOnInput = false;
            this.EbxSamplePoint.DropKey = System.Windows.Forms.Keys.Space;
            this.EbxSamplePoint.FocusBoederColor = System.Drawing.SystemColors.Control;
            this.EbxSamplePoint.FocusForeColor = System.Drawing.Color.Blue;
            this.EbxSamplePoint.FocusImage = null;
            this.EbxSamplePoint.FocusImagePosition = default(GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum);
            this.EbxSamplePoint.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.EbxSamplePoint.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EbxSamplePoint.Height = 34;
            this.EbxSamplePoint.HoldOnSpeedLevel = 5;
            this.EbxSamplePoint.IconWidthProportion = 1F;
            this.EbxSamplePoint.Interval = 0.1D;
            this.EbxSamplePoint.IsFocusClicked = false;
            this.EbxSamplePoint.LanguageKey = null;
            this.EbxSamplePoint.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.EbxSamplePoint.Location = new System.Drawing.Point(10, 272);
            this.EbxSamplePoint.Margin = new System.Windows.Forms.Padding(0);
            this.EbxSamplePoint.MaxValue = double.MaxValue;
            this.EbxSamplePoint.MinValue = double.MinValue;
            this.EbxSamplePoint.Name = "EbxSamplePoint";
            this.EbxSamplePoint.Size = new System.Drawing.Size(203, 34);
            this.EbxSamplePoint.StringFormatFunc = null;
            this.EbxSamplePoint.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.EbxSamplePoint.StylizeFlag = true;
            this.EbxSamplePoint.SubButtonImg = null;
            buttonBaseStyle4.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle4.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle4.BorderThickness = 0;
            buttonBaseStyle4.ForeColor = System.Drawing.Color.White;
            buttonStyle2.MouseClickStyle = buttonBaseStyle4;
            buttonBaseStyle5.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle5.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle5.BorderThickness = 0;
            buttonBaseStyle5.ForeColor = System.Drawing.Color.White;
            buttonStyle2.MouseInStyle = buttonBaseStyle5;
            buttonBaseStyle6.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
            buttonBaseStyle6.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle6.BorderThickness = 0;
            buttonBaseStyle6.ForeColor = System.Drawing.Color.White;
            buttonStyle2.NomalStyle = buttonBaseStyle6;
            this.EbxSamplePoint.SubButtonStyle = buttonStyle2;
            this.EbxSamplePoint.TabIndex = 37;
            this.EbxSamplePoint.Value = 0D;
            this.BtnResetSp.BackColor = System.Drawing.Color.Transparent;
            this.BtnResetSp.BorderColor = System.Drawing.Color.Black;
            this.BtnResetSp.BorderThickness = 1;
            this.BtnResetSp.CornerRadius = 0;
            this.BtnResetSp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnResetSp.DaskArray = null;
            this.BtnResetSp.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnResetSp.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnResetSp.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnResetSp.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnResetSp.Height = 36;
            this.BtnResetSp.Icon = null;
            this.BtnResetSp.IconOffset = 10;
            this.BtnResetSp.IconSize = new System.Drawing.Size(24, 24);
            this.BtnResetSp.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnResetSp.IsChoosed = false;
            this.BtnResetSp.IsIndicatorShow = false;
            this.BtnResetSp.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.BtnResetSp.Location = new System.Drawing.Point(220, 272);
            this.BtnResetSp.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnResetSp.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnResetSp.MouseInBorderThickness = 1;
            this.BtnResetSp.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnResetSp.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnResetSp.Name = "BtnResetSp";
            this.BtnResetSp.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnResetSp.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnResetSp.PressedBorderThickness = 1;
            this.BtnResetSp.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnResetSp.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnResetSp.Size = new System.Drawing.Size(80, 36);
            this.BtnResetSp.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.BtnResetSp.StylizeFlag = true;
            this.BtnResetSp.SVGForeColor = System.Drawing.Color.Black;
            this.BtnResetSp.SVGPath = "";
            this.BtnResetSp.TabIndex = 36;
            this.BtnResetSp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThreshold.BackColor = System.Drawing.Color.Transparent;
            this.BtnThreshold.BorderColor = System.Drawing.Color.Black;
            this.BtnThreshold.BorderThickness = 1;
            this.BtnThreshold.CornerRadius = 0;
            this.BtnThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnThreshold.DaskArray = null;
            this.BtnThreshold.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnThreshold.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnThreshold.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnThreshold.Height = 36;
            this.BtnThreshold.Icon = null;
            this.BtnThreshold.IconOffset = 10;
            this.BtnThreshold.IconSize = new System.Drawing.Size(24, 24);
            this.BtnThreshold.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnThreshold.IsChoosed = false;
            this.BtnThreshold.IsIndicatorShow = false;
            this.BtnThreshold.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.BtnThreshold.Location = new System.Drawing.Point(10, 194);
            this.BtnThreshold.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnThreshold.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnThreshold.MouseInBorderThickness = 1;
            this.BtnThreshold.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Name = "BtnThreshold";
            this.BtnThreshold.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnThreshold.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnThreshold.PressedBorderThickness = 1;
            this.BtnThreshold.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnThreshold.Size = new System.Drawing.Size(130, 36);
            this.BtnThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.BtnThreshold.StylizeFlag = true;
            this.BtnThreshold.SVGForeColor = System.Drawing.Color.Black;
            this.BtnThreshold.SVGPath = "";
            this.BtnThreshold.TabIndex = 34;
            this.BtnThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnThreshold.DoubleClick += new System.EventHandler(this.BtnThreshold_Click);
            this.LblThreshold.BackColor = System.Drawing.Color.Empty;
            this.LblThreshold.BorderColor = System.Drawing.Color.Black;
            this.LblThreshold.BorderThickness = 0;
            this.LblThreshold.CornerRadius = 0;
            this.LblThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblThreshold.HighlightPrompt = defaultHighlightPrompt1;
            this.LblThreshold.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblThreshold.Location = new System.Drawing.Point(10, 166);
            this.LblThreshold.MultyLineFlag = false;
            this.LblThreshold.Name = "LblThreshold";
            this.LblThreshold.Size = new System.Drawing.Size(130, 24);
            this.LblThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblThreshold.StylizeFlag = true;
            this.LblThreshold.TabIndex = 33;
            this.LblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblThreshold.Token = null;
            this.CbxSignalType.AutoSize = true;
            this.CbxSignalType.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalType.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalType.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSignalType.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalType.DataSource");
            this.CbxSignalType.ExtText = "";
            this.CbxSignalType.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSignalType.ForeColor = System.Drawing.Color.White;
            this.CbxSignalType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSignalType.Items = new string[] { "C1", "C2", "C3", "C4" };
            this.CbxSignalType.Location = new System.Drawing.Point(10, 38);
            this.CbxSignalType.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSignalType.Name = "CbxSignalType";
            this.CbxSignalType.SelectIndex = 0;
            this.CbxSignalType.SelectValue = 0;
            this.CbxSignalType.Size = new System.Drawing.Size(130, 35);
            this.CbxSignalType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.CbxSignalType.StylizeFlag = true;
            this.CbxSignalType.TabIndex = 32;
            this.lblSamplePoint.BackColor = System.Drawing.Color.Empty;
            this.lblSamplePoint.BorderColor = System.Drawing.Color.Black;
            this.lblSamplePoint.BorderThickness = 0;
            this.lblSamplePoint.CornerRadius = 0;
            this.lblSamplePoint.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblSamplePoint.HighlightPrompt = defaultHighlightPrompt2;
            this.lblSamplePoint.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.lblSamplePoint.Location = new System.Drawing.Point(10, 244);
            this.lblSamplePoint.MultyLineFlag = false;
            this.lblSamplePoint.Name = "lblSamplePoint";
            this.lblSamplePoint.Size = new System.Drawing.Size(290, 24);
            this.lblSamplePoint.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.lblSamplePoint.StylizeFlag = true;
            this.lblSamplePoint.TabIndex = 31;
            this.lblSamplePoint.Text = "仲裁域采样率";
            this.lblSamplePoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSamplePoint.Token = null;
            this.CbxSDSignalRate.AutoSize = true;
            this.CbxSDSignalRate.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSDSignalRate.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSDSignalRate.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSDSignalRate.DataSource = (System.Collections.IList)resources.GetObject("CbxSDSignalRate.DataSource");
            this.CbxSDSignalRate.ExtText = "";
            this.CbxSDSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSDSignalRate.ForeColor = System.Drawing.Color.White;
            this.CbxSDSignalRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSDSignalRate.Location = new System.Drawing.Point(455, 116);
            this.CbxSDSignalRate.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSDSignalRate.Name = "CbxSDSignalRate";
            this.CbxSDSignalRate.SelectIndex = -1;
            this.CbxSDSignalRate.SelectValue = null;
            this.CbxSDSignalRate.Size = new System.Drawing.Size(130, 36);
            this.CbxSDSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.CbxSDSignalRate.StylizeFlag = true;
            this.CbxSDSignalRate.TabIndex = 30;
            this.CbxSignalInput1.AutoSize = true;
            this.CbxSignalInput1.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput1.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput1.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSignalInput1.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalInput1.DataSource");
            this.CbxSignalInput1.ExtText = "";
            this.CbxSignalInput1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSignalInput1.ForeColor = System.Drawing.Color.White;
            this.CbxSignalInput1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSignalInput1.Items = new string[] { "C1", "C2", "C3", "C4" };
            this.CbxSignalInput1.Location = new System.Drawing.Point(10, 116);
            this.CbxSignalInput1.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSignalInput1.Name = "CbxSignalInput1";
            this.CbxSignalInput1.SelectIndex = 0;
            this.CbxSignalInput1.SelectValue = 0;
            this.CbxSignalInput1.Size = new System.Drawing.Size(130, 35);
            this.CbxSignalInput1.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.CbxSignalInput1.StylizeFlag = true;
            this.CbxSignalInput1.TabIndex = 29;
            this.LblSDSignalRate.BackColor = System.Drawing.Color.Empty;
            this.LblSDSignalRate.BorderColor = System.Drawing.Color.Black;
            this.LblSDSignalRate.BorderThickness = 0;
            this.LblSDSignalRate.CornerRadius = 0;
            this.LblSDSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSDSignalRate.HighlightPrompt = defaultHighlightPrompt3;
            this.LblSDSignalRate.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblSDSignalRate.Location = new System.Drawing.Point(455, 86);
            this.LblSDSignalRate.MultyLineFlag = false;
            this.LblSDSignalRate.Name = "LblSDSignalRate";
            this.LblSDSignalRate.Size = new System.Drawing.Size(130, 24);
            this.LblSDSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblSDSignalRate.StylizeFlag = true;
            this.LblSDSignalRate.TabIndex = 28;
            this.LblSDSignalRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDSignalRate.Token = null;
            this.LblSignalInput1.BackColor = System.Drawing.Color.Empty;
            this.LblSignalInput1.BorderColor = System.Drawing.Color.Black;
            this.LblSignalInput1.BorderThickness = 0;
            this.LblSignalInput1.CornerRadius = 0;
            this.LblSignalInput1.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSignalInput1.HighlightPrompt = defaultHighlightPrompt4;
            this.LblSignalInput1.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblSignalInput1.Location = new System.Drawing.Point(10, 86);
            this.LblSignalInput1.MultyLineFlag = false;
            this.LblSignalInput1.Name = "LblSignalInput1";
            this.LblSignalInput1.Size = new System.Drawing.Size(130, 24);
            this.LblSignalInput1.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblSignalInput1.StylizeFlag = true;
            this.LblSignalInput1.TabIndex = 27;
            this.LblSignalInput1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSignalInput1.Token = null;
            this.LblSignalType.BackColor = System.Drawing.Color.Empty;
            this.LblSignalType.BorderColor = System.Drawing.Color.Black;
            this.LblSignalType.BorderThickness = 0;
            this.LblSignalType.CornerRadius = 0;
            this.LblSignalType.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSignalType.HighlightPrompt = defaultHighlightPrompt5;
            this.LblSignalType.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblSignalType.Location = new System.Drawing.Point(10, 6);
            this.LblSignalType.MultyLineFlag = false;
            this.LblSignalType.Name = "LblSignalType";
            this.LblSignalType.Size = new System.Drawing.Size(130, 24);
            this.LblSignalType.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblSignalType.StylizeFlag = true;
            this.LblSignalType.TabIndex = 26;
            this.LblSignalType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSignalType.Token = null;
            this.BtnSDCustomBaud.BackColor = System.Drawing.Color.Transparent;
            this.BtnSDCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.BtnSDCustomBaud.BorderThickness = 1;
            this.BtnSDCustomBaud.CornerRadius = 0;
            this.BtnSDCustomBaud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSDCustomBaud.DaskArray = null;
            this.BtnSDCustomBaud.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnSDCustomBaud.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnSDCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnSDCustomBaud.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnSDCustomBaud.Height = 36;
            this.BtnSDCustomBaud.Icon = null;
            this.BtnSDCustomBaud.IconOffset = 10;
            this.BtnSDCustomBaud.IconSize = new System.Drawing.Size(24, 24);
            this.BtnSDCustomBaud.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnSDCustomBaud.IsChoosed = false;
            this.BtnSDCustomBaud.IsIndicatorShow = false;
            this.BtnSDCustomBaud.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.BtnSDCustomBaud.Location = new System.Drawing.Point(455, 194);
            this.BtnSDCustomBaud.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnSDCustomBaud.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.MouseInBorderThickness = 1;
            this.BtnSDCustomBaud.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.Name = "BtnSDCustomBaud";
            this.BtnSDCustomBaud.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnSDCustomBaud.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.PressedBorderThickness = 1;
            this.BtnSDCustomBaud.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnSDCustomBaud.Size = new System.Drawing.Size(130, 36);
            this.BtnSDCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.BtnSDCustomBaud.StylizeFlag = true;
            this.BtnSDCustomBaud.SVGForeColor = System.Drawing.Color.Black;
            this.BtnSDCustomBaud.SVGPath = "";
            this.BtnSDCustomBaud.TabIndex = 39;
            this.BtnSDCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnSDCustomBaud.DoubleClick += new System.EventHandler(this.BtnSDCustomBaud_Click);
            this.LblSDCustomBaud.BackColor = System.Drawing.Color.Empty;
            this.LblSDCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.LblSDCustomBaud.BorderThickness = 0;
            this.LblSDCustomBaud.CornerRadius = 0;
            this.LblSDCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSDCustomBaud.HighlightPrompt = defaultHighlightPrompt6;
            this.LblSDCustomBaud.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblSDCustomBaud.Location = new System.Drawing.Point(455, 166);
            this.LblSDCustomBaud.MultyLineFlag = false;
            this.LblSDCustomBaud.Name = "LblSDCustomBaud";
            this.LblSDCustomBaud.Size = new System.Drawing.Size(140, 24);
            this.LblSDCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblSDCustomBaud.StylizeFlag = true;
            this.LblSDCustomBaud.TabIndex = 38;
            this.LblSDCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSDCustomBaud.Token = null;
            this.BtnFDCustomBaud.BackColor = System.Drawing.Color.Transparent;
            this.BtnFDCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.BtnFDCustomBaud.BorderThickness = 1;
            this.BtnFDCustomBaud.CornerRadius = 0;
            this.BtnFDCustomBaud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnFDCustomBaud.DaskArray = null;
            this.BtnFDCustomBaud.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnFDCustomBaud.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnFDCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnFDCustomBaud.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnFDCustomBaud.Height = 36;
            this.BtnFDCustomBaud.Icon = null;
            this.BtnFDCustomBaud.IconOffset = 10;
            this.BtnFDCustomBaud.IconSize = new System.Drawing.Size(24, 24);
            this.BtnFDCustomBaud.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnFDCustomBaud.IsChoosed = false;
            this.BtnFDCustomBaud.IsIndicatorShow = false;
            this.BtnFDCustomBaud.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.BtnFDCustomBaud.Location = new System.Drawing.Point(225, 194);
            this.BtnFDCustomBaud.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnFDCustomBaud.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.MouseInBorderThickness = 1;
            this.BtnFDCustomBaud.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.Name = "BtnFDCustomBaud";
            this.BtnFDCustomBaud.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnFDCustomBaud.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.PressedBorderThickness = 1;
            this.BtnFDCustomBaud.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnFDCustomBaud.Size = new System.Drawing.Size(130, 36);
            this.BtnFDCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.BtnFDCustomBaud.StylizeFlag = true;
            this.BtnFDCustomBaud.SVGForeColor = System.Drawing.Color.Black;
            this.BtnFDCustomBaud.SVGPath = "";
            this.BtnFDCustomBaud.TabIndex = 39;
            this.BtnFDCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnFDCustomBaud.DoubleClick += new System.EventHandler(this.BtnFDCustomBaud_Click);
            this.LblFDCustomBaud.BackColor = System.Drawing.Color.Empty;
            this.LblFDCustomBaud.BorderColor = System.Drawing.Color.Black;
            this.LblFDCustomBaud.BorderThickness = 0;
            this.LblFDCustomBaud.CornerRadius = 0;
            this.LblFDCustomBaud.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFDCustomBaud.HighlightPrompt = defaultHighlightPrompt7;
            this.LblFDCustomBaud.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblFDCustomBaud.Location = new System.Drawing.Point(225, 166);
            this.LblFDCustomBaud.MultyLineFlag = false;
            this.LblFDCustomBaud.Name = "LblFDCustomBaud";
            this.LblFDCustomBaud.Size = new System.Drawing.Size(140, 26);
            this.LblFDCustomBaud.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblFDCustomBaud.StylizeFlag = true;
            this.LblFDCustomBaud.TabIndex = 40;
            this.LblFDCustomBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFDCustomBaud.Token = null;
            this.LblFDSignalRate.BackColor = System.Drawing.Color.Empty;
            this.LblFDSignalRate.BorderColor = System.Drawing.Color.Black;
            this.LblFDSignalRate.BorderThickness = 0;
            this.LblFDSignalRate.CornerRadius = 0;
            this.LblFDSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblFDSignalRate.HighlightPrompt = defaultHighlightPrompt8;
            this.LblFDSignalRate.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblFDSignalRate.Location = new System.Drawing.Point(225, 86);
            this.LblFDSignalRate.MultyLineFlag = false;
            this.LblFDSignalRate.Name = "LblFDSignalRate";
            this.LblFDSignalRate.Size = new System.Drawing.Size(130, 24);
            this.LblFDSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblFDSignalRate.StylizeFlag = true;
            this.LblFDSignalRate.TabIndex = 28;
            this.LblFDSignalRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblFDSignalRate.Token = null;
            this.CbxFDSignalRate.AutoSize = true;
            this.CbxFDSignalRate.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFDSignalRate.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxFDSignalRate.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxFDSignalRate.DataSource = (System.Collections.IList)resources.GetObject("CbxFDSignalRate.DataSource");
            this.CbxFDSignalRate.ExtText = "";
            this.CbxFDSignalRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxFDSignalRate.ForeColor = System.Drawing.Color.White;
            this.CbxFDSignalRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxFDSignalRate.Location = new System.Drawing.Point(225, 116);
            this.CbxFDSignalRate.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxFDSignalRate.Name = "CbxFDSignalRate";
            this.CbxFDSignalRate.SelectIndex = -1;
            this.CbxFDSignalRate.SelectValue = null;
            this.CbxFDSignalRate.Size = new System.Drawing.Size(130, 36);
            this.CbxFDSignalRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.CbxFDSignalRate.StylizeFlag = true;
            this.CbxFDSignalRate.TabIndex = 30;
            this.LblSignalInput2.BackColor = System.Drawing.Color.Empty;
            this.LblSignalInput2.BorderColor = System.Drawing.Color.Black;
            this.LblSignalInput2.BorderThickness = 0;
            this.LblSignalInput2.CornerRadius = 0;
            this.LblSignalInput2.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LblSignalInput2.HighlightPrompt = defaultHighlightPrompt9;
            this.LblSignalInput2.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LblSignalInput2.Location = new System.Drawing.Point(455, 244);
            this.LblSignalInput2.MultyLineFlag = false;
            this.LblSignalInput2.Name = "LblSignalInput2";
            this.LblSignalInput2.Size = new System.Drawing.Size(110, 24);
            this.LblSignalInput2.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LblSignalInput2.StylizeFlag = true;
            this.LblSignalInput2.TabIndex = 41;
            this.LblSignalInput2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LblSignalInput2.Token = null;
            this.CbxSignalInput2.AutoSize = true;
            this.CbxSignalInput2.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput2.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            this.CbxSignalInput2.ComBorderColor = System.Drawing.Color.Blue;
            this.CbxSignalInput2.DataSource = (System.Collections.IList)resources.GetObject("CbxSignalInput2.DataSource");
            this.CbxSignalInput2.ExtText = "";
            this.CbxSignalInput2.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CbxSignalInput2.ForeColor = System.Drawing.Color.White;
            this.CbxSignalInput2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CbxSignalInput2.Items = new string[] { "C1", "C2", "C3", "C4" };
            this.CbxSignalInput2.Location = new System.Drawing.Point(455, 272);
            this.CbxSignalInput2.MaximumSize = new System.Drawing.Size(9999, 9999);
            this.CbxSignalInput2.Name = "CbxSignalInput2";
            this.CbxSignalInput2.SelectIndex = 0;
            this.CbxSignalInput2.SelectValue = 0;
            this.CbxSignalInput2.Size = new System.Drawing.Size(130, 35);
            this.CbxSignalInput2.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.CbxSignalInput2.StylizeFlag = true;
            this.CbxSignalInput2.TabIndex = 42;
            this.NebLbDataZoneSamplingRate.AddButtonImg = null;
            buttonBaseStyle7.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle7.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle7.BorderThickness = 0;
            buttonBaseStyle7.ForeColor = System.Drawing.Color.White;
            buttonStyle3.MouseClickStyle = buttonBaseStyle7;
            buttonBaseStyle8.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle8.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle8.BorderThickness = 0;
            buttonBaseStyle8.ForeColor = System.Drawing.Color.White;
            buttonStyle3.MouseInStyle = buttonBaseStyle8;
            buttonBaseStyle9.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
            buttonBaseStyle9.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle9.BorderThickness = 0;
            buttonBaseStyle9.ForeColor = System.Drawing.Color.White;
            buttonStyle3.NomalStyle = buttonBaseStyle9;
            this.NebLbDataZoneSamplingRate.AddButtonStyle = buttonStyle3;
            this.NebLbDataZoneSamplingRate.AllwaysShowFocusImage = false;
            this.NebLbDataZoneSamplingRate.BorderColor = System.Drawing.Color.Black;
            this.NebLbDataZoneSamplingRate.BorderThickness = 1;
            this.NebLbDataZoneSamplingRate.ClickedBorderColor = System.Drawing.Color.White;
            this.NebLbDataZoneSamplingRate.DisableHoldOnInput = false;
            this.NebLbDataZoneSamplingRate.DropKey = System.Windows.Forms.Keys.Space;
            this.NebLbDataZoneSamplingRate.FocusBoederColor = System.Drawing.SystemColors.Control;
            this.NebLbDataZoneSamplingRate.FocusForeColor = System.Drawing.Color.Blue;
            this.NebLbDataZoneSamplingRate.FocusImage = null;
            this.NebLbDataZoneSamplingRate.FocusImagePosition = default(GarviMex.UserControls.GarviMexNumericEditBox.FocusImagePositionEnum);
            this.NebLbDataZoneSamplingRate.FocusImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.NebLbDataZoneSamplingRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.NebLbDataZoneSamplingRate.Height = 34;
            this.NebLbDataZoneSamplingRate.HoldOnSpeedLevel = 5;
            this.NebLbDataZoneSamplingRate.IconWidthProportion = 1F;
            this.NebLbDataZoneSamplingRate.Interval = 0.1D;
            this.NebLbDataZoneSamplingRate.IsFocusClicked = false;
            this.NebLbDataZoneSamplingRate.LanguageKey = null;
            this.NebLbDataZoneSamplingRate.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.None;
            this.NebLbDataZoneSamplingRate.Location = new System.Drawing.Point(10, 354);
            this.NebLbDataZoneSamplingRate.Margin = new System.Windows.Forms.Padding(0);
            this.NebLbDataZoneSamplingRate.MaxValue = double.MaxValue;
            this.NebLbDataZoneSamplingRate.MinValue = double.MinValue;
            this.NebLbDataZoneSamplingRate.Name = "NebLbDataZoneSamplingRate";
            this.NebLbDataZoneSamplingRate.Size = new System.Drawing.Size(203, 34);
            this.NebLbDataZoneSamplingRate.StringFormatFunc = null;
            this.NebLbDataZoneSamplingRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.NebLbDataZoneSamplingRate.StylizeFlag = true;
            this.NebLbDataZoneSamplingRate.SubButtonImg = null;
            buttonBaseStyle10.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle10.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle10.BorderThickness = 0;
            buttonBaseStyle10.ForeColor = System.Drawing.Color.White;
            buttonStyle4.MouseClickStyle = buttonBaseStyle10;
            buttonBaseStyle11.BackColor = System.Drawing.Color.FromArgb(16, 164, 220);
            buttonBaseStyle11.BorderColor = System.Drawing.Color.Green;
            buttonBaseStyle11.BorderThickness = 0;
            buttonBaseStyle11.ForeColor = System.Drawing.Color.White;
            buttonStyle4.MouseInStyle = buttonBaseStyle11;
            buttonBaseStyle12.BackColor = System.Drawing.Color.FromArgb(18, 183, 245);
            buttonBaseStyle12.BorderColor = System.Drawing.Color.Transparent;
            buttonBaseStyle12.BorderThickness = 0;
            buttonBaseStyle12.ForeColor = System.Drawing.Color.White;
            buttonStyle4.NomalStyle = buttonBaseStyle12;
            this.NebLbDataZoneSamplingRate.SubButtonStyle = buttonStyle4;
            this.NebLbDataZoneSamplingRate.TabIndex = 45;
            this.NebLbDataZoneSamplingRate.Value = 0D;
            this.BtnLbDataZoneSamplingRateReset.BackColor = System.Drawing.Color.Transparent;
            this.BtnLbDataZoneSamplingRateReset.BorderColor = System.Drawing.Color.Black;
            this.BtnLbDataZoneSamplingRateReset.BorderThickness = 1;
            this.BtnLbDataZoneSamplingRateReset.CornerRadius = 0;
            this.BtnLbDataZoneSamplingRateReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnLbDataZoneSamplingRateReset.DaskArray = null;
            this.BtnLbDataZoneSamplingRateReset.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnLbDataZoneSamplingRateReset.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnLbDataZoneSamplingRateReset.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BtnLbDataZoneSamplingRateReset.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnLbDataZoneSamplingRateReset.Height = 36;
            this.BtnLbDataZoneSamplingRateReset.Icon = null;
            this.BtnLbDataZoneSamplingRateReset.IconOffset = 10;
            this.BtnLbDataZoneSamplingRateReset.IconSize = new System.Drawing.Size(24, 24);
            this.BtnLbDataZoneSamplingRateReset.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnLbDataZoneSamplingRateReset.IsChoosed = false;
            this.BtnLbDataZoneSamplingRateReset.IsIndicatorShow = false;
            this.BtnLbDataZoneSamplingRateReset.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.BtnLbDataZoneSamplingRateReset.Location = new System.Drawing.Point(220, 354);
            this.BtnLbDataZoneSamplingRateReset.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnLbDataZoneSamplingRateReset.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.MouseInBorderThickness = 1;
            this.BtnLbDataZoneSamplingRateReset.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.Name = "BtnLbDataZoneSamplingRateReset";
            this.BtnLbDataZoneSamplingRateReset.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnLbDataZoneSamplingRateReset.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.PressedBorderThickness = 1;
            this.BtnLbDataZoneSamplingRateReset.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnLbDataZoneSamplingRateReset.Size = new System.Drawing.Size(80, 36);
            this.BtnLbDataZoneSamplingRateReset.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.BtnLbDataZoneSamplingRateReset.StylizeFlag = true;
            this.BtnLbDataZoneSamplingRateReset.SVGForeColor = System.Drawing.Color.Black;
            this.BtnLbDataZoneSamplingRateReset.SVGPath = "";
            this.BtnLbDataZoneSamplingRateReset.TabIndex = 44;
            this.BtnLbDataZoneSamplingRateReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnLbDataZoneSamplingRateReset.Click += new System.EventHandler(this.BtnLbDataZoneSamplingRateReset_Click);
            this.LbDataZoneSamplingRate.BackColor = System.Drawing.Color.Empty;
            this.LbDataZoneSamplingRate.BorderColor = System.Drawing.Color.Black;
            this.LbDataZoneSamplingRate.BorderThickness = 0;
            this.LbDataZoneSamplingRate.CornerRadius = 0;
            this.LbDataZoneSamplingRate.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LbDataZoneSamplingRate.HighlightPrompt = defaultHighlightPrompt10;
            this.LbDataZoneSamplingRate.LanguagePattern = default(GarviMex.Controls.LanguageDefinition.LanguagePattern);
            this.LbDataZoneSamplingRate.Location = new System.Drawing.Point(10, 326);
            this.LbDataZoneSamplingRate.MultyLineFlag = false;
            this.LbDataZoneSamplingRate.Name = "LbDataZoneSamplingRate";
            this.LbDataZoneSamplingRate.Size = new System.Drawing.Size(290, 24);
            this.LbDataZoneSamplingRate.StyleFlags = GarviMex.UserControls.Style.StyleFlag.DefaultSm;
            this.LbDataZoneSamplingRate.StylizeFlag = true;
            this.LbDataZoneSamplingRate.TabIndex = 43;
            this.LbDataZoneSamplingRate.Text = "数据域采样率";
            this.LbDataZoneSamplingRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LbDataZoneSamplingRate.Token = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NebLbDataZoneSamplingRate);
            this.Controls.Add(this.BtnLbDataZoneSamplingRateReset);
            this.Controls.Add(this.LbDataZoneSamplingRate);
            this.Controls.Add(this.CbxSignalInput2);
            this.Controls.Add(this.LblSignalInput2);
            this.Controls.Add(this.BtnSDCustomBaud);
            this.Controls.Add(this.LblSDCustomBaud);
            this.Controls.Add(this.BtnFDCustomBaud);
            this.Controls.Add(this.LblFDCustomBaud);
            this.Controls.Add(this.EbxSamplePoint);
            this.Controls.Add(this.BtnResetSp);
            this.Controls.Add(this.BtnThreshold);
            this.Controls.Add(this.LblThreshold);
            this.Controls.Add(this.CbxSignalType);
            this.Controls.Add(this.lblSamplePoint);
            this.Controls.Add(this.CbxSDSignalRate);
            this.Controls.Add(this.CbxFDSignalRate);
            this.Controls.Add(this.CbxSignalInput1);
            this.Controls.Add(this.LblSDSignalRate);
            this.Controls.Add(this.LblFDSignalRate);
            this.Controls.Add(this.LblSignalInput1);
            this.Controls.Add(this.LblSignalType);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CANFDSetControl";
            this.Size = new System.Drawing.Size(595, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
