// Part of the stand-in for the Windows devcon tool and the HID touch screen it switches (GarviMex.Touch).
// No touch screen exists here: the touch screens of this machine are the lines of a device list
// file named by the environment variable DEVCON_DEVICES, one per line, "enabled <instance id>" or
// "disabled <instance id>" (e.g. "enabled HID\VID_0EEF&PID_C000&COL01\7&2A8E5F0&0&0000").
// Without the variable, or the file, there are none.
namespace DevCon
{
    public static class TouchScreens
    {
        public const string ListVariable = "DEVCON_DEVICES";

        private const string Enabled = "enabled", Disabled = "disabled";

        private static string ListFile => Environment.GetEnvironmentVariable(ListVariable);

        /// <summary>The listed touch screens: instance id and whether it is enabled.</summary>
        public static List<(string InstanceId, bool Enabled)> Read()
        {
            var file = ListFile;
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return new List<(string, bool)>();
            return File.ReadAllLines(file)
                .Select(line => line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length == 2 && (parts[0] == Enabled || parts[0] == Disabled))
                .Select(parts => (parts[1].Trim(), parts[0] == Enabled))
                .ToList();
        }

        /// <summary>
        /// Enables or disables the listed touch screen with this instance id (case does not count);
        /// false when the list has none.
        /// </summary>
        public static bool Set(string instanceId, bool enable)
        {
            var devices = Read();
            int index = devices.FindIndex(x => string.Equals(x.InstanceId, instanceId, StringComparison.OrdinalIgnoreCase));
            if (index < 0) return false;
            devices[index] = (devices[index].InstanceId, enable);
            File.WriteAllLines(ListFile, devices.Select(x => $"{(x.Enabled ? Enabled : Disabled)} {x.InstanceId}"));
            return true;
        }
    }
}
