/*
 * Echo service that logs each connection's open, messages, close and errors to the console, keyed
 * by the client's Sec-WebSocket-Key. Each message is sent back as a JSON object with lowercase
 * code and msg fields, with the text stamped with the current time.
 */
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GarviMex.SCPIManager.WebSocket
{
    internal class PrintServer : WebSocketBehavior
    {
        /// <summary>
        /// Shared by every connection. Add throws if a key is already present, and the later
        /// lookups throw for any key that OnOpen did not record.
        /// </summary>
        static Dictionary<string, string> clientall = new Dictionary<string, string>();
        protected override void OnOpen()
        {

            clientall.Add(Context.SecWebSocketKey, Context.UserEndPoint.ToString());
            Console.WriteLine("连接打开 "+ clientall[Context.SecWebSocketKey]  +"|" + System.DateTime.Now.ToString());

            base.OnOpen();
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            string resive = e.Data + "|" +System.DateTime.Now.ToString();
            Console.WriteLine("接收数据 "+ clientall[Context.SecWebSocketKey] +"|" +resive);

            string  JsonMessage = JsonConvert.SerializeObject(new
            {
                code = (int)CodeType.Succeed,
                msg = resive,
            });

            Send(JsonMessage);
        }

        protected override void OnClose(CloseEventArgs e)
        {
            Console.WriteLine("连接关闭 "+ clientall[Context.SecWebSocketKey] + "|" + System.DateTime.Now.ToString());
            base.OnClose(e);
        }

        protected override void OnError(WebSocketSharp.ErrorEventArgs e)
        {
            Console.WriteLine("错误信息 " + clientall[Context.SecWebSocketKey] + "|" + System.DateTime.Now.ToString());
            base.OnError(e);
        }
    }
}
