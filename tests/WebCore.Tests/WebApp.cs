using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace WebCore.Tests;

/// <summary>The web app (Web_Core) in a test host, pointed at a program's WebSocket port; web root in a temp folder.</summary>
public sealed class WebApp(int tcpPort) : WebApplicationFactory<Program>
{
    public string WebRoot { get; } = Directory.CreateTempSubdirectory("webcore").FullName;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("TCPServer", "127.0.0.1");
        builder.UseSetting("TCPPort", tcpPort.ToString());
        builder.UseWebRoot(WebRoot);
    }

    public override async ValueTask DisposeAsync()
    {
        await base.DisposeAsync();
        Directory.Delete(WebRoot, true);
    }
}

public sealed class WebCoreFixture : IAsyncLifetime
{
    public FakeScpiServer Program { get; private set; }
    public WebApp Web { get; private set; }

    public Task InitializeAsync()
    {
        Program = new FakeScpiServer();
        Web = new WebApp(Program.Port);
        Program.WaveFolder = Web.WebRoot;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        await Web.DisposeAsync();
        await Program.DisposeAsync();
    }
}
