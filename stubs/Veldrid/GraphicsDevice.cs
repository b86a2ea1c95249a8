// Stand-in for Veldrid's GraphicsDevice and its small companion types (compute use only). There is
// no GPU here: the device keeps buffers in process memory, and submitted command lists run their
// recorded commands on the calling thread, compute dispatches through CpuKernels.
using System.Runtime.InteropServices;

namespace Veldrid
{
    public enum GraphicsBackend
    {
        Direct3D11,
        Vulkan,
        OpenGL,
        Metal,
        OpenGLES,
    }

    public struct GraphicsDeviceOptions
    {
        public bool Debug;

        public GraphicsDeviceOptions(bool debug) => Debug = debug;
    }

    public enum MapMode
    {
        Read,
        Write,
        ReadWrite,
    }

    public struct MappedResource
    {
        public readonly IntPtr Data;
        public readonly uint SizeInBytes;

        internal MappedResource(IntPtr data, uint sizeInBytes)
        {
            Data = data;
            SizeInBytes = sizeInBytes;
        }
    }

    public class VeldridException : Exception
    {
        public VeldridException(string message) : base(message) { }
    }

    public class GraphicsDevice : IDisposable
    {
        private GraphicsDevice(GraphicsBackend backend)
        {
            BackendType = backend;
            ResourceFactory = new ResourceFactory();
        }

        /// <summary>The device the code asks for; it runs on the CPU and reports the asked-for backend.</summary>
        public static GraphicsDevice CreateD3D11(GraphicsDeviceOptions options) => new GraphicsDevice(GraphicsBackend.Direct3D11);

        public GraphicsBackend BackendType { get; }

        public ResourceFactory ResourceFactory { get; }

        public unsafe void UpdateBuffer<T>(DeviceBuffer buffer, uint bufferOffsetInBytes, T source) where T : unmanaged
            => buffer.Write(bufferOffsetInBytes, &source, (uint)sizeof(T));

        public unsafe void UpdateBuffer<T>(DeviceBuffer buffer, uint bufferOffsetInBytes, T[] source) where T : unmanaged
        {
            fixed (T* ptr = source)
                buffer.Write(bufferOffsetInBytes, ptr, (uint)(sizeof(T) * source.Length));
        }

        public void SubmitCommands(CommandList commandList) => commandList.Run();

        /// <summary>Submitted work has already finished when SubmitCommands returns.</summary>
        public void WaitForIdle() { }

        public MappedResource Map(DeviceBuffer resource, MapMode mode) => new MappedResource(resource.Pointer, resource.SizeInBytes);

        public void Unmap(DeviceBuffer resource) { }

        public void Dispose() { }
    }
}
