using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolFlexRay;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of FlexRay: the frame part compared and its values.
    /// </summary>
    public partial class FlexRayTrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.Indicator;
        private Indicator _Indicator = Indicator.Normal;
        private ushort _IndicatorData = 0;
        private ushort _MaxIndicatorData = 0x1F;
        private ushort _MinIndicatorData = 0;
        private ushort _ID = 1;
        private ushort _MaxID = 2047;
        private ushort _MinID = 1;
        private byte _CycleData = 0;
        private byte _MaxCycleData = 63;
        private byte _MinCycleData = 0;
        private Realtion _Relation = Realtion.Eq;
        private ushort _Payload = 0;
        private ushort _MaxPayload = 127;
        private ushort _MinPayload = 0;
        private ushort _HeaderCRC = 0;
        private ushort _MaxHeaderCRC = 0x7FF;
        private ushort _MinHeaderCRC = 0;
        private FrameTail _FrameTail = FrameTail.FES;
        private FrameError _FrameError = FrameError.PkgHeadCRC;
        private byte _ByteCount = 1;
        private byte _MaxByteCount = 8;
        private byte _MinByteCount = 1;
        private byte _ByteOffset = 0;
        private byte _MaxByteOffset = 253;
        private byte _MinByteOffset = 0;
        private bool _HasDataOffset;
        private ulong _DataH = 0;
        private ulong _MaxDataH = 0xFFFFFFFF;
        private ulong _MinDataH = 0;
        private ulong _DataL = 0;
        private ulong _MaxDataL = 0xFFFFFFFF;
        private ulong _MinDataL = 0;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public Indicator Indicator { get => _Indicator; set => SetProperty(ref _Indicator, value); }

        public ushort IndicatorData { get => _IndicatorData; set => SetProperty(ref _IndicatorData, value); }

        public ushort MaxIndicatorData { get => _MaxIndicatorData; set => SetProperty(ref _MaxIndicatorData, value); }

        public ushort MinIndicatorData { get => _MinIndicatorData; set => SetProperty(ref _MinIndicatorData, value); }

        public ushort ID { get => _ID; set => SetProperty(ref _ID, value); }

        public ushort MaxID { get => _MaxID; set => SetProperty(ref _MaxID, value); }

        public ushort MinID { get => _MinID; set => SetProperty(ref _MinID, value); }

        public byte CycleData { get => _CycleData; set => SetProperty(ref _CycleData, value); }

        public byte MaxCycleData { get => _MaxCycleData; set => SetProperty(ref _MaxCycleData, value); }

        public byte MinCycleData { get => _MinCycleData; set => SetProperty(ref _MinCycleData, value); }

        public Realtion Relation { get => _Relation; set => SetProperty(ref _Relation, value); }

        public ushort Payload { get => _Payload; set => SetProperty(ref _Payload, value); }

        public ushort MaxPayload { get => _MaxPayload; set => SetProperty(ref _MaxPayload, value); }

        public ushort MinPayload { get => _MinPayload; set => SetProperty(ref _MinPayload, value); }

        public ushort HeaderCRC { get => _HeaderCRC; set => SetProperty(ref _HeaderCRC, value); }

        public ushort MaxHeaderCRC { get => _MaxHeaderCRC; set => SetProperty(ref _MaxHeaderCRC, value); }

        public ushort MinHeaderCRC { get => _MinHeaderCRC; set => SetProperty(ref _MinHeaderCRC, value); }

        public FrameTail FrameTail { get => _FrameTail; set => SetProperty(ref _FrameTail, value); }

        public FrameError FrameError { get => _FrameError; set => SetProperty(ref _FrameError, value); }

        public byte ByteCount { get => _ByteCount; set => SetProperty(ref _ByteCount, value); }

        public byte MaxByteCount { get => _MaxByteCount; set => SetProperty(ref _MaxByteCount, value); }

        public byte MinByteCount { get => _MinByteCount; set => SetProperty(ref _MinByteCount, value); }

        public byte ByteOffset { get => _ByteOffset; set => SetProperty(ref _ByteOffset, value); }

        public byte MaxByteOffset { get => _MaxByteOffset; set => SetProperty(ref _MaxByteOffset, value); }

        public byte MinByteOffset { get => _MinByteOffset; set => SetProperty(ref _MinByteOffset, value); }

        public bool HasDataOffset { get => _HasDataOffset; set => SetProperty(ref _HasDataOffset, value); }

        public ulong DataH { get => _DataH; set => SetProperty(ref _DataH, value); }

        public ulong MaxDataH { get => _MaxDataH; set => SetProperty(ref _MaxDataH, value); }

        public ulong MinDataH { get => _MinDataH; set => SetProperty(ref _MinDataH, value); }

        public ulong DataL { get => _DataL; set => SetProperty(ref _DataL, value); }

        public ulong MaxDataL { get => _MaxDataL; set => SetProperty(ref _MaxDataL, value); }

        public ulong MinDataL { get => _MinDataL; set => SetProperty(ref _MinDataL, value); }
    }
}
