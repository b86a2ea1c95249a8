using Newtonsoft.Json;

namespace Web_Core.Models.TcpData
{
    /// <summary>
    /// 仪器基础信息对象
    /// </summary>
    public class TcpBaseInfo : TcpDataBase
    {
        /// <summary>
        /// 仪器基础信息
        /// </summary>
        public Information Msg
        {
            // This Msg hides the base string Msg, so JSON "Msg" binds to an Information object
            // when a reply is read as TcpBaseInfo. The backing field starts as a new Information,
            // so a reply without "Msg" still yields an object whose strings are empty.
            get { return _Msg; }
            set
            {
                _Msg = value;
            }
        }
        /// <summary>
        /// 仪器基础信息
        /// </summary>
        public Information _Msg = new Information();
    }

    /// <summary>
    /// 仪器基础信息
    /// </summary>
    public class Information
    {
        /// <summary>
        /// 序列号
        /// </summary>
        private string _SN = "";

        /// <summary>
        /// 序列号
        /// </summary>
        [JsonProperty("序列号")]
        public string SN
        {
            // SN is copied into BaseInfo.IDN by HomeController.Index. Like every field here, it
            // starts as "", so a property absent from the JSON reads as empty, not null.
            get { return _SN; }
            set
            {
                _SN = value;
            }
        }

        /// <summary>
        /// 硬件版本
        /// </summary>
        private string _HDVer = "";

        /// <summary>
        /// 硬件版本
        /// </summary>
        [JsonProperty("硬件ID")]
        public string HDVer
        {
            // Shown to users as the BaseInfo Version.
            get { return _HDVer; }
            set
            {
                _HDVer = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        private string _IP = "";

        /// <summary>
        /// IP地址
        /// </summary>
        [JsonProperty("IP地址")]
        public string IP
        {
            get { return _IP; }
            set
            {
                _IP = value;
            }
        }

        /// <summary>
        /// Mac地址
        /// </summary>
        private string _MAC = "";

        /// <summary>
        /// Mac地址
        /// </summary>
        [JsonProperty("MAC地址")]
        public string MAC
        {
            get { return _MAC; }
            set
            {
                _MAC = value;
            }
        }

        /// <summary>
        /// LXI地址
        /// </summary>
        private string _LxiAddr = "";

        /// <summary>
        /// LXI地址
        /// </summary>
        [JsonProperty("VISA地址")]
        public string LxiAddr
        {
            // JsonDeserialize picks this type by looking for "VISA地址" in the raw reply.
            get { return _LxiAddr; }
            set
            {
                _LxiAddr = value;
            }
        }

        /// <summary>
        /// LXI版本
        /// </summary>
        private string _LxiVer = "";

        /// <summary>
        /// LXI版本
        /// </summary>
        public string LxiVer
        {
            get { return _LxiVer; }
            set
            {
                _LxiVer = value;
            }
        }

        /// <summary>
        /// 时间(字符串类型)
        /// </summary>
        private string _Time = "";

        /// <summary>
        /// 时间(字符串类型)
        /// </summary>
        [JsonProperty("获取时间")]
        public string Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
            }
        }

        /// <summary>
        /// 制造商
        /// </summary>
        private string _Manufacturer = "";

        /// <summary>
        /// 制造商 (the program's answer to :FACT:WEB:MAN?; the reply's 制造商 is always "-")
        /// </summary>
        [JsonProperty("制造商信息")]
        public string Manufacturer
        {
            get { return _Manufacturer; }
            set
            {
                _Manufacturer = value;
            }
        }

        /// <summary>
        /// 型号
        /// </summary>
        private string _ModelType = "";

        /// <summary>
        /// 型号
        /// </summary>
        [JsonProperty("型号")]
        public string ModelType
        {
            // An empty ModelType leaves the configured model in place in Index.
            get { return _ModelType; }
            set
            {
                _ModelType = value;
            }
        }
    }
}
