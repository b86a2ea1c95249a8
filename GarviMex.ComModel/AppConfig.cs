using System.Xml.Serialization;

namespace GarviMex.ComModel
{
    /// <summary>
    /// The program's settings, kept in its own settings file (XML): loaded on first use, written by
    /// <see cref="SaveConfig"/>. The config tool lists and edits every public property.
    /// </summary>
    public class AppConfig
    {
        public const string DefaultFileName = "AppConfig.xml";
        private static readonly object _Lock = new object();
        private static AppConfig _Instance;
        private static string _FilePath;

        public string PRODUCT { get; set; } = "";
        public bool ENABLE_AWG2 { get; set; } = true;
        public bool ENABLE_LA { get; set; } = true;
        /// <summary>Maker and serial number the instrument reports (*IDN?, :SYST:INFO?); the serial-number tool writes the latter.</summary>
        public string MANUFACTURER { get; set; } = "GarviMex";
        public string SERIAL_NUMBER { get; set; } = "";
        /// <summary>Port of the SCPI WebSocket server the web panel connects to.</summary>
        public int SCPI_PORT { get; set; } = 8081;
        /// <summary>Settings file (JSON) of another maker's command map; empty for none.</summary>
        public string SCPI_ADAPTER_FILE { get; set; } = "";

        /// <summary>
        /// The settings of the file at <paramref name="path"/>; an empty path means the default file
        /// beside the program. The first call fixes the file; later calls return the same instance.
        /// </summary>
        public static AppConfig GetIntance(string path)
        {
            lock (_Lock)
            {
                if (_Instance == null)
                {
                    _FilePath = string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName) : path;
                    _Instance = Load(_FilePath);
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Reads the settings file again, so the next <see cref="GetIntance"/> returns what was saved.
        /// </summary>
        public static void UpdateInstance()
        {
            lock (_Lock)
            {
                if (_FilePath != null) _Instance = Load(_FilePath);
            }
        }

        public void SaveConfig()
        {
            var file = _FilePath ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName);
            using var stream = File.Create(file);
            new XmlSerializer(typeof(AppConfig)).Serialize(stream, this);
        }

        private static AppConfig Load(string file)
        {
            if (!File.Exists(file)) return new AppConfig();
            using var stream = File.OpenRead(file);
            return (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(stream);
        }
    }
}
