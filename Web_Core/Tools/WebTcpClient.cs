using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Web_Core.Models.TcpData;
using System.Threading.Channels;
using System.Net.WebSockets;

namespace Web_Core.Tools
{
    public class WebTcpClient
    {
        /// <summary>
        /// Every CreateInstance call sets this to the newest client; the connection checks and send
        /// guards need it to be non-null.
        /// </summary>
        private static WebTcpClient tcpClient;
        private string ip = "";
        private int port;

        /// <summary>
        /// Holds the URI from whichever connect method ran last; SendMessageAsync reconnects to it
        /// for either socket.
        /// </summary>
        private Uri serverUri;

        private ClientWebSocket mainClient;
        private ClientWebSocket mouseKeyBoardClient;


        private WebTcpClient()
        {
        }

        public bool IsConnected
        {
            get
            {
                return tcpClient != null && mainClient != null && mainClient.State == WebSocketState.Open;
            }
        }

        public bool IsMouseKeyBoardConnected
        {
            get
            {
                return tcpClient != null && mouseKeyBoardClient != null && mouseKeyBoardClient.State == WebSocketState.Open;
            }
        }

        //定义解析过滤器，根据消息内容返回不同的信息
        private TcpDataBase JsonDeserialize(string msgStr)
        {
            if (string.IsNullOrWhiteSpace(msgStr))
            {
                return null; ;
            }
            TcpDataBase tcpDataBase;
            // The reply type is chosen by content. Text containing the BaseInfo key "VISA地址" is
            // read as TcpBaseInfo so its Information payload is kept.
            // Anything else is read as plain TcpDataBase.
            if (msgStr.Contains("VISA地址"))
            {
                tcpDataBase = JsonConvert.DeserializeObject<TcpBaseInfo>(msgStr);
            }
            else
            {
                tcpDataBase = JsonConvert.DeserializeObject<TcpDataBase>(msgStr);
            }

            if (tcpDataBase != null)
            {
                return tcpDataBase;
            }
            else return null;
        }

        public static WebTcpClient CreateInstance(IConfiguration configuration)
        {
            var client = new WebTcpClient();
            client.ip = configuration.GetSection("TCPServer").Value;
            // int.Parse throws when TCPPort is missing or is not an integer.
            client.port = int.Parse(configuration.GetSection("TCPPort").Value);
            return tcpClient = client;
        }

