/*
 * Runs one compute shader over a caller-supplied GPU float buffer and returns device-owned Result
 * and Cnt buffers. The constructor builds a single-element resource layout for each enum slot, the
 * uniform parameter buffer and the pipeline. Excute sizes the Result, Tmp and Cnt buffers through
 * InitDevice, writes the parameters, rebinds the source, dispatches, and then blocks until the GPU
 * is idle. When bViewResult is set, Result and Tmp are copied to staging buffers, read back into
 * arrays, and Result is written to a file and line-fitted on the CPU by LinearFitting. Close
 * releases every GPU object the instance holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU
{
    public class EdgeInsert
    {
        /// <summary>
        /// Each value is both the position of its layout in the array given to the pipeline and the
        /// set number passed to SetComputeResourceSet. Reordering or inserting values therefore
        /// changes which shader set each buffer binds to.
        /// </summary>
        private enum EdgeInsertEnum
        {
            Source = 0,
            Param,
            Result,
            Tmp,
            /// <summary>
            /// Slot for a buffer holding a single int.
            /// </summary>
            Cnt
        }

        /// <summary>
        /// Uniform block written into the parameter buffer on each call; one float and three ints
        /// make 16 bytes. The reserved ints are never set here, so they stay 0.
        /// </summary>
        internal struct EdgeInsertParam
        {
            internal float UIPoints;
            internal int DataCnt;
            internal int Reserved0;
            internal int Reserved1;
        }

        /// <summary>
        /// Local work-group size of 1×1×1. Together with Dispatch(1, 1, 1), the shader runs as
        /// exactly one invocation.
        /// </summary>
        private const uint _ThreadX = 1;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;
        private Pipeline _Pipeline;

        /// <summary>
        /// Tables keyed by slot. Param entries are made once in the constructor, the Source set is
        /// rebuilt on every Excute, and InitDevice rebuilds Result, Tmp and Cnt when the data size
        /// changes.
        /// </summary>
        private Dictionary<EdgeInsertEnum, DeviceBuffer> _DeviceBufferTable =
            new Dictionary<EdgeInsertEnum, DeviceBuffer>();
        private Dictionary<EdgeInsertEnum, ResourceLayout> _LayoutTable = new Dictionary<EdgeInsertEnum, ResourceLayout>();
        private Dictionary<EdgeInsertEnum, ResourceSet> _SetTable = new Dictionary<EdgeInsertEnum, ResourceSet>();

        /// <summary>
        /// Creates everything that does not depend on data length: all five layouts, the parameter
        /// buffer with its resource set, and the pipeline. Data-sized buffers are only created on
        /// the first Excute.
        /// </summary>
        internal EdgeInsert()
        {
            var sourceLayout = new ResourceLayoutDescription(new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            var paramLayout =  new ResourceLayoutDescription(new ResourceLayoutElementDescription("ParamBuffer",  ResourceKind.UniformBuffer,           ShaderStages.Compute));
            var resultLayout = new ResourceLayoutDescription(new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            var tmpLayout    = new ResourceLayoutDescription(new ResourceLayoutElementDescription("TmpBuffer",    ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            var cntLayout    = new ResourceLayoutDescription(new ResourceLayoutElementDescription("CntBuffer",    ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
            _LayoutTable[EdgeInsertEnum.Source]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceLayout);
            _LayoutTable[EdgeInsertEnum.Param]   = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramLayout);
            _LayoutTable[EdgeInsertEnum.Result]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultLayout);
            _LayoutTable[EdgeInsertEnum.Tmp]     = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(tmpLayout);
            _LayoutTable[EdgeInsertEnum.Cnt]     = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(cntLayout);

            // Sized to the 16-byte parameter struct and marked Dynamic, because UpdateBuffer
            // rewrites it on every call.
            var paramBufferDesc = new BufferDescription((uint)Unsafe.SizeOf<EdgeInsertParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
            _DeviceBufferTable[EdgeInsertEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDesc);

            _SetTable[EdgeInsertEnum.Param]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(new ResourceSetDescription(_LayoutTable[EdgeInsertEnum.Param],  _DeviceBufferTable[EdgeInsertEnum.Param]));

            var shaderFile = AlgorithmGpu.Default.GetShader(@"EdgeInsert.comp", "main");

            // Enum.GetValues returns the values in ascending numeric order, so the layout array is
            // Source, Param, Result, Tmp, Cnt, matching set indexes 0 to 4.
            var pipelineDesc = new ComputePipelineDescription(shaderFile,
                Enum.GetValues<EdgeInsertEnum>().Select(o => _LayoutTable[o]).ToArray(), _ThreadX, _ThreadY, _ThreadZ);

            _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDesc);
        }

        /// <summary>
        /// sourceBuffer must hold at least dataCnt floats; it is bound but never disposed here.
        /// resultBuffer and validCntBuffer are the instance's own buffers, not copies, so they stay
        /// valid only until a call with a different size or Close, and the caller must not dispose
        /// them. Always returns true; failures surface as exceptions.
        /// </summary>
        public bool Excute(DeviceBuffer sourceBuffer, int dataCnt, float UIPoints, [NotNullWhen(true)]out DeviceBuffer? resultBuffer, out DeviceBuffer? validCntBuffer, bool bViewResult = false)
        {
            EdgeInsertParam param = new EdgeInsertParam();
            param.UIPoints = UIPoints;
            param.DataCnt = dataCnt;

            // Byte size of Result and Tmp at 4 bytes per float, e.g. dataCnt 1000 gives 4000.
            // InitDevice runs only on the first call or when this differs from the current Result
            // size, so repeated calls with the same count reuse the buffers.
            uint bufferSize = (uint)(sizeof(float) * param.DataCnt);
            // 完成参数、结果缓存区创建
            if (!_DeviceBufferTable.ContainsKey(EdgeInsertEnum.Result) || _DeviceBufferTable[EdgeInsertEnum.Result].SizeInBytes != bufferSize)
            {
                InitDevice(bufferSize, param.DataCnt);
            }

            DeviceBuffer? resultViewBuffer, tmpViewBuffer;
            DeviceBuffer? cntViewBuffer;
            // Staging copies of Result and Tmp exist only in view mode; they are disposed after
            // readback.
            if (bViewResult) resultViewBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(bufferSize, BufferUsage.Staging));
            else resultViewBuffer = null;

            if (bViewResult) tmpViewBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(bufferSize, BufferUsage.Staging));
            else tmpViewBuffer = null;

            // The count staging buffer is created on every call, whatever bViewResult is, and
            // released at the end of the method.
            cntViewBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription((uint)Unsafe.SizeOf<int>(), BufferUsage.Staging));

            // 更新缓存区
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[EdgeInsertEnum.Param],  0, param);
            // Result is zeroed before each dispatch, so every entry the shader does not write
            // reads back as 0.
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[EdgeInsertEnum.Result], 0, new float[param.DataCnt]);
            
            // The Source set is rebuilt on each call because the caller may pass a different
            // buffer; the previous set is disposed before its slot is replaced.
            if (_SetTable.ContainsKey(EdgeInsertEnum.Source))
                _SetTable[EdgeInsertEnum.Source].Dispose();
            var useRes  = new ResourceSetDescription(_LayoutTable[EdgeInsertEnum.Source], sourceBuffer);
            _SetTable[EdgeInsertEnum.Source]  = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(useRes);
            // 更新指令
            AlgorithmGpu.Default.Command.Begin();
            // 设置管线
            AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);
            // 绑定 ShaderResource
            foreach(var source in Enum.GetValues<EdgeInsertEnum>())
                AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)source, _SetTable[source]);
            // dispatch the compute job
            AlgorithmGpu.Default.Command.Dispatch(1, 1, 1);
            // 查看结果
            if(bViewResult && resultViewBuffer != null) AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[EdgeInsertEnum.Result], 0, resultViewBuffer, 0, bufferSize);
            // The copies are recorded after the dispatch in the same command list, so they capture
            // the finished shader output.
            if(bViewResult && tmpViewBuffer != null) AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[EdgeInsertEnum.Tmp],    0, tmpViewBuffer,    0, bufferSize);
            if(bViewResult && cntViewBuffer != null) AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[EdgeInsertEnum.Cnt],    0, cntViewBuffer,    0, (uint)Unsafe.SizeOf<int>());
            
            AlgorithmGpu.Default.Command.End();
            // Submits the command list built above.
            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            // Blocks until the GPU finishes. Without this, the staging buffers could be mapped,
            // and the out buffers handed back, before the shader has written them.
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

            resultBuffer = _DeviceBufferTable[EdgeInsertEnum.Result];
            // A single int held on the GPU; the caller reads it from the device buffer itself.
            validCntBuffer = _DeviceBufferTable[EdgeInsertEnum.Cnt];

            // 查看结果
            if (bViewResult)
            {
                // Readback arrays are indexed at element 0 to pin them, so this path needs dataCnt
                // of at least 1.
                float[] tmp = new float[param.DataCnt];
                if(tmpViewBuffer != null)
                {
                    unsafe
                    {
                        // Maps the staging copy for reading and copies dataCnt × 4 bytes into the
                        // managed array. The buffer is unmapped before it is disposed.
                        MappedResource map = AlgorithmGpu.Default.GraphicsDevice.Map(tmpViewBuffer, MapMode.Read);
                        fixed (float* dstPtr = &tmp[0])
                        {
                            System.Buffer.MemoryCopy(map.Data.ToPointer(), dstPtr, tmp.Length * sizeof(float), tmp.Length * sizeof(float));
                        }
                        AlgorithmGpu.Default.GraphicsDevice.Unmap(tmpViewBuffer);
                        tmpViewBuffer.Dispose();
                    }
                }

                var resPeak = new float[param.DataCnt];
                if (resultViewBuffer != null)
                {
                    unsafe
                    {
                        MappedResource map = AlgorithmGpu.Default.GraphicsDevice.Map(resultViewBuffer, MapMode.Read);
                        fixed (float* dstPtr = &resPeak[0])
                        {
                            System.Buffer.MemoryCopy(map.Data.ToPointer(), dstPtr, resPeak.Length * sizeof(float), resPeak.Length * sizeof(float));
                        }
                        AlgorithmGpu.Default.GraphicsDevice.Unmap(resultViewBuffer);
                        resultViewBuffer.Dispose();

                        // The read-back result values are passed to AlgorithmGpu.SaveDataToFile
                        // with the name EdgeInsert.txt.
                        AlgorithmGpu.SaveDataToFile(resPeak, "EdgeInsert.txt");
                    }
                }

                // Pairs each sample index n with its result value. For example, results 1, 3, 5 at
                // indexes 0, 1, 2 fit a slope of 2 and an intercept of 1.
                var arrayX = new double[param.DataCnt];
                var arrayY = new double[param.DataCnt];
                for (int n = 0; n < param.DataCnt; n++)
                {
                    arrayX[n] = n;
                    arrayY[n] = resPeak[n];
                }
                // Fits all dataCnt points. With fewer than 2 points, LinearFitting throws
                // ArgumentException.
                var (fitSlope, fitYIntercept) = LinearFitting(arrayX, arrayY, param.DataCnt);
            }

            // Releases the count staging buffer on normal return, whether or not view mode ran.
            cntViewBuffer.Dispose();
            return true;
        }

        /// <summary>
        /// <returns>Item1: 斜率;Item2: y截距</returns>
        /// </summary>
        public static (float, float) LinearFitting(float[] x, float[] y, int fittingPointsNumber)
        {
            // The arrays must have equal length of at least 2, and fittingPointsNumber must lie in
            // 2..Length. Only the first fittingPointsNumber pairs are used.
            if (x.Length != y.Length)
                throw new ArgumentException("The length of x must be equal to the length of y.");
            if (x.Length <= 1)
                throw new ArgumentException("The length of x must be greater than 1.");
            if (fittingPointsNumber > x.Length || fittingPointsNumber <= 1)
                throw new ArgumentException("fittingPointsNumber must be less than or equal to the length of x and be greater than 1.", nameof(fittingPointsNumber));

            // Ordinary least squares: slope = Σ(x−x̄)(y−ȳ) / Σ(x−x̄)². For example, with x 0, 1, 2
            // and y 1, 3, 5, the means are 1 and 3, the denominator is 2, the numerator is 4, and
            // the slope is 2.
            float numerator = 0;
            float denominator = 0;
            float xSum = 0;
            float ySum = 0;
            for (var index = 0; index < fittingPointsNumber; index++)
            {
                xSum += x[index];
                ySum += y[index];
            }
            var xMean = xSum / fittingPointsNumber;
            var yMean = ySum / fittingPointsNumber;
            for (var index = 0; index < fittingPointsNumber; index++)
            {
                denominator += (x[index] - xMean) * (x[index] - xMean);
                numerator += (x[index] - xMean) * (y[index] - yMean);
            }
            // If all used x values are equal, the spread is 0 and the result is (+∞, 0) instead of
            // a division.
            if (denominator == 0)
                return (float.PositiveInfinity, 0);
            else
            {
                var slope = numerator / denominator;
                // The fitted line passes through the mean point, so the intercept is ȳ − slope·x̄;
                // in the example, 3 − 2·1 = 1.
                var yIntercept = yMean - slope * xMean;
                return (slope, yIntercept);
            }
        }

        /// <summary>
        /// <returns>Item1: 斜率;Item2: y截距</returns>
        /// </summary>
        public static (double, double) LinearFitting(double[] x, double[] y, int fittingPointsNumber)
        {
            // Same validation and fit as the float overload, carried out in double precision.
            if (x.Length != y.Length)
                throw new ArgumentException("The length of x must be equal to the length of y.");
            if (x.Length <= 1)
                throw new ArgumentException("The length of x must be greater than 1.");
            if (fittingPointsNumber > x.Length || fittingPointsNumber <= 1)
                throw new ArgumentException("fittingPointsNumber must be less than or equal to the length of x and be greater than 1.", nameof(fittingPointsNumber));

            double numerator = 0;
            double denominator = 0;
            double xSum = 0;
            double ySum = 0;
            for (var index = 0; index < fittingPointsNumber; index++)
            {
                xSum += x[index];
                ySum += y[index];
            }
            var xMean = xSum / fittingPointsNumber;
            var yMean = ySum / fittingPointsNumber;
            for (var index = 0; index < fittingPointsNumber; index++)
            {
                denominator += (x[index] - xMean) * (x[index] - xMean);
                numerator += (x[index] - xMean) * (y[index] - yMean);
            }
            // An x spread of zero yields (+∞, 0), as in the float overload.
            if (denominator == 0)
                return (double.PositiveInfinity, 0);
            else
            {
                var slope = numerator / denominator;
                var yIntercept = yMean - slope * xMean;
                return (slope, yIntercept);
            }
        }

        /// <summary>
        /// Disposes all buffers, layouts, resource sets and the pipeline, then empties the tables.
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
            // After this, the layout table is empty, so a later Excute would throw
            // KeyNotFoundException inside InitDevice.
            _Pipeline.Dispose();
        }

        /// <summary>
        /// Disposes any existing Result, Tmp and Cnt buffers and their sets, then recreates them.
        /// Result and Tmp share one description of bufferSize bytes with a float stride.
        /// </summary>
        private void InitDevice(uint bufferSize, int dataCnt)
        {
            if (_DeviceBufferTable.ContainsKey(EdgeInsertEnum.Result))
                _DeviceBufferTable[EdgeInsertEnum.Result].Dispose();
            if (_SetTable.ContainsKey(EdgeInsertEnum.Result))
                _SetTable[EdgeInsertEnum.Result].Dispose();
            if (_DeviceBufferTable.ContainsKey(EdgeInsertEnum.Tmp))
                _DeviceBufferTable[EdgeInsertEnum.Tmp].Dispose();
            if (_SetTable.ContainsKey(EdgeInsertEnum.Tmp))
                _SetTable[EdgeInsertEnum.Tmp].Dispose();
            if (_DeviceBufferTable.ContainsKey(EdgeInsertEnum.Cnt))
                _DeviceBufferTable[EdgeInsertEnum.Cnt].Dispose();
            if (_SetTable.ContainsKey(EdgeInsertEnum.Cnt))
                _SetTable[EdgeInsertEnum.Cnt].Dispose();

            // A structured read-write buffer with a 4-byte element stride; Result and Tmp are both
            // created from it.
            BufferDescription bufferDesc = new BufferDescription(bufferSize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<float>());
            _DeviceBufferTable[EdgeInsertEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDesc);
            var resDesc = new ResourceSetDescription(_LayoutTable[EdgeInsertEnum.Result], _DeviceBufferTable[EdgeInsertEnum.Result]);
            _SetTable[EdgeInsertEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resDesc);

            _DeviceBufferTable[EdgeInsertEnum.Tmp] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDesc);
            var tmpDesc = new ResourceSetDescription(_LayoutTable[EdgeInsertEnum.Tmp], _DeviceBufferTable[EdgeInsertEnum.Tmp]);
            _SetTable[EdgeInsertEnum.Tmp] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(tmpDesc);

            // Cnt always holds exactly one int, whatever the data length.
            var cntBufferDesc = new BufferDescription((uint)Unsafe.SizeOf<int>(), BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<int>());
            _DeviceBufferTable[EdgeInsertEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(cntBufferDesc);
            var cntDesc = new ResourceSetDescription(_LayoutTable[EdgeInsertEnum.Cnt], _DeviceBufferTable[EdgeInsertEnum.Cnt]);
            _SetTable[EdgeInsertEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(cntDesc);
        }

    }
}
