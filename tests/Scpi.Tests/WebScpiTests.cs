using System.Net;
using System.Net.Sockets;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using Veldrid.Common.Plot;
using Veldrid.Windows.Winform;
using Xunit;

namespace GarviMex.Scpi.Tests
{
    /// <summary>The program's remote control as a WebSocket client on 127.0.0.1 reaches it (the SCPI_PORT setting).</summary>
    [Collection("Program")]
    public class WebScpiTests
    {
        private readonly RemoteProgram _Program;

        public WebScpiTests(RemoteProgram program) => _Program = program;

        private AnalogPrsnt Analog(ChannelId id) => _Program.Dso.TryGetChannel(id, out var chnl) ? (AnalogPrsnt)chnl : null;

        [Fact]
        public void IdnAnswersWithTheProgramsIdentity()
        {
            var idn = _Program.Query("*IDN?").Split(',');
            Assert.Equal(new[] { _Program.Config.MANUFACTURER, RemoteProgram.Model }, idn.Take(2));
            Assert.Equal(4, idn.Length);
        }

        [Fact]
        public void ChannelScaleWrittenChangesThePresenterInLongAndShortForms()
        {
            var replies = _Program.Exchange("/WebSCPI", 2,
                RemoteProgram.Scpi(":CHANnel1:SCALe 0.5"), RemoteProgram.Scpi(":CHAN1:SCAL?"),
                RemoteProgram.Scpi(":CHAN2:SCAL 0.2"), RemoteProgram.Scpi(":CHANnel2:SCALe?"));

            Assert.Equal(500, Analog(ChannelId.CH1).ScaleBymV);
            Assert.Equal(200, Analog(ChannelId.CH2).ScaleBymV);
            Assert.Equal(new[] { "5.00000E-001", "2.00000E-001" }, replies.Select(r => (string)r["Msg"]));
        }

        [Fact]
        public void DeviceInfoReadsSystemInformationAndSwitchesTheLanguage()
        {
            var info = _Program.Query(":SYST:INFO?").Split(',');
            Assert.True(info.Length >= 13);

            // The web panel's device page: its language, then :SYST:INFO? and :FACT:WEB:MAN?.
            var reply = Assert.Single(_Program.Exchange("/BaseInfo", 1, new { Code = "200", Msg = "en-US" }));
            try
            {
                Assert.Equal("en_US.xml", ((XMLLanguage)LanguageManger.Instance.Language).XmlFileName);
                var msg = (JObject)reply["Msg"];
                Assert.Equal(RemoteProgram.Model, (string)msg["型号"]);
                Assert.Equal(_Program.Config.SERIAL_NUMBER, (string)msg["序列号"]);
                Assert.Equal(CyUSB.UsbBridgeDevice.Default.FirmwareVersion, (string)msg["硬件ID"]);
                Assert.Equal(_Program.Config.MANUFACTURER, (string)msg["制造商信息"]);
            }
            finally
            {
                _Program.Exchange("/BaseInfo", 1, new { Code = "200", Msg = "zh-CN" });
            }
        }

        [Fact]
        public void WaveDataBlockReachesTheConsoleAsText()
        {
            var ch1 = Analog(ChannelId.CH1);
            _Program.Query(":CHAN1:DISP ON;:CHAN1:DISP?");
            Assert.True(RemoteProgram.WaitFor(() => ch1.Pack != null));
            // The block of the frame's 2000 points, one byte each (bytes past 0x7F among them).
            Assert.StartsWith("#9000002000", _Program.Query(":WAV:SOUR CHAN1;:WAV:FORM BYTE;:WAV:POIN 0;:WAV:DATA?"));
        }

        [Fact]
        public void SystemInformationNamesThePortTheServerListensOn()
        {
            var port = _Program.Config.SCPI_PORT;
            var taken = new TcpListener(IPAddress.Loopback, 0);
            taken.Start();
            try
            {
                // The setting's port is taken: the server listens on another one, written for the web panel.
                _Program.Config.SCPI_PORT = ((IPEndPoint)taken.LocalEndpoint).Port;
                SCPIManager.SCPIManager.Default.Stop();
                _Program.OnUi(() => RemoteEntry.Start(_Program.Form, _Program.Config));
                Assert.NotEqual(_Program.Config.SCPI_PORT, _Program.Port);
                Assert.Equal(_Program.Port.ToString(), _Program.Query(":SYST:INFO?").Split(',')[7]);
            }
            finally
            {
                taken.Stop();
                _Program.Config.SCPI_PORT = port;
                SCPIManager.SCPIManager.Default.Stop();
                _Program.OnUi(() => RemoteEntry.Start(_Program.Form, _Program.Config));
            }
        }

