/*
 * Keeps a horizontal cursor pair and a vertical cursor pair, drawn on a Veldrid plot control, in
 * step with the shared CursorPrsnt state. Assigning ScottPlotFormControl builds both
 * MutiCursorPlot instances, loads their indicator images and hooks drag and press handlers that
 * write positions and selection back into the presenter. Update (normal view) or ZoomUpdate (zoom
 * view) then pulls visibility, colors, image slots, positions and focus out of the presenter, and
 * a 500 ms timer refreshes the readout text. Through CursorApp.Default, normal-mode and zoom-mode
 * instances exchange UpdateDistance delegates and one-shot distance flags, so IsZoomMode must be
 * set before the control is assigned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.U1;
using GarviMex.UserControls;
using Veldrid;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.Tools;
using Veldrid.Windows.Winform;
using static System.StringSplitOptions;

namespace GarviMex.U2
{
    internal class CursorGPUPlotControllerEx : IGPUPlotController, IDisposable
    {
        #region private value

        /// <summary>
        /// Plots keyed by channel, which this class only reads. Whether SyncSource has an entry
        /// decides whether the cursors are hidden, greyed, or drawn in their own color.
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;

        /// <summary>
        /// Horizontal pair, created at Position0; drag handlers route Position0 and Position2 plots
        /// to HCursor, and its CursorIndex always lands on odd (H) image slots.
        /// </summary>
        private MutiCursorPlot _HoriCursorPlot;

        /// <summary>
        /// Vertical pair, created at Position1; its drags write VCursor and its CursorIndex lands
        /// on even (V) image slots.
        /// </summary>
        private MutiCursorPlot _VertCursorPlot;

        /// <summary>
        /// Touch band in pixels around a cursor line: half the height (28) on each side of a
        /// horizontal line, half the width (23) for a vertical one. IsInCursorArea scales it into
        /// plot units.
        /// </summary>
        private readonly Size _AreaTouchExpand = new Size(46, 56);

        /// <summary>
        /// Source of every cursor position, selection, type, source and color read here, and the
        /// target of every drag and press.
        /// </summary>
        private CursorPrsnt _Prsnt;

        /// <summary>
        /// Produces the indicator bitmaps that both Init*CursorImages methods load into the plots.
        /// </summary>
        private readonly IndicatorImgFactory _IndicatorImgFactory = new IndicatorImgFactory(ChannelId.C1, ChannelId.C1);

        /// <summary>
        /// Candidate cursor sources in image-slot order. Source i owns slots 2i and 2i+1 in each
        /// cursor's image list, and after an image rebuild only sources with a channel remain, so
        /// list positions and image slots stay aligned.
        /// </summary>
        private List<ChannelId> _Sources = new List<ChannelId>();

        /// <summary>
        /// Zoom window state, written only by ZoomUpdate and read by the zoom position mapping and
        /// the drag handlers. Until ZoomUpdate runs, both scales are 1 and the window is all zero.
        /// </summary>
        private int _CenterX = 0;
        private double _ScaleX = 1;
        private int _CenterY = 0;
        private double _ScaleY = 1;
        /// <summary>
        /// Visible index window of the zoom view in presenter units; cursors outside it are hidden
        /// in zoom positioning.
        /// </summary>
        private double _StartX = 0;
        private double _EndX = 0;
        private double _StartY = 0;
        private double _EndY = 0;

        #endregion

        /// <summary>
        /// Selects the hide rule in Update: the main form keeps the cursors for an analog sync
        /// source that has no plot.
        /// </summary>
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Read once when the plots are created, to pick the CursorApp.Default distance slots this
        /// instance fills, and on every drag, to pick which flags to raise. It also makes readouts
        /// ignore TextVisible.
        /// </summary>
        public bool IsZoomMode { get; set; } = false;

        private int _ZIndex;
        /// <summary>
        /// The setter forwards the value to whichever plots exist at that moment.
        /// </summary>
        public int ZIndex
        {
            private get { return _ZIndex; }
            set
            {
                _ZIndex = value;

                if (_VertCursorPlot != null) _VertCursorPlot.ZIndex = value;
                if (_HoriCursorPlot != null) _HoriCursorPlot.ZIndex = value;
            }
        }

        public PlotDrawType DrawType => PlotDrawType.Cursor;

        private VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// Assigning the control binds the refresh timer to its thread, then builds both cursor
        /// plots (existing plots are kept) and fills the readouts. Methods that use the plots
        /// without a null check, such as IsInCursorArea and UpdateCursorVisible, depend on this
        /// having run.
        /// </summary>
        public VeldridControl ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            set
            {
                _ScottPlotFormControl = value;
                _TmUpdate.SynchronizingObject = value;
                CreatCurLines();
            }
        }

        /// <summary>
        /// Readout switch for the normal view: UpdateHori/VertCursor combine it with
        /// DataDisplayMode by AND, while zoom mode uses DataDisplayMode alone.
        /// </summary>
        public bool TextVisible { get; set; } = true;

        /// <summary>
        /// Readouts refresh every 500 ms with AutoReset. Elapsed is marshalled to the plot
        /// control's thread through SynchronizingObject once the control is set.
        /// </summary>
        private readonly System.Timers.Timer _TmUpdate = new System.Timers.Timer(500);

        /// <summary>
        /// Stores the shared plot map and presenter. No plot exists until ScottPlotFormControl is
        /// set, and the timer is wired here but only started by Update.
        /// </summary>
        public CursorGPUPlotControllerEx(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, CursorPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
            InitSources();

            // The handler is attached once here and detached in Dispose.
            _TmUpdate.Elapsed += UpdateDataView;
            _TmUpdate.AutoReset = true;
        }

        /// <summary>
        /// Rebuilds the full candidate list: analog ids from 0, math ids from 200 and reference ids
        /// from 300, each range as long as its ChannelIdExt count. Image rebuilds later drop ids
        /// that have no channel.
        /// </summary>
        private void InitSources()
        {
            _Sources.Clear();
            for (int i = 0; i < ChannelIdExt.AnaChnlNum; i++)
            {
                _Sources.Add((ChannelId)i);
            }
            for (int i = 200; i < 200 + ChannelIdExt.MathChnlNum; i++)
            {
                _Sources.Add((ChannelId)i);
            }
            for (int i = 300; i < 300 + ChannelIdExt.RefChnlNum; i++)
            {
                _Sources.Add((ChannelId)i);
            }
        }

        public bool Add(ChannelId channelId)
        {
            return false;
        }

        public bool IsExistWave()
        {
            return false;
        }

        /// <summary>
        /// Ignores the id and disposes both cursor plots.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            Remove();
        }

        /// <summary>
        /// Normal-view entry point, returning false until both plots exist. Order matters: ratios
        /// are published first, then Update sets visibility and styling, then positions are
        /// applied, then focus. Positioning after Update is needed because the position methods
        /// skip plots that Update has hidden.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            if (_HoriCursorPlot == null || _VertCursorPlot == null)
            {
                return false;
            }

            // Index-per-pixel ratios shared through CursorApp.Default: a LineRange.MaxX of 1000
            // over a 500 px wide plot gives xPpi 2. The y ratio divides the horizontal plot's MaxY
            // − MinY span by the vertical plot's height.
            float xPpi = _VertCursorPlot.LineRange.MaxX / _VertCursorPlot.Rectangle.Width;
            float yPpi = (_HoriCursorPlot.LineRange.MaxY - _HoriCursorPlot.LineRange.MinY) / _VertCursorPlot.Rectangle.Height;
            CursorApp.Default.PosindexPerPixel = (xPpi, yPpi);

            Update();
            UpdatePosIndex();
            UpdateCursorFocusId();
            return true;
        }

        /// <summary>
        /// Shared by Update and ZoomUpdate. It resets visibility from the cursor type, returns
        /// early when inactive, and otherwise either hides everything and stops the timer when the
        /// sync source does not qualify, or restyles both plots and starts the timer.
        /// </summary>
        private void Update()
        {
            UpdateCursorVisible();
            if (_PlotBaseDictionary == null || !_Prsnt.Active)
            {
                return;
            }

            // Main form hides only when the sync source has neither a plot nor an analog id, so an
            // analog source without a plot still shows cursors, greyed and using the trailing
            // white images.
            if (IsMainForm)
            {
                if (!_PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) && !ChannelIdExt.IsAnalog(_Prsnt.SyncSource))
                {
                    // Hides the lines and all three readouts on both plots, then stops the timer,
                    // as nothing is left to refresh.
                    _HoriCursorPlot.Visibily = _HoriCursorPlot.CursorA.Visibily = _HoriCursorPlot.CursorB.Visibily = false;
                    _HoriCursorPlot.LeftText.Visibily = _HoriCursorPlot.MiddleText.Visibily = _HoriCursorPlot.RightText.Visibily = false;

                    _VertCursorPlot.Visibily = _VertCursorPlot.CursorA.Visibily = _VertCursorPlot.CursorB.Visibily = false;
                    _VertCursorPlot.LeftText.Visibily = _VertCursorPlot.MiddleText.Visibily = _VertCursorPlot.RightText.Visibily = false;
                    _TmUpdate.Stop();
                    return;
                }
            }
            else
            {
                // Other views hide as soon as the sync source has no plot.
                if (!_PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource))
                {
                    _HoriCursorPlot.Visibily = _HoriCursorPlot.CursorA.Visibily = _HoriCursorPlot.CursorB.Visibily = false;
                    _HoriCursorPlot.LeftText.Visibily = _HoriCursorPlot.MiddleText.Visibily = _HoriCursorPlot.RightText.Visibily = false;

                    _VertCursorPlot.Visibily = _VertCursorPlot.CursorA.Visibily = _VertCursorPlot.CursorB.Visibily = false;
                    _VertCursorPlot.LeftText.Visibily = _VertCursorPlot.MiddleText.Visibily = _VertCursorPlot.RightText.Visibily = false;
                    _TmUpdate.Stop();
                    return;
                }
            }

            // Same type rule as UpdateCursorVisible, applied again after its text reset; Active is
            // already true at this point.
            _HoriCursorPlot.Visibily = _HoriCursorPlot.CursorB.Visibily = _HoriCursorPlot.CursorA.Visibily = _Prsnt.Active && (_Prsnt.Type == CursorType.Horizontal || _Prsnt.Type == CursorType.AllDirection);
            _VertCursorPlot.Visibily = _VertCursorPlot.CursorB.Visibily = _VertCursorPlot.CursorA.Visibily = _Prsnt.Active && (_Prsnt.Type == CursorType.Vertical || _Prsnt.Type == CursorType.AllDirection);

            // The readout refresh runs only while the cursors can be shown; the hide branches
            // above stop it.
            _TmUpdate.Start();
            UpdateHoriCursor();
            UpdateVertCursor();
        }

        private void UpdateHoriCursor()
        {
            if (_HoriCursorPlot.Visibily)
            {
                // Lines take HCursor's color while the sync source has a plot, otherwise a
                // darkened white.
                _HoriCursorPlot.CursorA.Color = _PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) ? _Prsnt.HCursor.DrawColor : Color.White.GetBrightnessColor(-0.5);
                _HoriCursorPlot.CursorB.Color = _PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) ? _Prsnt.HCursor.DrawColor : Color.White.GetBrightnessColor(-0.5);

                // The zoom view shows readouts by DataDisplayMode alone; the normal view also
                // needs TextVisible.
                if (IsZoomMode)
                {
                    _HoriCursorPlot.TextVisible = _HoriCursorPlot.LeftText.Visibily = _HoriCursorPlot.MiddleText.Visibily = _HoriCursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode;
                }
                else
                {
                    _HoriCursorPlot.TextVisible = _HoriCursorPlot.LeftText.Visibily = _HoriCursorPlot.MiddleText.Visibily = _HoriCursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode && TextVisible;
                }

                // A cursor source that has a channel but no place in the list is not covered by
                // the image lists. The sources and both plots' images are rebuilt together so the
                // slot indices stay aligned; a source without a channel rebuilds nothing.
                if (!_Sources.Contains(_Prsnt.HCursor.Source) && Program.Oscilloscope.TryGetChannel(_Prsnt.HCursor.Source, out _))
                {
                    InitSources();
                    InitHoriCursorImages();
                    InitVertCursorImages();
                }
                // Position of the cursor's source in _Sources, which is also its image pair. A
                // source absent from the list gives -1 here.
                int horizontalSourceIndex = _Sources.FindIndex(s => s == _Prsnt.HCursor.Source);

                // Without a plot for the sync source, the index points past every channel, at the
                // white image pair appended last. With four sources that pair starts at slot 8.
                if (!_PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource)) horizontalSourceIndex = _Sources.Count;

                // Even slots hold V images and odd slots hold H images. The horizontal plot is
                // Position0, so it takes odd slots: source 2 gives 2 × 2 + 1 = 5, the AH/BH image
                // of the third source.
                _HoriCursorPlot.CursorB.CursorIndex = _HoriCursorPlot.CursorA.CursorIndex = horizontalSourceIndex * 2 + (_HoriCursorPlot.MutiCursorPosition == Position.Position1 ? 0 : 1);

                // The sync-move setting is read from the oscilloscope again on every update.
                _HoriCursorPlot.IsSyncMove = Program.Oscilloscope.Cursor.IsSyncMove;
            }
        }

        private void UpdateVertCursor()
        {
            if (_VertCursorPlot.Visibily)
            {
                _VertCursorPlot.CursorA.Color = _PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) ? _Prsnt.VCursor.DrawColor : Color.White.GetBrightnessColor(-0.5);
                _VertCursorPlot.CursorB.Color = _PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) ? _Prsnt.VCursor.DrawColor : Color.White.GetBrightnessColor(-0.5);

                if (IsZoomMode)
                {
                    _VertCursorPlot.TextVisible = _VertCursorPlot.LeftText.Visibily = _VertCursorPlot.MiddleText.Visibily = _VertCursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode;
                }
                else
                {
                    _VertCursorPlot.TextVisible = _VertCursorPlot.LeftText.Visibily = _VertCursorPlot.MiddleText.Visibily = _VertCursorPlot.RightText.Visibily = _Prsnt.DataDisplayMode && TextVisible;
                }

                // Either plot's source can trigger this rebuild, and it reloads the images of both
                // plots.
                if (!_Sources.Contains(_Prsnt.VCursor.Source) && Program.Oscilloscope.TryGetChannel(_Prsnt.VCursor.Source, out _))
                {
                    InitSources();
                    InitHoriCursorImages();
                    InitVertCursorImages();
                }
                int verticalSourceIndex = _Sources.FindIndex(s => s == _Prsnt.VCursor.Source);

                if (!_PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource)) verticalSourceIndex = _Sources.Count;

                // The vertical plot is Position1, so it takes even (V) slots: source 2 gives slot
                // 4, and with no sync plot and four sources it gives slot 8, the white AV/BV
                // image.
                _VertCursorPlot.CursorB.CursorIndex = _VertCursorPlot.CursorA.CursorIndex = verticalSourceIndex * 2 + (_VertCursorPlot.MutiCursorPosition == Position.Position1 ? 0 : 1);

                _VertCursorPlot.IsSyncMove = Program.Oscilloscope.Cursor.IsSyncMove;
            }
        }

        /// <summary>
        /// Zoom-view entry point. Stores the zoom center and scale, derives the visible window,
        /// then runs the same styling as Update followed by the zoom position mapping. Both plots
        /// must already exist, since Update dereferences them, and PosindexPerPixel is left as it
        /// was.
        /// </summary>
        public void ZoomUpdate(ChannelId curFigureFocusId, int centerX, double scaleX, int centerY, double scaleY, bool isSoftReset)
        {
            _CenterX = centerX;
            _ScaleX = scaleX;
            _CenterY = centerY;
            _ScaleY = scaleY;
            // The window spans scale × full width, centred on centerX. For example, centerX 500,
            // scaleX 0.5 and a MAX_XPOS_IDX of 1000 give 250..750.
            _StartX = _CenterX - _ScaleX * Constants.MAX_XPOS_IDX / 2.0;
            _EndX = centerX + scaleX * Constants.MAX_XPOS_IDX / 2.0;
            // The full height is VIS_YDIVS_NUM × IDX_PER_YDIV, scaled and centred on centerY the
            // same way.
            _StartY = centerY - scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;
            _EndY = centerY + scaleY * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;
            Update();
            ZoomUpdatePosIndex();
            UpdateCursorFocusId();
        }

        /// <summary>
        /// Removes the plots first, then detaches the handler and disables the timer so no refresh
        /// runs after teardown.
        /// </summary>
        public void Dispose()
        {
            Remove();
            if (_TmUpdate != null)
            {
                _TmUpdate.Elapsed -= UpdateDataView;
                _TmUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// Takes each plot out of the control's cursor collection before disposing it, then clears
        /// the field. Update therefore reports false afterwards, and a second call does nothing.
        /// </summary>
        private void Remove()
        {
            if (_HoriCursorPlot != null)
            {
                ScottPlotFormControl.Cursors.Remove(_HoriCursorPlot);
                _HoriCursorPlot?.Dispose();
                _HoriCursorPlot = null;
            }

            if (_VertCursorPlot != null)
            {
                ScottPlotFormControl.Cursors.Remove(_VertCursorPlot);
                _VertCursorPlot?.Dispose();
                _VertCursorPlot = null;
            }
        }

        /// <summary>
        /// Hit test in plot units: the point is mapped into each visible plot's virtual space and
        /// compared with both of its lines, horizontal pair first, returning on the first hit. Both
        /// plots must exist.
        /// </summary>
        public bool IsInCursorArea(int X, int Y)
        {
            if (_Prsnt == null)
            {
                return false;
            }

            PointF localPoint = new PointF(0, 0);
            if (_HoriCursorPlot.Visibily)
            {
                localPoint = AxesTransfer.LocalPointToVirtualPoint(_HoriCursorPlot, new System.Numerics.Vector2(X, Y));

                // Band converted from pixels to plot units: 28 px × LineRange.YLenght / window
                // height. With an 800-unit span on a 400 px window, a point within 56 units of
                // CursorA or CursorB counts as a hit.
                if (Math.Abs(localPoint.Y - _HoriCursorPlot.CursorA.Local) < _AreaTouchExpand.Height / 2 * _HoriCursorPlot.LineRange.YLenght / _ScottPlotFormControl.Content.WindowSize.Height || Math.Abs(localPoint.Y - _HoriCursorPlot.CursorB.Local) < _AreaTouchExpand.Height / 2 * _HoriCursorPlot.LineRange.YLenght / _ScottPlotFormControl.Content.WindowSize.Height)
                {
                    return true;
                }
            }


            if (_VertCursorPlot.Visibily)
            {
                localPoint = AxesTransfer.LocalPointToVirtualPoint(_VertCursorPlot, new System.Numerics.Vector2(X, Y));

                // Same test on X, with 23 px scaled by XLenght over the window width.
                if (Math.Abs(localPoint.X - _VertCursorPlot.CursorA.Local) < _AreaTouchExpand.Width / 2 * _VertCursorPlot.LineRange.XLenght / _ScottPlotFormControl.Content.WindowSize.Width || Math.Abs(localPoint.X - _VertCursorPlot.CursorB.Local) < _AreaTouchExpand.Width / 2 * _VertCursorPlot.LineRange.XLenght / _ScottPlotFormControl.Content.WindowSize.Width)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Normal-view positioning, where presenter positions go to the plots unchanged.
        /// </summary>
        private void UpdatePosIndex()
        {
            if (_Prsnt == null)
            {
                return;
            }

            UpdateHoriPosIndex();
            UpdateVertPosIndex();
        }

        private void UpdateHoriPosIndex()
        {
            if (_HoriCursorPlot == null || !_HoriCursorPlot.Visibily)
            {
                return;
            }

            // In the normal view, presenter values serve directly as plot coordinates.
            _HoriCursorPlot.CursorA.Local = (float)_Prsnt.HCursor[0];
            _HoriCursorPlot.CursorB.Local = (float)_Prsnt.HCursor[1];

            // Consumes the flag raised by zoom-view drags: this plot's distance is refreshed, the
            // delegate registered by the zoom-mode instance gets the same flag, and the flag is
            // cleared so it acts once.
            _HoriCursorPlot.UpdateDistance(CursorApp.Default.IsUpdateHoriDistance);
            CursorApp.Default.ZoomUpdateHoriDistance?.Invoke(CursorApp.Default.IsUpdateHoriDistance);
            CursorApp.Default.IsUpdateHoriDistance = false;
        }

        private void UpdateVertPosIndex()
        {
            if (_VertCursorPlot == null || !_VertCursorPlot.Visibily)
            {
                return;
            }

            _VertCursorPlot.CursorA.Local = (float)_Prsnt.VCursor[0];
            _VertCursorPlot.CursorB.Local = (float)_Prsnt.VCursor[1];
            _VertCursorPlot.UpdateDistance(CursorApp.Default.IsUpdateVertDistance);
            CursorApp.Default.ZoomUpdateVertDistance?.Invoke(CursorApp.Default.IsUpdateVertDistance);
            CursorApp.Default.IsUpdateVertDistance = false;

            // One entry per cursor: the y coordinate of the first sample at that cursor's
            // position, in plot units.
            _VertCursorPlot.PositionLineLocal = new float[]
            {
                (float)_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0]),
                (float)_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1])
            };
        }

        private void ZoomUpdatePosIndex()
        {
            if (_Prsnt == null)
            {
                return;
            }

            UpdateZoomHoriPosIndex();
            UpdateZoomVertPosIndex();
        }

        /// <summary>
        /// Horizontal zoom mapping is relative to the zoom centre: with CenterY 100 and ScaleY 2, a
        /// position of 300 lands at (300 − 100) / 2 = 100.
        /// </summary>
        private void UpdateZoomHoriPosIndex()
        {
            if (_HoriCursorPlot == null || !_HoriCursorPlot.Visibily)
            {
                return;
            }

            _HoriCursorPlot.CursorA.Local = (float)((_Prsnt.HCursor[0] - _CenterY) / _ScaleY);
            _HoriCursorPlot.CursorB.Local = (float)((_Prsnt.HCursor[1] - _CenterY) / _ScaleY);

            // A line outside StartY..EndY is hidden together with its own readout (A with the left
            // text, B with the right); the next Update restores it.
            if (_Prsnt.HCursor[0] < _StartY || _Prsnt.HCursor[0] > _EndY)
            {
                _HoriCursorPlot.CursorA.Visibily = false;
                _HoriCursorPlot.LeftText.Visibily = false;
            }
            if (_Prsnt.HCursor[1] < _StartY || _Prsnt.HCursor[1] > _EndY)
            {
                _HoriCursorPlot.CursorB.Visibily = false;
                _HoriCursorPlot.RightText.Visibily = false;
            }

            // Consumes the flag raised by normal-view drags, forwards it to the delegate
            // registered by the normal-mode instance, then clears it.
            _HoriCursorPlot.UpdateDistance(CursorApp.Default.IsZoomUpdateHoriDistance);
            CursorApp.Default.UpdateHoriDistance?.Invoke(CursorApp.Default.IsZoomUpdateHoriDistance);
            CursorApp.Default.IsZoomUpdateHoriDistance = false;
        }

        private void UpdateZoomVertPosIndex()
        {
            if (_VertCursorPlot == null || !_VertCursorPlot.Visibily)
            {
                return;
            }

            // Vertical zoom mapping starts at the window's left edge: with StartX 250 and ScaleX
            // 0.5, a position of 400 lands at (400 − 250) / 0.5 = 300.
            _VertCursorPlot.CursorA.Local = (float)((_Prsnt.VCursor[0] - _StartX) / _ScaleX);
            _VertCursorPlot.CursorB.Local = (float)((_Prsnt.VCursor[1] - _StartX) / _ScaleX);

            // Sample heights are only divided by ScaleY, with no centre offset.
            _VertCursorPlot.PositionLineLocal = new float[]
            {
                (float)(_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[0]) / _ScaleY),
                (float)(_Prsnt.VCursor.GetFirstSamplesCoordinateY((double)_Prsnt.VCursor[1]) / _ScaleY)
            };

            if (_Prsnt.VCursor[0] < _StartX || _Prsnt.VCursor[0] > _EndX)
            {
                _VertCursorPlot.CursorA.Visibily = false;
                _VertCursorPlot.LeftText.Visibily = false;
            }
            if (_Prsnt.VCursor[1] < _StartX || _Prsnt.VCursor[1] > _EndX)
            {
                _VertCursorPlot.CursorB.Visibily = false;
                _VertCursorPlot.RightText.Visibily = false;
            }

            _VertCursorPlot.UpdateDistance(CursorApp.Default.IsZoomUpdateVertDistance);
            CursorApp.Default.UpdateVertDistance?.Invoke(CursorApp.Default.IsZoomUpdateVertDistance);
            CursorApp.Default.IsZoomUpdateVertDistance = false;
        }

        #region Cursor method

        /// <summary>
        /// Marks the presenter's selected cursor (0 = A, 1 = B) as focused on each plot the current
        /// type shows. Any other SelectedIndex leaves both lines unfocused, and other cursor types
        /// change nothing.
        /// </summary>
        private void UpdateCursorFocusId()
        {
            if (_Prsnt == null)
            {
                return;
            }

            switch (_Prsnt.Type)
            {
                case CursorType.Horizontal:
                    _HoriCursorPlot.CursorA.LineStyle = _Prsnt.HCursor.SelectedIndex == 0 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    _HoriCursorPlot.CursorB.LineStyle = _Prsnt.HCursor.SelectedIndex == 1 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    break;
                case CursorType.Vertical:
                    _VertCursorPlot.CursorA.LineStyle = _Prsnt.VCursor.SelectedIndex == 0 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    _VertCursorPlot.CursorB.LineStyle = _Prsnt.VCursor.SelectedIndex == 1 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    break;
                case CursorType.AllDirection:
                    _HoriCursorPlot.CursorA.LineStyle = _Prsnt.HCursor.SelectedIndex == 0 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    _HoriCursorPlot.CursorB.LineStyle = _Prsnt.HCursor.SelectedIndex == 1 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    _VertCursorPlot.CursorA.LineStyle = _Prsnt.VCursor.SelectedIndex == 0 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    _VertCursorPlot.CursorB.LineStyle = _Prsnt.VCursor.SelectedIndex == 1 ? CursorLineStyle.Focus : CursorLineStyle.UnFocus;
                    break;
            }
        }

        /// <summary>
        /// Sets CursorA's start state and hooks its events. The handlers capture cursorPlot and
        /// branch on its MutiCursorPosition: Position1 and Position3 write VCursor, and every other
        /// position writes HCursor.
        /// </summary>
        private void InitCursorA(MutiCursorPlot cursorPlot)
        {
            cursorPlot.CursorA.LineStyle = CursorLineStyle.UnFocus;
            cursorPlot.CursorA.CursorIndex = 0;
            cursorPlot.CursorA.MouseDownRegion = TouchRegion.EntireChart;
            cursorPlot.CursorA.MouseUpRegion = TouchRegion.EntireChart;
            cursorPlot.CursorA.Visibily = true;
            cursorPlot.CursorA.Dragged += (sender, args) =>
            {
                switch (cursorPlot.MutiCursorPosition)
                {
                    case Position.Position1:
                    case Position.Position3:
                        if (IsZoomMode)
                        {
                            // Inverse of the vertical zoom mapping: local 300 with StartX 250 and
                            // ScaleX 0.5 gives back 400.
                            _Prsnt.VCursor[0] = _StartX + cursorPlot.CursorA.Local * _ScaleX;
                        }
                        else
                        {
                            _Prsnt.VCursor[0] = cursorPlot.CursorA.Local;
                        }
                        break;
                    default:
                        if (IsZoomMode)
                        {
                            // Inverse of the horizontal zoom mapping: local × ScaleY + CenterY.
                            _Prsnt.HCursor[0] = cursorPlot.CursorA.Local * _ScaleY + _CenterY;
                        }
                        else
                        {
                            _Prsnt.HCursor[0] = cursorPlot.CursorA.Local;
                        }
                        break;
                }
                // Raises the other view's flags: a zoom drag sets the flags consumed by the normal
                // view's position update, and a normal drag sets the zoom ones.
                if (IsZoomMode)
                {
                    CursorApp.Default.IsUpdateHoriDistance = true;
                    CursorApp.Default.IsUpdateVertDistance = true;
                }
                else
                {
                    CursorApp.Default.IsZoomUpdateHoriDistance = true;
                    CursorApp.Default.IsZoomUpdateVertDistance = true;
                }
            };
            // Pressing A selects index 0 on the matching cursor set, which UpdateCursorFocusId
            // then shows as focused.
            cursorPlot.CursorA.MouseDown += (_, _) =>
            {
                if (cursorPlot.MutiCursorPosition == Position.Position1 || cursorPlot.MutiCursorPosition == Position.Position3)
                {
                    _Prsnt.VCursor.SelectedIndex = 0;
                }
                if (cursorPlot.MutiCursorPosition == Position.Position0 || cursorPlot.MutiCursorPosition == Position.Position2)
                {
                    _Prsnt.HCursor.SelectedIndex = 0;
                }
            };
        }

        /// <summary>
        /// Same setup as InitCursorA but for CursorB, whose press selects index 1.
        /// </summary>
        private void InitCursorB(MutiCursorPlot cursorPlot)
        {
            cursorPlot.CursorB.LineStyle = CursorLineStyle.UnFocus;
            cursorPlot.CursorB.CursorIndex = 0;
            cursorPlot.CursorB.MouseDownRegion = TouchRegion.EntireChart;
            cursorPlot.CursorB.MouseUpRegion = TouchRegion.EntireChart;
            cursorPlot.CursorB.Visibily = true;
            cursorPlot.CursorB.Dragged += (sender, args) =>
            {
                switch (cursorPlot.MutiCursorPosition)
                {
                    case Position.Position1:
                    case Position.Position3:

                        if (IsZoomMode)
                        {
                            _Prsnt.VCursor[1] = _StartX + cursorPlot.CursorB.Local * _ScaleX;
                            // With sync move on, A's current local position is written back too,
                            // so both stored positions follow the pair.
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _Prsnt.VCursor[0] = _StartX + cursorPlot.CursorA.Local * _ScaleX;
                            }
                        }
                        else
                        {
                            _Prsnt.VCursor[1] = cursorPlot.CursorB.Local;
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _Prsnt.VCursor[0] = cursorPlot.CursorA.Local;
                            }
                        }

                        break;
                    default:

                        if (IsZoomMode)
                        {
                            _Prsnt.HCursor[1] = _CenterY + cursorPlot.CursorB.Local * _ScaleY;
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _Prsnt.HCursor[0] = _CenterY + cursorPlot.CursorA.Local * _ScaleY;
                            }
                        }
                        else
                        {
                            _Prsnt.HCursor[1] = cursorPlot.CursorB.Local;
                            if (Program.Oscilloscope.Cursor.IsSyncMove)
                            {
                                _Prsnt.HCursor[0] = cursorPlot.CursorA.Local;
                            }
                        }
                        break;
                }

                // Unlike an A drag, a B drag raises the other view's flags only when the
                // presenter's IsSyncMove is set.
                if (IsZoomMode)
                {
                    CursorApp.Default.IsUpdateHoriDistance = _Prsnt.IsSyncMove;
                    CursorApp.Default.IsUpdateVertDistance = _Prsnt.IsSyncMove;
                }
                else
                {
                    CursorApp.Default.IsZoomUpdateHoriDistance = _Prsnt.IsSyncMove;
                    CursorApp.Default.IsZoomUpdateVertDistance = _Prsnt.IsSyncMove;
                }
            };
            cursorPlot.CursorB.MouseDown += (_, _) =>
            {
                if (cursorPlot.MutiCursorPosition == Position.Position1 || cursorPlot.MutiCursorPosition == Position.Position3)
                {
                    _Prsnt.VCursor.SelectedIndex = 1;
                }
                if (cursorPlot.MutiCursorPosition == Position.Position0 || cursorPlot.MutiCursorPosition == Position.Position2)
                {
                    _Prsnt.HCursor.SelectedIndex = 1;
                }
            };
        }

        /// <summary>
        /// Rebuilds the horizontal plot's images from _Sources. For each source with a channel,
        /// CursorA gets AV then AH and CursorB gets BV then BH, tinted 0.2 brighter than the
        /// channel color. A white pair follows at slot 2 × count.
        /// </summary>
        private void InitHoriCursorImages()
        {
            if (_HoriCursorPlot == null)
            {
                return;
            }

            _HoriCursorPlot.CursorA.CursorImages.Clear();
            _HoriCursorPlot.CursorB.CursorImages.Clear();
            _HoriCursorPlot.ExtraImages.Clear();

            List<ChannelId> notAnalogChannelId = new List<ChannelId>();

            foreach (var s in _Sources)
            {
                // Membership comes from TryGetChannel; Program.Oscilloscope.View must be a DsoForm
                // here.
                var isAnalogChannel = (Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(s, out var chnl);
                if (!isAnalogChannel)
                {
                    notAnalogChannelId.Add(s);
                    continue;
                }

                _HoriCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _HoriCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _HoriCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _HoriCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
            }
            // The sync icons go into ExtraImages, both in VCursor's color.
            _HoriCursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());
            _HoriCursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());

            _HoriCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _HoriCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _HoriCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _HoriCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());


            // Sources without a channel are removed only after the loop, because a List cannot
            // change while it is enumerated. The remaining order then matches the slots just
            // built.
            notAnalogChannelId.ForEach(x => _Sources.Remove(x));
        }

        /// <summary>
        /// Same rebuild for the vertical plot. When it runs right after InitHoriCursorImages,
        /// _Sources is already filtered, so both plots get the same slots.
        /// </summary>
        private void InitVertCursorImages()
        {
            if (_VertCursorPlot == null)
            {
                return;
            }

            _VertCursorPlot.CursorA.CursorImages.Clear();
            _VertCursorPlot.CursorB.CursorImages.Clear();
            _VertCursorPlot.ExtraImages.Clear();

            List<ChannelId> notAnalogChannelId = new List<ChannelId>();

            foreach (var s in _Sources)
            {
                var isAnalogChannel = (Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(s, out var chnl);

                if (!isAnalogChannel)
                {
                    notAnalogChannelId.Add(s);
                    continue;
                }

                _VertCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _VertCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _VertCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
                _VertCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, chnl.DrawColor.GetBrightnessColor(0.2), true).LoadFormBitmap());
            }

            _VertCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAV, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _VertCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBV, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _VertCursorPlot.CursorA.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorAH, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());
            _VertCursorPlot.CursorB.CursorImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorBH, Color.White.GetBrightnessColor(0.2), true).LoadFormBitmap());

            _VertCursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncV, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());
            _VertCursorPlot.ExtraImages.Add(_IndicatorImgFactory.GetCursorImg(CursorIconKind.CursorSyncH, _Prsnt.VCursor.DrawColor, true).LoadFormBitmap());

            notAnalogChannelId.ForEach(x => _Sources.Remove(x));
        }

        /// <summary>
        /// Builds the horizontal plot only if it does not exist yet. It registers the plot's
        /// UpdateDistance, adds the plot to the control, loads images, hooks the handlers and
        /// applies fixed text styling.
        /// </summary>
        private void CreatHoriCursorPlot()
        {
            if (_Prsnt == null)
            {
                return;
            }

            if (_HoriCursorPlot == null)
            {
                _HoriCursorPlot = new MutiCursorPlot(ScottPlotFormControl.Content)
                {
                    MutiCursorPosition = Position.Position0,
                };
                // Registered under this mode's slot, so the opposite mode's position update can
                // refresh this plot's distance.
                if (IsZoomMode) CursorApp.Default.ZoomUpdateHoriDistance = _HoriCursorPlot.UpdateDistance;
                else CursorApp.Default.UpdateHoriDistance = _HoriCursorPlot.UpdateDistance;

                ScottPlotFormControl.Cursors.Add(_HoriCursorPlot);

                InitHoriCursorImages();

                InitCursorA(_HoriCursorPlot);
                InitCursorB(_HoriCursorPlot);

                // The connector color is copied from CursorA at creation.
                _HoriCursorPlot.ConnectLineColor = _HoriCursorPlot.CursorA.Color;

                _HoriCursorPlot.LeftText.Color = _HoriCursorPlot.MiddleText.Color = _HoriCursorPlot.RightText.Color = Color.White;
                _HoriCursorPlot.RightText.BackColor = _HoriCursorPlot.MiddleText.BackColor = _HoriCursorPlot.LeftText.BackColor = Color.FromArgb(6, 6, 6);
                _HoriCursorPlot.FontName = "MiSans";
                _HoriCursorPlot.FontSize = 12;

                _HoriCursorPlot.MiddleText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Center;
                _HoriCursorPlot.RightText.Horizontal = _HoriCursorPlot.MiddleText.Horizontal = _HoriCursorPlot.LeftText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Left;
                _HoriCursorPlot.MiddleText.Vertical = _HoriCursorPlot.RightText.Vertical = _HoriCursorPlot.LeftText.Vertical = Veldrid.Common.VeldridRender.TextRender.VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// Vertical counterpart of CreatHoriCursorPlot, at Position1 and using the vertical
        /// distance slots.
        /// </summary>
        private void CreatVertCursorPlot()
        {
            if (_Prsnt == null)
            {
                return;
            }

            if (_VertCursorPlot == null)
            {
                _VertCursorPlot = new MutiCursorPlot(ScottPlotFormControl.Content)
                {
                    MutiCursorPosition = Position.Position1,
                };
                if (IsZoomMode) CursorApp.Default.ZoomUpdateVertDistance = _VertCursorPlot.UpdateDistance;
                else CursorApp.Default.UpdateVertDistance = _VertCursorPlot.UpdateDistance;
                ScottPlotFormControl.Cursors.Add(_VertCursorPlot);

                InitVertCursorImages();

                InitCursorA(_VertCursorPlot);
                InitCursorB(_VertCursorPlot);

                _VertCursorPlot.ConnectLineColor = _VertCursorPlot.CursorA.Color;

                _VertCursorPlot.LeftText.Color = _VertCursorPlot.MiddleText.Color = _VertCursorPlot.RightText.Color = Color.White;
                _VertCursorPlot.RightText.BackColor = _VertCursorPlot.MiddleText.BackColor = _VertCursorPlot.LeftText.BackColor = Color.FromArgb(6, 6, 6);
                _VertCursorPlot.FontName = "MiSans";
                _VertCursorPlot.FontSize = 12;

                _VertCursorPlot.MiddleText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Center;
                _VertCursorPlot.RightText.Horizontal = _VertCursorPlot.MiddleText.Horizontal = _VertCursorPlot.LeftText.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Left;
                _VertCursorPlot.MiddleText.Vertical = _VertCursorPlot.RightText.Vertical = _VertCursorPlot.LeftText.Vertical = Veldrid.Common.VeldridRender.TextRender.VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// Runs when the control is assigned: builds both plots, applies the type visibility, and
        /// fills the readouts at once instead of waiting for the first timer tick.
        /// </summary>
        private void CreatCurLines()
        {
            CreatHoriCursorPlot();
            CreatVertCursorPlot();
            UpdateCursorVisible();
            UpdateDataView();
        }

        /// <summary>
        /// Baseline visibility from type and Active, with readout text off; UpdateHori/VertCursor
        /// turn text back on when the cursors qualify. Both plots must exist.
        /// </summary>
        private void UpdateCursorVisible()
        {
            _HoriCursorPlot.Visibily = (_Prsnt.Type == CursorType.Horizontal || _Prsnt.Type == CursorType.AllDirection) && _Prsnt.Active;
            _HoriCursorPlot.CursorA.Visibily = _HoriCursorPlot.CursorB.Visibily = _HoriCursorPlot.Visibily;
            _HoriCursorPlot.TextVisible = false;

            _VertCursorPlot.Visibily = (_Prsnt.Type == CursorType.Vertical || _Prsnt.Type == CursorType.AllDirection) && _Prsnt.Active;
            _VertCursorPlot.CursorA.Visibily = _VertCursorPlot.CursorB.Visibily = _VertCursorPlot.Visibily;
            _VertCursorPlot.TextVisible = false;
        }

        private void UpdateDataView(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateDataView();
        }

        /// <summary>
        /// Refreshes the readouts of visible plots only; a hidden plot keeps its last text.
        /// </summary>
        private void UpdateDataView()
        {
            UpdateHoriCursorDataView();
            UpdateVertCursorDataView();
        }

        private void UpdateHoriCursorDataView()
        {
            if (_HoriCursorPlot != null && _HoriCursorPlot.Visibily)
            {
                // Each level comes back as text plus its raw value, prefix and unit.
                string y1Text = HCursorToString(0, out var y1);
                string y2Text = HCursorToString(1, out var y2);
                // Δy subtracts the raw values and labels the result with y1's prefix and unit: 1.2
                // and 3.5 give 2.3. A NaN level from HCursorToString makes Δy NaN as well.
                string dvtext = new Quantity(Math.Abs(y2.Value - y1.Value), y1.Prefix, y1.Unit).ToString("##0.###", true);

                if (_HoriCursorPlot != null)
                {
                    _HoriCursorPlot.MiddleText.Titles = new[] { $"Δy：" };
                    _HoriCursorPlot.MiddleText.Infos = new[] { $"{dvtext}" };

                    _HoriCursorPlot.LeftText.Titles = new[] { $"y：" };
                    _HoriCursorPlot.LeftText.Infos = new[] { $"{y1Text}" };

                    _HoriCursorPlot.RightText.Titles = new[] { $"y：" };
                    _HoriCursorPlot.RightText.Infos = new[] { $"{y2Text}" };
                }
            }
        }

        private void UpdateVertCursorDataView()
        {
            // The left and right readouts each get a position row and a sample row; the middle
            // rows depend on PosFormat.
            if (_VertCursorPlot != null && _VertCursorPlot.Visibily)
            {
                string x1Text = VCursorToString(0, out var x1, out var y1);
                string x2Text = VCursorToString(1, out var x2, out var y2);

                string dxtext = new Quantity(Math.Abs(x2.Value - x1.Value), x1.Prefix, x1.Unit).ToString("##0.###", true);
                // Example: x1 100 µs and x2 300 µs give Δx 200 µs, or 0.0002 s. A Δy of 2 V then
                // gives 10000 V/s, and 1/Δx gives 5000 Hz.
                string dytext = new Quantity(Math.Abs(y2.Value - y1.Value), y1.Prefix, y1.Unit).ToString("##0.###", true);
                // Δx is converted to base units (s) before dividing, so the slope is per second
                // whatever x1's prefix. Δx = 0 gives an infinite double, not an exception.
                string dytextXdx = new Quantity(Math.Abs(y2.Value - y1.Value) / Quantity.ConvertByPrefix(Math.Abs(x2.Value - x1.Value), x1.Prefix, Prefix.None),
                    y1.Prefix, y1.Unit + "/" + x1.Unit).ToString("##0.###", true);

                string[] middleInfos = new string[0];
                switch (_Prsnt.VCursor.PosFormat)
                {
                    case CursorPosFormat.x1_x2:
                        {
                            // The reciprocal is likewise taken on Δx in seconds, giving hertz.
                            string dxReversetext = new Quantity(1 / Quantity.ConvertByPrefix(Math.Abs(x2.Value - x1.Value), x1.Prefix, Prefix.None),
                                    Prefix.None, "Hz").ToString("##0.###", true);
                            if (_VertCursorPlot != null)
                            {
                                _VertCursorPlot.MiddleText.Titles = new[] { $"Δx：", "Δy：", "1/Δx：", "Δy/Δx：" };
                            }
                            middleInfos = new[] { $"{dxtext}", $"{dytext.Trim()}", $"{dxReversetext}", $"{dytextXdx}" };
                        }
                        break;
                    // Here the reciprocal is taken on Δx converted to nano units, and labelled
                    // with the Nano prefix and unit "s".
                    case CursorPosFormat.x1_x2Secondary:
                        {
                            string dxReversetext = new Quantity(1 / Quantity.ConvertByPrefix(Math.Abs(x2.Value - x1.Value), x1.Prefix, Prefix.Nano),
                                    Prefix.Nano, "s").ToString("##0.###", true);
                            if (_VertCursorPlot != null)
                            {
                                _VertCursorPlot.MiddleText.Titles = new[] { $"Δx：", "Δy：", "1/Δx：", "Δy/Δx：" };
                            }
                            middleInfos = new[] { $"{dxtext}", $"{dytext}", $"{dxReversetext}", $"{dytextXdx}" };
                        }
                        break;
                    // The y-based formats drop the reciprocal row, leaving three middle rows.
                    case CursorPosFormat.y1_y2:
                        {
                            if (_VertCursorPlot != null)
                            {
                                _VertCursorPlot.MiddleText.Titles = new[] { $"Δx：", "Δy：", "Δy/Δx：" };
                            }
                            middleInfos = new[] { $"{dxtext}", $"{dytext}", $"{dytextXdx}" };
                        }
                        break;
                    case CursorPosFormat.y1_y2Secondary:
                        {
                            if (_VertCursorPlot != null)
                            {
                                _VertCursorPlot.MiddleText.Titles = new[] { $"Δx：", "Δy：", "Δy/Δx：" };
                            }
                            middleInfos = new[] { $"{dxtext}", $"{dytext}", $"{dytextXdx}" };
                        }
                        break;
                    // XY and NonePos leave middleInfos empty and keep whatever middle titles were
                    // set before.
                    case CursorPosFormat.XY:
                        break;
                    case CursorPosFormat.NonePos:
                        break;
                }

                if (_VertCursorPlot != null)
                {
                    _VertCursorPlot.LeftText.Titles = new[] { $"x：", "y：" };
                    _VertCursorPlot.RightText.Titles = new[] { $"x：", "y：" };

                    // Splitting on the comma from VCursorToString yields the position row and the
                    // sample row; the sample text keeps its leading space.
                    _VertCursorPlot.LeftText.Infos = x1Text.Split(',');
                    _VertCursorPlot.RightText.Infos = x2Text.Split(',');

                    _VertCursorPlot.MiddleText.Infos = middleInfos;
                }
            }
        }

        /// <summary>
        /// Formats one vertical cursor as its position followed by the first sample value at that
        /// position, joined by ", ". The raw values come back through x and y for the delta rows.
        /// </summary>
        private string VCursorToString(int index, out (double Value, Prefix Prefix, string Unit) x, out (double Value, Prefix Prefix, string Unit) y)
        {
            var (numValue,
                    prefix,
                    unit) = _Prsnt.VCursor.GetPosInfo(_Prsnt.VCursor[index].Value);

            var posText = new Quantity(numValue, prefix, unit).ToString("##0.###", true);
            x = (numValue, prefix, unit);

            var (values,
                prefix1,
                unit1) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value);

            // NaN is used when the source returns no samples at that position.
            double firstSampleValue = double.NaN;
            if (values.Any())
            {
                firstSampleValue = values.First();
            }

            var valueText = new Quantity(firstSampleValue, prefix1, unit1).ToString("##0.###", true);
            y = (firstSampleValue, prefix1, unit1);

            return posText + ", " + valueText;
        }

        /// <summary>
        /// Formats one horizontal cursor level from HCursor.GetPosInfo.
        /// </summary>
        private string HCursorToString(int index, out (double Value, Prefix Prefix, string Unit) x)
        {
            var (numValue,
                    prefix,
                    unit) = _Prsnt.HCursor.GetPosInfo(_Prsnt.HCursor[index].Value);

            // Without a plot for the sync source, the value becomes NaN, and this carries into the
            // Δy readout.
            numValue = _PlotBaseDictionary.ContainsKey(_Prsnt.SyncSource) ? numValue : double.NaN;
            var posText = new Quantity(numValue, prefix, unit).ToString("##0.###", true);
            x = (numValue, prefix, unit);
            // The ?? keeps a null from Quantity.ToString out of the readout.
            return posText ?? "";
        }

        private string XYCursorToString(ChannelId sx, ChannelId sy, int index, out (double Value, Prefix Prefix, string Unit) x, out (double Value, Prefix Prefix, string Unit) y)
        {
            var (values,
                   prefix,
                   unit) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value, sx);

            var posText = new Quantity(values.First(), prefix, unit).ToString("##0.###", true);

            var (values1,
                prefix1,
                unit1) = _Prsnt.VCursor.GetFirstSamples(_Prsnt.VCursor[index].Value, sy);

            var valueText = new Quantity(values1.First(), prefix1, unit1).ToString("##0.###", true);

            x = (values.First(), prefix, unit);
            y = (values1.First(), prefix1, unit1);

            return posText + ", " + valueText;
        }
        #endregion Cursor method
    }
}
