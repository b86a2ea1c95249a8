using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolAudioBus;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Serial-trigger settings of the audio bus. ConditionName names the condition property the trigger uses: "Condition" for the two-channel formats, "ConditionTDM" for TDM.
    /// </summary>
    public partial class AudioBusTrigSerialPrsnt : TrigSerialPrsnt
    {
        private Condition _Condition = Condition.None;
        private string _ConditionName = nameof(Condition);
        private Condition4TDM _ConditionTDM = Condition4TDM.None;
        private uint _Data = 0;
        private uint _MaxData = uint.MaxValue;
        private uint _MinData = 0;
        private uint _TDMChannelID = 0;
        private uint _MaxTDMChannelID = 15;
        private uint _MinTDMChannelID = 0;

        public Condition Condition { get => _Condition; set => SetProperty(ref _Condition, value); }

        public string ConditionName { get => _ConditionName; set => SetProperty(ref _ConditionName, value); }

        public Condition4TDM ConditionTDM { get => _ConditionTDM; set => SetProperty(ref _ConditionTDM, value); }

        public uint Data { get => _Data; set => SetProperty(ref _Data, value); }

        public uint MaxData { get => _MaxData; set => SetProperty(ref _MaxData, value); }

        public uint MinData { get => _MinData; set => SetProperty(ref _MinData, value); }

        public uint TDMChannelID { get => _TDMChannelID; set => SetProperty(ref _TDMChannelID, value); }

        public uint MaxTDMChannelID { get => _MaxTDMChannelID; set => SetProperty(ref _MaxTDMChannelID, value); }

        public uint MinTDMChannelID { get => _MinTDMChannelID; set => SetProperty(ref _MinTDMChannelID, value); }
    }
}
