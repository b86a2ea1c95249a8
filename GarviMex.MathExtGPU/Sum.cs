/*
 * Sums a float buffer on the GPU. The constructor builds the three resource layouts, a 16-byte
 * uniform parameter buffer, a 16-byte result buffer and the compute pipeline once. Each Excute
 * call writes the count into the parameter buffer, zeroes the result, binds the caller's buffer
 * through a fresh Source set, and dispatches a single one-thread group. It then copies the result
 * into a staging buffer, waits for the device, and reads back the first float. Excute records on
 * the shared Default.Command list, and Close releases every resource this instance holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Numerics;
using System;
using Veldrid;
using static GarviMex.MathExtGPU.AlgorithmGpu;

namespace GarviMex.MathExtGPU
{
    class Sum
    {
        /// <summary>
        /// A single-thread group with one dispatch, so the shader sums the whole buffer in one
        /// invocation.
        /// </summary>
        private const uint _ThreadX = 1;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;
        /// <summary>
        /// Created once in the constructor and released only in Close.
        /// </summary>
        private Pipeline _Pipeline = null;
        /// <summary>
        /// Param and Result buffers are created once with fixed 16-byte sizes; a Source entry is
        /// never added, because that buffer belongs to the caller.
        /// </summary>
        private Dictionary<SumEnum, DeviceBuffer> _DeviceBufferTable = new Dictionary<SumEnum, DeviceBuffer>();
        private Dictionary<SumEnum, ResourceLayout> _LayoutTable = new Dictionary<SumEnum, ResourceLayout>();
        /// <summary>
        /// The Param and Result sets are built once, while the Source set is replaced on every
        /// Excute call.
        /// </summary>
        private Dictionary<SumEnum, ResourceSet> _SetTable = new Dictionary<SumEnum, ResourceSet>();

        /// <summary>
        /// Padded to 16 bytes so the struct meets uniform buffer size alignment.
        /// </summary>
        private struct SumParam
        {
            /// <summary>
            /// Only DataCnt is set by Excute; the three reserved fields stay zero and only fill the
            /// struct out to 16 bytes.
            /// </summary>
            internal int DataCnt;
            internal int reserved0;
            internal int reserved1;
            internal int reserved2;
        };
        /// <summary>
        /// Padded to 16 bytes to match the Vector4 stride given to the result buffer.
        /// </summary>
        private struct SumResult
        {
            /// <summary>
            /// Excute returns only this first float; the other three words are copied back but
            /// ignored.
            /// </summary>
            internal float result;
            internal int reserved0;
            internal int reserved1;
            internal int reserved2;
        };
        /// <summary>
        /// Enum values are the set indices: Source is 0, Param is 1 and Result is 2.
        /// </summary>
        private enum SumEnum
        {
            Source,
            Param,
            Result,
        };
        /// <summary>
        /// The layout order must follow the enum, because the pipeline takes its layouts from
        /// Enum.GetValues in declaration order and Excute binds sets by the same index.
        /// </summary>
        internal Sum()
        {
            ResourceLayoutDescription layoutSource = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );
            ResourceLayoutDescription layoutParam = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
                    );
            ResourceLayoutDescription layoutResult = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );
            _LayoutTable[SumEnum.Source] = Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutSource);
            _LayoutTable[SumEnum.Param] = Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutParam);
            _LayoutTable[SumEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutResult);

            // A dynamic uniform buffer, so UpdateBuffer can rewrite the count before each
            // dispatch.
            BufferDescription dataBufferDescription = new BufferDescription((uint)Unsafe.SizeOf<SumParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[SumEnum.Param] = Default.GraphicsDevice.ResourceFactory.CreateBuffer(dataBufferDescription);
            ResourceSetDescription paramSetDescription = new ResourceSetDescription(
                       _LayoutTable[SumEnum.Param],
                       _DeviceBufferTable[SumEnum.Param]);
            _SetTable[SumEnum.Param] = Default.GraphicsDevice.ResourceFactory.CreateResourceSet(paramSetDescription);

            // The total size and the stride are both 16 bytes, so the buffer holds exactly one
            // SumResult element.
            BufferDescription storageBufferDescription = new BufferDescription((uint)Unsafe.SizeOf<SumResult>(), BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Vector4>());
            _DeviceBufferTable[SumEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateBuffer(storageBufferDescription);
            ResourceSetDescription resultSetDescription = new ResourceSetDescription(
                        _LayoutTable[SumEnum.Result],
                        _DeviceBufferTable[SumEnum.Result]);
            _SetTable[SumEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSetDescription);

            Shader compShader = Default.GetShader("Sum.comp", "main");
            ComputePipelineDescription computePipelineDescription = new ComputePipelineDescription
                (
                 computeShader: compShader,
                 resourceLayouts: System.Enum.GetValues<SumEnum>().Select(o => _LayoutTable[o]).ToArray(),
                 threadGroupSizeX: _ThreadX,
                 threadGroupSizeY: _ThreadY,
                 threadGroupSizeZ: _ThreadZ
                );
            _Pipeline = Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(ref computePipelineDescription);
        }
        /// <summary>
        /// Sums dataCnt floats from sourceBuffer on the GPU and returns the total. The call blocks
        /// until the GPU has finished.
        /// </summary>
        internal unsafe bool Excute(DeviceBuffer sourceBuffer, int dataCnt, out float sumResult)
        {
            // dataCnt is passed through unchecked, so for example 0 reaches the shader as is.
            SumParam sumParamDevice = new SumParam { DataCnt = dataCnt };
            // This size is taken from SumParam, which is the same 16 bytes as SumResult.
            uint resultBufferSize = (uint)Unsafe.SizeOf<SumParam>();
            // The staging buffer is created here and disposed at the end of each call, so nothing
            // is kept between runs.
            DeviceBuffer readback = Default.GraphicsDevice.ResourceFactory.CreateBuffer(
                new BufferDescription(resultBufferSize, BufferUsage.Staging));
            // This update goes in before the command list is submitted, so the dispatch sees this
            // call's count.
            Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[SumEnum.Param], 0, sumParamDevice);
            // Clears all four 32-bit words of the result buffer, 16 / 4 = 4, so the shader starts
            // from zero.
            Default.GraphicsDevice.UpdateBuffer<float>(_DeviceBufferTable[SumEnum.Result], 0, new float[Unsafe.SizeOf<SumParam>() / Unsafe.SizeOf<float>()]);
            ResourceSetDescription setSourceDescription = new ResourceSetDescription(
                        _LayoutTable[SumEnum.Source],
                        sourceBuffer);
            // A new Source set is created on every call, since the caller may pass a different
            // buffer each time.
            if (_SetTable.TryGetValue(SumEnum.Source, out ResourceSet previousSourceSet))
                previousSourceSet.Dispose();
            // The Source set is only disposed and rebuilt here; between calls it still refers to
            // the last buffer passed in.
            _SetTable[SumEnum.Source] = Default.GraphicsDevice.ResourceFactory.CreateResourceSet(setSourceDescription);

            Default.Command.Begin();
            Default.Command.SetPipeline(_Pipeline);
            // This binds Source to slot 0, Param to 1 and Result to 2, in the same order as the
            // pipeline layouts.
            foreach (var it in System.Enum.GetValues<SumEnum>())
                Default.Command.SetComputeResourceSet((uint)it, _SetTable[it]);
            // One group of one thread, matching the thread sizes given to the pipeline.
            Default.Command.Dispatch(1, 1, 1);
            // The copy is recorded after the dispatch in the same command list, so it is ordered
            // after the shader's write.
            Default.Command.CopyBuffer(_DeviceBufferTable[SumEnum.Result], 0, readback, 0, resultBufferSize);
            Default.Command.End();
            Default.GraphicsDevice.SubmitCommands(Default.Command);
            // Blocks until the GPU finishes, which is needed before the staging buffer can be
            // mapped and read.
            Default.GraphicsDevice.WaitForIdle();

            MappedResource mappedResource = Default.GraphicsDevice.Map(readback, MapMode.Read);
            // Four floats cover the 16-byte result, and only the first one holds the sum.
            var result = new float[sizeof(SumResult) / 4];
            // The result array always has four elements, so taking result[0] here cannot go out of
            // range.
            fixed (void* ptr = &result[0])
            {
                Buffer.MemoryCopy(mappedResource.Data.ToPointer(), ptr, sizeof(SumResult), sizeof(SumResult));
            }
            // Only the first float is returned; with the result zeroed beforehand, a shader that
            // writes nothing gives 0.
            sumResult = result[0];

            // The buffer is unmapped before it is disposed.
            Default.GraphicsDevice.Unmap(readback);
            readback.Dispose();


            // The shown code always returns true; the sum goes out through sumResult.
            return true;
        }
        /// <summary>
        /// Releases the buffers, layouts, sets and pipeline; the instance cannot run Excute
        /// afterwards. The caller's source buffer is not disposed here, because it never enters the
        /// buffer table.
        /// </summary>
        internal void Close()
        {
            foreach (var it in _DeviceBufferTable)
            {
                it.Value.Dispose();
            }
            _DeviceBufferTable.Clear();
            foreach (var it in _LayoutTable)
            {
                it.Value.Dispose();
            }
            _LayoutTable.Clear();
            // This also disposes the Source set left from the last Excute call, if there was one.
            foreach (var it in _SetTable)
            {
                it.Value.Dispose();
            }
            _SetTable.Clear();
            // The pipeline is released last, after the layouts it was built from.
            _Pipeline.Dispose();
        }
    }
}
