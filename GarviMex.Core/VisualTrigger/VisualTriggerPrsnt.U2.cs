using GarviMex.ComModel;
using Veldrid.Common.Plot;

namespace GarviMex.Core
{
    /// <summary>Whether a visual trigger fires when the trace enters its area or leaves it.</summary>
    public enum VisualTriggerState
    {
        Enter,
        Exit,
    }

    public partial class VisualTriggerPrsnt
    {
        private int _CurrentSelected;

        /// <summary>The area the user works on.</summary>
        public int CurrentSelected { get => _CurrentSelected; set => SetProperty(ref _CurrentSelected, Math.Clamp(value, 0, Length - 1)); }
    }

    /// <summary>
    /// One visual trigger area: its shape on screen (a quadrilateral or a regular polygon, in X/Y
    /// indices), the channel scale and timebase it was drawn at, and the time and level window it
    /// stands for (<see cref="CalulatePoints2Expect"/>).
    /// </summary>
    public partial class VisualTriggerItemPrsnt
    {
        private static int _Count;

        private (PointF, PointF, PointF, PointF) _RectanglePoints;
        private VisualTriggerShape _TriggerShape = VisualTriggerShape.Rectangle;
        private VisualTriggerState _TriggerState = VisualTriggerState.Enter;
        private PointF _PolygonCenter = new PointF((float)Constants.MAX_XPOS_IDX / 2, 0);
        private float _PolygonRadius = 1000;
        private int _PolygonEdgeNumber = 6;
        private bool _ReSet;

        public VisualTriggerItemPrsnt()
        {
            Name = $"A{Interlocked.Increment(ref _Count)}";
        }

        public string Name { get; set; }

        public VisualTriggerShape TriggerShape { get => _TriggerShape; set => SetProperty(ref _TriggerShape, value); }

        public VisualTriggerState TriggerState { get => _TriggerState; set => SetProperty(ref _TriggerState, value); }

        /// <summary>The four corners (X/Y indices); all empty until the area is first drawn.</summary>
        public (PointF, PointF, PointF, PointF) RectanglePoints { get => _RectanglePoints; set => SetProperty(ref _RectanglePoints, value); }

        public PointF PolygonCenter { get => _PolygonCenter; set => SetProperty(ref _PolygonCenter, value); }

        public float PolygonRadius { get => _PolygonRadius; set => SetProperty(ref _PolygonRadius, value); }

        public int PolygonEdgeNumber { get => _PolygonEdgeNumber; set => SetProperty(ref _PolygonEdgeNumber, Math.Max(3, value)); }

        /// <summary>The area is to be drawn anew; the plot clears it when done.</summary>
        public bool ReSet { get => _ReSet; set => SetProperty(ref _ReSet, value); }

        /// <summary>Position (Y index) and scale (mV/div) of the source when the area was last placed.</summary>
        public double VerticalPosIndexBymDiv { get; set; }

        public double VerticalScale { get; set; } = 1000;

        /// <summary>Trigger position (X index) and scale (µs/div) of the timebase when the area was last placed.</summary>
        public double TimeBasePosIndexBymDiv { get; set; } = Constants.MAX_XPOS_IDX / 2;

        public double TimebaseScale { get; set; } = 1;

        /// <summary>The time window of the area, µs from the trigger.</summary>
        public (double Min, double Max) ExpectTimeByus { get; private set; }

        /// <summary>The level window of the area, mV.</summary>
        public (double Min, double Max) ExpectLevelBymV { get; private set; }

        /// <summary>Tells the views that the area's shape changed.</summary>
        public void PolygonsChanged() => UpdateView(nameof(RectanglePoints));

        /// <summary>
        /// Works out the time and level window the area covers from its corners, at the timebase
        /// and channel scale it was placed at.
        /// </summary>
        public void CalulatePoints2Expect()
        {
            var (a, b, c, d) = RectanglePoints;
            var xs = new[] { a.X, b.X, c.X, d.X };
            var ys = new[] { a.Y, b.Y, c.Y, d.Y };
            if (TriggerShape == VisualTriggerShape.Polygon)
            {
                xs = new[] { PolygonCenter.X - PolygonRadius, PolygonCenter.X + PolygonRadius };
                ys = new[] { PolygonCenter.Y - PolygonRadius, PolygonCenter.Y + PolygonRadius };
            }
            double Time(float x) => (x - TimeBasePosIndexBymDiv) / Constants.IDX_PER_XDIV * TimebaseScale;
            double Level(float y) => (y - VerticalPosIndexBymDiv) / Constants.IDX_PER_YDIV * VerticalScale;
            ExpectTimeByus = (Time(xs.Min()), Time(xs.Max()));
            ExpectLevelBymV = (Level(ys.Min()), Level(ys.Max()));
            UpdateView(nameof(ExpectTimeByus));
        }
    }

    public partial class AreaHistogramPrsnt
    {
        private (PointF, PointF, PointF, PointF) _RectanglePoints = (new PointF(4000, -3000), new PointF(6000, -3000), new PointF(6000, -1000), new PointF(4000, -1000));

        /// <summary>
        /// The corners of the histogram area (X/Y indices); the fourth is the rectangle's origin and
        /// the first lies one height from it, as the area plot reports a drag.
        /// </summary>
        public (PointF, PointF, PointF, PointF) RectanglePoints { get => _RectanglePoints; set => SetProperty(ref _RectanglePoints, value); }
    }
}
