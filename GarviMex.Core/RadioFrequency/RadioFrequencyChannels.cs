using GarviMex.ComModel;

namespace GarviMex.Core.Presenter.RadioFrequency
{
    /// <summary>
    /// The RF analysis channels of the oscilloscope: for the n-th analog input the n-th channel of
    /// each kind (RF spectrum, amplitude/phase/frequency vs time, phase vs frequency, spectrogram),
    /// off until switched on.
    /// </summary>
    public static class RadioFrequencyChannels
    {
        /// <summary>Adds the RF channels to <paramref name="dso"/> (once).</summary>
        public static void AddTo(DsoPrsnt dso)
        {
            if (dso.TryGetChannel(ChannelId.HORZ_RBW, out _)) return;
            foreach (var source in dso.GetAllChnls().Where(x => x.Id.IsAnalog()).Select(x => x.Id).ToList())
            {
                int n = source - ChannelIdExt.MinAChId;
                dso.TryAddChannel(new RadioFrequencyPrsnt(ChannelId.HORZ_RBW + n, dso, source));
                dso.TryAddChannel(new AmpVSTimePrsnt(ChannelId.AmpVSTime1 + n, dso, source));
                dso.TryAddChannel(new PhaseVSTimePrsnt(ChannelId.HORZ_PHASE_VS_TIME + n, dso, source));
                dso.TryAddChannel(new PhaseVSFrequencyPrsnt(ChannelId.PhaseVSFrequency_01 + n, dso, source));
                dso.TryAddChannel(new FrequencyVSTimePrsnt(ChannelId.FrequencyVSTime_01 + n, dso, source));
                dso.TryAddChannel(new TimeVSFrequencyPrsnt(ChannelId.TimeVSFrequency_01 + n, dso, source));
            }
        }
    }
}
