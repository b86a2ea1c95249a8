/*
 * Keeps one draggable, filled rectangle on a ScottPlot form control to mark a zoom region.
 * Assigning the form control creates the rectangle at its default place, so that assignment must
 * come before IsVisible, GetAreaValue or SetAreaValue are used. SetAreaValue moves and resizes the
 * rectangle from offsets and scale factors and keeps it inside the horizontal range 0 to
 * MAX_XPOS_IDX and the vertical span centred on 0. Dispose removes the rectangle from the plot.
 */
using System;
using System.Drawing;
using ScottPlot;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Protocol;
using GarviMex.Touch;

namespace GarviMex.U2
{
    public class ZoomPlotController : IPlotController
    {
        #region Field


        private DraggableZoomRectangleArea _ZoomRectangleArea;
        #endregion

        #region Property
        private FormsPlot _ScottPlotFormControl;
        public FormsPlot ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            set
            {
                _ScottPlotFormControl = value;
                CreatZoomRectangleArea();
            }
        }

        public bool IsVisible
        {
            get
            {
                return _ZoomRectangleArea.IsVisible;
            }
            set
            {
                _ZoomRectangleArea.IsVisible = value;
            }
        }

        public PlotDrawType DrawType { get; } = PlotDrawType.Zoom;

        object _Locker = new object();
        public bool IsMainForm { get; set; } = false;
        #endregion

        #region Consturctor
        public ZoomPlotController()
        {

        }
        #endregion
        #region Method

        #region Public

        public AxisLimits GetAreaValue()
        {
            return _ZoomRectangleArea.GetAxisLimits();
        }

        /// <summary>
        /// First shifts the rectangle's centre by the offsets. It then sizes the rectangle as a
        /// fraction of the full range, not of its current size: scaleX 0.5 gives a width of half
        /// MAX_XPOS_IDX, and scaleY 0.5 gives half the visible vertical span. The result is slid
        /// back inside the bounds, or set to the full range if it is too large, and only the
        /// boundary is written to the area.
        /// </summary>
        public bool SetAreaValue(double offsetX, double scaleX, double offsetY, double scaleY)
        {
            var areaValue = GetAreaValue();
            var x1 = areaValue.XMin + offsetX;
            var x2 = areaValue.XMax + offsetX;
            var y1 = areaValue.YMin + offsetY;
            var y2 = areaValue.YMax + offsetY;
            double xRange = Constants.MAX_XPOS_IDX;
            double xCenter = (x1 + x2) / 2;
            x1 = xCenter - xRange * scaleX / 2;
            x2 = xCenter + xRange * scaleX / 2;
            xRange = Math.Abs(x2 - x1);
            #region
            // The full visible vertical span, VIS_YDIVS_NUM times IDX_PER_YDIV, centred on 0.
            double yRange = Math.Abs((0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV) - (0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV));
            double yCenter = (y1 + y2) / 2;
            y1 = yCenter - yRange * scaleY / 2;
            y2 = yCenter + yRange * scaleY / 2;
            yRange = Math.Abs(y2 - y1);
            #endregion
            #region x
            // Sliding keeps the width: if x1 lands at -100, both edges move right by 100.
            if (x1 < 0)
            {
                x2 -= x1;
                x1 = 0;
            }
            if (x2 > Constants.MAX_XPOS_IDX)
            {
                x1 -= x2 - Constants.MAX_XPOS_IDX;
                x2 = Constants.MAX_XPOS_IDX;
            }
            // xRange was measured before sliding, and sliding leaves the width unchanged, so this
            // catches any width that the two slides above cannot fit.
            if (xRange > Constants.MAX_XPOS_IDX)
            {
                x1 = 0;
                x2 = Constants.MAX_XPOS_IDX;
            }
            #endregion
            #region y
            // The same sliding as for x, against the lower and upper edges of the visible span.
            if (y1 < (0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV))
            {
                y2 += (0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV) - y1;
                y1 = 0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV;
            }
            if (y2 > (0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV))
            {
                y1 -= y2 - (0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV);
                y2 = 0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV;
            }
            // A height larger than the visible span cannot be slid inside, so it is clamped to the
            // full span.
            if (yRange > Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV)
            {
                y1 = 0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV;
                y2 = 0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV;
            }
            #endregion
            return _ZoomRectangleArea.SetAreaBoundaryOnly(x1, x2, y1, y2);
        }
        public bool Add(ChannelId channelId)
        {
            return true;
        }
        #endregion

        #region Initial
        private void CreatZoomRectangleArea()
        {
            var dim = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0);
            AxisDimensions xDim = ScottPlotFormControl.Plot.XAxis.Dims;
            AxisDimensions yDim = ScottPlotFormControl.Plot.YAxis.Dims;
            // Dark outline; the half-transparent grey fill is set on the next line.
            _ZoomRectangleArea = ScottPlotFormControl.Plot.AddDraggableZoomRectangleArea(dim, xDim, yDim, Color.FromArgb(255, 51, 51, 51));
            _ZoomRectangleArea.FillColor = Color.FromArgb(128, 91, 91, 91);
            // The rectangle starts over the middle half of the horizontal range, from a quarter to
            // three quarters of MAX_XPOS_IDX, and over the full vertical span.
            _ZoomRectangleArea.SetAreaBoundaryOnly(Constants.MAX_XPOS_IDX / 4d, 3d * Constants.MAX_XPOS_IDX / 4d, 0d - Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV, 0d + Constants.VIS_YDIVS_NUM / 2d * Constants.IDX_PER_YDIV);
        }
        #endregion


        public bool IsExistWave()
        {
            return false;
        }

        public bool IsExitWaveByChannelId(ChannelId channelId)
        {
            return false;
        }

        public void Remove(ChannelId channelId)
        {
        }

        public void Update(ChannelId curFigureFocusId)
        {
        }
        /// <summary>
        /// The rectangle exists only after the form control has been assigned, so this check also
        /// leaves the plot alone when the control was never set.
        /// </summary>
        public void Dispose()
        {

            if(_ZoomRectangleArea != null)
            {
                ScottPlotFormControl.Plot.Remove(_ZoomRectangleArea);
            }

        }
        #endregion
    }
}
