// Stand-in for the GPU plot library's shared types (Veldrid.Common): the scene a VeldridControl shows
// (IVeldridContent), positions, touch regions and paddings. Coordinates are "virtual": the range
// (by default X 0..10000, Y -4000..4000) maps onto the whole control.
using Veldrid.Common.Primitive;

namespace Veldrid.Common
{
    /// <summary>Where a cursor or axis sits on the plot area.</summary>
    public enum Position
    {
        Left,
        Top,
        Right,
        Bottom,
        Middle,
        Position0,
        Position1,
        Position2,
        Position3,
    }

    /// <summary>Space around an item, in pixels.</summary>
    public struct Padding
    {
        public Padding(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    /// <summary>The scene of one VeldridControl: its virtual range and window size.</summary>
    public interface IVeldridContent
    {
        /// <summary>The virtual range shown, shared by every plot of the scene.</summary>
        VirtualRange Range { get; }

        /// <summary>The size of the control in pixels.</summary>
        Size WindowSize { get; }

        void SetLineRange(int minX, int maxX, int minY, int maxY);

        /// <summary>Raised after each frame is drawn; the sender is the content.</summary>
        event EventHandler RenderEventHandler;
    }

    internal sealed class VeldridContent : IVeldridContent
    {
        public VirtualRange Range { get; } = new VirtualRange(0, 10000, -4000, 4000);

        public Size WindowSize { get; internal set; }

        /// <summary>The pixel rectangle the virtual range was last drawn into.</summary>
        internal RectangleF PlotArea { get; set; }

        public event EventHandler RenderEventHandler;

        public void SetLineRange(int minX, int maxX, int minY, int maxY) => Range.Set(minX, maxX, minY, maxY);

        internal void RaiseRendered() => RenderEventHandler?.Invoke(this, EventArgs.Empty);

        /// <summary>The plot area to map with: the last one drawn, else the whole window.</summary>
        internal RectangleF CurrentArea
        {
            get
            {
                if (PlotArea.Width > 0 && PlotArea.Height > 0) return PlotArea;
                return new RectangleF(0, 0, Math.Max(1, WindowSize.Width), Math.Max(1, WindowSize.Height));
            }
        }
    }
}

namespace Veldrid.Common.Primitive
{
    /// <summary>A virtual range: the coordinates plots use, mapped onto the plot area.</summary>
    public sealed class VirtualRange
    {
        internal VirtualRange(float minX, float maxX, float minY, float maxY)
        {
            Set(minX, maxX, minY, maxY);
        }

        public float MinX { get; private set; }
        public float MaxX { get; private set; }
        public float MinY { get; private set; }
        public float MaxY { get; private set; }
        public float XLenght => MaxX - MinX;
        public float YLenght => MaxY - MinY;

        internal void Set(float minX, float maxX, float minY, float maxY)
        {
            if (maxX <= minX || maxY <= minY) throw new ArgumentException("The range must not be empty.");
            MinX = minX;
            MaxX = maxX;
            MinY = minY;
            MaxY = maxY;
        }
    }

    /// <summary>
    /// Several equal images in one texture: a square grid of cells, filled row by row. The grid is
    /// as wide as needed for the number of cells the owner reserves.
    /// </summary>
    internal sealed class TextureAtlas
    {
        private readonly BitmapTexture _Texture;
        private readonly int _Columns;

        internal TextureAtlas(BitmapTexture texture, int reservedCells)
        {
            _Texture = texture;
            _Columns = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Math.Max(1, reservedCells))));
        }

        internal Size CellSize => _Texture?.Bitmap == null ? Size.Empty : new Size(_Texture.Width / _Columns, _Texture.Height / _Columns);

        internal Rectangle Cell(int index)
        {
            var size = CellSize;
            return new Rectangle(index % _Columns * size.Width, index / _Columns * size.Height, size.Width, size.Height);
        }

        internal void Draw(Graphics g, int index, RectangleF target)
        {
            if (_Texture?.Bitmap == null || index < 0 || index >= _Columns * _Columns) return;
            g.DrawImage(_Texture.Bitmap, target, Cell(index), GraphicsUnit.Pixel);
        }
    }
}
