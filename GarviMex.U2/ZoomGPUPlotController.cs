/*
 * Keeps a draggable zoom rectangle on a GPU plot control in step with the oscilloscope timebase
 * zoom settings. Assigning the control builds the rectangle, adds it to the control's Sundries
 * collection and subscribes to its change event, so dragging or resizing it writes centre and
 * scale into the timebase. Update works the other way: it reads the timebase centre and scale and
 * hands them to SetAreaValue, which rebuilds the rectangle and clamps it to the plot's X index
 * range and vertical division range. The channel members do no work, and Dispose detaches and
 * releases the rectangle.
 */
using ScottPlot;
using GarviMex.ComModel;
using ScottPlot.Plottables;
using System;
using System.Drawing;
using System.Windows;
using Veldrid.Common;
using Veldrid.Common.Plot;
using Veldrid.Common.Plot.ScottPlotConvenities;
using Veldrid.Windows.Winform;

using ScottPlotControl = ScottPlot.WinForms.FormsPlot;

using ConstsComModel = GarviMex.ComModel.Constants;
using ComModel = GarviMex.ComModel;



namespace GarviMex.U2
{
    public class ZoomGPUPlotController : IGPUPlotController, IDisposable
    {
        /// <summary>
        /// Stays null until ScottPlotFormControl is assigned; IsVisible reads it without a null
        /// check, so the control must be set first.
        /// </summary>
        private ZoomRecPlot _ZoomRectangleArea;

        private VeldridControl _ScottPlotFormControl;
        public VeldridControl ScottPlotFormControl
        {
            get => _ScottPlotFormControl;
            // Every assignment builds a fresh rectangle on the given control and points the field
            // at it.
            set
            {
                _ScottPlotFormControl = value;
                CreatZoomRectangleArea();
            }
        }

        public bool IsVisible
        {
            get => _ZoomRectangleArea.Visibily;
            set => _ZoomRectangleArea.Visibily = value;
        }

        public PlotDrawType DrawType { get; } = PlotDrawType.Zoom;

        private object _Locker = new object();

        public bool IsMainForm { get; set; } = false;

        public ZoomGPUPlotController() { }

        public RectangleF? GetAreaValue()
        {
            return _ZoomRectangleArea?.Rect;
        }

        /// <summary>
        /// Returns false when no rectangle exists yet. The offsets move the current centre, and
        /// each scale sets the new size as a fraction of the full range rather than of the current
        /// size.
        /// </summary>
        public bool SetAreaValue(double offsetX, double scaleX, double offsetY, double scaleY)
        { 
            if (GetAreaValue() is RectangleF rect)
            {
                var minX = rect.X + offsetX;
                var maxX = rect.X + rect.Width + offsetX;
                var minY = rect.Y + offsetY;
                var maxY = rect.Y + rect.Height + offsetY;

                double maxLengthOfX = ConstsComModel.MAX_XPOS_IDX;
                var centerX = (minX + maxX) / 2;
                // Only the shifted centre survives from the old rectangle. For example, with a
                // full X range of 1000 and scaleX 0.5, the new width is 500, centred on the
                // shifted centre.
                minX = centerX - maxLengthOfX * scaleX / 2;
                maxX = centerX + maxLengthOfX * scaleX / 2;
                maxLengthOfX = Math.Abs(maxX - minX);

                // The Y range is symmetric about zero: half the visible divisions times the
                // indices per division on each side.
                var halfRangeY = ConstsComModel.VIS_YDIVS_NUM / 2d * ConstsComModel.IDX_PER_YDIV;
                var maxLengthOfY = Math.Abs(0d + halfRangeY - (0d - halfRangeY));
                var centerY = (minY + maxY) / 2;
                minY = centerY - maxLengthOfY * scaleY / 2;
                maxY = centerY + maxLengthOfY * scaleY / 2;
                maxLengthOfY = Math.Abs(maxY - minY);

                // An edge overrun slides the rectangle back and keeps its width: with range 1000,
                // minX -100 and maxX 400 become 0 and 500. A scale above 1 is pinned to the full
                // range by the third check.
                if (minX < 0)
                {
                    maxX -= minX;
                    minX = 0;
                }
                if (maxX > ConstsComModel.MAX_XPOS_IDX)
                {
                    minX -= maxX - ConstsComModel.MAX_XPOS_IDX;
                    maxX = ConstsComModel.MAX_XPOS_IDX;
                }
                if (maxLengthOfX > ConstsComModel.MAX_XPOS_IDX)
                {
                    minX = 0;
                    maxX = ConstsComModel.MAX_XPOS_IDX;
                }

                // Y is clamped the same way, against -halfRangeY and +halfRangeY.
                if (minY < 0d - halfRangeY)
                {
                    maxY += (0d - halfRangeY) - minY;
                    minY = 0d - halfRangeY;
                }
                if (maxY > 0d + halfRangeY)
                {
                    minY -= maxY - (0d + halfRangeY);
                    maxY = 0d + halfRangeY;
                }
                if (maxLengthOfY > 2d * halfRangeY)
                {
                    minY = 0d - halfRangeY;
                    maxY = 0d + halfRangeY;
                }

                _ZoomRectangleArea.Rect = new RectangleF((float)minX, (float)minY, (float)Math.Abs(maxX - minX), (float)Math.Abs(maxY - minY));
                return true;
            }
            return false;
        }

