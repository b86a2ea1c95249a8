/*
 * Keeps the latest fixed-length frames in a bounded first-in, first-out queue and copies them into
 * rows of a 2-D array. Enqueue drops the oldest frame when full, and changing Capacity or FrameLen
 * clears all stored frames, so stored frames always match the current FrameLen.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace GarviMex.MathExt
{
    public class FrameMemory<T> where T : struct
    {
        private int _Capacity;
        private int _FrameLen;
        private readonly ConcurrentQueue<T[]> _Queue = new();

        public FrameMemory(int capacity, int frameLen)
        {
            _Capacity = capacity;
            _FrameLen = frameLen;
        }

        /// <summary>
        /// A different value clears the queue before it takes effect; setting the same value keeps
        /// the frames.
        /// </summary>
        public int Capacity
        {
            get => _Capacity;
            set
            {
                if (_Capacity != value)
                {
                    Reset();
                    _Capacity = value;
                }
            }
        }

        public int FrameLen
        {
            get => _FrameLen;
            set
            {
                if (_FrameLen != value)
                {
                    Reset();
                    _FrameLen = value;
                }
            }
        }

        public void Reset() => _Queue.Clear();

        /// <summary>
        /// Clears even when both values are unchanged, unlike the property setters.
        /// </summary>
        public void Reset(int capacity, int frameLen)
        {
            Reset();
            _Capacity = capacity;
            _FrameLen = frameLen;
        }

        /// <summary>
        /// A frame whose length differs from FrameLen throws. When full, the oldest frame is
        /// dropped first; false comes back only if the queue is still full after that, e.g. with
        /// Capacity 0 nothing can be dequeued and each frame is refused.
        /// </summary>
        public bool Enqueue(T[] frame)
        {
            if (FrameLen == frame.Length)
            {
                if (_Queue.Count >= Capacity)
                {
                    _Queue.TryDequeue(out _);
                    if (_Queue.Count < Capacity)
                    {
                        _Queue.Enqueue(frame);
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    _Queue.Enqueue(frame);
                    return true;
                }
            }
            else throw new ArgumentOutOfRangeException(nameof(frame), "Enqueue a frame with different length");
        }

        /// <summary>
        /// Skips srcOffset oldest frames, then writes the next ones into consecutive rows from
        /// rowOffset until the last row, each row getting min(mat width, FrameLen) values; other
        /// cells stay unchanged. E.g. 5 frames, srcOffset 1, a 3-row mat and rowOffset 1 fill rows
        /// 1 and 2 with frames 1 and 2.
        /// </summary>
        public void CopyTo(int srcOffset, T[,] mat, int rowOffset)
        {
            if (rowOffset < 0 || rowOffset >= mat.GetLength(0))
                throw new ArgumentOutOfRangeException(nameof(srcOffset));
            var startRow = rowOffset;
            var end = mat.GetLength(1);
            if (end > FrameLen) end = FrameLen;
            foreach (var frame in _Queue.Skip(srcOffset).Take(mat.GetLength(0) - rowOffset))
            {
                for (int col = 0; col < end; col++)
                {
                    mat[startRow, col] = frame[col];
                }
                startRow++;
            }
        }
    }
}
