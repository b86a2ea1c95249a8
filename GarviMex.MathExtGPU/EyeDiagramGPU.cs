/*
 * Runs a GPU eye-diagram pipeline on float samples. The host array is uploaded into a structured
 * buffer and passed through _EdgeSearch and then _EdgeInsert. The buffer returned by _EdgeInsert
 * is copied back through a staging buffer into a float array the length of the input. The four
 * stage objects are built by field initializers, so AlgorithmGpu.Default must be usable before
 * this class is constructed.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU;

public class EyeDiagramGPU
{
    private EdgeSearch _EdgeSearch = new EdgeSearch();
    private EdgeInsert _EdgeInsert = new EdgeInsert();
    private RefPositioning _RefPositioning = new RefPositioning();
    private Superpose _Superpose = new Superpose();
    /// <summary>
    /// Grows on every call and nothing here clears it. A successful host call appends five entries:
    /// the total after upload, the EdgeSearch and EdgeInsert times (the stopwatch restarts per
    /// stage), the total after the GPU stages, and the total after readback.
    /// </summary>
    public List<long> CostTime = new List<long>();

    public EyeDiagramGPU()
    {
    }

    public unsafe bool Excute(float[] source, float highLevel, float lowLevel, float hysteresis, int height, int width,
        [NotNullWhen(true)] out float[] result, out List<long> runTime)
    {
        bool bResult = false;
        result = new float[source.Length];

        Stopwatch sw = Stopwatch.StartNew();
        sw.Start();
        uint sourceBufferSizeInBytes = (uint)(Unsafe.SizeOf<float>() * source.Length);
        var sourceBufferDescription = new BufferDescription(sourceBufferSizeInBytes, BufferUsage.StructuredBufferReadWrite,
            (uint)Unsafe.SizeOf<float>())
        {
        };
        var sourceBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(sourceBufferDescription);
        AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(sourceBuff, 0, source);
        CostTime.Add(sw.ElapsedMilliseconds);

        bResult = Excute(sourceBuff, source.Length, highLevel, lowLevel, hysteresis, height, width, out var resultBuff);
        CostTime.Add(sw.ElapsedMilliseconds);	
        runTime = CostTime;
        // On failure the source buffer is released, and result stays the zero-filled array
        // allocated above.
        if (!bResult || resultBuff == null) { sourceBuff.Dispose(); return bResult; }

        var copyBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(
            new BufferDescription(sourceBufferSizeInBytes, BufferUsage.Staging));
            
        // The result goes into a Staging buffer because Veldrid allows that kind to be mapped for
        // reading. WaitForIdle makes sure the copy has finished before Map.
        AlgorithmGpu.Default.Command.Begin();
        AlgorithmGpu.Default.Command.CopyBuffer(resultBuff, 0, copyBuff, 0, sourceBufferSizeInBytes);
        AlgorithmGpu.Default.Command.End();
        AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
        AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

        var baReadResult = AlgorithmGpu.Default.GraphicsDevice.Map(copyBuff, MapMode.Read);
        fixed (void* arrayintPtr= &result[0])
        {
            Buffer.MemoryCopy(baReadResult.Data.ToPointer(), arrayintPtr, 
                sourceBufferSizeInBytes, sourceBufferSizeInBytes);
        }
        AlgorithmGpu.Default.GraphicsDevice.Unmap(copyBuff);    
        
        sourceBuff.Dispose();
        copyBuff.Dispose();
        CostTime.Add(sw.ElapsedMilliseconds);   
        return bResult;
    }
    /// <summary>
    /// Works on a buffer already on the GPU and stops at the first stage that returns false,
    /// leaving resultBuff null.
    /// </summary>
    public bool Excute(DeviceBuffer sourceBuff, int dataCnt, float highLevel, float lowLevel, float hysteresis, int height, int width,
        out DeviceBuffer resultBuff, bool bViewResult = false)
    {
        Stopwatch sw = Stopwatch.StartNew();
        resultBuff = null!;

        sw.Restart();
        bool bResult = _EdgeSearch.Excute(sourceBuff, dataCnt, highLevel, lowLevel, hysteresis, out var resultEdgeBuffer, bViewResult);
        CostTime.Add(sw.ElapsedMilliseconds);
        if (!bResult) return false;

        sw.Restart(); 
        // The element count passed on is the edge buffer's byte size divided by four, one 4-byte
        // value per element.
        bResult = _EdgeInsert.Excute(resultEdgeBuffer, (int)resultEdgeBuffer.SizeInBytes / 4, 10, out var edgeBuffer
            , out var edgeCntBuffer, bViewResult);
        CostTime.Add(sw.ElapsedMilliseconds);
        if (!bResult) return false;

        resultBuff = edgeBuffer;
        return true;
    }
    
    /// <summary>
    /// Forwards to each stage's Close; call it once, when no further Excute will follow.
    /// </summary>
    public void Close()
    {
        _EdgeSearch.Close();
        _EdgeInsert.Close();
        _RefPositioning.Close();
        _Superpose.Close();
    }
}
