namespace GarviMex.MathExt
{
    public static partial class Execute
    {
        /// <summary>
        /// 获取串行数据分析眼图
        /// </summary>
        /// <returns></returns>
        public static Vector SDAEye()
        {
            // Same key rule and miss handling as JitterEye: the serial-data analysis stores its
            // eye in JitterBuff.Default under "  SDAEye".
            JitterBuff.Default.TryGetVector("  SDAEye", out var v);
            if (v == null)
            {
                var r = new double[1, 1000];
                return new(r, "", "", 1);
            }
            return new(v.Elements.ToEnumerable().ToMatrix(v.Elements.GetLength(0), v.Elements.GetLength(1)), v.XUnit, v.YUnit, v.SampInterval, v.RefSampPos);
        }
    }
}
