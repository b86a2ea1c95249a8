namespace GarviMex.ComModel
{
    /// <summary>
    /// Settings shared by several serial protocols. The enums are nested: the panels build their
    /// language keys from the holder's name (Type.ReflectedType).
    /// </summary>
    public static class ProtocolCommon
    {
        /// <summary>Signal polarity: idle low (Positive) or inverted (Negative).</summary>
        public enum Polarity
        {
            Positive,
            Negative,
        }

        /// <summary>Clock edge the data is sampled on.</summary>
        public enum Edge
        {
            Rising,
            Falling,
        }
    }
}
