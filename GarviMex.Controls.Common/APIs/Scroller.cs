using System.Runtime.InteropServices;

namespace GarviMex.Controls.Common.APIs
{
    /// <summary>
    /// Native scroll bar state of a window, read for custom scroll bars that replace the native
    /// ones. Without user32 the state is read from the managed control.
    /// </summary>
    public static class Scroller
    {
        public const uint WS_VSCROLL = APIsUser32.WS_VSCROLL;
        public const uint WS_HSCROLL = APIsUser32.WS_HSCROLL;

        private const uint SIF_ALL = 0x17;

        public enum SBOrientation
        {
            SB_HORZ = 0,
            SB_VERT = 1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        public static SCROLLINFO GetScrollInfoEx(IntPtr hWnd, SBOrientation orientation)
        {
            return APIsUser32.Call(() =>
            {
                var info = new SCROLLINFO { cbSize = (uint)Marshal.SizeOf<SCROLLINFO>(), fMask = SIF_ALL };
                GetScrollInfo(hWnd, (int)orientation, ref info);
                return info;
            }, () => ManagedScrollInfo(hWnd, orientation));
        }

        private static SCROLLINFO ManagedScrollInfo(IntPtr hWnd, SBOrientation orientation)
        {
            var info = new SCROLLINFO { cbSize = (uint)Marshal.SizeOf<SCROLLINFO>(), fMask = SIF_ALL };
            var control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            switch (control)
            {
                case ListBox listBox when orientation == SBOrientation.SB_VERT:
                    int itemHeight = Math.Max(1, listBox.ItemHeight);
                    info.nMax = Math.Max(0, listBox.Items.Count - 1);
                    info.nPage = (uint)Math.Max(1, listBox.ClientSize.Height / itemHeight);
                    info.nPos = listBox.TopIndex;
                    break;
                case ScrollableControl scrollable:
                    ScrollProperties bar = orientation == SBOrientation.SB_VERT ? scrollable.VerticalScroll : scrollable.HorizontalScroll;
                    info.nMin = bar.Minimum;
                    info.nMax = bar.Maximum;
                    info.nPage = (uint)Math.Max(0, bar.LargeChange);
                    info.nPos = bar.Value;
                    break;
            }
            info.nTrackPos = info.nPos;
            return info;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetScrollInfo(IntPtr hWnd, int fnBar, ref SCROLLINFO lpsi);
    }
}
