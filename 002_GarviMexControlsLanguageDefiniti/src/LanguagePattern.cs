namespace GarviMex.Controls.LanguageDefinition
{
    /// <summary>
    /// Default is the zero value, so an unset pattern means default handling.
    /// </summary>
    public enum LanguagePattern
    {
        Default,
        Skip,
        Ignore,
    }
}
