using System;
using System.Collections.Concurrent;

namespace GarviMex.Measure
{
    /// <summary>
    /// 直方图
    /// </summary>
    public interface IHistogram : IDisposable
    {
        /// <summary>
        /// 直方图高电平处电压
        /// </summary>
        public double High { get; }
        /// <summary>
        /// 直方图低电平处电压
        /// </summary>
        public double Low { get; }
        /// <summary>
        /// 高低电平差值
        /// </summary>
        public double Range { get; }
        /// <summary>
        /// 直方图高低电平间归一化长度20%~80%处的平均电压
        /// </summary>
        public double Median { get; }
        /// <summary>
        /// 直方图峰值电压
        /// </summary>
        public double Mode { get; }
        /// <summary>
        /// 直方图平均每格的站数
        /// </summary>
        public double MeanPop { get; }
        /// <summary>
        /// 直方图最大的站数
        /// </summary>
        public int MaxPop { get; }
        /// <summary>
        /// 波形的采样点数
        /// </summary>
        public int TotalPop { get; set; }
        /// <summary>
        /// 阈值设置
        /// </summary>
        public decimal PercentageThreshold { get; set; }
        /// <summary>
        /// pop电压振幅（高低电平差值)
        /// </summary>
        public double Amplitude { get; }
        /// <summary>
        /// pop电压最大值
        /// </summary>
        public double Max { get; }
        /// <summary>
        /// pop电压最小值
        /// </summary>
        public double Min { get; }
        /// <summary>
        /// pop电压标准偏准
        /// </summary>
        public double Std { get; }
        /// <summary>
        /// pop电压平均值
        /// </summary>
        public double Average { get; }
        /// <summary>
        /// pop电压有效值
        /// </summary>
        public double Rms { get; }
        /// <summary>
        /// 直方图统计出来的顶端参考电平
        /// </summary>
        public double Top { get; }
        /// <summary>
        /// 直方图统计出来的底端参考电平
        /// </summary>
        public double Base { get; }
        /// <summary>
        /// These histogram-derived levels sit beside Top, Base and Amplitude, so callers must pick
        /// the pair that matches the figure they report.
        /// </summary>
        public double HistTop { get; }
        public double HistBase { get; }
        public double HistAmplitude { get; }
        /// <summary>
        /// Area, the sigma figures and the time extremes are read-only here; the contract leaves
        /// their units and derivation to the implementing class.
        /// </summary>
        public double Area { get; }
        public double Sigma { get; }
        /// <summary>
        /// The three sigma counts are integer-like populations but are exposed as double, so
        /// callers should not assume whole numbers.
        /// </summary>
        public double Sigma1Pop { get; }
        public double Sigma2Pop { get; }
        public double Sigma3Pop { get; }
        /// <summary>
        /// TimeMax and TimeMin are doubles rather than sample indexes, unlike MaxAdcIndex and
        /// MinAdcIndex in HistConfig.
        /// </summary>
        public double TimeMax { get; }
        public double TimeMin { get; }
    }
}
