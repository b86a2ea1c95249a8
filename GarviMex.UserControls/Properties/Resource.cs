using System.Reflection;

namespace GarviMex.UserControls.Properties
{
    /// <summary>
    /// The part's images (Resources/*.png, embedded; the originals are missing, so these are blank
    /// placeholders) and strings.
    /// </summary>
    internal static class Resource
    {
        private static Bitmap Image(string name)
        {
            using var stream = typeof(Resource).Assembly.GetManifestResourceStream("GarviMex.UserControls.Resources." + name + ".png");
            // A copy, so the bitmap does not depend on the stream.
            using var image = System.Drawing.Image.FromStream(stream);
            return new Bitmap(image);
        }

        internal static Bitmap Close => Image(nameof(Close));
        internal static Bitmap Config => Image(nameof(Config));
        internal static Bitmap Fixed => Image(nameof(Fixed));
        internal static Bitmap Unfixed => Image(nameof(Unfixed));
        internal static Bitmap Help => Image(nameof(Help));
        internal static Bitmap TriggerLocation => Image(nameof(TriggerLocation));
        internal static Bitmap Knob => Image(nameof(Knob));

        /// <summary>
        /// SVG path of the backspace (left arrow) key of the number pads, in a 1024 box; the same
        /// outline as the Backspace key of the English keyboard.
        /// </summary>
        internal static string NumberKeyBoard_LeftArrowSvg =>
            "M928 192H352c-9.6 0-19.2 3.2-22.4 9.6l-256 288c-9.6 12.8-9.6 32 0 41.6l256 288c6.4 6.4 16 9.6 22.4 9.6h576c19.2 0 32-12.8 32-32V224c0-19.2-12.8-32-32-32z m-32 576H364.8l-227.2-256 227.2-256H896v512z M489.6 662.4c6.4 6.4 16 9.6 22.4 9.6s16-3.2 22.4-9.6l105.6-105.6 105.6 105.6c6.4 6.4 16 9.6 22.4 9.6s16-3.2 22.4-9.6c12.8-12.8 12.8-32 0-44.8L684.8 512l105.6-105.6c12.8-12.8 12.8-32 0-44.8s-32-12.8-44.8 0L640 467.2l-105.6-105.6c-12.8-12.8-32-12.8-44.8 0s-12.8 32 0 44.8l105.6 105.6-105.6 105.6c-12.8 12.8-12.8 32 0 44.8z";
    }
}
