namespace GarviMex.ComModel
{
    /// <summary>
    /// MIL-STD-1553 decode and trigger settings.
    /// </summary>
    public static class ProtocolMIL
    {
        /// <summary>Bit-rate presets; Customize is a custom rate.</summary>
        public enum SignalRate
        {
            Mbps1,
            Mbps10,
            [System.ComponentModel.Description("ZiDingYiSuLv")]
            Customize,
        }

        /// <summary>Word the trigger fires on.</summary>
        public enum Condition
        {
            CmdStatus,
            NoHandled,
            Data,
            Error,
        }

        /// <summary>Word error the trigger fires on.</summary>
        public enum ErrorType
        {
            Parity,
            Sync,
            Manchester,
            NonContiguous,
        }
    }
}
