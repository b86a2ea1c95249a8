namespace GarviMex.ComModel
{
    /// <summary>
    /// FlexRay decode and trigger settings.
    /// </summary>
    public static class ProtocolFlexRay
    {
        /// <summary>Which bus signal is probed: BP, BM, or both as a differential pair.</summary>
        public enum SourceType
        {
            BDiff,
            BP,
            BM,
        }

        /// <summary>FlexRay channel decoded.</summary>
        public enum ChannelType
        {
            A,
            B,
        }

        /// <summary>Bit-rate presets; Custom is a custom rate.</summary>
        public enum SignalRate
        {
            Speed10Mbps,
            Speed5Mbps,
            Speed1Mbps,
            [System.ComponentModel.Description("ZiDingYiSuLv")]
            Custom,
        }

        /// <summary>Frame part the trigger fires on; each selects the condition page(s) shown.</summary>
        public enum Condition
        {
            Indicator,
            ID,
            Cycl,
            Header,
            IDData,
            IDHeader,
            Error,
            FTS,
        }

        /// <summary>Header indicator bit the trigger looks for.</summary>
        public enum Indicator
        {
            Normal,
            Payload,
            Null,
            Sync,
            Startup,
        }

        /// <summary>How the cycle count is compared with the set value.</summary>
        public enum Realtion
        {
            Eq,
            Neq,
            Lt,
            Lteq,
            Gt,
            Gteq,
        }

        /// <summary>End of frame the trigger fires on: frame end sequence (static segment) or dynamic trailing sequence.</summary>
        public enum FrameTail
        {
            FES,
            DTS,
        }

        /// <summary>Frame error the trigger fires on.</summary>
        public enum FrameError
        {
            PkgHeadCRC,
            PkgTailCRC,
        }
    }
}
