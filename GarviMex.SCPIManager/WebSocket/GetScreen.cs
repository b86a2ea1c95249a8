/*
 * Streams screen images to a WebSocket client. Each incoming message asks the host for a base64
 * image through CoreInterface and replies with it in a Code/Msg JSON object. Replies are throttled
 * and deduplicated per behavior instance, using the time and MD5 of the last image sent.
 * Exceptions are logged, not rethrown.
 */
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;

namespace GarviMex.SCPIManager.WebSocket
{
    internal class GetScreen : WebSocketBehavior
    {

        /// <summary>
        /// Requests that arrive within 30 ms of the last image sent get no reply at all.
        /// </summary>
        private const int MIN_REFRESH_INTERVAL = 30; // 最小刷新间隔30ms
        private DateTime _lastUpdateTime = DateTime.MinValue;
        private string _lastImageHash = string.Empty;

        protected override void OnMessage(MessageEventArgs e)
        {
            try
            {
                // 检查WebSocket连接状态
                if (State != WebSocketSharp.WebSocketState.Open)
                {
                    Debug.WriteLine($"WebSocket连接状态错误: {State}");
                    return;
                }

                // 检查时间间隔
                if ((DateTime.Now - _lastUpdateTime).TotalMilliseconds < MIN_REFRESH_INTERVAL)
                {
                    return;
                }

                
                // A null inner delegate yields null here, which is answered with the failure code
                // below.
                var OBjStr = CoreInterface.Default.Func_GetImageBase64String.Invoke()?.Invoke();


                if (string.IsNullOrWhiteSpace(OBjStr))
                {
                    if (State == WebSocketSharp.WebSocketState.Open)
                    {
                        Send(JsonConvert.SerializeObject(new
                        {
                            Code = (int)CodeType.Failed,
                            Msg = OBjStr,
                        }));
                    }
                    return;
                }

                var currentHash = CalculateHash(OBjStr);
                // An unchanged image is not resent, and the timestamp is left alone, so the next
                // request is not throttled by this one.
                if (currentHash == _lastImageHash)
                {
                    return;
                }

                _lastImageHash = currentHash;
                _lastUpdateTime = DateTime.Now;
                if (State == WebSocketSharp.WebSocketState.Open)
                {
                    Send(JsonConvert.SerializeObject(new
                    {
                        Code = (int)CodeType.Succeed,
                        Msg = OBjStr,
                    }));
                }
              
            }
            catch (Exception ex)
            {
                SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info");
            }
        }

        /// <summary>
        /// The hash serves only to detect repeats. ASCII encodes base64 text byte for byte.
        /// </summary>
        private string CalculateHash(string base64String)
        {
            using var md5 = MD5.Create();
            var bytes = Encoding.ASCII.GetBytes(base64String);
            var hash = md5.ComputeHash(bytes);
            return Convert.ToHexString(hash);
        }
    }
}
