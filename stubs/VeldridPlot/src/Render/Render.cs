// Stand-in for the GPU plot library's render core (Veldrid.Common.VeldridRender): every drawable item
// of a scene, the lists a VeldridControl keeps them in, and the paint context mapping virtual
// coordinates to pixels. Drawing is plain GDI+.
using System.Collections;
using System.Diagnostics;
using Veldrid.Common.Button;
using Veldrid.Common.Primitive;

namespace Veldrid.Common.VeldridRender
{
    /// <summary>An item a VeldridControl draws: a series, an axis, a cursor or an overlay.</summary>
    public abstract class Renderable : IDisposable
    {
        protected Renderable(IVeldridContent content)
        {
            Content = content ?? throw new ArgumentNullException(nameof(content));
        }

        public IVeldridContent Content { get; }

        public object Tag { get; set; }

        /// <summary>Drawing order inside its list: higher is drawn later (on top).</summary>
        public int ZIndex { get; set; }

        public bool Visibily { get; set; } = true;

        /// <summary>Intensity 0..100: the opacity the item is drawn with.</summary>
        public float Brightness { get; set; } = 100;

        public VirtualRange LineRange => Content.Range;

        internal bool IsDisposed { get; private set; }

        internal abstract void Render(RenderContext context);

        /// <summary>The part of this item under a virtual point that takes the pointer, if any.</summary>
        internal virtual IPointerTarget HitTest(PointF point, RenderContext layout) => null;

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            OnDispose();
        }

        protected virtual void OnDispose() { }
    }

    /// <summary>
    /// A list of scene items that the acquisition thread may change while the UI thread paints:
    /// every call locks, enumeration walks a snapshot.
    /// </summary>
    public sealed class RenderList<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> _Items = new List<T>();
        private readonly object _Lock = new object();

        public int Count { get { lock (_Lock) return _Items.Count; } }

        public T this[int index] { get { lock (_Lock) return _Items[index]; } }

        public void Add(T item)
        {
            if (item == null) return;
            lock (_Lock) _Items.Add(item);
        }

        public bool Remove(T item)
        {
            if (item == null) return false;
            lock (_Lock) return _Items.Remove(item);
        }

        public int RemoveAll(Predicate<T> match)
        {
            lock (_Lock) return _Items.RemoveAll(match);
        }

        public bool Contains(T item)
        {
            lock (_Lock) return _Items.Contains(item);
        }

        public void Clear()
        {
            lock (_Lock) _Items.Clear();
        }

        public T[] ToArray()
        {
            lock (_Lock) return _Items.ToArray();
        }

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)ToArray()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One paint (or one hit test): the Graphics and the mapping of the virtual range.</summary>
    internal sealed class RenderContext
    {
        private static readonly Dictionary<(string, float, FontStyle), Font> Fonts = new Dictionary<(string, float, FontStyle), Font>();

        internal RenderContext(Graphics graphics, RectangleF area, VirtualRange range, Size clientSize)
        {
            Graphics = graphics;
            Area = area;
            Range = range;
            ClientSize = clientSize;
        }

        /// <summary>Null for a hit test.</summary>
        internal Graphics Graphics { get; }

        /// <summary>The pixel rectangle the virtual range maps onto.</summary>
        internal RectangleF Area { get; }

        internal VirtualRange Range { get; }

        internal Size ClientSize { get; }

        internal static RenderContext ForLayout(IVeldridContent content)
        {
            var area = content is VeldridContent c ? c.CurrentArea : new RectangleF(0, 0, Math.Max(1, content.WindowSize.Width), Math.Max(1, content.WindowSize.Height));
            return new RenderContext(null, area, content.Range, content.WindowSize);
        }

        internal float X(double x) => Clip(Area.Left + (x - Range.MinX) / Range.XLenght * Area.Width);

        internal float Y(double y) => Clip(Area.Top + (Range.MaxY - y) / Range.YLenght * Area.Height);

        internal PointF ToPixel(PointF point) => new PointF(X(point.X), Y(point.Y));

        internal PointF ToVirtual(PointF pixel) => new PointF(
            Range.MinX + (pixel.X - Area.Left) / Area.Width * Range.XLenght,
            Range.MaxY - (pixel.Y - Area.Top) / Area.Height * Range.YLenght);

        /// <summary>Virtual units per pixel along X and Y.</summary>
        internal float UnitsPerPixelX => Range.XLenght / Math.Max(1f, Area.Width);

        internal float UnitsPerPixelY => Range.YLenght / Math.Max(1f, Area.Height);

        /// <summary>A colour at an intensity of 0..100 (applied to its opacity).</summary>
        internal static Color Dim(Color color, float brightness)
        {
            var factor = Math.Max(0f, Math.Min(100f, float.IsNaN(brightness) ? 100f : brightness)) / 100f;
            return Color.FromArgb((int)(color.A * factor), color.R, color.G, color.B);
        }

        /// <summary>A font by family name, or the default sans-serif family when the name is not installed.</summary>
        internal static Font Font(string name, float size, FontStyle style = FontStyle.Regular)
        {
            size = size > 0 ? size : 9f;
            var key = (name ?? "", size, style);
            lock (Fonts)
            {
                if (Fonts.TryGetValue(key, out var font)) return font;
                var family = FontFamily.Families.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) ?? FontFamily.GenericSansSerif;
                font = new Font(family, size, style, GraphicsUnit.Pixel);
                Fonts[key] = font;
                return font;
            }
        }

        // GDI+ fails on coordinates far outside the device; values off the plot are drawn at a far
        // but finite place.
        private static float Clip(double value) => (float)(double.IsNaN(value) ? -100000 : Math.Max(-100000, Math.Min(100000, value)));

        /// <summary>Draws one item, leaving the others drawable when it fails.</summary>
        internal void Draw(Renderable item)
        {
            if (item == null || item.IsDisposed || !item.Visibily) return;
            var state = Graphics.Save();
            try
            {
                item.Render(this);
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"Veldrid.Plot: drawing {item.GetType().Name} failed: {ex}");
            }
            finally
            {
                Graphics.Restore(state);
            }
        }
    }
}

namespace Veldrid.Common.Message
{
    /// <summary>What is under the pointer: its place in pixels and in virtual coordinates.</summary>
    internal readonly struct PointerMessage
    {
        internal PointerMessage(PointF pixel, PointF point)
        {
            Pixel = pixel;
            Point = point;
        }

        internal PointF Pixel { get; }

        /// <summary>Virtual coordinates.</summary>
        internal PointF Point { get; }
    }
}

namespace Veldrid.Common.Button
{
    using Veldrid.Common.Message;

    /// <summary>A part of a scene item that can be pressed, dragged and released.</summary>
    internal interface IPointerTarget
    {
        void PointerDown(PointerMessage message);

        void PointerMove(PointerMessage message);

        void PointerUp(PointerMessage message);

        void PointerDoubleClick(PointerMessage message);
    }
}
