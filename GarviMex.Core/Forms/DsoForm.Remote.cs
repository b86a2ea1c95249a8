using System.Drawing.Imaging;
using System.Reflection;

namespace GarviMex
{
    /// <summary>
    /// The main window under remote control (the web panel's remote screen): its picture, and mouse
    /// buttons and keys given to it as the window messages a real mouse and keyboard produce,
    /// delivered to the control under the pointer or the focused control.
    /// </summary>
    public partial class DsoForm
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;

        // Win32 mouse-event flags of the remote mouse (MOUSEEVENTF_*) and their window messages.
        private static readonly (uint Flag, int Message, int Buttons)[] _MouseMessages =
        {
            (0x0002, WM_LBUTTONDOWN, 0x01), (0x0004, WM_LBUTTONUP, 0),
            (0x0008, WM_RBUTTONDOWN, 0x02), (0x0010, WM_RBUTTONUP, 0),
            (0x0020, WM_MBUTTONDOWN, 0x10), (0x0040, WM_MBUTTONUP, 0),
        };

        private static readonly MethodInfo _WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        private Point _RemotePointer;
        private Control _RemotePressed;

        /// <summary>The window's client area as a PNG image, base64; empty while it is not shown.</summary>
        public string CaptureScreenBase64()
        {
            if (IsDisposed || !IsHandleCreated) return "";
            if (InvokeRequired) return (string)Invoke(new Func<string>(CaptureScreenBase64));
            using var bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            using (var graphics = Graphics.FromImage(bitmap)) Render(this, graphics);
            using var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            return Convert.ToBase64String(stream.ToArray());
        }

        /// <summary>
        /// Paints <paramref name="control"/>'s client area and then its visible children (the bottom
        /// one first) at their places in this window's client area.
        /// </summary>
        private void Render(Control control, Graphics graphics)
        {
            var origin = PointToClient(control.PointToScreen(Point.Empty));
            var state = graphics.Save();
            graphics.TranslateTransform(origin.X, origin.Y);
            graphics.IntersectClip(control.ClientRectangle);
            var e = new PaintEventArgs(graphics, control.ClientRectangle);
            InvokePaintBackground(control, e);
            InvokePaint(control, e);
            graphics.Restore(state);
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                if (control.Controls[i].Visible) Render(control.Controls[i], graphics);
            }
        }

        /// <summary>Moves the remote pointer to (<paramref name="x"/>, <paramref name="y"/>) of the picture (client coordinates).</summary>
        public void RemoteMouseMove(int x, int y) => _RemotePointer = new Point(x, y);

        /// <summary>
        /// A remote mouse button (Win32 mouse-event flags): pressed on the control under the pointer,
        /// released on the control it was pressed on, which then takes it as a click.
        /// </summary>
        public void RemoteMouseEvent(uint flags)
        {
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                Invoke(new Action<uint>(RemoteMouseEvent), flags);
                return;
            }
            foreach (var (flag, message, buttons) in _MouseMessages)
            {
                if ((flags & flag) == 0) continue;
                bool down = buttons != 0;
                // A release without a press (the web panel sends the release twice) goes nowhere.
                var target = down ? ControlAt(_RemotePointer) : _RemotePressed;
                if (target == null) continue;
                var point = target.PointToClient(PointToScreen(_RemotePointer));
                _RemotePressed = down ? target : null;
                SendMessage(target, message, buttons, (point.Y << 16) | (point.X & 0xFFFF));
            }
        }

        /// <summary>A remote key (virtual-key code) pressed (<paramref name="state"/> 0) or released (2) on the focused control.</summary>
        public void RemoteKey(byte key, int state)
        {
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                Invoke(new Action<byte, int>(RemoteKey), key, state);
                return;
            }
            Control target = this;
            while (target is ContainerControl container && container.ActiveControl != null) target = container.ActiveControl;
            SendMessage(target, state == 2 ? WM_KEYUP : WM_KEYDOWN, key, state == 2 ? unchecked((int)0xC0000001) : 1);
        }

        /// <summary>The innermost visible, enabled control at a point of the client area.</summary>
        private Control ControlAt(Point point)
        {
            Control control = this;
            while (control.GetChildAtPoint(control.PointToClient(PointToScreen(point)), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Disabled) is Control child)
                control = child;
            return control;
        }

        private static void SendMessage(Control target, int message, int wParam, int lParam)
        {
            var m = Message.Create(target.Handle, message, new IntPtr(wParam), new IntPtr(lParam));
            _WndProc.Invoke(target, new object[] { m });
        }
    }
}
