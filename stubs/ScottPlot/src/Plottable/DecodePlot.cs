// Stand-in for the maker's modified ScottPlot 4 (not served): the protocol decode lane of namespace
// ScottPlot.Plottable. Packets are hexagons from XStart over XLenght (x axis units) on a lane of
// Height pixels around YPosition; lines mark single points.
using System.Globalization;
using ScottPlot.Plottables;

namespace ScottPlot.Plottable
{
    public class DecodePlot : PlottableBase, IDraggable
    {
        public enum DisPlayFormat
        {
            Dec,
            Ascii,
            Binary,
            Hex,
        }

        /// <summary>Something drawn on the lane at an x position.</summary>
        public abstract class BaseDecodeData
        {
            public double XStart { get; set; }
            public float BorderWidth { get; set; } = 1;
            public Color Color { get; set; } = Color.White;
        }

        /// <summary>A packet: a span with a title and data bytes shown in a number format.</summary>
        public class DecodeData : BaseDecodeData
        {
            public double XLenght { get; set; }
            public Color BackColor { get; set; } = Color.Transparent;
            public Color BorderColor { get; set; } = Color.White;
            public byte[] Data { get; set; }
            public int BitCount { get; set; }
            public bool IsInfoPacket { get; set; }
            public string Title { get; set; }
            public DisPlayFormat DisPlayFormat { get; set; } = DisPlayFormat.Hex;

            /// <summary>Title and data as the packet shows them.</summary>
            public string GetText()
            {
                string data = FormatData(Data, BitCount, DisPlayFormat);
                if (string.IsNullOrEmpty(Title))
                    return data;
                return string.IsNullOrEmpty(data) ? Title : Title + ":" + data;
            }
        }

        /// <summary>A packet drawn as a hexagon (pointed ends).</summary>
        public class HexagonDecodeData : DecodeData
        {
        }

        /// <summary>A vertical mark at XStart.</summary>
        public class LineDecodeData : BaseDecodeData
        {
        }

        public DecodePlot(BaseDecodeData[] datas)
        {
            DecodeDatas = new List<BaseDecodeData>(datas ?? new BaseDecodeData[0]);
        }

        public List<BaseDecodeData> DecodeDatas { get; }
        /// <summary>Lane height in pixels.</summary>
        public float Height { get; set; } = 24;
        /// <summary>Lane centre in axis units.</summary>
        public double YPosition { get; set; }

        /// <summary>A packet was clicked.</summary>
        public event EventHandler<DecodeData> DecodeDataClick;

        /// <summary>
        /// Bytes as numbers: Hex / Dec / Binary (one value of BitCount bits, or per byte when
        /// BitCount is 0) or Ascii characters.
        /// </summary>
        public static string FormatData(byte[] data, int bitCount, DisPlayFormat format)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            if (format == DisPlayFormat.Ascii)
                return new string(data.Select(b => b >= 32 && b < 127 ? (char)b : '.').ToArray());
            if (bitCount <= 0 || bitCount > 64)
            {
                return string.Join(" ", data.Select(b => format switch
                {
                    DisPlayFormat.Dec => b.ToString(CultureInfo.InvariantCulture),
                    DisPlayFormat.Binary => Convert.ToString(b, 2).PadLeft(8, '0'),
                    _ => b.ToString("X2"),
                }));
            }
            // Big-endian value of the first bytes, bitCount bits wide.
            ulong value = 0;
            foreach (var b in data.Take((bitCount + 7) / 8))
                value = (value << 8) | b;
            if (bitCount < 64)
                value &= (1UL << bitCount) - 1;
            return format switch
            {
                DisPlayFormat.Dec => value.ToString(CultureInfo.InvariantCulture),
                DisPlayFormat.Binary => Convert.ToString((long)value, 2).PadLeft(bitCount, '0'),
                _ => value.ToString("X").PadLeft((bitCount + 3) / 4, '0'),
            };
        }

        private (float Top, float Bottom) Lane(PlotDimensions dims)
        {
            float centre = dims.GetPixelY(YPosition);
            return (centre - Height / 2, centre + Height / 2);
        }

        public override void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false)
        {
            if (!IsVisible)
                return;
            var (top, bottom) = Lane(dims);
            float middle = (top + bottom) / 2;
            using var g = Drawing.GraphicsFor(bmp, lowQuality);
            Drawing.ClipToData(g, dims);
            using (var basePen = new Pen(Drawing.WithAlpha(Color, 0.5)))
                g.DrawLine(basePen, dims.DataOffsetX, middle, dims.DataOffsetX + dims.DataWidth, middle);
            foreach (var item in DecodeDatas.ToArray())
            {
                float x1 = Drawing.Safe(dims.GetPixelX(item.XStart));
                if (item is DecodeData packet)
                {
                    float x2 = Drawing.Safe(dims.GetPixelX(item.XStart + packet.XLenght));
                    if (x2 < dims.DataOffsetX || x1 > dims.DataOffsetX + dims.DataWidth)
                        continue;
                    float tip = Math.Min(Height / 3, Math.Max(0, (x2 - x1) / 2));
                    var hexagon = new[]
                    {
                        new PointF(x1, middle), new PointF(x1 + tip, top), new PointF(x2 - tip, top),
                        new PointF(x2, middle), new PointF(x2 - tip, bottom), new PointF(x1 + tip, bottom),
                    };
                    using (var fill = new SolidBrush(packet.BackColor))
                        g.FillPolygon(fill, hexagon);
                    if (packet.BorderWidth > 0)
                    {
                        using var border = new Pen(packet.BorderColor, packet.BorderWidth);
                        g.DrawPolygon(border, hexagon);
                    }
                    string text = packet.GetText();
                    var size = g.MeasureString(text, Drawing.DefaultFont);
                    float room = x2 - x1 - 2 * tip;
                    if (room > 6)
                    {
                        // Text that does not fit is cut to the room there is.
                        while (text.Length > 1 && size.Width > room)
                        {
                            text = text.Substring(0, text.Length - 1);
                            size = g.MeasureString(text, Drawing.DefaultFont);
                        }
                        using var brush = new SolidBrush(packet.Color);
                        g.DrawString(text, Drawing.DefaultFont, brush, (x1 + x2 - size.Width) / 2, middle - size.Height / 2);
                    }
                }
                else
                {
                    using var pen = new Pen(item.Color, Math.Max(1, item.BorderWidth));
                    g.DrawLine(pen, x1, top, x1, bottom);
                }
            }
        }

        private DecodeData PacketAt(PlotDimensions dims, float x, float y)
        {
            var (top, bottom) = Lane(dims);
            if (!IsVisible || y < top || y > bottom)
                return null;
            double unit = dims.GetCoordinateX(x);
            return DecodeDatas.ToArray().OfType<DecodeData>().FirstOrDefault(d => unit >= d.XStart && unit <= d.XStart + d.XLenght);
        }

        public bool IsUnderMouse(PlotDimensions dims, float x, float y) => PacketAt(dims, x, y) != null;

        public void PressAt(PlotDimensions dims, float x, float y)
        {
            var packet = PacketAt(dims, x, y);
            if (packet != null)
                DecodeDataClick?.Invoke(this, packet);
        }

        public void DragTo(PlotDimensions dims, float x, float y)
        {
        }

        public void Release(PlotDimensions dims, float x, float y)
        {
        }
    }
}
