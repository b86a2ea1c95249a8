using Acquisition;
using CSharpGL.SurfacePlot;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SurfaceJoin.Tests
{
    /// <summary>The windows the program's start joins to the main window, opened from it.</summary>
    public class SurfaceEntryTests
    {
        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The main window on the acquisition stand-in, shown, with CH1 (input 1: a 1 kHz sine) on.</summary>
        private static DsoForm MainWindowWithCh1On(out DsoPrsnt dso)
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            var form = new DsoForm(dso);
            form.Show();
            Assert.True(dso.TryGetChannel(ChannelId.CH1, out var ch1));
            ch1.Active = true;
            return form;
        }

        [Fact]
        public void SurfacePlotDrawsTheSpectraOfTheSpectrogramFrameByFrame()
        {
            using var form = MainWindowWithCh1On(out var dso);

            var window = SurfaceEntry.OpenSurfacePlot(form);
            var plot = window.Controls.OfType<SurfacePlot>().Single();
            WaitFor(() => plot.GetPlotDatas().Count() >= 3);

            var newest = plot.GetPlotDatas().First();
            int peak = Array.IndexOf(newest.Data, newest.Data.Max());
            Assert.True(plot.GetPlotDatas().Count() >= 3);
            Assert.Equal(1000, newest.Start + peak * newest.Interval, 0);
            Assert.True(dso.TryGetChannel(ChannelId.TimeVSFrequency_01, out var spectrogram) && spectrogram.Active);

            window.Close();
            Assert.False(spectrogram.Active);
            form.Close();
        }

        [Fact]
        public void ClosingTheSurfacePlotWhileFramesArriveLeavesTheAcquisitionRunning()
        {
            using var form = MainWindowWithCh1On(out var dso);
            // A close that lands between a frame's check of the plot and its hand-over to it.
            for (int i = 0; i < 20; i++)
            {
                var window = SurfaceEntry.OpenSurfacePlot(form);
                var plot = window.Controls.OfType<SurfacePlot>().Single();
                WaitFor(() => plot.GetPlotDatas().Any());
                window.Close();
            }
            long frames = dso.FrameCount;
            WaitFor(() => dso.FrameCount > frames + 10);
            Assert.True(dso.FrameCount > frames + 10);
            form.Close();
        }
    }
}
