namespace GarviMex.Controls.Common.APIs
{
    /// <summary>
    /// Which scroll bar of a custom scroll container is meant.
    /// </summary>
    [Flags]
    public enum ScrollerOrientation
    {
        Horizontal = 1,
        Vertical = 2,
    }
}
