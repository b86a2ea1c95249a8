using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>What the XY cursors mark: two cursor pairs, or two nodes on the figure.</summary>
    public enum LissajousCursorType
    {
        Cursor,
        Node,
    }

    /// <summary>Kind of data the XY figure is made of.</summary>
    public enum LissajousDataType
    {
        Analog,
        Digital,
    }

    /// <summary>
    /// The XY (Lissajous) display: one channel against another, with its own cursors. The X
    /// source's levels lie along the horizontal axis, centred on the screen.
    /// </summary>
    public partial class LissajousPrsnt : MulticastPrsnt<IView>
    {
        private bool _Active;
        private bool _CursorActive;
        private LissajousCursorType _CursorType = LissajousCursorType.Cursor;
        private LissajousDataType _DataType = LissajousDataType.Analog;
        private ChannelId _SourceX = ChannelId.CH1;
        private ChannelId _SourceY = ChannelId.CH2;

        public LissajousPrsnt()
        {
            HCursor = new CursorBarPrsnt(false, new[] { 1000d, -1000d }) { Source = _SourceY };
            VCursor = new CursorBarPrsnt(true, new[] { Constants.MAX_XPOS_IDX * 0.3, Constants.MAX_XPOS_IDX * 0.7 }) { Source = _SourceX };
        }

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        public bool CursorActive { get => _CursorActive; set => SetProperty(ref _CursorActive, value); }

        public LissajousCursorType CursorType { get => _CursorType; set => SetProperty(ref _CursorType, value); }

        public LissajousDataType DataType { get => _DataType; set => SetProperty(ref _DataType, value); }

        public ChannelId SourceX { get => _SourceX; set { if (SetProperty(ref _SourceX, value)) VCursor.Source = value; } }

        public ChannelId SourceY { get => _SourceY; set { if (SetProperty(ref _SourceY, value)) HCursor.Source = value; } }

        /// <summary>Horizontal cursor lines (levels of the Y source).</summary>
        public CursorBarPrsnt HCursor { get; }

        /// <summary>Vertical cursor lines (levels of the X source, the screen centre being its zero line).</summary>
        public CursorBarPrsnt VCursor { get; }

        /// <summary>Polar position of node A: radius (base unit) and angle (degrees).</summary>
        public (double, double) PosA { get; set; }

        public (double, double) PosB { get; set; }

        /// <summary>The level of <paramref name="sourceX"/> at horizontal position <paramref name="vpos"/>; null without the channel.</summary>
        public (double?, Prefix, string) GetVValueAxisInfo(double vpos, ChannelId sourceX) => LevelAt(vpos - Constants.MAX_XPOS_IDX / 2, sourceX);

        /// <summary>The level of <paramref name="sourceY"/> at vertical position <paramref name="hpos"/>; null without the channel.</summary>
        public (double?, Prefix, string) GetHValueAxisInfo(double hpos, ChannelId sourceY) => LevelAt(hpos, sourceY);

        private static (double?, Prefix, string) LevelAt(double yIndex, ChannelId source)
        {
            if (Program.Oscilloscope == null || !Program.Oscilloscope.TryGetChannel(source, out var chnl)) return (null, Prefix.None, "");
            return ((yIndex - chnl.PosIndexBymDiv) / Constants.IDX_PER_YDIV * ChannelScale.Of(chnl), chnl.Prefix, chnl.Unit);
        }
    }
}
