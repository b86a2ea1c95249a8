// Stand-in for the GPU plot library's lane plots (Veldrid.Common.Plot): histogram bars, digital
// (logic) lanes and protocol decode lanes. Their markers come from one texture holding a grid of
// images (an atlas). Drawn with GDI+.
using System.Drawing.Drawing2D;
using System.Globalization;
using Veldrid.Common.Button;
using Veldrid.Common.Message;
using Veldrid.Common.Primitive;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    /// <summary>How the texts of a bar plot are written.</summary>
    public enum Orientation
    {
        Vertical,
        /// <summary>Bars upright, texts horizontal.</summary>
        Horizontal4Text,
    }

    /// <summary>A text placed on a bar plot (virtual coordinates).</summary>
    public sealed class CustomTextInfo
    {
        public string Text { get; set; } = "";
        public PointF Local { get; set; }
        public Color Color { get; set; } = Color.White;
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Left;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Top;
    }

    /// <summary>
    /// A lane of an atlas plot: its marker (an image of the owner's atlas, chosen from CursorImages by
    /// CursorIndex) sits on the left edge at VerticalOffset and can be dragged.
    /// </summary>
    public abstract class AtlasLane : IDropRender, IPointerTarget
    {
        private float _VerticalOffset;
        private RectangleF _LastMarker;

        public object Tag { get; set; }
        public string Label { get; set; } = "";
        public Color Color { get; set; } = Color.Yellow;
        public bool IsFocused { get; set; }
        public int ZIndex { get; set; }
        public CursorLineStyle CursorLineStyle { get; set; } = CursorLineStyle.None;
        /// <summary>Atlas cells of this lane's marker images.</summary>
        public List<int> CursorImages { get; } = new List<int>();
        public int CursorIndex { get; set; }

        public float VerticalOffset
        {
            get => _VerticalOffset;
            set
            {
                if (_VerticalOffset == value) return;
                _VerticalOffset = value;
                VerticalOffsetChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<float> VerticalOffsetChanged;
        public event EventHandler<PointF> Dragged;
        public event EventHandler<PointF> MouseDown;
        public event EventHandler<PointF> MouseUp;

        private bool _Held;

        internal void DrawMarker(RenderContext context, TextureAtlas atlas, Color color)
        {
            var g = context.Graphics;
            float y = context.Y(VerticalOffset);
            var dash = CursorPlot.LineDash(CursorLineStyle, _Held);
            if (dash != null)
            {
                using var pen = LineDrawer.Pen(color, 1f, dash.Value);
                g.DrawLine(pen, context.Area.Left, y, context.Area.Right, y);
            }
            var cell = atlas.CellSize;
            var size = cell.IsEmpty ? new SizeF(10, 10) : cell;
            _LastMarker = new RectangleF(context.Area.Left, y - size.Height / 2, size.Width, size.Height);
            if (CursorIndex >= 0 && CursorIndex < CursorImages.Count && !cell.IsEmpty) atlas.Draw(g, CursorImages[CursorIndex], _LastMarker);
            else
            {
                using var brush = new SolidBrush(color);
                g.FillRectangle(brush, _LastMarker);
            }
        }

        internal bool Hit(RenderContext layout, PointF point)
        {
            var rect = _LastMarker;
            rect.Inflate(3, 3);
            return rect.Contains(layout.ToPixel(point));
        }

        void IPointerTarget.PointerDown(PointerMessage message)
        {
            _Held = true;
            MouseDown?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerMove(PointerMessage message) => Dragged?.Invoke(this, message.Point);

        void IPointerTarget.PointerUp(PointerMessage message)
        {
            _Held = false;
            MouseUp?.Invoke(this, message.Point);
        }

        void IPointerTarget.PointerDoubleClick(PointerMessage message) { }
    }

    /// <summary>One histogram: bars of Datas from Start, Width apart, up from BaseValue.</summary>
    public sealed class BarChPlot : AtlasLane
    {
        public float Start { get; set; }
        public float Width { get; set; } = 1;
        public double[,] Datas { get; set; }
        public Color BarColor { get; set; } = Color.Yellow;
        public Color BorderColor { get; set; } = Color.Transparent;
        public Color InfoColor { get; set; } = Color.White;
        public PointF InfoLocal { get; set; }
        public List<string> Infos { get; } = new List<string>();
        public List<CustomTextInfo> CustomTextInfos { get; } = new List<CustomTextInfo>();
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        /// <summary>The virtual Y the bars stand on.</summary>
        public float BaseValue { get; set; }
        /// <summary>Bar value per virtual Y unit.</summary>
        public float YPerValue { get; set; } = 1;
        public string Unit { get; set; } = "";
        public string ValueUnit { get; set; } = "";
        public int FixedCount { get; set; }
        public double MaxValue { get; set; }
        public double MinValue { get; set; }
    }

    /// <summary>Histogram bars (math histogram channels).</summary>
    public class BarPlot : BasePlot
    {
        private readonly TextureAtlas _Atlas;
        private readonly int _MaxBars;

        /// <param name="cursorAtlas">Marker images: a square grid with six cells reserved per bar plot.</param>
        public BarPlot(IVeldridContent content, BitmapTexture cursorAtlas, int maxBars, int count) : base(content, false)
        {
            _MaxBars = Math.Max(1, maxBars);
            count = Math.Max(1, count);
            _Atlas = new TextureAtlas(cursorAtlas, 6 * count);
            for (int i = 0; i < count; i++) BarPlots.Add(new BarChPlot());
        }

        public List<BarChPlot> BarPlots { get; } = new List<BarChPlot>();
        public float InfoFontSize { get; set; } = 12;
        public float CustomTextFontSize { get; set; } = 10;

        internal override void RenderData(RenderContext context)
        {
            var g = context.Graphics;
            foreach (var bar in BarPlots.OrderBy(x => x.ZIndex))
            {
                var datas = bar.Datas;
                if (datas != null && bar.YPerValue != 0)
                {
                    using var brush = new SolidBrush(RenderContext.Dim(bar.BarColor, Brightness));
                    using var pen = LineDrawer.Pen(RenderContext.Dim(bar.BorderColor, Brightness), 1f);
                    int index = 0;
                    float baseY = context.Y(bar.BaseValue);
                    foreach (double value in datas)
                    {
                        if (index >= _MaxBars) break;
                        float x0 = context.X(bar.Start + index * bar.Width), x1 = context.X(bar.Start + (index + 1) * bar.Width);
                        float top = context.Y(bar.BaseValue + (float)(value / bar.YPerValue));
                        var rect = RectangleF.FromLTRB(x0, Math.Min(top, baseY), Math.Max(x0 + 1, x1), Math.Max(top, baseY));
                        g.FillRectangle(brush, rect);
                        if (bar.BorderColor.A > 0) g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                        index++;
                    }
                }
                var infoFont = RenderContext.Font(null, InfoFontSize);
                if (bar.Infos.Count > 0)
                {
                    TextDrawer.Draw(g, string.Join(bar.Orientation == Orientation.Horizontal4Text ? "  " : "\n", bar.Infos), infoFont,
                        RenderContext.Dim(bar.InfoColor, Brightness), context.ToPixel(bar.InfoLocal), HorizontalAlignment.Left, VerticalAlignment.Top);
                }
                var textFont = RenderContext.Font(null, CustomTextFontSize);
                foreach (var text in bar.CustomTextInfos.ToArray())
                {
                    TextDrawer.Draw(g, text.Text, textFont, RenderContext.Dim(text.Color, Brightness), context.ToPixel(text.Local), text.HorizontalAlignment, text.VerticalAlignment);
                }
                if (!string.IsNullOrEmpty(bar.Label))
                {
                    TextDrawer.Draw(g, bar.Label, RenderContext.Font(null, FontSize, FontStyle.Bold), RenderContext.Dim(bar.BarColor, Brightness),
                        new PointF(context.Area.Left + 24, context.Y(bar.VerticalOffset)), HorizontalAlignment.Left, VerticalAlignment.Middle);
                }
                bar.DrawMarker(context, _Atlas, RenderContext.Dim(bar.BarColor, Brightness));
            }
        }

        internal override IPointerTarget HitTest(PointF point, RenderContext layout) =>
            BarPlots.OrderByDescending(x => x.ZIndex).FirstOrDefault(x => x.Hit(layout, point));
    }

    /// <summary>One logic lane (one bit) of a digital plot.</summary>
    public sealed class DigitalChPlot : AtlasLane
    {
        internal DigitalChPlot(int index)
        {
            ChIndex = index;
        }

        /// <summary>The bit (row of the data) this lane shows.</summary>
        public int ChIndex { get; }
        public bool Visibility { get; set; } = true;
        public string Name { get; set; } = "";
        public bool NameVisility { get; set; } = true;
        /// <summary>Set by the owner of the lane while the pointer drags its marker.</summary>
        public bool IsDragged { get; set; }
        /// <summary>The lane's own position (virtual Y), as its channel has it.</summary>
        public float VerticalPos { get; set; }
        /// <summary>The virtual Y of logic 0.</summary>
        public float ValueOffset { get; set; }
        public int SkipCount { get; set; }
        public int DrawLength { get; set; }
    }

    /// <summary>Logic lanes: the data holds one row of ChdataCount samples (0 or 1) per lane.</summary>
    public class DigitalPlot : BasePlot
    {
        /// <summary>Height of logic 1 above logic 0, in virtual units at ValueScale 1.</summary>
        internal const float HighLevel = 300;

        private readonly TextureAtlas _Atlas;
        private readonly int _MaxLength;
        private float[] _Data = new float[0];

        /// <param name="cursorAtlas">Marker images: a square grid with four cells reserved per lane.</param>
        public DigitalPlot(IVeldridContent content, BitmapTexture cursorAtlas, int laneCount, int maxLength) : base(content, false)
        {
            _MaxLength = Math.Max(1, maxLength);
            _Atlas = new TextureAtlas(cursorAtlas, 4 * Math.Max(1, laneCount));
            for (int i = 0; i < laneCount; i++) Plots.Add(new DigitalChPlot(i));
        }

        public List<DigitalChPlot> Plots { get; } = new List<DigitalChPlot>();

        /// <summary>Samples per lane in the data.</summary>
        public int ChdataCount { get; set; }

        public float ValueScale { get; set; } = 1;

        public void SetData(float[] data) => _Data = data ?? new float[0];

        internal override void RenderData(RenderContext context)
        {
            var data = _Data;
            var rate = SampleRate > 0 ? SampleRate : 1;
            var scale = ValueScale != 0 ? ValueScale : 1;
            var g = context.Graphics;
            foreach (var lane in Plots.OrderBy(x => x.ZIndex).ToArray())
            {
                if (!lane.Visibility) continue;
                var color = RenderContext.Dim(lane.Color, Brightness);
                int stride = ChdataCount;
                if (stride > 0 && (lane.ChIndex + 1) * stride <= data.Length)
                {
                    int start = lane.ChIndex * stride + Math.Max(0, lane.SkipCount);
                    int count = Math.Min(Math.Min(lane.DrawLength, stride - Math.Max(0, lane.SkipCount)), _MaxLength);
                    using var pen = LineDrawer.Pen(color, lane.IsFocused ? 2f : 1f);
                    TraceDrawer.Draw(context, pen, data, start, count, i => HorizontalOffset + (i - start) / rate,
                        v => lane.ValueOffset + (v > 0.5f ? HighLevel : 0) / scale, LineStyle.Vertical);
                }
                if (lane.NameVisility && !string.IsNullOrEmpty(lane.Name))
                {
                    TextDrawer.Draw(g, lane.Name, RenderContext.Font(null, FontSize), color,
                        new PointF(context.Area.Left + 24, context.Y(lane.VerticalOffset)), HorizontalAlignment.Left, VerticalAlignment.Middle);
                }
                lane.DrawMarker(context, _Atlas, color);
            }
        }

        internal override IPointerTarget HitTest(PointF point, RenderContext layout) =>
            Plots.Where(x => x.Visibility).OrderByDescending(x => x.ZIndex).FirstOrDefault(x => x.Hit(layout, point));
    }

    /// <summary>Protocol decode lanes: rows of packets, each field a hexagon with its value.</summary>
    public class DecodePlot : BasePlot
    {
        public enum DisPlayFormat
        {
            Mode_2,
            Mode_8,
            Mode_10,
            Mode_16,
        }

        /// <summary>One decoded field (X in virtual units).</summary>
        public class HexagonDecodeData
        {
            public float XStart { get; set; }
            public float XLenght { get; set; }
            public DisPlayFormat DisPlayFormat { get; set; }
            public Color BorderColor { get; set; } = Color.White;
            public Color Color { get; set; } = Color.White;
            public int BitCount { get; set; }
            public long Data { get; set; }
            /// <summary>A field that carries a text (ShowStr / Title) instead of a value.</summary>
            public bool IsInfoPacket { get; set; }
            public string Title { get; set; } = "";
            public string ShowStr { get; set; } = "";
            public int Index { get; set; }
            public string ErrorInfo { get; set; } = "";
            public long ErrorInfoData { get; set; }
            public int ErrorInfoBitCount { get; set; }
        }

        public DecodePlot(IVeldridContent content) : base(content, true) { }

        /// <summary>Rows: the packet name and its fields.</summary>
        public List<(string, HexagonDecodeData[])> Data { get; set; } = new List<(string, HexagonDecodeData[])>();

        /// <summary>Pixel height of one row.</summary>
        public float Height { get; set; } = 32;
        public float LabelFontSize { get; set; } = 12;
        public Color LineColor { get; set; } = Color.Yellow;
        public float ZoomX { get; set; } = 1;
        public float ZoomY { get; set; } = 1;
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }

        internal static string FormatValue(long value, int bits, DisPlayFormat format)
        {
            ulong raw = bits > 0 && bits < 64 ? (ulong)value & ((1UL << bits) - 1) : (ulong)value;
            switch (format)
            {
                case DisPlayFormat.Mode_16:
                    return "0x" + raw.ToString("X" + Math.Max(1, (bits + 3) / 4), CultureInfo.InvariantCulture);
                case DisPlayFormat.Mode_10:
                    return raw.ToString(CultureInfo.InvariantCulture);
                case DisPlayFormat.Mode_8:
                    return "0" + Convert.ToString((long)raw, 8);
                default:
                    var binary = Convert.ToString((long)raw, 2);
                    return bits > 0 && bits <= 64 ? binary.PadLeft(bits, '0') : binary;
            }
        }

        internal static string Text(HexagonDecodeData field)
        {
            string text = !string.IsNullOrEmpty(field.ShowStr) ? field.ShowStr
                : field.IsInfoPacket ? field.Title
                : FormatValue(field.Data, field.BitCount, field.DisPlayFormat);
            if (!string.IsNullOrEmpty(field.ErrorInfo))
            {
                text += " " + field.ErrorInfo + (field.ErrorInfoBitCount > 0 ? " " + FormatValue(field.ErrorInfoData, field.ErrorInfoBitCount, field.DisPlayFormat) : "");
            }
            return text;
        }

        internal override void RenderData(RenderContext context)
        {
            var g = context.Graphics;
            var rows = Data ?? new List<(string, HexagonDecodeData[])>();
            var font = RenderContext.Font(null, FontSize);
            var nameFont = RenderContext.Font(null, LabelFontSize);
            var line = RenderContext.Dim(LineColor, Brightness);
            float top = context.Y(VerticalOffset) - Height / 2;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using var linePen = LineDrawer.Pen(line, 1f);
            for (int r = 0; r < rows.Count; r++)
            {
                var (name, fields) = rows[r];
                float y0 = top + r * Height + 3, y1 = top + (r + 1) * Height - 3, mid = (y0 + y1) / 2;
                g.DrawLine(linePen, context.Area.Left, mid, context.Area.Right, mid);
                foreach (var field in fields ?? new HexagonDecodeData[0])
                {
                    float x0 = context.X(field.XStart), x1 = context.X(field.XStart + field.XLenght);
                    if (x1 < context.Area.Left || x0 > context.Area.Right) continue;
                    float edge = Math.Min(6, (x1 - x0) / 2);
                    var shape = new[] { new PointF(x0, mid), new PointF(x0 + edge, y0), new PointF(x1 - edge, y0), new PointF(x1, mid), new PointF(x1 - edge, y1), new PointF(x0 + edge, y1) };
                    using (var fill = new SolidBrush(Color.FromArgb(200, 0, 0, 0))) g.FillPolygon(fill, shape);
                    using (var border = LineDrawer.Pen(RenderContext.Dim(field.BorderColor, Brightness), 1f)) g.DrawPolygon(border, shape);
                    var text = Text(field);
                    var size = TextDrawer.Measure(g, text, font);
                    if (size.Width + 2 * edge < x1 - x0)
                    {
                        TextDrawer.Draw(g, text, font, RenderContext.Dim(field.Color, Brightness), new PointF((x0 + x1) / 2, mid), HorizontalAlignment.Center, VerticalAlignment.Middle);
                    }
                }
                if (!string.IsNullOrEmpty(name))
                {
                    TextDrawer.Draw(g, name, nameFont, line, new PointF(context.Area.Left + 24, mid), HorizontalAlignment.Left, VerticalAlignment.Middle, Color.FromArgb(160, 0, 0, 0));
                }
            }
        }
    }
}
