/*
 * Signature of a Win32 window procedure: handle, message, two parameters, pointer result.
 */
namespace CSharpGL
{
    using System;

    internal delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
}
