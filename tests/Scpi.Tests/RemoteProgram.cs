using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

// The remote control, the presenters' trigger state and the USB device are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarviMex.Scpi.Tests
{
    /// <summary>
    /// The program as its start makes it: the main presenter over the acquisition stand-in, the main
    /// window (on a UI thread of its own), its remote control (<see cref="RemoteEntry.Register"/>),
    /// with the SCPI port set to a free port of this machine, and its waveform area.
    /// </summary>
    public sealed class RemoteProgram : IDisposable
    {
        public const string Serial = "GMX-0001";
        public const string Model = "TestScope";

        public readonly AppConfig Config = AppConfig.GetIntance("");
        public DsoPrsnt Dso { get; private set; }
        public DsoForm Form { get; private set; }
        public GarviMex.U2.WaveformGPUPlot Plot { get; private set; }
        private readonly Thread _Ui;

        public RemoteProgram()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Config.SCPI_PORT = FreePort();
            Config.PRODUCT = Model;
            Config.SERIAL_NUMBER = Serial;
            var shown = new ManualResetEventSlim();
            _Ui = new Thread(() =>
            {
                Dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
                GarviMex.Program.Oscilloscope = Dso;
                Form = new DsoForm(Dso);
                RemoteEntry.Register(Form);
                Plot = WaveformEntry.Register(Form);
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            _Ui.SetApartmentState(ApartmentState.STA);
            _Ui.Start();
            Assert.True(shown.Wait(30000));
            Assert.True(WaitFor(() => Dso.FrameCount > 0));
            Assert.Equal(Config.SCPI_PORT, Port);
        }

        /// <summary>The port the server listens on, as it writes it for the web panel (the setting's, unless that was taken).</summary>
        public int Port => int.Parse(File.ReadAllText("WebServerPort.txt").Trim());

        /// <summary>Runs <paramref name="action"/> on the window's thread.</summary>
        public T OnUi<T>(Func<T> action) => (T)Form.Invoke(action);

        /// <summary>Sends the messages in order on one connection and returns the replies that come.</summary>
        public List<JObject> Exchange(string path, int expectedReplies, params object[] messages)
        {
            var replies = new BlockingCollection<string>();
            using (var ws = new WebSocketSharp.WebSocket($"ws://127.0.0.1:{Port}{path}"))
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

        /// <summary>The answer to one SCPI command on /WebSCPI (a new connection, as the web panel makes).</summary>
        public string Query(string command) => (string)Assert.Single(Exchange("/WebSCPI", 1, Scpi(command)))["Msg"];

        public static object Scpi(string command) => new { Code = "200", Msg = command };

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(10);
            }
            return true;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Closing the window stops the remote control, as on the program's exit.</summary>
        public void Dispose()
        {
            Form.Invoke(new Action(Form.Close));
            _Ui.Join(10000);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<RemoteProgram>
    {
    }
}
