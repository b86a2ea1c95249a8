/*
 * Turns a GPU buffer of real samples into a buffer of complex values by running the
 * SingleToComplex compute shader. The constructor builds the two resource layouts and the
 * pipeline. InitDevice creates the result buffer and its set lazily, and they are kept until the
 * sample count changes. Excute binds the caller's source buffer, zeroes the result, records a
 * dispatch on the shared command list of AlgorithmGpu.Default, submits it and waits for the
 * device. When asked, it also copies the output back and writes its real and imaginary parts to
 * text files. Close releases everything the instance owns.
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
    //|           |      R1     R2     R3     R4     R5
    //|           |-----------------------------------------            
    //|           |      C1     C2     C3     C4     C5 
    class SingleToComplex
    {
        /// <summary>
        /// Passed as the pipeline's workgroup size; Excute also divides the sample count by
        /// _ThreadX to get the group count.
        /// </summary>
        private const uint _ThreadX = 1024;
        private const uint _ThreadY = 1;
        private const uint _ThreadZ = 1;
        private Pipeline _Pipeline = null;
        /// <summary>
        /// Keyed by the enum below; only the Result key ever gets a buffer here, because the source
        /// buffer belongs to the caller.
        /// </summary>
        private Dictionary<SingleToComplexEnum, DeviceBuffer> _DeviceBufferTable = new Dictionary<SingleToComplexEnum, DeviceBuffer>();
        private Dictionary<SingleToComplexEnum, ResourceLayout> _LayoutTable = new Dictionary<SingleToComplexEnum, ResourceLayout>();
        private Dictionary<SingleToComplexEnum, ResourceSet> _SetTable = new Dictionary<SingleToComplexEnum, ResourceSet>();
        /// <summary>
        /// Declaration order gives the set slots: Enum.GetValues yields Source (0) then Result (1),
        /// and both the pipeline layout list and the binding loop in Excute rely on that order.
        /// </summary>
        private enum SingleToComplexEnum
        {
            Source,
            Result,
        };
        /// <summary>
        /// Creates only the layouts and the pipeline; no buffer or result set exists until the
        /// first Excute call.
        /// </summary>
        internal SingleToComplex()
        {
            ResourceLayoutDescription layoutRow = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("RealBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );
            ResourceLayoutDescription layoutColumn = new ResourceLayoutDescription(
                    new ResourceLayoutElementDescription("ComplexBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
                    );
            _LayoutTable[SingleToComplexEnum.Source] = Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutRow);
            _LayoutTable[SingleToComplexEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutColumn);

            Shader compShader = Default.GetShader("SingleToComplex.comp", "main");
            ComputePipelineDescription computePipelineDescription = new ComputePipelineDescription
                (
                 computeShader: compShader,
                 resourceLayouts: System.Enum.GetValues<SingleToComplexEnum>().Select(o => _LayoutTable[o]).ToArray(),
                 threadGroupSizeX: _ThreadX,
                 threadGroupSizeY: _ThreadY,
                 threadGroupSizeZ: _ThreadZ
                );
            _Pipeline = Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(ref computePipelineDescription);
        }
        /// <summary>
        /// Hands back the instance's own result buffer in resultBuffer, so the caller must not
        /// dispose it, and a later call with a different dataCnt disposes and replaces it. Always
        /// returns true.
        /// </summary>
        internal unsafe bool Excute(DeviceBuffer realBuffer, int dataCnt, out DeviceBuffer resultBuffer, bool bViewResult = false)
        {
            // Eight bytes per complex value, so 1500 samples need 12000 bytes.
            uint resultBufferSize = (uint)(Unsafe.SizeOf<ComplexSingle>() * dataCnt);

            // The staging buffer is made only when the caller asks to view the result, and it is
            // disposed before the call returns.
            DeviceBuffer readback = bViewResult ? Default.GraphicsDevice.ResourceFactory.CreateBuffer(
                new BufferDescription(resultBufferSize, BufferUsage.Staging)) : null;

            // Rebuilt only when missing or sized for a different count, so repeated calls with the
            // same dataCnt reuse the buffer and its set.
            if (!_DeviceBufferTable.ContainsKey(SingleToComplexEnum.Result) || _DeviceBufferTable[SingleToComplexEnum.Result].SizeInBytes != resultBufferSize)
            {
                InitDevice(resultBufferSize);
            }
            ResourceSetDescription setRowDescription = new ResourceSetDescription(
                        _LayoutTable[SingleToComplexEnum.Source],
                        realBuffer);
            // The source set is remade on every call because the caller may pass a different
            // buffer each time; the previous set is disposed first.
            if (_SetTable.ContainsKey(SingleToComplexEnum.Source)) _SetTable[SingleToComplexEnum.Source].Dispose();
            _SetTable[SingleToComplexEnum.Source] = Default.GraphicsDevice.ResourceFactory.CreateResourceSet(setRowDescription);

            // Writes a zero-filled array over the whole result buffer so nothing from an earlier
            // run remains.
            Default.GraphicsDevice.UpdateBuffer<ComplexSingle>(_DeviceBufferTable[SingleToComplexEnum.Result], 0, new ComplexSingle[dataCnt]);

            Default.Command.Begin();
            Default.Command.SetPipeline(_Pipeline);
            // Binds Source to slot 0 and Result to slot 1, matching the pipeline's layout order.
            foreach (var it in System.Enum.GetValues<SingleToComplexEnum>())
                Default.Command.SetComputeResourceSet((uint)it, _SetTable[it]);
            // Rounded-up division, so 1024 samples give 1 group and 1500 give 2. Counts below 1024
            // are clamped to a single group.
            uint dispatch = ((uint)dataCnt + _ThreadX - 1) / _ThreadX;
            // dispatch is 0 only when dataCnt is 0, and the guard still runs one group in that
            // case.
            Default.Command.Dispatch(dispatch < 1 ? 1 : dispatch, 1, 1);
            // The copy is recorded after the dispatch in the same list, so it captures the
            // finished output.
            if (bViewResult && readback != null)
                Default.Command.CopyBuffer(_DeviceBufferTable[SingleToComplexEnum.Result], 0, readback, 0, resultBufferSize);
            Default.Command.End();
            Default.GraphicsDevice.SubmitCommands(Default.Command);
            // Blocks until the GPU finishes, so the returned buffer holds the complete result and
            // the staging buffer can be mapped.
            Default.GraphicsDevice.WaitForIdle();

            if (bViewResult && readback != null)
            {
                MappedResource mappedResource = Default.GraphicsDevice.Map(readback, MapMode.Read);
                var result = new ComplexSingle[dataCnt];
                // Copies exactly resultBufferSize bytes from the mapped staging memory into the
                // managed array.
                fixed (void* ptr = &result[0])
                {
                    Buffer.MemoryCopy(mappedResource.Data.ToPointer(), ptr, resultBufferSize, resultBufferSize);
                }
                Default.GraphicsDevice.Unmap(readback);
                readback.Dispose();
                // Real and imaginary parts are written to separate text files.
                SaveDataToFile(result.Select(o => o.Real).ToArray(), "SingleToComplex_Real.txt");
                SaveDataToFile(result.Select(o => o.Image).ToArray(), "SingleToComplex_Image.txt");
            }
            resultBuffer = _DeviceBufferTable[SingleToComplexEnum.Result];
            return true;
        }
        /// <summary>
        /// Replaces the result buffer and its resource set together, so the set never refers to a
        /// disposed buffer.
        /// </summary>
        private void InitDevice(uint buffersize)
        {
            if (_DeviceBufferTable.ContainsKey(SingleToComplexEnum.Result)) _DeviceBufferTable[SingleToComplexEnum.Result].Dispose();
            if (_SetTable.ContainsKey(SingleToComplexEnum.Result)) _SetTable[SingleToComplexEnum.Result].Dispose();

            // The Vector2 stride of 8 bytes gives one complex value per element.
            BufferDescription storageBufferDescription = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Vector2>());
            _DeviceBufferTable[SingleToComplexEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateBuffer(storageBufferDescription);
            ResourceSetDescription computeMatrixRowDescription = new ResourceSetDescription(
                        _LayoutTable[SingleToComplexEnum.Result],
                        _DeviceBufferTable[SingleToComplexEnum.Result]);
            _SetTable[SingleToComplexEnum.Result] = Default.GraphicsDevice.ResourceFactory.CreateResourceSet(computeMatrixRowDescription);
        }
        /// <summary>
        /// Disposes the result buffer, both layouts, any sets and the pipeline, emptying each table
        /// after disposing its entries.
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
            foreach (var it in _SetTable)
            {
                it.Value.Dispose();
            }
            _SetTable.Clear();
            _Pipeline.Dispose();
        }
    }
}
