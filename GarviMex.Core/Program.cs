using GarviMex.Core;

namespace GarviMex
{
    /// <summary>
    /// The running program's main presenter, as every part reaches it. The start
    /// (GarviMex.Oscilloscope) creates it over the acquisition hardware before it opens
    /// <see cref="DsoForm"/>; it lives here, below the parts that call it, so that references
    /// flow one way.
    /// </summary>
    public static class Program
    {
        public static DsoPrsnt Oscilloscope { get; set; }
    }
}
