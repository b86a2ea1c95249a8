/*
 * Shows each analog channel as a wave plot with a matching left-edge indicator on a ScottPlot
 * control, and refreshes them from the channel's current sample buffer. Add and
 * AddLeftIndicationArea register the wave and indicator in this controller's own dictionaries and
 * in the two dictionaries passed to the constructor, which other code shares; Remove and Dispose
 * take them off the plot again. Update draws the whole buffer at the channel's own start and
 * sample rate, then syncs search markers and bandwidth; ZoomUpdate slices the buffer to the
 * visible zoom window and rescales it. ScottPlotFormControl must be set before Add, Update or
 * ZoomUpdate, since each reaches the plot through it.
 */
using GarviMex.Controls.Common;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.ComModel;
using GarviMex.U2.Search;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Control;
using ScottPlot.Plottable;
using Prefix = GarviMex.Core.Tools.Prefix;
using System;
using System.CodeDom;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarviMex.U2
{
    public class AnalogPlotController : IPlotController, IDisposable
    {
        /// <summary>
        /// Both trigger presenters are read from Program.Oscilloscope in the constructor; Update
        /// and ZoomUpdate only use them to decide whether a channel's trace is drawn or replaced by
        /// an empty array.
        /// </summary>
        private TriggerAssistedPrsnt? _TriggerAssistedPrsnt;
        private VisualTriggerPrsnt? _VisualTrigger;
        private FormsPlot _ScottPlotFormControl;
        public PlotDrawType DrawType => PlotDrawType.Analog;
        public bool IsMainForm { get; set; } = false;
        /// <summary>
        /// Each assignment attaches new mouse handlers to the given control. Mouse down sets the
        /// drag flag, and leave or up clears it, so refreshes stop repositioning indicators while
        /// one is being dragged.
        /// </summary>
        public FormsPlot ScottPlotFormControl 
        { 
            get
            {
                return _ScottPlotFormControl;
            }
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

        /// <summary>
        /// The last zoom center and scale passed to ZoomUpdate. The indicator Dragged handler uses
        /// them to map a dragged pixel back to an unzoomed channel position. The defaults 0 and 1
        /// make that mapping the identity before any zoom.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;

        /// <summary>
        /// The first two dictionaries belong to this controller. The two nullable ones are handed
        /// in by the constructor and are also updated by Add, Remove and AddLeftIndicationArea, so
        /// other holders see the same entries.
        /// </summary>
        ConcurrentDictionary<ChannelId, WavePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, WavePlot>();
        ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        ConcurrentDictionary<ChannelId, IPlotBase>? _PlotBaseDictionary = null;
        ConcurrentDictionary<ChannelId, IndicationArea>? _IndicationAreaDictionary = null;

        /// <summary>
        /// Marker plots keyed by the search item key from SearchApp, created and removed only by
        /// UpdateSearch and Dispose.
        /// </summary>
        ConcurrentDictionary<long, MarkerTrianglesPlot> _SearchMarkerPlotDictionary = new ConcurrentDictionary<long, MarkerTrianglesPlot>();

        public AnalogPlotController(
            ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary,
            ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
            _TriggerAssistedPrsnt = Program.Oscilloscope.TriggerAssist;
            _VisualTrigger = Program.Oscilloscope.VisualTrigger;
        }

        /// <summary>
        /// Returns false for a non-analog id or an unknown channel, and true without adding
        /// anything when the channel already has a wave. The presenter is used as an AnalogPrsnt
        /// for its position, scale and prefix.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsAnalog())
            {
                return false;
            }
            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                return true;
            }
            if (!Program.Oscilloscope.TryGetChannel(channelId, out var channelPresenter))
            {
                return false;
            }
            // A 0 by 0 buffer draws nothing until Update or ZoomUpdate supplies samples.
            var plot = ScottPlotFormControl.Plot.AddWave(new double[0, 0], drawLine: true, color: channelPresenter.DrawColor);
            plot.IsPersist = true;
            _WavePlotDictionary.TryAdd(channelId, plot);
            _PlotBaseDictionary.TryAdd(channelId, plot);
            // The axis is reset to this channel's unzoomed position and scale, so the channel
            // added last sets the axis until a refresh resets it for the focused channel.
            ScottPlotFormControl.Plot.ResetChannelParameter((int)(channelPresenter as AnalogPrsnt).PosIndexBymDiv, (channelPresenter as AnalogPrsnt).ScaleBymV, (channelPresenter as AnalogPrsnt).Prefix.ToString(), channelPresenter.Unit, (int)(channelPresenter as AnalogPrsnt).PosIdxPerDiv);
            AddLeftIndicationArea(channelPresenter);
            return true;
        }
        public bool IsExistWave()
        {
            return _WavePlotDictionary.Count > 0;
        }
        /// <summary>
        /// Each dictionary is checked on its own, so a channel registered in only some of them is
        /// still cleaned up. Only the wave and the indicator are taken off the plot; the shared
        /// dictionaries just lose their entries.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId) && _WavePlotDictionary.Remove(channelId, out var plot))
            {
                ScottPlotFormControl.Plot.Remove(plot);
            }
            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var _);
            }
            if (_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out var vlIndicationArea);
                ScottPlotFormControl.Plot.Remove(vlIndicationArea);
            }
            if (_IndicationAreaDictionary.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out var _);
            }
        }
        /// <summary>
        /// Stores the zoom for the drag handler, then for each active channel cuts out the samples
        /// inside the zoom window and remaps them so they are drawn at the zoomed position and
        /// scale.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, Int32 centerX, Double scaleX,Int32 centerY,Double scaleY)
        {
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            // During a soft reset the persistence cache is cleared so traces from before the reset
            // do not stay on screen.
            if (Program.Oscilloscope.IsSoftReset)
            {
                ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }
            foreach (var item in _WavePlotDictionary)
            {
                VLIndicationArea vlIndicationArea = null;
                if (_VLIndicationAreaDictionary.ContainsKey(item.Key))
                {
                    vlIndicationArea = _VLIndicationAreaDictionary[item.Key];
                }
                if (Program.Oscilloscope.TryGetChannel(item.Key,out var channel))
                {
                    AnalogPrsnt analogChannel = channel as AnalogPrsnt;
                    // Wave and indicator visibility follow the channel's Active flag; inactive
                    // channels are skipped and keep their last data.
                    item.Value.IsVisible = channel.Active;
                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.IsVisible = channel.Active;
                    }
                    if (!channel.Active)
                    {
                        continue;
                    }
                    item.Value.Color = analogChannel.DrawColor;
                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.Color = analogChannel.DrawColor;
                        vlIndicationArea.Label = analogChannel.Label;
                    }
                    // Only the focused channel resets the axis. Example: PosIndexBymDiv 400,
                    // centerY 100 and scaleY 2 give axis position (400 - 100) / 2 = 150 and a
                    // per-division scale of twice ScaleBymV.
                    if (item.Key == curFigureFocusId)
                    {
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = true;
                        }
                        ScottPlotFormControl.Plot.ResetChannelParameter(
                            (int)((analogChannel.PosIndexBymDiv - centerY) / scaleY),
                            analogChannel.ScaleBymV * scaleY,
                            analogChannel.Prefix.ToString(),
                            channel.Unit, (int)(channel as AnalogPrsnt).PosIdxPerDiv);
                    }
                    else
                    {
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = false;
                        }
                    }
                    // While the user drags, the indicator keeps the mouse position instead of
                    // being moved back to the channel's stored position.
                    if (vlIndicationArea != null && !_IsDraging)
                    {
                        vlIndicationArea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(((channel.PosIndexBymDiv) - centerY) / scaleY));
                    }
                    if (channel.VuDatabase?.Current != null)
                    {
                        // Buffer columns are samples and rows are separate segments, so sampleLen
                        // is the sample count per row.
                        var sampleLen = channel.VuDatabase.Current.Buffer.GetLength(1);
                        double yPosition = (channel.PosIndexBymDiv - centerY) / scaleY;
                        // The visible window spans centerX plus or minus half of MAX_XPOS_IDX
                        // times scaleX in position units; times ZoomRatio gives sample indexes.
                        // Example: window 400 to 600, ZoomRatio 2 and Start 100 give first = 800 -
                        // 200 - 1 = 599 and last = 1200 - 200 + 1 = 1001, one extra sample on each
                        // side.
                        int first = (int)((centerX - Constants.MAX_XPOS_IDX * scaleX / 2) * channel.VuDatabase.Current.ZoomRatio);
                        int last = (int)((centerX + Constants.MAX_XPOS_IDX * scaleX / 2) * channel.VuDatabase.Current.ZoomRatio);
                        first = (int)(first - channel.VuDatabase.Current.Start * channel.VuDatabase.Current.ZoomRatio) - 1;
                        last = (int)(last - channel.VuDatabase.Current.Start * channel.VuDatabase.Current.ZoomRatio) + 1;
                        item.Value.OffsetX = 0;
                        // When the window needs more samples than a row has, the whole row is
                        // drawn and OffsetX shifts it by the distance from the window's left edge
                        // to Start.
                        if (Math.Abs(last - first) > sampleLen)
                        {
                            first = 0;
                            last = sampleLen;
                            item.Value.OffsetX = channel.VuDatabase.Current.Start - (centerX - Constants.MAX_XPOS_IDX * scaleX / 2);
                        }
                        else
                        {
                            // The window starts before the buffer. OffsetX gets the skipped
                            // samples in position units, and last moves right by the same sample
                            // count. Example: first -11 with ZoomRatio 2 gives OffsetX 5.5, first
                            // 0, last plus 11.
                            if (first < 0)
                            {
                                item.Value.OffsetX = (0 - first) / channel.VuDatabase.Current.ZoomRatio;
                                first = 0;
                                last = (int)(last + item.Value.OffsetX * channel.VuDatabase.Current.ZoomRatio);
                            }
                            // The window runs past the buffer end. OffsetX is reduced by the
                            // overshoot in position units, last is clamped, and first moves by the
                            // new OffsetX in samples.
                            if (last > sampleLen)
                            {
                                item.Value.OffsetX = item.Value.OffsetX + (sampleLen - last) / channel.VuDatabase.Current.ZoomRatio;
                                last = sampleLen;
                                first = (int)(first + item.Value.OffsetX * channel.VuDatabase.Current.ZoomRatio);
                            }
                        }
                        // A final clamp keeps both bounds inside 0 to sampleLen whatever the
                        // shifts above produced.
                        first = first < 0 ? 0 : first;
                        last = last > sampleLen ? sampleLen : last;
                        if (last - first > 0)
                        {
                            // Each value becomes yPosition + (raw - PosIndexBymDiv) / scaleY.
                            // Example: raw 500, PosIndexBymDiv 400, centerY 100, scaleY 2 gives
                            // 150 + 50 = 200.
                            var newValue = new double[channel.VuDatabase.Current.Buffer.GetLength(0), last - first];
                            for (int i = 0; i < channel.VuDatabase.Current.Buffer.GetLength(0); i++)
                            {
                                for (int j = first; j < last; j++)
                                {
                                    newValue[i, j - first] = (double)(yPosition + (channel.VuDatabase.Current.Buffer[i, j] - channel.PosIndexBymDiv) / scaleY);
                                }
                            }
                            // Add trigger switch
                            var visualTtriggerPrsnt = _VisualTrigger.SelectedItems.FirstOrDefault(x => x.Source == item.Key);
                            // The trace is gated only when this channel has an enabled visual
                            // trigger item and both visual trigger and trigger assist are on. A
                            // failed match draws an empty array with the same row count, so the
                            // trace disappears.
                            if (visualTtriggerPrsnt != null && visualTtriggerPrsnt.Enabled && _VisualTrigger.Enabled && _TriggerAssistedPrsnt.Enabled)
                            {
                                if (visualTtriggerPrsnt.Success)
                                {
                                    item.Value.YTs = newValue;
                                }
                                else
                                {
                                    var empty = new double[channel.VuDatabase?.Current.Buffer.GetLength(0) ?? 0, 0];
                                    item.Value.YTs = empty;
                                }
                            }
                            else
                            {
                                item.Value.YTs = newValue;
                            }
                            // OffsetX is turned from position units into screen units, and the
                            // sample rate grows with scaleX to match.
                            item.Value.OffsetX = item.Value.OffsetX / scaleX;
                            item.Value.SampleRate = channel.VuDatabase.Current.ZoomRatio * scaleX;
                            item.Value.YPosition = channel.PosIndexBymDiv;
                        }
                        else
                        {
                            // No samples fall inside the window, so an empty array with the
                            // buffer's row count is drawn, while offset and rate are still
                            // updated.
                            var newValue = new double[channel.VuDatabase.Current.Buffer.GetLength(0), 0];
                            item.Value.YTs = newValue;
                            item.Value.OffsetX = item.Value.OffsetX / scaleX;
                            item.Value.SampleRate = channel.VuDatabase.Current.ZoomRatio * scaleX;
                            item.Value.YPosition = channel.PosIndexBymDiv;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws each active channel's full buffer at its unzoomed position, then refreshes search
        /// markers and the bandwidth rule.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            if (Program.Oscilloscope.IsSoftReset)
            {
                ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }
            foreach (var item in _WavePlotDictionary)
            {
                VLIndicationArea vlIndicationArea = null;
                if (_VLIndicationAreaDictionary.ContainsKey(item.Key))
                {
                    vlIndicationArea = _VLIndicationAreaDictionary[item.Key];
                }
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    AnalogPrsnt analogChannel = channel as AnalogPrsnt;
                    item.Value.IsVisible = channel.Active;
                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.IsVisible = channel.Active;
                    }
                    if (!channel.Active)
                    {
                        continue;
                    }
                    item.Value.Color = analogChannel.DrawColor;
                    if (vlIndicationArea != null)
                    {
                        vlIndicationArea.Color = analogChannel.DrawColor;
                        vlIndicationArea.Label = analogChannel.Label;
                    }
                    if (item.Key == curFigureFocusId)
                    {
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = true;
                        }
                        // Bias is converted to milli units, divided by mV per division and
                        // multiplied by positions per division. Example: Bias 0.5 gives 500,
                        // ScaleBymV 100 gives 5 divisions, PosIdxPerDiv 25 gives 125, so the axis
                        // position is PosIndexBymDiv - 125.
                        double offsetLength = Quantity.ConvertByPrefix(analogChannel.Bias, Prefix.None, Prefix.Milli) / analogChannel.ScaleBymV * (channel as AnalogPrsnt).PosIdxPerDiv;
                        ScottPlotFormControl.Plot.ResetChannelParameter(
                            (int)(analogChannel.PosIndexBymDiv - offsetLength),
                            analogChannel.ScaleBymV,
                            analogChannel.Prefix.ToString(),
                            channel.Unit, (int)(channel as AnalogPrsnt).PosIdxPerDiv);
                    }
                    else
                    {
                        if (vlIndicationArea != null)
                        {
                            vlIndicationArea.IsFocused = false;
                        }
                    }
                    if (vlIndicationArea != null && !_IsDraging)
                    {
                        // The unzoomed position is truncated to a whole index before it is turned
                        // into a pixel.
                        vlIndicationArea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)channel.PosIndexBymDiv));
                    }
                    var timebase = channel.Sampling as TimebasePrsnt;
                    // In file storage mode with DPX data the wave's UPOMax is set to 255; in every
                    // other case its UPOData is cleared.
                    if (timebase != null && timebase.StorageMode == AnaChnlStorageMode.File && analogChannel.WfmDpx != null)
                    {
                        item.Value.UPOMax = 255;
                    }
                    else
                    {
                        item.Value.UPOData = null;
                    }
                    if (channel.VuDatabase?.Current != null)
                    {
                        // Add trigger switch
                        var visualTtriggerPrsnt = _VisualTrigger.SelectedItems.FirstOrDefault(x => x.Source == item.Key);
                        if (visualTtriggerPrsnt != null && visualTtriggerPrsnt.Enabled && _TriggerAssistedPrsnt.Enabled && _VisualTrigger.Enabled)
                        {
                            if (visualTtriggerPrsnt.Success)
                            {
                                item.Value.YTs = channel.VuDatabase.Current.Buffer;
                            }
                            else
                            {
                                var empty = new double[channel.VuDatabase?.Current.Buffer.GetLength(0) ?? 0, 0];
                                item.Value.YTs = empty;
                            }
                        }
                        else
                        {
                            item.Value.YTs = channel.VuDatabase.Current.Buffer;
                        }
                        item.Value.WavePlotRenderType = WavePlotRenderType.Rectangle;
                        item.Value.YPosition = channel.PosIndexBymDiv;
                        // A ZoomRatio of zero or less keeps the previous sample rate.
                        item.Value.SampleRate = channel.VuDatabase.Current.ZoomRatio <= 0 ? item.Value.SampleRate : channel.VuDatabase.Current.ZoomRatio;
                        item.Value.OffsetX = channel.VuDatabase.Current.Start;
                        item.Value.DpxCorrection = channel.VuDatabase.Current.DpxCorrection;
                        // Each buffer row is one spliced segment, so the row count is passed as
                        // the splice count.
                        item.Value.SplicingNumber = channel.VuDatabase.Current.Buffer.GetLength(0);
                    }
                }
            }
            // Search markers and the bandwidth rule are handled after every wave has its new
            // buffer.
            UpdateSearch(curFigureFocusId);
            BandwidthLimit();
        }
        /// <summary>
        /// Only runs when ENABLE_BANDWIDTH is set. With more than two active analog channels, or
        /// two active where exactly one is CH1 or CH2, every AC-coupled channel at bandwidth 0 gets
        /// the second entry of BandWidthNames. The view is used as a DsoForm to reach the channel
        /// presenters.
        /// </summary>
        private void BandwidthLimit()
        {
            if (!Constants.ENABLE_BANDWIDTH)
            {
                return;
            }
            var activeAnalogPrsnt = ((Program.Oscilloscope.View as DsoForm).Presenter.TryGetRange(c => c.Id.IsAnalog())).Where(a => a.Active).ToList();
            var activeAnalogCount = activeAnalogPrsnt.Where((a) => a.Id == ChannelId.CH1 || a.Id == ChannelId.CH2).Count();
            if (activeAnalogPrsnt.Count > 2 || (activeAnalogPrsnt.Count == 2 && activeAnalogCount == 1))
            {
                foreach (AnalogPrsnt item in activeAnalogPrsnt)
                {
                    if (item.Coupling == AnaChnlCoupling.AC && item.Bandwidth == 0)
                    {
                        item.Bandwidth = item.BandWidthNames.ElementAt(1).Item1;
                    }
                }
            }
        }
        /// <summary>
        /// Works on a local copy of SearchApp's items, so changes to that collection during the
        /// pass do not affect it.
        /// </summary>
        private void UpdateSearch(ChannelId curFigureFocusId)
        {
            var searchItems = new ConcurrentDictionary<long, SearchItemPrsnt>();
            foreach (var item in SearchApp.Default.Items)
            {
                searchItems.TryAdd(item.Key, item.Value);
            }
            if (SearchApp.Default.Presenter.Enabled)
            {
                foreach (var item in searchItems)
                {
                    // Every item gets a marker plot on its first pass while search is enabled; the
                    // 1 by 1 array is a placeholder until results are fed in.
                    if (!_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                    {
                        var plot = ScottPlotFormControl.Plot.AddMarkerTriangles(new double[1, 1], color: item.Value.DrawColor, label: item.Value.Name);
                        _SearchMarkerPlotDictionary.TryAdd(item.Key, plot);
                    }
                    // Results are fed only for the focused item whose source channel has a plot
                    // here, using that channel's ZoomRatio and Start so markers line up with the
                    // wave.
                    if (item.Value.Focused && _PlotBaseDictionary.ContainsKey(item.Value.Source))
                    {
                        if (Program.Oscilloscope.TryGetChannel(item.Value.Source, out var channelPresenter))
                            if (channelPresenter.VuDatabase?.Current != null)
                                if (item.Value.SearchTypePrsnt.ResultPack != null)
                                {
                                    _SearchMarkerPlotDictionary[item.Key].YTs = item.Value.SearchTypePrsnt.ResultPack.Value.Item1;
                                    _SearchMarkerPlotDictionary[item.Key].SampleRate = (double)channelPresenter.VuDatabase.Current.ZoomRatio;
                                    _SearchMarkerPlotDictionary[item.Key].OffsetX = channelPresenter.VuDatabase.Current.Start;
                                }
                    }
                    // Unfocused items lose their marker plot, so only focused items keep one once
                    // this loop ends.
                    if (!item.Value.Focused && !_PlotBaseDictionary.ContainsKey(item.Value.Source))
                    {
                        _SearchMarkerPlotDictionary.TryRemove(item.Key,out var plot);
                        if (plot != null)
                            ScottPlotFormControl.Plot.Remove(plot);
                    }
                    if (!item.Value.Focused && _SearchMarkerPlotDictionary.ContainsKey(item.Key))
                    {
                        _SearchMarkerPlotDictionary.TryRemove(item.Key, out var plot);
                        if (plot != null)
                            ScottPlotFormControl.Plot.Remove(plot);
                    }
                }
            }
            else
            {
                // With search disabled, every marker plot belonging to a current item is removed.
                foreach (var item in searchItems)
                {
                    if (_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                    {
                        _SearchMarkerPlotDictionary.TryRemove(item.Key, out var plot);
                        if (plot != null)
                            ScottPlotFormControl.Plot.Remove(plot);
                    }
                }
            }
            // Marker plots whose key is no longer among the search items are removed;
            // ConcurrentDictionary allows removal while it is being enumerated.
            foreach (var item in _SearchMarkerPlotDictionary)
            {
                if (!searchItems.ContainsKey(item.Key))
                {
                    _SearchMarkerPlotDictionary.TryRemove(item);
                    ScottPlotFormControl.Plot.Remove(item.Value);
                }
            }
        }
        /// <summary>
        /// Each dictionary is copied before its plots are removed, then cleared. The shared
        /// dictionaries from the constructor keep their entries.
        /// </summary>
        public void Dispose()
        {
            var searchMarkerPlot = _SearchMarkerPlotDictionary.ToList();
            foreach (var item in searchMarkerPlot)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            var wavePlot = _WavePlotDictionary.ToList();
            foreach (var item in wavePlot)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            var vlindicationareaPlot = _VLIndicationAreaDictionary.ToList();
            foreach (var item in vlindicationareaPlot)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            _SearchMarkerPlotDictionary.Clear();
            _WavePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }
        /// <summary>
        /// Returns without change for a null channel. The indicator is created red, then recolored
        /// to the channel color and registered in both indicator dictionaries. Its six state
        /// bitmaps are built from the channel color brightened by 0.2.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel == null)
            {
                return;
            }
            var plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0);
            var vlindicationarea = ScottPlotFormControl.Plot.AddVLIndicationArea(plotDimensions, color: Color.Red, label: channel.Id.ToString(), name: channel.Id.ToString());
            _VLIndicationAreaDictionary.TryAdd(channel.Id, vlindicationarea);
            _IndicationAreaDictionary.TryAdd(channel.Id, vlindicationarea);
            vlindicationarea.Color = channel.DrawColor;
            vlindicationarea.Name = channel.Id.ToString();
            var imgFactory = new IndicatorImgFactory(ChannelId.CH1, ChannelId.PreC1);
            vlindicationarea.UnFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.FullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.DownBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.DownFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.UpBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.UpFullBitmap = imgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2));
            // Maps the dragged pixel back to an axis unit and undoes the zoom, the reverse of the
            // ZoomUpdate mapping. Example: unit 150, _ScaleY 2 and _CenterY 100 give
            // PosIndexBymDiv 400.
            vlindicationarea.Dragged += (sender, e) =>
            {
                channel.PosIndexBymDiv = ((ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)vlindicationarea.GetIndicationValue())) * _ScaleY + _CenterY);
            };
            // Pressing an indicator makes its channel the focused channel, which the next refresh
            // uses to reset the axis.
            vlindicationarea.MouseDown += (sender, e) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
        }
        /// <summary>
        /// Set by the handlers attached in the ScottPlotFormControl setter and read by both refresh
        /// methods.
        /// </summary>
        private bool _IsDraging = false;
    }
}
