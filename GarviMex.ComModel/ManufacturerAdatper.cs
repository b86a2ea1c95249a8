namespace GarviMex.ComModel
{
    /// <summary>
    /// The maker whose SCPI dialect a GarviMex.ScpiAdapter.ScpiAdapter accepts. No maker is named by
    /// the program: an adapter given in a settings file is Generic.
    /// </summary>
    public enum ManufacturerAdatper
    {
        Generic = 0,
    }
}
