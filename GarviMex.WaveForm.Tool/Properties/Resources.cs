namespace GarviMex.WaveForm.Tool.Properties
{
    /// <summary>
    /// The part's images (Resources/*.png, embedded; the part shipped no Resources.resx and the
    /// originals are missing, so these are blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Image(string name)
        {
            using var stream = typeof(Resources).Assembly.GetManifestResourceStream("GarviMex.WaveForm.Tool.Resources." + name + ".png");
            // A copy, so the bitmap does not depend on the stream.
            using var image = System.Drawing.Image.FromStream(stream);
            return new Bitmap(image);
        }

        internal static Bitmap FolderBrowser => Image(nameof(FolderBrowser));
    }
}
