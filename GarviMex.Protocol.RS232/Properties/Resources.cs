// Resources of GarviMex.Protocol.RS232 (the part shipped no Resources.resx): the texts the
// panels fall back to when the language table has no entry. The embedded table
// (Resources.resx) is empty: every lookup gives null and the panels show the enum member's name.
namespace GarviMex.Protocol.RS232.Properties
{
    internal static class Resources
    {
        private static System.Resources.ResourceManager _ResourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            _ResourceManager ??= new System.Resources.ResourceManager("GarviMex.Protocol.RS232.Properties.Resources", typeof(Resources).Assembly);
    }
}
