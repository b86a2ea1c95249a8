namespace Web_Core.Models
{
    /// <summary>
    /// Class: 错误视图模型
    /// 页面显示相关
    /// </summary>
    public class ErrorViewModel
    {
        /// <summary>
        /// 当前页面ID
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// 是否可以显示当前页面ID
        /// </summary>
        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
