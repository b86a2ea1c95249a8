namespace GarviMex.Controls.Common.Helper
{
    /// <summary>
    /// Enum helpers (imported with using static; no member is called yet).
    /// </summary>
    public static class EnumHelper
    {
    }
}
