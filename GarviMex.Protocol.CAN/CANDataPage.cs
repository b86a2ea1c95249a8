using System.ComponentModel;
using GarviMex.Core.Decode;

namespace GarviMex.Protocol.CAN;

/// <summary>
/// Data condition page of the CAN serial trigger: the data bytes (hex) and their count.
/// </summary>
[ToolboxItem(false)]
public class CANDataPage : TriggerDataPage<CANTrigSerialPrsnt>
{
}
