namespace GarviMex.ComModel
{
    /// <summary>
    /// UART settings holder (the RS232 decoder keeps its own enums in <see cref="ProtocolRS232"/>).
    /// </summary>
    public static class ProtocolUART
    {
    }
}
