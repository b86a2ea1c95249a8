namespace GarviMex.ComModel
{
    /// <summary>
    /// Product kinds the program is built for.
    /// </summary>
    public enum ProductType
    {
        SCOPE_K,
        GHZSCOPE,
    }

    /// <summary>
    /// Fixed sizes of the waveform area and the product the program is built for. The screen is
    /// VIS_XDIVS_NUM x VIS_YDIVS_NUM divisions; positions are indices, IDX_PER_XDIV / IDX_PER_YDIV
    /// per division (X from 0 to MAX_XPOS_IDX, Y centred on 0).
    /// </summary>
    public static class Constants
    {
        public const int VIS_XDIVS_NUM = 10;
        public const int VIS_YDIVS_NUM = 8;
        public const int IDX_PER_XDIV = 1000;
        public const int IDX_PER_YDIV = 1000;
        public const double MAX_XPOS_IDX = VIS_XDIVS_NUM * IDX_PER_XDIV;

        /// <summary>Samples per channel in one acquired frame.</summary>
        public const int CHNL_DATA_NUM = 2000;

        /// <summary>Size of the persistence (UPO) image.</summary>
        public const int UPO_WIDTH = 1000;
        public const int UPO_HEIGHT = 800;

        public const int SEGMENT_FRAME_SPAN_COUNT_DEFAULT = 10;

        /// <summary>Limits of the zoom window's magnification (the main window's width or height over the zoom window's).</summary>
        public const double MIN_ZOOMSCALE_H = 1;
        public const double MAX_ZOOMSCALE_H = 1000;
        public const double MIN_ZOOMSCALE_V = 1;
        public const double MAX_ZOOMSCALE_V = 8;

        public const ProductType PRODUCT = ProductType.SCOPE_K;
        public const bool ENABLE_DEBUG = false;
        public const bool ENABLE_BANDWIDTH = true;
    }
}
