/*
 * Serves two help pages and a language switch. Each page action puts a mobile-browser flag into
 * ViewData under the key IsMoblie for its view, and SetLanguage stores the chosen culture in the
 * request-culture cookie before sending the user back.
 */
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using Web_Core.Models;
using Web_Core.Tools;
using Microsoft.Extensions.Configuration;

namespace Web_Core.Controllers
{
    public class DocumentController : Controller
    {
        /// <summary>
        /// 帮助文档重定向页面
        /// </summary>
        [Route("Helps")]
        public IActionResult Helps()
        {
            ViewData["IsMoblie"] = this.Request.IsMobileBrowser();
            return View();
        }

        /// <summary>
        /// 指令手册重定向页面
        /// </summary>
        [Route("SCPICommand")]
        public IActionResult SCPICommand()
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
            // The cookie lasts one year, so later requests are localized with this culture until
            // it expires or is replaced.
            Response.Cookies.Append(
               CookieRequestCultureProvider.DefaultCookieName,
               CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
               new CookieOptions() { Expires = DateTimeOffset.UtcNow.AddYears(1) }
           );
            // LocalRedirect throws rather than redirecting when returnUrl is not a local URL.
            return LocalRedirect(returnUrl);
        }
    }
}
