namespace GarviMex.ComModel
{
    /// <summary>
    /// LIN decode and trigger settings.
    /// </summary>
    public static class ProtocolLIN
    {
        /// <summary>LIN version: 1.x, 2.x, or either.</summary>
        public enum Standard
        {
            _1_0,
            _2_0,
            _1_0_and_2_0,
        }

        /// <summary>Whether the protected identifier includes the parity bits. The panel casts its button index to this type (Include first).</summary>
        public enum PIncludeOddEven
        {
            Include,
            Exclude,
        }

        /// <summary>Bit-rate presets; _Custom is a custom rate.</summary>
        public enum BPS_ID
        {
            _2400BPS,
            _4800BPS,
            _9600BPS,
            _19200BPS,
            [System.ComponentModel.Description("ZiDingYiSuLv")]
            _Custom,
        }

        /// <summary>Frame field the trigger fires on.</summary>
        public enum Condition
        {
            ID,
            DataRelation,
            DataRelationAndData,
        }

        /// <summary>How the data is compared with the set value.</summary>
        public enum DataRelation
        {
            Eq,
            Neq,
            Lt,
            Lteq,
            Gt,
            Gteq,
        }
    }
}
