/*
 * Runs a GPU compute pass that reads a caller-owned buffer of ComplexSingle values and writes a
 * result buffer of the same byte size, using a shader chosen by a ResultOpt value. The constructor
 * builds the two resource layouts. Excute then resizes or reuses the result buffer through
 * InitDevice, rebinds the source, takes a cached pipeline from GetPipeline, dispatches, and waits
 * for the device to go idle. The result buffer stays owned by this object even though it is handed
 * back to the caller, and Close must run to release the GPU resources. All work goes through the
 * shared AlgorithmGpu.Default device and command list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GarviMex.MathExt;
using System.Numerics;
using Veldrid;

namespace GarviMex.MathExtGPU
{
	internal class ComplexToSingle
	{
		/// <summary>
		/// Each member's numeric value is the set index passed to SetComputeResourceSet (Source 0,
		/// Result 1). Member order also fixes the layout order given to the pipeline, so both must
		/// match the shader's set numbering.
		/// </summary>
		enum ComplexToSingleEnum
		{
			Source,
			Result,
		};

		/// <summary>
		/// Local workgroup size given to the pipeline; Excute divides the element count by it to
		/// get the number of dispatch groups.
		/// </summary>
		const uint _ThreadX = 1024; //Thread size X
		const uint _ThreadY = 1; //Thread size Y
		const uint _ThreadZ = 1; //Thread size Z


		/// <summary>
		/// Only the Result entry is stored here; the source buffer belongs to the caller and is
		/// reached only through its resource set.
		/// </summary>
		Dictionary<ComplexToSingleEnum, DeviceBuffer> _DeviceBufferTable = new();
		Dictionary<ComplexToSingleEnum, ResourceLayout> _LayoutTable = new();
		Dictionary<ComplexToSingleEnum, ResourceSet> _SetTable = new();

		/// <summary>
		/// One compute pipeline per ResultOpt, created on first use by GetPipeline and kept until
		/// Close.
		/// </summary>
		Dictionary<ResultOpt, Pipeline> _PipelineTable = new();

		/// <summary>
		/// ComplexToSingle 생성자
		/// </summary>
		internal ComplexToSingle()
		{
			ResourceLayoutDescription layoutSrc = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ComplexBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
				);
			ResourceLayoutDescription layoutResult = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
				);
			_LayoutTable[ComplexToSingleEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutSrc);
			_LayoutTable[ComplexToSingleEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutResult);
		}

		/// <summary>
		/// Always returns true. The returned buffer is the shared result buffer, which a later call
		/// with a different size disposes and replaces, so callers must not dispose it. realBuffer
		/// must fit the Source layout and hold dataCnt ComplexSingle elements.
		/// </summary>
		internal unsafe bool Excute(DeviceBuffer realBuffer, ResultOpt resultOpt, int dataCnt, out DeviceBuffer resultBuffer, bool bViewResult = false)
		{
			// The result buffer gets the same byte count as the ComplexSingle input, with the
			// Vector2 element stride that InitDevice sets.
			uint buffersize = (uint)(Unsafe.SizeOf<ComplexSingle>() * dataCnt);

			DeviceBuffer readOnlyBuffer = null;
			if (bViewResult)
			{
				// A staging buffer for CPU readback exists only when bViewResult is set, and it is
				// disposed once the data is saved.
				BufferDescription readDesc = new BufferDescription(buffersize, BufferUsage.Staging);
				readOnlyBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(readDesc);
			}

			// The result buffer is rebuilt on first use or when the byte size changes; calls of
			// the same size reuse it.
			if (!_DeviceBufferTable.ContainsKey(ComplexToSingleEnum.Result) || _DeviceBufferTable[ComplexToSingleEnum.Result].SizeInBytes != buffersize)
				InitDevice(buffersize);

			//자원을 등록해준다.
			ResourceSetDescription resultSrc = new ResourceSetDescription(_LayoutTable[ComplexToSingleEnum.Source], realBuffer);
			// The source set wraps whatever buffer the caller passes, so it is rebuilt on every
			// call and the previous set is disposed first.
			if (_SetTable.ContainsKey(ComplexToSingleEnum.Source))
				_SetTable[ComplexToSingleEnum.Source].Dispose();
			_SetTable[ComplexToSingleEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSrc);

			// Zero-fills the result buffer before dispatch, so any element the shader does not
			// write reads back as zero.
			AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ComplexToSingleEnum.Result], 0, new ComplexSingle[dataCnt]);

			Pipeline pipline = GetPipeline(resultOpt);

			// The copy to staging is recorded after the dispatch in the same command list, so it
			// captures this pass's output.
			AlgorithmGpu.Default.Command.Begin();
			AlgorithmGpu.Default.Command.SetPipeline(pipline);
			foreach (var tI in Enum.GetValues<ComplexToSingleEnum>())
				AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)tI, _SetTable[tI]);

			// Ceiling division: 2500 elements give (2500 + 1023) / 1024 = 3 groups. A dataCnt of 0
			// gives 0, which the next line raises to 1.
			uint groupX = ((uint)dataCnt + _ThreadX - 1) / _ThreadX;
			AlgorithmGpu.Default.Command.Dispatch(groupX < 1 ? 1 : groupX, 1, 1);

			if (bViewResult && readOnlyBuffer != null)
				AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[ComplexToSingleEnum.Result], 0, readOnlyBuffer, 0, buffersize);

			AlgorithmGpu.Default.Command.End();
			AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
			// Blocks until the GPU finishes, so the staging buffer can be mapped and the result
			// buffer is complete when Excute returns.
			AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

			if (bViewResult && readOnlyBuffer != null)
			{
				MappedResource mapdata = AlgorithmGpu.Default.GraphicsDevice.Map(readOnlyBuffer, MapMode.Read);

				ComplexSingle[] complexData = new ComplexSingle[dataCnt];

				fixed (void* vptr = &complexData[0])
				{
					// Copies exactly buffersize raw bytes, which equals dataCnt times the
					// ComplexSingle size, the byte length of the destination array.
					Buffer.MemoryCopy(mapdata.Data.ToPointer(), vptr, buffersize, buffersize);
				}

				AlgorithmGpu.Default.GraphicsDevice.Unmap(readOnlyBuffer);

				readOnlyBuffer.Dispose();

				AlgorithmGpu.SaveDataToFile<ComplexSingle>(complexData, "ComplexToSingle.txt");
			}
			resultBuffer = _DeviceBufferTable[ComplexToSingleEnum.Result];
			return true;
		}

		/// <summary>
		/// 장치 초기화
		/// </summary>
		/// <param name="buffersize">버퍼 크기</param>
		void InitDevice(uint buffersize)
		{
			// Disposes any existing result buffer and its set before creating replacements of the
			// new size under the Result layout.
			if (_DeviceBufferTable.ContainsKey(ComplexToSingleEnum.Result))
				_DeviceBufferTable[ComplexToSingleEnum.Result].Dispose();
			if (_SetTable.ContainsKey(ComplexToSingleEnum.Result))
				_SetTable[ComplexToSingleEnum.Result].Dispose();

			BufferDescription resultDesc = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, (uint)Unsafe.SizeOf<Vector2>());

			_DeviceBufferTable[ComplexToSingleEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultDesc);
			ResourceSetDescription resultSet = new ResourceSetDescription(_LayoutTable[ComplexToSingleEnum.Result], _DeviceBufferTable[ComplexToSingleEnum.Result]);
			_SetTable[ComplexToSingleEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSet);
		}

		/// <summary>
		/// 결과 옵션에 따른 파이프라인 가져오기
		/// </summary>
		/// <param name="resultOpt">결과 옵션</param>
		/// <returns>파이프라인</returns>
		private Pipeline GetPipeline(ResultOpt resultOpt)
		{
			// The shader file name is the ResultOpt member name plus ".comp", so each option used
			// needs a matching shader with a main entry point.
			if (!_PipelineTable.ContainsKey(resultOpt))
			{
				Shader shader = AlgorithmGpu.Default.GetShader(resultOpt.ToString() + ".comp", "main");
				// Layouts follow the enum order, which matches the set indices that Excute binds.
				ResourceLayout[] layouts = Enum.GetValues<ComplexToSingleEnum>().Select(o => _LayoutTable[o]).ToArray();

				ComputePipelineDescription pipelineDesc = new ComputePipelineDescription(
					shader, layouts, _ThreadX, _ThreadY, _ThreadZ);

				_PipelineTable[resultOpt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDesc);
			}
			return _PipelineTable[resultOpt];
		}

		/// <summary>
		/// ComplexToSingle 종료 처리
		/// </summary>
		internal void Close()
		{
			// Empties every table, including the layouts, so this instance cannot run Excute again
			// after Close.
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
			foreach (var item in _PipelineTable)
			{
				item.Value.Dispose();
			}
			_PipelineTable.Clear();
		}
	}
}
