/*
 * Wraps the compute shader RefPositioning.comp, run over a source buffer and an edge-count buffer.
 * It writes into a float result buffer with the same byte size as the source. The constructor
 * builds the three layouts and the pipeline once. Excute rebinds the caller's buffers on each
 * call, recreates the result buffer only when the size changes, zeroes it, dispatches and waits.
 * The result buffer stays owned by this object, and Close releases every buffer, layout, set and
 * the pipeline.
 */
using System.Diagnostics.CodeAnalysis;
using Veldrid;

namespace GarviMex.MathExtGPU;

public class RefPositioning
{
    /// <summary>
    /// A 1×1×1 work group, dispatched with these same values, so the shader runs as a single
    /// invocation.
    /// </summary>
    private const uint _ThreadX = 1;
    private const uint _ThreadY = 1;
    private const uint _ThreadZ = 1;
    private Pipeline? _Pipeline;
    
    /// <summary>
    /// The enum values double as set slots: Source is 0, Cnt is 1 and Result is 2. Both the
    /// pipeline layouts and the SetComputeResourceSet calls follow this order, so it has to match
    /// the shader's set numbers.
    /// </summary>
    private enum RefPositioningEnum
    {
        Source = 0,
        Cnt,
        Result,
    }
    /// <summary>
    /// Only Result is stored here; the input buffers belong to the caller.
    /// </summary>
    Dictionary<RefPositioningEnum, DeviceBuffer> _DeviceBufferTable = new();
    Dictionary<RefPositioningEnum, ResourceLayout> _LayoutTable = new();
    Dictionary<RefPositioningEnum, ResourceSet> _SetTable = new();
    
