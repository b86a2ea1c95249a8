using EventBus;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Common;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.U2;
using GarviMex.U2.Search;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using ScottPlot;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The RF / harmonic analysis window of the main window's tools menu, drawn by GarviMex.U2's ScottPlot
    /// waveform figures (WaveformPlot, ZoomPlot), and the windows GarviMex.U2 announces on the event bus
    /// (the marker result tables of MarkerApp), shown over the main window.
    /// </summary>
    public static class RfEntry
    {
        public static void Register(DsoForm form)
        {
            form.AddTool("ShePinFenXi", () => Open(form));
            var formEvent = EventBroker.Instance.GetEvent<FormEventArgs>();
            var subscription = formEvent.Subscrip((sender, e) =>
            {
                if (e.Data?.Type != FormType.Show || e.Data.Current == null) return;
                void Show() { if (!e.Data.Current.IsDisposed && !e.Data.Current.Visible) e.Data.Current.Show(form); }
                if (form.InvokeRequired) form.BeginInvokeIfOpen(new Action(Show));
                else Show();
            });
            form.FormClosed += (s, e) => formEvent.UnSubscrip(subscription);
        }

        /// <summary>Opens the RF window over the main window's presenter.</summary>
        public static RfWindow Open(DsoForm form)
        {
            var window = new RfWindow(form.Presenter);
            window.Show(form);
            return window;
        }
    }

    /// <summary>
    /// RF and harmonic analysis of the first analog input: its waveform (all analog channels, the
    /// timebase and trigger marks, search triangles and markers) with the zoom window beside it,
    /// the RF spectrum, the spectrogram, amplitude / phase / frequency vs time and the harmonic
    /// bars of the power analysis' current source. A row of badges switches the RF channels; the
    /// marker table and the edge search are switched from the bar too. Redrawn ten times a second.
    /// </summary>
    public class RfWindow : Form
    {
        private readonly DsoPrsnt _Dso;
        private readonly System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly List<(IChnlPrsnt Chnl, GarviMexIconButton Badge)> _Badges = new List<(IChnlPrsnt, GarviMexIconButton)>();
        private readonly GarviMexIconButton _BtnMarkerTable;
        private readonly GarviMexIconButton _BtnSearch;

        public RfWindow(DsoPrsnt dso)
        {
            _Dso = dso;
            Size = new Size(1280, 900);
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.Black;

            RadioFrequencyChannels.AddTo(dso);
            CpuFigureApps.Init(dso);
            if (SearchApp.Default.Presenter != dso.Search) SearchApp.Default = new SearchApp(dso.Search);
            MarkerItem = dso.Marker.GetOrAdd(ChannelId.CH1);
            if (MarkerItem.Positions.Count == 0)
            {
                MarkerItem.AddMarker(Constants.MAX_XPOS_IDX * 0.3);
                MarkerItem.AddMarker(Constants.MAX_XPOS_IDX * 0.7);
            }

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            for (int i = 0; i < 3; i++) grid.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / 3));
            var bar = new Panel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
            // The bar takes the header colour of the floating windows from the current style, as the main window's bars do.
            if (DefaultStyleManager.Instance.StyleConfig?.GetStyleFiledValue(DefaultStyleFiled.FloatForm_HeadBackColor.ToString()) is Color head) bar.BackColor = head;
            Controls.Add(grid);
            Controls.Add(bar);

            FormsPlot Figure(int column, int row)
            {
                var figure = new FormsPlot { Dock = DockStyle.Fill, Margin = new Padding(2) };
                grid.Controls.Add(figure, column, row);
                return figure;
            }

            Waveform = new WaveformPlot { IsMainForm = true, ScottPlotFormControl = Figure(0, 0) };
            Zoom = new ZoomPlot { IsMainForm = true, ScottPlotFormControl = Figure(1, 0) };
            Spectrum = new WaveformPlot { ScottPlotFormControl = Figure(0, 1) };
            Spectrogram = new WaveformPlot { ScottPlotFormControl = Figure(1, 1) };
            Demodulation = new WaveformPlot { ScottPlotFormControl = Figure(0, 2) };
            Harmonics = new WaveformPlot { ScottPlotFormControl = Figure(1, 2) };

            var analogs = dso.GetAllChnls().Where(x => x.Id.IsAnalog()).ToList();
            Waveform.AddWave(PlotDrawType.TimeBase, dso.Timebase);
            Zoom.AddWave(PlotDrawType.TimeBase, dso.Timebase);
            foreach (var analog in analogs)
            {
                Waveform.AddWave(PlotDrawType.Analog, analog);
                Zoom.AddWave(PlotDrawType.Analog, analog);
            }
            Waveform.AddWave(PlotDrawType.Trigger);
            Waveform.AddWave(PlotDrawType.Zoom);
            Waveform.SetZoomVisible(true);
            Waveform.AddWave(PlotDrawType.Marker, MarkerItem);
            Zoom.SetAreaFunc = Waveform.SetAreaValue;

            foreach (var analog in analogs)
            {
                int n = analog.Id - ChannelIdExt.MinAChId;
                AddChannel(Spectrum, PlotDrawType.RadioFrequency, ChannelId.HORZ_RBW + n);
                AddChannel(Spectrum, PlotDrawType.PhaseVSFrequency, ChannelId.PhaseVSFrequency_01 + n);
                AddChannel(Spectrogram, PlotDrawType.TimeVSFrequency, ChannelId.TimeVSFrequency_01 + n);
                AddChannel(Demodulation, PlotDrawType.AmpVSTime, ChannelId.AmpVSTime1 + n);
                AddChannel(Demodulation, PlotDrawType.PhaseVSTime, ChannelId.HORZ_PHASE_VS_TIME + n);
                AddChannel(Demodulation, PlotDrawType.FrequencyVSTime, ChannelId.FrequencyVSTime_01 + n);
            }
            Harmonics.AddWave(PlotDrawType.PwrHarmonic, dso.PowerAnalysis);

            // The first input's RF channels, on at the start with their source and the harmonics' source.
            foreach (var id in new[] { ChannelId.HORZ_RBW, ChannelId.TimeVSFrequency_01, ChannelId.AmpVSTime1, ChannelId.HORZ_PHASE_VS_TIME, ChannelId.FrequencyVSTime_01, ChannelId.PhaseVSFrequency_01 })
            {
                if (!dso.TryGetChannel(id, out var chnl)) continue;
                chnl.Active = id != ChannelId.PhaseVSFrequency_01;
                var badge = AddButton(bar, chnl.Label, (s, e) => chnl.Active = !chnl.Active);
                _Badges.Add((chnl, badge));
            }
            foreach (var id in new[] { ChannelId.CH1, dso.PowerAnalysis.CurrentSrc1 })
            {
                if (dso.TryGetChannel(id, out var source)) source.Active = true;
            }
            _BtnMarkerTable = AddButton(bar, null, (s, e) => ShowMarkerTable(!MarkerItem.MarkerResultsTableEnable));
            _BtnSearch = AddButton(bar, null, (s, e) => SetSearch(!(SearchItem?.Focused ?? false)));

            _Timer.Tick += (s, e) => RenderAll();
            LanguageManger.Instance.LanguageChanged += LanguageManger_LanguageChanged;
            ApplyLanguage();
        }

        public WaveformPlot Waveform { get; }
        public ZoomPlot Zoom { get; }
        public WaveformPlot Spectrum { get; }
        public WaveformPlot Spectrogram { get; }
        public WaveformPlot Demodulation { get; }
        public WaveformPlot Harmonics { get; }

        /// <summary>The markers on the first input.</summary>
        public MarkerItemPrsnt MarkerItem { get; }

        /// <summary>The edge search on the first input, once switched on.</summary>
        public SearchItemPrsnt SearchItem { get; private set; }

        /// <summary>Opens (true) or closes the first input's marker table through MarkerApp.</summary>
        public void ShowMarkerTable(bool show)
        {
            MarkerItem.MarkerResultsTableEnable = show;
            if (show) MarkerApp.Default.ShowDataTableForm(MarkerItem);
            else MarkerApp.Default.CloseDataTableForm(MarkerItem);
            _BtnMarkerTable.IsChoosed = show;
        }

        /// <summary>Switches the rising-edge search on the first input on or off; its results are marked on the waveform.</summary>
        public void SetSearch(bool on)
        {
            if (on && SearchItem == null) SearchItem = _Dso.Search.AddItem(ChannelId.CH1, Color.Orange);
            if (SearchItem != null)
            {
                SearchItem.Focused = on;
                SearchApp.Default.FoucsItem = on ? SearchItem : null;
            }
            _Dso.Search.Enabled = on;
            _BtnSearch.IsChoosed = on;
        }

        /// <summary>Brings every figure up to date with the presenters and draws it.</summary>
        public void RenderAll()
        {
            var area = Waveform.GetZoomAreaValue();
            Zoom.ZoomArea = ((int)((area.XMin + area.XMax) / 2), (area.XMax - area.XMin) / Constants.MAX_XPOS_IDX,
                (int)((area.YMin + area.YMax) / 2), (area.YMax - area.YMin) / (Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV));
            Waveform.Render();
            Zoom.Render();
            Spectrum.Render();
            Spectrogram.Render();
            Demodulation.Render();
            Harmonics.Render();
            foreach (var (chnl, badge) in _Badges)
            {
                badge.IsChoosed = chnl.Active;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _Timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _Timer.Stop();
            _Timer.Dispose();
            LanguageManger.Instance.LanguageChanged -= LanguageManger_LanguageChanged;
            if (MarkerItem.MarkerResultsTableEnable) ShowMarkerTable(false);
            // A figure switches off the channels it showed when disposed: the RF figures are, the
            // analog channels stay on for the main window.
            Spectrum.Dispose();
            Spectrogram.Dispose();
            Demodulation.Dispose();
            Harmonics.Dispose();
            base.OnFormClosed(e);
        }

        private void AddChannel(WaveformPlot figure, PlotDrawType type, ChannelId id)
        {
            if (_Dso.TryGetChannel(id, out var chnl)) figure.AddWave(type, chnl);
        }

        private static GarviMexIconButton AddButton(Control bar, string text, EventHandler click)
        {
            var button = new GarviMexIconButton { Dock = DockStyle.Left, Width = 110, Text = text, StylizeFlag = true, TextAlign = ContentAlignment.MiddleCenter };
            button.Click += click;
            bar.Controls.Add(button);
            button.BringToFront();
            DefaultStyleManager.Instance.RegisterControl(button);
            return button;
        }

        private void LanguageManger_LanguageChanged(object sender, ILanguage e)
        {
            if (InvokeRequired) this.BeginInvokeIfOpen(new Action(ApplyLanguage));
            else ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            Text = LanguageManger.Instance.GetIDMessage("ShePinFenXi");
            _BtnMarkerTable.Text = LanguageManger.Instance.GetIDMessage("BiaoJiBiaoGe");
            _BtnSearch.Text = LanguageManger.Instance.GetIDMessage("SouSuo");
        }
    }
}
