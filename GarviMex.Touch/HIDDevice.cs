using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevCon;
using HidSharp;

namespace GarviMex.Touch;

/// <summary>
/// One HID device of this computer, listed through HidSharp (with the stand-in touch screens, stubs/DevCon). Enable tells whether the device is
/// present (a disabled device drops out of the HID list); setting it runs the devcon tool at
/// DevConPath on the device's instance id.
/// </summary>
public class HIDDevice
{
    // HID usage page Digitizers (0x0D), usage Touch Screen (0x04): the collection Windows names
    // "HID-compliant touch screen".
    private const uint TouchScreenUsage = 0x000D0004;

    private readonly string _DevicePath;

    private HIDDevice(HidDevice device)
    {
        _DevicePath = device.DevicePath;
        Description = GetDescription(device);
    }

    /// <summary>Where TouchController writes the devcon tool.</summary>
    public static string DevConPath { get; } = Path.Combine(Path.GetTempPath(), "devcon.exe");

    public string Description { get; }

    public event Action<bool>? TouchChanged;

    public bool Enable
    {
        get => Devices.Local.GetHidDevices().Any(x => x.DevicePath == _DevicePath);
        set
        {
            var info = new ProcessStartInfo(DevConPath, $"{(value ? "enable" : "disable")} \"@{GetInstanceId(_DevicePath)}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using var process = Process.Start(info);
            process.WaitForExit();
            if (process.ExitCode == 0)
                TouchChanged?.Invoke(value);
        }
    }

    public static IEnumerable<HIDDevice> GetHIDDevices()
    {
        return Devices.Local.GetHidDevices().Select(x => new HIDDevice(x)).ToList();
    }

    private static string GetDescription(HidDevice device)
    {
        try
        {
            if (device.GetReportDescriptor().DeviceItems.Any(x => x.Usages.GetAllValues().Contains(TouchScreenUsage)))
                return "HID-compliant touch screen";
        }
        catch (Exception)
        {
            // A descriptor that cannot be read leaves the device's own name.
        }
        return device.GetFriendlyName();
    }

    // \\?\hid#vid_0eef&pid_c000&col01#7&2a8e5f0&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}
    // -> HID\VID_0EEF&PID_C000&COL01\7&2A8E5F0&0&0000
    private static string GetInstanceId(string devicePath)
    {
        var path = devicePath.StartsWith(@"\\?\") ? devicePath.Substring(4) : devicePath;
        var guid = path.LastIndexOf("#{", StringComparison.Ordinal);
        if (guid >= 0)
            path = path.Substring(0, guid);
        return path.Replace('#', '\\').ToUpperInvariant();
    }
}
