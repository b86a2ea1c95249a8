/*
 * Keeps a sliding window of the most recent values in a FIFO queue. Every Insert recomputes
 * maximum, minimum, mean, peak-to-peak and sample deviation over the whole window under one lock.
 * Clear resets the statistics, and ToArray returns a copy or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.Measure
{
	/// <summary>
	/// 统计栈.栈自动生成Max,Min,平均值,峰峰值,标准差属性.使用Insert方法插入数据值.插入后，会及时更新最大值,最小值,平均值,峰峰值,标准差
	/// </summary>
	public class StatisticBuffer : IDisposable
	{
		/// <summary>
		/// Window capacity. Once it is reached, each insert drops the oldest value first.
		/// </summary>
		readonly private int _MaxCount;
		readonly private Queue<double> Data = new Queue<double>();
		readonly private object _Locker = new object();

		//构造函数，可以设置统计栈的最大个数。默认是32
		public StatisticBuffer(int maxcount = 32)
		{
			_MaxCount = maxcount;
			Max = null;
			Min = null;
			Average = null;
			Pk2Pk = null;
			Stddev = 0;
			Count = 0;
		}

		#region Properties
		public double? Max { get; private set; }

		public double? Min { get; private set; }

		public double? Average { get; private set; }

		public double? Pk2Pk { get; private set; }

		public double Stddev { get; private set; }

		public int Count { get; private set; }

		#endregion

		/// <summary>
		/// 插入数据值
		/// </summary>
		/// <param name="value"></param>
		public void Insert(double value)
		{
			lock (_Locker)
			{
				// With capacity 3, inserting 1, 2, 3 then 4 leaves 2, 3, 4: Max 4, Min 2, Average
				// 3, Pk2Pk 2 and Stddev 1.
				if (Data.Count >= _MaxCount)
				{
					Data.Dequeue();
					Count--;
				}
				Data.Enqueue(value);
				Count++;


				Current = value;
				Max = Data.Max();
				Min = Data.Min();
				Average = Data.Average();
				Pk2Pk = (Max is not null && Min is not null) ? Max - Min : null;
				double variance = 0;
				foreach (var item in Data)
				{
					variance += Math.Pow(item - Average.Value, 2);
				}
				// Sample deviation with an n - 1 divisor. A single value gives 0.
				Stddev = Data.Count > 1 ? Math.Sqrt(variance / (Data.Count - 1)) : 0;
				// Values this close to zero are forced to exactly 0.
				if (Stddev <= 5e-323) Stddev = 0;
			}

		}
		/// <summary>
		/// 返回最后一个插入的值
		/// </summary>
		public double Current { get; private set; }

		/// <summary>
		/// 返回数组数据
		/// </summary>
		public double[] ToArray()
		{
			// Returns null rather than an empty array when nothing is stored.
			lock (_Locker)
			{
				if (Data.Count > 0)
					return Data.ToArray();
				return null;
			}
		}

		/// <summary>
		/// 清空统计栈数据
		/// </summary>
		public void Clear()
		{
			// Current is not reset and keeps the last inserted value.
			lock (_Locker)
			{
				Data.Clear();
				Max = null;
				Min = null;
				Average = null;
				Pk2Pk = null;
				Stddev = 0;
				Count = 0;
			}
		}



		#region IDisposable Support
		private bool disposedValue = false;

		/// <summary>
		/// Runs its body once and empties the queue.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Data.Clear();
				}

				disposedValue = true;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
