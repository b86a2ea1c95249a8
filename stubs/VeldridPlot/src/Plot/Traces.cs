// Stand-in for the GPU plot library's trace plots (Veldrid.Common.Plot): analog traces with segment
// stacking and persistence, the UPO/DPX persistence image, math traces and the eye diagram. Drawn with
// GDI+: sample j of a row is at x = HorizontalOffset + (j - SkipCount) / SampleRate and
// y = value / ValueScale + ValueOffset (virtual coordinates).
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    /// <summary>How the rows of a segmented trace are laid out.</summary>
    public sealed class StackConfig
    {
        public StackingMode StackingMode { get; set; } = StackingMode.Off;

        /// <summary>Pixels each stacked row is shifted right.</summary>
        public float XOffset { get; set; }

        /// <summary>Pixels each stacked row is shifted up.</summary>
        public float YOffset { get; set; }
    }

    internal static class TraceDrawer
    {
        /// <summary>Whether a value can be drawn (math marks gaps with float.MinValue).</summary>
        internal static bool Drawable(float value) => !float.IsNaN(value) && !float.IsInfinity(value) && Math.Abs(value) < 1e30f;

        /// <summary>Draws samples [start, start + count) of data as one trace.</summary>
        internal static void Draw(RenderContext context, Pen pen, float[] data, int start, int count, Func<int, float> x, Func<float, float> y,
            LineStyle style, PointF shift = default)
        {
            var g = context.Graphics;
            var run = new List<PointF>();
            bool dots = style == LineStyle.Dot, steps = style == LineStyle.Vertical;
            int end = Math.Min(data.Length, start + count);
            for (int i = Math.Max(0, start); i < end; i++)
            {
                var value = data[i];
                if (!Drawable(value))
                {
                    LineDrawer.DrawRun(g, pen, run, dots, steps);
                    run.Clear();
                    continue;
                }
                run.Add(new PointF(context.X(x(i)) + shift.X, context.Y(y(value)) + shift.Y));
            }
            LineDrawer.DrawRun(g, pen, run, dots, steps);
        }

        internal static Pen TracePen(Color color, LineStyle style, bool focused) =>
            LineDrawer.Pen(color, style == LineStyle.H1 ? 1f : focused ? 2f : 1.5f);

        internal static void Smooth(Graphics g, LineStyle style) =>
            g.SmoothingMode = style is LineStyle.Antialias or LineStyle.Linear ? SmoothingMode.AntiAlias : SmoothingMode.None;
    }

    /// <summary>
    /// An analog channel trace. Points holds rows of DrawLength samples (segments); with UseCache the
    /// traces of every frame are kept (persistence) until ClearCache.
    /// </summary>
    public class AnalogPlot : BasePlot
    {
        private readonly int _MaxPoints;
        private readonly int _MaxSegments;
        private Bitmap _Cache;

        /// <param name="maxPoints">Most samples drawn per frame.</param>
        /// <param name="maxSegments">Most rows (segments) drawn per frame.</param>
        /// <param name="labelWidth">Label box width; the GDI+ renderer sizes labels by their text.</param>
        /// <param name="labelHeight">Label box height; the GDI+ renderer sizes labels by their text.</param>
        public AnalogPlot(IVeldridContent content, uint maxPoints, uint maxSegments, int labelWidth, int labelHeight) : base(content, true)
        {
            _MaxPoints = (int)Math.Min(int.MaxValue, maxPoints);
            _MaxSegments = (int)Math.Max(1, Math.Min(int.MaxValue, maxSegments));
        }

        public float[] Points { get; set; } = new float[0];

        /// <summary>Samples per row.</summary>
        public int DrawLength { get; set; }

        /// <summary>Samples skipped at the start of each row.</summary>
        public int SkipCount { get; set; }

        public float ValueScale { get; set; } = 1;

        public float ValueOffset { get; set; }

        /// <summary>Show "No Data" when there is nothing to draw.</summary>
        public bool NoDataVisibily { get; set; }

        public bool UseCache { get; set; }

        public bool SegementActive { get; set; }

        public StackConfig StackConfig { get; } = new StackConfig();

        public void ClearCache()
        {
            lock (this)
            {
                _Cache?.Dispose();
                _Cache = null;
            }
        }

        internal override void RenderData(RenderContext context)
        {
            var points = Points ?? new float[0];
            int length = DrawLength;
            int rows = length > 0 ? Math.Min(_MaxSegments, Math.Min(points.Length, _MaxPoints) / length) : 0;
            if (rows == 0)
            {
                if (NoDataVisibily)
                {
                    TextDrawer.Draw(context.Graphics, "No Data", RenderContext.Font(null, FontSize), DrawColor,
                        new PointF(context.Area.Left + context.Area.Width / 2, context.Y(VerticalOffset)), HorizontalAlignment.Center, VerticalAlignment.Middle);
                }
                if (UseCache) DrawCache(context);
                return;
            }
            if (UseCache)
            {
                lock (this)
                {
                    var size = context.ClientSize;
                    if (_Cache == null || _Cache.Size != size)
                    {
                        _Cache?.Dispose();
                        _Cache = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
                    }
                    using var g = Graphics.FromImage(_Cache);
                    DrawRows(new RenderContext(g, context.Area, context.Range, size), points, rows, length);
                }
                DrawCache(context);
            }
            else
            {
                DrawRows(context, points, rows, length);
            }
        }

        private void DrawCache(RenderContext context)
        {
            lock (this)
            {
                if (_Cache != null) context.Graphics.DrawImageUnscaled(_Cache, 0, 0);
            }
        }

        private void DrawRows(RenderContext context, float[] points, int rows, int length)
        {
            var g = context.Graphics;
            TraceDrawer.Smooth(g, LineStyle);
            using var pen = TraceDrawer.TracePen(DrawColor, LineStyle, IsFocused);
            var mode = StackConfig.StackingMode;
            var rate = SampleRate > 0 ? SampleRate : 1;
            var scale = ValueScale != 0 ? ValueScale : 1;
            for (int row = mode == StackingMode.Flat ? rows - 1 : 0; row < rows; row++)
            {
                int start = row * length;
                Func<float, float> y = v => v / scale + ValueOffset;
                var shift = PointF.Empty;
                if (mode == StackingMode.Stacking)
                {
                    shift = new PointF(row * StackConfig.XOffset, -row * StackConfig.YOffset);
                }
                else if (mode == StackingMode.Parallel && rows > 1)
                {
                    // Row r keeps its shape, compressed into the r-th of `rows` equal bands.
                    var range = context.Range;
                    float band = range.YLenght / rows, center = range.MaxY - band * (row + 0.5f), mid = (range.MaxY + range.MinY) / 2;
                    y = v => (v / scale + ValueOffset - mid) / rows + center;
                }
                TraceDrawer.Draw(context, pen, points, start + SkipCount, length - SkipCount, i => HorizontalOffset + (i - start - SkipCount) / rate, y, LineStyle, shift);
            }
        }

        protected override void OnDispose() => ClearCache();
    }

    /// <summary>
    /// The UPO (DPX) persistence image of up to two analog channels: width × height hit counts per
    /// channel, drawn in the channels' colours with the count range MinValue..MaxValue as intensity.
    /// </summary>
    public class UPOPlot : Renderable
    {
        private readonly int _Width;
        private readonly int _Height;
        private byte[] _Data = new byte[0];

        public UPOPlot(IVeldridContent content, int width, int height, int channelCount) : base(content)
        {
            _Width = Math.Max(1, width);
            _Height = Math.Max(1, height);
            Colors = new Color[Math.Max(1, channelCount)];
        }

        public Color[] Colors { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; } = 255;
        public int ChOnCount { get; set; } = 1;
        public int ChIndex1 { get; set; }
        public int ChIndex2 { get; set; }
        /// <summary>Columns of the image that hold data (stretched over the plot width).</summary>
        public int DrawWidth { get; set; }

        /// <summary>Copies length bytes starting at data: the hit counts, one width × height plane per channel on.</summary>
        public unsafe void SetData(ref byte data, uint length)
        {
            var copy = new byte[length];
            fixed (byte* source = &data) Marshal.Copy((IntPtr)source, copy, 0, (int)length);
            _Data = copy;
        }

        internal override void Render(RenderContext context)
        {
            var data = _Data;
            int plane = _Width * _Height;
            int planes = Math.Min(Math.Max(1, ChOnCount), data.Length / plane);
            int columns = DrawWidth > 0 ? Math.Min(DrawWidth, _Width) : _Width;
            if (planes == 0) return;
            var pixels = new int[columns * _Height];
            float span = Math.Max(1, MaxValue - MinValue);
            for (int p = 0; p < planes; p++)
            {
                int channel = p == 0 ? ChIndex1 : ChIndex2;
                var color = Colors != null && channel >= 0 && channel < Colors.Length ? Colors[channel] : Color.White;
                for (int row = 0; row < _Height; row++)
                {
                    for (int col = 0; col < columns; col++)
                    {
                        int hits = data[p * plane + row * _Width + col];
                        if (hits <= MinValue) continue;
                        int alpha = (int)(255 * Math.Min(1f, (hits - MinValue) / span));
                        int index = row * columns + col;
                        var old = Color.FromArgb(pixels[index]);
                        if (old.A >= alpha) continue;
                        pixels[index] = RenderContext.Dim(Color.FromArgb(alpha, color), Brightness).ToArgb();
                    }
                }
            }
            using var bitmap = new Bitmap(columns, _Height, PixelFormat.Format32bppArgb);
            var locked = bitmap.LockBits(new Rectangle(0, 0, columns, _Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int row = 0; row < _Height; row++) Marshal.Copy(pixels, row * columns, locked.Scan0 + row * locked.Stride, columns);
            bitmap.UnlockBits(locked);
            context.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            context.Graphics.DrawImage(bitmap, context.Area);
        }
    }

    /// <summary>A math channel trace, or (FFT) its normal, max-hold, min-hold and average lines.</summary>
    public class MathPlot : BasePlot
    {
        private float[][] _Lines = { new float[0] };
        private bool[] _Visible = { true, true, true, true };

        public MathPlot(IVeldridContent content) : base(content, true) { }

        /// <summary>Colours of the four FFT lines.</summary>
        public Color[] Colors { get; set; } = { Color.Yellow, Color.Red, Color.Blue, Color.LightGreen };

        public void SetDatas(float[] data) => _Lines = new[] { data ?? new float[0] };

        public void SetAllLinesDatas(float[] normal, float[] maxHold, float[] minHold, float[] average) =>
            _Lines = new[] { normal, maxHold, minHold, average }.Select(x => x ?? new float[0]).ToArray();

        public void SetVisiblities(bool normal, bool maxHold, bool minHold, bool average) =>
            _Visible = new[] { normal, maxHold, minHold, average };

        internal override void RenderData(RenderContext context)
        {
            var lines = _Lines;
            var rate = SampleRate > 0 ? SampleRate : 1;
            TraceDrawer.Smooth(context.Graphics, LineStyle);
            for (int n = 0; n < lines.Length; n++)
            {
                if (lines.Length > 1 && !(n < _Visible.Length && _Visible[n])) continue;
                var color = lines.Length > 1 && Colors != null && n < Colors.Length ? Colors[n] : Color;
                using var pen = TraceDrawer.TracePen(RenderContext.Dim(color, Brightness), LineStyle, IsFocused);
                TraceDrawer.Draw(context, pen, lines[n], 0, lines[n].Length, i => HorizontalOffset + i / rate, v => v, LineStyle);
            }
        }
    }

    /// <summary>An eye diagram: a width × height density image drawn over the plot area.</summary>
    public class EyePlot : BasePlot
    {
        private readonly uint _MaxWidth;
        private readonly uint _MaxHeight;
        private Bitmap _Image;

        public EyePlot(IVeldridContent content, uint maxWidth, uint maxHeight, bool withMarker) : base(content, withMarker)
        {
            _MaxWidth = maxWidth;
            _MaxHeight = maxHeight;
        }

        public Color TextColor { get; set; } = Color.White;

        public void SetData(float[] data, uint width, uint height)
        {
            if (data == null || width == 0 || height == 0 || width > _MaxWidth || height > _MaxHeight || data.Length < width * height) return;
            float max = data.Where(TraceDrawer.Drawable).DefaultIfEmpty(0).Max();
            var image = new Bitmap((int)width, (int)height, PixelFormat.Format32bppArgb);
            var pixels = new int[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                float v = TraceDrawer.Drawable(data[i]) && max > 0 ? data[i] / max : 0;
                pixels[i] = v <= 0 ? 0 : Color.FromArgb((int)(55 + 200 * v), TextColor).ToArgb();
            }
            var locked = image.LockBits(new Rectangle(0, 0, (int)width, (int)height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int row = 0; row < height; row++) Marshal.Copy(pixels, row * (int)width, locked.Scan0 + row * locked.Stride, (int)width);
            image.UnlockBits(locked);
            lock (this)
            {
                _Image?.Dispose();
                _Image = image;
            }
        }

        internal override void RenderData(RenderContext context)
        {
            lock (this)
            {
                if (_Image == null) return;
                context.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                context.Graphics.DrawImage(_Image, context.Area);
            }
        }

        protected override void OnDispose()
        {
            lock (this)
            {
                _Image?.Dispose();
                _Image = null;
            }
        }
    }
}
