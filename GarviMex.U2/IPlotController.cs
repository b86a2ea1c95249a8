/*
 * Two controllers attach draggable indicator overlays to a ScottPlot form plot and keep them in
 * step with oscilloscope state. TimebasePlotController places a horizontal "T" indicator at the
 * timebase position and writes dragged positions back. It writes to the global timebase, to the
 * focused channel's sampling, or through a zoom callback. TriggerPlotController keeps two level
 * indicators on the Y axis and a set of visual-trigger polygons, choosing what to show from the
 * current trigger type and source, and writes dragged levels back to the trigger. Both build their
 * overlays when ScottPlotFormControl is assigned, so it must be set before Update, ZoomUpdate or
 * Dispose is called.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Control;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace GarviMex.U2
{
    /// <summary>
    /// Holds one horizontal indicator per assigned plot and two sets of three bitmaps, swapping
    /// which set it shows according to the focused channel kind and zoom state.
    /// </summary>
    public class TimebasePlotController : IPlotController
    {
        public PlotDrawType DrawType => PlotDrawType.TimeBase;
        /// <summary>
        /// Selects what a drag edits: when true and the focus is not a reference, the global
        /// timebase (or the zoom callback); otherwise the focused channel's own sampling.
        /// </summary>
        public bool IsMainForm { get; set; } = false;
        public bool IsAddHTIndicationArea { get; set; } = false;
        /// <summary>
        /// Only read in the drag handler: true routes a main-form drag through SetAreaFunc instead
        /// of writing PosIndexBymDiv directly.
        /// </summary>
        public bool IsZoom { get; set; } = false;

        /// <summary>
        /// Zoom center and scale last passed to ZoomUpdate on the main form; the drag handler reads
        /// the scales to convert displayed distances back into unzoomed units.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;

        private readonly ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;

        /// <summary>
        /// 定义位置指示器
        /// </summary>
        private HTIndicationArea _HTIndicationArea;

        private GarviMex.Core.TimebasePrsnt _TimebasePrsnt;
        private ScottPlot.FormsPlot _ScottPlotFormControl;

        /// <summary>
        /// Left, center and right images for the indicator; the plain arrow set is used for
        /// non-analog, non-digital, non-decode focus and the "T" set for those three kinds. They
        /// stay null until ScottPlotFormControl is assigned.
        /// </summary>
        private Bitmap HLeftBitmap = null;
        private Bitmap HBitmap = null;
        private Bitmap HRightBitmap = null;
        private Bitmap HTriggerLeftBitmap = null;
        private Bitmap HTriggerBitmap = null;
        private Bitmap HTriggerRightBitmap = null;
        /// <summary>
        /// Axis-unit position of the indicator when the drag began. It is updated after each move
        /// the zoom callback accepts and reset to 0 on mouse up, so zoom drags are measured
        /// incrementally.
        /// </summary>
        private double _LastOffsetX = 0;
        /// <summary>
        /// Focus from the most recent Update or ZoomUpdate; the drag handler uses it to decide
        /// which object receives the new position.
        /// </summary>
        private ChannelId _CurFigureFocusId = ChannelId.Invalid;

        public TimebasePlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, GarviMex.Core.TimebasePrsnt timebasePrsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _TimebasePrsnt = timebasePrsnt;
        }

        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            // Each assignment runs AddTimebaseArea, which adds a new indicator to the given plot
            // and loads the bitmaps; every other member that touches _HTIndicationArea or the
            // bitmaps depends on this having happened.
            set
            {
                _ScottPlotFormControl = value;

                AddTimebaseArea();
            }
        }

        /// <summary>
        /// zoom时调用的更新位置方法
        /// </summary>
        public Func<double/*distance*/, double/*scaleX*/, double/*scaleY*/, double/*center*/, bool> SetAreaFunc { get; set; }

        /// <summary>
        /// Reports success without storing anything; this controller draws no waves of its own.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            //不支持添加Wave
            return true;
        }
        public bool IsExistWave()
        {
            return false;
        }
        public void Remove(ChannelId channelId)
        {
            //不支持删除Wave
        }

        /// <summary>
        /// Only acts on the main form. The indicator's displayed X is (PosIndexBymDiv - (centerX -
        /// MAX_XPOS_IDX*scaleX/2)) / scaleX. If the zoom center equals the timebase position, this
        /// reduces to (MAX_XPOS_IDX*scaleX/2)/scaleX = MAX_XPOS_IDX/2, the middle of the range,
        /// whatever the scale.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY)
        {
            _CurFigureFocusId = curFigureFocusId;
            if (IsMainForm)
            {
                _CenterX = centerX;
                _ScaleX = scaleX;
                _CenterY = centerY;
                _ScaleY = scaleY;

                // All three images are set to the down arrow, so while zoomed the indicator looks
                // the same on either side. _HTIndicationArea is dereferenced here, before the null
                // check further down.
                _HTIndicationArea.UpFullBitmap = HBitmap;
                _HTIndicationArea.FullBitmap = HBitmap;
                _HTIndicationArea.DownFullBitmap = HBitmap;

                //高度只更新指示器的高度,不参与其他计算
                ScottPlotFormControl.Plot.ResetTimebaseParameter(
                    (int)((_TimebasePrsnt.PosIndexBymDiv - (centerX - Constants.MAX_XPOS_IDX * scaleX / 2)) / scaleX),
                    _TimebasePrsnt.ScaleByus * scaleX,
                    _TimebasePrsnt.Prefix.ToString(),
                    _TimebasePrsnt.Unit,
                    1000,
                    true,
                    4);

                if (_HTIndicationArea != null)
                {
                    // With a fixed drag size, the pixel position below uses the same zoom formula
                    // that was passed to ResetTimebaseParameter, so the indicator and axis agree.
                    _HTIndicationArea.DragFixedSize = true;
                    //防止上下晃动
                    var distance = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(((_TimebasePrsnt.PosIndexBymDiv - (centerX - Constants.MAX_XPOS_IDX * scaleX / 2)) / scaleX));
                    _HTIndicationArea.SetPosition(distance);
                    // The two limits are the indicator positions when the zoom window touches each
                    // end of 0..MAX_XPOS_IDX. A center of MAX_XPOS_IDX*scaleX/2 gives
                    // PosIndexBymDiv/scaleX as the maximum. A center of MAX_XPOS_IDX -
                    // MAX_XPOS_IDX*scaleX/2 gives (PosIndexBymDiv -
                    // MAX_XPOS_IDX*(1-scaleX))/scaleX as the minimum. At scaleX 1 both reduce to
                    // PosIndexBymDiv.
                    _HTIndicationArea.DragLimitMax = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(_TimebasePrsnt.PosIndexBymDiv / scaleX);
                    _HTIndicationArea.DragLimitMin = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(((_TimebasePrsnt.PosIndexBymDiv - ((Constants.MAX_XPOS_IDX) - (Constants.MAX_XPOS_IDX) * scaleX / 2 - (Constants.MAX_XPOS_IDX) * scaleX / 2))) / scaleX);
                    // Hidden once its pixel position lies more than one indicator image width
                    // beyond LimitMin..LimitMax, and shown again when it comes back inside.
                    if (distance > _HTIndicationArea.LimitMax + _HTIndicationArea._IndicationImageWidth || distance < _HTIndicationArea.LimitMin - _HTIndicationArea._IndicationImageWidth)
                    {
                        _HTIndicationArea.IsVisible = false;
                    }
                    else
                    {
                        _HTIndicationArea.IsVisible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Chooses the timebase source and then positions the indicator. The main form with a
        /// non-reference focus uses the global timebase, unzoomed. Otherwise the focused channel is
        /// looked up; if the lookup fails or its sampling is neither type, nothing changes.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            _CurFigureFocusId = curFigureFocusId;
            if (IsMainForm && !curFigureFocusId.IsReference())
            {
                // The int cast truncates the position passed to the axis, e.g. 2500.7 becomes
                // 2500, while UpdateHTIndicationArea below receives the unrounded value. This
                // branch leaves IsVisible as it was.
                ScottPlotFormControl.Plot.ResetTimebaseParameter(
                    (int)_TimebasePrsnt.PosIndexBymDiv,
                    _TimebasePrsnt.ScaleByus,
                    _TimebasePrsnt.Prefix.ToString(),
                    _TimebasePrsnt.Unit,
                    1000,
                    true,
                    4);

                UpdateHTIndicationArea(_TimebasePrsnt.PosIndexBymDiv, curFigureFocusId);
            }
            else
            {
                //获取主通道对象的时基。
                if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out IChnlPrsnt channel))
                {
                    // TimebasePrsnt is tested before SamplingPrsnt; a channel whose sampling is a
                    // timebase always shows the indicator.
                    if (channel.Sampling is TimebasePrsnt tp)
                    {
                        ScottPlotFormControl.Plot.ResetTimebaseParameter(
                            (int)tp.PosIndexBymDiv,
                            tp.ScaleByus,
                            tp.Prefix.ToString(),
                            tp.Unit,
                            1000,
                            true,
                            4);
                        UpdateHTIndicationArea(tp.PosIndexBymDiv, curFigureFocusId);
                        _HTIndicationArea.IsVisible = true;
                    }
                    else if (channel.Sampling is SamplingPrsnt sampling)
                    {
                        ScottPlotFormControl.Plot.ResetTimebaseParameter(
                            (int)sampling.PosIndexBymDiv,
                            sampling.Scale,
                            sampling.Prefix.ToString(),
                            sampling.Unit,
                            1000,
                            true,
                            4);
                        UpdateHTIndicationArea(sampling.PosIndexBymDiv, curFigureFocusId);
                        // Only math channels change visibility here; for other sampling-based
                        // channels the indicator keeps its previous visibility.
                        if (channel is MathPrsnt m)
                        {
                            switch (m.Args.Type)
                            {
                                case MathType.FFT:
                                case MathType.RESAMPLINGFFT:
                                case MathType.SPECTRUM:
                                case MathType.SPECTROGRAM:
                                case MathType.SPECTROGRAMT:
                                case MathType.BUS:
                                case MathType.TREND:
                                case MathType.SPECTRUMBITSXY:
                                    //FFT需要Thm显示，频谱图界面中间需要显示Timebase
                                    _HTIndicationArea.IsVisible = true;
                                    break;
                                // Derivative, integral and DMATH results hide the indicator; every
                                // other math type shows it.
                                case MathType.DIFF:
                                case MathType.INTEG:
                                case MathType.DMATH:
                                    //积分微分不需要thm显示
                                    _HTIndicationArea.IsVisible = false;
                                    break;
                                default:
                                    _HTIndicationArea.IsVisible = true;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the "T" images for analog, digital and decode focus and the plain arrows
        /// otherwise. It then moves the indicator to the pixel of posIndexBymDiv on the X axis;
        /// callers reset the timebase parameters before calling it.
        /// </summary>
        private void UpdateHTIndicationArea(double posIndexBymDiv, ChannelId curFigureFocusId)
        {
            if (curFigureFocusId.IsAnalog() || curFigureFocusId.IsDigital() || curFigureFocusId.IsDecode())
            {
                _HTIndicationArea.UpFullBitmap = HTriggerLeftBitmap;
                _HTIndicationArea.FullBitmap = HTriggerBitmap;
                _HTIndicationArea.DownFullBitmap = HTriggerRightBitmap;
            }
            else
            {
                _HTIndicationArea.UpFullBitmap = HLeftBitmap;
                _HTIndicationArea.FullBitmap = HBitmap;
                _HTIndicationArea.DownFullBitmap = HRightBitmap;
            }

            if (_HTIndicationArea != null)
            {
                var distance = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(posIndexBymDiv);
                _HTIndicationArea.SetPosition(distance);
            }
        }
        /// <summary>
        /// Removes the indicator from the plot; the plot control must still be assigned.
        /// </summary>
        public void Dispose()
        {
            if (_HTIndicationArea != null)
            {
                ScottPlotFormControl.Plot.Remove(_HTIndicationArea);
            }
        }

        /// <summary>
        /// 新增时基指示器
        /// </summary>
        private void AddTimebaseArea()
        {
            // Plot dimensions with zero image size and DPI scale 1 are passed to
            // AddHTIndicationArea; the new indicator uses OrangeRed and the label "T".
            var plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(imgWidth: 0, imgHeight: 0, dpiScale: 1);
            _HTIndicationArea = ScottPlotFormControl.Plot.AddHTIndicationArea(plotDimensions, true, Color.OrangeRed, null, "T");
            _HTIndicationArea.Margin = new(0, 0, 0, 0);

            //设置指示器初始位置
            var distance = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(5000);
            _HTIndicationArea.SetPosition(distance);
            _HTIndicationArea.IsVisible = true;

            // Loaded through agl from embedded resources; the left and right images are used at
            // 211-219 when the indicator sits at the corresponding edge.
            HLeftBitmap = new Bitmap(agl("ArrowLeft.png"));
            HBitmap = new Bitmap(agl("ArrowDown.png"));
            HRightBitmap = new Bitmap(agl("ArrowRight.png"));

            HTriggerLeftBitmap = new Bitmap(agl("TLeft.png"));
            HTriggerBitmap = new Bitmap(agl("T.png"));
            HTriggerRightBitmap = new Bitmap(agl("TRight.png"));

            // The pixel value of the indicator is converted to an X-axis unit to serve as the drag
            // origin.
            _HTIndicationArea.MouseDown += delegate
            {
                //记录按下时的坐标
                _LastOffsetX = ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HTIndicationArea.GetIndicationValue());
            };
            _HTIndicationArea.MouseUp += delegate
            {
                _LastOffsetX = 0;
            };
            // Three paths. Main form with non-reference focus in zoom mode calls SetAreaFunc
            // incrementally. Main form outside zoom writes the global timebase position. Any other
            // case writes the focused channel's sampling position, and does nothing if the channel
            // is not found.
            _HTIndicationArea.Dragged += delegate
            {
                if (IsMainForm && !_CurFigureFocusId.IsReference())
                {
                    if (IsZoom)
                    {
                        //Zoom
                        if (SetAreaFunc != null)
                        {
                            // The displayed movement is multiplied by _ScaleX to undo the division
                            // in ZoomUpdate. Dragging from unit 3000 to 3200 at scale 0.5 gives
                            // (3000 - 3200) * 0.5 = -100, so a drag to the right yields a negative
                            // distance.
                            var distance = _LastOffsetX * _ScaleX - ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HTIndicationArea.GetIndicationValue()) * _ScaleX;
                            if (SetAreaFunc(distance, _ScaleX, 0, _ScaleY))
                            {
                                // The origin moves only when the callback accepts the move; a
                                // rejected move is retried from the old origin with the larger
                                // accumulated distance on the next drag event.
                                _LastOffsetX = ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HTIndicationArea.GetIndicationValue());
                            }
                        }
                    }
                    else
                    {
                        _TimebasePrsnt.PosIndexBymDiv = (ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HTIndicationArea.GetIndicationValue()));
                    }
                }
                else
                {
                    if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out IChnlPrsnt channel))
                    {
                        // The whole sampling object of the focused channel is edited, e.g. a
                        // reference or math channel's own position, not the global timebase.
                        channel.Sampling.PosIndexBymDiv = (ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HTIndicationArea.GetIndicationValue()));
                    }
                }
            };
        }

        /// <summary>
        /// Resolves a manifest resource by name, e.g. "T.png" becomes
        /// "GarviMex.U2.Resources.WaveIndicator.T.png", because GetType().Namespace is GarviMex.U2
        /// here.
        /// </summary>
        private Stream agl(string s) => GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".Resources.WaveIndicator." + s);
    }

    /// <summary>
    /// Level indicator A carries a single trigger level or the upper level; B carries the lower
    /// level and is only shown for multi-level triggers. The polygon overlay mirrors the visual
    /// trigger items.
    /// </summary>
    public class TriggerPlotController : IPlotController
    {
        public PlotDrawType DrawType => PlotDrawType.Trigger;
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// 多边形是否显示在Zoom窗口
        /// </summary>
        public bool IsZoomPlot { get; set; } = false;

        /// <summary>
        /// 定义多边形
        /// </summary>
        private VisualTriggerPlot _VisualTriggerPlot;
        /// <summary>
        /// Used only for membership tests: a trigger or polygon source counts as on screen when it
        /// has an entry here.
        /// </summary>
        private readonly ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        /// <summary>
        /// Captured once at construction from the oscilloscope; UpdatePolygonAreaPlot indexes it in
        /// parallel with the polygon plot.
        /// </summary>
        private GarviMex.Core.VisualTriggerPrsnt _VisualTriggerPrsnt;
        private ScottPlot.FormsPlot _ScottPlotFormControl;
        /// <summary>
        /// A is created after B and given a higher ZIndex; both are dragged through the same
        /// handler.
        /// </summary>
        private VRIndicationArea _VRIndicationAreaA = null;
        private VRIndicationArea _VRIndicationAreaB = null;

        /// <summary>
        /// 多边形触发需要波形在屏幕显示时才计算出的多边形索引，如果多边形触发波形不存在屏幕显示中，则不计算该多边形
        /// </summary>
        private System.Collections.Generic.List<int> _VisualItemPrsntIndex = new();

        /// <summary>
        /// Builds rotated trigger arrow images in a given color; both constructor ids are Invalid.
        /// </summary>
        private readonly IndicatorImgFactory _IndicatorImgFactory = new IndicatorImgFactory(ChannelId.Invalid, ChannelId.Invalid);

        public TriggerPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _VisualTriggerPrsnt = Program.Oscilloscope.VisualTrigger;
        }

        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            // Order matters: AddTriggerArea creates both level indicators before FreshIndicator
            // touches them, and CreatePolygonArea needs the plot control set.
            set
            {
                _ScottPlotFormControl = value;
                AddTriggerArea();
                CreatePolygonArea();
            }
        }

        /// <summary>
        /// Trigger source whose color the indicator images were last drawn in. It starts as
        /// Invalid, so the first drawing uses red unless TryGetChannel finds a channel for it.
        /// </summary>
        private ChannelId PreviousSource = ChannelId.Invalid;
        public bool Add(ChannelId channelId) => false;
        public bool IsExistWave() => false;
        /// <summary>
        /// Ignores the id and removes the whole polygon overlay; afterwards UpdatePolygonAreaPlot
        /// returns early because the plot field is null.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            Remove();
        }
        /// <summary>
        /// Decides whether the trigger source is shown in this figure. Single-source triggers with
        /// a source and multi-level triggers are checked against the plot dictionary. Any other
        /// trigger, including a single-source one whose Source is null, counts as present. A source
        /// change redraws the indicator images in the new channel color, and polygons are refreshed
        /// in every case.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            bool isExist = false;
            if (Program.Oscilloscope.CurrentTrigger is TrigSingleSrcPrsnt sst && sst.Source != null)
            {
                if (_PlotBaseDictionary.ContainsKey(sst.Source.Value))
                {
                    isExist = true;
                }

                if (sst.Source != null && PreviousSource != sst.Source.Value)
                {
                    PreviousSource = sst.Source.Value;
                    FreshIndicator();
                }
            }
            else if (Program.Oscilloscope.CurrentTrigger is TrigMultiLevelPrsnt tmlp)
            {
                if (_PlotBaseDictionary.ContainsKey(tmlp.Source))
                {
                    isExist = true;
                }


                if (PreviousSource != tmlp.Source)
                {
                    PreviousSource = tmlp.Source;
                    FreshIndicator();
                }
            }
            else
            {
                isExist = true;
            }

            if (isExist)
            {
                TriggerIndicationAreaUpdate();
            }
            else
            {
                // When the source has no plot here, both level indicators are hidden, not moved.
                if (_VRIndicationAreaA != null)
                {
                    _VRIndicationAreaA.IsVisible = false;
                }
                if (_VRIndicationAreaB != null)
                {
                    _VRIndicationAreaB.IsVisible = false;
                }
            }
            UpdatePolygonAreaPlot();
        }

        /// <summary>
        /// 更新可视触发多边形
        /// </summary>
        private void UpdatePolygonAreaPlot()
        {
            // Polygons are only maintained outside the zoom plot and while the overlay exists.
            if (_VisualTriggerPlot == null || IsZoomPlot)
            {
                return;
            }

            // Collects indexes of visual items whose source is on screen; items whose source is
            // missing are hidden immediately and skipped below.
            _VisualItemPrsntIndex.Clear();
            for (int i = 0; i < _VisualTriggerPrsnt.Length; i++)
            {
                if (_PlotBaseDictionary.ContainsKey(_VisualTriggerPrsnt[i].Source))
                {
                    _VisualItemPrsntIndex.Add(i);
                }
                else
                {
                    //当波形源不在显示的Figure中，则隐藏多边形
                    _VisualTriggerPlot[i].IsVisible = false;
                }
            }

            // With no item on screen, the overlay's overall visibility is left unchanged.
            if (_VisualItemPrsntIndex.Count == 0)
            {
                return;
            }

            // A polygon is drawn only if trigger assist, the visual trigger as a whole, and the
            // item itself are all enabled. The non-short-circuit & evaluates both sides but gives
            // the same result as &&.
            var enabled = Program.Oscilloscope.TriggerAssist.Enabled && _VisualTriggerPrsnt.Enabled;
            _VisualItemPrsntIndex.ForEach(index =>
            {
                if (_VisualTriggerPrsnt[index].Enabled & enabled)
                {
                    _VisualTriggerPlot[index].IsVisible = true;
                    if (Program.Oscilloscope.TryGetChannel(_VisualTriggerPrsnt[index].Source, out IChnlPrsnt channel))
                    {
                        // Fill is the channel color at alpha 150 out of 255; the outline uses the
                        // opaque color.
                        _VisualTriggerPlot[index].FillColor = Color.FromArgb(150, channel.DrawColor);
                        _VisualTriggerPlot[index].Color = channel.DrawColor;
                    }
                    _VisualTriggerPlot[index].PolygonCenter = _VisualTriggerPrsnt[index].PolygonCenter;
                    _VisualTriggerPlot[index].PolygonRadius = _VisualTriggerPrsnt[index].PolygonRadius;
                    _VisualTriggerPlot[index].PolygonEdgeNumber = _VisualTriggerPrsnt[index].PolygonEdgeNumber;
                    _VisualTriggerPlot[index].PolygonShape = _VisualTriggerPrsnt[index].TriggerShape;
                    _VisualTriggerPlot[index].Reset = _VisualTriggerPrsnt[index].ReSet;
                    // The direction reverses here: the polygons computed by the plot from the
                    // shape parameters are copied back into the presentation item.
                    _VisualTriggerPrsnt[index].Polygons = _VisualTriggerPlot[index].Polygons;
                }
                else
                {
                    _VisualTriggerPlot[index].IsVisible = false;
                }
            });
            _VisualTriggerPlot.IsVisible = enabled;
        }

        /// <summary>
        /// Layout follows the static trigger type. Edge-like types show only A at the single level,
        /// pulse-like types hide both, and slew-like types show A at the upper and B at the lower
        /// level. Each is shown only for an analog source. Types not listed, or a current trigger
        /// of an unexpected class, leave both indicators as they were.
        /// </summary>
        private void TriggerIndicationAreaUpdate()
        {
            if (_VRIndicationAreaA != null && _VRIndicationAreaB != null)
            {
                switch (GarviMex.Core.TriggerPrsnt.Type)
                {
                    case TriggerType.Edge:
                    case TriggerType.EdgeWindow:
                    case TriggerType.Line:
                    case TriggerType.Tv:
                        _VRIndicationAreaB.IsVisible = false;
                        if (Program.Oscilloscope.CurrentTrigger is TrigSingleSrcPrsnt alp)
                        {
                            if (alp.Source != null && alp.Source.Value.IsAnalog())
                            {
                                _VRIndicationAreaA.IsVisible = true;
                                // RelPosIndex is in Y-axis units; GetPixel turns it into the
                                // screen position the indicator expects.
                                var y = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(alp.RelPosIndex);
                                _VRIndicationAreaA.SetPosition(y);
                            }
                            else
                            {
                                _VRIndicationAreaA.IsVisible = false;
                            }
                        }
                        break;
                    case TriggerType.Pulse:
                    case TriggerType.Timeout:
                    case TriggerType.RuntPulse:
                    case TriggerType.RuntSlope:
                    case TriggerType.Slop:
                    case TriggerType.Data:
                        _VRIndicationAreaA.IsVisible = false;
                        _VRIndicationAreaB.IsVisible = false;
                        break;
                    case TriggerType.Slew:
                    case TriggerType.Interval:
                    case TriggerType.GlitchEvent:
                        if (Program.Oscilloscope.CurrentTrigger is TrigMultiLevelPrsnt mlp)
                        {
                            if (mlp.Source.IsAnalog())
                            {
                                _VRIndicationAreaA.IsVisible = true;
                                _VRIndicationAreaB.IsVisible = true;
                                var upY = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(mlp.RelPosUpperIndex);
                                _VRIndicationAreaA.SetPosition(upY);
                                var lowerY = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(mlp.RelPosLowerIndex);
                                _VRIndicationAreaB.SetPosition(lowerY);
                            }
                            else
                            {
                                _VRIndicationAreaA.IsVisible = false;
                                _VRIndicationAreaB.IsVisible = false;
                            }
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// B gets a 6-pixel left margin and A a 5-pixel right margin, so the two indicators are not
        /// placed identically. Both start at the pixel of Y unit 0 until Update moves them.
        /// </summary>
        private void AddTriggerArea()
        {
            var plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(imgWidth: 0, imgHeight: 0, dpiScale: 1);
            _VRIndicationAreaB = ScottPlotFormControl.Plot.AddVRIndicationArea(plotDimensions, true, Color.OrangeRed, null, null);
            _VRIndicationAreaB.Margin = new(left: 6, up: 3, right: 0, down: 3);
            _VRIndicationAreaB.ZIndex = 1000;
            _VRIndicationAreaA = ScottPlotFormControl.Plot.AddVRIndicationArea(plotDimensions, true, Color.OrangeRed, null, null);
            _VRIndicationAreaA.Margin = new(left: 0, up: 3, right: 5, down: 3);
            _VRIndicationAreaA.ZIndex = 1001;
            _VRIndicationAreaA.Dragged += VRIndicationArea_Dragged;
            _VRIndicationAreaB.Dragged += VRIndicationArea_Dragged;
            // Must run after both indicators exist, since FreshIndicator dereferences both without
            // null checks.
            FreshIndicator();

            //设置指示器初始位置
            var y = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(0);
            _VRIndicationAreaA.SetPosition(y);
            _VRIndicationAreaB.SetPosition(y);
        }

        /// <summary>
        /// Redraws all six images in the current source's color, falling back to red when no
        /// channel is found. Each old bitmap is disposed before its replacement is assigned.
        /// Rotation 0 is the full image, 270 the up image and 90 the down image.
        /// </summary>
        private void FreshIndicator()
        {
            var drawColor = Color.Red;
            if (Program.Oscilloscope.TryGetChannel(PreviousSource, out IChnlPrsnt channel))
                drawColor = channel.DrawColor;

            _VRIndicationAreaA.FullBitmap?.Dispose();
            _VRIndicationAreaA.FullBitmap =DrawTriggerImage(IndicatorRotateAngle.AntiClockWise0, drawColor);

            _VRIndicationAreaA.UpFullBitmap?.Dispose();
            _VRIndicationAreaA.UpFullBitmap = DrawTriggerImage(IndicatorRotateAngle.AntiClockWise270, drawColor);


            _VRIndicationAreaA.DownFullBitmap?.Dispose();
            _VRIndicationAreaA.DownFullBitmap = DrawTriggerImage(IndicatorRotateAngle.AntiClockWise90, drawColor);

            _VRIndicationAreaB.FullBitmap?.Dispose();
            _VRIndicationAreaB.FullBitmap = DrawTriggerImage(IndicatorRotateAngle.AntiClockWise0, drawColor);

            _VRIndicationAreaB.UpFullBitmap?.Dispose();
            _VRIndicationAreaB.UpFullBitmap = DrawTriggerImage(IndicatorRotateAngle.AntiClockWise270, drawColor);

            _VRIndicationAreaB.DownFullBitmap?.Dispose();
            _VRIndicationAreaB.DownFullBitmap = DrawTriggerImage(IndicatorRotateAngle.AntiClockWise90, drawColor);



            Bitmap DrawTriggerImage(IndicatorRotateAngle rotateAngle, Color color)
            {
                return _IndicatorImgFactory.GetTriggerImg(rotateAngle, color);
            }
        }

        /// <summary>
        /// 拖标识
        /// </summary>
        private void VRIndicationArea_Dragged(object sender, EventArgs e)
        {
            // The dragged indicator is identified by reference against B; any other
            // VRIndicationArea sender is treated as A. The new level is read from the field,
            // converted from pixel to Y-axis unit.
            if (sender is VRIndicationArea v)
            {
                bool isA = true;
                if (v.Equals(_VRIndicationAreaB))
                {
                    isA = false;
                }
                switch (GarviMex.Core.TriggerPrsnt.Type)
                {
                    case TriggerType.Edge:
                    case TriggerType.EdgeWindow:
                    case TriggerType.Line:
                    case TriggerType.Tv:
                        // For edge-like types only A edits the level; a drag on B is ignored.
                        if (Program.Oscilloscope.CurrentTrigger is TrigSingleSrcPrsnt alp && isA)
                        {
                            alp.RelPosIndex = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)_VRIndicationAreaA.GetIndicationValue());
                        }
                        break;
                    case TriggerType.Pulse:
                    case TriggerType.Timeout:
                    case TriggerType.RuntPulse:
                    case TriggerType.RuntSlope:
                    case TriggerType.Slop:
                    case TriggerType.Data:
                        break;
                    case TriggerType.Slew:
                    case TriggerType.Interval:
                    case TriggerType.GlitchEvent:
                        // For slew-like types A writes the upper level and B the lower; pulse-like
                        // types write nothing.
                        if (Program.Oscilloscope.CurrentTrigger is TrigMultiLevelPrsnt mlp)
                        {
                            if (isA)
                            {
                                //上线
                                mlp.RelPosUpperIndex = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)_VRIndicationAreaA.GetIndicationValue());
                            }
                            else
                            {
                                //下线
                                mlp.RelPosLowerIndex = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)_VRIndicationAreaB.GetIndicationValue());
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 新增可视触发多边形
        /// </summary>
        private void CreatePolygonArea()
        {
            var plotDimensions = _ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(imgWidth: 0, imgHeight: 0, dpiScale: 1);
            AxisDimensions xdims = ScottPlotFormControl.Plot.XAxis.Dims;
            AxisDimensions ydims = ScottPlotFormControl.Plot.YAxis.Dims;
            // One polygon slot is allocated per visual trigger item, so indexes match the
            // presentation; the overlay starts hidden until UpdatePolygonAreaPlot enables it.
            _VisualTriggerPlot = ScottPlotFormControl.Plot.AddVisualTriggerPlot(plotDimensions, _VisualTriggerPrsnt.Length);
            _VisualTriggerPlot.IsVisible = false;
            // When the plot finishes a reset, the selected item's ReSet flag is cleared; the next
            // UpdatePolygonAreaPlot pass then copies false into the plot's Reset.
            _VisualTriggerPlot.ReSetCompleted += (o, s) =>
            {
                _VisualTriggerPrsnt[_VisualTriggerPrsnt.CurrentSelected].ReSet = false;
            };
        }

        private void Remove()
        {
            // Nulling the field makes later updates skip polygons and makes a second call a no-op.
            if (_VisualTriggerPlot != null)
            {
                ScottPlotFormControl.Plot.Remove(_VisualTriggerPlot);
                _VisualTriggerPlot = null;
            }
        }
        public void Dispose()
        {
            // Each indicator is removed and nulled, so a repeated Dispose does nothing;
            // TriggerIndicationAreaUpdate skips its work once either is null.
            if (_VRIndicationAreaA != null)
            {
                ScottPlotFormControl.Plot.Remove(_VRIndicationAreaA);
                _VRIndicationAreaA = null;
            }
            if (_VRIndicationAreaB != null)
            {
                ScottPlotFormControl.Plot.Remove(_VRIndicationAreaB);
                _VRIndicationAreaB = null;
            }
            Remove();
        }
    }
}
