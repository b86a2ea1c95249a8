using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolMIL;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of MIL-STD-1553: the word compared and its fields.
    /// </summary>
    public partial class MILTrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.CmdStatus;
        private int _Data = 0;
        private int _MaxData = 0xFFFF;
        private int _MinData = 0;
        private int _Pairty = 0;
        private int _MaxPairty = 1;
        private int _MinPairty = 0;
        private int _RTA = 0;
        private int _MaxRTA = 31;
        private int _MinRTA = 0;
        private ErrorType _ErrorType = ErrorType.Parity;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public int Data { get => _Data; set => SetProperty(ref _Data, value); }

        public int MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public int MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public int Pairty { get => _Pairty; set => SetProperty(ref _Pairty, value); }

        public int MaxPairty { get => _MaxPairty; set => SetProperty(ref _MaxPairty, value); }

        public int MinPairty { get => _MinPairty; set => SetProperty(ref _MinPairty, value); }

        public int RTA { get => _RTA; set => SetProperty(ref _RTA, value); }

        public int MaxRTA { get => _MaxRTA; set => SetProperty(ref _MaxRTA, value); }

        public int MinRTA { get => _MinRTA; set => SetProperty(ref _MinRTA, value); }

        public ErrorType ErrorType { get => _ErrorType; set => SetProperty(ref _ErrorType, value); }
    }
}
