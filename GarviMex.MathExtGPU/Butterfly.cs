/*
 * Performs the butterfly stages of a complex FFT in place on a GPU buffer with the Butterfly.comp
 * shader. The constructor builds the Source, DftBase and Param layouts, the uniform parameter
 * buffer and the pipeline. Excute then makes sure a twiddle table for the length exists, binds the
 * caller's buffer and runs one dispatch per stage, doubling the stage size m from 2 up to nfft.
 * Each stage is submitted and waited on before the next one updates the parameters, so the stages
 * run strictly in order on the same data. The float-array overload wraps real samples as complex
 * values, runs the buffer version and reads the buffer back.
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
    public class Butterfly
    {
        internal Butterfly()
        {
            // Layout
            {
                ResourceLayoutDescription sourceLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );

                ResourceLayoutDescription paramLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
                    );

                ResourceLayoutDescription dftBaseLayoutDescription = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("DftBaseBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );

                // Layouts go to the pipeline in Enum.GetValues order, which is ascending by value,
                // and Excute binds each set at the slot given by its enum value, so both follow
                // the ButterflyEnum values.
                _LayoutTable[ButterflyEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceLayoutDescription);
                _LayoutTable[ButterflyEnum.DftBase] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(dftBaseLayoutDescription);
                _LayoutTable[ButterflyEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayoutDescription);
            }
            
            // 创建参数绑定
            var paramBufferDescription =
               new BufferDescription((uint)Unsafe.SizeOf<ButterflyParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            // The parameter buffer and its set have a fixed size and are made once. The DftBase
            // buffer depends on nfft and is made in InitDftDevice.
            _DeviceBufferTable[ButterflyEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDescription);
            var dftDescription =
                new ResourceSetDescription(_LayoutTable[ButterflyEnum.Param], _DeviceBufferTable[ButterflyEnum.Param]);
            _SetTable[ButterflyEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(dftDescription);

            // 创建 ComputerPipeline
            var computeShaderDescription = AlgorithmGpu.Default.GetShader("Butterfly.comp", "main");
            var pipelineDescription = new ComputePipelineDescription(computeShaderDescription,
                Enum.GetValues<ButterflyEnum>().Select(o => _LayoutTable[o]).ToArray(),
                    _ThreadX, _ThreadY, _ThreadZ);

            // 创建管线
            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDescription);
        }

        /// <summary>
        /// DFT旋转因子构建
        /// </summary>
        /// <param name="nfft"></param>
        /// <param name="direction"></param>
        private void InitDftDevice(int nfft, int direction)
        {
            // The table is kept whenever its byte size equals nfft complex values. Direction takes
            // no part in that test, so a table built for one sign is reused for the other at the
            // same length.
            uint bufferSize = (uint)(Unsafe.SizeOf<ComplexSingle>() * nfft);
            if (_DeviceBufferTable.ContainsKey(ButterflyEnum.DftBase))
            {
                if (_DeviceBufferTable[ButterflyEnum.DftBase].SizeInBytes == bufferSize)
                    return;
                else
                {
                    _DeviceBufferTable[ButterflyEnum.DftBase].Dispose();
                    _SetTable[ButterflyEnum.DftBase].Dispose();
                }
            }
            // The buffer is sized for nfft entries, while GenerateDFT supplies nfft/2 of them, so
            // only the first half is written by the upload below.
            var bufferDescription =
                new BufferDescription(bufferSize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Vector4>()); // params中最大数据类型 vec4 16字节
            _DeviceBufferTable[ButterflyEnum.DftBase] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDescription);
            var dftDescription =
                new ResourceSetDescription(_LayoutTable[ButterflyEnum.DftBase], _DeviceBufferTable[ButterflyEnum.DftBase]);
            _SetTable[ButterflyEnum.DftBase] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(dftDescription);

            var source = GenerateDFT(nfft, direction);
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ButterflyEnum.DftBase], 0, source);
        }

        /// <summary>
        /// 生成旋转因子
        /// </summary>
        /// <param name="nfft"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        private ComplexSingle[] GenerateDFT(int nfft, int direction)
        {
            // Builds w^k for k = 0..nfft/2-1 with w = cos(angle) + i·sin(angle), each entry being
            // the previous one times w. Example: nfft 8 and direction -1 give angle -π/4 and
            // entries 1, 0.707-0.707i, -i, -0.707-0.707i.
            double angle = direction * 2 * Math.PI / nfft;
            float mainReal = (float)Math.Cos(angle);
            float mainImage = (float)Math.Sin(angle);
            
            int halfNfft = nfft >> 1;
            // nfft must be at least 2. For 0 or 1 the array is empty and setting entry 0 throws
            // IndexOutOfRangeException.
            ComplexSingle[] source = new ComplexSingle[halfNfft];
            source[0].Real = 1;
            source[0].Image = 0;
            for (int idx = 1; idx < halfNfft; idx++)
            {
                // Complex product (a+bi)(c+di) = (ac-bd) + (ad+bc)i of the previous entry and w.
                source[idx].Real = source[idx - 1].Real * mainReal - source[idx - 1].Image * mainImage;
                source[idx].Image = source[idx - 1].Real * mainImage + source[idx - 1].Image * mainReal;
            }
            
            return source;
        }

        /// <summary>
        /// 复数蝶形运算
        /// </summary>
        /// <param name="sourceBuffer"></param>
        /// <param name="nfft"></param>
        /// <param name="resultBuffer"></param>
        /// <param name="bViewResult"></param>
        /// <returns></returns>
        public unsafe bool Excute(DeviceBuffer sourceBuffer, int nfft, [NotNullWhen(true)] out DeviceBuffer resultBuffer, bool bViewResult = false)
        {
            DeviceBuffer? viewBuff = null;
            if (bViewResult)
                viewBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(sourceBuffer.SizeInBytes, BufferUsage.Staging));

            // Direction -1 gives twiddles exp(-2πik/nfft), the forward-transform sign.
            InitDftDevice(nfft, -1);
            {
                // The set over the caller's buffer is recreated on every call, and the old one is
                // disposed, because the buffer can differ between calls.
                if (_SetTable.TryGetValue(ButterflyEnum.Source, out var oldSourceSet))
                    oldSourceSet.Dispose();
                var sourceSetDescription = new ResourceSetDescription(_LayoutTable[ButterflyEnum.Source], sourceBuffer);
                _SetTable[ButterflyEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(sourceSetDescription);
            }

            // m is the stage size and doubles each pass, so nfft 8 runs m = 2, 4, 8 (three
            // dispatches) and nfft 1024 runs ten.
            ButterflyParam param = new ButterflyParam()
            {
                Nfft = nfft,
                m = 2,
            };

            while (param.m <= nfft)
            {
                // 推送Shader参数脏数据
                AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ButterflyEnum.Param], 0, param);

                // Each pass records, submits and waits on its own command list. The parameter
                // update above therefore meets an idle device, because the previous pass ended
                // with WaitForIdle.
                AlgorithmGpu.Default.Command.Begin();
                AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);
                foreach (ButterflyEnum enumValue in Enum.GetValues<ButterflyEnum>())
                    AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)enumValue, _SetTable[enumValue]);

                // 执行
                {
                    // 一个working group最多有1024个thread, 也就是这里X方向Dispatch(1)时X上有1024个线程, 于是FFT变换长度不同时最多只有1024个
                    uint div = (uint)nfft / _ThreadX;
                    // The group count is nfft / 1024 with a floor of one, e.g. nfft 2048 gives 2
                    // groups and nfft 512 gives one group of 1024 threads.
                    AlgorithmGpu.Default.Command.Dispatch(div < 1 ? 1 : div, 1, 1);
                }

                // 是否要将结果copy到view buff中
                if (bViewResult && viewBuff != null)
                {
                    // Snapshots the whole working buffer after this stage's dispatch, within the
                    // same submission.
                    AlgorithmGpu.Default.Command.CopyBuffer(sourceBuffer, 0, viewBuff, 0, viewBuff.SizeInBytes);
                }

                AlgorithmGpu.Default.Command.End();
                AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
                AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

                if (bViewResult)
                {
                    // 将viewBuffer输出到文件查看
                    var resultView = AlgorithmGpu.Default.GraphicsDevice.Map(viewBuff, MapMode.Read);
                    // Reads nfft complex values from the staging copy and writes this stage's real
                    // and imaginary parts to files named with m.
                    ComplexSingle[] output = new ComplexSingle[nfft];
                    fixed (void* ptr = &output[0])
                    {
                        Buffer.MemoryCopy(resultView.Data.ToPointer(), ptr, output.Length * sizeof(ComplexSingle), output.Length * sizeof(ComplexSingle));
                    }
                    AlgorithmGpu.Default.GraphicsDevice.Unmap(viewBuff);
                    AlgorithmGpu.SaveDataToFile(output.Select(o => o.Real).ToArray(), $"Butterfly_Real{param.m}.txt");
                    AlgorithmGpu.SaveDataToFile(output.Select(o => o.Image).ToArray(), $"Butterfly_Image{param.m}.txt");
                }
                
                param.m = param.m << 1;

            }

            viewBuff?.Dispose();

            // The work is done in place, so the result is the caller's own buffer. No path returns
            // false.
            resultBuffer = sourceBuffer;

            return true;
        }

        /// <summary>
        /// 复数蝶形运算
        /// </summary>
        public unsafe bool Excute(float[] source, int nfft, [NotNullWhen(true)] out float[] result)
        {
            // Each sample becomes a complex value with imaginary part 0. The array has
            // source.Length entries, while the GPU buffer holds nfft.
            ComplexSingle[] convert = source.Select(o => new ComplexSingle() { Real = o, Image = 0, }).ToArray();
            uint size = (uint)(Unsafe.SizeOf<ComplexSingle>() * nfft);
            BufferDescription bufferDescription =
                new BufferDescription(size, BufferUsage.StructuredBufferReadWrite,
                (uint)Unsafe.SizeOf<Vector2>());
            DeviceBuffer buff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDescription);

            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(buff,
                0, convert);

            // Runs with bViewResult true, so every call also writes two files per stage.
            Excute(buff, nfft, out DeviceBuffer resultBuff, true);

            // resultBuff is buff itself. It is copied to a staging buffer, and the copy is waited
            // on before mapping.
            DeviceBuffer viewBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(size, BufferUsage.Staging));
            AlgorithmGpu.Default.Command.Begin();
            AlgorithmGpu.Default.Command.CopyBuffer(resultBuff, 0, viewBuff, 0, viewBuff.SizeInBytes);
            AlgorithmGpu.Default.Command.End();
            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();
            var resultView = AlgorithmGpu.Default.GraphicsDevice.Map(viewBuff, MapMode.Read);
            // result gets 2*nfft floats, i.e. 8*nfft raw bytes of the buffer, e.g. nfft 4 copies
            // 32 bytes into 8 floats.
            result = new float[nfft * 2];
            fixed (void* ptr = &result[0])
            {
                Buffer.MemoryCopy(resultView.Data.ToPointer(), ptr, result.Length * 4, result.Length * 4);
            }
            AlgorithmGpu.Default.GraphicsDevice.Unmap(viewBuff);
            viewBuff.Dispose();
            buff.Dispose();
            
            return true;
        }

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
        /// Public static instance created on first use of the type. The field isn't readonly, so it
        /// can be replaced.
        /// </summary>
        public static Butterfly Default = new Butterfly();

        private const uint _ThreadX = 1024, _ThreadY = 1, _ThreadZ = 1;

        private Pipeline _Pipeline;
        private Dictionary<ButterflyEnum, DeviceBuffer> _DeviceBufferTable = new();
        private Dictionary<ButterflyEnum, ResourceLayout> _LayoutTable = new();
        private Dictionary<ButterflyEnum, ResourceSet> _SetTable = new();
    }
}
