/*
 * Draws a power safe-operating-area view on a ScottPlot control, with voltage samples on X and
 * current samples on Y, each mapped from the SOA presenter's min/max range into the plot's fixed
 * index space. Update picks linear or log mode from the presenter's axis type. Each mode rescales
 * the axes and the wave, then refreshes the shared mask polygon and the Pass/Fail text. The wave,
 * polygon and text plottables are created on first use and afterwards reused by changing their
 * data. ScottPlotFormControl must be assigned before Update, since every drawing step goes through
 * it.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;
using GarviMex.Core.Tools;
using GarviMex.MathExt;
using GarviMex.U2.LanguageSupoort;
using ScottPlot.Plottable;
using AppStyleConfig = GarviMex.UserControls.Style.DefaultStyleConfig;

namespace GarviMex.U2
{
    public class SOAPlotController : IPlotController, IDisposable
    {
        private PowerAnalysisPrsnt _PowerPrsnt;
        /// <summary>
        /// Read once from the power presenter in the constructor; every update takes axis type,
        /// ranges, mask and counters from this object.
        /// </summary>
        private PwrSOAPrsnt _PwrSOAPrsnt;

        /// <summary>
        /// Created on the first update where both channels have current data, then reused; Dispose
        /// removes it from the plot.
        /// </summary>
        private ScottPlot.Plottable.XYWavePlot? _WavePlot = null;
        private Polygons? _Polygons = null;
        private TextArray? _TextArray = null;


        /// <summary>
        /// Set true on mouse down, and false on mouse up or when the mouse leaves the control.
        /// </summary>
        private bool _IsDraging = false;

        public bool IsMainForm { get; set; } = false;

        public PlotDrawType DrawType
        {
            get
            {
                return PlotDrawType.PwrSOA;
            }
        }

        private ScottPlot.FormsPlot _ScottPlotFormControl;
        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            set
            {
                // Each assignment subscribes a new set of mouse handlers to the given control.
                _ScottPlotFormControl = value;

                _ScottPlotFormControl.MouseDown += (sender, e) =>
                {
                    _IsDraging = true;
                };
                _ScottPlotFormControl.MouseLeave += (sender, e) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (sender, e) =>
                {
                    _IsDraging = false;
                };
            }
        }

        public SOAPlotController(PowerAnalysisPrsnt prsnt)
        {
            _PowerPrsnt = prsnt;
            _PwrSOAPrsnt = _PowerPrsnt.SOAPrsnt.Value;
        }

        public bool Add(ChannelId channelId)
        {
            return true;
        }

        public bool IsExistWave()
        {
            return true;
        }

        public void Remove(ChannelId channelId)
        {
        }

        public void Update(ChannelId curFigureFocusId)
        {
            if (_PowerPrsnt == null)
                return;

            // Linear is the only axis type handled explicitly; any other value takes the log path.
            if (_PwrSOAPrsnt.AxisType == AxisType.Linear)
            {
                LinearUpdate();
            }
            else
            {
                LogUpdate();
            }
        }

        private void LinearUpdate()
        {
            LinearXYUpdate();
            PolygonsUpdate();
            TextUpdate(0, 2600);
        }

        private void LinearXYUpdate()
        {

            // Log mode turns on minor log scaling and installs manual ticks, so these calls undo
            // both and a switch back to linear gets automatic ticks again.
            ScottPlotFormControl.Plot.YAxis.MinorLogScale(false);
            ScottPlotFormControl.Plot.XAxis.MinorLogScale(false);
            ScottPlotFormControl.Plot.YAxis.ManualTickPositions(null, null);
            ScottPlotFormControl.Plot.XAxis.ManualTickPositions(null, null);

            // X spans 0 to MAX_XPOS_IDX, and Y is centred on zero, running from minus to plus half
            // of VIS_YDIVS_NUM * IDX_PER_YDIV.
            ScottPlotFormControl.Plot.SetAxisLimits(0, Constants.MAX_XPOS_IDX,
                0 - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV, 0 + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV);

            double ywidth = _PwrSOAPrsnt.MaxLinY - _PwrSOAPrsnt.MinLinY;
            // y0o and x0o are where the value zero lands in index space, and they serve as offsets
            // for the scale labels. Example: MinLinX = -10 and MaxLinX = 10 give xwidth = 20 and
            // x0o = 10 / 20 * MAX_XPOS_IDX, the middle of the X axis.
            double y0o = (0 - _PwrSOAPrsnt.MinLinY) / ywidth * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV;
            double xwidth = _PwrSOAPrsnt.MaxLinX - _PwrSOAPrsnt.MinLinX;
            double x0o = (0 - _PwrSOAPrsnt.MinLinX) / xwidth * Constants.MAX_XPOS_IDX;
            // If either source channel is not found, the method returns with the axes already
            // reset but the wave and the scale labels left as they were.
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.VoltageSrc1, out IChnlPrsnt? voltagePrsnt)) return;
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.CurrentSrc1, out IChnlPrsnt? currentPrsnt)) return;
            if (voltagePrsnt.VuDatabase.Current != null && currentPrsnt.VuDatabase.Current != null)
            {
                double[,]? xs = null;
                double[,]? ys = null;

                // Each sample is divided by 1000 and then mapped linearly, so MinLinX lands at 0
                // and MaxLinX at MAX_XPOS_IDX. A null Pack gives a null matrix, which is passed on
                // as it is.
                xs = voltagePrsnt.Pack?.Buffer.ToRowEnumerable().Select(row=>row.Select(o => (o / 1000 - _PwrSOAPrsnt.MinLinX) / xwidth * Constants.MAX_XPOS_IDX)).ToRowMatrix();
                // Current samples get the same treatment on Y, so MinLinY lands on the lower axis
                // limit set above and MaxLinY on the upper one.
                ys = currentPrsnt.Pack?.Buffer.ToRowEnumerable().Select(row=>row.Select(o => (o / 1000 - _PwrSOAPrsnt.MinLinY) / ywidth * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV)).ToRowMatrix();

                // The wave plottable is built once, and later only its color and data are swapped,
                // so the plot does not collect duplicates.
                if (_WavePlot==null)
                {
                    AddWavePlot(xs, ys, voltagePrsnt.DrawColor);
                }
                else
                {
                    _WavePlot.Color = voltagePrsnt.DrawColor;
                    _WavePlot.XTs = xs;
                    _WavePlot.YTs = ys;
                }

                // The scale labels are reset only when both channels have current data. The step
                // per division is the range times 1000, divided by the number of visible
                // divisions.
                ScottPlotFormControl.Plot.ResetChannelParameter(y0o, ywidth * 1000 / Constants.VIS_YDIVS_NUM, Prefix.micro.ToString(), "A", 1000, true, 4);
                ScottPlotFormControl.Plot.ResetTimebaseParameter(x0o, xwidth * 1000 / Constants.VIS_XDIVS_NUM, Prefix.micro.ToString(), "V", 1000, true, 4);
            }

        }

        private void LogUpdate()
        {
            LogXYUpdate();
            PolygonsUpdate();
            TextUpdate(0, 6600);
        }

        private void LogXYUpdate()
        {
            ScottPlotFormControl.Plot.YAxis.MinorLogScale(true);
            ScottPlotFormControl.Plot.XAxis.MinorLogScale(true);

            // In log mode Y runs from 0 up to the full visible height instead of being centred on
            // zero.
            ScottPlotFormControl.Plot.SetAxisLimits(0, Constants.MAX_XPOS_IDX,
                0, Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV);

            // ydiv and xdiv count the decades between min and max, and yScale and xScale are index
            // units per decade. Example: MinLogY = 0.01 and MaxLogY = 100 give ydiv = 4, so each
            // decade takes a quarter of the height, and y0o, the position of the value 1, is
            // log10(100) / 4, which is half the height.
            double ydiv = Math.Log10(_PwrSOAPrsnt.MaxLogY / _PwrSOAPrsnt.MinLogY);
            double yScale = Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / ydiv;
            double y0o = Math.Log10(1 / _PwrSOAPrsnt.MinLogY) / ydiv * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV;
            double xdiv = Math.Log10(_PwrSOAPrsnt.MaxLogX / _PwrSOAPrsnt.MinLogX);
            double xScale = Constants.MAX_XPOS_IDX / xdiv;
            double x0o = Math.Log10(1 / _PwrSOAPrsnt.MinLogX) / xdiv * Constants.MAX_XPOS_IDX;
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.VoltageSrc1, out IChnlPrsnt? voltagePrsnt)) return;
            if (!Program.Oscilloscope.TryGetChannel(_PowerPrsnt.CurrentSrc1, out IChnlPrsnt? currentPrsnt)) return;
            if (voltagePrsnt.VuDatabase.Current != null && currentPrsnt.VuDatabase.Current != null)
            {
                double[,]? xs = null;
                double[,]? ys = null;

                // A sample maps to log10(sample / 1000 / Min) decades above the bottom, scaled to
                // index units. A sample of zero gives negative infinity and a negative sample
                // gives NaN.
                xs = voltagePrsnt.Pack?.Buffer.ToRowEnumerable().Select(row =>row.Select(o => Math.Log10(o / 1000 / _PwrSOAPrsnt.MinLogX) / xdiv * Constants.MAX_XPOS_IDX)).ToRowMatrix();
                ys = currentPrsnt.Pack?.Buffer.ToRowEnumerable().Select(row =>row.Select(o => Math.Log10(o / 1000 / _PwrSOAPrsnt.MinLogY) / ydiv * Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV)).ToRowMatrix();

                if (_WavePlot == null)
                {
                    AddWavePlot(xs, ys, voltagePrsnt.DrawColor);
                }
                else
                {
                    _WavePlot.Color = voltagePrsnt.DrawColor;
                    _WavePlot.XTs = xs;
                    _WavePlot.YTs = ys;
                }
            }

            // Unlike the linear path, these labels are reset even when a channel has no current
            // data, and they take the rounded index units per decade as their scale.
            ScottPlotFormControl.Plot.ResetChannelParameter(y0o, 10, Prefix.kilo.ToString(), "A", (int)Math.Round(yScale), false, 4);
            ScottPlotFormControl.Plot.ResetTimebaseParameter(x0o, 10, Prefix.kilo.ToString(), "V", (int)Math.Round(xScale), false, 4);

            {
                //y轴自定义格式进行刻度标注
                double ylgbyunit = Math.Log10(_PwrSOAPrsnt.MinLogY);
                double yintbit = Math.Ceiling(ylgbyunit);
                // The offset of the first tick is the distance from the log of Min up to the next
                // whole decade, in index units. With an integer decade such as Min = 0.01, m10 is 0
                // and ticks start at the bottom. For a fractional log, the first tick sits above
                // the bottom at the next power of ten above Min.
                double m10 = (yintbit - ylgbyunit) * yScale;

                // One tick goes at each whole decade. ydiv = 4 gives 5 ticks, at m10, m10 + yScale
                // and so on. A fractional ydiv is truncated, so a partial top decade gets no tick
                // of its own.
                int tickCount = (int)ydiv + 1;
                double[] yticksPos = new double[tickCount];
                string[] yticksLbl = new string[tickCount];
                for (int i = 0; i < tickCount; i++)
                {
                    yticksPos[i] = m10 + yScale * (i);
                    // Labels are powers of ten that start at the first whole decade at or above
                    // MinLogY, formatted through Quantity with the kilo prefix.
                    yticksLbl[i] = new Quantity(Math.Pow(10, i + yintbit), Prefix.kilo).ToString("#0.###", true, 5);
                }

                ScottPlotFormControl.Plot.YAxis.ManualTickPositions(yticksPos, yticksLbl);
            }


            {
                // x轴自定义格式进行刻度标注
                double xlgbxunit = Math.Log10(_PwrSOAPrsnt.MinLogX);
                double xintbit = Math.Ceiling(xlgbxunit);
                // This follows the Y tick layout: m11 is the gap, in index units, from MinLogX up
                // to its next whole decade.
                double m11 = (xintbit - xlgbxunit) * xScale;

                int tickCount = (int)xdiv + 1;
                double[] xticksPos = new double[tickCount];
                string[] xticksLbl = new string[tickCount];
                for (int i = 0; i < tickCount; i++)
                {
                    xticksPos[i] = m11 + xScale * (i);
                    xticksLbl[i] = new Quantity(Math.Pow(10, i + xintbit), Prefix.kilo, QuantityUnit.None).ToString("#0.###", true, 5);
                }

                ScottPlotFormControl.Plot.XAxis.ManualTickPositions(xticksPos, xticksLbl);
            }

        }

        private void PolygonsUpdate()
        {
            // The mask region is requested in the plot's index space, the full X width by the full
            // visible height, so it lines up with the mapped wave.
            List<List<(double x, double y)>> regions = new()
            {
                _PwrSOAPrsnt.GetMaskRegion((int)Constants.MAX_XPOS_IDX,Constants.VIS_YDIVS_NUM*Constants.IDX_PER_YDIV)
            };
            if (_Polygons == null)
                _Polygons = ScottPlotFormControl.Plot.AddPolygons(regions, Color.FromArgb(50, 0, 0, 255), 0);
            else
            {
                _Polygons.IsVisible = true;
                _Polygons.Polys = regions;
            }
        }

        private void TextUpdate(double x, double y)
        {
            if (_TextArray == null)
            {
                // The three labels are the pass/fail result, the acquired waveform count and the
                // failed waveform count. Their captions are set only here, when the text is
                // created.
                string[] labels = [_PwrSOAPrsnt.TestSucceed ? "Pass" : "Fail", _PwrSOAPrsnt.AcqWfms.ToString(), _PwrSOAPrsnt.FailWfms.ToString()];
                _TextArray = ScottPlotFormControl.Plot.AddText(labels, x, y, Color.White, new Font(AppStyleConfig.DefaultContextFont.Name, 20));
                _TextArray.DataName = [LanguageHelper.GetPowerAnalysisString("SOATestSucceed"), LanguageHelper.GetPowerAnalysisString("SOAAcqWfms"), LanguageHelper.GetPowerAnalysisString("SOAFailWfms")];
            }
            else
            {
                // Later calls move the text to the position given for the current mode and refresh
                // the three values.
                _TextArray.X = x;
                _TextArray.Y = y;
                _TextArray.Labels = [_PwrSOAPrsnt.TestSucceed ? "Pass" : "Fail", _PwrSOAPrsnt.AcqWfms.ToString(), _PwrSOAPrsnt.FailWfms.ToString()];
            }
        }

        void AddWavePlot(double[,]? xs, double[,]? ys, Color color)
        {
            _WavePlot = ScottPlotFormControl.Plot.AddXYWave(xs, ys, 1, true, color);
        }

        public void Dispose()
        {
            // Removes the wave, and the mask polygon when there is one, from the plot; the polygon
            // reference is cleared after it is removed.
            ScottPlotFormControl.Plot.Remove(_WavePlot);

            if (_Polygons != null)
            {
                ScottPlotFormControl.Plot.Remove(_Polygons);
                _Polygons = null;
            }
        }

    }
}
