/*
 * Keeps a two-line measurement cursor plottable on a ScottPlot form in step with a cursor
 * presenter: the vertical kind (CursorU) follows the presenter's VCursor and the horizontal kind
 * (CursorT) its HCursor. Assigning ScottPlotFormControl, or a change of the presenter's type seen
 * by Update or ZoomUpdate, rebuilds the plottable through CreatLine. The two update methods then
 * push colours, indicator bitmaps, visibility, line positions and the focused line into it, and
 * ZoomUpdate first maps positions into a zoomed window. Drag events on the plottable write
 * positions back into the presenter, undoing that mapping when CursorRet is set. While the cursor
 * is active, a half-second timer reformats the readout text from the presenter's positions and
 * sample data.
 */
using System.Collections.Concurrent;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using Prefix = GarviMex.Core.Tools.Prefix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace GarviMex.U2
{
    /// <summary>
    /// Holds at most one CursorPlot at a time in _CursorPlot, because every rebuild removes the
    /// previous one before adding the next. While _CursorPlot is null, the position, focus and
    /// hit-test methods do nothing or return false.
    /// </summary>
    public class CursorPlotController : IPlotController, IDisposable
    {
        /// <summary>
        /// Cursor type the current plottable was built for; Update and ZoomUpdate compare it with
        /// the presenter's type to decide whether to rebuild.
        /// </summary>
        private CursorType _CursorType;
        private CursorPlot _CursorPlot;
        private CursorPrsnt _Prsnt;
        private FormsPlot _ScottPlotFormControl;
        public PlotDrawType DrawType => PlotDrawType.Cursor;

        /// <summary>
        /// Reads the first flag of the plottable's visibility tuple, which Update sets true when
        /// the cursor is active and false otherwise; with no plottable built this dereferences null
        /// and throws.
        /// </summary>
        public bool Visible => _CursorPlot.Visiable.Item1;

        public bool IsMainForm { get; set; } = false;
        /// <summary>
        /// ZoomUpdate sets this true while an active cursor is shown in the zoomed view and false
        /// when it hides it there; the drag handlers read it to choose between raw and zoom-mapped
        /// positions.
        /// </summary>
        public bool CursorRet { get; set; } = false;

        /// <summary>
        /// Shift given to cursor A when cursor B is dragged in sync-move mode; it is read only
        /// right after it is computed in the drag handlers.
        /// </summary>
        private double _DeltaB;
        /// <summary>
        /// Hit tolerance in pixels for the cursor-area tests; a point counts as on a line only when
        /// it is strictly less than this far away.
        /// </summary>
        private const Int32 _AreaTouchExpand = 20;
        private Int32 _ZIndex;
        /// <summary>
        /// Can only be set from outside; the value is stored and passed on to the plottable only if
        /// one already exists at that moment.
        /// </summary>
        public Int32 ZIndex
        {
            private get => _ZIndex;
            set
            {
                _ZIndex = value;
                if (_CursorPlot != null)
                {
                    _CursorPlot.ZIndex = value;
                }
            }
        }

        public FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                // From here on, Elapsed events from the timer are raised on this control's thread.
                // The plottable is then rebuilt on the new control, which needs the presenter
                // already set, or CreatLine returns without building.
                TmUpdate.SynchronizingObject = value;

                CreatLine();
            }
        }

        /// <summary>
        /// Channels that currently have a plot; the cursor shows only while its source channel is a
        /// key here.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;

        private readonly IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory(ChannelId.F1, ChannelId.F1);
        /// <summary>
        /// Cache of cursor A indicator bitmaps keyed by source channel, so that each source's
        /// bitmap is built once per cursor type; Update and ZoomUpdate clear it on a type change
        /// because the icon kinds differ between vertical and horizontal cursors.
        /// </summary>
        private readonly Dictionary<ChannelId, System.Drawing.Bitmap> _ImgADictionary = new Dictionary<ChannelId, System.Drawing.Bitmap>();
        /// <summary>
        /// Cache of cursor B indicator bitmaps, kept and cleared exactly like the cursor A cache
        /// above.
        /// </summary>
        private readonly Dictionary<ChannelId, System.Drawing.Bitmap> _ImgBDictionary = new Dictionary<ChannelId, System.Drawing.Bitmap>();

        /// <summary>
        /// The timer is wired here but not started; Update or ZoomUpdate start it once the cursor
        /// is active. TmUpdate has a field initializer, so it already exists when this body runs
        /// even though it is declared further down.
        /// </summary>
        public CursorPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, CursorPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;

            // Elapsed is marshalled to the plot control's thread through SynchronizingObject, so
            // UpdateDataView runs on the UI thread once the control is set.
            TmUpdate.Elapsed += TmUpdate_Elapsed;
            // AutoReset keeps the 500 ms timer repeating until Stop is called.
            TmUpdate.AutoReset = true;
        }

        #region property

        #endregion

        #region method

        private void TmUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateDataView();
        }

        /// <summary>
        /// 创建光标，暂不使用，改用Update进行创建
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public bool Add(ChannelId channelId)
        {
            return false;
        }

        /// <summary>
        /// 光标是否已经存在
        /// </summary>
        /// <returns></returns>
        public bool IsExistWave()
        {
            return false;
        }

        /// <summary>
        /// 移除光标
        /// </summary>
        /// <param name="channelId"></param>
        public void Remove(ChannelId channelId)
        {
            // The channel argument is ignored: the whole cursor plottable is removed, whatever
            // channel is passed.
            Remove();
        }

        /// <summary>
        /// 更新光标显示
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        public void Update(ChannelId curFigureFocusId)
        {
            // A type change rebuilds the plottable and drops both cached bitmap sets, since cursor
            // A/B icons are vertical for CursorU and horizontal for CursorT.
            if (_CursorType != _Prsnt.Type)
            {
                CreatLine();

                _ImgADictionary.Clear();
                _ImgBDictionary.Clear();
            }

            if (_PlotBaseDictionary != null && _Prsnt != null)
            {
                CursorBarPrsnt cursorBarPrsnt = null;

                // CursorU reads the vertical cursor pair and CursorT the horizontal one; any other
                // type leaves cursorBarPrsnt null, so visibility and the timer are left as they
                // were.
                if (_Prsnt.Type == CursorType.CursorU)
                {
                    cursorBarPrsnt = _Prsnt.VCursor;
                }
                else if (_Prsnt.Type == CursorType.CursorT)
                {
                    cursorBarPrsnt = _Prsnt.HCursor;
                }

                if (cursorBarPrsnt != null)
                {
                    // The cursor is shown only when the presenter is active and its source channel
                    // has a plot; otherwise it is hidden and the readout timer stops.
                    if (_PlotBaseDictionary.ContainsKey(cursorBarPrsnt.Source) && _Prsnt.Active == true)
                    {
                        TmUpdate.Start();

                        // Indicator bitmaps are built only the first time a source is seen, so the
                        // two dictionary lookups further down always find an entry.
                        if (_ImgADictionary.ContainsKey(cursorBarPrsnt.Source) == false)
                        {
                            CursorIconKind cursorIconKind = _Prsnt.Type == CursorType.CursorU ? CursorIconKind.CursorAV : CursorIconKind.CursorAH;

                            System.Drawing.Bitmap img = indicatorImgFactory.GetCursorImg(cursorIconKind, cursorBarPrsnt.DrawColor, true);

                            _ImgADictionary.Add(cursorBarPrsnt.Source, img);
                        }

                        if (_ImgBDictionary.ContainsKey(cursorBarPrsnt.Source) == false)
                        {
                            CursorIconKind cursorIconKind = _Prsnt.Type == CursorType.CursorU ? CursorIconKind.CursorBV : CursorIconKind.CursorBH;

                            System.Drawing.Bitmap img = indicatorImgFactory.GetCursorImg(cursorIconKind, cursorBarPrsnt.DrawColor, true);

                            _ImgBDictionary.Add(cursorBarPrsnt.Source, img);
                        }

                        if (_CursorPlot != null)
                        {
                            _CursorPlot.Colors = (cursorBarPrsnt.DrawColor, null, null);
                            // All four display flags are turned on together and the fifth follows
                            // the global sync-move setting; in zoom mode ZoomUpdatePosIndex
                            // instead sets the third and fourth flags per line.
                            _CursorPlot.Visiable = (true, true, true, true, Program.Oscilloscope.Cursor.IsSyncMove);
                            _CursorPlot.IndicationAreaBmps = (_ImgADictionary[cursorBarPrsnt.Source], _ImgBDictionary[cursorBarPrsnt.Source]);
                        }
                    }
                    else
                    {
                        if (_CursorPlot != null)
                        {
                            _CursorPlot.Visiable = (false, false, false, false, false);
                        }

                        TmUpdate.Stop();
                    }
                }
            }

            // Positions and focus are refreshed even when the cursor was just hidden, whereas
            // ZoomUpdate returns early in that case.
            UpdatePosIndex();//更新位置信息

            UpDateCursorFocusId();
        }


        /// <summary>
        /// Last zoom window received by ZoomUpdate: centre and scale per axis, plus the derived
        /// start and end in presenter coordinates. The drag handlers and ZoomUpdatePosIndex use
        /// these to map between presenter and zoomed coordinates.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;
        private double _StartX = 0;
        private double _EndX = 0;
        private double _StartY = 0;
        private double _EndY = 0;

        /// <summary>
        /// 更新光标显示
        /// </summary>
        /// <param name="curFigureFocusId"></param>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY)
        {
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            // The X window spans scaleX times MAX_XPOS_IDX and is centred on centerX, so a scale
            // of 0.5 halves that span around the centre.
            _StartX = _CenterX - _ScaleX * Constants.MAX_XPOS_IDX / 2;
            _EndX = centerX + scaleX * Constants.MAX_XPOS_IDX / 2;

            // The Y window spans scaleY times the visible vertical divisions times the index count
            // per division, centred on centerY.
            _StartY = centerY - scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2;
            _EndY = centerY + scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2;

            if (_CursorType != _Prsnt.Type)
            {
                CreatLine();

                _ImgADictionary.Clear();
                _ImgBDictionary.Clear();
            }

            if (_PlotBaseDictionary != null && _Prsnt != null)
            {
                CursorBarPrsnt cursorBarPrsnt = null;

                if (_Prsnt.Type == CursorType.CursorU)
                {
                    cursorBarPrsnt = _Prsnt.VCursor;
                }
                else if (_Prsnt.Type == CursorType.CursorT)
                {
                    cursorBarPrsnt = _Prsnt.HCursor;
                }

                if (cursorBarPrsnt != null)
                {
                    // Unlike Update, this branch does not switch visibility on; ZoomUpdatePosIndex
                    // sets it per line from the window test.
                    if (_PlotBaseDictionary.ContainsKey(cursorBarPrsnt.Source) && _Prsnt.Active == true)
                    {
                        // Tells the drag handlers that the plottable now holds zoom-mapped
                        // positions.
                        CursorRet = true;
                        TmUpdate.Start();

                        if (_ImgADictionary.ContainsKey(cursorBarPrsnt.Source) == false)
                        {
                            CursorIconKind cursorIconKind = _Prsnt.Type == CursorType.CursorU ? CursorIconKind.CursorAV : CursorIconKind.CursorAH;

                            System.Drawing.Bitmap img = indicatorImgFactory.GetCursorImg(cursorIconKind, cursorBarPrsnt.DrawColor, true);

                            _ImgADictionary.Add(cursorBarPrsnt.Source, img);
                        }

                        if (_ImgBDictionary.ContainsKey(cursorBarPrsnt.Source) == false)
                        {
                            CursorIconKind cursorIconKind = _Prsnt.Type == CursorType.CursorU ? CursorIconKind.CursorBV : CursorIconKind.CursorBH;

                            System.Drawing.Bitmap img = indicatorImgFactory.GetCursorImg(cursorIconKind, cursorBarPrsnt.DrawColor, true);

                            _ImgBDictionary.Add(cursorBarPrsnt.Source, img);
                        }

                        if (_CursorPlot != null)
                        {
                            _CursorPlot.Colors = (cursorBarPrsnt.DrawColor, null, null);
                            _CursorPlot.IndicationAreaBmps = (_ImgADictionary[cursorBarPrsnt.Source], _ImgBDictionary[cursorBarPrsnt.Source]);
                        }
                    }
                    else
                    {
                        // Hides the cursor, stops the timer and clears CursorRet, then skips the
                        // position and focus refresh entirely.
                        if (_CursorPlot != null)
                        {
                            _CursorPlot.Visiable = (false, false, false, false, false);
                        }

                        TmUpdate.Stop();

                        CursorRet = false;
                        return;
                    }
                }
            }

            ZoomUpdatePosIndex();//更新位置信息

            UpDateCursorFocusId();
        }

        public void Dispose()
        {
            // Removes the plottable before detaching the timer handler; Remove needs
            // ScottPlotFormControl to be set whenever a plottable exists.
            Remove();

            if (TmUpdate != null)
            {
                TmUpdate.Elapsed -= TmUpdate_Elapsed;
                TmUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// 移除光标图形
        /// </summary>
        private void Remove()
        {
            if (_CursorPlot != null)
            {
                // Clearing the reference afterwards makes later calls do nothing, including
                // Dispose after Remove(ChannelId).
                ScottPlotFormControl.Plot.Remove(_CursorPlot);
                _CursorPlot = null;
            }
        }

        /// <summary>
        /// Hit-tests in pixels against the presenter's stored positions, so it matches the drawn
        /// lines only while they show unzoomed positions. Only X matters for CursorU and only Y for
        /// CursorT; for example, a line at pixel 100 accepts X from 81 to 119.
        /// </summary>
        public bool IsInCursorArea(int X, int Y)
        {
            if (_CursorPlot == null) return false;

            if (_Prsnt == null) return false;

            // Any cursor type other than CursorU or CursorT falls through to false.
            switch (_Prsnt.Type)
            {
                case CursorType.CursorU:
                    {
                        float x1 = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel((double)_Prsnt.VCursor[0].Value);
                        float x2 = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel((double)_Prsnt.VCursor[1].Value);
                        if (Math.Abs(x1 - X) < _AreaTouchExpand || Math.Abs(x2 - X) < _AreaTouchExpand)
                        {
                            return true;
                        }
                    }
                    break;
                case CursorType.CursorT:
                    {
                        float y1 = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((double)_Prsnt.HCursor[0].Value);
                        float y2 = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((double)_Prsnt.HCursor[1].Value);
                        if (Math.Abs(y1 - Y) < _AreaTouchExpand || Math.Abs(y2 - Y) < _AreaTouchExpand)
                        {
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Same test as IsInCursorArea, but the positions come from the plottable itself, which
        /// after ZoomUpdatePosIndex holds zoom-mapped values rather than the presenter's.
        /// </summary>
        public bool IsZoomInCursorArea(int X, int Y)
        {
            if (_CursorPlot == null)
            {
                return false;
            }

            if (_Prsnt == null)
            {
                return false;
            }

            switch (_Prsnt.Type)
            {
                case CursorType.CursorU:

                    {
                        float x1 = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel((double)_CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA));
                        float x2 = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel((double)_CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB));
                        if (Math.Abs(x1 - X) < _AreaTouchExpand || Math.Abs(x2 - X) < _AreaTouchExpand)
                        {
                            return true;
                        }
                    }
                    break;
                case CursorType.CursorT:
                    {
                        float y1 = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((double)_CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA));
                        float y2 = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((double)_CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB));
                        if (Math.Abs(y1 - Y) < _AreaTouchExpand || Math.Abs(y2 - Y) < _AreaTouchExpand)
                        {
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// 更新光标位置信息
        /// </summary>
        private void UpdatePosIndex()
        {
            if (_Prsnt == null)
            {
                return;
            }

            if (_CursorPlot == null)
            {
                return;
            }

            // Horizontal cursors carry no sample values, so both sample arrays are empty
            // two-element arrays; vertical cursors pass the first waveform sample at each cursor,
            // repeated in both slots of its array.
            if (_Prsnt.Type == CursorType.CursorT)
            {
                _CursorPlot.LinePositions = (_Prsnt.HCursor[0].Value, _Prsnt.HCursor[1].Value, new double[2], new double[2]);
            }
            else
            {
                _CursorPlot.LinePositions = (_Prsnt.VCursor[0].Value,
                          _Prsnt.VCursor[1].Value,
                          new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value), _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value) },
                          new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value), _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value) });
            }
        }

        /// <summary>
        /// 光标缩放下  更新光标位置信息
        /// </summary>
        private void ZoomUpdatePosIndex()
        {
            bool displayCursorA = true;
            bool displayCursorB = true;

            if (_Prsnt == null)
            {
                return;
            }

            if (_CursorPlot == null)
            {
                return;
            }

            if (_Prsnt.Type == CursorType.CursorT)
            {
                // Horizontal positions map to zoomed coordinates as (value - _CenterY) / _ScaleY,
                // the inverse of the drag handler's position * _ScaleY + _CenterY. For example,
                // value 300 with centre 200 and scale 0.5 gives 200, and 200 * 0.5 + 200 returns
                // 300.
                _CursorPlot.LinePositions = ((_Prsnt.HCursor[0].Value - _CenterY) / _ScaleY,
                          (_Prsnt.HCursor[1].Value - _CenterY) / _ScaleY,
                          new double[2], new double[2]);

                // A line outside the zoom window keeps its mapped position but has its display
                // flag cleared; the bounds are inclusive, so a value equal to _StartY or _EndY
                // still shows.
                if (_Prsnt.HCursor[0].Value < _StartY || _Prsnt.HCursor[0].Value > _EndY)
                {
                    displayCursorA = false;
                }

                if (_Prsnt.HCursor[1].Value < _StartY || _Prsnt.HCursor[1].Value > _EndY)
                {
                    displayCursorB = false;
                }
            }
            else
            {
                // Vertical positions are measured from the window start as (value - _StartX) /
                // _ScaleX. For example, _StartX 250, _ScaleX 0.5 and a cursor at 300 give 100, and
                // the drag handler maps 100 back to 100 * 0.5 + 250 = 300. Sample values are only
                // divided by _ScaleY, with no centre offset.
                _CursorPlot.LinePositions = ((_Prsnt.VCursor[0].Value - _StartX) / _ScaleX,
                          (_Prsnt.VCursor[1].Value - _StartX) / _ScaleX,
                          new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value) / _ScaleY, _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value) / _ScaleY },
                          new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value) / _ScaleY, _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value) / _ScaleY });

                if (_Prsnt.VCursor[0].Value < _StartX || _Prsnt.VCursor[0].Value > _EndX)
                {
                    displayCursorA = false;
                }

                if (_Prsnt.VCursor[1].Value < _StartX || _Prsnt.VCursor[1].Value > _EndX)
                {
                    displayCursorB = false;
                }
            }

            // The first two flags are set true unconditionally here, so in zoom mode the cursor
            // shows whenever ZoomUpdate gets this far.
            _CursorPlot.Visiable = (true, true, displayCursorA, displayCursorB, Program.Oscilloscope.Cursor.IsSyncMove);
        }

        private void UpDateCursorFocusId()
        {
            if (_Prsnt == null)
            {
                return;
            }

            if (_CursorPlot == null)
            {
                return;
            }

            // The global selection index and the plottable's line focus are kept in step both
            // ways, since OnCursorIDChanged in CreatLine writes 0, 1 or -1 back for A, B or All.
            // The focused line is drawn solid and the other dashed; with All both are dashed, and
            // any other index leaves focus and styles unchanged.
            int cursorType = Program.Oscilloscope.Cursor.Current.SelectedIndex;

            switch (cursorType)
            {
                case 0:
                    _CursorPlot.lineFocus = CursorPlot.LineFocus.CursorA;
                    _CursorPlot.LineStyles = (LineStyle.Solid, LineStyle.Dash);
                    break;
                case 1:
                    _CursorPlot.lineFocus = CursorPlot.LineFocus.CursorB;
                    _CursorPlot.LineStyles = (LineStyle.Dash, LineStyle.Solid);
                    break;
                case -1:
                    _CursorPlot.lineFocus = CursorPlot.LineFocus.All;
                    _CursorPlot.LineStyles = (LineStyle.Dash, LineStyle.Dash);
                    break;
            }
        }

        private void CreatLine()
        {
            if (_Prsnt == null)
            {
                return;
            }

            // Recorded before anything else, so the type check in Update and ZoomUpdate stops
            // triggering rebuilds, even for a type that gets no plottable.
            _CursorType = _Prsnt.Type;

            // Drops the old plottable, together with the handlers attached to it, before a new one
            // is added.
            Remove();

            // Only CursorU and CursorT build a plottable; for any other type _CursorPlot stays
            // null after Remove.
            if (_Prsnt.Type == CursorType.CursorU)
            {
                PlotDimensions d = _ScottPlotFormControl.Plot.GetSettings(showWarnings: true).GetPlotDimensions(0, 0, 1);
                _CursorPlot = _ScottPlotFormControl.Plot.AddCursorPlot(d, false);

                // The initial indicator bitmaps use the draw colour adjusted by -0.2 and the body
                // colours use it adjusted by 0.5; once the cursor is active, Update sets the first
                // colour and the indicator bitmaps from the plain draw colour.
                _CursorPlot.IndicationAreaBmps = (indicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, ExtensionGDI.GetBrightnessColor(_Prsnt.VCursor.DrawColor, -0.2), true), indicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, ExtensionGDI.GetBrightnessColor(_Prsnt.VCursor.DrawColor, -0.2), true));
                _CursorPlot.IndicationAreaLockBmp = indicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, _Prsnt.VCursor.DrawColor, true);

                _CursorPlot.LineStyles = (LineStyle.Dash, LineStyle.Dash);
                _CursorPlot.TextBackgroundColor = System.Drawing.Color.FromArgb(40, 40, 40);
                // These labels and data names are replaced by UpdateDataView, which runs at the
                // end of CreatLine.
                _CursorPlot.TextLables = ("left", "Center", new string[] { "right" });

                _CursorPlot.DataName = new string[] { "Δy" };
                _CursorPlot.Colors = (ExtensionGDI.GetBrightnessColor(_Prsnt.VCursor.DrawColor, 0.5), ExtensionGDI.GetBrightnessColor(_Prsnt.VCursor.DrawColor, 0.5), System.Drawing.Color.Black);
                _CursorPlot.LinePositions = (_Prsnt.VCursor[0].Value,
                           _Prsnt.VCursor[1].Value,
                           new double[2],
                           new double[2]);

                _CursorPlot.Visiable = (true, true, true, true, _Prsnt.IsSyncMove);

                // Writes the dragged line back to the presenter, either directly when CursorRet is
                // false or, when it is true, mapped from zoomed to presenter coordinates as
                // position * _ScaleX + _StartX.
                _CursorPlot.Dragged += (s, e) =>
                {
                    // Dragging A moves only A, even in sync-move mode.
                    if (_CursorPlot.lineFocus == CursorPlot.LineFocus.CursorA)
                    {
                        if (CursorRet == true)
                        {
                            _Prsnt.VCursor[0] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA) * _ScaleX + _StartX;
                        }
                        else
                        {
                            _Prsnt.VCursor[0] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA);
                        }
                    }
                    else if (_CursorPlot.lineFocus == CursorPlot.LineFocus.CursorB)
                    {
                        if (CursorRet == true)
                        {
                            // In sync-move mode the shift of B is measured against B's old
                            // presenter value before B is overwritten, then added to A so that the
                            // pair moves together. For example, B moving from 40 to 55 gives
                            // _DeltaB 15, and A goes from 10 to 25.
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _DeltaB = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) * _ScaleX + _StartX - _Prsnt.VCursor[1].Value;
                                _Prsnt.VCursor[0] = _Prsnt.VCursor[0] + _DeltaB;
                            }

                            _Prsnt.VCursor[1] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) * _ScaleX + _StartX;
                        }
                        else
                        {
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _DeltaB = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) - _Prsnt.VCursor[1].Value;
                                _Prsnt.VCursor[0] = _Prsnt.VCursor[0] + _DeltaB;
                            }

                            _Prsnt.VCursor[1] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB);
                        }
                    }
                    else if (_CursorPlot.lineFocus == CursorPlot.LineFocus.All)
                    {
                        // nothing
                    }
                };

                // Reports the plottable's focus change to the global cursor selection, the reverse
                // of the mapping in UpDateCursorFocusId.
                _CursorPlot.OnCursorIDChanged += (lineFocus) =>
                {
                    switch (lineFocus)
                    {
                        case CursorPlot.LineFocus.CursorA:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = 0;
                            break;
                        case CursorPlot.LineFocus.CursorB:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = 1;
                            break;
                        case CursorPlot.LineFocus.All:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = -1;
                            break;
                    }
                };

            }
            else if (_Prsnt.Type == CursorType.CursorT)
            {
                PlotDimensions d = _ScottPlotFormControl.Plot.GetSettings(showWarnings: true).GetPlotDimensions(0, 0, 1);
                _CursorPlot = _ScottPlotFormControl.Plot.AddCursorPlot(d, true);

                _CursorPlot.LineStyles = (LineStyle.Dash, LineStyle.Dash);
                _CursorPlot.IndicationAreaBmps = (indicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, ExtensionGDI.GetBrightnessColor(_Prsnt.HCursor.DrawColor, -0.2), true), indicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, ExtensionGDI.GetBrightnessColor(_Prsnt.HCursor.DrawColor, -0.2), true));
                _CursorPlot.IndicationAreaLockBmp = indicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, _Prsnt.VCursor.DrawColor, true);
                _CursorPlot.TextBackgroundColor = System.Drawing.Color.FromArgb(40, 40, 40);
                _CursorPlot.TextLables = ("left", "Center", new string[] { "right" });

                // Horizontal cursors start with four data names; UpdateDataView replaces them with
                // the single Δy name.
                _CursorPlot.DataName = new string[] { "Δx", "Δy", "1/Δx", "Δy/Δx" };
                _CursorPlot.Colors = (ExtensionGDI.GetBrightnessColor(_Prsnt.HCursor.DrawColor, 0.5), ExtensionGDI.GetBrightnessColor(_Prsnt.HCursor.DrawColor, 0.5), System.Drawing.Color.Black);
                _CursorPlot.LinePositions = (_Prsnt.HCursor[0].Value,
                           _Prsnt.HCursor[1].Value,
                           new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value), _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0].Value) },
                           new double[] { _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value), _Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1].Value) });

                _CursorPlot.Visiable = (true, true, true, true, _Prsnt.IsSyncMove);
            

                // Same write-back as the vertical handler, but in zoom mode the mapping is
                // position * _ScaleY + _CenterY, matching the centre-based horizontal transform in
                // ZoomUpdatePosIndex.
                _CursorPlot.Dragged += (s, e) =>
                {
                    if (_CursorPlot.lineFocus == CursorPlot.LineFocus.CursorA)
                    {
                        if (CursorRet == true)
                        {
                            _Prsnt.HCursor[0] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA) * _ScaleY + _CenterY;
                        }
                        else
                        {                           
                            _Prsnt.HCursor[0] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorA);
                        }
                    }
                    else if (_CursorPlot.lineFocus == CursorPlot.LineFocus.CursorB)
                    {
                        if (CursorRet == true)
                        {
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _DeltaB = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) * _ScaleY + _CenterY - _Prsnt.HCursor[1].Value;
                                _Prsnt.HCursor[0] = _Prsnt.HCursor[0] + _DeltaB;
                            }

                            _Prsnt.HCursor[1] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) * _ScaleY + _CenterY;
                        }
                        else
                        {
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _DeltaB = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB) - _Prsnt.HCursor[1].Value;
                                _Prsnt.HCursor[0] = _Prsnt.HCursor[0] + _DeltaB;
                            }

                            _Prsnt.HCursor[1] = _CursorPlot.GetPosition(CursorPlot.LineFocus.CursorB);
                        }
                    }
                    else if (_CursorPlot.lineFocus == CursorPlot.LineFocus.All)
                    {
                        // nothing
                    }
                };

                _CursorPlot.OnCursorIDChanged += (lineFocus) =>
                {
                    switch (lineFocus)
                    {
                        case CursorPlot.LineFocus.CursorA:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = 0;
                            break;
                        case CursorPlot.LineFocus.CursorB:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = 1;
                            break;
                        case CursorPlot.LineFocus.All:
                            Program.Oscilloscope.Cursor.Current.SelectedIndex = -1;
                            break;
                    }
                };
            }
            else
            {

            }
            // Fills the readout at once instead of waiting up to 500 ms for the timer; this also
            // runs when no plottable was built, and the label writes inside check for null.
            UpdateDataView();
        }
        #endregion

        #region 测量数据显示处理

        private void UpdateDataView(object sender, ElapsedEventArgs e)
        {
            UpdateDataView();
        }

        /// <summary>
        /// Fires every 500 ms while started; Update and ZoomUpdate start and stop it according to
        /// whether the cursor is active.
        /// </summary>
        private readonly System.Timers.Timer TmUpdate = new System.Timers.Timer(500);

        private void UpdateDataView()
        {
            switch (_Prsnt.Type)
            {
                case CursorType.CursorT:
                    {
                        string HCursorA = HCursorToString(0, out var a);
                        string HCursorB = HCursorToString(1, out var b);
                        // The difference is labelled with cursor A's prefix and unit. For example,
                        // A at 1.5 and B at 0.5 with the same prefix give |0.5 - 1.5| = 1,
                        // formatted with the pattern ##0.###.
                        string deltaH = new Quantity(Math.Abs(b.Item1 - a.Item1), a.Item2, a.Item3).ToString("##0.###", true);

                        if (_CursorPlot != null)
                        {
                            _CursorPlot.DataName = new string[] { "Δy" };
                            _CursorPlot.TextLables = ("y：" + HCursorA, "y：" + HCursorB, new string[] { "：" + deltaH });
                        }
                    }
                    break;
                case CursorType.CursorU:
                    {
                        // Each call returns "x, y" text for one cursor and gives its position and
                        // first sample as (value, prefix, unit) tuples: a and b hold the
                        // positions, c and d the samples.
                        string x = VCursorToString(0, out var a, out var c);
                        string y = VCursorToString(1, out var b, out var d);
                        string deltaX = new Quantity(Math.Abs(b.Item1 - a.Item1), a.Item2, a.Item3).ToString("##0.###", true);
                        string deltaY = new Quantity(Math.Abs(d.Item1 - c.Item1), c.Item2, c.Item3).ToString("##0.###", true);
                        // The slope divides |Δy| by Δx after converting Δx from cursor A's prefix
                        // to Prefix.UK, and its unit is the sample unit over the position unit. A
                        // zero Δx gives a double division by zero, which yields infinity or NaN
                        // rather than an exception.
                        string deltaK = new Quantity(Math.Abs(d.Item1 - c.Item1) / Quantity.ConvertByPrefix(Math.Abs(b.Item1 - a.Item1), a.Item2, Prefix.UK), c.Item2, c.Item3 + "/" + a.Item3).ToString("##0.###", true);

                        string[] labels = Array.Empty<string>();

                        // Analog sources get a set of readouts chosen by the position format: four
                        // values for Freq and Time, three for X and Y, and none for NonePos, which
                        // also leaves the data names unchanged.
                        if (_Prsnt.VCursor.Source.IsAnalog())
                        {
                            switch (_Prsnt.VCursor.PosFormat)
                            {
                                case CursorPosFormat.Freq:
                                    {
                                        // The reciprocal of Δx, after the same prefix conversion
                                        // to Prefix.UK, is shown with unit Hz.
                                        string deltaF = new Quantity(1 / Quantity.ConvertByPrefix(Math.Abs(b.Item1 - a.Item1), a.Item2, Prefix.UK), Prefix.UK, "Hz").ToString("##0.###", true);

                                        if (_CursorPlot != null)
                                        {
                                            _CursorPlot.DataName = new string[] { "Δx", "Δy", "1/Δx", "Δy/Δx" };
                                        }
                                        labels = new string[] { "：" + deltaX, "：" + deltaY.Trim(), "：" + deltaF, "：" + deltaK };

                                        break;
                                    }
                                case CursorPosFormat.Time:
                                    {
                                        // Same reciprocal of Δx as the Freq case, shown with unit
                                        // s.
                                        string deltaT = new Quantity(1 / Quantity.ConvertByPrefix(Math.Abs(b.Item1 - a.Item1), a.Item2, Prefix.UK), Prefix.UK, "s").ToString("##0.###", true);

                                        if (_CursorPlot != null)
                                        {
                                            _CursorPlot.DataName = new string[] { "Δx", "Δy", "1/Δx", "Δy/Δx" };
                                        }
                                        labels = new string[] { "：" + deltaX, "：" + deltaY, "：" + deltaT, "：" + deltaK };

                                        break;
                                    }
                                case CursorPosFormat.X:
                                    {
                                        if (_CursorPlot != null)
                                        {
                                            _CursorPlot.DataName = new string[] { "Δx", "Δy", "Δy/Δx" };
                                        }

                                        labels = new string[] { "：" + deltaX, "：" + deltaY, "：" + deltaK };

                                        break;
                                    }
                                case CursorPosFormat.Y:
                                    {
                                        if (_CursorPlot != null)
                                        {
                                            _CursorPlot.DataName = new string[] { "Δx", "Δy", "Δy/Δx" };
                                        }

                                        labels = new string[] { "：" + deltaX, "：" + deltaY, "：" + deltaK };

                                        break;
                                    }
                                case CursorPosFormat.NonePos:
                                    {
                                        break;
                                    }
                            }

                            if (_CursorPlot != null)
                            {
                                // Splits each cursor's text on the comma that VCursorToString
                                // places between position and sample, and shows the two parts on
                                // separate lines.
                                _CursorPlot.TextLables = ("x：" + x.Split(',')[0].Trim() + "\r\ny：" + x.Split(',')[1].Trim(), "x：" + y.Split(',')[0].Trim() + "\r\ny：" + y.Split(',')[1].Trim(), labels);
                            }
                        }
                        else if (_Prsnt.VCursor.Source.IsMath())
                        {
                            // Math sources show only Δx and Δy, whatever the position format.
                            if (_CursorPlot != null)
                            {
                                labels = new string[] { "：" + deltaX, "：" + deltaY };
                                _CursorPlot.DataName = new string[] { "Δx", "Δy" };
                                _CursorPlot.TextLables = ("x：" + x.Split(',')[0].Trim() + "\r\ny：" + x.Split(',')[1].Trim(), "x：" + y.Split(',')[0].Trim() + "\r\ny：" + y.Split(',')[1].Trim(), labels);
                            }
                        }
                    }
                    break;
                // XY cursors produce no readout here.
                case CursorType.CursorXY:
                    break;
            }
        }


        /// <summary>
        /// 垂直光标
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private string VCursorToString(int index, out (double Value, Prefix Prefix, string Unit) x, out (double Value, Prefix Prefix, string Unit) y)
        {
            ///垂直光标显示对应的测量的参数信息
            (double val, Prefix pre, string unit) info1 = _Prsnt.VCursor.GetPosInfo(_Prsnt.VCursor[index].Value);

            double posX = info1.val;
            Prefix prefX = info1.pre;
            string unitX = info1.unit;

            string x1 = new Quantity(posX, prefX, unitX).ToString("##0.###", true);

            x = new(posX, prefX, unitX);
            //测量光标A测量对应波形的值信息
            var s = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value);

            List<double> posY = s.Item1;
            Prefix prefY = s.Item2;
            string unitY = s.Item3;

            double peak = double.NaN;
            // An empty sample list leaves the value NaN instead of throwing, so the readout still
            // formats.
            if (posY.Any())
            {
                peak = posY.First();
            }

            string y1 = new Quantity(peak, prefY, unitY).ToString("##0.###", true);

            y = new(peak, prefY, unitY);

            // UpdateDataView splits on this ", " joiner to put position and sample on separate
            // lines.
            return x1 + ", " + y1;
        }

        /// <summary>
        /// 水平光标
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x1"></param>
        /// <returns></returns>
        private string HCursorToString(int index, out (double Value, Prefix Prefix, string Unit) x1)
        {
            (double val, Prefix pre, string unit) info1 = _Prsnt.HCursor.GetPosInfo(_Prsnt.HCursor[index].Value);

            double posX = info1.val;
            Prefix prefX = info1.pre;
            string unitX = info1.unit;

            string x = new Quantity(posX, prefX, unitX).ToString("##0.###", true);

            x1 = new(posX, prefX, unitX);

            // Returns an empty string if the formatted text is null.
            return x ?? "";
        }

        /// <summary>
        /// XY光标
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private string XYCursorToString(ChannelId sx, ChannelId sy, int index, out (double Value, Prefix Prefix, string Unit) x, out (double Value, Prefix Prefix, string Unit) y)
        {
            //测量光标A测量对应波形的值信息
            var s = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value, sx);

            List<double> posY = s.Item1;
            Prefix prefY = s.Item2;
            string unitY = s.Item3;

            // Unlike VCursorToString, an empty sample list here makes First throw
            // InvalidOperationException.
            string strX = new Quantity(posY.First(), prefY, unitY).ToString("##0.###", true);

            // The same cursor position is sampled on a second channel, sy, to give the second
            // coordinate.
            var s1 = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value, sy);

            List<double> posR = s1.Item1;
            Prefix prefR = s1.Item2;
            string unitR = s1.Item3;

            string strR = new Quantity(posR.First(), prefR, unitR).ToString("##0.###", true);

            x = new(posY.First(), prefY, unitY);
            y = new(posR.First(), prefR, unitR);

            return strX + ", " + strR;
        }
        #endregion

    }
}
