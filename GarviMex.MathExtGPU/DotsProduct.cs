/*
 * Runs the DotsProduct.comp compute shader over two caller-owned float buffers and returns a
 * result buffer that this object owns and reuses. The constructor builds one resource layout per
 * DotsProductEnum value, the uniform parameter buffer with its set, and the compute pipeline, so
 * AlgorithmGpu.Default must be ready before construction. Each Excute call resizes the result
 * buffer through InitDevice when needed, rebuilds the two input sets, writes the parameters,
 * records the dispatch on the shared command list, then submits and waits. Close releases every
 * buffer, layout, set and the pipeline, after which Excute can no longer run.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Numerics;

using Veldrid;


namespace GarviMex.MathExtGPU
{
    // 点乘计算
    internal class DotsProduct
    {
        /// <summary>
        /// The group width is passed to the pipeline and also used in Excute to work out the group
        /// count, so both uses change together.
        /// </summary>
        private const uint _ThreadX = 1024;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;

        /// <summary>
        /// Created in the constructor and disposed in Close.
        /// </summary>
        private Veldrid.Pipeline? _Pipeline;

        /// <summary>
        /// Only Param and Result buffers are stored here; the input buffers belong to the caller
        /// and are never disposed by this class.
        /// </summary>
        private Dictionary<DotsProductEnum, DeviceBuffer> _DeviceBufferTable = new Dictionary<DotsProductEnum, DeviceBuffer>();
        private Dictionary<DotsProductEnum, ResourceLayout> _LayoutTable = new Dictionary<DotsProductEnum, ResourceLayout>();
        /// <summary>
        /// Excute binds a set for every enum value, so all four keys must be present before the
        /// dispatch is recorded.
        /// </summary>
        private Dictionary<DotsProductEnum, ResourceSet> _SetTable = new Dictionary<DotsProductEnum, ResourceSet>();

        /// <summary>
        /// Each layout has a single element, so each buffer is bound as its own set rather than
        /// sharing one.
        /// </summary>
        internal DotsProduct() 
        {
            var leftsoucreLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("LeftSourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
            );

            var rightsoucreLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("RightSourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
            );

            var paramLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
            );

            var resultLayout = new ResourceLayoutDescription(
               new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
            );

            _LayoutTable[DotsProductEnum.LeftSource] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(leftsoucreLayout);
            _LayoutTable[DotsProductEnum.RightSource] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(rightsoucreLayout);
            _LayoutTable[DotsProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayout);
            _LayoutTable[DotsProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultLayout);

            // The size comes from DotsProductParam, 16 bytes, and the buffer is rewritten on every
            // Excute call.
            var paramBufferDesc = new BufferDescription((uint)Unsafe.SizeOf<DotsProductParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[DotsProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDesc);

            var paramsetDesc = new ResourceSetDescription(_LayoutTable[DotsProductEnum.Param], _DeviceBufferTable[DotsProductEnum.Param]);
            _SetTable[DotsProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(paramsetDesc);

            var resultshader = AlgorithmGpu.Default.GetShader("DotsProduct.comp");
            // The layout order follows the enum values LeftSource, RightSource, Param, Result,
            // which are the binding set indices used in Excute.
            var resultdec = new ComputePipelineDescription(resultshader, Enum.GetValues<DotsProductEnum>().Select(o => _LayoutTable[o]).ToArray(), _ThreadX, _ThreadY, _ThreadZ);
            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(resultdec);
        }
        
        /// <summary>
        /// dataCnt drives the zeroing, the group count and the readback length, while the result
        /// size follows the input byte sizes; the method returns true on every path shown.
        /// </summary>
        internal bool Excute(DeviceBuffer leftBuffer, DeviceBuffer rightBuffer, int dataCnt, out DeviceBuffer resultBuffer, bool bViewResult = false)
        {
            DotsProductParam gpuParam = new ();
            gpuParam.DataCnt = dataCnt;
            // The result is sized to the larger input in bytes, not from dataCnt. So the result
            // size, the staging copy, and the readback all follow the input buffers.
            uint buffersize = leftBuffer.SizeInBytes < rightBuffer.SizeInBytes ? rightBuffer.SizeInBytes : leftBuffer.SizeInBytes;
            // A staging buffer is made only for debug readback and is disposed after the copy is
            // read.
            DeviceBuffer? staticBuffer = bViewResult ? AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new (buffersize, BufferUsage.Staging)) : null;

            // The cached result buffer is rebuilt only when that byte size changes.
            if (!_DeviceBufferTable.ContainsKey(DotsProductEnum.Result) || _DeviceBufferTable[DotsProductEnum.Result].SizeInBytes != buffersize)
                InitDevice(buffersize);

            // The previous input set is disposed first so that repeated calls do not leak sets;
            // the buffers it pointed to are left alone.
            if (_SetTable.TryGetValue(DotsProductEnum.LeftSource, out var oldLeftSet))
                oldLeftSet.Dispose();
            var leftsourcesetDesc = new ResourceSetDescription(_LayoutTable[DotsProductEnum.LeftSource], leftBuffer);
            _SetTable[DotsProductEnum.LeftSource] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(leftsourcesetDesc);

            if (_SetTable.TryGetValue(DotsProductEnum.RightSource, out var oldRightSet))
                oldRightSet.Dispose();
            var rightsourcesetDesc = new ResourceSetDescription(_LayoutTable[DotsProductEnum.RightSource], rightBuffer);
            _SetTable[DotsProductEnum.RightSource] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(rightsourcesetDesc);

            // The parameter write is done on the device before recording, so the dispatch sees the
            // new DataCnt.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[DotsProductEnum.Param], 0, gpuParam);
            // Only dataCnt floats are zeroed; any bytes beyond that, up to buffersize, keep their
            // earlier contents.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[DotsProductEnum.Result], 0, new float[gpuParam.DataCnt]);

            // The command list is shared through AlgorithmGpu.Default, so this recording must not
            // interleave with other users of it.
            AlgorithmGpu.Default.Command.Begin();
            AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);

            foreach (var o in Enum.GetValues<DotsProductEnum>())
                AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)o, _SetTable[o]);

            // Integer division floors, so 1500 elements give 1 here before the round-up below.
            var grounpCnt = (uint)gpuParam.DataCnt / _ThreadX;
            // Rounds up so every element gets a thread. For example, 1500 elements give 2 groups
            // (2048 threads), and the shader is given DataCnt to ignore the extra 548.
            if ((uint)(grounpCnt * _ThreadX) < gpuParam.DataCnt)
                grounpCnt++;
            // A dataCnt of 0 still dispatches one group.
            AlgorithmGpu.Default.Command.Dispatch(grounpCnt < 1 ? 1 : grounpCnt, 1, 1);

            // The whole result buffer, buffersize bytes, is copied, even when dataCnt covers less.
            if (bViewResult && staticBuffer != null)
                AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[DotsProductEnum.Result], 0, staticBuffer, 0, buffersize);

            AlgorithmGpu.Default.Command.End();

            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            // Waiting here makes the result ready for the caller and for the staging map below.
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

            if (bViewResult && staticBuffer != null)
            {
                var readvalue = AlgorithmGpu.Default.GraphicsDevice.Map(staticBuffer, MapMode.Read);
                // The readback array holds dataCnt floats, which may be fewer than the buffer
                // contains.
                var gpuresult = new float[gpuParam.DataCnt];
                unsafe
                {
                    // The copy is at most dataCnt floats, so bytes beyond dataCnt*4 are not read
                    // back. An empty array also throws here.
                    long destbytes = (long)gpuresult.Length * sizeof(float);
                    // Math.Min keeps the copy within the destination array when buffersize is
                    // larger than dataCnt*4.
                    fixed (float* resultdata = &gpuresult[0])
                        System.Buffer.MemoryCopy(readvalue.Data.ToPointer(), resultdata, destbytes, Math.Min(buffersize, destbytes));
                }
                // The buffer is unmapped before it is disposed.
                AlgorithmGpu.Default.GraphicsDevice.Unmap(staticBuffer);
                staticBuffer.Dispose();

                // The file name is fixed and is overwritten on every debug run.
                AlgorithmGpu.SaveDataToFile<float>(gpuresult, "DotsProduct.txt");
            }

            // The returned buffer is owned and reused by this object; a later call may dispose it
            // when the size changes.
            resultBuffer = _DeviceBufferTable[DotsProductEnum.Result];

            // Every path returns true; failures surface as exceptions from the device calls.
            return true;
        }

        /// <summary>
        /// Replaces the result buffer and its set together so the set never refers to a disposed
        /// buffer.
        /// </summary>
        private void InitDevice(uint buffersize)
        {
            if (_DeviceBufferTable.ContainsKey(DotsProductEnum.Result))
                _DeviceBufferTable[DotsProductEnum.Result].Dispose();

            if (_SetTable.ContainsKey(DotsProductEnum.Result))
                _SetTable[DotsProductEnum.Result].Dispose();

            // The 4-byte stride matches one float per structured-buffer element.
            var resultBufferDesc = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<float>());
            _DeviceBufferTable[DotsProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultBufferDesc);

            var resultsetDesc = new ResourceSetDescription(_LayoutTable[DotsProductEnum.Result], _DeviceBufferTable[DotsProductEnum.Result]);
            _SetTable[DotsProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultsetDesc);
        }

        /// <summary>
        /// Sets are disposed after the buffers they refer to; input buffers passed to Excute are
        /// not touched. Calling Excute afterwards fails when it looks up the cleared layout table.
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
        /// The numeric values 0 to 3 are the resource set indices used both when the pipeline is
        /// built and when sets are bound.
        /// </summary>
        private enum DotsProductEnum
        {
            // 左 数据
            LeftSource,
            // 右 数据
            RightSource,
            // 参数
            Param,
            // 计算结果
            Result,
        }

        // 计算参数
        private struct DotsProductParam
        {
            // 数据量
            internal int DataCnt;

            /// <summary>
            /// Padding so the uniform struct is 16 bytes.
            /// </summary>
            internal int reserved0;
            internal int reserved1;
            internal int reserved2;
        };
    }
}
