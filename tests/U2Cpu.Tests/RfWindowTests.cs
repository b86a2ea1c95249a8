using System.Drawing.Imaging;
using Acquisition;
using EventBus;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using GarviMex.U2;
using GarviMex.U2.Forms;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using Xunit;

namespace U2Cpu.Tests
{
    /// <summary>
    /// The RF / harmonic window as the program opens it from the main window's tools menu
    /// (RfEntry), over the acquisition stand-in's default signals: CH1 a 1 V, 1 kHz sine, CH2 a
    /// 0.5 V, 2 kHz square. Frames are taken one by one so each test sees the frames it asked for.
    /// </summary>
    public sealed class RfScope : IDisposable
    {
        private readonly List<string> _Log = new List<string>();

        public RfScope()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            GarviMex.Program.Oscilloscope = Dso;
            Form = new DsoForm(Dso);
            RfEntry.Register(Form);
            Window = RfEntry.Open(Form);
            // The figures report a failed draw on the log event instead of throwing.
            EventBroker.Instance.GetEvent<LogEventArgs>().Subscrip((s, e) => _Log.Add(e.Data.Message));
            Application.DoEvents();
        }

        public DsoPrsnt Dso { get; }
        public DsoForm Form { get; }
        public RfWindow Window { get; }

        /// <summary>Takes <paramref name="count"/> frames and draws every figure.</summary>
        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Dso.Acquisition.Acquire();
            Window.RenderAll();
            Application.DoEvents();
            Assert.Empty(_Log);
        }

        /// <summary>The one plottable of type T the figure shows (those of switched-off channels are hidden).</summary>
        public static T Plottable<T>(WaveformPlot figure) where T : IPlottable => figure.ScottPlotFormControl.Plot.GetPlottables().OfType<T>().Single(p => p.IsVisible);

        /// <summary>Pixels of the figure's shown image that match <paramref name="match"/>.</summary>
        public static int Pixels(WaveformPlot figure, Func<Color, bool> match) => Pixels(figure.ScottPlotFormControl.GetShownBitmap(), match);

        public static int Pixels(Bitmap bmp, Func<Color, bool> match)
        {
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var pixels = new int[bmp.Width * bmp.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bmp.UnlockBits(data);
            return pixels.Count(p => match(Color.FromArgb(p)));
        }

        public static bool Near(Color a, Color b) => Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < 30;

        public void Dispose()
        {
            Window.Close();
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }

    public class RfWindowTests
    {
        [Fact]
        public void WaveformFigureDrawsTheAnalogChannels()
        {
            using var scope = new RfScope();
            scope.Frames(1);

            Assert.True(RfScope.Pixels(scope.Window.Waveform, c => RfScope.Near(c, Color.Yellow)) > 100);
            Assert.True(RfScope.Pixels(scope.Window.Waveform, c => RfScope.Near(c, Color.Cyan)) > 100);
            Assert.True(RfScope.Pixels(scope.Window.Zoom.ScottPlotFormControl.GetShownBitmap(), c => RfScope.Near(c, Color.Yellow)) > 100);
        }

        [Fact]
        public void RfSpectrumDrawsItsFourTracesWithThePeakAtTheInputFrequency()
        {
            using var scope = new RfScope();
            scope.Frames(3);

            scope.Dso.TryGetChannel(ChannelId.HORZ_RBW, out var chnl);
            var rf = (RadioFrequencyPrsnt)chnl;
            var traces = RfScope.Plottable<RadioFrequencyPlot>(scope.Window.Spectrum).YTsAll;
            var normal = traces.Normal;
            int peak = Enumerable.Range(0, normal.GetLength(1)).OrderByDescending(k => normal[0, k]).First();
            // 2 ms frames: 500 Hz per bin, so the 1 kHz input is bin 2.
            Assert.Equal(2, peak);
            Assert.All(new[] { traces.Average, traces.MaxHold, traces.MinHold }, t => Assert.Equal(normal.GetLength(1), t.GetLength(1)));
            foreach (var color in new[] { rf.NormalLineColor, rf.AverageLineColor, rf.MaxHoldLineColor, rf.MinHoldLineColor })
            {
                Assert.True(RfScope.Pixels(scope.Window.Spectrum, c => RfScope.Near(c, color)) > 20, color.ToString());
            }
        }

        [Fact]
        public void SpectrogramShowsOneRowPerFrame()
        {
            using var scope = new RfScope();
            scope.Frames(4);

            var image = RfScope.Plottable<SpectrugramImage>(scope.Window.Spectrogram).Bitmap;
            Assert.Equal(1000, image.Width);
            Assert.Equal(4 * image.Width, RfScope.Pixels(image, c => c.A != 0));
            Assert.True(RfScope.Pixels(scope.Window.Spectrogram, c => c.R + c.G + c.B > 200) > 1000);
        }

        [Fact]
        public void AmplitudePhaseAndFrequencyVsTimeFollowTheInput()
        {
            using var scope = new RfScope();
            scope.Frames(1);

            double Middle(ChannelId id)
            {
                scope.Dso.TryGetChannel(id, out var chnl);
                var buffer = chnl.VuDatabase.Current.Buffer;
                return buffer[0, buffer.GetLength(1) / 2];
            }
            // Zero lines and scales: amplitude 0 V at -4000, 0.25 V/div; phase 0° at 0, 45°/div; frequency 0 Hz at -4000, 1 kHz/div.
            Assert.InRange((Middle(ChannelId.AmpVSTime1) + 4000) / 1000 * 0.25, 0.95, 1.05);
            Assert.InRange(Middle(ChannelId.HORZ_PHASE_VS_TIME) / 1000 * 45, -95, -85);
            Assert.InRange((Middle(ChannelId.FrequencyVSTime_01) + 4000) / 1000 * 1000, 980, 1020);
            Assert.Equal(3, scope.Window.Demodulation.GetPlotWaveChannelIds().Count(id => scope.Dso.TryGetChannel(id, out var c) && c.Active));
            Assert.True(RfScope.Pixels(scope.Window.Demodulation, c => RfScope.Near(c, Color.Yellow)) > 300);
        }

        [Fact]
        public void HarmonicBarsShowTheOddHarmonicsOfTheSquareWave()
        {
            using var scope = new RfScope();
            scope.Frames(1);
            scope.Frames(1);

            var bars = RfScope.Plottable<BarPlot>(scope.Window.Harmonics).Values[0];
            // A square wave of amplitude A has odd harmonics of RMS 4A/(nπ√2) and no even ones.
            Assert.InRange(bars[3] / bars[1], 0.30, 0.36);
            Assert.InRange(bars[5] / bars[1], 0.18, 0.22);
            Assert.True(bars[2] < bars[1] * 0.02);
            Assert.True(RfScope.Pixels(scope.Window.Harmonics, c => RfScope.Near(c, Color.Green) || RfScope.Near(c, Color.Blue)) > 200);
        }

        [Fact]
        public void EdgeTriggerWithoutASourceDrawsNoLevelMarker()
        {
            using var scope = new RfScope();
            scope.Frames(1);
            IEnumerable<VRIndicationArea> Levels() => scope.Window.Waveform.ScottPlotFormControl.Plot.GetPlottables().OfType<VRIndicationArea>().Where(p => p.IsVisible);
            Assert.Single(Levels());

            // Frames asserts that the figures logged no failed draw.
            ((TrigEdgePrsnt)scope.Dso.CurrentTrigger).Source = null;
            scope.Frames(1);

            Assert.Empty(Levels());
        }

        [Fact]
        public void SearchMarksTheRisingEdgesWithTriangles()
        {
            using var scope = new RfScope();
            scope.Window.SetSearch(true);
            scope.Frames(1);

            var triangles = RfScope.Plottable<MarkerTrianglesPlot>(scope.Window.Waveform);
            scope.Dso.TryGetChannel(ChannelId.CH1, out var ch1);
            var trace = ch1.VuDatabase.Current.Buffer;
            Assert.NotEqual(0, triangles.YTs.GetLength(1));
            for (int i = 0; i < triangles.YTs.GetLength(1); i++)
            {
                int sample = (int)triangles.YTs[0, i];
                Assert.True(trace[0, sample - 1] < ch1.PosIndexBymDiv && trace[0, sample] >= ch1.PosIndexBymDiv);
            }
            Assert.True(RfScope.Pixels(scope.Window.Waveform, c => RfScope.Near(c, Color.Orange)) > 20);
        }

        [Fact]
        public void MarkerTableOpensAndClosesThroughMarkerApp()
        {
            using var scope = new RfScope();
            scope.Frames(1);

            scope.Window.ShowMarkerTable(true);
            Application.DoEvents();
            var table = Application.OpenForms.OfType<MarkerResultInfoForm>().Single();
            Assert.True(table.Visible);
            Assert.Same(scope.Form, table.Owner);
            Assert.Equal(2, table.Rows.Count());

            scope.Window.ShowMarkerTable(false);
            Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<MarkerResultInfoForm>());
            Assert.True(table.IsDisposed);
        }

        [Fact]
        public void MarkerTableClosedByItsOwnWindowOpensAgain()
        {
            using var scope = new RfScope();
            scope.Window.ShowMarkerTable(true);
            Application.DoEvents();
            Application.OpenForms.OfType<MarkerResultInfoForm>().Single().Close();
            Application.DoEvents();
            Assert.False(scope.Window.MarkerItem.MarkerResultsTableEnable);

            scope.Window.ShowMarkerTable(true);
            Application.DoEvents();
            Assert.True(Application.OpenForms.OfType<MarkerResultInfoForm>().Single().Visible);
            scope.Window.ShowMarkerTable(false);
        }

        [Fact]
        public void SpectrumHoldsRestartAfterASettingsChange()
        {
            using var scope = new RfScope();
            scope.Frames(5);
            var traces = RfScope.Plottable<RadioFrequencyPlot>(scope.Window.Spectrum).YTsAll;
            for (int k = 0; k < traces.Normal.GetLength(1); k++)
            {
                Assert.True(traces.MaxHold[0, k] >= traces.Normal[0, k] && traces.Normal[0, k] >= traces.MinHold[0, k]);
            }
            Assert.Contains(Enumerable.Range(0, traces.Normal.GetLength(1)), k => traces.MaxHold[0, k] > traces.MinHold[0, k]);

            scope.Dso.SoftReset();
            scope.Frames(1);
            traces = RfScope.Plottable<RadioFrequencyPlot>(scope.Window.Spectrum).YTsAll;
            Assert.Equal(traces.Normal.Cast<double>(), traces.MaxHold.Cast<double>());
            Assert.Equal(traces.Normal.Cast<double>(), traces.MinHold.Cast<double>());
        }
    }
}
