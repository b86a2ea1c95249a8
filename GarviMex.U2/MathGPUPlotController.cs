/*
 * Keeps one GPU plot per math channel on a Veldrid-rendered chart and refreshes it from the
 * channel's current waveform block. Add creates an eye plot or a line plot for a channel and
 * stores it both in a private dictionary and in the plot dictionary handed to the constructor.
 * Update walks every stored channel: it replaces the plot when the channel's draw method no longer
 * matches the plot's type, applies focus, colour and vertical-axis settings, and feeds data for
 * line, eye or histogram-bar drawing. ScottPlotFormControl must be set before Add, Update, Remove
 * or Dispose, because plots, the frequency-measure gate and the axes all come from that control.
 * Remove and Dispose take plots out of the control's series and out of both dictionaries, and
 * dispose them.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.MathExt;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.VeldridRender;
using Veldrid.Common.VeldridRender.TextRender;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    /// <summary>
    /// 数学通道绘图,单通道,数据格式已经计算,
    /// </summary>
    public class MathGPUPlotController : IGPUPlotController, IDisposable
    {
        object _Locker = new object();
        /// <summary>
        /// Set true on mouse-down over the control, and false on mouse-up or when the pointer
        /// leaves it.
        /// </summary>
        private bool _IsDraging = false;
        /// <summary>
        /// Set when Update finds the main window outside the Normal state. The next Update in
        /// Normal state clears it and waits 100 ms before redrawing line plots.
        /// </summary>
        private bool _IsMinmState = false;
        public PlotDrawType DrawType => PlotDrawType.Math;

        /// <summary>
        /// 是否主窗口
        /// </summary>
        public bool IsMainForm { get; set; } = false;

        #region
        private double[] _Values = null;
        // 测量门限
        private MeasureGatePlot _FreqMeasureGates = null;

        /// <summary>
        /// Maps each channel to the six indicator states drawn into its bar plot's cursor sheet,
        /// with the cell index of each. CreateBarPlot clears the whole map before adding its own
        /// channel.
        /// </summary>
        private Dictionary<ChannelId, List<CurorInfo>> _BarCursorInfos = new Dictionary<ChannelId, List<CurorInfo>>();
        /// <summary>
        /// Plots owned by this controller, one per math channel. Update and Remove enumerate it
        /// while CheckOrCreatePlottable replaces entries, which a ConcurrentDictionary permits
        /// during enumeration.
        /// </summary>
        ConcurrentDictionary<ChannelId, BasePlot> _MathWavePlotDictionary = new ConcurrentDictionary<ChannelId, BasePlot>();

        ConcurrentDictionary<ChannelId, VLIndicationArea> _VLIndicationAreaDictionary = new ConcurrentDictionary<ChannelId, VLIndicationArea>();

        /// <summary>
        /// Caller's dictionary, kept by reference, so Add and Remove change it directly. Disposal
        /// goes only through _MathWavePlotDictionary; this dictionary just gains and drops
        /// references.
        /// </summary>
        ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;
        /// <summary>
        /// Y axis of the control's first LineAxis. It is looked up on the first Update that has a
        /// focused math channel and reused afterwards.
        /// </summary>
        LineAxisConfig _VerticalAxis = null;
        /// <summary>
        /// Source of the channel indicator bitmaps used as cursor images.
        /// </summary>
        IndicatorImgFactory _ImgFactory = new IndicatorImgFactory(ChannelId.Math1, ChannelId.Result1);

        #endregion

        private VeldridControl _ScottPlotFormControl = null;
        /// <summary>
        /// Setting the control subscribes the drag-state handlers and builds the frequency-measure
        /// gate, which needs the control's Content.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl.MouseDown += (object sender, System.Windows.Forms.MouseEventArgs e) => { _IsDraging = true; };
                _ScottPlotFormControl.MouseLeave += (object sender, EventArgs e) => { _IsDraging = false; };
                _ScottPlotFormControl.MouseUp += (object sender, System.Windows.Forms.MouseEventArgs e) => { _IsDraging = false; };
                CreatFreqMeasureGate();
            }
        }

        /// <summary>
        /// Only the plot dictionary is stored.
        /// </summary>
        public MathGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
        }

        /// <summary>
        /// Returns false for non-math ids and for channels the oscilloscope cannot resolve. Returns
        /// true, leaving the plot unchanged, when the channel already has one.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (channelId.IsMath() == false) return false;
            if (_MathWavePlotDictionary.ContainsKey(channelId)) return true;


            if (Program.Oscilloscope.TryGetChannel(channelId, out var channel) is true)
            {
                // Formula is read through dynamic binding, so a channel type without a Formula
                // member throws at run time. The SDAEye formula gets an eye plot instead of a line
                // plot.
                if ($"Custom:Execute.SDAEye()" == ((dynamic)channel).Formula)
                {
                    var eyePlot = CreateEyePlot(channel);
                    _MathWavePlotDictionary.TryAdd(channelId, eyePlot);
                    _PlotBaseDictionary.TryAdd(channelId, eyePlot);
                }
                else
                {
                    var linePlot = CreateLinePlot(channel);
                    _MathWavePlotDictionary.TryAdd(channelId, linePlot);
                    _PlotBaseDictionary.TryAdd(channelId, linePlot);

                    // Line plots also receive the drag and select handlers of the left indication
                    // area.
                    AddLeftIndicationArea(channel, linePlot);
                    // Four colours, matching the four line arrays that UpdatePlot can pass to
                    // SetAllLinesDatas.
                    linePlot.Colors = new System.Drawing.Color[] { System.Drawing.Color.Yellow, System.Drawing.Color.Red, System.Drawing.Color.Blue, System.Drawing.Color.LightGreen };
                }

                return true;
            }

            return false;


        }

        /// <summary>
        /// Creates the eye plot on the control's content, tags it with the channel id, and adds it
        /// to the series.
        /// </summary>
        private EyePlot CreateEyePlot(IChnlPrsnt channel)
        {
            var plot = new EyePlot(this.ScottPlotFormControl.Content, 16384, 16384, false)
            {
                Tag = channel.Id,
                TextColor = channel.DrawColor

            };
            ScottPlotFormControl.Series.Add(plot);
            return plot;
        }

        /// <summary>
        /// Builds a dotted line plot in the channel colour with a label and cursor images. Its
        /// VerticalOffsetChanged events go to LinePlot_VerticalOffsetChanged, which keeps the
        /// cursor marker in range.
        /// </summary>
        private MathPlot CreateLinePlot(IChnlPrsnt channel)
        {
            var plot = new MathPlot(this.ScottPlotFormControl.Content)
            {
                Tag = channel.Id,
            };
            plot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;

            plot.FontSize = 12;
            plot.Color = channel.DrawColor;
            plot.LineStyle = LineStyle.Dot;

            // The label sits 200 units in from the left and 10 below the channel position value.
            plot.LabelPlot.TextLocal = new PointF(200, (float)channel.PosIndexBymDiv - 10);

            (plot.Cursors[0] as CursorPlot).LineStyle = CursorLineStyle.None;

            InitCursorImages(channel, plot);//初始化光标图片



            // The drag handler converts cursor Y from plot indices to thousandths of a division,
            // the inverse of UpdatePlot. For args.Y equal to IDX_PER_YDIV, PosIndexBymDiv becomes
            // 1000, which UpdatePlot maps back to a vertical offset of IDX_PER_YDIV.
            ScottPlotFormControl.Series.Add(plot);
            //光标拖拽时
            (plot.Cursors[0] as IDropRender).Dragged += (object sender, PointF args) =>
            {
                //垂直约束
                channel.PosIndexBymDiv = Math.Clamp(args.Y * 1000 / Constants.IDX_PER_YDIV, plot.LineRange.MinY, plot.LineRange.MaxY);
            };
            //光标被选中
            (plot.Cursors[0] as IDropRender).MouseDown += (object sender, PointF args) =>
            {
                //LableLinePlot 被选中
                DsoPrsnt.FocusId = channel.Id;
            };
            (plot.Cursors[0] as IDropRender).MouseUp += (object sender, PointF args) =>
            {
                // Releasing the cursor hides its guide line again.
                plot.CursorLineStyle = CursorLineStyle.None;
            };

            return plot;

        }

        /// <summary>
        /// Replaces the first cursor's images with six indicator bitmaps in the channel colour
        /// brightened by 0.2. Their order must match the CursorIndex values chosen in
        /// LinePlot_VerticalOffsetChanged: even indices are plain, odd ones the Full variant.
        /// Clearing first lets Update call this again after a colour change without piling up
        /// images. A null channel leaves the images unchanged.
        /// </summary>
        private void InitCursorImages(IChnlPrsnt channel, BasePlot basePlot)
        {
            if (channel == null) return;

            (basePlot.Cursors[0] as CursorPlot).CursorImages.Clear();
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2))));              //光标图片,0
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2))));          //光标图片,1
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2))));               //光标图片,2
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2))));        //光标图片,3

            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2))));                 //光标图片,4
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(this._ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2))));           //光标图片,5

            (basePlot.Cursors[0] as CursorPlot).CursorIndex = 0;       //光标状态
        }

        /// <summary>
        /// Builds a histogram bar plot whose cursor images come from one sprite sheet. The six
        /// indicator bitmaps are drawn into a grid of 40×30 cells, and each one's cell index is
        /// recorded in _BarCursorInfos and given to the bar as its cursor image list.
        /// </summary>
        private BarPlot CreateBarPlot(IChnlPrsnt channel)
        {
            this._BarCursorInfos.Clear();

            int rows = 3;
            // The 120×90 bitmap holds three columns of 40 and three rows of 30; the six images
            // fill the first two rows.
            Bitmap bitmap = new Bitmap(rows * 40, rows * 30);
            Graphics graphics = Graphics.FromImage(bitmap);
            int index = 0;
            var indicators = new List<IndicatorStatus>() { IndicatorStatus.Right, IndicatorStatus.RightFull, IndicatorStatus.Down, IndicatorStatus.DownFull, IndicatorStatus.Up, IndicatorStatus.UpFull };
            var curCursorPlots = new List<CurorInfo>();
            foreach (var indicator in indicators)
            {
                var colr = channel.DrawColor.GetBrightnessColor(0.2);
                var img = this._ImgFactory.GetChannelImg(channel.Id, indicator, colr);

                // The cell comes from the running index. Index 4 is column 1, row 1, drawn at (42,
                // 33); the 2- and 3-pixel insets pad each cell.
                graphics.DrawImageUnscaled(img, (index % rows) * 40 + 2, (index / rows) * 30 + 3);

                img.Dispose(); //释放资源

                curCursorPlots.Add(new CurorInfo() { Index = index, Indicator = indicator });



                index++;
            }
            this._BarCursorInfos[channel.Id] = curCursorPlots;

            var barPlot = new BarPlot(this.ScottPlotFormControl.Content, VeldridBitmapTools.LoadFormBitmap(bitmap), 40000, 1);
            barPlot.BarPlots[0].Label = channel.Label;
            barPlot.BarPlots[0].Tag = channel.Id;
            barPlot.BarPlots[0].VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;
            barPlot.FontSize = 12;
            barPlot.BarPlots[0].BarColor = channel.DrawColor;
            barPlot.BarPlots[0].CursorLineStyle = CursorLineStyle.None;

            // Cursor images are given as cell indices into the sheet, in indicator order 0 to 5.
            barPlot.BarPlots[0].CursorImages.AddRange(this._BarCursorInfos[channel.Id].Select(x => x.Index));

            // Starts on cell 1, the RightFull indicator.
            barPlot.BarPlots[0].CursorIndex = 1;
            barPlot.BarPlots[0].Dragged += (object? sender, PointF args) =>
            {
                // Uses the line plot's drag conversion to thousandths of a division, clamped to
                // the bar plot's Y range.
                channel.PosIndexBymDiv = Math.Clamp(args.Y * 1000 / Constants.IDX_PER_YDIV, barPlot.LineRange.MinY, barPlot.LineRange.MaxY);
            };
            barPlot.BarPlots[0].MouseDown += (object? sender, PointF args) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
            barPlot.BarPlots[0].MouseUp += (object sender, PointF args) =>
            {
                barPlot.BarPlots[0].CursorLineStyle = CursorLineStyle.None;
            };
            ScottPlotFormControl.Series.Add(barPlot);
            return barPlot;
        }

        /// <summary>
        /// Keeps a math line plot's cursor marker inside the plot's Y range and picks its image.
        /// Above MaxY it shows an Up image, below MinY a Down image, otherwise a Right image;
        /// focused plots use the Full variant at the odd index. Senders that are not MathPlot are
        /// ignored.
        /// </summary>
        private void LinePlot_VerticalOffsetChanged(object? sender, float e)
        {
            var linePlot = sender as MathPlot;
            if (linePlot != null)
            {
                if (e > linePlot.LineRange.MaxY)
                {
                    // The offset is pinned half a cursor height inside the limit. With MaxY 400
                    // and a cursor 20 units tall the offset becomes 390, so the whole marker stays
                    // visible.
                    linePlot.VerticalOffset = linePlot.LineRange.MaxY - (linePlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
                    if (linePlot.IsFocused)
                    {
                        linePlot.CursorIndex = 5;   //替换光标图片(超出上限)
                    }
                    else
                        linePlot.CursorIndex = 4;   //替换光标图片(超出上限)
                }
                else if (e < linePlot.LineRange.MinY)
                {
                    // Mirror of the upper case: MinY 0 with a 20-unit cursor pins the offset at
                    // 10.
                    linePlot.VerticalOffset = linePlot.LineRange.MinY + (linePlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
                    if (linePlot.IsFocused)
                    {
                        linePlot.CursorIndex = 3;   //替换光标图片(超出下限)
                    }
                    else
                        linePlot.CursorIndex = 2;   //替换光标图片(超出下限)
                }
                else
                {
                    if (linePlot.IsFocused)
                        linePlot.CursorIndex = 1;   //替换光标图片
                    else
                        linePlot.CursorIndex = 0;   //替换光标图片
                }
            }
        }

        /// <summary>
        /// True while at least one math channel has a plot.
        /// </summary>
        public bool IsExistWave()
        {

            return this._MathWavePlotDictionary.Count > 0;
        }
        /// <summary>
        /// Before removing anything, reconciles every stored channel's plot with its draw method.
        /// For histogram bars it also resets the shared axis margins and moves the X axis so its
        /// labels start at the histogram's MinValue.
        /// </summary>
        public void Remove(ChannelId channelId)
        {

            foreach (var item in _MathWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var curChan))
                {
                    var mathPrsnt = curChan as MathPrsnt;
                    var drawMethod = curChan.Pack?.Properties.DrawMethod ?? DrawMethod.Line;
                    BasePlot existedPlot = CheckOrCreatePlottable(drawMethod, curChan, item);

                    LineAxis verticalAxis = ScottPlotFormControl.Axes[0] as LineAxis;
                    if (drawMethod == DrawMethod.Barplots)
                    {
                        //垂直边距
                        var margin = new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = -20f };

                        HistParamter args = null;
                        if ((mathPrsnt.Args as MathHistArg) is MathHistArg mathHist)
                        {
                            args = mathHist.HistParamter;
                        }
                        if ((mathPrsnt.Args as MathCustomArg) is MathCustomArg mathCustom)
                        {
                            args = mathCustom.HistParamter;
                        }
                        var line = existedPlot as BarPlot;
                        if (line != null && args != null)
                        {
                            line.Margin = margin;       //垂直边距
                            verticalAxis.Margin = new Padding() { Left = 0, Top = 0, Right = 0, Bottom = 0 };        //垂直方向边距
                            verticalAxis.YAxis.PointOffset = 0f;
                            // OffsetValue is MinValue counted in label steps. For example,
                            // MinValue 2 with a LableStep of 0.5 gives 4.
                            verticalAxis.XAxis.OffsetValue = (float)(args.MinValue / verticalAxis.XAxis.LableStep);
                            verticalAxis.XAxis.Visibily = true;
                            verticalAxis.XAxis.LableVisibily = true;
                            verticalAxis.XAxis.ShowGrid = true;
                        }
                    }
                }

            }

            //删除测量门限
            RemoveFreqMeasureGate();

            // The plot is removed from the series and disposed here. The shared dictionary below
            // only drops its reference.
            if (_MathWavePlotDictionary.ContainsKey(channelId))
            {
                if (_MathWavePlotDictionary.Remove(channelId, out var plot))
                {
                    ScottPlotFormControl.Series.Remove(plot);
                    plot?.Dispose();
                }
            }

            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var basePlot);
            }
        }

        /// <summary>
        /// Returns the stored plot when its type suits the draw method; otherwise it creates the
        /// matching plot, disposes the old one and swaps the new one into both dictionaries.
        /// </summary>
        private BasePlot CheckOrCreatePlottable(DrawMethod drawMethod, IChnlPrsnt channel, KeyValuePair<ChannelId, BasePlot> existedPlottable)
        {
            BasePlot plot = null;
            switch (drawMethod)
            {
                case GarviMex.ComModel.DrawMethod.Line:
                    if (existedPlottable.Value is MathPlot) return existedPlottable.Value;
                    plot = (BasePlot)CreateLinePlot(channel);
                    break;
                case GarviMex.ComModel.DrawMethod.Eye:
                    if (existedPlottable.Value is EyePlot) return existedPlottable.Value;
                    plot = (BasePlot)CreateEyePlot(channel);
                    break;
                case GarviMex.ComModel.DrawMethod.Scatter:
                    // Scatter and Pattern keep the existing plot, whatever its type.
                    return existedPlottable.Value;
                case GarviMex.ComModel.DrawMethod.Pattern:
                    return existedPlottable.Value;
                case GarviMex.ComModel.DrawMethod.Barplots:
                    if (existedPlottable.Value is BarPlot) return existedPlottable.Value;
                    plot = (BasePlot)CreateBarPlot(channel);
                    break;
            }
            // Reached only when a new plot was needed. An unlisted draw method leaves plot null,
            // so the old plot is removed and null is stored, which the null checks in Update then
            // skip.
            ScottPlotFormControl.Series.Remove(existedPlottable.Value);
            existedPlottable.Value?.Dispose();
            _MathWavePlotDictionary[existedPlottable.Key] = plot;
            _PlotBaseDictionary[existedPlottable.Key] = plot;

            return plot;
        }
        /// <summary>
        /// Only one gate is kept. Any earlier gate is removed and disposed before the new one is
        /// added with a black text background.
        /// </summary>
        private void CreatFreqMeasureGate()
        {
            RemoveFreqMeasureGate();
            _FreqMeasureGates = new MeasureGatePlot(ScottPlotFormControl.Content);
            _FreqMeasureGates.TextBackColor = Color.Black;
            ScottPlotFormControl.Series.Add(_FreqMeasureGates);
        }

        /// <summary>
        /// Does nothing when no gate exists, so it can be called repeatedly.
        /// </summary>
        private void RemoveFreqMeasureGate()
        {
            if (_FreqMeasureGates != null)
            {
                ScottPlotFormControl.Series.Remove(_FreqMeasureGates);
                _FreqMeasureGates?.Dispose();
                _FreqMeasureGates = null;
            }
        }

        /// <summary>
        /// Maps the channel's current block onto the line plot. ZoomRatio becomes the sample rate,
        /// Start the horizontal offset, and the channel position the vertical offset. An FFT in dB
        /// shows and fills four lines; any other math channel gets one line from its current
        /// buffer.
        /// </summary>
        private void UpdatePlot(MathPlot plot, IChnlPrsnt channel)
        {
            plot.SampleRate = (float)channel.VuDatabase.Current.ZoomRatio;

            var horizontal = (double)channel.VuDatabase.Current.Start;
            // A double outside the decimal range would throw OverflowException on the decimal
            // cast, so such Start values are cast straight to float.
            if (horizontal < (double)decimal.MinValue || horizontal > (double)decimal.MaxValue)
            {
                plot.HorizontalOffset = (float)channel.VuDatabase.Current.Start;
            }
            else
            {
                plot.HorizontalOffset = (float)(decimal)horizontal;
            }

            // Inverse of the drag conversion: a PosIndexBymDiv of 1500 gives 1.5 × IDX_PER_YDIV.
            plot.VerticalOffset = (float)((decimal)Constants.IDX_PER_YDIV * (decimal)channel.PosIndexBymDiv / 1000);


            var mathPrsnt = channel as MathPrsnt;
            if (mathPrsnt != null)
            {
                var args = mathPrsnt.Args as MathFftArg;
                if (args != null && args.ResultType == FFTResultOpt.dB)
                {
                    // If any of the four databases has no block yet, the plot keeps its previous
                    // lines for this update.
                    if (args.VuDatabaseNormal.Current == null || args.VuDatabaseMaxHold.Current == null || args.VuDatabaseMinHold.Current == null || args.VuDatabaseAverage.Current == null)
                    {
                        return;
                    }

                    plot.SetVisiblities(args.NormalLine, args.MaxHoldLine, args.MinHoldLine, args.AverageLine);

                    // Each 2-D buffer is flattened row by row into floats.
                    plot.SetAllLinesDatas(args.VuDatabaseNormal.Current.Buffer.Cast<double>().Select(x => (float)x).ToArray(), args.VuDatabaseMaxHold.Current.Buffer.Cast<double>().Select(x => (float)x).ToArray(), args.VuDatabaseMinHold.Current.Buffer.Cast<double>().Select(x => (float)x).ToArray(), args.VuDatabaseAverage.Current.Buffer.Cast<double>().Select(x => (float)x).ToArray());
                    // Gates and result text are refreshed only while EnableFreqMeasure is true.
                    if (args.EnableFreqMeasure && _FreqMeasureGates != null)
                    {
                        _FreqMeasureGates.SetAllAreaBoundary(args.MeasureGates);
                        var textArray = GetMeasResultTextArray(args.MeasureResults);
                        _FreqMeasureGates.MeasResultInfo = textArray;
                    }
                }
                else
                {
                    if (channel?.VuDatabase?.Current?.Buffer != null)
                    {
                        plot.SetDatas(DataPreprocess(channel.VuDatabase.Current.Buffer, plot));
                    }

                }

            }
        }

        /// <summary>
        /// Flattens the buffer row by row and replaces NaN and infinities with float.MinValue. For
        /// example, {1.5, NaN, +∞} becomes {1.5f, float.MinValue, float.MinValue}.
        /// </summary>
        private float[] DataPreprocess(double[,] data, MathPlot plot)
        {
            float[] results = data.Cast<double>().Select(x => double.IsFinite(x) ? (float)x : float.MinValue).ToArray();
            return results;
        }

        /// <summary>
        /// Turns each (position, value, unit) result into a position plus a text with up to three
        /// decimals. An empty list still yields one entry at position 0 with no text, so the gate
        /// always gets a non-empty array.
        /// </summary>
        private (float, string)[] GetMeasResultTextArray(List<(float, float, string)> measResults)
        {
            if (measResults.Count < 1)
            {
                return new (float, string)[] { (0, "") };
            }
            else
            {
                var textArray = new (float, string)[measResults.Count];
                for (int i = 0; i < measResults.Count; i++)
                {
                    textArray[i] = (measResults[i].Item1, new GarviMex.Core.Tools.Quantity(measResults[i].Item2, GarviMex.Core.Tools.Prefix.None, measResults[i].Item3).ToString("#0.###", true));
                }
                return textArray;
            }
        }

        /// <summary>
        /// Shows the eye plot and uploads its block. Buffer dimension 1 is the width and dimension
        /// 0 the height, and data is flattened row by row; a 256×512 buffer gives width 512, height
        /// 256 and 131072 floats.
        /// </summary>
        private void UpdateDPX(EyePlot plot, WfmVuBlock wfm)
        {
            plot.Visibily = true;
            var width = (uint)wfm.Buffer.GetLength(1);
            var height = (uint)wfm.Buffer.GetLength(0);
            plot.SetData(wfm.Buffer.Cast<double>().Select(x => (float)x).ToArray(), (uint)wfm.Buffer.GetLength(1), (uint)wfm.Buffer.GetLength(0));
        }
        /// <summary>
        /// Treats row 0 of the buffer as X and row 1 as Y. Both arrays are sized to the column
        /// count, then Buffer.BlockCopy copies 8 bytes per double. For a 2×1000 buffer, Xs receives
        /// bytes 0–7999 and Ys bytes 8000–15999.
        /// </summary>
        private void UpdateXYPos(ScatterPlot plot, WfmVuBlock wfm)
        {
            if (plot.Xs == null || plot.Xs.Length != wfm.Buffer.GetLength(1))
            {
                plot.Xs = new double[wfm.Buffer.GetLength(1)];
            }
            if (plot.Ys == null || plot.Ys.Length != wfm.Buffer.GetLength(1))
            {
                plot.Ys = new double[wfm.Buffer.GetLength(1)];
            }
            Buffer.BlockCopy(wfm.Buffer, 0, plot.Xs, 0, plot.Xs.Length * 8);
            Buffer.BlockCopy(wfm.Buffer, plot.Xs.Length * 8, plot.Ys, 0, plot.Ys.Length * 8);
        }

        /// <summary>
        /// Sets the bars' start, width and data. When the X axis shows histogram labels, it then
        /// places one label per division across the whole plot width, valued from MinValue at the
        /// bars' start.
        /// </summary>
        private void UpdateBarplot(LineAxisConfig xAxis, BarPlot plot, WfmVuBlock wfm, HistParamter args, string unit, float binwidth, float binstart)
        {
            if (wfm.Buffer == null || wfm.Buffer.Length == 0) { return; }

            plot.BarPlots[0].Start = binstart;
            plot.BarPlots[0].Width = binwidth;
            plot.BarPlots[0].Datas = wfm.Buffer;
            // A FixedBins of zero would make dataWidth zero and the step a division by zero, so
            // the labels are left as they are.
            if (args.FixedBins == 0) return;

            if (xAxis.HistparmLableVisibily)
            {
                // Labels sit 10 units outside the Y range on the axis side: MinY − 10 for a top
                // axis, MaxY + 10 otherwise.
                var y = xAxis.Position == Veldrid.Common.Position.Top ? plot.LineRange.MinY - 10f : plot.LineRange.MaxY + 10f;
                int labelCount = 2;
                int startIndex = 0;
                int endIndex = 0;
                int count = 0;
                var dataWidth = plot.BarPlots[0].Width * args.FixedBins;
                // Value per division. MinValue 0, MaxValue 10 and bars spanning 5 divisions give a
                // step of 2.
                var step = (args.MaxValue - args.MinValue) / dataWidth * Constants.IDX_PER_XDIV;   //每格标值xAxis.LableStep
                // startIndex counts the whole divisions left of the bars, labelCount those the
                // bars cover plus one, and endIndex those between the bars' end and the plot's X
                // length. Bars 2 divisions in and 5 wide on a 10-division width give 2, 6 and 3,
                // so 11 labels.
                startIndex = (int)Math.Floor((plot.BarPlots[0].Start / Constants.IDX_PER_XDIV));
                labelCount = (int)Math.Ceiling((dataWidth / Constants.IDX_PER_XDIV)) + 1;
                endIndex = (int)Math.Floor((plot.LineRange.XLenght - plot.BarPlots[0].Start - dataWidth) / Constants.IDX_PER_XDIV);
                count = labelCount + startIndex + endIndex;
                // Beyond 50 labels, the existing texts are left unchanged.
                if (labelCount > 50) return;
                //top
                if (plot.BarPlots[0].CustomTextInfos.Count < count)
                {
                    // The text list is grown or trimmed to exactly count entries, so index i +
                    // startIndex stays in range.
                    var appendAmout = count - plot.BarPlots[0].CustomTextInfos.Count;
                    for (int i = 0; i < appendAmout; i++)
                    {
                        plot.BarPlots[0].CustomTextInfos.Add(new CustomTextInfo()
                        {
                            HorizontalAlignment = (TextRender.HorizontalAlignment)TextRender.HorizontalAlignment.Center,
                            VerticalAlignment = TextRender.VerticalAlignment.Bottom,
                            Color = Color.White
                        });
                    }

                }
                else if (plot.BarPlots[0].CustomTextInfos.Count > count)
                {
                    plot.BarPlots[0].CustomTextInfos.RemoveRange(count, plot.BarPlots[0].CustomTextInfos.Count - count);
                }
                for (int i = -startIndex; i < labelCount + endIndex; i++)
                {
                    // Labels left of the bars get a negative i, so their values extrapolate below
                    // MinValue. In the example above, i = −2 shows −4.
                    plot.BarPlots[0].CustomTextInfos[i + startIndex].Local = new PointF(plot.BarPlots[0].Start + Constants.IDX_PER_XDIV * (i), y);
                    plot.BarPlots[0].CustomTextInfos[i + startIndex].Text = SIHelper.ValueChangeToSI(args.MinValue + step * i, 3, unit, 1000, true);
                }
            }
            else
            {
                // When labels are hidden the texts are cleared rather than left stale.
                plot.BarPlots[0].CustomTextInfos.Clear();
            }
        }

        /// <summary>
        /// 数据更新
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            // Each pass reconciles, styles and fills every stored plot. The return value is always
            // true.
            foreach (var item in _MathWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var curChan))
                {
                    var mathPrsnt = curChan as MathPrsnt;
                    var drawMethod = curChan.Pack?.Properties.DrawMethod ?? DrawMethod.Line;

                    var isJitterEye = false;
                    // The JitterEye formula forces eye drawing, whatever draw method the pack
                    // gives.
                    if ($"Custom:Execute.JitterEye()" == ((dynamic)curChan).Formula)
                    {
                        drawMethod = DrawMethod.Eye;
                        isJitterEye = true;
                    }

                    BasePlot existedPlot = CheckOrCreatePlottable(drawMethod, curChan, item);

                    if (existedPlot != null)
                    {
                        existedPlot.Visibily = curChan.Active;         //通道开关
                        // Jitter math labels are message ids translated through the language
                        // manager; other labels are shown as they are.
                        existedPlot.Label = mathPrsnt.Id.IsJitterMath() ? LanguageManger.Instance.GetIDMessage(mathPrsnt.Label) : mathPrsnt.Label;

                        var line = existedPlot as MathPlot;
                        if (line != null)
                        {
                            existedPlot.Label = mathPrsnt.Id.IsJitterMath() ? LanguageManger.Instance.GetIDMessage(mathPrsnt.Label) : mathPrsnt.Label;  //时域通道绘制
                            // A colour change rebuilds the cursor images in the new colour and
                            // moves focus to this channel.
                            if (line.Color != mathPrsnt.DrawColor)
                            {
                                this.InitCursorImages(mathPrsnt, existedPlot);//初始化光标,
                                //该通道被选中
                                DsoPrsnt.FocusId = mathPrsnt.Id;

                            }
                            existedPlot.LabelVisibility = mathPrsnt.LabelVisibility;

                            line.Color = mathPrsnt.DrawColor;
                        }

                    }
                    // Only the focused channel drives the shared vertical axis. The others just
                    // refresh their cursor image through LinePlot_VerticalOffsetChanged.
                    if (mathPrsnt.Id == curFigureFocusId)  //选中通道处理
                    {
                        if (existedPlot != null)
                        {
                            existedPlot.IsFocused = true;
                            LinePlot_VerticalOffsetChanged(existedPlot, existedPlot.VerticalOffset);
                        }

                        //垂直方向参数
                        if (_VerticalAxis == null)
                            _VerticalAxis = (ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).YAxis;
                        (double Step, double Offset)? eyeVal = null;
                        if (isJitterEye)
                        {
                            // The plot height measured in axis steps is handed to the jitter
                            // module, which returns the eye's label step and offset.
                            var range = (existedPlot.LineRange.YLenght) / _VerticalAxis.Step;  //每格刻度
                            eyeVal = DsoPrsnt.DefaultDsoPrsnt.Jitter.GetEyeVerticalParams((double)range, _VerticalAxis.Step);
                        }

                        if (eyeVal != null)
                        {
                            _VerticalAxis.LableStep = eyeVal.Value.Step;
                            _VerticalAxis.PointOffset = (float)eyeVal.Value.Offset;
                        }
                        else
                        {

                            // Otherwise the label step is the channel scale converted from its
                            // prefix to base units, and the offset is the channel position.
                            _VerticalAxis.LableStep = GarviMex.Core.Tools.Quantity.ConvertByPrefix(mathPrsnt.Scale, mathPrsnt.Prefix, GarviMex.Core.Tools.Prefix.None);
                            _VerticalAxis.PointOffset = (float)mathPrsnt.PosIndexBymDiv;
                        }

                        _VerticalAxis.Unit = mathPrsnt.Unit;
                        _VerticalAxis.Decimal = 2;
                        _VerticalAxis.Color = mathPrsnt.DrawColor;
                        _VerticalAxis.Visibily = true;



                    }
                    else
                    {
                        if (existedPlot != null)
                        {
                            existedPlot.IsFocused = false;
                            LinePlot_VerticalOffsetChanged(existedPlot, existedPlot.VerticalOffset);
                        }
                    }

                    // Inactive channels and channels with no current block still get the styling
                    // above, but no data.
                    if (mathPrsnt.Active == false) { continue; }

                    //wfm数据为Null时的判断,
                    if (curChan.VuDatabase.Current == null) { continue; }

                    //横向方向配置
                    LineAxis horizontalAxis = ScottPlotFormControl.Axes[0] as LineAxis;
                    //更新垂直方向数据
                    if (drawMethod == DrawMethod.Line)
                    {
                        // Line data is pushed only while the main window's handle exists and the
                        // window is in Normal state. Otherwise the state is remembered, so the
                        // first update after a restore waits 100 ms before drawing.
                        if ((Program.Oscilloscope.View as DsoForm).IsHandleCreated && (Program.Oscilloscope.View as DsoForm).WindowState == System.Windows.Forms.FormWindowState.Normal)
                        {
                            if (_IsMinmState)
                            {
                                _IsMinmState = false;
                                System.Threading.Thread.Sleep(100);
                            }
                            UpdatePlot(existedPlot as MathPlot, curChan);
                            //如果自动调整,调整至左侧
                            if (mathPrsnt is MathPrsnt dsoMath && (dsoMath.Args as MathTrendArg) != null && dsoMath.AutoScale)
                            {
                                // Auto-scaled trend channels pin the X axis offset to 0.
                                horizontalAxis.XAxis.PointOffset = 0f;
                            }
                            horizontalAxis.Margin = new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = 0f };
                            horizontalAxis.XAxis.LableVisibily = true;
                            horizontalAxis.XAxis.ShowGrid = false;
                        }
                        else
                        {
                            _IsMinmState = true;
                        }

                    }
                    else if (drawMethod == DrawMethod.Eye)
                    {
                        // Eye plots take the whole current block on every update.
                        UpdateDPX(existedPlot as EyePlot, curChan.VuDatabase.Current);
                        horizontalAxis.Margin = new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = 0f };
                        horizontalAxis.XAxis.LableVisibily = true;
                        horizontalAxis.XAxis.ShowGrid = false;
                    }
                    else if (drawMethod == DrawMethod.Pattern || drawMethod == DrawMethod.Scatter)
                    {
                        horizontalAxis.Margin = new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = 0f };
                        horizontalAxis.XAxis.LableVisibily = true;
                        horizontalAxis.XAxis.ShowGrid = false;
                    }
                    else if (drawMethod == DrawMethod.Barplots)
                    {
                        //垂直边距
                        var margin = horizontalAxis.XAxis.Position == Veldrid.Common.Position.Top ? new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = 20f } : new Padding() { Left = 0f, Top = 0, Right = 0, Bottom = 0f };

                        //横向分辨率配置
                        HistParamter args = null;
                        // Histogram parameters come from either a MathHistArg or a MathCustomArg.
                        // With neither, the bar plot is not styled or filled.
                        if ((mathPrsnt.Args as MathHistArg) is MathHistArg mathHist)
                        {
                            args = mathHist.HistParamter;
                        }
                        if ((mathPrsnt.Args as MathCustomArg) is MathCustomArg mathCustom)
                        {
                            args = mathCustom.HistParamter;
                        }

                        var bar = existedPlot as BarPlot;
                        if (bar != null && args != null)
                        {
                            bar.Margin = margin;       //垂直边距
                            bar.BarPlots[0].Orientation = Orientation.Horizontal4Text;
                            bar.BarPlots[0].BarColor = mathPrsnt.DrawColor;
                            bar.BarPlots[0].BorderColor = Color.Transparent;
                            bar.BarPlots[0].InfoColor = Color.FromArgb(255, Color.White);
                            bar.BarPlots[0].InfoLocal = new PointF(horizontalAxis.LineRange.MinX + 50f, horizontalAxis.LineRange.MaxY);
                            // BaseValue is the channel position for a top axis, and 1.05 times it
                            // otherwise.
                            bar.BarPlots[0].BaseValue = horizontalAxis.XAxis.Position == Veldrid.Common.Position.Top ? (float)mathPrsnt.PosIndexBymDiv : (float)mathPrsnt.PosIndexBymDiv * 1.05f;
                            bar.BarPlots[0].VerticalOffset = (float)mathPrsnt.PosIndexBymDiv;
                            bar.BarPlots[0].Label = mathPrsnt.Id.IsJitterMath() ? LanguageManger.Instance.GetIDMessage(mathPrsnt.Label) : mathPrsnt.Label;

                            bar.BarPlots[0].Unit = curChan.Pack.Properties.TmbUnit.Item2;   //x轴单位

                            bar.BarPlots[0].ValueUnit = curChan.Unit;      //值单位
                            bar.BarPlots[0].FixedCount = args.FixedBins;
                            bar.BarPlots[0].MaxValue = args.MaxValue;
                            bar.BarPlots[0].MinValue = args.MinValue;
                            // YPerValue is the channel scale in base units divided by
                            // IDX_PER_YDIV, which gives value per vertical index.
                            bar.BarPlots[0].YPerValue = (float)GarviMex.Core.Tools.Quantity.ConvertByPrefix(mathPrsnt.Scale, mathPrsnt.Prefix, GarviMex.Core.Tools.Prefix.None) / Constants.IDX_PER_YDIV;
                            bar.BarPlots[0].Infos.Clear();
                            bar.InfoFontSize = 12;
                            bar.CustomTextFontSize = 10;
                            bar.BarPlots[0].Infos.Add($"NBins:{args.NBins}");
                            // The Width info is the bin width, (MaxValue − MinValue) / NBins. For
                            // example, 0 to 10 over 100 bins gives 0.1 in the pack's X unit.
                            bar.BarPlots[0].Infos.Add($"Width:{SIHelper.ValueChangeToSI((args.MaxValue - args.MinValue) / args.NBins, 2, curChan.Pack.Properties.TmbUnit.Item2, 1000, true)}");
                            bar.BarPlots[0].Infos.Add($"Total:{args.Total}");
                            bar.BarPlots[0].InfoColor = horizontalAxis.YAxis.Color;

                            horizontalAxis.Margin = margin;       //垂直边距
                            horizontalAxis.YAxis.PointOffset = (float)mathPrsnt.PosIndexBymDiv;
                            horizontalAxis.XAxis.OffsetValue = (float)(args.MinValue / horizontalAxis.XAxis.LableStep);

                            horizontalAxis.XAxis.Visibily = true;
                            horizontalAxis.XAxis.IsHistparmX = true;
                            horizontalAxis.XAxis.ShowGrid = true;


                            // Bin geometry for histogram args is 1/ZoomRatio per bin, starting at
                            // the block's Start. Custom args spread all bins over the middle 60%
                            // of the visible divisions, starting 20% in; a 600-index span over 300
                            // bins gives width 2.
                            var binwidth = 1f;
                            var binstart = 0f;
                            switch (mathPrsnt.Args)
                            {
                                case MathHistArg histArg:
                                    binwidth = (float)(1d / curChan.VuDatabase.Current.ZoomRatio);
                                    binstart = (float)curChan.VuDatabase.Current.Start;
                                    break;
                                case MathCustomArg custom:
                                    binwidth = Constants.IDX_PER_XDIV * Constants.VIS_XDIVS_NUM * 0.6f / curChan.VuDatabase.Current.Buffer.Length;
                                    binstart = Constants.IDX_PER_XDIV * (Constants.VIS_XDIVS_NUM * 0.2f);
                                    break;
                            }
                            UpdateBarplot(horizontalAxis.XAxis, bar, curChan.VuDatabase.Current, args, curChan.Pack.Properties.TmbUnit.Item2, (float)binwidth, (float)binstart);
                        }

                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The zoom window's update: as <see cref="Update"/>, with the traces over time placed in the
        /// window's X indices as the analog ones are; spectra, bars and eyes are drawn whole.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            // Runs a full update first, then moves time-domain line plots onto the zoom window.
            Update(curFigureFocusId, isSoftReset);
            foreach (var item in _MathWavePlotDictionary)
            {
                // Only MathPlot channels whose X unit is seconds and whose block InZoomWindow maps
                // onto the current timebase are moved. All other plots keep what Update set.
                if (item.Value is MathPlot plot && Program.Oscilloscope.TryGetChannel(item.Key, out var channel) && channel.Pack?.Properties.TmbUnit.Item2 == "s"
                    && WfmVuBlock.InZoomWindow(channel.VuDatabase.Current, Program.Oscilloscope.Timebase) is WfmVuBlock block)
                {
                    plot.HorizontalOffset = (float)block.Start;
                    plot.SampleRate = (float)block.ZoomRatio;
                }
            }
        }

        /// <summary>
        /// Adds a second set of cursor handlers to a line plot. Dragging stores the position,
        /// pressing focuses the channel and shows a dashed horizontal guide, and releasing hides
        /// the guide. Nothing is attached for a null channel.
        /// </summary>
        private void AddLeftIndicationArea(IChnlPrsnt channel, MathPlot linePlot)
        {
            if (channel == null) return;

            //光标拖拽时
            (linePlot.Cursors[0] as IDropRender).Dragged += (object sender, PointF args) =>
            {
                // This handler stores args.Y with the same unit conversion that the CreateLinePlot
                // handler uses.
                channel.PosIndexBymDiv = Math.Clamp(args.Y * 1000 / Constants.IDX_PER_YDIV, linePlot.LineRange.MinY, linePlot.LineRange.MaxY);
            };
            //光标被选中
            (linePlot.Cursors[0] as IDropRender).MouseDown += (object sender, PointF args) =>
            {
                //LableLinePlot 被选中
                DsoPrsnt.FocusId = channel.Id;
                (linePlot.Cursors[0] as CursorPlot).LineStyle = CursorLineStyle.HorizontalDashLine;
            };
            (linePlot.Cursors[0] as IDropRender).MouseUp += (object sender, PointF args) =>
            {
                (linePlot.Cursors[0] as CursorPlot).LineStyle = CursorLineStyle.None;
            };
        }


        /// <summary>
        /// Removes the gate, then takes every plot out of the control's series and the shared
        /// dictionary, disposing each one. ToList takes a snapshot before the loop, and the control
        /// must already be set.
        /// </summary>
        public void Dispose()
        {
            RemoveFreqMeasureGate();

            var Keys = _MathWavePlotDictionary.ToList();
            foreach (var item in Keys)
            {
                ScottPlotFormControl.Series.Remove(item.Value);
                _PlotBaseDictionary.TryRemove(item.Key, out var curPlot);
                item.Value?.Dispose();
            }
            _MathWavePlotDictionary?.Clear();
        }
    }
}
