/*
 * Draws one zoom-area rectangle for each math zoom channel on the owning plot and keeps each
 * rectangle over the span of the source waveform it magnifies. Add creates an area only for math
 * channels that Program.Oscilloscope knows, keyed by channel id in _ZoomRectangleAreaDictionary;
 * Remove takes the area out of the dictionary and off the plot. Update reads the scale and
 * position of the channel passed as focus, which sets the reference frame. It then maps each
 * tracked math channel's zoom window from the math pack's timebase into that frame. Inactive math
 * channels are gathered during the pass and removed after it, and ScottPlotFormControl must be
 * assigned before Add, Remove or Update.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Concurrent;
using System.Data.Common;

namespace GarviMex.U2
{
    public class MathZoomPlotController : IPlotController
    {
        private FormsPlot _ScottPlotFormControl;
        public FormsPlot ScottPlotFormControl { get => _ScottPlotFormControl; set
            {
                _ScottPlotFormControl = value;
            }
        }
        public PlotDrawType DrawType { get; } = PlotDrawType.MathZoom;
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Keys are math channel ids and values are the plottables drawn on
        /// ScottPlotFormControl.Plot, so an entry and its drawing are added and removed together.
        /// </summary>
        public ConcurrentDictionary<ChannelId, ZoomArea?> _ZoomRectangleAreaDictionary = new ConcurrentDictionary<ChannelId, ZoomArea?>();

        private ConcurrentDictionary<ChannelId, IPlotBase>? _PlotBaseDictionary = null;
        private object _Locker = new object();

        /// <summary>
        /// Reused scratch list for ids found inactive during Update; it is cleared at the end of
        /// each Update.
        /// </summary>
        List<ChannelId> _RemoveList = new List<ChannelId>();

        public MathZoomPlotController(ConcurrentDictionary<ChannelId, IPlotBase>? plotBaseDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
        }

        public bool Add(ChannelId channelId)
        {
            // Returns false for non-math ids; an id that is already tracked returns true without
            // creating a second area.
            if (!channelId.IsMath())
                return false;
            if (_ZoomRectangleAreaDictionary.ContainsKey(channelId))
                return true;

            // Plot and axis dimensions are captured now, so the area is built against the plot
            // layout at the moment of the call.
            var plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions();
            var xAxisDims = ScottPlotFormControl.Plot.XAxis.Dims;
            var yAxisDims = ScottPlotFormControl.Plot.YAxis.Dims;

            if (Program.Oscilloscope.TryGetChannel(channelId, out var channel))
            {
                var zoom = ScottPlotFormControl.Plot.AddMathZoomArea(plotDimensions, xAxisDims, yAxisDims, channel.DrawColor);
                _ZoomRectangleAreaDictionary.TryAdd(channelId, zoom);
                return true;
            }
            // Also false when the oscilloscope has no channel with this id.
            return false;
        }

        public bool IsExistWave()
        {
            return _ZoomRectangleAreaDictionary.Count > 0;
        }

        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            return _ZoomRectangleAreaDictionary.ContainsKey(channelId);
        }

        public void Remove(ChannelId channelId)
        {
            if (_ZoomRectangleAreaDictionary.ContainsKey(channelId))
            {
                if (_ZoomRectangleAreaDictionary.Remove(channelId, out var zoomRectangleArea))
                {
                    ScottPlotFormControl.Plot.Remove(zoomRectangleArea);
                }
            }
        }


        public void Update(ChannelId curFigureFocusId)
        {

            // Reference frame from the focused channel's scale and position; if that channel is
            // missing, or its sampling is neither TimebasePrsnt nor SamplingPrsnt, the method
            // returns before touching any area.
            double channelPrntScale = 0;
            double posByMdiv = 0;

            if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out var channelPrnt))
            {
                if (channelPrnt.Sampling is TimebasePrsnt tmbPrsnt)
                {
                    channelPrntScale = tmbPrsnt.ScaleByus;
                    posByMdiv = tmbPrsnt.PosIndexBymDiv;
                }
                else if (channelPrnt.Sampling is SamplingPrsnt smplPrsnt)
                {
                    channelPrntScale = smplPrsnt.Scale;
                    posByMdiv = smplPrsnt.PosIndexBymDiv;
                }
                else
                    return;

            }
            else
                return;

            foreach (var item in _ZoomRectangleAreaDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    if (!channel.Active)
                    {
                        // Not removed here; the id is queued and removed after the enumeration
                        // ends.
                        _RemoveList.Add(channel.Id);
                        continue;
                    }


                    if ((channel as MathPrsnt).Args is not MathZoomArg mathZoomArg)
                        return;

                    if (Program.Oscilloscope.TryGetChannel(mathZoomArg.Source, out var targetChannel))
                    {
                        // Visibility and vertical offset follow the zoom's source channel, not the
                        // math channel itself.
                        item.Value.IsVisible = targetChannel.Active;
                        item.Value.YPosIndexBymDiv = targetChannel.PosIndexBymDiv;
                        // Focus follows the global DsoPrsnt.FocusId, not curFigureFocusId, which
                        // only chose the reference frame above.
                        if (item.Key == DsoPrsnt.FocusId)
                            item.Value.IsFocused = true;
                        else
                            item.Value.IsFocused = false;
                        if (channel is MathPrsnt math)
                        {
                            var pack = math.Pack;
                            // Without data on either side, the area keeps its last boundary.
                            if (pack is null || channelPrnt.Pack is null)
                                continue;

                            // Width in the pack's own x index is the zoom scale over the pack
                            // timebase scale, times MAX_XPOS_IDX; a zoom scale of 1 against a pack
                            // scale of 10 gives a tenth of MAX_XPOS_IDX.
                            var rectLen = math.Sampling.Scale / pack.Properties.TmbScale.Item2 * Constants.MAX_XPOS_IDX;
                            // Left edge: start at the pack's timebase position, step back by the
                            // zoom offset from that position scaled by the same ratio, then move
                            // left by half the width so the window is centred; with pack position
                            // 0, zoom position 100 and ratio 1/10 this is 0 - 10 - rectLen/2.
                            var rectPos = pack.Properties.TmbPosition.Item1 - (math.Sampling.PosIndexBymDiv - pack.Properties.TmbPosition.Item1) * math.Sampling.Scale / pack.Properties.TmbScale.Item2 - rectLen / 2;

                            // Re-express edge and width in the reference channel's frame: subtract
                            // its pack position, rescale by pack scale over reference scale, and
                            // add the reference position; with both scales at 10 the factor is 1
                            // and only the offsets move.
                            rectPos = (rectPos - channelPrnt.Pack.Properties.TmbPosition.Item1) * pack.Properties.TmbScale.Item2 / channelPrntScale + posByMdiv;
                            rectLen = rectLen * pack.Properties.TmbScale.Item2 / channelPrntScale;

                            item.Value.SetAreaBoundaryOnly(rectPos, rectPos + rectLen, 1, 1);
                        }
                    }
                }
            }

            // Removal runs through Remove so that each plottable also leaves the plot.
            foreach (var item in _RemoveList)
            {
                Remove(item);
            }

            _RemoveList.Clear();
        }

        public void Dispose()
        {
            // Clears only the tracking dictionary; Plot.Remove is not called for the areas here.
            _ZoomRectangleAreaDictionary?.Clear();
        }
    }
}
