/*
 * Keeps a lazily loaded copy of the user's style settings, read from a fixed relative JSON path.
 * Each Singleton read calls DeserializeFormFile, which reloads from disk unless the cached
 * instance already has both dictionaries filled.
 */
using Newtonsoft.Json;

namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// 用户的样式化自定义类
    /// </summary>
    public class UserStyleConfig : BaseStyleConfig
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        [JsonIgnore]
        private const string UserStyleConfigFilePath = "Style/User/UserStyleConfig.Json";

        /// <summary>
        /// 单例
        /// <br>注意：此单例主要用于获取序列化后的存储数据，用于数据的备份，而非样式的使用。</br>
        /// </summary>
        [JsonIgnore]
        public static UserStyleConfig Singleton
        {
            get
            {
                DeserializeFormFile();
                return _singleton;
            }
        }
        private static UserStyleConfig? _singleton;

        /// <summary>
        /// 通过文件反序列化数据
        /// </summary>
        private static void DeserializeFormFile()
        {
            if (_singleton != null && _singleton._controlStyleDir.Count > 0 && _singleton._styleValueDir.Count > 0)
                return;
            // A missing folder, a missing file or unreadable JSON yields null here, so Singleton
            // then returns null.
            _singleton = StyleSerializer.DeserializeFormFile<UserStyleConfig>(UserStyleConfigFilePath);
            _singleton?.FreshStyleValueDir();
        }
    }
}
