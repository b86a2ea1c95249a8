using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Web_Core.Models;
using Web_Core.Models.TcpData;
using Web_Core.Tools;

namespace Web_Core.Controllers
{
    public class SCPIController : Controller
    {
        private WebTcpClient _TCPClient;

        private readonly ILogger<SCPIController> _logger;

        private SCPI_CMD _SCPI_CMD;

        public SCPIController(ILogger<SCPIController> logger, IConfiguration configuration)
        {
            _TCPClient = WebTcpClient.CreateInstance(configuration);
            _logger = logger;
            _SCPI_CMD = new SCPI_CMD();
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

        /// <summary>
        /// 获取SCPI返回信息
        /// </summary>
        public async Task<ActionResult> GetSCPIResult(string cmd)
        {
            if (string.IsNullOrWhiteSpace(cmd))
            {
                _SCPI_CMD.Result = "命令不能为空";
                return this.RedirectToAction(string.Empty, "SCPI", _SCPI_CMD);
            }
            _SCPI_CMD.CMD = cmd;


            if (!_TCPClient.IsConnected)
            {
                _TCPClient.ToConnect("WebSCPI");
            }

            if (_TCPClient.IsConnected)
            {
                if (cmd.Contains("?"))
                {
                    var result = await _TCPClient.SendDataWaitForResult(new TcpDataBase() { Msg = cmd });

                    if (result != null)
                    {
                        if (result.Code == "200")
                        {
                            _SCPI_CMD.Result = result.Msg;
                        }
                        else
                        {
                            _SCPI_CMD.Result = "接收失败";
                        }
                    }
                    else
                    {
                        _SCPI_CMD.Result = "接收失败";
                    }
                }
                else
                {
                    _TCPClient.SendMessageAsync(new TcpDataBase() { Msg = cmd });

                    _SCPI_CMD.Result = "执行成功";
                }
            }
            else
            {
                _SCPI_CMD.Result = "连接失败";
            }


            return this.RedirectToAction(string.Empty, "SCPI", _SCPI_CMD);
        }


        [HttpGet]
        [Route("SCPI")]
        public IActionResult SCPI_Control(SCPI_CMD _SCPI)
        {
            bool isMobile = this.Request.IsMobileBrowser();
            ViewData["IsMoblie"] = isMobile;

            if (_SCPI != null)
            {
                _SCPI_CMD = _SCPI;
            }
            return View(_SCPI_CMD);
        }
    }
}
