namespace GarviMex.ComModel
{
    /// <summary>
    /// How the pass/fail mask is shown: as the regions a trace must stay out of (UnderLinux:
    /// above the upper limit and below the lower one), or as the two limit lines.
    /// </summary>
    public enum PFTestMode
    {
        UnderLinux,
        Limit,
    }
}
