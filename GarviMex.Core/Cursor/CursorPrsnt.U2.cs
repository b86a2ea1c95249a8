using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Which cursor lines are shown: horizontal lines (levels), vertical lines (times) or both. The
    /// older views name the same choices Voltage/CursorU and Time/CursorT.
    /// </summary>
    public enum CursorType
    {
        Horizontal,
        Vertical,
        AllDirection,
        XYAB,
        XYAOB,
        CursorXY,
        Voltage = Horizontal,
        CursorU = Horizontal,
        Time = Vertical,
        CursorT = Vertical,
    }

    /// <summary>What the readout between two vertical cursors shows.</summary>
    public enum CursorPosFormat
    {
        x1_x2,
        x1_x2Secondary,
        y1_y2,
        y1_y2Secondary,
        XY,
        NonePos,
        dx1dxdy,
        dx1dxdyx,
        dxdyxydydx,
        dxdydxdy,
        Freq,
        Time,
        X,
        Y,
    }

    public partial class CursorPrsnt
    {
        private bool _Active;
        private CursorType _Type = CursorType.Vertical;
        private bool _DataDisplayMode = true;

        public CursorPrsnt()
        {
            HCursor = new CursorBarPrsnt(false, new[] { 1000d, -1000d });
            VCursor = new CursorBarPrsnt(true, new[] { Constants.MAX_XPOS_IDX * 0.3, Constants.MAX_XPOS_IDX * 0.7 });
        }

        /// <summary>The cursors are shown.</summary>
        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        public CursorType Type { get => _Type; set => SetProperty(ref _Type, value); }

        /// <summary>The readouts are shown beside the cursors.</summary>
        public bool DataDisplayMode { get => _DataDisplayMode; set => SetProperty(ref _DataDisplayMode, value); }

        /// <summary>The horizontal lines (Y positions, levels of the source).</summary>
        public CursorBarPrsnt HCursor { get; }

        /// <summary>The vertical lines (X positions, times).</summary>
        public CursorBarPrsnt VCursor { get; }

        /// <summary>The channel both cursor pairs measure.</summary>
        public ChannelId SyncSource
        {
            get => Current.Source;
            set
            {
                Current.Source = value;
                HCursor.Source = value;
                VCursor.Source = value;
                UpdateView(nameof(SyncSource));
            }
        }
    }

    public partial class CursorBarPrsnt
    {
        private readonly double?[] _Positions = { null, null };
        private CursorPosFormat _PosFormat = CursorPosFormat.x1_x2;

        public CursorBarPrsnt() : this(true, new[] { 0d, 0d })
        {
        }

        /// <param name="isVertical">Vertical lines (X positions) rather than horizontal ones (Y positions).</param>
        public CursorBarPrsnt(bool isVertical, double[] positions)
        {
            IsVertical = isVertical;
            _Positions[0] = positions[0];
            _Positions[1] = positions[1];
        }

        /// <summary>Vertical lines: the positions are X indices (time); else Y indices (level).</summary>
        public bool IsVertical { get; }

        /// <summary>Position of line A (0) or B (1), in X or Y indices.</summary>
        public double? this[int index]
        {
            get => _Positions[index];
            set
            {
                if (value is double v)
                {
                    value = IsVertical ? Math.Clamp(v, MinPosIndex, MaxPosIndex) : Math.Clamp(v, -MaxYIndex, MaxYIndex);
                }
                if (_Positions[index] == value) return;
                _Positions[index] = value;
                UpdateView(index == 0 ? "PosA" : "PosB");
            }
        }

        public CursorPosFormat PosFormat { get => _PosFormat; set => SetProperty(ref _PosFormat, value); }

        /// <summary>Smallest X index a vertical line can take (the left edge of the screen).</summary>
        public double MinPosIndex => 0;

        public double MaxPosIndex => Constants.MAX_XPOS_IDX;

        private static double MaxYIndex => Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;

        /// <summary>The colour of the source channel (white without one).</summary>
        public Color DrawColor => TryGetSource(Source, out var chnl) ? chnl.DrawColor : Color.White;

        /// <summary>
        /// The value a line at <paramref name="pos"/> stands for: the time from the trigger for a
        /// vertical line, the level of the source for a horizontal one.
        /// </summary>
        public (double Value, Prefix Prefix, string Unit) GetPosInfo(double pos)
        {
            if (!TryGetSource(Source, out var chnl)) return (double.NaN, Prefix.None, "");
            if (IsVertical)
            {
                var sampling = chnl.Sampling;
                double seconds = (pos - sampling.PosIndexBymDiv) / Constants.IDX_PER_XDIV * sampling.Scale;
                return (seconds, Prefix.None, sampling.Unit);
            }
            return (LevelAt(chnl, pos), chnl.Prefix, chnl.Unit);
        }

        /// <summary>
        /// The samples of each row of the source's latest frame at X index <paramref name="pos"/>
        /// (empty without a frame there), in the source's prefix and unit.
        /// </summary>
        public (List<double> Values, Prefix Prefix, string Unit) GetFirstSamples(double pos) => GetFirstSamples(pos, Source);

        /// <summary>As <see cref="GetFirstSamples(double)"/>, of channel <paramref name="source"/>.</summary>
        public (List<double> Values, Prefix Prefix, string Unit) GetFirstSamples(double pos, ChannelId source)
        {
            var values = new List<double>();
            if (!TryGetSource(source, out var chnl)) return (values, Prefix.None, "");
            lock (UpdateVuTask.VuLocker)
            {
                var block = chnl.VuDatabase?.Current;
                if (block != null && block.Buffer.Length > 0)
                {
                    int index = SampleIndex(block, pos);
                    if (index >= 0)
                    {
                        for (int row = 0; row < block.Buffer.GetLength(0); row++) values.Add(LevelAt(chnl, block.Buffer[row, index]));
                    }
                }
            }
            return (values, chnl.Prefix, chnl.Unit);
        }

        /// <summary>
        /// The Y index of the source's first row at X index <paramref name="pos"/>: where the line
        /// through a vertical cursor meets the trace (0 without a frame there).
        /// </summary>
        public double GetFirstSamplesCoordinateY(double pos)
        {
            if (!TryGetSource(Source, out var chnl)) return 0;
            lock (UpdateVuTask.VuLocker)
            {
                var block = chnl.VuDatabase?.Current;
                if (block == null || block.Buffer.Length == 0) return 0;
                int index = SampleIndex(block, pos);
                return index >= 0 ? block.Buffer[0, index] : 0;
            }
        }

        /// <summary>The sample of a block at X index <paramref name="pos"/>; -1 when outside it.</summary>
        private static int SampleIndex(WfmVuBlock block, double pos)
        {
            int index = (int)Math.Round((pos - block.Start) * block.ZoomRatio);
            return index >= 0 && index < block.Buffer.GetLength(1) ? index : -1;
        }

        /// <summary>The level of Y index <paramref name="yIndex"/> at the channel's scale and position, in the channel's prefix.</summary>
        private static double LevelAt(IChnlPrsnt chnl, double yIndex) => (yIndex - chnl.PosIndexBymDiv) / Constants.IDX_PER_YDIV * ChannelScale.Of(chnl);

        private static bool TryGetSource(ChannelId id, out IChnlPrsnt chnl)
        {
            chnl = null;
            return Program.Oscilloscope != null && Program.Oscilloscope.TryGetChannel(id, out chnl) && chnl != null;
        }
    }
}
