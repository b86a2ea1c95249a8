/*
 * Keeps, for each cell of a 2-D grid, a sliding window of recent distinct values and reports their
 * maximum, their minimum, or alternating max/min columns as an envelope. Each Run merges one frame
 * into the per-cell lists through ScanEvlp, which replaces near-duplicates within a tolerance and
 * trims each list to MaxCnts, and then reads the window extremes. The tolerance persists in
 * _Distance and can only grow, through AdjDistance. Reset, a MaxCnts change and a frame of a
 * different size all clear the windows, and the lists are guarded by locking the buffer array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.MathExt
{
    public class Envelope
    {
        /// <summary>
        /// Holds one list per grid cell with that cell's retained values, oldest first.
        /// </summary>
        private List<double>[,] _EvlpBuffer;                       // Envelope緩衝區

        /// <summary>
        /// Counts Run calls up to MaxCnts and then stops increasing; Reset sets it back to zero.
        /// </summary>
        private int _Count;                                         // 緩衝區計數器，作為Averaging用途

        private int _MaxCnts;                                      // 緩衝區最大長度，
        public int MaxCnts
        {
            get => _MaxCnts;
            set
            {
                // A value above the first list's capacity, or equal to the current one, is
                // ignored. Any accepted change clears every window.
                if (value > _EvlpBuffer[0, 0].Capacity || _MaxCnts == value) return;
                _MaxCnts = value;
                Reset();
            }
        }
        /// <summary>
        /// A new value within this distance of a stored one counts as a repeat. It is raised by
        /// AdjDistance and never lowered, not even by Reset.
        /// </summary>
        private double _Distance = 0.00001;
        public Envelope(int m, int n, int max = 8, int capacity = 16)
        {
            _EvlpBuffer = new List<double>[m, n];
            for (var i = 0; i < m; i++)
            {
                for (var j = 0; j < n; j++)
                {
                    _EvlpBuffer[i, j] = new List<double>(capacity);
                }
            }

            // Clamps the window length to the list capacity: max 8 with capacity 16 gives 8, while
            // max 20 gives 16.
            _MaxCnts = max < capacity ? max : capacity;
            Reset();
        }
        /// <summary>
        /// 重設Evelope參數，清空Buffer, 將緩衝區計數器歸零
        /// </summary>
        public void Reset()
        {
            lock (_EvlpBuffer.SyncRoot)
            {
                foreach (var bucket in _EvlpBuffer)
                {
                    bucket.Clear();
                }
                _Count = 0;
            }
        }
        /// <summary>
        /// Returns the tolerance, which may have been raised while trimming lists.
        /// </summary>
        private static double ScanEvlp(List<double>[,] evlp, double[,] source, int m, int n, double distance, int maxcnt)
        {
            for (var i = 0; i < m; i++)
            {
                for (var j = 0; j < n; j++)
                {
                    // 1. Find and Remove the Same element
                    var index = evlp[i, j].FindLastIndex(o => Math.Abs(o - source[i, j]) < distance);
                    if (index >= 0)
                    {
                        evlp[i, j].RemoveAt(index);
                    }
                    // 2. Add new element
                    evlp[i, j].Add(source[i, j]);
                    // 3. Remove The tail for Max Count limited
                    if (evlp[i, j].Count <= maxcnt) continue;
                    // Drops the oldest value. The tolerance is only reconsidered when a list
                    // overflows.
                    evlp[i, j].RemoveAt(0);
                    AdjDistance(evlp[i, j], ref distance, maxcnt);
                }
            }
            return distance;
        }
        private static void AdjDistance(List<double> bucket, ref double distance, int maxcnt)
        {
            // Adjusts only lists with a capacity above 8 whose window exceeds 80% of that
            // capacity. With capacity 16 and maxcnt 14 (above 12.8), values spanning 0 to 7 give
            // dif = 7 × 1.2 / 14 = 0.6.
            if (bucket.Capacity <= 8 || maxcnt <= bucket.Capacity * 0.8) return;
            var dif = (bucket.Max() - bucket.Min()) * 1.2 / maxcnt;
            if (distance < dif) { distance = dif; }
        }
        /// <summary>
        /// 執行Envelope, 並回傳結果
        /// </summary>
        public double[,] Run(double[,] buffer, EvlpOpt et)
        {
            // 規格沒有改變，資料量沒有改變，仍保持一樣，以免跑到機器掛了
            if (buffer.Length != _EvlpBuffer.Length)
            {
                // If the frame's total element count differs, the lists are rebuilt with capacity
                // MaxCnts, the state is cleared and the input is returned unchanged, so the
                // envelope starts with the next frame. The MaxCnts setter later checks against
                // this capacity.
                _EvlpBuffer = new List<double>[buffer.GetLength(0), buffer.GetLength(1)];
                for (var i = 0; i < buffer.GetLength(0); i++)
                {
                    for (var j = 0; j < buffer.GetLength(1); j++)
                    {
                        _EvlpBuffer[i, j] = new List<double>(_MaxCnts);
                    }
                }
                Reset();
                return buffer;
            }
            double[,] result;
            lock (_EvlpBuffer.SyncRoot)
            {
                // Scan分兩段來做,第一段讓output線程有機會可以被執行
                lock (buffer.SyncRoot)
                {
                    // The scan runs with both the windows and the input frame locked; the
                    // reduction below holds only the window lock.
                    _Distance = ScanEvlp(_EvlpBuffer, buffer, buffer.GetLength(0),buffer.GetLength(1), _Distance, MaxCnts);
                    result = new double[buffer.GetLength(0), buffer.GetLength(1)];
                }
                switch (et)
                {
                    case EvlpOpt.Roof:
                        for (var i = 0; i < _EvlpBuffer.GetLength(0); i++)
                        {
                            for (var j = 0; j < _EvlpBuffer.GetLength(1); j++)
                            {
                                result[i, j] = _EvlpBuffer[i, j].Max();
                            }
                        }
                        break;
                    case EvlpOpt.Floor:
                        for (var i = 0; i < _EvlpBuffer.GetLength(0); i++)
                        {
                            for (var j = 0; j < _EvlpBuffer.GetLength(1); j++)
                            {
                                result[i, j] = _EvlpBuffer[i, j].Min();
                            }
                        }
                        break;
                    default:
                        for (var i = 0; i < _EvlpBuffer.GetLength(0); i++)
                        {
                            // In the default mode, columns are handled in pairs: even columns take
                            // the window maximum and odd columns the minimum.
                            for (var j = 0; j < _EvlpBuffer.GetLength(1) - 1; j += 2)
                            {
                                result[i, j] = _EvlpBuffer[i, j].Max();
                                result[i, j + 1] = _EvlpBuffer[i, j + 1].Min();
                            }
                        }
                        break;
                }
            }
            if (_Count < MaxCnts)
            {
                _Count++;
            }
            return result;
        }//Run
    }//Class
}//Namespace
