using System.ComponentModel;

namespace GarviMex.UILibrary.Containers
{
    /// <summary>
    /// An etched line that splits a panel into an upper and a lower part (or left and right when
    /// it is taller than wide): a line in <see cref="DarkColor"/> with one in
    /// <see cref="LightColor"/> beside it when there is room.
    /// </summary>
    public class UUVerticalSplitLine : Control
    {
        public UUVerticalSplitLine()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public UUVerticalSplitLine(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Color DarkColor { get; set; } = Color.FromArgb(53, 54, 58);

        public Color LightColor { get; set; } = Color.White;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using var dark = new Pen(DarkColor);
            using var light = new Pen(LightColor);
            if (Width >= Height)
            {
                e.Graphics.DrawLine(dark, 0, 0, Width, 0);
                if (Height > 1) e.Graphics.DrawLine(light, 0, 1, Width, 1);
            }
            else
            {
                e.Graphics.DrawLine(dark, 0, 0, 0, Height);
                if (Width > 1) e.Graphics.DrawLine(light, 1, 0, 1, Height);
            }
        }
    }
}
