/*
 * Numeric reply codes sent in the Code field of the WebSocket JSON replies, matching the interface
 * contract comment.
 */
using Newtonsoft.Json;

namespace GarviMex.SCPIManager.WebSocket
{
    //接口约定
    //String
    //20000000
    //{
    //Code：
    //   100->写入指令失败
    //   101->超时未响应
    //   200->响应正常
    //   600->其他故障
    //Msg=(Error,Data)
    //  
    //}

    internal class Message
    {
    }

    internal enum CodeType
    {
        UnKnow = 0,
        SCPIWriteFailed = 100,
        SCPIReadFailed = 101,
        Succeed = 200,
        Failed = 600,

    }
}
