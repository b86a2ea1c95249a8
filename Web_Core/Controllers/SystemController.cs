using System.Globalization;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Mvc;
using Web_Core.Models.TcpData;
using RSA = Web_Core.Tools.RSA;

namespace Web_Core.Controllers
{
    /// <summary>
    /// Class: 系统控制
    /// 仪器端关闭网页服务时 POST {Code:"100", Msg:RSA(DateTime.Now.ToString())} 到 /System/ShutDown
    /// </summary>
    public class SystemController : Controller
    {
        private readonly IHostApplicationLifetime lifetime;

        public SystemController(IHostApplicationLifetime lifetime)
        {
            this.lifetime = lifetime;
        }

        /// <summary>
        /// 关闭网页服务：密文须能用私钥解开，且为一分钟内的本机时间
        /// </summary>
        [HttpPost]
        public IActionResult ShutDown([FromBody] TcpDataBase request)
        {
            string time;
            try
            {
                time = RSA.RSADecrypt(request?.Msg ?? "");
            }
            catch (CryptographicException)
            {
                time = "";
            }
            // The sender formats the time in the machine's culture; the request culture here is the
            // page language, so parse with the machine's.
            if (request?.Code != "100"
                || !DateTime.TryParse(time, CultureInfo.InstalledUICulture, DateTimeStyles.None, out var sent)
                || Math.Abs((DateTime.Now - sent).TotalMinutes) > 1)
            {
                return StatusCode(StatusCodes.Status403Forbidden);
            }
            // Stop once the reply has gone out.
            Response.OnCompleted(() =>
            {
                lifetime.StopApplication();
                return Task.CompletedTask;
            });
            return Ok();
        }
    }
}
