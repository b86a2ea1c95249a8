/*
 * Keeps a two-line measurement cursor overlay on a VeldridControl in step with a CursorPrsnt
 * configuration, in both directions. Assigning ScottPlotFormControl builds the MutiCursorPlot
 * through CreatLine, which registers it in the control's Cursors list, loads per-channel indicator
 * images and attaches drag handlers that write line positions back into the presenter's HCursor or
 * VCursor. Update (normal view) and ZoomUpdate (zoomed view) show or hide the lines, start or stop
 * a 500 ms timer and then place the lines and pick their line styles. Each timer tick rebuilds the
 * readout text from the presenter. The zoom center, scale and window fields are written by
 * ZoomUpdate and read by the zoomed placement and by the drag handlers when IsZoomMode is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.UserControls;
using Veldrid.Common.Plot;
using Veldrid.Common.Tools;
using Veldrid.Windows.Winform;


namespace GarviMex.U2
{
    //对光标功能进行封装
    public class CursorGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// Hit tolerance in screen pixels for IsInCursorArea, scaled into plot units there; e.g. 20
        /// px with a 400 px tall window showing 800 units gives 20*800/400 = 40 units.
        /// </summary>
        private const int _AreaTouchExpand = 20;
        //绑定对象
        private readonly ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;
        //预设指示符
        private readonly IndicatorImgFactory _IndicatorImgFactory = new IndicatorImgFactory(default(ChannelId), default(ChannelId));
        /// <summary>
        /// 光标资源通道
        /// </summary>
        private List<ChannelId> _Sources = new List<ChannelId>();
        /// <summary>
        /// 光标类型
        /// </summary>
        private CursorType _CursorType;

        /// <summary>
        /// Tells the caller that this controller draws cursors rather than waveforms.
        /// </summary>
        public PlotDrawType DrawType => PlotDrawType.Cursor;

        /// <summary>
        /// Zoom state: ZoomUpdate writes these six fields. ZoomUpdatePosIndex and the drag handlers
        /// read them to map between presenter values and zoomed plot coordinates. Until the first
        /// ZoomUpdate the scale is 1, the center is 0 and the window is empty.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;
        /// <summary>
        /// Visible window bounds in presenter units. A cursor value outside [Start, End] is hidden
        /// in zoom mode.
        /// </summary>
        private double _StartX = 0;
        private double _EndX = 0;
        private double _StartY = 0;
        private double _EndY = 0;

        /// <summary>
        /// 是否是主程序
        /// </summary>
        public bool IsMainForm{ get;set; } = false;

        /// <summary>
        /// 是否启用缩放模式
        /// </summary>
        public bool IsZoomMode { get; set; } = false;

        /// <summary>
        /// 显示图层
        /// </summary>
        private int _ZIndex;

        /// <summary>
        /// The getter is private. If the layer is set before the plot exists, the value is only
        /// stored in _ZIndex.
        /// </summary>
        public int ZIndex { 
            private get => _ZIndex;
            set {
                _ZIndex = value;
                if (_CursorPlot != null)
                    _CursorPlot.ZIndex = value;
            }
        }

        public VeldridControl ScottPlotFormControl {
            get {
                return _ScottPlotFormControl;
            }
            // Assigning the control creates the cursor plot on first use, because CreatLine needs
            // the control's Content and Cursors. Later assignments only reapply the cursor type
            // and refresh the text.
            set {
                _ScottPlotFormControl = value;
                CreatLine();
            }
        }

        /// <summary>
        /// Periodic text refresh: Update and ZoomUpdate start it while the cursor is active and
        /// stop it when it is hidden. With AutoReset it fires every 500 ms, and without a
        /// SynchronizingObject it fires on a thread-pool thread.
        /// </summary>
        private readonly System.Timers.Timer _TmUpdate = new System.Timers.Timer(500);
        /// <summary>
        /// 光标的绘图层
        /// </summary>
        private MutiCursorPlot _CursorPlot;
        /// <summary>
        /// 光标配置
        /// </summary>
        private CursorPrsnt _Prsnt;
        /// <summary>
        /// 绘图界面对象
        /// </summary>
        private VeldridControl _ScottPlotFormControl;

        /// <summary>
        /// The timer is wired here but not started. The plot itself is only built once the control
        /// is assigned.
        /// </summary>
        public CursorGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, CursorPrsnt prsnt) {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
            //获取光标资源
            _Sources = Enum.GetValues<ChannelId>().Where(x => x.IsAnalog() || x.IsMath() ).ToList();
            _TmUpdate.Elapsed += UpdateDataView;
            _TmUpdate.AutoReset = true;
        }

        /// <summary>
        /// Cursors are not added per channel, so this always reports false.
        /// </summary>
        public bool Add(ChannelId channelId) {
            //光标没有增加函数
            return false;
        }

        /// <summary>
        /// The cursor layer holds no waveform, so this always reports false.
        /// </summary>
        public bool IsExistWave()
        {
            return false;
        }

        /// <summary>
        /// The channel argument is ignored. The whole cursor plot is removed and disposed.
        /// </summary>
        public void Remove(ChannelId channelId) {
            Remove();
        }

        /// <summary>
        /// Normal-view refresh. It reacts to a type change, sets visibility, colors and image index
        /// from the current cursor bar, then places the lines and sets their styles. It always
        /// returns true.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId,  bool isSoftReset)
        {
            // A changed cursor type re-runs CreatLine, which switches the plot between the Left
            // and Top orientation that the drag handlers depend on.
            if (_CursorType != _Prsnt.Type)
                CreatLine();
            if (_PlotBaseDictionary != null && _Prsnt != null)
            {
                CursorBarPrsnt sx = _Prsnt.Current;

                if (sx != null)
                {
                    // Lines appear only when the presenter is active and the cursor's source
                    // channel has a plot in the shared dictionary. Otherwise everything is hidden
                    // and the timer stops.
                    if (_PlotBaseDictionary.ContainsKey(sx.Source)&&_Prsnt.Active)
                    {
                        _TmUpdate.Start();
                        if (_CursorPlot != null) {
                            _CursorPlot.CursorA.Color = sx.DrawColor;
                            _CursorPlot.CursorB.Color = sx.DrawColor;
                            _CursorPlot.Visibily = _CursorPlot.CursorB.Visibily = _CursorPlot.CursorA.Visibily = true;
                            // The readout texts follow DataDisplayMode, while the lines themselves
                            // are always shown here.
                            _CursorPlot.TextVisible = _CursorPlot.LeftText.Visibily = 
                                _CursorPlot.MiddleText.Visibily = _CursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode;
                            // A source missing from _Sources is appended and the images rebuilt.
                            // InitCursorImages may drop it again if that channel is not on
                            // display.
                            if (!_Sources.Contains(sx.Source))
                            {
                                _Sources.Add(sx.Source);
                                InitCursorImages();
                            }
                            int index = _Sources.FindIndex(s => s == sx.Source);
                            // Each source owns two image slots per line, added in InitCursorImages
                            // as V then H, so Voltage uses the even slot and other types the odd
                            // one. For example, the source at position 2 in Time mode gives 2*2+1
                            // = 5.
                            _CursorPlot.CursorB.CursorIndex = _CursorPlot.CursorA.CursorIndex = index * 2 + (_Prsnt.Type == CursorType.Voltage ? 0 : 1);
                            // Mirrors the oscilloscope's sync-move setting so the plot can move
                            // both lines together.
                            _CursorPlot.IsSyncMove = Program.Oscilloscope.Cursor.IsSyncMove;
                        }
                    }
                    else
                    {
                        // Hides both lines and all three readout texts in one chained assignment.
                        if (_CursorPlot != null)
                            _CursorPlot.CursorA.Visibily = 
                                _CursorPlot.CursorB.Visibily = 
                                _CursorPlot.Visibily =
                                _CursorPlot.RightText.Visibily =
                                _CursorPlot.MiddleText.Visibily =
                                _CursorPlot.LeftText.Visibily = false;
                        _TmUpdate.Stop();
                    }
                }
            }
            // Runs after the visibility is set, so the lines get their positions whether shown or
            // hidden.
            UpdatePosIndex();
            // Line styles are reapplied on every refresh, so a selection made by clicking a line
            // shows up here.
            UpDateCursorFocusId();
            return true;
        }

        /// <summary>
        /// y坐标为道格框的坐标
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        /// <param name="centerX"></param>
        /// <param name="scaleX"></param>
        /// <param name="centerY"></param>
        /// <param name="scaleY"></param>
        /// <param name="isSoftReset"></param>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset) {
            // The center and scale arrive in presenter index units. Per the summary, Y is in the
            // divider-box coordinates.
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            // Half the full X index span, scaled, on each side of the center; e.g. centerX 600 and
            // scaleX 0.5 give a window of 600 ± MAX_XPOS_IDX/4.
            _StartX = _CenterX - _ScaleX * Constants.MAX_XPOS_IDX / 2.0;
            _EndX = centerX + scaleX * Constants.MAX_XPOS_IDX / 2.0;
            // The vertical span is the visible divisions times indices per division, scaled and
            // centered the same way as X.
            _StartY = centerY - scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;
            _EndY = centerY + scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;
            // After recording the window, this follows the same show or hide path as Update.
            if (_CursorType != _Prsnt.Type)
                CreatLine();
            if (_PlotBaseDictionary != null && _Prsnt != null) {
                CursorBarPrsnt sx = _Prsnt.Current;

                if (sx != null) {
                    if (_PlotBaseDictionary.ContainsKey(sx.Source) && _Prsnt.Active) {
                        _TmUpdate.Start();
                        if (_CursorPlot != null) {
                            _CursorPlot.CursorA.Color = sx.DrawColor;
                            _CursorPlot.CursorB.Color = sx.DrawColor;
                            _CursorPlot.Visibily =  _CursorPlot.CursorB.Visibily =  _CursorPlot.CursorA.Visibily = true;
                            _CursorPlot.TextVisible = _CursorPlot.LeftText.Visibily =
                                _CursorPlot.MiddleText.Visibily = _CursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode;
                            if (!_Sources.Contains(sx.Source)) {
                                _Sources.Add(sx.Source);

                                InitCursorImages();
                            }
                            int index = _Sources.FindIndex(s => s == sx.Source);
                            _CursorPlot.CursorB.CursorIndex = _CursorPlot.CursorA.CursorIndex = index * 2 + (_Prsnt.Type == CursorType.Voltage ? 0 : 1);
                            _CursorPlot.IsSyncMove = Program.Oscilloscope.Cursor.IsSyncMove;
                        }
                    } else {
                        if (_CursorPlot != null)
                            _CursorPlot.CursorA.Visibily =
                                _CursorPlot.CursorB.Visibily =
                                _CursorPlot.Visibily =
                                _CursorPlot.RightText.Visibily =
                                _CursorPlot.MiddleText.Visibily =
                                _CursorPlot.LeftText.Visibily = false;
                        _TmUpdate.Stop();
                    }
                }
            }
            // Must run after the visibility block, because it hides any line outside the zoom
            // window and would otherwise be overridden.
            ZoomUpdatePosIndex();
            UpDateCursorFocusId();
        }

        /// <summary>
        /// Removes the plot, then detaches the tick handler and disables the timer so no later tick
        /// touches the disposed plot.
        /// </summary>
        public void Dispose()
        {
            Remove();
            if (_TmUpdate != null) {
                _TmUpdate.Elapsed -= UpdateDataView;
                _TmUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// 从主元素中移除通道
        /// </summary>
        private void Remove() {
            // ScottPlotFormControl is set whenever a plot exists, because only CreatLine creates
            // one, on a control it has just used.
            if (_CursorPlot != null) {
                ScottPlotFormControl.Cursors.Remove(_CursorPlot);
                // The field is cleared so CreatLine builds a fresh plot on the next type change or
                // control assignment.
                _CursorPlot?.Dispose();
                _CursorPlot = null;
            }
        }

        /// <summary>
        /// 判断光标是否在拖拉区域
        /// </summary>
        /// <returns></returns>
        public bool IsInCursorArea(int X,int Y) {
            // Without a plot or a presenter nothing can be hit.
            if (_CursorPlot == null)
                return false;
            if (_Prsnt == null)
                return false;
            // Converts the pointer from window pixels to the plot's coordinate space, so it can be
            // compared directly with the presenter's cursor values.
            System.Drawing.PointF location = AxesTransfer.LocalPointToVirtualPoint(_CursorPlot,new System.Numerics.Vector2(X, Y));
            switch (_Prsnt.Type) {
                // Time lines are laid out along Y, so the pointer's Y is checked against both
                // HCursor values within the scaled 20-pixel tolerance.
                case CursorType.Time:
                    if (Math.Abs(location.Y - _Prsnt.HCursor[0].Value) < _AreaTouchExpand * _CursorPlot.LineRange.YLenght / _ScottPlotFormControl.Content.WindowSize.Height ||
                        Math.Abs(location.Y - _Prsnt.HCursor[1].Value) < _AreaTouchExpand * _CursorPlot.LineRange.YLenght / _ScottPlotFormControl.Content.WindowSize.Height)
                        return true;
                break;
                // Voltage lines are checked on X against both VCursor values, with the tolerance
                // scaled by width instead of height.
                case CursorType.Voltage:
                    if (Math.Abs(location.X - _Prsnt.VCursor[0].Value) < _AreaTouchExpand * _CursorPlot.LineRange.XLenght / _ScottPlotFormControl.Content.WindowSize.Width||
                        Math.Abs(location.X - _Prsnt.VCursor[1].Value) < _AreaTouchExpand * _CursorPlot.LineRange.XLenght / _ScottPlotFormControl.Content.WindowSize.Width)
                        return true;
                break;
                // The XY modes never report a hit.
                case CursorType.XYAB:
                break;
                case CursorType.XYAOB:
                break;
            }
            return false;
        }

        /// <summary>
        /// 更新光标显示类型和位置
        /// </summary>
        private void UpdatePosIndex() {
            if (_Prsnt == null)
                return;
            if (_CursorPlot == null)
                return;
            // Normal view uses presenter values unchanged as plot positions. Every type other than
            // Time takes the VCursor branch.
            if (_Prsnt.Type == CursorType.Time) {
                _CursorPlot.CursorA.Local = (float)_Prsnt.HCursor[0].Value;
                _CursorPlot.CursorB.Local = (float)_Prsnt.HCursor[1].Value;
            } else {
                _CursorPlot.CursorA.Local = (float)_Prsnt.VCursor[0].Value;
                // For vertical lines, each line's vertical marker is placed at the Y coordinate of
                // the first sample under that line.
                _CursorPlot.CursorB.Local = (float)_Prsnt.VCursor[1].Value;
                //y维度设置，因为y维度不需要交互，可以直接从道格框api下获取环绕的折线坐标
                _CursorPlot.PositionLineLocal = new float[] {
                (float)_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value),
                (float)_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value)
            };
            }
        }

        /// <summary>
        /// 缩放模式更新光标显示类型和位置
        /// </summary>
        private void ZoomUpdatePosIndex() {
            if (_Prsnt == null)
                return;
            if (_CursorPlot == null)
                return;
            if (_Prsnt.Type == CursorType.Time) {
                // Time values are centered and divided by the Y scale; e.g. value 300, center 100
                // and scale 2 give 100. The drag handler reverses this with 100*2+100 = 300.
                _CursorPlot.CursorA.Local = (float)((_Prsnt.HCursor[0].Value- _CenterY)/_ScaleY);
                _CursorPlot.CursorB.Local = (float)((_Prsnt.HCursor[1].Value - _CenterY) / _ScaleY);
                // Only hides: a line back inside the window becomes visible again through the next
                // Update or ZoomUpdate.
                if (_Prsnt.HCursor[0].Value < _StartY || _Prsnt.HCursor[0].Value > _EndY) {
                    _CursorPlot.CursorA.Visibily = false;
                    _CursorPlot.LeftText.Visibily = false;
                }
                if (_Prsnt.HCursor[1].Value < _StartY || _Prsnt.HCursor[1].Value > _EndY) {
                    _CursorPlot.CursorB.Visibily = false;
                    _CursorPlot.RightText.Visibily = false;
                }
            } else {
                // X values are offset from the window start and divided by the X scale; e.g. value
                // 700, start 500 and scale 0.5 give 400. Dragging reverses this with 500+400*0.5 =
                // 700.
                _CursorPlot.CursorA.Local = (float)((_Prsnt.VCursor[0].Value - _StartX) / _ScaleX);
                _CursorPlot.CursorB.Local = (float)((_Prsnt.VCursor[1].Value - _StartX) / _ScaleX);
                //y维度设置，因为y维度不需要交互，可以直接从道格框api下获取环绕的折线坐标
                _CursorPlot.PositionLineLocal = new float[] {
                (float)(_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value)/ _ScaleY),
                (float)(_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value)/ _ScaleY)
            };
                // A line outside [StartX, EndX] loses both the line and its readout text. Cursor A
                // pairs with LeftText and cursor B with RightText.
                if (_Prsnt.VCursor[0].Value < _StartX || _Prsnt.VCursor[0].Value > _EndX) {
                    _CursorPlot.CursorA.Visibily = false;
                    _CursorPlot.LeftText.Visibily = false;
                }
                if (_Prsnt.VCursor[1].Value < _StartX || _Prsnt.VCursor[1].Value > _EndX) {
                    _CursorPlot.CursorB.Visibily = false;
                    _CursorPlot.RightText.Visibily = false;
                }
            }
        }

        /// <summary>
        /// Marks the selected line as Dash and the other as Dashdot.
        /// </summary>
        private void UpDateCursorFocusId() {
            if (_Prsnt == null)
                return;
            if (_CursorPlot == null)
                return;
            // 0 selects A and 1 selects B, as set by the MouseDown handlers. -1 makes both
            // Dashdot, and any other value leaves the styles as they were.
            switch (Program.Oscilloscope.Cursor.Current.SelectedIndex) {
                case 0:
                    _CursorPlot.CursorA.LineStyle = CursorLineStyle.Dash;
                    _CursorPlot.CursorB.LineStyle = CursorLineStyle.Dashdot;
                    break;
                case 1:
                    _CursorPlot.CursorA.LineStyle = CursorLineStyle.Dashdot;
                    _CursorPlot.CursorB.LineStyle = CursorLineStyle.Dash;
                    break;
                case -1:
                    _CursorPlot.CursorA.LineStyle = CursorLineStyle.Dashdot;
                    _CursorPlot.CursorB.LineStyle = CursorLineStyle.Dashdot;
                    break;
            }
        }

        /// <summary>
        /// Sets A's starting style, image slot 0 and round touch regions, and attaches the handlers
        /// that push drags into the presenter. It must run after _CursorPlot exists.
        /// </summary>
        private void InitCursorA() {
            _CursorPlot.CursorA.LineStyle = CursorLineStyle.Dashdot;
            _CursorPlot.CursorA.CursorIndex = 0;
            _CursorPlot.CursorA.MouseDownRegion = TouchRegion.Round;
            _CursorPlot.CursorA.MouseUpRegion = TouchRegion.Round;
            _CursorPlot.CursorA.Visibily = true;
            //拖动更新CursorA
            _CursorPlot.CursorA.Dragged += (object? sender, System.Drawing.PointF args) => {
                // Left or Right orientation is used for Voltage, so the drag updates VCursor slot
                // 0. Otherwise, Top for Time, it updates HCursor slot 0.
                switch (_CursorPlot.MutiCursorPosition) {
                    case Veldrid.Common.Position.Left: case Veldrid.Common.Position.Right:
                        if (IsZoomMode) {
                            // Zoom mode inverts the ZoomUpdatePosIndex mapping so the presenter
                            // keeps unzoomed values.
                            _Prsnt.VCursor[0] = _StartX + _CursorPlot.CursorA.Local * _ScaleX;
                        } else {
                            _Prsnt.VCursor[0] = _CursorPlot.CursorA.Local;
                        }
                        break;
                    default:
                        if (IsZoomMode) {
                            _Prsnt.HCursor[0] = _CursorPlot.CursorA.Local * _ScaleY + _CenterY;
                        } else {
                            _Prsnt.HCursor[0] = _CursorPlot.CursorA.Local;
                        }
                        break;
                }
            };
            // Pressing A makes it the selected cursor, which UpDateCursorFocusId then draws as
            // Dash.
            _CursorPlot.CursorA.MouseDown += (object? sender, System.Drawing.PointF PointF) => {
                Program.Oscilloscope.Cursor.Current.SelectedIndex = 0;
            };
        }

        /// <summary>
        /// Mirrors InitCursorA for line B, which writes to slot 1 of the presenter cursors.
        /// </summary>
        private void InitCursorB() {
            _CursorPlot.CursorB.LineStyle = CursorLineStyle.Dashdot;
            _CursorPlot.CursorB.CursorIndex = 0;
            _CursorPlot.CursorB.MouseDownRegion = TouchRegion.Round;
            _CursorPlot.CursorB.MouseUpRegion = TouchRegion.Round;
            _CursorPlot.CursorB.Visibily = true;
            //拖动更新CursorB
            _CursorPlot.CursorB.Dragged += (object? sender, System.Drawing.PointF args) => {
                switch (_CursorPlot.MutiCursorPosition) {
                    case Veldrid.Common.Position.Left: case Veldrid.Common.Position.Right:
                        if (IsZoomMode) {
                            _Prsnt.VCursor[1] = _StartX + _CursorPlot.CursorB.Local * _ScaleX;
                            // With sync move on, B's drag also stores A's current position into
                            // slot 0. A's own handler has no such step.
                            if (Program.Oscilloscope.Cursor.IsSyncMove) {
                                _Prsnt.VCursor[0] = _StartX + _CursorPlot.CursorA.Local * _ScaleX;
                            }
                        } else {
                            _Prsnt.VCursor[1] = _CursorPlot.CursorB.Local;
                            if (Program.Oscilloscope.Cursor.IsSyncMove) {
                                _Prsnt.VCursor[0] = _CursorPlot.CursorA.Local;
                            }
                        }
                        break;
                    default:
                        if (IsZoomMode) {
                            // The same inverse mapping as for A, written as center plus scaled
                            // position.
                            _Prsnt.HCursor[1] = _CenterY + _CursorPlot.CursorB.Local * _ScaleY;
                            if (Program.Oscilloscope.Cursor.IsSyncMove) {
                                _Prsnt.HCursor[0] = _CenterY + _CursorPlot.CursorA.Local * _ScaleY;
                            }
                        } else {
                            _Prsnt.HCursor[1] = _CursorPlot.CursorB.Local;
                            if (Program.Oscilloscope.Cursor.IsSyncMove) {
                                _Prsnt.HCursor[0] = _CursorPlot.CursorA.Local;
                            }
                        }
                        break;
                }
            };
            // Pressing B selects index 1.
            _CursorPlot.CursorB.MouseDown += (object? sender, System.Drawing.PointF PointF) => {
                Program.Oscilloscope.Cursor.Current.SelectedIndex = 1;
            };
        }


        /// <summary>
        /// 初始化指示符图片
        /// </summary>
        private void InitCursorImages() {
            // All three image lists are emptied before rebuilding, so repeated calls do not stack
            // duplicates.
            _CursorPlot.CursorA.CursorImages.Clear();
            _CursorPlot.CursorB.CursorImages.Clear();
            _CursorPlot.ExtraImages.Clear();

            if (_CursorPlot == null)
                return;
            // Channels without a displayed presenter are collected and removed after the loop,
            // because removing from _Sources while enumerating it would throw.
            List<ChannelId> removeLis = new List<ChannelId>();
            //每条光标光标需要在加载两条
            foreach (var sId in _Sources) {
                
                //判断当光标对应通道不在展示区域,则成为了隐藏通道的附属光标，不需要加载指示符
                if (!(Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(
                    sId, out var chnlPrsnt)) {
                    removeLis.Add(sId);
                } else {
                    // Per source, A gets AV then AH and B gets BV then BH. Each line therefore
                    // holds two images per kept source in _Sources order, which is what the
                    // CursorIndex formula relies on. Colors are the channel color through
                    // GetBrightnessColor(0.2).
                    _CursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, chnlPrsnt!.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                    _CursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, chnlPrsnt!.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                    _CursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, chnlPrsnt!.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                    _CursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, chnlPrsnt!.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                }
            }
            // Two shared sync images, vertical then horizontal, both drawn in the VCursor color.
            _CursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());
            _CursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());
            // Pruning after the images are built keeps each remaining index in _Sources aligned
            // with its image pair.
            removeLis.ForEach(x => _Sources.Remove(x));
        }

        /// <summary>
        /// 创建光标对象
        /// </summary>
        private void CreatLine() {
            // Nothing is built without a presenter.
            if (_Prsnt == null)
                return;
            // The plot is built once: created on the control's Content, registered in its Cursors
            // list, then given images before the line setup, since every step dereferences
            // _CursorPlot.
            if (_CursorPlot == null) {
                _CursorPlot = new MutiCursorPlot(ScottPlotFormControl.Content);
                
                ScottPlotFormControl.Cursors.Add(_CursorPlot);
                InitCursorImages();
                InitCursorA();
                InitCursorB();
                // The connecting line takes A's color at build time. Later color changes only
                // touch the two lines.
                _CursorPlot.ConnectLineColor = _CursorPlot.CursorA.Color;
                _CursorPlot.MiddleText.Color = System.Drawing.Color.White;
                _CursorPlot.LeftText.Color = _CursorPlot.MiddleText.Color;
                _CursorPlot.RightText.Color = _CursorPlot.MiddleText.Color;
                // The readout boxes use white text on a near-black background.
                _CursorPlot.RightText.BackColor = _CursorPlot.LeftText.BackColor = 
                _CursorPlot.MiddleText.BackColor = System.Drawing.Color.FromArgb(6, 6, 6);
                _CursorPlot.FontName = "MiSans";
                _CursorPlot.FontSize = 12;
                _CursorPlot.MiddleText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Right;
                _CursorPlot.RightText.Horizontal = _CursorPlot.MiddleText.Horizontal =
                _CursorPlot.LeftText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Left;
                _CursorPlot.MiddleText.Vertical = _CursorPlot.RightText.Vertical =
                _CursorPlot.LeftText.Vertical = Veldrid.Common.VeldridRender.TextRender.VerticalAlignment.Top;
            }
            // Recording the type stops Update and ZoomUpdate from calling CreatLine again until
            // the presenter's type changes.
            if (_CursorType != _Prsnt.Type)
                _CursorType = _Prsnt.Type;
            // Orientation decides which presenter cursor the drag handlers write: Left means
            // VCursor and Top means HCursor. XY types keep the previous orientation.
            if (_Prsnt.Type == CursorType.Voltage) {//根据光标位置确定光标类型
                _CursorPlot.MutiCursorPosition = Veldrid.Common.Position.Left;
            }
            else if(_Prsnt.Type == CursorType.Time)
                _CursorPlot.MutiCursorPosition = Veldrid.Common.Position.Top;
            // Fills the readouts at once instead of waiting up to 500 ms for the timer.
            UpdateDataView();
        }

        /// <summary>
        /// Timer entry point: it forwards to the refresh below on the timer's thread.
        /// </summary>
        private void UpdateDataView(object? sender,System.Timers.ElapsedEventArgs e) {
            UpdateDataView();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdateDataView() {
            // Rebuilds the line colors and the three readout boxes from the presenter for the
            // current type. XY types produce no text.
            if (_CursorPlot == null) return ;
            switch (_Prsnt.Type){
                case CursorType.Time:
                    _CursorPlot.CursorA.Color = _Prsnt.HCursor.DrawColor;
                    _CursorPlot.CursorB.Color = _Prsnt.HCursor.DrawColor;
                    string t0str = HCursorToString(0, out var t0vle);
                    string t1str = HCursorToString(1, out var t1vle);
                    // Δy is the absolute difference of the two values, labelled with cursor 0's
                    // prefix and unit; e.g. 1.5 and 0.4 in the same prefix give 1.1.
                    string time = new Quantity((Math.Abs(t0vle.theDouble - t1vle.theDouble)), t0vle.theReFix, t0vle.unitString).ToString("##0.###", true);
                    if (_CursorPlot != null) {
                        _CursorPlot.MiddleText.Titles = new string[] { "Δy" };
                        _CursorPlot.MiddleText.Infos = new string[] { time };
                        _CursorPlot.LeftText.Titles = new string[] { "y" };
                        _CursorPlot.LeftText.Infos = new string[] { t0str };
                        _CursorPlot.RightText.Titles = new string[] { "y" };
                        _CursorPlot.RightText.Infos = new string[] { t1str };
                    }
                    break;
                case CursorType.Voltage:
                    _CursorPlot.CursorA.Color = _Prsnt.VCursor.DrawColor;
                    _CursorPlot.CursorB.Color = _Prsnt.VCursor.DrawColor;
                    // The first out parameter (position info) lands in the Y-named variable and
                    // the second (sample value) in the X-named one. So dx below is the position
                    // difference and dy the sample difference.
                    string v0str = VCursorToString(0,out var v0vleY,out var v0vleX);
                    string v1str = VCursorToString(1,out var v1vleY, out var v1vleX);
                    string dx = new Quantity((Math.Abs(v1vleY.theDouble - v0vleY.theDouble)), v0vleY.theReFix, v0vleY.unitString).ToString("##0.###", true);
                    string dy = new Quantity((Math.Abs(v1vleX.theDouble - v0vleX.theDouble)), v0vleX.theReFix, v0vleX.unitString).ToString("##0.###", true);
                    // The slope is the sample difference divided by the position difference, after
                    // converting the latter from cursor 0's prefix to Prefix.No. Its unit is
                    // written as sampleUnit/positionUnit. Equal positions make the divisor zero,
                    // which in double arithmetic gives infinity or NaN instead of throwing.
                    string slop = new Quantity(Math.Abs(v1vleX.theDouble - v0vleX.theDouble)/ Quantity.ConvertByPrefix(Math.Abs(v1vleY.theDouble - v0vleY.theDouble), v0vleY.theReFix, Prefix.No), v0vleX.theReFix, v0vleX.unitString + "/"+ v0vleY.unitString).ToString("##0.###", true);
                    // Stays empty when the format matches none of the cases, leaving the middle
                    // box without values.
                    string[] middle = new string[0];
                    switch (_Prsnt.VCursor.PosFormat) {
                        case CursorPosFormat.dx1dxdy:
                            // The reciprocal of the unprefixed position difference, labelled in
                            // Hz.
                            string t = new Quantity(1/ Quantity.ConvertByPrefix(Math.Abs(v1vleY.theDouble - v0vleY.theDouble), v0vleY.theReFix, Prefix.No), Prefix.No, "Hz").ToString("##0.###", true);
                            if (_CursorPlot != null) {
                                _CursorPlot.MiddleText.Titles = new string[] { "Δx", "Δy", "1/Δx", "Δy/Δx" };
                            }
                            middle = new string[] { dx, dy.Trim(), t, slop };
                            
                            break;
                        case CursorPosFormat.dx1dxdyx:
                            // The same reciprocal as above, with the unit string "s" and dy left
                            // untrimmed.
                            string t1 = new Quantity(1 / Quantity.ConvertByPrefix(Math.Abs(v1vleY.theDouble - v0vleY.theDouble), v0vleY.theReFix, Prefix.No), Prefix.No, "s").ToString("##0.###", true);
                            if (_CursorPlot != null) {
                                _CursorPlot.MiddleText.Titles = new string[] { "Δx", "Δy", "1/Δx", "Δy/Δx" };
                            }
                            middle = new string[] { dx, dy, t1, slop };
                            
                            break;
                        case CursorPosFormat.dxdyxydydx:
                            if (_CursorPlot != null) {
                                _CursorPlot.MiddleText.Titles = new string[] { "Δx", "Δy", "Δy/Δx" };
                            }
                            middle = new string[] { dx, dy, slop };
                            break;
                        case CursorPosFormat.dxdydxdy:
                            if (_CursorPlot != null) {
                                _CursorPlot.MiddleText.Titles = new string[] { "Δx", "Δy", "Δy/Δx" };
                            }
                            middle = new string[] { dx, dy, slop };
                            break;
                    }
                    if (_CursorPlot != null) {
                        _CursorPlot.LeftText.Titles = new string[] { "x", "y" };
                        _CursorPlot.RightText.Titles = new string[] { "x", "y" };
                        // Each side's text is "position, sample". Splitting on the comma yields
                        // two entries, and the second keeps its leading space.
                        _CursorPlot.LeftText.Infos = v0str.Split(',');
                        _CursorPlot.RightText.Infos = v1str.Split(',');
                        _CursorPlot.MiddleText.Infos = middle;
                    }
                    break;
                case CursorType.XYAB:
                    break;
                case CursorType.XYAOB:
                break;
            }
        }

        /// <summary>
        /// 纵向采样点转字符串
        /// </summary>
        /// <returns></returns>
        private string VCursorToString(int index,out (double theDouble, Prefix theReFix, string unitString) x,out (double theDouble, Prefix theReFix, string unitString) y) {
            (double A, Prefix reFixA, string unitA) = _Prsnt.VCursor.GetPosInfo(_Prsnt.VCursor[index].Value);
            // Builds "position, sample" for one vertical cursor: GetPosInfo gives the position
            // readout, and the first sample at that position gives the value. Both are returned as
            // tuples for the difference math.
            string t0str = new Quantity(A, reFixA, unitA).ToString("##0.###", true);
            x = (A, reFixA, unitA);
            (List<double> B, Prefix reFixB, string unitB) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value);
            // If no sample exists at the position, NaN is passed on and formatted instead of
            // failing on an empty list.
            double vleB = double.NaN;
            if (B.Any()) {
                vleB = B.First();
            }
            string t1str = new Quantity(vleB, reFixB, unitB).ToString("##0.###", true);
            y = (vleB, reFixB, unitB);
            return t0str + ", " + t1str;
        }

        /// <summary>
        /// 横向采样点转字符串
        /// </summary>
        /// <returns></returns>
        private string HCursorToString(int index,out (double theDouble, Prefix theReFix, string unitString) x) {
            (double A, Prefix reFixA, string unitA) = _Prsnt.HCursor.GetPosInfo(_Prsnt.HCursor[index].Value);
            // Horizontal cursors carry only a position value, so only one string and one tuple
            // come back.
            string t0str = new Quantity(A, reFixA, unitA).ToString("##0.###", true);
            x = (A, reFixA, unitA);
            return t0str;
        }


        /// <summary>
        /// XY模式光标采样点转字符串
        /// </summary>
        /// <returns></returns>
        private string XYCursorToString(ChannelId sx, ChannelId sy, int index,out (double, Prefix, string) x,out (double, Prefix, string) y) {
            (List<double> A, Prefix reFixA, string unitA) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value,sx);
            // Reads the first sample of channel sx and of channel sy at the same cursor position.
            // First() throws InvalidOperationException if either list is empty.
            string t0str = new Quantity(A.First(), reFixA, unitA).ToString("##0.###", true);
            (List<double> B, Prefix reFixB, string unitB) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value,sy);
            string t1str = new Quantity(B.First(), reFixB, unitB).ToString("##0.###", true);
            x = (A.First(), reFixA, unitA);
            y = (B.First(), reFixB, unitB);
            return t0str + ", "+t1str;
        }
    }
}
