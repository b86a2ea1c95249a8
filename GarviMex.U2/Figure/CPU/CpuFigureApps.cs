using GarviMex.Core;

namespace GarviMex.U2
{
    /// <summary>
    /// Start-up of the apps the ScottPlot waveform figures (WaveformPlot, ZoomPlot) read.
    /// </summary>
    public static class CpuFigureApps
    {
        /// <summary>Makes <see cref="MarkerApp.Default"/> over the running program's markers (once).</summary>
        public static void Init(DsoPrsnt dso)
        {
            if (MarkerApp.Default == null || MarkerApp.Default.Presenter != dso.Marker) MarkerApp.Default = new MarkerApp(dso.Marker);
        }
    }
}
