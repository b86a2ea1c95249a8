using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// One channel's acquired frame in physical units: <see cref="Buffer"/> holds rows of samples in
    /// milli-units of the channel's unit (mV for a voltage input), with the timebase it was taken at.
    /// </summary>
    [Serializable]
    public class WfmPack
    {
        public int Length { get; set; }
        public double[,] Buffer { get; set; } = new double[0, 0];
        public WfmPackProperties Properties { get; set; } = new WfmPackProperties();
    }

    [Serializable]
    public class WfmPackProperties
    {
        /// <summary>Seconds between two samples.</summary>
        public double SampInterval { get; set; }
        /// <summary>Trigger position: X index and the time (s) of the first sample relative to the trigger.</summary>
        public (double, double) TmbPosition { get; set; }
        /// <summary>Timebase scale: prefix of the shown value and seconds per division.</summary>
        public (Prefix, double) TmbScale { get; set; }
        /// <summary>Prefix and unit of the horizontal axis.</summary>
        public (Prefix, string) TmbUnit { get; set; } = (Prefix.None, "s");
        public DrawMethod DrawMethod { get; set; } = DrawMethod.Line;
    }
}
