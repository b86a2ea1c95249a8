using System.ComponentModel;

namespace GarviMex.ComModel
{
    /// <summary>
    /// CAN FD decode and trigger settings.
    /// </summary>
    public static class ProtocolCANFD
    {
        /// <summary>Identifier format of the trigger: CAN or CAN FD frame, 11- or 29-bit identifier.</summary>
        public enum IDStandard
        {
            ID11,
            ID29,
            FD11,
            FD29,
        }

        /// <summary>Bus field the trigger fires on; each selects the condition page shown.</summary>
        public enum Condition
        {
            FrameStart,
            FrameEnd,
            FrameType,
            IDField,
            Databyte,
            ID_Data,
            ErrorType,
        }

        public enum DataRelation
        {
            Eq,
            Neq,
            Lt,
            Lteq,
            Gt,
            Gteq,
        }

        public enum ErrorPacketType
        {
            AckLose,
            BitFillError,
        }

        /// <summary>Bus error the trigger fires on. The page casts its list index to this type: the members run 0, 1, 2, ...</summary>
        public enum ErrorType
        {
            AckLose,
            BitFillError,
            CRCError,
            FormError,
        }

        public enum FrameType
        {
            Data,
            Remote,
            Error,
            Overload,
            VarFrame,
        }

        public enum IDFrameDirection
        {
            Both,
            Read,
            Write,
        }

        public enum SignalType
        {
            [Description("CAN FD")]
            CANFD,
            [Description("CAN")]
            CAN,
            [Description("CAN FD LIN")]
            CANFD_LIN,
        }

        /// <summary>
        /// Arbitration-phase bit-rate presets; Custom is a custom rate. The panel reads a preset's
        /// position in this list from <c>SDSignalRateMap</c>, so the members run 0, 1, 2, ...
        /// </summary>
        public enum SDSignalRate
        {
            [Description("ZiDingYiSuLv")]
            Custom,
            Rate10kb,
            Rate255k,
            Rate20k,
            Rate33_3k,
            Rate38_4k,
            Rate50k,
            Rate57_6k,
            Rate62p5k,
            Rate83_3k,
            Rate100k,
            Rate115_2k,
            Rate125k,
            Rate230_4k,
            Rate250k,
            Rate490_8k,
            Rate500k,
            Rate800k,
            Rate922_4k,
            Rate1Mb,
            Rate2M,
            Rate3M,
            Rate4M,
            Rate5M,
        }

        /// <summary>
        /// Data-phase bit-rate presets; Custom is a custom rate (position in this list as for
        /// <see cref="SDSignalRate"/>).
        /// </summary>
        public enum FDSignalRate
        {
            [Description("ZiDingYiSuLv")]
            Custom,
            Rate250k,
            Rate500k,
            Rate800k,
            Rate1M,
            Rate1p5M,
            Rate2M,
            Rate3M,
            Rate4M,
            Rate5M,
            Rate6M,
            Rate7M,
            Rate8M,
        }
    }
}
