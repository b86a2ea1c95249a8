using Microsoft.Extensions.Configuration;
using System;
using Web_Core.Tools;

namespace Web_Core.Models
{
    /// <summary>
    /// Class: 仪器基础信息
    /// </summary>
    public class BaseInfo
    {
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 制造商
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// IDN
        /// </summary>
        public string IDN { get; set; }

        /// <summary>
        /// 固件版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string TCP_IP { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MAC { get; set; }

        /// <summary>
        /// LXI版本
        /// </summary>
        public string LXI_Ver { get; set; }

        /// <summary>
        /// VISA
        /// </summary>
        public string VISA_Addr { get; set; }

        /// <summary>
        /// Starts from configuration and local network details. IDN, Version and LXI_Ver stay "-"
        /// until HomeController.Index fills them from the device reply.
        /// </summary>
        public BaseInfo(IConfiguration configuration)
        {
            // A missing ProductModel or Manufacturer key leaves the property null.
            Model = configuration.GetSection("ProductModel").Value;
            Manufacturer = configuration.GetSection("Manufacturer").Value;
            IDN = "-";
            Version = "-";
            TCP_IP = NetInfo.GetIP();
            MAC = NetInfo.GetMacByNetworkInterface();
            LXI_Ver = "-";
            VISA_Addr = NetInfo.GetVISA_Addr();
        }
    }
}
