// Stand-in for the Windows devcon tool (GarviMex.Touch writes it to HIDDevice.DevConPath and runs it):
// "devcon enable|disable @<instance id>" switches that device of the touch screen list
// (TouchScreens). Exit code 0 done, 2 no such device, 3 wrong command line, as devcon's.
namespace DevCon
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "enable" && args[0] != "disable") || !args[1].StartsWith("@"))
            {
                Console.Error.WriteLine("devcon enable|disable @<instance id>");
                return 3;
            }
            var id = args[1].Substring(1);
            if (!TouchScreens.Set(id, args[0] == "enable"))
            {
                Console.WriteLine("No matching devices found.");
                return 2;
            }
            Console.WriteLine($"{id}: {(args[0] == "enable" ? "Enabled" : "Disabled")}");
            Console.WriteLine($"1 device(s) {(args[0] == "enable" ? "enabled" : "disabled")}.");
            return 0;
        }
    }
}
