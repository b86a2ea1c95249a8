using System.Runtime.InteropServices;

namespace GarviMex.Controls.Common.APIs
{
    /// <summary>
    /// The user32 calls the controls make. On Windows they go to user32.dll; elsewhere (Mono on
    /// Linux has no user32) each wrapper answers from the managed controls instead, so callers
    /// need no guard of their own.
    /// </summary>
    public static class APIsUser32
    {
        public const int GWL_STYLE = -16;
        public const uint WS_VSCROLL = 0x00200000;
        public const uint WS_HSCROLL = 0x00100000;
        public const int LVM_FIRST = 0x1000;
        public const int LVM_SCROLL = LVM_FIRST + 20;
        public const int LVM_GETHEADER = LVM_FIRST + 31;

        private const int VK_CAPITAL = 0x14;

        /// <summary>
        /// True where user32.dll can be called; cleared for good after the first failed call.
        /// </summary>
        internal static bool Native { get; private set; } = Environment.OSVersion.Platform == PlatformID.Win32NT;

        internal static T Call<T>(Func<T> native, Func<T> managed)
        {
            if (Native)
            {
                try
                {
                    return native();
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                    Native = false;
                }
            }
            return managed();
        }

        public static int GetWindowLong(IntPtr hWnd, int nIndex) =>
            Call(() => NativeMethods.GetWindowLong(hWnd, nIndex), () => 0);

        public static int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong) =>
            Call(() => NativeMethods.SetWindowLong(hWnd, nIndex, dwNewLong), () => 0);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam) =>
            Call(() => NativeMethods.SendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam), () => IntPtr.Zero);

        /// <summary>
        /// The window's bounds in screen coordinates.
        /// </summary>
        public static bool GetWindowRect(IntPtr hWnd, ref APIsStructs.RECT rect)
        {
            var r = rect;
            var ok = Call(() => NativeMethods.GetWindowRect(hWnd, ref r), () =>
            {
                var control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
                if (control == null) return false;
                var bounds = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
                r = new APIsStructs.RECT { left = bounds.Left, top = bounds.Top, right = bounds.Right, bottom = bounds.Bottom };
                return true;
            });
            rect = r;
            return ok;
        }

        /// <summary>
        /// The 16-bit key state as a non-negative int: bit 15 set while the key is down, bit 0
        /// while a toggle key (Caps Lock) is on.
        /// </summary>
        public static int GetKeyState(int nVirtKey) =>
            Call(() => (int)(ushort)NativeMethods.GetKeyState(nVirtKey), () =>
            {
                var modifiers = Control.ModifierKeys;
                switch ((Keys)nVirtKey)
                {
                    case Keys.ShiftKey:
                    case Keys.LShiftKey:
                    case Keys.RShiftKey:
                        return (modifiers & Keys.Shift) != 0 ? 0x8000 : 0;
                    case Keys.ControlKey:
                    case Keys.LControlKey:
                    case Keys.RControlKey:
                        return (modifiers & Keys.Control) != 0 ? 0x8000 : 0;
                    case Keys.Menu:
                    case Keys.LMenu:
                    case Keys.RMenu:
                        return (modifiers & Keys.Alt) != 0 ? 0x8000 : 0;
                    case Keys.CapsLock:
                        try { return Control.IsKeyLocked(Keys.CapsLock) ? 1 : 0; }
                        catch (NotSupportedException) { return 0; }
                    default:
                        return 0;
                }
            });

        /// <summary>
        /// Sends a key stroke to the system. Without user32 there is no system input queue to
        /// write to and the stroke is dropped.
        /// </summary>
        public static void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo) =>
            Call(() => { NativeMethods.keybd_event(bVk, bScan, dwFlags, (UIntPtr)dwExtraInfo); return 0; }, () => 0);

        private static class NativeMethods
        {
            [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
            public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

            [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
            public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetWindowRect(IntPtr hWnd, ref APIsStructs.RECT lpRect);

            [DllImport("user32.dll")]
            public static extern short GetKeyState(int nVirtKey);

            [DllImport("user32.dll")]
            public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
        }
    }
}
