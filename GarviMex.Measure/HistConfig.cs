namespace GarviMex.Measure
{
    /// <summary>
    /// Maps raw converter readings to volts and records where the extremes of a sample set fall.
    /// Nothing here checks that MinAdcValue is at most MaxAdcValue or that the indexes lie inside
    /// the sample buffer.
    /// </summary>
    public class HistConfig
    {
        /// <summary>
        /// ADC原始值对应的0电平 对应的ADC原始值  145
        /// </summary>
        public double Pos0ByAdc { get; set; }
        /// <summary>
        /// 通道标尺
        /// </summary>
        public double ChannelScale { get; set; }
        /// <summary>
        /// 通道偏置
        /// </summary>
        public double ChannelBias { get; set; }
        /// <summary>
        /// 垂直单格表示的电压值
        /// </summary>
        public double YDiv { get; set; }
        /// <summary>
        /// 垂直显示分辨率 adc /pix
        /// </summary>
        public double VisibleAdcResolution { get; set; }
        /// <summary>
        /// ADC原始值中的最大值
        /// </summary>
        public int MaxAdcValue { get; set; }
        /// <summary>
        /// ADC原始值中的最小值
        /// </summary>
        public int MinAdcValue { get; set; }
        /// <summary>
        /// ADC原始值的中最大值的位置
        /// </summary>
        public int MaxAdcIndex { get; set; }
        /// <summary>
        /// ADC原始值的中最小值的位置
        /// </summary>
        public int MinAdcIndex { get; set; }
        /// <summary>
        /// 返回adc原始数据对应的电压值
        /// </summary>
        /// <param name="adcValue">ADC原始值</param>
        /// <returns></returns>
        public double GetVoltageAt(int adcValue)
        {
            // Pos0ByAdc is subtracted before scaling, so a reading equal to it yields exactly
            // ChannelBias. For example, with Pos0ByAdc 145, ChannelScale 0.01 and ChannelBias 0.5,
            // a reading of 245 gives (245 - 145) * 0.01 + 0.5 = 1.5 volts.
            return (adcValue - Pos0ByAdc) * ChannelScale + ChannelBias;
        }
    }
}
