using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Frequency vs time: the instantaneous frequency (Hz) of an analog input's strongest
    /// component, from the change of its demodulated phase.
    /// </summary>
    public class FrequencyVSTimePrsnt : RfTimeChnlPrsnt
    {
        private double[] _Values;
        private double _PositionV = -Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV;
        private double _ScaleV = 1000;

        public FrequencyVSTimePrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"FT{id - ChannelId.FrequencyVSTime_01 + 1}")
        {
        }

        public bool FrequencyVSTimeActive { get => Active; set => Active = value; }
        public Color FrequencyVSTimeColor { get => DrawColor; set => DrawColor = value; }
        public string FrequencyVSTimeLabel { get => Label; set => Label = value; }

        /// <summary>Y axis position of 0 Hz (its marker).</summary>
        public double FrequencyVSTimePositionV { get => _PositionV; set { if (SetProperty(ref _PositionV, value)) Publish(); } }

        /// <summary>Frequency per division, in <see cref="PrefixV"/> units.</summary>
        public double FrequencyVSTimeScaleV { get => _ScaleV; set { if (value > 0 && SetProperty(ref _ScaleV, value)) Publish(); } }

        /// <summary>The vertical scale the axis is labelled with (<see cref="FrequencyVSTimeScaleV"/>).</summary>
        public double FrequencyScale => FrequencyVSTimeScaleV;

        /// <summary>How far the 0 Hz line sits above the screen centre, as a frequency.</summary>
        public double FigureCenterFrequency => FrequencyVSTimePositionV * FrequencyVSTimeScaleV / Constants.IDX_PER_YDIV;

        public Prefix PrefixV => Prefix.None;
        public string FrequencyVSTimeUnitV => "Hz";
        public string FrequencyVSTimeUnitH => UnitH;
        public VuDatabase VuDatabaseFrequencyVSTime => VuDatabase;

        public override Prefix Prefix => PrefixV;
        public override string Unit => FrequencyVSTimeUnitV;

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            _Values = RfAnalysis.Demodulate(volts, t0, dt, RfAnalysis.Carrier(volts, dt)).Frequency;
            Publish();
        }

        private void Publish()
        {
            if (_Values != null) VuDatabase.Current = ScreenBlock(_Values.Select(v => ToAxis(v, FrequencyVSTimePositionV, FrequencyVSTimeScaleV, PrefixV)).ToArray());
        }
    }
}
