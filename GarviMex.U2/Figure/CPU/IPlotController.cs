using GarviMex.ComModel;

namespace GarviMex.U2
{
    /// <summary>
    /// One layer of a ScottPlot waveform figure (WaveformPlot, ZoomPlot): it adds and removes its
    /// channels' plottables and brings them up to date before each render.
    /// </summary>
    public interface IPlotController : IDisposable
    {
        PlotDrawType DrawType { get; }

        ScottPlot.FormsPlot ScottPlotFormControl { get; set; }

        /// <summary>Adds the channel's plottables; false when the layer does not draw that channel.</summary>
        bool Add(ChannelId channelId);

        bool IsExistWave();

        void Remove(ChannelId channelId);

        /// <summary>Brings the plottables up to date; <paramref name="curFigureFocusId"/> is the figure's focused channel.</summary>
        void Update(ChannelId curFigureFocusId);
    }
}
