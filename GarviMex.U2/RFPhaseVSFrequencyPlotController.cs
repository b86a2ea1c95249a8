/*
 * Drives a ScottPlot form plot for phase-versus-frequency channels. Each added channel gets a wave
 * plot and a left-edge indicator, tracked in private dictionaries and mirrored into two
 * dictionaries supplied by the owner. Update must be called on each refresh: it reads each channel
 * presenter's active flag, colour, label, vertical position and current database frame, pushes
 * them into the plottables, and sets the plot's horizontal and vertical axis parameters. The
 * indicator feeds user input back: a drag rewrites the channel's vertical position, which the next
 * Update reads to place it again, and a press sets the global focus. ScottPlotFormControl has to
 * be assigned before Add, Update or Remove run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;

#region Plots
namespace GarviMex.U2
{
    public class RFPhaseVSFrequencyPlotController : IPlotController, IDisposable
    {
        #region Fields

        /// <summary>
        /// Target plot; only assigning it through ScottPlotFormControl attaches the mouse handlers
        /// that drive _IsDraging.
        /// </summary>
        private ScottPlot.FormsPlot _ScottPlotFormControl;
        /// <summary>
        /// One wave per added channel; this dictionary decides which channels Update visits.
        /// </summary>
        private ConcurrentDictionary<ChannelId, ScottPlot.Plottable.WavePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, ScottPlot.Plottable.WavePlot>();
        /// <summary>
        /// Private view of the indicators keyed by channel id, used for lookup during Update and
        /// removal.
        /// </summary>
        private ConcurrentDictionary<ChannelId, ScottPlot.Plottable.VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, ScottPlot.Plottable.VLIndicationArea>();

        /// <summary>
        /// Supplied by the owner and updated in place. Update also checks it to learn whether the
        /// focused channel has a registered plot.
        /// </summary>
        private ConcurrentDictionary<ChannelId, ScottPlot.Plottable.IPlotBase> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, ScottPlot.Plottable.IndicationArea> _IndicationAreaDictionary = null;

        /// <summary>
        /// Set by any mouse press on the plot and cleared on release or leave. It pauses indicator
        /// repositioning in Update so a drag in progress is not overwritten.
        /// </summary>
        private bool _IsDraging = false;
        private object _Locker = new object(); 
        #endregion

        #region Attribute
        public PlotDrawType DrawType => PlotDrawType.PhaseVSFrequency;

        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            // Handlers are added on every assignment and never removed here.
            set
            {
                _ScottPlotFormControl = value;

                _ScottPlotFormControl.MouseDown += (sender, e) =>
                {
                    _IsDraging = true;
                };
                _ScottPlotFormControl.MouseLeave += (sender, e) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (sender, e) =>
                {
                    _IsDraging = false;
                };
            }
        }

        public bool IsMainForm { get; set; } = false;

        private Dictionary<PickMode, ScottPlot.Plottable.LineType> _PickModeDictionary = new Dictionary<PickMode, ScottPlot.Plottable.LineType>()
        {
            {PickMode.Sample,ScottPlot.Plottable.LineType.Dotted },
            {PickMode.Peak,ScottPlot.Plottable.LineType.Dashed },
            {PickMode.Average,ScottPlot.Plottable.LineType.DashDot },
            {PickMode.HiRes,ScottPlot.Plottable.LineType.DashDotDot },

        };
        #endregion

        /// <summary>
        /// No plottables are created here; the plot control has not been assigned at this point.
        /// </summary>
        public RFPhaseVSFrequencyPlotController(
            ConcurrentDictionary<ChannelId, ScottPlot.Plottable.IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, ScottPlot.Plottable.IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }

        #region Public method

        /// <summary>
        /// Fails fast on an id of another kind or on a channel the oscilloscope does not hold. An
        /// id already present returns true without creating anything.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsPhaseVSFrequency()) return false;
            if (Program.Oscilloscope.TryGetChannel(channelId, out Core.IChnlPrsnt channel) == true)
            {
                // Relies on the found channel being a PhaseVSFrequencyPrsnt.
                if (!(channel as PhaseVSFrequencyPrsnt).Id.IsPhaseVSFrequency()) return false;
                if (_WavePlotDictionary.ContainsKey(channelId))
                    return true;
                // The empty array and sample rate of 1 only hold until Update copies in the first
                // current frame.
                var tempWaveform = ScottPlotFormControl.Plot.AddWave(new double[,] { }, 1, lineColor: (channel as PhaseVSFrequencyPrsnt).PhaseVSFrequencyColor);

                // Both dictionaries get the same wave, so the owner can reach it by channel id.
                _WavePlotDictionary.TryAdd(channelId, tempWaveform);
                _PlotBaseDictionary.TryAdd(channelId, tempWaveform);

                // The vertical axis starts at position 0 with this channel's vertical scale and
                // unit and a milli prefix.
                ScottPlotFormControl.Plot.ResetChannelParameter(0, (channel as PhaseVSFrequencyPrsnt).PhaseVSFrequencyScaleV, ScottPlot.Prefix.Milli.ToString(), (channel as PhaseVSFrequencyPrsnt).PhaseVSFrequencyUnitV);

                // Adds the draggable indicator that Update later colours, labels and positions.
                AddLeftIndicationArea(channel);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets the owner see whether any wave is still registered.
        /// </summary>
        public bool IsExistWave()
        {
            return _WavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// An id that was never added passes every check without effect. The wave and the indicator
        /// leave the plot; the shared entries only leave their dictionaries.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                if (_WavePlotDictionary.Remove(channelId, out ScottPlot.Plottable.WavePlot tempWavePlot))
                    ScottPlotFormControl.Plot.Remove(tempWavePlot);
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out ScottPlot.Plottable.IPlotBase plotBase);
            }
            if (_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out ScottPlot.Plottable.VLIndicationArea vlIndicationArea);
                ScottPlotFormControl.Plot.Remove(vlIndicationArea);
            }
            if (_IndicationAreaDictionary.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out ScottPlot.Plottable.IndicationArea indicationArea);
            }
        }

        /// <summary>
        /// Works through each channel in order: visibility, colour and label, focus and vertical
        /// axis, indicator position, then samples and horizontal axis.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            if(Program.Oscilloscope.IsSoftReset)
            {
                // Clears persisted traces when the oscilloscope reports a soft reset, before any
                // wave receives new samples.
                ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }

            foreach (var pair in _WavePlotDictionary)
            {
                ScottPlot.Plottable.VLIndicationArea vlIndicationArea = null;
                if (_VLIndicationAreaDictionary.ContainsKey(pair.Key))
                {
                    vlIndicationArea = _VLIndicationAreaDictionary[pair.Key];
                }
                // Channels missing from the oscilloscope are skipped and keep their previous look.
                if (Program.Oscilloscope.TryGetChannel(pair.Key, out Core.IChnlPrsnt channel) == true)
                {
                    PhaseVSFrequencyPrsnt curChnl = channel as PhaseVSFrequencyPrsnt;

                    pair.Value.IsVisible = curChnl.PhaseVSFrequencyActive;

                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.IsVisible = curChnl.PhaseVSFrequencyActive;
                    }

                    // A hidden channel gets no colour, focus, position or data updates until it is
                    // active again.
                    if (!curChnl.PhaseVSFrequencyActive)
                    {
                        continue;
                    }

                    pair.Value.Color = curChnl.PhaseVSFrequencyColor;

                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.Color = curChnl.PhaseVSFrequencyColor;
                        vlIndicationArea.Label = curChnl.PhaseVSFrequencyLabel;
                    }

                    // The focused channel sets the vertical axis here; when data is present and the
                    // focus is on a channel this figure does not show, the block below sets it for
                    // each active channel, so the last one looped over decides it.
                    if (pair.Key == DsoPrsnt.FocusId)
                    {
                        // Only the focused channel's indicator is flagged; the else branch clears
                        // the flag on all others.
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = true;
                        }
                        // Set Title ; set Y position and unit
                        ScottPlotFormControl.Plot.ResetChannelParameter(curChnl.PhaseVSFrequencyPositionV, curChnl.PhaseVSFrequencyScaleV, curChnl.Prefix.ToString(), curChnl.PhaseVSFrequencyUnitV.ToString());

                    }
                    else
                    {
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = false;
                        }
                    }

                    // PositionV is in axis units. GetPixel maps it to the indicator's row, the
                    // inverse of the GetUnit call in the Dragged handler, so a released indicator
                    // stays where it was dropped.
                    if (vlIndicationArea != null && !_IsDraging)
                    {
                        vlIndicationArea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(curChnl.PhaseVSFrequencyPositionV));
                    }

                    // The check reads VuDatabasePhaseVSFrequency, the same database the samples
                    // below come from.
                    if (curChnl.VuDatabasePhaseVSFrequency?.Current != null)
                    {
                        {
                            pair.Value.IsVisible = curChnl.PhaseVSFrequencyActive;
                            pair.Value.YTs = curChnl.VuDatabasePhaseVSFrequency.Current.Buffer;
                            pair.Value.SampleRate = curChnl.VuDatabasePhaseVSFrequency.Current.ZoomRatio;
                            pair.Value.OffsetX = curChnl.VuDatabasePhaseVSFrequency.Current.Start;
                        }

                        // The horizontal axis uses the channel's own position, scale and unit with
                        // a fixed milli prefix; with several active channels holding frames, the
                        // last one looped over sets it.
                        ScottPlotFormControl.Plot.ResetTimebaseParameter(curChnl.PhaseVSFrequencyPositionH, curChnl.PhaseVSFrequencyScaleH, ScottPlot.Prefix.Milli.ToString(), curChnl.PhaseVSFrequencyUnitH);

                        if (!_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
                            ScottPlotFormControl.Plot.ResetChannelParameter(curChnl.PhaseVSFrequencyPositionV, curChnl.PhaseVSFrequencyScaleV, curChnl.Prefix.ToString(), curChnl.PhaseVSFrequencyUnitV.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Clears the two private dictionaries only; plottables stay on the plot and shared entries
        /// stay in the owner's dictionaries.
        /// </summary>
        public void Dispose()
        {

            _WavePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }
        #endregion

        #region Private method
        /// <summary>
        /// Creates and registers the indicator for one channel; a null channel adds nothing.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null) return;
            // The plot's current settings provide the dimensions the indicator is laid out
            // against.
            var dims = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0);
            var indicationArea = ScottPlotFormControl.Plot.AddVLIndicationArea(dims, true, Color.Red, (channel as PhaseVSFrequencyPrsnt).Id.ToString(), (channel as PhaseVSFrequencyPrsnt).Id.ToString());

            indicationArea.Margin = (0, 3, 0, 3);

            // Keyed by the channel's badge id, with the same object stored in both dictionaries.
            _VLIndicationAreaDictionary.TryAdd((channel as IBadge).Id, indicationArea);
            _IndicationAreaDictionary.TryAdd((channel as IBadge).Id, indicationArea);

            // Replaces the red given at creation with the channel's draw colour and names the
            // indicator after the id.
            indicationArea.Color = (channel as IBadge).DrawColor; indicationArea.Name = (channel as PhaseVSFrequencyPrsnt).Id.ToString();

            // Images are produced for the PhaseVSFrequency_01 to PhaseVSFrequency_09 range.
            IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory(ChannelId.PhaseVSFrequency_01, ChannelId.PhaseVSFrequency_09);

            // Each state bitmap (right, down and up, each plain and full) uses the draw colour
            // passed through GetBrightnessColor(0.2).
            indicationArea.UnFullBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.Right, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));

            indicationArea.FullBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.RightFull, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));

            indicationArea.DownBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.Down, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));
            indicationArea.DownFullBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.DownFull, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));
            indicationArea.UpBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.Up, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));
            indicationArea.UpFullBitmap = indicatorImgFactory.GetChannelImg((channel as IBadge).Id, IndicatorStatus.UpFull, (channel as IBadge).DrawColor.GetBrightnessColor(0.2));

            // The captured channel is updated directly, so the new position is what the next
            // Update reads back.
            indicationArea.Dragged += (sender, e) =>
            {
                (channel as PhaseVSFrequencyPrsnt).PhaseVSFrequencyPositionV = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)indicationArea.GetIndicationValue());
            };
            // Sets DsoPrsnt.FocusId, making this channel the one whose vertical settings Update
            // applies.
            indicationArea.MouseDown += (sender, e) =>
            {
                DsoPrsnt.FocusId = (channel as IBadge).Id;
            };

        }

        #endregion
    }
}
#endregion
