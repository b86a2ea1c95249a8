using GarviMex.ComModel;

namespace GarviMex.Core
{
    // Members the ScottPlot waveform views (GarviMex.U2's CPU plot family) read besides those of the GPU views.

    public partial class VisualTriggerItemPrsnt
    {
        private PointF[] _Polygons = new PointF[0];

        /// <summary>The corners of the area as the waveform view drew it (X/Y indices).</summary>
        public PointF[] Polygons { get => _Polygons; set => _Polygons = value ?? new PointF[0]; }

        /// <summary>
        /// The latest frame of the source meets the area: some sample lies inside it
        /// (<see cref="VisualTriggerState.Enter"/>) or none does (<see cref="VisualTriggerState.Exit"/>).
        /// </summary>
        public bool Success
        {
            get
            {
                var polygon = Polygons;
                if (polygon.Length < 3 || Program.Oscilloscope == null || !Program.Oscilloscope.TryGetChannel(Source, out var chnl)
                    || chnl.VuDatabase?.Current is not WfmVuBlock block || block.ZoomRatio <= 0)
                {
                    return false;
                }
                bool inside = false;
                for (int j = 0; j < block.Buffer.GetLength(1) && !inside; j++)
                {
                    inside = Contains(polygon, block.Start + j / block.ZoomRatio, block.Buffer[0, j]);
                }
                return TriggerState == VisualTriggerState.Enter ? inside : !inside;
            }
        }

        private static bool Contains(PointF[] polygon, double x, double y)
        {
            bool inside = false;
            for (int i = 0, k = polygon.Length - 1; i < polygon.Length; k = i++)
            {
                if ((polygon[i].Y > y) != (polygon[k].Y > y)
                    && x < (polygon[k].X - polygon[i].X) * (y - polygon[i].Y) / (polygon[k].Y - polygon[i].Y) + polygon[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public partial class AnalogPrsnt
    {
        private static readonly (int, string)[] _BandWidthNames = { (0, "FULL"), (20, "20MHz"), (200, "200MHz") };

        /// <summary>The bandwidth limits to choose from: MHz (0: full bandwidth) and name.</summary>
        public IEnumerable<(int, string)> BandWidthNames => _BandWidthNames;

        /// <summary>The vertical scale in fine steps of 1 mV per division.</summary>
        public int ScaleTick { get => (int)Math.Round(ScaleBymV); set => ScaleBymV = value; }
    }

    public partial class SearchItemPrsnt
    {
        private bool _Focused;

        /// <summary>The item whose results the waveform views mark.</summary>
        public bool Focused { get => _Focused; set => SetProperty(ref _Focused, value); }
    }
}
