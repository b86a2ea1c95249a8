/*
 * Manages one touch-screen HID device located once at type initialization: the first device whose
 * description matches a listed name is kept, its TouchChanged event is forwarded, and the devcon
 * bytes for the OS bitness are written to HIDDevice.DevConPath. The public methods read or set
 * that device's Enable flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using GarviMex.Touch.Properties;

namespace GarviMex.Touch;

public static class TouchController
{
    static TouchController()
    {
        _DeviceNameList = new List<string>()
        {
            "符合 HID 标准的触摸屏", "HID-compliant touch screen"
        };

        var identity = WindowsIdentity.GetCurrent();
        var principal = new WindowsPrincipal(identity);
        _IsAdministrator = principal.IsInRole(WindowsBuiltInRole.Administrator);

        // Names are tried in list order, so the first listed name takes priority when both match.
        foreach (var item in _DeviceNameList)
        {
            _HidDevice = HIDDevice.GetHIDDevices().FirstOrDefault(x => x.Description == item);
            if (_HidDevice != null)
            {
                break;
            }
        }

        // With no device, neither the event hookup nor the devcon file is written, and both public
        // methods return false.
        if (_HidDevice is null)
        {
            return;
        }

        _HidDevice.TouchChanged += _HidDevice_TouchChanged;

        var devcon = Environment.Is64BitOperatingSystem ? Resources.devcon64 : Resources.devcon32;
        if (File.Exists(HIDDevice.DevConPath)) File.Delete(HIDDevice.DevConPath);
        File.WriteAllBytes(HIDDevice.DevConPath, devcon);
    }

    private static void _HidDevice_TouchChanged(bool obj)
    {
        TouchChanged?.Invoke(obj);
    }

    private static bool _IsAdministrator = false;
    private static HIDDevice? _HidDevice;
    private static List<string> _DeviceNameList;

    public static event Action<bool>? TouchChanged;

    public static bool IsTouchable()
    {
        if (_HidDevice is null)
            return false;
        return _HidDevice.Enable;
    }

    /// <summary>
    /// Returns whether the change was applied, not the new state; non-administrators get false with
    /// nothing changed.
    /// </summary>
    public static bool EnableTouch(bool isEnable)
    {
        if (_HidDevice is null || !_IsAdministrator)
            return false;

        _HidDevice.Enable = isEnable;
        return true;
    }
}
