using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolARINC429;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of ARINC 429: the word field compared and its value.
    /// </summary>
    public partial class ARINC429TrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.Label;
        private uint _Label = 0;
        private uint _MaxLabel = 0xFF;
        private uint _MinLabel = 0;
        private uint _SSM = 0;
        private uint _MaxSSM = 3;
        private uint _MinSSM = 0;
        private uint _SDI = 0;
        private uint _MaxSDI = 3;
        private uint _MinSDI = 0;
        private uint _Data = 0;
        private uint _MaxData = 0x7FFFFF;
        private uint _MinData = 0;
        private DataRelation _DataRelation = DataRelation.Eq;
        private DecodeMode _DecodeMode = DecodeMode.Hex23;
        private ErrorType _ErrorType = ErrorType.Parity;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public uint Label { get => _Label; set => SetProperty(ref _Label, value); }

        public uint MaxLabel { get => _MaxLabel; set => SetProperty(ref _MaxLabel, value); }

        public uint MinLabel { get => _MinLabel; set => SetProperty(ref _MinLabel, value); }

        public uint SSM { get => _SSM; set => SetProperty(ref _SSM, value); }

        public uint MaxSSM { get => _MaxSSM; set => SetProperty(ref _MaxSSM, value); }

        public uint MinSSM { get => _MinSSM; set => SetProperty(ref _MinSSM, value); }

        public uint SDI { get => _SDI; set => SetProperty(ref _SDI, value); }

        public uint MaxSDI { get => _MaxSDI; set => SetProperty(ref _MaxSDI, value); }

        public uint MinSDI { get => _MinSDI; set => SetProperty(ref _MinSDI, value); }

        public uint Data { get => _Data; set => SetProperty(ref _Data, value); }

        public uint MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public uint MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public DataRelation DataRelation { get => _DataRelation; set => SetProperty(ref _DataRelation, value); }

        public DecodeMode DecodeMode { get => _DecodeMode; set => SetProperty(ref _DecodeMode, value); }

        public ErrorType ErrorType { get => _ErrorType; set => SetProperty(ref _ErrorType, value); }
    }
}
