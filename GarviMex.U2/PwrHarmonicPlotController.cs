/*
 * Shows power-analysis harmonic results as a bar chart on the assigned plot. Update acts only
 * after the harmonic presenter reports a completed run. It builds one bar series whose first bar
 * is a zero placeholder, followed by one bar per requested harmonic, and converts the magnitudes
 * into the selected unit prefix. It then rescales them into the 1 to 1000 range while shifting the
 * prefix, and sets axis limits, grid step, labels and colors. Add registers an empty wave plot
 * under ChannelId.Harmonic in this class's own dictionary and in the shared plot dictionary passed
 * in. Mouse handlers keep a drag flag for the indicator helpers, which place, recolor and focus
 * channel markers and write dragged positions back to the channel.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.PowerAnalysis;
using GarviMex.Core.Tools;
using GarviMex.UserControls;

using ScottPlot;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using Prefix = GarviMex.Core.Tools.Prefix;

using System.Collections.Concurrent;
using System.Numerics;

namespace GarviMex.U2
{
    public class PwrHarmonicPlotController : IPlotController
    {
        public PlotDrawType DrawType { get => PlotDrawType.PwrHarmonic; }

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
                // Each assignment subscribes these handlers on the new control: the flag is set on
                // any mouse press and cleared on release or when the pointer leaves.
                _ScottPlotFormControl.MouseDown += (object? sender, MouseEventArgs e) =>
                {
                    _IsDraging = true;
                };

                _ScottPlotFormControl.MouseLeave += (object? sender, EventArgs e) =>
                {
                    _IsDraging = false;
                };
                _ScottPlotFormControl.MouseUp += (object? sender, MouseEventArgs e) =>
                {
                    _IsDraging = false;
                };
            }
        }

        private object _Locker = new object();
        /// <summary>
        /// While true, UpDateIndicationArea does not move markers, so an update does not fight a
        /// marker the user is dragging.
        /// </summary>
        private bool _IsDraging = false;
        /// <summary>
        /// Last color used to build indicator images. One value is shared by all areas, so images
        /// are rebuilt whenever a different color is seen.
        /// </summary>
        private Color _DrawColor;
        /// <summary>
        /// Created by the first Update that passes the RunCompleted check, then reused.
        /// </summary>
        private BarPlot? _BarPlot;
        private double[] _Values = null;
        public bool IsMainForm { get; set; } = false;


        /// <summary>
        /// Harmonic plottables owned by this controller; Remove and Dispose pass only these to
        /// Plot.Remove.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlottable> _PwrHarmonicPlotDictionary = new ConcurrentDictionary<ChannelId, IPlottable>();
        /// <summary>
        /// Shared with other controllers; Add publishes the harmonic wave here so code outside this
        /// class can reach it.
        /// </summary>
        private ConcurrentDictionary<ChannelId, IPlotBase> _PlotBaseDictionary = null;
        private ConcurrentDictionary<ChannelId, IndicationArea> _IndicationAreaDictionary = new ConcurrentDictionary<ChannelId, IndicationArea>();
        private PowerAnalysisPrsnt _PowerPrsnt;
        private PwrHarmonicPrsnt _PwrHarmonicPrsnt;

        public PwrHarmonicPlotController(ConcurrentDictionary<ChannelId, IPlotBase> plotBaseDictionary, PowerAnalysisPrsnt prsnt)
        {
            _PlotBaseDictionary = plotBaseDictionary;

            _PowerPrsnt = prsnt;
            // The harmonic presenter is read once here and used by every Update.
            _PwrHarmonicPrsnt = _PowerPrsnt.HarmonicPrsnt.Value;
        }


        public bool Add(ChannelId channelId)
        {
            // The channelId argument is not used and the entry is keyed by ChannelId.Harmonic; a 0
            // by 0 data array gives a wave with no points, and TryAdd keeps any existing entry.
            var wavePlot = ScottPlotFormControl.Plot.AddWave(new double[0, 0], 1, false, Color.Green);
            _PwrHarmonicPlotDictionary.TryAdd(ChannelId.Harmonic, wavePlot);
            _PlotBaseDictionary.TryAdd(ChannelId.Harmonic, wavePlot);
            return true;
        }

        public bool IsExistWave()
        {
            return _PwrHarmonicPlotDictionary.Count > 0;
        }

        /// <summary>
        /// Drops the id from all three dictionaries; only the local plottable entry is taken off
        /// the plot, and the shared entry is just removed from the dictionary.
        /// </summary>
        public void Remove(ChannelId channelId)
        {
            if (_PwrHarmonicPlotDictionary.ContainsKey(channelId))
            {
                if (_PwrHarmonicPlotDictionary.Remove(channelId, out var plotBase))
                {
                    ScottPlotFormControl.Plot.Remove(plotBase);
                }
            }
            if (_PlotBaseDictionary.ContainsKey(channelId))
            {
                _PlotBaseDictionary.TryRemove(channelId, out var dump);
            }

            if (_IndicationAreaDictionary.ContainsKey(channelId))
            {
                _IndicationAreaDictionary.TryRemove(channelId, out var dump);
            }
        }

        public void Update(ChannelId curFigureFocusId)
        {
            // Nothing changes until a harmonic run has completed, so the previous bars stay on
            // screen.
            if (!_PwrHarmonicPrsnt.RunCompleted)
                return;

            var plot = _ScottPlotFormControl.Plot;

            // A single series: index 0 is a zero placeholder bar and harmonic i goes to index i+1.
            var values = new double[1][];
            var hrIndexes = _PwrHarmonicPrsnt.HarmonicIndexes;
            values[0] = new double[hrIndexes.Count + 1];
            values[0][0] = 0.0;
            for (int i = 0; i < hrIndexes.Count; i++)
            {
                // Harmonic numbers are treated as one-based, so GetMagRMS gets hrIndexes[i]-1; the
                // RMS value is converted from the plain unit to the prefix in HarmonicUnit.Item1.
                values[0][i + 1] = Quantity.ConvertByPrefix(_PwrHarmonicPrsnt.GetMagRMS(hrIndexes[i] - 1), Prefix.Unit, _PwrHarmonicPrsnt.HarmonicUnit.Item1);
            }

            // For indexes [1,3,5] this gives four colors, Blue, Blue, Green, Green: the
            // placeholder and the first listed harmonic are blue and the rest are green.
            var colors = new Color[hrIndexes.Count + 1];
            colors[0] = Color.Blue;
            // Colors index 1 only when at least one harmonic index is present.
            if (colors.Length > 1)
                colors[1] = Color.Blue;
            for (int i = 2; i < colors.Length; i++)
            {
                colors[i] = Color.Green;
            }

            Prefix prefix = _PwrHarmonicPrsnt.HarmonicUnit.Item1;
            double max = values[0].Max();
            int unitIncr = 0;
            // Normalises max into [1,1000) in steps of 1000 and counts the steps in unitIncr; a
            // zero or non-finite max skips the loop. For example, 2500 becomes 2.5 with unitIncr
            // 1, and 0.004 becomes 4 with unitIncr -1.
            while (!(max >= 1 && max < 1000) && max != 0 && double.IsFinite(max))
            {
                if (max >= 1000)
                {
                    max /= 1000;
                    unitIncr += 1;
                }
                else if (max < 1.0)
                {
                    max *= 1000;
                    unitIncr -= 1;
                }
            }

            if (unitIncr != 0)
            {
                for (int i = 0; i < values[0].Length; i++)
                {
                    // Applies the same factor to every bar so they stay on the scale of the
                    // normalised max.
                    values[0][i] *= Math.Pow(1000, -unitIncr);
                }
            }

            // The Prefix enum value is shifted by unitIncr, one step per factor of 1000 applied to
            // the values.
            prefix = (Prefix)((int)_PwrHarmonicPrsnt.HarmonicUnit.Item1 + unitIncr);
            int grid = 0;
            // Grid step is a fifth of a rough span, raised to at least 1, with integer truncation:
            // max 2.5 gives floor(3)=3 and 3/5=0, so 1; max 100 gives 10^2=100 and 100/5=20.
            if (max * 1.2 < 5)
            {
                grid = (int)Math.Floor(max * 1.2);
            }
            else
            {
                grid = (int)Math.Pow(10, Math.Log10(max));
            }
            grid /= 5;
            if (grid == 0) grid = 1;

            if (_BarPlot is null)
            {
                // One-time plot setup when the bar plot is first created; its empty arrays are
                // replaced at the end of this method.
                plot.GridCrosslineVisible(false);
                plot.YAxis.MinorLogScale(false);
                plot.XAxis.MinorLogScale(false);

                _BarPlot = plot.AddBar(new double[1][], new double[1][], null);
            }

            // x runs from 0 to count+2 so the bars at positions 0 to count fit, and y leaves 20
            // percent headroom above the largest bar.
            plot.SetAxisLimits(0, hrIndexes.Count + 2, 0, max * 1.2);
            plot.SetViewLimits(-32768, 32768,
                                -1000, 1000);
            // Tick labelling uses the shifted prefix name, the unit text from HarmonicUnit.Item2
            // and the computed grid step.
            plot.ResetChannelParameter(0, grid, prefix.ToString(), _PwrHarmonicPrsnt.HarmonicUnit.Item2, grid);
            plot.ResetTimebaseParameter(0, 10, "", "", 10, false);
            plot.SetTickLabelStyle();

            var positions = new double[values.Length][];
            for (int i = 0; i < positions.Length; i++)
            {
                // Positions 0, 1, 2 and so on match the value indexes, so the placeholder sits at
                // x=0.
                positions[i] = DataGen.Consecutive(values[i].Length, 1, 0);
            }

            // Values, positions and colors are assigned together so the bar count and the colors
            // line up.
            _BarPlot.Values = values;
            _BarPlot.Positions = positions;
            _BarPlot.DrawColors = colors ?? null;
        }

        /// <summary>
        /// Copies color and label to the marker; the six direction images are rebuilt only when the
        /// math channel's color differs from _DrawColor.
        /// </summary>
        private void UpDateIndicationArea(VLIndicationArea vlindicationarea, GarviMex.Core.MathPrsnt mathPrsnt, ChannelId curFigureFocusId)
        {
            if (vlindicationarea != null)
            {
                vlindicationarea.Color = mathPrsnt.DrawColor;
                vlindicationarea.Label = mathPrsnt.Label;


                if (_DrawColor != mathPrsnt.DrawColor)
                {
                    _DrawColor = mathPrsnt.DrawColor;

                    var indiFactoryImg = new IndicatorImgFactory(ChannelId.Math1, ChannelId.Math8);

                    vlindicationarea.UnFullBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.Right, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                    vlindicationarea.FullBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.RightFull, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                    vlindicationarea.DownBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.Down, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                    vlindicationarea.DownFullBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.DownFull, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                    vlindicationarea.UpBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.Up, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                    vlindicationarea.UpFullBitmap = indiFactoryImg.GetChannelImg(mathPrsnt.Id, IndicatorStatus.UpFull, mathPrsnt.DrawColor.GetBrightnessColor(0.2));
                }

            }

            // The marker is focused exactly when this math channel is the figure's focus id.
            if (mathPrsnt.Id == curFigureFocusId)
            {
                if (vlindicationarea != null)
                {
                    vlindicationarea.IsFocused = true;
                }

            }
            else
            {
                if (vlindicationarea != null)
                {
                    vlindicationarea.IsFocused = false;
                }
            }

            if (vlindicationarea != null)
            {
                if (!_IsDraging)
                    vlindicationarea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)mathPrsnt.PosIndexBymDiv));
            }
        }

        /// <summary>
        /// Creates a vertical indicator for a channel, registers it by id and links it back to the
        /// channel. Dragging writes the pixel position back as PosIndexBymDiv through GetUnit, the
        /// inverse of the GetPixel used for placement. Pressing the marker makes the channel the
        /// global focus.
        /// </summary>
        private void AddLeftIndicationArea(ChannelId channelId, IChnlPrsnt channel)
        {
            var plotDimensions = ScottPlotFormControl.Plot.GetSettings(true).GetPlotDimensions();

            var indiFactoryImg = new IndicatorImgFactory(ChannelId.Math1, ChannelId.Math8);
            var vlindicationarea = ScottPlotFormControl.Plot.AddVLIndicationArea(plotDimensions, true, Color.Red, channelId.ToString(), channelId.ToString());
            vlindicationarea.Margin = (0, 3, 0, 3);
            _IndicationAreaDictionary.TryAdd(channelId, vlindicationarea);

            vlindicationarea.Name = channelId.ToString();
            vlindicationarea.Color = channel.DrawColor;
            vlindicationarea.SetPosition(ScottPlotFormControl.Plot.YAxis.Dims.GetPixel((int)channel.PosIndexBymDiv));
            vlindicationarea.UnFullBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.Right, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.FullBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.RightFull, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.DownBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.Down, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.DownFullBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.DownFull, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.UpBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.Up, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.UpFullBitmap = indiFactoryImg.GetChannelImg(channel.Id, IndicatorStatus.UpFull, channel.DrawColor.GetBrightnessColor(0.2));
            vlindicationarea.Dragged += (object? sender, EventArgs e) =>
            {
                if (Program.Oscilloscope.TryGetChannel(channelId, out var ch))
                {
                    ch.PosIndexBymDiv = ScottPlotFormControl.Plot.YAxis.Dims.GetUnit((float)vlindicationarea.GetIndicationValue());
                }
            };
            vlindicationarea.MouseDown += (object? sender, EventArgs e) =>
            {
                DsoPrsnt.FocusId = channelId;
            };
        }

        public void Dispose()
        {
            // A snapshot list is iterated before the dictionary is cleared. Only locally tracked
            // plottables leave the plot, and the shared dictionary entry is not removed here.
            var list = _PwrHarmonicPlotDictionary.ToList();
            foreach (var item in list)
            {
                ScottPlotFormControl.Plot.Remove(item.Value);
            }
            _PwrHarmonicPlotDictionary?.Clear();
        }
    }
}
