namespace GarviMex.Controls.Common.APIs
{
    /// <summary>
    /// Window message numbers.
    /// </summary>
    public static class Constants
    {
        public const int WM_NCPAINT = 0x0085;
    }
}
