/*
 * Drives the horizontal axis labels and a draggable trigger-position cursor for one waveform view.
 * Assigning the control creates the cursor with six images and registers it. Update and ZoomUpdate
 * then set the axis unit, step, colour and point offset from the timebase or from the focused
 * channel's sampling settings. Dragging the cursor writes the new position back to the timebase or
 * to the channel's sampling. In a zoomed view, dragging shifts the timebase zoom centre instead.
 * The LocalChanged handler keeps the cursor inside the line range and swaps its image to show
 * whether the real position lies left of, inside or right of the view.
 */
using System.Xml.Linq;
using Veldrid.Common.Plot;
using Veldrid.Common;
using Veldrid.Windows.Winform;
using Veldrid.Common.Message;
using GarviMex.Core;
using System.Collections.Concurrent;
using GarviMex.Core.Tools;
using GarviMex.ComModel;

namespace GarviMex.U2;

public class TimebaseGPUPlotController : IGPUPlotController, IDisposable
{
    public PlotDrawType DrawType { get => PlotDrawType.TimeBase; }

    public VeldridControl ScottPlotFormControl
    {
        get
        {
            return _ScottPlotFormControl;
        }
        set
        {
            // Assigning the control immediately builds and registers the cursor, so this must
            // happen before Update, ZoomUpdate or any drag.
            _ScottPlotFormControl = value;
            AddTimebaseArea();
        }
    }

    /// <summary>
    /// 是否添加 HTIndicationArea
    /// </summary>
    public bool IsAddHTIndicationArea { set; get; } = false;

    /// <summary>
    /// Images 0–2 are arrows (left, down, right) and 3–5 are T marks (left, T, right). CursorIndex
    /// / 3 picks the group and CursorIndex % 3 picks left, centred or right.
    /// </summary>
    private CursorPlot? _HTIndicationArea = null;
    /// <summary>
    /// Looked up lazily on the first Update or ZoomUpdate as the X axis of the control's first
    /// LineAxis.
    /// </summary>
    private LineAxisConfig? _HorizontalAxis;
    private TimebasePrsnt _TimebasePrsnt;
    /// <summary>
    /// Shared with the caller; the constructor's handler reads its keys to find math channels.
    /// </summary>
    private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null!;
    private ChannelId _CurFigureFocusId;


    public bool IsMainForm { get; set; } = false;

    private VeldridControl _ScottPlotFormControl = null!;


    /// <summary>
    /// Zoom window centre and scale, stored by ZoomUpdate on the main form and used to map timebase
    /// positions into the zoomed view.
    /// </summary>
    private int _CenterX = 0;
    private double _ScaleX = 1d;
    private int _CenterY = 0;
    private double _ScaleY = 1d;

    /// <summary>
    /// Set only by ZoomUpdate and read by LocalChanged. Drag handling reads the public IsZoom
    /// property instead.
    /// </summary>
    private bool _IsZoom = false;
    public bool IsZoom { set; get; } = false;

