using GarviMex.ComModel;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    /// <summary>
    /// One layer of a GPU waveform window (WaveformGPUPlot, ZoomGPUPlot): it draws the channels of
    /// its <see cref="DrawType"/> that were added to it, on the window's control, and brings them up
    /// to date with their presenters once per frame.
    /// </summary>
    public interface IGPUPlotController : IDisposable
    {
        PlotDrawType DrawType { get; }

        /// <summary>The layer belongs to the main waveform window.</summary>
        bool IsMainForm { get; set; }

        /// <summary>The control the layer draws on.</summary>
        VeldridControl ScottPlotFormControl { get; set; }

        /// <summary>Starts drawing <paramref name="channelId"/>; false when it cannot be drawn here.</summary>
        bool Add(ChannelId channelId);

        /// <summary>The layer draws at least one channel.</summary>
        bool IsExistWave();

        void Remove(ChannelId channelId);

        /// <summary>
        /// Brings the layer up to date before the window renders; <paramref name="isSoftReset"/> is
        /// set on the first frame after a settings change. False stops the frame.
        /// </summary>
        bool Update(ChannelId curFigureFocusId, bool isSoftReset);
    }
}
