namespace Web_Core.Models.TcpData
{
    /// <summary>
    /// TCP信息基类
    /// </summary>
    public class TcpDataBase : DataBase
    {
    }
}
