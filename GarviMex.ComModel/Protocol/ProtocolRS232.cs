using System.ComponentModel;

namespace GarviMex.ComModel
{
    /// <summary>
    /// RS232 (UART) decode and trigger settings. The trigger conditions are named in Chinese:
    /// start bit, stop bit, end of packet, data.
    /// </summary>
    public static class ProtocolRS232
    {
        public enum Conditions
        {
            开始,
            停止,
            EOP,
            数据,
        }

        /// <summary>Kind of input the line is probed on.</summary>
        public enum SignalType
        {
            Analog,
            Digital,
        }

        /// <summary>Bit rates by value; the panel shows a member that is not a named preset as its value in bps.</summary>
        public enum BaudRate
        {
            Baud2400 = 2400,
            Baud4800 = 4800,
            Baud9600 = 9600,
            Baud19200 = 19200,
            Baud38400 = 38400,
            Baud57600 = 57600,
            Baud115200 = 115200,
        }

        /// <summary>Bit rate presets, each worth its rate in bps; ADAPTED uses the custom rate.</summary>
        public enum BPSList : uint
        {
            [Description("ZiDingYiSuLv")]
            ADAPTED = 0,
            Baud2400 = 2400,
            Baud4800 = 4800,
            Baud9600 = 9600,
            Baud19200 = 19200,
            Baud38400 = 38400,
            Baud57600 = 57600,
            Baud115200 = 115200,
        }

        /// <summary>Bit order of a character.</summary>
        public enum MSB_LSB
        {
            [Description("LSB")]
            LSB,
            [Description("MSB")]
            MSB,
        }

        public enum DataBitWidth
        {
            FIVE_BITS,
            SIX_BITS,
            SEVEN_BITS,
            EIGHT_BITS,
        }

        /// <summary>Parity bit.</summary>
        public enum OddEvenCheck
        {
            None,
            Odd,
            Even,
        }

        public enum StopBit
        {
            ONE,
            TWO,
        }

        /// <summary>How the data is compared with the set value.</summary>
        public enum PulseCondition
        {
            Eq,
            Neq,
            Lt,
            Gt,
        }
    }
}
