/*
 * Relays SCPI text from a WebSocket client to the instrument core. The command in Msg is written
 * through ScpiCore, and a failed write is answered with the write-failure code. A command ending
 * in ? is followed by one read of up to 4096 bytes, which is sent back as Msg. Any other command
 * gets no reply.
 */
using Newtonsoft.Json;
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GarviMex.SCPIManager.WebSocket
{
    internal class WebSCPI : WebSocketBehavior
    {
        protected override void OnMessage(MessageEventArgs e)
        {
            var Data = JsonConvert.DeserializeObject<WebData>(e.Data);
            // Trailing whitespace is trimmed so that a query ending in ? followed by a newline
            // still passes the EndsWith check below.
            var Cmd = Data.Msg.TrimEnd();

            var strptr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Cmd);
            byte[] receiveDataBytes = new byte[4096];
            System.Runtime.InteropServices.GCHandle receiveDataHandle = default;
            IntPtr receiveDataPtr;
            // The unmanaged copy of the command is freed right after the write, before any read.
            bool writeSucceed = ScpiCore.ResponseWrite(strptr, Cmd.Length);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(strptr);
            if (!writeSucceed)
            {
                string JsonMessage = JsonConvert.SerializeObject(new
                {
                    Code = (int)CodeType.SCPIWriteFailed,
                    Msg = "",
                });
                Send(JsonMessage);
                return;
            }

            if (Cmd.EndsWith('?'))
            {
                string JsonMessage;

                bool hasAppendedSegmentFlag = true;
                var readRawText = "";
                try
                {
                    receiveDataHandle = System.Runtime.InteropServices.GCHandle.Alloc(receiveDataBytes, System.Runtime.InteropServices.GCHandleType.Pinned);
                    receiveDataPtr = receiveDataHandle.AddrOfPinnedObject();
                    // Only one read is made, so at most 4096 bytes reach the client.
                    int readCount = ScpiCore.ResponseRead(receiveDataPtr, ref hasAppendedSegmentFlag, 4096);
                    // The bytes read, in the system's code page (Mono's PtrToStringAnsi throws on a binary block).
                    readRawText = System.Text.Encoding.Default.GetString(receiveDataBytes, 0, readCount);
                    JsonMessage = JsonConvert.SerializeObject(new
                    {
                        Code = (int)CodeType.Succeed,
                        Msg = readRawText,
                    });
                }
                catch (Exception ex)
                {
                    // On an exception the client gets no reply; the finally block still unpins the
                    // buffer.
                    SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info");
                    return;
                }
                finally
                {
                    if (receiveDataHandle.IsAllocated)
                    {
                        receiveDataHandle.Free();
                    }
                }
                Send(JsonMessage);
            }
        }
    }
}
