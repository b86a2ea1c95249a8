using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Display settings of the waveform area: how traces are drawn and kept (persistence), their
    /// intensity, the graticule and its intensity, and where the tick labels sit.
    /// </summary>
    public partial class DisplayPrsnt : MulticastPrsnt<IView>
    {
        public const int MinIntensity = 0;
        public const int MaxIntensity = 100;

        private WfmDrawMode _DrawMode = WfmDrawMode.Vectors;
        private WfmPersist _Persist = WfmPersist.None;
        private int _WfmIntensity = 80;
        private GridType _GridStyle = GridType.All;
        private int _GridIntensity = 50;
        private bool _AxisTickVisible = true;
        private bool _XAxisTickBottom = true;
        private bool _YAxisTickRight;

        public WfmDrawMode DrawMode { get => _DrawMode; set => SetProperty(ref _DrawMode, value); }

        public WfmPersist Persist { get => _Persist; set => SetProperty(ref _Persist, value); }

        /// <summary>Trace brightness, 0 to 100.</summary>
        public int WfmIntensity { get => _WfmIntensity; set => SetProperty(ref _WfmIntensity, Math.Clamp(value, MinIntensity, MaxIntensity)); }

        public GridType GridStyle { get => _GridStyle; set => SetProperty(ref _GridStyle, value); }

        /// <summary>Graticule brightness, 0 to 100.</summary>
        public int GridIntensity { get => _GridIntensity; set => SetProperty(ref _GridIntensity, Math.Clamp(value, MinIntensity, MaxIntensity)); }

        /// <summary>The tick labels of both axes are shown.</summary>
        public bool AxisTickVisible { get => _AxisTickVisible; set => SetProperty(ref _AxisTickVisible, value); }

        /// <summary>The time labels sit below the grid (else above).</summary>
        public bool XAxisTickBottom { get => _XAxisTickBottom; set => SetProperty(ref _XAxisTickBottom, value); }

        /// <summary>The level labels sit right of the grid (else left).</summary>
        public bool YAxisTickRight { get => _YAxisTickRight; set => SetProperty(ref _YAxisTickRight, value); }
    }
}
