using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Jitter analysis: the channel analysed and how its eye is laid on the screen. The jitter eye
    /// spans the source's level range (lowest to highest level of the latest frame) over the
    /// screen's height.
    /// </summary>
    public partial class JitterPrsnt : MulticastPrsnt<IView>
    {
        private readonly DsoPrsnt _Dso;
        private ChannelId _Source = ChannelId.CH1;

        public JitterPrsnt(DsoPrsnt dso)
        {
            _Dso = dso;
        }

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        /// <summary>
        /// The vertical axis of the jitter eye on a plot <paramref name="range"/> divisions high with
        /// <paramref name="step"/> Y indices per division (centred on 0): the level per division
        /// (the source's unit) and the Y index of level 0. Null without a frame of the source.
        /// </summary>
        public (double Step, double Offset)? GetEyeVerticalParams(double range, float step)
        {
            if (range <= 0 || !_Dso.TryGetChannel(Source, out var chnl)) return null;
            double low, high;
            lock (UpdateVuTask.VuLocker)
            {
                var pack = chnl.Pack;
                if (pack == null || pack.Buffer.Length == 0) return null;
                var levels = pack.Buffer.Cast<double>().Select(x => x / 1000).ToList();
                (low, high) = (levels.Min(), levels.Max());
            }
            if (high <= low) return null;
            double perDivision = (high - low) / range;
            double bottom = -range * step / 2;
            return (perDivision, bottom + (0 - low) / perDivision * step);
        }
    }

    public partial class DsoPrsnt
    {
        private JitterPrsnt _Jitter;

        /// <summary>The jitter analysis.</summary>
        public JitterPrsnt Jitter => _Jitter ??= new JitterPrsnt(this);
    }
}
