// Stand-in for the GPU plot library's measurement cursor pair (Veldrid.Common.Plot.MutiCursorPlot):
// two cursors A and B, their readout texts, a connecting line, XY nodes. Drawn with GDI+.
using System.Drawing.Drawing2D;
using Veldrid.Common.Button;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Common.VeldridRender.TextRender;

namespace Veldrid.Common.Plot
{
    /// <summary>A readout text of a cursor pair: lines of "title info".</summary>
    public sealed class CursorText
    {
        public string[] Titles { get; set; } = new string[0];
        public string[] Infos { get; set; } = new string[0];
        public Color Color { get; set; } = Color.White;
        public Color BackColor { get; set; } = Color.Transparent;
        public HorizontalAlignment Horizontal { get; set; } = HorizontalAlignment.Left;
        public VerticalAlignment Vertical { get; set; } = VerticalAlignment.Top;
        public bool Visibily { get; set; } = true;

        internal string Text
        {
            get
            {
                var titles = Titles ?? new string[0];
                var infos = Infos ?? new string[0];
                int count = Math.Max(titles.Length, infos.Length);
                return string.Join("\n", Enumerable.Range(0, count).Select(i =>
                    (i < titles.Length ? titles[i] : "") + (i < infos.Length ? infos[i] : "")));
            }
        }

        internal void Draw(RenderContext context, Font font, PointF anchor)
        {
            if (!Visibily) return;
            var text = Text;
            if (text.Trim().Length == 0) return;
            TextDrawer.Draw(context.Graphics, text, font, Color, anchor, Horizontal, Vertical, BackColor);
        }
    }

    /// <summary>
    /// Two measurement cursors. Left/Position0/Right/Position2 pairs are horizontal lines (their Local
    /// is a Y); Top/Position1/Bottom/Position3 pairs are vertical lines (Local is an X). Dragging a
    /// cursor moves it; with IsSyncMove, dragging B moves A by the same distance.
    /// </summary>
    public class MutiCursorPlot : Renderable
    {
        private Position _Position = Position.Position0;
        private float? _MiddleAnchor;

        public MutiCursorPlot(IVeldridContent content) : base(content)
        {
            CursorA = NewCursor(content);
            CursorB = NewCursor(content);
            MutiCursorPosition = Position.Position0;
        }

        private CursorPlot NewCursor(IVeldridContent content)
        {
            var cursor = new CursorPlot(content) { LineStyle = CursorLineStyle.Solid, MovesWithPointer = true };
            cursor.DragFilter = value => Clamp(cursor, value);
            return cursor;
        }

        public Position MutiCursorPosition
        {
            get => _Position;
            set
            {
                _Position = value;
                CursorA.Position = CursorB.Position = value;
            }
        }

        public CursorPlot CursorA { get; }
        public CursorPlot CursorB { get; }

        public CursorText LeftText { get; } = new CursorText();
        public CursorText MiddleText { get; } = new CursorText();
        public CursorText RightText { get; } = new CursorText();

        /// <summary>Images of the sync-move mark: [0] for vertical, [1] for horizontal cursors.</summary>
        public List<BitmapTexture> ExtraImages { get; } = new List<BitmapTexture>();

        /// <summary>For vertical cursors: the Y where each cursor meets the trace.</summary>
        public float[] PositionLineLocal { get; set; } = new float[0];

        /// <summary>XY nodes: [0] drawn as a square, [1] as a circle, [2] the centre.</summary>
        public PointF[] Node { get; set; } = new PointF[3];
        public Color NodeColor { get; set; } = Color.White;
        public bool NodeVisible { get; set; }

        public bool IsSyncMove { get; set; }
        public bool TextVisible { get; set; } = true;
        public Color ConnectLineColor { get; set; } = Color.White;
        public string FontName { get; set; }
        public float FontSize { get; set; } = 12;
        public int DataType { get; set; }
        public bool IsCursor { get; set; } = true;

        /// <summary>The pixel rectangle of the plot area.</summary>
        public Rectangle Rectangle => Rectangle.Round(RenderContext.ForLayout(Content).Area);

        private bool IsVertical => CursorA.IsVertical;

        /// <summary>Places the middle readout halfway between the cursors again (always the first time).</summary>
        public void UpdateDistance(bool update)
        {
            if (update || _MiddleAnchor == null) _MiddleAnchor = (CursorA.Local + CursorB.Local) / 2;
        }

