using System.Diagnostics;

namespace GarviMex.Core
{
    /// <summary>
    /// Time stamps for measuring intervals: a monotonic clock, so a change of the wall clock does
    /// not make a marker look stale or fresh.
    /// </summary>
    public static class TimeSpanUtility
    {
        private static readonly Stopwatch _Clock = Stopwatch.StartNew();

        /// <summary>The time elapsed since the program started, added to <paramref name="origin"/>.</summary>
        public static DateTime GetTimestampDateTime(DateTime origin) => origin + _Clock.Elapsed;
    }
}
