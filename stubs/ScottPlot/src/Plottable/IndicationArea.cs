// Stand-in for the maker's modified ScottPlot 4 (not served): the draggable level / position markers of
// namespace ScottPlot.Plottable (IndicationArea and its VL, VLArrow, VR, HT, HB kinds). A marker sits
// in the margin beside the data area at a pixel position along one axis, shows one of six images
// (in range / beyond the start / beyond the end, each plain or "full" when focused) and can be dragged.
using ScottPlot.Plottables;

namespace ScottPlot.Plottable
{
    /// <summary>Space around a marker image, in pixels.</summary>
    public struct IndicationMargin
    {
        public IndicationMargin(int left, int up, int right, int down)
        {
            Left = left;
            Up = up;
            Right = right;
            Down = down;
        }

        public int Left { get; set; }
        public int Up { get; set; }
        public int Right { get; set; }
        public int Down { get; set; }

        public static implicit operator IndicationMargin((int left, int up, int right, int down) margin) =>
            new IndicationMargin(margin.left, margin.up, margin.right, margin.down);
    }

    /// <summary>A marker at a pixel position along one axis, drawn in the margin beside the data area.</summary>
    public abstract class IndicationArea : PlottableBase, IDraggable
    {
        private const int DefaultImageSize = 16;

        private float _Position;
        private float _GrabOffset;

        protected IndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name)
        {
            Color = color;
            Label = label;
            Name = name;
            SharedAxes = sharedAxes;
            _Position = IsVertical ? dims.DataOffsetY + dims.DataHeight / 2 : dims.DataOffsetX + dims.DataWidth / 2;
        }

        public string Name { get; set; }
        public bool SharedAxes { get; set; }
        public bool IsFocused { get; set; }
        public Font LabelFont { get; set; }
        public IndicationMargin Margin { get; set; } = new IndicationMargin(0, 0, 0, 0);

        /// <summary>Images inside the limits (plain / focused), beyond the start (Up) and beyond the end (Down).</summary>
        public Bitmap UnFullBitmap { get; set; }
        public Bitmap FullBitmap { get; set; }
        public Bitmap UpBitmap { get; set; }
        public Bitmap UpFullBitmap { get; set; }
        public Bitmap DownBitmap { get; set; }
        public Bitmap DownFullBitmap { get; set; }

        /// <summary>True: dragging stays within DragLimitMin..DragLimitMax; false: within the data area.</summary>
        public bool DragFixedSize { get; set; }
        public float DragLimitMin { get; set; }
        public float DragLimitMax { get; set; }

        /// <summary>Set false by the owner while the marker, not the stored position, should drive the trace.</summary>
        public bool PosIndexEnabled { get; set; } = true;

        /// <summary>Size of the image drawn last (a plain marker is 16 × 16).</summary>
        public int _IndicationImageWidth = DefaultImageSize;
        public int _IndicationImageHeight = DefaultImageSize;

        public event EventHandler Dragged;
        public event EventHandler MouseDown;
        public event EventHandler MouseUp;

        /// <summary>True when the marker moves along the Y axis (its position is a Y pixel).</summary>
        protected abstract bool IsVertical { get; }

        /// <summary>First pixel of the data area along the marker's axis.</summary>
        public float LimitMin => Dimensions is { } d ? (IsVertical ? d.DataOffsetY : d.DataOffsetX) : 0;

        /// <summary>Last pixel of the data area along the marker's axis.</summary>
        public float LimitMax => Dimensions is { } d ? (IsVertical ? d.DataOffsetY + d.DataHeight : d.DataOffsetX + d.DataWidth) : 0;

        private PlotDimensions Dimensions => Owner?.GetSettings(false).GetPlotDimensions();

        /// <summary>Puts the marker at a pixel position along its axis.</summary>
        public void SetPosition(float pixel) => _Position = pixel;

        /// <summary>The marker's pixel position along its axis.</summary>
        public double GetIndicationValue() => _Position;

        /// <summary>From the position to the image centre along the marker's axis (0: the position is the centre).</summary>
        protected virtual float CenterOffset(int imageLength) => 0;

        /// <summary>The image's top-left corner for an image centred at pos (already kept within the limits).</summary>
        protected abstract PointF ImageOrigin(PlotDimensions dims, float pos, Size image);

        /// <summary>Direction the plain marker's arrow points (towards the data area).</summary>
        protected abstract PointF ArrowDirection { get; }

        private (Bitmap Image, float DrawPos) Pick(PlotDimensions dims)
        {
            float min = IsVertical ? dims.DataOffsetY : dims.DataOffsetX;
            float max = min + (IsVertical ? dims.DataHeight : dims.DataWidth);
            float anchor = _Position + CenterOffset(IsVertical ? _IndicationImageHeight : _IndicationImageWidth);
            Bitmap plain, full;
            if (anchor < min)
                (plain, full) = (UpBitmap, UpFullBitmap);
            else if (anchor > max)
                (plain, full) = (DownBitmap, DownFullBitmap);
            else
                (plain, full) = (UnFullBitmap, FullBitmap);
            var image = IsFocused ? full ?? plain : plain ?? full;
            float drawAnchor = Math.Max(min, Math.Min(max, anchor));
            return (image, drawAnchor);
        }

