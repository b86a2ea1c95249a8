using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCAN;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a CAN decode channel. Choosing a preset rate sets CustomSignalRate (the rate in use) to that preset's rate.
    /// </summary>
    public partial class CANDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source1 = ChannelId.CH1;
        private ChannelId _Source2 = ChannelId.CH2;
        private SignalType _SignalType = SignalType.CAN;
        private SignalRate _SignalRate = SignalRate.Rate500k;
        private Dictionary<SignalRate, long> _SignalRateMap = CreateSignalRateMap();
        private long _CustomSignalRate = 500000;
        private long _MaxSignalRate = 5000000;
        private long _MinSignalRate = 5000;
        private int _SamplePoint = 75;
        private int _MaxSamplePoint = 90;
        private int _MinSamplePoint = 10;
        private double _SDAThreshold = 1.5;
        private string _SDAUnit = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;

        public override SerialProtocolType ProtocolType => SerialProtocolType.CAN;

        public ChannelId Source1 { get => _Source1; set => SetProperty(ref _Source1, value); }

        public ChannelId Source2 { get => _Source2; set => SetProperty(ref _Source2, value); }

        public SignalType SignalType { get => _SignalType; set => SetProperty(ref _SignalType, value); }

        public SignalRate SignalRate
        {
            get => _SignalRate;
            set { if (SetProperty(ref _SignalRate, value)) OnSignalRateChanged(); }
        }

        partial void OnSignalRateChanged();

        public Dictionary<SignalRate, long> SignalRateMap { get => _SignalRateMap; set => SetProperty(ref _SignalRateMap, value); }

        public long CustomSignalRate { get => _CustomSignalRate; set => SetProperty(ref _CustomSignalRate, value); }

        public long MaxSignalRate { get => _MaxSignalRate; set => SetProperty(ref _MaxSignalRate, value); }

        public long MinSignalRate { get => _MinSignalRate; set => SetProperty(ref _MinSignalRate, value); }

        public int SamplePoint { get => _SamplePoint; set => SetProperty(ref _SamplePoint, value); }

        public int MaxSamplePoint { get => _MaxSamplePoint; set => SetProperty(ref _MaxSamplePoint, value); }

        public int MinSamplePoint { get => _MinSamplePoint; set => SetProperty(ref _MinSamplePoint, value); }

        public double SDAThreshold { get => _SDAThreshold; set => SetProperty(ref _SDAThreshold, value); }

        public string SDAUnit { get => _SDAUnit; set => SetProperty(ref _SDAUnit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }
    }
}
