using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCANFD;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a CAN FD decode channel. Choosing a preset rate sets the matching custom rate (the rate in use) to that preset's rate.
    /// </summary>
    public partial class CANFDDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source1 = ChannelId.CH1;
        private ChannelId _Source2 = ChannelId.CH2;
        private SignalType _SignalType = SignalType.CANFD;
        private SDSignalRate _SDSignalRate = SDSignalRate.Rate500k;
        private Dictionary<SDSignalRate, long> _SDSignalRateMap = CreateSDSignalRateMap();
        private long _SDCustomSignalRate = 500000;
        private long _MaxSDSignalRate = 1000000;
        private long _MinSDSignalRate = 5000;
        private FDSignalRate _FDSignalRate = FDSignalRate.Rate2M;
        private Dictionary<FDSignalRate, long> _FDSignalRateMap = CreateFDSignalRateMap();
        private long _FDCustomSignalRate = 2000000;
        private long _MaxFDSignalRate = 10000000;
        private long _MinFDSignalRate = 100000;
        private int _SamplePoint = 75;
        private int _MaxSamplePoint = 90;
        private int _MinSamplePoint = 10;
        private int _DataSamplePoint = 75;
        private int _MaxDataSamplePoint = 90;
        private int _MinDataSamplePoint = 10;
        private double _SDAThreshold = 1.5;
        private string _SDAUnit = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;

        public override SerialProtocolType ProtocolType => SerialProtocolType.CANFD;

        public ChannelId Source1 { get => _Source1; set => SetProperty(ref _Source1, value); }

        public ChannelId Source2 { get => _Source2; set => SetProperty(ref _Source2, value); }

        public SignalType SignalType { get => _SignalType; set => SetProperty(ref _SignalType, value); }

        public SDSignalRate SDSignalRate
        {
            get => _SDSignalRate;
            set { if (SetProperty(ref _SDSignalRate, value)) OnSDSignalRateChanged(); }
        }

        partial void OnSDSignalRateChanged();

        public Dictionary<SDSignalRate, long> SDSignalRateMap { get => _SDSignalRateMap; set => SetProperty(ref _SDSignalRateMap, value); }

        public long SDCustomSignalRate { get => _SDCustomSignalRate; set => SetProperty(ref _SDCustomSignalRate, value); }

        public long MaxSDSignalRate { get => _MaxSDSignalRate; set => SetProperty(ref _MaxSDSignalRate, value); }

        public long MinSDSignalRate { get => _MinSDSignalRate; set => SetProperty(ref _MinSDSignalRate, value); }

        public FDSignalRate FDSignalRate
        {
            get => _FDSignalRate;
            set { if (SetProperty(ref _FDSignalRate, value)) OnFDSignalRateChanged(); }
        }

        partial void OnFDSignalRateChanged();

        public Dictionary<FDSignalRate, long> FDSignalRateMap { get => _FDSignalRateMap; set => SetProperty(ref _FDSignalRateMap, value); }

        public long FDCustomSignalRate { get => _FDCustomSignalRate; set => SetProperty(ref _FDCustomSignalRate, value); }

        public long MaxFDSignalRate { get => _MaxFDSignalRate; set => SetProperty(ref _MaxFDSignalRate, value); }

        public long MinFDSignalRate { get => _MinFDSignalRate; set => SetProperty(ref _MinFDSignalRate, value); }

        public int SamplePoint { get => _SamplePoint; set => SetProperty(ref _SamplePoint, value); }

        public int MaxSamplePoint { get => _MaxSamplePoint; set => SetProperty(ref _MaxSamplePoint, value); }

        public int MinSamplePoint { get => _MinSamplePoint; set => SetProperty(ref _MinSamplePoint, value); }

        public int DataSamplePoint { get => _DataSamplePoint; set => SetProperty(ref _DataSamplePoint, value); }

        public int MaxDataSamplePoint { get => _MaxDataSamplePoint; set => SetProperty(ref _MaxDataSamplePoint, value); }

        public int MinDataSamplePoint { get => _MinDataSamplePoint; set => SetProperty(ref _MinDataSamplePoint, value); }

        public double SDAThreshold { get => _SDAThreshold; set => SetProperty(ref _SDAThreshold, value); }

        public string SDAUnit { get => _SDAUnit; set => SetProperty(ref _SDAUnit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }
    }
}
