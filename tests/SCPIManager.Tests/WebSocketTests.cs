using System.Collections.Concurrent;
using GarviMex.ScpiAdapter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarviMex.SCPIManager.Tests
{
    /// <summary>The program's remote control started in web mode, as the web app reaches it.</summary>
    public sealed class WebServerFixture : IDisposable
    {
        internal readonly TestInstrument Instrument = new TestInstrument();
        public readonly int Port;

        public WebServerFixture()
        {
            Assert.True(Instrument.Start(CommunicationType.WebModel));
            // The server writes the port it listens on (the SocketPort setting, or a free one) here.
            Port = int.Parse(File.ReadAllText(Path.Combine(Environment.CurrentDirectory, "WebServerPort.txt")).Trim());
        }

        public void Dispose() => SCPIManager.Default.Stop();
    }

    public class WebSocketTests : IClassFixture<WebServerFixture>
    {
        private readonly WebServerFixture _server;
        private TestInstrument Instrument => _server.Instrument;

        public WebSocketTests(WebServerFixture server) => _server = server;

        /// <summary>Sends the messages in order on one connection and returns the replies that come.</summary>
        private List<JObject> Exchange(string path, int expectedReplies, params object[] messages)
        {
            var replies = new BlockingCollection<string>();
            using (var ws = new WebSocketSharp.WebSocket($"ws://127.0.0.1:{_server.Port}{path}"))
            {
                ws.OnMessage += (s, e) => replies.Add(e.Data);
                ws.Connect();
                foreach (var message in messages)
                    ws.Send(JsonConvert.SerializeObject(message));
                var result = new List<JObject>();
                while (result.Count < expectedReplies && replies.TryTake(out var reply, 5000))
                    result.Add(JObject.Parse(reply));
                return result;
            }
        }

        private static object Scpi(string cmd) => new { Code = "200", Msg = cmd };

        [Fact]
        public void IdnQueryAnswers()
        {
            var reply = Assert.Single(Exchange("/WebSCPI", 1, Scpi("*IDN?")));
            Assert.Equal("200", (string)reply["Code"]);
            Assert.Equal(TestInstrument.Idn, (string)reply["Msg"]);
        }

        [Fact]
        public void ChannelScaleSetAndQueryInLongAndShortForms()
        {
            var replies = Exchange("/WebSCPI", 2,
                Scpi(":CHANnel1:SCALe 0.5"), Scpi(":CHAN1:SCAL?"),
                Scpi(":CHAN2:SCAL 0.2"), Scpi(":CHANnel2:SCALe?"));

            Assert.Equal(0.5, Instrument.Scale[1]);
            Assert.Equal(0.2, Instrument.Scale[2]);
            Assert.Equal(new[] { "5.00000E-001", "2.00000E-001" }, replies.Select(r => (string)r["Msg"]));
        }

        [Fact]
        public void CommandsJoinedBySemicolonAndSpaceAllRun()
        {
            var reply = Assert.Single(Exchange("/WebSCPI", 1, Scpi(":CHAN4:SCAL 0.4; :CHAN4:SCAL?")));
            Assert.Equal(0.4, Instrument.Scale[4]);
            Assert.Equal("4.00000E-001", (string)reply["Msg"]);
        }

        [Fact]
        public void SettingsAreRefusedWhileTheKeyboardIsLocked()
        {
            Instrument.KeyBoardLocked = true;
            try
            {
                var reply = Assert.Single(Exchange("/WebSCPI", 1, Scpi(":CHAN3:SCAL 0.7"), Scpi(":CHAN3:SCAL?")));
                Assert.Equal(1.0, Instrument.Scale[3]);
                Assert.Equal("1.00000E+000", (string)reply["Msg"]);
            }
            finally
            {
                Instrument.KeyBoardLocked = false;
            }
        }

        [Fact]
        public void UnknownOrEmptyCommandGetsTheCoresErrorReply()
        {
            // An unknown query gets an empty answer, an empty command the write-failed code.
            var replies = Exchange("/WebSCPI", 2, Scpi(":NOSUCH:CMD?"), Scpi(""));
            Assert.Equal("200", (string)replies[0]["Code"]);
            Assert.Equal("", (string)replies[0]["Msg"]);
            Assert.Equal("100", (string)replies[1]["Code"]);
        }

        [Fact]
        public void BaseInfoSetsTheLanguageAndReadsSystemInfo()
        {
            var reply = Assert.Single(Exchange("/BaseInfo", 1, new { Code = "200", Msg = "zh-CN" }));

            Assert.Equal("zh_CN", Instrument.Language);
            var info = (JObject)reply["Msg"];
            Assert.Equal("MODEL-X", (string)info["型号"]);
            Assert.Equal("TS0001", (string)info["序列号"]);
            Assert.Equal("HW-77", (string)info["硬件ID"]);
            Assert.Equal(TestInstrument.Maker, (string)info["制造商信息"]);
        }

        [Fact]
        public void GetScreenSendsTheScreenImage()
        {
            var reply = Assert.Single(Exchange("/GetScreen", 1, new { Code = "200", Msg = "" }));
            Assert.Equal("200", (string)reply["Code"]);
            Assert.Equal(TestInstrument.Screen, (string)reply["Msg"]);
        }

        [Fact]
        public void MouseKeyBoardReachesTheKeyAndMouseCallbacks()
        {
            // Nothing is answered: the connection stays open until the last callback has run.
            using (var ws = new WebSocketSharp.WebSocket($"ws://127.0.0.1:{_server.Port}/MouseKeyBoard"))
            {
                ws.Connect();
                foreach (var message in new[] { new { Code = "FFFF", Msg = "65" }, new { Code = "FFFE", Msg = "65" },
                                                new { Code = "1", Msg = "100,200" }, new { Code = "2", Msg = "" } })
                    ws.Send(JsonConvert.SerializeObject(message));
                Assert.True(TestInstrument.WaitFor(() => Instrument.MouseEvents.Count > 0));
            }
            Assert.Equal(new[] { ((byte)65, 0), ((byte)65, 2) }, Instrument.Keys.ToArray());
            Assert.Equal(new[] { (100, 200) }, Instrument.MousePositions.ToArray());
            Assert.Equal(new[] { (2u, 0) }, Instrument.MouseEvents.ToArray());
        }

        [Fact]
        public void SaveWaveDataHandsTheRequestToTheHost()
        {
            var replies = Exchange("/SaveWaveData", 2,
                new { Code = "wave.csv", Msg = "{\"ChannelID\":1,\"Format\":0,\"FileName\":\"wave.csv\"}" },
                new { Code = "", Msg = "{\"ChannelID\":2,\"Format\":0,\"FileName\":\"\"}" });

            Assert.Equal(new[] { "200", "600" }, replies.Select(r => (string)r["Code"]));
            var saved = Instrument.SavedWaves.First();
            Assert.Equal(1, saved.ChannelID);
            Assert.Equal("wave.csv", saved.FileName);
        }

        [Fact]
        public void AdapterFromASettingsFileTranslatesForeignCommands()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                Manufacturer = "Generic",
                ProductModel = "Foreign",
                SoftwareVersion = "1.0.0",
                CmdTable = new[] { new { Cmd = ":VOLT", ScopxCmd = ":CHAN:SCAL" } },
            }));
            SCPIManager.Default.SetAdapter(SettingsFileAdapter.Load(file));
            try
            {
                var reply = Assert.Single(Exchange("/WebSCPI", 1, Scpi(":VOLT4 0.25"), Scpi(":VOLT4?")));
                Assert.Equal(0.25, Instrument.Scale[4]);
                Assert.Equal("2.50000E-001", (string)reply["Msg"]);
            }
            finally
            {
                SCPIManager.Default.SetAdapter(null);
                File.Delete(file);
            }
        }
    }
}
