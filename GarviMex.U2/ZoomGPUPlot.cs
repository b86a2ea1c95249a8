/*
 * Drives a zoomed waveform view by keeping a list of plot controllers, one looked up per draw
 * type, which share two concurrent dictionaries keyed by channel id: plot bases and indication
 * areas. AddWave and RemoveWave create, replace or prune controllers. Render runs DrawWave, which
 * decides whether wave data must be recomputed, settles the focus channel, hands the zoom area to
 * each controller, orders the plots by Z index and renders the control. Assigning
 * ScottPlotFormControl attaches touch handlers that turn drags into timebase zoom-center shifts or
 * channel position changes. The controller list is guarded by _LockerObj and is iterated through
 * copies taken under that lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldrid;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using System.Windows.Forms;
using GarviMex.ComModel;
using System.Drawing;
using System.Collections.Concurrent;
using EventBus;
using Veldrid.Common;
using System.Drawing.Imaging;
using GarviMex.Core.Tools;
using GarviMex.Measure;
using GarviMex.Core;
using ScottPlot.Plottable;
using ScottPlot.Control;
using ScottPlot;

namespace GarviMex.U2
{
    /// <summary>
    /// 波形图
    /// </summary>
    public class ZoomGPUPlot : IDisposable
    {
        #region [属性]
        private VeldridControl _ScottPlotFormControl;
        private const int _AreaTouchExpand = 20;
        /// <summary>
        /// 是否是主窗口
        /// </summary>
        public bool IsMainForm { get; set; } = false;
        /// <summary>
        /// Controllers built by AddWave copy the control current at that moment, so assign it
        /// before adding waves.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;

                // Each assignment attaches a fresh set of TouchDown, TouchUp and TouchMove
                // handlers to the assigned control, so a null value throws here.
                ConfigScottPlotFormControlTouch();
            }
        }

        /// <summary>
        /// 波形图捕获获取的目标信道索引
        /// </summary>
        public ChannelId CurFigureFocusId => _CurFigureFocusId;

        /// <summary>
        /// Focus channel used by DrawWave and by horizontal drags; UpdateFigureFocusId keeps it
        /// pointing at a channel that has a plot base whenever any exist.
        /// </summary>
        private ChannelId _CurFigureFocusId = default(ChannelId);

        /// <summary>
        /// Chosen on TouchDown, reset to Other on TouchUp, and read by TouchMove to decide what a
        /// drag moves.
        /// </summary>
        private CapturePlotType _CapturePlotType = CapturePlotType.Other;

        /// <summary>
        /// In the drag handlers, sy and y act as the vertical offset and scale of the zoom window
        /// and x scales horizontal drags; DrawWave passes all four values to each zoom-aware
        /// controller.
        /// </summary>
        private (int s, double x, int sy, double y) _ZoomArea;
        public (int s, double x, int sy, double y) ZoomArea
        {
            get => _ZoomArea;
            set
            {
                // 放大区域变动时
                if(!(_ZoomArea.s == value.s && _ZoomArea.sy == value.sy
                   && Math.Abs(_ZoomArea.x - value.x) <= 0.01
                   && Math.Abs(_ZoomArea.y- value.y) <= 0.01))
                {
                    // The integer parts must match exactly and the double parts within 0.01. For
                    // example, x moving from 2.000 to 2.005 leaves the flag alone, while 2.000 to
                    // 2.02 sets it and restarts the 250 ms window in which DrawWave forces wave
                    // updates.
                    _IsZoomAreaChanged = true;
                    _ZoomAreaChangedTime = System.DateTime.Now;
                }

                // Stored even when judged unchanged, so small drifts are kept without forcing a
                // redraw.
                _ZoomArea = value;
            }
        }

        /// <summary>
        /// Re-entrancy guard: Render skips drawing while a DrawWave pass is still running.
        /// </summary>
        private bool _IsRefreshing = false;
        /// <summary>
        /// Guards only _ControllerList; the two dictionaries are concurrent collections and are not
        /// locked here.
        /// </summary>
        private object _LockerObj = new object();

        /// <summary>
        /// 类型控制器列表
        /// </summary>
        private List<IGPUPlotController> _ControllerList = new List<IGPUPlotController>();
        /// <summary>
        /// 时域类型控制器
        /// </summary>
        private TimebaseGPUPlotController _TimebaseGPUPlotController = null;

        /// <summary>
        /// 绘制模块基类的字典
        /// <para>Key:通道标识 Value:绘制模块基类</para>
        /// <para>解藕：用于每个类型控制器之间通信 在每个类型里分别设置不同的绘制模块基类作为基准插入数据对象 为了在叠加后修改波形时能在同个类型控制器能操作不同类型绘制模块</para>
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = new ConcurrentDictionary<ChannelId, BasePlot>();
        /// <summary>
        /// 光柱字典
        /// Key:通道标识 Value:绘制光柱对象
        /// </summary>
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = new ConcurrentDictionary<ChannelId, IndicationArea>();

        /// <summary>
        /// Last soft reset count seen from the oscilloscope; a different value on the next frame
        /// forces every controller to recompute its wave.
        /// </summary>
        private int _SoftResetCount = 0;
        #endregion

        /// <summary>
        /// 获得绘制波形图通道标识列表
        /// </summary>
        public System.Collections.Generic.ICollection<ChannelId> GetPlotWaveChannelIds()
        {
            // ConcurrentDictionary.Keys returns a snapshot, so later adds or removes do not show
            // up in the returned collection.
            return _PlotBaseDictionary.Keys;
        }


        /// <summary>
        /// 添加绘制数据
        /// </summary>
        /// <param name="drawType">绘制波形的数据类型：波形，方波，解码数据</param>
        public void AddWave(PlotDrawType drawType, object prsnt=null)
        {
            // Channel-data types (Analog, Math, Decode, Digital, Ref, MathZoom) reuse an existing
            // controller and only gain a channel. Settings-bound types (XY, TimeBase, Display,
            // Cursor, Trigger, PassFail) always dispose any existing controller and build a new
            // one around prsnt.
            IGPUPlotController plot = null;
            lock (this._LockerObj)
            {
                plot = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }
            switch (drawType)
            {
                case PlotDrawType.Analog:
                    if (plot == null)
                    {
                        // Controllers get the shared dictionaries, so every channel they plot
                        // lands in the same map that SetPlotRenderZIndex orders; Decode and
                        // MathZoom get only the plot base map.
                        plot = new AnalogGPUPlotController(this._PlotBaseDictionary, this._IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.Math:
                    if (plot == null)
                    {
                        plot = new MathGPUPlotController(this._PlotBaseDictionary, this._IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.Decode:
                    if (plot == null)
                    {
                        plot = new DecodeGPUPlotController(this._PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.Digital:
                    if (plot == null)
                    {
                        plot = new DigitalGPUPlotController(this._PlotBaseDictionary, this._IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.Ref:
                    if (plot == null)
                    {
                        plot = new ReferenceGPUPlotController(this._PlotBaseDictionary, this._IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.XY:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    // A null prsnt casts to null; a prsnt of another type throws
                    // InvalidCastException before any controller is stored.
                    plot = new XYGPUPlotController((LissajousPrsnt)prsnt, Program.Oscilloscope.Cursor) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.TimeBase:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    // Also kept in _TimebaseGPUPlotController, which OnMoveWavePlotAtHorizontal
                    // requires before it moves the zoom center; IsZoom marks it as the zoom-view
                    // instance.
                    _TimebaseGPUPlotController = new TimebaseGPUPlotController(this._PlotBaseDictionary, (TimebasePrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm, IsZoom = true };
                    plot = _TimebaseGPUPlotController;
                    break;
                case PlotDrawType.Display:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    plot = new DisplayGPUPlotController((DisplayPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Cursor:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    // IsZoomMode marks this cursor controller as the zoom-view instance; it is
                    // later found by type for hit tests and Z ordering.
                    plot = new CursorGPUPlotControllerEx(this._PlotBaseDictionary, (CursorPrsnt)prsnt) { IsZoomMode = true, ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Trigger:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    plot = new TriggerGPUPlotController(this._PlotBaseDictionary) { IsNotZoomForm=false, ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.MathZoom:
                    if (plot == null)
                    {
                        plot = new MathZoomGPUPlotController(this._PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    }
                    break;
                case PlotDrawType.PassFail:
                    if (plot != null)
                    {
                        lock (this._LockerObj)
                        {
                            this._ControllerList.Remove(plot);
                        }
                        plot.Dispose();
                    }
                    plot = new PassFailGPUPlotController(_PlotBaseDictionary,(PassFailPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
            }
            // A draw type outside the switch leaves plot as found, so an existing controller may
            // still receive the channel below.
            if (plot != null)
            {
                lock (this._LockerObj)
                {
                    // Reused controllers are already in the list; the Contains check keeps them
                    // from being added twice.
                    if (!this._ControllerList.Contains(plot))
                        _ControllerList.Add(plot);
                }
                // Only channel presentations register a channel id; settings objects such as
                // TimebasePrsnt or CursorPrsnt are not IChnlPrsnt and just bind the controller.
                if (prsnt is IChnlPrsnt chnlPrsnt)
                {
                    plot.Add(chnlPrsnt.Id);
                }

                if (prsnt is MathPrsnt mathlPrsnt)
                {
                    if (this.IsMainForm)
                    {
                        // Only the main-form instance calls InitFlag, so a zoom view in another
                        // form does not repeat it.
                        mathlPrsnt.InitFlag();
                    }
                }
            }
        }
        /// <summary>
        /// 删除绘图数据
        /// </summary>
        public void RemoveWave(PlotDrawType drawType, ChannelId channelId)
        {
            IGPUPlotController plot = null;
            lock (this._LockerObj)
            {
                plot = this._ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }
            if (plot != null)
            {
                // The controller stays in the list after losing its channel, except for Cursor,
                // whose controller is removed and disposed entirely.
                plot.Remove(channelId);
                if (drawType == PlotDrawType.Cursor)
                {
                    lock (this._LockerObj)
                    {
                        this._ControllerList.Remove(plot);
                    }
                    plot.Dispose();
                }
            }
        }

        /// <summary>
        /// 查看当前是否支持绘制图形
        /// </summary>
        public bool IsSupportWaveType(PlotDrawType drawType)
        {
            // Returns true for every draw type.
            return true;
        }

        /// <summary>
        /// 图形是否还存在信道信息
        /// </summary>
        public bool IsExitWave()
        {
            List<IGPUPlotController> tmpControllerList = null;
            lock (this._LockerObj)
            {
                // Copying under the lock lets the IsExistWave calls run without holding it.
                tmpControllerList = this._ControllerList.ToList();
            }
            bool ret = false;
            foreach (var plot in tmpControllerList)
            {
                if (plot.IsExistWave())
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 是否还存在指定的绘制波形类型
        /// </summary>
        public bool IsExitWaveByDrawType(PlotDrawType drawType)
        {
            // Counts controllers of that type whether or not they still hold any channel.
            return this._ControllerList.Where(x => x.DrawType == drawType).Count() > 0;
        }

        /// <summary>
        /// 是否存在通道
        /// </summary>
        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            // True when some controller has put a plot base for the channel in the shared
            // dictionary.
            return _PlotBaseDictionary.ContainsKey(channelId);
        }

        /// <summary>
        /// 是否存在通道的方波放大波
        /// </summary>
        public bool IsExitZoomWaveByChannelId(ChannelId channelId)
        {
            MathZoomGPUPlotController mathZoomPlotController = null;
            lock (this._LockerObj)
            {
                mathZoomPlotController = _ControllerList.Where(x => x.DrawType == PlotDrawType.MathZoom).Select(x => (MathZoomGPUPlotController)x).FirstOrDefault();
            }
            if (mathZoomPlotController == null)
            {
                return false;
            }
            // With no MathZoom controller, the method has already returned false.
            return mathZoomPlotController.IsExitWaveByChannelId(channelId);
        }

        /// <summary>
        /// 渲染图形
        /// </summary>
        public void Render()
        {
            // Calls that arrive during a running DrawWave are dropped, not queued.
            if (!this._IsRefreshing)
                this.DrawWave();
        }

        /// <summary>
        /// Set by the ZoomArea setter and cleared by DrawWave once more than
        /// _ZoomChangedLimitTimeByms has passed since the last change.
        /// </summary>
        private bool _IsZoomAreaChanged = false;
        /// <summary>
        /// Pinch accumulators: w for horizontal zoom-in, h for horizontal zoom-out, cwh for
        /// vertical zoom-in and chh for vertical zoom-out; each touch down or up resets all four to
        /// 1.
        /// </summary>
        private (float w, float h, float cwh, float chh) _ScaleCumulative = (1, 1, 1, 1);
        private DateTime _ZoomAreaChangedTime = DateTime.Now;
        private double _ZoomChangedLimitTimeByms = 250;
        private readonly MagnetManager _magnetManager_lower = new MagnetManager() { Threshold = 30 };

        /// <summary>
        /// 绘制波形
        /// </summary>
        private void DrawWave()
        {
            this._IsRefreshing = true;
            int softResetCount = Program.Oscilloscope.SoftResetCount;
            // Waves are recomputed when the soft reset count changed since the last frame or the
            // zoom area changed recently.
            bool isNeedUpdateWave = _SoftResetCount != softResetCount;
            _SoftResetCount = softResetCount;
            isNeedUpdateWave = isNeedUpdateWave || _IsZoomAreaChanged;
            // The flag is cleared only after the window expires, so for a change at t=0 the frames
            // at 100, 200 and 300 ms all recompute, and the 300 ms frame also clears the flag.
            if (_IsZoomAreaChanged && (DateTime.Now.Subtract(_ZoomAreaChangedTime).TotalMilliseconds> _ZoomChangedLimitTimeByms))
            {
                _IsZoomAreaChanged = false;
            }

            // Must run before the loop, because every controller receives _CurFigureFocusId.
            this.UpdateFigureFocusId();

            try
            {
                List<IGPUPlotController> tmpControllerList = null;
                lock (this._LockerObj)
                {
                    tmpControllerList = this._ControllerList.ToList();
                }
                foreach (var controller in tmpControllerList)
                {
                    // Each listed type gets the full zoom area; any controller matching none of
                    // them gets only the focus id and update flag through Update.
                    if (controller is AnalogGPUPlotController)
                    {
                        ((AnalogGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is TimebaseGPUPlotController)
                    {
                        ((TimebaseGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is DigitalGPUPlotController)
                    {
                        ((DigitalGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is TriggerGPUPlotController)
                    {
                        ((TriggerGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if(controller is CursorGPUPlotControllerEx)
                    {
                        ((CursorGPUPlotControllerEx)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is ReferenceGPUPlotController)
                    {
                        ((ReferenceGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is DecodeGPUPlotController)
                    {
                        ((DecodeGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else if (controller is MathGPUPlotController)
                    {
                        ((MathGPUPlotController)controller).ZoomUpdate(_CurFigureFocusId, this.ZoomArea.s, this.ZoomArea.x, this.ZoomArea.sy, this.ZoomArea.y, isNeedUpdateWave);
                    }
                    else
                    {
                        controller.Update(_CurFigureFocusId, isNeedUpdateWave);
                    }
                }
                // Z order is set after all controllers have updated and before the frame is drawn,
                // so newly added plots are ordered in the same frame.
                this.SetPlotRenderZIndex();
                //刷新
                this.ScottPlotFormControl.DoRender();
            }
            catch (Exception ex)
            {
                // Exceptions from controller updates, Z ordering or rendering are logged as errors
                // through EventBroker and not rethrown, so that frame is dropped.
                EventBroker.Instance.GetEvent<LogEventArgs>()
                    .Publish(new object(),
                    new LogEventArgs(ex.Message, LogLevel.Error));
            }
            finally
            {
                // Reset in finally so a failed frame does not block later Render calls.
                this._IsRefreshing = false;
            }
        }
        /// <summary>
        /// 更新波形图设置的目标通道
        /// </summary>
        private void UpdateFigureFocusId()
        {
            // The global focus wins when this view plots it; otherwise the current focus is kept
            // while it still has a plot base.
            if(this._PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                this._CurFigureFocusId = DsoPrsnt.FocusId;
            }
            else
            {
                // 当原来的通道id被删除后，则重置新的
                if (!this._PlotBaseDictionary.ContainsKey(this._CurFigureFocusId))
                {
                    // Search order over the sorted ids: first an active id above the old focus,
                    // then an active id below it, then the first id whether active or not. With
                    // ids A < B < C, an old focus between B and C, and C inactive, the second loop
                    // picks A, not B, because it scans upward. With no ids the focus stays
                    // unchanged.
                    System.Collections.Generic.List<ChannelId> setIds = this._PlotBaseDictionary.Keys.ToList();
                    setIds?.Sort();
                    foreach (var setId in setIds)
                    {
                        if (setId > this._CurFigureFocusId
                            &&  Program.Oscilloscope.TryGetChannel(setId,out IChnlPrsnt chnl1)
                            && chnl1.Active)
                        {
                            _CurFigureFocusId = setId;
                            return;
                        }
                    }

                    foreach (var setId in setIds)
                    {
                        if ( setId < this._CurFigureFocusId
                             && Program.Oscilloscope.TryGetChannel(setId,out IChnlPrsnt chnl2)
                            &&chnl2.Active)
                        {
                            _CurFigureFocusId = setId;
                            return;
                        }
                    }
                    if (setIds?.Count > 0)
                        _CurFigureFocusId = setIds.First();
                }
            }
        }
        /// <summary>
        /// 设置绘制波形图zindex
        /// </summary>
        private void SetPlotRenderZIndex()
        {
            //编程设置z索引
            List<ChannelId> channelZIndex = DsoPrsnt.ChannelZIndexList;
            // Z indexes are assigned only when the global focus channel is plotted here. Channels
            // earlier in DsoPrsnt.ChannelZIndexList get higher values, and channels missing from
            // that list keep their previous ZIndex.
            if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                var tempPlotBaseList = _PlotBaseDictionary.ToList();
                int maxZIndexForAnalog = 1;

                // When any digital channel is present, each digital entry uses DigiChnlNum Z slots
                // and each analog entry uses one.
                if (_PlotBaseDictionary.Keys.Where(x=> ChannelIdExt.IsDigital(x)).Count()>0)
                {
                    maxZIndexForAnalog= ChannelIdExt.DigiChnlNum;
                }

                // Start value. With analog A and B, digital D and DigiChnlNum = 8, it starts at 3
                // + 8 - 1 = 10, and the list order A, D, B gives A 10, D 9 and B 1. Without
                // digital channels, three analog channels get 3, 2 and 1.
                int zindex = tempPlotBaseList.Count + maxZIndexForAnalog - 1;
                foreach (var channelId in channelZIndex)
                {
                    var values= tempPlotBaseList.Where(a => a.Key == channelId);
                    if (values != null && values.Count()>0)
                    {
                        var datas = values.First();
                        datas.Value.ZIndex = zindex;

                        if (ChannelIdExt.IsDigital(datas.Key))
                        {
                            zindex -= maxZIndexForAnalog;
                        }
                        else
                        {
                            zindex--;
                        }
                    }
                }
            }



            // Indication areas follow the same list order, but only the first listed area present
            // gets Count and is marked focused; all later areas are unfocused.
            if (_IndicationAreaDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                var tmpIndicationAreaList = _IndicationAreaDictionary.ToList();

                CursorGPUPlotControllerEx controller2 = (CursorGPUPlotControllerEx)this._ControllerList.Find(a => a is CursorGPUPlotControllerEx);
                // The cursor controller sits one above every indication area; for example, with
                // two areas it gets 3 and the focused area gets 2.
                if (controller2 != null)
                    controller2.ZIndex = tmpIndicationAreaList.Count + 1;

                int zindex = tmpIndicationAreaList.Count;
                foreach (var channelId in channelZIndex)
                {
                    var values=tmpIndicationAreaList.Where(a => a.Key == channelId);
                    if(values !=null && values.Count()>0)
                    {
                        var datar=values.First();
                        datar.Value.ZIndex = zindex;
                        if (zindex == tmpIndicationAreaList.Count)
                        {
                            datar.Value.IsFocused = true;
                        }
                        else
                        {
                            datar.Value.IsFocused = false;
                        }
                        // Digital areas consume DigiChnlNum slots here even when no other digital
                        // channel is present.
                        if (ChannelIdExt.IsDigital(datar.Key))
                        {
                            zindex -= ChannelIdExt.DigiChnlNum;
                        }
                        else
                        {
                            zindex--;
                        }
                    }
                }
            }else
            {
                // 所有光柱设置为非focus
                foreach (var pair in _IndicationAreaDictionary)
                {
                    // When the global focus channel has no indication area in this view, no area
                    // is shown as focused.
                    pair.Value.IsFocused = false;
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Controllers are disposed under the lock; clearing the shared dictionaries afterwards
            // drops any plot bases and areas they left behind.
            lock (this._LockerObj)
            {
                foreach (var plot in _ControllerList)
                {
                    plot.Dispose();
                }
                this._ControllerList.Clear();
            }
            this._PlotBaseDictionary.Clear();
            this._IndicationAreaDictionary.Clear();
        }


        private void ScottPlotFormControlPlot_RenderEventHandler(object sender, (Bitmap Bitmap, ScottPlot.PlotDimensions dims, bool lowQuality) e)
        {
            // An Indicator of 0 means no measurement indicator is selected. When
            // MeasureApp.Default is null, the comparison is false and idx becomes null, so nothing
            // is drawn.
            if (MeasureApp.Default?.Presenter.Indicator == 0)
            {
                return;
            }

            // Indicator is 1-based; subtracting one gives the index into Presenter.
            int? idx = MeasureApp.Default?.Presenter.Indicator - 1;

            // Draws the indicator only when the source channel of the selected measurement is
            // plotted in this view.
            if (idx != null && this.IsExitWaveByChannelId(MeasureApp.Default.Presenter[idx.Value].Source))
            {
                MeasureApp.Default?.DrawIndicator(sender, e);
            }
        }


        #region [更改游标和光柱位置  ]
        /// <summary>
        /// These flags are set while an indication area or a cursor plot is being dragged;
        /// TouchMove ignores gestures while either is set, so the drag does not also pan the
        /// waveform.
        /// </summary>
        private bool dragFlag = false;
        private bool timebasedragflag = false;
        private void ScottPlotFormControl_PlottableDragged(object sender, System.EventArgs e)
        {
            if (sender is IndicationArea)
            {
                dragFlag = true;
            }
            else if (sender is CursorPlot)
            {
                timebasedragflag = true;
            }
        }
        private void ScottPlotFormControl_PlottableDropped(object sender, System.EventArgs e)
        {
            if (sender is IndicationArea)
            {
                dragFlag = false;

            }
            else if (sender is CursorPlot)
            {
                timebasedragflag = false;
            }
        }
        #endregion

        #region [移动]
        private void ConfigScottPlotFormControlTouch()
        {
            // 按下事件
            this.ScottPlotFormControl.TouchDown += new Action<int, int>((x, y) =>
           {
               // Each new touch starts pinch accumulation from 1, so earlier gestures do not carry
               // over.
               _ScaleCumulative = (1, 1, 1, 1);

               // If the global focus channel is not plotted here, touching this view makes its own
               // focus channel the global one.
               if (!IsExitWaveByChannelId(DsoPrsnt.FocusId))
               {
                   DsoPrsnt.FocusId = _CurFigureFocusId;
               }

               // Cursor capture requires a cursor controller, the cursor's current source plotted
               // here, and a touch inside the cursor area. IsExitWaveByDrawType ensures Find
               // returns a controller.
               if (IsExitWaveByDrawType(PlotDrawType.Cursor) && this._PlotBaseDictionary.ContainsKey(Program.Oscilloscope.Cursor.Current.Source) )
               {
                   CursorGPUPlotControllerEx controller2 = (CursorGPUPlotControllerEx)this._ControllerList.Find(a => a is CursorGPUPlotControllerEx);
                   if(controller2.IsInCursorArea(x,y))
                   {
                       this._CapturePlotType = CapturePlotType.Cursor;
                       return;
                   }
               }

               // Any touch not claimed by the cursor pans the waveform.
               this._CapturePlotType = CapturePlotType.WavePlot;

           });
            // 抬起事件
            this.ScottPlotFormControl.TouchUp += new Action<int, int>((x, y) =>
            {
                _ScaleCumulative = (1, 1, 1, 1);
                this._CapturePlotType = CapturePlotType.Other;
            });
            // 滑动事件
            this.ScottPlotFormControl.TouchMove += new Action<int, int, int, int>((x, y, transX, transY) =>
            {
                if (dragFlag|| timebasedragflag)
                {
                    return;
                }

                switch (this._CapturePlotType)
                {
                    case CapturePlotType.WavePlot:
                        #region[波形]
                        // The larger axis wins; for equal magnitudes, such as 5 and 5 or 0 and 0,
                        // both directions are applied.
                        if (Math.Abs(transX) > Math.Abs(transY))
                        {// 左右滑动 控制水平方向变化
                            this.OnMoveWavePlotAtHorizontal(transX);
                        }
                        else if (Math.Abs(transX) < Math.Abs(transY))
                        {// 上下滑动 控制垂直方向变化
                            this.OnMoveWavePlotAtVertical(transY);
                        }
                        else
                        {
                            this.OnMoveWavePlotAtHorizontal(transX);
                            this.OnMoveWavePlotAtVertical(transY);
                        }
                        #endregion
                        break;
                    // Cursor, Rectangle, Other and VisualTriggerPlot gestures do nothing here.
                    case CapturePlotType.Cursor:
                        break;
                    case CapturePlotType.Rectangle:
                        break;
                    case CapturePlotType.Other:
                        break;
                    case CapturePlotType.VisualTriggerPlot:
                        break;
                }
            });
        }

        /// <summary>
        /// A factor above 1 accumulates into w. Once the product passes 1.25, the reciprocal of
        /// ZoomScaleX is doubled, clamped to the H limits and rounded. For example, 0.25 gives 4,
        /// then 8, so ZoomScaleX becomes 1/8. A factor of exactly 1 takes the else branch and has
        /// no effect.
        /// </summary>
        private void OnScaleHorizontal(float scale)
        {
            if (scale > 1)
            {
                this._ScaleCumulative.w *= scale;
                if (_ScaleCumulative.w > 1.25f)
                {
                    double thisScaleX = (1.0 / Program.Oscilloscope.Timebase.ZoomScaleX) * 2;
                    thisScaleX = thisScaleX > Constants.MIN_ZOOMSCALE_H ? thisScaleX : Constants.MIN_ZOOMSCALE_H;
                    thisScaleX = thisScaleX > Constants.MAX_ZOOMSCALE_H ? Constants.MAX_ZOOMSCALE_H : thisScaleX;

                    // Math.Round rounds halves to even by default, so a reciprocal of 3 halved to
                    // 1.5 becomes 2, and 2.5 would also become 2.
                    Program.Oscilloscope.Timebase.ZoomScaleX = 1.0 / Math.Round(thisScaleX);

                    this._ScaleCumulative.w = 1;
                    // Resetting the vertical zoom-in accumulator too stops a gesture from stepping
                    // both axes off one pinch.
                    this._ScaleCumulative.cwh = 1;
                }
            }
            else
            {
                // Zoom-out accumulates into h. Below 0.8, the reciprocal is halved, so a
                // ZoomScaleX of 0.25 gives 4 / 2 = 2 and becomes 1/2.
                this._ScaleCumulative.h *= scale;
                if (_ScaleCumulative.h < 0.8f)
                {
                    double thisScaleX = 1.0 / Program.Oscilloscope.Timebase.ZoomScaleX / 2;
                    thisScaleX = thisScaleX > Constants.MIN_ZOOMSCALE_H ? thisScaleX : Constants.MIN_ZOOMSCALE_H;
                    thisScaleX = thisScaleX > Constants.MAX_ZOOMSCALE_H ? Constants.MAX_ZOOMSCALE_H : thisScaleX;

                    Program.Oscilloscope.Timebase.ZoomScaleX = 1.0 / Math.Round(thisScaleX);

                    this._ScaleCumulative.h = 1;
                    this._ScaleCumulative.chh = 1;
                }
            }
        }

        /// <summary>
        /// Mirrors OnScaleHorizontal for ZoomScaleY, with the V limits. A zoom-in step resets w and
        /// a zoom-out step resets h.
        /// </summary>
        private void OnScaleVertical(float scale)
        {
            if (scale > 1)
            {
                this._ScaleCumulative.cwh *= scale;
                if (_ScaleCumulative.cwh > 1.25f)
                {
                    double thisScaleY = (1.0 / Program.Oscilloscope.Timebase.ZoomScaleY) * 2;
                    thisScaleY = thisScaleY > Constants.MIN_ZOOMSCALE_V ? thisScaleY : Constants.MIN_ZOOMSCALE_V;
                    thisScaleY = thisScaleY > Constants.MAX_ZOOMSCALE_V ? Constants.MAX_ZOOMSCALE_V : thisScaleY;

                    Program.Oscilloscope.Timebase.ZoomScaleY = 1.0 / Math.Round(thisScaleY);

                    this._ScaleCumulative.cwh = 1;
                    this._ScaleCumulative.w = 1;
                }
            }
            else
            {
                this._ScaleCumulative.chh *= scale;

                if (_ScaleCumulative.chh < 0.8f)
                {
                    double thisScaleY = 1.0 / Program.Oscilloscope.Timebase.ZoomScaleY / 2;
                    thisScaleY = thisScaleY > Constants.MIN_ZOOMSCALE_V ? thisScaleY : Constants.MIN_ZOOMSCALE_V;
                    thisScaleY = thisScaleY > Constants.MAX_ZOOMSCALE_V ? Constants.MAX_ZOOMSCALE_V : thisScaleY;
                    Program.Oscilloscope.Timebase.ZoomScaleY = 1.0 / Math.Round(thisScaleY);
                    this._ScaleCumulative.chh = 1;
                    this._ScaleCumulative.h = 1;
                }
            }
        }

        /// <summary>
        /// Uses the global DsoPrsnt.FocusId, while horizontal moves use _CurFigureFocusId; only an
        /// active channel moves.
        /// </summary>
        private void OnMoveWavePlotAtVertical(int transY)
        {
            if (!this.IsExitWaveByChannelId(DsoPrsnt.FocusId))
            {
                return;
            }

            System.Tuple<int, int> tffXY = new System.Tuple<int, int>(this.ScottPlotFormControl.Width, this.ScottPlotFormControl.Height);
            var range = this.ScottPlotFormControl.Content.Range;
            Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out IChnlPrsnt chnl);
            if (chnl != null && chnl.Active)
            {
                // Maps the position into zoom-window units, subtracts the drag as a fraction of
                // the control height times the Y range, then maps back. With sy 0, y 2, position
                // 10, transY 50, height 500 and YLenght 8: 10/2 - 0.1*8 = 4.2, and 4.2*2 = 8.4.
                var newPosIndexBymDiv = (chnl.PosIndexBymDiv - ZoomArea.sy) / ZoomArea.y - ((double)transY / (double)tffXY.Item2) * range.YLenght;
                newPosIndexBymDiv = newPosIndexBymDiv * ZoomArea.y + ZoomArea.sy;
                chnl.PosIndexBymDiv = newPosIndexBymDiv;
            }
        }

        /// <summary>
        ///  水平移动时波形图触发
        /// </summary>
        private void OnMoveWavePlotAtHorizontal(int transX)
        {
            // Requires a TimeBase controller from AddWave, because horizontal panning moves the
            // shared timebase zoom center.
            if (_TimebaseGPUPlotController == null)
            {
                return;
            }

            if (!this.IsExitWaveByChannelId(_CurFigureFocusId))
            {
                return;
            }

            var range = this.ScottPlotFormControl.Content.Range;
            System.Tuple<int, int> tffXY = new System.Tuple<int, int>(this.ScottPlotFormControl.Width, this.ScottPlotFormControl.Height);

            if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out IChnlPrsnt chnl))
            {
                // Only channels sampled by a TimebasePrsnt pan the timebase; other channels leave
                // it unchanged.
                if (chnl.Sampling is TimebasePrsnt)
                {
                    // The shift is the drag as a fraction of the control width times the X range
                    // and ZoomArea.x. With width 800, transX 80, XLenght 10 and x 0.5, the shift
                    // is 0.1*10*0.5 = 0.5, so a rightward drag lowers ZoomCenterX by 0.5.
                    double newPos = (double)transX / (double)tffXY.Item1;
                    newPos = newPos * range.XLenght * ZoomArea.x;

                    Program.Oscilloscope.Timebase.ZoomCenterX = Program.Oscilloscope.Timebase.ZoomCenterX - newPos;
                }
                else
                {
                    return;
                }
            }
        }
        #endregion
    }
}
