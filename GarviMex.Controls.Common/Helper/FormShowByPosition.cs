namespace GarviMex.Controls.Common.Helper
{
    public static class FormShowByPosition
    {
        /// <summary>
        /// Shows the form modally at the location it was given, moved so that it lies wholly on
        /// the screen that holds that location.
        /// </summary>
        public static DialogResult ShowDialogByPosition(this Form form)
        {
            form.StartPosition = FormStartPosition.Manual;
            var area = Screen.FromPoint(form.Location).WorkingArea;
            int x = Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width));
            int y = Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height));
            form.Location = new Point(x, y);
            return form.ShowDialog();
        }
    }
}
