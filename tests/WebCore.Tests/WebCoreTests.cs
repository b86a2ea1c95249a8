using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace WebCore.Tests;

public class WebCoreTests(WebCoreFixture fixture) : IClassFixture<WebCoreFixture>
{
    private readonly HttpClient client = fixture.Web.CreateClient();

    private async Task<string> Page(string url) => WebUtility.HtmlDecode(await client.GetStringAsync(url));

    [Fact]
    public async Task Home_ShowsTheDeviceInfoOfTheProgram()
    {
        var page = await Page("/");
        Assert.Contains("DSO-Test", page);
        Assert.Contains("SN0001", page);
        Assert.Contains("HW-7", page);
        Assert.Equal("zh-CN", fixture.Program.Language);
    }

    [Fact]
    public async Task ScpiConsole_SendsIdnAndASetQueryPair()
    {
        Assert.Contains("<pre id=\"result\">GarviMex,Oscilloscope,SN0001,1.0.0</pre>", await Page("/SCPI/GetSCPIResult?cmd=*IDN?"));
        Assert.Contains("执行成功", await Page("/SCPI/GetSCPIResult?cmd=:CHAN1:SCAL 0.5"));
        for (int i = 0; i < 50 && !fixture.Program.Settings.ContainsKey(":CHAN1:SCAL"); i++) await Task.Delay(20);
        Assert.Contains("<pre id=\"result\">5.00000E-001</pre>", await Page("/SCPI/GetSCPIResult?cmd=:CHAN1:SCAL?"));
    }

    [Fact]
    public async Task ScpiConsole_EmptyCommandGetsTheControllersAnswer()
    {
        Assert.Contains("<pre id=\"result\">命令不能为空</pre>", await Page("/SCPI/GetSCPIResult?cmd="));
    }

    [Fact]
    public async Task Remote_ShowsTheScreenAndPassesAClickAndAKey()
    {
        Assert.Contains("startScreen(", await Page("/Remote"));
        var screen = await client.GetFromJsonAsync<JsonElement>("/Remote/GetScreen");
        Assert.Equal("200", screen.GetProperty("code").GetString());
        Assert.Equal(fixture.Program.Screen, screen.GetProperty("msg").GetString());

        await client.PostAsJsonAsync("/Remote/SendMouseKeyboard", new { Code = "1", Msg = "100,200,800,600,1024,600" });
        await client.PostAsJsonAsync("/Remote/SendMouseKeyboard", new { Code = "FFFF", Msg = "65" });
        for (int i = 0; i < 50 && fixture.Program.Inputs.Count < 2; i++) await Task.Delay(20);
        Assert.Contains(("1", "100,200,800,600,1024,600"), fixture.Program.Inputs);
        Assert.Contains(("FFFF", "65"), fixture.Program.Inputs);
    }

    [Fact]
    public async Task WaveExport_SavesOnTheProgramAndDownloads()
    {
        var reply = await client.PostAsJsonAsync("/ToExportFile", new { Code = "wave.csv", Msg = "{\"ChannelID\":2,\"Format\":0,\"FileName\":\"wave.csv\"}" });
        Assert.Equal("200", (await reply.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("code").GetString());
        Assert.StartsWith("CH2", await client.GetStringAsync("/wave.csv"));
    }

    [Fact]
    public async Task Documents_Render()
    {
        Assert.Contains("SCPICommand", await Page("/Helps"));
        Assert.Contains(":CHANnel<n>:SCALe", await Page("/SCPICommand"));
    }

    [Fact]
    public async Task LanguageSwitch_ChangesThePageLanguage()
    {
        var page = WebUtility.HtmlDecode(await (await client.PostAsync("/Home/SetLanguage", new FormUrlEncodedContent(
            new Dictionary<string, string> { ["culture"] = "en-US", ["returnUrl"] = "/" }))).Content.ReadAsStringAsync());
        Assert.Contains("<html lang=\"en-US\">", page);
        Assert.Contains("Device Information", page);
        Assert.Equal("en-US", fixture.Program.Language);
    }

    [Fact]
    public async Task MobileBrowser_GetsTheMonitorInsteadOfRemote()
    {
        var mobile = fixture.Web.CreateClient(new() { AllowAutoRedirect = false });
        mobile.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148");
        Assert.Equal(HttpStatusCode.Redirect, (await mobile.GetAsync("/Remote")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await mobile.GetAsync("/Monitor")).StatusCode);
    }

    [Fact]
    public async Task ConcurrentRequests_EachGetTheirOwnAnswer()
    {
        var idn = Enumerable.Range(0, 10).Select(_ => Page("/SCPI/GetSCPIResult?cmd=*IDN?")).ToList();
        var screens = Enumerable.Range(0, 10).Select(_ => client.GetFromJsonAsync<JsonElement>("/Remote/GetScreen")).ToList();
        Assert.All(await Task.WhenAll(idn), page => Assert.Contains("<pre id=\"result\">GarviMex,Oscilloscope,SN0001,1.0.0</pre>", page));
        Assert.All(await Task.WhenAll(screens), screen => Assert.Equal(fixture.Program.Screen, screen.GetProperty("msg").GetString()));
    }
}
