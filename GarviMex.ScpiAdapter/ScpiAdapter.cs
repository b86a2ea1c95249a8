/*
 * Declares what every concrete adapter must supply: manufacturer, product model, software version
 * and a read-only list of command mappings; the class itself holds no state or logic.
 */
using GarviMex.ComModel;
using System.Collections.Generic;

namespace GarviMex.ScpiAdapter
{
    public abstract class ScpiAdapter
    {
        public abstract ManufacturerAdatper Manufacturer { get; }

        public abstract string ProductModel { get; }
        /// <summary>
        /// 软件版本号： x.x.xx
        /// </summary>
        public abstract string SoftwareVersion { get; }
        /// <summary>
        /// 命令映射表
        /// </summary>
        public abstract IReadOnlyList<CmdMapTable> CmdTable { get; }
    }
}
