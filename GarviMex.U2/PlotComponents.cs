/*
 * Two controllers keep ScottPlot wave plots and draggable left-side level indicators in step with
 * oscilloscope channels: one for reference channels and one for amplitude-versus-time channels.
 * Each keeps its own dictionaries keyed by ChannelId and also registers every new plot and
 * indicator in two dictionaries handed in by the caller. Add builds the plottables for a channel
 * looked up through Program.Oscilloscope, Update is called per refresh to copy visibility, colour,
 * label, focus, position and sample buffers onto them, Remove undoes one channel and Dispose takes
 * all of them off the plot. ScottPlotFormControl must be assigned before Add, Update, Remove or
 * Dispose, because they all reach its Plot. Mouse handlers on the control raise a drag flag that
 * stops Update from moving indicators, and dragging an indicator writes its new position back to
 * the channel.
 */
using GarviMex.Core;
using GarviMex.ComModel;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Concurrent;

namespace GarviMex.U2
{
    /// <summary>
    /// Draws reference channels; only ids for which IsReference() holds are accepted by Add.
    /// </summary>
    public class ReferencePlotController : IPlotController
    {
        private FormsPlot _ScottPlotFormControl = null!;
        public PlotDrawType DrawType => PlotDrawType.Ref;
        public bool IsMainForm { get; set; } = false;
        public FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            // Each assignment subscribes three more handlers to the given control; the drag flag
            // is true from a mouse press on the plot until release or until the pointer leaves it.
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseDown += (sender, e) =>
                {
                    _IsDraging = true;
                };
                _ScottPlotFormControl.MouseLeave += (sender, _) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (sender, e) =>
                {
                    _IsDraging = false;
                };
            }
        }
        /// <summary>
        /// Read by Update so an indicator is not repositioned from channel data while the user is
        /// dragging on the plot.
        /// </summary>
        private bool _IsDraging = false;
        /// <summary>
        /// 以通道Id为Key，参考通道绘图的WavePlot对象为Value的一个字典，来管理参考波形的绘图
        /// </summary>
        private ConcurrentDictionary<ChannelId, WavePlot> _RefWavePlotDictionary = new ConcurrentDictionary<ChannelId, WavePlot>();
        /// <summary>
        /// Indicator per reference channel; the same objects are also put into
        /// _IndicationAreaDictionary.
        /// </summary>
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        /// <summary>
        /// Stored by reference, so entries added or removed here are seen by anyone holding the
        /// same dictionary instances.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase>? _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea>? _IndicationAreaDictionary = null;

        public ReferencePlotController(ConcurrentDictionary<ChannelId,IPlotBase>? plotBaseDictionary,ConcurrentDictionary<ChannelId,IndicationArea>? indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }

        /// <summary>
        /// Returns false for a non-reference id or a channel the oscilloscope cannot supply, and
        /// true both when a plot is created and when one already exists, so a repeat call never
        /// adds a second plot.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if(!channelId.IsReference())
            {
                return false;
            }
            
            if (_RefWavePlotDictionary.ContainsKey(channelId))
            { 
                return true;   //如果参考通道字典中存在该对象，则直接返回
            }

            // Order: an empty wave plot is registered in both dictionaries, its visibility follows
            // channel.Active, the axis is reset to this channel's position, scale, prefix and
            // unit, and only then is the indicator added.
            if (Program.Oscilloscope.TryGetChannel(channelId, out var channel))
            {
                //根据通道获取新WavePlot对象
                WavePlot wavePlot = ScottPlotFormControl!.Plot.AddWave(new double[0, 0], 1, false, channel!.DrawColor);
                _RefWavePlotDictionary.TryAdd(channelId, wavePlot);
                _PlotBaseDictionary.TryAdd(channelId, wavePlot);

                wavePlot.IsVisible = channel.Active;

                // Relies on a reference id yielding a ReferencePrsnt; any other type makes the
                // cast null and the Scale access throws.
                ScottPlotFormControl.Plot.ResetChannelParameter((int)channel.PosIndexBymDiv,(channel as ReferencePrsnt)!.Scale, channel.Prefix.ToString(), channel.Unit);
                AddLeftIndicationArea(channel);
                return true;
            }
            return false;
        }

        /// <summary>
        /// True while at least one reference wave plot is held, whether visible or not.
        /// </summary>
        public bool IsExistWave()
        {
            return _RefWavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// Ids that are not present are ignored in each dictionary; the wave plot and indicator are
        /// taken off the Plot, while the shared dictionaries only lose their entries since they
        /// hold those same objects.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_RefWavePlotDictionary.ContainsKey(channelId))
            {
                if (_RefWavePlotDictionary.Remove(channelId, out var wavePlot)) ScottPlotFormControl!.Plot.Remove(wavePlot);
            }
            if(_PlotBaseDictionary!.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out _);
            }
            if(_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out var area);
                ScottPlotFormControl!.Plot.Remove(area);
            }
            if(_IndicationAreaDictionary!.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out _);
            }
        }

        /// <summary>
        /// Enumerating a ConcurrentDictionary does not throw if Add or Remove runs meanwhile,
        /// though the loop may or may not see such a change.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            foreach (var kv in _RefWavePlotDictionary)
            {
                VLIndicationArea? wavePlotLeftIndicationArea=null;
                if(_VLIndicationAreaDictionary.ContainsKey(kv.Key))
                {
                    wavePlotLeftIndicationArea = _VLIndicationAreaDictionary[kv.Key];    
                }
                var wavePlot = kv.Value;
                if (Program.Oscilloscope.TryGetChannel(kv.Key, out var channel))
                {
                    ReferencePrsnt referChannel = (channel as ReferencePrsnt)!;

                    wavePlot.IsVisible = channel.Active;
                    if(wavePlotLeftIndicationArea!=null)
                    {
                        wavePlotLeftIndicationArea.IsVisible = channel.Active;
                    }
                    // An inactive channel is hidden and skipped, so its colour, label, focus,
                    // position and data are left as they were until it is active again.
                    if (!channel.Active) continue;
                    wavePlot.Color = referChannel.DrawColor;
                    if(wavePlotLeftIndicationArea!=null)
                    {
                        wavePlotLeftIndicationArea!.Color = referChannel.DrawColor;
                        wavePlotLeftIndicationArea!.Label = referChannel.Label;
                    }
                    // Only the focused channel resets the axis parameters, so the Y axis labelling
                    // follows the focused channel rather than the last one enumerated.
                    if (kv.Key == curFigureFocusId)
                    {
                        if(wavePlotLeftIndicationArea!=null)
                        wavePlotLeftIndicationArea!.IsFocused = true;
                        ScottPlotFormControl.Plot.ResetChannelParameter((int)referChannel.PosIndexBymDiv, referChannel.Scale, referChannel.Prefix.ToString(), channel.Unit);
                    }
                    else
                    {
                        if(wavePlotLeftIndicationArea!=null)
                        wavePlotLeftIndicationArea!.IsFocused = false;
                    }

                    // Position comes from PosIndexBymDiv truncated to int, e.g. 250.7 gives 250,
                    // which GetPixel maps to a pixel row on the Y axis.
                    if (wavePlotLeftIndicationArea!=null&&!_IsDraging)
                    {
                        wavePlotLeftIndicationArea!.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)referChannel.PosIndexBymDiv));
                    }
                    // When no current data set exists the plot keeps the buffer, sample rate and
                    // offset from the last successful update.
                    if (channel.VuDatabase.Current != null)
                    {
                        wavePlot.YTs = channel.VuDatabase.Current.Buffer;
                        wavePlot.SampleRate = channel.VuDatabase.Current.ZoomRatio;
                        wavePlot.OffsetX = channel.VuDatabase.Current.Start;
                    }
                }
            }
        }
        /// <summary>
        /// 添加左侧参考指示区域
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null) return;

            PlotDimensions plotDimensions = ScottPlotFormControl!.Plot.GetSettings(true).GetPlotDimensions(0, 0, 1);
            // Color.Red is only initial; the channel's DrawColor replaces it a few lines below and
            // Update refreshes it on each pass while the channel is active.
            VLIndicationArea? vlArea = ScottPlotFormControl!.Plot.AddVLIndicationArea(plotDimensions, true, Color.Red, channel!.Id.ToString(), channel!.Id.ToString());
            vlArea.Margin = (0, 3, 0, 3);
            _VLIndicationAreaDictionary.TryAdd(channel.Id, vlArea!);
            _IndicationAreaDictionary!.TryAdd(channel.Id, vlArea);

            vlArea.Color = channel.DrawColor;
            vlArea.Name = channel.Id.ToString();

            IndicatorImgFactory imgFactory = new IndicatorImgFactory(ChannelId.REF_1, ChannelId.REF_8);
            vlArea!.UnFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.FullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.DownBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.DownFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.UpBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.UpFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2f));


            // Converts the indicator's pixel value back to axis units and stores it as the channel
            // position; the next Update after the mouse is released places the indicator from that
            // value.
            vlArea.Dragged += (sender, e) =>
            {
                channel.PosIndexBymDiv = ScottPlotFormControl!.Plot.YAxis.Dims.GetUnit((float)vlArea!.GetIndicationValue());
            };

            vlArea.MouseDown += (sender, e) =>
            {
                // Pressing an indicator makes its channel the globally focused one, which later
                // Update calls use to pick the axis parameters.
                DsoPrsnt.FocusId = channel.Id;
            };
        }

        /// <summary>
        /// Lists are snapshotted with ToList before removing each plottable from the Plot, then
        /// both own dictionaries are emptied.
        /// </summary>
        public void Dispose()
        {
            var wavePlotList = _RefWavePlotDictionary.ToList();
            foreach (var kv in wavePlotList)
            {
                ScottPlotFormControl!.Plot.Remove(kv.Value);
            }

            var indicationList = _VLIndicationAreaDictionary.ToList();
            foreach (var kv in indicationList)
            {
                ScottPlotFormControl!.Plot.Remove(kv.Value);
            }

            _RefWavePlotDictionary?.Clear();
            _VLIndicationAreaDictionary?.Clear();
        }
    }

    /// <summary>
    /// Draws amplitude-versus-time channels, using the AmpVSTime colour, label, activity, scale and
    /// data members of AmpVSTimePrsnt instead of the general channel members.
    /// </summary>
    public class RFAmpVSTimePlotController : IPlotController
    {
        private FormsPlot _ScottPlotFormControl = null!;
        public PlotDrawType DrawType => PlotDrawType.AmpVSTime;
        private ConcurrentDictionary<ChannelId, WavePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, WavePlot>();
        public bool IsMainForm { get; set; } = false;
        public FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseDown += (sender, e) =>
                {
                    _IsDraging = true;
                };
                _ScottPlotFormControl.MouseLeave += (sender, _) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (sender, e) =>
                {
                    _IsDraging = false;
                };
            }
        }
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        private ConcurrentDictionary<ChannelId, IPlotBase>? _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea>? _IndicationAreaDictionary = null;

        private bool _IsDraging = false;
        private Dictionary<GarviMex.ComModel.PickMode, LineType> _PickModeDictionary = new()
        {
            { GarviMex.ComModel.PickMode.Normal, LineType.Straight },
            { GarviMex.ComModel.PickMode.Average, LineType.Straight },
            { GarviMex.ComModel.PickMode.PeakDetect, LineType.Step },
            { GarviMex.ComModel.PickMode.Sample, LineType.Straight }
        };

        private object _Locker = new object();

        public RFAmpVSTimePlotController(ConcurrentDictionary<ChannelId, IPlotBase>? plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea>? indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }

        /// <summary>
        /// Unlike the reference controller, the existing-plot check happens after the channel
        /// lookup, so an id already present still returns false when the oscilloscope cannot supply
        /// its channel.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsAmpVSTime())
            {
                return false;
            }
            if (Program.Oscilloscope.TryGetChannel(channelId, out var channel))
            {
                // The cast assumes the channel is an AmpVSTimePrsnt; another type yields null and
                // the Id access throws.
                if (!(channel as AmpVSTimePrsnt)!.Id.IsAmpVSTime()) return false;
                else if (_WavePlotDictionary.ContainsKey(channelId)) return true;
                else
                {
                    //根据通道获取新WavePlot对象
                    WavePlot wavePlot = ScottPlotFormControl!.Plot.AddWave(new double[0, 0], 1, true, (channel as AmpVSTimePrsnt)!.AmpVSTimeColor);
                    _WavePlotDictionary.TryAdd(channelId, wavePlot);
                    _PlotBaseDictionary.TryAdd(channelId, wavePlot);

                    // A new channel starts at position 0 with prefix k, and the horizontal unit
                    // AmpVSTimeUnitH is what is passed as the unit here.
                    ScottPlotFormControl.Plot.ResetChannelParameter(0, (channel as AmpVSTimePrsnt)!.AmpVSTimeScaleV, Prefix.k.ToString(), (channel as AmpVSTimePrsnt)!.AmpVSTimeUnitH);
                    AddLeftIndicationArea(channel);
                    return true;
                }
            }
            return false;
        }

        public bool IsExistWave()
        {
            return _WavePlotDictionary.Count > 0;
        }

        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                if (_WavePlotDictionary.Remove(channelId, out var wavePlot)) ScottPlotFormControl!.Plot.Remove(wavePlot);
            }
            if (_PlotBaseDictionary!.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out _);
            }
            if (_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out var area);
                ScottPlotFormControl!.Plot.Remove(area);
            }
            if (_IndicationAreaDictionary!.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out _);
            }
        }

        /// <summary>
        /// Focus is taken from DsoPrsnt.FocusId; the curFigureFocusId argument is not read.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            // During a soft reset the waveform persistence cache is cleared before any plot is
            // refreshed.
            if (Program.Oscilloscope.IsSoftReset)
            {
                ScottPlotFormControl!.Plot.ClearWfmPersistCache();
            }
            foreach (var kv in _WavePlotDictionary)
            {
                VLIndicationArea? wavePlotLeftIndicationArea = null;
                if(_VLIndicationAreaDictionary.ContainsKey(kv.Key))
                {
                    wavePlotLeftIndicationArea = _VLIndicationAreaDictionary[kv.Key];
                }
                var wavePlot = kv.Value;
                if (Program.Oscilloscope.TryGetChannel(kv.Key, out var channel))
                {
                    AmpVSTimePrsnt referChannel = (channel as AmpVSTimePrsnt)!;

                    wavePlot.IsVisible = referChannel.AmpVSTimeActive;
                    if(wavePlotLeftIndicationArea!=null)
                    {
                        wavePlotLeftIndicationArea.IsVisible = referChannel.AmpVSTimeActive;
                    }
                    // Hidden channels are skipped just as in the reference controller, keeping
                    // their last colour, position and data.
                    if (!referChannel.AmpVSTimeActive) continue;
                    wavePlot.Color = referChannel.AmpVSTimeColor;
                    if(wavePlotLeftIndicationArea!=null)
                    {
                        wavePlotLeftIndicationArea.Color = referChannel.AmpVSTimeColor;
                        wavePlotLeftIndicationArea.Label = referChannel.AmpVSTimeLabel;
                    }
                    if (kv.Key == DsoPrsnt.FocusId)
                    {
                        if(wavePlotLeftIndicationArea!=null)
                        {
                            wavePlotLeftIndicationArea.IsFocused = true;
                        }
                        // The vertical axis follows the focused channel's AmpVSTimePositionV,
                        // scale, prefix and vertical unit.
                        ScottPlotFormControl.Plot.ResetChannelParameter(referChannel.AmpVSTimePositionV, referChannel.AmpVSTimeScaleV, referChannel.PrefixV.ToString(), referChannel.AmpVSTimeUnitV.ToString());
                    }
                    else
                    {
                        if(wavePlotLeftIndicationArea!=null)
                            wavePlotLeftIndicationArea.IsFocused = false;
                    }

                    // Amplitude is converted to axis index units, e.g. a centre of 2 with a scale
                    // of 0.5 per division gives 4 divisions, multiplied by IDX_PER_YDIV before
                    // GetPixel turns it into a pixel row.
                    if (wavePlotLeftIndicationArea!=null && !_IsDraging)
                    {
                        wavePlotLeftIndicationArea!.SetPosition(_ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(referChannel.AmpVSTimeCenterAmp / referChannel.AmpVSTimeScaleV * GarviMex.ComModel.Constants.IDX_PER_YDIV));
                    }
                    // The null-conditional leaves everything unchanged when there is no AmpVSTime
                    // database or no current data set.
                    if (referChannel.VuDatabaseAmpVSTime?.Current != null)
                    {
                        wavePlot.IsVisible = referChannel.AmpVSTimeActive;
                        wavePlot.YTs = referChannel.VuDatabaseAmpVSTime.Current.Buffer;
                        wavePlot.SampleRate = referChannel.VuDatabaseAmpVSTime.Current.ZoomRatio;
                        wavePlot.OffsetX = referChannel.VuDatabaseAmpVSTime.Current.Start;
                        // Runs for every active channel with data, not only the focused one, so
                        // when several are active the last one enumerated sets the timebase.
                        ScottPlotFormControl.Plot.ResetTimebaseParameter(referChannel.PosIndexBymDiv, referChannel.ScaleIndex, referChannel.PrefixH.ToString(), referChannel.AmpVSTimeUnitH);
                    }
                }
            }
        }

        /// <summary>
        /// Same teardown as the reference controller: plottables off the Plot from snapshots, then
        /// both own dictionaries emptied.
        /// </summary>
        public void Dispose()
        {
            foreach (var kv in _WavePlotDictionary.ToList())
            {
                ScottPlotFormControl!.Plot.Remove(kv.Value);
            }
            foreach (var kv in _VLIndicationAreaDictionary.ToList())
            {
                ScottPlotFormControl!.Plot.Remove(kv.Value);
            }
            _WavePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }

        /// <summary>
        /// Built like the reference indicator, but with the AmpVSTime1 to AmpVSTime8 image factory;
        /// colour and bitmaps come from DrawColor, and Update later swaps the colour to
        /// AmpVSTimeColor when the channel is active.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null) return;

            PlotDimensions plotDimensions = ScottPlotFormControl!.Plot.GetSettings(true).GetPlotDimensions(0, 0, 1);
            VLIndicationArea? vlArea = ScottPlotFormControl!.Plot.AddVLIndicationArea(plotDimensions, true, Color.Red, (channel as AmpVSTimePrsnt)!.Id.ToString(), (channel as AmpVSTimePrsnt)!.Id.ToString());
            vlArea.Margin = (0, 3, 0, 3);
            _VLIndicationAreaDictionary.TryAdd(channel.Id, vlArea!);
            _IndicationAreaDictionary!.TryAdd(channel.Id, vlArea);

            vlArea.Color = channel.DrawColor;
            vlArea.Name = (channel as AmpVSTimePrsnt)!.Id.ToString();

            IndicatorImgFactory imgFactory = new IndicatorImgFactory(ChannelId.AmpVSTime1, ChannelId.AmpVSTime8);
            vlArea!.UnFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.FullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.DownBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.DownFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.UpBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2f));
            vlArea!.UpFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2f));


            // The dragged value becomes AmpVSTimePositionV, which feeds the axis reset for the
            // focused channel, while Update positions this indicator from AmpVSTimeCenterAmp.
            vlArea.Dragged += (sender, e) =>
            {
                (channel as AmpVSTimePrsnt)!.AmpVSTimePositionV = ScottPlotFormControl!.Plot.YAxis.Dims.GetUnit((float)vlArea!.GetIndicationValue());
            };

            // Pressing an indicator sets the global focus id that Update compares against.
            vlArea.MouseDown += (sender, e) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
        }
    }

}
