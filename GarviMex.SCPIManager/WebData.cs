namespace GarviMex.SCPIManager
{
    /// <summary>
    /// One message of the web protocol, both ways: Code (see WebSocket.CodeType, or the request code
    /// of a shutdown) and Msg, its text. The web app's TcpDataBase has the same shape.
    /// </summary>
    internal class WebData
    {
        public string Code { get; set; }
        public string Msg { get; set; }
    }
}
