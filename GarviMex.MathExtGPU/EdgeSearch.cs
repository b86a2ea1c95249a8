/*
 * Runs a compute shader with high-level, low-level and hysteresis parameters over a
 * caller-supplied GPU float buffer. It returns a device-owned Result buffer of the same length.
 * The constructor builds three single-element layouts, the uniform parameter buffer and the
 * pipeline. Excute resizes Result through InitDevice when the count changes, writes the
 * parameters, clears Result, rebinds the source set, dispatches one work group and waits for the
 * GPU. In view mode the result is read back through a staging buffer, saved to a file and scanned
 * for non-zero entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU
{
    public class EdgeSearch
    {
        /// <summary>
        /// Each value is both the position of its layout in the pipeline array and the set number
        /// used when binding, so the order must match the shader's set numbers.
        /// </summary>
        private enum EdgeSearchEnum
        {
            Source = 0,
            Param,
            Result,
        }

        /// <summary>
        /// Three floats and one int, 16 bytes in total, written into the uniform buffer on each
        /// call.
        /// </summary>
        internal struct EdgeSearchParam
        {
            internal float HighLevel;
            internal float LowLevel;
            internal float Hysteresis;
            internal int DataCnt;
        }

        /// <summary>
        /// 1024 invocations per work group. Dispatch(1, 1, 1) therefore launches a single group of
        /// 1024.
        /// </summary>
        private const uint _ThreadX = 1024;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;
        private Pipeline _Pipeline;

        /// <summary>
        /// Param entries are created once, the Source set is rebuilt on every call, and Result is
        /// rebuilt by InitDevice when the size changes.
        /// </summary>
        private Dictionary<EdgeSearchEnum, DeviceBuffer> _DeviceBufferTable =
            new Dictionary<EdgeSearchEnum, DeviceBuffer>();
        private Dictionary<EdgeSearchEnum, ResourceLayout> _LayoutTable = new Dictionary<EdgeSearchEnum, ResourceLayout>();
        private Dictionary<EdgeSearchEnum, ResourceSet> _SetTable = new Dictionary<EdgeSearchEnum, ResourceSet>();

        /// <summary>
        /// Creates the three layouts, the parameter buffer and its set, and the pipeline. The
        /// Result buffer waits for the first Excute.
        /// </summary>
        internal EdgeSearch()
        {
            var sourceLayout = new ResourceLayoutDescription(new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            var paramLayout =  new ResourceLayoutDescription(new ResourceLayoutElementDescription("ParamBuffer",  ResourceKind.UniformBuffer,           ShaderStages.Compute));
            var resultLayout = new ResourceLayoutDescription(new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            _LayoutTable[EdgeSearchEnum.Source]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceLayout);
            _LayoutTable[EdgeSearchEnum.Param]   = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayout);
            _LayoutTable[EdgeSearchEnum.Result]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultLayout);

            var paramBufferDesc = new BufferDescription((uint)Unsafe.SizeOf<EdgeSearchParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[EdgeSearchEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDesc);

            _SetTable[EdgeSearchEnum.Param]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(_LayoutTable[EdgeSearchEnum.Param],  _DeviceBufferTable[EdgeSearchEnum.Param]));

            var shaderFile = AlgorithmGpu.Default.GetShader(@"EdgeSearch.comp", "main");

            var pipelineDesc = new ComputePipelineDescription(shaderFile,
                Enum.GetValues<EdgeSearchEnum>().Select(o => _LayoutTable[o]).ToArray(), _ThreadX, _ThreadY, _ThreadZ);

            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDesc);
        }

        /// <summary>
        /// sourceBuffer must hold at least dataCnt floats and is not disposed here. resultBuffer is
        /// the instance's own Result buffer: it is valid until a call with a different size or
        /// Close, and the caller must not dispose it. Always returns true.
        /// </summary>
        public bool Excute(DeviceBuffer sourceBuffer, int dataCnt, float highLevel, float lowLevel, float hysteresis, [NotNullWhen(true)] out DeviceBuffer? resultBuffer, bool bViewResult = false)
        {
            EdgeSearchParam param = new EdgeSearchParam();
            param.HighLevel = highLevel;
            param.LowLevel  = lowLevel;
            param.Hysteresis = hysteresis;
            param.DataCnt = dataCnt;

            // 4 bytes per float; e.g. dataCnt 256 gives 1024 bytes. Result is rebuilt only when
            // this differs from its current size.
            uint bufferSize = (uint)(sizeof(float) * param.DataCnt);
            // 完成参数、结果缓存区创建
            if (!_DeviceBufferTable.ContainsKey(EdgeSearchEnum.Result) || _DeviceBufferTable[EdgeSearchEnum.Result].SizeInBytes != bufferSize)
            {
                InitDevice(bufferSize, param.DataCnt);
            }

            DeviceBuffer? viewBuffer;
            // The staging buffer for readback is created only in view mode.
            if (bViewResult) viewBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(bufferSize, BufferUsage.Staging));
            else viewBuffer = null;

            // 更新缓存区
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[EdgeSearchEnum.Param],  0, param);
            // Result is cleared to zeros before the dispatch, so entries the shader leaves
            // untouched read back as 0.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[EdgeSearchEnum.Result], 0, new float[param.DataCnt]);
            
            // The caller may pass a different buffer each time, so the Source set is recreated and
            // the old one is disposed first.
            var useRes  = new ResourceSetDescription(_LayoutTable[EdgeSearchEnum.Source], sourceBuffer);
            if (_SetTable.ContainsKey(EdgeSearchEnum.Source))
                _SetTable[EdgeSearchEnum.Source].Dispose();
            _SetTable[EdgeSearchEnum.Source]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(useRes);
            // 更新指令
            AlgorithmGpu.Default.Command.Begin();
            // 设置管线
            AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);
            // 绑定 ShaderResource
            foreach(var source in Enum.GetValues<EdgeSearchEnum>())
                AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)source, _SetTable[source]);
            // dispatch the compute job
            AlgorithmGpu.Default.Command.Dispatch(1, 1, 1);
            // 查看结果
            if(bViewResult) if ( viewBuffer != null)AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[EdgeSearchEnum.Result], 0, viewBuffer, 0, bufferSize);
            
            AlgorithmGpu.Default.Command.End();
            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            // Waits for the GPU so that the staging copy can be mapped and the returned buffer
            // holds finished output.
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

            resultBuffer = _DeviceBufferTable[EdgeSearchEnum.Result];

            // 查看结果
            if (bViewResult)
            {
                // Pinning element 0 means this path needs dataCnt of at least 1.
                var resPeak = new float[param.DataCnt];
                if (viewBuffer != null)
                {
                    unsafe
                    {
                        // Copies dataCnt × 4 bytes from the mapped staging buffer, then unmaps and
                        // disposes it.
                        MappedResource map = AlgorithmGpu.Default.GraphicsDevice.Map(viewBuffer, MapMode.Read);
                        fixed (float* dstPtr = &resPeak[0])
                        {
                            System.Buffer.MemoryCopy(map.Data.ToPointer(), dstPtr, resPeak.Length * sizeof(float), resPeak.Length * sizeof(float));
                        }
                        AlgorithmGpu.Default.GraphicsDevice.Unmap(viewBuffer);
                        viewBuffer.Dispose();

                        AlgorithmGpu.SaveDataToFile(resPeak, "EdgeSearch.txt");
                    }
                }

                // Collects only the non-zero result entries; entries left at the cleared value 0
                // are skipped.
                List<float> valueList = new List<float>();
                for (var i = 0; i < resPeak.Length; ++i)
                {
                    if (resPeak[i] != 0)
                    {
                        valueList.Add(resPeak[i]);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Disposes every buffer, layout, set and the pipeline. After this, Excute would throw
        /// KeyNotFoundException on the layout lookup in InitDevice.
        /// </summary>
        public void Close()
        {
            foreach (var item in _DeviceBufferTable)
            {
                item.Value.Dispose();
            }
            _DeviceBufferTable.Clear();
            foreach (var item in _LayoutTable)
            {
                item.Value.Dispose();
            }
            _LayoutTable.Clear();
            foreach (var item in _SetTable)
            {
                item.Value.Dispose();
            }
            _SetTable.Clear();
            _Pipeline.Dispose();
        }

        /// <summary>
        /// Replaces the Result buffer and its resource set with new ones of bufferSize bytes and a
        /// float stride, disposing the old pair first.
        /// </summary>
        private void InitDevice(uint bufferSize, int dataCnt)
        {
            if (_DeviceBufferTable.ContainsKey(EdgeSearchEnum.Result))
                _DeviceBufferTable[EdgeSearchEnum.Result].Dispose();
            if (_SetTable.ContainsKey(EdgeSearchEnum.Result))
                _SetTable[EdgeSearchEnum.Result].Dispose();

            BufferDescription bufferDesc = new BufferDescription(bufferSize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<float>());
            _DeviceBufferTable[EdgeSearchEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDesc);

            var resDesc = new ResourceSetDescription(_LayoutTable[EdgeSearchEnum.Result], _DeviceBufferTable[EdgeSearchEnum.Result]);
            _SetTable[EdgeSearchEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resDesc);
        }
    }
}
