namespace GarviMex.ComModel
{
    /// <summary>
    /// I2C decode and trigger settings. The trigger conditions are named in Chinese: address,
    /// data, address and data.
    /// </summary>
    public static class ProtocolI2C
    {
        public enum Condition
        {
            地址,
            数据,
            地址数据,
        }

        /// <summary>Slave address width.</summary>
        public enum AddrBitWidth
        {
            SevenBits,
            TenBits,
        }

        /// <summary>Transfer direction (R/W bit) the trigger matches.</summary>
        public enum DataDirection
        {
            Write,
            Read,
            Any,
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
