using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Measure;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using Xunit;

namespace MathJoin.Tests
{
    /// <summary>
    /// The math channels and the measurements as the program runs them: a presenter over the
    /// acquisition stand-in, one acquired frame after another (the acquisition loop's own step).
    /// </summary>
    public class MathJoinTests
    {
        /// <summary>The program's presenter with CH1 a 50 kHz sine (1 V) and CH2 a 50 kHz square (±0.5 V), both on.</summary>
        private static DsoPrsnt CreateDso(double noise = 0.01)
        {
            var settings = AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum);
            settings.Inputs[0] = new InputSignal { Shape = SignalShape.Sine, Frequency = 50e3, Amplitude = 1, Noise = noise };
            settings.Inputs[1] = new InputSignal { Shape = SignalShape.Square, Frequency = 50e3, Amplitude = 0.5, Noise = noise };
            var dso = new DsoPrsnt(new AcquisitionDevice(settings));
            GarviMex.Program.Oscilloscope = dso;
            TriggerPrsnt.Mode = TriggerMode.Auto;
            foreach (var id in new[] { ChannelId.CH1, ChannelId.CH2 })
            {
                dso.TryGetChannel(id, out var chnl);
                chnl.Active = true;
            }
            return dso;
        }

        private static MathPrsnt SwitchOn(DsoPrsnt dso, int n)
        {
            var math = dso.Maths[n - 1];
            math.Active = true;
            return math;
        }

        private static double[] Row(double[,] m) => Enumerable.Range(0, m.GetLength(1)).Select(j => m[0, j]).ToArray();

        private static double[] Volts(DsoPrsnt dso, ChannelId id)
        {
            dso.TryGetChannel(id, out var chnl);
            return Row(chnl.Pack.Buffer).Select(mv => mv / 1000).ToArray();
        }

        [Fact]
        public void FormulaGivesTheMathChannelTheComputedSamples()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            m1.Formula = "C1+C2";
            m1.PosIndexBymDiv = 2 * Constants.IDX_PER_YDIV;

            Assert.True(dso.Acquisition.Acquire());

