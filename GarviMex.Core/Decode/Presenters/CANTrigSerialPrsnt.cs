using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCAN;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of CAN: the frame field compared and its value.
    /// </summary>
    public partial class CANTrigSerialPrsnt : TrigSerialPrsnt, ITriggerDataPrsnt
    {
        private Condition _Condition = Condition.Start;
        private FrameType _FrameType = FrameType.Data;
        private ErrorPacketType _ErrorPacketType = ErrorPacketType.AckLose;
        private IDStandard _IDStandard = IDStandard.Standard;
        private IDFrameDirection _IDFrameDirection = IDFrameDirection.Both;
        private int _StandardID = 0;
        private int _MaxStandardID = 0x7FF;
        private int _MinStandardID = 0;
        private int _ExtendedID = 0;
        private int _MaxExtendedID = 0x1FFFFFFF;
        private int _MinExtendedID = 0;
        private ulong _Data = 0;
        private ulong _MaxData = long.MaxValue;
        private ulong _MinData = 0;
        private int _ByteCount = 1;
        private int _MaxByteCount = 8;
        private int _MinByteCount = 1;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public FrameType FrameType { get => _FrameType; set => SetProperty(ref _FrameType, value); }

        public ErrorPacketType ErrorPacketType { get => _ErrorPacketType; set => SetProperty(ref _ErrorPacketType, value); }

        public IDStandard IDStandard { get => _IDStandard; set => SetProperty(ref _IDStandard, value); }

        public IDFrameDirection IDFrameDirection { get => _IDFrameDirection; set => SetProperty(ref _IDFrameDirection, value); }

        public int StandardID { get => _StandardID; set => SetProperty(ref _StandardID, value); }

        public int MaxStandardID { get => _MaxStandardID; set => SetProperty(ref _MaxStandardID, value); }

        public int MinStandardID { get => _MinStandardID; set => SetProperty(ref _MinStandardID, value); }

        public int ExtendedID { get => _ExtendedID; set => SetProperty(ref _ExtendedID, value); }

        public int MaxExtendedID { get => _MaxExtendedID; set => SetProperty(ref _MaxExtendedID, value); }

        public int MinExtendedID { get => _MinExtendedID; set => SetProperty(ref _MinExtendedID, value); }

        public ulong Data { get => _Data; set => SetProperty(ref _Data, value); }

        public ulong MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public ulong MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public int ByteCount { get => _ByteCount; set => SetProperty(ref _ByteCount, value); }

        public int MaxByteCount { get => _MaxByteCount; set => SetProperty(ref _MaxByteCount, value); }

        public int MinByteCount { get => _MinByteCount; set => SetProperty(ref _MinByteCount, value); }
    }
}
