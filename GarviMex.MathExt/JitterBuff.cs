/*
 * Exposes one shared, read-only MathVecBuffer instance through the static Default field.
 */
namespace GarviMex.MathExt
{
    public class JitterBuff
    {
        /// <summary>
        /// 数学计算缓存区
        /// </summary>
        public static readonly MathVecBuffer Default = new();

    }

}
