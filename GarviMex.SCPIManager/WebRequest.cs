using System;
using System.Net.Http;

namespace GarviMex.SCPIManager
{
    /// <summary>HTTP requests to the web app.</summary>
    internal static class WebRequest
    {
        private static readonly HttpClient _Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// Posts content to url and tells whether the web app accepted it. A web app that is not
        /// running (nothing listens) is only logged.
        /// </summary>
        public static bool SendRequest(string url, HttpContent content)
        {
            try
            {
                using (var response = _Client.PostAsync(url, content).GetAwaiter().GetResult())
                    return response.IsSuccessStatusCode;
            }
            catch (Exception err)
            {
                SCPIManager.Default.SysLogger?.Invoke(err.Message, "Info");
                return false;
            }
        }
    }
}
