// Test helper: a small WebSocket server on 127.0.0.1 that answers the paths the way the program's
// SCPI server (GarviMex.SCPIManager WebSocket/*) does: JSON {Code, Msg} text frames, sent in 1016-byte fragments.
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebCore.Tests;

public sealed class FakeScpiServer : IAsyncDisposable
{
    private readonly WebApplication app;
    public int Port { get; }
    public string Screen { get; set; } = Convert.ToBase64String(Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
    public string WaveFolder { get; set; } = Path.GetTempPath();
    public ConcurrentDictionary<string, string> Settings { get; } = new(StringComparer.OrdinalIgnoreCase);
    public ConcurrentQueue<(string Code, string Msg)> Inputs { get; } = new();
    public string Language { get; private set; }

    public FakeScpiServer()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        app = builder.Build();
        app.UseWebSockets();
        app.Map("/{path}", async (HttpContext ctx, string path) =>
        {
            using var ws = await ctx.WebSockets.AcceptWebSocketAsync();
            var buffer = new byte[65536];
            while (true)
            {
                var text = "";
                WebSocketReceiveResult r;
                do
                {
                    r = await ws.ReceiveAsync(buffer, default);
                    if (r.MessageType == WebSocketMessageType.Close) return;
                    text += Encoding.UTF8.GetString(buffer, 0, r.Count);
                } while (!r.EndOfMessage);
                var data = JObject.Parse(text);
                var reply = Answer(path, (string)data["Code"], (string)data["Msg"]);
                if (reply == null) continue;
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                for (int i = 0; i < bytes.Length; i += 1016)
                    await ws.SendAsync(bytes.AsMemory(i, Math.Min(1016, bytes.Length - i)), WebSocketMessageType.Text, i + 1016 >= bytes.Length, default);
            }
        });
        app.StartAsync().GetAwaiter().GetResult();
        Port = new Uri(app.Urls.First()).Port;
    }

    private object Answer(string path, string code, string msg)
    {
        switch (path)
        {
            case "WebSCPI":
                var answers = new List<string>();
                foreach (var unit in msg.TrimEnd().Split(';'))
                {
                    var parts = unit.Trim().Split(' ', 2);
                    if (parts[0].EndsWith('?'))
                        answers.Add(parts[0] == "*IDN?" ? "GarviMex,Oscilloscope,SN0001,1.0.0"
                            : Settings.TryGetValue(parts[0].TrimEnd('?'), out var v) ? double.Parse(v).ToString("0.00000E+000") : "");
                    else
                        Settings[parts[0]] = parts.Length > 1 ? parts[1] : "";
                }
                return msg.TrimEnd().EndsWith('?') ? new { Code = 200, Msg = string.Join(";", answers) } : null;
            case "BaseInfo":
                Language = msg;
                return new
                {
                    Code = 200,
                    Msg = new { 型号 = "DSO-Test", 序列号 = "SN0001", IP地址 = "127.0.0.1", MAC地址 = "00-11-22-33-44-55", VISA地址 = "TCPIP0::localhost::inst0::INSTR", 制造商 = "-", 获取时间 = DateTime.Now.ToString("T"), 制造商信息 = "", 硬件ID = "HW-7" }
                };
            case "GetScreen":
                return new { Code = 200, Msg = Screen };
            case "MouseKeyBoard":
                Inputs.Enqueue((code, msg));
                return null;
            case "SaveWaveData":
                var request = JObject.Parse(msg);
                File.WriteAllText(Path.Combine(WaveFolder, (string)request["FileName"]), $"CH{request["ChannelID"]}\n0,0.1\n1,0.2\n");
                return new { Code = 200 };
        }
        return null;
    }

    public async ValueTask DisposeAsync() => await app.DisposeAsync();
}
