/*
 * Pushes display settings from a DisplayPrsnt onto the plot of a FormsPlot and draws no waves of
 * its own, so Add, Remove and IsExistWave do nothing. The settings are applied when a control is
 * assigned, if a DisplayPrsnt is held, and again on every Update. Update also decides Y axis
 * visibility from the focused channel and sets the persistence mode. Each private Config method
 * turns one setting into calls on the plot.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using System.Drawing;

namespace GarviMex.U2
{
    public class DisplayPlotController : IPlotController, IDisposable
    {
        public bool IsMainForm { get; set; } = false;

        public PlotDrawType DrawType { get { return PlotDrawType.Display; } }
        private FormsPlot _ScottPlotFormControl;
        /// <summary>
        /// Assigning a control reapplies every setting at once, so a new plot matches the current
        /// display state. The persistence and focus-based Y axis rules are applied only by Update.
        /// </summary>
        public FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                if (_Prsnt != null)
                {
                    ConfigTickLabelVisible(_Prsnt.AxisTickVisible);
                    ConfigDrawMode(_Prsnt.DrawMode);
                    ConfigWavePlotRenderType(Program.Oscilloscope.Timebase.RenderType);
                    ConfigWfmIntensity(_Prsnt.WfmIntensity);
                    ConfigGridStyle(_Prsnt.GridStyle);
                    ConfigGridIntensity(_Prsnt.GridIntensity);
                    ConfigHorizontalTickLabelDirection(_Prsnt.XAxisTickBottom);
                    ConfigVirticalTickLabelDirection(_Prsnt.YAxisTickRight);
                }
            }
        }

        private DisplayPrsnt _Prsnt;
        private object _Locker = new object();
        /// <summary>
        /// Maps the oscilloscope's render types onto the plot's. A type missing from this table
        /// leaves the plot's render type unchanged.
        /// </summary>
        private Dictionary<PlotRenderType, WavePlotRenderType> _PlotRenderTable = new Dictionary<PlotRenderType, WavePlotRenderType>() {
            { PlotRenderType.OnlyLine,  WavePlotRenderType.Lines},
            { PlotRenderType.Fill,   WavePlotRenderType.FillNegative},
            { PlotRenderType.Dot, WavePlotRenderType.DotsColored},
            { PlotRenderType.LineColored, WavePlotRenderType.LineColoredContinuous},
            { PlotRenderType.Dots_Str,WavePlotRenderType.Dots }
        };

        public DisplayPlotController(DisplayPrsnt prsnt)
        {
            _Prsnt = prsnt;
        }
        public bool Add(ChannelId channelId)
        {
            return false;
        }
        public bool IsExistWave()
        {
            return false;
        }
        public void Remove(ChannelId channelId)
        {

        }
        /// <summary>
        /// ConfigTickLabelVisible runs first, and the Y axis checks after it override its result
        /// for the focused channel.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            ConfigTickLabelVisible(_Prsnt.AxisTickVisible);
            ConfigDrawMode(_Prsnt.DrawMode);
            ConfigWavePlotRenderType(Program.Oscilloscope.Timebase.RenderType);
            ConfigWfmIntensity(_Prsnt.WfmIntensity);
            ConfigGridStyle(_Prsnt.GridStyle);
            ConfigGridIntensity(_Prsnt.GridIntensity);
            ConfigHorizontalTickLabelDirection(_Prsnt.XAxisTickBottom);
            ConfigVirticalTickLabelDirection(_Prsnt.YAxisTickRight);
            // With a digital focus, the Y axis keeps the state set by ConfigTickLabelVisible;
            // DigitalPlotController hides it for its own focused channel.
            if (!((ChannelId)curFigureFocusId).IsDigital() && _Prsnt?.AxisTickVisible == true)
                ScottPlotFormControl.Plot.YAxis.IsVisible = true;

            // Runs after the line above, so a decode focus hides the Y axis even when tick labels
            // are enabled.
            if (((ChannelId)curFigureFocusId).IsDecode())
            {
                ScottPlotFormControl.Plot.YAxis.IsVisible = false;
            }
            // Transparent and Transparent_Innerness map one to one; any other value turns
            // persistence off.
            if (_Prsnt?.Persist == WfmPersist.Transparent)
                ScottPlotFormControl.Plot.WfmPersist = WaveFormPersist.Transparent;
            else if (_Prsnt?.Persist == WfmPersist.Transparent_Innerness)
                ScottPlotFormControl.Plot.WfmPersist = WaveFormPersist.Transparent_Innerness;
            else
                ScottPlotFormControl.Plot.WfmPersist = WaveFormPersist.No;
        }
        /// <summary>
        /// Only FullScreen and ShowNotOverWarpFull change the line style; any other mode leaves the
        /// current style in place.
        /// </summary>
        private void ConfigDrawMode(WfmDrawMode wfmDrawMode)
        {
            switch (wfmDrawMode)
            {
                case WfmDrawMode.FullScreen:
                    ScottPlotFormControl.Plot.WavePlotStyle(WavePlotLineStyle.NoLimit);
                    break;
                case WfmDrawMode.ShowNotOverWarpFull:
                    ScottPlotFormControl.Plot.WavePlotStyle(WavePlotLineStyle.LimmitAndRow);
                    break;
            }
        }
        private void ConfigWavePlotRenderType(PlotRenderType renderType = PlotRenderType.OnlyLine)
        {
            if (_PlotRenderTable.ContainsKey(renderType))
                ScottPlotFormControl.Plot.WaveRenderType(_PlotRenderTable[renderType]);
        }
        private void ConfigWfmIntensity(int wfmIntensity)
        {
            // This is the int overload of WavePlotStyle, separate from the line-style overload
            // that ConfigDrawMode calls.
            ScottPlotFormControl.Plot.WavePlotStyle(wfmIntensity);
        }

        /// <summary>
        /// A GridType not listed here leaves both the grid and the crossline unchanged.
        /// </summary>
        private void ConfigGridStyle(GridType gridType)
        {
            switch (gridType)
            {
                case GridType.GridAndCenterLine1:
                    ScottPlotFormControl.Plot.Grid(true);
                    ScottPlotFormControl.Plot.GridCrosslineVisible(true);
                    break;
                case GridType.GridAndFrame:
                    ScottPlotFormControl.Plot.Grid(true);
                    ScottPlotFormControl.Plot.GridCrosslineVisible(false);
                    break;
                case GridType.Frame:
                    ScottPlotFormControl.Plot.Grid(false);
                    ScottPlotFormControl.Plot.GridCrosslineVisible(false);
                    break;
            }
        }
        private void ConfigGridIntensity(int GridIntensity)
        {
            // Maps a percentage onto the alpha of white; for example, 50 gives (int)(0.5 * 255) =
            // 127. The value must stay within 0 to 100, because Color.FromArgb throws for an alpha
            // outside 0 to 255. The same alpha is also used for the tick labels.
            ScottPlotFormControl.Plot.Grid(color: Color.FromArgb((int)((GridIntensity) / 100d * 255), Color.White));
            ScottPlotFormControl.Plot.SetTickLabelColor(Color.FromArgb((int)((GridIntensity) / 100d * 255), Color.White));
        }
        private void ConfigHorizontalTickLabelDirection(bool horizontalBottom = true)
        {
            // true puts the X tick labels at the bottom edge, and false puts them at the top.
            ScottPlotFormControl.Plot.XAxis.Edge = horizontalBottom ? ScottPlot.Renderable.Edge.Bottom : ScottPlot.Renderable.Edge.Top;
        }
        private void ConfigVirticalTickLabelDirection(bool virticalRight = true)
        {
            // true puts the Y tick labels at the right edge, and false puts them at the left.
            ScottPlotFormControl.Plot.YAxis.Edge = virticalRight ? ScottPlot.Renderable.Edge.Right : ScottPlot.Renderable.Edge.Left;
        }
        /// <summary>
        /// Sets both axes together; Update may change the Y axis afterwards, depending on the
        /// focused channel.
        /// </summary>
        private void ConfigTickLabelVisible(bool visible = true)
        {
            ScottPlotFormControl.Plot.XAxis.IsVisible = visible;
            ScottPlotFormControl.Plot.YAxis.IsVisible = visible;
        }
        /// <summary>
        /// Nothing to release, since this controller adds no plottables and subscribes to no
        /// events.
        /// </summary>
        public void Dispose() { }
    }
}
