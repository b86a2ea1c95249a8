using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolRS232;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of RS232: start, stop, end-of-packet character or data.
    /// </summary>
    public partial class RS232TrigSerialPrsnt : TrigSerialPrsnt
    {
        private Conditions _Conditions = Conditions.开始;
        private PulseCondition _Compare = PulseCondition.Eq;
        private int _Data = 0;
        private int _MaxData = 0xFF;
        private int _MinData = 0;
        private uint _DataLength = 1;
        private uint _MaxDataLength = 10;
        private uint _MinDataLength = 1;
        private char _EOPChar = '\n';
        private int _MaxEOP = 0x7F;
        private int _MinEOP = 0;

        public Conditions Conditions { get => _Conditions; set => SetProperty(ref _Conditions, value); }

        public PulseCondition Compare { get => _Compare; set => SetProperty(ref _Compare, value); }

        public int Data { get => _Data; set => SetProperty(ref _Data, value); }

        public int MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public int MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public uint DataLength { get => _DataLength; set => SetProperty(ref _DataLength, value); }

        public uint MaxDataLength { get => _MaxDataLength; set => SetProperty(ref _MaxDataLength, value); }

        public uint MinDataLength { get => _MinDataLength; set => SetProperty(ref _MinDataLength, value); }

        public char EOPChar { get => _EOPChar; set => SetProperty(ref _EOPChar, value); }

        public int MaxEOP { get => _MaxEOP; set => SetProperty(ref _MaxEOP, value); }

        public int MinEOP { get => _MinEOP; set => SetProperty(ref _MinEOP, value); }
    }
}
