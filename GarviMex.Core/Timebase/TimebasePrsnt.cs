using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// How acquired frames are kept: as sampled, as persistence image (UPO) or from a file.
    /// </summary>
    public enum AnaChnlStorageMode
    {
        Sampling,
        UPO,
        File,
    }

    /// <summary>
    /// How the waveform views lay out the traces. The first five name the layouts of the GPU views,
    /// the rest the draw styles of the older views.
    /// </summary>
    public enum PlotRenderType
    {
        DOTS,
        SEGMENT,
        DESSERT,
        WIDGETH,
        WIDGETV,
        OnlyLine,
        Fill,
        Dot,
        LineColored,
        Dots_Str,
    }

    /// <summary>
    /// The main timebase: the horizontal scale and trigger position of the analog inputs, the zoom
    /// window, and the acquisition modes. Each frame spans the screen with
    /// <see cref="Constants.CHNL_DATA_NUM"/> samples, which sets <see cref="SampleRate"/>.
    /// </summary>
    public partial class TimebasePrsnt : SamplingPrsnt
    {
        /// <summary>From this scale up (s/div) the timebase scans (rolls) instead of triggering.</summary>
        public const double ScanScale = 0.1;

        private double _ZoomScaleX = 0.5;
        private double _ZoomScaleY = 1;
        private double _ZoomCenterX = Constants.MAX_XPOS_IDX / 2;
        private double _ZoomCenterY;
        private bool _SegmentActive;
        private AnaChnlStorageMode _StorageMode = AnaChnlStorageMode.Sampling;
        private bool _RefActive;
        private PlotRenderType _RenderType = PlotRenderType.DOTS;

        public TimebasePrsnt() : base(200e-6)
        {
        }

        /// <summary>Samples per second the inputs are recorded at.</summary>
        public double SampleRate => Constants.CHNL_DATA_NUM / (Scale * Constants.VIS_XDIVS_NUM);

        public bool IsScan => Scale >= ScanScale;

        /// <summary>Width of the zoom window as a share of the screen.</summary>
        public double ZoomScaleX { get => _ZoomScaleX; set => SetProperty(ref _ZoomScaleX, Math.Clamp(value, 1 / Constants.MAX_ZOOMSCALE_H, 1 / Constants.MIN_ZOOMSCALE_H)); }

        public double ZoomScaleY { get => _ZoomScaleY; set => SetProperty(ref _ZoomScaleY, Math.Clamp(value, 1 / Constants.MAX_ZOOMSCALE_V, 1 / Constants.MIN_ZOOMSCALE_V)); }

        public double ZoomCenterX { get => _ZoomCenterX; set => SetProperty(ref _ZoomCenterX, value); }

        public double ZoomCenterY { get => _ZoomCenterY; set => SetProperty(ref _ZoomCenterY, value); }

        public bool SegmentActive { get => _SegmentActive; set => SetProperty(ref _SegmentActive, value); }

        public AnaChnlStorageMode StorageMode { get => _StorageMode; set => SetProperty(ref _StorageMode, value); }

        /// <summary>A reference row is kept in each block under the live trace.</summary>
        public bool RefActive { get => _RefActive; set => SetProperty(ref _RefActive, value); }

        public PlotRenderType RenderType { get => _RenderType; set => SetProperty(ref _RenderType, value); }
    }
}