        /// <summary>
        /// 连接键鼠服务
        /// </summary>
        public bool ToConnectMouseKeyBoard()
        {
            // A blank host or an out-of-range port is rejected before any socket is made, and the
            // method returns false.
            if (string.IsNullOrWhiteSpace(tcpClient.ip) || tcpClient.port > 65535 || port <= 0)
            {
                Console.WriteLine($"TCP 配置有误(键鼠)");
                return false;
            }
            try
            {
                string url = $"ws://{ip}:{port}/MouseKeyBoard";
                mouseKeyBoardClient = new ClientWebSocket();
                mouseKeyBoardClient.Options.SetBuffer(1024, 1024);
                serverUri = new Uri(url);
                // Wait blocks the calling thread until the handshake ends. Any failure, including
                // the exception Wait wraps, is caught and reported as false.
                mouseKeyBoardClient.ConnectAsync(serverUri, System.Threading.CancellationToken.None).Wait();
            }
            catch
            {
                Console.WriteLine($"TCP 与服务器连接失败(键鼠)");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 连接tcp
        /// </summary>
        public void ToConnect(string action)
        {
            if (string.IsNullOrWhiteSpace(tcpClient.ip) || tcpClient.port > 65535 || port <= 0)
            {
                Console.WriteLine($"TCP 配置有误");
                return;
            }
            try
            {
                string url = $"ws://{ip}:{port}/{action}";
                mainClient = new ClientWebSocket();
                // The 65535-byte receive buffer matches the buffer that ReceiveMessageAsync reads
                // into.
                mainClient.Options.SetBuffer(65535, 1024);
                serverUri = new Uri(url);
                // Each call replaces mainClient with a new socket. On failure the error is only
                // written to the console, and IsConnected stays false.
                mainClient.ConnectAsync(serverUri, System.Threading.CancellationToken.None).Wait();
            }
            catch
            {
                Console.WriteLine($"TCP 与服务器连接失败");
            }
        }

        /// <summary>
        /// 向服务器发送异步消息
        /// </summary>
        /// <param name="tcpDataBase">发送信息</param>
        public void SendMouseKeyBoard(TcpDataBase tcpDataBase)
        {
            // Nothing is sent when the input-event socket is absent or not open. The send is
            // started without being awaited, so the caller never sees how it turns out.
            if (tcpDataBase != null && mouseKeyBoardClient != null && IsMouseKeyBoardConnected)
            {
                string msgJson = JsonConvert.SerializeObject(tcpDataBase);
                SendMessageAsync(msgJson, mouseKeyBoardClient);
            }
        }

        /// <summary>
        /// 向服务器发送异步消息
        /// </summary>
        /// <param name="tcpDataBase">发送信息</param>
        /// <returns>服务器回应信息</returns>
        public async Task<TcpDataBase> SendDataWaitForResult(TcpDataBase tcpDataBase)
        {
            if (tcpDataBase != null && tcpClient != null && IsConnected)
            {
                string msgJson = JsonConvert.SerializeObject(tcpDataBase);
                // The reply is read right after the send on the same socket, so sends on one
                // client must not overlap, or a reply could be paired with the wrong request.
                await SendMessageAsync(msgJson);
                string result = await ReceiveMessageAsync();
                if (result != null)
                {
                    return JsonDeserialize(result);
                }
            }
            return null;
        }

        /// <summary>
        /// 接收异步消息
        /// </summary>
        /// <returns></returns>
        private async Task<string> ReceiveMessageAsync()
        {
            // One 65535-byte buffer is reused for every chunk. Each chunk is decoded right after
            // it arrives, before the next receive overwrites the buffer.
            ArraySegment<byte> bytesReceived = new ArraySegment<byte>(new byte[65535]);
            WebSocketReceiveResult result = await mainClient.ReceiveAsync(bytesReceived, CancellationToken.None);
            if (bytesReceived.Array == null)
            {
                return null;
            }
            string totalMsg = "";
            totalMsg += Encoding.UTF8.GetString(bytesReceived.Array, 0, result.Count);
            //如果本次接收长度为1016则需继续拼接消息
            while (result.Count == 1016)
            {
                // Receiving continues only while each chunk is exactly 1016 bytes. For example,
                // chunks of 1016, 1016 and 300 bytes give one 2332-byte text, while a message of
                // exactly 1016 bytes waits for one more receive.
                result = await mainClient.ReceiveAsync(bytesReceived, CancellationToken.None);
                if (bytesReceived.Array == null)
                {
                    return null;
                }
                totalMsg += Encoding.UTF8.GetString(bytesReceived.Array, 0, result.Count);
            }
            return totalMsg;
        }

        /// <summary>
        /// 向服务器发送异步消息
        /// </summary>
        /// <remarks>
        /// 无回应
        /// </remarks>
        /// <param name="tcpDataBase">发送信息</param>
        public async void SendMessageAsync(TcpDataBase tcpDataBase)
        {
            // Because this method is async void, callers cannot await it, and exceptions from the
            // send do not come back to them.
            if (tcpDataBase != null && tcpClient != null && IsConnected)
            {
                string msgJson = JsonConvert.SerializeObject(tcpDataBase);
                await SendMessageAsync(msgJson);

            }
        }

        /// <summary>
        /// 发送异步消息
        /// </summary>
        /// <param name="msgJson">发送信息</param>
        private async Task SendMessageAsync(string msgJson, ClientWebSocket _client=null)
        {
            if (_client == null)
            {
                _client = mainClient;
            }
            if (_client.State != WebSocketState.Open)
            {
                // When no socket is passed, the main socket is used. A socket that is not open is
                // first connected to serverUri, which may be a different path from the one it was
                // opened with.
                await _client.ConnectAsync(serverUri, CancellationToken.None);
            }
            if (_client.State == WebSocketState.Open)
            {
                var bytesToSend = new ArraySegment<byte>(Encoding.UTF8.GetBytes(msgJson));
                await _client.SendAsync(bytesToSend, WebSocketMessageType.Text, true, CancellationToken.None);
            }
        }
    }
}
