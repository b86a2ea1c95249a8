using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;
using GarviMex.MathExt;

namespace GarviMex.Core
{
    /// <summary>
    /// RF spectrum of an analog input (0 Hz to half the sample rate, in dBm) with four traces, each
    /// picked from the successive spectra by its pick mode: normal (the latest), average, max hold
    /// and min hold. Vertically the screen centre is <see cref="FigureCenterAmplitude"/> at
    /// <see cref="AmpScale"/> dB per division; <see cref="RefLevelValue"/> is the reference level
    /// its marker shows.
    /// </summary>
    public class RadioFrequencyPrsnt : RfChnlPrsnt
    {
        private readonly double[][] _Traces = new double[4][];
        private int _Count;
        private double _FreqRes;
        private double _AmpScale = 15;
        private double _FigureCenterAmplitude = -40;
        private double _RefLevelValue = 20;
        private int _AverageCount = 16;
        private Color _NormalLineColor, _AverageLineColor = Color.White, _MaxHoldLineColor = Color.OrangeRed, _MinHoldLineColor = Color.LimeGreen;
        private bool _NormalLine = true, _AverageLine = true, _MaxHoldLine = true, _MinHoldLine = true;
        private PickMode _NormalLinePickMode = PickMode.Normal, _AverageLinePickMode = PickMode.Avg, _MaxHoldLinePickMode = PickMode.Max, _MinHoldLinePickMode = PickMode.Min;

        public RadioFrequencyPrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"RF{id - ChannelId.HORZ_RBW + 1}")
        {
            _NormalLineColor = DrawColor;
        }

        public VuDatabase VuDatabaseNormal => VuDatabase;
        public VuDatabase VuDatabaseAverage { get; } = new VuDatabase();
        public VuDatabase VuDatabaseMaxHold { get; } = new VuDatabase();
        public VuDatabase VuDatabaseMinHold { get; } = new VuDatabase();

        public Color NormalLineColor { get => _NormalLineColor; set => SetProperty(ref _NormalLineColor, value); }
        public Color AverageLineColor { get => _AverageLineColor; set => SetProperty(ref _AverageLineColor, value); }
        public Color MaxHoldLineColor { get => _MaxHoldLineColor; set => SetProperty(ref _MaxHoldLineColor, value); }
        public Color MinHoldLineColor { get => _MinHoldLineColor; set => SetProperty(ref _MinHoldLineColor, value); }

        /// <summary>Whether each trace is shown.</summary>
        public bool NormalLine { get => _NormalLine; set => SetProperty(ref _NormalLine, value); }
        public bool AverageLine { get => _AverageLine; set => SetProperty(ref _AverageLine, value); }
        public bool MaxHoldLine { get => _MaxHoldLine; set => SetProperty(ref _MaxHoldLine, value); }
        public bool MinHoldLine { get => _MinHoldLine; set => SetProperty(ref _MinHoldLine, value); }

        /// <summary>How each trace is picked from the successive spectra.</summary>
        public PickMode NormalLinePickMode { get => _NormalLinePickMode; set => SetProperty(ref _NormalLinePickMode, value); }
        public PickMode AverageLinePickMode { get => _AverageLinePickMode; set => SetProperty(ref _AverageLinePickMode, value); }
        public PickMode MaxHoldLinePickMode { get => _MaxHoldLinePickMode; set => SetProperty(ref _MaxHoldLinePickMode, value); }
        public PickMode MinHoldLinePickMode { get => _MinHoldLinePickMode; set => SetProperty(ref _MinHoldLinePickMode, value); }

        /// <summary>Spectra the average trace runs over.</summary>
        public int AverageCount { get => _AverageCount; set => SetProperty(ref _AverageCount, Math.Max(1, value)); }

        /// <summary>dB per division.</summary>
        public double AmpScale { get => _AmpScale; set { if (value > 0 && SetProperty(ref _AmpScale, value)) Publish(); } }

        /// <summary>Level (dBm) at the screen's vertical centre.</summary>
        public double FigureCenterAmplitude { get => _FigureCenterAmplitude; set { if (SetProperty(ref _FigureCenterAmplitude, value)) Publish(); } }

        /// <summary>Reference level (dBm).</summary>
        public double RefLevelValue { get => _RefLevelValue; set => SetProperty(ref _RefLevelValue, value); }

        /// <summary>Unit of the levels.</summary>
        public FFTCoordUnit PUnit => FFTCoordUnit.dBm;

        /// <summary>Y axis position of 0 dBm.</summary>
        public double PositionV => -FigureCenterAmplitude / AmpScale * Constants.IDX_PER_YDIV;

        public double ScaleV => AmpScale;

        /// <summary>X axis position of 0 Hz (the left edge).</summary>
        public double PositionH => 0;

        /// <summary>Frequency per division in µHz (the span is 0 Hz to half the sample rate).</summary>
        public double ScaleH => Quantity.ConvertByPrefix(_FreqRes * (_Traces[0]?.Length ?? 0) / Constants.VIS_XDIVS_NUM, Prefix.None, Prefix.Micro);

        public override Prefix Prefix => Prefix.None;

        public override string Unit => PUnit.ToString();

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            var spectrum = RfAnalysis.SpectrumDbm(volts, dt, out _FreqRes);
            if (reset || _Traces[0]?.Length != spectrum.Length)
            {
                Array.Clear(_Traces, 0, _Traces.Length);
                _Count = 0;
            }
            _Count++;
            var modes = new[] { NormalLinePickMode, AverageLinePickMode, MaxHoldLinePickMode, MinHoldLinePickMode };
            for (int k = 0; k < _Traces.Length; k++)
            {
                _Traces[k] = Pick(modes[k], _Traces[k], spectrum);
            }
            Publish();
        }

        /// <summary>The trace after one more spectrum, by pick mode.</summary>
        private double[] Pick(PickMode mode, double[] kept, double[] latest)
        {
            if (kept == null) return (double[])latest.Clone();
            var result = new double[latest.Length];
            for (int i = 0; i < latest.Length; i++)
            {
                result[i] = mode switch
                {
                    PickMode.Max => Math.Max(kept[i], latest[i]),
                    PickMode.Min => Math.Min(kept[i], latest[i]),
                    PickMode.Average => kept[i] + (latest[i] - kept[i]) / Math.Min(_Count, AverageCount),
                    _ => latest[i],
                };
            }
            return result;
        }

        /// <summary>The traces as blocks in Y axis units of the current vertical setting.</summary>
        private void Publish()
        {
            var databases = new[] { VuDatabaseNormal, VuDatabaseAverage, VuDatabaseMaxHold, VuDatabaseMinHold };
            for (int k = 0; k < databases.Length; k++)
            {
                if (_Traces[k] == null) continue;
                databases[k].Current = ScreenBlock(_Traces[k].Select(dbm => ToAxis(dbm, PositionV, AmpScale, Prefix.None)).ToArray());
            }
        }
    }
}
