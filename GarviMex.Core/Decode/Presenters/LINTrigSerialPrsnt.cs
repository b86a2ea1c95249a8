using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolLIN;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of LIN: identifier and/or data and comparison.
    /// </summary>
    public partial class LINTrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.ID;
        private byte _ID = 0;
        private byte _MaxID = 0x3F;
        private byte _MinID = 0;
        private long _Data = 0;
        private long _MaxData = 0xFFFFFFFF;
        private long _MinData = 0;
        private DataRelation _DataRelation = DataRelation.Eq;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public byte ID { get => _ID; set => SetProperty(ref _ID, value); }

        public byte MaxID { get => _MaxID; set => SetProperty(ref _MaxID, value); }

        public byte MinID { get => _MinID; set => SetProperty(ref _MinID, value); }

        public long Data { get => _Data; set => SetProperty(ref _Data, value); }

        public long MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public long MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public DataRelation DataRelation { get => _DataRelation; set => SetProperty(ref _DataRelation, value); }
    }
}
