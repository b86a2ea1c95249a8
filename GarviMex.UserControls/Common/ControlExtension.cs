namespace GarviMex.UserControls.Common
{
    public static class ControlExtension
    {
        /// <summary>
        /// Sets the control's margin sides; a side given as -1 keeps its value.
        /// </summary>
        public static void SetMarginValue(this Control control, int left, int top, int right, int bottom)
        {
            var m = control.Margin;
            control.Margin = new Padding(left < 0 ? m.Left : left, top < 0 ? m.Top : top, right < 0 ? m.Right : right, bottom < 0 ? m.Bottom : bottom);
        }
    }
}