        [Fact]
        public void UnboundCommandGetsTheCoresEmptyAnswer()
        {
            // Documented, but the program has no measurement presenter to bind it to.
            var reply = Assert.Single(_Program.Exchange("/WebSCPI", 1, RemoteProgram.Scpi(":MEASure:SOURce?")));
            Assert.Equal("200", (string)reply["Code"]);
            Assert.Equal("", (string)reply["Msg"]);
        }

        [Fact]
        public void ScreenCaptureIsTheMainWindow()
        {
            var reply = Assert.Single(_Program.Exchange("/GetScreen", 1, new { Code = "200", Msg = "" }));
            using var image = new Bitmap(new MemoryStream(Convert.FromBase64String((string)reply["Msg"])));

            Assert.Equal(_Program.OnUi(() => _Program.Form.ClientSize), image.Size);
            var badge = _Program.OnUi(() => Centre(Badge(ChannelId.CH1)));
            var wave = _Program.OnUi(() => _Program.Form.PointToClient(_Program.Form.MultiWindowManager.GetWindow(0).Area.PointToScreen(new Point(5, 5))));
            Assert.NotEqual(image.GetPixel(badge.X, badge.Y - 8), image.GetPixel(wave.X, wave.Y));
        }

        [Fact]
        public void MouseClickAndKeyReachTheMainWindow()
        {
            var ch3 = Analog(ChannelId.CH3);
            var wasActive = ch3.Active;
            var at = _Program.OnUi(() => Centre(Badge(ChannelId.CH3)));

            // A click on the CH3 badge switches the channel; Space on the badge (now focused) switches it back.
            using (var ws = new WebSocketSharp.WebSocket($"ws://127.0.0.1:{_Program.Port}/MouseKeyBoard"))
            {
                ws.Connect();
                foreach (var message in new[] { new { Code = "1", Msg = $"{at.X},{at.Y}" }, new { Code = "2", Msg = "" }, new { Code = "4", Msg = "" } })
                    ws.Send(JsonConvert.SerializeObject(message));
                Assert.True(RemoteProgram.WaitFor(() => ch3.Active != wasActive));
                foreach (var message in new[] { new { Code = "FFFF", Msg = "32" }, new { Code = "FFFE", Msg = "32" } })
                    ws.Send(JsonConvert.SerializeObject(message));
                Assert.True(RemoteProgram.WaitFor(() => ch3.Active == wasActive));
            }
        }

        [Fact]
        public void WaveExportWritesFilesTheWaveformToolReads()
        {
            var ch1 = Analog(ChannelId.CH1);
            _Program.Query(":CHAN1:DISP ON;:CHAN1:DISP?");
            Assert.True(RemoteProgram.WaitFor(() => ch1.Pack != null));
            var replies = _Program.Exchange("/SaveWaveData", 3,
                new { Code = "wave.csv", Msg = "{\"ChannelID\":1,\"Format\":0,\"FileName\":\"wave.csv\"}" },
                new { Code = "wave.bin", Msg = "{\"ChannelID\":1,\"Format\":1,\"FileName\":\"wave.bin\"}" },
                new { Code = "wave.csv", Msg = "{\"ChannelID\":9,\"Format\":0,\"FileName\":\"wave.csv\"}" });
            Assert.Equal(new[] { "200", "200", "600" }, replies.Select(r => (string)r["Code"]));

            // The tool's CSV reading: header lines skipped, then time (µs), value (mV) rows.
            var rows = File.ReadAllLines(Path.Combine(RemoteEntry.WebRoot, "wave.csv")).Skip(WaveFileExport.CsvHeaderLines)
                .Select(line => line.Split(',').Select(double.Parse).ToArray()).ToList();
            Assert.Equal(Constants.CHNL_DATA_NUM, rows.Count);
            Assert.True(rows.Zip(rows.Skip(1), (a, b) => b[0] > a[0]).All(x => x));
            Assert.InRange(rows.Max(r => r[1]), 500, 1500);

            using var bin = File.OpenRead(Path.Combine(RemoteEntry.WebRoot, "wave.bin"));
            var pack = BinaryConvert.Deserialize<WfmPack>(bin);
            Assert.Equal(Constants.CHNL_DATA_NUM, pack.Length);
        }

