namespace Web_Core.Models
{
    /// <summary>
    /// Class: SCPI指令对象
    /// </summary>
    public class SCPI_CMD
    {
        /// <summary>
        /// 指令发送反馈
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// SCPI指令
        /// </summary>
        public string CMD { get; set; }

        /// <summary>
        /// 空构造
        /// </summary>
        public SCPI_CMD()
        {
            Result = "";
            // Defaults to "*IDN?", the standard SCPI identification query, so a new command asks
            // the instrument to identify itself.
            CMD = "*IDN?";
        }
    }
}
