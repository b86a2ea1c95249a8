using CSharpGL.SurfacePlot;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The 3-D surface plot (CSharpGL.SurfacePlot) in the main window's tools menu: a window drawing the spectra of
    /// the RF view's spectrogram (<see cref="TimeVSFrequencyPrsnt"/>) as a waterfall, the newest
    /// spectrum in front, one per acquired frame.
    /// </summary>
    public static class SurfaceEntry
    {
        public static void Register(DsoForm form) => form.AddTool("SanWeiPinPuTu", () => OpenSurfacePlot(form));

        /// <summary>
        /// Opens the surface plot over the first spectrogram that is on; when none is, over the
        /// spectrogram of the first analog input, which is on while the window is open.
        /// </summary>
        public static Form OpenSurfacePlot(DsoForm owner)
        {
            var dso = owner.Presenter;
            RadioFrequencyChannels.AddTo(dso);
            var spectrogram = dso.GetAllChnls().OfType<TimeVSFrequencyPrsnt>().FirstOrDefault(x => x.Active)
                ?? dso.GetAllChnls().OfType<TimeVSFrequencyPrsnt>().First();
            bool switchedOn = !spectrogram.Active;
            spectrogram.Active = true;

            var plot = new SurfacePlot { Dock = DockStyle.Fill, BackColor = Color.White, XTitle = "Hz", YTitle = spectrogram.Unit };
            // The frequency axis spans 0 Hz to half the source's sample rate.
            if (dso.TryGetChannel(spectrogram.Source, out var source) && source.Pack is WfmPack pack) plot.MaxX = (float)(0.5 / pack.Properties.SampInterval);
            plot.XLabelFunc = i => new Quantity(plot.MinX + (plot.MaxX - plot.MinX) / 10 * i, Prefix.None, "").ToString("0.##", true);
            var window = new Form { Text = $"{GarviMex.Controls.Language.LanguageManger.Instance.GetIDMessage("SanWeiPinPuTu")} {spectrogram.Label}", Size = new Size(900, 640) };
            window.Controls.Add(plot);

            // Frames arrive on the acquisition thread, after the spectrogram took its spectrum of
            // them; while the plot still draws one spectrum, later ones are passed over.
            int drawing = 0;
            EventHandler<CustomEventArg> frame = (s, e) =>
            {
                if (e.Message != nameof(DsoPrsnt.FrameCount) || !plot.IsHandleCreated || plot.IsDisposed || drawing != 0) return;
                var rows = spectrogram.HistoryData.GetData();
                int count = rows.GetLength(0), bins = rows.GetLength(1);
                if (count == 0 || bins < 2 || !dso.TryGetChannel(spectrogram.Source, out var src) || src.Pack is not WfmPack p) return;
                var spectrum = new float[bins];
                for (int k = 0; k < bins; k++) spectrum[k] = (float)rows[count - 1, k];
                float nyquist = (float)(0.5 / p.Properties.SampInterval);
                // Bin k lies at k / (frame length × sample interval), as the spectrogram takes its FFT.
                float step = (float)(1 / (p.Length * p.Properties.SampInterval));
                drawing = 1;
                plot.BeginInvokeIfOpen(new Action(() =>
                {
                    if (plot.MaxX != nyquist) plot.MaxX = nyquist;
                    plot.AddData(0, step, spectrum);
                    plot.Update();
                    drawing = 0;
                }));
            };
            dso.PublisherChanged += frame;
            window.FormClosed += (s, e) =>
            {
                dso.PublisherChanged -= frame;
                if (switchedOn) spectrogram.Active = false;
            };
            window.Show(owner);
            return window;
        }
    }
}
