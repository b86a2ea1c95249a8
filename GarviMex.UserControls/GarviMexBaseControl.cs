namespace GarviMex.UserControls
{
    /// <summary>
    /// Base of the owner-drawn controls: painted by the control itself, double buffered, with a
    /// transparent background allowed.
    /// </summary>
    public class GarviMexBaseControl : Control
    {
        public GarviMexBaseControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
