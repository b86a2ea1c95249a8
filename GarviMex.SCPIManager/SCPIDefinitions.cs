/*
 * Shared declarations: combinable link-kind flags, the delegate signatures that query and setting
 * handlers must match, and the three command kinds a tree node can carry.
 */
namespace GarviMex.SCPIManager
{
    [System.Flags]
    public enum CommunicationType
    {
        None = 0,
        USB = 1,
        LXI = 2,
        WebModel = 4,
        COM = 8,
    }

    public delegate bool SCPICMD_QueryFunction(SCPICommandProcessFuncParam param, ref SCPISendMessage sendMessage);

    public delegate bool SCPICMD_SettingFunction(SCPICommandProcessFuncParam param);

    public enum ScpiCmdType
    {
        OnlySetting = 0,
        OnlyQuery = 1,
        SettingQuery = 2,
    }
}
