/*
 * Hosts the SENT serial-trigger settings as a stack of fast-channel and slow-channel pages and
 * shows only the pages that match the trigger's current channel mode and condition. On load, Init
 * finds the decoder presenter for the trigger's source channel, subscribes to both presenters and
 * adds the eight pages to the table once, all hidden. UpdateChannelMode then hides everything and
 * reveals one set of pages, copying the decoder's channel mode into the trigger first. Change
 * notifications arrive through UpdateView, which moves them to the UI thread, reruns the
 * visibility pass for mode or condition changes and forwards each notification to the pages
 * currently in use.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.SENT
{
    [ToolboxItem(false)]
    public partial class SENTTriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        #region 属性

        /// <summary>
        /// Computed through DesignTimeHelper rather than taken from the base component property.
        /// </summary>
        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        /// <summary>
        /// Trigger presenter shared with every page; Init hands this same instance to each page and
        /// registers each page with it.
        /// </summary>
        public SENTTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The explicit cast throws InvalidCastException when a presenter of another type is
        /// assigned; null passes through.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value; }

        #endregion

        /// <summary>
        /// Decoder presenter of the trigger's source channel; null when that channel is not decoded
        /// as SENT, and then no decoder values are mirrored.
        /// </summary>
        private SENTDecodePrsnt _SENTPrsnt;

        /// <summary>
        /// Fast-channel pages, created with the control but only added to the table by the first
        /// Init.
        /// </summary>
        private SENTFastStatusPage _FastStatus = new SENTFastStatusPage();
        private SENTFastDataPage _FastData = new SENTFastDataPage();
        private SENTFastCRCPage _FastCRC = new SENTFastCRCPage();
        private SENTFastError _FastError = new SENTFastError();

        /// <summary>
        /// Slow-channel pages; they are assigned the same rows, 1 to 4, as the fast pages, and only
        /// one set is made visible at a time.
        /// </summary>
        private SENTSlowMessageConditionPage _SlowMessageConditionPage = new SENTSlowMessageConditionPage();
        private SENTSlowIDPage _SlowIDPage = new SENTSlowIDPage();
        private SENTSlowDataPage _SlowDataPage = new SENTSlowDataPage();
        private SENTSlowCRCPage _SlowCRCPage = new SENTSlowCRCPage();
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.None;


        [System.ComponentModel.Description("是否风格化"), Browsable(true), DefaultValue(typeof(bool)), Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public SENTTriggerSetControl()
        {
            InitializeComponent();

            // Registers the control with the shared style manager using StyleFlag.None.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.None);

            // Repeats the registration for each control the table holds at this moment; the pages
            // are only added later, in Init.
            this.TlpPanel.Controls.Cast<Control>().ToList().ForEach(x =>
            {
                DefaultStyleManager.Instance.RegisterControlRecursion(x, StyleFlag.None);
            });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Init reads Presenter.Source and other Presenter members, so Presenter must be
            // assigned before the control loads.
            Init();
        }


        public void ReLoadSource()
        {
            // Only children of the table that implement ITriggerSerialView are asked to reload.
            this.TlpPanel.Controls.OfType<ITriggerSerialView>().ToList().ForEach(x => x.ReLoadSource());
        }

        /// <summary>
        /// Can run more than once; it drops the old decoder subscription, resolves the decoder
        /// again and creates the pages only on the first run.
        /// </summary>
        private void Init()
        {
            if (_SENTPrsnt != null)
            {
                // Unsubscribing before the lookup keeps a control whose source changed from still
                // reacting to the previous decoder.
                _SENTPrsnt.PublisherChanged -= _SENTPrsnt_PublisherChanged;
                _SENTPrsnt = null;
            }

            // Looks up whichever decode presenter is active for the trigger's source on the
            // default oscilloscope presenter; any non-SENT result leaves _SENTPrsnt null.
            var prsnt = ProtocolPrsnt.GetCurrentChannelDecodePrsnt(Presenter.Source, DsoPrsnt.DefaultDsoPrsnt);

            if (prsnt is SENTDecodePrsnt sentPrsnt)
            {
                _SENTPrsnt = sentPrsnt;

                if (_SENTPrsnt != null)
                {
                    // Removing the handler before adding it keeps a repeated Init from subscribing
                    // the same handler twice.
                    _SENTPrsnt.PublisherChanged -= _SENTPrsnt_PublisherChanged;
                    _SENTPrsnt.PublisherChanged += _SENTPrsnt_PublisherChanged;
                }
            }

            if (Presenter != null)
            {
                Presenter.PublisherChanged -= Presenter_PublisherChanged;
                Presenter.PublisherChanged += Presenter_PublisherChanged;
            }

            //创建控件,并提取独立属性
            if (TlpPanel.Controls.Count == 0)
            {
                _FastStatus.Presenter = Presenter;
                TlpPanel.Controls.Add(_FastStatus, 0, 1);

                _FastData.Presenter = Presenter;
                TlpPanel.Controls.Add(_FastData, 0, 2);

                _FastCRC.Presenter = Presenter;
                TlpPanel.Controls.Add(_FastCRC, 0, 3);

                _FastError.Presenter = Presenter;
                TlpPanel.Controls.Add(_FastError, 0, 4);

                Presenter.TryAddView(_FastStatus);
                Presenter.TryAddView(_FastData);
                Presenter.TryAddView(_FastCRC);
                Presenter.TryAddView(_FastError);

                _SlowMessageConditionPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SlowMessageConditionPage, 0, 1);

                _SlowIDPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SlowIDPage, 0, 2);

                _SlowDataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SlowDataPage, 0, 3);

                _SlowCRCPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SlowCRCPage, 0, 4);

                // Every page starts hidden and filling its cell, so nothing shows until
                // UpdateChannelMode picks the pages for the current mode.
                TlpPanel.Controls.Cast<Control>().ToList().ForEach(x =>
                {
                    x.Visible = false;
                    x.Dock = DockStyle.Fill;
                });

                Presenter.TryAddView(_SlowMessageConditionPage);
                Presenter.TryAddView(_SlowIDPage);
                Presenter.TryAddView(_SlowDataPage);
                Presenter.TryAddView(_SlowCRCPage);
            }

            // Runs after the pages exist and the decoder is resolved, so the decoder's mode can be
            // copied before visibility is decided.
            UpdateChannelMode();
        }

        private void Presenter_PublisherChanged(object? sender, CustomEventArg e)
        {
            // The notification's message is used as the property name, and no presenter object is
            // passed on to the pages.
            UpdateView(null, e.Message);
        }

        /// <summary>
        /// Mirrors the decoder's ChannelMode, FastChannelMode and DataLength into the trigger
        /// presenter whenever the decoder announces a change to one of them.
        /// </summary>
        private void _SENTPrsnt_PublisherChanged(object? sender, CustomEventArg e)
        {
            if (e == null || string.IsNullOrEmpty(e.Message) || sender == null) return;

            switch (e.Message)
            {
                case "ChannelMode":
                    if (Presenter == null || _SENTPrsnt == null) return;
                    // Assigns only when the values differ, so an unchanged setting is never
                    // written back to the trigger presenter.
                    if (_SENTPrsnt.ChannelMode != Presenter.ChannelMode)
                    {
                        Presenter.ChannelMode = _SENTPrsnt.ChannelMode;
                    }
                    break;
                case "FastChannelMode":
                    if (Presenter == null || _SENTPrsnt == null) return;
                    if (_SENTPrsnt.FastChannelMode != Presenter.FastChannelMode)
                    {
                        Presenter.FastChannelMode = _SENTPrsnt.FastChannelMode;
                    }
                    break;
                case "DataLength":
                    if (Presenter == null || _SENTPrsnt == null) return;
                    if (_SENTPrsnt.DataLength != Presenter.DataLength)
                    {
                        Presenter.DataLength = _SENTPrsnt.DataLength;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// May be called from any thread; BeginInvoke queues the work on the UI thread without
        /// waiting for it.
        /// </summary>
        public void UpdateView(object? presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object?, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object? presenter, string propertyName)
        {
            // Returns before the window handle exists, so notifications that arrive before the
            // control is shown are dropped.
            if (!this.Created) return;

            switch (propertyName)
            {
                // A change of mode or of either condition can alter which pages are visible, so
                // the visibility pass runs before any forwarding.
                case "ChannelMode":
                case "FastCondition":
                case "SlowCondition":
                    UpdateChannelMode();
                    break;
                default:
                    break;
            }

            // Forwards the notification only to pages the current condition shows; for example,
            // with FastChannel and Fast_StatusandData, the status and data pages receive it and
            // the CRC and error pages do not.
            if (Presenter.ChannelMode == ComModel.ProtocolSENT.ChannelMode.FastChannel)
            {
                switch (Presenter.FastCondition)
                {
                    case ComModel.ProtocolSENT.FastCondition.Fast_Error:
                        _FastError.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.FastCondition.Fast_Status:
                        _FastStatus.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.FastCondition.Fast_Data:
                        _FastData.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.FastCondition.Fast_CRC:
                        _FastCRC.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.FastCondition.Fast_StatusandData:
                        _FastStatus.UpdateView(presenter, propertyName);
                        _FastData.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.FastCondition.Fast_StatusandDataandCRC:
                        _FastStatus.UpdateView(presenter, propertyName);
                        _FastData.UpdateView(presenter, propertyName);
                        _FastCRC.UpdateView(presenter, propertyName);
                        break;
                    default:
                        break;
                }
            }
            else if (Presenter.ChannelMode == ComModel.ProtocolSENT.ChannelMode.SlowChannel)
            {
                switch (Presenter.SlowCondition)
                {
                    case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_ID:
                        _SlowMessageConditionPage.UpdateView(presenter, propertyName);
                        _SlowIDPage.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_Data:
                        _SlowMessageConditionPage.UpdateView(presenter, propertyName);
                        _SlowDataPage.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_CRC:
                        _SlowMessageConditionPage.UpdateView(presenter, propertyName);
                        _SlowCRCPage.UpdateView(presenter, propertyName);
                        break;
                    case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_IDandDataandCRC:
                        _SlowMessageConditionPage.UpdateView(presenter, propertyName);
                        _SlowIDPage.UpdateView(presenter, propertyName);
                        _SlowDataPage.UpdateView(presenter, propertyName);
                        _SlowCRCPage.UpdateView(presenter, propertyName);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hides every page, copies the decoder's channel mode (if the source decodes SENT) into the
        /// trigger, then shows the pages for the trigger's mode's condition. An unknown mode leaves every page hidden.
        /// </summary>
        [UpdateProperty(nameof(SENTTrigSerialPrsnt.ChannelMode))]
        private void UpdateChannelMode()
        {
            // Hiding all pages first keeps pages from a previous mode or condition from staying
            // visible.
            TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Visible = false);

            // The decoder's mode overrides the trigger's own, so the trigger follows how the
            // source channel is decoded.
            if (_SENTPrsnt != null && _SENTPrsnt.ChannelMode != Presenter.ChannelMode)
            {
                Presenter.ChannelMode = _SENTPrsnt.ChannelMode;
            }
            if (Presenter.ChannelMode == ComModel.ProtocolSENT.ChannelMode.FastChannel)
            {
                SetFastCondition();
            }
            else if (Presenter.ChannelMode == ComModel.ProtocolSENT.ChannelMode.SlowChannel)
            {
                SetSlowCondition();
            }
        }

        [UpdateProperty(nameof(SENTTrigSerialPrsnt.FastCondition))]
        private void UpdateFastCondition()
        {
            // A condition only selects pages within its mode, so a condition change reruns the
            // whole visibility pass.
            UpdateChannelMode();
        }

        [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowCondition))]
        private void UpdateSlowCondition()
        {
            UpdateChannelMode();
        }

        [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowMessageCondition))]
        private void UpdateSlowMessageCondition()
        {
            // SetSlowCondition reads only SlowCondition, so this rerun shows the same page set and
            // only refreshes visibility.
            UpdateChannelMode();
        }

        /// <summary>
        /// Makes visible the fast pages that the fast condition needs; a condition not listed here
        /// leaves them all hidden.
        /// </summary>
        private void SetFastCondition()
        {
            switch (Presenter.FastCondition)
            {
                case ComModel.ProtocolSENT.FastCondition.Fast_Error:
                    _FastError.Visible = true;
                    break;
                case ComModel.ProtocolSENT.FastCondition.Fast_Status:
                    _FastStatus.Visible = true;
                    break;
                case ComModel.ProtocolSENT.FastCondition.Fast_Data:
                    _FastData.Visible = true;
                    break;
                case ComModel.ProtocolSENT.FastCondition.Fast_CRC:
                    _FastCRC.Visible = true;
                    break;
                case ComModel.ProtocolSENT.FastCondition.Fast_StatusandData:
                    _FastStatus.Visible = true;
                    _FastData.Visible = true;
                    break;
                case ComModel.ProtocolSENT.FastCondition.Fast_StatusandDataandCRC:
                    _FastStatus.Visible = true;
                    _FastData.Visible = true;
                    _FastCRC.Visible = true;
                    break;
                default:
                    break;
            }
            // Resizes the control to the table's preferred height, which counts only the rows
            // whose pages are now visible.
            this.Height = this.TlpPanel.PreferredSize.Height;
        }

        /// <summary>
        /// The message-condition page is shown with every listed slow condition, paired with the
        /// ID, data or CRC page, or with all three.
        /// </summary>
        private void SetSlowCondition()
        {
            switch (Presenter.SlowCondition)
            {
                case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_ID:
                    _SlowMessageConditionPage.Visible = true;
                    _SlowIDPage.Visible = true;
                    break;
                case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_Data:
                    _SlowMessageConditionPage.Visible = true;
                    _SlowDataPage.Visible = true;
                    break;
                case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_CRC:
                    _SlowMessageConditionPage.Visible = true;
                    _SlowCRCPage.Visible = true;
                    break;
                case ComModel.ProtocolSENT.SlowCondition.Slow_MessageCondition_IDandDataandCRC:
                    _SlowMessageConditionPage.Visible = true;
                    _SlowIDPage.Visible = true;
                    _SlowDataPage.Visible = true;
                    _SlowCRCPage.Visible = true;
                    break;
                default:
                    break;
            }
        }
    }
}
