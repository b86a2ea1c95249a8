/*
 * Keeps one four-trace ScottPlot radio-frequency plot and one draggable reference-level indicator
 * for each RF channel in step with the oscilloscope's channel state. Each channel carries a
 * normal, average, max-hold and min-hold trace, and each trace has its own colour, visibility,
 * line type and buffer. Add creates the plot and the indicator and registers them in the private
 * dictionaries and in the two shared ones; Remove reverses this. Each Update call copies state and
 * buffers onto the plot and places the indicator at the reference level. Mouse handlers keep a
 * dragging flag so that Update does not move a marker the user is dragging, and Dragged writes the
 * reference level back to the channel.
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
using System.Xml.Linq;

namespace GarviMex.U2
{
    public class RFPlotController : IPlotController
    {
        public PlotDrawType DrawType => PlotDrawType.RadioFrequency;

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
        /// Plots created by Add, keyed by channel; Update refreshes only the channels in this
        /// dictionary.
        /// </summary>
        private ConcurrentDictionary<ChannelId, RadioFrequencyPlot> _RFWavePlotDictionary = new ConcurrentDictionary<ChannelId, RadioFrequencyPlot>();
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        /// <summary>
        /// Shared with the constructor's caller by reference, so other holders see entries added
        /// here. Update also tests it to find out whether the focused channel belongs to this
        /// figure.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = null;
        /// <summary>
        /// Update looks up each trace's pick mode here; a pick mode outside these four keys would
        /// make the lookup throw KeyNotFoundException.
        /// </summary>
        private Dictionary<PickMode, LineType> _PickModeDictionary = new Dictionary<PickMode, LineType>()
        {
            { PickMode.Normal, LineType.Normal    },
            { PickMode.Max,    LineType.MaximumHold },
            { PickMode.Min,    LineType.MinimumHold },
            { PickMode.Avg,    LineType.Average     }
        };
        /// <summary>
        /// While true, Update leaves indicator positions alone, so it does not overwrite a marker
        /// being dragged.
        /// </summary>
        private bool _IsDraging = false;
        private object _Locker = new object();
        public RFPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }
        /// <summary>
        /// Returns false if the id is not RF or the oscilloscope has no such channel, and returns
        /// true without changes if the plot already exists, so repeated Adds create no duplicates.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (channelId.IsRadioFrequency() == false)
                return false;

            if (Program.Oscilloscope.TryGetChannel(channelId, out var iChannel))
            {

                if ((iChannel as RadioFrequencyPrsnt).Id.IsRadioFrequency() == false)
                    return false;

                if (_RFWavePlotDictionary.ContainsKey(channelId))
                    return true;

                // Four empty buffers and a sample rate of 1 are placeholders that Update replaces.
                // The colour order here (normal, average, max hold, min hold) matches the tuple
                // order used in Update.
                var rfPlot = this.ScottPlotFormControl.Plot.AddRFWave(new double[0, 0], new double[0, 0], new double[0, 0], new double[0, 0], 1, true, (iChannel as RadioFrequencyPrsnt).NormalLineColor, (iChannel as RadioFrequencyPrsnt).AverageLineColor, (iChannel as RadioFrequencyPrsnt).MaxHoldLineColor, (iChannel as RadioFrequencyPrsnt).MinHoldLineColor);
                _RFWavePlotDictionary.TryAdd(channelId, rfPlot);
                _PlotBaseDictionary.TryAdd(channelId, rfPlot);

                // Resets the vertical axis to position 0 with the channel's vertical scale, the
                // micro prefix and the channel's unit until Update applies per-channel settings.
                this.ScottPlotFormControl.Plot.ResetChannelParameter(0, (iChannel as RadioFrequencyPrsnt).ScaleV, Prefix.micro.ToString(), iChannel.Unit);
                AddLeftIndicationArea(iChannel);
                return true;
            }
            else
                return false;

        }

        public bool IsExistWave()
        {
            return _RFWavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// Each step first checks membership, so removing an unknown channel, or the same one
        /// twice, does nothing. Only the plot and the indicator leave the figure; the shared
        /// dictionaries just drop their entries.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_RFWavePlotDictionary.ContainsKey(channelId))
            {
                if (_RFWavePlotDictionary.Remove(channelId, out var rfWavePlot))
                    this.ScottPlotFormControl.Plot.Remove(rfWavePlot);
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
            // A soft reset clears the plot's persistence cache before new data is drawn.
            if (Program.Oscilloscope.IsSoftReset)
            {
                this.ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }

            foreach (var item in _RFWavePlotDictionary)
            {
                VLIndicationArea indica = null;
                if (_VLIndicationAreaDictionary.ContainsKey(item.Key))
                {
                    indica = _VLIndicationAreaDictionary[item.Key];
                }
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    var rfPresent = channel as RadioFrequencyPrsnt;
                    // Visibility is set before the active check, so an inactive channel hides its
                    // plot and indicator before being skipped.
                    item.Value.IsVisible = channel.Active;
                    if (indica != null)
                    {
                        indica.IsVisible = rfPresent.Active;
                    }
                    if (channel.Active == false)
                    {
                        continue;
                    }
                    // Tuple order is normal, average, max hold, min hold, and it must match the
                    // order used for visibility, line types and buffers below.
                    item.Value.ColorAll = (rfPresent.NormalLineColor, rfPresent.AverageLineColor, rfPresent.MaxHoldLineColor, rfPresent.MinHoldLineColor);
                    if (indica != null)
                    {
                        indica.Color = rfPresent.NormalLineColor;
                        indica.Label = rfPresent.Label;
                    }
                    if (item.Key == DsoPrsnt.FocusId)
                    {
                        if (indica != null)
                        {
                            indica.IsFocused = true;
                        }
                        // While the focused channel is shown in this figure, only it resets the
                        // vertical axis, so its scale, position and unit are the ones shown.
                        this.ScottPlotFormControl.Plot.ResetChannelParameter(rfPresent.PositionV, rfPresent.ScaleV, rfPresent.Prefix.ToString(), rfPresent.PUnit.ToString());
                    }
                    else
                    {
                        if (indica != null)
                        {
                            indica.IsFocused = false;
                        }
                    }
                    // With the focus on a channel this figure does not show, every active channel
                    // resets the axis, and the last one iterated wins.
                    if (!_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
                        this.ScottPlotFormControl.Plot.ResetChannelParameter(rfPresent.PositionV, rfPresent.ScaleV, rfPresent.Prefix.ToString(), rfPresent.PUnit.ToString());
                    if (indica != null && _IsDraging == false)
                    {
                        // Converts the reference level to axis units: its distance from the centre
                        // amplitude divided by AmpScale gives divisions, and IDX_PER_YDIV turns
                        // divisions into units. Example: a level of -20, a centre of -50 and
                        // AmpScale 10 give +3 divisions, which is 3 × IDX_PER_YDIV units.
                        indica.SetPosition(this.ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((rfPresent.RefLevelValue - rfPresent.FigureCenterAmplitude) / rfPresent.AmpScale * Constants.IDX_PER_YDIV));
                    }
                    // New data is applied only when the channel frame and all four trace frames
                    // are present; otherwise the plot keeps its previous buffers.
                    if (channel.VuDatabase?.Current != null && rfPresent.VuDatabaseNormal.Current != null && rfPresent.VuDatabaseAverage.Current != null && rfPresent.VuDatabaseMaxHold.Current != null && rfPresent.VuDatabaseMinHold.Current != null)
                    {
                        item.Value.IsVisibleAll = (rfPresent.NormalLine, rfPresent.AverageLine, rfPresent.MaxHoldLine, rfPresent.MinHoldLine);
                        item.Value.LineTypeAll = (_PickModeDictionary[rfPresent.NormalLinePickMode], _PickModeDictionary[rfPresent.AverageLinePickMode], _PickModeDictionary[rfPresent.MaxHoldLinePickMode], _PickModeDictionary[rfPresent.MinHoldLinePickMode]);
                        item.Value.YTsAll = (rfPresent.VuDatabaseNormal.Current.Buffer, rfPresent.VuDatabaseAverage.Current.Buffer, rfPresent.VuDatabaseMaxHold.Current.Buffer, rfPresent.VuDatabaseMinHold.Current.Buffer);
                       
                        // The sample rate and offset come from the normal trace's frame, so all
                        // four traces share one x mapping.
                        item.Value.SampleRate = rfPresent.VuDatabaseNormal.Current.ZoomRatio;
                        item.Value.OffsetX = rfPresent.VuDatabaseNormal.Current.Start;
                        // The horizontal axis is rebuilt from the channel's horizontal position
                        // and scale, using the micro prefix and the unit Hz.
                        this.ScottPlotFormControl.Plot.ResetTimebaseParameter(rfPresent.PositionH, rfPresent.ScaleH, Prefix.micro.ToString(), "Hz", 1000, true, 8);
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
            _RFWavePlotDictionary?.Clear();
            _VLIndicationAreaDictionary?.Clear();
        }

        /// <summary>
        /// Builds the indicator from the plot's dimensions at zero size, registers it privately and
        /// in the shared dictionary, and sets its six direction bitmaps in the channel colour at
        /// brightness 0.2.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null)
                return;

            PlotDimensions plotDimensions = this.ScottPlotFormControl.Plot.GetSettings().GetPlotDimensions(0, 0);
            var indicatorArea = this.ScottPlotFormControl.Plot.AddVLIndicationArea(plotDimensions, sharedAxes: true, color: Color.Red, (channel as RadioFrequencyPrsnt).Id.ToString(), (channel as RadioFrequencyPrsnt).Id.ToString());
            indicatorArea.Margin = (0, 3, 0, 3);
            _VLIndicationAreaDictionary.TryAdd(channel.Id, indicatorArea);
            _IndicationAreaDictionary.TryAdd(channel.Id, indicatorArea);
            // This replaces the red colour passed at creation; Update later sets it to the
            // normal-trace colour.
            indicatorArea.Color = channel.DrawColor;
            indicatorArea.Name = (channel as RadioFrequencyPrsnt).Id.ToString();
            IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory(ChannelId.HORZ_RBW, ChannelId.MAXIMUM_TIME);
            indicatorArea.UnFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.FullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.DownBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.DownFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.UpBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2));
            indicatorArea.UpFullBitmap = indicatorImgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2));
            // This is the inverse of the conversion in Update: axis units × AmpScale /
            // IDX_PER_YDIV + centre. Example: 3 × IDX_PER_YDIV units, AmpScale 10 and a centre of
            // -50 give a reference level of -20.
            indicatorArea.Dragged += (object? sender, EventArgs e) =>
            {
                (channel as RadioFrequencyPrsnt).RefLevelValue = this.ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)indicatorArea.GetIndicationValue()) * (channel as RadioFrequencyPrsnt).AmpScale / Constants.IDX_PER_YDIV + (channel as RadioFrequencyPrsnt).FigureCenterAmplitude;
            };
            // Clicking a marker makes its channel the global focus, so the next Update marks the
            // marker focused and resets the vertical axis from that channel.
            indicatorArea.MouseDown += (object? sender, EventArgs e) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
        }
    }

}
