using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolMIL;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of a MIL-STD-1553 decode channel. Choosing a preset rate sets RealSignalRate (the rate in use) to that preset's rate.
    /// </summary>
    public partial class MILDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source = ChannelId.CH1;
        private double _HighThreshold = 1;
        private double _LowThreshold = -1;
        private string _Unit = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;
        private Polarity _Polarity = Polarity.Positive;
        private SignalRate _SignalRate = SignalRate.Mbps1;
        private int _RealSignalRate = 1000000;
        private int _MaxSignalRate = 20000000;
        private int _MinSignalRate = 100000;

        public override SerialProtocolType ProtocolType => SerialProtocolType.MIL;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public double HighThreshold { get => _HighThreshold; set => SetProperty(ref _HighThreshold, value); }

        public double LowThreshold { get => _LowThreshold; set => SetProperty(ref _LowThreshold, value); }

        public string Unit { get => _Unit; set => SetProperty(ref _Unit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }

        public Polarity Polarity { get => _Polarity; set => SetProperty(ref _Polarity, value); }

        public SignalRate SignalRate
        {
            get => _SignalRate;
            set { if (SetProperty(ref _SignalRate, value)) OnSignalRateChanged(); }
        }

        partial void OnSignalRateChanged();

        public int RealSignalRate { get => _RealSignalRate; set => SetProperty(ref _RealSignalRate, value); }

        public int MaxSignalRate { get => _MaxSignalRate; set => SetProperty(ref _MaxSignalRate, value); }

        public int MinSignalRate { get => _MinSignalRate; set => SetProperty(ref _MinSignalRate, value); }
    }
}
