/*
 * Runs one fixed compute shader, Products.comp, over a caller-owned source buffer and writes
 * dataCnt floats into a result buffer. A scalar factor reaches the shader through a small uniform
 * buffer. The constructor creates the three layouts, the parameter buffer with its set, and the
 * pipeline up front. Excute therefore only resizes the result buffer through InitDevice, rebinds
 * the source, uploads the factor and a zeroed result, dispatches and waits. The returned result
 * buffer stays owned by this object and is replaced when its size changes; Close releases
 * everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU
{
	internal class Products
	{
		/// <summary>
		/// Numeric values are the set indices bound in Excute (Source 0, Param 1, Result 2), and
		/// this order is also the pipeline's layout order.
		/// </summary>
		enum ProductEnum
		{
			Source,
			Param,
			Result,
		};
		/// <summary>
		/// Uniform block contents: Factor plus three unused ints make a 16-byte struct, a multiple
		/// of 16 as Veldrid uniform buffer sizes require. Field order must match the shader's
		/// block.
		/// </summary>
		struct ProductParam
		{
			internal float Factor;
			internal int reserved0;
			internal int reserved1;
			internal int reserved2;
		}

		const uint _ThreadX = 1024; //Thread size X
		const uint _ThreadY = 1; //Thread size Y
		const uint _ThreadZ = 1; //Thread size Z

		/// <summary>
		/// Built once in the constructor and disposed in Close.
		/// </summary>
		Pipeline _Pipeline;
		Dictionary<ProductEnum, DeviceBuffer> _DeviceBufferTable = new();
		Dictionary<ProductEnum, ResourceLayout> _LayoutTable = new();
		Dictionary<ProductEnum, ResourceSet> _SetTable = new();

		/// <summary>
		/// Products 생성자
		/// </summary>
		internal Products()
		{
			ResourceLayoutDescription layoutSrc = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("SourceBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
				);
			ResourceLayoutDescription layoutParam = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ParamBuffer", ResourceKind.UniformBuffer, ShaderStages.Compute)
				);
			ResourceLayoutDescription layoutResult = new ResourceLayoutDescription(
				new ResourceLayoutElementDescription("ResultBuffer", ResourceKind.StructuredBufferReadWrite, ShaderStages.Compute)
				);

			_LayoutTable[ProductEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutSrc);
			_LayoutTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutParam);
			_LayoutTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceLayout(layoutResult);

			// The parameter buffer is sized to exactly one ProductParam and marked Dynamic so
			// Excute can rewrite the factor on every call.
			BufferDescription desc = new BufferDescription((uint)Unsafe.SizeOf<ProductParam>(), BufferUsage.UniformBuffer | BufferUsage.Dynamic);
			_DeviceBufferTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(desc);

			ResourceSetDescription set = new ResourceSetDescription(_LayoutTable[ProductEnum.Param], _DeviceBufferTable[ProductEnum.Param]);
			_SetTable[ProductEnum.Param] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(set);

			//계산 자원 파이프라인 생성 (계산 파이프라인)
			Shader computeShader = AlgorithmGpu.Default.GetShader("Products.comp", "main");
			// Layouts are taken in enum order, so the pipeline's set numbers match the indices
			// passed to SetComputeResourceSet.
			ResourceLayout[] layouts = Enum.GetValues<ProductEnum>().Select(o => _LayoutTable[o]).ToArray();
			ComputePipelineDescription pipelineDesc = new ComputePipelineDescription(
					computeShader,
					layouts, _ThreadX, _ThreadY, _ThreadZ);

			_Pipeline = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateComputePipeline(pipelineDesc);
		}

		/// <summary>
		/// Products 함수 실행
		/// </summary>
		/// <param name="sourceBuffer">원본 버퍼</param>
		/// <param name="dataCnt">데이터 개수</param>
		/// <param name="factor">팩터 값</param>
		/// <param name="resultBuffer">결과 버퍼</param>
		/// <param name="bViewResult">결과를 확인할 것인지 여부</param>
		/// <returns>실행 성공 여부</returns>
		internal unsafe bool Excute(DeviceBuffer sourceBuffer, int dataCnt, float factor, out DeviceBuffer resultBuffer, bool bViewResult = false)
		{
			// Always returns true. The returned buffer is reused by later calls and disposed when
			// the size changes, so the caller must not dispose it.
			ProductParam param = new ProductParam();

			param.Factor = factor;

			// One float per element in the result, e.g. 1000 elements give 4000 bytes.
			uint buffersize = (uint)(Unsafe.SizeOf<float>() * dataCnt);

			DeviceBuffer readOnlyBuffer = null;
			if (bViewResult)
			{
				BufferDescription readDesc = new BufferDescription(buffersize, BufferUsage.Staging);
				readOnlyBuffer = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(readDesc);
			}

			// The result buffer and its set are recreated only on first use or when the byte count
			// differs from the current buffer.
			if (!_DeviceBufferTable.ContainsKey(ProductEnum.Result) || _DeviceBufferTable[ProductEnum.Result].SizeInBytes != buffersize)
				InitDevice(buffersize);

			//자원을 등록해준다.
			ResourceSetDescription resultSrc = new ResourceSetDescription(_LayoutTable[ProductEnum.Source], sourceBuffer);
			// The previous source set is disposed before a new one is built around this call's
			// source buffer.
			if (_SetTable.TryGetValue(ProductEnum.Source, out ResourceSet oldSrcSet))
				oldSrcSet.Dispose();
			_SetTable[ProductEnum.Source] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSrc);

			// Both uploads run before the command list is submitted, so the dispatch sees this
			// call's factor and a zeroed result buffer.
			AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ProductEnum.Param], 0, param);
			AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(_DeviceBufferTable[ProductEnum.Result], 0, new float[dataCnt]);

			AlgorithmGpu.Default.Command.Begin();
			AlgorithmGpu.Default.Command.SetPipeline(_Pipeline);
			foreach (var tI in Enum.GetValues<ProductEnum>())
				AlgorithmGpu.Default.Command.SetComputeResourceSet((uint)tI, _SetTable[tI]);

			// Ceiling division: 1024 elements give (1024 + 1023) / 1024 = 1 group, and 1025 give
			// 2. A count of 0 yields 0, which is raised to 1.
			uint groupX = ((uint)dataCnt + _ThreadX - 1) / _ThreadX;
			AlgorithmGpu.Default.Command.Dispatch(groupX < 1 ? 1 : groupX, 1, 1);

			if (bViewResult && readOnlyBuffer != null)
				AlgorithmGpu.Default.Command.CopyBuffer(_DeviceBufferTable[ProductEnum.Result], 0, readOnlyBuffer, 0, buffersize);

			AlgorithmGpu.Default.Command.End();
			AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
			// Waits for the GPU so the result is final before the staging buffer is mapped or the
			// buffer is returned.
			AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();

			if (bViewResult && readOnlyBuffer != null)
			{
				MappedResource mapdata = AlgorithmGpu.Default.GraphicsDevice.Map(readOnlyBuffer, MapMode.Read);

				float[] resultData = new float[dataCnt];
				// Copies buffersize bytes, exactly dataCnt floats, from the mapped staging memory
				// into the managed array.
				fixed (void* vptr = &resultData[0])
				{
					Buffer.MemoryCopy(mapdata.Data.ToPointer(), vptr, buffersize, buffersize);
				}

				AlgorithmGpu.Default.GraphicsDevice.Unmap(readOnlyBuffer);

				readOnlyBuffer.Dispose();

				AlgorithmGpu.SaveDataToFile<float>(resultData, "Products.txt");
			}
			resultBuffer = _DeviceBufferTable[ProductEnum.Result];
			return true;
		}

		/// <summary>
		/// 장치 초기화
		/// </summary>
		/// <param name="buffersize">버퍼 크기</param>
		void InitDevice(uint buffersize)
		{
			// Replaces the result buffer with a structured buffer whose element stride is one
			// float, and rebuilds its set to point at the new buffer.
			if (_DeviceBufferTable.ContainsKey(ProductEnum.Result))
				_DeviceBufferTable[ProductEnum.Result].Dispose();
			if (_SetTable.ContainsKey(ProductEnum.Result))
				_SetTable[ProductEnum.Result].Dispose();

			BufferDescription resultDesc = new BufferDescription(buffersize, BufferUsage.StructuredBufferReadWrite, sizeof(float));
			_DeviceBufferTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(resultDesc);

			ResourceSetDescription resultSet = new ResourceSetDescription(_LayoutTable[ProductEnum.Result], _DeviceBufferTable[ProductEnum.Result]);
			_SetTable[ProductEnum.Result] = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateResourceSet(resultSet);
		}

		/// <summary>
		/// Products 종료 처리
		/// </summary>
		internal void Close()
		{
			// Disposes all buffers, layouts and sets, then the pipeline; the emptied tables leave
			// this instance unusable for Excute.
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
	}
}
