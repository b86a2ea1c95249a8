using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Concurrent;

namespace GarviMex.U2
{
    /// <summary>
    /// Draws the math channels: per channel one trace and one level marker left of the data area,
    /// both also registered in the host's shared dictionaries. Dragging the marker moves the
    /// channel; pressing it focuses the channel.
    /// </summary>
    public class MathPlotController : IPlotController
    {
        private FormsPlot _ScottPlotFormControl;
        private bool _IsDraging = false;
        private readonly ConcurrentDictionary<ChannelId, WavePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, WavePlot>();
        private readonly ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        private readonly ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary;
        private readonly ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary;

        public MathPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }

        public PlotDrawType DrawType => PlotDrawType.Math;

        public bool IsMainForm { get; set; } = false;

        public FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseDown += (sender, e) => _IsDraging = true;
                _ScottPlotFormControl.MouseLeave += (sender, e) => _IsDraging = false;
                _ScottPlotFormControl.MouseUp += (sender, e) => _IsDraging = false;
            }
        }

        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsMath()) return false;
            if (_WavePlotDictionary.ContainsKey(channelId)) return true;
            if (!Program.Oscilloscope.TryGetChannel(channelId, out var channel)) return false;

            var wavePlot = ScottPlotFormControl.Plot.AddWave(new double[0, 0], 1, true, channel.DrawColor);
            wavePlot.IsVisible = channel.Active;
            _WavePlotDictionary.TryAdd(channelId, wavePlot);
            _PlotBaseDictionary.TryAdd(channelId, wavePlot);
            ScottPlotFormControl.Plot.ResetChannelParameter((int)channel.PosIndexBymDiv, (channel as MathPrsnt).Scale, channel.Prefix.ToString(), channel.Unit);
            AddLeftIndicationArea(channel);
            return true;
        }

        public bool IsExistWave() => _WavePlotDictionary.Count > 0;

        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.TryRemove(channelId, out var wavePlot)) ScottPlotFormControl.Plot.Remove(wavePlot);
            _PlotBaseDictionary.TryRemove(channelId, out _);
            if (_VLIndicationAreaDictionary.TryRemove(channelId, out var area)) ScottPlotFormControl.Plot.Remove(area);
            _IndicationAreaDictionary.TryRemove(channelId, out _);
        }

        public void Update(ChannelId curFigureFocusId)
        {
            foreach (var kv in _WavePlotDictionary)
            {
                if (!Program.Oscilloscope.TryGetChannel(kv.Key, out var channel) || channel is not MathPrsnt math) continue;
                _VLIndicationAreaDictionary.TryGetValue(kv.Key, out var area);
                kv.Value.IsVisible = math.Active;
                if (area != null) area.IsVisible = math.Active;
                if (!math.Active) continue;

                kv.Value.Color = math.DrawColor;
                if (area != null)
                {
                    area.Color = math.DrawColor;
                    area.Label = math.Label;
                    area.IsFocused = kv.Key == curFigureFocusId;
                    if (!_IsDraging) area.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)math.PosIndexBymDiv));
                }
                if (kv.Key == curFigureFocusId)
                {
                    ScottPlotFormControl.Plot.ResetChannelParameter((int)math.PosIndexBymDiv, math.Scale, math.Prefix.ToString(), math.Unit);
                }
                // Without a current frame the last one stays on screen.
                if (math.VuDatabase.Current != null)
                {
                    kv.Value.YTs = math.VuDatabase.Current.Buffer;
                    kv.Value.SampleRate = math.VuDatabase.Current.ZoomRatio;
                    kv.Value.OffsetX = math.VuDatabase.Current.Start;
                }
            }
        }

        public void Dispose()
        {
            foreach (var kv in _WavePlotDictionary.ToList()) ScottPlotFormControl.Plot.Remove(kv.Value);
            foreach (var kv in _VLIndicationAreaDictionary.ToList()) ScottPlotFormControl.Plot.Remove(kv.Value);
            _WavePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }

        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            var dims = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0, 1);
            var area = ScottPlotFormControl.Plot.AddVLIndicationArea(dims, true, Color.Red, channel.Id.ToString(), channel.Id.ToString());
            area.Margin = (0, 3, 0, 3);
            _VLIndicationAreaDictionary.TryAdd(channel.Id, area);
            _IndicationAreaDictionary.TryAdd(channel.Id, area);
            area.Color = channel.DrawColor;
            area.Name = channel.Id.ToString();

            var imgFactory = new IndicatorImgFactory(ChannelId.Math1, ChannelId.Math8);
            area.UnFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2));
            area.FullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2));
            area.DownBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2));
            area.DownFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2));
            area.UpBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2));
            area.UpFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2));
            area.Dragged += (sender, e) => channel.PosIndexBymDiv = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)area.GetIndicationValue());
            area.MouseDown += (sender, e) => DsoPrsnt.FocusId = channel.Id;
        }
    }
}
