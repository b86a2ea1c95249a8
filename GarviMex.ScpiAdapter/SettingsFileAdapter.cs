using GarviMex.ComModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace GarviMex.ScpiAdapter
{
    /// <summary>
    /// An adapter whose maker, model, version and command map are given in a settings file (JSON with
    /// the property names of this class and of CmdMapTable).
    /// </summary>
    public class SettingsFileAdapter : ScpiAdapter
    {
        [JsonConstructor]
        public SettingsFileAdapter(ManufacturerAdatper manufacturer, string productModel, string softwareVersion, List<CmdMapTable> cmdTable)
        {
            Manufacturer = manufacturer;
            ProductModel = productModel;
            SoftwareVersion = softwareVersion;
            CmdTable = cmdTable ?? new List<CmdMapTable>();
        }

        public override ManufacturerAdatper Manufacturer { get; }

        public override string ProductModel { get; }

        public override string SoftwareVersion { get; }

        public override IReadOnlyList<CmdMapTable> CmdTable { get; }

        public static SettingsFileAdapter Load(string path)
        {
            return JsonConvert.DeserializeObject<SettingsFileAdapter>(File.ReadAllText(path));
        }
    }
}
