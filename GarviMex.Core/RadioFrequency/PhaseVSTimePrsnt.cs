using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Phase vs time: the phase (degrees, −180 to 180) of an analog input's strongest component
    /// against a carrier of its frequency that has phase 0 at the trigger.
    /// </summary>
    public class PhaseVSTimePrsnt : RfTimeChnlPrsnt
    {
        private double[] _Values;
        private double _PositionV;
        private double _ScaleV = 45;

        public PhaseVSTimePrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"PT{id - ChannelId.HORZ_PHASE_VS_TIME + 1}")
        {
        }

        public bool PhaseVSTimeActive { get => Active; set => Active = value; }
        public Color PhaseVSTimeColor { get => DrawColor; set => DrawColor = value; }
        public string PhaseVSTimeLabel { get => Label; set => Label = value; }

        /// <summary>Y axis position of 0° (its marker).</summary>
        public double PhaseVSTimePositionV { get => _PositionV; set { if (SetProperty(ref _PositionV, value)) Publish(); } }

        /// <summary>Degrees per division.</summary>
        public double PhaseVSTimeScaleV { get => _ScaleV; set { if (value > 0 && SetProperty(ref _ScaleV, value)) Publish(); } }

        public Prefix PrefixV => Prefix.None;
        public string PhaseVSTimeUnitV => "°";
        public string PhaseVSTimeUnitH => UnitH;
        public VuDatabase VuDatabasePhaseVSTime => VuDatabase;

        public override Prefix Prefix => PrefixV;
        public override string Unit => PhaseVSTimeUnitV;

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            _Values = RfAnalysis.Demodulate(volts, t0, dt, RfAnalysis.Carrier(volts, dt)).Phase.Select(p => p * 180 / Math.PI).ToArray();
            Publish();
        }

        private void Publish()
        {
            if (_Values != null) VuDatabase.Current = ScreenBlock(_Values.Select(v => ToAxis(v, PhaseVSTimePositionV, PhaseVSTimeScaleV, PrefixV)).ToArray());
        }
    }
}
