/*
 * Draws one channel's samples against another's as an XY line on a Veldrid control, with two
 * cursor pairs and their readouts. Update takes a lock and reads the current blocks of the X and Y
 * source channels named by the presenter. It then creates or refreshes the line, sets both axes,
 * the offset indicators and cursor state, and starts a 500 ms timer; if a channel or block is
 * missing, it hides the line and stops the timer. Each timer tick turns the presenter's cursor
 * positions into value, difference, radius and angle text, and writes radius and angle back to the
 * presenter. Cursor drags write into the presenter's HCursor/VCursor, and indicator drags write
 * channel offsets. ScottPlotFormControl must be assigned before Update, because its setter creates
 * the cursor plots that Update requires.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.UserControls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Timers;
using Timer = System.Timers.Timer;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Windows.Plot;
using Veldrid.Common.VeldridRender.TextRender;
using Veldrid.Windows.Winform;
using Veldrid.Common.Button;

namespace GarviMex.U2
{
    public class XYGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// Supplies the A/B cursor images and sync images for both cursor plots; _ImgFactory below
        /// supplies the per-channel arrow images for the line's X and Y offset indicators.
        /// </summary>
        private readonly IndicatorImgFactory _IndicatorImgFactory = new IndicatorImgFactory(
                   ChannelId.Cha,
                   ChannelId.Cha
               );
        /// <summary>
        /// Fires every 500 ms while an XY picture is shown: XYUpdate starts it on success and stops
        /// it on each early exit. With no SynchronizingObject set, System.Timers.Timer raises
        /// Elapsed on a thread-pool thread.
        /// </summary>
        private Timer _TmUpdate = new Timer(500);

        private IndicatorImgFactory _ImgFactory = new IndicatorImgFactory(ChannelId.Cha, ChannelId.Chb);
        /// <summary>
        /// Channels whose cursor images are stacked into each cursor's image list, two per channel
        /// in list order. A channel's position here picks its image index in UpdateCursorColor, so
        /// this order must stay in step with InitHoriCursorImages and InitVertCursorImages.
        /// </summary>
        private List<ChannelId> _Sources = new List<ChannelId>();
        public PlotDrawType DrawType => PlotDrawType.XY;

        public bool IsMainForm { get; set; } = false;
        /// <summary>
        /// Taken lazily from the first LineAxis on the control the first time XYUpdate needs them,
        /// then reused.
        /// </summary>
        private LineAxisConfig? _VerticalAxis = null;
        private LineAxisConfig? _HorizontalAxis = null;

        /// <summary>
        /// The X/Y channel pair last drawn. XYUpdate compares it with the current channels to
        /// reload indicator images when the pair changes, and the readout code uses it to choose
        /// channels for value conversion.
        /// </summary>
        private ChannelId _SourceX = ChannelId.Cha;
        private ChannelId _SourceY = ChannelId.Cha;

        /// <summary>
        /// _XYPrsnt holds the sources, cursor mode, data type and cursor positions; _CursorPrsnt
        /// supplies the VCursor positions that pick node samples in Node mode.
        /// </summary>
        private LissajousPrsnt _XYPrsnt;
        private CursorPrsnt _CursorPrsnt;

        /// <summary>
        /// Horizontal pair, placed Left and tied to HCursor, and vertical pair, placed Top and tied
        /// to VCursor. The vertical pair also carries the node points and the node and polar
        /// readouts. The ScottPlotFormControl setter creates both.
        /// </summary>
        private MutiCursorPlot? _HoriCursorPlot;
        private MutiCursorPlot? _VertCursorPlot;
        #region P_HoriRuler

        /// <summary>
        /// Shared by Update and Dispose, so the line plot is not removed while an update is
        /// running.
        /// </summary>
        private object _Disposelocker = new object();
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            // Assigning the control creates each cursor plot on it if that plot does not exist
            // yet; a later assignment keeps the existing ones. This must happen before Update,
            // because XYUpdate stops and returns while either cursor plot is null.
            set
            {
                _ScottPlotFormControl = value;
                CreatCurLines();
            }
        }
        private VeldridControl? _ScottPlotFormControl;

        /// <summary>
        /// Created on the first update that finds both data blocks, then refreshed in place;
        /// Dispose removes it and sets it back to null.
        /// </summary>
        private LinePlotXY? _WavePlot = null;
        #endregion

        /// <summary>
        /// Only wires the timer. The timer is not started here; it starts after the first
        /// successful XYUpdate.
        /// </summary>
        public XYGPUPlotController(LissajousPrsnt prsnt, CursorPrsnt cursorPrsnt)
        {
            InitSources();
            _XYPrsnt = prsnt;
            _TmUpdate.Elapsed += UpdateDataView;
            _TmUpdate.AutoReset = true;
            _CursorPrsnt = cursorPrsnt;
        }
        /// <summary>
        /// Lists channel ids 0 to AnaChnlNum-1 in order, so for these channels the list position
        /// equals the channel number.
        /// </summary>
        private void InitSources()
        {
            for (int i = 0; i < ChannelIdExt.AnaChnlNum; i++)
                _Sources.Add((ChannelId)i);
        }
        /// <summary>
        /// Timer callback: rebuilds the readout text from the presenter's current cursor positions.
        /// </summary>
        private void UpdateDataView(Object? sender, ElapsedEventArgs e) => UpdateDataView();
        private void UpdateDataView()
        {
            UpdateHoriCursorDataView();
            UpdateVertCursorDataView();
        }
        /// <summary>
        /// Add and IsExistWave return true for any channel, and Remove does nothing; the drawn pair
        /// comes from the presenter's SourceX and SourceY.
        /// </summary>
        public bool Add(ChannelId channelId) => true;
        public bool IsExistWave() => true;

        public void Remove(ChannelId channelId)
        {

        }

        /// <summary>
        /// Neither argument is used. The result is always true, because every path through XYUpdate
        /// returns true.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            lock (_Disposelocker)
            {
                return XYUpdate();
            }
        }

        #region XYMode


        /// <summary>
        /// Rebuilds the XY picture for one frame. Order: check the presenter and cursor plots;
        /// fetch both channels and their current blocks under VuLocker; set cursor visibility; draw
        /// or refresh the line; place the node points; set the Y axis, then the X axis and the X
        /// indicator; then set cursor positions and colours; finally start the timer.
        /// </summary>
        private bool XYUpdate()
        {
            if (_XYPrsnt == null)
            {
                this._TmUpdate.Stop();
                return true;
            }
            if (this._HoriCursorPlot == null || this._VertCursorPlot == null)
            {
                this._TmUpdate.Stop();
                return true;
            }
            IChnlPrsnt? xChnlPrsnt = null, yChnlPrsnt = null;
            WfmVuBlock? xVuBlock = null, yVuBlock = null;
            // Channel lookups and the reads of VuDatabase.Current happen under the shared
            // VuLocker; the block references are used after the lock is released.
            lock (UpdateVuTask.VuLocker)
            {
                // A missing X channel stops the timer and hides the line and every cursor line,
                // text and node element.
                if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xChnlPrsnt))
                {
                    this._TmUpdate.Stop();
                    if (this._WavePlot != null)
                        this._WavePlot.Visibily = false;
                    this._HoriCursorPlot.Visibily = this._HoriCursorPlot.CursorA.Visibily = this._HoriCursorPlot.CursorB.Visibily =
                    this._VertCursorPlot.Visibily = this._VertCursorPlot.CursorA.Visibily = this._VertCursorPlot.CursorB.Visibily =
                    this._HoriCursorPlot.TextVisible = this._HoriCursorPlot.LeftText.Visibily = this._HoriCursorPlot.RightText.Visibily =
                        this._VertCursorPlot.TextVisible = this._VertCursorPlot.LeftText.Visibily = this._VertCursorPlot.RightText.Visibily =
                        this._VertCursorPlot.NodeVisible = false;
                    return true;
                }
                xVuBlock = xChnlPrsnt.VuDatabase?.Current;
                // Same hiding and stopping when the Y channel cannot be found.
                if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out yChnlPrsnt))
                {
                    this._TmUpdate.Stop();
                    if (this._WavePlot != null)
                        this._WavePlot.Visibily = false;
                    this._HoriCursorPlot.Visibily = this._HoriCursorPlot.CursorA.Visibily = this._HoriCursorPlot.CursorB.Visibily =
                    this._VertCursorPlot.Visibily = this._VertCursorPlot.CursorA.Visibily = this._VertCursorPlot.CursorB.Visibily =
                    this._HoriCursorPlot.TextVisible = this._HoriCursorPlot.LeftText.Visibily = this._HoriCursorPlot.RightText.Visibily =
                        this._VertCursorPlot.TextVisible = this._VertCursorPlot.LeftText.Visibily = this._VertCursorPlot.RightText.Visibily =
                        this._VertCursorPlot.NodeVisible = false;
                    return true;
                }
                yVuBlock = yChnlPrsnt.VuDatabase?.Current;
            }
            // Visibility is set before UpdateCursorPos runs, because that method copies positions
            // only into plots that are visible.
            UpdateCursorVisibily();
            // If either channel has no current block, the else branch hides the line and both
            // indicators and stops the timer.
            if (xVuBlock != null && yVuBlock != null)
            {
                if (this._WavePlot == null)
                {
                    // First frame: AddWavePlot builds the plot, loads the indicator images and
                    // records the pair in _SourceX/_SourceY, so the pair check below does not
                    // reload the images.
                    AddWavePlot(xChnlPrsnt, yChnlPrsnt, xVuBlock, yVuBlock);
                }
                else
                {
                    // The trace is drawn in the X channel's colour; the Y channel's colour is used
                    // for its axis and its indicator.
                    this._WavePlot.Color = xChnlPrsnt.DrawColor;
                    this._WavePlot.UpdatePoints(xVuBlock.Buffer, yVuBlock.Buffer);
                }
                this._WavePlot.Visibily = true;
                this._WavePlot.XCursorPlot.Visibily = true;
                this._WavePlot.YCursorPlot.Visibily = true;
                // Both arrow sets are reloaded when either source changes, because each image is
                // built from the channel's id and colour.
                if (this._SourceX != xChnlPrsnt.Id || this._SourceY != yChnlPrsnt.Id)
                {
                    UpdateCursor(xChnlPrsnt, yChnlPrsnt);
                    this._SourceX = xChnlPrsnt.Id;
                    this._SourceY = yChnlPrsnt.Id;
                }
                // Node mode: the two VCursor positions each select one sample index, and each node
                // is the (X sample, Y sample) pair at that index. The third node is the centre,
                // built from both channels' offsets with the same +5000 shift used for X values.
                if (this._XYPrsnt.CursorType == LissajousCursorType.Node)
                {
                    // X samples get the same +5000 shift as the horizontal axis offset and
                    // XVerticalOffset below, so nodes and line share one X frame.
                    var xv = xVuBlock.Buffer.Cast<double>().Select(x => x + 5000).ToArray();
                    var yv = yVuBlock.Buffer.Cast<double>().ToArray();
                    var xStart = xVuBlock.Start;
                    // Maps a VCursor position to a buffer index by subtracting the block start and
                    // the cursor's minimum position, then scaling by ZoomRatio. Example:
                    // VCursor[0]=1500, Start=200, MinPosIndex=300, ZoomRatio=0.5 gives
                    // (1500-200-300)*0.5=500, so index 500.
                    var a = ((double)_CursorPrsnt.VCursor[0] - xStart - _CursorPrsnt.VCursor.MinPosIndex) * xVuBlock.ZoomRatio;
                    var b = ((double)_CursorPrsnt.VCursor[1] - xStart - _CursorPrsnt.VCursor.MinPosIndex) * xVuBlock.ZoomRatio;
                    // Clamping pins a cursor outside the captured span to the first or last
                    // sample.
                    var A = Math.Clamp((int)Math.Round(a), 0, xv.Length - 1);
                    var B = Math.Clamp((int)Math.Round(b), 0, xv.Length - 1);

                    this._VertCursorPlot.Node = new PointF[] {
                        new PointF((float)xv[A], (float)yv[A]),
                        new PointF((float)xv[B], (float)yv[B]),
                        new PointF((float)(xChnlPrsnt.PosIndexBymDiv + 5000),(float)yChnlPrsnt.PosIndexBymDiv)
                    };
                }
                else if (this._XYPrsnt.CursorType == LissajousCursorType.Cursor)
                {
                    // Cursor mode: the nodes are the crossings of the vertical cursors (X) with
                    // the horizontal cursors (Y), plus the same centre point, so the readout code
                    // works from Node in both modes.
                    this._VertCursorPlot.Node = new PointF[] {
                        new PointF(this._VertCursorPlot.CursorA.Local,this._HoriCursorPlot.CursorA.Local),
                        new PointF(this._VertCursorPlot.CursorB.Local,this._HoriCursorPlot.CursorB.Local),
                        new PointF((float)(xChnlPrsnt.PosIndexBymDiv + 5000),(float)yChnlPrsnt.PosIndexBymDiv)
                    };
                }
                // Marking the line focused makes the offset handlers pick the highlighted arrow
                // images, which are the odd indices.
                this._WavePlot.IsFocused = true;
                // Called with the offset held before the next line assigns the new one. The
                // handler is also subscribed to VerticalOffsetChanged in AddWavePlot.
                this.LinePlot_VerticalOffsetChanged(this._WavePlot, this._WavePlot.VerticalOffset);
                // Y offset in line units is IDX_PER_YDIV times the channel offset divided by 1000.
                // Example: PosIndexBymDiv=2000 gives an offset of 2·IDX_PER_YDIV.
                this._WavePlot.VerticalOffset = (float)(Constants.IDX_PER_YDIV * yChnlPrsnt.PosIndexBymDiv / 1000);
                if (_VerticalAxis == null)
                    _VerticalAxis = (ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).YAxis;
                // Y labels step by the Y channel's ScaleBymV divided by 1000, use the Y channel's
                // unit with two decimals, shift by its offset and take its colour. The Y indicator
                // is placed at that same offset.
                _VerticalAxis!.LableStep = (yChnlPrsnt as AnalogPrsnt).ScaleBymV / 1000;
                _VerticalAxis!.Unit = yChnlPrsnt.Unit;
                _VerticalAxis!.Decimal = 2;
                _VerticalAxis!.PointOffset = (float)yChnlPrsnt.PosIndexBymDiv;
                _VerticalAxis!.Visibily = true;
                _VerticalAxis!.Color = yChnlPrsnt.DrawColor;
                _WavePlot.YCursorPlot.Local = _VerticalAxis.PointOffset;
            }
            else
            {
                // No data: hide the line and both offset indicators. The cursor plots keep the
                // visibility set above.
                _TmUpdate.Stop();
                if (_WavePlot != null)
                {
                    _WavePlot.Visibily = false;
                    _WavePlot.XCursorPlot.Visibily = false;
                    _WavePlot.YCursorPlot.Visibily = false;
                }
                return true;
            }
            // The X axis follows the Y axis pattern, but its step converts ScaleBymV from the
            // channel's prefix to no prefix, and its offset carries the +5000 shift.
            if (this._HorizontalAxis == null)
                this._HorizontalAxis = (ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).XAxis;
            _HorizontalAxis!.Unit = xChnlPrsnt.Unit;
            _HorizontalAxis!.LableStep = Quantity.ConvertByPrefix((xChnlPrsnt as AnalogPrsnt).ScaleBymV, xChnlPrsnt.Prefix, GarviMex.Core.Tools.Prefix.Empty);
            _HorizontalAxis!.Decimal = 2;
            _HorizontalAxis!.PointOffset = (float)(xChnlPrsnt.PosIndexBymDiv + 5000);
            _HorizontalAxis!.Color = xChnlPrsnt.DrawColor;
            this._WavePlot.XVerticalOffset = (float)(xChnlPrsnt.PosIndexBymDiv + 5000);
            this._WavePlot.XCursorPlot.Local = this._WavePlot.XVerticalOffset;
            // Chooses the X arrow for the shifted offset on every frame, since no horizontal
            // change event is subscribed.
            LinePlot_HorizontalOffsetChanged(this._WavePlot, (float)(xChnlPrsnt.PosIndexBymDiv + 5000));
            UpdateCursorPos();
            UpdateCursorColor();
            // Start only sets Enabled, so calling it on every frame keeps a single running timer.
            this._TmUpdate.Start();
            return true;
        }

        //可见性更新
        private void UpdateCursorVisibily()
        {
            // Cursor lines and horizontal readouts show only in Cursor mode. The vertical plot's
            // readouts show in both modes, because they also carry the node and polar text; nodes
            // show only in Node mode. Everything shown also requires Active and CursorActive.
            this._HoriCursorPlot.Visibily = this._HoriCursorPlot.CursorB.Visibily = this._HoriCursorPlot.CursorA.Visibily =
                this._VertCursorPlot.Visibily = this._VertCursorPlot.CursorA.Visibily = this._VertCursorPlot.CursorB.Visibily =
                _XYPrsnt.Active && _XYPrsnt.CursorActive && _XYPrsnt.CursorType == LissajousCursorType.Cursor;
            this._HoriCursorPlot.TextVisible = this._HoriCursorPlot.LeftText.Visibily = this._HoriCursorPlot.RightText.Visibily =
                _XYPrsnt.Active && _XYPrsnt.CursorActive && _XYPrsnt.CursorType == LissajousCursorType.Cursor;
            this._VertCursorPlot.TextVisible = this._VertCursorPlot.LeftText.Visibily = this._VertCursorPlot.RightText.Visibily =
                _XYPrsnt.Active && _XYPrsnt.CursorActive;
            this._VertCursorPlot.NodeVisible = _XYPrsnt.Active && _XYPrsnt.CursorActive && _XYPrsnt.CursorType == LissajousCursorType.Node;
            // IsCursor and DataType are passed on whether or not the cursors are active.
            this._VertCursorPlot.IsCursor = _XYPrsnt.CursorType == LissajousCursorType.Cursor;
            this._VertCursorPlot.DataType = (int)_XYPrsnt.DataType;
        }

        private void UpdateCursorColor()
        {
            // Chooses each cursor's image from the stacked lists. For source index i, images 2i
            // and 2i+1 are the V and H variants; the Top (vertical) plot uses 2i and the Left
            // (horizontal) plot uses 2i+1. Example: a Y source at index 1 gives horizontal index
            // 3, that channel's CursorAH image.
            if (_XYPrsnt.Active && _XYPrsnt.CursorActive)
            {
                // A horizontal cursor source not yet listed is appended, and both image stacks are
                // rebuilt to include it.
                if (!_Sources.Contains(_XYPrsnt.HCursor.Source))
                {
                    this._Sources.Add(_XYPrsnt.HCursor.Source);
                    InitHoriCursorImages();
                    InitVertCursorImages();
                }
                int idx = _Sources.FindIndex(s => s == _SourceY);
                this._HoriCursorPlot.CursorA.CursorIndex = this._HoriCursorPlot.CursorB.CursorIndex = idx * 2 + (this._HoriCursorPlot.MutiCursorPosition == Position.Top ? 0 : 1);
                idx = _Sources.FindIndex(s => s == _SourceX);
                this._VertCursorPlot.CursorA.CursorIndex = this._VertCursorPlot.CursorB.CursorIndex = idx * 2 + (this._VertCursorPlot.MutiCursorPosition == Position.Top ? 0 : 1);
                // Cursor colour is white darkened by 0.8 for every channel; the channel colour
                // shows only through the images.
                this._HoriCursorPlot.CursorA.Color = this._HoriCursorPlot.CursorB.Color = ExtensionGDI.GetBrightnessColor(Color.White, -0.8);
                this._VertCursorPlot.CursorA.Color = this._VertCursorPlot.CursorB.Color = ExtensionGDI.GetBrightnessColor(Color.White, -0.8);
            }
            // The node colour is set on every call, whether or not the cursors are active.
            this._VertCursorPlot.NodeColor = Color.White;
        }

        //设置光标位置光标位置
        private void UpdateCursorPos()
        {
            // Copies the presenter's cursor positions into the plots. It is skipped while either
            // plot is hidden, so hidden cursors keep their old Local values. Drags write in the
            // other direction, through the handlers set in InitCursorA and InitCursorB.
            if (this._HoriCursorPlot != null && this._VertCursorPlot != null && this._HoriCursorPlot.Visibily && this._VertCursorPlot.Visibily)
            {
                this._HoriCursorPlot.CursorA.Local = (float)this._XYPrsnt.HCursor[0];
                this._HoriCursorPlot.CursorB.Local = (float)this._XYPrsnt.HCursor[1];
                this._VertCursorPlot.CursorA.Local = (float)this._XYPrsnt.VCursor[0];
                this._VertCursorPlot.CursorB.Local = (float)this._XYPrsnt.VCursor[1];
            }
        }


        //更新光标
        private void UpdateCursor(IChnlPrsnt xChnlPrsnt, IChnlPrsnt yChnlPrsnt)
        {
            // Clears and reloads the images in the same order as AddWavePlot. Y uses Right,
            // RightFull, Down, DownFull, Up, UpFull; X uses Up, UpFull, Right, RightFull, Left,
            // LeftFull. The offset handlers choose images by position, so this order must not
            // change.
            _WavePlot.YCursorPlot.LineStyle = CursorLineStyle.Dashed;
            _WavePlot.YCursorPlot.CursorImages.Clear();
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Right, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.RightFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Down, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.DownFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Up, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.UpFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            // Index 0 stays until an offset handler call picks the arrow for the current offset.
            _WavePlot.YCursorPlot.CursorIndex = 0;
            _WavePlot.XCursorPlot.LineStyle = CursorLineStyle.Dashed;
            _WavePlot.XCursorPlot.CursorImages.Clear();
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Up, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.UpFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Right, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.RightFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Left, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.LeftFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorIndex = 0;
        }

        /// <summary>
        /// Records the pair, then creates the line with room for CHNL_DATA_NUM points and tags it
        /// with the Y channel id. It loads the indicator images in the order the offset handlers
        /// expect, fills the line with the current X and Y buffers and adds it to the control's
        /// series.
        /// </summary>
        private void AddWavePlot(IChnlPrsnt xChnlPrsnt, IChnlPrsnt yChnlPrsnt, WfmVuBlock xCurrent, WfmVuBlock yCurrent)
        {
            _SourceX = xChnlPrsnt.Id;
            _SourceY = yChnlPrsnt.Id;
            _WavePlot = new LinePlotXY(ScottPlotFormControl.Content, Constants.CHNL_DATA_NUM);
            _WavePlot.Tag = yChnlPrsnt.Id;
            // Only the vertical offset event is routed to a handler; XYUpdate sets the X arrow
            // directly on each frame.
            _WavePlot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;
            _WavePlot.FontSize = 12.0f;
            _WavePlot.Color = xChnlPrsnt.DrawColor;
            _WavePlot.LineStyle = LineStyle.Line;
            _WavePlot.YCursorPlot.LineStyle = CursorLineStyle.Dashed;
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Right, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.RightFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Down, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.DownFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.Up, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(yChnlPrsnt.Id, IndicatorStatus.UpFull, yChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.YCursorPlot.CursorIndex = 0;
            _WavePlot.XCursorPlot.LineStyle = CursorLineStyle.Dashed;
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Up, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.UpFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Right, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.RightFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.Left, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_ImgFactory.GetChannelImg(xChnlPrsnt.Id, IndicatorStatus.LeftFull, xChnlPrsnt.DrawColor.GetBrightnessColor(0.2))));
            _WavePlot.XCursorPlot.CursorIndex = 0;

            _WavePlot.UpdatePoints(xCurrent.Buffer, yCurrent.Buffer);
            this.ScottPlotFormControl.Series.Add(_WavePlot);
            // Drag handlers are attached once, when the plot is created, and look up the current
            // X and Y source channels on each drag.
            AddDragArea();
        }

        private void LinePlot_HorizontalOffsetChanged(object? sender, float e)
        {
            LinePlotXY plot = sender as LinePlotXY;
            // Picks the X arrow using the image order from AddWavePlot. Past MaxX it uses Right
            // (2/3), below MinX Left (4/5), otherwise Up (0/1); the odd index is the highlighted
            // image for a focused line. Example: offset 12000, MaxX 10000 and focused gives 3,
            // RightFull.
            if (e > plot.LineRange.MaxX)
            {
                plot.XCursorPlot.CursorIndex = plot.IsFocused ? 3 : 2;
            }
            else if (e < plot.LineRange.MinX)
            {
                plot.XCursorPlot.CursorIndex = plot.IsFocused ? 5 : 4;
            }
            else
            {
                plot.XCursorPlot.CursorIndex = plot.IsFocused ? 1 : 0;
            }
        }

        /// <summary>
        /// 当节点向上超出屏幕范围时使用上方指示，反之同理.
        /// 如果当前节点被选中那么指示箭头应该是高亮的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinePlot_VerticalOffsetChanged(object? sender, float e)
        {
            LinePlotXY plot = sender as LinePlotXY;
            // Indices follow the Y image order: Up 4/5 above MaxY, Down 2/3 below MinY, Right 0/1
            // within range.
            if (e > plot.LineRange.MaxY)
            {
                plot.YCursorPlot.CursorIndex = plot.IsFocused ? 5 : 4;
            }
            else if (e < plot.LineRange.MinY)
            {
                if (plot.IsFocused)
                {
                    plot.YCursorPlot.CursorIndex = 3;
                }
                else
                    plot.YCursorPlot.CursorIndex = 2;
            }
            else
            {
                plot.YCursorPlot.CursorIndex = plot.IsFocused ? 1 : 0;
            }
        }


        private void AddDragArea()
        {
            // Returns without attaching any handler if the presenter or either source channel is
            // missing at creation time.
            if (_XYPrsnt == null)
                return;
            GarviMex.Core.IChnlPrsnt? xchannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xchannel))
                return;
            GarviMex.Core.IChnlPrsnt? ychannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out ychannel))
                return;
            this._WavePlot.YCursorPlot.Dragged += (object? sender, PointF args) =>
            {
                if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out ychannel))
                    return;
                // A Y drag stores the pointer's Y, clamped to the line's Y range, as the Y channel
                // offset; the next XYUpdate turns it into VerticalOffset.
                ychannel.PosIndexBymDiv = Math.Clamp(args.Y, _WavePlot.LineRange.MinY, _WavePlot.LineRange.MaxY);
            };
            this._WavePlot.XCursorPlot.Dragged += (object? sender, PointF args) =>
            {
                if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xchannel))
                    return;
                // An X drag stores the pointer's X minus half the X span. Example: XLenght 8000
                // and a drag to 5000 give an offset of 1000.
                xchannel.PosIndexBymDiv = args.X - _WavePlot.LineRange.XLenght / 2;
            };
            // The indicator line is solid while pressed and turns dashed again on release.
            this._WavePlot.YCursorPlot.MouseDown += (object? sender, PointF args) =>
            {
                _WavePlot.YCursorPlot.LineStyle = CursorLineStyle.Solid;
            };
            this._WavePlot.YCursorPlot.MouseUp += (object? sender, PointF args) =>
            {
                _WavePlot.YCursorPlot.LineStyle = CursorLineStyle.Dashed;
            };
            this._WavePlot.XCursorPlot.MouseDown += (object? sender, PointF args) =>
            {
                _WavePlot.XCursorPlot.LineStyle = CursorLineStyle.Solid;
            };
            this._WavePlot.XCursorPlot.MouseUp += (object? sender, PointF args) =>
            {
                _WavePlot.XCursorPlot.LineStyle = CursorLineStyle.Dashed;
            };
        }
        #endregion


        #region createCursor
        /// <summary>
        /// Each creator returns early while _XYPrsnt is null and builds its plot only once.
        /// </summary>
        private void CreatCurLines()
        {
            CreatHoriCursorPlot();
            CreatVertCursorPlot();
        }

        private void CreatHoriCursorPlot()
        {
            if (_XYPrsnt == null)
                return;
            if (this._HoriCursorPlot == null)
            {
                // Placed Left, so its cursor drags write HCursor. The images are loaded before
                // InitCursorA and InitCursorB set index 0. ConnectLineColor copies CursorA's
                // colour as it is at this point.
                this._HoriCursorPlot = new MutiCursorPlot(ScottPlotFormControl.Content);
                this._HoriCursorPlot.MutiCursorPosition = Position.Left;
                this.ScottPlotFormControl.Cursors.Add(_HoriCursorPlot);
                InitHoriCursorImages();
                InitCursorA(_HoriCursorPlot);
                InitCursorB(_HoriCursorPlot);
                this._HoriCursorPlot.ConnectLineColor = this._HoriCursorPlot.CursorA.Color;
                this._HoriCursorPlot.MiddleText.Color = Color.White;
                this._HoriCursorPlot.LeftText.Color = this._HoriCursorPlot.MiddleText.Color;
                this._HoriCursorPlot.RightText.Color = this._HoriCursorPlot.MiddleText.Color;
                // Readout text is white on a near-black background, in 12-point MiSans.
                this._HoriCursorPlot.MiddleText.BackColor = this._HoriCursorPlot.RightText.BackColor = this._HoriCursorPlot.LeftText.BackColor = Color.FromArgb(6, 6, 6);
                this._HoriCursorPlot.FontName = "MiSans";
                this._HoriCursorPlot.FontSize = 12f;
                this._HoriCursorPlot.MiddleText.Horizontal = HorizontalAlignment.Left;
                this._HoriCursorPlot.RightText.Horizontal = this._HoriCursorPlot.MiddleText.Horizontal = this._HoriCursorPlot.LeftText.Horizontal = HorizontalAlignment.Right;
                this._HoriCursorPlot.MiddleText.Vertical = this._HoriCursorPlot.RightText.Vertical = this._HoriCursorPlot.LeftText.Vertical = VerticalAlignment.Top;
            }
        }


        private void CreatVertCursorPlot()
        {
            if (_XYPrsnt == null)
                return;
            if (this._VertCursorPlot == null)
            {
                // Same setup as the horizontal plot, but placed Top, so its cursor drags write
                // VCursor and UpdateCursorColor picks the V image variants.
                this._VertCursorPlot = new MutiCursorPlot(ScottPlotFormControl.Content);
                this._VertCursorPlot.MutiCursorPosition = Position.Top;
                this.ScottPlotFormControl.Cursors.Add(_VertCursorPlot);
                InitVertCursorImages();
                InitCursorA(_VertCursorPlot);
                InitCursorB(_VertCursorPlot);
                this._VertCursorPlot.ConnectLineColor = this._VertCursorPlot.CursorA.Color;
                this._VertCursorPlot.MiddleText.Color = Color.White;
                this._VertCursorPlot.LeftText.Color = this._VertCursorPlot.MiddleText.Color;
                this._VertCursorPlot.RightText.Color = this._VertCursorPlot.MiddleText.Color;
                this._VertCursorPlot.MiddleText.BackColor = this._VertCursorPlot.RightText.BackColor = this._VertCursorPlot.LeftText.BackColor = Color.FromArgb(6, 6, 6);
                this._VertCursorPlot.FontName = "MiSans";
                this._VertCursorPlot.FontSize = 12f;
                this._VertCursorPlot.MiddleText.Horizontal = HorizontalAlignment.Left;
                this._VertCursorPlot.RightText.Horizontal = this._VertCursorPlot.MiddleText.Horizontal = this._VertCursorPlot.LeftText.Horizontal = HorizontalAlignment.Right;
                this._VertCursorPlot.MiddleText.Vertical = this._VertCursorPlot.RightText.Vertical = this._VertCursorPlot.LeftText.Vertical = VerticalAlignment.Top;
            }
        }

        private void InitHoriCursorImages()
        {
            // Rebuilds the stacked lists: for each source, CursorA gets its AV then AH image and
            // CursorB its BV then BH, tinted with the channel colour brightened by 0.2. Two sync
            // images in the last channel's colour go into ExtraImages. If a source channel cannot
            // be found, it returns at once, leaving images for earlier sources only and no extra
            // images.
            if (this._HoriCursorPlot == null)
            {
                return;
            }
            this._HoriCursorPlot.CursorA.CursorImages.Clear();
            this._HoriCursorPlot.CursorB.CursorImages.Clear();
            this._HoriCursorPlot.ExtraImages.Clear();
            Color syncColor = Color.White;
            foreach (var source in this._Sources)
            {
                var isGetCh = (Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(source, out var chlp);
                if (!isGetCh) return;
                syncColor = chlp.DrawColor;
                this._HoriCursorPlot.CursorA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._HoriCursorPlot.CursorB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._HoriCursorPlot.CursorA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._HoriCursorPlot.CursorB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, chlp.DrawColor.GetBrightnessColor(0.2), true)));
            }
            this._HoriCursorPlot.ExtraImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, syncColor, true)));
            this._HoriCursorPlot.ExtraImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, syncColor, true)));
        }

        private void InitVertCursorImages()
        {
            // Same stacking and early return as InitHoriCursorImages; here the sync images are
            // drawn in white.
            if (this._VertCursorPlot == null)
            {
                return;
            }
            this._VertCursorPlot.CursorA.CursorImages.Clear();
            this._VertCursorPlot.CursorB.CursorImages.Clear();
            this._VertCursorPlot.ExtraImages.Clear();
            Color syncColor = Color.White;
            foreach (var source in this._Sources)
            {
                var isGetCh = (Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(source, out var chlp);
                if (!isGetCh) return;
                this._VertCursorPlot.CursorA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._VertCursorPlot.CursorB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._VertCursorPlot.CursorA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, chlp.DrawColor.GetBrightnessColor(0.2), true)));
                this._VertCursorPlot.CursorB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, chlp.DrawColor.GetBrightnessColor(0.2), true)));
            }
            this._VertCursorPlot.ExtraImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, syncColor, true)));
            this._VertCursorPlot.ExtraImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, syncColor, true)));
        }

        private void InitCursorA(MutiCursorPlot cursorPlot)
        {
            // Cursor A starts on image 0 with a solid line and reacts to touches in the triangle
            // region. Its drag handler writes Local into VCursor[0] for a Top or Bottom plot and
            // into HCursor[0] otherwise; UpdateCursorPos reads that value back on each frame.
            cursorPlot.CursorA.LineStyle = CursorLineStyle.Solid;
            cursorPlot.CursorA.CursorIndex = 0;
            cursorPlot.CursorA.MouseDownRegion = TouchRegion.Triangle;
            cursorPlot.CursorA.MouseUpRegion = TouchRegion.Triangle;
            cursorPlot.CursorA.Visibily = true;
            cursorPlot.CursorA.Dragged += (object? sender, PointF args) =>
            {
                switch (cursorPlot.MutiCursorPosition)
                {
                    case Position.Top:
                    case Position.Bottom:
                        _XYPrsnt.VCursor[0] = cursorPlot.CursorA.Local;
                        break;
                    default:
                        _XYPrsnt.HCursor[0] = cursorPlot.CursorA.Local;
                        break;
                }
            };
            cursorPlot.CursorA.MouseDown += (object? _, PointF _) => { };
        }

        private void InitCursorB(MutiCursorPlot cursorPlot)
        {
            // Mirror of InitCursorA for cursor B, writing index 1 of VCursor or HCursor.
            cursorPlot.CursorB.LineStyle = CursorLineStyle.Solid;
            cursorPlot.CursorB.CursorIndex = 0;
            cursorPlot.CursorB.MouseDownRegion = TouchRegion.Triangle;
            cursorPlot.CursorB.MouseUpRegion = TouchRegion.Triangle;
            cursorPlot.CursorB.Visibily = true;
            cursorPlot.CursorB.Dragged += (object? sender, PointF args) =>
            {
                switch (cursorPlot.MutiCursorPosition)
                {
                    case Position.Top:
                    case Position.Bottom:
                        _XYPrsnt.VCursor[1] = cursorPlot.CursorB.Local;
                        break;
                    default:
                        _XYPrsnt.HCursor[1] = cursorPlot.CursorB.Local;
                        break;
                }
            };
            cursorPlot.CursorB.MouseDown += (object? _, PointF _) => { };

        }
        #endregion


        #region updateData
        //更新水平数据
        private void UpdateHoriCursorDataView()
        {
            // Horizontal cursors show Y values of the last drawn Y source, converted through the
            // presenter. Δy is the absolute difference of the two raw numbers, labelled with the
            // first value's prefix and unit. Example: 1.2 and -0.3 give Δy 1.5.
            if (_HoriCursorPlot != null && this._HoriCursorPlot.Visibily)
            {
                string yValue1 = ConvertHCursorToString(_XYPrsnt.HCursor[0].Value, _SourceY, out var info1);
                string yValue2 = ConvertHCursorToString(_XYPrsnt.HCursor[1].Value, _SourceY, out var info2);
                // A null value from either conversion leaves the difference as empty text.
                string deltaYValue = info1.Item1 == null || info2.Item1 == null ? "" : new Quantity(Math.Abs((double)(info2.Item1 - info1.Item1)), info1.Item2, info1.Item3).ToString("##0.###", true);

                // Only analog data gets text; other data types clear all three readouts to empty
                // arrays.
                if (_HoriCursorPlot != null && _XYPrsnt.DataType == LissajousDataType.Analog)
                {
                    _HoriCursorPlot.MiddleText.Titles = new[] { "Δy：" };
                    _HoriCursorPlot.MiddleText.Infos = new[] { deltaYValue ?? "" };

                    _HoriCursorPlot.LeftText.Titles = new[] { "y：" };
                    _HoriCursorPlot.LeftText.Infos = new[] { yValue1 };

                    _HoriCursorPlot.RightText.Titles = new[] { "y：" };
                    _HoriCursorPlot.RightText.Infos = new[] { yValue2 };
                }
                else
                {
                    _HoriCursorPlot.MiddleText.Titles = new string[0];
                    _HoriCursorPlot.MiddleText.Infos = new string[0];

                    _HoriCursorPlot.LeftText.Titles = new string[0];
                    _HoriCursorPlot.LeftText.Infos = new string[0];

                    _HoriCursorPlot.RightText.Titles = new string[0];
                    _HoriCursorPlot.RightText.Infos = new string[0];
                }
            }
        }




        //更新垂直数据
        private void UpdateVertCursorDataView()
        {
            // With a visible plot in Cursor mode and analog data, the vertical pair shows x, x and
            // Δx, then returns. Every other case falls through to the node readout below, which
            // works from the three Node points.
            if (this._VertCursorPlot != null && this._VertCursorPlot.Visibily)
            {
                //计算水平值
                var xValue1 = ConvertVCursorToString(_XYPrsnt.VCursor[0].Value, this._SourceX, out var vInfo1);
                var xValue2 = ConvertVCursorToString(_XYPrsnt.VCursor[1].Value, this._SourceX, out var vInfo2);
                var deltaXValue = vInfo1.Item1 == null || vInfo2.Item1 == null ? "" : new Quantity(Math.Abs((double)(vInfo2.Item1 - vInfo1.Item1)), vInfo1.Item2, vInfo1.Item3).ToString("##0.###", true);

                if (_XYPrsnt.CursorType == LissajousCursorType.Cursor && _XYPrsnt.DataType == LissajousDataType.Analog)
                {
                    _VertCursorPlot.MiddleText.Titles = new[] { "Δx：" };
                    _VertCursorPlot.MiddleText.Infos = new[] { deltaXValue ?? "" };

                    _VertCursorPlot.LeftText.Titles = new[] { "x：" };
                    _VertCursorPlot.LeftText.Infos = new[] { xValue1 };

                    _VertCursorPlot.RightText.Titles = new[] { "x：" };
                    _VertCursorPlot.RightText.Infos = new[] { xValue2 };
                    return;
                }
            }

            string rc = string.Empty;
            string rn = string.Empty;

            // Node X values convert through the V axis and Y values through the H axis, each for
            // the last drawn source. Δx and Δy take the second node's prefix and unit.
            var xValue11 = ConvertVCursorToString(_VertCursorPlot.Node[0].X, this._SourceX, out var vInfo11);
            var yValue11 = ConvertHCursorToString(_VertCursorPlot.Node[0].Y, this._SourceY, out var hInfo11);

            var xValue22 = ConvertVCursorToString(_VertCursorPlot.Node[1].X, this._SourceX, out var vInfo22);
            var yValue22 = ConvertHCursorToString(_VertCursorPlot.Node[1].Y, this._SourceY, out var hInfo22);

            string xDelta = vInfo11.Item1 == null || vInfo22.Item1 == null ? "" : new Quantity(Math.Abs((double)(vInfo22.Item1 - vInfo11.Item1)), vInfo22.Item2, vInfo22.Item3).ToString("##0.###", true);

            string yDelta = hInfo11.Item1 == null || hInfo22.Item1 == null ? "" : new Quantity(Math.Abs((double)(hInfo22.Item1 - hInfo11.Item1)), hInfo22.Item2, hInfo22.Item3).ToString("##0.###", true);
            // The radius is the magnitude of the converted X and Y values, sqrt(x²+y²), in the
            // prefix of the X value. Example: x=3, y=4 gives r=5. The Y value is first converted
            // to the prefix of the X value.
            var r1 = RadiusInXPrefix(vInfo11, hInfo11);
            var r2 = RadiusInXPrefix(vInfo22, hInfo22);
            // Radii are shown in the X value's prefix and unit; a null radius gives empty text.
            rc = r1 == null ? "" : new Quantity(r1.Value, vInfo11.Item2, vInfo11.Item3).ToString("##0.###", true);

            rn = r2 == null ? "" : new Quantity(r2.Value, vInfo22.Item2, vInfo22.Item3).ToString("##0.###", true);

            // Node mode with analog data shows x and y for the square (first) and circle (second)
            // nodes, plus their differences. Every other case shows polar radius and angle.
            if (_XYPrsnt.CursorType == LissajousCursorType.Node && _XYPrsnt.DataType == LissajousDataType.Analog)
            {
                this._VertCursorPlot.LeftText.Titles = new[] { "□", "    x：", "    y：" };
                this._VertCursorPlot.LeftText.Infos = new[] { "" , xValue11, yValue11 };
                this._VertCursorPlot.MiddleText.Titles = new[] { "〇", "    x：", "    y：" };
                this._VertCursorPlot.MiddleText.Infos = new[] { "", xValue22, yValue22 };
                this._VertCursorPlot.RightText.Titles = new[] { "  Δx：", "  Δy：" };
                this._VertCursorPlot.RightText.Infos = new[] { xDelta, yDelta };
            }
            else
            {
                // Converts the nodes and the centre Node[2] to pixels. X scales by width over the
                // X span; Y is measured down from MaxY, so pixel y grows downward. Only
                // differences from c1 and c2 are used, so a shared origin cancels out.
                float xx1 = this._VertCursorPlot.Node[0].X* this._VertCursorPlot.Rectangle.Width/ this._VertCursorPlot.LineRange.XLenght;
                float yy1 = (this._VertCursorPlot.LineRange.MaxY - this._VertCursorPlot.Node[0].Y) * this._VertCursorPlot.Rectangle.Height / this._VertCursorPlot.LineRange.YLenght;

                float xx2 = this._VertCursorPlot.Node[1].X * this._VertCursorPlot.Rectangle.Width / this._VertCursorPlot.LineRange.XLenght;
                float yy2 = (this._VertCursorPlot.LineRange.MaxY - this._VertCursorPlot.Node[1].Y) * this._VertCursorPlot.Rectangle.Height / this._VertCursorPlot.LineRange.YLenght;

                float c1 = this._VertCursorPlot.Node[2].X * this._VertCursorPlot.Rectangle.Width / this._VertCursorPlot.LineRange.XLenght;
                float c2 = (this._VertCursorPlot.LineRange.MaxY - this._VertCursorPlot.Node[2].Y) * this._VertCursorPlot.Rectangle.Height / this._VertCursorPlot.LineRange.YLenght;



                // Angles are in degrees within (-180, 180]. The atan of the absolute slope gives 0
                // to 90, then the quadrant sets sign and side. For yy ≤ c2: right gives +d, left
                // gives 180-d. Otherwise: right gives -d, left gives -180+d. Example: 10 px right
                // and 10 px up gives 45; 10 px left and 10 px down gives -135.
                double d1 = 0, d2 = 0;
                // A zero X difference skips the division: the angle is 90 when yy1 > c2 and -90
                // otherwise.
                if (xx1 - c1 == 0)
                {
                    d1 = yy1 > c2 ? 90 : -90;
                }
                else
                {
                    d1 = Math.Atan(Math.Abs((c2 - yy1) / (xx1 - c1))) * 180 / Math.PI;
                    d1 = yy1 > c2
                        ? xx1 > c1 ? -d1 : -180 + d1
                        : xx1 > c1 ? d1 : 180 - d1;
                }

                // Formatted with one to three decimals and a degree sign.
                var dn = d1.ToString("##0.0##°");

                // Same calculation for the second node, measured against the same centre.
                if (xx2 - c1 == 0)
                {
                    d2 = yy2 > c2 ? 90 : -90;
                }
                else
                {
                    d2 = Math.Atan(Math.Abs((c2 - yy2) / (xx2 - c1))) * 180 / Math.PI;
                    d2 = yy2 > c2
                        ? xx2 > c1 ? -d2 : -180 + d2
                        : xx2 > c1 ? d2 : 180 - d2;
                }

                var nn = d2.ToString("##0.0##°");

                // The presenter receives each node's radius, converted to no prefix, and its
                // angle, both rounded to three decimals. A null radius leaves the previous PosA or
                // PosB unchanged.
                if (r1 != null)
                    _XYPrsnt.PosA = (
                        Math.Round(Quantity.ConvertByPrefix(r1.Value, vInfo11.Item2, GarviMex.Core.Tools.Prefix.Empty), 3), Math.Round((double)d1, 3));

                if (r2 != null)
                    _XYPrsnt.PosB = (
                         Math.Round(Quantity.ConvertByPrefix(r2.Value, vInfo22.Item2, GarviMex.Core.Tools.Prefix.Empty), 3), Math.Round((double)d2, 3));

                this._VertCursorPlot.LeftText.Titles = new[] { "□", "    r：", "    ∂：" };
                this._VertCursorPlot.LeftText.Infos = new[] { "", rc, dn };
                this._VertCursorPlot.MiddleText.Titles = new[] { "〇", "    r：", "    ∂：" };
                this._VertCursorPlot.MiddleText.Infos = new[] { "", rn, nn };
                // The right readout is cleared in the polar view.
                this._VertCursorPlot.RightText.Infos = new string[0];
                this._VertCursorPlot.RightText.Titles = new string[0];
            }
        }

        private string ConvertVCursorToString(double vpos, ChannelId sx, out (double?, Prefix, string) info)
        {
            // Gets the value, prefix and unit at a vertical-cursor position for channel sx, and
            // returns the raw triple through info so callers can compute differences and radii.
            // The returned text has up to three decimals.
            var (x, prefix, unit) = _XYPrsnt.GetVValueAxisInfo(vpos, sx);
            info = (x, prefix, unit);
            return new Quantity(x, prefix, unit).ToString("##0.###", true) ?? "";
        }

        private string ConvertHCursorToString(double hpos, ChannelId sy, out (double?, Prefix, string) info)
        {
            // Same as ConvertVCursorToString, but through the presenter's H axis for the Y
            // channel.
            var (y, prefix, unit) = _XYPrsnt.GetHValueAxisInfo(hpos, sy);
            info = (y, prefix, unit);
            return new Quantity(y, prefix, unit).ToString("##0.###", true) ?? "";
        }

        private static double? RadiusInXPrefix((double?, Prefix, string) x, (double?, Prefix, string) y)
        {
            // Null when either value is null; callers then show empty text and leave PosA and PosB
            // unchanged.
            if (x.Item1 == null || y.Item1 == null)
                return null;
            double yx = Quantity.ConvertByPrefix(y.Item1.Value, y.Item2, x.Item2);
            return Math.Sqrt(x.Item1.Value * x.Item1.Value + yx * yx);
        }
        #endregion
        public void Dispose()
        {
            // Uses the same lock as Update, so it waits for a running XYUpdate to finish. It stops
            // and unhooks the timer, then removes and disposes the line and clears the field; the
            // cursor plots stay on the control.
            lock (_Disposelocker)
            {
                if (_TmUpdate != null)
                {
                    _TmUpdate.Stop();
                    _TmUpdate.Elapsed -= UpdateDataView;
                    _TmUpdate.Enabled = false;
                }
                ScottPlotFormControl.Series.Remove(this._WavePlot);
                this._WavePlot?.Dispose();
                this._WavePlot = null;
            }
        }
    }
}
