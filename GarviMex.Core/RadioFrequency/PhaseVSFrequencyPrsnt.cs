using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Phase vs frequency: the phase spectrum (degrees) of an analog input, 0 Hz to half the sample
    /// rate. Bins more than <see cref="PhaseFloor"/> dB below the strongest one carry no signal
    /// whose phase means anything and are left out.
    /// </summary>
    public class PhaseVSFrequencyPrsnt : RfChnlPrsnt
    {
        private double[] _Values;
        private double _FreqRes;
        private double _PositionV;
        private double _ScaleV = 45;

        public PhaseVSFrequencyPrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"PF{id - ChannelId.PhaseVSFrequency_01 + 1}")
        {
        }

        public bool PhaseVSFrequencyActive { get => Active; set => Active = value; }
        public Color PhaseVSFrequencyColor { get => DrawColor; set => DrawColor = value; }
        public string PhaseVSFrequencyLabel { get => Label; set => Label = value; }

        /// <summary>Y axis position of 0° (its marker).</summary>
        public double PhaseVSFrequencyPositionV { get => _PositionV; set { if (SetProperty(ref _PositionV, value)) Publish(); } }

        /// <summary>Degrees per division.</summary>
        public double PhaseVSFrequencyScaleV { get => _ScaleV; set { if (value > 0 && SetProperty(ref _ScaleV, value)) Publish(); } }

        public string PhaseVSFrequencyUnitV => "°";

        /// <summary>X axis position of 0 Hz (the left edge).</summary>
        public double PhaseVSFrequencyPositionH => 0;

        /// <summary>Frequency per division in mHz.</summary>
        public double PhaseVSFrequencyScaleH => Quantity.ConvertByPrefix(_FreqRes * (_Values?.Length ?? 0) / Constants.VIS_XDIVS_NUM, Prefix.None, Prefix.Milli);

        public string PhaseVSFrequencyUnitH => "Hz";

        /// <summary>dB below the strongest bin under which a bin's phase is left out.</summary>
        public double PhaseFloor { get; set; } = 60;

        public VuDatabase VuDatabasePhaseVSFrequency => VuDatabase;

        public override Prefix Prefix => Prefix.None;
        public override string Unit => PhaseVSFrequencyUnitV;

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            var phase = RfAnalysis.PhaseDeg(volts, dt, out _FreqRes);
            var level = RfAnalysis.SpectrumDbm(volts, dt, out _);
            double floor = level.Max() - PhaseFloor;
            _Values = phase.Select((p, k) => level[k] >= floor ? p : double.NaN).ToArray();
            Publish();
        }

        private void Publish()
        {
            if (_Values != null) VuDatabase.Current = ScreenBlock(_Values.Select(v => ToAxis(v, PhaseVSFrequencyPositionV, PhaseVSFrequencyScaleV, Prefix.None)).ToArray());
        }
    }
}
