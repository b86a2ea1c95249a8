/*
 * Shows an area-histogram bar plot on a Veldrid control for the oscilloscope's area histogram.
 * Assigning the control creates the plot and adds it to the control's series. Each Update call
 * copies the presenter's Enabled flag to the plot. It then rebuilds the plot rectangle from the
 * presenter's four corner points and feeds the plot the current waveform block of the last focused
 * analog channel. Dragging the plot writes its rectangle back to the presenter as corners, and
 * double-clicking it disables the presenter, so the two stay in step in both directions.
 */
using System.Xml.Linq;
using Veldrid.Common;
using Veldrid.Common.Message;
using Veldrid.Windows.Winform;
using Veldrid.Common.Plot;
using GarviMex.Core;
using GarviMex.ComModel;
using System.Drawing;
using System;

namespace GarviMex.U2;

public class SpecAreaBarGPUPlotController : IGPUPlotController, IDisposable
{
    public PlotDrawType DrawType { get; private set; } = PlotDrawType.Rectangle;

    public bool IsMainForm { get; set; } = false;

    /// <summary>
    /// Created when the control is assigned; Remove and Dispose detach it from the series and set
    /// it back to null.
    /// </summary>
    private SpectAreaBarPlot? _SpecAreaBarPlot = null;

    public VeldridControl ScottPlotFormControl
    {
        set
        {
            _ScottPlotFormControl = value;
            // Each assignment builds a new plot and adds it to the given control's series.
            CreateSpecAreaBarPlot();
        }
        get => _ScottPlotFormControl;
    }

    /// <summary>
    /// Visibility belongs to the area-histogram presenter, not the plot; Update copies it onto the
    /// plot.
    /// </summary>
    public bool IsVisible
    {
        set => _AreaHistPrsnt.Enabled = value;
        get => _AreaHistPrsnt.Enabled;
    }

    private VeldridControl _ScottPlotFormControl;
    public AreaHistogramPrsnt _AreaHistPrsnt = Program.Oscilloscope.AreaHistogram;

    /// <summary>
    /// Only analog focus ids are stored here, so focusing a math, reference or other channel keeps
    /// the histogram on the last analog source.
    /// </summary>
    private ChannelId _LastSource = ChannelId.Analog1;


    public bool Add(ChannelId channelId)
    {
        return true;
    }
    public bool IsExistWave()
    {
        return false;
    }
    public void Remove(ChannelId channelId)
    {
        // The channel id is ignored: the controller has a single plot, which is detached and
        // disposed.
        if (_SpecAreaBarPlot != null)
        {
            ScottPlotFormControl.Series.Remove(_SpecAreaBarPlot);
            _SpecAreaBarPlot?.Dispose();
            _SpecAreaBarPlot = null;
        }
    }

    public void ResetRect()
    {
        if (_SpecAreaBarPlot != null)
        {
            float width = 0f;
            float height = 0f;
            // Rebuilds the rectangle from the corners written by the Dragged handler: Item4 is the
            // origin, Item1 to Item2 gives the width, and Item4 to Item1 gives the height. For
            // example, a Rect of (10, 5, 4, 3) becomes corners (10,2), (14,2), (14,5), (10,5), and
            // this gives back width 4, height 3 and origin (10,5).
            width = Math.Abs(_AreaHistPrsnt.RectanglePoints.Item2.X - _AreaHistPrsnt.RectanglePoints.Item1.X);
            height = Math.Abs(_AreaHistPrsnt.RectanglePoints.Item1.Y - _AreaHistPrsnt.RectanglePoints.Item4.Y);
            _SpecAreaBarPlot.Rect = new RectangleF(_AreaHistPrsnt.RectanglePoints.Item4, new SizeF(width, height));
        }
    }


