using GarviMex.ComModel;

namespace GarviMex.Core
{
    public partial class WfmVuBlock
    {
        /// <summary>
        /// <paramref name="block"/> as the zoom window shows it: the same samples placed in the
        /// window's X indices (the window is <see cref="TimebasePrsnt.ZoomScaleX"/> of the screen
        /// wide, centred on <see cref="TimebasePrsnt.ZoomCenterX"/>). Null without a block or timebase.
        /// </summary>
        public static WfmVuBlock InZoomWindow(WfmVuBlock block, TimebasePrsnt timebase)
        {
            if (block == null || timebase == null) return null;
            double scale = timebase.ZoomScaleX;
            double left = timebase.ZoomCenterX - Constants.MAX_XPOS_IDX * scale / 2;
            return new WfmVuBlock
            {
                Buffer = block.Buffer,
                Start = (block.Start - left) / scale,
                ZoomRatio = block.ZoomRatio * scale,
                DpxCorrection = block.DpxCorrection,
            };
        }
    }
}
