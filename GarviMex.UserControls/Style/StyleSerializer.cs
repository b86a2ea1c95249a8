using Newtonsoft.Json;

namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// 样式化的序列化工具类
    /// </summary>
    public static class StyleSerializer
    {
        /// <summary>
        /// Josn序列化成文件
        /// </summary>
        /// <param name="obj">被序列化对象</param>
        /// <param name="path">路径</param>
        public static void SerializeToFile(object obj, string path)
        {
            try
            {
                // Failures at any step are swallowed, so
                // the caller gets no sign that the write failed.
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);
                string dictionaryPath = Path.GetDirectoryName(path);
                // The directory is created first because File.WriteAllText does not create missing
                // folders.
                if (!string.IsNullOrEmpty(dictionaryPath) && !Directory.Exists(dictionaryPath))
                    Directory.CreateDirectory(dictionaryPath); // 自动创建目录
                File.WriteAllText(path, json);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Josn反序列化成对象
        /// </summary>
        /// <typeparam name="T">反序列化类型</typeparam>
        /// <param name="path">路径</param>
        /// <returns>反序列化成功，返回该类型的对象；反序列化失败，返回default(T)</returns>
        public static T? DeserializeFormFile<T>(string path) where T : class
        {
            try
            {
                string dictionaryPath = Path.GetDirectoryName(path);
                // A missing directory means no file can exist yet; it is created so a later save
                // succeeds, and null is returned.
                if (!string.IsNullOrEmpty(dictionaryPath) && !Directory.Exists(dictionaryPath))
                {
                    Directory.CreateDirectory(dictionaryPath); // 自动创建目录
                    return default(T);
                }
                if (!File.Exists(path))
                    return default(T);
                string json = File.ReadAllText(path);
                // Null is returned for a missing file, unreadable JSON or any exception, so
                // callers must treat null as "no stored settings".
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
