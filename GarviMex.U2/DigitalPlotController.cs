/*
 * Keeps one ScottPlot digital wave per digital channel on a FormsPlot, plus one draggable arrow
 * indicator per bit, and refreshes them from the oscilloscope's channel presentation objects. Add
 * creates the wave and its per-bit arrows and also registers them in the two dictionaries handed
 * in through the constructor; Remove takes them out again. Update passes the whole capture buffer
 * at unit scale, while ZoomUpdate stores the view's centre and scale and then slices and rescales
 * the buffer to the visible window. Dragging an arrow switches that bit to follow the arrow, and
 * dropping it writes the arrow's height back to the bit's position index using the scale stored by
 * the last Update or ZoomUpdate. ScottPlotFormControl must be set before Add, the update methods
 * or Dispose, since they all call its Plot.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System.Collections.Concurrent;
using System.Drawing;

namespace GarviMex.U2
{
    public class DigitalPlotController : IPlotController, IDisposable
    {
        public bool IsMainForm { get; set; } = false;

        public PlotDrawType DrawType { get { return PlotDrawType.Digital; } }
        private FormsPlot _ScottPlotFormControl;
        public FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                // On the first assignment the backing field is null, so there is nothing to
                // detach.
                if (_ScottPlotFormControl != null)
                {
                    _ScottPlotFormControl.PlottableDropped -= ScottPlotFormControl_PlottableDropped;
                    _ScottPlotFormControl.PlottableDragged -= ScottPlotFormControl_PlottableDragged;
                }
                _ScottPlotFormControl = value;
                // Handlers are moved from the previous control to the new one, so each drag and
                // drop runs once.
                ScottPlotFormControl.PlottableDropped += ScottPlotFormControl_PlottableDropped;
                ScottPlotFormControl.PlottableDragged += ScottPlotFormControl_PlottableDragged;
            }
        }

        /// <summary>
        /// View state written by ZoomUpdate and reset to centre 0 and scale 1 by Update. Only the Y
        /// pair is read, by the drop handler, to turn a dragged pixel back into a position index.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1d;
        private int _CenterY = 0;
        private double _ScaleY = 1d;
        /// <summary>
        /// Waves are keyed by the channel's own id. Arrows are keyed by (ChannelId)500 plus the bit
        /// index, with one entry per bit.
        /// </summary>
        private ConcurrentDictionary<ChannelId, DigitalWavePlot> _DigitalWavePlotDictionary = new ConcurrentDictionary<ChannelId, DigitalWavePlot>();
        private ConcurrentDictionary<ChannelId, VLArrowIndicationArea> _VLArrowIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLArrowIndicationArea>();
        /// <summary>
        /// Passed in by the caller, so entries added here are visible to anyone else holding the
        /// same dictionaries. Add and AddLeftArrowIndicationArea insert into them, and Remove takes
        /// the entries out.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = null;
        private object _Locker = new object();

        public DigitalPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }
        /// <summary>
        /// Returns false for non-digital ids and for channels the oscilloscope does not report. A
        /// channel that was already added returns true without creating a second wave or second set
        /// of arrows.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsDigital()) { return false; }
            if (_DigitalWavePlotDictionary.ContainsKey(channelId)) { return true; }
            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
            {
                {
                    // The wave starts with an empty 0 by 0 buffer, which Update or ZoomUpdate
                    // fills later through YTs. The bit count comes from ChannelIdExt.DigiChnlNum,
                    // not from the channel's BitLength.
                    DigitalWavePlot chnlPlot = ScottPlotFormControl.Plot.AddDigitalWave(new double[0, 0], color: channel.DrawColor, label: null, bitNum: ChannelIdExt.DigiChnlNum);
                    _DigitalWavePlotDictionary.TryAdd(channelId, chnlPlot);
                    _PlotBaseDictionary.TryAdd(channelId, chnlPlot);
                    // Visibility follows Active as it is at the moment of adding; later changes
                    // are applied by Update and ZoomUpdate.
                    chnlPlot.IsVisible = channel.Active;

                    // The arrows are created hidden; the update methods show each one only while
                    // its bit is active.
                    AddLeftArrowIndicationArea(channel);
                }
                return true;
            }
            return false;

        }
        public bool IsExistWave()
        {
            return _DigitalWavePlotDictionary.Count > 0;
        }
        /// <summary>
        /// Removes the wave from the plot and from both wave dictionaries. If the channel still
        /// exists as a DigitalPrsnt, it then drops the arrow entries for keys channelId + 0 through
        /// channelId + BitLength - 1.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (!channelId.IsDigital()) { return; }
            if (_DigitalWavePlotDictionary.ContainsKey(channelId))
            {
                {
                    if (_DigitalWavePlotDictionary.Remove(channelId, out DigitalWavePlot plot))
                        ScottPlotFormControl.Plot.Remove(plot);
                }
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out IPlotBase plot);
            }

            // Arrow cleanup needs the channel's BitLength, so no arrow entries are removed when
            // the oscilloscope no longer reports the channel.
            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
            {
                if (channel is DigitalPrsnt digitalPrsnt)
                {
                    for (int i = 0; i < digitalPrsnt.BitLength; i++)
                    {
                        if (_VLArrowIndicationAreaDictionary.ContainsKey(channelId + i))
                        {
                            {
                                _VLArrowIndicationAreaDictionary.TryRemove(channelId + i, out VLArrowIndicationArea plot);
                                ScottPlotFormControl.Plot.Remove(plot);
                            }
                        }
                        if (_IndicationAreaDictionary.ContainsKey(channelId + i))//自动定位的通道都要清除
                        {
                            _IndicationAreaDictionary.TryRemove(channelId + i, out IndicationArea plot);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the same per-bit styling as Update, but every vertical position first goes
        /// through (posIndex - centerY) / scaleY before the pixel conversion, and the sample buffer
        /// is cut down to the visible horizontal window.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY)
        {
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            foreach (var item in _DigitalWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out IChnlPrsnt chnlPrsnt))
                {
                    DigitalPrsnt digChnlPrst = (DigitalPrsnt)chnlPrsnt;
                    item.Value.IsVisible = chnlPrsnt.Active;
                    if (chnlPrsnt.Active)
                    {
                        for (int i = 0; i < digChnlPrst.BitLength; i++)
                        {
                            bool activeAt = digChnlPrst.GetActiveAt(i);
                            item.Value.SetBitActive(i, activeAt);
                            item.Value.SetBitColor(i, digChnlPrst.GetColorAt(i));
                            //表示区域-------------------------------------
                            VLArrowIndicationArea arrowArea = null;
                            // Looks up the arrow under (ChannelId)500 + bit, which matches the
                            // keys created by AddLeftArrowIndicationArea.
                            if (_VLArrowIndicationAreaDictionary.ContainsKey((ChannelId)500 + i))
                            {
                                arrowArea = _VLArrowIndicationAreaDictionary[(ChannelId)500 + i];
                            }
                            //配置
                            if (arrowArea != null)
                            {
                                arrowArea.Color = digChnlPrst.GetColorAt(i);
                                arrowArea.Label = digChnlPrst.GetLabelAt(i);
                                arrowArea.IsVisible = activeAt;
                            }
                            // PosIndexEnabled is false only between a drag and its drop, and in
                            // that state the wave follows the arrow. Example: arrow at 120 px, bit
                            // at 100 px and image height 20 give an offset of 120 - 100 + 10 = 30.
                            if (arrowArea != null && !arrowArea.PosIndexEnabled && activeAt)
                            {
                                //作为波形纵向偏移位置，交给自动波形位置控制，
                                float offset = (float)arrowArea.GetIndicationValue() - ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((digChnlPrst.GetPosIndexAt(i) - centerY) / scaleY) + arrowArea._IndicationImageHeight / 2;
                                item.Value.SetBitOffsetY(i, offset);
                            }
                            else
                            {
                                // Here the wave stays at its position index and the arrow is moved
                                // to it. The arrow is placed half an image height above the pixel,
                                // and the formula above adds that half back, so wave and arrow
                                // line up in both modes.
                                item.Value.SetBitOffsetY(i, 0);
                                if (activeAt)
                                {
                                    //不管可不可以 都要设置箭头的位置                            
                                    arrowArea?.SetPosition((float)(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((digChnlPrst.GetPosIndexAt(i) - centerY) / scaleY) - arrowArea._IndicationImageHeight / 2));
                                }
                            }
                        }
                        item.Value.FocusBitId = digChnlPrst.FocusBitId;
                        DigitalPrsnt digChnlPrsnt = (DigitalPrsnt)chnlPrsnt;
                        if (digChnlPrsnt.VuDatabase?.Current != null)
                        {
                            // Dimension 1 of Buffer is the sample count per row, and dimension 0
                            // is the number of bit rows.
                            int dataLength = digChnlPrsnt.VuDatabase.Current.Buffer.GetLength(1);
                            // The visible X range is centerX ± MAX_XPOS_IDX*scaleX/2. It is turned
                            // into sample indexes with ZoomRatio, rebased so that 0 is the
                            // buffer's first sample, and widened by one sample on each side.
                            // Example: a half-width of 500, centre 0, ZoomRatio 2 and Start -500
                            // give -1 to 2001.
                            int importStartIdx = (int)(((centerX - Constants.MAX_XPOS_IDX * scaleX / 2d)) * digChnlPrsnt.VuDatabase.Current.ZoomRatio);
                            int importEndIdx = (int)(((centerX + Constants.MAX_XPOS_IDX * scaleX / 2d)) * digChnlPrsnt.VuDatabase.Current.ZoomRatio);
                            importStartIdx = (int)(importStartIdx - digChnlPrsnt.VuDatabase.Current.Start * digChnlPrsnt.VuDatabase.Current.ZoomRatio) - 1;
                            importEndIdx = (int)(importEndIdx - digChnlPrsnt.VuDatabase.Current.Start * digChnlPrsnt.VuDatabase.Current.ZoomRatio) + 1;

                            item.Value.OffsetX = 0;
                            // If the window covers more samples than the buffer holds, the whole
                            // buffer is drawn. OffsetX then places its first sample at Start,
                            // measured from the window's left edge.
                            if (Math.Abs(importEndIdx - importStartIdx) > dataLength)//取值范围超出数据
                            {
                                importStartIdx = 0;
                                importEndIdx = dataLength;
                                item.Value.OffsetX = digChnlPrsnt.VuDatabase.Current.Start - (centerX - Constants.MAX_XPOS_IDX * scaleX / 2d);
                            }
                            else
                            {
                                // If the window starts before the buffer, the start is clamped to
                                // 0 and the gap is kept in OffsetX in X units. The end moves right
                                // by the same number of samples so the width is kept. Example:
                                // start -4 with ZoomRatio 2 gives OffsetX 2, and the end grows by
                                // 4.
                                if (importStartIdx < 0)
                                {
                                    item.Value.OffsetX = (0 - importStartIdx) / digChnlPrsnt.VuDatabase.Current.ZoomRatio;
                                    importStartIdx = 0;
                                    importEndIdx = (int)(importEndIdx + item.Value.OffsetX * digChnlPrsnt.VuDatabase.Current.ZoomRatio);
                                }
                                // At the right end, the overshoot makes OffsetX negative and moves
                                // the start by OffsetX*ZoomRatio samples.
                                if (importEndIdx > dataLength)
                                {
                                    item.Value.OffsetX += (dataLength - importEndIdx) / digChnlPrsnt.VuDatabase.Current.ZoomRatio;
                                    importEndIdx = dataLength;
                                    importStartIdx = (int)(importStartIdx + item.Value.OffsetX * digChnlPrsnt.VuDatabase.Current.ZoomRatio);
                                }
                            }

                            // This final clamp keeps the copy loop inside the buffer after the
                            // shifts above.
                            importStartIdx = importStartIdx < 0 ? 0 : importStartIdx;
                            importEndIdx = importEndIdx > dataLength ? dataLength : importEndIdx;

                            double[,] ys = new double[digChnlPrsnt.VuDatabase.Current.Buffer.GetLength(0), importEndIdx - importStartIdx];

                            for (int j = 0; j < digChnlPrsnt.VuDatabase.Current.Buffer.GetLength(0); j++)
                            {
                                // Each row is rebased to its bit's scaled position, and each
                                // sample's distance from posIndex is divided by scaleY. Example:
                                // posIndex 3, centerY 1, scaleY 2 and sample 4 give 1 + 0.5 = 1.5.
                                double offset = (digChnlPrst.GetPosIndexAt(j) - centerY) / scaleY;
                                for (int k = importStartIdx; k < importEndIdx; k++)
                                {
                                    ys[j, k - importStartIdx] = offset + (digChnlPrsnt.VuDatabase.Current.Buffer[j, k] - digChnlPrst.GetPosIndexAt(j)) / scaleY;
                                }
                            }
                            item.Value.YTs = ys;

                            // OffsetX was built up in unscaled X units, so it is divided by
                            // scaleX, and the sample rate is multiplied by scaleX. This places the
                            // slice in zoomed units.
                            item.Value.SampleRate = digChnlPrsnt.VuDatabase.Current.ZoomRatio * scaleX;
                            item.Value.OffsetX = item.Value.OffsetX / scaleX;
                        }
                        // Hides the Y axis when this digital channel has the figure focus;
                        // DisplayPlotController.Update shows it again for a non-digital focus.
                        if ((curFigureFocusId).IsDigital() && curFigureFocusId == item.Key)
                            ScottPlotFormControl.Plot.YAxis.IsVisible = false;
                    }
                    else
                    {
                        // For an inactive channel, this hides the arrows keyed (ChannelId)500 + 0
                        // through BitLength - 1.
                        for (int k = 0; k < digChnlPrst.BitLength; k++)
                        {
                            _VLArrowIndicationAreaDictionary[(ChannelId)500 + k].IsVisible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws at unit scale. It resets the stored view to centre 0 and scale 1, converts
        /// position indexes straight to pixels, and gives the wave the whole capture buffer.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            _CenterX = 0;
            _ScaleX = 1d;
            _CenterY = 0;
            _ScaleY = 1d;
            foreach (var item in _DigitalWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out IChnlPrsnt chnlPrsnt))
                {
                    DigitalPrsnt digChnlPrst = (DigitalPrsnt)chnlPrsnt;
                    item.Value.IsVisible = chnlPrsnt.Active;
                    if (chnlPrsnt.Active)
                    {
                        for (int j = 0; j < digChnlPrst.BitLength; j++)
                        {
                            bool activeAt = digChnlPrst.GetActiveAt(j);
                            item.Value.SetBitActive(j, activeAt);
                            item.Value.SetBitColor(j, digChnlPrst.GetColorAt(j));

                            //表示区域-------------------------------------
                            VLArrowIndicationArea arrowArea = null;
                            if (_VLArrowIndicationAreaDictionary.ContainsKey((ChannelId)500 + j))
                            {
                                arrowArea = _VLArrowIndicationAreaDictionary[(ChannelId)500 + j];
                            }
                            //配置
                            if (arrowArea != null)
                            {
                                arrowArea.Color = digChnlPrst.GetColorAt(j);
                                arrowArea.Label = digChnlPrst.GetLabelAt(j);
                                arrowArea.IsVisible = activeAt;
                            }
                            // Uses the same follow-the-arrow rule as ZoomUpdate, without the
                            // centerY and scaleY transform.
                            if (arrowArea != null && !arrowArea.PosIndexEnabled && activeAt)
                            {
                                //作为波形纵向偏移位置，交给自动波形位置控制，
                                float offset = (float)arrowArea.GetIndicationValue() - ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(digChnlPrst.GetPosIndexAt(j)) + arrowArea._IndicationImageHeight / 2;
                                item.Value.SetBitOffsetY(j, offset);
                            }
                            else
                            {
                                item.Value.SetBitOffsetY(j, 0);
                                if (activeAt)
                                {
                                    //不管可不可以 都要设置箭头的位置                            
                                    arrowArea?.SetPosition((float)(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(digChnlPrst.GetPosIndexAt(j)) - arrowArea._IndicationImageHeight / 2));
                                }
                            }
                        }
                        item.Value.FocusBitId = digChnlPrst.FocusBitId;
                        if (digChnlPrst.VuDatabase?.Current != null)
                        {
                            // The buffer array is assigned by reference, and OffsetX = Start puts
                            // the first sample at its capture position.
                            item.Value.YTs = digChnlPrst.VuDatabase.Current.Buffer;
                            item.Value.SampleRate = digChnlPrst.VuDatabase.Current.ZoomRatio;
                            item.Value.OffsetX = digChnlPrst.VuDatabase.Current.Start;
                        }
                        if ((curFigureFocusId).IsDigital() && curFigureFocusId == item.Key)
                            ScottPlotFormControl.Plot.YAxis.IsVisible = false;
                    }
                    else
                    {
                        for (int k = 0; k < digChnlPrst.BitLength; k++)
                        {
                            _VLArrowIndicationAreaDictionary[(ChannelId)500 + k].IsVisible = false;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Removes every wave and arrow from the plot, working on ToList snapshots, before it
        /// clears the dictionaries and detaches the drag and drop handlers. Entries in the
        /// dictionaries passed to the constructor are left in place.
        /// </summary>
        public void Dispose()
        {

            var digitalWavePlotList = _DigitalWavePlotDictionary.ToList();
            foreach (var item in digitalWavePlotList)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            var vLArrowIndicationAreaList = _VLArrowIndicationAreaDictionary.ToList();
            foreach (var item in vLArrowIndicationAreaList)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            _DigitalWavePlotDictionary?.Clear();
            _VLArrowIndicationAreaDictionary?.Clear();
            if (_ScottPlotFormControl != null)
            {
                _ScottPlotFormControl.PlottableDropped -= ScottPlotFormControl_PlottableDropped;
                _ScottPlotFormControl.PlottableDragged -= ScottPlotFormControl_PlottableDragged;
            }
        }

        /// <summary>
        /// Clearing PosIndexEnabled makes the next Update or ZoomUpdate shift this bit's wave to
        /// follow the arrow, instead of moving the arrow.
        /// </summary>
        private void ScottPlotFormControl_PlottableDragged(object sender, System.EventArgs e)
        {
            if (sender is VLArrowIndicationArea item)
            {
                item.PosIndexEnabled = false;
            }
        }
        /// <summary>
        /// Finds the dropped arrow's bit by searching the arrow dictionary: the key minus 500 is
        /// the bit index, and it stays 0 if no entry matches.
        /// </summary>
        private void ScottPlotFormControl_PlottableDropped(object sender, System.EventArgs e)
        {
            if (sender is VLArrowIndicationArea item)
            {
                // Position indexes are written to the channel with id (ChannelId)500, whichever
                // arrow was dropped.
                if (Program.Oscilloscope.TryGetChannel((ChannelId)500, out IChnlPrsnt chnlPrsnt))
                {
                    DigitalPrsnt digChnlPrst = (DigitalPrsnt)chnlPrsnt;
                    var bitIndex = 0;
                    foreach (var arrow in _VLArrowIndicationAreaDictionary)
                    {
                        if (arrow.Value.Equals(item))
                        {
                            bitIndex = (int)arrow.Key - 500;
                            break;
                        }
                    }
                    // Converts the dropped pixel back to plot units and undoes the zoom
                    // (unit*scaleY + centerY). _ScaleY and _CenterY hold the values of the last
                    // Update or ZoomUpdate.
                    digChnlPrst.SetPosIndexAt(bitIndex, ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)item.GetIndicationValue()) * _ScaleY + _CenterY);
                    // Sets the bit back to index-driven positioning, now at the dropped height.
                    item.PosIndexEnabled = true;
                }
            }
        }
        /// <summary>
        /// Creates one hidden arrow per bit, keyed (ChannelId)500 + i, and registers it in both
        /// arrow dictionaries. Each arrow gets a mouse-down handler that focuses its bit and
        /// channel, plus two indicator bitmaps tinted from the bit's colour.
        /// </summary>
        private void AddLeftArrowIndicationArea(IChnlPrsnt channel)
        {
            DigitalPrsnt digChnlPrsnt = (DigitalPrsnt)channel;
            double lineWidth = 1;
            // The plot dimensions are read once and shared by every arrow created in this call.
            PlotDimensions plotDim = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0, lineWidth);

            for (int i = 0; i < digChnlPrsnt.BitLength; i++)
            {
                ChannelId key = (ChannelId)500 + i;

                VLArrowIndicationArea arrowArea = ScottPlotFormControl.Plot.AddVLArrowIndicationArea(plotDim, true, Color.Yellow, key.ToString(), key.ToString()); // 把对象加入绘图对象列表
                arrowArea.IsVisible = false;
                _VLArrowIndicationAreaDictionary.TryAdd(key, arrowArea);
                _IndicationAreaDictionary.TryAdd(key, arrowArea);

                // A for-loop variable is shared by all closures, so without this copy every
                // handler would see BitLength instead of its own bit.
                int bitindex = i;
                arrowArea.MouseDown += (sender, e) => { DigitalPrsnt digChnl = (DigitalPrsnt)channel; digChnl.FocusBitId = bitindex; DsoPrsnt.FocusId = channel.Id; };

                IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory((ChannelId)500, (ChannelId)547);

                // UnFullBitmap uses IndicatorStatus.Right and FullBitmap uses RightFull, both in
                // the bit's colour passed through GetBrightnessColor(0.2).
                arrowArea.UnFullBitmap = indicatorImgFactory.GetChannelImg(key, IndicatorStatus.Right, digChnlPrsnt.GetColorAt(bitindex).GetBrightnessColor(0.2));
                arrowArea.FullBitmap = indicatorImgFactory.GetChannelImg(key, IndicatorStatus.RightFull, digChnlPrsnt.GetColorAt(bitindex).GetBrightnessColor(0.2));
            }
        }
    }
}
