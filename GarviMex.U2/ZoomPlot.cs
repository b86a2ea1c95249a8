/*
 * Hosts the zoom view of a waveform display on a ScottPlot FormsPlot control. It owns one plot
 * controller per draw type and gives most of them two shared dictionaries, one of plot bases and
 * one of indication areas, keyed by channel. AddWave and RemoveWave create, reuse or drop
 * controllers. Render then pushes the current ZoomArea or the focus channel into each controller,
 * reorders z-indexes around the focused channel and redraws. Touch gestures on the control pan the
 * zoom window or the focused channel, and pinches change the zoom ratio, all through SetAreaFunc.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using GarviMex.Core;
using GarviMex.Touch;
using ScottPlot;
using ScottPlot.Plottable;
using GarviMex.ComModel;
using GarviMex.Measure;
using System.Windows.Forms;

namespace GarviMex.U2;

public class ZoomPlot : IDisposable
{
    /// <summary>
    /// Set while DrawWave runs so that a Render call arriving mid-draw is skipped instead of
    /// starting a second draw.
    /// </summary>
    private bool _IsRefreshing = false;

    /// <summary>
    /// Guards every read or change of _ControllerList made under a lock; callers copy the list
    /// inside the lock and work on the copy.
    /// </summary>
    private object _LockerObj = new object();

    private const int _AreaTouchExpand = 20;

    public bool IsMainForm { get; set; }

    private FormsPlot _ScottPlotFormControl;
    /// <summary>
    /// Setting the control subscribes drag, drop and render handlers and installs the touch
    /// handlers. Controllers copy this control when AddWave creates them, so it must be assigned
    /// before any wave is added.
    /// </summary>
    public FormsPlot ScottPlotFormControl
    {
        get =>_ScottPlotFormControl;
        set
        {
            _ScottPlotFormControl = value;
            _ScottPlotFormControl.PlottableDragged += ScottPlotFormControl_PlottableDragged;
            _ScottPlotFormControl.PlottableDropped += ScottPlotFormControl_PlottableDropped;
            ScottPlotFormControl.Plot.RenderEventHandler += ScottPlotFormControlPlot_RenderEventHandler;
            ConfigScottPlotFormControlTouch();
        }
    }

    /// <summary>
    /// Kept apart from the list so MoveHorizontal can tell whether a timebase controller exists;
    /// horizontal panning is ignored until one has been added.
    /// </summary>
    private TimebasePlotController _TimebasePlotController = null;

    private List<IPlotController> _ControllerList = new List<IPlotController>();

    /// <summary>
    /// Shared with most controllers, which fill it with one plot per channel; the keys here decide
    /// which channels count as shown in this view.
    /// </summary>
    private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary
             = new ConcurrentDictionary<ChannelId, IPlotBase>();

    /// <summary>
    /// Shared with the channel controllers; holds the on-plot indicators whose focus flag and
    /// z-order SetPlotRenderZIndex manages.
    /// </summary>
    private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary 
            = new ConcurrentDictionary<ChannelId, IndicationArea>();

    public ChannelId CurFigureFocusId => _CurFigureFocusId;

    private CapturePlotType _CapturePlotType = CapturePlotType.Other;

    private ChannelId _CurFigureFocusId = ChannelId.C1;

    /// <summary>
    /// Pinch accumulators: Item1 multiplies zoom-in steps and Item2 zoom-out steps horizontally,
    /// Item3 and Item4 do the same vertically. Each resets to 1 once it crosses its threshold and
    /// on every touch down or up.
    /// </summary>
    private (float, float, float, float) _ScaleCumulative = (1, 1, 1, 1);

    /// <summary>
    /// Called with (horizontal offset, horizontal ratio, vertical offset, vertical ratio) to ask
    /// for a new zoom window; ZoomArea is expected to reflect the result.
    /// </summary>
    public Func<double, double, double, double, bool> SetAreaFunc { get; set; }

    /// <summary>
    /// Zoom window handed to ZoomUpdate on each render; Item2 and Item4 act as horizontal and
    /// vertical ratios in the pinch and pan code.
    /// </summary>
    public (int, double, int, double) ZoomArea { get; set; }

    /// <summary>
    /// True while an indication area is being dragged, so touch moves do not also pan the view.
    /// </summary>
    private bool dragFlag = false;

    public ZoomPlot()
    {
    }

    public ICollection<ChannelId> GetPlotWaveChannelIds()=>_PlotBaseDictionary.Keys;

    /// <summary>
    /// Reuses the controller already registered for the draw type or builds a new one wired to this
    /// control. Analog, Math, Decode, Digital, Ref and MathZoom controllers are reused, so several
    /// channels share one. XY, TimeBase, Display, Cursor, SearchMarker, Trigger and PassFail always
    /// get a fresh controller built from prsnt, and the old one is taken out of the list first. For
    /// those types prsnt must be the matching presenter type, or the cast throws.
    /// </summary>
    public void AddWave(PlotDrawType drawType, object prsnt = null)
    {
        IPlotController plotController = null;

        lock (_LockerObj)
        {
            plotController = _ControllerList.Where(x => x.DrawType == drawType).FirstOrDefault();
        }

        switch (drawType)
        {
            case PlotDrawType.Analog:
                if (plotController == null)
                    plotController =
                        new AnalogPlotController(_PlotBaseDictionary,_IndicationAreaDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm};
                break;
            case PlotDrawType.Math:
                if (plotController == null)
                    plotController = new MathPlotController(_PlotBaseDictionary, _IndicationAreaDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.Decode:
                if (plotController == null)
                    plotController = new DecodePlotController(_PlotBaseDictionary, _IndicationAreaDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.Digital:
                if (plotController == null)
                    plotController = new DigitalPlotController(_PlotBaseDictionary, _IndicationAreaDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.Ref:
                if (plotController == null)
                    plotController = new ReferencePlotController(_PlotBaseDictionary, _IndicationAreaDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.XY:
                // Replaced rather than reused because this controller is built from the presenter
                // passed in, so the previous instance is taken out of the list.
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                plotController
                    = new XYPlotController((LissajousPrsnt)prsnt)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.TimeBase:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                // Built as a zoom timebase and given SetAreaFunc, so the timebase controller can
                // also request zoom window changes.
                _TimebasePlotController
                    = new TimebasePlotController(_PlotBaseDictionary, (TimebasePrsnt)prsnt)
                    {
                        ScottPlotFormControl = this.ScottPlotFormControl,
                        IsMainForm = this.IsMainForm,
                        IsZoom = true,
                        SetAreaFunc = this.SetAreaFunc
                    };
                plotController = _TimebasePlotController;
                break;
            case PlotDrawType.Display:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                plotController = new DisplayPlotController((DisplayPrsnt)prsnt)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.Cursor:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                plotController = new CursorPlotController(_PlotBaseDictionary, (CursorPrsnt)prsnt)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.SearchMarker:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                plotController = new SearchMarkerPlot(_PlotBaseDictionary, (SearchPrsnt)prsnt)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
            case PlotDrawType.Trigger:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }

                // IsZoomPlot marks this trigger controller as belonging to the zoom view.
                plotController = new TriggerPlotController(_PlotBaseDictionary)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm,IsZoomPlot = true };
                break;
            case PlotDrawType.MathZoom:
                if (plotController == null)
                    plotController = new MathZoomPlotController(_PlotBaseDictionary)
                        { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;

            case PlotDrawType.PassFail:
                if (plotController != null)
                {
                    lock (_LockerObj)
                    {
                        _ControllerList.Remove(plotController);
                    }
                }
                plotController
                    = new PassFailPlotController(_PlotBaseDictionary, (PassFailPrsnt)prsnt)
                    { ScottPlotFormControl = this.ScottPlotFormControl, IsMainForm = this.IsMainForm };
                break;
        }

        if (plotController !=null)
        {
            lock(_LockerObj)
            {
                // A reused controller is already in the list; the check keeps each controller in
                // the list only once.
                if (!_ControllerList.Contains(plotController))
                    _ControllerList.Add(plotController);
            }

            // Channel presenters register their channel id with the controller; other presenter
            // types only configure the controller itself.
            if (prsnt is IChnlPrsnt)
            {
                plotController.Add(((IChnlPrsnt)prsnt).Id);
            }

            if (prsnt is MathPrsnt)
            {
                // The math presenter's flag is initialised only by the main form instance, so a
                // second view does not reset it.
                if (IsMainForm)
                {
                    ((MathPrsnt)prsnt).InitFlag();
                }
            }
        }

    }

    /// <summary>
    /// Removes the channel from its draw type's controller. Cursor and search-marker controllers
    /// are also dropped from the list, so the next AddWave for them builds a new one. Does nothing
    /// if no controller of that type exists.
    /// </summary>
    public void RemoveWave(PlotDrawType drawType, ChannelId channelId)
    {
        IPlotController plotController = null;

        lock (_LockerObj)
        {
            plotController = _ControllerList.Where(x =>x.DrawType ==drawType).FirstOrDefault();
        }

        if (plotController != null)
        {
            plotController.Remove(channelId);

            if (drawType == PlotDrawType.Cursor)
            {
                lock (_LockerObj)
                {
                    _ControllerList.Remove(plotController);
                }
            }

            if (drawType == PlotDrawType.SearchMarker)
            {
                lock (_LockerObj)
                {
                    _ControllerList.Remove(plotController);
                }
            }
        }
    }

    /// <summary>
    /// Every draw type is accepted here.
    /// </summary>
    public bool IsSupportWaveType(PlotDrawType drawType) 
    {
       return true;
    }

    /// <summary>
    /// Checks a snapshot of the controllers, so controller calls run outside the lock; true as soon
    /// as any controller reports a wave.
    /// </summary>
    public bool IsExitWave()
    {
        List<IPlotController> list = null;

        lock(_LockerObj)
        {
           list = _ControllerList.ToList();
        }

        bool r = false;
        foreach(var x in list)
        {
           if(x.IsExistWave()) 
           {
              r = true;
              break;
           }
        }

        return r;
    }

    /// <summary>
    /// True when a controller of this draw type is registered, whether or not it holds any channel.
    /// </summary>
    public bool IsExitWaveByDrawType(PlotDrawType drawType) 
    {
       return _ControllerList.Where(x => x.DrawType == drawType).Count() > 0;
    }

    /// <summary>
    /// A channel counts as shown when a controller has put its plot into the shared dictionary.
    /// </summary>
    public bool IsExitWaveByChannelId(ChannelId channelId) 
    {
       return _PlotBaseDictionary.ContainsKey(channelId);
    }

    /// <summary>
    /// Only the MathZoom controller is asked; with none registered the answer is false.
    /// </summary>
    public bool IsExitZoomWaveByChannelId(ChannelId channelId) 
    {
        MathZoomPlotController plotController = null;

        lock (_LockerObj)
        {
           plotController = _ControllerList.Where(x =>x.DrawType == PlotDrawType.MathZoom).Select(x =>(MathZoomPlotController)x).FirstOrDefault();
        }

        return plotController == null ? false : plotController.IsExitWaveByChannelId(channelId);
     }

    public void Render()
    {
        if(!_IsRefreshing) DrawWave();
    }

    /// <summary>
    /// Refreshes the focus channel, then updates a snapshot of the controllers. Analog, timebase,
    /// digital and cursor controllers get the zoom window, the others only the focus id. Z-order is
    /// set after every controller has updated. Any exception is published as an error log event
    /// instead of being thrown, and the finally block clears the refresh flag so later renders
    /// still run.
    /// </summary>
    private void DrawWave()
    {
        _IsRefreshing = true;

        UpdateFigureFocusId();

        try
        {
            List<IPlotController> list = null;
            lock(_LockerObj)
            {
               list = _ControllerList.ToList();
            }

            foreach (var e in list)
            {
               if(e is AnalogPlotController)
               {
                   ((AnalogPlotController)e).ZoomUpdate(_CurFigureFocusId, ZoomArea.Item1,ZoomArea.Item2,ZoomArea.Item3,ZoomArea.Item4);
               }
               else if(e is TimebasePlotController)
               {
                   ((TimebasePlotController)e).ZoomUpdate(_CurFigureFocusId, ZoomArea.Item1,ZoomArea.Item2,ZoomArea.Item3,ZoomArea.Item4);
               }
               else if(e is DigitalPlotController)
               {
                   ((DigitalPlotController)e).ZoomUpdate(_CurFigureFocusId, ZoomArea.Item1,ZoomArea.Item2,ZoomArea.Item3,ZoomArea.Item4);
               }
               else if (e is CursorPlotController)
               {
                   ((CursorPlotController)e).ZoomUpdate(_CurFigureFocusId, ZoomArea.Item1,ZoomArea.Item2,ZoomArea.Item3,ZoomArea.Item4);
               }
               else 
               {
                   e.Update(_CurFigureFocusId);
               }
            }

              SetPlotRenderZIndex();

              // Low-quality render without layout recalculation.
              ScottPlotFormControl.Render(recalculateLayout: false, lowQuality: true);

          }
          catch(Exception ex)
          {
              LogEventArgs args = new LogEventArgs(ex.Message, LogLevel.Error);
              EventBroker.Instance.GetEvent<LogEventArgs>().Publish(new object(), args);
          }
          finally
          {

            _IsRefreshing = false;
          }
    }

    /// <summary>
    /// Picks the channel whose plot is treated as focused here. The global focus id wins if it is
    /// plotted. Otherwise the current choice stays if it is still plotted. If not, the search goes
    /// to the next higher active channel, then the lowest lower active channel, then the lowest
    /// plotted key. With an empty dictionary the value stays unchanged. Example: current C2 no
    /// longer plotted, plotted keys C1 and C3 with only C1 active: no active key above C2, so C1 is
    /// chosen.
    /// </summary>
    private void UpdateFigureFocusId()
    {
        if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId)) _CurFigureFocusId = DsoPrsnt.FocusId;
        else
        {
            if (!_PlotBaseDictionary.ContainsKey(_CurFigureFocusId))
            {
                var keys = _PlotBaseDictionary.Keys.ToList();
                keys?.Sort();
                foreach (var i in keys)
                {
                    if (i > _CurFigureFocusId)
                    {
                        if (Program.Oscilloscope.TryGetChannel(i, out IChnlPrsnt v))
                        {
                            if (v.Active)
                            {
                                _CurFigureFocusId = i;
                                return;
                            }
                        }
                    }
                }

                foreach (var j in keys)
                {
                    if (j < _CurFigureFocusId)
                    {
                        if (Program.Oscilloscope.TryGetChannel(j, out IChnlPrsnt v))
                        {
                            if (v.Active)
                            {
                                _CurFigureFocusId = j;
                                return;
                            }
                        }
                    }
                }
                if (keys?.Count > 0) _CurFigureFocusId = keys.First();
            }
        }
    }

    /// <summary>
    /// Gives the focused channel the top z-index and ranks the others after it in key order,
    /// wrapping around. With keys C1..C4 and focus C3: C3=4, C4=3, C1=2, C2=1. Plots are only
    /// reordered when the global focus channel is plotted here.
    /// </summary>
    private void SetPlotRenderZIndex()
    {
        if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId))
        {
            var list = _PlotBaseDictionary.ToList();
            // The comparer never returns 0, which is fine only because dictionary keys are
            // distinct.
            list.Sort((a, b) => a.Key > b.Key ? 1 : -1);
            int maxZIndex = list.Count;
            int focusIndex = list.FindIndex(a => a.Key == DsoPrsnt.FocusId);
            for (int i = focusIndex; i < list.Count; i++)
            {
                list[i].Value.ZIndex = maxZIndex;
                maxZIndex--;
            }

            for (int i = 0; i < focusIndex; i++)
            {
                list[i].Value.ZIndex = maxZIndex;
                maxZIndex--;
            }
        }

        if (_IndicationAreaDictionary.ContainsKey(DsoPrsnt.FocusId))
        {
            var list = _IndicationAreaDictionary.ToList();
            list.Sort((a, b) => a.Key > b.Key ? 1 : -1);

            ChannelId currentchannelid = DsoPrsnt.FocusId;
            // A digital channel's indicators are keyed per bit, so the focused bit's id (Dx plus
            // the bit index) is used as the key to look up.
            if (DsoPrsnt.FocusId.IsDigital())
            {
                if (Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out IChnlPrsnt v))
                {
                    var digital = (DigitalPrsnt)v;
                    currentchannelid = ChannelId.Dx + digital.FocusBitId;

                }
            }
            int maxZIndex = list.Count;
            int focusIndex = list.FindIndex(a => a.Key == currentchannelid);

            // The cursor controller is placed one above the highest indication area, so cursors
            // are drawn over every indicator.
            var curve = (CursorPlotController)_ControllerList.Find(a => a is CursorPlotController);
            if (curve != null)
                curve.ZIndex = list.Count+1;
 
            for (int i = focusIndex; i < list.Count; i++)
            {
                // Only the first entry of this loop, the focused area, holds the top z-index and
                // gets the focus flag.
                if(maxZIndex == list.Count)
                {
                    list[i].Value.IsFocused = true;
                }
                else
                {
                    list[i].Value.IsFocused = false;
                }

                list[i].Value.ZIndex = maxZIndex;
                maxZIndex--;
            }

            for (int i = 0; i < focusIndex; i++)
            {
                list[i].Value.IsFocused = false;
                list[i].Value.ZIndex = maxZIndex;
                maxZIndex--;
            }
        }
        else
        {
           // With no focused indicator in this view, every indication area is shown unfocused.
           foreach (var i in _IndicationAreaDictionary)
                i.Value.IsFocused = false;
        }
    }

    /// <summary>
    /// Disposes and clears the controllers under the lock, cancels any pending render, then empties
    /// the shared dictionaries the controllers were using.
    /// </summary>
    public void Dispose()
    {
        lock(_LockerObj)
        {
            foreach(var controller in _ControllerList)
            { 
                controller.Dispose();
            }

            _ControllerList.Clear();

        }

        ScottPlotFormControl.CancelRender();

        _PlotBaseDictionary.Clear();

        _IndicationAreaDictionary.Clear();
     }

    /// <summary>
    /// Pixel offsets of one touch move, passed by ref to the pan helpers.
    /// </summary>
    struct TouchTranslation
    {
        public int transY;
        public int transX;
    }

    enum CapturePlotType
    {
        WavePlot = 0,
        Cursor,
        Rectangle,
        Other
    }

    /// <summary>
    /// Draws the measurement indicator after each render. Indicator 0 means none is selected.
    /// Otherwise Indicator - 1 indexes the presenter's items, and the indicator is drawn only when
    /// that item's source channel is plotted in this view.
    /// </summary>
    private void ScottPlotFormControlPlot_RenderEventHandler(object sender, (System.Drawing.Bitmap bitmap, PlotDimensions dims, bool lowQuality) e)
    {
        if (MeasureApp.Default?.Presenter.Indicator == 0)
        {
        }
        else
        {
            var channelid = MeasureApp.Default?.Presenter.Indicator - 1;

            if (channelid != null && IsExitWaveByChannelId(MeasureApp.Default.Presenter[(int)channelid].Source))
            {
                MeasureApp.Default?.DrawIndicator(sender, e);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Only drags of indication areas set the flag; other plottables leave touch panning active.
    /// </summary>
    private void ScottPlotFormControl_PlottableDragged(object sender, EventArgs e)
    {
        if (sender is IndicationArea) 
        {
           dragFlag = true;
        }
    }

    private void ScottPlotFormControl_PlottableDropped(object sender, EventArgs e)
    {
        if (sender is IndicationArea) 
        {
           dragFlag = false;
        }
    }

    /// <summary>
    /// Wires the touch gestures. Touch down and up reset the pinch accumulators, so each gesture
    /// starts fresh. Touch down also moves the global focus to this view's focus channel when the
    /// global one is not plotted here.
    /// </summary>
    private void ConfigScottPlotFormControlTouch()
    {
        ScottPlotFormControl.TouchDown += (x, y) =>
        {
            _ScaleCumulative = (1, 1, 1, 1);

            if (!IsExitWaveByChannelId(DsoPrsnt.FocusId))
            {
                DsoPrsnt.FocusId = this.CurFigureFocusId;
            }
        };

        ScottPlotFormControl.TouchUp += (x, y) =>
        {
            _ScaleCumulative = (1, 1, 1, 1);
        };

        ScottPlotFormControl.TouchMove += (x, y, transX, transY) =>
        {
            TouchTranslation translation;
            translation.transY = transY;
            translation.transX = transX;
            // An indication area drag owns the gesture, so no panning happens.
            if (dragFlag)
            {
                return;
            }

            // With cursor selection 0 or 1 and the touch inside the cursor area, the move belongs
            // to the cursor and the view is not panned.
            if (Program.Oscilloscope.Cursor.Current.SelectedIndex == 0 || Program.Oscilloscope.Cursor.Current.SelectedIndex == 1)
            {
                var curve = (CursorPlotController)_ControllerList.Find(a => a is CursorPlotController);
                if (curve != null && curve.IsZoomInCursorArea((int)x, (int)y))
                {
                    _CapturePlotType = CapturePlotType.Cursor;
                    return;
                }
            }

            // The dominant axis of the move picks the pan direction; an exact tie (including zero
            // movement) pans both ways.
            if (Math.Abs(translation.transX) > Math.Abs(translation.transY))
            {
                MoveHorizontal(ref translation);
            }
            else if (Math.Abs(translation.transX) < Math.Abs(translation.transY))
            {
                MoveVertical(ref translation);
            }
            else
            {
                MoveHorizontal(ref translation);
                MoveVertical(ref translation);
            }
        };

        ScottPlotFormControl.TouchScale += (x, y) =>
        {
            // Both and any unknown direction apply the scale to both axes.
            switch (y)
            {
                case ScaleDirection.Horizontal:
                    this.OnScaleHorizontal(x);
                    break;
                case ScaleDirection.Vertical:
                    this.OnScaleVertical(x);
                    break;
                case ScaleDirection.Both:
                default:
                    this.OnScaleHorizontal(x);
                    this.OnScaleVertical(x);
                    break;
            }
        };
    }

    /// <summary>
    /// Accumulates pinch factors and only acts once the product passes 1.25 (zoom in) or falls
    /// below 0.8 (zoom out). Three steps of 1.1 give 1.331, so the third one triggers. The new
    /// ratio is 1/ZoomArea.Item2 doubled or halved, clamped to the horizontal limits and rounded to
    /// a whole number. The window is requested at that ratio's inverse with offset 0 and the
    /// vertical ratio unchanged. Example: Item2 = 0.25 gives h = 8 on zoom in, so 0.125 is
    /// requested, or h = 2 on zoom out, so 0.5.
    /// </summary>
    private void OnScaleHorizontal(float scale)
    {
        if (scale > 1.0f)
        {
            _ScaleCumulative.Item1 *= scale;

            if (_ScaleCumulative.Item1 > 1.25f)
            {
                if (this.SetAreaFunc != null)
                {
                    double h = 1.0 / this.ZoomArea.Item2 * 2;
                    h = h > Constants.MIN_ZOOMSCALE_H ? h : Constants.MIN_ZOOMSCALE_H;
                    h = h > Constants.MAX_ZOOMSCALE_H ? Constants.MAX_ZOOMSCALE_H : h;
                    SetAreaFunc(0.0, 1.0 / Math.Round(h, 0), 0.0, this.ZoomArea.Item4);
                }

                // The opposite-axis accumulator of the same direction is reset too, so one pinch
                // does not step both axes on a later move.
                _ScaleCumulative.Item1 = 1.0f;
                _ScaleCumulative.Item3 = 1.0f;
            }
        }
        else
        {
            // A factor of exactly 1.0 lands here and leaves the product unchanged.
            _ScaleCumulative.Item2 *= scale;

            if (_ScaleCumulative.Item2 < 0.8f)
            {
                if (this.SetAreaFunc != null)
                {
                    double h = 1.0 / this.ZoomArea.Item2 / 2;
                    h = h > Constants.MIN_ZOOMSCALE_H ? h : Constants.MIN_ZOOMSCALE_H;
                    h = h > Constants.MAX_ZOOMSCALE_H ? Constants.MAX_ZOOMSCALE_H : h;
                    SetAreaFunc(0.0, 1.0 / Math.Round(h, 0), 0.0, this.ZoomArea.Item4);
                }

                _ScaleCumulative.Item2 = 1.0f;
                _ScaleCumulative.Item4 = 1.0f;
            }
        }
    }

    /// <summary>
    /// Same stepping as OnScaleHorizontal, applied to ZoomArea.Item4 with the vertical limits; the
    /// horizontal ratio is passed through unchanged.
    /// </summary>
    private void OnScaleVertical(float scale)
    {
        if (scale > 1.0f)
        {
            _ScaleCumulative.Item3 *= scale;

            if (_ScaleCumulative.Item3 > 1.25f)
            {
                // Example: Item4 = 0.5 gives v = 4 before clamping, so 0.25 is requested.
                var v = 1.0 / this.ZoomArea.Item4 * 2;
                v = v > Constants.MIN_ZOOMSCALE_V ? v : Constants.MIN_ZOOMSCALE_V;
                v = v > Constants.MAX_ZOOMSCALE_V ? Constants.MAX_ZOOMSCALE_V : v;
                SetAreaFunc(0.0, this.ZoomArea.Item2, 0.0, 1.0 / Math.Round(v, 0));

                _ScaleCumulative.Item3 = 1.0f;
                _ScaleCumulative.Item1 = 1.0f;
            }
        }
        else
        {
            _ScaleCumulative.Item4 *= scale;

            if (_ScaleCumulative.Item4 < 0.8f)
            {
                var v = 1.0 / this.ZoomArea.Item4 / 2;
                v = v > Constants.MIN_ZOOMSCALE_V ? v : Constants.MIN_ZOOMSCALE_V;
                v = v > Constants.MAX_ZOOMSCALE_V ? Constants.MAX_ZOOMSCALE_V : v;
                SetAreaFunc(0.0, this.ZoomArea.Item2, 0.0, 1.0 / Math.Round(v, 0));

                _ScaleCumulative.Item4 = 1.0f;
                _ScaleCumulative.Item2 = 1.0f;
            }
        }
    }

    /// <summary>
    /// Shifts the focused channel's position by the drag distance converted to Y axis units, as the
    /// difference between the unit at transY and the unit at pixel 0. Only active channels that are
    /// plotted in this view move.
    /// </summary>
    private void MoveVertical(ref TouchTranslation a)
    {
        if (IsExitWaveByChannelId(DsoPrsnt.FocusId))
        {
            Program.Oscilloscope.TryGetChannel(DsoPrsnt.FocusId, out IChnlPrsnt channel);
            {
                if (channel != null && channel.Active)
                {
                    channel.PosIndexBymDiv += this.ScottPlotFormControl.Plot.YAxis.Dims.GetUnit(a.transY) - this.ScottPlotFormControl.Plot.YAxis.Dims.GetUnit(0f);
                }
            }
        }
    }

    /// <summary>
    /// Converts the drag distance to X axis units, negated, and scales it by the horizontal ratio.
    /// That value is passed as the offset while both ratios are kept.
    /// </summary>
    private void MoveHorizontal(ref TouchTranslation a)
    {
        if (_TimebasePlotController == null)
        {
            return;
        }

        if (this.SetAreaFunc != null)
        {
            // Example: if 40 pixels span 0.4 units and Item2 is 0.25, a drag of +40 pixels gives X
            // = -0.1.
            var X = (this.ScottPlotFormControl.Plot.XAxis.Dims.GetUnit(0f) - ScottPlotFormControl.Plot.XAxis.Dims.GetUnit(a.transX)) * ZoomArea.Item2;
            SetAreaFunc(X, this.ZoomArea.Item2, 0.0, this.ZoomArea.Item4);
        }
    }
}
