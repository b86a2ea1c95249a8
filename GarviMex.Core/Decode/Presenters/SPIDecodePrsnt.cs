using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSPI;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.Core.TriggerPrsnt;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of an SPI decode channel.
    /// </summary>
    public partial class SPIDecodePrsnt : ProtocolPrsnt
    {
        private DecodeChannel _DecodeChannel = DecodeChannel.MOSI;
        private FramingMode _FramingMode = FramingMode.ByCS;
        private double _OutTime = 1e-6;
        private double _MaxOutTime = 1;
        private double _MinOutTime = 1e-8;
        private ChannelId _CLK = ChannelId.CH1;
        private Edge _CLKState = Edge.Rising;
        private double _CLKThreshold = 1.5;
        private string _CLKUnit = "V";
        private double _MaxThresholdCLK = 10;
        private double _MinThresholdCLK = -10;
        private ChannelId _CS = ChannelId.CH4;
        private LevelState _CSLevelState = LevelState.Low;
        private double _CSThreshold = 1.5;
        private string _CSUnit = "V";
        private double _MaxThresholdCS = 10;
        private double _MinThresholdCS = -10;
        private ChannelId _MISO = ChannelId.CH3;
        private Polarity _MISOPolarity = Polarity.Positive;
        private double _MISOThreshold = 1.5;
        private string _MISOUnit = "V";
        private double _MaxThresholdMISO = 10;
        private double _MinThresholdMISO = -10;
        private ChannelId _MOSI = ChannelId.CH2;
        private Polarity _MOSIPolarity = Polarity.Positive;
        private double _MOSIThreshold = 1.5;
        private string _MOSIUnit = "V";
        private double _MaxThresholdMOSI = 10;
        private double _MinThresholdMOSI = -10;
        private int _FrameCount = 8;
        private int _MaxFrameCount = 32;
        private int _MinFrameCount = 4;
        private MSB_LSB _ByteOrder = MSB_LSB.MSB;

        public override SerialProtocolType ProtocolType => SerialProtocolType.SPI;

        public DecodeChannel DecodeChannel { get => _DecodeChannel; set => SetProperty(ref _DecodeChannel, value); }

        public FramingMode FramingMode { get => _FramingMode; set => SetProperty(ref _FramingMode, value); }

        public double OutTime { get => _OutTime; set => SetProperty(ref _OutTime, value); }

        public double MaxOutTime { get => _MaxOutTime; set => SetProperty(ref _MaxOutTime, value); }

        public double MinOutTime { get => _MinOutTime; set => SetProperty(ref _MinOutTime, value); }

        public ChannelId CLK { get => _CLK; set => SetProperty(ref _CLK, value); }

        public Edge CLKState { get => _CLKState; set => SetProperty(ref _CLKState, value); }

        public double CLKThreshold { get => _CLKThreshold; set => SetProperty(ref _CLKThreshold, value); }

        public string CLKUnit { get => _CLKUnit; set => SetProperty(ref _CLKUnit, value); }

        public double MaxThresholdCLK { get => _MaxThresholdCLK; set => SetProperty(ref _MaxThresholdCLK, value); }

        public double MinThresholdCLK { get => _MinThresholdCLK; set => SetProperty(ref _MinThresholdCLK, value); }

        public ChannelId CS { get => _CS; set => SetProperty(ref _CS, value); }

        public LevelState CSLevelState { get => _CSLevelState; set => SetProperty(ref _CSLevelState, value); }

        public double CSThreshold { get => _CSThreshold; set => SetProperty(ref _CSThreshold, value); }

        public string CSUnit { get => _CSUnit; set => SetProperty(ref _CSUnit, value); }

        public double MaxThresholdCS { get => _MaxThresholdCS; set => SetProperty(ref _MaxThresholdCS, value); }

        public double MinThresholdCS { get => _MinThresholdCS; set => SetProperty(ref _MinThresholdCS, value); }

        public ChannelId MISO { get => _MISO; set => SetProperty(ref _MISO, value); }

        public Polarity MISOPolarity { get => _MISOPolarity; set => SetProperty(ref _MISOPolarity, value); }

        public double MISOThreshold { get => _MISOThreshold; set => SetProperty(ref _MISOThreshold, value); }

        public string MISOUnit { get => _MISOUnit; set => SetProperty(ref _MISOUnit, value); }

        public double MaxThresholdMISO { get => _MaxThresholdMISO; set => SetProperty(ref _MaxThresholdMISO, value); }

        public double MinThresholdMISO { get => _MinThresholdMISO; set => SetProperty(ref _MinThresholdMISO, value); }

        public ChannelId MOSI { get => _MOSI; set => SetProperty(ref _MOSI, value); }

        public Polarity MOSIPolarity { get => _MOSIPolarity; set => SetProperty(ref _MOSIPolarity, value); }

        public double MOSIThreshold { get => _MOSIThreshold; set => SetProperty(ref _MOSIThreshold, value); }

        public string MOSIUnit { get => _MOSIUnit; set => SetProperty(ref _MOSIUnit, value); }

        public double MaxThresholdMOSI { get => _MaxThresholdMOSI; set => SetProperty(ref _MaxThresholdMOSI, value); }

        public double MinThresholdMOSI { get => _MinThresholdMOSI; set => SetProperty(ref _MinThresholdMOSI, value); }

        public int FrameCount { get => _FrameCount; set => SetProperty(ref _FrameCount, value); }

        public int MaxFrameCount { get => _MaxFrameCount; set => SetProperty(ref _MaxFrameCount, value); }

        public int MinFrameCount { get => _MinFrameCount; set => SetProperty(ref _MinFrameCount, value); }

        public MSB_LSB ByteOrder { get => _ByteOrder; set => SetProperty(ref _ByteOrder, value); }
    }
}
