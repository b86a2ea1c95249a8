/*
 * Keeps a single pass/fail mask overlay on the plot for the source channel of a PassFailPrsnt. The
 * overlay type depends on the test mode: a WavePlotPolygon in Limit mode, and a Polygons set in
 * every other mode. Assigning ScottPlotFormControl creates the overlay, and Update rebuilds it
 * whenever the presenter's mode differs from the one recorded at creation. Update then shows,
 * clears or hides the overlay and resets its hit data, depending on whether the source is plotted,
 * whether the mask is visible and active, and whether the test is running. Add and IsExistWave
 * report nothing, and Remove ignores its argument and drops the overlay.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GarviMex.ComModel;
using GarviMex.Core;

using GarviMex.Protocol;

using ScottPlot;
using ScottPlot.Plottable;

namespace GarviMex.U2
{
    public class PassFailPlotController : IPlotController
    {
        public PlotDrawType DrawType { get => PlotDrawType.PassFail; }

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
                // Every assignment rebuilds the overlay on the new control.
                CreatPolygon();
            }
        }
        /// <summary>
        /// Gray at alpha 128 of 255, so the mask is drawn about half transparent.
        /// </summary>
        private Color _PassFailColor = Color.FromArgb(128, Color.Gray);

        private Polygons? _Polygons;
        private WavePlotPolygon? _LimitPolygon;
        private ConcurrentDictionary<ChannelId, IPlotBase>? _PlotBaseDictionary = null;
        public bool IsMainForm { get; set; } = false;

        /// <summary>
        /// Mode in use when the overlay was last built; Update compares it with _Prsnt.Mode to
        /// detect a switch.
        /// </summary>
        private PFTestMode _PassFailMode;
        private PassFailPrsnt? _Prsnt;

        /// <summary>
        /// ScottPlotFormControl is not set here, and its setter builds the overlay, so it must be
        /// assigned before Update.
        /// </summary>
        public PassFailPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, PassFailPrsnt? prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;
            _Prsnt = prsnt;
        }

        public bool Add(ChannelId channelId)
        {
            // Channels are not added one by one; the overlay is driven by the presenter.
            return false;
        }

        public void Dispose()
        {
            // Takes any overlay off the plot.
            Remove();
        }

        public bool IsExistWave()
        {
            return false;
        }

        public void Remove(ChannelId channelId)
        {
            // The id is ignored and any overlay is removed.
            Remove();
        }
        public void Update(ChannelId curFigureFocusId)
        {
            if (_Prsnt is not null && _PassFailMode != _Prsnt.Mode)
            {
                
                // A mode switch changes which overlay type is needed, so the old overlay is
                // replaced.
                CreatPolygon();
            }

            if(_PlotBaseDictionary != null && _Prsnt != null)
            {
                // Proceeds only when the source channel has a plot in the shared dictionary;
                // otherwise both overlays are hidden below.
                if(_PlotBaseDictionary.ContainsKey(_Prsnt.Source) )
                {
                    if(_Prsnt.Mode == PFTestMode.UnderLinux)
                    {
                        // In UnderLinux mode the mask is rebuilt on every update before it is
                        // read.
                        _Prsnt.MakeMask();
                    }
                    

                    if (_Prsnt.VisibleMask && _Prsnt.Active)
                    {
                        // In Limit mode _Polygons is null, so only _LimitPolygon's visibility
                        // changes here; this method never sets its segments to a value.
                        if (_Polygons is not null)
                        {

                            _Polygons.IsVisible = true;

                            var allMask = new List<List<(double xMin, double yMin)>>();
                            // One polygon for each mask index from 0 to Length-1; a Length of 0
                            // leaves an empty list and nothing is drawn.
                            for (int i = 0; i < _Prsnt.Length; i++)
                            {
                                allMask.Add(_Prsnt.GetStdMaskPolygon(i).ToList());

                            }

                            _Polygons.Polys = allMask;
                        }
                        if (_LimitPolygon is not null)
                        {
                            _LimitPolygon.IsVisible = true;
                        }
                    }
                    else
                    {
                        if (_Polygons is not null)
                        {
                            // The geometry is cleared while IsVisible keeps its previous value.
                            _Polygons.Polys = null;
                        }
                        if (_LimitPolygon is not null)
                        {
                            _LimitPolygon.TopSegment = null;
                            _LimitPolygon.BtmSegment = null;
                        }
                    }

                    // Hit data is kept only while the test runs on a source the oscilloscope
                    // knows; every other case clears Hits on both overlays.
                    if (Program.Oscilloscope.TryGetChannel(_Prsnt.Source, out var item) && _Prsnt.Running)
                    {
                        if (item.Active && item.VuDatabase?.Current is not null)
                        {
                            if (_Polygons is not null)
                            {
                                // Only the Polygons overlay receives the zoom ratio of the
                                // source's current data.
                                _Polygons.SampleRate = item.VuDatabase.Current.ZoomRatio;
                            }
                        }
                        else
                        {
                            if (_Polygons is not null)
                            {
                                _Polygons.Hits = null;
                            }
                            if (_LimitPolygon is not null)
                            {
                                _LimitPolygon.Hits = null;
                            }

                        }
                    }
                    else
                    {
                        if (_Polygons is not null)
                        {
                            _Polygons.Hits = null;
                        }
                        if (_LimitPolygon is not null)
                        {
                            _LimitPolygon.Hits = null;
                        }
                    }
                      

                }
                else
                {
                    // The source has no plot, so the overlays are hidden but their geometry is
                    // kept.
                    if (_Polygons is not null)
                    {
                        _Polygons.IsVisible = false;
                    }
                    if (_LimitPolygon is not null)
                    {
                        _LimitPolygon.IsVisible = false;
                    }
                }

            }
           
        }

        /// <summary>
        /// Records the mode first, then removes any existing overlay so at most one exists. If
        /// _Prsnt is null nothing is built and _PassFailMode keeps its default.
        /// </summary>
        private void CreatPolygon()
        {
            if (_Prsnt is null)
                return;

            _PassFailMode = _Prsnt.Mode;
            Remove();
            if (_Prsnt.Mode == PFTestMode.Limit)
            {
                _LimitPolygon = ScottPlotFormControl.Plot.AddWavePlotPolygon(_PassFailColor);
            }
            else
            {
                _Polygons = ScottPlotFormControl.Plot.AddPolygons(null, _PassFailColor);
            }
            
        }

        /// <summary>
        /// Takes both overlays off the plot and nulls the fields, so a second call does nothing.
        /// </summary>
        private void Remove()
        {
            if(_Polygons is not null)
            {
                ScottPlotFormControl.Plot.Remove(_Polygons);
                _Polygons = null;
                
            }
            if (_LimitPolygon is not null)
            {
                ScottPlotFormControl.Plot.Remove(_LimitPolygon);
                _LimitPolygon = null;
            }
        }
    }
}
