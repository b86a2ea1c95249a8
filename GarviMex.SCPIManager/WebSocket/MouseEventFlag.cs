namespace GarviMex.SCPIManager.WebSocket
{
    /// <summary>
    /// Mouse actions the web page sends to /MouseKeyBoard as a hex Code; the values are the Win32
    /// MOUSEEVENTF flags that the host's mouse-event callback takes.
    /// </summary>
    public enum MouseEventFlag : uint
    {
        Move = 0x0001,
        LeftDown = 0x0002,
        LeftUp = 0x0004,
        RightDown = 0x0008,
        RightUp = 0x0010,
        MiddleDown = 0x0020,
        MiddleUp = 0x0040,
        Wheel = 0x0800,
        Absolute = 0x8000,
    }
}
