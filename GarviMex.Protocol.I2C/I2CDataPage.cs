using System.ComponentModel;
using GarviMex.Core.Decode;

namespace GarviMex.Protocol.I2C;

/// <summary>
/// Data condition page of the I2C serial trigger: the data bytes (hex) and their count.
/// </summary>
[ToolboxItem(false)]
public class I2CDataPage : TriggerDataPage<I2CTrigSerialPrsnt>
{
}
