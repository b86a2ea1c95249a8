using System.Runtime.InteropServices;

namespace PDFViewer;

/// <summary>
/// The Win32 calls of the viewer.
/// </summary>
internal static class NativeMethods
{
    private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Puts a message into the queue of the window's thread and returns at once; the window's
    /// WndProc gets it later. Under Mono (no user32) the message goes the same way through the
    /// window's own message loop: queued with BeginInvoke, then handed to the control's WndProc.
    /// </summary>
    public static bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam)
    {
        if (!IsMono) return PostMessageW(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);

        var control = Control.FromHandle(hWnd);
        if (control == null || control.IsDisposed) return false;
        control.BeginInvoke(new Action(() =>
        {
            if (control.IsDisposed) return;
            var m = Message.Create(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
            control.WindowTarget.OnMessage(ref m);
        }));
        return true;
    }

    [DllImport("user32.dll", EntryPoint = "PostMessageW")]
    private static extern bool PostMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
}