    // 构造函数，主要初始化管线和一些列资源绑定集
    internal RefPositioning()
    {
        // 源数据集缓冲
        ResourceLayoutDescription sourceRLDescription = new ResourceLayoutDescription(new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
        ResourceLayoutDescription cntRLDescription = new ResourceLayoutDescription(new ResourceLayoutElementDescription("CntBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
        ResourceLayoutDescription resultRLDescription = new ResourceLayoutDescription(new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute));
               
        _LayoutTable[RefPositioningEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(sourceRLDescription);
        _LayoutTable[RefPositioningEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(cntRLDescription);    
        _LayoutTable[RefPositioningEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(resultRLDescription);
               
        // Needs AlgorithmGpu.Default to be ready at construction time.
        var shader = AlgorithmGpu.Default.GetShader("RefPositioning.comp","main");
        ComputePipelineDescription _ComputePipelineDescription = new ComputePipelineDescription(
            shader
            , Enum.GetValues<RefPositioningEnum>().Select(o => _LayoutTable[o]).ToArray()// 绑定的资源布局必须和_ComputeResourceLayout一致，长度也要一致（缓冲区，纹理，采样器等资源）
            , _ThreadX, _ThreadY, _ThreadZ
            );//简单计算着色器管道描述
        _Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(_ComputePipelineDescription);//创建简单计算管道 
    }

    // 提交算法和数据
    // 结果缓冲区大小与源数据相同，该资源在函数内进行初始化
    public unsafe bool Excute(DeviceBuffer sourceBuffer, DeviceBuffer edgeCntBuffer, [NotNullWhen(true)] out DeviceBuffer resultBuffer, bool bViewResult = false)
    {
        uint size = sourceBuffer.SizeInBytes;

        // The result buffer is reused while the source size stays the same. A change, for example
        // from 4000 to 8000 bytes, disposes the old buffer and its set and builds new ones, so a
        // buffer returned by an earlier call becomes invalid.
        if (!_DeviceBufferTable.ContainsKey(RefPositioningEnum.Result) 
            || _DeviceBufferTable[RefPositioningEnum.Result].SizeInBytes != size) InitDevice(size);
        
        DeviceBuffer sourceBuff = bViewResult == false ? null : 
            AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(size, BufferUsage.Staging))!;

        DeviceBuffer cntBuff = bViewResult == false ? null : 
            AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(size, BufferUsage.Staging))!;

        // Zeroes the reused result buffer by uploading SizeInBytes/4 floats, for example 1000
        // floats for a 4000-byte source.
        AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[RefPositioningEnum.Result], 0, new float[sourceBuffer.SizeInBytes / 4]);

        //关联资源集与缓冲
        ResourceSetDescription sourceRSDescription = new ResourceSetDescription(_LayoutTable[RefPositioningEnum.Source], sourceBuffer);
        // The Source and Cnt sets are made again on every call because the caller's buffers can
        // change. The old sets are disposed before being replaced.
        if (_SetTable.TryGetValue(RefPositioningEnum.Source, out var oldSourceSet)) oldSourceSet.Dispose();
        _SetTable[RefPositioningEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(sourceRSDescription);
 
        ResourceSetDescription cntRSDescription = new ResourceSetDescription(_LayoutTable[RefPositioningEnum.Cnt], edgeCntBuffer);
        if (_SetTable.TryGetValue(RefPositioningEnum.Cnt, out var oldCntSet)) oldCntSet.Dispose();
        _SetTable[RefPositioningEnum.Cnt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(cntRSDescription);
        
        //设置，计算，更新 
        AlgorithmGpu.Default.Command.Begin( ); 

        // 设置管线列标
        AlgorithmGpu.Default.Command.SetPipeline(_Pipeline!);
        // Binds all three sets in enum order, so Source, Cnt and Result must all be in _SetTable
        // by now.
        foreach (var o in Enum.GetValues<RefPositioningEnum>()) AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)o, _SetTable[o]);
        AlgorithmGpu.Default.Command.Dispatch(_ThreadX, _ThreadY, _ThreadZ);

        if (bViewResult && sourceBuff != null)
        {
            // Recorded after the dispatch in the same command list, so the staging copy holds the
            // finished result.
            AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[RefPositioningEnum.Result], 0, sourceBuff, 0, size);
        }
        AlgorithmGpu.Default.Command.End();


        AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
        // Blocks until the GPU is done, so the returned buffer is complete when Excute returns.
        AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();
        
        // The caller gets this object's own buffer and must not dispose it; Close or a later size
        // change disposes it.
        resultBuffer = _DeviceBufferTable[RefPositioningEnum.Result];    

        // 仅用于debug 且该部分仅适用float类型运算。 

        if (bViewResult)
        {
            // Debug path: reads the staged copy back as floats and writes it to RefEdge.txt.
            float[] vs = new float[sourceBuffer.SizeInBytes/4];
        
            if (bViewResult && sourceBuff != null)
            {
                var n = AlgorithmGpu.Default.GraphicsDevice.Map(sourceBuff, MapMode.Read);
                fixed (void* arrayintPtr= &vs[0])
                {
                    Buffer.MemoryCopy(n.Data.ToPointer(), arrayintPtr, vs.Length * 4, vs.Length * 4);
                }
                AlgorithmGpu.Default.GraphicsDevice.Unmap(sourceBuff);    
                sourceBuff.Dispose();

                AlgorithmGpu.SaveDataToFile(vs, "RefEdge.txt");
            }
        }

        return true;
    }

    /// <summary>
    /// After Close the tables are empty, so a later Excute would fail when it looks up the layouts.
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
    private void InitDevice(uint bufferSize)
    {
        // The previous buffer and set are disposed before replacement. The Result layout made in
        // the constructor is reused.
        if (this._DeviceBufferTable.ContainsKey(RefPositioningEnum.Result)) this._DeviceBufferTable[RefPositioningEnum.Result].Dispose();
        if (this._SetTable.ContainsKey(RefPositioningEnum.Result)) this._SetTable[RefPositioningEnum.Result].Dispose();
        
        BufferDescription resultBufferDescription = new BufferDescription(bufferSize,
            BufferUsage.StructuredBufferReadWrite, (uint)sizeof(float));
        this._DeviceBufferTable[RefPositioningEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultBufferDescription);
        
        //结果缓冲区资源绑定集及其绑定布局描述，创建绑定集
        ResourceSetDescription resultRSDescription = new ResourceSetDescription(_LayoutTable[RefPositioningEnum.Result], _DeviceBufferTable[RefPositioningEnum.Result]);
        _SetTable[RefPositioningEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultRSDescription); 
    }
}
