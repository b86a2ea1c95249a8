using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// A horizontal scale in 1-2-5 steps (seconds per division) and the horizontal position
    /// (X index of the reference point, 0 to <see cref="Constants.MAX_XPOS_IDX"/>).
    /// </summary>
    public class SamplingPrsnt : MulticastPrsnt<IView>
    {
        /// <summary>Horizontal scales in seconds per division, 1 ns/div to 100 s/div.</summary>
        public static readonly double[] ScaleTable = CreateScaleTable(1e-9, 100);

        private int _ScaleIndex;
        private double _PosIndexBymDiv = Constants.MAX_XPOS_IDX / 2;

        public SamplingPrsnt(double scale)
        {
            _ScaleIndex = Math.Max(0, Array.FindLastIndex(ScaleTable, s => s <= scale * (1 + 1e-9)));
        }

        public int ScaleIndex
        {
            get => _ScaleIndex;
            set
            {
                if (SetProperty(ref _ScaleIndex, Math.Clamp(value, 0, ScaleTable.Length - 1)))
                {
                    UpdateView(nameof(Scale));
                }
            }
        }

        /// <summary>Seconds per division.</summary>
        public double Scale => ScaleTable[_ScaleIndex];

        public double PosIndexBymDiv
        {
            get => _PosIndexBymDiv;
            set => SetProperty(ref _PosIndexBymDiv, Math.Clamp(value, 0, Constants.MAX_XPOS_IDX));
        }

        /// <summary>Prefix the scale is shown in (<see cref="TimebasePrsnt.ScaleByus"/> is in µs).</summary>
        public Prefix Prefix => Prefix.Micro;

        public string Unit => "s";

        /// <summary>Scale in µs per division.</summary>
        public double ScaleByus => Quantity.ConvertByPrefix(Scale, Prefix.None, Prefix.Micro);

        private static double[] CreateScaleTable(double min, double max)
        {
            var table = new List<double>();
            for (double decade = min; decade <= max * (1 + 1e-9); decade *= 10)
            {
                foreach (var step in new[] { 1, 2, 5 })
                {
                    double value = Math.Round(decade * step, 15);
                    if (value <= max * (1 + 1e-9)) table.Add(value);
                }
            }
            return table.ToArray();
        }
    }
}
