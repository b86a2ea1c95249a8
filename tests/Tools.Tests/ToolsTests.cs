using System.Reflection;
using Acquisition;
using DevCon;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using GarviMex.Touch;
using GarviMex.UserControls;
using GarviMex.WaveForm.Tool;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using PDFViewer;
using Xunit;

// The main window uses the process-wide style manager and language; TouchController is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tools.Tests
{
    /// <summary>
    /// The tool windows opened from the main window's tools menu, as the start registers them.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        private readonly DsoForm _Form;
        private readonly List<string> _Files = new List<string>();

        public ToolsTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            _Form = new DsoForm(new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum))));
            ToolsEntry.Register(_Form);
            _Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != _Form).ToList()) form.Close();
            _Form.Close();
            _Form.Dispose();
            foreach (var file in _Files) File.Delete(file);
        }

        private static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A click as the control gets it from the mouse.</summary>
        private static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Opens the tools menu of the main window and clicks the entry of this language key.</summary>
        private void ChooseTool(string key)
        {
            var tools = Field<GarviMexIconButton>(_Form, "_BtnTools");
            Click(tools);
            var menu = Field<ContextMenuStrip>(_Form, "_ToolMenu");
            var item = menu.Items.Cast<ToolStripItem>().Single(x => x.Text == LanguageManger.Instance.GetIDMessage(key));
            menu.Close();
            item.PerformClick();
            Application.DoEvents();
        }

        private string NewFile(string extension, Action<string> write)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            write(file);
            _Files.Add(file);
            return file;
        }

        /// <summary>
        /// Clicks the page's folder button and, in the file dialog it opens, chooses the file; the
        /// notice a file can bring is closed and its message returned.
        /// </summary>
        private static string OpenWaveFile(WfmToolPage page, string file)
        {
            string notice = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
            timer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (dialog is MsgBox box)
                    {
                        notice = box.Message;
                        box.Close();
                        continue;
                    }
                    // The file dialog: its editable file name box and its open button.
                    var name = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    var open = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Contains("Open"));
                    if (name == null || open == null || name.Text == file) continue;
                    name.Text = file;
                    open.PerformClick();
                }
            };
            var before = Series(page).ItemsSource;
            Click(Field<GarviMexIconButton>(page, "BtnSelectPath"));
            WaitFor(() => notice != null || Series(page).ItemsSource != before);
            timer.Dispose();
            return notice;
        }

        private static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => AllControls(c).Prepend(c));

        private static PlotView Plot(WfmToolPage page) => Field<PlotView>(page, "PlotVu");

        private static LineSeries Series(WfmToolPage page) => (LineSeries)Plot(page).Model.Series[0];

        private WfmToolPage OpenWaveformTool()
        {
            ChooseTool("BoXingWenJianGongJu");
            var tool = Application.OpenForms.OfType<WfmTool>().Single();
            return Field<WfmToolPage>(tool, "_WfmToolPage");
        }

        [Fact]
        public void SavedCsvAndBinWavesOpenInTheWaveformToolAndArePlotted()
        {
            // A .csv as the export writes it: 11 header lines, then time,value rows; a row that
            // does not read as two numbers is left out.
            var csv = NewFile(".csv", f => File.WriteAllLines(f, Enumerable.Range(0, 11).Select(i => $"Header {i}")
                .Concat(new[] { "0,1.5", "1,-2", "x,abc", "2,3.25" })));
            // A .bin as the wave export writes it: a WfmPack through BinaryConvert.
            var bin = NewFile(".bin", f =>
            {
                using var stream = File.Create(f);
                BinaryConvert.Serialize(stream, new WfmPack
                {
                    Length = 4,
                    Buffer = new double[,] { { 10, 20, 30, 40 } },
                    Properties = new WfmPackProperties { SampInterval = 1e-6, TmbPosition = (0, 0.5) },
                });
            });

            var page = OpenWaveformTool();
            Assert.Null(OpenWaveFile(page, csv));
            Assert.Equal(new[] { new DataPoint(0, 1.5), new DataPoint(1, -2), new DataPoint(2, 3.25) }, (DataPoint[])Series(page).ItemsSource);

            Assert.Null(OpenWaveFile(page, bin));
            // Times in us around the middle sample, shifted by the trigger position.
            var points = new[] { new DataPoint(-1.5, 10), new DataPoint(-0.5, 20), new DataPoint(0.5, 30), new DataPoint(1.5, 40) };
            Assert.Equal(points, (DataPoint[])Series(page).ItemsSource);
            // The view has drawn the model with the new data: the time axis spans it.
            WaitFor(() => Plot(page).Model.Axes[1].DataMinimum == -1.5);
            Assert.Equal(-1.5, Plot(page).Model.Axes[1].DataMinimum);
            Assert.Equal(1.5, Plot(page).Model.Axes[1].DataMaximum);
        }

        [Fact]
        public void MalformedHexRowShowsTheFormatNotice()
        {
            var dat = NewFile(".dat", f => File.WriteAllLines(f, Enumerable.Range(0, 6).Select(i => $"Header {i}")
                .Concat(new[] { "0, (1A)", "1, (2B)", "2, (ZZ)" })));

            var page = OpenWaveformTool();

            Assert.Equal("The waveform file format may be incorrect and cannot be parsed", OpenWaveFile(page, dat));
            Assert.Null(Series(page).ItemsSource);
        }

        [Fact]
        public void HelpDocumentGoesToTheNextPageZoomsAndKeepsItsPageForANumberOutside()
        {
            ChooseTool("BangZhuWenDang");
            var viewer = Application.OpenForms.OfType<ViewerForm>().Single();
            var strip = AllControls(viewer).OfType<TopStrip>().Single();
            Assert.Equal(ToolsEntry.HelpDocument, viewer.FileName);
            Assert.Equal(3, viewer.PageCount);
            Assert.Equal(0, viewer.PageIndex);

            Click(Field<GarviMexIconButton>(strip, "BtnNextPage"));
            WaitFor(() => viewer.PageIndex == 1);
            Assert.Equal(1, viewer.PageIndex);
            Assert.Equal(2, strip.Page);

            var zoom = viewer.Zoom;
            var width = viewer.PageView.Page.Width;
            Click(Field<GarviMexIconButton>(strip, "BtnZoomIn"));
            WaitFor(() => viewer.Zoom > zoom);
            Assert.Equal(zoom * 1.25, viewer.Zoom, 6);
            Assert.Equal(width * 1.25, viewer.PageView.Page.Width, 1.0);

            // Page 9 of 3, typed in and entered: the page stays, its number shows again.
            var box = Field<GarviMexTextBox>(strip, "TbxPage");
            box.Text = "9";
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal(8, strip.Page);
            WaitFor(() => strip.Page == 2);
            Assert.Equal(1, viewer.PageIndex);
            Assert.Equal("2", box.Text);

            // The help icon in the waveform tool's header opens the document too.
            OpenWaveformTool();
            var tool = Application.OpenForms.OfType<WfmTool>().Single();
            tool.FixedToolIconInfos[2].ClickHandler(tool, EventArgs.Empty);
            Assert.Equal(ToolsEntry.HelpDocument, Application.OpenForms.OfType<ViewerForm>().Last().FileName);
            Assert.Equal(2, Application.OpenForms.OfType<ViewerForm>().Count());
        }

        [Fact]
        public void TouchOnOffFromTheMenuSwitchesTheTouchScreen()
        {
            // The touch screen of this machine, in the device list of the devcon stand-in.
            var devices = NewFile(".txt", f => File.WriteAllText(f, @"enabled HID\VID_0EEF&PID_C000&COL01\7&2A8E5F0&0&0000"));
            Environment.SetEnvironmentVariable(TouchScreens.ListVariable, devices);
            var changes = new List<bool>();
            TouchController.TouchChanged += changes.Add;
            try
            {
                Assert.True(TouchController.IsTouchable());

                ChooseTool("ChuMoKaiGuan");
                Assert.False(TouchController.IsTouchable());
                ChooseTool("ChuMoKaiGuan");
                Assert.True(TouchController.IsTouchable());

                Assert.Equal(new[] { false, true }, changes);
            }
            finally
            {
                TouchController.TouchChanged -= changes.Add;
            }
        }
    }
}
