namespace GarviMex.ComModel
{
    /// <summary>
    /// Channel counts and the group a <see cref="ChannelId"/> belongs to.
    /// </summary>
    public static class ChannelIdExt
    {
        public const int AnaChnlNum = 4;
        public const int DigiChnlNum = 16;
        public const int MathChnlNum = 8;
        public const int JitterChnlNum = 4;
        public const int RefChnlNum = 16;
        public const int DecodeChnlNum = 4;

        public const ChannelId MinAChId = ChannelId.CH1;
        public const ChannelId MaxAChId = ChannelId.CH1 + AnaChnlNum - 1;

        public static bool IsAnalog(this ChannelId id) => id >= MinAChId && id <= MaxAChId;

        public static bool IsDigital(this ChannelId id) => id >= ChannelId.C500 && id < ChannelId.C500 + DigiChnlNum;

        public static bool IsDecode(this ChannelId id) => id >= ChannelId.D0 && id < ChannelId.D0 + DecodeChnlNum;

        /// <summary>Math channels, the jitter-analysis results included.</summary>
        public static bool IsMath(this ChannelId id) => id >= ChannelId.Math1 && id < ChannelId.Result1 + JitterChnlNum;

        public static bool IsJitterMath(this ChannelId id) => id >= ChannelId.Result1 && id < ChannelId.Result1 + JitterChnlNum;

        public static bool IsReference(this ChannelId id) => id >= ChannelId.Ref1 && id < ChannelId.Ref1 + RefChnlNum;

        public static bool IsRadioFrequency(this ChannelId id) => id >= ChannelId.HORZ_RBW && id <= ChannelId.MAXIMUM_TIME;

        public static bool IsAmpVSTime(this ChannelId id) => id >= ChannelId.AmpVSTime1 && id <= ChannelId.AmpVSTime8;

        public static bool IsPhaseVSTime(this ChannelId id) => id >= ChannelId.HORZ_PHASE_VS_TIME && id <= ChannelId.MAXIMUM_PERIOD_VS_TIME;

        public static bool IsPhaseVSFrequency(this ChannelId id) => id >= ChannelId.PhaseVSFrequency_01 && id <= ChannelId.PhaseVSFrequency_09;

        public static bool IsFrequencyVSTime(this ChannelId id) => id >= ChannelId.FrequencyVSTime_01 && id <= ChannelId.FrequencyVSTime_09;

        public static bool IsTimeVSFrequency(this ChannelId id) => id >= ChannelId.TimeVSFrequency_01 && id <= ChannelId.TimeVSFrequency_09;

        public static IEnumerable<ChannelId> GetAnalogs() => Enumerable.Range((int)MinAChId, AnaChnlNum).Select(x => (ChannelId)x);

        public static IEnumerable<ChannelId> GetDecodes() => Enumerable.Range((int)ChannelId.D0, DecodeChnlNum).Select(x => (ChannelId)x);

        public static IEnumerable<ChannelId> GetDigitals() => Enumerable.Range((int)ChannelId.C500, DigiChnlNum).Select(x => (ChannelId)x);

        /// <summary>
        /// Every source a trigger can use: the analog inputs, the external input and the digital bits.
        /// </summary>
        public static IEnumerable<ChannelId> GetTriggerSources() => GetTriggerSourcesWithoutDigital().Concat(GetDigitals());

        public static IEnumerable<ChannelId> GetTriggerSourcesWithoutDigital() => GetAnalogs().Append(ChannelId.CHAN_EXT);

        /// <summary>
        /// The channels a decoder can take its signals from, as (label, channel) items of a source
        /// list: the analog ones ("CH1"...) and, with <paramref name="includeDigital"/>, the digital
        /// bits ("D0"...).
        /// </summary>
        public static List<KeyValuePair<string, object>> GetDecodeChannels(this IEnumerable<ChannelId> channels, bool includeDigital = false) =>
            channels.Where(x => x.IsAnalog() || includeDigital && x.IsDigital())
                    .Select(x => new KeyValuePair<string, object>(x.IsAnalog() ? $"CH{x - MinAChId + 1}" : $"D{x - ChannelId.C500}", x))
                    .ToList();
    }
}
