using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolFlexRay;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a FlexRay decode channel. Choosing a preset rate sets CustomSignalRate (the rate in use) to that preset's rate.
    /// </summary>
    public partial class FlexRayDecodePrsnt : ProtocolPrsnt
    {
        private SourceType _SourceType = SourceType.BDiff;
        private ChannelId _Source1 = ChannelId.CH1;
        private ChannelId _Source2 = ChannelId.CH2;
        private double _Threshold = 0.3;
        private string _Unit = "V";
        private double _MaxThreshold1 = 10;
        private double _MinThreshold1 = -10;
        private SignalRate _SignalRate = SignalRate.Speed10Mbps;
        private long _CustomSignalRate = 10000000;
        private long _MaxSignalRate = 20000000;
        private long _MinSignalRate = 100000;
        private ChannelType _ChannelType = ChannelType.A;

        public override SerialProtocolType ProtocolType => SerialProtocolType.FlexRay;

        public SourceType SourceType { get => _SourceType; set => SetProperty(ref _SourceType, value); }

        public ChannelId Source1 { get => _Source1; set => SetProperty(ref _Source1, value); }

        public ChannelId Source2 { get => _Source2; set => SetProperty(ref _Source2, value); }

        public double Threshold { get => _Threshold; set => SetProperty(ref _Threshold, value); }

        public string Unit { get => _Unit; set => SetProperty(ref _Unit, value); }

        public double MaxThreshold1 { get => _MaxThreshold1; set => SetProperty(ref _MaxThreshold1, value); }

        public double MinThreshold1 { get => _MinThreshold1; set => SetProperty(ref _MinThreshold1, value); }

        public SignalRate SignalRate
        {
            get => _SignalRate;
            set { if (SetProperty(ref _SignalRate, value)) OnSignalRateChanged(); }
        }

        partial void OnSignalRateChanged();

        public long CustomSignalRate { get => _CustomSignalRate; set => SetProperty(ref _CustomSignalRate, value); }

        public long MaxSignalRate { get => _MaxSignalRate; set => SetProperty(ref _MaxSignalRate, value); }

        public long MinSignalRate { get => _MinSignalRate; set => SetProperty(ref _MinSignalRate, value); }

        public ChannelType ChannelType { get => _ChannelType; set => SetProperty(ref _ChannelType, value); }
    }
}
