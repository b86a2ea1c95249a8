/*
 * Drives one GPU waveform view. It keeps a list of plot controllers, one per draw type, and shares
 * two channel-keyed dictionaries of plots and indication areas with them. Each Render pass has
 * every controller update, then renders the control. AddWave and RemoveWave create, reuse or
 * replace controllers. The focus channel is resolved before each draw and steers z-order, pinch
 * scaling and horizontal panning. Touch handlers hit-test cursor, rectangles, trigger and labels
 * on touch down, then turn drags and pinches into position and scale-index changes of the focused
 * channel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldrid.Windows.Winform;
using Veldrid.Common;
using Veldrid.Common.Plot;
using ScottPlot.Plottable;
using EventBus;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.Measure;
using GarviMex.Touch;
using GarviMex.U2.Figure.GPU.PlotController;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.PowerAnalysis;

namespace GarviMex.U2
{
    /// <summary>
    /// GHzGarviMex GPU波形渲染类
    /// </summary>
    public partial class WaveformGPUPlot : IDisposable
    {
        #region === Field ===

        #region --- Private Field ---

        /// <summary>
        /// Set while a CursorPlot is being dragged and cleared when it is dropped, by the plottable
        /// drag handlers below; while it is true, TouchMove does nothing, so the drag does not also
        /// pan the wave.
        /// </summary>
        bool timebasedragflag = false;
        /// <summary>
        /// Set while an AnalogPlot is being dragged and cleared on drop; like the cursor flag, it
        /// makes TouchMove return at once.
        /// </summary>
        bool dragFlag = false;


        /// <summary>
        /// Backing field for ScottPlotFormControl; DrawWave renders through it and the touch
        /// arithmetic divides by its size, so it has to be assigned before Render or any touch
        /// event.
        /// </summary>
        private VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// Applied in OnMoveHorizontal to the new timebase position before it is stored, with the
        /// threshold set here.
        /// </summary>
        readonly MagnetManager _magnetManager_lower = new MagnetManager { Threshold = 30 };

        #region 生产以下场景数据使用请注意，需保持数据一致性
        /// <summary>
        /// What the current touch started on, chosen by the hit tests in TouchDown and reset to
        /// Other on TouchUp; TouchMove only pans when it is WavePlot.
        /// </summary>
        private CapturePlotType _CapturePlotType = CapturePlotType.Other;
        /// <summary>
        /// Lookups by draw type take the first match, so one controller per type is assumed;
        /// changes to the list are made while holding _LockerObj.
        /// </summary>
        private List<IGPUPlotController> _ControllerList = new List<IGPUPlotController>();
        /// <summary>
        /// Channel plots keyed by ChannelId; the same instance is passed to most controllers in
        /// AddWave, so this class and those controllers work on one shared dictionary whose keys
        /// decide focus, z-order and which channels count as shown.
        /// </summary>
        private ConcurrentDictionary<ChannelId, Veldrid.Common.Plot.BasePlot> _PlotBaseDictionary = new ConcurrentDictionary<ChannelId, Veldrid.Common.Plot.BasePlot>();
        /// <summary>
        /// Indication areas per channel, shared with the Analog, Math, Digital and Ref controllers;
        /// SetPlotRenderZIndex orders them and marks one as focused.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = new ConcurrentDictionary<ChannelId, IndicationArea>();
        /// <summary>
        /// Starts at Int32.MaxValue, which no key compares greater than, so the first focus search
        /// with no plotted global focus skips the upward pass and takes the lowest active plotted
        /// channel.
        /// </summary>
        private ChannelId _CurFigureFocusId = (ChannelId)Int32.MaxValue;
        #endregion

        /// <summary>
        /// Number of accumulated scale events needed for one scale-index step in OnScaleHorizontal
        /// and OnScaleVertical; the analog level-select mode uses 5 instead.
        /// </summary>
        private const int _AreaTouchExpand = 20;
        /// <summary>
        /// True while DrawWave runs; Render skips new draws until DrawWave's finally block clears
        /// it, including after an exception.
        /// </summary>
        private bool _IsRefreshing = false;
        /// <summary>
        /// Mirrors the zoom controller's visibility through SetZoomVisible; while true, pinch
        /// scaling and both move handlers are ignored.
        /// </summary>
        private bool _IsZoom = false;
        private object _LockerObj = new object();
        /// <summary>
        /// Last seen Program.Oscilloscope.SoftResetCount; DrawWave compares it with the live count
        /// to tell controllers that a soft reset happened.
        /// </summary>
        private int _SoftResetCount = 0;
        /// <summary>
        /// Per-gesture counters: Item1 and Item2 count horizontal scale events with a factor above
        /// 1 and at or below 1, and Item3 and Item4 do the same for vertical; TouchDown and TouchUp
        /// set all four to 1, and every applied step sets all four to 0.
        /// </summary>
        private (int, int, int, int) _ScaleCumulative = (0, 0, 0, 0);

        /// <summary>
        /// Assigned only in the TimeBase case of AddWave; horizontal scaling and panning return
        /// early while it is null.
        /// </summary>
        private TimebaseGPUPlotController _TimebaseGPUPlotController = null;

        #region -- Exportable Data --
        /// <summary>
        /// Copied into each controller when AddWave creates it, so set it first; it also limits
        /// Pass/Fail hard copies and MathPrsnt.InitFlag to the main view.
        /// </summary>
        public bool IsMainForm { get; set; }

        /// <summary>当前焦点波形Id</summary>
        public ChannelId CurFigureFocusId { get { UpdateFigureFocusId(); return _CurFigureFocusId; } }

        #endregion

        #endregion

        #endregion

        #region === Property ===

        #region --- Public Property ---

        /// <summary>获取或设置 控件</summary>
        public VeldridControl ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                // Each assignment hooks the measurement-indicator handler to the control's render
                // event and wires the touch gestures; controllers created later in AddWave take
                // whatever control is held at that moment.
                _ScottPlotFormControl.Content.RenderEventHandler += ScottPlotFormControlPlot_RenderEventHandler;
                ConfigScottPlotFormControlTouch();
            }
        }

        #endregion

        #region --- Private Property ---


        #endregion

        #endregion

        #region === Constructor ===
        /// <summary>
        /// Nothing is set up here: ScottPlotFormControl and IsMainForm must be assigned before
        /// controllers are added.
        /// </summary>
        public WaveformGPUPlot() { }

        #endregion

        #region === Method ===

        #region --- Public Method ---
        /// <summary>
        /// 获取GPU波形ChannelIds
        /// </summary>
        public ICollection<ChannelId> GetPlotWaveChannelIds() => _PlotBaseDictionary.Keys;

        /// <summary>
        /// 增加指定类型的波形绘制（并非实际通道追踪）
        /// </summary>
        /// <param name="drawType">绘制类型</param>
        /// <param name="prsnt">绘制对象</param>
        public void AddWave(PlotDrawType drawType, object prsnt = null)
        {
            // The first controller of the requested type is looked up under the lock; the switch
            // then either keeps it or replaces it with a fresh one built from prsnt.
            IGPUPlotController controller = null;

            lock (_LockerObj)
            {
                controller = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }

            switch (drawType)
            {
                // For channel types (Analog, Math, Decode, Digital, Ref) one controller serves
                // many channels, so an existing one is reused and only the channel is added below.
                case PlotDrawType.Analog:
                    if (controller == null) controller = new AnalogGPUPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Math:
                    if (controller == null) controller = new MathGPUPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Decode:
                    if (controller == null) controller = new DecodeGPUPlotController(_PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Digital:
                    if (controller == null) controller = new DigitalGPUPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Ref:
                    if (controller == null) controller = new ReferenceGPUPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                // The remaining cases, except MathZoom, build a new controller on every call after
                // removing the old one of the same type from the list; XY, TimeBase, Display,
                // Cursor, Trigger and PassFail also dispose the old one, the others only drop it
                // from the list.
                case PlotDrawType.XY:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    // prsnt is cast directly, so a presenter of another type throws
                    // InvalidCastException here and nothing is added.
                    controller = new XYGPUPlotController((LissajousPrsnt)prsnt, Program.Oscilloscope.Cursor) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.TimeBase:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    // The timebase controller is also kept in _TimebaseGPUPlotController, which
                    // enables horizontal pinch and pan.
                    _TimebaseGPUPlotController = new TimebaseGPUPlotController(_PlotBaseDictionary, (TimebasePrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    controller = _TimebaseGPUPlotController;
                    break;
                case PlotDrawType.Display:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    controller = new DisplayGPUPlotController((DisplayPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Cursor:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    // The cursor controller starts outside zoom mode; RemoveWave disposes it on
                    // any removal, so the next AddWave for Cursor builds a new one.
                    controller = new CursorGPUPlotControllerEx(_PlotBaseDictionary, (CursorPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm, IsZoomMode = false };
                    break;
                case PlotDrawType.Marker:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new MarkerGPUPlotController(_PlotBaseDictionary, (MarkerItemPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Trigger:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    controller = new TriggerGPUPlotController(_PlotBaseDictionary) { IsNotZoomForm = true, ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.MathZoom:
                    if (controller == null) controller = new MathZoomGPUPlotController(_PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.Zoom:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    // The zoom controller starts hidden; SetZoomVisible shows it and sets _IsZoom.
                    controller = new ZoomGPUPlotController() { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm, IsVisible = false };
                    break;
                case PlotDrawType.Rectangle:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new SpecAreaBarGPUPlotController() { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.DragableRectangle:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new DragableRectangleController() { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.PassFail:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                        controller.Dispose();
                    }
                    controller = new PassFailGPUPlotController(_PlotBaseDictionary, (PassFailPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.PwrSOA:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new SOAGPUPlotController((PowerAnalysisPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.PwrLoopAnalysis:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new LoopAnalysisGPUPlotController(_PlotBaseDictionary, (PowerAnalysisPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.PwrPSRR:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new PSRRGPUPlotController(_PlotBaseDictionary, (PowerAnalysisPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
                case PlotDrawType.PwrModulation:
                    if (controller != null)
                    {
                        lock (_LockerObj)
                        {
                            _ControllerList.Remove(controller);
                        }
                    }
                    controller = new PwrModulationGPUPlotController(_PlotBaseDictionary, (PowerAnalysisPrsnt)prsnt) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                    break;
            }

            // A draw type with no case leaves controller as the one found or null, so such a type
            // either feeds the presenter to an existing controller or does nothing.
            if (controller != null)
            {
                lock (_LockerObj)
                {
                    // Reused controllers are already in the list, so only new ones are appended.
                    if (!_ControllerList.Contains(controller)) _ControllerList.Add(controller);
                }

                // A presenter that represents a channel is registered with the controller and
                // becomes this view's focus.
                if (prsnt is IChnlPrsnt chnl)
                {
                    controller.Add(chnl.Id);
                    _CurFigureFocusId = chnl.Id;
                }

                if (prsnt is MathPrsnt math)
                {
                    // InitFlag runs only for the main view; other views add the math channel
                    // without calling it.
                    if (IsMainForm)
                    {
                        math.InitFlag();
                    }
                }

                // Modulation analysis also plots its math channel, and that math channel becomes
                // the focus.
                if (drawType == PlotDrawType.PwrModulation)
                {
                    if (prsnt is PowerAnalysisPrsnt powerAnalysis)
                    {
                        controller.Add(powerAnalysis.ModulationPrsnt.Value.MathId);
                        _CurFigureFocusId = powerAnalysis.ModulationPrsnt.Value.MathId;
                    }
                }
            }
        }

        /// <summary>
        /// 移除指定类型的波形绘制（非实际通道追中）
        /// </summary>
        /// <param name="drawType">绘制类型</param>
        /// <param name="channelId">实际通道Id</param>
        public void RemoveWave(PlotDrawType drawType, ChannelId channelId)
        {
            // Only the first controller of the type receives the removal; if there is none, the
            // call does nothing.
            IGPUPlotController controller = null;

            lock (_LockerObj)
            {
                controller = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }

            if (controller != null)
            {
                controller.Remove(channelId);

                // The cursor controller is also taken out of the list and disposed, whereas every
                // other type stays in the list after Remove.
                if (drawType == PlotDrawType.Cursor)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(controller);
                    }
                    controller.Dispose();
                }
            }
        }

        /// <summary>
        /// 判断是否支持指定绘制类型
        /// </summary>
        /// <param name="drawType">绘制类型</param>
        /// <returns>是否支持</returns>
        public bool IsSupportWaveType(PlotDrawType drawType)
        {
            // Every draw type is reported as supported, whatever is passed.
            return true;
        }

        /// <summary>
        /// 判断是否存在波形
        /// </summary>
        /// <returns>是否存在波形</returns>
        public bool IsExitWave()
        {
            // The list is copied under the lock so each controller's IsExistWave runs without
            // holding it; the loop stops at the first controller reporting a wave, and an empty
            // list gives false.
            List<IGPUPlotController> controllerList = null;

            lock (_LockerObj)
            {
                controllerList = _ControllerList.ToList();
            }

            bool isExitWave = false;

            foreach (var controller in controllerList)
            {
                if (controller.IsExistWave())
                {
                    isExitWave = true;
                    break;
                }
            }

            return isExitWave;
        }

        /// <summary>
        /// 由绘制类型判断是否存在波形
        /// </summary>
        /// <param name="drawType">绘制类型</param>
        /// <returns>是否存在波形</returns>
        public bool IsExitWaveByDrawType(PlotDrawType drawType)
        {
            // True when any controller of that type is in the list, whether or not it currently
            // holds a wave.
            return _ControllerList.Where(x => x.DrawType == drawType).Count() > 0 ? true : false;
        }

        /// <summary>
        /// 由通道ID判断是否存在波形
        /// </summary>
        /// <param name="channelId">实际通道Id</param>
        /// <returns>是否存在波形</returns>
        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            // A channel counts as shown once it has a key in the shared plot dictionary, even if
            // the stored plot is null.
            return _PlotBaseDictionary.ContainsKey(channelId);
        }

        /// <summary>
        /// 判断缩放视图是否存在指定通道ID
        /// </summary>
        /// <param name="channelId">实际通道Id</param>
        /// <returns>是否存在</returns>
        public bool IsExitZoomWaveByChannelId(ChannelId channelId)
        {
            // Delegates to the MathZoom controller and returns false when there is none.
            MathZoomGPUPlotController controller = null;

            lock (_LockerObj)
            {
                controller = (from x in _ControllerList where x.DrawType == PlotDrawType.MathZoom select (MathZoomGPUPlotController)x).FirstOrDefault();
            }

            if (controller == null)
                return false;

            return controller.IsExitWaveByChannelId(channelId);
        }

        /// <summary>
        /// 通过指定绘制类型获得一个GPUPlotController
        /// </summary>
        /// <param name="type">绘制类型</param>
        /// <returns>GPUPlotController</returns>
        public IGPUPlotController GetPlotController(PlotDrawType type)
        {
            // Returns null when no controller of the type is in the list.
            return _ControllerList.FirstOrDefault(x => x.DrawType == type);
        }

        /// <summary>
        /// 设置放大区域显示状态
        /// </summary>
        /// <param name="isVisible">显示状态</param>
        public void SetZoomVisible(bool isVisible)
        {
            // Without a zoom controller the call does nothing and _IsZoom keeps its old value.
            var controller = (from x in _ControllerList where x.DrawType == PlotDrawType.Zoom select (ZoomGPUPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                controller.IsVisible = isVisible;
                _IsZoom = isVisible;
            }
        }

        /// <summary>
        /// 获得放大区域值
        /// </summary>
        /// <returns>放大区域值</returns>
        public System.Drawing.RectangleF GetZoomAreaValue()
        {
            // An empty RectangleF is returned both when no zoom controller exists and when the
            // controller reports no area.
            var controller = (from x in _ControllerList where x.DrawType == PlotDrawType.Zoom select (ZoomGPUPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                var value = controller.GetAreaValue();
                return value ?? new System.Drawing.RectangleF();
            }

            return new System.Drawing.RectangleF();
        }

        /// <summary>
        /// 设置放大区域值
        /// </summary>
        /// <param name="offsetX">移动距离X</param>
        /// <param name="scaleX">放大倍数X</param>
        /// <param name="offsetY">移动距离Y</param>
        /// <param name="scaleY">放大倍数Y</param>
        /// <returns></returns>
        public bool SetAreaValue(double offsetX, double scaleX, double offsetY, double scaleY)
        {
            // Returns false without a zoom controller, otherwise the controller's own result.
            var controller = (from x in _ControllerList where x.DrawType == PlotDrawType.Zoom select (ZoomGPUPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                return controller.SetAreaValue(offsetX, scaleX, offsetY, scaleY);
            }

            return false;
        }

        /// <summary>
        /// 触发绘制GPU波形
        /// </summary>
        public void Render()
        {
            // A Render that arrives while a draw is running is dropped, not queued.
            if (!_IsRefreshing)
                DrawWave();
        }

        /// <summary>
        /// 绘制GPU波形
        /// </summary>
        private void DrawWave()
        {
            _IsRefreshing = true;

            // The soft-reset flag is computed and the stored count updated before any controller
            // runs, so a change is reported to Update on one pass only, even if that pass stops
            // early.
            var softResetCount = Program.Oscilloscope.SoftResetCount;
            var isSoftReset = (_SoftResetCount != softResetCount);
            _SoftResetCount = softResetCount;

            // Focus is settled first because every controller's Update receives it.
            this.UpdateFigureFocusId();

            try
            {
                List<IGPUPlotController> controllerList = null;

                lock (_LockerObj)
                {
                    controllerList = _ControllerList.ToList();
                }

                foreach (var controller in controllerList)
                {
                    // A null entry or a controller whose Update returns false ends the pass:
                    // z-order, DoRender, the Pass/Fail copy and UpdateDraw are all skipped until a
                    // later Render.
                    if (controller == null) return;
                    if (!controller.Update(_CurFigureFocusId, isSoftReset)) return;
                }

                // Z-order is applied just before DoRender, so the frame draws in the order given
                // by DsoPrsnt.ChannelZIndexList.
                this.SetPlotRenderZIndex();

                _ScottPlotFormControl.DoRender();
                // Runs after DoRender, so the image it captures can include the frame just
                // rendered.
                this.PassFailHardCopy();
                Program.Oscilloscope.UpdateDraw();
            }
            catch (Exception ex)
            {
                // Any exception is published as an error-level log event instead of leaving
                // Render.
                EventBroker.Instance.GetEvent<LogEventArgs>().Publish(new object(), new LogEventArgs(ex, LogLevel.Error));
            }
            finally
            {
                _IsRefreshing = false;
            }
        }

        #endregion

        #region --- Private Method ---

        /// <summary>
        /// Pass/Fail测试结果硬拷贝
        /// </summary>
        private void PassFailHardCopy()
        {
            if (!IsMainForm)
            {
                // 非主视图不存储图片
                return;
            }
            // Nothing is saved unless a Pass/Fail object exists and hard copy is switched on.
            if (Program.Oscilloscope.PassFail == null)
            {
                return;
            }
            if (!Program.Oscilloscope.PassFail.HardCopy)
            {
                return;
            }
            // HardCopyTimestamp is updated before capturing, so each failure timestamp yields at
            // most one image, and a capture that returns null is not retried for that failure.
            if (Program.Oscilloscope.PassFail.Results.FailedTimestamp != UpdateVuTask.HardCopyTimestamp)
            {
                UpdateVuTask.HardCopyTimestamp = Program.Oscilloscope.PassFail.Results.FailedTimestamp;

                // The screenshot is taken on the calling thread; only naming and saving move to
                // the thread pool.
                var bitmap1 = FileApp.GetImage(PicArea.FullScreen, PicColor.Colors, false);
                if (bitmap1 == null)
                {
                    return;
                }

                Task.Run(() =>
                {
                    try
                    {
                        // File name and save settings are read from Program.Oscilloscope.PassFail
                        // when the task runs, and any exception there is ignored.
                        Program.Oscilloscope.PassFail.FileName = DsoPrsnt.DefaultDsoPrsnt.File.MakeDefaultFileName(Program.Oscilloscope.PassFail.SavePath, FilePrsnt.GetPicFileExtName(Program.Oscilloscope.PassFail.PicFormat), "");
                        FilePrsnt.SaveImage(bitmap1, Program.Oscilloscope.PassFail.SavePath, Program.Oscilloscope.PassFail.FileName, Program.Oscilloscope.PassFail.PicFormat, Program.Oscilloscope.PassFail.IfAppendDatetime, true, false);
                    }
                    catch (Exception)
                    {
                    }
                });

            }
        }

        /// <summary>
        /// 更新焦点波形
        /// </summary>
        private void UpdateFigureFocusId()
        {
            // The global focus wins whenever it has a plot in this view.
            if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                _CurFigureFocusId = DsoPrsnt.FocusId;
            }
            else
            {
                // A current focus that is still plotted is kept; only a stale one is replaced.
                if (!_PlotBaseDictionary.ContainsKey(_CurFigureFocusId))
                {
                    // Keys are sorted by ChannelId. The search takes the next active channel above
                    // the old focus, then the lowest active one below it, then the lowest key even
                    // if inactive. Example: keys 1, 3, 5, old focus 4, channel 5 inactive and 1
                    // active gives focus 1. With no keys the focus is left unchanged.
                    var keyList = _PlotBaseDictionary.Keys.ToList();
                    keyList?.Sort();
                    foreach (var key in keyList)
                    {
                        if (key > _CurFigureFocusId && Program.Oscilloscope.TryGetChannel(key, out var tChnl))
                        {
                            if (tChnl.Active)
                            {
                                _CurFigureFocusId = key;
                                return;
                            }
                        }
                    }
                    foreach (var key in keyList)
                    {
                        if (key < _CurFigureFocusId && Program.Oscilloscope.TryGetChannel(key, out var tChnl))
                        {
                            if (tChnl.Active)
                            {
                                _CurFigureFocusId = key;
                                return;
                            }
                        }
                    }
                    if (keyList?.Count > 0) _CurFigureFocusId = keyList.First();
                }
            }
        }

        /// <summary>
        /// 设置渲染层级
        /// </summary>
        private void SetPlotRenderZIndex()
        {
            // List order gives the stacking order from the top down; ids with no entry in this
            // view are skipped, and plots not in the list keep their previous ZIndex.
            List<ChannelId> zIndexList = DsoPrsnt.ChannelZIndexList;

            // Plot z-order is only rewritten when the global focus channel is plotted here.
            if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                var plotBaseList = _PlotBaseDictionary.ToList();

                int digiChlStep = 1;//数字通道高度一致，渲染求基值设为数字通道跃点

                if (_PlotBaseDictionary.Keys.Where(x => x.IsDigital()).Count() > 0)
                {
                    // When any digital channel is shown, each digital plot takes a band of
                    // DigiChnlNum levels, and the top value grows by the same amount minus one.
                    digiChlStep = GarviMex.ComModel.ChannelIdExt.DigiChnlNum;
                }

                //最高层级为所有的绘制图形即层级最多
                var zIndex = plotBaseList.Count + digiChlStep - 1;

                // Example with three analog plots and no digital ones: the step is 1 and zIndex
                // starts at 3, so list order A, B, C assigns 3, 2, 1; a digital plot lowers the
                // next value by the digital step instead of 1.
                foreach (var item in zIndexList)
                {
                    var findKeyValues = plotBaseList.Where(a => a.Key == item);

                    if (findKeyValues != null && findKeyValues.Count() > 0)
                    {
                        var findKeyValue = findKeyValues.First();

                        if (findKeyValue.Value != null)
                        {
                            findKeyValue.Value.ZIndex = zIndex;
                        }

                        if (findKeyValue.Key.IsDigital())
                        {
                            zIndex = zIndex - digiChlStep;
                        }
                        else
                        {
                            zIndex--;
                        }
                    }
                }
            }

            // Indication areas are ordered the same way, but only when the global focus has an
            // area here; otherwise every area loses its focused state.
            if (_IndicationAreaDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                var indicationAreaList = _IndicationAreaDictionary.ToList();

                // Found by class, not by draw type; without a cursor controller only the areas are
                // ordered.
                var cursorController = (CursorGPUPlotControllerEx)_ControllerList.Find(a => a is CursorGPUPlotControllerEx);

                if (cursorController != null)
                    cursorController.ZIndex = indicationAreaList.Count + 1;//游标比通道图形层级高

                //最高层级为所有的绘制图形即层级最多
                var zIndex = indicationAreaList.Count;

                // zIndex starts at the area count and only decreases, so only the first listed id
                // that has an area gets that value and is marked focused. Example: two areas give
                // the cursor 3 and the areas 2 (focused) and 1.
                foreach (var item in zIndexList)
                {
                    var findKeyValues = indicationAreaList.Where(a => a.Key == item);

                    if (findKeyValues != null && findKeyValues.Count() > 0)
                    {
                        var findKeyValue = findKeyValues.First();

                        if (findKeyValue.Value != null)
                        {
                            findKeyValue.Value.ZIndex = zIndex;

                            if (zIndex == indicationAreaList.Count)
                            {
                                findKeyValue.Value.IsFocused = true;
                            }
                            else
                            {
                                findKeyValue.Value.IsFocused = false;
                            }
                        }

                        // A digital area lowers the value for the next one by DigiChnlNum, an
                        // analog one by 1.
                        if (findKeyValue.Key.IsDigital())
                        {
                            zIndex = zIndex - GarviMex.ComModel.ChannelIdExt.DigiChnlNum;
                        }
                        else
                        {
                            zIndex--;
                        }
                    }
                }
            }
            else
            {
                foreach (var ch in _IndicationAreaDictionary)
                {
                    ch.Value.IsFocused = false;
                }
            }
        }

        #region IDisposable实现
        /// <summary>
        /// Disposes every controller and empties the list under the lock. It then marks each
        /// channel plotted here as inactive on the oscilloscope and clears both dictionaries, which
        /// the controllers built on them share.
        /// </summary>
        public void Dispose()
        {
            lock (_LockerObj)
            {
                foreach (var controller in _ControllerList)
                {
                    controller.Dispose();
                }
                _ControllerList.Clear();
            }

            foreach (var plot in _PlotBaseDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(plot.Key, out var chnl))
                    chnl.Active = false;
            }
            _PlotBaseDictionary.Clear();
            _IndicationAreaDictionary.Clear();
        }
        #endregion

        #endregion

        #region --- Event Function ---

        /// <summary>
        /// Runs on each render of the control and shows or hides the measurement indicator; with no
        /// MeasureApp.Default the Off comparison is false and index ends up null, so nothing
        /// happens.
        /// </summary>
        private void ScottPlotFormControlPlot_RenderEventHandler(object sender, EventArgs e)
        {
            if (MeasureApp.Default?.Presenter.Indicator == Indicator.Off)
            {
                MeasureApp.Default.CloseIndicatorByGPU((IVeldridContent)sender);
            }
            else
            {
                // Indicator minus one selects the measurement item whose source channel is
                // checked: the indicator is drawn when that channel is plotted here and active,
                // closed when the channel exists but is inactive, and left as it is otherwise.
                var index = MeasureApp.Default?.Presenter.Indicator - 1;
                if (index != null)
                {
                    ChannelId channelId = MeasureApp.Default.Presenter[index.Value].Source;
                    var Chnl = GarviMex.Core.DsoPrsnt.DefaultDsoPrsnt.GetAllChnls().FirstOrDefault(x => x.Id == channelId);

                    if (IsExitWaveByChannelId(channelId) && Chnl != null && Chnl.Active)
                        MeasureApp.Default.DrawIndicatorByGPU((IVeldridContent)sender);
                    else if (Chnl != null && !Chnl.Active)
                        MeasureApp.Default.CloseIndicatorByGPU((IVeldridContent)sender);
                }
            }
        }

        /// <summary>
        /// Only AnalogPlot and CursorPlot senders change a flag; other plottables are ignored on
        /// drag and on drop.
        /// </summary>
        private void ScottPlotFormControl_PlottableDragged(object sender, EventArgs e)
        {
            if (sender is AnalogPlot)
                dragFlag = true;
            else if (sender is CursorPlot)
                timebasedragflag = true;
        }

        private void ScottPlotFormControl_PlottableDropped(object sender, EventArgs e)
        {
            if (sender is AnalogPlot)
                dragFlag = false;
            else if (sender is CursorPlot)
                timebasedragflag = false;
        }

        #endregion

        #region --- Touch ---

        /// <summary>
        /// Registers four touch handlers that share _CapturePlotType and _ScaleCumulative, so the
        /// touch-down hit test decides what later moves do until touch up.
        /// </summary>
        private void ConfigScottPlotFormControlTouch()
        {
            this.ScottPlotFormControl.TouchDown +=
                (x, y) =>
                {
                    _ScaleCumulative = (1, 1, 1, 1);

                    // If the global focus has no plot in this view, it is pointed at this view's
                    // focus, so vertical moves and scaling, which read DsoPrsnt.FocusId, act on a
                    // channel shown here.
                    if (!(IsExitWaveByChannelId(DsoPrsnt.FocusId)))
                    {
                        DsoPrsnt.FocusId = _CurFigureFocusId;
                    }

                    // Hit tests run in priority order and the first hit wins: cursor, spec area
                    // rectangle, draggable rectangle, visual trigger, channel labels, then the
                    // wave itself; the cursor is only tested when the current cursor's source
                    // channel is plotted here.
                    if (IsExitWaveByDrawType(PlotDrawType.Cursor) && _PlotBaseDictionary.ContainsKey(Program.Oscilloscope.Cursor.Current.Source))
                    {
                        var cursorController = (CursorGPUPlotControllerEx)_ControllerList.Find(a => a is CursorGPUPlotControllerEx);

                        if (cursorController.IsInCursorArea(x, y))
                        {
                            _CapturePlotType = CapturePlotType.Cursor;
                            return;
                        }
                    }

                    if (IsExitWaveByDrawType(PlotDrawType.Rectangle))
                    {
                        var specAreaBarController = (SpecAreaBarGPUPlotController)_ControllerList.Find(a => a is SpecAreaBarGPUPlotController);

                        //将屏幕坐标转换为NDC坐标
                        int tranformedX = 10000 * x / ScottPlotFormControl.Size.Width;
                        // Example: a width of 1000 and x of 250 give 2500; a height of 800 and y
                        // of 200 give 4000 - 2000 = 2000, so the top edge maps to 4000 and the
                        // bottom edge to -4000, with integer division truncating.
                        int tranformedY = 4000 - 8000 * y / ScottPlotFormControl.Size.Height;

                        // The spec area only captures the touch while it is visible; the draggable
                        // rectangle below is tested without a visibility check.
                        if (specAreaBarController.IsInRectangle(tranformedX, tranformedY) && specAreaBarController.IsVisible)
                        {
                            _CapturePlotType = CapturePlotType.Rectangle;
                            return;
                        }
                    }

                    if (IsExitWaveByDrawType(PlotDrawType.DragableRectangle))
                    {
                        var dragableRectangleController = (DragableRectangleController)_ControllerList.Find(a => a is DragableRectangleController);

                        //将屏幕坐标转换为NDC坐标
                        int tranformedX = 10000 * x / ScottPlotFormControl.Size.Width;
                        int tranformedY = 4000 - 8000 * y / ScottPlotFormControl.Size.Height;

                        if (dragableRectangleController.IsInRectangle(tranformedX, tranformedY))
                        {
                            _CapturePlotType = CapturePlotType.DragableRectangle;
                            return;
                        }
                    }

                    if (IsExitWaveByDrawType(PlotDrawType.Trigger))
                    {
                        // Only the number of selected trigger items is checked, not their Enabled
                        // values, so any selection enables the region test.
                        var result = Program.Oscilloscope.VisualTrigger.SelectedItems.Select(item => item.Enabled).ToList();
                        if (result != null && result.Count > 0)
                        {
                            var triggerController = (TriggerGPUPlotController)_ControllerList.Find(a => a is TriggerGPUPlotController);

                            if (triggerController.IsInRegion(x, y))
                            {
                                _CapturePlotType = CapturePlotType.VisualTriggerPlot;
                                return;
                            }
                        }
                    }

                    // Touching a channel label sets Other, which keeps TouchMove from panning.
                    foreach (var info in _PlotBaseDictionary)
                    {
                        if (info.Value != null && info.Value.LabelPlot != null)
                        {
                            if (info.Value.LabelPlot.IsInRegion(new System.Drawing.PointF(x, y)))
                            {
                                _CapturePlotType = CapturePlotType.Other;
                                return;
                            }
                        }
                    }
                    _CapturePlotType = CapturePlotType.WavePlot;
                };

            this.ScottPlotFormControl.TouchUp +=
                (x, y) =>
                {
                    // Clears the capture so moves without a new touch down do nothing.
                    _ScaleCumulative = (1, 1, 1, 1);
                    _CapturePlotType = CapturePlotType.Other;
                };

            this.ScottPlotFormControl.TouchMove +=
                (x, y, transX, transY) =>
                {
                    // A plot drag in progress takes precedence over panning.
                    if (this.dragFlag || this.timebasedragflag)
                    {
                        return;
                    }

                    switch (this._CapturePlotType)
                    {
                        case CapturePlotType.WavePlot:
                            // The larger movement axis wins; equal magnitudes, including 0 and 0,
                            // move both axes.
                            if (Math.Abs(transX) > Math.Abs(transY))
                            {
                                this.OnMoveHorizontal(transX, transY);
                            }
                            else if (Math.Abs(transX) < Math.Abs(transY))
                            {
                                this.OnMoveVertical(transX, transY);
                            }
                            else
                            {
                                this.OnMoveHorizontal(transX, transY);
                                this.OnMoveVertical(transX, transY);
                            }
                            break;
                    }
                };

            this.ScottPlotFormControl.TouchScale +=
                (x, y) =>
                {
                    //放大模式不改变通道缩放
                    if (_IsZoom) return;

                    // x is the scale factor and y the direction; any other direction scales both
                    // axes.
                    switch (y)
                    {
                        case ScaleDirection.Horizontal:
                            this.OnScaleHorizontal(x);
                            break;
                        case ScaleDirection.Vertical:
                            this.OnScaleVertical(x);
                            break;
                        default:
                            this.OnScaleHorizontal(x);
                            this.OnScaleVertical(x);
                            break;
                    }
                };
        }
        /// <summary>
        /// Factors above 1 count in Item1 and lower the scale index of the focus channel's timebase
        /// or sampling when the count reaches 20; factors at or below 1 count in Item2 and raise
        /// it. Starting from 1 after TouchDown, 19 events make the first step; later steps need 20
        /// because the reset is to 0.
        /// </summary>
        private void OnScaleHorizontal(float scale)
        {
            if (scale > 1)
            {
                _ScaleCumulative.Item1++;
                if (_ScaleCumulative.Item1 == WaveformGPUPlot._AreaTouchExpand)
                {
                    // All four counters are cleared before the controller check, so the count
                    // restarts even when no step can be applied.
                    _ScaleCumulative = (0, 0, 0, 0);
                    if (_TimebaseGPUPlotController == null) return;
                    // The step goes to whichever of TimebasePrsnt or SamplingPrsnt drives the
                    // focused channel; other sampling types and unknown channels change nothing.
                    if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnl))
                    {
                        if (chnl.Sampling is TimebasePrsnt timebasePrsnt)
                        {
                            timebasePrsnt.ScaleIndex--;
                        }
                        else if (chnl.Sampling is SamplingPrsnt samplingPrsnt)
                        {
                            samplingPrsnt.ScaleIndex--;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                _ScaleCumulative.Item2++;
                if (_ScaleCumulative.Item2 == WaveformGPUPlot._AreaTouchExpand)
                {
                    _ScaleCumulative = (0, 0, 0, 0);
                    if (_TimebaseGPUPlotController == null) return;
                    if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnl))
                    {
                        if (chnl.Sampling is TimebasePrsnt timebasePrsnt)
                        {
                            timebasePrsnt.ScaleIndex++;
                        }
                        else if (chnl.Sampling is SamplingPrsnt samplingPrsnt)
                        {
                            samplingPrsnt.ScaleIndex++;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Acts on the global focus channel, not _CurFigureFocusId, and only while it is plotted
        /// here and active; spreading lowers the scale index and pinching raises it.
        /// </summary>
        private void OnScaleVertical(float scale)
        {
            if (IsExitWaveByChannelId(DsoPrsnt.FocusId))
            {
                Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out var chnl);

                if (chnl != null && chnl.Active)
                {
                    if (scale > 1)
                    {
                        _ScaleCumulative.Item3++;
                        // An analog channel in level-select mode calls SetScaleValueBymV with -1
                        // when spreading and 1 when pinching, every 5 events instead of every 20;
                        // after TouchDown's reset to 1, the first call comes after 4 events.
                        if (chnl is AnalogPrsnt && (chnl as AnalogPrsnt).Ylevel_SelectStatus)
                        {
                            if (_ScaleCumulative.Item3 == 5)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                (chnl as AnalogPrsnt).SetScaleValueBymV(-1);
                            }
                        }
                        else
                        {
                            if (_ScaleCumulative.Item3 == WaveformGPUPlot._AreaTouchExpand)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                chnl.ScaleIndex--;
                            }
                        }
                    }
                    else
                    {
                        _ScaleCumulative.Item4++;
                        if (chnl is AnalogPrsnt && (chnl as AnalogPrsnt).Ylevel_SelectStatus)
                        {
                            if (_ScaleCumulative.Item4 == 5)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                (chnl as AnalogPrsnt).SetScaleValueBymV(1);
                            }
                        }
                        else
                        {
                            if (_ScaleCumulative.Item4 == WaveformGPUPlot._AreaTouchExpand)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                chnl.ScaleIndex++;
                            }
                        }
                    }
                }//if (chnl != null && chnl.Active)            
            }//if (IsExitWaveByChannelId(DsoPrsnt.FocusId))
        }

        /// <summary>
        /// Shifts the global focus channel by the drag distance as a share of the control height,
        /// times the visible Y range. Example: a height of 800, a Y range of 8000 and transY of 100
        /// lower PosIndexBymDiv by 1000, so dragging down lowers the value.
        /// </summary>
        private void OnMoveVertical(int transX, int transY)
        {
            if (IsExitWaveByChannelId(DsoPrsnt.FocusId) && !_IsZoom)
            {
                Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out var chnl);
                if (chnl != null && chnl.Active)
                {
                    chnl.PosIndexBymDiv -= (double)transY / this.ScottPlotFormControl.Height *
                                          this.ScottPlotFormControl.Content.Range.YLenght;
                }
            }
        }

        /// <summary>
        /// Uses _CurFigureFocusId and converts the X drag the same way: a width of 1000, an X range
        /// of 10000 and transX of 50 add 500 to the position.
        /// </summary>
        private void OnMoveHorizontal(int transX, int transY)
        {
            if (_TimebaseGPUPlotController == null) return;
            if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnl) && !_IsZoom)
            {
                if (chnl.Sampling is TimebasePrsnt timebasePrsnt)
                {
                    double timeTrace = (timebasePrsnt.PosIndexBymDiv + (double)transX / this.ScottPlotFormControl.Width * this.ScottPlotFormControl.Content.Range.XLenght);
                    // The raw position is passed through the magnet manager with these bounds and
                    // step, and its result is what gets stored.
                    timeTrace = _magnetManager_lower?.Determine(timeTrace, 0, 10000, 1000) ?? timeTrace;

                    timebasePrsnt.PosIndexBymDiv = timeTrace;
                }
                else if (chnl.Sampling is SamplingPrsnt samplingPrsnt)
                {
                    // CurFigureFocusId re-runs UpdateFigureFocusId; a math channel whose window is
                    // the main form pans the default timebase, while other channels pan their own
                    // sampling.
                    if (CurFigureFocusId.IsMath() && (Program.Oscilloscope.View as DsoForm).MultiWindowManager.GetWindow(chnl.WindowId).IsMainForm)
                    {
                        DsoPrsnt.DefaultDsoPrsnt.Timebase.PosIndexBymDiv += (double)transX / this.ScottPlotFormControl.Width * this.ScottPlotFormControl.Content.Range.XLenght;
                    }
                    else
                    {
                        samplingPrsnt.PosIndexBymDiv += (double)transX / this.ScottPlotFormControl.Width * this.ScottPlotFormControl.Content.Range.XLenght;
                    }
                }
                else
                {
                    return;
                }
            }
        }

        #endregion
        #endregion
    }
}
