using GarviMex.ComModel;

namespace GarviMex.Core
{
    public partial class AnalogPrsnt
    {
        private double _PosShownInBlock;

        /// <summary>
        /// The zoom window's view of the latest frame: the same samples, with the X placement of
        /// the zoom window (<see cref="TimebasePrsnt.ZoomCenterX"/>, <see cref="TimebasePrsnt.ZoomScaleX"/>).
        /// </summary>
        public VuDatabase ZoomVuDatabase => new VuDatabase { Current = WfmVuBlock.InZoomWindow(VuDatabase.Current, Sampling as TimebasePrsnt) };

        /// <summary>
        /// The zero line's position; moving it moves the trace of the frame shown at once (the
        /// block holds screen heights).
        /// </summary>
        public override double PosIndexBymDiv
        {
            get => base.PosIndexBymDiv;
            set
            {
                base.PosIndexBymDiv = value;
                lock (UpdateVuTask.VuLocker)
                {
                    var block = VuDatabase.Current;
                    double shift = base.PosIndexBymDiv - _PosShownInBlock;
                    if (block != null && shift != 0)
                    {
                        var moved = (double[,])block.Buffer.Clone();
                        for (int r = 0; r < moved.GetLength(0); r++)
                        {
                            for (int i = 0; i < moved.GetLength(1); i++) moved[r, i] += shift;
                        }
                        VuDatabase.Current = new WfmVuBlock { Buffer = moved, Start = block.Start, ZoomRatio = block.ZoomRatio, DpxCorrection = block.DpxCorrection };
                    }
                    _PosShownInBlock = base.PosIndexBymDiv;
                }
            }
        }

        /// <summary>
        /// The persistence (UPO) image of the analog channels, kept on the first channel: one plane
        /// of <see cref="Constants.UPO_WIDTH"/> × <see cref="Constants.UPO_HEIGHT"/> hit counts per
        /// channel shown (<see cref="DpxChOnCount"/> of them: <see cref="DpxChIndex1"/>, <see cref="DpxChIndex2"/>).
        /// </summary>
        public byte[] WfmDpx { get; internal set; }

        public int DpxChOnCount { get; internal set; }

        public int DpxChIndex1 { get; internal set; }

        public int DpxChIndex2 { get; internal set; }

        /// <summary>The hit counts shown dimmest and brightest in the main window.</summary>
        public double MainWinMinHitTimes { get; set; }

        public double MainWinMaxHitTimes { get; set; } = 255;

        /// <summary>The block was made at this zero line (called with the frame, under the VU lock).</summary>
        internal void BlockMadeAt(double posIndexBymDiv) => _PosShownInBlock = posIndexBymDiv;
    }
}
