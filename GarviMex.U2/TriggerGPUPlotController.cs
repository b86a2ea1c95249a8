/*
 * Draws the trigger-level indicators and the visual trigger rectangles on a Veldrid plot control,
 * and writes user drags back into the oscilloscope's trigger settings. Assigning
 * ScottPlotFormControl builds two CursorPlot indicators, A and B, and on a non-zoom form also a
 * VisualTriggerPlot series. After that, Update or ZoomUpdate reads
 * Program.Oscilloscope.CurrentTrigger, checks whether the relevant channel has a plotted wave in
 * the shared dictionary, and places or hides the indicators through TriggerIndicationAreaUpdate
 * and SetCursorIndex before refreshing the rectangles. A drag maps the indicator's local Y back to
 * a trigger index with the center and scale stored by ZoomUpdate, and SetCursorIndex applies the
 * inverse mapping. PreviousSource records the channel whose color the indicators were built with,
 * and FreshIndicator rebuilds them whenever that channel changes.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.U2.Figure.GPU;
using GarviMex.UserControls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.Tools;
using Veldrid.Common.VeldridRender.TextRender;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    /// <summary>
    /// Serves only the trigger layer of a figure. Add and IsExistWave are fixed stubs, and all the
    /// work happens in Update, ZoomUpdate and the event handlers wired when the control is
    /// assigned.
    /// </summary>
    public class TriggerGPUPlotController : IGPUPlotController, IDisposable
    {

        /// <summary>
        /// Time indicator A last moved or was focused. SetCursorIndex reverts A's line to Wiggly
        /// once A has stayed still for more than 1000 ms after this time, and the B field plays the
        /// same role with a 500 ms limit.
        /// </summary>
        private DateTime _PlotALocalUpdateTime;
        private DateTime _PlotBLocalUpdateTime;
        /// <summary>
        /// The draw type is fixed, so callers can identify this controller as the trigger layer.
        /// </summary>
        public PlotDrawType DrawType => PlotDrawType.Trigger;
        /// <summary>
        /// The GPU series holds one drawable item per entry of _VisualTriggerPrsnt, and the two are
        /// indexed in parallel.
        /// </summary>
        private VisualTriggerPlot _VisualTriggerPlot;
        /// <summary>
        /// The model for the visual triggers, captured from Program.Oscilloscope.VisualTrigger in
        /// the constructor. It keeps each entry's rectangle corners along with the scale and
        /// position values those corners were last computed for.
        /// </summary>
        private VisualTriggerPrsnt _VisualTriggerPrsnt;
        //边缘触发展示的相关数据
        private readonly ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;
        /// <summary>
        /// This is the zoom mapping between indicator-local Y and trigger index: index = local *
        /// _ScaleY + _CenterY. The defaults, center 0 and scale 1, make local and index equal until
        /// ZoomUpdate supplies real values.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;

        /// <summary>
        /// Supplies the three rotated trigger arrow images that AddTriggerArea loads into each
        /// indicator in the channel color.
        /// </summary>
        private readonly IndicatorImgFactory _IndicatorImgFactory = new IndicatorImgFactory(ChannelId.CHANNEL1, ChannelId.CHANNEL1);
        /// <summary>
        /// The setter adds the two indicators to the new control at once. The visual trigger series
        /// is created only if IsNotZoomForm is already true, so that flag has to be set before the
        /// control is assigned.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                AddTriggerArea();
                if (IsNotZoomForm)
                {
                    CreateVisualTriggerPlot();
                }
            }
        }

        /// <summary>
        /// Indexes of the visual trigger entries whose source channel is currently plotted.
        /// UpdateTriggerPlot rebuilds this list, and IsInRegion hit-tests only these entries.
        /// </summary>
        List<int> _VisualItemPrsntIndex = new List<int>();
        private VeldridControl _ScottPlotFormControl;

        /// <summary>
        /// Indicator A carries the single trigger level, or the upper level for multi-level
        /// triggers. Indicator B is shown only for the lower level of Runt, Trans and UART
        /// triggers.
        /// </summary>
        private CursorPlot _VRIndicationAreaA;
        private CursorPlot _VRIndicationAreaB;

        public bool IsMainForm { get; set; } = false;

        //仅第一频谱绘制触发
        public bool IsNotZoomForm { get; set; } = false;
        /// <summary>
        /// Last PosSwitch value seen for a Runt or Trans trigger. FocusIndication runs only when
        /// PosSwitch differs from this value, and Dispose resets it to 0.
        /// </summary>
        int _lastFocusArea = 0;

        /// <summary>
        /// Localized words for the entering and leaving states in the visual trigger labels. The
        /// constructor replaces these defaults straight away through Instance_LanguageChanged.
        /// </summary>
        string _InStr = "In";
        string _OutStr = "Out";
        /// <summary>
        /// Shares the caller's dictionary of plotted channels rather than copying it, so later
        /// additions and removals show up here. Both timestamps start at the same moment. The
        /// language handler is called once to load the labels before it is subscribed, and the
        /// indicators are not created until a control is assigned.
        /// </summary>
        public TriggerGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary)
        {
            var time = DateTimeNow();
            _PlotALocalUpdateTime = time;
            _PlotBLocalUpdateTime = time;
            this._PlotBaseDictionary = plotBaseDictionary;
            _VisualTriggerPrsnt = Program.Oscilloscope.VisualTrigger;
            Instance_LanguageChanged(null, null);
            Controls.Language.LanguageManger.Instance.LanguageChanged += Instance_LanguageChanged;
        }
        ~TriggerGPUPlotController()
        {
            // Detaches from the language manager singleton when the finalizer runs.
            Controls.Language.LanguageManger.Instance.LanguageChanged -= Instance_LanguageChanged;
        }
        /// <summary>
        /// Ignores both arguments, which is why the constructor can pass nulls. It simply re-reads
        /// both labels by their message ids, and they take effect on the next UpdateTriggerPlot.
        /// </summary>
        private void Instance_LanguageChanged(object sender, Controls.Language.ILanguage e)
        {
            _InStr = Controls.Language.LanguageManger.Instance.GetIDMessage("QuYuNei", "text");
            _OutStr = Controls.Language.LanguageManger.Instance.GetIDMessage("QuYuWai", "text");
        }
        /// <summary>
        /// Channels are not added through this controller: Add always returns false without
        /// changing anything, and IsExistWave always reports false.
        /// </summary>
        public bool Add(ChannelId channelId) { return false; }
        public bool IsExistWave() { return false; }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="channelId"></param>
        public void Remove(ChannelId channelId)
        {
            // Ignores channelId and detaches everything from the control: the visual series and
            // both indicators are removed, disposed and nulled. Any later Update that hides the
            // indicators needs them to be recreated first by assigning the control again.
            ScottPlotFormControl.Series.Remove(_VisualTriggerPlot);
            _VisualTriggerPlot?.Dispose();
            _VisualTriggerPlot = null;
            ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaA);
            _VRIndicationAreaA?.Dispose();
            _VRIndicationAreaA = null;
            ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaB);
            _VRIndicationAreaB?.Dispose();
            _VRIndicationAreaB = null;
        }


        /// <summary>
        /// 缩放
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            // Stores the zoom mapping before the indicators are repositioned in this same call, so
            // TriggerIndicationAreaUpdate and later drags already use the new center and scale.
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            // Decides whether the indicators may be shown. A single-source trigger needs its own
            // source plotted, a multi-level trigger needs its source plotted, and every other
            // trigger kind counts as present.
            bool isExistWave = false;
            TriggerPrsnt currentTrigger = Program.Oscilloscope.CurrentTrigger;
            if (currentTrigger is TrigSingleSrcPrsnt single)
            {
                isExistWave = _PlotBaseDictionary.ContainsKey(single.Source.Value) ? true : false;
                //边缘触发空通道模拟信号默认CH1 游离指示切换
                if (PreviousSource != single.Source.Value)
                {
                    PreviousSource = single.Source.Value;
                    FreshIndicator();
                }
            }
            else if (currentTrigger is TrigMultiLevelPrsnt multiLevel)
            {
                // For Runt and Trans, PosSwitch 0 highlights indicator A and any other value
                // highlights B. The highlight is refreshed only when the value changes, not on
                // every update.
                if (multiLevel is TrigRuntPrsnt runt)
                {
                    if (runt.PosSwitch != _lastFocusArea)
                    {
                        _lastFocusArea = runt.PosSwitch;
                        FocusIndication(runt.PosSwitch == 0);
                    }
                }
                else if (multiLevel is TrigTransPrsnt trans)
                {
                    if (trans.PosSwitch != _lastFocusArea)
                    {
                        _lastFocusArea = trans.PosSwitch;
                        FocusIndication(trans.PosSwitch == 0);
                    }
                }
                // Here only the trigger source counts, whereas Update also accepts the focused
                // channel being plotted.
                isExistWave =  _PlotBaseDictionary.ContainsKey(multiLevel.Source) ? true : false;
            }
            else
            {
                isExistWave = true;
            }
            if (isExistWave)
            {
                TriggerIndicationAreaUpdate(currentTrigger);
            }
            else
            {
                // These lines dereference the indicators without a null check, so the control must
                // already be assigned before this runs.
                _VRIndicationAreaA.Visibily = false;
                _VRIndicationAreaB.Visibily = false;
            }
            // The visual rectangles are refreshed whether or not the indicators are shown.
            UpdateTriggerPlot();
        }
        /// <summary>
        /// 游标线精细化
        /// </summary>
        /// <param name="isAreaA"></param>
        public void FocusIndication(bool isAreaA = true)
        {
            // Highlights the chosen indicator with the Hilbert style and restarts its timer.
            // SetCursorIndex keeps the highlight until the indicator has been still for 1000 ms
            // (A) or 500 ms (B). If that indicator does not exist, the call does nothing.
            if (isAreaA)
            {
                if (_VRIndicationAreaA != null)
                {
                    _VRIndicationAreaA.LineStyle = CursorLineStyle.Hilbert;
                    _PlotALocalUpdateTime = DateTimeNow();
                }
            }
            else
            {
                if (_VRIndicationAreaB != null)
                {
                    _VRIndicationAreaB.LineStyle = CursorLineStyle.Hilbert;
                    _PlotBLocalUpdateTime = DateTimeNow();
                }
            }
        }
        /// <summary>
        /// Follows the same steps as ZoomUpdate but keeps the stored zoom mapping, and it always
        /// returns true.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            bool isExistWave = false;
            TriggerPrsnt currentTrigger = Program.Oscilloscope.CurrentTrigger;
            if (currentTrigger is TrigSingleSrcPrsnt single)
            {
                isExistWave = _PlotBaseDictionary.ContainsKey(single.Source.Value) ? true : false;
                //边缘触发空通道模拟信号默认CH1 游离指示切换
                if (PreviousSource != single.Source.Value)
                {
                    PreviousSource = single.Source.Value;
                    FreshIndicator();
                }
            }
            else
            if (currentTrigger is TrigMultiLevelPrsnt multiLevel)
            {
                if (multiLevel is TrigRuntPrsnt runt)
                {
                    if (runt.PosSwitch != _lastFocusArea)
                    {
                        _lastFocusArea = runt.PosSwitch;
                        FocusIndication(runt.PosSwitch == 0);
                    }
                }
                else if (multiLevel is TrigTransPrsnt trans)
                {
                    if (trans.PosSwitch != _lastFocusArea)
                    {
                        _lastFocusArea = trans.PosSwitch;
                        FocusIndication(trans.PosSwitch == 0);
                    }
                }

                // For multi-level triggers, a plotted focused channel is enough to show the
                // indicators, even when the trigger source itself is not plotted.
                if (_PlotBaseDictionary.ContainsKey(DsoPrsnt.FocusId) || _PlotBaseDictionary.ContainsKey(multiLevel.Source))
                    isExistWave = true;
            }
            else
                isExistWave = true;


            if (isExistWave)
            {
                TriggerIndicationAreaUpdate(currentTrigger);
            }
            else
            {
                _VRIndicationAreaA.Visibily = false;
                _VRIndicationAreaB.Visibily = false;
            }
            UpdateTriggerPlot();
            return true;

        }


        private void UpdateTriggerPlot()
        {
            // Only the non-zoom form owns a visual trigger series, so both the zoom form and the
            // case before the series exists return here.
            if (!IsNotZoomForm) return;

            if (_VisualTriggerPlot == null)
                return;

            //更新视觉指示区域
            _VisualItemPrsntIndex.Clear();
            // The loop bound comes from Program.Oscilloscope.VisualTrigger, the same object the
            // constructor stored as _VisualTriggerPrsnt. Entries whose source is not plotted are
            // hidden and left out of the index list.
            for (int i = 0; i < Program.Oscilloscope.VisualTrigger.Length; i++)
            {
                if (_PlotBaseDictionary.ContainsKey(_VisualTriggerPrsnt[i].Source))
                {
                    _VisualItemPrsntIndex.Add(i);
                }
                else
                {
                    _VisualTriggerPlot[i].Visibily = false;
                }
            }

            // With no plotted source, the method returns before the overall visibility at the end
            // is touched, so the series keeps whatever visibility it had.
            if (_VisualItemPrsntIndex.Count == 0)
            {
                return;
            }

            // An entry is drawn only when the global flag and its own flag are both enabled, the
            // timebase storage mode is Sampling, and scan mode is off.
            var enabled = _VisualTriggerPrsnt.Enabled;
            _VisualItemPrsntIndex.ForEach(index =>
            {
                // These are the values saved when the rectangle was last recomputed. vertPosIdx
                // and vertScale start equal to them and are replaced below by the live analog
                // channel settings.
                double verticalPosIndexBymDiv = _VisualTriggerPrsnt[index].VerticalPosIndexBymDiv;
                double vertPosIdx = verticalPosIndexBymDiv;
                double verticalScale = _VisualTriggerPrsnt[index].VerticalScale;
                double vertScale = verticalScale;

                double TimeBasePosIndexBymDiv = _VisualTriggerPrsnt[index].TimeBasePosIndexBymDiv;

                // The live timebase position and scale, compared against each entry's saved values
                // to detect a change.
                double maxPosIdx = Program.Oscilloscope.Timebase.PosIndexBymDiv;


                double timebaseScale = _VisualTriggerPrsnt[index].TimebaseScale;

                double maxTimebaseScale = Program.Oscilloscope.Timebase.ScaleByus;

                bool isSampMode = Program.Oscilloscope.Timebase.StorageMode == AnaChnlStorageMode.Sampling;
                bool isScan = Program.Oscilloscope.Timebase.IsScan;

                if (_VisualTriggerPrsnt[index].Enabled && enabled && isSampMode && !isScan)
                {
                    _VisualTriggerPlot[index].Visibily = true;
                    {
                        // If the source is not an analog channel, the vertical values stay as
                        // saved, so only a timebase change can trigger a recompute.
                        if (Program.Oscilloscope.TryGetChannel(_VisualTriggerPrsnt[index].Source, out var channelPrsnt))
                        {
                            if (channelPrsnt is AnalogPrsnt analogPrsnt)
                            {
                                vertScale = analogPrsnt.ScaleBymV;
                                vertPosIdx = analogPrsnt.PosIndexBymDiv;
                            }
                        }

                        // Copies the shape, reset flag and name settings from the model into the
                        // drawable item on every update, so the plot always mirrors the model.
                        _VisualTriggerPlot[index].Color = channelPrsnt.DrawColor;
                        _VisualTriggerPlot[index].BorderColor = Color.White;
                        _VisualTriggerPlot[index].PolygonCenter = _VisualTriggerPrsnt[index].PolygonCenter;
                        _VisualTriggerPlot[index].PolygonRadius = _VisualTriggerPrsnt[index].PolygonRadius;
                        _VisualTriggerPlot[index].PolygonEdgeNumber = _VisualTriggerPrsnt[index].PolygonEdgeNumber;
                        _VisualTriggerPlot[index].PolygonShape = _VisualTriggerPrsnt[index].TriggerShape;
                        _VisualTriggerPlot[index].Reset = _VisualTriggerPrsnt[index].ReSet;
                        _VisualTriggerPlot[index].Name = _VisualTriggerPrsnt[index].Name;
                        _VisualTriggerPlot[index].Name_Color = Color.White;
                        _VisualTriggerPlot[index].Name_FontSize = 12;
                        // The label is the entry name, then _InStr when TriggerState is Enter or
                        // _OutStr otherwise, then the source channel.
                        var trigEnter = _VisualTriggerPrsnt[index].TriggerState == VisualTriggerState.Enter ? _InStr : _OutStr;
                        _VisualTriggerPlot[index].Name_Label = $"{_VisualTriggerPrsnt[index].Name} {trigEnter} {_VisualTriggerPrsnt[index].Source}";
                        _VisualTriggerPlot[index].Name_FontStyle = "Semibold";
                        _VisualTriggerPlot[index].Name_LabelVisibility = true;

                        //区域固定为范围内可视矩形
                        if (_VisualTriggerPrsnt[index].RectanglePoints.Item1.IsEmpty
                            && _VisualTriggerPrsnt[index].RectanglePoints.Item2.IsEmpty
                            && _VisualTriggerPrsnt[index].RectanglePoints.Item3.IsEmpty
                            && _VisualTriggerPrsnt[index].RectanglePoints.Item4.IsEmpty)
                        {
                            _VisualTriggerPrsnt[index].RectanglePoints
                                = (new PointF(4000f, 1000f),
                                   new PointF(6000f, 1000f),
                                    new PointF(6000f, -1000f),
                                    new PointF(4000f, -1000f));
                        }


                        // Calling the saved timebase position p, the check simplifies to this:
                        // recompute when the vertical position or scale changed, when the live
                        // timebase position differs from p, or when the timebase scale changed
                        // while the position sits at MAX_XPOS_IDX / 2. A scale change at any
                        // other, unchanged position keeps the stored points.
                        if (vertPosIdx != verticalPosIndexBymDiv
                            || vertScale != verticalScale
                            || (maxTimebaseScale != timebaseScale &&
                            (!(maxPosIdx == TimeBasePosIndexBymDiv)
                            || maxPosIdx == Constants.MAX_XPOS_IDX / 2.0)
                            )
                            || !(maxPosIdx == TimeBasePosIndexBymDiv))
                        {
                            /*我们希望保持触发框中心点不变。*/
                            var posx = maxPosIdx - (Constants.MAX_XPOS_IDX / 2.0 - (Constants.MAX_XPOS_IDX / 2.0 - TimeBasePosIndexBymDiv) * timebaseScale / maxTimebaseScale);
                            // Combined with GetNewPointF, this gives y' = vertPosIdx + (y -
                            // savedPos) * v / v'. For example, with both positions 0, v = 100 and
                            // v' = 200, a corner at y = 1000 moves to 500, so it halves in index
                            // units when the per-division scale doubles.
                            var posy = vertPosIdx - verticalPosIndexBymDiv * verticalScale / vertScale;
                            var pf = GetNewPointF(verticalScale, vertScale, timebaseScale, maxTimebaseScale, posx, posy, _VisualTriggerPrsnt[index].RectanglePoints.Item1);
                            var pf2 = GetNewPointF(verticalScale, vertScale, timebaseScale, maxTimebaseScale, posx, posy, _VisualTriggerPrsnt[index].RectanglePoints.Item2);
                            var pf3 = GetNewPointF(verticalScale, vertScale, timebaseScale, maxTimebaseScale, posx, posy, _VisualTriggerPrsnt[index].RectanglePoints.Item3);
                            var pf4 = GetNewPointF(verticalScale, vertScale, timebaseScale, maxTimebaseScale, posx, posy, _VisualTriggerPrsnt[index].RectanglePoints.Item4);


                            // The new corners go to both the plot and the model, and the saved
                            // reference values are updated to the live ones, so the next call sees
                            // no change and does not rescale the rectangle again.
                            _VisualTriggerPlot[index].RectaglePoints = (pf, pf2, pf3, pf4);
                            _VisualTriggerPrsnt[index].RectanglePoints = (pf, pf2, pf3, pf4);

                            _VisualTriggerPrsnt[index].VerticalPosIndexBymDiv = vertPosIdx;
                            _VisualTriggerPrsnt[index].TimeBasePosIndexBymDiv = maxPosIdx;
                            _VisualTriggerPrsnt[index].TimebaseScale = maxTimebaseScale;
                            _VisualTriggerPrsnt[index].VerticalScale = vertScale;

                        }
                        else
                        {
                            // With nothing changed, the plot just takes the model's corners, which
                            // a drag may have edited through the RectangleChanged handler.
                            _VisualTriggerPlot[index].RectaglePoints = _VisualTriggerPrsnt[index].RectanglePoints;

                        }

                    }

                }
                else
                {
                    // Entries that are disabled, or shown in a mode other than non-scan Sampling,
                    // are hidden individually.
                    _VisualTriggerPlot[index].Visibily = false;
                }
            });


            // The whole series follows the global flag, independent of each entry's own flag.
            _VisualTriggerPlot.Visibily = enabled;
        }


        /// <summary>
        /// 计算垂直偏移
        /// </summary>
        /// <param name="verticalscale"></param>
        /// <param name="verticalscalenew"></param>
        /// <param name="timebasescale"></param>
        /// <param name="timebasescalenew"></param>
        /// <param name="xoffset"></param>
        /// <param name="yoffset"></param>
        /// <param name="leftup"></param>
        /// <returns></returns>
        private static PointF GetNewPointF(double verticalscale, double verticalscalenew, double timebasescale, double timebasescalenew, double xoffset, double yoffset, PointF leftup)
        {
            // Scales a corner horizontally around MAX_XPOS_IDX / 2 by the old-to-new timebase
            // ratio and vertically around 0 by the old-to-new vertical ratio, then adds the
            // offsets. The parameter named leftup can be any corner, since all four corners pass
            // through here.
            return new PointF((float)(Constants.MAX_XPOS_IDX / 2.0 - (Constants.MAX_XPOS_IDX / 2.0 - leftup.X) * timebasescale / timebasescalenew + xoffset),
                                                 (float)((leftup.Y * verticalscale / verticalscalenew) + yoffset));
        }

        /// <summary>
        /// Converts a value in time units to a horizontal index: position + value / scale divisions
        /// times IDX_PER_XDIV. For example, a value of 2 at scale 1 lies two divisions to the right
        /// of the trigger position.
        /// </summary>
        float GetTimeBaseVitrualValueByus(double triggerPosint, double scale, float expectValue)
        {
            return (float)(triggerPosint + (expectValue / scale) * Constants.IDX_PER_XDIV);
        }

        /// <summary>
        /// Vertical counterpart of the method above, giving position + value / scale divisions
        /// times IDX_PER_YDIV.
        /// </summary>
        float GetVerticalVitrualValueBymv(double pos, double scale, float expectValue)
        {
            return (float)(pos + (expectValue / scale) * Constants.IDX_PER_YDIV);
        }
        private void CreateVisualTriggerPlot()
        {
            {
                // Creates one drawable item per model entry. The series starts hidden until
                // UpdateTriggerPlot applies the enabled flag, and its ZIndex is higher than the
                // indicators' 1000 and 1001.
                _VisualTriggerPlot = new VisualTriggerPlot(ScottPlotFormControl.Content, _VisualTriggerPrsnt.Length);
                _VisualTriggerPlot.Visibily = false;
                _VisualTriggerPlot.ZIndex = 5000;
                ScottPlotFormControl.Series.Add(_VisualTriggerPlot);

                // When a reset finishes, the entry is selected and its ReSet flag is cleared.
                // Clearing the flag matters because UpdateTriggerPlot copies ReSet to the plot on
                // every update and would otherwise keep requesting the reset.
                _VisualTriggerPlot.ReSetCompleted += (i) =>
                {
                    {
                        _VisualTriggerPrsnt.CurrentSelected = i;
                        _VisualTriggerPrsnt[i].ReSet = false;
                        ReCalulateExpect();
                    }
                };

                // A rectangle edited on the plot is stored in the model and announced through
                // PolygonsChanged. The next UpdateTriggerPlot copies it back to the plot
                // unchanged.
                _VisualTriggerPlot.RectangleChanged += (e, s) =>
                {
                    _VisualTriggerPrsnt.CurrentSelected = e;
                    var item = _VisualTriggerPrsnt[e];
                    item.RectanglePoints = s;
                    item.PolygonsChanged();
                };

                // Every handler sets CurrentSelected before anything else, because
                // ReCalulateExpect and the model work on the selected entry.
                _VisualTriggerPlot.DoubleClick += _VisualTriggerPlot_DoubleClick;
                _VisualTriggerPlot.DraggedOver += _VisualTriggerPlot_DraggedOver;
                _VisualTriggerPlot.DraggedMove += _VisualTriggerPlot_DraggedMove;
                _VisualTriggerPlot.Clicked += _VisualTriggerPlot_Clicked;
            }

        }

        private void _VisualTriggerPlot_Clicked(int index)
        {
            // A single click only selects the entry, without recomputing anything.
            _VisualTriggerPrsnt.CurrentSelected = index;
        }

        private void ReCalulateExpect()
        {
            // Works on CurrentSelected rather than taking an index, so every caller has to set the
            // selection first.
            var item = _VisualTriggerPrsnt[_VisualTriggerPrsnt.CurrentSelected];
            item.CalulatePoints2Expect();
        }

        private void _VisualTriggerPlot_DraggedMove(int index)
        {
            // Moving a rectangle selects it and recomputes its expected values on each move event.
            _VisualTriggerPrsnt.CurrentSelected = index;
            ReCalulateExpect();
        }
        private void _VisualTriggerPlot_DraggedOver(int index)
        {
            // The end of a drag is handled exactly like a move step, so the final position is
            // recomputed too.
            _VisualTriggerPlot_DraggedMove(index);
        }

        private void _VisualTriggerPlot_DoubleClick(int index)
        {
            // Selects the entry and publishes its name on the event bus so that another part of
            // the program can react to the double click. A null item publishes a null name.
            _VisualTriggerPrsnt.CurrentSelected = index;
            var item = _VisualTriggerPrsnt[index];
            EventBus.EventBroker.Instance.GetEvent<Figure.GPU.VisualTriggerPlotArgs>().Publish(this, new Figure.GPU.VisualTriggerPlotArgs() { Name = item?.Name }, null);
        }

        public bool IsInRegion(int X, int Y)
        {
            // The screen point is converted with indicator A's axes, so A must exist. The same
            // converted point is used for both the rectangles and the indicators.
            var point = AxesTransfer.LocalPointToVirtualPoint(_VRIndicationAreaA, new Vector2(X, Y));

            // Visible visual trigger rectangles are tested first, and only the entries whose
            // source is plotted are checked.
            if (_VisualTriggerPlot != null && _VisualTriggerPlot.Visibily
                   && _VisualItemPrsntIndex != null
                   && _VisualItemPrsntIndex.Any())
            {
                bool isTouch = false;
                for (int j = 0, len = _VisualItemPrsntIndex.Count; j < len; j++)
                {
                    isTouch = _VisualTriggerPlot[_VisualItemPrsntIndex[j]].IsInPlotArea(point);
                    if (isTouch) return true;

                }
            }
            // When A is hidden the result is false even if B is visible. B is tested only while it
            // is visible.
            if (!_VRIndicationAreaA.Visibily)
                return false;

            if (_VRIndicationAreaB.Visibily)
            {
                return _VRIndicationAreaA.IsMouseDownRegion(point) || _VRIndicationAreaB.IsMouseDownRegion(point);
            }
            else
                return _VRIndicationAreaA.IsMouseDownRegion(point);
        }
        private void TriggerIndicationAreaUpdate(TriggerPrsnt currentTrigger)
        {
            // Does nothing until both indicators exist. The switch reads the static
            // TriggerPrsnt.Type, but each case also requires currentTrigger to be the matching
            // class, so a mismatch leaves the indicators unchanged.
            if (_VRIndicationAreaA != null && _VRIndicationAreaB != null)
            {
                switch (TriggerPrsnt.Type)
                {
                    case TriggerType.Edge:
                    case TriggerType.Pulse:
                    case TriggerType.Slope:
                    case TriggerType.Dropout:
                    case TriggerType.Window:
                    case TriggerType.Hardware:
                        // Single-level triggers use only A. A follows RelPosIndex when the source
                        // is analog and is hidden for a digital source.
                        _VRIndicationAreaB.Visibily = false;
                        if (currentTrigger is TrigSingleSrcPrsnt edge)
                        {
                            if (edge.Source.Value.IsAnalog())
                            {
                                _VRIndicationAreaA.Visibily = true;
                                SetCursorIndex(_VRIndicationAreaA, (float)edge.RelPosIndex);
                            }
                            else
                            {
                                _VRIndicationAreaA.Visibily = false;
                            }
                        }
                        break;
                    case TriggerType.Delay:
                        if (currentTrigger is TrigDelayPrsnt delay)
                        {
                            // A follows SourceOne's upper level or SourceTwo's data level,
                            // whichever is analog and focused, with SourceOne checked first. If
                            // neither matches, both indicators keep their previous visibility.
                            if (delay.SourceOne.IsAnalog() && delay.SourceOne == DsoPrsnt.FocusId)
                            {
                                // FreshIndicator replaces both indicator objects, so the
                                // visibility and position set afterwards apply to the new ones.
                                if (PreviousSource != delay.SourceOne)
                                {
                                    PreviousSource = delay.SourceOne;
                                    FreshIndicator();
                                }

                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = false;
                                SetCursorIndex(_VRIndicationAreaA, (float)delay.RelPosUpperIndex);
                            }
                            else if (delay.SourceTwo.IsAnalog() && delay.SourceTwo == DsoPrsnt.FocusId)
                            {
                                if (PreviousSource != delay.SourceTwo)
                                {
                                    PreviousSource = delay.SourceTwo;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = false;
                                SetCursorIndex(_VRIndicationAreaA, (float)delay.DataRelPosIndex);
                            }
                        }
                        break;
                    case TriggerType.SustainTime:
                        if (currentTrigger is TrigSustainTimePrsnt sustain)
                        {
                            // The level belongs to whichever channel is focused, read per channel
                            // through GetRelPosIndex, as long as that channel is analog.
                            if (DsoPrsnt.FocusId.IsAnalog())
                            {
                                if (PreviousSource != DsoPrsnt.FocusId)
                                {
                                    PreviousSource = DsoPrsnt.FocusId;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = false;
                                double relPosIdx = sustain.GetRelPosIndex(DsoPrsnt.FocusId);
                                SetCursorIndex(_VRIndicationAreaA, (float)relPosIdx);
                            }
                        }
                        break;
                    case TriggerType.Pattern:
                        if (currentTrigger is TrigPatPrsnt pat)
                        {
                            // Same approach as SustainTime: the focused analog channel's level
                            // comes from the pattern trigger.
                            if (DsoPrsnt.FocusId.IsAnalog())
                            {
                                if (PreviousSource != DsoPrsnt.FocusId)
                                {
                                    PreviousSource = DsoPrsnt.FocusId;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = false;
                                double relPosIdx = pat.GetRelPosIndex(DsoPrsnt.FocusId);
                                SetCursorIndex(_VRIndicationAreaA, (float)relPosIdx);
                            }
                        }
                        break;
                    case TriggerType.SetupHold:
                        if (currentTrigger is TrigSetupHoldPrsnt setupHoldPrsnt)
                        {
                            // The clock source is checked before the data source. In the data
                            // branch, B's visibility is not changed here.
                            if (setupHoldPrsnt.ClkSource.IsAnalog() && setupHoldPrsnt.ClkSource == DsoPrsnt.FocusId)
                            {
                                if (PreviousSource != setupHoldPrsnt.ClkSource)
                                {
                                    PreviousSource = setupHoldPrsnt.ClkSource;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = false;

                                SetCursorIndex(_VRIndicationAreaA, (float)setupHoldPrsnt.ClkRelPosIndex);
                            }
                            else if (setupHoldPrsnt.DataSource.IsAnalog() && setupHoldPrsnt.DataSource == DsoPrsnt.FocusId)
                            {
                                if (PreviousSource != setupHoldPrsnt.DataSource)
                                {
                                    PreviousSource = setupHoldPrsnt.DataSource;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;

                                SetCursorIndex(_VRIndicationAreaA, (float)setupHoldPrsnt.UpperDataPosIndex);
                            }
                        }
                        break;
                    case TriggerType.SoftWare:
                    case TriggerType.RS232:
                    case TriggerType.IIC:
                        // These trigger kinds show no level indicator at all.
                        _VRIndicationAreaA.Visibily = false;
                        _VRIndicationAreaB.Visibily = false;
                        break;
                    case TriggerType.Runt:
                    case TriggerType.Trans:
                    case TriggerType.UART:
                        // Two-level triggers show both indicators: A at the upper level and B at
                        // the lower. Passing false makes SetCursorIndex use B's timestamp and its
                        // 500 ms limit. A digital source hides both.
                        if (currentTrigger is TrigMultiLevelPrsnt levelPrsnt)
                        {
                            if (levelPrsnt.Source.IsAnalog())
                            {
                                if (PreviousSource != levelPrsnt.Source)
                                {
                                    PreviousSource = levelPrsnt.Source;
                                    FreshIndicator();
                                }
                                _VRIndicationAreaA.Visibily = true;
                                _VRIndicationAreaB.Visibily = true;
                                SetCursorIndex(_VRIndicationAreaA, (float)levelPrsnt.RelPosUpperIndex);
                                SetCursorIndex(_VRIndicationAreaB, (float)levelPrsnt.RelPosLowerIndex, false);
                            }
                            else
                            {
                                _VRIndicationAreaA.Visibily = false;
                                _VRIndicationAreaB.Visibily = false;
                            }
                        }

                        break;
                }



            }
        }

        private void AddTriggerArea()
        {
            // Uses the PreviousSource channel's color, or red if that channel cannot be found.
            var color = Color.Red;
            if (Program.Oscilloscope.TryGetChannel(PreviousSource, out var channelPrsnt))
            {
                color = channelPrsnt.DrawColor;
            }
            _VRIndicationAreaB = new CursorPlot(ScottPlotFormControl.Content);
            _VRIndicationAreaB.Color = color;
            // The images are added in this order so that CursorIndex 0, 1 and 2 select the
            // in-range, below-MinY and above-MaxY images that SetCursorIndex chooses. A gets the
            // same set below.
            _VRIndicationAreaB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise0, color)));
            _VRIndicationAreaB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise90, color)));
            _VRIndicationAreaB.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise270, color)));
            _VRIndicationAreaB.Position = Position.Right;
            _VRIndicationAreaB.VerticalAlignment = VerticalAlignment.Middle;
            _VRIndicationAreaB.HorizontalAlignment = HorizontalAlignment.Right;
            // B's margin is on the left and A's on the right, which keeps the two arrows apart
            // when both are shown.
            _VRIndicationAreaB.Margin = new Padding(6, 3, 0, 3);
            _VRIndicationAreaB.Visibily = false;
            _VRIndicationAreaB.MouseUpRegion = TouchRegion.RowBound;
            _VRIndicationAreaB.CursorIndex = 1;
            _VRIndicationAreaB.ZIndex = 1000;

            _VRIndicationAreaA = new CursorPlot(_ScottPlotFormControl.Content);
            _VRIndicationAreaA.MouseUpRegion = TouchRegion.RowBound;
            _VRIndicationAreaA.Color = color;
            _VRIndicationAreaA.Margin = new Padding(0, 3, 5, 3);
            _VRIndicationAreaA.ZIndex = 1001;
            _VRIndicationAreaA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise0, color)));
            _VRIndicationAreaA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise90, color)));
            _VRIndicationAreaA.CursorImages.Add(VeldridBitmapTools.LoadFormBitmap(_IndicatorImgFactory.GetTriggerImg(IndicatorRotateAngle.AntiClockWise270, color)));
            _VRIndicationAreaA.CursorIndex = 0;
            _VRIndicationAreaA.Visibily = false;
            _VRIndicationAreaA.Position = Position.Right;
            _VRIndicationAreaA.VerticalAlignment = VerticalAlignment.Middle;
            _VRIndicationAreaA.HorizontalAlignment = HorizontalAlignment.Right;

            // Pressing A highlights it, restarts its timer and moves the focus to PreviousSource.
            // The drag handler then edits that channel's level for the trigger kinds that key on
            // the focused channel.
            _VRIndicationAreaA.MouseDown += (_, _) =>
            {
                _VRIndicationAreaA.LineStyle = CursorLineStyle.Hilbert;
                _PlotALocalUpdateTime = DateTimeNow();
                DsoPrsnt.FocusId = PreviousSource;
            };
            // Both indicators share one drag handler, which tells them apart by reference.
            _VRIndicationAreaA.Dragged += VRIndicationArea_Dragged;
            _VRIndicationAreaB.Dragged += VRIndicationArea_Dragged;
            // Pressing B only highlights it and restarts its timer, without changing the focused
            // channel.
            _VRIndicationAreaB.MouseDown += (_, _) =>
            {
                _VRIndicationAreaB.LineStyle = CursorLineStyle.Hilbert;
                _PlotBLocalUpdateTime = DateTimeNow();
            };

            ScottPlotFormControl.Cursors.Add(_VRIndicationAreaA);
            ScottPlotFormControl.Cursors.Add(_VRIndicationAreaB);

            // The indicators start at local 0 until the next update positions them.
            _VRIndicationAreaA.Local = 0;
            _VRIndicationAreaB.Local = 0;
        }

        /// <summary>
        /// 获取当前DateTime
        /// </summary>
        DateTime DateTimeNow() => TimeSpanUtility.GetTimestampDateTime(DateTime.MinValue);
        private void FreshIndicator()
        {
            // The old indicators are removed from the control before new ones are built in
            // PreviousSource's color, so callers must assign PreviousSource before calling this.
            if (_VRIndicationAreaA != null) ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaA);
            if (_VRIndicationAreaB != null) ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaB);
            AddTriggerArea();
        }

        /// <summary>
        /// 拖动事件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VRIndicationArea_Dragged(object sender, PointF e)
        {
            // Only CursorPlot senders are handled. Any sender other than B counts as A.
            if (sender is CursorPlot plot)
            {
                bool isA = true;
                if (plot.Equals(_VRIndicationAreaB))
                {
                    isA = false;
                }
                // Every case clamps the drag Y to the indicator's LineRange and maps it with local
                // * _ScaleY + _CenterY. For example, with scale 2 and center 100, local 30 gives
                // index 160, and SetCursorIndex maps it back to (160 - 100) / 2 = 30. Both
                // IsNotZoomForm branches compute the same value.
                switch (TriggerPrsnt.Type)
                {
                    case TriggerType.Edge:
                    case TriggerType.Pulse:
                    case TriggerType.Slope:
                    case TriggerType.Dropout:
                    case TriggerType.Window:
                    case TriggerType.Hardware:
                        // Dragging B never changes a single-level trigger.
                        if (Program.Oscilloscope.CurrentTrigger is TrigSingleSrcPrsnt edge && isA)
                        {
                            if (IsNotZoomForm)
                            {
                                edge.RelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                            }
                            else
                            {
                                edge.RelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                            }
                        }
                        break;
                    case TriggerType.Delay:
                        if (Program.Oscilloscope.CurrentTrigger is TrigDelayPrsnt delay && isA)
                        {
                            // Both checks run, so if SourceOne and SourceTwo are both the focused
                            // channel, both levels receive the dragged value.
                            if (delay.SourceOne == DsoPrsnt.FocusId)
                            {
                                if (IsNotZoomForm)
                                {
                                    delay.RelPosUpperIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                                else
                                {
                                    delay.RelPosUpperIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                            }
                            if (delay.SourceTwo == DsoPrsnt.FocusId)
                            {
                                if (IsNotZoomForm)
                                {
                                    delay.DataRelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                                else
                                {
                                    delay.DataRelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                            }
                        }
                        break;
                    case TriggerType.SustainTime:
                        // The per-channel setter is keyed on the focused channel, which pressing
                        // indicator A has just set to PreviousSource.
                        if (Program.Oscilloscope.CurrentTrigger is TrigSustainTimePrsnt sustain && isA)
                        {
                            double relPos = 0;
                            if (IsNotZoomForm)
                            {
                                relPos = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;

                            }
                            else
                            {
                                relPos = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                            }
                            sustain.SetRelPosIndex(DsoPrsnt.FocusId, relPos);
                        }
                        break;
                    case TriggerType.Pattern:
                        if (Program.Oscilloscope.CurrentTrigger is TrigPatPrsnt pat && isA)
                        {
                            double relPos = 0;
                            if (IsNotZoomForm)
                            {
                                relPos = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;

                            }
                            else
                            {
                                relPos = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                            }
                            pat.SetRelPosIndex(DsoPrsnt.FocusId, relPos);
                        }
                        break;
                    case TriggerType.SetupHold:
                        if (Program.Oscilloscope.CurrentTrigger is TrigSetupHoldPrsnt setupHoldPrsnt && isA)
                        {
                            // As with Delay, the clock and data checks are independent, and both
                            // apply when both sources are the focused channel.
                            if (setupHoldPrsnt.ClkSource == DsoPrsnt.FocusId)
                            {
                                if (IsNotZoomForm)
                                {
                                    setupHoldPrsnt.ClkRelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                                else
                                {
                                    setupHoldPrsnt.ClkRelPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                            }
                            if (setupHoldPrsnt.DataSource == DsoPrsnt.FocusId)
                            {
                                if (IsNotZoomForm)
                                {
                                    setupHoldPrsnt.UpperDataPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                                else
                                {
                                    setupHoldPrsnt.UpperDataPosIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                                }
                            }
                        }
                        break;
                    case TriggerType.SoftWare:
                    case TriggerType.RS232:
                    case TriggerType.IIC:
                        break;
                    case TriggerType.Runt:
                    case TriggerType.Trans:
                    case TriggerType.UART:
                        // Only two-level triggers accept drags from B. B is clamped to its own
                        // LineRange and sets the lower level.
                        if (Program.Oscilloscope.CurrentTrigger is TrigMultiLevelPrsnt levelPrsnt)
                        {
                            if (isA)
                            {
                                levelPrsnt.RelPosUpperIndex = Math.Clamp(e.Y, _VRIndicationAreaA.LineRange.MinY, _VRIndicationAreaA.LineRange.MaxY) * _ScaleY + _CenterY;
                            }
                            else
                            {
                                levelPrsnt.RelPosLowerIndex = Math.Clamp(e.Y, _VRIndicationAreaB.LineRange.MinY, _VRIndicationAreaB.LineRange.MaxY) * _ScaleY + _CenterY;
                            }

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Channel the indicators were last built for. Starting at CHANNEL1 means the first
        /// indicators take CHANNEL1's color until a different source is seen.
        /// </summary>
        ChannelId PreviousSource = ChannelId.CHANNEL1;
        public void Dispose()
        {
            // Resetting the focus area makes a later nonzero PosSwitch trigger FocusIndication
            // again. Each object is removed from the control before it is disposed, and only when
            // it exists, so a second call does nothing more.
            _lastFocusArea = 0;
            if (_VRIndicationAreaA != null)
            {
                ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaA);
                _VRIndicationAreaA.Dispose();
                _VRIndicationAreaA = null;
            }
            if (_VRIndicationAreaB != null)
            {
                ScottPlotFormControl.Cursors.Remove(_VRIndicationAreaB);
                _VRIndicationAreaB.Dispose();
                _VRIndicationAreaB = null;
            }
            if (_VisualTriggerPlot != null)
            {
                ScottPlotFormControl.Series.Remove(_VisualTriggerPlot);
                _VisualTriggerPlot.Dispose();
                _VisualTriggerPlot = null;
            }
        }
        private void SetCursorIndex(CursorPlot plot, float position, bool isPlotA = true)
        {
            // Inverts the drag mapping: local = (index - _CenterY) / _ScaleY. For example, index
            // 160 with center 100 and scale 2 gives 30.
            var local = (float)((position - _CenterY) / _ScaleY);
            //游标不动的时候判断，如果超出时间立刻变成之前的样式
            if (plot.Local == local)
            {
                if (isPlotA)
                {
                    if ((DateTimeNow().Subtract(_PlotALocalUpdateTime)).TotalMilliseconds > 1000)
                    {

                        plot.LineStyle = CursorLineStyle.Wiggly;
                        _PlotALocalUpdateTime = DateTimeNow();
                    }
                }
                else
                {
                    if ((DateTimeNow().Subtract(_PlotBLocalUpdateTime)).TotalMilliseconds > 500)
                    {

                        plot.LineStyle = CursorLineStyle.Wiggly;
                        _PlotBLocalUpdateTime = DateTimeNow();
                    }
                }
            }
            else
            {
                // Any movement highlights the indicator with Hilbert and restarts its timer.
                plot.LineStyle = CursorLineStyle.Hilbert;

                if (isPlotA)
                {
                    _PlotALocalUpdateTime = DateTimeNow();
                }
                else
                {
                    _PlotBLocalUpdateTime = DateTimeNow();
                }
            }

            plot.Local = local;
            // Within LineRange the normal image is used. Outside it, the below or above image is
            // chosen and the position is pinned half the image height inside the limit, so the
            // arrow stays fully on screen.
            if (plot.Local >= plot.LineRange.MinY && plot.Local <= plot.LineRange.MaxY)
            {
                plot.CursorIndex = 0;
            }
            else if (plot.Local < plot.LineRange.MinY)
            {
                plot.CursorIndex = 1;
                plot.Local = plot.LineRange.MinY + plot.GetVirtualSize().Y / 2;
            }
            else
            {
                plot.CursorIndex = 2;
                plot.Local = plot.LineRange.MaxY - plot.GetVirtualSize().Y / 2;
            }
        }
    }
}
