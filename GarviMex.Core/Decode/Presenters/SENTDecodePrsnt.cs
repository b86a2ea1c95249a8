using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSENT;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a SENT decode channel. Choosing a preset clock tick sets RealClockTick (the tick in use, in seconds) to that preset's period.
    /// </summary>
    public partial class SENTDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source = ChannelId.CH1;
        private double _Threshold = 2.5;
        private string _Unit = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;
        private Polarity _Polarity = Polarity.Positive;
        private ChannelMode _ChannelMode = ChannelMode.FastChannel;
        private DataLength _DataLength = DataLength.Nibble6;
        private FastChannelMode _FastChannelMode = FastChannelMode.None;
        private ClockTick _ClockTick = ClockTick.T1;
        private double _RealClockTick = 1e-6;
        private double _MaxClockTick = 1e-3;
        private double _MinClockTick = 1e-6;
        private int _Tolerance = 20;
        private int _MaxTolerance = 25;
        private int _MinTolerance = 1;
        private PauseBit _PauseBit = PauseBit.PauseInactive;

        public override SerialProtocolType ProtocolType => SerialProtocolType.SENT;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public double Threshold { get => _Threshold; set => SetProperty(ref _Threshold, value); }

        public string Unit { get => _Unit; set => SetProperty(ref _Unit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }

        public Polarity Polarity { get => _Polarity; set => SetProperty(ref _Polarity, value); }

        public ChannelMode ChannelMode { get => _ChannelMode; set => SetProperty(ref _ChannelMode, value); }

        public DataLength DataLength { get => _DataLength; set => SetProperty(ref _DataLength, value); }

        public FastChannelMode FastChannelMode { get => _FastChannelMode; set => SetProperty(ref _FastChannelMode, value); }

        public ClockTick ClockTick
        {
            get => _ClockTick;
            set { if (SetProperty(ref _ClockTick, value)) OnClockTickChanged(); }
        }

        partial void OnClockTickChanged();

        public double RealClockTick { get => _RealClockTick; set => SetProperty(ref _RealClockTick, value); }

        public double MaxClockTick { get => _MaxClockTick; set => SetProperty(ref _MaxClockTick, value); }

        public double MinClockTick { get => _MinClockTick; set => SetProperty(ref _MinClockTick, value); }

        public int Tolerance { get => _Tolerance; set => SetProperty(ref _Tolerance, value); }

        public int MaxTolerance { get => _MaxTolerance; set => SetProperty(ref _MaxTolerance, value); }

        public int MinTolerance { get => _MinTolerance; set => SetProperty(ref _MinTolerance, value); }

        public PauseBit PauseBit { get => _PauseBit; set => SetProperty(ref _PauseBit, value); }
    }
}
