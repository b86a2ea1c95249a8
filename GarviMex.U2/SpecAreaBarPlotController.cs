/*
 * Shows a draggable rectangle plottable over a bar view of the focused analog channel's current
 * data. Assigning ScottPlotFormControl creates the plottable and its starting rectangle, so it
 * must happen before Update or IsVisible is used. A drag handler keeps _RectArea in step with the
 * rectangle. Update fills the bars from the focused channel or clears them, and IsInRectangle
 * tests a mouse pixel against _RectArea with a margin.
 */
using ScottPlot;
using ScottPlot.Plottable;
using GarviMex.ComModel;

namespace GarviMex.U2
{
    public class SpecAreaBarPlotController : IPlotController, IDisposable
    {
        /// <summary>
        /// Hit-test margin in axis units, added on each side. With x1 = 400 and x2 = 600, only x
        /// values strictly between 390 and 610 count as inside.
        /// </summary>
        private const int _AreaTouchExpand = 10;
        private SpecAreaBarPlot _SpecAreaBarPlot;

        /// <summary>
        /// Rectangle bounds in axis units, copied from the plottable when it is created and again
        /// after each drag.
        /// </summary>
        private (double x1, double x2, double y1, double y2) _RectArea;

        public PlotDrawType DrawType { get; private set; } = PlotDrawType.Rectangle;

        public bool IsMainForm { get; set; } = false;

        private ScottPlot.FormsPlot _ScottPlotFormControl;
        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            set
            {
                _ScottPlotFormControl = value;
                CreateSpecAreaBarPlot();

            }
        }

        public bool IsVisible
        {
            get { return _SpecAreaBarPlot.IsVisible; }
            set { _SpecAreaBarPlot.IsVisible = value; }
        }

       public SpecAreaBarPlotController()
		{
        }

        public bool Add(GarviMex.ComModel.ChannelId channelId)
        {
            return true;
        }

        public void Dispose()
        {
            if (_SpecAreaBarPlot != null)
            {
                ScottPlotFormControl.Plot.Remove(_SpecAreaBarPlot);
            }
        }
        public bool IsExistWave()
        {
            return false;
        }

        public void Remove(GarviMex.ComModel.ChannelId channelId)
        {
            if (_SpecAreaBarPlot != null)
            {
                ScottPlotFormControl.Plot.Remove(_SpecAreaBarPlot);
            }
        }

        public void Update(GarviMex.ComModel.ChannelId curFigureFocusId)
        {

            // A focus that is not analog clears the bars and keeps the previous color.
            if (!curFigureFocusId.IsAnalog())
            {
                _SpecAreaBarPlot.YTs = null;
            }
            else
            {
                (Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(curFigureFocusId, out GarviMex.Core.IChnlPrsnt Ivm);
                // If the channel lookup fails, the bars are cleared.
                if (Ivm == null)
                {
                    _SpecAreaBarPlot.YTs = null;
                    return;
                }
                if (Ivm.VuDatabase?.Current != null)
                {
                    // The bars follow the channel's current view: its buffer, start offset and
                    // zoom ratio.
                    _SpecAreaBarPlot.YTs = Ivm.VuDatabase.Current.Buffer;
                    _SpecAreaBarPlot.OffsetX = Ivm.VuDatabase.Current.Start;
                    _SpecAreaBarPlot.ZoomRatio = Ivm.VuDatabase.Current.ZoomRatio;
                }
                else
                {
                    _SpecAreaBarPlot.YTs = null;
                }
                // The color is updated whenever the lookup succeeds, even when there is no current
                // data.
                _SpecAreaBarPlot.BarPlotColor = Ivm.DrawColor;
            }
        }

        public bool IsInRectangle(int X, int Y)
        {
            ScottPlot.Renderable.AxisDimensions xAxisDim = ScottPlotFormControl.Plot.XAxis.Dims;
            ScottPlot.Renderable.AxisDimensions yAxisDim = ScottPlotFormControl.Plot.YAxis.Dims;
            // Mouse pixel coordinates are converted to axis units so they can be compared with
            // _RectArea.
            double x = xAxisDim.GetUnit(X);
            double y = yAxisDim.GetUnit(Y);

            return (x > (_RectArea.x1 - _AreaTouchExpand) && x < (_RectArea.x2 + _AreaTouchExpand) && y > (_RectArea.y1 - _AreaTouchExpand) && y < (_RectArea.y2 + _AreaTouchExpand));
        }

        private void CreateSpecAreaBarPlot()
        {
            PlotDimensions plotDim = _ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0, 1);
            ScottPlot.Renderable.AxisDimensions xAxisDim = ScottPlotFormControl.Plot.XAxis.Dims;
            ScottPlot.Renderable.AxisDimensions yAxisDim = ScottPlotFormControl.Plot.YAxis.Dims;

            _SpecAreaBarPlot = ScottPlotFormControl.Plot.AddSpecAreaBarPlot(plotDim, xAxisDim, yAxisDim, Color.FromArgb(255, 51, 51, 51));
            _SpecAreaBarPlot.FillColor = Color.FromArgb(128, 91, 91, 91);
            //初始化区域面积(左x右x下y上y)
            _SpecAreaBarPlot.InitRectangleArea(GarviMex.ComModel.Constants.MAX_XPOS_IDX * 0.4, GarviMex.ComModel.Constants.MAX_XPOS_IDX * 0.6, 0 - GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 8d * GarviMex.ComModel.Constants.IDX_PER_YDIV,
                0 + GarviMex.ComModel.Constants.VIS_YDIVS_NUM / 8d * GarviMex.ComModel.Constants.IDX_PER_YDIV);
            _RectArea = _SpecAreaBarPlot.RectUnit;

            //用户拖动更新平面坐标参数
            _SpecAreaBarPlot.Dragged += (s, e) =>
            {
                _RectArea = _SpecAreaBarPlot.RectUnit;
            };
        }
    }
}
