/*
 * Pushes the display settings held by a DisplayPrsnt onto a Veldrid plot control: tick labels,
 * line style, waveform brightness, grid style and brightness, and which side the axis labels sit
 * on. The settings are applied when a control is assigned, if a DisplayPrsnt is present, and again
 * on every Update. Update then also decides, for each analog plot, whether it caches, based on the
 * scan timebase and the persist mode. Every Config helper reads ScottPlotFormControl, so a control
 * must be assigned before Update runs. Channel add, remove and wave queries do nothing here.
 */
using System;
using System.Linq;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.Plot.AxisRule;
using Veldrid.Common.Plot.Plot;
using Veldrid.Common.Primitive;
using Veldrid.Common.VeldridRender.LineRender;
using Veldrid.Windows.Winform;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.MathExt;
using WeifenLuo.WinFormsUI.Docking;

namespace GarviMex.U2
{
    public class DisplayGPUPlotController : IGPUPlotController, IDisposable
    {
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Source of every setting applied below; the control setter checks it for null before
        /// reading it.
        /// </summary>
        private DisplayPrsnt _Prsnt;

        public PlotDrawType DrawType => PlotDrawType.Display;

        /// <summary>
        /// Assigning a control re-applies all settings at once, in the same order as Update, so a
        /// newly attached control never shows defaults.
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
                // With no DisplayPrsnt the control is only stored and left unconfigured.
                if (_Prsnt != null)
                {
                    ConfigTickLabelVisible(_Prsnt.AxisTickVisible);
                    ConfigDrawMode(_Prsnt.DrawMode);
                    ConfigWfmIntensity(_Prsnt.WfmIntensity);
                    ConfigGridStyle(_Prsnt.GridStyle);
                    ConfigGridIntensity(_Prsnt.GridIntensity);
                    ConfigHorizontalTickLabelDirection(_Prsnt.XAxisTickBottom);
                    ConfigVirticalTickLabelDirection(_Prsnt.YAxisTickRight);
                }
            }
        }
        private VeldridControl _ScottPlotFormControl;
        private object _Locker = new object();

        public DisplayGPUPlotController(DisplayPrsnt prsnt)
        {
            _Prsnt = prsnt;
        }

        /// <summary>
        /// Registers nothing and reports failure for any channel.
        /// </summary>
        public bool Add(ChannelId channelId)
        {
            return false;
        }
        
        /// <summary>
        /// Reports no wave for any channel.
        /// </summary>
        public bool IsExistWave()
        {
            return false;
        }

        public void Remove(ChannelId channelId)
        {
        }

        /// <summary>
        /// Returns true on every path; the focus id only decides whether the Y axis labels are
        /// shown.
        /// </summary>
        public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
        {

            // Order matters: ConfigGridStyle runs after ConfigTickLabelVisible and writes
            // MajorTick again (40 for All or Frame, 0 for None). Hidden labels with GridType.All
            // therefore end with MajorTick 40, while label visibility stays as
            // ConfigTickLabelVisible set it.
            ConfigTickLabelVisible(_Prsnt.AxisTickVisible);
            ConfigDrawMode(_Prsnt.DrawMode);
            ConfigWfmIntensity(_Prsnt.WfmIntensity);
            ConfigGridStyle(_Prsnt.GridStyle);
            ConfigGridIntensity(_Prsnt.GridIntensity);
            ConfigHorizontalTickLabelDirection(_Prsnt.XAxisTickBottom);
            ConfigVirticalTickLabelDirection(_Prsnt.YAxisTickRight);

            // Y 轴的标签显示 由 TickVisible控制
            if (!curFigureFocusId.IsDigital() && _Prsnt?.AxisTickVisible == true)
                ((ScottPlotFormControl.Axes[0] as LineAxis).YAxis.Visibily) = true;

            // 当选中 防止 YAxis 显示
            if (curFigureFocusId.IsDecode())
            {
                ((ScottPlotFormControl.Axes[0] as LineAxis).YAxis.Visibily) = false;
            }

            // 扫描 不缓存
            var analogPlots = ScottPlotFormControl.Series.Where(x => x is AnalogPlot).Cast<AnalogPlot>().ToList();
            // A scanning timebase turns caching off for all analog plots and returns before the
            // persist checks, so stacking mode is left as it was.
            if (Program.Oscilloscope.Timebase.IsScan)
            {
                analogPlots.ForEach(x => x.UseCache = false);
                return true;
            }

            // 无persist 不缓存
            if (_Prsnt?.Persist == WfmPersist.None)
            {
                // With no persistence each analog plot also drops back to flat stacking, besides
                // losing its cache.
                analogPlots.ForEach(x =>
                {
                    x.UseCache = false;
                    x.StackConfig.StackingMode = StackingMode.Flat;
                });
                return true;
            }

            // Wave persistence is the only case that turns caching on.
            if (_Prsnt?.Persist == WfmPersist.Wave)
            {
                analogPlots.ForEach(x => x.UseCache = true);
                return true;
            }


            // Any other persist value disables caching but, unlike the None case, keeps each
            // plot's stacking mode.
            analogPlots.ForEach(x => x.UseCache = false);
            return true;
        }

        /// <summary>
        /// Only Vectors (solid) and Dot are handled; any other mode leaves the line styles of the
        /// BasePlot series as they are.
        /// </summary>
        private void ConfigDrawMode(WfmDrawMode wfmDrawMode)
        {
            switch (wfmDrawMode)
            {
                case WfmDrawMode.Vectors:
                    ScottPlotFormControl.Series.Where(x => x is BasePlot).Select(x => x as BasePlot).ToList().ForEach(x => x.LineStyle = LineStyle.Solid);
                    break;
                case WfmDrawMode.Dot:
                    ScottPlotFormControl.Series.Where(x => x is BasePlot).Select(x => x as BasePlot).ToList().ForEach(x => x.LineStyle = LineStyle.Dot);
                    break;
            }
        }

        /// <summary>
        /// Brightness is written only when it differs from the target.
        /// </summary>
        private void ConfigWfmIntensity(int wfmIntensity)
        {
            foreach (var item in ScottPlotFormControl.Series)
            {
                var basePlot = item as BasePlot;
                if (basePlot != null && basePlot.Brightness != wfmIntensity)
                {
                    basePlot.Brightness = wfmIntensity;
                }
                else
                {
                    // This branch also runs for a BasePlot already at the target, such as a plot
                    // at 50 with wfmIntensity 50. The UPOPlot cast then decides whether anything
                    // is written.
                    var upoPlot = item as UPOPlot;
                    if (upoPlot != null && upoPlot.Brightness != wfmIntensity)
                    {
                        upoPlot.Brightness = wfmIntensity;
                    }
                }
            }
        }

        /// <summary>
        /// Only LineAxis and LineDoubleYAxis are changed; other BaseAxis types in Axes are skipped
        /// by every case.
        /// </summary>
        private void ConfigGridStyle(GridType gridType)
        {
            var axes = ScottPlotFormControl.Axes.Where(x => x is BaseAxis).Cast<BaseAxis>().ToList();

            switch (gridType)
            {
                // All shows both cross lines and grid points, with minor and major tick spacings
                // of 20 and 40.
                case GridType.All:
                    axes.ForEach(x =>
                    {
                        if (x is LineAxis)
                        {
                            var axis = x as LineAxis;
                            axis.BackInfo.CrossVisibily = true;
                            axis.BackInfo.PointVisibily = true;
                            axis.XAxis.MinjorTick = 20;
                            axis.YAxis.MinjorTick = 20;
                            axis.XAxis.MajorTick = 40;
                            axis.YAxis.MajorTick = 40;
                        }
                        else if (x is LineDoubleYAxis)
                        {
                            var axis = x as LineDoubleYAxis;
                            axis.BackInfo.CrossVisibily = true;
                            axis.BackInfo.PointVisibily = true;
                            axis.XAxis.MinjorTick = 20;
                            axis.YAxis.MinjorTick = 20;
                            axis.XAxis.MajorTick = 40;
                            axis.YAxis.MajorTick = 40;
                        }
                    });
                    break;
                // Frame keeps the points and the 20/40 tick spacings but hides the cross lines.
                case GridType.Frame:
                    axes.ForEach(x =>
                    {
                        if (x is LineAxis)
                        {
                            var axis = x as LineAxis;
                            axis.BackInfo.CrossVisibily = false;
                            axis.BackInfo.PointVisibily = true;
                            axis.XAxis.MinjorTick = 20;
                            axis.YAxis.MinjorTick = 20;
                            axis.XAxis.MajorTick = 40;
                            axis.YAxis.MajorTick = 40;
                        }
                        else if (x is LineDoubleYAxis)
                        {
                            var axis = x as LineDoubleYAxis;
                            axis.BackInfo.CrossVisibily = false;
                            axis.BackInfo.PointVisibily = true;
                            axis.XAxis.MinjorTick = 20;
                            axis.YAxis.MinjorTick = 20;
                            axis.XAxis.MajorTick = 40;
                            axis.YAxis.MajorTick = 40;
                        }
                    });
                    break;
                // None hides cross lines and points and sets every tick count to 0. This also
                // removes the major ticks that ConfigTickLabelVisible may have set.
                case GridType.None:
                    axes.ForEach(x =>
                    {
                        if (x is LineAxis)
                        {
                            var axis = x as LineAxis;
                            axis.BackInfo.CrossVisibily = false;
                            axis.BackInfo.PointVisibily = false;
                            axis.XAxis.MinjorTick = 0;
                            axis.YAxis.MinjorTick = 0;
                            axis.XAxis.MajorTick = 0;
                            axis.YAxis.MajorTick = 0;
                        }
                        else if (x is LineDoubleYAxis)
                        {
                            var axis = x as LineDoubleYAxis;
                            axis.BackInfo.CrossVisibily = false;
                            axis.BackInfo.PointVisibily = false;
                            axis.XAxis.MinjorTick = 0;
                            axis.YAxis.MinjorTick = 0;
                            axis.XAxis.MajorTick = 0;
                            axis.YAxis.MajorTick = 0;
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// One value drives cross lines, grid points and both axis lines, so the grid and axes
        /// always share one brightness.
        /// </summary>
        private void ConfigGridIntensity(int GridIntensity)
        {
            var axes = ScottPlotFormControl.Axes.Where(x => x is BaseAxis).Cast<BaseAxis>().ToList();

            axes.ForEach(x =>
            {
                if (x is LineAxis)
                {
                    var axis = x as LineAxis;
                    axis.BackInfo.CrossBrighness = GridIntensity;
                    axis.BackInfo.PointBrightness = GridIntensity;
                    axis.XAxis.Brightness = GridIntensity;
                    axis.YAxis.Brightness = GridIntensity;
                    axis.XAxis.Brightness = GridIntensity;
                    axis.YAxis.Brightness = GridIntensity;
                }
                else if (x is LineDoubleYAxis)
                {
                    var axis = x as LineDoubleYAxis;
                    axis.BackInfo.CrossBrighness = GridIntensity;
                    axis.BackInfo.PointBrightness = GridIntensity;
                    axis.XAxis.Brightness = GridIntensity;
                    axis.YAxis.Brightness = GridIntensity;
                    axis.XAxis.Brightness = GridIntensity;
                    axis.YAxis.Brightness = GridIntensity;
                }
            });
        }

        /// <summary>
        /// True puts the X axis labels at the bottom and false puts them at the top, for both axis
        /// kinds.
        /// </summary>
        private void ConfigHorizontalTickLabelDirection(bool horizontalBottom = true)
        {
            var axes = ScottPlotFormControl.Axes.Where(x => x is BaseAxis).Cast<BaseAxis>().ToList();

            axes.ForEach(x =>
            {
                if (x is LineAxis)
                {
                    var axis = x as LineAxis;
                    axis.XAxis.Position = horizontalBottom ? Position.Bottom : Position.Top;
                }
                else if (x is LineDoubleYAxis)
                {
                    var axis = x as LineDoubleYAxis;
                    axis.XAxis.Position = horizontalBottom ? Position.Bottom : Position.Top;
                }
            });
        }

        /// <summary>
        /// For a LineAxis, true moves the single Y axis to the right.
        /// </summary>
        private void ConfigVirticalTickLabelDirection(bool virticalRight = true)
        {
            var axes = ScottPlotFormControl.Axes.Where(x => x is BaseAxis).Cast<BaseAxis>().ToList();

            axes.ForEach(x =>
            {
                if (x is LineAxis)
                {
                    var axis = x as LineAxis;
                    axis.YAxis.Position = virticalRight ? Position.Right : Position.Left;
                }
                else if (x is LineDoubleYAxis)
                {
                    var axis = x as LineDoubleYAxis;
                    // A LineDoubleYAxis has two Y axes. True puts the primary on the left and the
                    // secondary on the right, and false swaps them, so the two axes never share a
                    // side.
                    axis.YAxis.Position = virticalRight ? Position.Left : Position.Right;
                    axis.YAxis2.Position = virticalRight ? Position.Right : Position.Left;
                }
            });
        }

        /// <summary>
        /// Visibility drives both the label flags and the major tick count (40 when shown, 0 when
        /// hidden) on the X and Y axes. For LineDoubleYAxis the secondary Y axis is not touched.
        /// </summary>
        private void ConfigTickLabelVisible(bool visible = true)
        {
            var axes = ScottPlotFormControl.Axes.Where(x => x is BaseAxis).Cast<BaseAxis>().ToList();

            axes.ForEach(x =>
            {
                if (x is LineAxis)
                {
                    var axis = x as LineAxis;
                    axis.XAxis.MajorTick = visible ? 40 : 0;
                    axis.YAxis.MajorTick = visible ? 40 : 0;
                    axis.YAxis.LableVisibily = visible;
                    axis.XAxis.LableVisibily = visible;
                }
                else if (x is LineDoubleYAxis)
                {
                    var axis = x as LineDoubleYAxis;
                    axis.XAxis.MajorTick = visible ? 40 : 0;
                    axis.YAxis.MajorTick = visible ? 40 : 0;
                    axis.YAxis.LableVisibily = visible;
                    axis.XAxis.LableVisibily = visible;
                }
            });
        }

        /// <summary>
        /// Owns nothing that needs releasing; the control is neither detached nor disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
