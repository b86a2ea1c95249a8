namespace GarviMex.Controls.Common.Helper
{
    public static class BitHelper
    {
        /// <summary>
        /// Keeps only the low byteCount bytes of data (all of it for 8 bytes or more).
        /// </summary>
        public static ulong GetRealDataFromByteCount(ulong data, int byteCount)
        {
            if (byteCount <= 0) return 0;
            if (byteCount >= sizeof(ulong)) return data;
            return data & ((1UL << (byteCount * 8)) - 1);
        }
    }
}
