using System.Text.RegularExpressions;

namespace Web_Core.Tools
{
    /// <summary>
    /// Class: 请求扩展
    /// </summary>
    public static class HttpRequestExtension
    {
        private static readonly Regex MobileAgent = new Regex(
            "android|iphone|ipod|ipad|mobile|windows phone|blackberry|opera mini|iemobile",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// 是否为移动端浏览器 (按 User-Agent 判断)
        /// </summary>
        public static bool IsMobileBrowser(this HttpRequest request)
        {
            return MobileAgent.IsMatch(request.Headers.UserAgent.ToString());
        }
    }
}
