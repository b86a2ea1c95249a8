namespace GarviMex.ComModel
{
    /// <summary>
    /// How the points of a trace are picked from the samples (acquisition modes) and, for the
    /// spectrum traces, from successive spectra (normal, max / min hold, average).
    /// </summary>
    public enum PickMode
    {
        Normal,
        Sample,
        Peak,
        PeakDetect = Peak,
        HiRes,
        Average,
        Avg = Average,
        Max,
        Min,
    }
}