        private float Clamp(CursorPlot cursor, float value)
        {
            var range = Content.Range;
            var min = IsVertical ? range.MinX : range.MinY;
            var max = IsVertical ? range.MaxX : range.MaxY;
            value = Math.Max(min, Math.Min(max, value));
            if (cursor == CursorB && IsSyncMove)
            {
                var delta = value - CursorB.Local;
                CursorA.Local = Math.Max(min, Math.Min(max, CursorA.Local + delta));
            }
            return value;
        }

        internal override IPointerTarget HitTest(PointF point, RenderContext layout)
        {
            if (!Visibily) return null;
            foreach (var cursor in new[] { CursorB, CursorA })
            {
                var target = cursor.Visibily ? cursor.HitTest(point, layout) : null;
                if (target != null) return target;
            }
            return null;
        }

        internal override void Render(RenderContext context)
        {
            var g = context.Graphics;
            var area = context.Area;
            UpdateDistance(false);

            foreach (var cursor in new[] { CursorA, CursorB })
            {
                if (!cursor.Visibily) continue;
                cursor.Brightness = Brightness;
                cursor.Render(context);
            }

            if (CursorA.Visibily && CursorB.Visibily)
            {
                using var pen = LineDrawer.Pen(RenderContext.Dim(ConnectLineColor, Brightness), 1f, DashStyle.Dot);
                PointF a, b;
                if (IsVertical)
                {
                    float y = area.Top + area.Height * 0.1f;
                    a = new PointF(context.X(CursorA.Local), y);
                    b = new PointF(context.X(CursorB.Local), y);
                }
                else
                {
                    float x = area.Left + area.Width * 0.9f;
                    a = new PointF(x, context.Y(CursorA.Local));
                    b = new PointF(x, context.Y(CursorB.Local));
                }
                g.DrawLine(pen, a, b);
                var sync = IsSyncMove && ExtraImages.Count > (IsVertical ? 0 : 1) ? ExtraImages[IsVertical ? 0 : 1] : null;
                if (sync?.Bitmap != null)
                {
                    g.DrawImage(sync.Bitmap, (a.X + b.X - sync.Width) / 2, (a.Y + b.Y - sync.Height) / 2, sync.Width, sync.Height);
                }
            }

            if (IsVertical && PositionLineLocal != null)
            {
                var cursors = new[] { CursorA, CursorB };
                for (int i = 0; i < Math.Min(2, PositionLineLocal.Length); i++)
                {
                    if (!cursors[i].Visibily || float.IsNaN(PositionLineLocal[i])) continue;
                    using var pen = LineDrawer.Pen(RenderContext.Dim(cursors[i].Color, Brightness), 1f, DashStyle.Dash);
                    float y = context.Y(PositionLineLocal[i]);
                    g.DrawLine(pen, area.Left, y, area.Right, y);
                }
            }

            if (NodeVisible && Node != null) DrawNodes(context);

            if (TextVisible)
            {
                var font = RenderContext.Font(FontName, FontSize);
                LeftText.Draw(context, font, TextAnchor(context, CursorA.Local));
                RightText.Draw(context, font, TextAnchor(context, CursorB.Local));
                MiddleText.Draw(context, font, TextAnchor(context, _MiddleAnchor ?? 0));
            }
        }

        private PointF TextAnchor(RenderContext context, float local)
        {
            var area = context.Area;
            if (IsVertical) return new PointF(context.X(local) + 4, area.Top + area.Height * 0.1f + 4);
            return new PointF(area.Left + area.Width * 0.6f, context.Y(local) + 2);
        }

        private void DrawNodes(RenderContext context)
        {
            var g = context.Graphics;
            using var pen = LineDrawer.Pen(RenderContext.Dim(NodeColor, Brightness), 1.5f);
            if (Node.Length > 2)
            {
                var c = context.ToPixel(Node[2]);
                g.DrawLine(pen, c.X - 5, c.Y, c.X + 5, c.Y);
                g.DrawLine(pen, c.X, c.Y - 5, c.X, c.Y + 5);
            }
            if (Node.Length > 0)
            {
                var p = context.ToPixel(Node[0]);
                g.DrawRectangle(pen, p.X - 5, p.Y - 5, 10, 10);
            }
            if (Node.Length > 1)
            {
                var p = context.ToPixel(Node[1]);
                g.DrawEllipse(pen, p.X - 5, p.Y - 5, 10, 10);
            }
        }
    }
}
