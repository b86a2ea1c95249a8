using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolRS232;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of an RS232 (UART) decode channel. Choosing a preset rate sets BitRate (the rate in use) to that preset's rate.
    /// </summary>
    public partial class RS232DecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _Source1 = ChannelId.CH1;
        private ChannelId _Source2 = ChannelId.CH2;
        private SignalType _ChType = SignalType.Analog;
        private double _Threshold = 1.5;
        private string _Unit = "V";
        private double _MaxThreshold = 10;
        private double _MinThreshold = -10;
        private BPSList _Baud = BPSList.Baud9600;
        private uint _BitRate = 9600;
        private int _MaxSignalRate = 20000000;
        private int _MinSignalRate = 300;
        private MSB_LSB _ByteOrder = MSB_LSB.LSB;
        private DataBitWidth _DataBits = DataBitWidth.EIGHT_BITS;
        private OddEvenCheck _Parity = OddEvenCheck.None;
        private StopBit _StopBits = StopBit.ONE;
        private Polarity _Polarity = Polarity.Positive;

        public override SerialProtocolType ProtocolType => SerialProtocolType.RS232;

        public ChannelId Source1 { get => _Source1; set => SetProperty(ref _Source1, value); }

        public ChannelId Source2 { get => _Source2; set => SetProperty(ref _Source2, value); }

        public SignalType ChType { get => _ChType; set => SetProperty(ref _ChType, value); }

        public double Threshold { get => _Threshold; set => SetProperty(ref _Threshold, value); }

        public string Unit { get => _Unit; set => SetProperty(ref _Unit, value); }

        public double MaxThreshold { get => _MaxThreshold; set => SetProperty(ref _MaxThreshold, value); }

        public double MinThreshold { get => _MinThreshold; set => SetProperty(ref _MinThreshold, value); }

        public BPSList Baud
        {
            get => _Baud;
            set { if (SetProperty(ref _Baud, value)) OnBaudChanged(); }
        }

        partial void OnBaudChanged();

        public uint BitRate { get => _BitRate; set => SetProperty(ref _BitRate, value); }

        public int MaxSignalRate { get => _MaxSignalRate; set => SetProperty(ref _MaxSignalRate, value); }

        public int MinSignalRate { get => _MinSignalRate; set => SetProperty(ref _MinSignalRate, value); }

        public MSB_LSB ByteOrder { get => _ByteOrder; set => SetProperty(ref _ByteOrder, value); }

        public DataBitWidth DataBits { get => _DataBits; set => SetProperty(ref _DataBits, value); }

        public OddEvenCheck Parity { get => _Parity; set => SetProperty(ref _Parity, value); }

        public StopBit StopBits { get => _StopBits; set => SetProperty(ref _StopBits, value); }

        public Polarity Polarity { get => _Polarity; set => SetProperty(ref _Polarity, value); }
    }
}
