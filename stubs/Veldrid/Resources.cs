// Stand-in for Veldrid's resource types used for compute: buffers (process memory), layouts,
// resource sets, shaders and compute pipelines, and the ResourceFactory that makes them.
using System.Runtime.InteropServices;

namespace Veldrid
{
    [Flags]
    public enum BufferUsage : byte
    {
        VertexBuffer = 1 << 0,
        IndexBuffer = 1 << 1,
        UniformBuffer = 1 << 2,
        StructuredBufferReadOnly = 1 << 3,
        StructuredBufferReadWrite = 1 << 4,
        IndirectBuffer = 1 << 5,
        Dynamic = 1 << 6,
        Staging = 1 << 7,
    }

    public enum ResourceKind : byte
    {
        UniformBuffer,
        StructuredBufferReadOnly,
        StructuredBufferReadWrite,
        TextureReadOnly,
        TextureReadWrite,
        Sampler,
    }

    [Flags]
    public enum ShaderStages : byte
    {
        None = 0,
        Vertex = 1 << 0,
        Geometry = 1 << 1,
        TessellationControl = 1 << 2,
        TessellationEvaluation = 1 << 3,
        Fragment = 1 << 4,
        Compute = 1 << 5,
    }

    public struct BufferDescription
    {
        public uint SizeInBytes;
        public BufferUsage Usage;
        public uint StructureByteStride;

        public BufferDescription(uint sizeInBytes, BufferUsage usage) : this(sizeInBytes, usage, 0) { }

        public BufferDescription(uint sizeInBytes, BufferUsage usage, uint structureByteStride)
        {
            SizeInBytes = sizeInBytes;
            Usage = usage;
            StructureByteStride = structureByteStride;
        }
    }

    /// <summary>Anything a resource set can bind; here, buffers.</summary>
    public interface BindableResource
    {
    }

    /// <summary>A buffer in zeroed process memory.</summary>
    public class DeviceBuffer : BindableResource, IDisposable
    {
        private IntPtr _Pointer;

        internal DeviceBuffer(BufferDescription description)
        {
            SizeInBytes = description.SizeInBytes;
            Usage = description.Usage;
            _Pointer = Marshal.AllocHGlobal((int)Math.Max(SizeInBytes, 1u));
            unsafe { for (byte* p = (byte*)_Pointer, end = p + SizeInBytes; p < end; p++) *p = 0; }
        }

        public uint SizeInBytes { get; }

        public BufferUsage Usage { get; }

        public bool IsDisposed => _Pointer == IntPtr.Zero;

        internal IntPtr Pointer => IsDisposed ? throw new ObjectDisposedException(nameof(DeviceBuffer)) : _Pointer;

        internal unsafe void Write(uint offset, void* source, uint size)
        {
            if ((ulong)offset + size > SizeInBytes)
                throw new VeldridException($"Update of {size} bytes at {offset} exceeds a buffer of {SizeInBytes} bytes.");
            Buffer.MemoryCopy(source, (byte*)Pointer + offset, SizeInBytes - offset, size);
        }

        public void Dispose()
        {
            if (_Pointer == IntPtr.Zero) return;
            Marshal.FreeHGlobal(_Pointer);
            _Pointer = IntPtr.Zero;
        }
    }

    public struct ResourceLayoutElementDescription
    {
        public string Name;
        public ResourceKind Kind;
        public ShaderStages Stages;

        public ResourceLayoutElementDescription(string name, ResourceKind kind, ShaderStages stages)
        {
            Name = name;
            Kind = kind;
            Stages = stages;
        }
    }

    public struct ResourceLayoutDescription
    {
        public ResourceLayoutElementDescription[] Elements;

        public ResourceLayoutDescription(params ResourceLayoutElementDescription[] elements) => Elements = elements;
    }

    public class ResourceLayout : IDisposable
    {
        internal ResourceLayout(ResourceLayoutDescription description) => Elements = description.Elements;

        internal ResourceLayoutElementDescription[] Elements { get; }

        public void Dispose() { }
    }

    public struct ResourceSetDescription
    {
        public ResourceLayout Layout;
        public BindableResource[] BoundResources;

        public ResourceSetDescription(ResourceLayout layout, params BindableResource[] boundResources)
        {
            Layout = layout;
            BoundResources = boundResources;
        }
    }

    public class ResourceSet : IDisposable
    {
        internal ResourceSet(ResourceSetDescription description)
        {
            if (description.BoundResources.Length != description.Layout.Elements.Length)
                throw new VeldridException("A resource set must bind one resource per layout element.");
            BoundResources = description.BoundResources;
        }

        internal BindableResource[] BoundResources { get; }

        public void Dispose() { }
    }

    public struct ShaderDescription
    {
        public ShaderStages Stage;
        public byte[] ShaderBytes;
        public string EntryPoint;

        public ShaderDescription(ShaderStages stage, byte[] shaderBytes, string entryPoint)
        {
            Stage = stage;
            ShaderBytes = shaderBytes;
            EntryPoint = entryPoint;
        }
    }

    /// <summary>A compute shader: the CPU kernel named by its module.</summary>
    public class Shader : IDisposable
    {
        internal Shader(ShaderStages stage, string kernelName)
        {
            Stage = stage;
            KernelName = kernelName;
            Kernel = CpuKernels.Get(kernelName);
        }

        public ShaderStages Stage { get; }

        internal string KernelName { get; }

        internal CpuKernels.Kernel Kernel { get; }

        public void Dispose() { }
    }

    public struct ComputePipelineDescription
    {
        public Shader ComputeShader;
        public ResourceLayout[] ResourceLayouts;
        public uint ThreadGroupSizeX;
        public uint ThreadGroupSizeY;
        public uint ThreadGroupSizeZ;

        public ComputePipelineDescription(Shader computeShader, ResourceLayout[] resourceLayouts,
            uint threadGroupSizeX, uint threadGroupSizeY, uint threadGroupSizeZ)
        {
            ComputeShader = computeShader;
            ResourceLayouts = resourceLayouts;
            ThreadGroupSizeX = threadGroupSizeX;
            ThreadGroupSizeY = threadGroupSizeY;
            ThreadGroupSizeZ = threadGroupSizeZ;
        }
    }

    public class Pipeline : IDisposable
    {
        internal Pipeline(ComputePipelineDescription description) => Description = description;

        internal ComputePipelineDescription Description { get; }

        public void Dispose() { }
    }

    public class ResourceFactory
    {
        internal ResourceFactory() { }

        public DeviceBuffer CreateBuffer(BufferDescription description) => new DeviceBuffer(description);

        public ResourceLayout CreateResourceLayout(ResourceLayoutDescription description) => new ResourceLayout(description);

        public ResourceSet CreateResourceSet(ResourceSetDescription description) => new ResourceSet(description);

        public Pipeline CreateComputePipeline(ComputePipelineDescription description) => new Pipeline(description);

        public Pipeline CreateComputePipeline(ref ComputePipelineDescription description) => new Pipeline(description);

        /// <summary>A shader from backend bytecode; here the bytecode is the kernel module SpirvCompilation makes.</summary>
        public Shader CreateShader(ShaderDescription description)
            => new Shader(description.Stage, SPIRV.SpirvCompilation.KernelNameOf(description.ShaderBytes));

        public CommandList CreateCommandList() => new CommandList();
    }
}
