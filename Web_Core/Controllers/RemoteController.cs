using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Web_Core.Models.TcpData;
using Web_Core.Tools;

namespace Web_Core.Controllers
{
    public class RemoteController : Controller
    {
        private WebTcpClient _TCPClient;

        public RemoteController(IConfiguration configuration)
        {
            _TCPClient = WebTcpClient.CreateInstance(configuration);
        }

        /// <summary>
        /// 获取服务端屏幕分享数据
        /// </summary>
        public async Task<ActionResult> GetScreenByJson()
        {
            var obj = await GetScreen();
            return Json(obj);
        }

        [HttpPost]
        public void SendMouseKeyboard([FromBody] TcpDataBase tcpDataBase)
        {
            if (tcpDataBase == null || string.IsNullOrWhiteSpace(tcpDataBase.Code))
            {
                return;
            }
            if (!_TCPClient.IsMouseKeyBoardConnected)
            {
                var result = _TCPClient.ToConnectMouseKeyBoard();
                if (!result)
                {
                    return;
                }
            }
            if (_TCPClient.IsMouseKeyBoardConnected)
            {
                _TCPClient.SendMouseKeyBoard(new TcpDataBase() { Msg = tcpDataBase.Msg, Code = tcpDataBase.Code });
            }
        }

        /// <summary>
        /// 获取服务端屏幕分享数据
        /// </summary>
        public async Task<ActionResult> GetScreen()
        {
            if (!_TCPClient.IsConnected)
            {
                _TCPClient.ToConnect("GetScreen");
            }
            if (_TCPClient.IsConnected)
            {
                var response = await _TCPClient.SendDataWaitForResult(new TcpDataBase());
                if (response != null)
                {
                    return new JsonResult(response);
                }
            }
            return new JsonResult(new TcpDataBase() { Code = "600", Msg = "" });
        }

        //指定页面使用哪种语言
        [HttpPost]
        public IActionResult SetLanguage(string culture, string returnUrl)
        {
            Response.Cookies.Append(
                                CookieRequestCultureProvider.DefaultCookieName,
                                CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
                                new CookieOptions { Expires = DateTimeOffset.UtcNow.AddYears(1) }
                            );
            return LocalRedirect(returnUrl);
        }


        [Route("GetImg")]
        public IActionResult GetImg()
        {
            bool isMobile = this.Request.IsMobileBrowser();
            ViewData["IsMoblie"] = isMobile;
            if (!isMobile)
            {
                return this.RedirectToAction(string.Empty, string.Empty, string.Empty);
            }
            return View();
        }


        [Route("Monitor")]
        public IActionResult Monitor()
        {

            bool isMobile = this.Request.IsMobileBrowser();
            ViewData["IsMoblie"] = isMobile;

            if (!isMobile)
            {
                return this.RedirectToAction(string.Empty, string.Empty, string.Empty);
            }
            return View();
        }

        [Route("Remote")]
        public IActionResult Remote()
        {
            bool isMobile = this.Request.IsMobileBrowser();
            ViewData["IsMoblie"] = isMobile;
            if (!isMobile)
            {
                return View();
            }
            return this.RedirectToAction(string.Empty, string.Empty, string.Empty);
        }
    }
}
