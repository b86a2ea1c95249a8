namespace GarviMex.ComModel
{
    /// <summary>
    /// The serial protocols a decode channel can decode and a serial trigger can trigger on; each
    /// protocol part (GarviMex.Protocol.*) serves one of them.
    /// </summary>
    public enum SerialProtocolType
    {
        RS232,
        I2C,
        SPI,
        CAN,
        CANFD,
        LIN,
        FlexRay,
        AudioBus,
        MIL,
        ARINC429,
        SENT,
    }
}
