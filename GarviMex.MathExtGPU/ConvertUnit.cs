/*
 * Converts a GPU buffer of float samples to a dB unit with a compute shader, passing a per-unit
 * offset to the shader in a uniform buffer. The constructor builds the resource layouts, the
 * parameter buffer and the compute pipeline once, using the shared AlgorithmGpu.Default device and
 * its shader cache. Each Excute call rebinds the caller's source buffer, reuses or resizes the
 * result buffer, records a dispatch on the shared command list, submits it and waits, so calls
 * block and run one after another. The result buffer stays owned by this object and is released by
 * InitDevice on a size change or by Close.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Veldrid;
using GarviMex.MathExt;


namespace GarviMex.MathExtGPU
{
    // 将 数据转换成 dB 单位
    internal class ConvertUnit
    {
        /// <summary>
        /// Threads per workgroup along X; passed to the pipeline as its thread group size and used
        /// in Excute to round up the group count.
        /// </summary>
        private const uint _ThreadX = 1024;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;

        private Veldrid.Pipeline? _Pipeline;

        /// <summary>
        /// Additive dB offsets to 20*log10(volts) for each unit, with 50 as the reference
        /// impedance. For example, dBuA is 120 - 20*log10(50) ≈ 86.02 and dBm is 30 - 10*log10(50)
        /// ≈ 13.01. A unit missing from this table (Vrms) is passed through unchanged.
        /// </summary>
        private Dictionary<FFTCoordUnit, float> _OffsetTable = new Dictionary<FFTCoordUnit, float>()
        {
            { FFTCoordUnit.dBμV, 120 },
            { FFTCoordUnit.dBmV,  60 },
            { FFTCoordUnit.dBμA, (float)(120 - 20 * Math.Log10(50)) },
            { FFTCoordUnit.dBmA, (float)(60 - 20 * Math.Log10(50)) },
            { FFTCoordUnit.dBμW, (float)(60 - 10 * Math.Log10(50)) },
            { FFTCoordUnit.dBm, (float)(30 - 10 * Math.Log10(50)) },
        };

        /// <summary>
        /// GPU objects keyed by slot. The buffer table only ever holds Param and Result; the Source
        /// buffer belongs to the caller, so only its resource set is kept here.
        /// </summary>
        private Dictionary<ProductEnum, DeviceBuffer> _DeviceBufferTable = new Dictionary<ProductEnum, DeviceBuffer>();
        private Dictionary<ProductEnum, ResourceLayout> _LayoutTable = new Dictionary<ProductEnum, ResourceLayout>();
        private Dictionary<ProductEnum, ResourceSet> _SetTable = new Dictionary<ProductEnum, ResourceSet>();

        /// <summary>
        /// Every layout, buffer and the shader come from AlgorithmGpu.Default, so that instance
        /// must still be open when this is built.
        /// </summary>
        internal ConvertUnit() 
        {
            var sourceLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
            );

            var paramLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
            );

            var resultLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
            );

            _LayoutTable[ProductEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceLayout);
            _LayoutTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayout);
            _LayoutTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultLayout);

            // Sized from ConvertUnitParam (16 bytes) and made Dynamic so UpdateBuffer can rewrite
            // the offset on every call.
            var paramBufferDesc = new BufferDescription((uint)Unsafe.SizeOf<ConvertUnitParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDesc);

            var paramsetDesc = new ResourceSetDescription(_LayoutTable[ProductEnum.Param], _DeviceBufferTable[ProductEnum.Param]);
            _SetTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(paramsetDesc);

            var resultshader = AlgorithmGpu.Default.GetShader("ConvertUnit.comp");
            // Layouts are passed in enum order, so Source, Param and Result become resource sets
            // 0, 1 and 2; Excute binds them at the same indices.
            var resultdec = new ComputePipelineDescription(resultshader, Enum.GetValues<ProductEnum>().Select(o => _LayoutTable[o]).ToArray(), _ThreadX, _ThreadY, _ThreadZ);
            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(resultdec);
        }

        internal bool Excute(DeviceBuffer sourceBuffer, int dataCnt, FFTCoordUnit coordUnit, out DeviceBuffer resultBuffer, bool bViewResult = false)
        {
            // when unit is linear (Vrms)
            if(!_OffsetTable.ContainsKey(coordUnit))
            {
                // No GPU work is done; the caller gets back the very buffer it passed in.
                resultBuffer = sourceBuffer;
                return true;
            }

            ConvertUnitParam gpuParam = new();
            gpuParam.Offsset = _OffsetTable[coordUnit];

            // Byte size at 4 bytes per float; for example 1500 samples give 6000 bytes.
            uint buffersize = (uint)(dataCnt * Unsafe.SizeOf<Single>());
            // A staging buffer exists only when the result is to be read back to the CPU, and it
            // is disposed after the copy.
            DeviceBuffer? staticBuffer = bViewResult ? AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new(buffersize, BufferUsage.Staging)) : null;

            // The result buffer is rebuilt only when missing or when the byte size differs from
            // the last call, so a buffer returned earlier is disposed once a different size comes
            // in.
            if (!_DeviceBufferTable.ContainsKey(ProductEnum.Result) || _DeviceBufferTable[ProductEnum.Result].SizeInBytes != buffersize)
                InitDevice(buffersize);

            // A new source set is built on every call because the caller may pass a different
            // buffer; the previous set is disposed first.
            var sourcesetDesc = new ResourceSetDescription(_LayoutTable[ProductEnum.Source], sourceBuffer);
            if (_SetTable.ContainsKey(ProductEnum.Source))
                _SetTable[ProductEnum.Source].Dispose();
            _SetTable[ProductEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(sourcesetDesc);

            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ProductEnum.Param], 0, gpuParam);
            // Zero-fills the result before the dispatch so no values from an earlier call remain.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer<float>(_DeviceBufferTable[ProductEnum.Result], 0, new float[dataCnt]);

            AlgorithmGpu.Default.Command.Begin();
            AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);

            // Each slot is bound at the set index equal to its enum value, matching the layout
            // order of the pipeline.
            foreach (var o in Enum.GetValues<ProductEnum>())
                AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)o, _SetTable[o]);

            // The group count is rounded up. For example, 1500 samples give 2 groups of 1024
            // threads, so every sample is dispatched; at least one group is always sent.
            var grounpCnt = ((uint)dataCnt + _ThreadX - 1) / _ThreadX;
            AlgorithmGpu.Default.Command.Dispatch(grounpCnt < 1 ? 1 : grounpCnt, 1, 1);

            // The copy is recorded after the dispatch in the same command list, so it reads the
            // finished results.
            if (bViewResult && staticBuffer != null)
                AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[ProductEnum.Result], 0, staticBuffer, 0, buffersize);

            AlgorithmGpu.Default.Command.End();

            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            // Blocking here makes the call synchronous: the result buffer is complete when Excute
            // returns, and the staging data mapped below is final.
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

            if (bViewResult && staticBuffer != null)
            {
                var readvalue = AlgorithmGpu.Default.GraphicsDevice.Map(staticBuffer, MapMode.Read);
                var gpuresult = new float[dataCnt];
                unsafe
                {
                    // Copies exactly buffersize bytes from the mapped staging memory into the
                    // managed array.
                    fixed (float* resultdata = &gpuresult[0])
                        System.Buffer.MemoryCopy(readvalue.Data.ToPointer(), resultdata, buffersize, buffersize);
                }
                AlgorithmGpu.Default.GraphicsDevice.Unmap(staticBuffer);
                staticBuffer.Dispose();

                // Writes the values to ConvertUnit.txt in the current directory, one per line,
                // replacing any earlier file.
                AlgorithmGpu.SaveDataToFile<float>(gpuresult, "ConvertUnit.txt");
            }

            // This is the object's own result buffer: the next call overwrites it, a size change
            // or Close disposes it, and callers do not own it.
            resultBuffer = _DeviceBufferTable[ProductEnum.Result];

            return true;
        }


        /// <summary>
        /// Replaces the result buffer and its resource set with a pair of the given byte size,
        /// disposing the old pair first; the new buffer is a read-write structured buffer with a
        /// 4-byte float stride.
        /// </summary>
        private void InitDevice(uint buffersize)
        {
            if (_DeviceBufferTable.ContainsKey(ProductEnum.Result))
                _DeviceBufferTable[ProductEnum.Result].Dispose();

            if (_SetTable.ContainsKey(ProductEnum.Result))
                _SetTable[ProductEnum.Result].Dispose();

            var resultBufferDesc = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Single>());
            _DeviceBufferTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultBufferDesc);

            var resultsetDesc = new ResourceSetDescription(_LayoutTable[ProductEnum.Result], _DeviceBufferTable[ProductEnum.Result]);
            _SetTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultsetDesc);
        }

        /// <summary>
        /// Disposes every buffer, layout and resource set this object created, then the pipeline;
        /// the caller's source buffer is not in these tables and is left alone, and the shared
        /// device stays with AlgorithmGpu.
        /// </summary>
        internal void Close()
        {
            foreach (var bufferitem in _DeviceBufferTable)
            {
                bufferitem.Value.Dispose();
            }
            _DeviceBufferTable.Clear();

            foreach (var bufferitem in _LayoutTable)
            {
                bufferitem.Value.Dispose();
            }
            _LayoutTable.Clear();

            foreach (var bufferitem in _SetTable)
            {
                bufferitem.Value.Dispose();
            }
            _SetTable.Clear();

            _Pipeline?.Dispose();
        }

        /// <summary>
        /// Pipeline slots; each numeric value is the resource set index used when the pipeline is
        /// built and when sets are bound.
        /// </summary>
        private enum ProductEnum
        {
            // 待 转换 数据
            Source,
            // 参数
            Param,
            // 转换结果
            Result,
        }

        // 计算参数
        private struct ConvertUnitParam
        {
            // offset
            internal Single Offsset;

            /// <summary>
            /// Padding that brings the struct to 16 bytes, the multiple Veldrid requires for
            /// uniform buffer sizes.
            /// </summary>
            internal int reserved0;
            internal int reserved1;
            internal int reserved2;
        };
    }
}
