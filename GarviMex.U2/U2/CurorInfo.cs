using GarviMex.UserControls;

namespace GarviMex.U2
{
    /// <summary>
    /// Where a channel marker image of one <see cref="IndicatorStatus"/> sits in a plot's cursor
    /// image grid: its cell <see cref="Index"/>.
    /// </summary>
    public class CurorInfo
    {
        public IndicatorStatus Indicator { get; set; }

        public int Index { get; set; }
    }
}
