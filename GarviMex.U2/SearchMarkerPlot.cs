/*
 * Adapts a search-marker triangles plottable to the IPlotController interface without taking part
 * in channel bookkeeping, since Add and IsExistWave both return false. Assigning
 * ScottPlotFormControl runs CreatLine, which, when a SearchPrsnt was supplied, removes any
 * existing marker and then calls UpdateDataView. Remove(channelId) and Dispose both go through the
 * private Remove, which takes the marker off the plot and clears the field; Update forwards to
 * UpDateCursorFocusId.
 */
using System;
using System.Collections.Concurrent;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.UserControls;
using ScottPlot;
using ScottPlot.Plottable;

namespace GarviMex.U2
{
    public class SearchMarkerPlot : IPlotController, IDisposable
    {
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Stays null until a marker exists; every removal path checks for null first.
        /// </summary>
        private ScottPlot.Plottable.MarkerTrianglesPlot _SearchMarkerPlot;
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        private readonly IndicatorImgFactory indicatorImgFactory = new IndicatorImgFactory((ChannelId)0, (ChannelId)0);
        private GarviMex.Core.SearchPrsnt _Prsnt;
        private ScottPlot.FormsPlot _ScottPlotFormControl;

        /// <inheritdoc/>
        public PlotDrawType DrawType { get => PlotDrawType.SearchMarker; }

        private int _ZIndex;

        public int ZIndex
        {
            private get => _ZIndex;
            // The value is kept in _ZIndex even when no marker exists, and is forwarded only to an
            // existing plottable.
            set
            {
                _ZIndex = value;
                if (_SearchMarkerPlot != null)
                {
                    _SearchMarkerPlot.ZIndex = value;
                }
            }
        }

        /// <inheritdoc/>
        public ScottPlot.FormsPlot ScottPlotFormControl
        {
            get { return _ScottPlotFormControl; }
            set
            {
                _ScottPlotFormControl = value;
                CreatLine();
            }
        }

        public SearchMarkerPlot(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, GarviMex.Core.SearchPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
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

        /// <summary>
        /// The channel id is ignored, so removing any channel drops the whole marker.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            Remove();
        }

        /// <inheritdoc/>
        public void Update(ChannelId curFigureFocusId)
        {
            UpDateCursorFocusId();
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Remove();
        }

        private void Remove()
        {
            // The null check makes repeated Remove or Dispose calls harmless.
            if (_SearchMarkerPlot != null)
            {
                ScottPlotFormControl.Plot.Remove(_SearchMarkerPlot);
                _SearchMarkerPlot = null;
            }
        }

        private void UpDateCursorFocusId()
        {
            if (_Prsnt == null)  // 光标指向异常的通道
            {
            }

            if (_SearchMarkerPlot == null)
            {
                return;
            }

        }

        private void CreatLine()
        {
            // Without a presentation, assigning a control leaves any existing marker untouched.
            if (_Prsnt == null)
            {
                return;
            }

            Remove();
            UpdateDataView();
        }

        /// <summary>
        /// Matches the System.Timers.Timer Elapsed handler signature and forwards to the
        /// parameterless overload.
        /// </summary>
        private void UpdateDataView(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdateDataView();
        }

        private void UpdateDataView()
        {

        }
    }
}
