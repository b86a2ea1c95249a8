namespace GarviMex.ComModel
{
    /// <summary>
    /// The kinds of layer a waveform window draws; one plot controller each.
    /// </summary>
    public enum PlotDrawType
    {
        Analog,
        Digital,
        Decode,
        Math,
        Ref,
        TimeBase,
        Trigger,
        Display,
        Cursor,
        XY,
        Zoom,
        MathZoom,
        PassFail,
        Marker,
        SearchMarker,
        Rectangle,
        DragableRectangle,
        PwrSOA,
        PwrHarmonic,
        PwrPSRR,
        PwrLoopAnalysis,
        PwrModulation,
        RadioFrequency,
        AmpVSTime,
        PhaseVSTime,
        PhaseVSFrequency,
        FrequencyVSTime,
        TimeVSFrequency,
    }

    /// <summary>
    /// How a channel's data is drawn.
    /// </summary>
    public enum DrawMethod
    {
        Line,
        Scatter,
        Barplots,
        Eye,
        Pattern,
    }
}
