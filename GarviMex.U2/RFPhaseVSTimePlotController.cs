/*
 * Keeps one ScottPlot wave and one draggable left-edge indicator for each phase-versus-time
 * channel in step with the oscilloscope's channel state. Add creates both plottables and registers
 * them in this controller's own dictionaries and in the two dictionaries passed to the
 * constructor, which other holders share; Remove takes them back out of all four. Each Update call
 * walks the waves and copies visibility, colour, label, focus, indicator position and the current
 * sample buffer from the channel onto the plot. Mouse handlers on the form control keep a dragging
 * flag that stops Update from moving indicators, while an indicator's Dragged handler writes the
 * new vertical position back to the channel. ScottPlotFormControl must be assigned before Add or
 * Update.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace GarviMex.U2
{
    public class RFPhaseVSTimePlotController : IPlotController
    {
        public PlotDrawType DrawType => PlotDrawType.PhaseVSTime;

        private ScottPlot.FormsPlot _ScottPlotFormControl;
        /// <summary>
        /// Each assignment subscribes three mouse handlers on the new control: pressing the mouse
        /// sets the dragging flag, and releasing it or leaving the control clears it.
        /// </summary>
        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseDown += (object? sender, MouseEventArgs e) =>
                {
                    _IsDraging = true;
                };
                _ScottPlotFormControl.MouseLeave += (object? sender, EventArgs e) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (object? sender, MouseEventArgs e) =>
                {
                    _IsDraging = false;
                };
            }
        }
        public bool IsMainForm { get; set; } = false;
        /// <summary>
        /// Waves created by Add, keyed by channel; Update iterates this dictionary, so only
        /// channels in it get refreshed.
        /// </summary>
        private ConcurrentDictionary<ChannelId, WavePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, WavePlot>();
        /// <summary>
        /// Indicators created by AddLeftIndicationArea; Update looks each one up by the wave's key
        /// and skips indicator work when none exists.
        /// </summary>
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        /// <summary>
        /// Shared with the constructor's caller by reference, so entries added or removed here are
        /// seen by every other holder of the same dictionary.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = null;
        private Dictionary<PickMode, LineType> _PickModeDictionary = new Dictionary<PickMode, LineType>()
        {
            { PickMode.Normal, LineType.Normal    },
            { PickMode.Max,    LineType.MaximumHold },
            { PickMode.Min,    LineType.MinimumHold },
            { PickMode.Avg,    LineType.Average     }
        };
        /// <summary>
        /// While true, Update leaves indicator positions alone, so a marker being dragged is not
        /// pulled back to the channel's stored position before Dragged writes it.
        /// </summary>
        private bool _IsDraging = false;
        private object _Locker = new object();
        public RFPhaseVSTimePlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }
        /// <summary>
        /// Returns false if the id is not phase-versus-time or the oscilloscope has no such
        /// channel, and returns true without changes if the wave already exists. A second Add for
        /// the same channel therefore creates no duplicate plottables.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (channelId.IsPhaseVSTime() == false)
                return false;

            if (Program.Oscilloscope.TryGetChannel(channelId, out var iChannel))
            {
                if ((iChannel as PhaseVSTimePrsnt).Id.IsPhaseVSTime() == false)
                    return false;

                if (_WavePlotDictionary.ContainsKey(channelId))
                    return true;

                // The wave starts with an empty 0×0 buffer and a sample rate of 1; Update fills in
                // the real buffer, sample rate and offset later.
                var wavePlot = this.ScottPlotFormControl.Plot.AddWave(new double[0, 0], 1, sharedAxes: true, color: (iChannel as PhaseVSTimePrsnt).PhaseVSTimeColor);
                _WavePlotDictionary.TryAdd(channelId, wavePlot);
                _PlotBaseDictionary.TryAdd(channelId, wavePlot);

                // Resets the vertical axis to position 0 with the channel's vertical scale, the
                // micro prefix and the channel's horizontal unit, until Update applies the focused
                // channel's own settings.
                this.ScottPlotFormControl.Plot.ResetChannelParameter(0, (iChannel as PhaseVSTimePrsnt).PhaseVSTimeScaleV, Prefix.micro.ToString(), (iChannel as PhaseVSTimePrsnt).PhaseVSTimeUnitH);
                AddLeftIndicationArea(iChannel);
                return true;
            }
            else
                return false;
        }

        public bool IsExistWave()
        {
            return _WavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// Each step first checks membership, so removing an unknown channel, or the same one
        /// twice, does nothing. Only the wave and the indicator are taken off the plot; the shared
        /// dictionaries just drop their entries.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                if (_WavePlotDictionary.Remove(channelId, out var wavePlot))
                    this.ScottPlotFormControl.Plot.Remove(wavePlot);
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var plotBase);
            }

            if (_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out var indicationArea);
                this.ScottPlotFormControl.Plot.Remove(indicationArea);
            }
            if (_IndicationAreaDictionary.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out var indicationArea);
            }
        }

        public void Update(ChannelId curFigureFocusId)
        {
            // A soft reset clears the plot's persistence cache before any new data is drawn.
            if (Program.Oscilloscope.IsSoftReset)
            {
                this.ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }

            foreach (var item in _WavePlotDictionary)
            {
                VLIndicationArea indica = null;
                if (_VLIndicationAreaDictionary.ContainsKey(item.Key))
                {
                    indica = _VLIndicationAreaDictionary[item.Key];
                }
                // A channel that the oscilloscope no longer reports is skipped, and its wave keeps
                // its last state.
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    var phaseVSTime = channel as PhaseVSTimePrsnt;
                    // Visibility is set before the active check, so an inactive channel hides both
                    // its wave and its indicator before the loop moves on.
                    item.Value.IsVisible = phaseVSTime.PhaseVSTimeActive;
                    if (indica != null)
                    {
                        indica.IsVisible = phaseVSTime.PhaseVSTimeActive;
                    }
                    if (phaseVSTime.PhaseVSTimeActive == false)
                    {
                        continue;
                    }
                    item.Value.Color = phaseVSTime.PhaseVSTimeColor;
                    if (indica != null)
                    {
                        indica.Color = phaseVSTime.PhaseVSTimeColor;
                        indica.Label = phaseVSTime.PhaseVSTimeLabel;
                    }
                    // Only the globally focused channel marks its indicator as focused and resets
                    // the vertical axis to its own position, scale, prefix and unit; every other
                    // channel's indicator loses focus.
                    if (item.Key == DsoPrsnt.FocusId)
                    {
                        if (indica != null)
                        {
                            indica.IsFocused = true;
                        }
                        this.ScottPlotFormControl.Plot.ResetChannelParameter(phaseVSTime.PhaseVSTimePositionV, phaseVSTime.PhaseVSTimeScaleV, phaseVSTime.PrefixV.ToString(), phaseVSTime.PhaseVSTimeUnitV.ToString());
                    }
                    else
                    {
                        if (indica != null)
                        {
                            indica.IsFocused = false;
                        }
                    }
                    if (indica != null && _IsDraging == false)
                    {
                        // Converts the channel's vertical position from axis units to a pixel, the
                        // inverse of the conversion in the Dragged handler.
                        indica.SetPosition(this.ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(phaseVSTime.PhaseVSTimePositionV));
                    }
                    // The check reads the general VuDatabase and VuDatabasePhaseVSTime, which
                    // supplies the data below.
                    if (channel.VuDatabase?.Current != null && phaseVSTime.VuDatabasePhaseVSTime?.Current != null)
                    {
                        item.Value.IsVisible = phaseVSTime.PhaseVSTimeActive;
                        // Buffer, zoom ratio and start offset all come from the same current
                        // frame, so the x mapping matches the samples shown.
                        item.Value.YTs = phaseVSTime.VuDatabasePhaseVSTime.Current.Buffer;
                        item.Value.SampleRate = phaseVSTime.VuDatabasePhaseVSTime.Current.ZoomRatio;
                        item.Value.OffsetX = phaseVSTime.VuDatabasePhaseVSTime.Current.Start;
                        this.ScottPlotFormControl.Plot.ResetTimebaseParameter(phaseVSTime.PosIndexBymDiv, phaseVSTime.ScaleIndex, phaseVSTime.PrefixH.ToString(), phaseVSTime.PhaseVSTimeUnitH);
                    }
                }
            }
        }

        /// <summary>
        /// Clears only this controller's two dictionaries; it does not touch the plot or the shared
        /// dictionaries.
        /// </summary>
        public void Dispose()
        {
            _WavePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }

        /// <summary>
        /// Builds the indicator from the plot's dimensions at zero size and registers it in both
        /// the private and the shared dictionary. It sets six marker bitmaps, for the right, down
        /// and up directions, each with a plain and a full variant, in the channel colour at
        /// brightness 0.2.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null)
                return;

            PlotDimensions plotDimensions = this.ScottPlotFormControl.Plot.GetSettings().GetPlotDimensions(0, 0);
            var indicatorArea = this.ScottPlotFormControl.Plot.AddVLIndicationArea(plotDimensions, sharedAxes: true, color: Color.Red, (channel as PhaseVSTimePrsnt).Id.ToString(), (channel as PhaseVSTimePrsnt).Id.ToString());
            indicatorArea.Margin = (0, 3, 0, 3);
            _VLIndicationAreaDictionary.TryAdd(channel.Id, indicatorArea);
            _IndicationAreaDictionary.TryAdd(channel.Id, indicatorArea);
            // This replaces the red colour passed at creation; Update later overwrites it with the
            // phase-versus-time colour.
            indicatorArea.Color = channel.DrawColor;
            indicatorArea.Name = (channel as PhaseVSTimePrsnt).Id.ToString();
            // The factory is given a range of channel ids, and GetChannelImg draws the images for
            // the channel passed to it.
            IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory(ChannelId.HORZ_PHASE_VS_TIME, ChannelId.MAXIMUM_PERIOD_VS_TIME);
            indicatorArea.UnFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.FullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.DownBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.DownFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.UpBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.UpFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2));
            // Dragging converts the marker's pixel back to axis units and stores it as the
            // channel's vertical position, which Update then reads.
            indicatorArea.Dragged += (object? sender, EventArgs e) =>
            {
                (channel as PhaseVSTimePrsnt).PhaseVSTimePositionV = this.ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)indicatorArea.GetIndicationValue());
            };
            // Clicking a marker makes its channel the global focus, so the next Update marks the
            // marker focused and resets the axis from it.
            indicatorArea.MouseDown += (object? sender, EventArgs e) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
        }
    }
}
