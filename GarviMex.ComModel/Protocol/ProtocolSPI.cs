using System.ComponentModel;

namespace GarviMex.ComModel
{
    /// <summary>
    /// SPI decode and trigger settings.
    /// </summary>
    public static class ProtocolSPI
    {
        /// <summary>How frames are delimited: by an idle time on the clock, or by chip select.</summary>
        public enum FramingMode
        {
            IdleTime,
            ByCS,
        }

        /// <summary>Data line decoded.</summary>
        public enum DecodeChannel
        {
            MOSI,
            MISO,
        }

        /// <summary>Trigger on frame start or on the idle timeout.</summary>
        public enum Condition
        {
            Start,
            Timeout,
        }

        /// <summary>Bit order of a word.</summary>
        public enum MSB_LSB
        {
            [Description("MSB")]
            MSB,
            [Description("LSB")]
            LSB,
        }
    }
}
