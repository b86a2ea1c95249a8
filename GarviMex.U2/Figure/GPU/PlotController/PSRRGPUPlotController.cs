/*
 * Draws a power-supply rejection ratio curve on a Veldrid plot control, with frequency on a
 * log-decade horizontal axis and PSRR in dB on a vertical axis. Two text boxes give the maximum
 * and minimum values with their frequencies. Assigning ScottPlotFormControl hides the control's
 * existing line axis, adds a double-Y axis and creates the two text boxes, so it has to happen
 * before Update. Each Update first rebuilds the axes and the extreme-value text from the
 * PwrPSRRPrsnt captured in the constructor. Then, when that presenter flags new data, it rescales
 * the dB step if needed and pushes the mapped points into an XY line plot created on first use.
 * Dispose removes and disposes the curve and both boxes.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.VeldridRender.TextRender;
using Veldrid.Windows.Plot;
using Veldrid.Windows.Winform;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;
using GarviMex.Core.Tools;

namespace GarviMex.U2.Figure.GPU.PlotController
{
    public class PSRRGPUPlotController : IGPUPlotController
    {
        private LineAxisConfig _VerticalAxis;
        private LineAxisConfig _HorizontalAxis;
        private PolygonPlot _MaxPolygons;
        private PolygonPlot _MinPolygons;
        private LinePlotXY _WavePlot = null;
        /// <summary>
        /// Number of frequency decades across the horizontal axis; both the tick step and the log10
        /// point mapping divide the width by it.
        /// </summary>
        private const int _LabelsNum = 7;
        private string _StrMax = string.Empty;
        private string _StrMax_freq = string.Empty;
        private string _StrMin = string.Empty;
        private string _StrMin_freq = string.Empty;
        private Color _MaxLineColor = Color.OrangeRed;
        private Color _MinLineColor = Color.SpringGreen;
        /// <summary>
        /// Shared with the constructor's caller; Remove(ChannelId) takes channel entries out of it.
        /// </summary>
        private ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, LinePlot> _WavePlotDictionary = new ConcurrentDictionary<ChannelId, LinePlot>();

        private PowerAnalysisPrsnt _PowerPrsnt;
        private PwrPSRRPrsnt _PwrPSRRPrsnt;
        private VeldridControl _ScottPlotFormControl;
        public PlotDrawType DrawType => PlotDrawType.PwrPSRR;
        public VeldridControl ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            set
            {
                // The setter relies on the control already holding a LineAxis, as First throws
                // otherwise; the added double-Y axis starts hidden, and AxisUpdate later makes its
                // X axis and YAxis2 visible.
                _ScottPlotFormControl = value;
                (_ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).Visibily = false;
                //给MyPlotControl添加新坐标系
                var axis = new LineDoubleYAxis(_ScottPlotFormControl.Content);
                axis.XAxis.Visibily = false;
                axis.YAxis.Visibily = false;
                axis.YAxis2.Visibily = false;
                axis.BackInfo.CrossVisibily = false;
                axis.BackInfo.PointVisibily = true;
                _ScottPlotFormControl.Axes.Add(axis);

                CreatMaxPolygon();
                CreatMinPolygon();
            }
        }
        public bool IsMainForm { get; set; } = false;

        public PSRRGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, PowerAnalysisPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _PowerPrsnt = prsnt;
            // The PSRR presenter is read once here, so every Update works with this same instance.
            _PwrPSRRPrsnt = _PowerPrsnt.PSRRPrsnt.Value;
        }

        public bool Add(ChannelId channelId)
        {
            return true;
        }

        private void AddWavePlot()
        {
            // The curve uses the maximum-value colour and dashed cursor lines; it is created on
            // the first Update that has data.
            _WavePlot = new LinePlotXY(ScottPlotFormControl.Content, Constants.CHNL_DATA_NUM);
            _WavePlot.Tag = ChannelId.TA;
            _WavePlot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;
            _WavePlot.FontSize = 16;
            _WavePlot.Color = _MaxLineColor;
            _WavePlot.LineStyle = LineStyle.Linear;
            _WavePlot.YCursorPlot.LineStyle = CursorLineStyle.DashedLine;
            _WavePlot.XCursorPlot.LineStyle = CursorLineStyle.DashedLine;
            ScottPlotFormControl.Series.Add(_WavePlot);
        }

        /// <summary>
        /// Builds a red linear LinePlot tagged TA with the same vertical-offset clamping and adds
        /// it to the series.
        /// </summary>
        private LinePlot CreateLinePlot()
        {
            LinePlot plot = new LinePlot(ScottPlotFormControl.Content);
            plot.Tag = ChannelId.TA;
            plot.VerticalOffsetChanged += LinePlot_VerticalOffsetChanged;
            plot.FontSize = 16;
            plot.Color = Color.Red;
            plot.LineStyle = LineStyle.Linear;//把点连接成线
            ScottPlotFormControl.Series.Add(plot);
            return plot;
        }

        /// <summary>
        /// Keeps a dragged line's vertical offset inside the plot's line range: above MaxY it is
        /// set to MaxY minus half the first cursor's virtual height, below MinY to MinY plus that
        /// half, so the cursor stays fully visible; the first cursor must be a CursorPlot.
        /// </summary>
        private void LinePlot_VerticalOffsetChanged(object sender, float e)
        {
            var plot = sender as LinePlot;
            if (e > plot.LineRange.MaxY)
            {
                plot.VerticalOffset = plot.LineRange.MaxY - (plot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
            }
            else if (e < plot.LineRange.MinY)
            {
                plot.VerticalOffset = plot.LineRange.MinY + (plot.Cursors[0] as CursorPlot).GetVirtualSize().Y / 2;
            }
        }

        public bool IsExistWave()
        {
            // Counts only entries in _WavePlotDictionary; the PSRR curve held in _WavePlot is not
            // included.
            return _WavePlotDictionary.Count > 0;
        }

        /// <summary>
        /// Takes the channel's line plot out of the series and disposes it, then removes the
        /// channel from the shared base-plot dictionary; absent channels are skipped.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_WavePlotDictionary.ContainsKey(channelId))
            {
                if (_WavePlotDictionary.Remove(channelId, out LinePlot plot))
                {
                    ScottPlotFormControl.Series.Remove(plot);
                    plot?.Dispose();
                }
            }
            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out BasePlot basePlot);
            }
        }

        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            #region 设置坐标轴参数
            // Default dB per vertical label step before any rescaling.
            double y1step = 20;
            double y2step = 45;
            // Axes and extreme-value text are refreshed on every call, before the check for new
            // data.
            AxisUpdate(curFigureFocusId, y1step, y2step);
            #endregion

            // Both early returns leave the curve showing its previous points and still report
            // true.
            if (_PwrPSRRPrsnt == null || !_PwrPSRRPrsnt.UpdateData) return true;

            double[,] arrayX = null;
            double[,] arrayY = null;
            int dataCount = _PwrPSRRPrsnt.DataCount;

            if (dataCount == 0) return true;

            double[] yvalues = new double[dataCount];

            for (int i = 0; i < dataCount; i++)
            {
                yvalues[i] = _PwrPSRRPrsnt.Data[i].PSRR;
            }

            // Largest magnitude in the data, e.g. values -95 and 12 give 95.
            var value = Math.Abs(yvalues.Max()) >= Math.Abs(yvalues.Min()) ? Math.Abs(yvalues.Max()) : Math.Abs(yvalues.Min());
            // Four label steps must cover the data: at 95 dB, which is above 4 × 20, the step
            // becomes (95 + 10) / 4 = 26.25 and the axes are rebuilt with it.
            if (value > y1step * 4)
            {
                y1step = (value + 10) / 4;
                AxisUpdate(curFigureFocusId, y1step, y2step);
            }
            arrayX = new double[1, dataCount];
            arrayY = new double[1, dataCount];

            for (var index = 0; index < dataCount; index++)
            {
                // Frequency maps by decade: log10(f) − 1 is divided by the decade count, scaled to
                // MAX_XPOS_IDX and shifted down by half of it, so 10 Hz lands at −MAX_XPOS_IDX/2
                // and 10^8 Hz at +MAX_XPOS_IDX/2.
                arrayX[0, index] = ((Math.Log10(_PwrPSRRPrsnt.Data[index].Freq) - 1) / _LabelsNum) * Constants.MAX_XPOS_IDX - Constants.MAX_XPOS_IDX / 2;
                // PSRR in dB is scaled so that one y1step spans IDX_PER_XDIV index units.
                arrayY[0, index] = _PwrPSRRPrsnt.Data[index].PSRR * (Constants.IDX_PER_XDIV / y1step);
            }

            if (_WavePlot == null)
            {
                AddWavePlot();
            }
            _WavePlot.UpdatePoints(arrayX, arrayY);

            return true;
        }

        private void AxisUpdate(ChannelId curFigureFocusId, double y1step, double y2step)
        {
            // The X range spans 0 to MAX_XPOS_IDX, and the Y range is centred on zero, covering
            // VIS_YDIVS_NUM divisions of IDX_PER_YDIV each.
            ScottPlotFormControl.Content.SetLineRange(0, (int)Constants.MAX_XPOS_IDX,
                (int)(-Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV),
                (int)(+Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV));

            double pointOffset = 0;
            double step = Constants.MAX_XPOS_IDX / _LabelsNum;
            Color? color = null;
            // Axis colours follow the focused channel's draw colour when that channel is found;
            // otherwise they are left unchanged.
            if (Program.Oscilloscope.TryGetChannel(curFigureFocusId, out IChnlPrsnt channel))
                color = channel.DrawColor;

            // The brightness of the control's first axis is copied to the two text boxes.
            var x = (ScottPlotFormControl.Axes[0] as LineAxis).XAxis;

            #region 添加坐标轴信息
            // The double-Y axis parts are looked up once and cached; the vertical scale uses
            // YAxis2, with one tick per IDX_PER_YDIV labelled in steps of y1step dB.
            if (_VerticalAxis == null)
                _VerticalAxis = (_ScottPlotFormControl.Axes.First(x => x is LineDoubleYAxis) as LineDoubleYAxis)?.YAxis2;

            _VerticalAxis.MinjorTickCount = 5;
            _VerticalAxis.Type = LineAxisType.Number;
            _VerticalAxis.LabelFormatter = null;
            _VerticalAxis.Step = (float)Constants.IDX_PER_YDIV;
            _VerticalAxis.LableStep = y1step;
            _VerticalAxis.Unit = "dB";
            _VerticalAxis.Decimal = 2;
            _VerticalAxis.PointOffset = (float)pointOffset;
            _VerticalAxis.Visibily = true;

            if (_HorizontalAxis == null)
                _HorizontalAxis = (_ScottPlotFormControl.Axes.First(x => x is LineDoubleYAxis) as LineDoubleYAxis)?.XAxis;

            _HorizontalAxis.LabelFormatter = null;
            _HorizontalAxis.MinjorTickCount = 10;
            _HorizontalAxis.Type = LineAxisType.Log10;
            _HorizontalAxis.Step = (float)step;
            _HorizontalAxis.Unit = "Hz";
            _HorizontalAxis.Decimal = 2;
            _HorizontalAxis.PointOffset = 0;

            // A label value a is shown as the frequency 10^(a+1) Hz, e.g. a = 2 gives 1000 Hz.
            _HorizontalAxis.LabelFormatter = (float a) =>
            {
                return new Quantity(Math.Pow(10, a + 1), Prefix.None, QuantityUnit.Hz)
                .ToString("#0.###", true, formatWay: 5);
            };

            _HorizontalAxis.Visibily = true;

            if (color != null)
            {
                _VerticalAxis.Color = (Color)color;
                _HorizontalAxis.Color = (Color)color;
            }
            #endregion

            #region 判断极值
            // A missing presenter, a non-finite value, or exactly double.MaxValue or
            // double.MinValue shows as "--"; otherwise, e.g., a Max of -3.25 becomes " -3.25dB".
            // The same test guards each of the four values.
            if (!double.IsFinite(_PwrPSRRPrsnt?.Max ?? double.NaN) || _PwrPSRRPrsnt.Max == double.MaxValue || _PwrPSRRPrsnt.Max == double.MinValue)
            {
                _StrMax = " --";
            }
            else
            {
                _StrMax = " " + _PwrPSRRPrsnt.Max.ToString("##0.###") + "dB";
            }
            if (!double.IsFinite(_PwrPSRRPrsnt?.MaxFre ?? double.NaN) || _PwrPSRRPrsnt.MaxFre == double.MaxValue || _PwrPSRRPrsnt.MaxFre == double.MinValue)
            {
                _StrMax_freq = "--";
            }
            else
            {
                _StrMax_freq = "@" + new Quantity(_PwrPSRRPrsnt.MaxFre, Prefix.Kilo, QuantityUnit.Hz).ToString("G3", true);
            }
            if (!double.IsFinite(_PwrPSRRPrsnt?.Min ?? double.NaN) || _PwrPSRRPrsnt.Min == double.MaxValue || _PwrPSRRPrsnt.Min == double.MinValue)
            {
                _StrMin = " --";
            }
            else
            {
                _StrMin = " " + _PwrPSRRPrsnt.Min.ToString("##0.###") + "dB";
            }
            if (!double.IsFinite(_PwrPSRRPrsnt?.MinFre ?? double.NaN) || _PwrPSRRPrsnt.MinFre == double.MaxValue || _PwrPSRRPrsnt.MinFre == double.MinValue)
            {
                _StrMin_freq = "--";
            }
            else
            {
                _StrMin_freq = "@" + new Quantity(_PwrPSRRPrsnt.MinFre, Prefix.Kilo, QuantityUnit.Hz).ToString("G3", true);
            }


            var str_max = _StrMax + " " + _StrMax_freq;
            var str_min = _StrMin + " " + _StrMin_freq;

            #endregion

            #region 更新极值框
            //最大马克点
            _MaxPolygons.Visibily = true;
            _MaxPolygons.Brightness = x.Brightness;
            // The maximum box sits at (300, 3900); the minimum box goes below it by 1.1 times the
            // measured text height, e.g. a height of 200 puts it at 3680, or 300 lower when no
            // height is returned.
            _MaxPolygons.TextConfig.Local = new PointF(300, 3900);
            _MaxPolygons.TextConfig.Infos = new string[] { str_max };
            var sizef = _MaxPolygons.GetVirtualSizeByMutiText(0);

            float y_local = 3900;

            if (sizef != null)
            {
                y_local -= sizef.Value.Height * 1.1f;
            }
            else
            {
                y_local -= 300;
            }

            //最小值
            _MinPolygons.Visibily = true;
            _MinPolygons.Brightness = x.Brightness;
            _MinPolygons.TextConfig.Local = new PointF(300, y_local);
            _MinPolygons.TextConfig.Infos = new string[] { str_min };
            #endregion

        }

        private void CreatMinPolygon()
        {
            // The minimum box draws its title and text in the minimum-line colour, aligned left
            // and top.
            _MinPolygons = new PolygonPlot(ScottPlotFormControl.Content);
            _MinPolygons.Color = System.Drawing.Color.Red;
            ScottPlotFormControl.Series.Add(_MinPolygons);
            _MinPolygons.TextConfig.Titles = new string[] { "Min" };
            _MinPolygons.TextConfig.Color = _MinLineColor;
            _MinPolygons.TextConfig.Horizontal = HorizontalAlignment.Left;
            _MinPolygons.TextConfig.Vertical = VerticalAlignment.Top;
            _MinPolygons.FontSize = 10;
        }

        private void CreatMaxPolygon()
        {
            _MaxPolygons = new PolygonPlot(ScottPlotFormControl.Content);
            _MaxPolygons.Color = System.Drawing.Color.Red;
            ScottPlotFormControl.Series.Add(_MaxPolygons);
            _MaxPolygons.TextConfig.Titles = new string[] { "Max" };
            _MaxPolygons.TextConfig.Color = _MaxLineColor;
            _MaxPolygons.TextConfig.Horizontal = HorizontalAlignment.Left;
            _MaxPolygons.TextConfig.Vertical = VerticalAlignment.Top;
            _MaxPolygons.FontSize = 10;

        }

        /// <summary>
        /// Removes and disposes both extreme-value boxes and nulls them, so repeated calls do
        /// nothing.
        /// </summary>
        private void Remove()
        {
            if (_MinPolygons != null)
            {
                ScottPlotFormControl.Series.Remove(_MinPolygons);
                _MinPolygons?.Dispose();
                _MinPolygons = null;
            }
            if (_MaxPolygons != null)
            {
                ScottPlotFormControl.Series.Remove(_MaxPolygons);
                _MaxPolygons?.Dispose();
                _MaxPolygons = null;
            }
        }

        /// <summary>
        /// The curve is removed, disposed and nulled before the boxes, so a second Dispose call
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_WavePlot != null)
            {
                ScottPlotFormControl.Series.Remove(_WavePlot);
                _WavePlot?.Dispose();
                _WavePlot = null;
            }
            Remove();
        }
    }
}
