/*
 * Runs the compute shader Superpose.comp over a sample buffer, its edge buffer and an edge-count
 * buffer, producing an int result matrix of height × width. Width is the number of screen columns
 * that UILengthOnScreen unit intervals span. The constructor creates the five layouts, the uniform
 * parameter buffer with its set, and the pipeline. Excute fills SuperposeParam, sizes and zeroes
 * the result, rebinds the caller's buffers, dispatches one group and waits. With bViewResult it
 * also dumps the GPU matrix, plus a hit-count matrix that GetEyeDiagramMatrix builds on the CPU
 * from the same data, for comparison.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Veldrid;

namespace GarviMex.MathExtGPU;

public class Superpose
{
    /// <summary>
    /// One work group of 1024 invocations along x. Dispatch(1, 1, 1) below launches exactly one
    /// such group whatever dataCnt is.
    /// </summary>
    private const uint _ThreadX = 1024;
    private const uint _ThreadY = 1;
    private const uint _ThreadZ = 1;
    private Pipeline? _Pipeline;
    
    /// <summary>
    /// The values 0 to 4 are set slots, used in this order both for the pipeline layouts and for
    /// SetComputeResourceSet. Param is a uniform buffer and the rest are structured read-write
    /// buffers.
    /// </summary>
    private enum SuperposeEnum
    {
        Source = 0,
        Edge,
        Cnt,
        Param,
        Result,
    }
    /// <summary>
    /// Holds only Param and Result. The Source, Edge and Cnt buffers belong to the caller and are
    /// only referenced through resource sets.
    /// </summary>
    Dictionary<SuperposeEnum, DeviceBuffer> _DeviceBufferTable = new();
    Dictionary<SuperposeEnum, ResourceLayout> _LayoutTable = new();
    Dictionary<SuperposeEnum, ResourceSet> _SetTable = new();// 资源绑定集

    // 算法约束常量，对应资源集SuperposeEnum.Param
    [StructLayout(LayoutKind.Sequential)]
    internal struct SuperposeParam
    {
        /// <summary>
        /// The struct is eight 4-byte fields, 32 bytes in sequential order, uploaded whole into the
        /// uniform buffer. Field order and types must stay in step with the shader's parameter
        /// block.
        /// </summary>
        internal int DataCnt;
        internal int Reversed0;// 保留字段
        internal int Height;            // 画布高度，跨度显示方向像素点数量
        internal int Width;             // 画布宽度，时间方向像素点数量
        internal float Low;             // 采样电平低门限，画布采样范围规定用
        internal float Step;            // 采样电平分辨率，画布采样步长用
        internal float UIPoints;        // 单位间隔内的采样点数
        internal float UILengthOnScreen;// 单位间隔长度在屏幕上的长度 
    }

    // 构造函数，主要初始化管线和一些列资源绑定集
    internal Superpose()
    {
        ResourceLayoutDescription sourceRLDescription = new ResourceLayoutDescription(
            new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
        ResourceLayoutDescription edgeRLDescription = new ResourceLayoutDescription(
            new ResourceLayoutElementDescription("EdgeBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
        ResourceLayoutDescription cntRLDescription = new ResourceLayoutDescription(
            new ResourceLayoutElementDescription("CntBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
        ResourceLayoutDescription paramRLDescription = new ResourceLayoutDescription(
            new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute));
        ResourceLayoutDescription resultRLDescription = new ResourceLayoutDescription(
            new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));

        // 创建缓冲区布局 
        _LayoutTable[SuperposeEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceRLDescription);     
        _LayoutTable[SuperposeEnum.Edge] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(edgeRLDescription);        
        _LayoutTable[SuperposeEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(cntRLDescription);
        _LayoutTable[SuperposeEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(paramRLDescription);      
        _LayoutTable[SuperposeEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultRLDescription);
            
        // 创建缓冲区, 该缓冲区存放运算参数，该缓冲区类型为 常量缓冲区
        var paramBufferDescription = new BufferDescription((uint)Unsafe.SizeOf<SuperposeParam>(),// 结构体字节数
            BufferUsage.UniformBuffer | BufferUsage.Dynamic);
        // Created once at the struct's size and overwritten by UpdateBuffer on every call, so its
        // set never needs rebuilding.
        _DeviceBufferTable[SuperposeEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(paramBufferDescription);

        // 创建资源绑定集
        _SetTable[SuperposeEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(
            new ResourceSetDescription(_LayoutTable[SuperposeEnum.Param], _DeviceBufferTable[SuperposeEnum.Param]));

        // 创建管线
        var shader = AlgorithmGpu.Default.GetShader("Superpose.comp", "main");
        ComputePipelineDescription _ComputePipelineDescription = new ComputePipelineDescription(
            shader
            , Enum.GetValues<SuperposeEnum>().Select(o => _LayoutTable[o]).ToArray()// 绑定的资源布局必须和_ComputeResourceLayout一致，长度也要一致（缓冲区，纹理，采样器等资源）
            , _ThreadX, _ThreadY, _ThreadZ
        );//简单计算着色器管道描述
        _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(_ComputePipelineDescription);//创建简单计算管道 
    }

    // 提交算法和数据
    // 源数据sourceBuffer，源数据的边沿缓冲edgeBuffer，源数据采样个数dataCnt，边沿缓冲数edgeCntBuffer 
    // 画布上每行高度height， 画布大小height*width
    // 结果缓冲区在函数内按画布大小进行初始化
    public unsafe bool Excute(DeviceBuffer sourceBuffer, DeviceBuffer edgeBuffer, int dataCnt // 目前是外参（sourceData，edgeData）
        , DeviceBuffer edgeCntBuffer, int height, float UIPoints, float UILengthOnScreen
        , [NotNullWhen(true)] out DeviceBuffer? resultBuffer, bool bViewResult = false)
    { 
        // The debug copies into the staging buffers are recorded right after Command.Begin, so
        // they belong to the same recording as the dispatch below.
        DeviceBuffer saveSourceBuff = bViewResult == false ? null : 
            AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(
                sourceBuffer.SizeInBytes, BufferUsage.Staging))!;

        DeviceBuffer saveEdgeBuff = bViewResult == false ? null : 
            AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(
                edgeBuffer.SizeInBytes, BufferUsage.Staging))!;

    
        // 生成并传入算法约束参数
        // 注意资源的字节要和shader中的资源类型一致，不然无法对齐
        SuperposeParam param = new();
        param.DataCnt = dataCnt;
        param.Height = height;
        // Rounds up: UIPoints 10.3 and UILengthOnScreen 2 give 20.6, so 21 columns.
        param.Width = (int)Math.Ceiling(UIPoints * UILengthOnScreen);
        param.UIPoints= UIPoints;
        param.UILengthOnScreen = UILengthOnScreen;
        // The same Low 0 and Step 1 are passed to GetEyeDiagramMatrix in the debug path.
        param.Low = 0;
        param.Step = 1;
        // The size is 4 × Height × Width bytes; height 256 and width 21 give 21,504 bytes.
        uint size = (uint)(Unsafe.SizeOf<int>() * param.Height * param.Width);
        
        // The result buffer is rebuilt only when that size changes, which disposes the previous
        // buffer and set.
        if (!_DeviceBufferTable.ContainsKey(SuperposeEnum.Result) 
            || _DeviceBufferTable[SuperposeEnum.Result].SizeInBytes != size) InitDevice(size, param.Height * param.Width);
        
        DeviceBuffer syncBuff = bViewResult == false ? null : 
            AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(size, BufferUsage.Staging))!;

        AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[SuperposeEnum.Param], 0, param);      
        // Zeroes the whole matrix on each call, since the buffer is reused.
        AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[SuperposeEnum.Result], 0, new int[param.Height * param.Width]);

        //关联资源集与缓冲
        ResourceSetDescription sourceRSDescription = new ResourceSetDescription(_LayoutTable[SuperposeEnum.Source], sourceBuffer);
        // The input sets are rebuilt on every call because the caller may pass different buffers;
        // the previous set is disposed first.
        if (_SetTable.ContainsKey(SuperposeEnum.Source)) _SetTable[SuperposeEnum.Source].Dispose();
        _SetTable[SuperposeEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(sourceRSDescription);

        ResourceSetDescription edgeRSDescription = new ResourceSetDescription(_LayoutTable[SuperposeEnum.Edge], edgeBuffer);
        if (_SetTable.ContainsKey(SuperposeEnum.Edge)) _SetTable[SuperposeEnum.Edge].Dispose();
        _SetTable[SuperposeEnum.Edge] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(edgeRSDescription);

        ResourceSetDescription cntRSDescription = new ResourceSetDescription(_LayoutTable[SuperposeEnum.Cnt], edgeCntBuffer);
        if (_SetTable.ContainsKey(SuperposeEnum.Cnt)) _SetTable[SuperposeEnum.Cnt].Dispose();
        _SetTable[SuperposeEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(cntRSDescription);
        

        //设置，计算，更新
        AlgorithmGpu.Default.Command.Begin( );

        if( bViewResult && saveSourceBuff!=null ) 
            AlgorithmGpu.Default.Command.CopyBuffer(sourceBuffer, 0, saveSourceBuff, 0, sourceBuffer.SizeInBytes);
        if( bViewResult && saveEdgeBuff!=null ) 
            AlgorithmGpu.Default.Command.CopyBuffer(edgeBuffer, 0, saveEdgeBuff, 0, edgeBuffer.SizeInBytes);

        // 设置管线列标
        AlgorithmGpu.Default.Command.SetPipeline(_Pipeline!);
        // Every slot must be in _SetTable here, and Result exists only once InitDevice has run.
        foreach (var o in Enum.GetValues<SuperposeEnum>()) AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)o, _SetTable[o]);
        AlgorithmGpu.Default.Command.Dispatch(1, 1, 1);
  
        if (bViewResult && syncBuff != null)
        {
            // Copies the finished matrix after the dispatch, in the same recording.
            AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[SuperposeEnum.Result], 0, syncBuff, 0, size);
        }
        AlgorithmGpu.Default.Command.End();

        AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
        AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();
         

        // The returned buffer stays owned by this object; Close, or a call with a different height
        // × width, disposes it.
        resultBuffer = _DeviceBufferTable[SuperposeEnum.Result];

        /**********************************仅用于debug ********************/
        if(bViewResult)
        {
            // Debug path: the GPU matrix is read back and saved raw to eyeMatrix.txt, then saved
            // as sparse triples.
            int[] vs = new int[param.Height * param.Width];
            if (bViewResult && syncBuff != null)
            {
                var n1 = AlgorithmGpu.Default.GraphicsDevice.Map(syncBuff, MapMode.Read);
                fixed (void* arrayintPtr= &vs[0])
                {
                    Buffer.MemoryCopy(n1.Data.ToPointer(), arrayintPtr, vs.Length * 4, vs.Length * 4);
                }
                AlgorithmGpu.Default.GraphicsDevice.Unmap(syncBuff);    
                syncBuff.Dispose();

                AlgorithmGpu.SaveDataToFile(vs, "eyeMatrix.txt");
            }

            
            List<int> eyeDiagramMatrix = new List<int>();
            for (var i = 0; i < vs.Length; i++)
            {
                if (vs[i] == 0) continue;// 稀疏矩阵
                // Each non-zero index is split into quotient and remainder by 4096 and written
                // with its count; for example i = 8200 gives 2 and 8.
                eyeDiagramMatrix.Add(i / 4096);
                eyeDiagramMatrix.Add(i - (i / 4096)*4096);
                eyeDiagramMatrix.Add(vs[i]);
            }
            AlgorithmGpu.SaveDataToFile(eyeDiagramMatrix.ToArray(), "GPUeyeMatrix.txt");


 
            // 读取画图源数据
            var vs1 = new float[dataCnt];
            // Reads dataCnt floats, 4 bytes each, from the staged source copy. The edge copy below
            // is read the same way.
            var n2 = AlgorithmGpu.Default.GraphicsDevice.Map(saveSourceBuff, MapMode.Read);
            fixed (void* arrayfloatPtr1= &vs1[0])
            {
                Buffer.MemoryCopy(n2.Data.ToPointer(), arrayfloatPtr1, vs1.Length * 4, vs1.Length * 4);
            }
            AlgorithmGpu.Default.GraphicsDevice.Unmap(saveSourceBuff);    
            saveSourceBuff.Dispose();

            // 读取边沿位置数据
            var vs2 = new float[dataCnt];
            var c1 = AlgorithmGpu.Default.GraphicsDevice.Map(saveEdgeBuff, MapMode.Read);
            fixed (void* arrayfloatPtr2= &vs2[0])
            {
                Buffer.MemoryCopy(c1.Data.ToPointer(), arrayfloatPtr2, vs2.Length * 4, vs2.Length * 4);
            }
            AlgorithmGpu.Default.GraphicsDevice.Unmap(saveEdgeBuff);
            saveEdgeBuff.Dispose();
            // 通过两份数据画图cpu对比
            int realNum = 0;for (int i = 0; i < vs2.Length; i++) 
                if (vs2[i] == 0) { realNum = i;break; }
            // The edge count for the CPU run is the index of the first zero in the edge values.
            // With no zero it stays 0, and GetEyeDiagramMatrix then adds nothing.
            var MatrixEyeDiagram = GetEyeDiagramMatrix(height, 0.0f, 1,  vs1, vs2, realNum, UIPoints, UILengthOnScreen, out var MatrixEyeLevHist);

            List<int> cpueyeDiagramMatrix = new List<int>();
            // The CPU dump walks every cell of a matrix laid out as [width,
            // height].
            for (var i = 0; i < MatrixEyeDiagram.GetLength(0); i++)
            {
                for (var j = 0; j < MatrixEyeDiagram.GetLength(1); j++)
                {
                    if (MatrixEyeDiagram[i, j] == 0) continue;// 稀疏矩阵
                    cpueyeDiagramMatrix.Add(i);
                    cpueyeDiagramMatrix.Add(j);
                    cpueyeDiagramMatrix.Add(MatrixEyeDiagram[i,j]);
                }
            }
            AlgorithmGpu.SaveDataToFile(cpueyeDiagramMatrix.ToArray(), "CPUeyeMatrix.txt");
        }

        return true;
    }
    /// <summary>
    /// Disposes the Param and Result buffers, every layout and set, and the pipeline. Afterwards
    /// Excute would find no layouts or Param set.
    /// </summary>
    public void Close()
    {
        // 销毁并清空缓冲区
        foreach (var o in _DeviceBufferTable) { o.Value.Dispose(); }
        _DeviceBufferTable.Clear();

        // 销毁并清空资源布局
        foreach (var o in _LayoutTable) { o.Value.Dispose(); }
        _LayoutTable.Clear();

        // 销毁并清空资源绑定集
        foreach (var o in _SetTable) {  o.Value.Dispose(); }
        _SetTable.Clear();

        _Pipeline!.Dispose();
    }

    // 按给定字节数创建结果缓冲区及其资源绑定集
    private void InitDevice(uint bufferSize, int dataCnt)
    {
        // The old buffer and set are disposed before they are replaced, so a size change does not
        // leave them allocated.
        if (this._DeviceBufferTable.ContainsKey(SuperposeEnum.Result)) this._DeviceBufferTable[SuperposeEnum.Result].Dispose();
        if (this._SetTable.ContainsKey(SuperposeEnum.Result)) this._SetTable[SuperposeEnum.Result].Dispose();
        
        BufferDescription resultBufferDescription = new BufferDescription(bufferSize,
            BufferUsage.StructuredBufferReadWrite, (uint)sizeof(int));
        this._DeviceBufferTable[SuperposeEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultBufferDescription);
        
        //结果缓冲区资源绑定集及其绑定布局描述，创建绑定集
        ResourceSetDescription resultRSDescription = new ResourceSetDescription(_LayoutTable[SuperposeEnum.Result], _DeviceBufferTable[SuperposeEnum.Result]);
        _SetTable[SuperposeEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultRSDescription); 
    }
    /// <summary>
    /// CPU reference. For each pair of consecutive edges, it places that interval's samples, with
    /// padding on both sides, centered in a row of horiUIClockXNum columns. It counts each sample
    /// at [column, level row]. Samples in columns from 40% to 60% of the width also add to
    /// eyeLevHist by row. Samples outside the array, below low, at or above low + step × height, or
    /// outside the width are skipped.
    /// </summary>
    public static int[,] GetEyeDiagramMatrix(int height, float low, float step,
        float[] samples, float[] recoveredClockEdges, int edgeCnt, float averageUIPoints, float UILengthOnScreen,
        out float[] eyeLevHist)
    {
        // Width rounds up while horiUIClockXNum rounds to nearest, so 20.3 gives a width of 21 but
        // 20 columns per interval.
        int width = (int)Math.Ceiling(averageUIPoints * UILengthOnScreen);
        //thread saftly using instance ,the method will return a new matrix,in order to passed out
        int[,] eyeDiagramMatrix = new int[width, height];
        eyeLevHist = new float[height];

        int horiUIClockXNum = (int)(averageUIPoints * UILengthOnScreen + .5);
        // edgeCnt edges give edgeCnt - 1 intervals, so edgeCnt 0 or 1 leaves the matrix all zero.
        int recClocklength = edgeCnt - 1;
        float UIpointOfEdgeNow = 0;
        int indexStartInSamples = 0;
        int indexEndInSamples = 0;

        float visualLengthBetweenStartpointEndpoint = 0;
        int horPosition = 0;
        float verPosF = 0;

        for (int j = 0; j < recClocklength; j++)
        {
            // Example with averageUIPoints 10 and UILengthOnScreen 2 (20 columns), and edges 100.3
            // and 110.6. The interval is 10.3 points and (int)11.3 is 11, so the padding is 20 -
            // 11 = 9, made even to 8 and halved to 4.
            UIpointOfEdgeNow = recoveredClockEdges[j + 1] - recoveredClockEdges[j];

            int cntForCompZero = horiUIClockXNum - (int)(UIpointOfEdgeNow + 1);
            // Making the value even before halving keeps both sides equal. A negative odd value
            // such as -3 becomes -4 and then -2, which trims instead of pads.
            if (cntForCompZero % 2 != 0) cntForCompZero--;
            cntForCompZero /= 2;

            // Continuing the example: start = (int)101.3 - 4 = 97 and end = 110 + 4 = 114.
            indexStartInSamples = (int)(recoveredClockEdges[j] + 1) - cntForCompZero;
            indexEndInSamples = (int)(recoveredClockEdges[j + 1]) + cntForCompZero;

            // Runs up to end + 2 inclusive, which is i = 116 in the example.
            for (int i = indexStartInSamples; i < indexEndInSamples + 3; i++)
            {
                // In the example this is 20 - 18 = 2, so the column is i - 97 + 1 + 0.5 truncated.
                // That gives 1 for i = 97 and 20 for i = 116, which is then dropped as ≥ width.
                visualLengthBetweenStartpointEndpoint = horiUIClockXNum - (indexEndInSamples - indexStartInSamples + 1);
                horPosition = (int)(i - indexStartInSamples + visualLengthBetweenStartpointEndpoint / 2 + .5);

                if (i >= samples.Length || i < 0) continue;

                // The level row is (sample - low) / step, truncated when used as an index; with
                // low 0 and step 1, a sample of 37.8 lands in row 37.
                verPosF = (samples[i] - low) / step;
                if (verPosF < 0 || verPosF >= height || horPosition < 0 || horPosition >= width) continue;
             
                eyeDiagramMatrix[horPosition, (int)verPosF]++;
                
                // With width 20 the histogram takes columns 8 through 12.
                if(horPosition>=width*.4 && horPosition<=width*.6)
                {
                    eyeLevHist[(int)verPosF]++;
                }
            }
        }
        return eyeDiagramMatrix;
    }
}
