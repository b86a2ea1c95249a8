namespace GarviMex.ComModel
{
    /// <summary>
    /// How traces are drawn: joined by lines (Vectors) or as dots. The older views name their
    /// screen layouts FullScreen / ShowNotOverWarpFull.
    /// </summary>
    public enum WfmDrawMode
    {
        Vectors,
        Dot,
        FullScreen,
        ShowNotOverWarpFull,
    }

    /// <summary>
    /// The graticule: full grid, frame with ticks, or none. The older views' choices follow.
    /// </summary>
    public enum GridType
    {
        All,
        Frame,
        None,
        GridAndCenterLine1,
        GridAndFrame,
    }

    /// <summary>
    /// Persistence of the traces: none, the traces kept on screen (Wave), or the maximum. The
    /// older views' transparency modes follow.
    /// </summary>
    public enum WfmPersist
    {
        None,
        Wave,
        Max,
        Transparent,
        Transparent_Innerness,
    }

    /// <summary>Scale of a plot's axes.</summary>
    public enum AxisType
    {
        Linear,
        Log,
    }

    /// <summary>
    /// Number base of the decoded values in a decode lane: hex, decimal, binary, octal. The older
    /// views' names (and ASCII) follow, the same bases.
    /// </summary>
    public enum DecodeDisplayMode
    {
        Mode16,
        Mode10,
        Mode2,
        Mode8,
        Ascii,
        Hex = Mode16,
        Dec = Mode10,
        Bin = Mode2,
    }
}
