namespace GarviMex.Controls.Common.Controls
{
    /// <summary>
    /// A passing notice: a small window with a line of text near the bottom of the main window (or
    /// of the owner given) that closes by itself after some seconds and takes no focus.
    /// </summary>
    public class WeakTip
    {
        public static WeakTip Default { get; } = new WeakTip();

        /// <summary>
        /// Shows <paramref name="text"/> over <paramref name="owner"/> (the program's main window
        /// when null) for <paramref name="seconds"/> seconds, in red when <paramref name="isError"/>,
        /// at <paramref name="location"/> (screen) or centred near the bottom.
        /// </summary>
        public void Write(Control owner, string text, bool isError, Point? location, int seconds)
        {
            owner ??= Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() => Write(owner, text, isError, location, seconds)));
                return;
            }
            var label = new Label
            {
                Text = text ?? "",
                AutoSize = true,
                ForeColor = isError ? Color.FromArgb(255, 115, 48) : Color.White,
                Padding = new System.Windows.Forms.Padding(12, 8, 12, 8),
            };
            var tip = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                BackColor = Color.FromArgb(50, 55, 65),
                TopMost = true,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
            };
            tip.Controls.Add(label);
            var timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, seconds) * 1000 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                tip.Close();
            };
            tip.Shown += (s, e) =>
            {
                if (location is Point p) tip.Location = p;
                else
                {
                    var area = owner != null ? owner.RectangleToScreen(owner.ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
                    tip.Location = new Point(area.Left + (area.Width - tip.Width) / 2, area.Bottom - tip.Height - 60);
                }
                timer.Start();
            };
            if (owner is Form form) tip.Show(form);
            else tip.Show();
        }
    }
}
