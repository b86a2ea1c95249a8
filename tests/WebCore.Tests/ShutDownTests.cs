using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using RSA = Web_Core.Tools.RSA;

namespace WebCore.Tests;

public class ShutDownTests
{
    // As the program's Communicator_WebSocket.Stop sends it: {Code:"100", Msg: RSA(DateTime.Now.ToString())}.
    private static async Task<HttpStatusCode> ShutDown(WebApp web, string msg) =>
        (await web.CreateClient().PostAsJsonAsync("/System/ShutDown", new { code = "100", msg })).StatusCode;

    private static CancellationToken Stopping(WebApp web) =>
        web.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;

    [Fact]
    public async Task GoodSignature_StopsTheWebApp()
    {
        await using var web = new WebApp(1);
        var stopping = Stopping(web);
        Assert.Equal(HttpStatusCode.OK, await ShutDown(web, RSA.RSAEncrypt(DateTime.Now.ToString())));
        Assert.True(stopping.WaitHandle.WaitOne(TimeSpan.FromSeconds(2)));
    }

    [Fact]
    public async Task BadOrStaleSignature_IsRefused()
    {
        await using var web = new WebApp(1);
        var stopping = Stopping(web);
        Assert.Equal(HttpStatusCode.Forbidden, await ShutDown(web, Convert.ToBase64String(new byte[512])));
        Assert.Equal(HttpStatusCode.Forbidden, await ShutDown(web, "not base64"));
        Assert.Equal(HttpStatusCode.Forbidden, await ShutDown(web, RSA.RSAEncrypt(DateTime.Now.AddMinutes(-5).ToString())));
        Assert.False(stopping.WaitHandle.WaitOne(TimeSpan.FromMilliseconds(200)));
    }
}

public class ProgramNotRunningTests
{
    [Fact]
    public async Task PagesStillAnswerWhenTheProgramIsNotReachable()
    {
        var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        await using var web = new WebApp(port);
        var client = web.CreateClient();
        Assert.Contains("<td>Oscilloscope</td>", await client.GetStringAsync("/"));
        Assert.Contains("连接失败", WebUtility.HtmlDecode(await client.GetStringAsync("/SCPI/GetSCPIResult?cmd=*IDN?")));
    }
}
