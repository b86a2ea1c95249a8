/*
 * Fills a float buffer of winLen values using a compute shader chosen by WindowType. No input
 * buffer is bound: the only inputs are the window length in a uniform buffer and the chosen
 * shader. The constructor creates the parameter and result layouts plus the parameter buffer.
 * Excute resizes the result buffer through InitDevice, builds and caches the pipeline for the
 * WindowType on first use, uploads the length, dispatches and waits. The result buffer stays owned
 * by the instance until the next resize or Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GarviMex.MathExt;
using Veldrid;

namespace GarviMex.MathExtGPU
{
	internal class Window
	{
		/// <summary>
		/// Set indices are the numeric values (Param 0, Result 1), and the same order supplies the
		/// pipeline's layouts.
		/// </summary>
		enum GetWindowEnum
		{
			Param,
			Result,
		};
		/// <summary>
		/// WinLen plus three unused ints make a 16-byte uniform block, the size multiple Veldrid
		/// requires for uniform buffers.
		/// </summary>
		struct GetWindowParam
		{
			internal int WinLen;
			internal int reserved0;
			internal int reserved1;
			internal int reserved2;
		}

		const uint _ThreadX = 1024; //Thread size X
		const uint _ThreadY = 1; //Thread size Y
		const uint _ThreadZ = 1; //Thread size Z

		Dictionary<GetWindowEnum, DeviceBuffer> _DeviceBufferTable = new();
		Dictionary<GetWindowEnum, ResourceLayout> _LayoutTable = new();
		Dictionary<GetWindowEnum, ResourceSet> _SetTable = new();
		/// <summary>
		/// One pipeline per WindowType, created on first use inside Excute and disposed in Close.
		/// </summary>
		Dictionary<WindowType, Pipeline> _PipelineTable = new();

		/// <summary>
		/// Window 생성자
		/// </summary>
		internal Window()
		{
			ResourceLayoutDescription layoutParam = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
				);
			ResourceLayoutDescription layoutResult = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
				);
			_LayoutTable[GetWindowEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutParam);
			_LayoutTable[GetWindowEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutResult);

			BufferDescription desc = new BufferDescription((uint)Unsafe.SizeOf<GetWindowParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
			_DeviceBufferTable[GetWindowEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(desc);

			ResourceSetDescription set = new ResourceSetDescription(_LayoutTable[GetWindowEnum.Param], _DeviceBufferTable[GetWindowEnum.Param]);
			_SetTable[GetWindowEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(set);
		}

		/// <summary>
		/// 윈도우 함수 실행
		/// </summary>
		/// <param name="wt">윈도우 타입</param>
		/// <param name="winLen">윈도우 길이</param>
		/// <param name="resultBuffer">결과 버퍼</param>
		/// <param name="bViewResult">결과를 확인할 것인지 여부</param>
		/// <returns>실행 성공 여부</returns>
		internal unsafe bool Excute(WindowType wt, int winLen, out DeviceBuffer resultBuffer, bool bViewResult = false)
		{
			// Always returns true; winLen sets the result element count, the bytes uploaded, and
			// the dispatch size.
			GetWindowParam param = new GetWindowParam();

			param.WinLen = winLen;

			// Four bytes per window value, e.g. winLen 512 gives 2048 bytes.
			uint buffersize = (uint)(Unsafe.SizeOf<float>() * param.WinLen);

			DeviceBuffer readOnlyBuffer = null;
			if (bViewResult)
			{
				BufferDescription readDesc = new BufferDescription(buffersize, BufferUsage.Staging);
				readOnlyBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(readDesc);
			}

			// Rebuilds the result buffer only when none exists yet or its size differs from this
			// window length.
			if (!_DeviceBufferTable.ContainsKey(GetWindowEnum.Result) || _DeviceBufferTable[GetWindowEnum.Result].SizeInBytes != buffersize)
				InitDevice(buffersize);

			//계산 자원 파이프라인 생성 (계산 파이프라인)
			if (!_PipelineTable.ContainsKey(wt))
			{
				// The shader file name is the WindowType member name plus ".comp", so each window
				// type used needs a matching shader with a main entry point.
				Shader computeShader = AlgorithmGpu.Default.GetShader(wt.ToString() + ".comp", "main");
				// Layouts in enum order line up with the set indices bound below.
				ResourceLayout[] layouts = Enum.GetValues<GetWindowEnum>().Select(o => _LayoutTable[o]).ToArray();

				ComputePipelineDescription pipelineDesc = new ComputePipelineDescription(
					computeShader, layouts, _ThreadX, _ThreadY, _ThreadZ);

				_PipelineTable[wt] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDesc);
			}

			AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[GetWindowEnum.Param], 0, param);
			// Clears the result buffer to zeros before the shader writes the window values.
			AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[GetWindowEnum.Result], 0, new float[winLen]);

			AlgorithmGpu.Default.Command.Begin();
			AlgorithmGpu.Default.Command.SetPipeline(_PipelineTable[wt]);
			foreach (var tI in Enum.GetValues<GetWindowEnum>())
				AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)tI, _SetTable[tI]);

			// The same ceiling division done in two steps: winLen 1500 gives 1500 / 1024 = 1, and
			// since 1 * 1024 < 1500 it rises to 2. A winLen of 1024 stays at 1.
			uint groupX = (uint)param.WinLen / _ThreadX;
			if (groupX * _ThreadX < param.WinLen) ++groupX;
			// A zero window length would produce zero groups, so at least one group is dispatched.
			AlgorithmGpu.Default.Command.Dispatch(groupX < 1 ? 1 : groupX, 1, 1);

			if (bViewResult && readOnlyBuffer != null)
				AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[GetWindowEnum.Result], 0, readOnlyBuffer, 0, buffersize);

			AlgorithmGpu.Default.Command.End();
			AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
			// Blocks until the dispatch and copy finish, so mapping the staging buffer reads
			// complete data.
			AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

			if (bViewResult && readOnlyBuffer != null)
			{
				MappedResource mapdata = AlgorithmGpu.Default.GraphicsDevice.Map(readOnlyBuffer, MapMode.Read);

				float[] resultData = new float[param.WinLen];
				fixed (void* vptr = &resultData[0])
				{
					Buffer.MemoryCopy(mapdata.Data.ToPointer(), vptr, buffersize, buffersize);
				}

				AlgorithmGpu.Default.GraphicsDevice.Unmap(readOnlyBuffer);

				// The file is named after the WindowType, so each window type has its own output
				// file.
				AlgorithmGpu.SaveDataToFile<float>(resultData, wt.ToString() + ".txt");

				readOnlyBuffer.Dispose();
			}
			resultBuffer = _DeviceBufferTable[GetWindowEnum.Result];
			return true;
		}

		/// <summary>
		/// 장치 초기화
		/// </summary>
		/// <param name="buffersize">버퍼 크기</param>
		void InitDevice(uint buffersize)
		{
			// Disposes the old result buffer and set, then creates a float-stride structured
			// buffer of the new size with a matching set.
			if (_DeviceBufferTable.ContainsKey(GetWindowEnum.Result))
				_DeviceBufferTable[GetWindowEnum.Result].Dispose();
			if (_SetTable.ContainsKey(GetWindowEnum.Result))
				_SetTable[GetWindowEnum.Result].Dispose();

			BufferDescription resultDesc = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, sizeof(float));
			_DeviceBufferTable[GetWindowEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultDesc);

			ResourceSetDescription resultSet = new ResourceSetDescription(_LayoutTable[GetWindowEnum.Result], _DeviceBufferTable[GetWindowEnum.Result]);
			_SetTable[GetWindowEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSet);
		}

		/// <summary>
		/// 윈도우 종료 처리
		/// </summary>
		internal void Close()
		{
			// Releases buffers, layouts, sets and every cached pipeline. After the tables are
			// cleared, the constructor's layouts and parameter buffer are gone, so Excute cannot
			// run again.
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
