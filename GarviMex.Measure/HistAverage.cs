/*
 * Keeps a running sum of the last average_size integer histograms in a ring of slots. Each call to
 * Average writes the new histogram into the slot at _Sofar and adds it to the sum held in
 * _Lastvectordata. Once the ring is full, it also subtracts that slot's previous contents, so the
 * returned array is a sum, not a mean. A clear flag, a new size or a change in array length
 * restarts the ring with the given histogram.
 */
using System.Runtime.CompilerServices;

namespace GarviMex.Measure
{
    public class HistAverage : IDisposable
    {
        /// <summary>
        /// 平均 開始からの臨時データ
        /// </summary>
        private int[]? _Lastvectordata;
        /// <summary>
        /// 平均 Averageのｄビン内容
        /// </summary>
        private List<int[]> _VectorData = new();
        /// <summary>
        /// 平均 Average回数
        /// </summary>
        private int _Averaged_Count = 0;
        /// <summary>
        /// 平均 平均サイズ
        /// </summary>
        private int _Average_Size = 0;
        /// <summary>
        /// 平均 現在のデータ番号
        /// </summary>
        private int _Sofar = 0;

        /// <summary>
        /// Returns the running-sum array itself, which is kept for later calls, so a caller holding
        /// it sees it change when later calls add into it in place. Example with average_size 3:
        /// the first call resets and returns data. Calls two and three fill slots 1 and 2 and add
        /// into the sum. The fourth wraps to slot 0 and adds the new histogram minus the first one.
        /// </summary>
        public int[] Average(int[] data, bool clear, int average_size)
        {
            // A size of zero bypasses the ring: the input is returned unchanged and no slots are
            // built.
            if (average_size == 0)
            {
                _Lastvectordata = data;
                _Averaged_Count = 1;
                _Sofar = 1;
                return _Lastvectordata;
            }

            // Restarts when asked or when the window size changes. The ring is rebuilt with
            // average_size zeroed slots, the input is copied into slot 0, and the input array
            // itself becomes the running sum.
            if (clear || (average_size != _Average_Size))
            {
                _Lastvectordata = data;
                _Averaged_Count = 1;
                _Sofar = 1;
                _VectorData = Enumerable.Range(0, average_size).Select(_ => new int[data.Length]).ToList();
                Array.Copy(data, 0, _VectorData[0], 0, data.Length);
                _Average_Size = average_size;
                return data;
            }

            _Average_Size = average_size;
            // The first call with a nonzero size always takes the restart path above because
            // _Average_Size starts at zero, so _Lastvectordata is set here. A histogram of a
            // different length also restarts, since the element-wise loops and the byte copy need
            // equal lengths.
            if (((data.Length != _Lastvectordata!.Length) || (_VectorData[0].Length != data.Length)) || (_VectorData.Count != average_size))
            {
                _Lastvectordata = data;
                _Averaged_Count = 1;
                _Sofar = 1;
                _VectorData = Enumerable.Range(0, average_size).Select(_ => new int[data.Length]).ToList();
                Array.Copy(data, 0, _VectorData[0], 0, data.Length);
                _Average_Size = average_size;
                return data;
            }

            // The slot's old histogram, taken out of the running sum below.
            var tmpdata = (int[])_VectorData[_Sofar].Clone();
            // Overwrites the slot with the new histogram as a raw copy of data.Length ints.
            Unsafe.CopyBlock(
                ref Unsafe.As<int, byte>(ref _VectorData[_Sofar][0]),
                ref Unsafe.As<int, byte>(ref data[0]),
                (uint)(data.Length * Unsafe.SizeOf<int>()));
            // Until the ring has held average_size histograms nothing is dropped; after that, the
            // slot's old histogram leaves the sum as the new one enters.
            if (_Averaged_Count < _Average_Size)
            {
                ++_Averaged_Count;
                for (int x = 0; x < data.Length; ++x)
                {
                    _Lastvectordata[x] += data[x];
                }
            }
            else
            {
                for (int x = 0; x < data.Length; ++x)
                {
                    _Lastvectordata[x] += data[x] - tmpdata[x];
                }
            }

            // Advances and wraps the slot index, so with size 10 it cycles from 0 through 9.
            ++_Sofar;
            _Sofar %= _Average_Size;
            return _Lastvectordata;
        }

        #region IDisposable

        // 重複する呼び出しを検出するには

        private bool disposedValue;

        /// <summary>
        /// Clears the slot list on the first call only; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // マネージド状態を破棄します (マネージド オブジェクト)
                    _VectorData?.Clear();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
