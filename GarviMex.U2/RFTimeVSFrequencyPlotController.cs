/*
 * Keeps one spectrogram image and one left-side vertical indication area for each
 * time-vs-frequency channel on a ScottPlot control, and rebuilds each image's bitmap from that
 * channel's history on every update. Add registers a channel in the controller's own image and
 * indication dictionaries and in the two dictionaries shared through the constructor; Remove takes
 * it back out of all four and off the plot. Update walks the image dictionary, looks each channel
 * up through Program.Oscilloscope, and turns up to the 300 newest history rows into a 32-bit ARGB
 * bitmap cropped to the visible width. ScottPlotFormControl must be assigned before Add, Update or
 * Remove, since they all use its Plot.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;

namespace GarviMex.U2
{
    public class RFTimeVSFrequencyPlotController : IPlotController, IDisposable
    {
        public bool IsMainForm { get; set; } = false;

        private ScottPlot.FormsPlot _ScottPlotFormControl;

        /// <inheritdoc/>
        public PlotDrawType DrawType { get => PlotDrawType.TimeVSFrequency; }

        /// <inheritdoc/>
        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                // Every newly assigned control has its axes, grid and crossline hidden, so only
                // the images and indicators are drawn.
                _ScottPlotFormControl.Plot.XAxis.IsVisible = false;
                _ScottPlotFormControl.Plot.YAxis.IsVisible = false;
                _ScottPlotFormControl.Plot.Grid(false);
                _ScottPlotFormControl.Plot.GridCrosslineVisible(false);
            }
        }

        /// <summary>
        /// Membership here is what Add checks against duplicates and what IsExistWave counts.
        /// </summary>
        private ConcurrentDictionary<ChannelId, SpectrugramImage> _ImagePlotDictionary = new ConcurrentDictionary<ChannelId, SpectrugramImage>();
        private ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();
        /// <summary>
        /// 字典,存储所有波形的绘制图形
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;

        /// <summary>
        /// 存储左边标识的ConcurrentDictionary
        /// </summary>
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = null;

        private object _Locker = new object();

        /// <summary>
        /// The dictionaries are shared with the caller; this controller only adds and removes
        /// entries for its own channels.
        /// </summary>
        public RFTimeVSFrequencyPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _IndicationAreaDictionary = indicationAreaDictionary;
        }

        public bool Add(ChannelId channelId)
        {
            // Ids of other kinds are rejected before the oscilloscope is queried.
            if (!channelId.IsTimeVSFrequency())
            {
                return false;
            }

            if (Program.Oscilloscope.TryGetChannel(channelId, out IChnlPrsnt channelPrst))
            {
                if (!(channelPrst as TimeVSFrequencyPrsnt).Id.IsTimeVSFrequency())
                {
                    return false;
                }

                // A channel that is already present returns true without a second image or
                // indicator, so repeated Add calls are harmless.
                if (_ImagePlotDictionary.ContainsKey(channelId))
                {
                    return true;
                }

                // The image starts as a 1×1 bitmap at (0,0); the next Update replaces both the
                // bitmap and the position.
                SpectrugramImage image = ScottPlotFormControl.Plot.AddSpectrugramImage(new Bitmap(1, 1), 0, 0);

                _ImagePlotDictionary.TryAdd(channelId, image);
                // The same image object is also registered in the shared dictionary under its
                // IPlotBase type.
                _PlotBaseDictionary.TryAdd(channelId, image);

                AddLeftIndicationArea(channelPrst); // 放在添加波形处,刷新不进行该操作
                return true;
            }

            return false;
        }

        public bool IsExistWave()
        {
            return _ImagePlotDictionary.Count > 0;
        }

        public void Remove(ChannelId channelId)
        {
            // Each dictionary is checked on its own, so a channel present in only some of them is
            // still cleared from those.
            if (_ImagePlotDictionary.ContainsKey(channelId))
            {
                if (_ImagePlotDictionary.Remove(channelId, out SpectrugramImage image))
                    ScottPlotFormControl.Plot.Remove(image);
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out IPlotBase _);
            }

            if (_VLIndicationAreaDictionary.ContainsKey(channelId))
            {
                _VLIndicationAreaDictionary.TryRemove(channelId, out VLIndicationArea indAreaVert);
                ScottPlotFormControl.Plot.Remove(indAreaVert);
            }

            if (_IndicationAreaDictionary.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out _);
            }
        }

        /// <summary>
        /// Hides the image of a switched-off channel. Skips channels whose current view record is
        /// null, leaving their previous bitmap and position unchanged.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            // On a soft reset the persistence cache is cleared before any image is rebuilt.
            if (Program.Oscilloscope.IsSoftReset)
            {
                ScottPlotFormControl.Plot.ClearWfmPersistCache();
            }

            foreach (KeyValuePair<ChannelId, SpectrugramImage> kvp in _ImagePlotDictionary)
            {
                // A channel the oscilloscope no longer returns keeps its previous visibility and
                // bitmap.
                if (Program.Oscilloscope.TryGetChannel(kvp.Key, out IChnlPrsnt channelPrst))
                {
                    var timeVSFppt = channelPrst as TimeVSFrequencyPrsnt;
                    kvp.Value.IsVisible = channelPrst.Active;
                    if (!channelPrst.Active || timeVSFppt.VuDatabaseTimeVSFrequency.Current is null)
                    {
                        continue;
                    }
                    // The first dimension holds history rows (one spectrum each) and the second
                    // holds the columns placed along X.
                    double[,] wfmData = ((TimeVSFrequencyPrsnt)channelPrst).HistoryData.GetData();

                    // count1 is the number of empty rows above the history and count2 the number
                    // of oldest rows dropped. With 120 rows, count1 = 180 and count2 = 0; with 450
                    // rows, count1 = 0 and count2 = 150; with exactly 300 rows, both are 0.
                    int count1 = wfmData.GetLength(0) > 300 ? 0 : 300 - wfmData.GetLength(0);
                    int count2 = wfmData.GetLength(0) > 300 ? wfmData.GetLength(0) - 300 : 0;

                    // 计算现在的图像X偏移及对应的坐标
                    double wfmXRate = timeVSFppt.VuDatabaseTimeVSFrequency.Current.ZoomRatio;
                    double wfmXStart = timeVSFppt.VuDatabaseTimeVSFrequency.Current.Start;

                    #region  创建偏移指定索引的bitmap对象

                    int forward_end = 0; //表示全为值为空时起始的索引
                    // Counts leading columns whose plot position x / ZoomRatio + Start still falls
                    // inside the visible width, and stops at the first one outside. For example,
                    // with Start 100, ZoomRatio 2 and a visible width of 1000, columns up to x =
                    // 1799 qualify, so forward_end is the smaller of 1800 and the column count.
                    for (int x = 0; x < wfmData.GetLength(1); x++)
                    {
                        if ((x / wfmXRate) + wfmXStart < GarviMex.ComModel.Constants.IDX_PER_XDIV * GarviMex.ComModel.Constants.VIS_XDIVS_NUM)
                        {
                            forward_end++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The height of 300 matches the 300-row window used above. When Start already
                    // lies past the visible width no column is visible and the image stays as it was.
                    if (forward_end == 0) continue;
                    // The bitmap is only as wide as the visible columns, so off-screen columns are
                    // never converted.
                    Bitmap bmpSecond = new Bitmap(forward_end, 300);
                    using Graphics shinzo = Graphics.FromImage(bmpSecond);
                    // In 32bpp ARGB each pixel is one int from Color.ToArgb, and the stride is
                    // exactly forward_end * 4 bytes, so a flat int array maps row for row.
                    BitmapData bmpData = bmpSecond.LockBits(new Rectangle(0, 0, forward_end, 300), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    // The newest spectrum is the bottom row; the count1 rows above the history stay empty.
                    var pixels = new int[forward_end * 300];
                    // Source row r lands in bitmap row count1 + r - count2. With 120 rows, r = 0
                    // goes to row 180 and r = 119 goes to row 299; with 450 rows, r = 150 goes to
                    // row 0.
                    for (int r = count2; r < wfmData.GetLength(0); r++)
                        for (int x = 0; x < forward_end; x++)
                            pixels[(count1 + r - count2) * forward_end + x] = timeVSFppt.ToColor(wfmData[r, x]).ToArgb();
                    System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bmpData.Scan0, pixels.Length);
                    // The bits must be unlocked before the bitmap is handed to the plot.
                    bmpSecond.UnlockBits(bmpData);

                    #endregion

                    // 创建新的标签图像再赋值
                    kvp.Value.Alignment = Alignment.LowerLeft;// 默认是是UpperLeft，此处绑定到下方边线，Y轴坐标需要重新调整
                    kvp.Value.IsVisible = true;
                    // With LowerLeft alignment, X is the image's left edge, so the start
                    // offset is written here directly.
                    kvp.Value.X = wfmXStart;  // 默认根据Alignment处于图形中点,需要矫正
                    // With LowerLeft alignment this Y is where the bottom row, the newest
                    // spectrum, is placed.
                    kvp.Value.Y = GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2 * GarviMex.ComModel.Constants.IDX_PER_YDIV;
                    // The same ZoomRatio that limited forward_end is handed to the image, so the
                    // columns and the visible width stay in step.
                    kvp.Value.XRate = wfmXRate;
                    kvp.Value.Bitmap = bmpSecond;
                }
            }

        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Only the controller's own dictionaries are cleared; plottables on the plot and
            // entries in the shared dictionaries are left as they are.
            _ImagePlotDictionary.Clear();
            _VLIndicationAreaDictionary.Clear();
        }

        private void AddLeftIndicationArea(IChnlPrsnt channel)
        {
            if (channel==null)
            {
                return;
            }
            // The current plot dimensions are needed to size the indicator at creation time.
            PlotDimensions plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0);

            // The channel id string serves as both label and text, and the red colour is replaced
            // by DrawColor a few lines below.
            VLIndicationArea indAreaVert = ScottPlotFormControl.Plot.AddVLIndicationArea(plotDimensions, true, Color.Red, ((TimeVSFrequencyPrsnt)channel).Id.ToString(), ((TimeVSFrequencyPrsnt)channel).Id.ToString());
            indAreaVert.Margin = new(0, 3, 0, 3);

            // The indicator goes into both the private dictionary (used by Remove to take it off
            // the plot) and the shared one.
            _VLIndicationAreaDictionary.TryAdd(channel.Id, indAreaVert);
            _IndicationAreaDictionary.TryAdd(channel.Id, indAreaVert);
            indAreaVert.Color = channel.DrawColor;
            indAreaVert.Name = ((TimeVSFrequencyPrsnt)channel).Id.ToString();
            var factory = new IndicatorImgFactory((ChannelId)1800, (ChannelId)1808);
            // Six state bitmaps are built, one per indicator state, each from the channel's
            // DrawColor passed through GetBrightnessColor with 0.2.
            indAreaVert.UnFullBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.Right, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            indAreaVert.FullBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            indAreaVert.DownBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.Down, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            indAreaVert.DownFullBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            indAreaVert.UpBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.Up, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            indAreaVert.UpFullBitmap = factory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, ExtensionGDI.GetBrightnessColor(channel.DrawColor, 0.2));
            // The handler captures this channel, so clicking the indicator always focuses the
            // channel it was created for.
            indAreaVert.MouseDown += (sender, e) => { DsoPrsnt.FocusId = channel.Id; }; // 触发获取焦点事件
        }
    }
}
