/*
 * Drives the waveform chart on one ScottPlot FormsPlot control. It keeps one plot controller per
 * PlotDrawType, and those controllers share two channel-keyed dictionaries holding the plottables
 * and the indication areas. AddWave and RemoveWave create, reuse or drop controllers and register
 * channels with them. Render has every controller update for this figure's focus channel, restacks
 * the plottables so the focused channel gets the highest ZIndex, and then renders the control. The
 * control must be assigned through ScottPlotFormControl before AddWave, Render or Dispose, because
 * controllers receive it when they are created and its setter wires the drag, render and touch
 * handlers. Touch gestures pan or rescale the focused channel or its sampling presenter, using
 * counters that turn many pinch events into single scale steps.
 */
using EventBus;
using GarviMex.Core;
using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Measure;
using GarviMex.Touch;
using ScottPlot;
using ScottPlot.Plottable;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.U2
{
    /// <summary>
    /// The two dictionaries are passed to controllers as references, so any entries the controllers
    /// put there are seen by the focus, z-order and hit-test logic here. The keys of
    /// _PlotBaseDictionary decide which channels count as shown in this figure.
    /// </summary>
    public class WaveformPlot : IDisposable
    {
        private ScottPlot.FormsPlot? _ScottPlotFormControl;
        /// <summary>
        /// Copied into most controllers when AddWave creates them, and it also gates
        /// MathPrsnt.InitFlag. Changing it later does not reach controllers that already exist.
        /// </summary>
        public bool IsMainForm { get; set; } = false;
        public ScottPlot.FormsPlot? ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            // Assigning null throws, because the new control is dereferenced at once to attach the
            // drag, drop, render and touch handlers. Controllers created earlier keep the control
            // they were given.
            set
            {
                _ScottPlotFormControl = value;
                _ScottPlotFormControl!.PlottableDragged += ScottPlotFormControl_PlottableDragged;
                _ScottPlotFormControl.PlottableDropped += ScottPlotFormControl_PlottableDropped;
                ScottPlotFormControl!.Plot.RenderEventHandler += ScottPlotFormControlPlot_RenderEventHandler;
                ConfigScottPlotFormControlTouch();
            }
        }
        public ChannelId CurFigureFocusId
        {
            // Reading this property is not passive: it reruns the focus selection first, so the
            // stored id can change as a result of the read.
            get
            {
                UpdateFigureFocusId();
                return _CurFigureFocusId;
            }
        }

        /// <summary>
        /// Set for the duration of DrawWave, so a Render call that arrives during a refresh is
        /// skipped rather than queued.
        /// </summary>
        private bool _IsRefreshing = false;
        /// <summary>
        /// Mirrors the zoom window's visibility through SetZoomVisible. While it is true, pinch
        /// scaling and both pan directions are ignored.
        /// </summary>
        private bool _IsZoom = false;
        /// <summary>
        /// Guards _ControllerList. Several read-only helpers further down read that list without
        /// taking this lock.
        /// </summary>
        private object _LockerObj = new object();
        /// <summary>
        /// Chosen by the TouchDown hit test and read by TouchMove. Only WavePlot lets a drag pan
        /// the waveform.
        /// </summary>
        private CapturePlotType _CapturePlotType = CapturePlotType.Other;
        /// <summary>
        /// Stays null until a TimeBase wave is added. Horizontal pan and horizontal pinch do
        /// nothing while it is null.
        /// </summary>
        private TimebasePlotController _TimebasePlotController = null!;
        /// <summary>
        /// AddWave keeps at most one controller per draw type, and every lookup takes the first
        /// match by DrawType.
        /// </summary>
        private List<IPlotController> _ControllerList = new();
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = new();
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = new();
        /// <summary>
        /// This figure's own focus channel. It can differ from the global DsoPrsnt.FocusId when
        /// that channel is not shown here. It starts at int.MaxValue, so on the first focus update
        /// no key compares greater. The "higher" pass therefore finds nothing, and the lowest
        /// active shown channel is picked.
        /// </summary>
        private ChannelId _CurFigureFocusId = (ChannelId)int.MaxValue;
        /// <summary>
        /// Four pinch-event counters: horizontal zoom-in, horizontal zoom-out, vertical zoom-in and
        /// vertical zoom-out. TouchDown and TouchUp reset all four to 1, and a completed scale step
        /// resets them to 0. This means the first step of a gesture needs one event fewer than the
        /// steps after it.
        /// </summary>
        private (float, float, float, float) _ScaleCumulative = (1.00f, 1.00f, 1.00f, 1.00f);

        public WaveformPlot()
        {
        }

        public ICollection<ChannelId> GetPlotWaveChannelIds()
            => _PlotBaseDictionary.Keys;

        /// <summary>
        /// Gets or creates the controller for drawType and, when prsnt is a channel presenter, adds
        /// that channel to it and makes it this figure's focus. Channel-type draw types (analog,
        /// math, decode, digital, reference, math zoom and the RF views) reuse an existing
        /// controller. Overlay and analysis types always replace theirs with a new one bound to the
        /// given presenter.
        /// </summary>
        public void AddWave(PlotDrawType drawType, object? prsnt = null)
        {
            IPlotController? controller = null;
            lock (_LockerObj)
            {
                // The lookup and the later registration happen under separate locks; the switch
                // between them runs unlocked.
                controller = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }
            switch (drawType)
            {
                case PlotDrawType.Analog:
                    {
                        // Reuse path: a new controller is built only on first use. Later channels
                        // are added to the same controller, which writes into the shared
                        // dictionaries.
                        if (controller == null)
                        {
                            controller = new AnalogPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.Math:
                    {
                        if (controller == null)
                        {
                            controller = new MathPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.Decode:
                    {
                        if (controller == null)
                        {
                            controller = new DecodePlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.Digital:
                    {
                        if (controller == null)
                        {
                            controller = new DigitalPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.Ref:
                    {
                        if (controller == null)
                        {
                            controller = new ReferencePlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.XY:
                    {
                        // Replace path: the old controller is unregistered and a new one is built
                        // from prsnt. For this case and the other cast cases, prsnt must be the
                        // matching presenter type, or the cast throws InvalidCastException.
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new XYPlotController((LissajousPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.TimeBase:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        // Also kept in its own field, because the horizontal touch handlers check
                        // it before acting on the sampling presenter.
                        _TimebasePlotController = new TimebasePlotController(_PlotBaseDictionary, (TimebasePrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        controller = _TimebasePlotController;
                        break;
                    }
                case PlotDrawType.Display:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new DisplayPlotController((DisplayPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.Cursor:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new CursorPlotController(_PlotBaseDictionary, (CursorPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm=IsMainForm };
                        break;
                    }
                case PlotDrawType.SearchMarker:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new SearchMarkerPlot(_PlotBaseDictionary, (SearchPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.Trigger:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new TriggerPlotController(_PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.MathZoom:
                    {
                        if (controller == null)
                        {
                            controller = new MathZoomPlotController(_PlotBaseDictionary) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        }
                        break;
                    }
                case PlotDrawType.Zoom:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new ZoomPlotController() { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.PassFail:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new PassFailPlotController(_PlotBaseDictionary, (PassFailPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.PwrSOA:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new SOAPlotController((Core.PowerAnalysis.PowerAnalysisPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.PwrHarmonic:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new PwrHarmonicPlotController(_PlotBaseDictionary, (Core.PowerAnalysis.PowerAnalysisPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.Rectangle:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new SpecAreaBarPlotController() { ScottPlotFormControl = ScottPlotFormControl, IsMainForm = IsMainForm };
                        break;
                    }
                case PlotDrawType.Marker:
                    {
                        if (controller != null)
                        {
                            lock (_LockerObj)
                            {
                                _ControllerList.Remove(controller);
                            }
                        }
                        controller = new MarkerPlotController(_PlotBaseDictionary, (MarkerItemPrsnt)prsnt!) { ScottPlotFormControl = ScottPlotFormControl };
                        break;
                    }
                case PlotDrawType.RadioFrequency:
                    {
                        if (controller == null)
                        {
                            controller = new RFPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
                case PlotDrawType.AmpVSTime:
                    {
                        if (controller == null)
                        {
                            controller = new RFAmpVSTimePlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
                case PlotDrawType.PhaseVSTime:
                    {
                        if (controller == null)
                        {
                            controller = new RFPhaseVSTimePlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
                case PlotDrawType.PhaseVSFrequency:
                    {
                        if (controller == null)
                        {
                            controller = new RFPhaseVSFrequencyPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
                case PlotDrawType.TimeVSFrequency:
                    {
                        if (controller == null)
                        {
                            controller = new RFTimeVSFrequencyPlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
                case PlotDrawType.FrequencyVSTime:
                    {
                        if (controller == null)
                        {
                            controller = new RFFrequencyVSTimePlotController(_PlotBaseDictionary, _IndicationAreaDictionary) { ScottPlotFormControl = ScottPlotFormControl };
                        }
                        break;
                    }
            }
            // A draw type that matches no case keeps whatever controller the lookup found, so it
            // still receives the channel below.
            if (controller != null)
            {
                lock (_LockerObj)
                {
                    // Reused controllers are already in the list; this check stops them from being
                    // registered twice.
                    if (!_ControllerList.Contains(controller))
                    {
                        _ControllerList.Add(controller);
                    }
                }
                if (prsnt is IChnlPrsnt chnlPrsnt)
                {
                    controller.Add(chnlPrsnt.Id);
                    // The newly added channel immediately becomes this figure's focus. The next
                    // UpdateFigureFocusId may still override it with the global focus.
                    _CurFigureFocusId = chnlPrsnt.Id;
                }
                if (prsnt is MathPrsnt mathPrsnt)
                {
                    if (IsMainForm)
                    {
                        mathPrsnt.InitFlag();
                    }
                }
            }
        }

        /// <summary>
        /// Removes one channel from the controller of drawType, and does nothing if no such
        /// controller exists. For Cursor, Marker and SearchMarker the controller itself is also
        /// unregistered, so the next AddWave of that type builds a fresh one.
        /// </summary>
        public void RemoveWave(PlotDrawType drawType, ChannelId channelId)
        {
            IPlotController? controller = null;
            lock (_LockerObj)
            {
                controller = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
            }
            if (controller != null)
            {
                controller.Remove(channelId);
                if (drawType == PlotDrawType.Cursor)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(controller);
                    }
                }
                if (drawType == PlotDrawType.Marker)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(controller);
                    }
                }
                if (drawType == PlotDrawType.SearchMarker)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(controller);
                    }
                }
            }
        }

        /// <summary>
        /// Reports support for every draw type without checking anything.
        /// </summary>
        public bool IsSupportWaveType(PlotDrawType drawType)
        {
            return true;
        }

        /// <summary>
        /// True as soon as any registered controller reports a wave. The list is copied under the
        /// lock so that the controller calls run outside it.
        /// </summary>
        public bool IsExitWave()
        {
            List<IPlotController> List;
            lock (_LockerObj)
            {
                List = _ControllerList.ToList();
            }
            bool result = false;
            foreach (IPlotController controller in List)
            {
                if (controller.IsExistWave())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reflects only that a controller of this type is registered, even if it currently holds
        /// no channels.
        /// </summary>
        public bool IsExitWaveByDrawType(PlotDrawType drawType)
        {
            return _ControllerList.Where(x => x.DrawType == drawType).Count() > 0;
        }

        /// <summary>
        /// A channel counts as shown in this figure exactly when it has an entry in the shared
        /// plottable dictionary.
        /// </summary>
        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            return _PlotBaseDictionary.ContainsKey(channelId);
        }

        /// <summary>
        /// Delegates to the MathZoom controller, and returns false when none is registered.
        /// </summary>
        public bool IsExitZoomWaveByChannelId(ChannelId channelId)
        {
            MathZoomPlotController? controller = null;
            lock (_LockerObj)
            {
                controller = _ControllerList.Where(x => x.DrawType == PlotDrawType.MathZoom).Select(x => (MathZoomPlotController)x).FirstOrDefault();
            }
            return controller == null ? false : controller.IsExitWaveByChannelId(channelId);
        }

        /// <summary>
        /// Returns null when no controller of that type is registered.
        /// </summary>
        public IPlotController? GetPlotController(PlotDrawType type) =>
            _ControllerList.FirstOrDefault(x => x.DrawType == type);

        /// <summary>
        /// When no Zoom controller exists, neither the controller nor _IsZoom changes, so touch
        /// scaling keeps its previous blocking state.
        /// </summary>
        public void SetZoomVisible(bool isVisible)
        {
            ZoomPlotController? controller = _ControllerList.Where(x => x.DrawType == PlotDrawType.Zoom).Select(x => (ZoomPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                controller.IsVisible = isVisible;
                _IsZoom = isVisible;
            }
        }

        public AxisLimits GetZoomAreaValue()
        {
            ZoomPlotController? controller = _ControllerList.Where(x => x.DrawType == PlotDrawType.Zoom).Select(x => (ZoomPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                return controller.GetAreaValue();
            }
            // With no Zoom controller, a default AxisLimits is returned instead of the zoom area's
            // limits.
            return new AxisLimits();
        }

        public bool SetAreaValue(double offsetX, double scaleX, double offsetY, double scaleY)
        {
            ZoomPlotController? controller = _ControllerList.Where(x => x.DrawType == PlotDrawType.Zoom).Select(x => (ZoomPlotController)x).FirstOrDefault();
            if (controller != null)
            {
                return controller.SetAreaValue(offsetX, scaleX, offsetY, scaleY);
            }
            // With no Zoom controller, the request is rejected by returning false.
            return false;
        }

        /// <summary>
        /// Skips the call entirely if a DrawWave is already running, so overlapping render requests
        /// collapse into the one in progress.
        /// </summary>
        public void Render()
        {
            if (!_IsRefreshing)
            {
                DrawWave();
            }
        }

        /// <summary>
        /// The order matters. The focus is settled first, then every controller updates against
        /// that focus, and only then are the z-orders assigned and the control rendered. Reversing
        /// any of these steps would draw with a stale focus or stacking.
        /// </summary>
        private void DrawWave()
        {
            _IsRefreshing = true;

            // 是否切换用于显示的窗体
            UpdateFigureFocusId();

            try
            {
                // 刷新通道波形
                List<IPlotController> List;
                lock (_LockerObj)
                {
                    List = _ControllerList.ToList();
                }
                // The controllers are iterated from a snapshot taken under the lock, so the list
                // can change during the updates without breaking the loop.
                foreach (IPlotController controller in List)
                {
                    controller.Update(_CurFigureFocusId);
                }

                // Runs after the updates, so plottables created or replaced by Update also receive
                // their ZIndex before rendering.
                SetPlotRenderZIndex();

                // 渲染
                ScottPlotFormControl!.Render(false, true);
            }
            catch (Exception ex)
            {
                // A failure anywhere in the update or render is published as an Error-level log
                // event instead of propagating to the caller.
                EventBus.EventBroker.Instance.GetEvent<LogEventArgs>().Publish(
                       new(),
                       new LogEventArgs(ex.Message, LogLevel.Error));
            }
            finally
            {
                // Cleared in finally, so a failed refresh does not block every later Render.
                _IsRefreshing = false;
            }
        }

        /// <summary>
        /// Picks this figure's focus channel. The global focus wins whenever it is shown here, and
        /// the current choice is kept while it is still shown. Otherwise the search goes to the
        /// first active shown channel above the current one, then the first active one below it,
        /// then the lowest shown key. An empty dictionary leaves the id unchanged.
        /// </summary>
        private void UpdateFigureFocusId()
        {
            if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                _CurFigureFocusId = DsoPrsnt.FocusId;
            }
            else
            {
                if (!_PlotBaseDictionary.ContainsKey(_CurFigureFocusId))
                {
                    List<ChannelId> ListKeys = _PlotBaseDictionary.Keys.ToList();
                    ListKeys?.Sort();
                    // The keys are sorted ascending, so this pass lands on the nearest active
                    // shown channel above the current id. Activity is checked through the
                    // oscilloscope's channel presenter.
                    foreach (ChannelId currentfocusid in ListKeys!)
                    {
                        if (currentfocusid > _CurFigureFocusId)
                        {
                            if (Program.Oscilloscope.TryGetChannel(currentfocusid, out var chnlPrsnt))
                            {
                                if (chnlPrsnt.Active)
                                {
                                    _CurFigureFocusId = currentfocusid;
                                    return;
                                }
                            }
                        }
                    }
                    // This pass also scans upward from the lowest key, so it picks the lowest
                    // active key below the current id, not the nearest one. For example, with keys
                    // 1, 3 and 5, current id 4 and channel 5 inactive, the first pass finds
                    // nothing and this pass picks 1 rather than 3.
                    foreach (ChannelId currentfocusid in ListKeys!)
                    {
                        if (currentfocusid < _CurFigureFocusId)
                        {
                            if (Program.Oscilloscope.TryGetChannel(currentfocusid, out var chnlPrsnt))
                            {
                                if (chnlPrsnt.Active)
                                {
                                    _CurFigureFocusId = currentfocusid;
                                    return;
                                }
                            }
                        }
                    }
                    // 循环后都没有通道满足时
                    if (ListKeys?.Count > 0)
                    {
                        // If no candidate is active, the lowest shown key is used regardless of
                        // its state.
                        _CurFigureFocusId = ListKeys.First();
                    }
                }
            }
        }

        /// <summary>
        /// Stacks plottables and indication areas so the global focus channel gets the largest
        /// ZIndex, then the channels above it in key order, then wraps around to the lowest keys.
        /// For example, with keys 1, 2, 3 and 4 and focus 3, the ZIndex values are 3→4, 4→3, 1→2
        /// and 2→1. If the focus channel is not in a dictionary, that dictionary's z-orders are
        /// left alone.
        /// </summary>
        private void SetPlotRenderZIndex()
        {
            if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                // 设置前置窗体
                var TmpPlotBaseList = _PlotBaseDictionary.ToList();
                // The comparer never returns 0, which works only because dictionary keys are
                // unique.
                TmpPlotBaseList.Sort((a, b) => a.Key > b.Key ? 1 : -1);
                int templatezindex = TmpPlotBaseList.Count;
                int currenindex = TmpPlotBaseList.FindIndex(a => a.Key == DsoPrsnt.FocusId);
                for (int i = currenindex; i < TmpPlotBaseList.Count; i++)
                {
                    TmpPlotBaseList[i].Value.ZIndex = templatezindex;
                    templatezindex--;
                }
                for (int i = 0; i < currenindex; i++)
                {
                    TmpPlotBaseList[i].Value.ZIndex = templatezindex;
                    templatezindex--;
                }
            }

            if (_IndicationAreaDictionary.ContainsKey(DsoPrsnt.FocusId))
            {
                var tmpIndicationAreaList = _IndicationAreaDictionary.ToList();
                tmpIndicationAreaList.Sort((a, b) => a.Key > b.Key ? 1 : -1);

                ChannelId currentchannelid = DsoPrsnt.FocusId;
                // For a digital focus, the indication area is looked up under the key 500 plus the
                // presenter's FocusBitId rather than under the channel id itself.
                if (DsoPrsnt.FocusId.IsDigital())
                {
                    if (Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out var chnlPrsnt))
                    {
                        DigitalPrsnt digitalPrsnt = (DigitalPrsnt)chnlPrsnt;
                        currentchannelid = (ChannelId)(500 + digitalPrsnt.FocusBitId);
                    }
                }

                int templatezindex = tmpIndicationAreaList.Count;
                int currenindex = tmpIndicationAreaList.FindIndex(a => a.Key == currentchannelid);

                CursorPlotController? CursorController = (CursorPlotController?)_ControllerList.Find(a => a is CursorPlotController);
                if (CursorController != null)
                {
                    // The cursor and marker layers get values above every indication area (Count +
                    // 1 and Count + 2), so they stack over all channel labels, with the marker on
                    // top. This only happens while the focus channel has an indication area.
                    CursorController.ZIndex = tmpIndicationAreaList.Count + 1;
                }

                MarkerPlotController? markerController = (MarkerPlotController?)_ControllerList.Find(a => a is MarkerPlotController);
                if (markerController != null)
                {
                    markerController.ZIndex = tmpIndicationAreaList.Count + 2;
                }

                for (int i = currenindex; i < tmpIndicationAreaList.Count; i++)
                {
                    // Only the first area assigned, the one for the focus key that receives ZIndex
                    // equal to Count, is marked focused. Every other area in both loops is
                    // cleared.
                    if (templatezindex == tmpIndicationAreaList.Count)
                    {
                        tmpIndicationAreaList[i].Value.IsFocused = true;
                    }
                    else
                    {
                        tmpIndicationAreaList[i].Value.IsFocused = false;
                    }
                    tmpIndicationAreaList[i].Value.ZIndex = templatezindex;
                    templatezindex--;
                }
                for (int i = 0; i < currenindex; i++)
                {
                    tmpIndicationAreaList[i].Value.IsFocused = false;
                    tmpIndicationAreaList[i].Value.ZIndex = templatezindex;
                    templatezindex--;
                }
            }
            else
            {
                // When the focus has no indication area here, every area loses its focused state,
                // while its ZIndex is left as is.
                foreach (var item in _IndicationAreaDictionary)
                {
                    item.Value.IsFocused = false;
                }
            }
        }

        /// <summary>
        /// Tears down in a fixed order. The controllers are disposed and unregistered under the
        /// lock, then pending rendering is cancelled, then every channel shown here is set
        /// inactive. Only after that are the shared dictionaries cleared, since their keys are what
        /// identify those channels. The control must already be assigned.
        /// </summary>
        public void Dispose()
        {
            lock (_LockerObj)
            {
                foreach (IPlotController controller in _ControllerList)
                {
                    controller.Dispose();
                }
                _ControllerList.Clear();
            }
            ScottPlotFormControl!.CancelRender();
            foreach (var item in _PlotBaseDictionary)
            {
                if (Program.Oscilloscope.TryGetChannel(item.Key, out var chnlPrsnt))
                {
                    chnlPrsnt.Active = false;
                }
            }
            _PlotBaseDictionary.Clear();
            _IndicationAreaDictionary.Clear();
        }

        /// <summary>
        /// Draws the measurement indicator only when a measurement is selected and its source
        /// channel is shown in this figure.
        /// </summary>
        private void ScottPlotFormControlPlot_RenderEventHandler(object? sender, (System.Drawing.Bitmap OrigBmp, PlotDimensions Dims, bool Resized) e)
        {
            // If MeasureApp.Default is null, this comparison is null != 0, which is true. The
            // branch is entered, but index comes out null, so nothing is drawn.
            if (MeasureApp.Default?.Presenter.Indicator != 0)
            {
                // Indicator is treated as one-based, with 0 meaning none. For example, Indicator 2
                // selects Presenter[1].
                int? index = MeasureApp.Default?.Presenter.Indicator - 1;
                if (index != null && IsExitWaveByChannelId(MeasureApp.Default!.Presenter[index.Value].Source))
                {
                    MeasureApp.Default?.DrawIndicator(sender, e);
                }
            }
        }
        /// <summary>
        /// True while an IndicationArea is being dragged. TouchMove ignores moves during that time,
        /// so dragging a channel label does not also pan the waveform.
        /// </summary>
        private bool dragFlag = false;
        private void ScottPlotFormControl_PlottableDragged(object? sender, EventArgs e)
        {
            if (sender is IndicationArea indicationArea)
            {
                dragFlag = true;
            }
        }

        private void ScottPlotFormControl_PlottableDropped(object? sender, EventArgs e)
        {
            if (sender is IndicationArea indicationArea)
            {
                dragFlag = false;
            }
        }

        /// <summary>
        /// Attaches the touch handlers. TouchDown decides what a gesture acts on, TouchMove pans,
        /// and TouchScale rescales through the pinch counters.
        /// </summary>
        private void ConfigScottPlotFormControlTouch()
        {
            ScottPlotFormControl!.TouchDown += (int x, int y) =>
            {
                // Each new touch restarts all four pinch counters at 1.
                _ScaleCumulative = (1.00f, 1.00f, 1.00f, 1.00f);

                // If the global focus is not shown in this figure, it is moved to this figure's
                // focus. That way the vertical pan and scale handlers, which read the global
                // focus, act on a channel drawn here.
                if (!IsExitWaveByChannelId(DsoPrsnt.FocusId))
                {
                    DsoPrsnt.FocusId = _CurFigureFocusId;
                }
                // The hit test runs in priority order: cursor first (only when its source channel
                // is shown here), then marker, then the visible spec rectangle. The first hit wins
                // and returns early.
                if (IsExitWaveByDrawType(PlotDrawType.Cursor) && this._PlotBaseDictionary.ContainsKey(Program.Oscilloscope.Cursor.Current.Source))
                {
                    CursorPlotController CursorController = (CursorPlotController)_ControllerList.Find(a => a is CursorPlotController)!;
                    if (CursorController.IsInCursorArea(x, y))
                    {
                        _CapturePlotType = CapturePlotType.Cursor;
                        return;
                    }
                }
                if (IsExitWaveByDrawType(PlotDrawType.Marker) && this._PlotBaseDictionary.ContainsKey(MarkerApp.Default.FocusItem.Source))
                {
                    MarkerPlotController MarkerController = (MarkerPlotController)_ControllerList.Find(a => a is MarkerPlotController)!;
                    if (MarkerController.IsInCursorArea(x, y))
                    {
                        _CapturePlotType = CapturePlotType.Marker;
                        return;
                    }
                }
                if (IsExitWaveByDrawType(PlotDrawType.Rectangle))
                {
                    SpecAreaBarPlotController SpecAreaBarController = (SpecAreaBarPlotController)_ControllerList.Find(a => a is SpecAreaBarPlotController)!;
                    if (SpecAreaBarController.IsInRectangle(x, y) && SpecAreaBarController.IsVisible)
                    {
                        _CapturePlotType = CapturePlotType.Rectangle;
                        return;
                    }
                }
                // Nothing special was hit, so a drag on this gesture pans the waveform.
                _CapturePlotType = CapturePlotType.WavePlot;
            };

            ScottPlotFormControl!.TouchUp += (int x, int y) =>
            {
                // Releasing the touch restarts the counters, so partial pinch progress never
                // carries over to the next gesture.
                _ScaleCumulative = (1.00f, 1.00f, 1.00f, 1.00f);
            };

            ScottPlotFormControl!.TouchMove += (int x, int y, int transX, int transY) =>
            {
                if (dragFlag)
                {
                    return;
                }
                switch (_CapturePlotType)
                {
                    case CapturePlotType.WavePlot:
                        {
                            // The dominant axis decides the pan. For example, transX 5 and transY
                            // -12 pans vertically only. Equal magnitudes, including both zero, pan
                            // both ways.
                            if (Math.Abs(transX) > Math.Abs(transY))
                            {
                                TouchMoveHorizontalHandle(transX, transY);
                            }
                            else if (Math.Abs(transX) < Math.Abs(transY))
                            {
                                TouchMoveVerticalHandle(transX, transY);
                            }
                            else
                            {
                                TouchMoveHorizontalHandle(transX, transY);
                                TouchMoveVerticalHandle(transX, transY);
                            }
                            break;
                        }
                    // Cursor, Rectangle and Other captures do nothing here. Marker has no case at
                    // all. The effect is that a gesture starting on one of these never pans the
                    // waveform.
                    case CapturePlotType.Cursor:
                        {
                            break;
                        }
                    case CapturePlotType.Rectangle:
                        {
                            break;
                        }
                    case CapturePlotType.Other:
                        {
                            break;
                        }
                }
            };

            ScottPlotFormControl!.TouchScale += (float x, ScaleDirection y) =>
            {
                // While the zoom window is shown, pinch gestures are ignored entirely.
                if (_IsZoom)
                {
                    return;
                }
                // Horizontal pinches change the time scale and vertical pinches change the channel
                // scale. Any other direction applies both.
                switch (y)
                {
                    case ScaleDirection.Horizontal:
                        {
                            OnScaleHorizontal(x);
                            break;
                        }
                    case ScaleDirection.Vertical:
                        {
                            OnScaleVertical(x);
                            break;
                        }
                    default:
                        {
                            OnScaleHorizontal(x);
                            OnScaleVertical(x);
                            break;
                        }
                }
            };
        }

        /// <summary>
        /// Turns horizontal pinch events into single timebase scale steps for this figure's focus
        /// channel. A scale step goes to the channel's TimebasePrsnt or SamplingPrsnt, whichever it
        /// has. A scale above 1 counts as zoom-in and lowers ScaleIndex by one. Any other value,
        /// including exactly 1, counts toward zoom-out and raises it by one.
        /// </summary>
        private void OnScaleHorizontal(float scale)
        {
            if (scale > 1.00f)//放大
            {
                _ScaleCumulative.Item1++;
                // After TouchDown, Item1 starts at 1, so the first step fires on the 19th zoom-in
                // event. Each later step needs 20 events, because the reset sets the counter to 0.
                if (_ScaleCumulative.Item1 == 20)
                {
                    // All four counters are reset before the timebase check. This means the events
                    // are used up even when no step is applied, and vertical progress is discarded
                    // as well.
                    _ScaleCumulative = (0, 0, 0, 0);

                    if (_TimebasePlotController == null)
                    {
                        return;
                    }

                    // This uses _CurFigureFocusId, not the global focus, and only channels known
                    // to the oscilloscope are scaled.
                    if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnlPrsnt))
                    {
                        // 模拟通道采样模式
                        if (chnlPrsnt.Sampling is TimebasePrsnt timebasePrsnt)
                        {
                            timebasePrsnt.ScaleIndex -= 1;
                        }
                        // 数字通道采样模式,没有扫描模式
                        else if (chnlPrsnt.Sampling is SamplingPrsnt samplingPrsnt)
                        {
                            samplingPrsnt.ScaleIndex -= 1;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            else//缩小
            {
                // The zoom-out counterpart, using Item2 and the same threshold of 20.
                _ScaleCumulative.Item2++;
                if (_ScaleCumulative.Item2 == 20)
                {
                    _ScaleCumulative = (0, 0, 0, 0);

                    if (_TimebasePlotController == null)
                    {
                        return;
                    }

                    if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnlPrsnt))
                    {
                        // 模拟通道采样模式
                        if (chnlPrsnt.Sampling is TimebasePrsnt timebasePrsnt)
                        {
                            timebasePrsnt.ScaleIndex += 1;
                        }
                        // 数字通道采样模式,没有扫描模式
                        else if (chnlPrsnt.Sampling is SamplingPrsnt samplingPrsnt)
                        {
                            samplingPrsnt.ScaleIndex += 1;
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
        /// Scales the global focus channel when it is shown here and active. Analog channels step
        /// ScaleTick by 10 after 5 events (4 on the first step after TouchDown). Every other
        /// channel type steps ScaleIndex by one after 20 events. Zoom-in lowers the value and
        /// zoom-out raises it.
        /// </summary>
        private void OnScaleVertical(float scale)
        {
            if (IsExitWaveByChannelId(DsoPrsnt.FocusId))
            {
                // The return value is ignored; the null check on the presenter that follows covers
                // a failed lookup.
                Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out var chnlPrsnt);
                if (chnlPrsnt != null && chnlPrsnt.Active)
                {
                    if (chnlPrsnt is AnalogPrsnt analogPrsnt)
                    {
                        if (scale > 1.00f)//放大
                        {
                            _ScaleCumulative.Item3++;
                            // Analog vertical scaling uses the lower threshold of 5 and moves
                            // ScaleTick by 10 per step, not ScaleIndex.
                            if (_ScaleCumulative.Item3 == 5)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                analogPrsnt.ScaleTick -= 10;
                            }
                        }
                        else//缩小
                        {
                            _ScaleCumulative.Item4++;
                            if (_ScaleCumulative.Item4 == 5)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                analogPrsnt.ScaleTick += 10;
                            }
                        }
                        return;
                    }
                    else
                    {
                        if (scale > 1.00f)//放大
                        {
                            _ScaleCumulative.Item3++;
                            // Non-analog channels need the same 20 events as horizontal scaling
                            // before ScaleIndex changes.
                            if (_ScaleCumulative.Item3 == 20)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);

                                chnlPrsnt.ScaleIndex--;
                            }
                        }
                        else//缩小
                        {
                            _ScaleCumulative.Item4++;
                            if (_ScaleCumulative.Item4 == 20)
                            {
                                _ScaleCumulative = (0, 0, 0, 0);
                                chnlPrsnt.ScaleIndex++;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shifts the global focus channel's vertical position by the drag distance. This is
        /// skipped while zoom is shown, or when the channel is not shown here or is inactive.
        /// </summary>
        private void TouchMoveVerticalHandle(int transX, int transY)
        {
            if (IsExitWaveByChannelId(DsoPrsnt.FocusId) && !_IsZoom)
            {
                Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out var chnlPrsnt);
                if (chnlPrsnt != null && chnlPrsnt.Active)
                {
                    // The difference between the units at transY and at pixel 0 removes the axis
                    // offset, leaving only the unit span covered by the drag. The same drag length
                    // therefore moves the trace by the same amount wherever the axis currently
                    // sits.
                    chnlPrsnt.PosIndexBymDiv += ScottPlotFormControl!.Plot.YAxis.Dims.GetUnit(transY) - ScottPlotFormControl.Plot.YAxis.Dims.GetUnit(0);
                }
            }
        }

        /// <summary>
        /// Shifts the sampling position of this figure's focus channel by the horizontal drag,
        /// converted to axis units the same way as the vertical handler. It requires a timebase
        /// controller, a known channel and no visible zoom window.
        /// </summary>
        private void TouchMoveHorizontalHandle(int transX, int transY)
        {
            if (_TimebasePlotController == null)
            {
                return;
            }

            if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var chnlPrsnt) && !_IsZoom)
            {
                // 模拟通道采样模式
                if (chnlPrsnt.Sampling is TimebasePrsnt timebasePrsnt)
                {
                    timebasePrsnt.PosIndexBymDiv += ScottPlotFormControl!.Plot.XAxis.Dims.GetUnit(transX) - ScottPlotFormControl.Plot.XAxis.Dims.GetUnit(0);
                }
                // 数字通道采样模式,没有扫描模式
                else if (chnlPrsnt.Sampling is SamplingPrsnt samplingPrsnt)
                {
                    samplingPrsnt.PosIndexBymDiv += ScottPlotFormControl!.Plot.XAxis.Dims.GetUnit(transX) - ScottPlotFormControl.Plot.XAxis.Dims.GetUnit(0);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// What the TouchDown hit test found under the finger. TouchMove reads it to decide whether
        /// a drag pans the waveform.
        /// </summary>
        private enum CapturePlotType
        {
            WavePlot,
            Cursor,
            Rectangle,
            Marker,
            Other
        }
    }
}