            var c1 = Volts(dso, ChannelId.CH1);
            var c2 = Volts(dso, ChannelId.CH2);
            var m = Row(m1.Pack.Buffer);
            Assert.Equal("", m1.ErrMessage);
            Assert.Equal(c1.Length, m.Length);
            for (int j = 0; j < m.Length; j++) Assert.Equal(c1[j] + c2[j], m[j], 9);
            Assert.Equal(m.Length, m1.VuDatabase.Current.Buffer.GetLength(1));
            // Drawn in Y indices of its scale, from its position.
            Assert.Equal(m[0] * Constants.IDX_PER_YDIV / m1.Scale + m1.PosIndexBymDiv, m1.VuDatabase.Current.Buffer[0, 0], 6);
        }

        [Fact]
        public void LaterMathChannelsComputeFromTheEarlierOnesOfTheSameFrame()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            var m2 = SwitchOn(dso, 2);
            m1.Formula = "C1*2";
            m2.Formula = "Custom:Execute.Sin(M1)";

            dso.Acquisition.Acquire();

            var c1 = Volts(dso, ChannelId.CH1);
            var m = Row(m2.Pack.Buffer);
            for (int j = 0; j < m.Length; j++) Assert.Equal(Math.Sin(2 * c1[j]), m[j], 9);
        }

        [Fact]
        public void FormulaWithASyntaxErrorReportsTheCompilerErrorAndRecoversWhenMended()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            m1.Formula = "C1+";

            Assert.True(dso.Acquisition.Acquire());
            Assert.Contains("CS1525", m1.ErrMessage);
            Assert.Null(m1.Pack);
            Assert.Null(m1.VuDatabase.Current);

            m1.Formula = "C1";
            dso.Acquisition.Acquire();
            Assert.Equal("", m1.ErrMessage);
            Assert.Equal(Volts(dso, ChannelId.CH1), Row(m1.Pack.Buffer), (a, b) => Math.Abs(a - b) < 1e-12);
        }

        [Theory]
        [InlineData(PlotRenderType.DOTS)]       // the GPU views: FFTGPU
        [InlineData(PlotRenderType.OnlyLine)]   // the older views: Execute.FFT
        public void SpectrumOfASinePeaksAtItsFrequency(PlotRenderType renderType)
        {
            var dso = CreateDso();
            dso.Timebase.RenderType = renderType;
            var m1 = SwitchOn(dso, 1);
            var fft = new MathFftArg { Source = ChannelId.CH1 };
            m1.Args = fft;

            dso.Acquisition.Acquire();

            Assert.Equal("", m1.ErrMessage);
            Assert.InRange(fft.Peaks[0].Frequency, 49e3, 51e3);
            // 1 V into 50 Ω: 10 dBm (rms) to 13 dBm (peak), less what the window spreads to the next bins.
            Assert.InRange(fft.Peaks[0].Value, 9, 14);
            Assert.Equal("Hz", m1.Pack.Properties.TmbUnit.Item2);
            Assert.NotNull(fft.VuDatabaseMaxHold.Current);
        }

        [Fact]
        public void SpectrumInDbOfVoltsIsTheAmplitudeInDbOnTheGpuViewsToo()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            var fft = new MathFftArg { Source = ChannelId.CH1, ResultType = GarviMex.MathExt.FFTResultOpt.dB, CoordUnit = GarviMex.MathExt.FFTCoordUnit.Vrms };
            m1.Args = fft;

            dso.Acquisition.Acquire();

            // 1 V: 0 dBV, less what the window spreads to the next bins.
            Assert.Equal(PlotRenderType.DOTS, dso.Timebase.RenderType);
            Assert.InRange(fft.Peaks[0].Value, -2, 0.2);
            Assert.Equal("dBV", m1.Unit);
        }

        [Fact]
        public void EyeDiagramOfASquareWaveHasItsLevelsAtTheTopAndBottom()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            var eye = new MathEyeArg { Source = ChannelId.CH2 };
            m1.Args = eye;

            dso.Acquisition.Acquire();

            Assert.Equal(DrawMethod.Eye, m1.Pack.Properties.DrawMethod);
            Assert.Equal(eye.Height, m1.VuDatabase.Current.Buffer.GetLength(0));
            Assert.True(m1.VuDatabase.Current.Buffer.Cast<double>().Sum() > 1000);
            Assert.True(eye.Amplitude.ZeroLevel < eye.Height / 4);
            Assert.True(eye.Amplitude.OneLevel > eye.Height * 3 / 4);
        }

        [Fact]
        public void EnvelopeKeepsTheHighestValueOfEachSampleOverFrames()
        {
            var dso = CreateDso(noise: 0.2);
            var m1 = SwitchOn(dso, 1);
            m1.Args = new MathEnvelopeArg { Source = ChannelId.CH1, Option = GarviMex.MathExt.EvlpOpt.Roof };

            for (int i = 0; i < 5; i++) dso.Acquisition.Acquire();

            var roof = Row(m1.Pack.Buffer);
            var latest = Volts(dso, ChannelId.CH1);
            for (int j = 0; j < roof.Length; j++) Assert.True(roof[j] >= latest[j] - 1e-9);
            Assert.True(roof.Average() > latest.Average() + 0.05);
        }

        [Fact]
        public void MeasurementsOfAChannelKeepTheirStatisticsOverFramesUntilTheSettingsChange()
        {
            var dso = CreateDso();
            var freq = MeasureApp.Default.Presenter.Add(ChannelId.CH1, MeasParameter.Freq);
            var amplitude = MeasureApp.Default.Presenter.Add(ChannelId.CH1, MeasParameter.Amplitude);

            for (int i = 0; i < 4; i++) dso.Acquisition.Acquire();

            Assert.Same(dso.Measure, MeasureApp.Default);
            Assert.InRange(freq.Current.Value, 49.5e3, 50.5e3);
            Assert.Equal("Hz", freq.Unit);
            Assert.Equal(4, freq.Statistic.Count);
            Assert.InRange(freq.Statistic.Average.Value, 49.5e3, 50.5e3);
            Assert.InRange(amplitude.Current.Value, 1.9, 2.1);

            dso.SoftReset();
            dso.Acquisition.Acquire();
            Assert.Equal(1, freq.Statistic.Count);
        }

        [Fact]
        public void HistogramOfASquareWaveFillsItsOuterBins()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            var hist = new MathHistArg { Source = ChannelId.CH2 };
            hist.HistParamter.NBins = 10;
            m1.Args = hist;

            dso.Acquisition.Acquire();

            var bins = Row(m1.Pack.Buffer);
            Assert.Equal(DrawMethod.Barplots, m1.Pack.Properties.DrawMethod);
            Assert.Equal(10, hist.HistParamter.FixedBins);
            Assert.Equal(Constants.CHNL_DATA_NUM, hist.HistParamter.Total);
            Assert.Equal(Constants.CHNL_DATA_NUM, bins[0] + bins[9]);
            Assert.InRange(hist.HistParamter.MinValue, -0.52, -0.48);
        }

        [Fact]
        public void HistogramSumsTheLastFramesItKeeps()
        {
            var dso = CreateDso();
            var m1 = SwitchOn(dso, 1);
            var hist = new MathHistArg { Source = ChannelId.CH2, AverageCount = 3 };
            m1.Args = hist;

            var totals = new List<long>();
            for (int i = 0; i < 5; i++)
            {
                dso.Acquisition.Acquire();
                totals.Add(hist.HistParamter.Total);
            }

            int n = Constants.CHNL_DATA_NUM;
            Assert.Equal(new long[] { n, 2 * n, 3 * n, 3 * n, 3 * n }, totals);
        }

        [Fact]
        public void IndicatorOfTheOlderViewsMarksWhereThePeriodWasMeasured()
        {
            var dso = CreateDso();
            var period = MeasureApp.Default.Presenter.Add(ChannelId.CH1, MeasParameter.Period);
            MeasureApp.Default.Presenter.Indicator = 1;
            dso.Acquisition.Acquire();

            using var bitmap = new Bitmap(1000, 800);
            var dims = new ScottPlot.PlotDimensions(1000, 800, 0, 0, 1000, 800, new ScottPlot.AxisLimits(0, Constants.MAX_XPOS_IDX, -4000, 4000));
            MeasureApp.Default.DrawIndicator(null, (bitmap, dims, false));

            dso.TryGetChannel(ChannelId.CH1, out var ch1);
            var block = ch1.VuDatabase.Current;
            var xs = period.Positions.Select(p => (int)Math.Round((block.Start + p / block.ZoomRatio) / Constants.MAX_XPOS_IDX * 1000)).ToList();
            Assert.Equal(2, xs.Count);
            foreach (var x in xs) Assert.Contains(Enumerable.Range(x - 1, 3), px => bitmap.GetPixel(px, 400).A != 0);
            Assert.Equal(0, bitmap.GetPixel((xs[0] + xs[1]) / 2, 400).A);
        }

        [Fact]
        public void IndicatorOfTheGpuViewsIsShownAndClosedOnTheView()
        {
            var dso = CreateDso();
            MeasureApp.Default.Presenter.Add(ChannelId.CH1, MeasParameter.Period);
            MeasureApp.Default.Presenter.Indicator = 1;
            dso.Acquisition.Acquire();

            using var form = new Form();
            var view = new VeldridControl { Dock = DockStyle.Fill };
            form.Controls.Add(view);
            form.Show();
            try
            {
                MeasureApp.Default.DrawIndicatorByGPU(view.Content);
                Assert.Single(view.Sundries.OfType<MeasureGatePlot>());

                MeasureApp.Default.CloseIndicatorByGPU(view.Content);
                Assert.Empty(view.Sundries.OfType<MeasureGatePlot>());
            }
            finally
            {
                form.Close();
            }
        }
    }
}
