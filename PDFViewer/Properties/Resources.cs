namespace PDFViewer.Properties
{
    /// <summary>
    /// The part's images (Resources/*.png, embedded; the part shipped no Resources.resx and the
    /// originals are missing, so these are blank placeholders) and TopStrip's tooltip texts.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Image(string name)
        {
            using var stream = typeof(Resources).Assembly.GetManifestResourceStream("PDFViewer.Resources." + name + ".png");
            // A copy, so the bitmap does not depend on the stream.
            using var image = System.Drawing.Image.FromStream(stream);
            return new Bitmap(image);
        }

        internal static Bitmap LastPage => Image(nameof(LastPage));
        internal static Bitmap FirstPage => Image(nameof(FirstPage));
        internal static Bitmap Rotate_Left => Image(nameof(Rotate_Left));
        internal static Bitmap Rotate_Right => Image(nameof(Rotate_Right));
        internal static Bitmap catalog => Image(nameof(catalog));
        internal static Bitmap SouSuo => Image(nameof(SouSuo));
        internal static Bitmap Fit_Size => Image(nameof(Fit_Size));
        internal static Bitmap Height => Image(nameof(Height));
        internal static Bitmap Width => Image(nameof(Width));
        internal static Bitmap zoom_in => Image(nameof(zoom_in));
        internal static Bitmap zoom_out => Image(nameof(zoom_out));
        internal static Bitmap 上一页 => Image(nameof(上一页));
        internal static Bitmap 下一页 => Image(nameof(下一页));

        internal static string AboutPage => "Page number (Enter goes to it)";
        internal static string AboutTotalPage => "Number of pages";
        internal static string AboutLastPage => "Previous page";
        internal static string AboutNextPage => "Next page";
        internal static string AboutZoomIn => "Zoom in";
        internal static string AboutZoomOut => "Zoom out";
        internal static string AboutRotateLeft => "Rotate left";
        internal static string AboutRotateRight => "Rotate right";
        internal static string AboutFitWidth => "Fit width";
        internal static string AboutFitHeight => "Fit height";
        internal static string AboutFitSize => "Fit page";
        internal static string AboutFind => "Find";
        internal static string AboutCatalog => "Catalog";
        internal static string AboutStartPage => "First page";
        internal static string AboutEndPage => "Last page";
    }
}
