// Stand-in for CSharpGL (OpenGL scene library, not served): vertex buffers and draw commands.
// A buffer is a block of unmanaged memory that the GDI+ renderer reads when a node is drawn.
using System.Runtime.InteropServices;

namespace CSharpGL
{
    public interface IBufferSource
    {
        IEnumerable<VertexBuffer> GetVertexAttribute(string bufferName);

        IEnumerable<IDrawCommand> GetDrawCommand();
    }

    /// <summary>Floats per vertex.</summary>
    public enum VBOConfig
    {
        Vec2 = 2,
        Vec3 = 3,
    }

    public enum BufferUsage
    {
        StaticDraw,
        DynamicDraw,
    }

    public enum MapBufferAccess
    {
        WriteOnly,
    }

    public sealed class VertexBuffer : IDisposable
    {
        private IntPtr memory;

        internal VertexBuffer(int length, VBOConfig config)
        {
            Length = length;
            Config = config;
            var bytes = Math.Max(1, length * (int)config * sizeof(float));
            memory = Marshal.AllocHGlobal(bytes);
            for (int i = 0; i < bytes; i++)
                Marshal.WriteByte(memory, i, 0);
        }

        ~VertexBuffer() => Dispose();

        /// <summary>Number of vertices.</summary>
        internal int Length { get; }

        internal VBOConfig Config { get; }

        public IntPtr MapBuffer(MapBufferAccess access) => memory;

        public bool UnmapBuffer() => true;

        /// <summary>The components of vertex <paramref name="index"/>.</summary>
        internal unsafe float[] Read(int index)
        {
            var n = (int)Config;
            var result = new float[n];
            if (index < 0 || index >= Length)
                return result;
            var p = (float*)memory + index * n;
            for (int i = 0; i < n; i++)
                result[i] = p[i];
            return result;
        }

        public void Dispose()
        {
            if (memory != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(memory);
                memory = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }
    }

    public static class GLBuffer
    {
        /// <summary>An unfilled (zeroed) buffer of <paramref name="length"/> vertices.</summary>
        public static VertexBuffer Create(Type elementType, int length, VBOConfig config, BufferUsage usage)
        {
            if (Marshal.SizeOf(elementType) != (int)config * sizeof(float))
                throw new ArgumentException($"{elementType.Name} does not match {config}.", nameof(elementType));
            return new VertexBuffer(length, config);
        }
    }

    public static class Data2Buffer
    {
        public static unsafe VertexBuffer GenVertexBuffer<T>(this T[] array, VBOConfig config, BufferUsage usage) where T : unmanaged
        {
            var buffer = GLBuffer.Create(typeof(T), array.Length, config, usage);
            var target = (T*)buffer.MapBuffer(MapBufferAccess.WriteOnly);
            for (int i = 0; i < array.Length; i++)
                target[i] = array[i];
            buffer.UnmapBuffer();
            return buffer;
        }
    }

    public enum DrawMode
    {
        Lines,
        LineStrip,
        TriangleStrip,
    }

    public interface IDrawCommand
    {
    }

    public sealed class DrawArraysCmd : IDrawCommand
    {
        public DrawArraysCmd(DrawMode mode, int vertexCount)
        {
            Mode = mode;
            VertexCount = vertexCount;
        }

        internal DrawMode Mode { get; }

        internal int VertexCount { get; }

        /// <summary>Vertex indices of each primitive (2 for lines, 3 for triangles).</summary>
        internal IEnumerable<int[]> Primitives()
        {
            switch (Mode)
            {
                case DrawMode.Lines:
                    for (int i = 0; i + 1 < VertexCount; i += 2) yield return new[] { i, i + 1 };
                    break;
                case DrawMode.LineStrip:
                    for (int i = 0; i + 1 < VertexCount; i++) yield return new[] { i, i + 1 };
                    break;
                case DrawMode.TriangleStrip:
                    for (int i = 0; i + 2 < VertexCount; i++)
                        yield return i % 2 == 0 ? new[] { i, i + 1, i + 2 } : new[] { i + 1, i, i + 2 };
                    break;
            }
        }
    }
}
