namespace GarviMex.Core.Helper
{
    /// <summary>
    /// The ASCII name of a character code: the control codes by their abbreviations (NUL, LF, CR,
    /// ...), "SP" for the space, printable characters as themselves; empty outside ASCII.
    /// </summary>
    public static class ASCIIConverter
    {
        private static readonly string[] _ControlNames =
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US",
        };

        public static string GetASCIIStr(char c)
        {
            if (c < 0x20) return _ControlNames[c];
            if (c == 0x20) return "SP";
            if (c == 0x7F) return "DEL";
            return c < 0x7F ? c.ToString() : string.Empty;
        }
    }
}
