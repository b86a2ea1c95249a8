using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Web_Core.Tools
{
    /// <summary>
    /// Class: 本机网络信息
    /// </summary>
    public static class NetInfo
    {
        /// <summary>
        /// 本机第一个 IPv4 地址
        /// </summary>
        public static string GetIP()
        {
            var ip = Dns.GetHostAddresses(Dns.GetHostName())
                .FirstOrDefault(addr => addr.AddressFamily == AddressFamily.InterNetwork);
            return ip?.ToString() ?? "-";
        }

        /// <summary>
        /// 第一个启用的非回环网卡的 MAC 地址
        /// </summary>
        public static string GetMacByNetworkInterface()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
            return nic == null ? "00-00-00-00-00-00" : BitConverter.ToString(nic.GetPhysicalAddress().GetAddressBytes());
        }

        /// <summary>
        /// VISA 地址 (VXI-11)，与仪器端 BaseInfo 的写法相同
        /// </summary>
        public static string GetVISA_Addr()
        {
            return $"TCPIP0::{Dns.GetHostName()}::inst0::INSTR";
        }
    }
}
