/*
 * Renders the site's pages and connects two of them to the instrument's WebSocket server. Each
 * construction creates a new WebTcpClient from configuration and a BaseInfo filled with configured
 * and local network values. Index connects on the BaseInfo path, asks for instrument details and
 * copies them over those defaults. ToExportFile connects on the SaveWaveData path and relays the
 * posted request and its reply as JSON. Connecting happens inside each action before sending,
 * because a freshly created client has no socket yet.
 */
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using Microsoft.Extensions.Localization;
using Web_Core.Models;
using Web_Core.Models.TcpData;
using Web_Core.Tools;
using Microsoft.Extensions.Configuration;

namespace Web_Core.Controllers
{
    /// <summary>
    /// Class: 首页Controller
    /// </summary>
    public class HomeController : Controller
    {
        /// <summary>
        /// 国际化控制器
        /// 使用Key获取App本地化语言
        /// </summary>
        public readonly IStringLocalizer<HomeController> localizer;
        /// <summary>
        /// 国际化控制器
        /// 使用Key获取SharedResource本地化语言
        /// </summary>
        public readonly IStringLocalizer<SharedResource> sharedLocalizer;
        private readonly ILogger<HomeController> _logger;

        /// <summary>
        /// TCP通信客户端
        /// </summary>
        private WebTcpClient _TCPClient;

        /// <summary>
        /// 仪器基础信息
        /// </summary>
        private BaseInfo baseInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="localizer">国际化控制器（App）</param>
        /// <param name="sharedLocalizer">国际化控制器（SharedResource）</param>
        /// <param name="logger">日志记录器</param>
        /// <param name="configuration">系统配置</param>
        public HomeController(
            IStringLocalizer<HomeController> localizer,
            IStringLocalizer<SharedResource> sharedLocalizer,
            ILogger<HomeController> logger,
            IConfiguration configuration)
        {
            this.localizer = localizer;
            this.sharedLocalizer = sharedLocalizer;
            // CreateInstance also replaces WebTcpClient's static client reference, which the
            // client's IsConnected and send checks need to be non-null.
            _TCPClient = WebTcpClient.CreateInstance(configuration);
            _logger = logger;
            // Model and Manufacturer start from configuration, IDN, Version and LXI_Ver start as
            // "-", and the IP, MAC and VISA address come from NetInfo; Index may overwrite some of
            // these.
            baseInfo = new BaseInfo(configuration);
        }

        /// <summary>
        /// 首页视图
        /// </summary>
        public async Task<IActionResult> Index()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            if (!_TCPClient.IsConnected)
            {
                _TCPClient.ToConnect("BaseInfo");
            }
            if (_TCPClient.IsConnected)
            {
                // The request carries only the localized text for the SetLanguage key as Msg, with
                // the default Code "200". The reply is read back on the same socket.
                var response = await _TCPClient.SendDataWaitForResult(new TcpDataBase
                {
                    Msg = sharedLocalizer["SetLanguage"].Value,
                });
                if (response != null)
                {
                    if (response.Code == "200")
                    {
                        // The cast succeeds only when the reply text contained "VISA地址", because
                        // JsonDeserialize then builds a TcpBaseInfo; any other reply leaves every
                        // default in place.
                        var msg = response as TcpBaseInfo;
                        if (msg != null)
                        {
                            baseInfo.LXI_Ver = msg.Msg.LxiVer;
                            baseInfo.IDN = msg.Msg.SN;
                            baseInfo.Version = msg.Msg.HDVer;
                            baseInfo.Manufacturer = msg.Msg.Manufacturer;
                            // A blank model in the reply keeps the configured ProductModel instead
                            // of replacing it with a blank.
                            if (!string.IsNullOrWhiteSpace(msg.Msg.ModelType))
                            {
                                baseInfo.Model = msg.Msg.ModelType;
                            }
                        }
                    }
                }
            }
            return View(baseInfo);
        }

        /// <summary>
        /// 隐私页面
        /// </summary>
        [Route("Privacy")]
        public IActionResult Privacy()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            return View();
        }

        /// <summary>
        /// 导出页面
        /// </summary>
        [Route("Export")]
        public IActionResult Export()
        {
            bool IsMoblie = this.Request.IsMobileBrowser();
            ViewData["IsMoblie"] = IsMoblie;
            // Mobile browsers get a redirect instead of the export page.
            if (IsMoblie)
            {
                return RedirectToAction("", "", "");
            }
            else
            {
                return View();
            }
        }

        /// <summary>
        /// 导出数据文件
        /// </summary>
        /// <param name="tcpDataBase">请求导出的文件名</param>
        /// <returns>JsonResult(TcpDataBase)</returns>
        [HttpPost,Route("ToExportFile")]
        public async Task<ActionResult> ToExportFile([FromBody] TcpDataBase tcpDataBase)
        {
            // A missing body, or a Code sent as blank, gets Code "0" without touching the socket.
            // "0" is also the answer when connecting or receiving fails below.
            if(tcpDataBase==null || string.IsNullOrWhiteSpace(tcpDataBase.Code))
            {
                return new JsonResult(new TcpDataBase
                {
                    Code = "0"
                });
            }
            if (!_TCPClient.IsConnected)
            {
                // Connects on the SaveWaveData path. The posted object is serialized and sent as
                // it is, and the server's reply, typed by JsonDeserialize, is returned as JSON.
                _TCPClient.ToConnect("SaveWaveData");
            }
            if (_TCPClient.IsConnected)
            {
                var result = await _TCPClient.SendDataWaitForResult(tcpDataBase);
                if (result != null)
                {
                    return new JsonResult(result);
                }
            }
            return new JsonResult(new TcpDataBase
            {
                Code = "0"
            });
        }

        /// <summary>
        /// 文档页面
        /// </summary>
        [Route("Document")]
        public IActionResult Document()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            return View();
        }

        /// <summary>
        /// 测试页面
        /// </summary>
        [Route("Test")]
        public IActionResult Test()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            return View();
        }

        /// <summary>
        /// 尺寸测试页面
        /// </summary>
        [Route("SizeTest")]
        public IActionResult SizeTest()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            return View();
        }

        /// <summary>
        /// 设置页面初始语言
        /// </summary>
        /// <param name="culture">语言类型</param>
        /// <param name="returnUrl">到达的地址</param>
        /// <returns>Action 返回值</returns>
        [HttpPost]
        public IActionResult SetLanguage(string culture, string returnUrl)
        {
            // Same cookie-and-redirect behavior as the SetLanguage action in DocumentController.
            Response.Cookies.Append(
               CookieRequestCultureProvider.DefaultCookieName,
               CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
               new CookieOptions() { Expires = DateTimeOffset.UtcNow.AddYears(1) }
           );
            return LocalRedirect(returnUrl);
        }

        /// <summary>
        /// 错误页面
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            // Uses the current Activity id when one exists, otherwise the ASP.NET trace
            // identifier.
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
