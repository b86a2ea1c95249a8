// Stand-in for the maker's modified ScottPlot 4 (not served): the small value types of namespace
// ScottPlot that GarviMex.U2's plot controllers use (axis limits, plot dimensions, alignment, unit prefixes,
// data generation). Written from the callers; no ScottPlot source was used.
namespace ScottPlot
{
    /// <summary>Unit prefixes, one step per factor 1000 (the scale passed with a prefix name is in that prefix).</summary>
    public enum Prefix
    {
        Pico = -4,
        Nano = -3,
        micro = -2,
        Milli = -1,
        None = 0,
        k = 1,
        Mega = 2,
        Giga = 3,
    }

    /// <summary>Which point of an image its X/Y coordinates name.</summary>
    public enum Alignment
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight,
    }

    /// <summary>The visible range of both axes, in axis units.</summary>
    public struct AxisLimits
    {
        public AxisLimits(double xMin, double xMax, double yMin, double yMax)
        {
            XMin = xMin;
            XMax = xMax;
            YMin = yMin;
            YMax = yMax;
        }

        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }

        public override string ToString() => $"x[{XMin}, {XMax}] y[{YMin}, {YMax}]";
    }

    /// <summary>
    /// The figure and data-area size in pixels together with the axis limits at one moment: what a
    /// plottable needs to turn axis units into pixels.
    /// </summary>
    public class PlotDimensions
    {
        public PlotDimensions(float width, float height, float dataOffsetX, float dataOffsetY, float dataWidth, float dataHeight,
            AxisLimits limits, double scaleFactor = 1)
        {
            Width = width;
            Height = height;
            DataOffsetX = dataOffsetX;
            DataOffsetY = dataOffsetY;
            DataWidth = dataWidth;
            DataHeight = dataHeight;
            XMin = limits.XMin;
            XMax = limits.XMax;
            YMin = limits.YMin;
            YMax = limits.YMax;
            ScaleFactor = scaleFactor;
        }

        public float Width { get; }
        public float Height { get; }
        public float DataOffsetX { get; }
        public float DataOffsetY { get; }
        public float DataWidth { get; }
        public float DataHeight { get; }
        public double XMin { get; }
        public double XMax { get; }
        public double YMin { get; }
        public double YMax { get; }
        public double ScaleFactor { get; }

        public double XSpan => XMax - XMin;
        public double YSpan => YMax - YMin;
        public RectangleF DataRect => new RectangleF(DataOffsetX, DataOffsetY, DataWidth, DataHeight);

        public float GetPixelX(double x) => (float)(DataOffsetX + (x - XMin) / XSpan * DataWidth);
        public float GetPixelY(double y) => (float)(DataOffsetY + (YMax - y) / YSpan * DataHeight);
        public double GetCoordinateX(float pixel) => XMin + (pixel - DataOffsetX) / DataWidth * XSpan;
        public double GetCoordinateY(float pixel) => YMax - (pixel - DataOffsetY) / DataHeight * YSpan;
    }

    /// <summary>Generates simple data series.</summary>
    public static class DataGen
    {
        /// <summary>offset, offset + spacing, ... (pointCount values).</summary>
        public static double[] Consecutive(int pointCount = 100, double spacing = 1, double offset = 0)
        {
            var values = new double[pointCount];
            for (int i = 0; i < pointCount; i++)
                values[i] = offset + i * spacing;
            return values;
        }
    }

    /// <summary>What a plot's layout is at the moment; hands out <see cref="PlotDimensions"/>.</summary>
    public class Settings
    {
        private readonly Plot _Plot;

        internal Settings(Plot plot) => _Plot = plot;

        /// <summary>
        /// The dimensions for a figure of imgWidth × imgHeight pixels; 0 takes the plot's current
        /// figure size.
        /// </summary>
        public PlotDimensions GetPlotDimensions(int imgWidth = 0, int imgHeight = 0, double dpiScale = 1)
        {
            var size = _Plot.FigureSize;
            return _Plot.GetDimensions(imgWidth > 0 ? imgWidth : size.Width, imgHeight > 0 ? imgHeight : size.Height, dpiScale);
        }
    }
}
