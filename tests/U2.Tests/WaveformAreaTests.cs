using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using GarviMex.U2;
using GarviMex.U2.Figure.GPU.PlotController;
using Veldrid.Common.Plot;
using Xunit;

namespace U2.Tests
{
    /// <summary>
    /// The jobs of the waveform area, each through the plots as the main window joins them
    /// (WaveformEntry → WaveformGPUPlot.AddWave / Render) over frames of the acquisition stand-in.
    /// </summary>
    public class WaveformAreaTests
    {
        [Fact]
        public void AnalogChannelsAreDrawnFromTheAcquiredFrames()
        {
            using var scope = new Scope();
            var ch1 = scope.Channel<AnalogPrsnt>(ChannelId.CH1);
            var ch2 = scope.Channel<AnalogPrsnt>(ChannelId.CH2);
            ch2.Active = true;
            ch2.PosIndexBymDiv = 2000;

            scope.Frame();

            var traces = scope.Shown<AnalogPlot>().Where(x => x.Tag is ChannelId id && id.IsAnalog() && x.Label != "").ToDictionary(x => (ChannelId)x.Tag);
            Assert.True(ch1.Active);
            Assert.True(traces[ChannelId.CH1].Visibily && traces[ChannelId.CH2].Visibily);
            Assert.False(traces[ChannelId.CH3].Visibily);
            Assert.Equal(Constants.CHNL_DATA_NUM, traces[ChannelId.CH1].DrawLength);
            // CH2 is a 0.5 V square at 500 mV/div, two divisions up: its points lie 1 division about 2000.
            var ch2Points = traces[ChannelId.CH2].Points;
            Assert.InRange(ch2Points.Max(), 2900, 3100);
            Assert.InRange(ch2Points.Min(), 900, 1100);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void TimebaseAndTriggerMarksFollowTheirPresenters()
        {
            using var scope = new Scope();
            var edge = (TrigEdgePrsnt)scope.Dso.CurrentTrigger;
            scope.Frame();
            var timebaseMark = scope.Shown<CursorPlot>().Single(x => x.Position == Veldrid.Common.Position.Middle);

            scope.Dso.Timebase.PosIndexBymDiv = 3000;
            edge.Level = 0.5;
            scope.Frame();

            Assert.Equal(3000, timebaseMark.Local);
            // 0.5 V at 500 mV/div is one division (1000 Y indices) above CH1's zero line.
            var triggerMark = scope.Shown<CursorPlot>().Where(x => x.Position == Veldrid.Common.Position.Right && x.Visibily).ToList();
            Assert.Contains(triggerMark, x => x.Local == 1000);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void DisplaySettingsReachTheGridAndTheTraces()
        {
            using var scope = new Scope();
            scope.Dso.Display.GridStyle = GridType.None;
            scope.Dso.Display.Persist = WfmPersist.Wave;
            scope.Frame();

            var axis = scope.Shown<LineAxis>().First();
            Assert.False(axis.BackInfo.CrossVisibily);
            Assert.False(axis.BackInfo.PointVisibily);
            Assert.All(scope.Shown<AnalogPlot>(), x => Assert.True(x.UseCache));

            scope.Dso.Display.GridStyle = GridType.All;
            scope.Dso.Display.Persist = WfmPersist.None;
            scope.Frame();
            Assert.True(axis.BackInfo.CrossVisibily);
            Assert.All(scope.Shown<AnalogPlot>(), x => Assert.False(x.UseCache));
        }

        [Fact]
        public void CursorsShowTheirReadouts()
        {
            using var scope = new Scope();
            var cursor = scope.Dso.Cursor;
            cursor.Type = CursorType.Vertical;
            cursor.VCursor[0] = 4000;
            cursor.VCursor[1] = 6000;
            cursor.Active = true;
            scope.Frame();

            var vertical = scope.Shown<MutiCursorPlot>().Single(x => x.Visibily);
            Assert.Equal(4000, vertical.CursorA.Local);
            Assert.Equal(6000, vertical.CursorB.Local);
            // The readouts refresh on their own timer: Δx between the lines is 2 divisions of 200 µs.
            Scope.WaitFor(() => vertical.MiddleText.Infos.Length > 0);
            Assert.StartsWith("400", vertical.MiddleText.Infos[0]);
            Assert.EndsWith("µs", vertical.MiddleText.Infos[0]);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void ZoomWindowFollowsTheZoomRectangle()
        {
            using var scope = new Scope();
            var math = scope.Dso.Maths[0];
            math.Formula = "C1";
            math.Active = true;
            var window = WaveformEntry.OpenZoom(scope.Form, scope.Plot);
            Application.DoEvents();
            scope.Dso.Timebase.ZoomScaleX = 0.25;
            scope.Dso.Timebase.ZoomCenterX = 3000;
            scope.Frame(2);

            var rectangle = scope.Shown<ZoomRecPlot>().Single();
            Assert.Equal(3000, rectangle.Rect.X + rectangle.Rect.Width / 2, 0);
            Assert.Equal(2500, rectangle.Rect.Width, 0);
            // The zoom window shows the quarter of the screen from X 1750: CH1's first sample
            // (X 0) lies 1750 / 0.25 to the left of its left edge.
            var zoomControl = window.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single();
            Scope.WaitFor(() => zoomControl.Series.OfType<AnalogPlot>().Any(x => x.Visibily && x.DrawLength > 0));
            var zoomTrace = zoomControl.Series.OfType<AnalogPlot>().First(x => x.Visibily && x.DrawLength > 0);
            Assert.Equal(-7000, zoomTrace.HorizontalOffset, 0);
            // The math channel over time too.
            Scope.WaitFor(() => zoomControl.Series.OfType<MathPlot>().Any(x => x.HorizontalOffset != 0));
            Assert.Equal(-7000, zoomControl.Series.OfType<MathPlot>().Single().HorizontalOffset, 0);
            window.Close();
        }

        [Fact]
        public void ReferenceDigitalAndDecodeLanesAreDrawn()
        {
            var settings = AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum);
            // A 1 kHz square on CH2 read as 9600 baud UART gives framed characters.
            settings.Inputs[1] = new InputSignal { Shape = SignalShape.Square, Frequency = 1000, Amplitude = 2, Offset = 2, Noise = 0 };
            using var scope = new Scope(settings);
            scope.Channel<AnalogPrsnt>(ChannelId.CH2).Active = true;
            scope.Frame();

            scope.Plot.AddWave(PlotDrawType.Ref, scope.Dso.SaveReference(ChannelId.Ref1, ChannelId.CH1));
            scope.Plot.AddWave(PlotDrawType.Digital, scope.Dso.EnableDigital());
            var decode = scope.Dso.EnableDecode(ChannelId.D0);
            var rs232 = (GarviMex.Core.Decode.RS232DecodePrsnt)GarviMex.Core.Decode.DecodePrsntSet.Of(scope.Dso).GetChannelPrsnt(ChannelId.D0);
            rs232.Source1 = ChannelId.CH2;
            scope.Plot.AddWave(PlotDrawType.Decode, decode);
            scope.Frame();

            var reference = scope.Shown<AnalogPlot>().Single(x => Equals(x.Tag, ChannelId.Ref1));
            Assert.True(reference.Visibily);
            Assert.Equal(Constants.CHNL_DATA_NUM, reference.Points.Length);
            var digital = scope.Shown<DigitalPlot>().Single();
            Assert.Equal(Constants.CHNL_DATA_NUM, digital.ChdataCount);
            Assert.True(digital.Plots[1].Visibility);
            var lane = scope.Shown<DecodePlot>().Single();
            Assert.NotEmpty(lane.Data);
            Assert.NotEmpty(lane.Data[0].Item2);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void VisualTriggerAreaStaysWhereAScaleChangeMovedIt()
        {
            using var scope = new Scope();
            VisualTriggerEntry.Switch(scope.Dso.VisualTrigger);
            scope.Frame();
            var area = scope.Shown<VisualTriggerPlot>().Single()[0];
            var before = area.RectaglePoints;

            // A coarser CH1 scale moves the area with the level window it stands for; the next frames keep it there.
            scope.Channel<AnalogPrsnt>(ChannelId.CH1).ScaleIndex += 1;
            scope.Frame();
            var moved = area.RectaglePoints;
            Assert.NotEqual(before, moved);
            scope.Frame(2);
            Assert.Equal(moved, area.RectaglePoints);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void MathChannelSwitchedOnIsDrawnAndTakenOffWhenSwitchedOff()
        {
            using var scope = new Scope();
            var math = scope.Dso.Maths[0];
            math.Formula = "C1+C1";
            // As its badge switches it.
            math.Active = true;
            scope.Frame(2);

            var lane = scope.Shown<MathPlot>().Single(x => Equals(x.Tag, ChannelId.Math1));
            Assert.True(lane.Visibily);
            Assert.Equal("", math.ErrMessage);
            Assert.NotNull(math.VuDatabase.Current);
            math.Active = false;
            scope.Frame();
            Assert.Empty(scope.Shown<MathPlot>());
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void XYWindowDrawsOneChannelAgainstTheOther()
        {
            using var scope = new Scope();
            scope.Channel<AnalogPrsnt>(ChannelId.CH2).Active = true;
            scope.Frame();
            var window = WaveformEntry.OpenFunctionWindow(scope.Form, "XY", PlotDrawType.XY, scope.Dso.Lissajous, on => scope.Dso.Lissajous.Active = on);
            scope.Frame();
            var control = window.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single();
            Scope.WaitFor(() => control.Series.OfType<Veldrid.Windows.Plot.LinePlotXY>().Any(x => x.Visibily));

            var figure = control.Series.OfType<Veldrid.Windows.Plot.LinePlotXY>().Single();
            Assert.True(figure.Visibily);
            Assert.Equal(Constants.MAX_XPOS_IDX / 2, figure.XVerticalOffset);
            window.Close();
            Assert.False(scope.Dso.Lissajous.Active);
        }

        [Fact]
        public void PassFailMaskCountsTheFailedFrames()
        {
            var settings = AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum);
            settings.Inputs[0].Noise = 0;
            using var scope = new Scope(settings);
            var passFail = scope.Dso.PassFail;
            passFail.Mode = PFTestMode.UnderLinux;
            scope.Frame();
            scope.Plot.AddWave(PlotDrawType.PassFail, passFail);
            passFail.Active = true;
            Assert.True(passFail.CreateMask());
            passFail.Running = true;

            scope.Frame(2);
            Assert.Equal(0, passFail.Results.FailCount);
            settings.Inputs[0].Amplitude = 2;
            scope.Frame();

            Assert.Equal(1, passFail.Results.FailCount);
            var hits = scope.Shown<FailPlot>().Single();
            Assert.NotEmpty(hits.Hits.Concat(hits.LineHits));
            Assert.Equal(2, scope.Shown<PolygonPlot>().Single().Points.Count);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void SoaAndPsrrPlotsShowTheirAnalysis()
        {
            using var scope = new Scope();
            foreach (var id in ChannelIdExt.GetAnalogs()) scope.Channel<AnalogPrsnt>(id).Active = true;
            var soaWindow = WaveformEntry.OpenFunctionWindow(scope.Form, "SOA", PlotDrawType.PwrSOA, scope.Dso.PowerAnalysis, on => { });
            var psrrWindow = WaveformEntry.OpenFunctionWindow(scope.Form, "PSRR", PlotDrawType.PwrPSRR, scope.Dso.PowerAnalysis, on => { });
            scope.Frame(2);
            Scope.WaitFor(() => scope.Dso.PowerAnalysis.PSRRPrsnt.Value.DataCount > 0);

            var soa = scope.Dso.PowerAnalysis.SOAPrsnt.Value;
            Assert.True(soa.AcqWfms >= 2);
            var mask = soaWindow.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single().Series.OfType<PolygonPlot>().Single();
            Scope.WaitFor(() => mask.TextConfig.Infos.Length == 3 && mask.TextConfig.Infos[1] == soa.AcqWfms.ToString());
            Assert.Equal(soa.AcqWfms.ToString(), mask.TextConfig.Infos[1]);
            // CH1 (1 kHz sine) against CH3 (3 kHz triangle): at 1 kHz the input ripple is far above the output's.
            var psrr = scope.Dso.PowerAnalysis.PSRRPrsnt.Value;
            var at1kHz = psrr.Data.OrderBy(x => Math.Abs(Math.Log10(x.Freq / 1000))).First();
            Assert.InRange(at1kHz.Freq, 990, 1010);
            Assert.True(at1kHz.PSRR > 20, $"PSRR at 1 kHz: {at1kHz.PSRR} dB");
            Scope.WaitFor(() => psrrWindow.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single().Series.OfType<PolygonPlot>().Any(x => x.TextConfig.Infos.Any(i => i.Contains("dB"))));
            // The third division (10 Hz, 100 Hz, 1 kHz) reads 1 kHz.
            Assert.Equal("1kHz", psrrWindow.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single().Axes.OfType<LineDoubleYAxis>().Single().XAxis.LabelFormatter(2));
            soaWindow.Close();
            psrrWindow.Close();
        }

        [Fact]
        public void LoopAnalysisAndModulationWindowsOpenFromTheToolsMenu()
        {
            using var scope = new Scope();
            scope.Channel<AnalogPrsnt>(ChannelId.CH3).Active = true;
            // 1 ms/div: ten periods of CH1's 1 kHz sine on the screen.
            scope.Dso.Timebase.ScaleIndex += 2;
            var loopWindow = scope.ChooseTool("HuanLuFenXi");
            var modulationWindow = scope.ChooseTool("TiaoZhiFenXi");
            scope.Frame();

            // The loop output CH3 (3 kHz triangle) against the injection point CH1 (1 kHz sine).
            var loop = scope.Dso.PowerAnalysis.LoopAnalysisPrsnt.Value.Data;
            Assert.True(loop.Single(x => Math.Abs(x.Freq - 1000) < 1).Gain < -20);
            Assert.True(loop.Single(x => Math.Abs(x.Freq - 3162) < 1).Gain > 20);
            var loopControl = loopWindow.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single();
            var gain = loopControl.Series.OfType<Veldrid.Windows.Plot.LinePlotXY>().First();
            var field = typeof(Veldrid.Common.Plot.LinePlot).GetField("_Points", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Scope.WaitFor(() => ((PointF[])field.GetValue(gain)).Length == loop.Count + 1);
            var points = (PointF[])field.GetValue(gain);
            Assert.Equal(loop.Count + 1, points.Length);
            // The division under the 1 kHz point reads 1 kHz.
            var axis = loopControl.Axes.OfType<LineDoubleYAxis>().Single().XAxis;
            var at1kHz = points[loop.FindIndex(x => Math.Abs(x.Freq - 1000) < 1)];
            Assert.Equal("1kHz", axis.LabelFormatter((float)Math.Round((at1kHz.X - axis.PointOffset) / axis.Step)));

            // Every whole period of the sine is high half of the time.
            var modulation = scope.Dso.PowerAnalysis.ModulationPrsnt.Value;
            Assert.True(modulation.Periods.Count >= 8);
            Assert.All(modulation.Periods, x => Assert.InRange(x.Duty, 48, 52));
            var duty = modulationWindow.Controls.OfType<Veldrid.Windows.Winform.VeldridControl>().Single().Series.OfType<AnalogPlot>().Single(x => x.Label == "Duty");
            var expected = modulation.Block.Buffer.Cast<double>().Select(x => (float)x).ToArray();
            Scope.WaitFor(() => duty.Points.SequenceEqual(expected));
            Assert.Equal(expected, duty.Points);
            Assert.True(duty.Visibily);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void PlotErrorsGoToTheProgramsLog()
        {
            var console = Console.Out;
            using var log = new StringWriter();
            try
            {
                Console.SetOut(log);
                using var scope = new Scope();
                EventBus.EventBroker.Instance.GetEvent<LogEventArgs>().Publish(scope.Plot, new LogEventArgs("render failed", LogLevel.Error));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("[Error] render failed", log.ToString());
        }

        [Fact]
        public void AreaHistogramBarsCountTheFocusedChannel()
        {
            using var scope = new Scope();
            scope.Plot.AddWave(PlotDrawType.Rectangle);
            scope.Dso.AreaHistogram.Enabled = true;
            scope.Frame();

            var bars = scope.Shown<SpectAreaBarPlot>().Single();
            Assert.True(bars.Visibily);
            Assert.Equal(Constants.CHNL_DATA_NUM, bars.Datas.GetLength(1));
            Assert.Equal(new RectangleF(4000, -1000, 2000, 2000), bars.Rect);
            Assert.Empty(scope.Errors);
        }

        [Fact]
        public void DraggableRectanglesAreKeptAndHitTested()
        {
            using var scope = new Scope();
            scope.Plot.AddWave(PlotDrawType.DragableRectangle);
            var rectangles = (DragableRectangleController)scope.Plot.GetPlotController(PlotDrawType.DragableRectangle);
            Guid created = Guid.Empty;
            var id = rectangles.Add(x => created = x, Veldrid.Common.Plot.Plot.RectangleMode.Fixed);
            var plot = scope.Shown<Veldrid.Common.Plot.Plot.DragableRectanglePlot>().Single();
            plot.Rect = new RectangleF(1000, -500, 2000, 1000);
            scope.Frame();

            Assert.True(rectangles.IsInRectangle(2000, 0));
            Assert.False(rectangles.IsInRectangle(5000, 0));
            rectangles.Remove(id);
            Assert.Empty(scope.Shown<Veldrid.Common.Plot.Plot.DragableRectanglePlot>());
        }

        [Fact]
        public void SustainTimeDialogEditsItsPresenter()
        {
            using var scope = new Scope();
            var dialog = WaveformEntry.OpenSustainTime(scope.Form);
            Application.DoEvents();
            var trigger = (TrigSustainTimePrsnt)scope.Dso.CurrentTrigger;
            Assert.Equal(TriggerType.SustainTime, TriggerPrsnt.Type);

            // The first row is CH1: choosing L (index 1) sets its condition to lower.
            var row = dialog.Controls.Find("RdoCondition1", true).OfType<GarviMex.UserControls.UIRadioButtonGroup>().Single();
            row.ChoosedButtonIndex = 1;

            Assert.Equal(SustainTimeLevelCondition.LOWER, trigger.GetPosCompCondition(ChannelId.CH1));
            trigger.SetPosCompCondition(ChannelId.CH1, SustainTimeLevelCondition.UPPER);
            Assert.Equal(0, row.ChoosedButtonIndex);
            dialog.Close();
        }
    }
}
