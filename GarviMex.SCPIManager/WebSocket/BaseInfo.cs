/*
 * Answers a WebSocket request with a device information record. OnMessage ignores messages whose
 * Code is not the success code and forwards a non-blank Msg as a language-setting command. It then
 * sends the record built by GetInfo. GetInfo writes an info query through ScpiCore, reads the
 * reply into a pinned buffer and picks fields by comma position. It adds host name, IPv4 and MAC
 * details, then issues a second query whose UTF-8 reply becomes the manufacturer information. Send
 * failures are only logged through SysLogger.
 */
using Newtonsoft.Json;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using WebSocketSharp;
using WebSocketSharp.Server;
namespace GarviMex.SCPIManager.WebSocket
{
    internal class BaseInfo : WebSocketBehavior
    {
        protected override void OnMessage(MessageEventArgs e)
        {
            var Data = JsonConvert.DeserializeObject<WebData>(e.Data);
            // Code and Msg lose trailing whitespace. Code is compared with the decimal text of the
            // success code, 200.
            var Code = Data.Code.TrimEnd();
            var Msg = Data.Msg.TrimEnd();
            if (Code != ((int)CodeType.Succeed).ToString())
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(Msg))
            {
                //设置语言
                SetLanguage(Msg);
            }
            var JsonMessage = JsonConvert.SerializeObject(new
            {
                Code = (int)CodeType.Succeed,
                Msg = GetInfo(),
            });
            try
            {
                Send(JsonMessage);
            }
            catch (Exception ex)
            {
                SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info");
            }

        }

        private bool isIpv4(string ipString)
        {
            // Accepts four dot-separated parts, each from 0 to 255. IPv6 text contains colons and
            // never matches, so the filter in GetInfo passes IPv4 entries only.
            string  pattern = @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$";
            return Regex.IsMatch(ipString, pattern);
        }

        private bool SetLanguage(string language)
        {
            // Hyphens become underscores, so a tag such as en-US is sent as :FACT:WEB:LANG en_US.
            var Cmd = ":FACT:WEB:LANG " + language.Replace("-", "_");
            var strptr = Marshal.StringToHGlobalAnsi(Cmd);
            bool writeSucceed = ScpiCore.ResponseWrite(strptr, Cmd.Length);
            Marshal.FreeHGlobal(strptr);
            return writeSucceed;
        }
        private object GetInfo()
        {
            var Cmd = ":SYST:INFO?";
            var strptr = Marshal.StringToHGlobalAnsi(Cmd);
            bool writeSucceed = ScpiCore.ResponseWrite(strptr, Cmd.Length);
            Marshal.FreeHGlobal(strptr);
            // The buffer is pinned so the native read can write into it; the handle is freed once
            // the text has been copied out.
            byte[] receiveDataBytes = new byte[4096];
            GCHandle receiveDataHandle = GCHandle.Alloc(receiveDataBytes, GCHandleType.Pinned);
            IntPtr receiveDataPtr = receiveDataHandle.AddrOfPinnedObject();
            bool hasAppendedSegmentFlag = true;
            int readCount = ScpiCore.ResponseRead(receiveDataPtr, ref hasAppendedSegmentFlag, 4096);
            var ReceiveMessage = Marshal.PtrToStringAnsi(receiveDataPtr);
            receiveDataHandle.Free();
            // PtrToStringAnsi reads up to the first zero byte, so the text is cut back to the
            // count the read reported.
            if (ReceiveMessage.Length > readCount)
            {
                ReceiveMessage = ReceiveMessage[..readCount];
            }
            var parts = ReceiveMessage.Split(',');
            // Fields are taken only when the reply has more than 12 comma-separated parts.
            // Otherwise model, hardware ID and serial number stay "-".
            bool flag = !string.IsNullOrWhiteSpace(ReceiveMessage) && ((IEnumerable<string>)parts).Count() > 12;
            string 型号 = "-";
            string 硬件ID = "-";
            if (flag)
            {
                型号 = parts[10];
                硬件ID = parts[8];
            }
            string 序列号 = "-";
            if (flag == true)
            {
                 序列号 = parts[1];
            }


            string hostName = Dns.GetHostName();
            string IPv4Address = "-";
            // The first host address whose text matches the IPv4 pattern is reported; if there is
            // none, the field stays "-".
            var ipAddresses = Dns.GetHostAddresses(hostName).ToList();
            var firstIPv4 = ipAddresses
                .FirstOrDefault(addr => isIpv4(addr.ToString()));

            if (firstIPv4 != null)
            {
                IPv4Address = $"{firstIPv4}";
            }

            //获取MAC地址
            string macAddress = GetMacByNetworkInterface() ?? "";


            // The VISA resource string is built from the host name, not from the IP address.
            string VISA地址 = $"TCPIP0::{hostName}::inst0::INSTR";
            string 造商 = "-";

            var 获取时间 = $"{DateTime.Now:T}";

            Cmd = ":FACT:WEB:MAN?";
            strptr = Marshal.StringToHGlobalAnsi(Cmd);
            writeSucceed = ScpiCore.ResponseWrite(strptr, Cmd.Length);
            Marshal.FreeHGlobal(strptr);
            receiveDataBytes = new byte[4096];
            receiveDataHandle = GCHandle.Alloc(receiveDataBytes, GCHandleType.Pinned);
            receiveDataPtr = receiveDataHandle.AddrOfPinnedObject();
            readCount = ScpiCore.ResponseRead(receiveDataPtr, ref hasAppendedSegmentFlag, 4096);
            string 制造商信息 = "";
            // The manufacturer text is decoded as UTF-8 and stays empty when the read returns no
            // bytes.
            if(readCount > 0)
            {
                制造商信息 = Marshal.PtrToStringUTF8(receiveDataPtr);
            }
            receiveDataHandle.Free();


            return new
            {
                型号,
                序列号,
                IP地址 = IPv4Address,
                MAC地址 = macAddress,
                VISA地址,
                制造商 = 造商,
                获取时间,
                制造商信息,
                硬件ID,
            };
        }

        private static string GetMacByNetworkInterface()
        {
            // Returns the hyphenated bytes of the first interface that GetAllNetworkInterfaces
            // lists. An empty list or an exception yields the six-zero-byte string instead.
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in nics)
                {
                    return BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes());
                }
            }
            catch (Exception ex) 
            {
                SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info");
                return "00-00-00-00-00-00";
            }

            return "00-00-00-00-00-00";
        }
    }
}
