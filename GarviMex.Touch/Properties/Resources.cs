// Resources of GarviMex.Touch (the part shipped no Resources.resx): the devcon tools that
// TouchController writes to HIDDevice.DevConPath, read from the assembly's embedded files.
using System.IO;

namespace GarviMex.Touch.Properties;

internal static class Resources
{
    internal static byte[] devcon32 => Read("devcon32.exe");

    internal static byte[] devcon64 => Read("devcon64.exe");

    private static byte[] Read(string name)
    {
        using var stream = typeof(Resources).Assembly.GetManifestResourceStream("GarviMex.Touch.Properties." + name);
        using var memory = new MemoryStream();
        stream.CopyTo(memory);
        return memory.ToArray();
    }
}
