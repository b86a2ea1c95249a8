namespace GarviMex.USBBridge
{
    /// <summary>
    /// Which firmware the bound device runs, told by its friendly name: the application, the boot
    /// loader, or the boot programmer (the RAM image that writes the EEPROM).
    /// </summary>
    public enum UsbState
    {
        NotFound = 0,
        IsApp,
        IsBootLoader,
        IsBootProgrammer,
    }

    /// <summary>Abilities the firmware reports as bits of request 0xDA.</summary>
    [System.Flags]
    public enum FirmwareAbilitys : uint
    {
        /// <summary>The host polls request 0xFF for the size the device has pending.</summary>
        SupportSetupHoldingHands = 0x1,
    }
}
