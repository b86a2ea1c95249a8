using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolI2C;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of I2C: address and/or data, direction and comparison.
    /// </summary>
    public partial class I2CTrigSerialPrsnt : TrigSerialPrsnt, ITriggerDataPrsnt
    {
        private Condition _Condition = Condition.地址;
        private ushort _AddressData = 0;
        private ushort _MaxAddressData = 0x3FF;
        private ushort _MinAddressData = 0;
        private AddrBitWidth _BitWidth = AddrBitWidth.SevenBits;
        private DataDirection _Direction = DataDirection.Write;
        private DataRelation _Relation = DataRelation.Eq;
        private ulong _Data = 0;
        private ulong _MaxData = long.MaxValue;
        private ulong _MinData = 0;
        private int _ByteCount = 1;
        private int _MaxByteCount = 8;
        private int _MinByteCount = 1;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public ushort AddressData { get => _AddressData; set => SetProperty(ref _AddressData, value); }

        public ushort MaxAddressData { get => _MaxAddressData; set => SetProperty(ref _MaxAddressData, value); }

        public ushort MinAddressData { get => _MinAddressData; set => SetProperty(ref _MinAddressData, value); }

        public AddrBitWidth BitWidth { get => _BitWidth; set => SetProperty(ref _BitWidth, value); }

        public DataDirection Direction { get => _Direction; set => SetProperty(ref _Direction, value); }

        public DataRelation Relation { get => _Relation; set => SetProperty(ref _Relation, value); }

        public ulong Data { get => _Data; set => SetProperty(ref _Data, value); }

        public ulong MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public ulong MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public int ByteCount { get => _ByteCount; set => SetProperty(ref _ByteCount, value); }

        public int MaxByteCount { get => _MaxByteCount; set => SetProperty(ref _MaxByteCount, value); }

        public int MinByteCount { get => _MinByteCount; set => SetProperty(ref _MinByteCount, value); }
    }
}
