using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolI2C;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Decode settings of an I2C decode channel.
    /// </summary>
    public partial class I2CDecodePrsnt : ProtocolPrsnt
    {
        private ChannelId _SCLK = ChannelId.CH1;
        private double _SCLKThreshold = 1.5;
        private string _SCLKUnit = "V";
        private double _MaxThresholdSCL = 10;
        private double _MinThresholdSCL = -10;
        private ChannelId _SDA = ChannelId.CH2;
        private double _SDAThreshold = 1.5;
        private string _SDAUnit = "V";
        private double _MaxThresholdSDA = 10;
        private double _MinThresholdSDA = -10;
        private AddrBitWidth _BitWidth = AddrBitWidth.SevenBits;

        public override SerialProtocolType ProtocolType => SerialProtocolType.I2C;

        public ChannelId SCLK { get => _SCLK; set => SetProperty(ref _SCLK, value); }

        public double SCLKThreshold { get => _SCLKThreshold; set => SetProperty(ref _SCLKThreshold, value); }

        public string SCLKUnit { get => _SCLKUnit; set => SetProperty(ref _SCLKUnit, value); }

        public double MaxThresholdSCL { get => _MaxThresholdSCL; set => SetProperty(ref _MaxThresholdSCL, value); }

        public double MinThresholdSCL { get => _MinThresholdSCL; set => SetProperty(ref _MinThresholdSCL, value); }

        public ChannelId SDA { get => _SDA; set => SetProperty(ref _SDA, value); }

        public double SDAThreshold { get => _SDAThreshold; set => SetProperty(ref _SDAThreshold, value); }

        public string SDAUnit { get => _SDAUnit; set => SetProperty(ref _SDAUnit, value); }

        public double MaxThresholdSDA { get => _MaxThresholdSDA; set => SetProperty(ref _MaxThresholdSDA, value); }

        public double MinThresholdSDA { get => _MinThresholdSDA; set => SetProperty(ref _MinThresholdSDA, value); }

        public AddrBitWidth BitWidth { get => _BitWidth; set => SetProperty(ref _BitWidth, value); }
    }
}
