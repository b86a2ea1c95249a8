using System.Runtime.InteropServices;

namespace GarviMex.Controls.Common.APIs
{
    public static class APIsStructs
    {
        /// <summary>
        /// Win32 RECT: edges in screen pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
