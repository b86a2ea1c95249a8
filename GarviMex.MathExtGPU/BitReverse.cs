/*
 * Runs the BitReverse.comp compute shader over one float buffer on the shared AlgorithmGpu device.
 * The constructor builds four single-resource layouts, a uniform parameter buffer and the pipeline
 * once. Excute then sizes the result and index buffers to the rounded-up transform length, rebinds
 * the caller's source buffer, dispatches, waits for the GPU and hands back its own result buffer.
 * That result buffer stays owned by the instance: a later call clears and rewrites it, a length
 * change disposes and replaces it, and Close disposes it, so callers must copy what they need
 * before any of those.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU
{
    public class BitReverse
    {
        internal BitReverse()
        {
            // 创建Layout
            {
                ResourceLayoutDescription sourceLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );

                ResourceLayoutDescription paramLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
                    );

                ResourceLayoutDescription resultLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );

                ResourceLayoutDescription indexLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("IndexBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );

                // Each layout is stored under its enum key. The pipeline gets them in enum value
                // order (Source 0, Param 1, Result 2, Index 3), and Excute binds each set at the
                // slot equal to its value, so reordering the enum changes the set numbers the
                // shader sees.
                _LayoutTable[BitReverseEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceLayoutDescription);
                _LayoutTable[BitReverseEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayoutDescription);
                _LayoutTable[BitReverseEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultLayoutDescription);
                _LayoutTable[BitReverseEnum.Index] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(indexLayoutDescription);
            }

            // The parameter buffer has a fixed size, so it and its set are created once here and
            // only its contents change per call. The result and index buffers depend on the
            // transform length and are made later in InitDevice.
            var paramBufferDescription =
               new BufferDescription((uint)Unsafe.SizeOf<BitReverseParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[BitReverseEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDescription);
            _SetTable[BitReverseEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(
                _LayoutTable[BitReverseEnum.Param],
                _DeviceBufferTable[BitReverseEnum.Param]));


            // 创建 ComputerPipeline
            var computeShaderDescription = AlgorithmGpu.Default.GetShader("BitReverse.comp", "main");
            var pipelineDescription = new ComputePipelineDescription(
                computeShaderDescription,
                Enum.GetValues<BitReverseEnum>().Select(o => _LayoutTable[o]).ToArray(),
                    _ThreadX, _ThreadY, _ThreadZ);

            // 创建管线
            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDescription);
        }

        /// <summary>
        /// 采固有索引得到反转后的result
        /// </summary>
        /// <param name="sourceBuffer"></param>
        /// <param name="sourceLen"></param>
        /// <param name="nfft"></param>
        /// <param name="resultBuffer"></param>
        /// <param name="bViewResult"></param>
        /// <returns></returns>
        public unsafe bool Excute(DeviceBuffer sourceBuffer, int sourceLen, int nfft, [NotNullWhen(true)] out DeviceBuffer resultBuffer, bool bViewResult = false)
        {
            BitReverseParam param = new BitReverseParam();
            // Rounds the requested length up to a power of two and also gets its exponent, e.g.
            // nfft 1000 gives Nfft 1024 and NbitsCnt 10. SourceLen keeps the caller's count of
            // real samples.
            var validNfft = FFTGPU.GetValidNfft(nfft);
            param.Nfft = validNfft.Item1;
            param.NbitsCnt = validNfft.Item2;
            param.SourceLen = sourceLen;

            uint size = (uint)(Unsafe.SizeOf<float>() * param.Nfft);
            // Buffers are rebuilt only when the byte size changes. Nfft 1024 is 4096 bytes, so
            // calls with nfft 1000 and then 1024 share the same result buffer and index table.
            if (!_DeviceBufferTable.ContainsKey(BitReverseEnum.Index) || _DeviceBufferTable[BitReverseEnum.Index].SizeInBytes != size)
            {
                InitDevice(size, param.Nfft);
            }

            DeviceBuffer ? viewBuff = null;
            if (bViewResult)
                viewBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(size, BufferUsage.Staging));
            // The parameter block is written before the command list is recorded; the previous
            // call ended with WaitForIdle, so no earlier dispatch is still reading it.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[BitReverseEnum.Param], 0, param);
            // 清空结果存储
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[BitReverseEnum.Result], 0, new float[param.Nfft]);
            {
                // A new source set is created on every call because the source buffer can differ
                // each time; the previous set is disposed before it is replaced.
                if (_SetTable.TryGetValue(BitReverseEnum.Source, out var oldSourceSet))
                    oldSourceSet.Dispose();
                var sourceSetDescription = new ResourceSetDescription(_LayoutTable[BitReverseEnum.Source], sourceBuffer);
                _SetTable[BitReverseEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(sourceSetDescription);
            }

            // All four sets must exist before binding: Param from the constructor, Result and
            // Index from InitDevice, and Source from just above. A missing key throws
            // KeyNotFoundException while the sets are bound.
            AlgorithmGpu.Default.Command.Begin();
            // 设置管道
            AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);
            // 绑定设置ComputerBuffer的内存资源
            foreach (BitReverseEnum enumValue in Enum.GetValues<BitReverseEnum>())
                AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)enumValue, _SetTable[enumValue]);

            // 执行
            {
                // 一个working group最多有1024个thread, 也就是这里X方向Dispatch(1)时X上有1024个线程, 于是FFT变换长度的价值不同时最多只有1024个
                uint div = (uint)param.Nfft / _ThreadX;
                // The group count is Nfft / 1024 with a floor of one. Nfft 4096 dispatches 4
                // groups (4096 threads), while Nfft 256 still dispatches one group of 1024
                // threads.
                AlgorithmGpu.Default.Command.Dispatch(div < 1 ? 1 : div, 1, 1);
            }

            // 是否要将结果copy到view buff中
            if (bViewResult && viewBuff != null)
                AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[BitReverseEnum.Result], 0, viewBuff, 0, size);

            AlgorithmGpu.Default.Command.End();
            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            // WaitForIdle blocks until the dispatch and any copy finish, so the staging buffer can
            // be mapped and the result buffer is complete when it is returned.
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();


            // 将viewBuffer输出到文件查看
            if (bViewResult && viewBuff != null)
            {
                var resultView = AlgorithmGpu.Default.GraphicsDevice.Map(viewBuff, MapMode.Read);
                float[] output = new float[param.Nfft];
                fixed (void* ptr = &output[0])
                {
                    // Copies Nfft floats of 4 bytes each from the mapped staging memory into the
                    // managed array for the debug dump, e.g. 4096 bytes for Nfft 1024.
                    Buffer.MemoryCopy(resultView.Data.ToPointer(), ptr, output.Length * 4, output.Length * 4);
                }
                AlgorithmGpu.Default.GraphicsDevice.Unmap(viewBuff);
                viewBuff.Dispose();
                AlgorithmGpu.SaveDataToFile(output, "BitReverse.txt");
            }

            // Returns the instance's own result buffer, not a copy. The method has no path that
            // returns false.
            resultBuffer = _DeviceBufferTable[BitReverseEnum.Result];
            return true;
        }


        /// <summary>
        /// Disposes every buffer, layout and set and the pipeline, and empties the tables. Excute
        /// can't run afterwards, because the layout lookups and the pipeline are gone.
        /// </summary>
        public void Close()
        {
            foreach (var pair in _DeviceBufferTable)
            {
                pair.Value.Dispose();
            }
            _DeviceBufferTable.Clear();
            foreach (var pair in _LayoutTable)
            {
                pair.Value.Dispose();
            }
            _LayoutTable.Clear();
            foreach (var pair in _SetTable)
            {
                pair.Value.Dispose();
            }
            _SetTable.Clear();
            _Pipeline.Dispose();
        }

        /// <summary>
        /// Replaces the Result and Index buffers and their sets with new ones of bufferSize bytes
        /// and leaves the Source and Param entries alone. The old objects are disposed before their
        /// dictionary entries are overwritten.
        /// </summary>
        private void InitDevice(uint bufferSize, int nfft)
        {
            // 结果长度变化，重设result, index, set
            {
                if (_DeviceBufferTable.ContainsKey(BitReverseEnum.Result))
                    _DeviceBufferTable[BitReverseEnum.Result].Dispose();
                if (_SetTable.ContainsKey(BitReverseEnum.Result))
                    _SetTable[BitReverseEnum.Result].Dispose();

                if (_DeviceBufferTable.ContainsKey(BitReverseEnum.Index))
                    _DeviceBufferTable[BitReverseEnum.Index].Dispose();
                if (_SetTable.ContainsKey(BitReverseEnum.Index))
                    _SetTable[BitReverseEnum.Index].Dispose();
            }
            var bufferDescription =
                new BufferDescription(bufferSize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<float>());
            _DeviceBufferTable[BitReverseEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDescription);
            var resultSetDescription =
                new ResourceSetDescription(_LayoutTable[BitReverseEnum.Result], _DeviceBufferTable[BitReverseEnum.Result]);
            _SetTable[BitReverseEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSetDescription);
            // 创建索引存储区，写入0..nfft-1
            _DeviceBufferTable[BitReverseEnum.Index] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDescription);
            var indexSetDescription = new ResourceSetDescription(_LayoutTable[BitReverseEnum.Index], _DeviceBufferTable[BitReverseEnum.Index]);
            _SetTable[BitReverseEnum.Index] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(indexSetDescription);

            // The index buffer is filled once per size with 0, 1, …, nfft-1 as uint values, e.g.
            // nfft 4 writes 0,1,2,3. Calls that keep the same size don't rewrite it.
            var source = Enumerable.Range(0, nfft).Select(o => (uint)o).ToArray();
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer<uint>(_DeviceBufferTable[BitReverseEnum.Index], 0, source);

        }

        /// <summary>
        /// Uploaded as the uniform block, so its field order and its 16-byte total must match the
        /// shader's parameter block. Reserved0 only pads the four ints to 16 bytes.
        /// </summary>
        internal struct BitReverseParam
        {
            internal int Nfft;
            internal int NbitsCnt;
            internal int SourceLen;
            internal int Reserved0;
        }

        /// <summary>
        /// Built when the type is first used, so AlgorithmGpu.Default must already be able to
        /// supply the device and the shader at that point.
        /// </summary>
        private static BitReverse _Default = new BitReverse();
        public static BitReverse Default => _Default;


        enum BitReverseEnum : int
        {
            Source,
            Param,
            Result,
            Index,
        }
        /// <summary>
        /// The X group size is baked into the pipeline, and Excute divides Nfft by it to get the
        /// group count.
        /// </summary>
        private const uint _ThreadX = 1024, _ThreadY = 1, _ThreadZ = 1;

        private Pipeline _Pipeline;
        /// <summary>
        /// Resources are keyed by role. The Source set is swapped on every call, Result and Index
        /// change with the length, and Param is fixed.
        /// </summary>
        private Dictionary<BitReverseEnum, DeviceBuffer> _DeviceBufferTable = new();
        private Dictionary<BitReverseEnum, ResourceLayout> _LayoutTable = new();
        private Dictionary<BitReverseEnum, ResourceSet> _SetTable = new();
    }
}
