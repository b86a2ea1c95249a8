namespace GarviMex.Controls.Common.Helper
{
    public static class Compare
    {
        /// <summary>
        /// The value limited to min..max.
        /// </summary>
        public static T CheckRange<T>(this T value, T max, T min = default) where T : IComparable<T>
        {
            if (value.CompareTo(max) > 0) return max;
            if (value.CompareTo(min) < 0) return min;
            return value;
        }
    }
}
