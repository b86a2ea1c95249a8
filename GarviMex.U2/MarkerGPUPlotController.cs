using System.Collections.Concurrent;
using GarviMex.ComModel;
using GarviMex.Core;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    /// <summary>
    /// Draws the markers of one marker item as filled triangles at the top of the plot, at the
    /// markers' X positions, in the colour of the item's channel, while the channel is drawn here.
    /// </summary>
    public class MarkerGPUPlotController : IGPUPlotController, IDisposable
    {
        private readonly ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary;
        private readonly MarkerItemPrsnt _Prsnt;
        private TrianglePlot _MarkerPlot;
        private VeldridControl _ScottPlotFormControl;

        public MarkerGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, MarkerItemPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
        }

        public PlotDrawType DrawType => PlotDrawType.Marker;

        public bool IsMainForm { get; set; } = false;

        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                _MarkerPlot = new TrianglePlot(_ScottPlotFormControl.Content) { Width = 14, ZIndex = 10000 };
                _ScottPlotFormControl.Series.Add(_MarkerPlot);
            }
        }

        public bool Add(ChannelId channelId) => false;

        public bool IsExistWave() => false;

        public void Remove(ChannelId channelId)
        {
        }

        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            if (_MarkerPlot == null) return true;
            _MarkerPlot.Visibily = _Prsnt != null && _Prsnt.Active && _PlotBaseDictionary.ContainsKey(_Prsnt.Source);
            if (!_MarkerPlot.Visibily) return true;
            if (Program.Oscilloscope.TryGetChannel(_Prsnt.Source, out var chnl)) _MarkerPlot.Color = chnl.DrawColor;
            var positions = _Prsnt.Positions;
            var points = new double[1, positions.Count];
            for (int i = 0; i < positions.Count; i++) points[0, i] = positions[i];
            _MarkerPlot.Points = (points, Enumerable.Repeat(true, positions.Count).ToArray());
            return true;
        }

        public void Dispose()
        {
            if (_MarkerPlot == null) return;
            ScottPlotFormControl.Series.Remove(_MarkerPlot);
            _MarkerPlot.Dispose();
            _MarkerPlot = null;
        }
    }
}
