namespace CSharpGL.SurfacePlot2D
{
    /// <summary>
    /// Chooses which end of the scale is treated as the start.
    /// </summary>
    public enum Reverse
    {
        /// <summary>
        /// 从上到下
        /// </summary>
        TopToBottom = 0,
        /// <summary>
        /// 从下到上
        /// </summary>
        BottomToTop = 1
    }

}
