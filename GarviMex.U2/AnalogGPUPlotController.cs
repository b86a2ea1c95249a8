/*
 * Drives a GPU-rendered oscilloscope view of the analog channels. Each added channel gets a
 * waveform plot and a companion reference plot, which it keeps in its own dictionaries and in a
 * plot map shared with the caller. On every refresh it pushes the newest waveform blocks, colors,
 * labels, offsets and axis settings into those plots. Update runs UpdateDso, then UpdateUPO, then
 * UpdateSearch; ZoomUpdate first stores the zoom center and scale, then feeds zoomed blocks and
 * refreshes the search markers. Waveform blocks are read under UpdateVuTask.VuLocker and converted
 * after the lock is released, and ScottPlotFormControl must be assigned before Add, Remove, the
 * updates or Dispose are called.
 */
using EventBus;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.MathExt;
using GarviMex.UserControls;
using Veldrid;
using Veldrid.Common;
using Veldrid.Common.VeldridRender;
using Veldrid.Windows.Winform;
using GarviMex.U2.Search;
using System.Drawing;
using System.Linq;
using Veldrid.Common.Plot;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ScottPlot.Plottable;

namespace GarviMex.U2
{
    /// <summary>
    /// Implements IGPUPlotController for the analog draw type; Dispose takes the waveform plots and
    /// the UPO plot off the control's series and disposes them.
    /// </summary>
    public class AnalogGPUPlotController : IGPUPlotController, IDisposable
    {
        #region Field
        /// <summary>
        /// Built in the ScottPlotFormControl setter with one color slot per analog channel;
        /// UpdateUPO decides its visibility each refresh, and Remove hides it once no waveform plot
        /// is left.
        /// </summary>
        private Plot.UPOPlot _UPOPlot;

        /// <summary>
        /// One AnalogPlot per analog channel, filled by Add; every update loop walks this
        /// dictionary, so a channel that is not in it gets no data and no axis changes.
        /// </summary>
        private ConcurrentDictionary<ChannelId, AnalogPlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, AnalogPlot>();

        /// <summary>
        /// Y axis of the first LineAxis on the control, looked up the first time a focused channel
        /// is updated and then reused; its step, unit and color follow the focused channel.
        /// </summary>
        private LineAxisConfig _VerticalAxis;

        /// <summary>
        /// Last zoom center and scale from ZoomUpdate; UpdateSearch maps hits into the zoom window
        /// with _CenterX and _ScaleX, and the cursor drag handler uses _ScaleY and _CenterY to turn
        /// a dragged Y back into a channel position; the defaults of 0 and 1 give an identity
        /// mapping before the first zoom.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1.0;
        private int _CenterY = 0;
        private double _ScaleY = 1.0;
        /// <summary>
        /// Set by ZoomUpdate when the horizontal scale differs from the previous call, and passed
        /// to UpdateSearch as isUpdateScaleX.
        /// </summary>
        private bool _UpdateSearchOffset = false;

        //Trigger Assisted Presenter
        private TriggerAssistedPrsnt _TriggerAssistedPrsnt;

        //Visual Trigger Presenter
        private VisualTriggerPrsnt _VisualTrigger;

        /// <summary>
        /// Per-channel reference plot, created in Add next to the waveform plot; UpdateDso shows it
        /// only when reference display is on and the block has a second row.
        /// </summary>
        private ConcurrentDictionary<ChannelId, AnalogPlot> _RefPlotDictionary = new ConcurrentDictionary<ChannelId, AnalogPlot>();

        /// <summary>
        /// Search marker plots keyed by the search item key; UpdateSearch creates, moves, reorders
        /// and removes them, and it drops any key that is no longer in SearchApp.Default.Items.
        /// </summary>
        private ConcurrentDictionary<long, TrianglePlot> _SearchMarkerPlotDictionary = new ConcurrentDictionary<long, TrianglePlot>();
        #endregion
        #region Property
        public PlotDrawType DrawType => PlotDrawType.Analog;
        private VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// The UPO plot is built only on the first assignment, from that control's Content, and is
        /// added to its series; the mouse handlers keep _IsDraging true between a press and a
        /// release or leave.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;

                if (_UPOPlot == null)
                {
                    // The UPO plot is sized UPO_WIDTH by UPO_HEIGHT and gets one entry per analog
                    // channel, matching the colors array that UpdateUPO fills.
                    _UPOPlot = new Plot.UPOPlot(_ScottPlotFormControl.Content, Constants.UPO_WIDTH, Constants.UPO_HEIGHT, ChannelIdExt.AnaChnlNum);
                    _ScottPlotFormControl.Series.Add(_UPOPlot);
                }

