namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// How a registered control takes the style. None and the named styles take colours and the
    /// font's family and style while keeping the control's font size; FontSize also takes the
    /// configured size. Flags of a parent are OR-ed into those of its children.
    /// </summary>
    [Flags]
    public enum StyleFlag
    {
        None = 0,
        Default = None,
        Normal = None,
        FontSize = 1 << 0,
        SuppressRefresh = 1 << 1,
        BaseStyle = 1 << 2,
        Style = 1 << 3,
        Style1 = 1 << 4,
        StyleLIN = 1 << 5,
        DefaultSm = 1 << 6,
        DefaultStyle = 1 << 7,
        SkinFlag = 1 << 8,
        SkinForeColor = 1 << 9,
        BackStyleFlag = 1 << 10,
        Font = 1 << 11,
        FontVisual = 1 << 12,
        FontColor = 1 << 13,
        FontAndColor = Font | FontColor,
        Color = 1 << 14,
        BackColor = 1 << 15,
        SolidColor = 1 << 16,
        Fill = 1 << 17,
        Plain = 1 << 18,
        Theme = 1 << 19,
        Dark = 1 << 20,
        dark = Dark,
        CLASSIC = 1 << 21,
        Mobius = 1 << 22,
        GarviMex = 1 << 23,
        Decode = 1 << 24,
        OwnForm = 1 << 25,
        NoBorder = 1 << 26,
        Header = 1 << 27,
        Single = 1 << 28,
        SingleDatasource = 1 << 29,
        All = ~0,
    }
}
