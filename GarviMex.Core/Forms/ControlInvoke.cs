namespace GarviMex
{
    /// <summary>Work handed from another thread (acquisition, remote control) to a window's thread.</summary>
    public static class ControlInvoke
    {
        /// <summary>
        /// <see cref="Control.BeginInvoke(Delegate, object[])"/>, let go when the control's window has
        /// closed: its handle can go between a caller's check and the call.
        /// </summary>
        public static void BeginInvokeIfOpen(this Control control, Delegate method, params object[] args)
        {
            try
            {
                control.BeginInvoke(method, args);
            }
            catch (InvalidOperationException) when (!control.IsHandleCreated)
            {
                // Closed (ObjectDisposedException is an InvalidOperationException too): nothing to show.
            }
        }
    }
}
