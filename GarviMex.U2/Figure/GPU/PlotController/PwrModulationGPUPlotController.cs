using System.Collections.Concurrent;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;

namespace GarviMex.U2.Figure.GPU.PlotController
{
    /// <summary>
    /// Draws the modulation analysis result (the duty cycle of each switching period) as the trace
    /// of its result channel, 10 % per division with 50 % on the centre line.
    /// </summary>
    public class PwrModulationGPUPlotController : IGPUPlotController
    {
        private readonly ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary;
        private readonly PwrModulationPrsnt _ModulationPrsnt;
        private readonly ConcurrentDictionary<ChannelId, AnalogPlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, AnalogPlot>();

        public PwrModulationGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, PowerAnalysisPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _ModulationPrsnt = prsnt.ModulationPrsnt.Value;
        }

        public PlotDrawType DrawType => PlotDrawType.PwrModulation;

        public bool IsMainForm { get; set; } = false;

        public VeldridControl ScottPlotFormControl { get; set; }

        /// <summary>Adds the trace of the result channel <paramref name="channelId"/>.</summary>
        public bool Add(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId)) return true;
            var plot = new AnalogPlot(ScottPlotFormControl.Content, (uint)(Constants.CHNL_DATA_NUM * 1.5), 1, 1000, 200)
            {
                Tag = channelId,
                Label = "Duty",
                FontSize = 12,
                Color = Color.Orange,
                LineStyle = LineStyle.Antialias,
            };
            ScottPlotFormControl.Series.Add(plot);
            _WavePlotDictionary.TryAdd(channelId, plot);
            _PlotBaseDictionary.TryAdd(channelId, plot);
            return true;
        }

        public bool IsExistWave() => _WavePlotDictionary.Count > 0;

        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.TryRemove(channelId, out var plot))
            {
                ScottPlotFormControl.Series.Remove(plot);
                plot.Dispose();
            }
            _PlotBaseDictionary.TryRemove(channelId, out _);
        }

        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            var block = _ModulationPrsnt.Block;
            foreach (var item in _WavePlotDictionary)
            {
                item.Value.IsFocused = item.Key == curFigureFocusId;
                if (block == null)
                {
                    item.Value.Points = Array.Empty<float>();
                    item.Value.DrawLength = 0;
                    continue;
                }
                item.Value.Points = block.Buffer.Cast<double>().Select(x => (float)x).ToArray();
                item.Value.DrawLength = block.Buffer.GetLength(1);
                item.Value.SampleRate = (float)block.ZoomRatio;
                item.Value.HorizontalOffset = (float)block.Start;
                if (item.Value.IsFocused && ScottPlotFormControl.Axes.FirstOrDefault(x => x is LineAxis) is LineAxis axis)
                {
                    axis.YAxis.LableStep = 10;
                    axis.YAxis.Unit = "%";
                    axis.YAxis.PointOffset = -5 * Constants.IDX_PER_YDIV;
                }
            }
            return true;
        }

        public void Dispose()
        {
            foreach (var id in _WavePlotDictionary.Keys.ToList()) Remove(id);
        }
    }
}
