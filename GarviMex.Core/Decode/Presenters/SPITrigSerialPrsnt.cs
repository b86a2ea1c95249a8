using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSPI;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of SPI: frame start data or idle timeout. LongDataEnable is set when a frame (DataBitWidth × FrameCount) is wider than 64 bits, so FrameDataHigh holds the bits above.
    /// </summary>
    public partial class SPITrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.Start;
        private FramingMode _SpiTrigMode = FramingMode.ByCS;
        private int _DataBitWidth = 8;
        private int _MaxDataBitWidth = 32;
        private int _MinDataBitWidth = 4;
        private int _FrameCount = 1;
        private int _MaxFrameCount = 16;
        private int _MinFrameCount = 1;
        private long _FrameData = 0;
        private long _MaxFrameData = long.MaxValue;
        private long _MinFrameData = 0;
        private long _FrameDataHigh = 0;
        private long _MaxFrameDataHigh = long.MaxValue;
        private bool _LongDataEnable;
        private int _TimeOutByNs = 1000;
        private int _MaxTimeOutByNs = 1000000000;
        private int _MinTimeOutByNs = 8;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public FramingMode SpiTrigMode { get => _SpiTrigMode; set => SetProperty(ref _SpiTrigMode, value); }

        public int DataBitWidth
        {
            get => _DataBitWidth;
            set { if (SetProperty(ref _DataBitWidth, value)) OnDataBitWidthChanged(); }
        }

        partial void OnDataBitWidthChanged();

        public int MaxDataBitWidth { get => _MaxDataBitWidth; set => SetProperty(ref _MaxDataBitWidth, value); }

        public int MinDataBitWidth { get => _MinDataBitWidth; set => SetProperty(ref _MinDataBitWidth, value); }

        public int FrameCount
        {
            get => _FrameCount;
            set { if (SetProperty(ref _FrameCount, value)) OnFrameCountChanged(); }
        }

        partial void OnFrameCountChanged();

        public int MaxFrameCount { get => _MaxFrameCount; set => SetProperty(ref _MaxFrameCount, value); }

        public int MinFrameCount { get => _MinFrameCount; set => SetProperty(ref _MinFrameCount, value); }

        public long FrameData { get => _FrameData; set => SetProperty(ref _FrameData, value); }

        public long MaxFrameData { get => _MaxFrameData; set => SetProperty(ref _MaxFrameData, value); }

        public long MinFrameData { get => _MinFrameData; set => SetProperty(ref _MinFrameData, value); }

        public long FrameDataHigh { get => _FrameDataHigh; set => SetProperty(ref _FrameDataHigh, value); }

        public long MaxFrameDataHigh { get => _MaxFrameDataHigh; set => SetProperty(ref _MaxFrameDataHigh, value); }

        public bool LongDataEnable { get => _LongDataEnable; set => SetProperty(ref _LongDataEnable, value); }

        public int TimeOutByNs { get => _TimeOutByNs; set => SetProperty(ref _TimeOutByNs, value); }

        public int MaxTimeOutByNs { get => _MaxTimeOutByNs; set => SetProperty(ref _MaxTimeOutByNs, value); }

        public int MinTimeOutByNs { get => _MinTimeOutByNs; set => SetProperty(ref _MinTimeOutByNs, value); }
    }
}
