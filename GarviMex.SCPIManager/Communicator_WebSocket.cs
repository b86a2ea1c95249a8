/*
 * Starts a WebSocket server for remote control and launches a separate Web_Core web-server process
 * next to it. Start hands the keyboard, mouse and screen-image handlers to
 * WebSocket.CoreInterface, and first shuts down any Web_Core process that is already running. Stop
 * closes the WebSocket server and asks the web server over local HTTP to shut down. IsRunning is
 * only true after this instance has started the process and a process with that name still exists.
 */
using System;
using System.IO;
using System.Threading;
using System.Net.Http.Json;

namespace GarviMex.SCPIManager
{
    internal class Communicator_WebSocket
    {
        internal static Communicator_WebSocket Default = new Communicator_WebSocket();


        /// <summary>
        /// This code is sent as the Code field of the shutdown request in Stop.
        /// </summary>
        const string _ReqScopeXode = "100";

        public static Func<WebSocket.WaveSaveRequest, bool> GetWaveDataFile;


        WebSocket.WebSocketServer _WebSocket;
        System.Diagnostics.Process _Process;

        /// <summary>
        /// Both conditions are needed. A Web_Core started by someone else does not count until this
        /// instance has launched one, and a launched process counts only while a process with that
        /// name is still listed.
        /// </summary>
        public bool IsRunning => _Process != null && CheckIsRunning();

        /// <summary>
        /// Reads 0 until Start has created the server.
        /// </summary>
        internal int ServerPort => _WebSocket?.ServerPort ?? 0;

        internal void Start(
           Func<Action<byte, int>> GetAction_KeyboradEventHandler,
           Func<Action<int, int>> GetAction_SetMousePosHandler,
           Func<Action<uint, int>> GetAction_MouseEventHandler,
           Func<Func<string>> GetFunc_GetImageBase64String)
        {
            WebSocket.CoreInterface.Default.Set(GetAction_KeyboradEventHandler, GetAction_SetMousePosHandler, GetAction_MouseEventHandler, GetFunc_GetImageBase64String);
            // A leftover Web_Core is asked to shut down, then polled every 500 ms for up to 60
            // checks, about 30 seconds.
            if (CheckIsRunning())
            {
                Stop();
                int count = 60;
                while (count > 0)
                {
                    if (!CheckIsRunning())
                    {
                        // Setting count to 0 and then decrementing it to -1 ends the loop, though
                        // one more 500 ms sleep still happens first.
                        count = 0;
                    }
                    count--;
                    System.Threading.Thread.Sleep(500);
                }
            }
            _WebSocket = new WebSocket.WebSocketServer();
            // The port the host set (SCPIManager.SocketPort). GetWaveDataFile may still be
            // null here; the console line only reports that.
            _WebSocket.Start(GetWaveDataFile, SCPIManager.SocketPort);
            Console.WriteLine($"WebSocket Start:{GetWaveDataFile != null}");
            string _ProjectFolderPath = System.IO.Path.Combine(Environment.CurrentDirectory, "WebServer");
            // On Unix the executable has no extension; on other platforms ".exe" is added. The
            // path is built from the current working directory, not from the assembly location.
            string _WebCore_out_path = System.IO.Path.Combine(_ProjectFolderPath, Environment.OSVersion.Platform == PlatformID.Unix ? "Web_Core" : "Web_Core.exe");
            if (System.IO.File.Exists(_WebCore_out_path))
            {
                System.Diagnostics.ProcessStartInfo startIf = new System.Diagnostics.ProcessStartInfo(_WebCore_out_path);
                startIf.UseShellExecute = true;
                startIf.WorkingDirectory = _ProjectFolderPath;
                startIf.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // Shell execute is used with a hidden window and the WebServer folder as working
                // directory. When the executable is missing, no process is started and _Process
                // keeps its earlier value.
                _Process = System.Diagnostics.Process.Start(startIf);
                Console.WriteLine("WebServer Started !");
            }
        }

        private bool CheckIsRunning()
        {
            // A match by process name counts any Web_Core on the machine, not only the one this
            // class started.
            var processes = System.Diagnostics.Process.GetProcessesByName("Web_Core");
            return processes.Length > 0;
        }

        internal void Stop()
        {
            if (_WebSocket != null)
            {
                _WebSocket.Stop();
            }
            // The message is the current local time as text, encrypted with the embedded public
            // key. The request is sent whether or not a WebSocket server existed.
            WebData req = new WebData { Code = _ReqScopeXode, Msg = RSA.RSAEncrypt(System.DateTime.Now.ToString()) };
            var json = JsonContent.Create(req, typeof(WebData));
            // Stop does not wait for the web-server process to exit.
            WebRequest.SendRequest("http://127.0.0.1/System/ShutDown", json);

        }


    }
}
