using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace GarviMex.Controls.Common.Helper
{
    public static class GraphicsExtension
    {
        /// <summary>
        /// Switches anti-aliased drawing on (true) or back to the plain default (false).
        /// </summary>
        public static void SetSmoothMode(this Graphics g, bool smooth)
        {
            if (smooth)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
            }
            else
            {
                g.SmoothingMode = SmoothingMode.Default;
                g.PixelOffsetMode = PixelOffsetMode.Default;
                g.TextRenderingHint = TextRenderingHint.SystemDefault;
            }
        }
    }
}
