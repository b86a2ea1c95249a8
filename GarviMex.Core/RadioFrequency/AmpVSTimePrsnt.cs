using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Amplitude vs time: the envelope of an analog input's strongest component (I/Q demodulated
    /// at its frequency), sample for sample under the source's trace.
    /// </summary>
    public class AmpVSTimePrsnt : RfTimeChnlPrsnt
    {
        private double[] _Values;
        private double _PositionV = -Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV;
        private double _ScaleV = 0.25;

        public AmpVSTimePrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"AT{id - ChannelId.AmpVSTime1 + 1}")
        {
        }

        public bool AmpVSTimeActive { get => Active; set => Active = value; }
        public Color AmpVSTimeColor { get => DrawColor; set => DrawColor = value; }
        public string AmpVSTimeLabel { get => Label; set => Label = value; }

        /// <summary>Y axis position of zero amplitude (its marker).</summary>
        public double AmpVSTimePositionV { get => _PositionV; set { if (SetProperty(ref _PositionV, value)) Publish(); } }

        /// <summary>Amplitude per division, in <see cref="PrefixV"/> units.</summary>
        public double AmpVSTimeScaleV { get => _ScaleV; set { if (value > 0 && SetProperty(ref _ScaleV, value)) Publish(); } }

        /// <summary>How far the zero line sits above the screen centre, as an amplitude.</summary>
        public double AmpVSTimeCenterAmp => AmpVSTimePositionV * AmpVSTimeScaleV / Constants.IDX_PER_YDIV;

        public Prefix PrefixV => Prefix.None;
        public string AmpVSTimeUnitV => "V";
        public string AmpVSTimeUnitH => UnitH;
        public VuDatabase VuDatabaseAmpVSTime => VuDatabase;

        public override Prefix Prefix => PrefixV;
        public override string Unit => AmpVSTimeUnitV;

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            _Values = RfAnalysis.Demodulate(volts, t0, dt, RfAnalysis.Carrier(volts, dt)).Amplitude;
            Publish();
        }

        private void Publish()
        {
            if (_Values != null) VuDatabase.Current = ScreenBlock(_Values.Select(v => ToAxis(v, AmpVSTimePositionV, AmpVSTimeScaleV, PrefixV)).ToArray());
        }
    }
}
