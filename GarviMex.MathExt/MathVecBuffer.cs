using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace GarviMex.MathExt
{
    /// <summary>
    /// Thread-safe map from a key to the newest Vector. It is shared across the process through
    /// Default.
    /// </summary>
    public class MathVecBuffer
    {
        /// <summary>
        /// 提供一个向量
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="dataInfo">信息</param>
        public void Provide(string key, Vector dataInfo)
        {
            // GetOrAdd stores dataInfo when the key is new. An existing entry is replaced only by
            // a strictly larger Stamp, so equal or older stamps are dropped.
            var info = _VecBuffer.GetOrAdd(key, dataInfo);
            if (info.Stamp < dataInfo.Stamp)//存储对象为最新数据信息才会储存。或者给定键不存在则默认添加。
            {
                _VecBuffer[key] = dataInfo;
            }
        }

        /// <summary>
        /// 尝试给定键获取向量
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="vec">存储结果</param>
        /// <returns></returns>
        public bool TryGetVector(string key, [NotNullWhen(true)] out Vector? vec)
        {
            return _VecBuffer.TryGetValue(key, out vec);
        }

        /// <summary>
        /// 向量映射缓存
        /// </summary>
        private readonly ConcurrentDictionary<string, Vector> _VecBuffer = new ConcurrentDictionary<string, Vector>();
        /// <summary>
        /// 初始化
        /// </summary>
        public MathVecBuffer() { }

        /// <summary>
        /// 默认公开
        /// </summary>
        public static readonly MathVecBuffer Default = new MathVecBuffer();
    }
}