        public bool Add(ComModel.ChannelId channelId)
        {
            return true;
        }

        /// <summary>
        /// The starting rectangle covers the middle half of the X range, from one quarter to three
        /// quarters, and the full Y range, with a semi-transparent grey fill.
        /// </summary>
        private void CreatZoomRectangleArea()
        {
            _ZoomRectangleArea = new ZoomRecPlot(ScottPlotFormControl.Content);
            _ZoomRectangleArea.BackColor = System.Drawing.Color.FromArgb(110, 71, 71, 71); 
            _ZoomRectangleArea.BorderColor = System.Drawing.Color.FromArgb(255, 140, 140, 140);
            _ZoomRectangleArea.Rect = new RectangleF((float)(ConstsComModel.MAX_XPOS_IDX / 4d), 
                (float)(0d - ConstsComModel.VIS_YDIVS_NUM / 2d * ConstsComModel.IDX_PER_YDIV), (float)(ConstsComModel.MAX_XPOS_IDX / 2d), (float)(ConstsComModel.VIS_YDIVS_NUM * ConstsComModel.IDX_PER_YDIV));
            _ZoomRectangleArea.RectChanged += _ZoomRectangleArea_RectChanged;
            ScottPlotFormControl.Sundries.Add(_ZoomRectangleArea);
        }

        /// <summary>
        /// Inverts the SetAreaValue mapping. With a range of 1000, X 250 and width 500 give
        /// ZoomCenterX 500 and ZoomScaleX 0.5. The Y centre is truncated to int.
        /// </summary>
        private void _ZoomRectangleArea_RectChanged(object sender, EventArgs e)
        {
            var rect = _ZoomRectangleArea.Rect;
            Program.Oscilloscope.Timebase.ZoomCenterX = rect.X + rect.Width / 2;
            Program.Oscilloscope.Timebase.ZoomScaleX = Math.Abs(rect.Width / ConstsComModel.MAX_XPOS_IDX);
            Program.Oscilloscope.Timebase.ZoomCenterY = (int)(rect.Y + rect.Height / 2);
            Program.Oscilloscope.Timebase.ZoomScaleY = Math.Abs(rect.Height / (ConstsComModel.VIS_YDIVS_NUM * ConstsComModel.IDX_PER_YDIV));
        }

        public bool IsExistWave()
        {
            return false;
        }

        public bool IsExitWaveByChannelId(ComModel.ChannelId channelId)
        {
            return false;
        }

        public void Remove(ComModel.ChannelId channelId)
        {
        }

        /// <summary>
        /// Returns false, leaving the timebase untouched, when the control has not been set.
        /// </summary>
        public bool Update(ComModel.ChannelId curFigureFocusId, bool isSoftReset)
        {
            if (GetAreaValue() is RectangleF rect)
            {
                // The difference between the timebase centre and the rectangle's current centre is
                // passed as an offset. This makes SetAreaValue move the rectangle onto the
                // timebase centre. The Y centre is truncated to int before subtracting.
                SetAreaValue(Program.Oscilloscope.Timebase.ZoomCenterX - (rect.X + rect.Width / 2), Program.Oscilloscope.Timebase.ZoomScaleX, Program.Oscilloscope.Timebase.ZoomCenterY - (int)(rect.Y + rect.Height / 2), Program.Oscilloscope.Timebase.ZoomScaleY);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The field is cleared after disposal, so a second call skips the block.
        /// </summary>
        public void Dispose()
        {
            if (_ZoomRectangleArea != null)
            {
                _ZoomRectangleArea.RectChanged -= _ZoomRectangleArea_RectChanged;
                ScottPlotFormControl.Sundries.Remove(_ZoomRectangleArea);
                _ZoomRectangleArea?.Dispose();
                _ZoomRectangleArea = null;
            }
        }
    }
}
