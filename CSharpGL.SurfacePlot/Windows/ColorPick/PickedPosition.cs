namespace CSharpGL.Windows.ColorPick
{
    /// <summary>
    /// 拾取的位置
    /// </summary>
    public enum PickedPosition
    {
        /// <summary>
        /// 默认：什么都没有拾取
        /// </summary>
        NaN = 0,
        /// <summary>
        /// 拾取了Top标记
        /// </summary>
        Top,
        /// <summary>
        /// 拾取了Middel标记
        /// </summary>
        Middle,
        /// <summary>
        /// 拾取了Bottom标记
        /// </summary>
        Bottom
    };
}
