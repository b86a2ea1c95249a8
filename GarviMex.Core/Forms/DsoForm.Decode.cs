using System.Reflection;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex
{
    /// <summary>
    /// The decode channels in the main window: a bar of tiles, one per decode channel, each
    /// painted with the summary of the channel's decode settings (a click opens the decode dialog
    /// on it); the decode dialog (a decode channel, its protocol and that protocol's settings
    /// panel) and the serial-trigger dialog (a protocol, its trigger panel and the settings of the
    /// decoder the trigger uses), both in the tools menu. The panels come from the protocol parts
    /// beside the program (<see cref="DecodeView"/>).
    /// </summary>
    public partial class DsoForm
    {
        private readonly Dictionary<ChannelId, Panel> _DecodeTiles = new Dictionary<ChannelId, Panel>();
        private Form _DecodeDialog;
        private Form _TriggerSerialDialog;

        /// <summary>The decode tiles below the channel badges and the two dialogs in the tools menu.</summary>
        private void InitDecode()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 110, Padding = new Padding(6), BackColor = DefaultStyleConfig.DefaultAreaBackColor };
            Controls.Add(bar);
            var set = DecodePrsntSet.Of(Presenter);
            foreach (var id in ChannelIdExt.GetDecodes().Reverse())
            {
                var tile = new Panel { Dock = DockStyle.Left, Width = 300, BackColor = Color.Black, ForeColor = Color.White, Tag = id };
                tile.Paint += (s, e) => PaintDecodeTile(id, e.Graphics, tile);
                tile.Click += (s, e) => ShowDecodeDialog(id);
                bar.Controls.Add(tile);
                _DecodeTiles[id] = tile;
                // Any protocol's settings of the channel may change while another is shown: all repaint.
                foreach (var type in Enum.GetValues<SerialProtocolType>())
                {
                    var prsnt = set.GetChannelPrsnt(id, type);
                    EventHandler<CustomEventArg> changed = (s, e) => RepaintDecodeTile(id);
                    prsnt.PublisherChanged += changed;
                    FormClosed += (s, e) => prsnt.PublisherChanged -= changed;
                }
            }
            EventHandler<ChannelId> protocolChanged = (s, id) => RepaintDecodeTile(id);
            set.ProtocolChanged += protocolChanged;
            FormClosed += (s, e) => set.ProtocolChanged -= protocolChanged;
            AddTool("JieMa", () => ShowDecodeDialog(ChannelIdExt.GetDecodes().First()));
            AddTool("ChuanXingChuFa", () => ShowTriggerSerialDialog(SerialProtocolType.RS232));
        }

        private void PaintDecodeTile(ChannelId id, Graphics graphics, Control tile)
        {
            if (Presenter == null) return;
            var set = DecodePrsntSet.Of(Presenter);
            using (var brush = new SolidBrush(tile.ForeColor)) graphics.DrawString($"{id}  {set.GetProtocolType(id)}", tile.Font, brush, 4, 4);
            set.DrawDecodeInfo(id, graphics, tile.ClientRectangle, tile.ForeColor, tile.Font);
        }

        private void RepaintDecodeTile(ChannelId id)
        {
            if (!_DecodeTiles.TryGetValue(id, out var tile) || tile.IsDisposed) return;
            if (tile.InvokeRequired)
            {
                if (tile.IsHandleCreated) tile.BeginInvokeIfOpen(new Action(tile.Invalidate));
            }
            else tile.Invalidate();
        }

        /// <summary>
        /// Opens (or brings up) the decode dialog on decode channel <paramref name="id"/>: the
        /// channel and its protocol to pick, and the settings panel of that protocol bound to the
        /// channel's decode presenter.
        /// </summary>
        public Form ShowDecodeDialog(ChannelId id)
        {
            if (_DecodeDialog == null || _DecodeDialog.IsDisposed)
            {
                var set = DecodePrsntSet.Of(Presenter);
                IProtocolView view = null;
                var dialog = new PanelDialog(this, "JieMa");
                var channels = dialog.AddSelect("JieMaTongDao", ChannelIdExt.GetDecodes().Select(x => new KeyValuePair<string, object>(x.ToString(), x)).ToList());
                var types = dialog.AddSelect("XieYiLeiXing", Enum.GetValues<SerialProtocolType>());
                ChannelId Channel() => (ChannelId)channels.SelectValue;
                channels.SelectedIndexChanged += (s, e) =>
                {
                    // The list shows the channel's protocol; a change of it rebuilds the panel.
                    if (Equals(types.SelectValue, set.GetProtocolType(Channel()))) dialog.Rebuild();
                    else types.SelectValue = set.GetProtocolType(Channel());
                };
                types.SelectedIndexChanged += (s, e) =>
                {
                    set.SetProtocolType(Channel(), (SerialProtocolType)types.SelectValue);
                    dialog.Rebuild();
                };
                dialog.CreatePanel = () => (Control)(view = set.CreateProtocolView(Channel()));
                dialog.ReloadSource = () => view?.ReLoadSource();
                dialog.UpdateThresholdUnit = () => view?.UpdateThresholdUnit();
                types.SelectValue = set.GetProtocolType(Channel());
                dialog.Rebuild();
                dialog.Tag = channels;
                _DecodeDialog = dialog;
            }
            ((SelectComboBox)_DecodeDialog.Tag).SelectValue = id;
            _DecodeDialog.Show();
            _DecodeDialog.BringToFront();
            return _DecodeDialog;
        }

        /// <summary>
        /// Opens (or brings up) the serial-trigger dialog on protocol <paramref name="type"/>: its
        /// trigger condition to pick and its trigger panel bound to the serial-trigger presenter,
        /// and below it the settings of the decoder the trigger uses.
        /// </summary>
        public Form ShowTriggerSerialDialog(SerialProtocolType type)
        {
            if (_TriggerSerialDialog == null || _TriggerSerialDialog.IsDisposed)
            {
                var set = DecodePrsntSet.Of(Presenter);
                ITriggerSerialView trigger = null;
                IProtocolView decode = null;
                var dialog = new PanelDialog(this, "ChuanXingChuFa");
                var types = dialog.AddSelect("XieYiLeiXing", Enum.GetValues<SerialProtocolType>());
                var conditions = dialog.AddSelect("ChuFaTiaoJian", null);
                TrigSerialPrsnt prsnt = null;
                PropertyInfo condition = null;
                bool showing = false;
                // The condition list shows the trigger condition of the chosen protocol, filled
                // anew when the property holding it changes (audio bus format, SENT channel mode).
                void ShowCondition()
                {
                    if (prsnt == null || conditions.IsDisposed) return;
                    showing = true;
                    var property = ConditionProperty(prsnt);
                    if (property != condition) conditions.DataSource = Enum.GetValues(property.PropertyType).Cast<object>().Select(x => new KeyValuePair<string, object>(
                        LanguageManger.Instance.GetIDMessage($"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}", "text", x.ToString()), x)).ToList();
                    condition = property;
                    conditions.SelectValue = property.GetValue(prsnt);
                    showing = false;
                }
                EventHandler<CustomEventArg> changed = (s, e) =>
                {
                    if (conditions.InvokeRequired) { if (conditions.IsHandleCreated) conditions.BeginInvokeIfOpen(new Action(ShowCondition)); }
                    else ShowCondition();
                };
                conditions.SelectedIndexChanged += (s, e) => { if (!showing) condition.SetValue(prsnt, conditions.SelectValue); };
                dialog.FormClosed += (s, e) => { if (prsnt != null) prsnt.PublisherChanged -= changed; };
                types.SelectedIndexChanged += (s, e) => dialog.Rebuild();
                dialog.CreatePanel = () =>
                {
                    var protocol = (SerialProtocolType)types.SelectValue;
                    if (prsnt != null) prsnt.PublisherChanged -= changed;
                    prsnt = set.GetTrigSerialPrsnt(protocol);
                    prsnt.PublisherChanged += changed;
                    condition = null;
                    ShowCondition();
                    trigger = set.CreateTriggerSerialView(protocol);
                    decode = set.CreateTriggerDecodeView(protocol);
                    var page = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
                    if (trigger is Control t) page.Controls.Add(t);
                    if (decode is Control d) page.Controls.Add(d);
                    return page;
                };
                dialog.ReloadSource = () => { trigger?.ReLoadSource(); decode?.ReLoadSource(); condition = null; ShowCondition(); };
                dialog.UpdateThresholdUnit = () => decode?.UpdateThresholdUnit();
                dialog.Rebuild();
                dialog.Tag = types;
                _TriggerSerialDialog = dialog;
            }
            ((SelectComboBox)_TriggerSerialDialog.Tag).SelectValue = type;
            _TriggerSerialDialog.Show();
            _TriggerSerialDialog.BringToFront();
            return _TriggerSerialDialog;
        }

        /// <summary>
        /// The property of <paramref name="prsnt"/> holding its trigger condition: Conditions of
        /// RS232, the one ConditionName names of the audio bus, the fast or slow one by the channel
        /// mode of SENT, else Condition.
        /// </summary>
        private static PropertyInfo ConditionProperty(TrigSerialPrsnt prsnt) => prsnt.GetType().GetProperty(prsnt switch
        {
            RS232TrigSerialPrsnt => nameof(RS232TrigSerialPrsnt.Conditions),
            AudioBusTrigSerialPrsnt audio => audio.ConditionName,
            SENTTrigSerialPrsnt sent => sent.ChannelMode == ProtocolSENT.ChannelMode.FastChannel ? nameof(SENTTrigSerialPrsnt.FastCondition) : nameof(SENTTrigSerialPrsnt.SlowCondition),
            _ => "Condition",
        });

        /// <summary>
        /// A dialog owned by the main window: a head row of labelled lists and below them the panel
        /// <see cref="CreatePanel"/> makes, made anew (the old one disposed) on <see cref="Rebuild"/>.
        /// While it is open, a language change and a change of a channel's unit reach the panel, and
        /// the mouse wheel over the panel turns the hot knob.
        /// </summary>
        private sealed class PanelDialog : Form
        {
            private readonly Panel _Head = new Panel { Dock = DockStyle.Top, Height = 44, Padding = new Padding(6) };
            private readonly Panel _Host = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            private readonly List<(GarviMexLabel Label, string Key)> _Labels = new List<(GarviMexLabel, string)>();
            private readonly string _TitleKey;
            private readonly List<MulticastPrsnt<IChnlView>> _Chnls;

            public PanelDialog(DsoForm owner, string titleKey)
            {
                _TitleKey = titleKey;
                Owner = owner;
                Size = new Size(700, 640);
                StartPosition = FormStartPosition.CenterParent;
                ShowInTaskbar = false;
                BackColor = DefaultStyleConfig.DefaultAreaBackColor;
                Controls.Add(_Host);
                Controls.Add(_Head);
                // The head row takes the header colour of the main window's bars.
                if (DefaultStyleManager.Instance.StyleConfig?.GetStyleFiledValue(DefaultStyleFiled.FloatForm_HeadBackColor.ToString()) is Color head) _Head.BackColor = head;
                LanguageManger.Instance.LanguageChanged += LanguageChanged;
                _Chnls = owner.Presenter.GetAllChnls().OfType<MulticastPrsnt<IChnlView>>().ToList();
                foreach (var chnl in _Chnls) chnl.PublisherChanged += ChnlChanged;
                ApplyLanguage();
            }

            public Func<Control> CreatePanel { get; set; }

            public Action ReloadSource { get; set; }

            public Action UpdateThresholdUnit { get; set; }

            /// <summary>The panel shown now.</summary>
            public Control Panel => _Host.Controls.Cast<Control>().FirstOrDefault();

            /// <summary>A list of <paramref name="items"/> with the text of <paramref name="labelKey"/> before it.</summary>
            public SelectComboBox AddSelect(string labelKey, System.Collections.IEnumerable items)
            {
                var label = new GarviMexLabel { Dock = DockStyle.Left, Width = 130, StylizeFlag = true, TextAlign = ContentAlignment.MiddleRight, Text = LanguageManger.Instance.GetIDMessage(labelKey) };
                var box = new SelectComboBox { Dock = DockStyle.Left, Width = 140, StylizeFlag = true, DataSource = items };
                _Head.Controls.Add(label);
                label.BringToFront();
                _Head.Controls.Add(box);
                box.BringToFront();
                _Labels.Add((label, labelKey));
                return box;
            }

            public void Rebuild()
            {
                foreach (var old in _Host.Controls.Cast<Control>().ToList()) old.Dispose();
                if (CreatePanel?.Invoke() is not Control panel) return;
                _Host.Controls.Add(panel);
                HookWheel(panel);
                DefaultStyleManager.Instance.RegisterControlRecursion(this);
                // The panel's labels take their text from ReLoadSource after it has loaded: now if the dialog shows, else when it is shown.
                if (Visible) ReloadSource?.Invoke();
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                ReloadSource?.Invoke();
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                LanguageManger.Instance.LanguageChanged -= LanguageChanged;
                foreach (var chnl in _Chnls) chnl.PublisherChanged -= ChnlChanged;
                base.OnFormClosed(e);
            }

            private void LanguageChanged(object sender, ILanguage e)
            {
                if (InvokeRequired) { if (IsHandleCreated) this.BeginInvokeIfOpen(new Action(ApplyLanguage)); }
                else ApplyLanguage();
            }

            private void ApplyLanguage()
            {
                if (IsDisposed) return;
                Text = LanguageManger.Instance.GetIDMessage(_TitleKey);
                foreach (var (label, key) in _Labels) label.Text = LanguageManger.Instance.GetIDMessage(key);
                ReloadSource?.Invoke();
            }

            private void ChnlChanged(object sender, CustomEventArg e)
            {
                if (e.Message != nameof(IChnlPrsnt.Unit) || UpdateThresholdUnit == null) return;
                if (InvokeRequired) { if (IsHandleCreated) this.BeginInvokeIfOpen(UpdateThresholdUnit); }
                else UpdateThresholdUnit();
            }

            /// <summary>The mouse wheel over any part of <paramref name="control"/> turns the hot knob, a click per notch.</summary>
            private static void HookWheel(Control control)
            {
                control.MouseWheel += (s, e) => ControlsHotKnob.Default.Turn(e.Delta / SystemInformation.MouseWheelScrollDelta);
                control.ControlAdded += (s, e) => HookWheel(e.Control);
                foreach (Control child in control.Controls) HookWheel(child);
            }
        }
    }
}
