/*
 * Runs a windowed FFT on the GPU by chaining stage objects, each holding its own resources. The
 * buffer overload passes each stage's output buffer to the next: window, multiply by the window,
 * bit reverse, real to complex, butterflies, complex to real, window-sum scaling and unit
 * conversion. It returns false with a null buffer as soon as a stage fails. The array overload
 * pads or cuts the samples to nfft, uploads them, runs that chain, reads back the first nfft/2
 * floats and records timings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using GarviMex.MathExt;
using Veldrid;

namespace GarviMex.MathExtGPU
{
    public class FFTGPU
    {
        /// <summary>
        /// Each FFTGPU makes its own stage instances rather than using the static Default ones, so
        /// GPU resources are held per FFTGPU.
        /// </summary>
        private Window _GetWindow = new Window();
        private DotsProduct _DotProduct = new DotsProduct();
        private BitReverse _BitReverse = new BitReverse();
        private SingleToComplex _SingleToComplex = new SingleToComplex();
        private Butterfly _Butterfly = new Butterfly();
        private ComplexToSingle _ComplexToSingle = new ComplexToSingle();
        private Sum _Sum = new Sum();
        private Products _Products = new Products();
        private ConvertUnit _ConvertUnit = new ConvertUnit();

        public FFTGPU()
        {
        }

        /// <summary>
        /// Gets up to three cumulative millisecond readings per array call (after upload, after the
        /// GPU chain, after readback). It is never cleared, so it keeps growing across calls.
        /// </summary>
        public List<long> CostTime = new List<long>();
        public unsafe bool Excute(float[] source,
            WindowType wt, float freqRes, FFTResultOpt resOpt, FFTCoordUnit coordUnit,
            int nfft, [NotNullWhen(true)] out float[] result)
        {
            Stopwatch sw_total = Stopwatch.StartNew();
            sw_total.Start();

            bool bRet = false;
            // result holds nfft/2 floats, matching the bufferSize/2 bytes read back below, e.g.
            // nfft 1024 means a 4096-byte buffer, 2048 bytes copied and 512 floats.
            result = new float[nfft / 2];
            uint bufferSize = (uint)(Unsafe.SizeOf<float>() * nfft);
            BufferDescription bufferDescription =
                new BufferDescription(bufferSize, BufferUsage.StructuredBufferReadWrite,
                (uint)Unsafe.SizeOf<float>());
            DeviceBuffer buff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(bufferDescription);
            float[] upData;
            // Longer input is cut to nfft samples and shorter input is padded with zeros, so the
            // upload always fills the nfft-float buffer.
            if (nfft < source.Length)
                upData = source.Take(nfft).ToArray();
            else
                upData = source.Concat(Enumerable.Repeat(0f, nfft - source.Length)).ToArray();
            AlgorithmGpu.Default.GraphicsDevice.UpdateBuffer(buff,
                0, upData);

            CostTime.Add(sw_total.ElapsedMilliseconds);

            // FFT
            bRet = Excute(buff, Math.Min(source.Length, nfft),
                wt, freqRes, resOpt, coordUnit,
                nfft, out DeviceBuffer resultBuff,
                false);

            // The chain gets min(source.Length, nfft) as its sample count, so windowing covers
            // real samples only. A failed stage returns here with result still all zeros.
            if (!bRet || resultBuff == null)
                return bRet;

            CostTime.Add(sw_total.ElapsedMilliseconds);

            // 结果推送到shader外
            DeviceBuffer viewBuff = AlgorithmGpu.Default.GraphicsDevice.ResourceFactory.CreateBuffer(new BufferDescription(bufferSize, BufferUsage.Staging));
            AlgorithmGpu.Default.Command.Begin();
            AlgorithmGpu.Default.Command.CopyBuffer(resultBuff, 0, viewBuff, 0, bufferSize);
            AlgorithmGpu.Default.Command.End();
            AlgorithmGpu.Default.GraphicsDevice.SubmitCommands(AlgorithmGpu.Default.Command);
            AlgorithmGpu.Default.GraphicsDevice.WaitForIdle();
            var viewBuffView = AlgorithmGpu.Default.GraphicsDevice.Map(viewBuff, MapMode.Read);
            fixed (void* ptr = &result[0])
            {
                Buffer.MemoryCopy(viewBuffView.Data.ToPointer(), ptr, bufferSize / 2, bufferSize / 2);
            }
            AlgorithmGpu.Default.GraphicsDevice.Unmap(viewBuff);

            buff.Dispose();
            viewBuff.Dispose();

            CostTime.Add(sw_total.ElapsedMilliseconds);

            return bRet;
        }

        public bool Excute(DeviceBuffer sourceBuff, int sourceDataCnt,
            WindowType wt, float freqRes, FFTResultOpt resOpt, FFTCoordUnit coordUnit,
            int nfft, out DeviceBuffer resultBuff,
            bool bViewResult = false)
        {
            resultBuff = null;
            bool bRet = false;

            // 加窗
            bRet = _GetWindow.Excute(wt, sourceDataCnt, out DeviceBuffer win, bViewResult);
            if (!bRet)
                return bRet;
            // The window buffer is used twice: multiplied into the samples here and summed later
            // for the scale factor.
            bRet = _DotProduct.Excute(sourceBuff, win, sourceDataCnt, out DeviceBuffer dotProdBuff, bViewResult);
            if (!bRet)
                return bRet;

            // 反转
            bRet = _BitReverse.Excute(dotProdBuff, sourceDataCnt, nfft, out DeviceBuffer bitReverseBuff, bViewResult);
            if (!bRet)
                return bRet;

            // 单精度转复数
            bRet = _SingleToComplex.Excute(bitReverseBuff, nfft, out DeviceBuffer complexBuff, bViewResult);
            if (!bRet)
                return bRet;

            // Butterfly
            bRet = _Butterfly.Excute(complexBuff, nfft, out DeviceBuffer butterflyBuff, bViewResult);
            // Butterfly works in place, so butterflyBuff is the complex buffer itself.
            if (!bRet)
                return bRet;

            // 复数转单精度
            bRet = _ComplexToSingle.Excute(butterflyBuff, (ResultOpt)resOpt, nfft, out DeviceBuffer singleBuff, bViewResult);
            if (!bRet)
                return bRet;

            bRet = _Sum.Excute(win, sourceDataCnt, out float fft_window_N);
            if (!bRet)
                return bRet;
            // The scale is sqrt(4/S²) = 2/S for window sum S, e.g. S 512 gives 0.00390625.
            bRet = _Products.Excute(singleBuff, nfft, (float)Math.Sqrt(4.0f / (fft_window_N * fft_window_N)), out DeviceBuffer productsBuff, bViewResult);
            if (!bRet)
                return bRet;

            bRet = _ConvertUnit.Excute(productsBuff, nfft, coordUnit, out DeviceBuffer convertBuff, bViewResult);
            if (!bRet)
                return bRet;

            resultBuff = convertBuff;

            return bRet;
        }

        public void Close()
        {
            _GetWindow.Close();
            _DotProduct.Close();
            _BitReverse.Close();
            _SingleToComplex.Close();
            _Butterfly.Close();
            _ComplexToSingle.Close();
        }

        /// <summary>
        /// 根据nfft，得到 2^x >= nfft
        /// </summary>
        /// <param name="nfft"></param>
        /// <returns>Item1: 2^x, Item2: 幂(x)所占bit</returns>
        public static (int, int) GetValidNfft(int nfft)
        {
            // Doubles from 1 until reaching nfft and counts the doublings. nfft 1000 stops at 1024
            // after 10 and returns (1024, 10), a power of two such as 1024 returns itself, and
            // nfft 1 or less returns (1, 0). Above 2^30 the last shift lands on 1 << 31, which as
            // an int is int.MinValue, returned with count 31.
            int validNfft = 1;
            int bitCnt = 0;
            for (; bitCnt < 31; bitCnt++)
            {
                if (validNfft < nfft)
                    validNfft <<= 1;
                else
                    break;
            }
            return (validNfft, bitCnt);
        }
    }
}
