using System.Numerics;
using System.Reflection;
using Acquisition;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using Veldrid.Common.Plot;
using Veldrid.Common.Tools;
using Veldrid.Windows.Winform;
using Xunit;

namespace SurfaceJoin.Tests
{
    public class VisualTriggerEntryTests
    {
        private static void Mouse(Control control, string handler, Point at, int clicks = 1) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, at.X, at.Y, 0) });

        [Fact]
        public void AreaDraggedAndDoubleClickedInTheFigureOpensItsSettingsThroughTheEventBus()
        {
            // The program's start: the main window with the waveform area and the visual trigger joined.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            TriggerPrsnt.Type = TriggerType.Edge;
            var dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            GarviMex.Program.Oscilloscope = dso;
            using var form = new DsoForm(dso);
            VisualTriggerEntry.Register(form);
            var plot = WaveformEntry.Register(form);
            form.Show();
            dso.Acquisition.Stop();
            var control = form.MultiWindowManager.GetWindow(0).Area.Controls.OfType<VeldridControl>().Single();

            VisualTriggerEntry.Switch(dso.VisualTrigger);
            dso.Acquisition.Acquire();
            plot.Render();
            Application.DoEvents();
            var areas = control.Series.OfType<VisualTriggerPlot>().Single();
            var inside = Enumerable.Range(0, control.Width / 4).SelectMany(x => Enumerable.Range(0, control.Height / 4).Select(y => new Point(4 * x, 4 * y)))
                .First(p => areas[0].IsInPlotArea(AxesTransfer.LocalPointToVirtualPoint(areas, new Vector2(p.X, p.Y))));
            var placed = dso.VisualTrigger[0].RectanglePoints;

            var moved = new Point(inside.X + 20, inside.Y);
            Mouse(control, "OnMouseDown", inside);
            Mouse(control, "OnMouseMove", moved);
            Mouse(control, "OnMouseUp", moved);
            Mouse(control, "OnMouseDoubleClick", moved, 2);
            Application.DoEvents();

            var settings = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<PropertyGrid>()).Single();
            Assert.Same(dso.VisualTrigger[0], settings.SelectedObject);
            Assert.NotEqual(placed, dso.VisualTrigger[0].RectanglePoints);
            settings.FindForm().Close();
            form.Close();
        }
    }
}
