namespace GarviMex.U2
{
    /// <summary>
    /// What a touch on a waveform window took hold of; the touch moves act on it until release.
    /// </summary>
    public enum CapturePlotType
    {
        WavePlot,
        Cursor,
        Rectangle,
        DragableRectangle,
        VisualTriggerPlot,
        Other,
    }
}
