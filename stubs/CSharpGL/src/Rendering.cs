// Stand-in for CSharpGL (OpenGL scene library, not served): shader programs, render methods, switches
// and textures. RenderMethod.Render runs the vertex shader (GlslShader) on each vertex of the model,
// then draws the primitives with GDI+ on the canvas being painted, each in the colour the fragment
// shader gives for it: lines per segment (varyings averaged), triangles filled, and textured triangles
// by shading the bound texture texel by texel and mapping it onto the triangle. There is no depth
// test: primitives are painted in drawing order.
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CSharpGL
{
    public abstract class Shader
    {
        protected Shader(string source) { Source = source; }

        internal string Source { get; }
    }

    public sealed class VertexShader : Shader
    {
        public VertexShader(string source) : base(source) { }
    }

    public sealed class FragmentShader : Shader
    {
        public FragmentShader(string source) : base(source) { }
    }

    public sealed class ShaderArray
    {
        public ShaderArray(Shader[] shaders) { Shaders = shaders; }

        internal Shader[] Shaders { get; }

        internal ShaderProgram CreateProgram()
        {
            return new ShaderProgram(
                ShaderCache.Get(Shaders.OfType<VertexShader>().Single().Source),
                ShaderCache.Get(Shaders.OfType<FragmentShader>().Single().Source));
        }
    }

    internal static class ShaderCache
    {
        private static readonly Dictionary<string, GlslShader> compiled = new Dictionary<string, GlslShader>();

        internal static GlslShader Get(string source)
        {
            lock (compiled)
            {
                if (!compiled.TryGetValue(source, out var shader))
                    compiled[source] = shader = GlslShader.Compile(source);
                return shader;
            }
        }
    }

    /// <summary>Vertex shader input name → model buffer name.</summary>
    public sealed class AttributeMap
    {
        internal readonly Dictionary<string, string> Map = new Dictionary<string, string>();

        public void Add(string varNameInShader, string nameInIBufferSource) => Map[varNameInShader] = nameInIBufferSource;
    }

    public sealed class ShaderProgram
    {
        internal ShaderProgram(GlslShader vertex, GlslShader fragment)
        {
            Vertex = vertex;
            Fragment = fragment;
        }

        internal GlslShader Vertex { get; }

        internal GlslShader Fragment { get; }

        internal Dictionary<string, float[]> Uniforms { get; } = new Dictionary<string, float[]>();

        internal Dictionary<string, Texture> Samplers { get; } = new Dictionary<string, Texture>();

        public void SetUniform(string name, float value) => Uniforms[name] = new[] { value };

        public void SetUniform(string name, bool value) => Uniforms[name] = new[] { value ? 1f : 0f };

        public void SetUniform(string name, vec3 value) => Uniforms[name] = new[] { value.x, value.y, value.z };

        public void SetUniform(string name, vec4 value) => Uniforms[name] = new[] { value.x, value.y, value.z, value.w };

        public void SetUniform(string name, mat4 value) => Uniforms[name] = (float[])value.m.Clone();

        public void SetUniform(string name, Texture value) => Samplers[name] = value;
    }

    public sealed class RenderMethodBuilder
    {
        private readonly ShaderArray shaders;
        private readonly AttributeMap map;
        private readonly GLSwitch[] switches;

        public RenderMethodBuilder(ShaderArray shaders, AttributeMap map, params GLSwitch[] switches)
        {
            this.shaders = shaders;
            this.map = map;
            this.switches = switches;
        }

        internal RenderMethod ToRenderMethod(IBufferSource model) => new RenderMethod(shaders.CreateProgram(), map, model, switches);
    }

    /// <summary>One vertex after the vertex shader: window position (y down), depth and varyings.</summary>
    internal struct ShadedVertex
    {
        internal bool Visible;
        internal float X;
        internal float Y;
        internal float Depth;
        internal float[][] Varyings;
    }

    public sealed class RenderMethod : IDisposable
    {
        private readonly AttributeMap map;
        private readonly IBufferSource model;
        private readonly GLSwitch[] switches;
        private readonly string[] varyings;
        private readonly Dictionary<Texture, (string Key, Bitmap Image)> shadedTextures = new Dictionary<Texture, (string, Bitmap)>();

        internal RenderMethod(ShaderProgram program, AttributeMap map, IBufferSource model, GLSwitch[] switches)
        {
            Program = program;
            this.map = map;
            this.model = model;
            this.switches = switches;
            varyings = program.Vertex.Outputs.Where(x => program.Fragment.Inputs.Contains(x)).ToArray();
        }

        public ShaderProgram Program { get; }

        public void Render()
        {
            var context = GdiContext.Current;
            if (context == null)
                return;
            foreach (var s in switches) s.On(context);
            try
            {
                foreach (var command in model.GetDrawCommand().OfType<DrawArraysCmd>())
                {
                    var vertices = Shade(command, context.Width, context.Height);
                    foreach (var primitive in command.Primitives())
                    {
                        if (primitive.Any(i => !vertices[i].Visible))
                            continue;
                        if (primitive.Length == 2)
                            DrawLine(context, vertices[primitive[0]], vertices[primitive[1]]);
                        else
                            DrawTriangle(context, primitive.Select(i => vertices[i]).ToArray());
                    }
                }
            }
            finally
            {
                foreach (var s in switches.Reverse()) s.Off(context);
            }
        }

        /// <summary>Runs the vertex shader on every vertex of the command, for a window of the given size.</summary>
        internal ShadedVertex[] Shade(DrawArraysCmd command, int width, int height)
        {
            var shader = Program.Vertex;
            var frame = new GlslFrame { Slots = new float[shader.SlotCount][], Samplers = Program.Samplers };
            SetUniforms(shader, frame);
            var attributes = map.Map
                .Where(x => shader.SlotOf(x.Key) >= 0)
                .Select(x => (Slot: shader.SlotOf(x.Key), Buffer: model.GetVertexAttribute(x.Value).First()))
                .ToArray();
            var position = shader.SlotOf("gl_Position");
            var outSlots = varyings.Select(shader.SlotOf).ToArray();

            var result = new ShadedVertex[command.VertexCount];
            for (int i = 0; i < result.Length; i++)
            {
                foreach (var (slot, buffer) in attributes)
                    frame.Slots[slot] = buffer.Read(i);
                frame.Slots[position] = new float[4];
                shader.Run(frame);
                var clip = frame.Slots[position];
                var vertex = new ShadedVertex { Varyings = outSlots.Select(s => (float[])(frame.Slots[s] ?? new float[0]).Clone()).ToArray() };
                if (clip[3] > 1e-6f)
                {
                    float x = clip[0] / clip[3], y = clip[1] / clip[3], z = clip[2] / clip[3];
                    vertex.X = (x + 1) / 2 * width;
                    vertex.Y = (1 - y) / 2 * height;
                    vertex.Depth = (z + 1) / 2;
                    vertex.Visible = Math.Abs(vertex.X) < 1e5 && Math.Abs(vertex.Y) < 1e5 && !float.IsNaN(vertex.X) && !float.IsNaN(vertex.Y);
                }
                result[i] = vertex;
            }
            return result;
        }

        internal IEnumerable<DrawArraysCmd> Commands => model.GetDrawCommand().OfType<DrawArraysCmd>();

        private void SetUniforms(GlslShader shader, GlslFrame frame)
        {
            foreach (var name in shader.Uniforms)
            {
                var slot = shader.SlotOf(name);
                frame.Slots[slot] = Program.Uniforms.TryGetValue(name, out var value) ? value : new float[shader.SizeOf(name)];
            }
        }

        /// <summary>The fragment shader's colour for the given varyings; null when it discards.</summary>
        private Color? ShadeFragment(GlslFrame frame, float[][] values)
        {
            var shader = Program.Fragment;
            for (int i = 0; i < varyings.Length; i++)
                frame.Slots[shader.SlotOf(varyings[i])] = values[i];
            shader.Run(frame);
            if (frame.Discarded)
                return null;
            var color = frame.Slots[shader.SlotOf(shader.Outputs.First())] ?? new float[4];
            int C(int i) => (int)Math.Round(Math.Max(0, Math.Min(1, i < color.Length ? color[i] : 1)) * 255);
            return Color.FromArgb(C(3), C(0), C(1), C(2));
        }

        private GlslFrame FragmentFrame()
        {
            var frame = new GlslFrame { Slots = new float[Program.Fragment.SlotCount][], Samplers = Program.Samplers };
            SetUniforms(Program.Fragment, frame);
            return frame;
        }

        private static float[][] Average(params ShadedVertex[] vertices)
        {
            var n = vertices[0].Varyings.Length;
            var result = new float[n][];
            for (int v = 0; v < n; v++)
            {
                result[v] = new float[vertices[0].Varyings[v].Length];
                for (int c = 0; c < result[v].Length; c++)
                    result[v][c] = vertices.Average(x => x.Varyings[v][c]);
            }
            return result;
        }

        private void DrawLine(GdiContext context, ShadedVertex a, ShadedVertex b)
        {
            var color = ShadeFragment(FragmentFrame(), Average(a, b));
            if (color == null || color.Value.A == 0)
                return;
            var g = context.Graphics;
            g.SmoothingMode = context.IsEnabled(GL.GL_LINE_SMOOTH) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            g.CompositingMode = context.IsEnabled(GL.GL_BLEND) ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
            using var pen = new Pen(context.IsEnabled(GL.GL_BLEND) ? color.Value : Color.FromArgb(255, color.Value), context.LineWidth);
            if (context.DashPattern != null)
                pen.DashPattern = context.DashPattern;
            g.DrawLine(pen, a.X, a.Y, b.X, b.Y);
        }

        private void DrawTriangle(GdiContext context, ShadedVertex[] v)
        {
            var g = context.Graphics;
            g.CompositingMode = context.IsEnabled(GL.GL_BLEND) ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
            g.SmoothingMode = context.IsEnabled(GL.GL_POLYGON_SMOOTH) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            var uvIndex = Array.IndexOf(varyings, Program.Fragment.TextureCoordinateInput);
            if (uvIndex < 0 || Program.Samplers.Count == 0)
            {
                var color = ShadeFragment(FragmentFrame(), Average(v));
                if (color == null)
                    return;
                using var brush = new SolidBrush(color.Value);
                g.FillPolygon(brush, v.Select(x => new PointF(x.X, x.Y)).ToArray());
                return;
            }

            // Affine map from texture coordinates to the window: [x y] = A [u v] + b.
            float u0 = v[0].Varyings[uvIndex][0], t0 = v[0].Varyings[uvIndex][1];
            float du1 = v[1].Varyings[uvIndex][0] - u0, dv1 = v[1].Varyings[uvIndex][1] - t0;
            float du2 = v[2].Varyings[uvIndex][0] - u0, dv2 = v[2].Varyings[uvIndex][1] - t0;
            var det = du1 * dv2 - du2 * dv1;
            if (Math.Abs(det) < 1e-9)
                return;
            float dx1 = v[1].X - v[0].X, dy1 = v[1].Y - v[0].Y, dx2 = v[2].X - v[0].X, dy2 = v[2].Y - v[0].Y;
            float a00 = (dx1 * dv2 - dx2 * dv1) / det, a01 = (dx2 * du1 - dx1 * du2) / det;
            float a10 = (dy1 * dv2 - dy2 * dv1) / det, a11 = (dy2 * du1 - dy1 * du2) / det;
            PointF P(float u, float t) => new PointF(v[0].X + a00 * (u - u0) + a01 * (t - t0), v[0].Y + a10 * (u - u0) + a11 * (t - t0));

            var image = ShadedTexture(Program.Samplers.Values.First(), uvIndex, v[0].Varyings);
            var state = g.Save();
            try
            {
                // The clip is widened by half a pixel so the triangles of a quad meet without a seam.
                float cx = v.Average(x => x.X), cy = v.Average(x => x.Y);
                using var path = new GraphicsPath();
                path.AddPolygon(v.Select(x =>
                {
                    float ex = x.X - cx, ey = x.Y - cy, l = (float)Math.Sqrt(ex * ex + ey * ey);
                    return l == 0 ? new PointF(x.X, x.Y) : new PointF(x.X + ex / l * 0.5f, x.Y + ey / l * 0.5f);
                }).ToArray());
                g.SetClip(path, CombineMode.Intersect);
                // Image pixel (x, y) is texture coordinate (x / width, y / height).
                g.DrawImage(image, new[] { P(0, 0), P(1, 0), P(0, 1) });
            }
            finally
            {
                g.Restore(state);
            }
        }

        /// <summary>
        /// The texture run through the fragment shader texel by texel (row 0 = coordinate 0), kept
        /// until the texture or the values the fragment shader reads change.
        /// </summary>
        private Bitmap ShadedTexture(Texture texture, int uvIndex, float[][] values)
        {
            var shader = Program.Fragment;
            var key = GlslShader.Describe(shader.UniformsRead.Select(x => Program.Uniforms.TryGetValue(x, out var u) ? u : null)
                .Concat(values.Where((_, i) => i != uvIndex)));
            if (shadedTextures.TryGetValue(texture, out var cached) && cached.Key == key)
                return cached.Image;

            var frame = FragmentFrame();
            var pixels = new int[texture.Width * texture.Height];
            var inputs = values.Select(x => x).ToArray();
            for (int y = 0; y < texture.Height; y++)
                for (int x = 0; x < texture.Width; x++)
                {
                    inputs[uvIndex] = new[] { (x + 0.5f) / texture.Width, (y + 0.5f) / texture.Height };
                    var color = ShadeFragment(frame, inputs);
                    pixels[y * texture.Width + x] = color?.ToArgb() ?? 0;
                }
            var image = new Bitmap(texture.Width, texture.Height, PixelFormat.Format32bppArgb);
            var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < image.Height; y++)
                Marshal.Copy(pixels, y * image.Width, data.Scan0 + y * data.Stride, image.Width);
            image.UnlockBits(data);

            cached.Image?.Dispose();
            shadedTextures[texture] = (key, image);
            return image;
        }

        public void Dispose()
        {
            foreach (var item in shadedTextures.Values)
                item.Image.Dispose();
            shadedTextures.Clear();
        }
    }

    /// <summary>Render state set for the duration of one render method.</summary>
    public abstract class GLSwitch
    {
        internal abstract void On(GdiContext context);

        internal abstract void Off(GdiContext context);
    }

    public sealed class LineWidthSwitch : GLSwitch
    {
        private readonly float lineWidth;
        private float previous;

        public LineWidthSwitch(float lineWidth) { this.lineWidth = lineWidth; }

        internal override void On(GdiContext context)
        {
            previous = context.LineWidth;
            context.LineWidth = lineWidth;
        }

        internal override void Off(GdiContext context) => context.LineWidth = previous;
    }

    /// <summary>Dashed lines: bit 0 of the 16-bit pattern first, each bit <c>factor</c> pixels long.</summary>
    public sealed class LineStippleSwitch : GLSwitch
    {
        private readonly int factor;
        private readonly ushort pattern;
        private readonly bool enabled;
        private float[] previous;

        public LineStippleSwitch(int factor, ushort pattern, bool enabled)
        {
            this.factor = factor;
            this.pattern = pattern;
            this.enabled = enabled;
        }

        internal override void On(GdiContext context)
        {
            previous = context.DashPattern;
            if (!enabled || pattern == 0 || pattern == 0xFFFF)
                return;
            // Runs of equal bits, starting at the first set bit after a clear one.
            int start = 0;
            while (((pattern >> start) & 1) == 0 || ((pattern >> ((start + 15) % 16)) & 1) == 1) start = (start + 1) % 16;
            var runs = new List<float>();
            int bit = 1, length = 0;
            for (int i = 0; i < 16; i++)
            {
                var current = (pattern >> ((start + i) % 16)) & 1;
                if (current == bit) length++;
                else { runs.Add(length); bit = current; length = 1; }
            }
            runs.Add(length);
            // Dash lengths are in units of the pen width.
            var width = Math.Max(context.LineWidth, 1);
            context.DashPattern = runs.Select(x => x * factor / width).ToArray();
        }

        internal override void Off(GdiContext context) => context.DashPattern = previous;
    }

    /// <summary>A 2-D texture: the texels of a bitmap, row 0 = texture coordinate 0.</summary>
    public sealed class Texture
    {
        private readonly int[] texels;

        internal Texture(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
            texels = new int[Width * Height];
            using var copy = new Bitmap(bitmap);
            var data = copy.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, texels, y * Width, Width);
            copy.UnlockBits(data);
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>Nearest texel, coordinates clamped to the edge; RGBA in 0..1.</summary>
        internal float[] Sample(float u, float v)
        {
            int x = Math.Max(0, Math.Min(Width - 1, (int)Math.Floor(u * Width)));
            int y = Math.Max(0, Math.Min(Height - 1, (int)Math.Floor(v * Height)));
            var c = Color.FromArgb(texels[y * Width + x]);
            return new[] { c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f };
        }
    }

    public interface ITextureSource
    {
        Texture BindingTexture { get; }
    }

    public sealed class BitmapTextureSource : ITextureSource
    {
        private readonly Bitmap bitmap;
        private Texture texture;

        public BitmapTextureSource(Bitmap bitmap) { this.bitmap = bitmap; }

        public Texture BindingTexture => texture ??= new Texture(bitmap);
    }
}