        [Fact]
        public void AdapterOfTheSettingsFileTranslatesForeignCommands()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                Manufacturer = "Generic",
                ProductModel = "Foreign",
                SoftwareVersion = "1.0.0",
                CmdTable = new[] { new { Cmd = ":VOLT", ScopxCmd = ":CHAN:SCAL" } },
            }));
            _Program.Config.SCPI_ADAPTER_FILE = file;
            try
            {
                Assert.True(RemoteEntry.LoadAdapter(_Program.Config));
                var reply = Assert.Single(_Program.Exchange("/WebSCPI", 1, RemoteProgram.Scpi(":VOLT4 0.05"), RemoteProgram.Scpi(":VOLT4?")));
                Assert.Equal(50, Analog(ChannelId.CH4).ScaleBymV);
                Assert.Equal("5.00000E-002", (string)reply["Msg"]);
            }
            finally
            {
                SCPIManager.SCPIManager.Default.SetAdapter(null);
                _Program.Config.SCPI_ADAPTER_FILE = "";
                File.Delete(file);
            }
        }

        [Fact]
        public void MeasurementItemAddedOverScpiShowsAsATileWithItsStatistics()
        {
            var list = _Program.Dso.Measure.Presenter;
            int n = list.Count + 1;
            UserControls.GarviMexListPage tile = null;
            UserControls.GarviMexListPage Tile() => All(_Program.Form).OfType<UserControls.GarviMexListPage>().FirstOrDefault(t => t.HeaderInfos[0] == $"P{n}");
            try
            {
                Assert.Equal("FREQ", _Program.Query($":CHAN1:DISP ON;:MEAS:ITEM{n}:SOUR CHAN1;:MEAS:ITEM{n}:TYP FREQ;:MEAS:ITEM{n}:TYP?"));
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => (tile = Tile()) != null && ((string)tile.GetValueMemberValue(0)).EndsWith("Hz"))));
                Assert.Equal(("CH1", "Freq"), _Program.OnUi(() => (tile.Header, tile.MeasItemName)));

                // A click on the tile drops down its statistics over it; a click on them closes them.
                var at = _Program.OnUi(() => Centre(tile));
                using var ws = new WebSocketSharp.WebSocket($"ws://127.0.0.1:{_Program.Port}/MouseKeyBoard");
                ws.Connect();
                void Click()
                {
                    foreach (var message in new[] { new { Code = "1", Msg = $"{at.X},{at.Y}" }, new { Code = "2", Msg = "" }, new { Code = "4", Msg = "" } })
                        ws.Send(JsonConvert.SerializeObject(message));
                }
                Click();
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => tile.IsDroped)));
                Assert.NotEqual("0", _Program.OnUi(() => tile.GetValueMemberValue(5)));
                Click();
                Assert.True(RemoteProgram.WaitFor(() => !_Program.OnUi(() => tile.IsDroped)));

                Assert.Equal("OFF", _Program.Query($":MEAS:ITEM{n}:DISP OFF;:MEAS:ITEM{n}:DISP?"));
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => Tile() == null)));
            }
            finally
            {
                if (list.Count >= n) list.Remove(list[n - 1]);
            }
        }

        [Fact]
        public void FftMathChannelIsTheSpectrumOfItsSourceOnTheAreaAndInTheZoomWindow()
        {
            var m1 = _Program.Dso.Maths[0];
            Assert.Equal("FFT;CHAN1", _Program.Query(":MATH:ADDN;:MATH:MATH1:TYPe FFT;:MATH:MATH1:FFT:SOURce CHANnel1;:MATH:MATH1:TYP?;:MATH:MATH1:FFT:SOUR?"));
            Assert.True(m1.Active);
            var zoom = _Program.OnUi(() => WaveformEntry.OpenZoom(_Program.Form, _Program.Plot));
            try
            {
                // CH1's 1 kHz sine: the spectrum (its four lines: latest, max and min hold, average)
                // drawn on the area and in the zoom window is highest within a bin of 1 kHz.
                var area = _Program.OnUi(() => _Program.Form.MultiWindowManager.GetWindow(0).Area.Controls.OfType<VeldridControl>().Single());
                var zoomArea = _Program.OnUi(() => zoom.Controls.OfType<VeldridControl>().Single());
                foreach (var control in new[] { area, zoomArea })
                {
                    Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => SpectrumPeakDrawn(control, m1)) is double f && Math.Abs(f - 1000) <= m1.Pack.Properties.SampInterval),
                        $"peak drawn at {_Program.OnUi(() => SpectrumPeakDrawn(control, m1))} Hz");
                }
            }
            finally
            {
                _Program.OnUi(() => { zoom.Close(); return true; });
                _Program.Query(":MATH:MATH1:TYPe CUSTom;:MATH:MATH1:DELete;:MATH:MATH1:TYP?");
            }
        }

        [Fact]
        public void ZoomMathChannelIsTheMiddleTenthOfItsSourceMarkedOnTheAreaWhileFocused()
        {
            var m2 = _Program.Dso.Maths[1];
            Assert.Equal("ZOOM;CHAN1", _Program.Query(":MATH:ADDN;:MATH:ADDN;:MATH:MATH2:TYPe ZOOM;:MATH:MATH2:ZOOM:SOURce CHANnel1;:MATH:MATH2:TYP?;:MATH:MATH2:ZOOM:SOUR?"));
            _Program.Query(":MATH:MATH2:ZOOM:SOURce MATH1;:MATH:MATH2:ZOOM:SOUR?");
            Assert.Equal("CHAN1", _Program.Query(":MATH:MATH2:ZOOM:SOUR?"));
            int n = _Program.Dso.Measure.Presenter.Count + 1;
            var area = _Program.OnUi(() => _Program.Form.MultiWindowManager.GetWindow(0).Area.Controls.OfType<VeldridControl>().Single());
            try
            {
                _Program.Query($":CHAN1:DISP ON;:MEAS:ITEM{n}:SOUR M2;:MEAS:ITEM{n}:TYP PKPK;:MEAS:ITEM{n}:TYP?");
                Assert.True(RemoteProgram.WaitFor(() => m2.Pack != null && _Program.Dso.Measure.Presenter[n - 1].Statistic.Count > 0));
                _Program.Query(":STOP;*OPC?");
                // The frame kept: M2 is CH1's middle tenth, and its peak-to-peak is that stretch's.
                _Program.Dso.TryGetChannel(ChannelId.CH1, out var ch1);
                int length = ch1.Pack.Buffer.GetLength(1), first = (int)Math.Round(length * 0.45);
                var stretch = Enumerable.Range(first, (int)Math.Round(length * 0.1)).Select(i => GarviMex.Core.Tools.Quantity.ConvertByPrefix(ch1.Pack.Buffer[0, i], ch1.Prefix, GarviMex.Core.Tools.Prefix.None)).ToArray();
                Assert.Equal(stretch, m2.Pack.Buffer.Cast<double>());
                Assert.Equal(stretch.Max() - stretch.Min(), double.Parse(_Program.Query($":MEAS:ITEM{n}:VAL?")), 3);

                // Focused, its window is marked on the area in its colour, M1 (not a zoom) on beside it.
                DsoPrsnt.FocusId = m2.Id;
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => MarkedWindow(area)) == (4500f, 5500f, m2.DrawColor)), $"marked {_Program.OnUi(() => MarkedWindow(area))}");
                DsoPrsnt.FocusId = ChannelId.CH1;
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => MarkedWindow(area)) == null));
            }
            finally
            {
                DsoPrsnt.FocusId = ChannelId.CH1;
                _Program.Query($":RUN;:MEAS:ITEM{n}:DISP OFF;:MATH:MATH2:TYPe CUSTom;:MATH:MATH2:DELete;:MATH:MATH1:DELete;:MATH:MATH2:TYP?");
            }
        }

        /// <summary>The X band a visible math zoom window with its bounds set marks on <paramref name="control"/>, with its colour; null when none shows.</summary>
        private static (float, float, Color)? MarkedWindow(VeldridControl control)
        {
            float Field(MathZoomPlot plot, string name) => (float)typeof(MathZoomPlot).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plot);
            var mark = control.Series.OfType<MathZoomPlot>().FirstOrDefault(x => x.Visibily && !float.IsNaN(Field(x, "_Left")));
            if (mark == null) return null;
            return ((float)Math.Round(Field(mark, "_Left")), (float)Math.Round(Field(mark, "_Right")), mark.BackColor);
        }

        /// <summary>Where the spectrum of <paramref name="math"/> drawn on <paramref name="control"/> is highest (Hz); null when none is drawn.</summary>
        private static double? SpectrumPeakDrawn(VeldridControl control, MathPrsnt math)
        {
            var plot = control.Series.OfType<MathPlot>().FirstOrDefault(x => Equals(x.Tag, math.Id) && x.Visibily);
            if (plot == null || math.Pack == null) return null;
            var lines = (float[][])typeof(MathPlot).GetField("_Lines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plot);
            if (lines.Length != 4 || lines[0].Length == 0) return null;
            return Array.IndexOf(lines[0], lines[0].Max()) * math.Pack.Properties.SampInterval;
        }

        private Control Badge(ChannelId id) => All(_Program.Form).First(c => c is UserControls.GarviMexIconButton && Equals(c.Tag, id));

        private Point Centre(Control control) => _Program.Form.PointToClient(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)));

        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));
    }
}
