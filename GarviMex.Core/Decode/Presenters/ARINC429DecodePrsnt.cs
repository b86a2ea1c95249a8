using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolARINC429;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of an ARINC 429 decode channel.
    /// </summary>
    public partial class ARINC429DecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source1 = ChannelId.CH1;
        private ChannelId _Source2 = ChannelId.CH2;
        private InputMode _InputMode = InputMode.CH;
        private DecodeMode _DecodeMode = DecodeMode.Hex23;
        private Polarity _Polarity = Polarity.Positive;
        private SignalRate _SignalRate = SignalRate.Hz100000;
        private int _CustomBaud = 100000;
        private int _MaxBaud = 1000000;
        private int _MinBaud = 1000;
        private double _ThresholdH = 1;
        private double _ThresholdL = -1;
        private string _UnitH = "V";
        private string _UnitL = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;

        public override SerialProtocolType ProtocolType => SerialProtocolType.ARINC429;

        public ChannelId Source1 { get => _Source1; set => SetProperty(ref _Source1, value); }

        public ChannelId Source2 { get => _Source2; set => SetProperty(ref _Source2, value); }

        public InputMode InputMode { get => _InputMode; set => SetProperty(ref _InputMode, value); }

        public DecodeMode DecodeMode { get => _DecodeMode; set => SetProperty(ref _DecodeMode, value); }

        public Polarity Polarity { get => _Polarity; set => SetProperty(ref _Polarity, value); }

        public SignalRate SignalRate
        {
            get => _SignalRate;
            set { if (SetProperty(ref _SignalRate, value)) OnSignalRateChanged(); }
        }

        partial void OnSignalRateChanged();

        public int CustomBaud { get => _CustomBaud; set => SetProperty(ref _CustomBaud, value); }

        public int MaxBaud { get => _MaxBaud; set => SetProperty(ref _MaxBaud, value); }

        public int MinBaud { get => _MinBaud; set => SetProperty(ref _MinBaud, value); }

        public double ThresholdH { get => _ThresholdH; set => SetProperty(ref _ThresholdH, value); }

        public double ThresholdL { get => _ThresholdL; set => SetProperty(ref _ThresholdL, value); }

        public string UnitH { get => _UnitH; set => SetProperty(ref _UnitH, value); }

        public string UnitL { get => _UnitL; set => SetProperty(ref _UnitL, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }
    }
}
