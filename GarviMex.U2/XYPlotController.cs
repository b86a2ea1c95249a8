/*
 * Draws the X source channel's samples against the Y source channel's samples as one XY wave on a
 * ScottPlot form control. It also adds a draggable vertical marker for the Y channel and a
 * horizontal one for the X channel. The source pair comes from the LissajousPrsnt given at
 * construction and is looked up again through Program.Oscilloscope on each Update. The first
 * Update that finds data on both channels creates the wave and, through AddWavePlot and
 * AddDragArea, both markers; later Updates only refresh their arrays, colours and positions.
 * Dragging a marker writes a new position back to its channel, and Dispose removes all three
 * plottables from the plot.
 */
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using System;
using System.Drawing;
using GarviMex.ComModel;
using GarviMex.Protocol;
using GarviMex.Touch;
using GarviMex.Controls.Language;

namespace GarviMex.U2
{
    public class XYPlotController : IPlotController
    {
        #region Field
        private LissajousPrsnt _XYPrsnt;
        #region Channel1
        XYWavePlot _WavePlot = null;
        VLIndicationArea _VLIndicationArea = null;
        HBIndicationArea _HBIndicationArea = null;
        /// <summary>
        /// True from a mouse press on the plot until the button is released or the pointer leaves;
        /// while it is set, Update leaves the markers where the user is dragging them instead of
        /// snapping them back to the channel positions.
        /// </summary>
        bool _IsDraging = false;
        #endregion
        #endregion

        #region Property
        public PlotDrawType DrawType { get => PlotDrawType.XY; }
        public bool IsMainForm { get; set; } = false;