        private RectangleF ImageRect(PlotDimensions dims, out Bitmap image)
        {
            (image, float anchor) = Pick(dims);
            var size = image != null ? image.Size : new Size(DefaultImageSize, DefaultImageSize);
            var origin = ImageOrigin(dims, anchor, size);
            return new RectangleF(origin, size);
        }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            var rect = ImageRect(dims, out var image);
            _IndicationImageWidth = (int)rect.Width;
            _IndicationImageHeight = (int)rect.Height;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            if (image != null)
            {
                g.DrawImage(image, rect.X, rect.Y, rect.Width, rect.Height);
                return;
            }
            // No image: an arrow in the marker colour pointing at the data area, with the label.
            var dir = ArrowDirection;
            float tipX = rect.X + rect.Width / 2 + dir.X * rect.Width / 2;
            float tipY = rect.Y + rect.Height / 2 + dir.Y * rect.Height / 2;
            Drawing.FillArrow(g, IsFocused ? Color : Drawing.WithAlpha(Color, 0.6), tipX, tipY, dir.X, dir.Y, Math.Min(rect.Width, rect.Height));
            if (!string.IsNullOrEmpty(Label))
            {
                var font = LabelFont ?? Drawing.DefaultFont;
                var size = g.MeasureString(Label, font);
                using var brush = new SolidBrush(Color.Black);
                g.DrawString(Label, font, brush, rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2);
            }
        }

        public bool IsUnderMouse(PlotDimensions dims, float x, float y)
        {
            if (!IsVisible)
                return false;
            var rect = ImageRect(dims, out _);
            rect.Inflate(2, 2);
            return rect.Contains(x, y);
        }

        public void PressAt(PlotDimensions dims, float x, float y)
        {
            _GrabOffset = (IsVertical ? y : x) - _Position;
            MouseDown?.Invoke(this, EventArgs.Empty);
        }

        public void DragTo(PlotDimensions dims, float x, float y)
        {
            float pos = (IsVertical ? y : x) - _GrabOffset;
            float min, max;
            if (DragFixedSize)
            {
                min = Math.Min(DragLimitMin, DragLimitMax);
                max = Math.Max(DragLimitMin, DragLimitMax);
            }
            else
            {
                float offset = CenterOffset(IsVertical ? _IndicationImageHeight : _IndicationImageWidth);
                min = (IsVertical ? dims.DataOffsetY : dims.DataOffsetX) - offset;
                max = min + (IsVertical ? dims.DataHeight : dims.DataWidth);
            }
            _Position = Math.Max(min, Math.Min(max, pos));
            Dragged?.Invoke(this, EventArgs.Empty);
        }

        public void Release(PlotDimensions dims, float x, float y) => MouseUp?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A level marker left of the data area (channel offset); its position is the image centre.</summary>
    public class VLIndicationArea : IndicationArea
    {
        public VLIndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name, string labelYAxis)
            : base(dims, sharedAxes, color, label, name) => LabelYAxis = labelYAxis;

        /// <summary>The source the marker stands for on the Y axis.</summary>
        public string LabelYAxis { get; set; }

        protected override bool IsVertical => true;
        protected override PointF ArrowDirection => new PointF(1, 0);

        protected override PointF ImageOrigin(PlotDimensions dims, float pos, Size image) =>
            new PointF(dims.DataOffsetX - Margin.Right - image.Width, pos - image.Height / 2f);
    }

    /// <summary>A level marker left of the data area whose position is the image's top edge (logic bits).</summary>
    public class VLArrowIndicationArea : IndicationArea
    {
        public VLArrowIndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name)
            : base(dims, sharedAxes, color, label, name)
        {
        }

        protected override bool IsVertical => true;
        protected override PointF ArrowDirection => new PointF(1, 0);
        protected override float CenterOffset(int imageLength) => imageLength / 2f;

        protected override PointF ImageOrigin(PlotDimensions dims, float pos, Size image) =>
            new PointF(dims.DataOffsetX - Margin.Right - image.Width, pos - image.Height / 2f);
    }

    /// <summary>A level marker right of the data area (trigger level).</summary>
    public class VRIndicationArea : IndicationArea
    {
        public VRIndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name)
            : base(dims, sharedAxes, color, label, name)
        {
        }

        protected override bool IsVertical => true;
        protected override PointF ArrowDirection => new PointF(-1, 0);

        protected override PointF ImageOrigin(PlotDimensions dims, float pos, Size image) =>
            new PointF(dims.DataOffsetX + dims.DataWidth + Margin.Left, pos - image.Height / 2f);
    }

    /// <summary>A position marker above the data area (trigger time).</summary>
    public class HTIndicationArea : IndicationArea
    {
        public HTIndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name)
            : base(dims, sharedAxes, color, label, name)
        {
        }

        protected override bool IsVertical => false;
        protected override PointF ArrowDirection => new PointF(0, 1);

        protected override PointF ImageOrigin(PlotDimensions dims, float pos, Size image) =>
            new PointF(pos - image.Width / 2f, dims.DataOffsetY - Margin.Down - image.Height);
    }

    /// <summary>A position marker below the data area (XY: the X source's offset).</summary>
    public class HBIndicationArea : IndicationArea
    {
        public HBIndicationArea(PlotDimensions dims, bool sharedAxes, Color color, string label, string name, string labelXAxis)
            : base(dims, sharedAxes, color, label, name) => LabelXAxis = labelXAxis;

        /// <summary>The source the marker stands for on the X axis.</summary>
        public string LabelXAxis { get; set; }

        protected override bool IsVertical => false;
        protected override PointF ArrowDirection => new PointF(0, -1);

        protected override PointF ImageOrigin(PlotDimensions dims, float pos, Size image) =>
            new PointF(pos - image.Width / 2f, dims.DataOffsetY + dims.DataHeight + Margin.Up);
    }
}
