// Stand-in for the maker's modified ScottPlot 4 (not served): what every plottable of namespace
// ScottPlot.Plottable shares (visibility, drawing order, drawing into the plot's bitmap, being dragged).
namespace ScottPlot.Plottable
{
    /// <summary>Something a <see cref="Plot"/> draws.</summary>
    public interface IPlottable
    {
        bool IsVisible { get; set; }

        void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false);
    }

    /// <summary>A plottable with a drawing order: a higher ZIndex is drawn later (on top) and hit first.</summary>
    public interface IPlotBase : IPlottable
    {
        int ZIndex { get; set; }
    }

    /// <summary>A plottable the mouse can grab, move and release on a <see cref="FormsPlot"/>.</summary>
    public interface IDraggable
    {
        bool IsUnderMouse(PlotDimensions dims, float x, float y);

        void PressAt(PlotDimensions dims, float x, float y);

        void DragTo(PlotDimensions dims, float x, float y);

        void Release(PlotDimensions dims, float x, float y);
    }

    /// <summary>Common state of the plottables: visibility, drawing order, colour and the plot they belong to.</summary>
    public abstract class PlottableBase : IPlotBase
    {
        public bool IsVisible { get; set; } = true;
        public int ZIndex { get; set; }
        public Color Color { get; set; } = Color.White;
        public string Label { get; set; }

        /// <summary>The plot this plottable was added to (null before it is added).</summary>
        internal Plot Owner { get; set; }

        public abstract void Render(PlotDimensions dims, Bitmap bmp, bool lowQuality = false);
    }
}
