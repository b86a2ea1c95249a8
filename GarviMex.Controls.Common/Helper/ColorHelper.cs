namespace GarviMex.Controls.Common.Helper
{
    public static class ColorHelper
    {
        /// <summary>
        /// Mixes the colour with middle grey: percent 0 keeps it, 100 gives grey. Alpha is kept.
        /// </summary>
        public static Color MixColor(Color color, int percent)
        {
            percent = Math.Clamp(percent, 0, 100);
            int Mix(int c) => c + (128 - c) * percent / 100;
            return Color.FromArgb(color.A, Mix(color.R), Mix(color.G), Mix(color.B));
        }
    }
}
