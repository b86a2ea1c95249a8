using System.Drawing.Drawing2D;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Direction of a channel marker; the order is the order in which plots load the images
    /// (Right, RightFull, Down, DownFull, Up, UpFull), since they index them by this value.
    /// "Full" is the marker of the focused channel (filled).
    /// </summary>
    public enum IndicatorStatus
    {
        Right,
        RightFull,
        Down,
        DownFull,
        Up,
        UpFull,
        Left,
        LeftFull,
    }

    /// <summary>Rotation of the trigger marker, counter-clockwise.</summary>
    public enum IndicatorRotateAngle
    {
        AntiClockWise0,
        AntiClockWise90,
        AntiClockWise180,
        AntiClockWise270,
    }

    /// <summary>The cursor markers: cursor A/B on the vertical (V) or horizontal (H) axis, and the sync marks.</summary>
    public enum CursorIconKind
    {
        CursorAV,
        CursorBV,
        CursorAH,
        CursorBH,
        CursorSyncV,
        CursorSyncH,
    }

    /// <summary>
    /// Draws the small marker pictures of the waveform area: channel badges (a pointer with the
    /// channel's name), the trigger marker and the cursor markers, in a given colour. A factory
    /// serves the channel ids first..last.
    /// </summary>
    public class IndicatorImgFactory
    {
        private const int Size = 24;
        private readonly Enum _first;
        private readonly Enum _last;

        public IndicatorImgFactory(Enum first, Enum last)
        {
            _first = first;
            _last = last;
        }

        /// <summary>Whether id lies in this factory's channel range.</summary>
        public bool Contains(Enum id)
        {
            long v = Convert.ToInt64(id), a = Convert.ToInt64(_first), b = Convert.ToInt64(_last);
            return v >= Math.Min(a, b) && v <= Math.Max(a, b);
        }

        /// <summary>The badge of channel id pointing in the given direction.</summary>
        public Bitmap GetChannelImg(Enum id, IndicatorStatus status, Color color)
        {
            bool full = status is IndicatorStatus.RightFull or IndicatorStatus.DownFull or IndicatorStatus.UpFull or IndicatorStatus.LeftFull;
            var angle = status switch
            {
                IndicatorStatus.Down or IndicatorStatus.DownFull => 90f,
                IndicatorStatus.Left or IndicatorStatus.LeftFull => 180f,
                IndicatorStatus.Up or IndicatorStatus.UpFull => 270f,
                _ => 0f,
            };
            var bmp = new Bitmap(Size, Size);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = Pointer(angle))
            {
                if (full)
                {
                    using var brush = new SolidBrush(color);
                    g.FillPath(brush, path);
                }
                else
                {
                    using var brush = new SolidBrush(Color.FromArgb(40, 40, 40));
                    using var pen = new Pen(color, 1.5f);
                    g.FillPath(brush, path);
                    g.DrawPath(pen, path);
                }
            }
            var label = Label(id);
            using var font = new Font(FontFamily.GenericSansSerif, label.Length > 2 ? 6f : 8f, FontStyle.Bold, GraphicsUnit.Point);
            TextRenderer.DrawText(g, label, font, new Rectangle(0, 0, Size, Size), full ? Color.Black : color,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            return bmp;
        }

        /// <summary>The trigger marker ("T" in a pointer) turned by angle.</summary>
        public Bitmap GetTriggerImg(IndicatorRotateAngle angle, Color color)
        {
            var bmp = new Bitmap(Size, Size);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float degrees = angle switch
            {
                IndicatorRotateAngle.AntiClockWise90 => 270f,
                IndicatorRotateAngle.AntiClockWise180 => 180f,
                IndicatorRotateAngle.AntiClockWise270 => 90f,
                _ => 0f,
            };
            using (var path = Pointer(degrees))
            using (var brush = new SolidBrush(color))
                g.FillPath(brush, path);
            using var font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Point);
            TextRenderer.DrawText(g, "T", font, new Rectangle(0, 0, Size, Size), Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            return bmp;
        }

        /// <summary>A cursor marker: a tab with the cursor's letter (A, B) or a sync mark.</summary>
        public Bitmap GetCursorImg(CursorIconKind kind, Color color, bool full)
        {
            var bmp = new Bitmap(Size, Size);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool vertical = kind is CursorIconKind.CursorAV or CursorIconKind.CursorBV or CursorIconKind.CursorSyncV;
            using (var path = Pointer(vertical ? 90f : 0f))
            {
                if (full)
                {
                    using var brush = new SolidBrush(color);
                    g.FillPath(brush, path);
                }
                else
                {
                    using var pen = new Pen(color, 1.5f);
                    g.DrawPath(pen, path);
                }
            }
            var text = kind switch
            {
                CursorIconKind.CursorAV or CursorIconKind.CursorAH => "A",
                CursorIconKind.CursorBV or CursorIconKind.CursorBH => "B",
                _ => "S",
            };
            using var font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Point);
            TextRenderer.DrawText(g, text, font, new Rectangle(0, 0, Size, Size), full ? Color.Black : color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            return bmp;
        }

        /// <summary>The channel's short name: the id's name without a leading "CH" (CH1 → 1).</summary>
        private static string Label(Enum id)
        {
            var name = id.ToString();
            if (name.StartsWith("CH", StringComparison.OrdinalIgnoreCase) && name.Length > 2 && char.IsDigit(name[2])) name = name.Substring(2);
            return name.Length > 3 ? name.Substring(0, 3) : name;
        }

        /// <summary>A pointer shape pointing right, turned clockwise by degrees.</summary>
        private static GraphicsPath Pointer(float degrees)
        {
            var path = new GraphicsPath();
            path.AddPolygon(new[] { new PointF(1, 3), new PointF(15, 3), new PointF(23, 12), new PointF(15, 21), new PointF(1, 21) });
            using var m = new Matrix();
            m.RotateAt(degrees, new PointF(Size / 2f, Size / 2f));
            path.Transform(m);
            return path;
        }
    }
}
