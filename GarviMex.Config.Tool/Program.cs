/*
 * Starts the Windows Forms app: applies visual styles, text rendering and DPI settings, then runs
 * ConfigToolForm as the main window until it closes.
 */
namespace GarviMex.Config.Tool;

static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main()
    {
        ApplicationConfiguration.Initialize();
        Application.Run(new ConfigToolForm());
    }
}

static class ApplicationConfiguration
{
    /// <summary>
    ///  Initializes the application configuration.
    /// </summary>
    public static void Initialize()
    {
        // These must run before any window is created, so Initialize comes before Application.Run.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
    }
}
