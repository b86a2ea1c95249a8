using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSENT;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of SENT. Source is the decode channel whose SENT decoder the trigger follows.
    /// </summary>
    public partial class SENTTrigSerialPrsnt : TrigSerialPrsnt
    {
        private ChannelId _Source = ChannelId.D0;
        private ChannelMode _ChannelMode = ChannelMode.FastChannel;
        private FastCondition _FastCondition = FastCondition.Fast_Status;
        private SlowCondition _SlowCondition = SlowCondition.Slow_MessageCondition_ID;
        private DataLength _DataLength = DataLength.Nibble6;
        private FastChannelMode _FastChannelMode = FastChannelMode.None;
        private long _FastChannelData = 0;
        private long _MaxFastChannelData = 0xFFFFFF;
        private long _MinFastChannelData = 0;
        private int _FastChannelStatus = 0;
        private int _MaxFastChannelState = 3;
        private int _MinFastChannelState = 0;
        private int _FastChannelCRC = 0;
        private int _MaxFastChannelCRC = 15;
        private int _MinFastChannelCRC = 0;
        private FastError _FastError = FastError.CRCError;
        private int _SlowChannelID = 0;
        private int _MaxSlowChannelID = 0xFF;
        private int _MinSlowChannelID = 0;
        private int _SlowChannelData = 0;
        private int _MaxSlowChannelData = 0xFFFF;
        private int _MinSlowChannelData = 0;
        private int _SlowChannelCRC = 0;
        private int _MaxSlowChannelCRC = 0x3F;
        private int _MinSlowChannelCRC = 0;
        private SlowMessageCondition _SlowMessageCondition = SlowMessageCondition.ShortSerialMessage;
        private SlowEnhancedMessageType _SlowEnhancedMessageType = SlowEnhancedMessageType.Message_8bit;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public ChannelMode ChannelMode { get => _ChannelMode; set => SetProperty(ref _ChannelMode, value); }

        public FastCondition FastCondition { get => _FastCondition; set => SetProperty(ref _FastCondition, value); }

        public SlowCondition SlowCondition { get => _SlowCondition; set => SetProperty(ref _SlowCondition, value); }

        public DataLength DataLength { get => _DataLength; set => SetProperty(ref _DataLength, value); }

        public FastChannelMode FastChannelMode { get => _FastChannelMode; set => SetProperty(ref _FastChannelMode, value); }

        public long FastChannelData { get => _FastChannelData; set => SetProperty(ref _FastChannelData, value); }

        public long MaxFastChannelData { get => _MaxFastChannelData; set => SetProperty(ref _MaxFastChannelData, value); }

        public long MinFastChannelData { get => _MinFastChannelData; set => SetProperty(ref _MinFastChannelData, value); }

        public int FastChannelStatus { get => _FastChannelStatus; set => SetProperty(ref _FastChannelStatus, value); }

        public int MaxFastChannelState { get => _MaxFastChannelState; set => SetProperty(ref _MaxFastChannelState, value); }

        public int MinFastChannelState { get => _MinFastChannelState; set => SetProperty(ref _MinFastChannelState, value); }

        public int FastChannelCRC { get => _FastChannelCRC; set => SetProperty(ref _FastChannelCRC, value); }

        public int MaxFastChannelCRC { get => _MaxFastChannelCRC; set => SetProperty(ref _MaxFastChannelCRC, value); }

        public int MinFastChannelCRC { get => _MinFastChannelCRC; set => SetProperty(ref _MinFastChannelCRC, value); }

        public FastError FastError { get => _FastError; set => SetProperty(ref _FastError, value); }

        public int SlowChannelID { get => _SlowChannelID; set => SetProperty(ref _SlowChannelID, value); }

        public int MaxSlowChannelID { get => _MaxSlowChannelID; set => SetProperty(ref _MaxSlowChannelID, value); }

        public int MinSlowChannelID { get => _MinSlowChannelID; set => SetProperty(ref _MinSlowChannelID, value); }

        public int SlowChannelData { get => _SlowChannelData; set => SetProperty(ref _SlowChannelData, value); }

        public int MaxSlowChannelData { get => _MaxSlowChannelData; set => SetProperty(ref _MaxSlowChannelData, value); }

        public int MinSlowChannelData { get => _MinSlowChannelData; set => SetProperty(ref _MinSlowChannelData, value); }

        public int SlowChannelCRC { get => _SlowChannelCRC; set => SetProperty(ref _SlowChannelCRC, value); }

        public int MaxSlowChannelCRC { get => _MaxSlowChannelCRC; set => SetProperty(ref _MaxSlowChannelCRC, value); }

        public int MinSlowChannelCRC { get => _MinSlowChannelCRC; set => SetProperty(ref _MinSlowChannelCRC, value); }

        public SlowMessageCondition SlowMessageCondition { get => _SlowMessageCondition; set => SetProperty(ref _SlowMessageCondition, value); }

        public SlowEnhancedMessageType SlowEnhancedMessageType { get => _SlowEnhancedMessageType; set => SetProperty(ref _SlowEnhancedMessageType, value); }
    }
}
