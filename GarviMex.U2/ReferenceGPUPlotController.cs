/*
 * Manages the oscilloscope waveform plots for reference channels on a GPU-drawn plot control. Add
 * builds an AnalogPlot for a channel, with a draggable cursor whose six indicator images come from
 * the factory, and registers it in its own dictionary and in the dictionary shared through the
 * constructor. Update and ZoomUpdate are called repeatedly; each copies the channel's current
 * state, colour and sample block into every plot, and marks the focused channel's plot so that it
 * drives the vertical axis. The control must be set before Add is called, because plot creation
 * uses its content and series list.
 */
using System;
using System.Collections.Concurrent;
using Veldrid.Common;
using Veldrid.Windows.Winform;
using System.Linq;
using Veldrid.Common.Plot;
using GarviMex.ComModel;
using GarviMex.Core;
using ScottPlot.Plottable;
using ScottPlot;
using GarviMex.UserControls;

namespace GarviMex.U2
{
    public class ReferenceGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// Cached Y axis of the first LineAxis in the control; it is looked up only on the first
        /// update that has a focused reference plot.
        /// </summary>
        private LineAxisConfig _VerticalAxis;
        /// <summary>
        /// Always reports the reference draw type, whatever channels are held.
        /// </summary>
        public PlotDrawType DrawType
        {
            get { return PlotDrawType.Ref; }
        }
        VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// The setter subscribes to the control's mouse events each time it is assigned, keeping
        /// _IsDraging true between a button press and a release or leave.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            set
            {
                _ScottPlotFormControl = value;
                this._ScottPlotFormControl.MouseDown += (sender, e) => { _IsDraging = true; };
                this._ScottPlotFormControl.MouseLeave += (sender, e) => { _IsDraging = false; };
                this._ScottPlotFormControl.MouseUp += (sender, e) => { _IsDraging = false; };
            }
        }
        bool _IsDraging = false;
        /// <summary>
        /// Plots owned by this controller, keyed by reference channel; Remove and Dispose detach
        /// and dispose them.
        /// </summary>
        ConcurrentDictionary<ChannelId, AnalogPlot> _RefWavePlotDictionary = new ConcurrentDictionary<ChannelId, AnalogPlot>();
        /// <summary>
        /// Shared with the caller: entries are added and removed here alongside
        /// _RefWavePlotDictionary, but the plots in it are owned by this controller.
        /// </summary>
        ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = default;
        IndicatorImgFactory _ImgFactory = new IndicatorImgFactory(ChannelId.Ref1, ChannelId.Ref16);
        public bool IsMainForm { get; set; } = false;
        public ReferenceGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, ConcurrentDictionary<ChannelId, IndicationArea> indicationAreaDictionary)
        {
            // The indication-area dictionary argument is not kept.
            _PlotBaseDictionary = plotBaseDictionary;
        }

        /// <summary>
        /// Returns false for non-reference channels and for channels the oscilloscope cannot find;
        /// returns true without creating a second plot if the channel is already held.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            if (!channelId.IsReference()) return false;
            if (_RefWavePlotDictionary.ContainsKey(channelId)) return true;
            if (Program.Oscilloscope.TryGetChannel(channelId, out var channel))
            {
                var linePlot = CreateLinePlot(channel);
                _RefWavePlotDictionary.TryAdd(channelId, linePlot);
                _PlotBaseDictionary.TryAdd(channelId, linePlot);
                // Visibility starts from the channel's Active flag and is refreshed on every
                // update.
                linePlot.Visibily = channel.Active;
                AddLeftIndicationArea(channel, linePlot);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 创建线性绘制对象
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        AnalogPlot CreateLinePlot(IChnlPrsnt channel)
        {
            AnalogPlot linePlot = new AnalogPlot(this.ScottPlotFormControl.Content, 10000, 1, 1000, 200);
            linePlot.Tag = channel.Id;
            linePlot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;
            linePlot.FontSize = 12;
            linePlot.Color = channel.DrawColor;
            linePlot.LineStyle = Veldrid.Common.Plot.LineStyle.H1;
            linePlot.CursorLineStyle = CursorLineStyle.Vertical;

            InitCursorImages(channel, linePlot);
            linePlot.CursorIndex = 0;
            // The label is placed at x = 200 and 10 units above the channel's position, e.g.
            // position 300 gives y = 290.
            linePlot.LabelPlot.TextLocal = new System.Drawing.PointF(200, (float)channel.PosIndexBymDiv- 10); 
            // Adding to the control's series makes the plot drawn; Remove and Dispose take it out
            // again.
            this._ScottPlotFormControl.Series.Add(linePlot);
            return linePlot;
        }

        private void InitCursorImages(IChnlPrsnt channel, BasePlot basePlot)
        {
            // A null channel leaves the cursor's existing images untouched. Otherwise the images
            // are added in the order Right, RightFull, Down, DownFull, Up, UpFull, at indices 0 to
            // 5. CursorIndex later selects an image by casting an IndicatorStatus value to int, so
            // the enum values must match this order.
            if (channel == null) return; 
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Clear();
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                      VeldridBitmapTools.LoadFormBitmap(
                        _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2))));
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                      VeldridBitmapTools.LoadFormBitmap(
                        _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2))));

            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                      VeldridBitmapTools.LoadFormBitmap(
                        _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2))));
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                      VeldridBitmapTools.LoadFormBitmap(
                        _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2))));

            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                          VeldridBitmapTools.LoadFormBitmap(
                            _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2))));
            (basePlot.Cursors[0] as CursorPlot).CursorImages.Add(
                      VeldridBitmapTools.LoadFormBitmap(
                        _ImgFactory.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2))));
            (basePlot.Cursors[0] as CursorPlot).CursorIndex = 0;
        }

        /// <summary>
        /// Keeps the plot's offset inside LineRange and picks the cursor image for focus and
        /// position. Above MaxY the offset is set to MaxY less half the cursor height, and the
        /// cursor uses the Up arrow. Below MinY it is set to MinY plus half the height, and the
        /// cursor uses Down. In range it uses Right. Each image has a Full form, which is used when
        /// the plot is focused. Update and ZoomUpdate also call this directly with the current
        /// offset.
        /// </summary>
        private void LinePlot_VerticalOffsetChanged(object sender, float e)
        {
            var linePlot = (sender as AnalogPlot);
            if (e > linePlot.LineRange.MaxY)
            {
                linePlot.VerticalOffset = linePlot.LineRange.MaxY - (linePlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
                if (linePlot.IsFocused)
                {
                    linePlot.CursorIndex = (int)(IndicatorStatus.UpFull);
                }
                else
                    linePlot.CursorIndex = (int)(IndicatorStatus.Up);
            }
            else if (e < linePlot.LineRange.MinY)
            {
                linePlot.VerticalOffset = linePlot.LineRange.MinY + (linePlot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
                if (linePlot.IsFocused)
                {
                    linePlot.CursorIndex = (int)(IndicatorStatus.DownFull);
                }
                else
                {
                    linePlot.CursorIndex = (int)(IndicatorStatus.Down); 
                }
            }
            else
            {
                if (linePlot.IsFocused) linePlot.CursorIndex = (int)(IndicatorStatus.RightFull);
                else linePlot.CursorIndex = (int)(IndicatorStatus.Right); 
            }
        }

        /// <summary>
        /// True as soon as at least one reference plot is held.
        /// </summary>
        public bool IsExistWave()
        {
            return _RefWavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// An id that is not held does nothing. A held plot is taken out of the series before it is
        /// disposed, so the control never draws a disposed plot.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_RefWavePlotDictionary.ContainsKey(channelId))
            {
                if (this._RefWavePlotDictionary.Remove(channelId, out var linePlot))
                {
                    this._ScottPlotFormControl.Series.Remove(linePlot);
                    linePlot?.Dispose();
                }
            }
            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var tt);
            }
        }

        /// <summary>
        /// Draws each reference channel from its zoom sample block, mapped through the zoom centre
        /// and scale.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            ConcurrentDictionary<ChannelId, WfmVuBlock> concurrentVus = new ConcurrentDictionary<ChannelId, WfmVuBlock>();

            // The first pass only reads each channel's current zoom block while holding VuLocker.
            // The drawing pass below then works from these captured blocks without the lock. A
            // channel with no zoom database is stored as null and is drawn empty.
            lock (UpdateVuTask.VuLocker)
            {
                foreach (var item in this._RefWavePlotDictionary)
                {
                    if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                    {
                        var refPrsent = channel as ReferencePrsnt;
                        var vu = refPrsent.ZoomVuDatabase?.Current;
                        concurrentVus.TryAdd(item.Key, vu);
                    }
                }
            }

            foreach (var item in this._RefWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    var refPrsent = channel as ReferencePrsnt;
                    item.Value.Visibily = channel.Active;
                    if (!channel.Active)
                    {
                        continue;
                    }

                    // The cursor images are rebuilt only when the colour changes, because they are
                    // drawn in the channel colour.
                    if (item.Value.Color != refPrsent.DrawColor)
                    {
                        InitCursorImages(channel, item.Value);
                    }
                    item.Value.Color = refPrsent.DrawColor;
                    item.Value.Label = refPrsent.Label;
                    item.Value.LabelVisibility = refPrsent.LabelVisibility;
                    item.Value.ValueScale = (float)(scaleY);
                    if (string.IsNullOrEmpty(item.Value.Label))
                    {
                        item.Value.LabelPlot.TextLocal = new System.Drawing.PointF(200, (float)channel.PosIndexBymDiv-10);
                    }

                    if (item.Key == curFigureFocusId)
                    {
                        item.Value.IsFocused = true;
                        // The clamp and cursor image here use the offset left by the previous
                        // update; the new offset is assigned further down.
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                        if (this._VerticalAxis == null) _VerticalAxis = (this._ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).YAxis;
                        // The label step is the channel scale divided by 1000 and multiplied by
                        // the zoom scale, e.g. scale 500 and scaleY 2 give a step of 1.
                        _VerticalAxis.LableStep = refPrsent.Scale / 1000 * scaleY;
                        _VerticalAxis.Unit = refPrsent.Unit;
                        _VerticalAxis.Decimal = 2;
                        _VerticalAxis.Color = refPrsent.DrawColor;
                    }
                    else
                    {
                        item.Value.IsFocused = false;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                    }

                    WfmVuBlock vu = null;
                    if (concurrentVus.ContainsKey(item.Key))
                    {
                        vu = concurrentVus[item.Key];
                    }
                    if (vu != null)
                    {
                        // The comparison with 0 on the next line never changes the value, because
                        // dataCount is unsigned.
                        var dataCount = (uint)(vu.Buffer.Length);
                        dataCount = dataCount < 0 ? 0 : dataCount;
                        item.Value.HorizontalOffset = (float)vu.Start;
                        item.Value.SampleRate = (float)vu.ZoomRatio;
                        // Example: position 300, centerY 100 and scaleY 2 give an offset of 100,
                        // and the value offset below becomes -50.
                        double vertOffset = (double)(channel.PosIndexBymDiv - centerY) / scaleY;
                        item.Value.VerticalOffset = (float)vertOffset;
                        if (item.Value.IsFocused)
                        {
                            (_ScottPlotFormControl.Axes[0] as LineAxis).YAxis.PointOffset = (float)vertOffset;
                        }
                        item.Value.ValueOffset = (float)(-centerY / scaleY);
                        // Length divided by the size of the first dimension gives the number of
                        // points per row, e.g. a 2×1000 buffer gives 1000.
                        item.Value.DrawLength = vu.Buffer.Length / vu.Buffer.GetLength(0);
                        var vuOfDouble = new double[vu.Buffer.Length];
                        // BlockCopy counts in bytes, so 8 bytes are copied per element, reading
                        // the buffer as doubles; the result is then narrowed to float for drawing.
                        System.Buffer.BlockCopy(vu.Buffer, 0, vuOfDouble, 0, vuOfDouble.Length * 8);
                        item.Value.Points = vuOfDouble.Select(x => (float)x).ToArray();
                    }
                    else
                    {
                        item.Value.VerticalOffset = (float)((channel.PosIndexBymDiv - centerY) / scaleY);
                        // With no sample block the plot still follows the channel position but
                        // draws nothing.
                        item.Value.Points = new float[0];
                    }
                }
            }
        }
        /// <summary>
        /// Unzoomed counterpart of ZoomUpdate. It reads each channel's VuDatabase.Current directly,
        /// without VuLocker, and always returns true.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            foreach (var item in this._RefWavePlotDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var channel))
                {
                    var refPrsent = channel as ReferencePrsnt;
                    item.Value.Visibily = channel.Active;
                    if (!channel.Active)
                    {
                        continue;
                    }

                    if (item.Value.Color != refPrsent.DrawColor)
                    {
                        InitCursorImages(channel, item.Value);
                    }
                    item.Value.Color = refPrsent.DrawColor;
                    item.Value.Label = refPrsent.Label;
                    item.Value.LabelVisibility = refPrsent.LabelVisibility;

                    if (item.Key == curFigureFocusId)
                    {
                        item.Value.IsFocused = true;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                        if (this._VerticalAxis == null) _VerticalAxis = (this._ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).YAxis;
                        // The axis step is the channel scale converted from its own prefix to the
                        // base unit.
                        _VerticalAxis.LableStep = refPrsent.Scale.ConvertByPrefix(refPrsent.Prefix, GarviMex.Core.Tools.Prefix.One);
                        _VerticalAxis.Color = refPrsent.DrawColor;
                        _VerticalAxis.Unit = refPrsent.Unit;
                        // Unlike ZoomUpdate, the axis offset comes straight from the channel
                        // position, with no zoom mapping.
                        _VerticalAxis.PointOffset = (float)refPrsent.PosIndexBymDiv;
                        _VerticalAxis.Decimal = 2;
                    }
                    else
                    {
                        item.Value.IsFocused = false;
                        LinePlot_VerticalOffsetChanged(item.Value, item.Value.VerticalOffset);
                    }
                    if (channel.VuDatabase.Current != null)
                    {
                        item.Value.DrawLength = channel.VuDatabase.Current.Buffer.Length / channel.VuDatabase.Current.Buffer.GetLength(0);
                        item.Value.SampleRate = (float)channel.VuDatabase.Current.ZoomRatio;
                        item.Value.HorizontalOffset = (float)channel.VuDatabase.Current.Start;
                        // The vertical offset is the channel position scaled by IDX_PER_YDIV and
                        // divided by 1000. The same formula is used whether or not a sample block
                        // exists.
                        item.Value.VerticalOffset = (float)(Constants.IDX_PER_YDIV * channel.PosIndexBymDiv / 1000);
                        var vuOfFloat = new double[channel.VuDatabase.Current.Buffer.Length];
                        System.Buffer.BlockCopy(channel.VuDatabase.Current.Buffer, 0, vuOfFloat, 0, vuOfFloat.Length * 8);

                        item.Value.Points = vuOfFloat.Select(x => (float)x).ToArray();
                    }
                    else
                    {
                        item.Value.VerticalOffset = (float)(Constants.IDX_PER_YDIV * channel.PosIndexBymDiv / 1000);
                        item.Value.Points = new float[0];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Wires the plot's cursor back to the channel. Dragging writes the drag Y, clamped to
        /// LineRange, into the channel position, which the next update turns into a new plot
        /// offset. Pressing the cursor makes this channel the focus, which the next update uses to
        /// pick the focused plot.
        /// </summary>
        void AddLeftIndicationArea(IChnlPrsnt channel, AnalogPlot linePlot)
        {
            if (channel == null) return;
            (linePlot.Cursors[0] as IDropRender).Dragged += (sender, args) =>
            {
                channel.PosIndexBymDiv = Math.Clamp(args.Y, linePlot.LineRange.MinY, linePlot.LineRange.MaxY);
            };
            (linePlot.Cursors[0] as IDropRender).MouseDown += (sender, args) =>
            {
                DsoPrsnt.FocusId = channel.Id;
            };
            (linePlot.Cursors[0] as IDropRender).MouseUp += (sender, args) =>
            {
                // Releasing the cursor puts the line style back to vertical.
                linePlot.CursorLineStyle = CursorLineStyle.Vertical;

            };
        }

        public void Dispose()
        {
            // ToList takes a snapshot, so the loop is not walking the dictionary while each plot
            // is detached, disposed and dropped from the shared dictionary.
            var keys = this._RefWavePlotDictionary.ToList();
            foreach (var item in keys)
            {
                this._ScottPlotFormControl.Series.Remove(item.Value);
                item.Value?.Dispose();

                _PlotBaseDictionary.TryRemove(item.Key, out var t);
            }
            // The null-conditional call has no effect here, because the field is assigned when the
            // object is created.
            _RefWavePlotDictionary?.Clear();
        }
    }
}
