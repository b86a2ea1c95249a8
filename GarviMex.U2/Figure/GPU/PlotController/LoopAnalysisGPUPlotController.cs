using System.Collections.Concurrent;
using Veldrid.Common.Plot;
using Veldrid.Windows.Plot;
using Veldrid.Windows.Winform;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;
using GarviMex.Core.Tools;

namespace GarviMex.U2.Figure.GPU.PlotController
{
    /// <summary>
    /// Draws the loop response (Bode plot) as two XY lines over a log frequency axis that starts at
    /// 10 Hz and spans seven decades: the gain in dB on the left axis, the phase in degrees on the
    /// right one.
    /// </summary>
    public class LoopAnalysisGPUPlotController : IGPUPlotController
    {
        private const int _LabelsNum = 7;
        private const double _GainStep = 20;
        private const double _PhaseStep = 45;
        private readonly ConcurrentDictionary<ChannelId, BasePlot> _PlotBaseDictionary;
        private readonly PwrLoopAnalysisPrsnt _LoopPrsnt;
        private LineDoubleYAxis _Axis;
        private LinePlotXY _GainPlot;
        private LinePlotXY _PhasePlot;
        private VeldridControl _ScottPlotFormControl;

        public LoopAnalysisGPUPlotController(ConcurrentDictionary<ChannelId, BasePlot> plotBaseDictionary, PowerAnalysisPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _LoopPrsnt = prsnt.LoopAnalysisPrsnt.Value;
        }

        public PlotDrawType DrawType => PlotDrawType.PwrLoopAnalysis;

        public bool IsMainForm { get; set; } = false;

        /// <summary>Assigning the control hides its LineAxis and adds the double-Y axis and both lines; assign it once.</summary>
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                (_ScottPlotFormControl.Axes.First(x => x is LineAxis) as LineAxis).Visibily = false;
                _Axis = new LineDoubleYAxis(_ScottPlotFormControl.Content);
                _Axis.BackInfo.CrossVisibily = false;
                _Axis.BackInfo.PointVisibily = true;
                _ScottPlotFormControl.Axes.Add(_Axis);
                _GainPlot = CreateLine(Color.OrangeRed);
                _PhasePlot = CreateLine(Color.DeepSkyBlue);
            }
        }

        public bool Add(ChannelId channelId) => true;

        public bool IsExistWave() => _LoopPrsnt.Data.Count > 0;

        public void Remove(ChannelId channelId)
        {
        }

        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {
            AxisUpdate();
            var data = _LoopPrsnt.Data;
            if (data.Count == 0) return true;
            var xs = new double[1, data.Count];
            var gains = new double[1, data.Count];
            var phases = new double[1, data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                // 10 Hz falls on the left edge; each of the seven steps is one decade.
                xs[0, i] = (Math.Log10(data[i].Freq) - 1) / _LabelsNum * Constants.MAX_XPOS_IDX - Constants.MAX_XPOS_IDX / 2;
                gains[0, i] = data[i].Gain * (Constants.IDX_PER_YDIV / _GainStep);
                phases[0, i] = data[i].Phase * (Constants.IDX_PER_YDIV / _PhaseStep);
            }
            _GainPlot.UpdatePoints(xs, gains);
            _PhasePlot.UpdatePoints(xs, phases);
            return true;
        }

        private void AxisUpdate()
        {
            ScottPlotFormControl.Content.SetLineRange(0, (int)Constants.MAX_XPOS_IDX,
                -Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV, Constants.VIS_YDIVS_NUM / 2 * Constants.IDX_PER_YDIV);
            _Axis.XAxis.Type = LineAxisType.Log10;
            _Axis.XAxis.Step = (float)(Constants.MAX_XPOS_IDX / _LabelsNum);
            _Axis.XAxis.Unit = "Hz";
            // Division k is 10^(k+1) Hz, as the points are placed (10 Hz on the left edge).
            _Axis.XAxis.LabelFormatter = k => new Quantity(Math.Pow(10, k + 1), Prefix.None, QuantityUnit.Hz).ToString("#0.###", true, formatWay: 5);
            _Axis.YAxis.Type = LineAxisType.Number;
            _Axis.YAxis.Step = Constants.IDX_PER_YDIV;
            _Axis.YAxis.LableStep = _GainStep;
            _Axis.YAxis.Unit = "dB";
            _Axis.YAxis.Color = _GainPlot.Color;
            _Axis.YAxis2.Type = LineAxisType.Number;
            _Axis.YAxis2.Step = Constants.IDX_PER_YDIV;
            _Axis.YAxis2.LableStep = _PhaseStep;
            _Axis.YAxis2.Unit = "°";
            _Axis.YAxis2.Color = _PhasePlot.Color;
        }

        private LinePlotXY CreateLine(Color color)
        {
            var plot = new LinePlotXY(ScottPlotFormControl.Content, Constants.CHNL_DATA_NUM)
            {
                Tag = ChannelId.TA,
                FontSize = 16,
                Color = color,
                LineStyle = LineStyle.Linear,
            };
            ScottPlotFormControl.Series.Add(plot);
            return plot;
        }

        public void Dispose()
        {
            foreach (var plot in new[] { _GainPlot, _PhasePlot })
            {
                if (plot == null) continue;
                ScottPlotFormControl.Series.Remove(plot);
                plot.Dispose();
            }
            _GainPlot = _PhasePlot = null;
            if (_Axis != null) ScottPlotFormControl.Axes.Remove(_Axis);
        }
    }
}