    public bool Update(ChannelId curFigureFocusId, bool isSoftReset)
    {
        // Synced on every call, so disabling the presenter, including by double-click, hides the
        // plot on the next update.
        _SpecAreaBarPlot.Visibily = _AreaHistPrsnt.Enabled;

        if (_AreaHistPrsnt.Enabled == false)
            return true;
        if (curFigureFocusId.IsAnalog())
            _LastSource = curFigureFocusId;

        ResetRect();
        // The data source is _LastSource, not the focus id passed in.
        var isExist = ((DsoForm)Program.Oscilloscope.View).Presenter.TryGetChannel(_LastSource, out var chnlPrsnt);
        WfmVuBlock? vuBlock = default;
        if (isExist) vuBlock = chnlPrsnt.VuDatabase.Current;
        // Bars are drawn only when the channel exists, has a current block and is active;
        // otherwise the plot is given an empty 0×0 array.
        if (vuBlock != default && chnlPrsnt.Active == true) // 正常波形数据
        {
            _SpecAreaBarPlot.Datas = vuBlock.Buffer;
            _SpecAreaBarPlot.OffsetX = (float)vuBlock.Start;
            _SpecAreaBarPlot.ZoomRatio = (float)vuBlock.ZoomRatio;
            _SpecAreaBarPlot.UpdaeBarData();
            // Results accumulate across updates only while display persistence is set to Max.
            _SpecAreaBarPlot.UseCache = (((DsoForm)Program.Oscilloscope.View).Presenter.Display.Persist == WfmPersist.Max);
            _SpecAreaBarPlot.Brightness = (float)((DsoForm)Program.Oscilloscope.View).Presenter.Display.WfmIntensity;
            // Tag holds the focus id from the previous update; when the focus id changes, the
            // cache is cleared before the new id is stored.
            if (_SpecAreaBarPlot.Tag is ChannelId lastSource && lastSource != curFigureFocusId) _SpecAreaBarPlot.ClearCache();
            _SpecAreaBarPlot.Tag = curFigureFocusId;
        }
        else // 其它数据
        {
            _SpecAreaBarPlot.Datas = new double[0, 0];
            _SpecAreaBarPlot.UpdaeBarData();
        }
        // The colour follows the source channel even when the empty-data branch ran.
        if (isExist) _SpecAreaBarPlot.BarPlotColor = chnlPrsnt.DrawColor;
        return true;
    }

    private void CreateSpecAreaBarPlot()
    {
        _SpecAreaBarPlot = new SpectAreaBarPlot(_ScottPlotFormControl.Content, Constants.CHNL_DATA_NUM);
        _SpecAreaBarPlot.Visibily = false     ;
        // Starts four x-divisions in, one y-division down, and two divisions wide and high, in the
        // index units of the Constants values.
        _SpecAreaBarPlot.Rect = new RectangleF(Constants.IDX_PER_XDIV * 4, Constants.IDX_PER_YDIV * -1, Constants.IDX_PER_XDIV * 2, Constants.IDX_PER_YDIV * 2);
        _SpecAreaBarPlot.DoubleClick += () =>
        {
            // Only the presenter is disabled here; the plot hides when Update next copies the
            // flag.
            _AreaHistPrsnt.Enabled = false            ;
        };
        _ScottPlotFormControl.Series.Add(_SpecAreaBarPlot);
        _SpecAreaBarPlot.Dragged += (_, _) =>
        {
            // Stores the dragged rectangle as four corners: (X, Y−H), (X+W, Y−H), (X+W, Y), (X,
            // Y). ResetRect reads this layout back.
            _AreaHistPrsnt.RectanglePoints = new(new PointF(_SpecAreaBarPlot.Rect.X, _SpecAreaBarPlot.Rect.Y - _SpecAreaBarPlot.Rect.Height),
                                                 new PointF(_SpecAreaBarPlot.Rect.X + _SpecAreaBarPlot.Rect.Width, _SpecAreaBarPlot.Rect.Y - _SpecAreaBarPlot.Rect.Height),
                                                 new PointF(_SpecAreaBarPlot.Rect.X + _SpecAreaBarPlot.Rect.Width, _SpecAreaBarPlot.Rect.Y),
                                                 new PointF(_SpecAreaBarPlot.Rect.X, _SpecAreaBarPlot.Rect.Y));
        };
    }

    public void Dispose()
    {
        // Detaches the plot from the control's series, then disposes it.
        if (_SpecAreaBarPlot != null || _AreaHistPrsnt.Enabled == false)
        {
            ScottPlotFormControl.Series.Remove(_SpecAreaBarPlot);
        }
        _SpecAreaBarPlot?.Dispose();
        _SpecAreaBarPlot = null;
    }

    public bool IsInRectangle(int X, int Y)
    {
        // Hit test against the plot's own area, with the integer coordinates converted to a
        // PointF.
        return _SpecAreaBarPlot.IsInPlot(new PointF(X, Y));
    }
}
