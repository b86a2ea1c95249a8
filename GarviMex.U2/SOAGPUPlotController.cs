/*
 * Draws the voltage source against the current source of a power analysis as an XY trace on a
 * Veldrid plot control, together with a shaded mask polygon, pass/fail text and fail-hit markers.
 * Assigning ScottPlotFormControl builds the polygon and fail overlay, loads the localized titles
 * and subscribes to language changes, so it has to be set before Update or Dispose. Each Update
 * reads both channels' current data and maps it into plot index space on linear or logarithmic
 * axes, depending on the SOA axis type. It then reconfigures the shared X and Y axes, the mask
 * region and the result counters. Dispose removes and disposes the series this class created and
 * drops the language subscription.
 */
using GarviMex.Controls.Language;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;
using GarviMex.MathExt;
using GarviMex.U2.LanguageSupoort;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Windows.Plot;
using Veldrid.Windows.Winform;

namespace GarviMex.U2
{
    public class SOAGPUPlotController : IGPUPlotController, IDisposable
    {

        private LineAxisConfig _VerticalAxis;
        private LineAxisConfig _HorizontalAxis;
        private PolygonPlot _Polygons;
        private PowerAnalysisPrsnt _PowerPrsnt;
        private PwrSOAPrsnt _PwrSOAPrsnt;
        private string _TestSucceed;
        private string _AcqWfms;
        private string _FailWfms;
        public bool IsMainForm { get; set; } = false;
        public  PlotDrawType DrawType => PlotDrawType.PwrSOA;
        private VeldridControl _ScottPlotFormControl;
        /// <summary>
        /// Alpha 128 makes the mask polygon half transparent, so the trace underneath stays
        /// visible.
        /// </summary>
        private System.Drawing.Color _PassFailColor = System.Drawing.Color.FromArgb(128, System.Drawing.Color.Gray);
        public  VeldridControl ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                // The order matters here: InitControlLang writes titles into _Polygons, so
                // CreatPolygon must run first or that write would hit a null field.
                CreatPolygon();
                InitControlLang();
                LanguageManger.Instance.LanguageChanged += Instance_LanguageChanged;
            }
        }

        /// <summary>
        /// _WavePlot is created by the first update that finds data for both channels, while
        /// _FailPlot is created together with the polygon.
        /// </summary>
        private FailPlot? _FailPlot = null;
        private LinePlotXY? _WavePlot = null;

        public SOAGPUPlotController(PowerAnalysisPrsnt prsnt)
        {
            _PowerPrsnt = prsnt;
            // The SOA settings object is read once here, and every later update takes its ranges,
            // axis type, mask, hits and counters from it.
            _PwrSOAPrsnt = _PowerPrsnt.SOAPrsnt.Value;

        }
        private void Instance_LanguageChanged(object? sender, ILanguage e) => InitControlLang();


        /// <summary>
        /// Runs again on each language change. The three titles pair by index with the Infos
        /// strings set in the update methods: the result, the acquired count and the failed count.
        /// </summary>
        private void InitControlLang()
        {
            _TestSucceed = LanguageHelper.GetPowerAnalysisString("SOATestSucceed");
            _AcqWfms = LanguageHelper.GetPowerAnalysisString("SOAAcqWfms");
            _FailWfms = LanguageHelper.GetPowerAnalysisString("SOAFailWfms");
            _Polygons.TextConfig.Titles = new string[] { _TestSucceed, _AcqWfms, _FailWfms };
        }

        public bool Add(GarviMex.ComModel.ChannelId channelId)
        {
            return true;
        }

        public bool IsExistWave()
        {
            return true;
        }

        public void Remove(GarviMex.ComModel.ChannelId channelId)
        {
        }

        public bool Update(GarviMex.ComModel.ChannelId curFigureFocusId, bool isSoftReset)
        {
            // Any axis type other than Linear takes the log path. Both paths stop before touching
            // the axes if a source channel is not found, yet Update still returns true.
            if (_PwrSOAPrsnt.AxisType == GarviMex.ComModel.AxisType.Linear)
            {
                LinearUpdate();
            }
            else
            {
                LogUpdate();
            }
            return true;
        }

        private void LogUpdate()
        {
            _Polygons.TextConfig.Local = new System.Drawing.PointF(0, 3600f);
            // ydiv is the number of decades shown, for example MinLogY 0.01 and MaxLogY 100 give
            // log10(10000) = 4, so ywidth is the Y index span divided by 4, which is the index
            // length of one decade.
            double ydiv = Math.Log10(_PwrSOAPrsnt.MaxLogY / _PwrSOAPrsnt.MinLogY);
            double ywidth = GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV / ydiv;
            // ypos0 is the index distance from the bottom of the axis to the first power of ten
            // above MinLogY. For MinLogY 0.01 it is (floor(-1) - (-2)) / 4 = one decade, and for
            // 0.02 it is (-1 - (-1.699)) / 4 of the span.
            double ypos0 = (Math.Floor(Math.Log10(_PwrSOAPrsnt.MinLogY * 10)) - Math.Log10(_PwrSOAPrsnt.MinLogY)) / ydiv * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV;

            double xdiv = Math.Log10(_PwrSOAPrsnt.MaxLogX / _PwrSOAPrsnt.MinLogX);
            double xwidth = GarviMex.ComModel.Constants.MAX_XPOS_IDX / xdiv;
            // xpos0 is where the value 1 falls on the log X axis. For MinLogX 0.1 and MaxLogX
            // 1000, xdiv is 4 and xpos0 is a quarter of MAX_XPOS_IDX.
            double xpos0 = Math.Log10(1 / _PwrSOAPrsnt.MinLogX) / xdiv * GarviMex.ComModel.Constants.MAX_XPOS_IDX;

            IChnlPrsnt xchannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.VoltageSrc1, out xchannel))
            {
                return;
            }
            IChnlPrsnt ychannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.CurrentSrc1, out ychannel))
            {
                return;
            }

            if (xchannel?.VuDatabase?.Current != null && ychannel?.VuDatabase?.Current != null)
            {
                double[,] xdata = null;
                double[,] ydata = null;
                // Each sample is divided by 1000, taken as log10 relative to the minimum and
                // scaled to the index span. Subtracting half the span centres the trace so it runs
                // from minus half to plus half.
                xdata = xchannel.Pack?.Buffer.ToRowEnumerable().Select(row => row.Select<double, double>(o => Math.Log10(o / 1000 / _PwrSOAPrsnt.MinLogX) / xdiv * GarviMex.ComModel.Constants.MAX_XPOS_IDX - GarviMex.ComModel.Constants.MAX_XPOS_IDX / 2.0)).ToRowMatrix();
                ydata = ychannel.Pack?.Buffer.ToRowEnumerable().Select(row => row.Select<double, double>(o => (Math.Log10(o / 1000 / _PwrSOAPrsnt.MinLogY) / ydiv * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV) - GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV / 2)).ToRowMatrix();

                if (_WavePlot == null)
                {
                    AddWavePlot(xchannel, ychannel);
                }
                else
                {
                    _WavePlot.Color = xchannel.DrawColor;
                }
                _WavePlot.UpdatePoints(xdata, ydata);
                _WavePlot.IsFocused = true;
                _WavePlot.VerticalOffset = (float)(ypos0);
                _WavePlot.YCursorPlot.Local = (float)(ypos0);
            }

            // The first LineAxis of the control is looked up once and cached for both modes; First
            // throws if the control has none.
            if (_VerticalAxis == null) _VerticalAxis = ((LineAxis)ScottPlotFormControl.Axes.Where(x => x is LineAxis).First()).YAxis;
            _VerticalAxis.Step = (float)ywidth;
            _VerticalAxis.Type = LineAxisType.Log;
            _VerticalAxis.MinjorTickCount = 10;
            _VerticalAxis.Unit = "A";
            _VerticalAxis.Decimal = 2;
            _VerticalAxis.PointOffset = (float)ypos0;
            _VerticalAxis.Visibily = true;
            _VerticalAxis.Color = ychannel.DrawColor;
            _VerticalAxis.LabelFormatter = (float a) =>
            {
                double start = Math.Floor(Math.Log10(_PwrSOAPrsnt.MinLogY * 10));
                // When the first decade boundary lies exactly one decade up (MinLogY is itself a
                // power of ten, so ywidth equals ypos0), the start exponent drops by one so the
                // labels begin at MinLogY. The tick value a is then added to that exponent.
                start = ywidth == ypos0 ? start - 1 : start;
                return new GarviMex.Core.Tools.Quantity(Math.Pow(10, start + a), GarviMex.Core.Tools.Prefix.None, GarviMex.Core.Tools.QuantityUnit.A).ToString("#0.###", true, 5);
            };


            if (_HorizontalAxis == null) _HorizontalAxis = ((LineAxis)ScottPlotFormControl.Axes.Where(x => x is LineAxis).First()).XAxis;
            _HorizontalAxis.Type = LineAxisType.Log;
            _HorizontalAxis.MinjorTickCount = 10;
            _HorizontalAxis.Unit = "V";
            _HorizontalAxis.Step = (float)xwidth;
            _HorizontalAxis.Decimal = 2;
            _HorizontalAxis.PointOffset = (float)xpos0;
            // Both axes take the current channel's colour, while the trace keeps the voltage
            // channel's colour.
            _HorizontalAxis.Color = ychannel.DrawColor;
            if (_WavePlot != null)
            {
                _WavePlot.XVerticalOffset = (float)xpos0;
                _WavePlot.XCursorPlot.Local = _WavePlot.XVerticalOffset;
            }
            // X labels are plain powers of ten of the tick value, with no unit prefix.
            _HorizontalAxis.LabelFormatter = (float a) =>
            {
                return new GarviMex.Core.Tools.Quantity(Math.Pow(10, a), GarviMex.Core.Tools.Prefix.None, GarviMex.Core.Tools.QuantityUnit.None).ToString("#0.###", true, 5);
            };

            _Polygons.Visibily = true;
            // The mask is requested in the same index space as the trace: MAX_XPOS_IDX wide and
            // the visible Y divisions times the indices per division high.
            var niwaodao = new List<List<(double X, double Y)>>() { _PwrSOAPrsnt.GetMaskRegion((int)GarviMex.ComModel.Constants.MAX_XPOS_IDX, GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV)};
            _Polygons.Points = niwaodao;
            // The result text and the two waveform counters fill the Infos slots that match the
            // localized titles.
            _Polygons.TextConfig.Infos = new string[] { _PwrSOAPrsnt.TestSucceed ? "Pass" : "Fail", _PwrSOAPrsnt.AcqWfms.ToString(), _PwrSOAPrsnt.FailWfms.ToString() };
        }

        private void LinearUpdate()
        {
            _Polygons.TextConfig.Local = new System.Drawing.PointF(0, 3600f);
            // The drawing range runs from 0 to MAX_XPOS_IDX in X and is centred on zero in Y,
            // matching the centred Y mapping below.
            ScottPlotFormControl.Content.SetLineRange(0, (int)GarviMex.ComModel.Constants.MAX_XPOS_IDX, (int)(-GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV), (int)(+GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV));
            double ywidth = (_PwrSOAPrsnt.MaxLinY - _PwrSOAPrsnt.MinLinY);
            // ypos0 is the index of zero amps. With MinLinY -1 and MaxLinY 3, zero sits a quarter
            // up the span, so ypos0 = S/4 - S/2 = -S/4 for a Y index span S.
            double ypos0 = (0 - _PwrSOAPrsnt.MinLinY) / (_PwrSOAPrsnt.MaxLinY - _PwrSOAPrsnt.MinLinY) * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV - GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV;
            double xwidth = (_PwrSOAPrsnt.MaxLinX - _PwrSOAPrsnt.MinLinX);
            // Unlike Y, xpos0 is measured from the left edge and is not centred: with MinLinX 0 it
            // is 0.
            double xpos0 = (0 - _PwrSOAPrsnt.MinLinX) / (_PwrSOAPrsnt.MaxLinX - _PwrSOAPrsnt.MinLinX) * GarviMex.ComModel.Constants.MAX_XPOS_IDX;
            IChnlPrsnt xchannel = null;
            IChnlPrsnt ychannel = null;
            WfmVuBlock xBlock = null;
            WfmVuBlock yBlock = null;
            // Only fetching the two current blocks happens under the shared VU lock, so both are
            // taken together. The heavier mapping runs after the lock is released.
            lock (GarviMex.Core.UpdateVuTask.VuLocker)
            {
                if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.VoltageSrc1, out xchannel))
                {
                    return;
                }
                xBlock = xchannel.VuDatabase?.Current;

                if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.CurrentSrc1, out ychannel))
                {
                    return;
                }
                yBlock = ychannel.VuDatabase?.Current;
            }
            if (xBlock != null && yBlock != null)
            {
                double[,] xdata = null;
                double[,] ydata = null;
                // The channel position is subtracted from each raw sample, which is then divided
                // by 1000 and multiplied by the channel scale over 1000. The result is placed
                // within the MinLin..MaxLin window on the index span and centred. Both sources are
                // cast to AnalogPrsnt here.
                xdata = xBlock.Buffer.ToRowEnumerable().Select(row => row.Select<double, double>(o => (((o - (xchannel as AnalogPrsnt).PosIndexBymDiv) / 1000 * (xchannel as AnalogPrsnt).ScaleBymV / 1000 - _PwrSOAPrsnt.MinLinX) / xwidth * GarviMex.ComModel.Constants.MAX_XPOS_IDX) - GarviMex.ComModel.Constants.MAX_XPOS_IDX / 2.0)).ToRowMatrix();
                ydata = yBlock.Buffer.ToRowEnumerable().Select(row => row.Select<double, double>(o => (((o - (ychannel as AnalogPrsnt).PosIndexBymDiv) / 1000 * (ychannel as AnalogPrsnt).ScaleBymV / 1000 - _PwrSOAPrsnt.MinLinY) / ywidth * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV) - GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV)).ToRowMatrix();
                if (_WavePlot == null)
                {
                    AddWavePlot(xchannel, ychannel);
                }
                else
                {
                    _WavePlot.Color = xchannel.DrawColor;
                }
                _WavePlot.UpdatePoints(xdata, ydata);
                _WavePlot.IsFocused = true;
                _WavePlot.VerticalOffset = (float)(ypos0);
                _WavePlot.YCursorPlot.Local = (float)(ypos0);
            }
        


            if (_VerticalAxis == null) _VerticalAxis = ((LineAxis)ScottPlotFormControl.Axes.Where(x => x is LineAxis).First()).YAxis;
            _VerticalAxis.MinjorTickCount = 5;
            _VerticalAxis.Type = LineAxisType.Linear;
            // Clearing the formatter undoes the custom log labels, so a switch from log back to
            // linear shows default labels.
            _VerticalAxis.LabelFormatter = null;
            _VerticalAxis.Step = (float)GarviMex.ComModel.Constants.IDX_PER_YDIV;
            // The grid stays at one division per step while labels advance by the physical width
            // per division. A 4 A window over 8 divisions would label every 0.5 A.
            _VerticalAxis.LableStep = ywidth / GarviMex.ComModel.Constants.VIS_YDIVS_NUM;
            _VerticalAxis.Unit = "A";
            _VerticalAxis.Decimal = 2;
            _VerticalAxis.PointOffset = (float)ypos0;
            _VerticalAxis.Color = ychannel.DrawColor;
            _VerticalAxis.Visibily = true;

            if (_HorizontalAxis == null) _HorizontalAxis = ((LineAxis)ScottPlotFormControl.Axes.Where(x => x is LineAxis).First()).XAxis;
            _HorizontalAxis.LabelFormatter = null;
            _HorizontalAxis.MinjorTickCount = 5;
            _HorizontalAxis.Type = LineAxisType.Linear;
            _HorizontalAxis.Step = (float)GarviMex.ComModel.Constants.IDX_PER_XDIV;
            _HorizontalAxis.Unit = "V";
            _HorizontalAxis.LableStep = xwidth / GarviMex.ComModel.Constants.VIS_XDIVS_NUM;
            _HorizontalAxis.Decimal = 2;
            _HorizontalAxis.Color = ychannel.DrawColor;
            _HorizontalAxis.PointOffset = (float)xpos0;
            if (_WavePlot != null)
            {
                _WavePlot.XVerticalOffset = (float)xpos0;
                _WavePlot.XCursorPlot.Local = _WavePlot.XVerticalOffset;
            }
            
            // Only this linear path refreshes the fail overlay, while the log path updates just
            // the mask and counters.
            if (_Polygons != null)
            {
                _Polygons.Visibily = true;
                _Polygons.Points = new List<List<(double X, double Y)>>() { _PwrSOAPrsnt.GetMaskRegion((int)GarviMex.ComModel.Constants.MAX_XPOS_IDX, GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV)};
                _Polygons.TextConfig.Infos = new string[] { _PwrSOAPrsnt.TestSucceed ? "Pass" : "Fail", _PwrSOAPrsnt.AcqWfms.ToString(), _PwrSOAPrsnt.FailWfms.ToString() };
            }
            if (_FailPlot != null)
            {

                // Each hit entry is a list of (voltage, current) points. Entries with more than
                // one point are drawn as connected segments and the rest as single markers.
                var items = _PwrSOAPrsnt.Hits;
                var tmp1 = new List<(double X, double Y)>();
                var tmp2 = new List<(double X, double Y)>();
                foreach (var item in items)
                {
                    if (item.Count > 1)
                    {
                        int count = 0;
                        foreach (var single in item)
                        {
                            var x = (single.Item1 - _PwrSOAPrsnt.MinLinX) / xwidth * GarviMex.ComModel.Constants.MAX_XPOS_IDX;
                            var y = ((single.Item2 - _PwrSOAPrsnt.MinLinY) / ywidth) * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV - GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV;
                            // Inner points are added twice, so consecutive pairs form segments.
                            // Points p0, p1, p2 become p0, p1, p1, p2, which gives the segments
                            // p0-p1 and p1-p2.
                            if (count == 0 || count == item.Count - 1)
                            {
                                tmp2.Add((x, y));
                            }
                            else
                            {
                                tmp2.Add((x, y));
                                tmp2.Add((x, y));
                            }
                          
                            count++;
                        }
                    }
                    else
                    {
                        // Entries with one point become markers; an empty entry adds nothing.
                        foreach (var single in item)
                        {
                            var x = (single.Item1 - _PwrSOAPrsnt.MinLinX) / xwidth * GarviMex.ComModel.Constants.MAX_XPOS_IDX;
                            var y = ((single.Item2 - _PwrSOAPrsnt.MinLinY) / ywidth) * GarviMex.ComModel.Constants.VIS_YDIVS_NUM * GarviMex.ComModel.Constants.IDX_PER_YDIV - GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 2.0 * GarviMex.ComModel.Constants.IDX_PER_YDIV;
                            tmp1.Add((x, y));
                        }
                    }

                }

                _FailPlot.Hits = tmp1;
                _FailPlot.LineHits = tmp2;
                // The high ZIndex keeps the fail markers above the trace and the mask polygon.
                _FailPlot.ZIndex = 100000;
            }
        }



        private void AddWavePlot(IChnlPrsnt xChnlPrsnt, IChnlPrsnt yChnlPrsnt)
        {
            // The point capacity is CHNL_DATA_NUM. The tag records the current channel's id, while
            // the colour comes from the voltage channel and is refreshed on each later update.
            _WavePlot = new LinePlotXY(ScottPlotFormControl.Content, GarviMex.ComModel.Constants.CHNL_DATA_NUM);
            _WavePlot.Tag = yChnlPrsnt.Id;

            _WavePlot.FontSize = 12;
            _WavePlot.Color = xChnlPrsnt.DrawColor;
            _WavePlot.LineStyle = Veldrid.Common.Plot.LineStyle.Line;
            ScottPlotFormControl.Series.Add(_WavePlot);
        }


        private void CreatPolygon()
        {
            _Polygons = new PolygonPlot(ScottPlotFormControl.Content);
            _Polygons.Color = _PassFailColor;
            ScottPlotFormControl.Series.Add(_Polygons);
            _Polygons.TextConfig.Titles = new string[] { _TestSucceed, _AcqWfms, _FailWfms };
            _Polygons.TextConfig.Color = System.Drawing.Color.White;
            _Polygons.TextConfig.Horizontal = Veldrid.Common.VeldridRender.TextRender.HorizontalAlignment.Left;
            _Polygons.TextConfig.Vertical = Veldrid.Common.VeldridRender.TextRender.VerticalAlignment.Top;
            _Polygons.FontSize = 12;



            // The fail overlay is created only once, together with the polygon, and is torn down
            // in Remove.
            if (_FailPlot == null)
            {
                _FailPlot = new FailPlot(ScottPlotFormControl.Content);
                ScottPlotFormControl.Series.Add(_FailPlot);
            }
        }

        /// <summary>
        /// Removes and disposes the polygon and fail overlay and unsubscribes the language handler,
        /// leaving the fields null.
        /// </summary>
        private void Remove()
        {
            if (_Polygons != null)
            {
                ScottPlotFormControl.Series.Remove(_Polygons);
                _Polygons?.Dispose();
                _Polygons = null;
            }
            if (_FailPlot != null)
            {
                ScottPlotFormControl.Series.Remove(_FailPlot);
                _FailPlot?.Dispose();
                _FailPlot = null;
            }
            LanguageManger.Instance.LanguageChanged -= Instance_LanguageChanged;
        }

        public void Dispose()
        {
            // Needs ScottPlotFormControl to be set. The trace is removed first, then Remove clears
            // the remaining series and the event subscription.
            ScottPlotFormControl.Series.Remove(_WavePlot);
            _WavePlot?.Dispose();
            _WavePlot = null;
            Remove();
        }
    }
}
