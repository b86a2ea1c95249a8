namespace CSharpGL.SurfacePlot
{
    /// <summary>
    /// Scene node coloured by y with the same thresholds and ranges as PlotNode; SurfacePlot pushes
    /// them to every YColorNode under its root. Nothing in the plot creates one yet.
    /// </summary>
    internal class YColorNode : SceneNodeBase
    {
        public (float, vec4) FirstColor { get; set; }
        public (float, vec4) MiddleColor { get; set; }
        public (float, vec4) LastColor { get; set; }
        public float MaxCount { get; set; }
        public float MaxX { get; set; }
        public float MaxY { get; set; }
        public float MinX { get; set; }
        public float MinY { get; set; }
    }
}
