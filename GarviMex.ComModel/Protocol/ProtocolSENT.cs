using System.ComponentModel;

namespace GarviMex.ComModel
{
    /// <summary>
    /// SENT (SAE J2716) decode and trigger settings.
    /// </summary>
    public static class ProtocolSENT
    {
        /// <summary>Data nibbles of a fast-channel message, less one (Nibble1 = 0).</summary>
        public enum DataLength
        {
            [Description("1")]
            Nibble1,
            [Description("2")]
            Nibble2,
            [Description("3")]
            Nibble3,
            [Description("4")]
            Nibble4,
            [Description("5")]
            Nibble5,
            [Description("6")]
            Nibble6,
        }

        /// <summary>Channel decoded: the fast channel or the slow serial channel.</summary>
        public enum ChannelMode
        {
            FastChannel,
            SlowChannel,
        }

        /// <summary>Layout of the fast-channel data: plain, or an 8- or 4-bit address first.</summary>
        public enum FastChannelMode
        {
            None,
            Adress8,
            Adress4,
        }

        /// <summary>Clock tick presets (1, 3, 10, 30, 100, 300 µs); Custom is a custom tick.</summary>
        public enum ClockTick
        {
            T1,
            T2,
            T3,
            T4,
            T5,
            T6,
            [Description("ZiDingYiSuLv")]
            Custom,
        }

        /// <summary>Whether messages end with a pause pulse.</summary>
        public enum PauseBit
        {
            PauseActive,
            PauseInactive,
        }

        /// <summary>Fast-channel field the trigger fires on.</summary>
        public enum FastCondition
        {
            Fast_Status,
            Fast_Data,
            Fast_StatusandData,
            Fast_CRC,
            Fast_StatusandDataandCRC,
            Fast_Error,
        }

        /// <summary>Slow-channel field the trigger fires on.</summary>
        public enum SlowCondition
        {
            Slow_MessageCondition_ID,
            Slow_MessageCondition_Data,
            Slow_MessageCondition_CRC,
            Slow_MessageCondition_IDandDataandCRC,
        }

        /// <summary>Fast-channel error the trigger fires on.</summary>
        public enum FastError
        {
            CRCError,
            PulseError,
            PauseError,
        }

        /// <summary>Slow-channel message format.</summary>
        public enum SlowMessageCondition
        {
            ShortSerialMessage,
            Message_12bit,
            Message_16bit,
        }

        /// <summary>Enhanced serial message configuration.</summary>
        public enum SlowEnhancedMessageType
        {
            Message_8bit,
            Message_4bit,
        }
    }
}
