namespace GarviMex.Core
{
    /// <summary>
    /// Snaps a dragged position to the nearest mark of a grid when it comes within
    /// <see cref="Threshold"/> of it, so a drag "sticks" at the division lines.
    /// </summary>
    public class MagnetManager
    {
        /// <summary>Largest distance (same units as the position) at which a mark attracts.</summary>
        public double Threshold { get; set; } = 10;

        /// <summary>
        /// <paramref name="value"/>, or the mark of the grid from <paramref name="min"/> to
        /// <paramref name="max"/> every <paramref name="step"/> that lies within the threshold of it.
        /// </summary>
        public double Determine(double value, double min, double max, double step)
        {
            if (step <= 0 || value < min - Threshold || value > max + Threshold) return value;
            double mark = min + Math.Round((value - min) / step) * step;
            mark = Math.Clamp(mark, min, max);
            return Math.Abs(mark - value) <= Threshold ? mark : value;
        }
    }
}
