using GarviMex.ComModel;
using GarviMex.Core;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Concurrent;

namespace GarviMex.U2
{
    /// <summary>
    /// The markers of one marker item: a numbered position marker under the data area per marker,
    /// shown while the item's channel is plotted here. Dragging a marker moves it on its presenter.
    /// </summary>
    public class MarkerPlotController : IPlotController
    {
        private const int _AreaTouchExpand = 20;

        private readonly ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary;
        private readonly MarkerItemPrsnt _Prsnt;
        private readonly List<HBIndicationArea> _Markers = new List<HBIndicationArea>();
        private FormsPlot _ScottPlotFormControl;
        private int _ZIndex;
        private bool _IsDraging;

        public MarkerPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, MarkerItemPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
        }

        public PlotDrawType DrawType => PlotDrawType.Marker;

        public bool IsMainForm { get; set; } = false;

        public FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseUp += (sender, e) => _IsDraging = false;
                _ScottPlotFormControl.MouseLeave += (sender, e) => _IsDraging = false;
            }
        }

        /// <summary>Drawing order of the markers (above the channels' markers).</summary>
        public int ZIndex
        {
            set
            {
                _ZIndex = value;
                foreach (var marker in _Markers.ToList()) marker.ZIndex = value;
            }
        }

        public bool Add(ChannelId channelId) => false;

        public bool IsExistWave() => false;

        public void Remove(ChannelId channelId) => RemoveMarkers(0);

        /// <summary>True when (x, y) is within reach of one of the markers' positions.</summary>
        public bool IsInCursorArea(int x, int y)
        {
            if (_Prsnt == null || ScottPlotFormControl == null) return false;
            return _Prsnt.Positions.Any(p => Math.Abs(ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(p) - x) < _AreaTouchExpand);
        }

        public void Update(ChannelId curFigureFocusId)
        {
            if (_Prsnt == null) return;
            var positions = _Prsnt.Positions;
            RemoveMarkers(positions.Count);
            while (_Markers.Count < positions.Count) AddMarker(_Markers.Count);

            bool visible = _Prsnt.Active && _PlotBaseDictionary.ContainsKey(_Prsnt.Source);
            Program.Oscilloscope.TryGetChannel(_Prsnt.Source, out var chnl);
            for (int i = 0; i < _Markers.Count; i++)
            {
                _Markers[i].IsVisible = visible;
                _Markers[i].Color = chnl?.DrawColor ?? Color.Orange;
                _Markers[i].IsFocused = _Prsnt.Source == curFigureFocusId;
                if (!_IsDraging) _Markers[i].SetPosition(ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(positions[i]));
            }
        }

        public void Dispose() => RemoveMarkers(0);

        private void AddMarker(int index)
        {
            var dims = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0, 1);
            var marker = ScottPlotFormControl.Plot.AddHBIndicationArea(dims, true, Color.Orange, (index + 1).ToString(), $"Marker{index + 1}", _Prsnt.Source.ToString());
            marker.ZIndex = _ZIndex;
            marker.MouseDown += (sender, e) => _IsDraging = true;
            marker.MouseUp += (sender, e) => _IsDraging = false;
            marker.Dragged += (sender, e) => _Prsnt.SetMarker(index, ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)marker.GetIndicationValue()));
            _Markers.Add(marker);
        }

        /// <summary>Takes the markers from <paramref name="count"/> on off the figure.</summary>
        private void RemoveMarkers(int count)
        {
            while (_Markers.Count > count)
            {
                ScottPlotFormControl?.Plot.Remove(_Markers[_Markers.Count - 1]);
                _Markers.RemoveAt(_Markers.Count - 1);
            }
        }
    }
}
