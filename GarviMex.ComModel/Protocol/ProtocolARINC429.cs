namespace GarviMex.ComModel
{
    /// <summary>
    /// ARINC 429 decode and trigger settings.
    /// </summary>
    public static class ProtocolARINC429
    {
        /// <summary>How the bus is probed: two channels (A and B lines) or one differential probe.</summary>
        public enum InputMode
        {
            CH,
            Differential,
        }

        /// <summary>Data field format of a word: 23-, 21- or 19-bit data.</summary>
        public enum DecodeMode
        {
            Hex23,
            Hex21,
            Hex19,
        }

        /// <summary>Bus speed: low (12.5 kbit/s), high (100 kbit/s) or a custom rate.</summary>
        public enum SignalRate
        {
            Hz12500,
            Hz100000,
            [System.ComponentModel.Description("ZiDingYiSuLv")]
            Custom,
        }

        /// <summary>Word field the serial trigger compares.</summary>
        public enum Condition
        {
            Label,
            Sdi,
            Ssm,
            Data,
            LabelData,
            Error,
        }

        /// <summary>How the data field is compared with the set value.</summary>
        public enum DataRelation
        {
            Eq,
            Neq,
            Lt,
            Lteq,
            Gt,
            Gteq,
        }

        /// <summary>Word error the trigger fires on.</summary>
        public enum ErrorType
        {
            Parity,
            WordGap,
            BitCount,
            AnyError,
        }
    }
}
