using Web_Core.Tools;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddLocalization(options => options.ResourcesPath = "Resources");
builder.Services.AddControllersWithViews();
RSA.PrivateKey = builder.Configuration["RSAPrivateKey"];
// The console's result goes back in the redirect's query: a :WAV:DATA? block is longer than Kestrel's 8 KB request line.
builder.WebHost.ConfigureKestrel(options => options.Limits.MaxRequestLineSize = 64 * 1024);

var app = builder.Build();
app.UseExceptionHandler("/Home/Error");
app.UseStaticFiles();
// Culture from the cookie that the controllers' SetLanguage writes (then query string, Accept-Language).
app.UseRequestLocalization(options => options.SetDefaultCulture("zh-CN")
    .AddSupportedCultures("zh-CN", "en-US").AddSupportedUICultures("zh-CN", "en-US"));
app.MapDefaultControllerRoute();
app.Run();
