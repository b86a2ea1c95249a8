using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolAudioBus;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of an audio bus (I2S, left/right justified, TDM) decode channel.
    /// </summary>
    public partial class AudioBusDecodePrsnt : ProtocolPrsnt
    {
        private SubType _SubType = SubType.I2S;
        private Polarity _SyncPolarity = Polarity.Positive;
        private Edge _ClockEdge = Edge.Rising;
        private Polarity _DataPolarity = Polarity.Positive;
        private MSB_LSB _MSB_LSB = MSB_LSB.MSB;
        private SoundChannel _SoundChannel = SoundChannel.Left;
        private int _SoundChannelCount = 2;
        private int _MaxSoundChannelCount = 8;
        private int _MinSoundChannelCount = 1;
        private ChannelId _SCL = ChannelId.CH1;
        private double _SCLThreshold = 1.5;
        private string _SCLUnit = "V";
        private double _MaxThresholdSCL = 10;
        private double _MinThresholdSCL = -10;
        private ChannelId _WS = ChannelId.CH2;
        private double _WSThreshold = 1.5;
        private string _WSUnit = "V";
        private double _MaxThresholdWS = 10;
        private double _MinThresholdWS = -10;
        private ChannelId _SDA = ChannelId.CH3;
        private double _SDAThreshold = 1.5;
        private string _SDAUnit = "V";
        private double _MaxThresholdSDA = 10;
        private double _MinThresholdSDA = -10;
        private int _DataBitCount = 16;
        private int _MaxDataBitCount = 32;
        private int _MinDataBitCount = 4;
        private int _BitDelayCount = 1;
        private int _MaxBitDelayCount = 31;
        private int _MinBitDelayCount = 0;
        private int _ClockBitCount = 32;
        private int _MaxClockBitCount = 64;
        private int _MinClockBitCount = 4;
        private int _ChannelNumberPerFream = 8;
        private int _MaxChannelNumberPerFream = 16;
        private int _MinChannelNumberPerFream = 2;

        public override SerialProtocolType ProtocolType => SerialProtocolType.AudioBus;

        public SubType SubType { get => _SubType; set => SetProperty(ref _SubType, value); }

        public Polarity SyncPolarity { get => _SyncPolarity; set => SetProperty(ref _SyncPolarity, value); }

        public Edge ClockEdge { get => _ClockEdge; set => SetProperty(ref _ClockEdge, value); }

        public Polarity DataPolarity { get => _DataPolarity; set => SetProperty(ref _DataPolarity, value); }

        public MSB_LSB MSB_LSB { get => _MSB_LSB; set => SetProperty(ref _MSB_LSB, value); }

        public SoundChannel SoundChannel { get => _SoundChannel; set => SetProperty(ref _SoundChannel, value); }

        public int SoundChannelCount { get => _SoundChannelCount; set => SetProperty(ref _SoundChannelCount, value); }

        public int MaxSoundChannelCount { get => _MaxSoundChannelCount; set => SetProperty(ref _MaxSoundChannelCount, value); }

        public int MinSoundChannelCount { get => _MinSoundChannelCount; set => SetProperty(ref _MinSoundChannelCount, value); }

        public ChannelId SCL { get => _SCL; set => SetProperty(ref _SCL, value); }

        public double SCLThreshold { get => _SCLThreshold; set => SetProperty(ref _SCLThreshold, value); }

        public string SCLUnit { get => _SCLUnit; set => SetProperty(ref _SCLUnit, value); }

        public double MaxThresholdSCL { get => _MaxThresholdSCL; set => SetProperty(ref _MaxThresholdSCL, value); }

        public double MinThresholdSCL { get => _MinThresholdSCL; set => SetProperty(ref _MinThresholdSCL, value); }

        public ChannelId WS { get => _WS; set => SetProperty(ref _WS, value); }

        public double WSThreshold { get => _WSThreshold; set => SetProperty(ref _WSThreshold, value); }

        public string WSUnit { get => _WSUnit; set => SetProperty(ref _WSUnit, value); }

        public double MaxThresholdWS { get => _MaxThresholdWS; set => SetProperty(ref _MaxThresholdWS, value); }

        public double MinThresholdWS { get => _MinThresholdWS; set => SetProperty(ref _MinThresholdWS, value); }

        public ChannelId SDA { get => _SDA; set => SetProperty(ref _SDA, value); }

        public double SDAThreshold { get => _SDAThreshold; set => SetProperty(ref _SDAThreshold, value); }

        public string SDAUnit { get => _SDAUnit; set => SetProperty(ref _SDAUnit, value); }

        public double MaxThresholdSDA { get => _MaxThresholdSDA; set => SetProperty(ref _MaxThresholdSDA, value); }

        public double MinThresholdSDA { get => _MinThresholdSDA; set => SetProperty(ref _MinThresholdSDA, value); }

        public int DataBitCount { get => _DataBitCount; set => SetProperty(ref _DataBitCount, value); }

        public int MaxDataBitCount { get => _MaxDataBitCount; set => SetProperty(ref _MaxDataBitCount, value); }

        public int MinDataBitCount { get => _MinDataBitCount; set => SetProperty(ref _MinDataBitCount, value); }

        public int BitDelayCount { get => _BitDelayCount; set => SetProperty(ref _BitDelayCount, value); }

        public int MaxBitDelayCount { get => _MaxBitDelayCount; set => SetProperty(ref _MaxBitDelayCount, value); }

        public int MinBitDelayCount { get => _MinBitDelayCount; set => SetProperty(ref _MinBitDelayCount, value); }

        public int ClockBitCount { get => _ClockBitCount; set => SetProperty(ref _ClockBitCount, value); }

        public int MaxClockBitCount { get => _MaxClockBitCount; set => SetProperty(ref _MaxClockBitCount, value); }

        public int MinClockBitCount { get => _MinClockBitCount; set => SetProperty(ref _MinClockBitCount, value); }

        public int ChannelNumberPerFream { get => _ChannelNumberPerFream; set => SetProperty(ref _ChannelNumberPerFream, value); }

        public int MaxChannelNumberPerFream { get => _MaxChannelNumberPerFream; set => SetProperty(ref _MaxChannelNumberPerFream, value); }

        public int MinChannelNumberPerFream { get => _MinChannelNumberPerFream; set => SetProperty(ref _MinChannelNumberPerFream, value); }
    }
}
