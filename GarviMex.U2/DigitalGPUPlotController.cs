/*
 * Builds one GPU digital plot on a Veldrid control and keeps it in step with the oscilloscope's
 * digital channel, drawing each bit as its own trace. Add creates the plot once, packs two cursor
 * images per bit into one atlas bitmap, registers the plot in the shared plot dictionary and the
 * control's series, and hooks drag and mouse handlers that write positions back to the channel.
 * Update and ZoomUpdate first copy each digital channel's current waveform block while holding
 * UpdateVuTask.VuLocker. They then push samples, visibility, colour, labels, focus, z-order and
 * offsets to the bit traces, and ZoomUpdate also maps the zoom window to a sample range through
 * GetZoomDataInfo. ZoomUpdate saves the zoom centre and scale in fields that the drag handlers use
 * to turn pointer Y back into a channel position. Add must succeed before the update methods do
 * anything, because they return early while the plot is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviMex.Core;
using GarviMex.ComModel;
using System.Collections.Concurrent;
using Veldrid.Common.Plot;
using System.Drawing;
using GarviMex.UserControls;
using Veldrid.Windows.Winform;
using Veldrid.Common;
using ScottPlot.Plottable;

namespace GarviMex.U2
{
    /// <summary>
    /// Holds at most one DigitalPlot for all digital bits, so every digital channel id shares the
    /// same plot instance.
    /// </summary>
    public class DigitalGPUPlotController : IGPUPlotController, IDisposable
    {
        public PlotDrawType DrawType => PlotDrawType.Digital;
        private VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// Must be set before Add, Remove or Dispose is called, since they read its Content and
        /// Series without a null check.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set { _ScottPlotFormControl = value; }
        }
        /// <summary>  /// 是否是主製波器波形  /// </summary>
        public bool IsMainForm { get; set; } = false;
        #region 字段
        /// <summary>
        /// The last zoom centre and scale given to ZoomUpdate; the defaults 0 and 1 make the drag
        /// handlers store pointer Y unchanged until a zoom has been applied.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1d;
        private int _CenterY = 0;
        private double _ScaleY = 1d;

        /// <summary>
        /// Null means no plot exists yet; Add builds a plot only while this is null, and Remove and
        /// Dispose set it back to null.
        /// </summary>
        private Veldrid.Common.Plot.DigitalPlot _DigitalPlot = null;//横获PLOT对象集合
        /// <summary>
        /// Keyed by bit channel id C500 + i; each array holds two atlas slots, the normal Right
        /// image first and the active RightFull image second, which is why cursor index 0 and 1
        /// choose between them.
        /// </summary>
        private Dictionary<ChannelId, CurorInfo[]> CurorInfos = new Dictionary<ChannelId, CurorInfo[]>();//每个PLOT对象对应的图形游标编号
        private ConcurrentDictionary<ChannelId, VLArrowIndicationArea> _VLArrowIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLArrowIndicationArea>();
        private object _Locker = new object();
        #endregion
        #region 属性
        /// <summary>
        /// These dictionaries come from the caller and are shared with it; this class only adds or
        /// removes its own digital entry.
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot>? _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea>? _IndicationAreaDictionary = null;
        #endregion
        #region 构造方法
        /// <summary>
        /// Stores the caller's dictionary references, so later changes made through either side are
        /// seen by both.
        /// </summary>
        public DigitalGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary) 
        {
            _PlotBaseDictionary= plotBaseDictionary;
            _IndicationAreaDictionary=indicationAreaDictionary;
        }
        #endregion

        #region API
        /// <summary>
        /// Returns false for a non-digital id or when the channel lookup fails, and true at once
        /// when the plot already exists, so only the first successful call builds anything.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsDigital()) { return false; }
            if (_DigitalPlot != null) { return true; }
            //1、游标图片集合
            CurorInfos.Clear();
            // The image factory covers every digital bit, from C500 to C500 + DigiChnlNum - 1.
            IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory(ChannelId.C500, ChannelId.C500 + ChannelIdExt.DigiChnlNum - 1);
            //2、汇总游标模板
            int availableLength = (int)Math.Ceiling(Math.Sqrt(ChannelIdExt.DigiChnlNum*4));
            Bitmap sumImage = new Bitmap(availableLength * 30, availableLength * 30);
            // Atlas cell n sits at column n % side and row n / side and is drawn 3 pixels in from
            // the cell corner; with side 8, cell 10 is drawn at (63, 33).
            int index = 0;
            Graphics gp = Graphics.FromImage(sumImage);
            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
            {
                // The cast assumes the digital channel's presenter is a DigitalPrsnt; any other
                // type throws here.
                DigitalPrsnt dpch = (DigitalPrsnt)channel;
                for (int i = 0; i < ChannelIdExt.DigiChnlNum; i++)
                {
                    List<CurorInfo> curorInfos = new List<CurorInfo>();

                    //创建左箭头游标
                    var leftImage = indicatorImgFactory.GetChannelImg(ChannelId.C500 + i, IndicatorStatus.Right, ExtensionGDI.GetBrightnessColor(dpch.GetColorAt(i), 0.2));
                    //汇总游标到单个游标模板
                    gp.DrawImageUnscaled(leftImage, index % availableLength * 30 + 3, index / availableLength * 30 + 3);
                    // The image can be disposed once drawn, because its pixels have already been
                    // drawn into the atlas bitmap.
                    leftImage.Dispose();
                    //将游标信息添至游标索引列表
                    curorInfos.Add(new CurorInfo { Indicator = IndicatorStatus.Right, Index = index });
                    index++;
                    //创建活动左箭头图形
                    leftImage = indicatorImgFactory.GetChannelImg(ChannelId.C500 + i, IndicatorStatus.RightFull, Color.Red);
                    //模板汇总
                    gp.DrawImageUnscaled(leftImage, index % availableLength * 30 + 3, index / availableLength * 30 + 3);
                    leftImage.Dispose();
                    //将游标信息添至游标索引列表
                    curorInfos.Add(new CurorInfo { Indicator = IndicatorStatus.RightFull, Index = index });
                    index++;
                    //将多个活动左箭头集合保存
                    CurorInfos.Add(ChannelId.C500 + i, curorInfos.ToArray());
                }
                // The plot gets the atlas as a texture and one trace for each digital bit.
                DigitalPlot dgplot = new DigitalPlot(ScottPlotFormControl.Content, VeldridBitmapTools.LoadFormBitmap(sumImage), ChannelIdExt.DigiChnlNum, 100000);
                // Stored under the channel id that was passed in, which is the key the update
                // methods find when they filter the dictionary for digital ids.
                _PlotBaseDictionary[channelId] = dgplot;
                dgplot.FontSize = 12;
                dgplot.Tag = channelId;
                dgplot.LineStyle= LineStyle.Vertical;
                //添加横获PLOT
                ScottPlotFormControl.Series.Add(dgplot);
                // Copies the channel's current per-bit state into each trace so the first frame
                // matches the channel before any update runs.
                for (int i = 0; i < ChannelIdExt.DigiChnlNum; i++)
                {
                    dgplot.Plots[i].Tag = channelId + i;
                    //同步激活状态
                    dgplot.Plots[i].Visibility = dpch.GetActiveAt(i);
                    //同步颜色
                    dgplot.Plots[i].Color = dpch.GetColorAt(i);
                    //设置横获PLOT图标显示
                    dgplot.Plots[i].NameVisility = dpch.GetLabelVisibltyAt(i);
                    //设置横获PLOT对象的游标形状
                    dgplot.Plots[i].CursorLineStyle = CursorLineStyle.Direct;
                    //设置横获PLOT活动游标索引对象
                    dgplot.Plots[i].CursorImages.AddRange(CurorInfos[ChannelId.C500 + i].Select(x => x.Index));
                    // Starts every trace on the normal cursor image, which is slot 0 in its
                    // CursorImages list.
                    dgplot.Plots[i].CursorIndex = (int)0;

                    // 添加拖拽变更事件监听器
                    dgplot.Plots[i].VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;

                    // 添加拖拽事件监听器
                    AddLeftArrowIndicationArea(channel, dgplot.Plots[i]);
                }
                // Set only after every trace is set up, so IsExistWave and the update methods
                // never see a plot that is only partly built.
                _DigitalPlot = dgplot;
                return true;
            }
            else
            {
                // On failure the atlas bitmap is not handed to any plot, so it is disposed here.
                sumImage.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Picks the active cursor image (index 1) for the focused trace and the normal one (index
        /// 0) otherwise; both update methods also call it directly with offset 0 to refresh the
        /// cursor after changing IsFocused.
        /// </summary>
        private void LinePlot_VerticalOffsetChanged(object sender, float e)
        {
            DigitalChPlot linePlot = sender as DigitalChPlot;
            if (!DsoPrsnt.FocusId.IsDigital())
            { 
                linePlot.CursorIndex = 0; 
            }
            linePlot.CursorIndex = linePlot.IsFocused ? 1 : 0;


        }
        /// <summary>
        /// 是否存在图形数据
        /// </summary>
        /// <returns></returns>
        public bool IsExistWave()
        {
            // True once Add has built the plot and until Remove or Dispose clears it.
            return _DigitalPlot!=null;
        }
        /// <summary>
        /// Drops this id from the shared dictionary, then removes and disposes the shared plot, so
        /// a later Add builds a new one.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (!channelId.IsDigital()) { return; }
            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out _);
            }
            ScottPlotFormControl.Series.Remove(_DigitalPlot);
            _DigitalPlot?.Dispose();
            _DigitalPlot = null;
        }
        /// <summary>
        /// 缩放图形数据
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        /// <param name="centerX"></param>
        /// <param name="scaleX"></param>
        /// <param name="centerY"></param>
        /// <param name="scaleY"></param>
        /// <param name="isSoftReset"></param>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            // Saved so the drag handlers can turn pointer Y back into a channel position with this
            // same centre and scale.
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;

            // Takes a snapshot of the digital keys so changes to the dictionary made during the
            // update do not affect this pass.
            ChannelId[] channelIds = _PlotBaseDictionary.Keys.Where(key => key.IsDigital()).ToArray();
            DigitalPlot? dgplot = _DigitalPlot;
            if (dgplot == null) { return; }
            //1、获取数据
            ConcurrentDictionary<ChannelId, WfmVuBlock?> vuDatabaseDictionry = new ConcurrentDictionary<ChannelId, WfmVuBlock?>();
            ////确保锁住所有相关的通道数据的读取
            lock (UpdateVuTask.VuLocker)
            {
                // Only the current block references are copied while the lock is held; all plot
                // updates below work from these copies after the lock is released.
                foreach (var item in channelIds)
                {
                    if (Program.Oscilloscope.TryGetChannel(item, out IChnlPrsnt channel))
                    {
                        DigitalPrsnt dch = (DigitalPrsnt)channel;
                        if (dch.VuDatabase.Current != null)
                        {
                            vuDatabaseDictionry.TryAdd(item, dch.VuDatabase.Current);
                        }
                    }
                }
            }
            foreach (var channelId in channelIds)
            {
                if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
                {
                    DigitalPrsnt dch = (DigitalPrsnt)channel;
                    // When there is no block, every bit's skip count is set to the full per-bit
                    // sample count from the last data.
                    if (!vuDatabaseDictionry.ContainsKey(channelId) || vuDatabaseDictionry[channelId] == null)
                    {
                        //1.1 补偿默认数据
                        for (int i = 0; i < dch.BitLength; i++)
                        {
                            dgplot.Plots[i].SkipCount = dgplot.ChdataCount;

                        }
                    }
                    else
                    {
                        //2 中间数据
                        var vuDatabase = vuDatabaseDictionry[channelId];
                        // In zoom mode the vertical scale of the values follows scaleY, whereas
                        // Update always uses 1.
                        dgplot.ValueScale = (float)scaleY;
                        // Cast on the two-dimensional buffer walks it in row-major order, so the
                        // rows (one per bit) are joined end to end; GetLength(1) is the number of
                        // samples in each row.
                        dgplot.SetData(vuDatabase.Buffer.Cast<double>().Select(x => (float)x).ToArray());
                        dgplot.ChdataCount = vuDatabase.Buffer.GetLength(1);
                        //单通道下数字更新z索引
                        UpDateZindex(channelId, dch);
                        if (dch.Active)
                        {
                            //缩放图形数据索引区间
                            var (zoomChdataStartIndex, zoomChdataEndIndex, zoomChdataStartPixiOffset) = GetZoomDataInfo(centerX, scaleX, vuDatabase);
                            //2.1 同步数字图标数量
                            #region 同步数字图标数量
                            for (int i = 0; i < dch.BitLength; i++)
                            {
                                // Each bit refreshes visibility, colour, label, focus and offsets;
                                // only the bit equal to FocusBitId in the channel that has the
                                // figure focus is marked focused.
                                if (dgplot == null) { continue; }

                                dgplot.Plots[i].Visibility = dch.GetActiveAt(i);
                                dgplot.Plots[i].Color = dch.GetColorAt(i);
                                dgplot.Plots[i].Name = dch.GetLabelAt(i);
                                dgplot.Plots[i].NameVisility = dch.GetLabelVisibltyAt(i);
                                dgplot.Plots[i].IsFocused = ((curFigureFocusId == channelId && dch.FocusBitId == i) ? true : false);
                                LinePlot_VerticalOffsetChanged(dgplot.Plots[i], 0);

                                // When this digital channel has the figure focus, the Y axis of
                                // the control's first axis is hidden.
                                if ((curFigureFocusId.IsDigital()) && curFigureFocusId == channelId)
                                {
                                    (_ScottPlotFormControl.Axes[0] as Veldrid.Common.Plot.LineAxis)!.YAxis.Visibily = false;
                                }
                                if (vuDatabase != null)
                                {
                                    // The pixel offset from GetZoomDataInfo is in x-position
                                    // units, so dividing by scaleX converts it to the zoomed
                                    // screen scale.
                                    dgplot.HorizontalOffset = (float)(zoomChdataStartPixiOffset / scaleX);

                                    float IDXOffset = 0;
                                    float vertialPos = (float)(dch.GetPosIndexAt(i));
                                    // A trace being dragged keeps its own vertical offset;
                                    // otherwise the offset is (position - centerY) / scaleY, for
                                    // example (500 - 100) / 2 = 200.
                                    if (!dgplot.Plots[i].IsDragged)//优先级比缩放低，但优先级比绝对定位高
                                    {
                                        dgplot.Plots[i].VerticalOffset = (float)((vertialPos - centerY) / scaleY);
                                    }
                                    else
                                    {
                                        // Records how far the dragged offset is from the computed
                                        // one, so ValueOffset below comes out equal to
                                        // VerticalOffset whether or not the trace is being
                                        // dragged.
                                        IDXOffset = (float)(dgplot.Plots[i].VerticalOffset - (((vertialPos) - centerY) / scaleY));
                                    }
                                    dgplot.Plots[i].VerticalPos = vertialPos;

                                    dgplot.Plots[i].ValueOffset = (float)(((vertialPos) - centerY) / scaleY + IDXOffset);
                                    // Draws only the sample window from GetZoomDataInfo, skipping
                                    // zoomChdataStartIndex samples and drawing end minus start
                                    // samples.
                                    dgplot.Plots[i].SkipCount = zoomChdataStartIndex;
                                    dgplot.Plots[i].DrawLength = zoomChdataEndIndex - zoomChdataStartIndex;

                                    // The sample rate follows both the block's ZoomRatio and the
                                    // horizontal zoom.
                                    dgplot.SampleRate = (float)(vuDatabase.ZoomRatio * scaleX);
                                }
                                else
                                {

                                    dgplot.Plots[i].VerticalPos = (float)dch.GetPosIndexAt(i);
                                    dgplot.Plots[i].SkipCount = vuDatabase.Buffer.GetLength(1);
                                }
                            }
                            if ((curFigureFocusId.IsDigital()) && curFigureFocusId == channelId)
                            {
                                (_ScottPlotFormControl.Axes[0] as Veldrid.Common.Plot.LineAxis)!.YAxis.Visibily = false;
                            }
                            #endregion
                        }
                        else//关闭此通道波形
                        {
                            // An inactive channel hides every bit trace instead of updating it.
                            for (int i = 0; i < dch.BitLength; i++)
                            {
                                _DigitalPlot.Plots[i].Visibility = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///20231120 【新增】获取缩放数据信息
        /// </summary>
        /// <param name="centerX"></param>
        /// <param name="scaleX"></param>
        /// <param name="vuDatabase"></param>
        /// <returns></returns>
        private (int zoomChdataStartIndex, int zoomChdataEndIndex, double zoomChdataStartPixiOffset) GetZoomDataInfo(int centerX, double scaleX, WfmVuBlock vuDatabase)
        {
            // Returns zeros when there is no block, which draws nothing.
            int zoomChdataStartIndex = 0;
            int zoomChdataEndIndex = 0;
            double zoomChdataStartPixiOffset = 0;
            if (vuDatabase == null)
            {
                return (zoomChdataStartIndex, zoomChdataEndIndex, zoomChdataStartPixiOffset);
            }
            //1、缩放比率
            int tempLength = vuDatabase.Buffer.GetLength(1);
            // The visible window spans centerX ± MAX_XPOS_IDX * scaleX / 2 in x-position units;
            // multiplying by ZoomRatio converts that to sample units.
            zoomChdataStartIndex = (int)((centerX - Constants.MAX_XPOS_IDX * scaleX / 2) * vuDatabase.ZoomRatio);
            zoomChdataEndIndex = (int)((centerX + Constants.MAX_XPOS_IDX * scaleX / 2) * vuDatabase.ZoomRatio);
            //2、缩放数据起始点
            zoomChdataStartIndex = (int)(zoomChdataStartIndex - (vuDatabase.Start * vuDatabase.ZoomRatio)) - 1;
            zoomChdataEndIndex = (int)(zoomChdataEndIndex - (vuDatabase.Start * vuDatabase.ZoomRatio)) + 1;
            //3、数据发生变化，起始点、结束点不在波形区间上，设置为0
            zoomChdataStartPixiOffset = 0;
            // A window wider than the buffer draws the whole buffer, and the pixel offset becomes
            // the gap from the window's left edge to the block start; with a window width of 1000,
            // centerX 500, ZoomRatio 2, Start 100 and 1500 samples, the indices are -201 and 1801,
            // the span 2002 is larger than 1500, so all 1500 samples are drawn at offset 100.
            if (Math.Abs(zoomChdataEndIndex - zoomChdataStartIndex) > tempLength)
            {
                //4、当前波形
                zoomChdataStartIndex = 0;
                zoomChdataEndIndex = tempLength;
                zoomChdataStartPixiOffset = (vuDatabase.Start - (centerX - Constants.MAX_XPOS_IDX * scaleX / 2));
            }
            else
            {
                //5、波形与屏幕匹配时
                if (zoomChdataStartIndex < 0)
                {
                    // When the window starts before the buffer, the missing samples become a
                    // positive pixel offset, and the end is moved right by the same number of
                    // samples so the drawn length stays the same.
                    zoomChdataStartPixiOffset = (0 - zoomChdataStartIndex) / vuDatabase.ZoomRatio;
                    zoomChdataStartIndex = 0;
                    zoomChdataEndIndex = (int)(zoomChdataEndIndex + zoomChdataStartPixiOffset * vuDatabase.ZoomRatio);
                }
                if (zoomChdataEndIndex > tempLength)
                {
                    // When the window runs past the buffer end, the offset is reduced by the
                    // overrun and the start is moved to match, keeping the window inside the
                    // buffer.
                    zoomChdataStartPixiOffset = (zoomChdataStartPixiOffset + ((tempLength - zoomChdataEndIndex) / vuDatabase.ZoomRatio));
                    zoomChdataEndIndex = tempLength;
                    zoomChdataStartIndex = (int)(zoomChdataStartIndex + zoomChdataStartPixiOffset * vuDatabase.ZoomRatio);
                }
            }
            // A final clamp keeps both indices within 0 to the buffer length.
            zoomChdataStartIndex = zoomChdataStartIndex < 0 ? 0 : zoomChdataStartIndex;
            zoomChdataEndIndex = zoomChdataEndIndex > tempLength ? tempLength : zoomChdataEndIndex;
            return (zoomChdataStartIndex, zoomChdataEndIndex, zoomChdataStartPixiOffset);
        }

        /// <summary>
        /// Unlike ZoomUpdate, this draws each bit's whole buffer with no zoom; it returns true on
        /// every path.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            // Same two-step read as ZoomUpdate: the block references are copied under VuLocker,
            // then the plot is updated outside the lock.
            ChannelId[] channelIds = _PlotBaseDictionary.Keys.Where(key => key.IsDigital()).ToArray();
            DigitalPlot? dgplot = _DigitalPlot;
            if (dgplot == null) { return true; }
            //1.1 获取数据
            ConcurrentDictionary<ChannelId, WfmVuBlock?> vuDatabaseDictionry = new ConcurrentDictionary<ChannelId, WfmVuBlock?>();
            ////确保锁住所有相关的通道数据的读取
            lock (UpdateVuTask.VuLocker)
            {
                foreach (var item in channelIds)
                {
                    if (Program.Oscilloscope.TryGetChannel(item, out IChnlPrsnt channel))
                    {
                        DigitalPrsnt dch = (DigitalPrsnt)channel;
                        if (dch.VuDatabase.Current != null)
                        {
                            vuDatabaseDictionry.TryAdd(item, dch.VuDatabase.Current);
                        }
                    }
                }
            }
            foreach (var channelId in channelIds)
            {
                if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channel))
                {
                    DigitalPrsnt dch = (DigitalPrsnt)channel;
                    if (!vuDatabaseDictionry.ContainsKey(channelId) || vuDatabaseDictionry[channelId] == null)
                    {
                        //1.1 补偿默认数据
                        for (int i = 0; i < dch.BitLength; i++)
                        {
                            // Stops at the plot's trace count in case the channel reports more
                            // bits than the plot has traces.
                            if (!(dgplot.Plots.Count > i))
                            {
                                break;
                            }
                            dgplot.Plots[i].SkipCount = dgplot.ChdataCount;

                        }
                    }
                    else
                    {
                        //2 中间数据
                        var vuDatabase = vuDatabaseDictionry[channelId];
                        dgplot.SetData(vuDatabase.Buffer.Cast<double>().Select(x => (float)x).ToArray());
                        dgplot.ValueScale = 1;

                        dgplot.ChdataCount = vuDatabase.Buffer.GetLength(1);
                        //单通道下数字更新z索引
                        UpDateZindex(channelId, dch);
                        //通道活动性匹配
                        if (dch.Active)
                        {
                            //当数字波形未暂停时，设置可视性
                            for (int i = 0; i < dch.BitLength; i++)
                            {
                                if (!(dgplot.Plots.Count > i))
                                {
                                    break;
                                }

                                dgplot.Plots[i].Visibility = dch.GetActiveAt(i);
                                // Hidden bits skip the rest of their setup, so their colour, label
                                // and offsets stay at their last values.
                                if (!dgplot.Plots[i].Visibility)
                                {
                                    continue;
                                }
                                dgplot.Plots[i].Color = dch.GetColorAt(i);
                                dgplot.Plots[i].Name = dch.GetLabelAt(i);
                                dgplot.Plots[i].NameVisility = dch.GetLabelVisibltyAt(i);
                                dgplot.Plots[i].IsFocused = ((curFigureFocusId == channelId && dch.FocusBitId == i) ? true : false);
                                //同步焦点信息
                                double ch = (dch.GetPosIndexAt(i));
                                LinePlot_VerticalOffsetChanged(dgplot.Plots[i], 0);

                                if ((curFigureFocusId.IsDigital()) && curFigureFocusId == channelId)
                                {
                                    (_ScottPlotFormControl.Axes[0] as Veldrid.Common.Plot.LineAxis)!.YAxis.Visibily = false;
                                }
                                if (vuDatabase != null)
                                {
                                    // With no zoom the horizontal offset is simply the block
                                    // start, and every bit draws from sample 0 across the full
                                    // row.
                                    dgplot.HorizontalOffset = (float)vuDatabase.Start;
                                    // The vertical offset is derived from the bit position through
                                    // IDX_PER_YDIV, while ValueOffset and VerticalPos take the raw
                                    // position.
                                    dgplot.Plots[i].VerticalOffset = (float)(Constants.IDX_PER_YDIV * ch / 1000);
                                    dgplot.Plots[i].ValueOffset = (float)ch;
                                    dgplot.Plots[i].VerticalPos = (float)ch;
                                    dgplot.SampleRate = (float)vuDatabase.ZoomRatio;
                                    dgplot.Plots[i].SkipCount = 0;
                                    dgplot.Plots[i].DrawLength = vuDatabase.Buffer.GetLength(1);
                                }
                                else
                                {
                                    dgplot.Plots[i].VerticalPos = (float)ch;
                                    dgplot.Plots[i].SkipCount = vuDatabase.Buffer.GetLength(1);


                                }
                            }
                        }
                        else//关闭此通道波形
                        {
                            // Returns early, before any remaining channels are processed, when the
                            // plot has been cleared by this point.
                            if (_DigitalPlot == null) { return true; }
                            for (int i = 0; i < dch.BitLength; i++)
                            {
                                if (!(_DigitalPlot.Plots.Count > i))
                                {
                                    break;
                                }
                                _DigitalPlot.Plots[i].Visibility = false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// Orders traces by z so the focused bit is on top, then the bits above it in ascending
        /// order, then the bits below it starting from bit 0, each lower than the last; with 4 bits
        /// and focus on bit 2 the order from top is 2, 3, 0, 1.
        /// </summary>
        private void UpDateZindex(ChannelId id, DigitalPrsnt dch)
        {
            if (_DigitalPlot == null) { return; }
            //获取曲线控制点集合
            if (dch.FocusBitId < dch.BitLength && dch.FocusBitId >= 0)
            {
                int zIndex = 0;
                //当前波形
                int index = dch.FocusBitId;
                for (int i = index; i < dch.BitLength; i++)
                {
                    if (!(_DigitalPlot.Plots.Count > i))
                    {
                        break;
                    }
                    // Each value is taken relative to Plots[0].ZIndex as read at that moment, and
                    // Plots[0] itself may change inside the second loop.
                    _DigitalPlot.Plots[i].ZIndex = _DigitalPlot.Plots[0].ZIndex + zIndex;
                    zIndex--;
                }
                index = dch.FocusBitId - 1;
                if (index >= 0)
                {
                    for (int i = 0; i <= index; i++)
                    {
                        if (!(_DigitalPlot.Plots.Count > i))
                        {
                            break;
                        }
                        _DigitalPlot.Plots[i].ZIndex = _DigitalPlot.Plots[0].ZIndex + zIndex;
                        zIndex--;
                    }
                }
            }
            else
            {
                // A focus index outside the bit range simply stacks the bits from bit 0 down.
                int zIndex = 0;
                for (int i = 0; i < dch.BitLength; i++)
                {
                    if (!(_DigitalPlot.Plots.Count > i))
                    {
                        break;
                    }
                    _DigitalPlot.Plots[i].ZIndex = _DigitalPlot.Plots[0].ZIndex + zIndex;
                    zIndex--;
                }
            }
        }
        /// <summary>
        /// Removes and disposes the shared plot and takes the C500 entry out of the shared
        /// dictionary.
        /// </summary>
        public void Dispose()
        {
            ScottPlotFormControl.Series.Remove(_DigitalPlot);
            _DigitalPlot?.Dispose();
            _DigitalPlot = null;
            _PlotBaseDictionary.Remove(ChannelId.C500, out _);
        }
        /// <summary>
        /// Attaches handlers that carry pointer actions on a trace back to the channel; does
        /// nothing when the channel is null.
        /// </summary>
        private void AddLeftArrowIndicationArea(IChnlPrsnt channel, DigitalChPlot linePlot)
        {
            if (channel == null) { return; }
            // 为_DigitalPlot设置拖拽事件处理程序
            linePlot.Dragged += (object sender, PointF args) =>
            {
                linePlot.IsDragged = true;
                DigitalPrsnt dpch = (DigitalPrsnt)channel;
                dpch.SetPosIndexAt(linePlot.ChIndex, args.Y * _ScaleY + _CenterY);
            };
            // Pressing a trace shows the horizontal cursor and makes this bit the focused bit of
            // the channel and of the whole scope.
            linePlot.MouseDown += (object sender, PointF args) =>
            {
                linePlot.CursorLineStyle = CursorLineStyle.Horizontal;
                DigitalPrsnt dpch = (DigitalPrsnt)channel;
                dpch.FocusBitId = linePlot.ChIndex;
                DsoPrsnt.FocusId = channel.Id;
            };
            // Releasing stores the final position, restores the direct cursor and clears the drag
            // flag, so the next ZoomUpdate works the offset out from the stored position again.
            linePlot.MouseUp += (object sender, PointF args) =>
             {
                 DigitalPrsnt dpch = (DigitalPrsnt)channel;
                 dpch.SetPosIndexAt(linePlot.ChIndex, args.Y * _ScaleY + _CenterY);
                 linePlot.CursorLineStyle = CursorLineStyle.Direct;
                 linePlot.IsDragged = false;


             };
        }
        #endregion
    }
}
