/*
 * Holds the GPU resources for a histogram compute pass. They are built once in a private
 * constructor and reached through the static Default instance. Each of three resource sets binds
 * one buffer: the float source samples, a uniform block holding the range, bin width and data
 * length, and an int result buffer. The sets occupy compute pipeline slots 0, 1 and 2 in that
 * order, and a staging buffer of the result's size sits beside them for copying results back to
 * the CPU. Every resource comes from the device owned by AlgorithmGpu.Default, so that object must
 * exist before this class is first touched, and Close releases all of them.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Veldrid;
using static GarviMex.MathExtGPU.AlgorithmGpu;

namespace GarviMex.MathExtGPU.Hist
{
    public class HistCompute
    {
        /// <summary>
        /// Sequential with Pack = 1, so the three floats and the int lie back to back in 16 bytes,
        /// the size used for the uniform buffer below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct HistParam
        {
            public float Start;

            public float Stop;

            public float BindWidth;

            public int DataLen;
        };

        /// <summary>
        /// Workgroup size passed to the pipeline below: 1024 invocations along X per group, one in
        /// Y and Z.
        /// </summary>
        private const uint _ThreadX = 1024;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;

        private DeviceBuffer _SourceBuffer = null;
        private ResourceLayout _SourceLayout = null;
        private ResourceSet _SourceSet = null;

        private DeviceBuffer _ParamBuffer = null;
        private ResourceLayout _ParamLayout = null;
        private ResourceSet _ParamSet = null;

        private DeviceBuffer _ResultBufferForGpu = null;
        private ResourceLayout _ResultLayout = null;
        private ResourceSet _ResultSet = null;
        private DeviceBuffer _ResultBufferForCpu = null;

        private Pipeline _Pipeline = null;
        private CommandList _CommandList = null;

        /// <summary>
        /// Created by the static initializer, so all buffer and pipeline creation in the
        /// constructor runs when the class is first used.
        /// </summary>
        public static HistCompute Default { get; } = new HistCompute();
        /// <summary>
        /// Sizes the source buffer: 1024 floats × 4 bytes = 4096 bytes, and the result and staging
        /// buffers take the same size.
        /// </summary>
        private uint _DefaultDataCount = 1024;

        private HistCompute()
        {
            // With the 16-byte Vector4 stride, the shader sees the 4096 bytes as 4096 / 16 = 256
            // four-float elements.
            _SourceBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription((uint)Unsafe.SizeOf<float>() * _DefaultDataCount, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Vector4>()));
            _SourceLayout = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    ));
            _SourceSet = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(_SourceLayout, _SourceBuffer));

            // Dynamic usage lets the 16-byte parameter block be rewritten from the CPU.
            _ParamBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription((uint)Unsafe.SizeOf<HistParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic));
            _ParamLayout = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(new ResourceLayoutDescription(
                        new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
                        ));
            _ParamSet = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(_ParamLayout, _ParamBuffer));

            // Takes the source's size, 4096 bytes, so it can receive the whole GPU result buffer
            // in one copy.
            _ResultBufferForCpu = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(_SourceBuffer.SizeInBytes, BufferUsage.Staging));
            // With an Int32 stride, the same 4096 bytes hold 1024 int elements.
            _ResultBufferForGpu = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(_SourceBuffer.SizeInBytes, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Int32>()));
            _ResultLayout = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(new ResourceLayoutDescription(
                        new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                        ));
            _ResultSet = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(_ResultLayout, _ResultBufferForGpu));

            Shader compShader = AlgorithmGpu.Default.GetShader("HistCompute.comp", "main");
            // The order of the layout array fixes the set slots: source 0, parameters 1, result 2.
            ComputePipelineDescription computePipelineDescription = new ComputePipelineDescription
                (
                 computeShader: compShader,
                 resourceLayouts: new ResourceLayout[] { _SourceLayout, _ParamLayout, _ResultLayout },
                 threadGroupSizeX: _ThreadX,
                 threadGroupSizeY: _ThreadY,
                 threadGroupSizeZ: _ThreadZ
                );
            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(ref computePipelineDescription);

            // A command list of its own, separate from the one AlgorithmGpu.Default provides.
            _CommandList = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateCommandList();
        }

        /// <summary>
        /// Disposes every resource made in the constructor; the fields are not cleared, so
        /// afterwards they still point at disposed objects.
        /// </summary>
        public void Close()
        {
            _SourceBuffer?.Dispose();
            _SourceLayout?.Dispose();
            _SourceSet?.Dispose();

            _ParamBuffer?.Dispose();
            _ParamLayout?.Dispose();
            _ParamSet?.Dispose();

            _ResultBufferForGpu?.Dispose();
            _ResultLayout?.Dispose();
            _ResultSet?.Dispose();
            _ResultBufferForCpu?.Dispose();

            _Pipeline?.Dispose();
            _CommandList?.Dispose();
        }
    }
}
