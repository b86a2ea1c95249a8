// Stand-in for Veldrid's CommandList (compute and copy commands). Commands are recorded between
// Begin and End and run in order when the device submits the list.
namespace Veldrid
{
    public class CommandList : IDisposable
    {
        private readonly List<Action> _Commands = new();
        private Pipeline? _Pipeline;
        private ResourceSet?[] _Sets = new ResourceSet?[8];

        internal CommandList() { }

        /// <summary>Starts a new recording; anything recorded before is dropped.</summary>
        public void Begin()
        {
            _Commands.Clear();
            _Pipeline = null;
            _Sets = new ResourceSet?[8];
        }

        public void End() { }

        public void SetPipeline(Pipeline pipeline) => _Pipeline = pipeline;

        public void SetComputeResourceSet(uint slot, ResourceSet resourceSet)
        {
            if (slot >= _Sets.Length) Array.Resize(ref _Sets, (int)slot + 1);
            _Sets[slot] = resourceSet;
        }

        public void Dispatch(uint groupCountX, uint groupCountY, uint groupCountZ)
        {
            var pipeline = _Pipeline ?? throw new VeldridException("Dispatch needs a compute pipeline.");
            var layouts = pipeline.Description.ResourceLayouts;
            var sets = new ResourceSet[layouts.Length];
            for (int i = 0; i < sets.Length; i++)
                sets[i] = (i < _Sets.Length ? _Sets[i] : null) ?? throw new VeldridException($"No resource set bound at slot {i}.");
            _Commands.Add(() => CpuKernels.Dispatch(pipeline, sets, groupCountX, groupCountY, groupCountZ));
        }

        public unsafe void CopyBuffer(DeviceBuffer source, uint sourceOffset, DeviceBuffer destination, uint destinationOffset, uint sizeInBytes)
        {
            if ((ulong)sourceOffset + sizeInBytes > source.SizeInBytes || (ulong)destinationOffset + sizeInBytes > destination.SizeInBytes)
                throw new VeldridException("CopyBuffer region exceeds a buffer.");
            _Commands.Add(() => Buffer.MemoryCopy((byte*)source.Pointer + sourceOffset, (byte*)destination.Pointer + destinationOffset,
                destination.SizeInBytes - destinationOffset, sizeInBytes));
        }

        internal void Run()
        {
            foreach (var command in _Commands) command();
        }

        public void Dispose() => _Commands.Clear();
    }
}
