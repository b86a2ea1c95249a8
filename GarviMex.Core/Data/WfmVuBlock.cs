using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// One channel's frame as the waveform views draw it: rows of Y indices (<see cref="Constants.IDX_PER_YDIV"/>
    /// per division, screen heights: the channel's position included), starting at X index <see cref="Start"/>, with
    /// <see cref="ZoomRatio"/> samples per X index.
    /// </summary>
    public partial class WfmVuBlock
    {
        public double[,] Buffer { get; set; } = new double[0, 0];
        public double Start { get; set; }
        public double ZoomRatio { get; set; } = 1;
        /// <summary>Share of the persistence image's width the frame covers.</summary>
        public double DpxCorrection { get; set; } = 1;
    }

    /// <summary>
    /// The frames a channel keeps for its views; <see cref="Current"/> is the latest.
    /// </summary>
    public class VuDatabase
    {
        public WfmVuBlock Current { get; set; }
    }
}