                _ScottPlotFormControl.MouseDown += (object sender, MouseEventArgs e) => { _IsDraging = true; };
                _ScottPlotFormControl.MouseLeave += (object sender, EventArgs e) => { _IsDraging = false; };
                _ScottPlotFormControl.MouseUp += (object sender, MouseEventArgs e) => { _IsDraging = false; };
            }
        }
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Supplied by the caller and shared with it: Add inserts the waveform plot and Remove
        /// deletes it, and UpdateSearch checks it to see whether a search source channel has a plot
        /// here.
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;

        #endregion
        #region add/remove trace
        /// <summary>
        /// Builds the cursor indicator bitmaps for the channel range M1 to M8.
        /// </summary>
        private IndicatorImgFactory _ImgFactory = new IndicatorImgFactory(ChannelId.M1, ChannelId.M8);
        /// <summary>
        /// Keeps the shared plot map and takes the trigger-assist and visual-trigger presenters
        /// from Program.Oscilloscope, which UpdateDso later reads for each channel.
        /// </summary>
        public AnalogGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _TriggerAssistedPrsnt = Program.Oscilloscope.TriggerAssist;
            _VisualTrigger = Program.Oscilloscope.VisualTrigger;
        }
        /// <summary>
        /// Returns false for a non-analog channel or one that Program.Oscilloscope cannot find, and
        /// true without creating anything if the channel is already added, so repeated calls never
        /// stack duplicate plots.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsAnalog()) return false;
            if (_WavePlotDictionary.ContainsKey(channelId)) return true;

            IChnlPrsnt channel;
            if (Program.Oscilloscope.TryGetChannel(channelId, out channel))
            {
                // The point capacity is 1.5 times CHNL_DATA_NUM, and the frame count is the
                // default segment span, which lets segment mode stack several rows.
                var tmpLinePlot = new Plot.AnalogPlot(
                    ScottPlotFormControl.Content,
                    (uint)(Constants.CHNL_DATA_NUM * 1.5),
                    (uint)Constants.SEGMENT_FRAME_SPAN_COUNT_DEFAULT,
                    1000, 200
                    );
                tmpLinePlot.Tag = channelId;
                tmpLinePlot.Label = channelId.ToString();
                // Places the label at x 200, 10 units below the channel's vertical position; the
                // update loops move it again only while the label text is empty.
                tmpLinePlot.LabelPlot.TextLocal = new PointF(200, (float)channel.PosIndexBymDiv - 10);
                // Clamps the trace offset into the visible range and picks the cursor icon
                // whenever the offset changes.
                tmpLinePlot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;

                tmpLinePlot.FontSize = 12;
                tmpLinePlot.Color = channel.DrawColor;
                tmpLinePlot.LineStyle = Plot.LineStyle.Antialias;
                tmpLinePlot.CursorLineStyle = Plot.CursorLineStyle.DashLine;

                #region Load Cursors

                // The six cursor images must keep this order, because
                // LinePlot_VerticalOffsetChanged selects them by index: 0 and 1 for right, 2 and 3
                // for down, 4 and 5 for up, each as plain then focused; all use the channel color
                // with brightness factor 0.2.
                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));
                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));
                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));
                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));

                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));
                tmpLinePlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2))));

                // Starts with the plain right-pointing cursor that is used while the trace lies
                // inside the range.
                tmpLinePlot.CursorIndex = 0;
                #endregion

                ScottPlotFormControl.Series.Add(tmpLinePlot);

                // TryAdd keeps an existing entry, so a plot already in either dictionary for this
                // channel is not replaced.
                _WavePlotDictionary.TryAdd(channelId, tmpLinePlot);

                _PlotBaseDictionary.TryAdd(channelId, tmpLinePlot);

                // Hooks cursor drag and press events so that the user can move and focus the
                // channel.
                AddLeftIndicationArea(channel, tmpLinePlot);

                // Every added channel also gets a reference plot, which stays hidden until
                // UpdateDso finds a second buffer row while reference display is on.
                var refLinePlot = CreateRefPlot(channel);
                ScottPlotFormControl.Series.Add(refLinePlot);
                _RefPlotDictionary.TryAdd(channelId, refLinePlot);

                return true;
            }
            else return false;
        }
        /// <summary>
        /// Built like a waveform plot but with a fixed blue color and an empty label, with no
        /// cursor images, no offset-changed handler, and no entry in the shared plot map.
        /// </summary>
        private Plot.AnalogPlot CreateRefPlot(IChnlPrsnt channel)
        {
            var tmpLinePlot = new Plot.AnalogPlot(
                    ScottPlotFormControl.Content, 
                    (uint)(Constants.CHNL_DATA_NUM * 1.5),
                    2, //REF条数上限为2
                    1000, 200);
            tmpLinePlot.Tag = channel.Id;
            tmpLinePlot.FontSize = 12;
            tmpLinePlot.Color = Color.Blue;
            tmpLinePlot.LineStyle = Plot.LineStyle.Antialias;
            tmpLinePlot.Label = "";

            return tmpLinePlot;
        }
        /// <summary>
        /// Keeps the trace offset inside LineRange by pulling it back half a cursor height from the
        /// edge and then picks the cursor image. Example: MaxY 400 and a cursor 60 high give 30, so
        /// an offset of 500 becomes 370 with index 5 when focused or 4 when not. Both update loops
        /// also call it directly so that the icon follows focus changes.
        /// </summary>
        private void LinePlot_VerticalOffsetChanged(object? sender, float e)
        {
            // Only waveform plots subscribe to this handler, and the update loops pass waveform
            // plots, so the sender is always an AnalogPlot here.
            var tmpLinePlot = sender as Plot.AnalogPlot;
            if (e > tmpLinePlot.LineRange.MaxY)
            {
                // Uses half the cursor's virtual height so that the whole icon stays inside the
                // range instead of being cut at the edge.
                var cursorVirtualHeight = ((tmpLinePlot.Cursors[0] as CursorPlot)!).GetVirtualSize().Y / 2;
                // If half a cursor is taller than the range top, a quarter of MaxY is used
                // instead; for MaxY 40 and a half-height of 60, the inset becomes 10.
                cursorVirtualHeight = cursorVirtualHeight > tmpLinePlot.LineRange.MaxY ? tmpLinePlot.LineRange.MaxY / 4 : cursorVirtualHeight;
                tmpLinePlot.VerticalOffset = tmpLinePlot.LineRange.MaxY - cursorVirtualHeight;

                // Up-arrow images (4 and 5) show that the trace sits above the visible range.
                tmpLinePlot.CursorIndex = (tmpLinePlot.IsFocused ? 5 : 4);
            }
            else if (e < tmpLinePlot.LineRange.MinY)
            {
                var cursorVirtualHeight = ((tmpLinePlot.Cursors[0] as CursorPlot)!).GetVirtualSize().Y / 2;
                cursorVirtualHeight = cursorVirtualHeight > tmpLinePlot.LineRange.MaxY ? tmpLinePlot.LineRange.MaxY / 4 : cursorVirtualHeight;
                tmpLinePlot.VerticalOffset = tmpLinePlot.LineRange.MinY + cursorVirtualHeight;

                // Down-arrow images (2 and 3) show that the trace sits below the visible range.
                tmpLinePlot.CursorIndex = (tmpLinePlot.IsFocused ? 3 : 2);
            }
            else
            {
                // Inside the range, the plain right cursor is shown (1 when focused, 0 when not).
                tmpLinePlot.CursorIndex = (tmpLinePlot.IsFocused ? 1 : 0);
            }
        }
        public bool IsExistWave()
        {
            return _WavePlotDictionary.Count > 0;
        }
        /// <summary>
        /// Removes and disposes the channel's waveform and reference plots, hides the UPO plot when
        /// no waveform remains, and deletes the channel from the shared map; each step first checks
        /// that its key is present.
        /// </summary>
        public void Remove(ChannelId channelId)
        {

            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                // Remove with an out value returns false if the entry disappeared after the
                // ContainsKey check, so the plot is then neither removed from the series nor
                // disposed a second time.
                if (_WavePlotDictionary.Remove(channelId, out var item))
                {
                    ScottPlotFormControl.Series.Remove(item);
                    item?.Dispose();
                }
            }
            if (_RefPlotDictionary.ContainsKey(channelId))
            {
                if (_RefPlotDictionary.Remove(channelId, out var item))
                {
                    ScottPlotFormControl.Series.Remove(item);
                    item?.Dispose();
                }
            }

            if (_WavePlotDictionary.Count == 0)
            {
                // UpdateUPO can show the plot again on the next refresh if its storage-mode and
                // data conditions hold.
                _UPOPlot.Visibily = false;
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var outPlot);
            }
        }
        #endregion

        #region Update Data
        /// <summary>
        /// Zoom-window refresh: it stores center and scale, reads each channel's ZoomVuDatabase
        /// block, and draws it with vertical offsets divided by scaleY. A soft reset clears every
        /// AnalogPlot cache and arms a counter of 10, so caches are cleared on that call and on
        /// each of the next 10 calls, 11 in all.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            // Compared before _ScaleX is overwritten, so the flag reflects a change from the
            // previous zoom only.
            _UpdateSearchOffset = scaleX != _ScaleX;

            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;

            if (isSoftReset || _ZoomClearCacheCount > 0)
            {
                // Clears the cache of every AnalogPlot in the series, reference plots included;
                // ToList takes a snapshot of the matching series first.
                ScottPlotFormControl.Series.Where(x => x is Plot.AnalogPlot).Cast<Plot.AnalogPlot>().ToList().ForEach(x => x.ClearCache());
                if (isSoftReset)
                {
                    _ZoomClearCacheCount = 10;
                }
                else
                {
                    _ZoomClearCacheCount--;
                }
            }

            ConcurrentDictionary<ChannelId, WfmVuBlock> dataCache = new ConcurrentDictionary<ChannelId, WfmVuBlock>();
            // Only the block references are taken under the shared VuLocker; the costly conversion
            // to float arrays happens after the lock is released.
            lock (UpdateVuTask.VuLocker)
            {
                foreach (var item in _WavePlotDictionary)
                {
                    IChnlPrsnt channel;
                    if (Program.Oscilloscope.TryGetChannel(item.Key, out channel))
                    {
                        AnalogPrsnt ansChannel = channel as AnalogPrsnt;
                        // A missing zoom database or current block is stored as null, and the
                        // drawing loop treats that as no data.
                        WfmVuBlock vu = ansChannel!.ZoomVuDatabase?.Current;
                        dataCache.TryAdd(item.Key, vu);
                    }
                }
            }

            foreach (var item in _WavePlotDictionary)
            {
                IChnlPrsnt channel;
                if (Program.Oscilloscope.TryGetChannel(item.Key, out channel))
                {
                    AnalogPrsnt ansChannel = channel as AnalogPrsnt;
                    // Inactive channels are hidden and skipped, so they keep their last points and
                    // settings.
                    item.Value.Visibily = channel.Active;

                    if (!channel.Active)
                    {
                        continue;
                    }

                    //Apply Colors

                    item.Value.Color = ansChannel!.DrawColor;
                    item.Value.Label = ansChannel!.Label;
                    item.Value.LabelVisibility = ansChannel.LabelVisibility;
                    // Values are scaled by the zoom factor; UpdateDso sets this back to 1 on the
                    // same plot objects.
                    item.Value.ValueScale = (float)(scaleY);

                    if (string.IsNullOrEmpty(item.Value.Label))
                    {
                        item.Value.LabelPlot.TextLocal = new PointF(200, (float)channel.PosIndexBymDiv - 10);
                    }
                    #region Apply axis
                    if (item.Key == curFigureFocusId)
                    {
                        item.Value.IsFocused = true;
                        // Called with the unchanged offset only to switch the cursor image to its
                        // focused variant.
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);

                        if (_VerticalAxis == null) _VerticalAxis = (ScottPlotFormControl.Axes.First(x => x is Plot.LineAxis) as Plot.LineAxis)!.YAxis;
                        // The label step is volts per division times the zoom factor; for example,
                        // a ScaleBymV of 500 at scaleY 2 gives a step of 1.
                        _VerticalAxis.LableStep = ansChannel.ScaleBymV / 1000 * scaleY;
                        _VerticalAxis.Unit = "V";
                        _VerticalAxis.Decimal = 2;
                        _VerticalAxis.Color = ansChannel.DrawColor;
                    }
                    else
                    {
                        item.Value.IsFocused = false;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                    }
                    #endregion

                    //Apply IChnlPrsnt
                    WfmVuBlock block = null;
                    if (dataCache.ContainsKey(item.Key))
                    {
                        block = dataCache[item.Key];
                    }
                    if (block != null)
                    {
                        uint len = (uint)block.Buffer.Length;
                        len = len < 0 ? 0 : len;

                        // Points per row are the total elements divided by the row count; a 2 by
                        // 1000 buffer gives 2000 / 2 = 1000.
                        item.Value.DrawLength = block.Buffer.Length / block.Buffer.GetLength(0);
                        // Enumerating a two-dimensional array goes row by row, so every segment
                        // row is flattened end to end in order.
                        item.Value.Points = block.Buffer.Cast<double>().Select(x => (float)x).ToArray();
                        item.Value.HorizontalOffset = (float)(block.Start);

                        item.Value.SampleRate = (float)block.ZoomRatio;
                        // Maps the channel position into the zoomed view; a position of 300 with
                        // centerY 100 and scaleY 2 gives 100.
                        var newOffset = ((double)channel.PosIndexBymDiv - centerY) / scaleY;
                        item.Value.VerticalOffset = (float)(newOffset);

                        if (item.Value.IsFocused)
                        {
                            (_ScottPlotFormControl.Axes[0] as Plot.LineAxis).YAxis.PointOffset = (float)(newOffset);
                        }

                        // Shifts sample values by the same amount the zoom center moves the
                        // channel position.
                        item.Value.ValueOffset = (float)(-(centerY) / scaleY);
                        item.Value.SkipCount = 0;
                    }
                    else
                    {
                        // Without a block, the offset still follows the zoom and the points are
                        // cleared, but DrawLength is reset only in Auto trigger mode and otherwise
                        // keeps its previous value.
                        item.Value.VerticalOffset = (float)((channel.PosIndexBymDiv - centerY) / scaleY);
                        item.Value.Points = Array.Empty<float>();
                        if (TriggerPrsnt.Mode == TriggerMode.Auto) item.Value.DrawLength = 0;
                    }
                }

                // Reached by active channels and by channels that TryGetChannel did not find; the
                // continue for inactive channels skips this line.
                item.Value.NoDataVisibily = false;

            }

            // isZoom is true here, so marker positions are mapped into the zoom window, and the
            // scale flag tells UpdateSearch whether the horizontal zoom changed.
            UpdateSearch(curFigureFocusId, true, _UpdateSearchOffset);
        }
        /// <summary>
        /// The order matters: UpdateUPO can blank the traces that UpdateDso has just filled, and
        /// the search markers are placed last; the method always returns true.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            UpdateDso(curFigureFocusId, isSoftReset);
            UpdateUPO();
            UpdateSearch(curFigureFocusId, false, false);
            return true;
        }
        /// <summary>
        /// Main-window refresh: it reads each channel's VuDatabase block, applies colors, focus and
        /// the vertical axis, sets the stacking mode, splits off a reference row when enabled, and
        /// fills the waveform and reference plots.
        /// </summary>
        private void UpdateDso(ChannelId curFigureFocusId, bool isSoftReset)
        {
            if (isSoftReset)
            {
                // A soft reset clears the caches of both the AnalogPlot and the SpectAreaBarPlot
                // series, unlike ZoomUpdate, which clears only AnalogPlot caches.
                ScottPlotFormControl.Series.Where(x => x is Plot.AnalogPlot).Cast<Plot.AnalogPlot>().ToList().ForEach(x => x.ClearCache());
                ScottPlotFormControl.Series.Where(x => x is Plot.SpectAreaBarPlot).Cast<Plot.SpectAreaBarPlot>().ToList().ForEach(x => x.ClearCache());
            }

            //Update PlotDictionary
            ConcurrentDictionary<ChannelId, WfmVuBlock> dataCache = new ConcurrentDictionary<ChannelId, WfmVuBlock>();
            // The same snapshot-under-lock step as in ZoomUpdate, but it reads the main VuDatabase
            // instead of the zoom database.
            lock (UpdateVuTask.VuLocker)
            {
                foreach (var item in _WavePlotDictionary)
                {
                    IChnlPrsnt channel;
                    if (Program.Oscilloscope.TryGetChannel(item.Key, out channel))
                    {
                        WfmVuBlock vu = channel.VuDatabase?.Current;
                        dataCache.TryAdd(item.Key, vu);
                    }
                }
            }

            foreach (var item in _WavePlotDictionary)
            {
                IChnlPrsnt channel;
                if (Program.Oscilloscope.TryGetChannel(item.Key, out channel))
                {
                    AnalogPrsnt ansChannel = channel as AnalogPrsnt;
                    item.Value.Visibily = channel.Active;

                    if (!channel.Active)
                    {
                        continue;
                    }

                    //applyColor
                    item.Value.LabelVisibility = ansChannel!.LabelVisibility;
                    item.Value.Color = ansChannel!.DrawColor;
                    item.Value.Label = ansChannel!.Label;

                    if (string.IsNullOrEmpty(item.Value.Label))
                    {
                        item.Value.LabelPlot.TextLocal = new PointF(200, (float)channel.PosIndexBymDiv - 10);
                    }

                    #region Apply axis
                    if (item.Key == curFigureFocusId)
                    {
                        item.Value.IsFocused = true;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);

                        if (_VerticalAxis == null) _VerticalAxis = (ScottPlotFormControl.Axes.First(x => x is Plot.LineAxis) as Plot.LineAxis)!.YAxis;
                        // Without zoom, the step is the plain scale divided by 1000; the unit
                        // comes from the channel, and the axis origin follows the channel
                        // position.
                        _VerticalAxis.LableStep = ansChannel.ScaleBymV / 1000;
                        _VerticalAxis.Unit = ansChannel.Unit;
                        _VerticalAxis.Decimal = 2;
                        _VerticalAxis.PointOffset = (float)channel.PosIndexBymDiv;
                        _VerticalAxis.Visibily = true;
                        _VerticalAxis.Color = ansChannel.DrawColor;
                    }
                    else
                    {
                        item.Value.IsFocused = false;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                    }
                    #endregion

                    #region Apply render mode
                    // DOTS and WIDGETH turn stacking off, SEGMENT stacks with offsets of 5 and 5,
                    // DESSERT stacks with a Y offset of 5 and an X offset of 0, and WIDGETV draws
                    // rows in parallel; any other render type leaves the previous mode.
                    switch (Program.Oscilloscope.Timebase.RenderType)
                    {
                        case PlotRenderType.DOTS: item.Value.StackConfig.StackingMode = LineRender.StackingMode.Off; break;
                        case PlotRenderType.SEGMENT: item.Value.StackConfig.StackingMode = LineRender.StackingMode.Stacking; (item.Value).StackConfig.YOffset = 5; (item.Value).StackConfig.XOffset = 5; break;
                        case PlotRenderType.DESSERT: item.Value.StackConfig.StackingMode = LineRender.StackingMode.Stacking; (item.Value).StackConfig.YOffset = 5; (item.Value).StackConfig.XOffset = 0; break;
                        case PlotRenderType.WIDGETH: item.Value.StackConfig.StackingMode = LineRender.StackingMode.Off; break;
                        case PlotRenderType.WIDGETV: item.Value.StackConfig.StackingMode = LineRender.StackingMode.Parallel; break;
                    }

                    // When segment mode is off, stacking is turned off whatever the render type.
                    if (!Program.Oscilloscope.Timebase.SegmentActive)
                    {
                        item.Value.StackConfig.StackingMode = LineRender.StackingMode.Off;
                    }
                    #endregion
                    // Resets the zoom value scale that ZoomUpdate may have set on the same plot.
                    item.Value.ValueScale = 1;

                    WfmVuBlock block = null;

                    if (dataCache.ContainsKey(item.Key))
                    {
                        block = dataCache[item.Key];
                    }

                    if (block != null)
                    {

                        double[,] tmpBuffer = new double[0, 0];
                        // With reference display on, the main trace gets the sub-matrix that
                        // SubMatrix builds from row arguments 0 and 1 and all columns, and row 1
                        // goes to the reference plot below; otherwise every row is drawn.
                        if (Program.Oscilloscope.Timebase.RefActive)
                        {
                            tmpBuffer = MathExt.Matrix.SubMatrix(block.Buffer, 0, 1, 0, block.Buffer.GetLength(1));
                        }
                        else
                        {
                            tmpBuffer = block.Buffer;
                        }

                        int len = tmpBuffer.Length;
                        len = len < 0 ? 0 : len;

                        item.Value.SegementActive = Program.Oscilloscope.Timebase.SegmentActive;
                        item.Value.SampleRate = (float)block!.ZoomRatio;
                        item.Value.HorizontalOffset = (float)(block.Start);
                        item.Value.VerticalOffset = (float)channel.PosIndexBymDiv;
                        // Points per row of the chosen buffer, calculated the same way as in
                        // ZoomUpdate.
                        item.Value.DrawLength = len / tmpBuffer.GetLength(0);
                        item.Value.SkipCount = 0;

                        var visualItem = _VisualTrigger.SelectedItems.FirstOrDefault(ip => ip.Source == item.Key);
                        // When this source has an enabled visual trigger item and both trigger
                        // assist and visual trigger are on, the buffer is converted directly;
                        // otherwise an empty buffer becomes Array.Empty.
                        if (visualItem != null && visualItem.Enabled && _TriggerAssistedPrsnt.Enabled && _VisualTrigger.Enabled)
                        {
                            item.Value.Points = tmpBuffer.Cast<double>().Select(x => (float)x).ToArray();
                        }
                        else
                        {
                            item.Value.Points = tmpBuffer.Length > 0 ? tmpBuffer.Cast<double>().Select(x => (float)x).ToArray() : Array.Empty<float>();
                        }

                        if (_RefPlotDictionary.TryGetValue(item.Key, out var refPlot))
                        {
                            refPlot.LabelVisibility = false;
                            var totalRef = block.Buffer.GetLength(0);
                            // The reference row is shown only when reference display is on and the
                            // block has at least two rows; otherwise the reference plot is hidden.
                            if (Program.Oscilloscope.Timebase.RefActive && totalRef >= 2)
                            {
                                var tmpRefBuffer = new double[1, block.Buffer.GetLength(1)];
                                // A two-dimensional array is stored row-major in one block, so
                                // copying from element [1,0] for columns times 8 bytes takes
                                // exactly row 1; 1000 columns means 8000 bytes.
                                Unsafe.CopyBlock(ref Unsafe.As<double, byte>(ref tmpRefBuffer[0, 0]), ref Unsafe.As<double, byte>(ref block.Buffer[1, 0]), (uint)(Unsafe.SizeOf<double>() * block.Buffer.GetLength(1)));

                                refPlot.SampleRate = (float)block!.ZoomRatio;
                                refPlot.HorizontalOffset = (float)(block.Start);
                                refPlot.VerticalOffset = (float)channel.PosIndexBymDiv;
                                // The temporary buffer has one row, so this is its column count.
                                refPlot.DrawLength = tmpRefBuffer.Length / tmpRefBuffer.GetLength(0);
                                refPlot.SkipCount = 0;
                                refPlot.Points = tmpRefBuffer.Cast<double>().Select(x => (float)x).ToArray();
                                refPlot.Visibily = true;
                            }
                            else
                            {
                                refPlot.Visibily = false;
                            }
                        }
                    }
                    else
                    {
                        // Without a block, both plots lose their points, but the reference plot's
                        // visibility is left unchanged.
                        item.Value.VerticalOffset = (float)channel.PosIndexBymDiv;
                        item.Value.Points = Array.Empty<float>();
                        if (_RefPlotDictionary.TryGetValue(item.Key, out var refPlot))
                        {
                            refPlot.Points = Array.Empty<float>();
                            refPlot.NoDataVisibily = false;
                        }
                        if (TriggerPrsnt.Mode == TriggerMode.Auto) item.Value.DrawLength = 0;
                    }
                }

                // Reached only by the same channels as the matching line in ZoomUpdate.
                item.Value.NoDataVisibily = false;

            }
        }
        /// <summary>
        /// Shows the UPO image only outside segment mode and in UPO storage mode, and takes its DPX
        /// bytes and hit range from channel M1 only. When that image is drawn with ENABLE_DEBUG
        /// off, or when one sample period is longer than the timebase scale, the waveform traces
        /// are blanked.
        /// </summary>
        private void UpdateUPO()
        {
            if (Program.Oscilloscope.Timebase.SegmentActive || Program.Oscilloscope.Timebase.StorageMode != AnaChnlStorageMode.UPO)
            {
                _UPOPlot.Visibily = false;
            }
            else
            {
                // glpObject records that M1 was found, so the sample-period check below has a
                // channel to read.
                bool glpObject = false;
                bool glpProperty = true;

                var flag = false;
                if (Program.Oscilloscope.TryGetChannel(ChannelId.M1, out IChnlPrsnt channel))
                {
                    AnalogPrsnt ansChannel = channel as AnalogPrsnt;
                    byte[] dpx = ansChannel.WfmDpx;
                    glpObject = true;

                    if (channel.Sampling is TimebasePrsnt timebase &&
                    timebase.StorageMode == AnaChnlStorageMode.UPO &&
                    ansChannel.WfmDpx != null)
                    {
                        // An empty DPX buffer hides the image and leaves the traces untouched.
                        if (dpx.Length == 0)
                        {
                            _UPOPlot.Visibily = false;
                            flag = false;
                        }
                        else
                        {
                            Color[] colors = new Color[ChannelIdExt.AnaChnlNum];
                            // Colors are indexed by the offset from M1, so M1 goes to slot 0; a
                            // channel that is not found keeps the default Color.
                            for (ChannelId id = ChannelIdExt.MinAChId; id <= ChannelIdExt.MaxAChId; id++)
                            {
                                if (Program.Oscilloscope.TryGetChannel(id, out IChnlPrsnt colorChannel))
                                {
                                    colors[id - ChannelId.M1] = colorChannel.DrawColor;
                                }
                            }
                            _UPOPlot.Visibily = true;
                            _UPOPlot.Colors = colors;
                            _UPOPlot.MinValue = (int)ansChannel.MainWinMinHitTimes;
                            _UPOPlot.MaxValue = (int)ansChannel.MainWinMaxHitTimes;

                            _UPOPlot.ChOnCount = ansChannel.DpxChOnCount;
                            // With one channel, only the first index is used; otherwise the two
                            // indexes are sorted so ChIndex1 is the smaller, and 3 and 1 become 1
                            // and 3.
                            if (_UPOPlot.ChOnCount == 1)
                            {
                                _UPOPlot.ChIndex1 = ansChannel.DpxChIndex1;
                            }
                            else
                            {
                                _UPOPlot.ChIndex1 = Math.Min(ansChannel.DpxChIndex1, ansChannel.DpxChIndex2);
                                _UPOPlot.ChIndex2 = Math.Max(ansChannel.DpxChIndex1, ansChannel.DpxChIndex2);
                            }

                            // Width scaled by DpxCorrection but capped at UPO_WIDTH: a factor of
                            // 0.5 gives half the width, and anything at or above 1 gives the full
                            // width.
                            _UPOPlot.DrawWidth = (int)Math.Min(Constants.UPO_WIDTH, Constants.UPO_WIDTH * ansChannel.DpxCorrection);
                            // dpx[0] exists because the empty case was handled above; the
                            // reference and length hand the whole byte buffer to the plot.
                            _UPOPlot.SetData(ref dpx[0], (uint)dpx.Length);

                            flag = true;
                        }
                    }
                    else
                    {
                        // With no DPX buffer, the image is hidden only when the timebase is not in
                        // UPO mode; in UPO mode it keeps its previous visibility.
                        if (channel.Sampling is TimebasePrsnt timebase1 && timebase1.StorageMode != AnaChnlStorageMode.UPO)
                        {
                            _UPOPlot.Visibily = false;
                        }
                    }
                }

                glpProperty = true;
                if (glpObject)
                {
                    AnalogPrsnt ansChannel = channel as AnalogPrsnt;
                    var anaChanlSampling = channel.Sampling as TimebasePrsnt;
                    if (anaChanlSampling != null)
                    {
                        // Seconds per sample, compared with the scale converted from microseconds;
                        // a rate of 1000 gives 0.001 s, which exceeds a 100 µs scale (0.0001 s),
                        // so glpProperty becomes false.
                        var timebaseUnitTime = 1 / anaChanlSampling!.AnalogSamplingRate;

                        if (timebaseUnitTime > anaChanlSampling.ScaleByus * (double)1e-6)
                            glpProperty = false;
                    }
                }

                foreach (var item in _WavePlotDictionary)
                {
                    IChnlPrsnt eachChannel;
                    if (Program.Oscilloscope.TryGetChannel(item.Key, out eachChannel))
                    {
                        // Traces are emptied when the UPO image was drawn and debug is off, or
                        // when the sample period exceeds the scale, whatever the flag value.
                        if ((flag && !Constants.ENABLE_DEBUG) || !glpProperty)
                        {
                            item.Value.DrawLength = 0;
                            item.Value.Points = Array.Empty<float>();
                            item.Value.NoDataVisibily = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Set true on mouse down over the control and false on mouse up or mouse leave.
        /// </summary>
        private bool _IsDraging = false;
        /// <summary>
        /// Counts the remaining zoom refreshes that still clear plot caches after a soft reset.
        /// </summary>
        private int _ZoomClearCacheCount = 0;
        /// <summary>
        /// Syncs the triangle search markers with SearchApp items: it creates markers for active
        /// items, computes their positions and the highlighted frame, removes markers for inactive,
        /// hidden or vanished items, and raises the focused marker to the top Z order. Any
        /// exception is logged through EventBroker and not rethrown.
        /// </summary>
        private void UpdateSearch(ChannelId curFigureFocusId, bool isZoom = false, bool isUpdateScaleX = false)
        {
            try
            {
                if (SearchApp.Default.Presenter == null)
                {
                    return;
                }

                // Copies the current items into a local dictionary so that the loops below work on
                // one fixed set of keys.
                ConcurrentDictionary<long, SearchItemPrsnt> enableItems = new ConcurrentDictionary<long, SearchItemPrsnt>();
                bool isPostionChanged = isUpdateScaleX;
                foreach (var outitem in SearchApp.Default.Items)
                {
                    enableItems.TryAdd(outitem.Key, outitem.Value);
                }

                // Markers are kept only while search is enabled or item presenters exist;
                // otherwise the else branch drops all of them.
                if (SearchApp.Default.Presenter.Enabled || SearchApp.Default.Presenter.ItemPrsntMap.Count > 0)
                {
                    foreach (var item in enableItems)
                    {
                        double[,] absPos = new double[0, 0];
                        bool[] resultFrames = Array.Empty<bool>();

                        float scaleBias = 0;
                        float scaleRate = 1;

                        if (!item.Value.Active)
                        {
                            //Delete
                            if (_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                            {
                                // An inactive item loses its tracked marker, which is removed from
                                // the series and disposed.
                                _SearchMarkerPlotDictionary.TryRemove(item.Key, out var delItem);
                                if (delItem != null)
                                {
                                    ScottPlotFormControl.Series.Remove(delItem);
                                    delItem?.Dispose();
                                }
                            }

                            // Also removes any TrianglePlot whose label equals the item name,
                            // including ones not tracked in the dictionary.
                            List<TrianglePlot> delItems = new List<TrianglePlot>();
                            foreach (var searchItem in ScottPlotFormControl.Series)
                            {
                                var tmp = searchItem as TrianglePlot;
                                if (tmp != null &&
                                    !string.IsNullOrEmpty(tmp.Label) &&
                                    tmp.Label.Equals(item.Value.Name))
                                {
                                    delItems.Add(tmp);
                                }
                            }

                            if (delItems.Count > 0)
                            {
                                foreach (var searchItem in delItems)
                                {
                                    ScottPlotFormControl.Series.Remove(searchItem);
                                }
                            }
                        }
                        else
                        {
                            //Add
                            if (!_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                            {
                                // Before the marker is created, TrianglePlots that already carry
                                // the item name are removed so that no stale marker stays next to
                                // the new one.
                                var foundvalue = ScottPlotFormControl.Series.Where(x =>
                                {
                                    var tmp = x as TrianglePlot;
                                    if (tmp == null)
                                        return false;
                                    return tmp.Label.Equals(item.Value.Name);
                                }
                                );

                                //remove spare
                                foreach (var tmp in foundvalue)
                                {
                                    ScottPlotFormControl.Series.Remove(tmp);
                                }

                                TrianglePlot newTrianglePlot = new TrianglePlot(
                                    ScottPlotFormControl.Content
                                    );

                                newTrianglePlot.Color = Color.FromArgb(255, item.Value.DrawColor);
                                newTrianglePlot.Width = 10;
                                newTrianglePlot.Label = item.Value.Name;
                                // Starts at the item presenter count, the top value that the
                                // highlight step reserves for the focused item.
                                newTrianglePlot.ZIndex = SearchApp.Default.Presenter.ItemPrsntMap.Count;

                                ScottPlotFormControl.Series.Add(newTrianglePlot);
                                _SearchMarkerPlotDictionary.TryAdd(item.Key, newTrianglePlot);
                            }

                            //Apply Attr
                            if (_PlotBaseDictionary.ContainsKey(item.Value.Source))
                            {
                                // Positions are computed only when the source has a plot in the
                                // shared map, a current block and a result pack; otherwise absPos
                                // stays 0 by 0 and the marker gets no points.
                                IChnlPrsnt channel;
                                if (Program.Oscilloscope.TryGetChannel(item.Value.Source, out channel))
                                {
                                    if (channel.VuDatabase?.Current != null)
                                    {
                                        if (item.Value.SearchTypePrsnt.ResultPack != null)
                                        {
                                            // absPos has the shape of the result positions, and
                                            // resultFrames holds one highlight flag per column,
                                            // all false at the start.
                                            absPos = new double[item.Value.SearchTypePrsnt.ResultPack.Value.Item1.GetLength(0), item.Value.SearchTypePrsnt.ResultPack.Value.Item1.GetLength(1)];
                                            resultFrames = Enumerable.Repeat(false, absPos.GetLength(1)).ToArray();
                                            //Apply Scaling
                                            var curTmb = (channel.Sampling as TimebasePrsnt).GetCurrentTmbInfo();
                                            scaleRate = (float)(item.Value.SearchResultTmbInfo.Item3 / curTmb.Item3);
                                            if (isZoom && channel is AnalogPrsnt)
                                            {
                                                // The marker shift is the change in timebase Item2
                                                // since the search ran, divided by the zoom scale.
                                                scaleBias = (float)((curTmb.Item2 - item.Value.SearchResultTmbInfo.Item2) / _ScaleX);

                                                // Each hit goes from a raw index to a sample via /
                                                // ZoomRatio + Start, is rescaled about the
                                                // search-time Item2 by the ratio of the search-time
                                                // Item3 to the current Item3, and is then moved into
                                                // the zoom window by subtracting its left edge and
                                                // dividing by _ScaleX. Example: 500 with _CenterX
                                                // 1000, MAX_XPOS_IDX 2000 and _ScaleX 0.5 gives a
                                                // left edge of 500, so the result is 0.
                                                for (int i = 0; i < item.Value.SearchTypePrsnt.ResultPack.Value.Item1.Length; i++)
                                                {
                                                    absPos[0, i] = item.Value.SearchTypePrsnt.ResultPack.Value.Item1[0, i] / item.Value.ZoomRatio + item.Value.Start;
                                                    // Example: with Item2 1000, a search Item3 of 2 and
                                                    // a current Item3 of 1, a hit at 500 maps to 1000 −
                                                    // 500 × 2 = 0.
                                                    absPos[0, i] = item.Value.SearchResultTmbInfo.Item2 - (item.Value.SearchResultTmbInfo.Item2 - absPos[0, i]) * item.Value.SearchResultTmbInfo.Item3 / curTmb.Item3;
                                                    absPos[0, i] = (absPos[0, i] - (_CenterX - Constants.MAX_XPOS_IDX * _ScaleX / 2)) / _ScaleX;
                                                }
                                            }
                                            else
                                            {
                                                // Without zoom, the shift is the raw Item2
                                                // difference and positions are not divided by
                                                // _ScaleX.
                                                scaleBias = (float)(curTmb.Item2 - item.Value.SearchResultTmbInfo.Item2);

                                                for (int i = 0; i < item.Value.SearchTypePrsnt.ResultPack.Value.Item1.Length; i++)
                                                {
                                                    absPos[0, i] = item.Value.SearchTypePrsnt.ResultPack.Value.Item1[0, i] / item.Value.ZoomRatio + item.Value.Start;
                                                    absPos[0, i] = item.Value.SearchResultTmbInfo.Item2 - (item.Value.SearchResultTmbInfo.Item2 - absPos[0, i]) * item.Value.SearchResultTmbInfo.Item3 / curTmb.Item3;
                                                }
                                            }

                                            //Set focus
                                            if (SearchApp.Default.FoucsItem != null &&
                                                item.Key == SearchApp.Default.FoucsItem.ID &&
                                                resultFrames.Length > SearchApp.Default.NavigationIndex &&
                                                SearchApp.Default.NavigationIndex >= 0 &&
                                                TriggerPrsnt.State == SysState.STOP)
                                            {
                                                // Highlights the navigated result only for the
                                                // focused item, only when the navigation index is in
                                                // range, and only while the trigger is stopped.
                                                resultFrames[SearchApp.Default.NavigationIndex] = true;
                                            }
                                        }
                                    }
                                }
                            }

                            if (_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                            {
                                // Assigned for every tracked marker, so a marker whose data is
                                // missing gets empty positions instead of stale ones.
                                _SearchMarkerPlotDictionary[item.Key].Points = (absPos, resultFrames);
                                _SearchMarkerPlotDictionary[item.Key].HorizontalOffset = scaleBias;
                            }

                            if (!item.Value.Visible && !_PlotBaseDictionary.ContainsKey(item.Value.Source))
                            {
                                _SearchMarkerPlotDictionary.TryRemove(item.Key, out var delItem);
                                if (delItem != null)
                                {
                                    ScottPlotFormControl.Series.Remove(delItem);
                                    delItem?.Dispose();
                                }
                            }

                            // A hidden item's marker is removed and disposed; if the item stays
                            // active, the add branch creates a new one on a later refresh once it
                            // is visible again.
                            if (!item.Value.Visible && _SearchMarkerPlotDictionary.ContainsKey(item.Key))
                            {
                                _SearchMarkerPlotDictionary.TryRemove(item.Key, out var delItem);
                                if (delItem != null)
                                {
                                    ScottPlotFormControl.Series.Remove(delItem);
                                    delItem?.Dispose();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With search off and no presenters, every item's marker is dropped.
                    foreach (var item in enableItems)
                    {
                        if (_SearchMarkerPlotDictionary.ContainsKey(item.Key))
                        {
                            _SearchMarkerPlotDictionary.TryRemove(item.Key, out var delItem);
                            if (delItem != null)
                            {
                                ScottPlotFormControl.Series.Remove(delItem);
                                delItem?.Dispose();
                            }
                        }
                    }
                }

                // Removing entries from a ConcurrentDictionary while enumerating it does not
                // throw, so stale keys can be cleared in this loop.
                foreach (var item in _SearchMarkerPlotDictionary)
                {
                    if (!enableItems.ContainsKey(item.Key))
                    {
                        _SearchMarkerPlotDictionary.TryRemove(item.Key, out var delItem);
                        if (delItem != null)
                        {
                            ScottPlotFormControl.Series.Remove(delItem);
                            delItem?.Dispose();
                        }
                    }
                }

                #region Set Highlight Z-Index
                // Gives the top Z value to the focused marker by swapping: the marker that holds
                // maxZIndex takes the focused marker's old value, so a focused 2 and a top 5
                // become 5 and 2.
                int maxZIndex = SearchApp.Default.Presenter.ItemPrsntMap.Count;

                if (SearchApp.Default.FoucsItem != null && SearchApp.Default.FoucsItem.Active && SearchApp.Default.FoucsItem.Visible)
                {
                    if (_SearchMarkerPlotDictionary[SearchApp.Default.FoucsItem.ID].ZIndex != maxZIndex)
                    {
                        var reduceZIndexItem = _SearchMarkerPlotDictionary.Values.FirstOrDefault(x =>
                            {
                                return x.ZIndex == maxZIndex;
                            }
                        );

                        if (reduceZIndexItem != null)
                        {
                            reduceZIndexItem.ZIndex = _SearchMarkerPlotDictionary[SearchApp.Default.FoucsItem.ID].ZIndex;
                        }
                        _SearchMarkerPlotDictionary[SearchApp.Default.FoucsItem.ID].ZIndex = maxZIndex;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace at error level so that a failing marker update
                // does not escape the refresh call.
                EventBroker.Instance.GetEvent<LogEventArgs>().Publish(new object(), new LogEventArgs(ex.Message + "\n" + ex.StackTrace, LogLevel.ERROR));
            }
        }
        #endregion


        #region Dispose
        /// <summary>
        /// Removes the UPO plot and every waveform plot from the series, disposes the waveform
        /// plots, clears their dictionary and then disposes the UPO plot.
        /// </summary>
        public void Dispose()
        {
            List<KeyValuePair<ChannelId, AnalogPlot>> willRemoveItems = _WavePlotDictionary.ToList();
            ScottPlotFormControl.Series.Remove(_UPOPlot);
            foreach (var item in willRemoveItems)
            {
                ScottPlotFormControl.Series.Remove(item.Value);
                item.Value.Dispose();
            }
            _WavePlotDictionary.Clear();
            _UPOPlot?.Dispose();
        }
        #endregion

        #region indication area
        /// <summary>
        /// Makes the channel's first cursor draggable: the drag Y is multiplied by 1000, divided by
        /// IDX_PER_YDIV, clamped to LineRange and mapped back through _ScaleY and _CenterY, the
        /// reverse of the zoom offset formula; for example, Y 2 with IDX_PER_YDIV 50 gives 40, and
        /// at scale 1 and center 0 the position becomes 40. Pressing the cursor makes this channel
        /// the focused one. A null channel gets no handlers.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel, Plot.AnalogPlot linePlot)
        {
            // Leftside Area 
            if (channel == null) return;

            (linePlot.Cursors[0] as IDropRender)!.Dragged += (object sender, PointF args) => 
            { channel.PosIndexBymDiv = Math.Clamp(args.Y * 1000 / Constants.IDX_PER_YDIV, linePlot.LineRange.MinY, linePlot.LineRange.MaxY) * _ScaleY + _CenterY; };
            (linePlot.Cursors[0] as IDropRender)!.MouseDown += (object sender, PointF args) =>
            { DsoPrsnt.FocusId = channel.Id; };
            (linePlot.Cursors[0] as IDropRender)!.MouseUp += (object sender, PointF args) =>
            {
            };
        }
        #endregion
    }
}