        private FormsPlot _ScottPlotFormControl;
        public FormsPlot ScottPlotFormControl
        {
            get
            {
                return _ScottPlotFormControl;
            }
            // The form control must be assigned before Update, AddDragArea or Dispose run, because
            // they all draw on its Plot. Each assignment subscribes these three handlers to the
            // new control.
            set
            {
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
        #endregion

        #region Constructor
        public XYPlotController(LissajousPrsnt prsnt)
        {
            _XYPrsnt = prsnt;
        }
        #endregion

        #region Method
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
        /// <summary>
        /// Returns without drawing when the presenter is missing or either source channel cannot be
        /// found. It also returns when either channel has no current buffer, and in that case the
        /// timebase reset at the end is skipped as well.
        /// </summary>
        public void Update(ChannelId curFigureFocusId)
        {
            if(_XYPrsnt == null) 
                return;
            IChnlPrsnt xChannel = null;
            if(!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xChannel))
            {
                return;
            }
            IChnlPrsnt yChannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out yChannel))
            {
                return;
            }
            #region 创建信号
            if (xChannel.VuDatabase.Current != null
                && yChannel.VuDatabase.Current != null)
            {
                // The Y channel's position, scale, prefix and unit set the vertical axis; the X
                // channel's values set the horizontal axis at the end, after the wave is updated.
                ScottPlotFormControl.Plot.ResetChannelParameter(yChannel.PosIndexBymDiv, (yChannel as AnalogPrsnt).ScaleBymV, yChannel.Prefix.ToString(), yChannel.Unit);

                int row = xChannel.VuDatabase.Current.Buffer.GetLength(0);
                int col = xChannel.VuDatabase.Current.Buffer.GetLength(1);

                // The X samples are copied instead of being shifted in place, so the channel's own
                // buffer keeps its values. Each copy is raised by 5000, so a sample of -1200 is
                // plotted at 3800. The Y buffer is passed through unchanged.
                double[,] temp = new double[row, col];
                for (int rowIndex = 0; rowIndex < row; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < col; colIndex++)
                    {
                        temp[rowIndex, colIndex] = xChannel.VuDatabase.Current.Buffer[rowIndex, colIndex] + 5000d;
                    }
                }
                // The wave and both markers are created once, on the first call that has data;
                // later calls only swap in the new arrays and colour.
                if (_WavePlot == null)
                {
                    this.AddWavePlot(temp, yChannel.VuDatabase.Current.Buffer, xChannel.DrawColor);
                }
                else
                {
                    _WavePlot.Color = xChannel.DrawColor;
                    _WavePlot.XTs = temp;
                    _WavePlot.YTs = yChannel.VuDatabase.Current.Buffer;
                }
                if (_VLIndicationArea != null)
                {
                    // Skipped while the user drags, so the marker follows the pointer; after
                    // release, the next Update moves it to the channel's stored position.
                    if (!_IsDraging)
                    {
                        _VLIndicationArea.IsVisible = true;
                        _VLIndicationArea.Color = yChannel.DrawColor;
                        _VLIndicationArea.Label = yChannel.Label;
                        _VLIndicationArea.Name = yChannel.Id.ToString();
                        _VLIndicationArea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)(yChannel as AnalogPrsnt).PosIndexBymDiv));
                    }
                }
                if (_HBIndicationArea != null)
                {
                    if (!_IsDraging)
                    {
                        _HBIndicationArea.IsVisible = true;
                        _HBIndicationArea.Color = xChannel.DrawColor;
                        _HBIndicationArea.Label = xChannel.Label;
                        _HBIndicationArea.Name = xChannel.Id.ToString();
                        // The X position gets the same 5000 shift as the X samples. A position of
                        // 0 therefore puts the marker at the pixel for 5000, the same place
                        // AddDragArea first puts it.
                        _HBIndicationArea.SetPosition(ScottPlotFormControl.Plot.XAxis.Dims.GetPixel((int)(xChannel as AnalogPrsnt).PosIndexBymDiv + 5000));
                    }
                }
            }
            else
                return;

            #endregion
            // Sets the horizontal axis from the X channel, with the same 5000 shift used for the
            // samples and the marker.
            ScottPlotFormControl.Plot.ResetTimebaseParameter((xChannel as AnalogPrsnt).PosIndexBymDiv + 5000d, (xChannel as AnalogPrsnt).ScaleBymV, xChannel.Prefix.ToString(), xChannel.Unit);
        }

        #region Add WavePlot
        /// <summary>
        /// Called only from Update when no wave exists yet, so the markers are added once, together
        /// with the wave.
        /// </summary>
        private void AddWavePlot(double[,] xs, double[,] ys, System.Drawing.Color color)
        {
            _WavePlot = ScottPlotFormControl.Plot.AddXYWave(xs, ys, color: color, markerSize: 1);
            this.AddDragArea();
        }
        #endregion

        #region Add DragArea
        /// <summary>
        /// Repeats Update's channel lookups and adds nothing if either fails. The Y channel gets a
        /// vertical indication area starting at the pixel for 0, and the X channel gets a
        /// horizontal one starting at the pixel for 5000. Each area gets six indicator bitmaps in
        /// its channel's colour, passed through the brightness helper at 0.2, and a Dragged handler
        /// that stores the new position on that channel.
        /// </summary>
        private void AddDragArea()
        {
            if (_XYPrsnt == null)
                return;
            IChnlPrsnt xChannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xChannel))
            {
                return;
            }
            IChnlPrsnt yChannel = null;
            if (!Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out yChannel))
            {
                return;
            }
            // Both areas share this one plot dimension snapshot.
            var dim = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions(0, 0);
            #region source-> Y
            _VLIndicationArea = ScottPlotFormControl.Plot.AddVLIndicationArea(dim, color: Color.Red, labelYAxis: _XYPrsnt.SourceY.ToString(), label: _XYPrsnt.SourceY.ToString());
            _VLIndicationArea.Margin = (0, 3, 0, 3);
            _VLIndicationArea.IsFocused = true;
            _VLIndicationArea.LabelFont = new Font(LanguageManger.Instance.GetIDMessage("WeiRuanYaHei", "text", null), 8);
            float i = ScottPlotFormControl.Plot.YAxis.Dims.GetPixel(0);
            _VLIndicationArea.SetPosition(i);
            IndicatorImgFactory _imgFactory = new IndicatorImgFactory(ChannelId.C1, ChannelId.Y1Waveform);
            _VLIndicationArea.UnFullBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.Right, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            _VLIndicationArea.FullBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.RightFull, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            _VLIndicationArea.DownBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.Down, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            _VLIndicationArea.DownFullBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.DownFull, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            _VLIndicationArea.UpBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.Up, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            _VLIndicationArea.UpFullBitmap = _imgFactory.GetChannelImg(yChannel.Id, IndicatorStatus.UpFull, ExtensionGDI.GetBrightnessColor(yChannel.DrawColor, 0.2));
            // Converts the marker's pixel back to axis units and stores it as the Y channel's
            // position. The channel is looked up again from the presenter's current SourceY on
            // every drag, not taken from the outer variable.
            _VLIndicationArea.Dragged += (sender, e) =>
            {
                if (_XYPrsnt == null) 
                {
                    return;
                }
                IChnlPrsnt yChannel = null;
                if (Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceY, out yChannel))
                {
                    (yChannel as AnalogPrsnt).PosIndexBymDiv = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)_VLIndicationArea.GetIndicationValue());
                }
            };
            _VLIndicationArea.MouseDown += (sender, e) =>
            {
            };
            #endregion
            #region source-> X
            // The horizontal area fills its bitmap slots with different statuses than the vertical
            // one; for example, its unfull bitmap uses Up where the vertical area uses Right.
            _HBIndicationArea = ScottPlotFormControl.Plot.AddHBIndicationArea(dim, color: Color.Red, labelXAxis: _XYPrsnt.SourceX.ToString(), label: _XYPrsnt.SourceX.ToString());
            i = ScottPlotFormControl.Plot.XAxis.Dims.GetPixel(5000);
            _HBIndicationArea.SetPosition(i);
            _HBIndicationArea.LabelFont = new Font(LanguageManger.Instance.GetIDMessage("WeiRuanYaHei", "text", null), 8);
            _HBIndicationArea.UnFullBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.Up, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            _HBIndicationArea.FullBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.UpFull, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            _HBIndicationArea.DownBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.Right, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            _HBIndicationArea.DownFullBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.RightFull, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            _HBIndicationArea.UpBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.Left, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            _HBIndicationArea.UpFullBitmap = _imgFactory.GetChannelImg(xChannel.Id, IndicatorStatus.LeftFull, ExtensionGDI.GetBrightnessColor(xChannel.DrawColor, 0.2));
            // Subtracts the 5000 that Update adds to the X position, so dragging to the pixel for
            // 5000 stores a position of 0.
            _HBIndicationArea.Dragged += (sender, e) =>
            {
                if (_XYPrsnt == null) 
                {
                    return;
                }
                IChnlPrsnt xChannel = null;
                if (Program.Oscilloscope.TryGetChannel(_XYPrsnt.SourceX, out xChannel))
                {
                    (xChannel as AnalogPrsnt).PosIndexBymDiv = ScottPlotFormControl.Plot.XAxis.Dims.GetUnit((float)_HBIndicationArea.GetIndicationValue()) - 5000d;
                }
            };
            _HBIndicationArea.MouseDown += (sender, e) =>
            {
            };
            #endregion
        }
        #endregion

        #endregion 

        /// <summary>
        /// Removes the wave and both markers from the plot; the form control must still be assigned
        /// when this runs.
        /// </summary>
        public void Dispose()
        {
            ScottPlotFormControl.Plot.Remove(_WavePlot);
            ScottPlotFormControl.Plot.Remove(_VLIndicationArea);
            ScottPlotFormControl.Plot.Remove(_HBIndicationArea);
        }
    }
}
