namespace GarviMex.ComModel
{
    /// <summary>
    /// Audio bus (I2S family) decode and trigger settings.
    /// </summary>
    public static class ProtocolAudioBus
    {
        /// <summary>Frame format of the bus.</summary>
        public enum SubType
        {
            I2S,
            LeftJustified,
            RightJustified,
            Tdm,
        }

        public enum ClockEdge
        {
            UpEdge,
            DownEdge,
        }

        public enum SyncPolarity
        {
            UpEdge,
            DownEdge,
        }

        public enum DataPolarity
        {
            Pos,
            Neg,
        }

        /// <summary>Bit order of a sample.</summary>
        public enum MSB_LSB
        {
            MSB,
            LSB,
        }

        /// <summary>Sound channel(s) decoded.</summary>
        public enum SoundChannel
        {
            Left,
            Right,
            LeftOrRight,
        }

        /// <summary>Trigger condition of the two-channel formats.</summary>
        public enum Condition
        {
            None,
            Sync,
            Data,
        }

        /// <summary>Trigger condition of the TDM format.</summary>
        public enum Condition4TDM
        {
            None,
            Specific,
            AllChannel,
        }

        /// <summary>How the data is compared with the set value(s).</summary>
        public enum DataRelation
        {
            Eq,
            Neq,
            Lt,
            Lteq,
            Gt,
            Gteq,
            In,
            Out,
        }
    }
}
