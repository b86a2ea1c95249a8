namespace GarviMex.Core
{
    public partial class TimebasePrsnt
    {
        /// <summary>Samples per second of the analog inputs.</summary>
        public double AnalogSamplingRate => SampleRate;

        /// <summary>The timebase now: sample rate, trigger position (X index) and scale (µs/div).</summary>
        public (double SampleRate, double PosIndexBymDiv, double ScaleByus) GetCurrentTmbInfo() => (SampleRate, PosIndexBymDiv, ScaleByus);
    }
}
