namespace GarviMex.ComModel
{
    /// <summary>
    /// CAN decode and trigger settings.
    /// </summary>
    public static class ProtocolCAN
    {
        /// <summary>Bus field the trigger fires on.</summary>
        public enum Condition
        {
            Start,
            ID,
            Data,
            IDData,
            ErrorFrame,
        }

        /// <summary>Which line is probed: CAN_H, CAN FD, or both lines (differential, two sources).</summary>
        public enum SignalType
        {
            CAN,
            FD,
            Differential,
        }

        /// <summary>
        /// Bit-rate presets; User is a custom rate. The panel reads a preset's position in this list
        /// from <c>SignalRateMap</c>, so the members run 0, 1, 2, ... in this order.
        /// </summary>
        public enum SignalRate
        {
            [System.ComponentModel.Description("ZiDingYiSuLv")]
            User,
            Rate10k,
            Rate19_2k,
            Rate20k,
            Rate33_3k,
            Rate38_4k,
            Rate50k,
            Rate57_6k,
            Rate62_5k,
            Rate83_3k,
            Rate100k,
            Rate115_2k,
            Rate125k,
            Rate230_4k,
            Rate250k,
            Rate490_8k,
            Rate500k,
            Rate800k,
            Rate921_6k,
            Rate1M,
            Rate2M,
            Rate3M,
            Rate4M,
            Rate5M,
        }

        public enum FrameType
        {
            Data,
            Remote,
            Error,
            Overload,
        }

        public enum ErrorPacketType
        {
            AckLose,
            BitFillError,
            CRCError,
            FormError,
        }

        /// <summary>Identifier format: 11-bit standard or 29-bit extended.</summary>
        public enum IDStandard
        {
            Standard,
            Extended,
        }

        public enum IDFrameDirection
        {
            Both,
            Read,
            Write,
        }
    }
}
