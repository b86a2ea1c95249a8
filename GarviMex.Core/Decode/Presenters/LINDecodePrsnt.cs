using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolLIN;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a LIN decode channel. Choosing a preset rate sets CustomBPS (the rate in use) to that preset's rate.
    /// </summary>
    public partial class LINDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source = ChannelId.CH1;
        private double _Threshold = 6;
        private string _Unit = "V";
        private double _MaxThreshold = 20;
        private double _MinThreshold = -20;
        private PIncludeOddEven _PIncludeOddEven = PIncludeOddEven.Include;
        private Polarity _Polarity = Polarity.Positive;
        private BPS_ID _BPS = BPS_ID._19200BPS;
        private int _CustomBPS = 19200;
        private int _MaxBPS = 20000;
        private int _MinBPS = 1000;
        private int _SamplePoint = 50;
        private int _MaxSamplePoint = 90;
        private int _MinSamplePoint = 10;
        private Standard _Standard = Standard._2_0;

        public override SerialProtocolType ProtocolType => SerialProtocolType.LIN;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public double Threshold { get => _Threshold; set => SetProperty(ref _Threshold, value); }

        public string Unit { get => _Unit; set => SetProperty(ref _Unit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }

        public PIncludeOddEven PIncludeOddEven { get => _PIncludeOddEven; set => SetProperty(ref _PIncludeOddEven, value); }

        public Polarity Polarity { get => _Polarity; set => SetProperty(ref _Polarity, value); }

        public BPS_ID BPS
        {
            get => _BPS;
            set { if (SetProperty(ref _BPS, value)) OnBPSChanged(); }
        }

        partial void OnBPSChanged();

        public int CustomBPS { get => _CustomBPS; set => SetProperty(ref _CustomBPS, value); }

        public int MaxBPS { get => _MaxBPS; set => SetProperty(ref _MaxBPS, value); }

        public int MinBPS { get => _MinBPS; set => SetProperty(ref _MinBPS, value); }

        public int SamplePoint { get => _SamplePoint; set => SetProperty(ref _SamplePoint, value); }

        public int MaxSamplePoint { get => _MaxSamplePoint; set => SetProperty(ref _MaxSamplePoint, value); }

        public int MinSamplePoint { get => _MinSamplePoint; set => SetProperty(ref _MinSamplePoint, value); }

        public Standard Standard { get => _Standard; set => SetProperty(ref _Standard, value); }
    }
}
