namespace GarviMex.U2
{
    /// <summary>
    /// Something that keeps a draggable rectangle of the waveform area up to date (a measurement
    /// gate, an analysis region): the rectangle's id, its plot once drawn, and the update it does
    /// every frame.
    /// </summary>
    public interface IDragableRectangleController
    {
        Guid ID { get; set; }

        Veldrid.Common.Plot.Plot.DragableRectanglePlot Plot { get; set; }

        void UpdateRect();
    }
}
