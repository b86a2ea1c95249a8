namespace GarviMex.SCPIManager.Properties
{
    /// <summary>
    /// The strings of Resources.resx: the WebSocket server's port and the screen sizes that map the
    /// web page's pointer to the program's screen.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GarviMex.SCPIManager.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>The port the WebSocket server listens on (another free port when it is taken).</summary>
        internal static string SocketPort => ResourceManager.GetString("SocketPort", Culture);

        /// <summary>Width of the screen image on the web page, in the page's pixels.</summary>
        internal static string WebScreenX => ResourceManager.GetString("WebScreenX", Culture);

        internal static string WebScreenY => ResourceManager.GetString("WebScreenY", Culture);

        /// <summary>Width of the program's screen, in its pixels.</summary>
        internal static string DefaultScreenX => ResourceManager.GetString("DefaultScreenX", Culture);

        internal static string DefaultScreenY => ResourceManager.GetString("DefaultScreenY", Culture);
    }
}