    public TimebaseGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, TimebasePrsnt timebasePrsnt)
    {
        _PlotBaseDictionary = plotBaseDictionary;
        _TimebasePrsnt = timebasePrsnt;

        _TimebasePrsnt.PublisherChanged += (sender, e) =>
        {

            // Only the main form does this: when the timebase scale or position changes, every
            // math channel in the dictionary is told to reinitialise its timebase via TmbInitFlag.
            if (this.IsMainForm)//如果是主通道 则同时更新 计算通道的索引
            {
                var x = _PlotBaseDictionary.Keys;
                var list = x.Where(x => x.IsMath()).ToList();

                // The message carries a property name, so it is compared with nameof of the
                // SamplingPrsnt members.
                if (e.Message == nameof(SamplingPrsnt.Scale) || e.Message == nameof(SamplingPrsnt.PosIndexBymDiv))
                {
                    foreach (var item in list)
                    {
                        if (Program.Oscilloscope.TryGetChannel(item, out var channel))
                        {
                            var mathChannel = channel as MathPrsnt;
                            mathChannel!.TmbInitFlag();
                        }
                    }
                }
            }
        };
    }
    public bool Add(ChannelId channelId)
    {
        return true;
    }
    


    public bool IsExistWave()
    {
        return false;
    }
    public void Remove(ChannelId channelId)
    {

    }

    /// <summary>
    /// True while a zoomed drag is under way, so ZoomUpdate does not move the cursor under the
    /// pointer. The cursor's MouseUp handler clears it.
    /// </summary>
    private bool isDrag = false;

    /// <summary>
    /// 由局部窗口触发的事件
    /// </summary>
    public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
    {
        // Marks this controller as zoomed, so LocalChanged from now on maps the timebase position
        // through the zoom window.
        _IsZoom = true;
        if (_HorizontalAxis == null)
            _HorizontalAxis = ((LineAxis)ScottPlotFormControl.Axes.First(x => x is LineAxis)).XAxis;
        _CurFigureFocusId = curFigureFocusId;
        if (this.IsMainForm)
        {
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            double scale = _TimebasePrsnt.ScaleByus;
            double posIndexBymDiv = _TimebasePrsnt.PosIndexBymDiv;
            // For a reference channel, the scale and position come from that channel's own
            // sampling settings instead of the live timebase.
            if (_CurFigureFocusId.IsReference() && Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var refChannel))
            {
                if (refChannel.Sampling is TimebasePrsnt rtmb)
                {
                    scale = rtmb.ScaleByus;
                }
                else if (refChannel.Sampling is SamplingPrsnt ssam)
                {
                    scale = ssam.Scale;
                }
                posIndexBymDiv = refChannel.Sampling.PosIndexBymDiv;

            }
            _HorizontalAxis.Unit = "s";
            // The label step is the base scale times the zoom factor, divided by 1,000,000 to go
            // with the "s" unit. For example, a scale of 100 and a scaleX of 0.5 give a step of
            // 0.00005.
            _HorizontalAxis.LableStep = scale * scaleX / 1000000d;
            _HorizontalAxis.Decimal = 2;
            if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out var ch))
            {
                _HorizontalAxis.Color = ch.DrawColor;
            }

            #region 光标

            {
                if (curFigureFocusId.IsAnalog() || curFigureFocusId.IsDigital() || curFigureFocusId.IsDecode())
                {
                    // Analog, digital and decode focus use the T images; other channels use the
                    // arrows. The left/centre/right part of the index is kept.
                    _HTIndicationArea!.CursorIndex = (_HTIndicationArea!.CursorIndex % 3) + 3;
                }
                else
                {
                    _HTIndicationArea!.CursorIndex = _HTIndicationArea!.CursorIndex % 3;
                }
                if (_HTIndicationArea != null)
                {
                    if (isDrag == false)
                    {
                        // Maps the full-timebase position into the zoomed view: the window starts
                        // at centre − MAX_XPOS_IDX·scaleX/2, and the distance from there is
                        // divided by scaleX. For example, taking MAX_XPOS_IDX = 10000, centerX =
                        // 5000 and scaleX = 0.5, the window starts at 2500, so position 5000 maps
                        // to 5000.
                        var indicationAreaNewLocal = (float)((posIndexBymDiv - (_CenterX - Constants.MAX_XPOS_IDX * scaleX / 2)) / scaleX);
                        _HTIndicationArea.Local = indicationAreaNewLocal;
                        ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = indicationAreaNewLocal;
                    }
                }
            }
            #endregion
        }
    }


    /// <summary>
    /// 非局部窗口触发的事件
    /// </summary>
    public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
    {
        if (_HorizontalAxis == null)
            _HorizontalAxis = ((LineAxis)ScottPlotFormControl.Axes.First(x => x is LineAxis)).XAxis;
        _CurFigureFocusId = curFigureFocusId;

        // The main form follows the shared timebase unless a reference channel has focus; all
        // other cases read the focused channel's own sampling.
        if (this.IsMainForm && !curFigureFocusId.IsReference())
        {
            bool isAutoScan = true;
            // In scan mode the cursor is shown only while the trigger is in Auto state.
            if (_TimebasePrsnt.IsScan && TriggerPrsnt.State != TriggerState.Auto)
            {
                isAutoScan = false;
            }

            _HorizontalAxis.Unit = _TimebasePrsnt.Unit;
            _HorizontalAxis.LableStep = Quantity.ConvertByPrefix(_TimebasePrsnt.ScaleByus, _TimebasePrsnt.Prefix, Prefix.None);
            _HorizontalAxis.Decimal = 2;
            if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out var ch))
            {
                _HorizontalAxis.Color = ch.DrawColor;
            }

            _HTIndicationArea!.Visibily = isAutoScan;

            UpdateHTIndicationArea(_TimebasePrsnt.PosIndexBymDiv, curFigureFocusId);
        }
        else
        {
            if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out var channel))
            {
                if (channel.Sampling is TimebasePrsnt tmb)
                {
                    bool isAutoScan = true;
                    if (tmb.IsScan && TriggerPrsnt.State != TriggerState.Auto)
                    {
                        isAutoScan = false;
                    }

                    _HorizontalAxis.Unit = tmb.Unit;
                    _HorizontalAxis.LableStep = Quantity.ConvertByPrefix(tmb.ScaleByus, tmb.Prefix, Prefix.None);
                    _HorizontalAxis.Decimal = 2;
                    _HorizontalAxis.Color = channel.DrawColor;
                    _HTIndicationArea!.Visibily = isAutoScan;

                    UpdateHTIndicationArea(tmb.PosIndexBymDiv, curFigureFocusId);

                }
                else if (channel.Sampling is SamplingPrsnt sam)
                {
                    _HorizontalAxis.Unit = sam.Unit;
                    // For plain sampling, the scale is converted into the µ prefix rather than
                    // into no prefix.
                    _HorizontalAxis.LableStep = Quantity.ConvertByPrefix(sam.Scale, sam.Prefix, Prefix.µ);
                    _HorizontalAxis.Decimal = 2;
                    _HorizontalAxis.Color = channel.DrawColor;

                    UpdateHTIndicationArea(sam.PosIndexBymDiv, curFigureFocusId);
                    if (channel is MathPrsnt math)
                    {
                        // On math channels, the cursor is hidden for auto-scaled results, FFT
                        // magnitude and channel ids above 207.
                        _HTIndicationArea!.Visibily = (math.AutoScale == false);
                        if (math.Args.Type == MathType.FFTMag)
                        {
                            _HTIndicationArea!.Visibily = false;
                        }
                        if ((int)channel.Id > 207)
                        {
                            _HTIndicationArea!.Visibily = false;
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Sets the cursor image group for the focus type, then moves the cursor and the axis point
    /// offset to the same unzoomed position.
    /// </summary>
    private void UpdateHTIndicationArea(double posIndexBymDiv, ChannelId curFigureFocusId)
    {
        {
            if (curFigureFocusId.IsAnalog() || curFigureFocusId.IsDigital() || curFigureFocusId.IsDecode())
            {
                _HTIndicationArea!.CursorIndex = (_HTIndicationArea!.CursorIndex % 3) + 3;
            }
            else
            {
                _HTIndicationArea!.CursorIndex = _HTIndicationArea!.CursorIndex % 3;
            }
            if (_HTIndicationArea != null)
            {
                _HTIndicationArea.Local = (float)posIndexBymDiv;
                ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = (float)posIndexBymDiv;
            }
        }
    }


    public void Dispose()
    {
        if (_HTIndicationArea != null)
        {
            ScottPlotFormControl.Cursors.Remove(_HTIndicationArea);
            _HTIndicationArea?.Dispose();
            _HTIndicationArea = null;
        }
    }

    private void AddTimebaseArea()
    {
        //标签
        _HTIndicationArea = new CursorPlot(ScottPlotFormControl.Content);
        _HTIndicationArea.VerticalAlignment = Veldrid.Common.VeldridRender.TextRender.VerticalAlignment.Top;
        _HTIndicationArea.HorizontalAlignment = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Center;
        _HTIndicationArea.Color = Color.OrangeRed;
        _HTIndicationArea.MouseUpRegion = TouchRegion.Left;
        _HTIndicationArea.Margin = new Padding(0, 0, 0, 0);
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("ArrowLeft.png")));
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("ArrowDown.png")));
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("ArrowRight.png")));
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("TLeft.png")));
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("T.png")));
        _HTIndicationArea.CursorImages.Add(VeldridBitmapTools.LoadFormStream(GetResourceStream("TRight.png")));
        _HTIndicationArea.CursorIndex = 4;
        _HTIndicationArea.Local = 5000;
        _HTIndicationArea.Visibily = true;
        _HTIndicationArea.LocalChanged += _HTIndicationArea_LocalChanged;
        _HTIndicationArea.Position = Position.Middle;
        ScottPlotFormControl.Cursors.Add(_HTIndicationArea);

        _HTIndicationArea.Dragged += _HTIndicationArea_Dragged;
        _HTIndicationArea.MouseUp += (_, _) => isDrag = false;

    }

    private void _HTIndicationArea_LocalChanged(object sender, float e)
    {
        // Runs whenever the cursor moves. It keeps the image group and picks the middle image when
        // the true position lies inside the line range. Otherwise it picks the left or right image
        // and pins the cursor half its width inside the nearest edge, so the image stays fully on
        // screen.
        var localIndex = _HTIndicationArea.CursorIndex / 3;
        // With zoom active, the timebase position is mapped into the view the same way ZoomUpdate
        // does it; otherwise the raw position is used.
        var right = _IsZoom ? (float)((_TimebasePrsnt.PosIndexBymDiv - (_CenterX - Constants.MAX_XPOS_IDX * _ScaleX / 2)) / _ScaleX) : (float)_TimebasePrsnt.PosIndexBymDiv;
        if (right >= _HTIndicationArea.LineRange.MinX && right < _HTIndicationArea.LineRange.MaxX)
        {
            _HTIndicationArea.CursorIndex = localIndex * 3 + 1;
        }
        else if (right < _HTIndicationArea.LineRange.MinX)
        {
            _HTIndicationArea.CursorIndex = localIndex * 3;
            _HTIndicationArea.Local = _HTIndicationArea.LineRange.MinX + _HTIndicationArea.GetVirtualSize().X / 2;
        }
        else
        {
            _HTIndicationArea.CursorIndex = localIndex * 3 + 2;
            _HTIndicationArea.Local = _HTIndicationArea.LineRange.MaxX - _HTIndicationArea.GetVirtualSize().X / 2;
        }
    }

    private void _HTIndicationArea_Dragged(object sender, PointF e)
    {
        if (this.IsMainForm && !_CurFigureFocusId.IsReference())
        {
            // When zoomed, the cursor follows the pointer, and the screen distance moved times the
            // zoom scale is added to the timebase zoom centre. Moving the cursor 10 units left at
            // scale 0.5 raises ZoomCenterX by 5.
            if (IsZoom)
            {
                isDrag = true;
                var dis = (_HTIndicationArea.Local - e.X) * _ScaleX;
                _HTIndicationArea.Local = e.X;
                ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = (float)((_TimebasePrsnt.PosIndexBymDiv - (_CenterX - Constants.MAX_XPOS_IDX * _ScaleX / 2)) / _ScaleX);
                (Program.Oscilloscope!.Timebase!).ZoomCenterX += dis;
            }
            else
            {
                if (_TimebasePrsnt.PosIndexBymDiv > _HTIndicationArea.LineRange.MaxX)
                {
                    _TimebasePrsnt.PosIndexBymDiv = _HTIndicationArea.LineRange.MaxX;
                }
                else if (_TimebasePrsnt.PosIndexBymDiv < _HTIndicationArea.LineRange.MinX)
                {
                    _TimebasePrsnt.PosIndexBymDiv = _HTIndicationArea.LineRange.MinX;
                }
                // The pointer's X, clamped to the line range, becomes the new timebase position,
                // and the axis offset follows it.
                _TimebasePrsnt.PosIndexBymDiv = Math.Clamp(e.X, _HTIndicationArea.LineRange.MinX, _HTIndicationArea.LineRange.MaxX);
                ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = (float)_TimebasePrsnt.PosIndexBymDiv;
            }
        }
        else
        {
            // A zoomed drag while a reference channel has focus still moves the shared timebase
            // zoom centre, but the axis offset uses the reference channel's position.
            if (this.IsMainForm && _CurFigureFocusId.IsReference() && IsZoom)
            {
                isDrag = true;
                if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var channel))
                {
                    var dis = (_HTIndicationArea.Local - e.X) * _ScaleX;
                    _HTIndicationArea.Local = e.X;
                    ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = (float)((channel.Sampling.PosIndexBymDiv - (_CenterX - Constants.MAX_XPOS_IDX * _ScaleX / 2)) / _ScaleX);
                    (Program.Oscilloscope!.Timebase!).ZoomCenterX += dis;
                }

            }
            else if (Program.Oscilloscope.TryGetChannel(_CurFigureFocusId, out var ch))
            {
                // Dragging has no effect while an FFT magnitude math channel has focus.
                if (ch is MathPrsnt math && math.Args?.Type == MathType.FFTMag)
                {
                    return;
                }
                if (ch.Sampling.PosIndexBymDiv > _HTIndicationArea.LineRange.MaxX)
                {
                    ch.Sampling.PosIndexBymDiv = _HTIndicationArea.LineRange.MaxX;
                }
                else if (ch.Sampling.PosIndexBymDiv < _HTIndicationArea.LineRange.MinX)
                {
                    ch.Sampling.PosIndexBymDiv = _HTIndicationArea.LineRange.MinX;
                }
                // Writes the clamped pointer position into the focused channel's own sampling
                // settings, not the timebase.
                ch.Sampling.PosIndexBymDiv = Math.Clamp(e.X, _HTIndicationArea.LineRange.MinX, _HTIndicationArea.LineRange.MaxX);
                ((LineAxis)ScottPlotFormControl.Axes[0]).XAxis.PointOffset = (float)ch.Sampling.PosIndexBymDiv;
            }
        }
    }

    /// <summary>
    /// Loads an embedded image named after this type's namespace under Resources.WaveIndicator.
    /// </summary>
    private Stream GetResourceStream(string s) => GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".Resources.WaveIndicator." + s);
}
