/*
 * Turns 32-bit words reported by the device into readable values: a list of supported abilities,
 * and a flag for whether it is running on USB 3.0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarviMex.USBBridge
{
    /// <summary>
    /// 下位机功能
    /// </summary>
    public class FirmwareAbility
    {
        public FirmwareAbility(UInt32 abilityData)
        {
            Abilitys = new List<FirmwareAbilitys>();
            if (abilityData == 0) return;
            // Each enum value is used as a bit mask. A zero-valued member can never match, and
            // values already in the list are skipped.
            foreach (FirmwareAbilitys ability in Enum.GetValues(typeof(FirmwareAbilitys)))
                if ((abilityData & (UInt32)ability) != 0 && Abilitys.Contains(ability) == false) Abilitys.Add(ability);
        }

        /// <summary>支持的功能</summary>
        public List<FirmwareAbilitys> Abilitys { get; }
    }

    public class FirmwareState
    {
        public FirmwareState(UInt32 state)
        {
            // Only bit 0 is read, so 0x3 gives true and 0x2 gives false.
            RunningInUsb30 = ((state & 0x1) == 0x1);
        }
        /// <summary>是否运行在usb3.0</summary>
        public bool StateRunningInUsb30 { get { return RunningInUsb30; } }

        public bool RunningInUsb30;
    }
}
