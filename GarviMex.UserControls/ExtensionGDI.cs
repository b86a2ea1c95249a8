namespace GarviMex.UserControls
{
    public static class ExtensionGDI
    {
        /// <summary>
        /// The colour made brighter (factor 0..1, towards white) or darker (-1..0, towards black).
        /// </summary>
        public static Color GetBrightnessColor(this Color color, double factor)
        {
            factor = Math.Clamp(factor, -1d, 1d);
            int Shift(int c) => factor < 0
                ? (int)Math.Round(c * (1 + factor))
                : (int)Math.Round(c + (255 - c) * factor);
            return Color.FromArgb(color.A, Shift(color.R), Shift(color.G), Shift(color.B));
        }
    }
}
