namespace GarviMex.U1
{
    /// <summary>
    /// What the main and zoom cursor views share: the size of a pixel in position units and the
    /// callbacks each view registers to refresh its cursor distance readout, with the flags that
    /// ask the other view to refresh after a drag.
    /// </summary>
    public class CursorApp
    {
        public static CursorApp Default { get; } = new CursorApp();

        /// <summary>X and Y position units per pixel of the main view.</summary>
        public (float X, float Y) PosindexPerPixel { get; set; } = (1, 1);

        /// <summary>The main view's horizontal cursors moved: the distance readouts are refreshed.</summary>
        public bool IsUpdateHoriDistance { get; set; }

        public bool IsUpdateVertDistance { get; set; }

        /// <summary>The zoom view's horizontal cursors moved.</summary>
        public bool IsZoomUpdateHoriDistance { get; set; }

        public bool IsZoomUpdateVertDistance { get; set; }

        /// <summary>Refreshes the main view's horizontal distance readout (true: recompute).</summary>
        public Action<bool> UpdateHoriDistance { get; set; }

        public Action<bool> UpdateVertDistance { get; set; }

        /// <summary>Refreshes the zoom view's horizontal distance readout.</summary>
        public Action<bool> ZoomUpdateHoriDistance { get; set; }

        public Action<bool> ZoomUpdateVertDistance { get; set; }
    }
}
