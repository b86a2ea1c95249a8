namespace GarviMex.Controls.Common.Helper
{
    /// <summary>
    /// Font helpers (named by an alias; no member is called yet).
    /// </summary>
    public static class FontToolkit
    {
    }
}
