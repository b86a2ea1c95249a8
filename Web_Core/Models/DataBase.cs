/*
 * Base of the TCP message types: a Code string and a Msg string. A new object has Code "200" and
 * an empty Msg. TcpBaseInfo declares its own Msg, of type Information.
 */
namespace Web_Core.Models
{
    /// <summary>
    /// Class: 数据基类
    /// 所有互相传输的数据传输继承与该类
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 应答码
        /// </summary>
        private string _Code = "";

        /// <summary>
        /// 应答字符串
        /// </summary>
        private string _Msg = "";

        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
            }
        }

        public virtual string Msg
        {
            get { return _Msg; }
            set
            {
                _Msg = value;
            }
        }

        public DataBase()
        {
            _Code = "200";
            _Msg = "";
        }
    }
}
