namespace GarviMex.Controls.Common.Helper
{
    /// <summary>
    /// Setter helper of owner-drawn controls: stores a new property value and repaints the control.
    /// Called as ControlPropertyChanged.SetAndRefresh(this, ref field, value) or this.SetAndRefresh(ref field, value).
    /// </summary>
    public static class ControlPropertyChanged
    {
        public static void SetAndRefresh<T>(this Control control, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            control?.Refresh();
        }
    }
}
