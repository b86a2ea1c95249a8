using System.Diagnostics;

namespace GarviMex.U2.BaseControl
{
    /// <summary>
    /// Which page of the help document belongs to which window: the command that opens the help
    /// document at the window's page (the window's name as the page's named destination).
    /// </summary>
    public class HelpDocumentManager
    {
        public static HelpDocumentManager Default { get; } = new HelpDocumentManager();

        /// <summary>The help document (beside the program).</summary>
        public string DocumentPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Help.pdf");

        /// <summary>The command opening the help document at <paramref name="windowName"/>'s page.</summary>
        public string GetCommand(string windowName) => $"\"{DocumentPath}\" #nameddest={windowName}";
    }

    /// <summary>
    /// Opens the help document: hands a command of <see cref="HelpDocumentManager"/> to the help
    /// viewer the program registered (<see cref="Viewer"/>), else to the system's viewer.
    /// </summary>
    public static class HelpProcessManager
    {
        /// <summary>The program's help viewer: takes the document path and the named destination.</summary>
        public static Action<string, string> Viewer { get; set; }

        /// <summary>False when the document is not there.</summary>
        public static bool SendCommand(string command)
        {
            if (string.IsNullOrEmpty(command)) return false;
            int split = command.LastIndexOf(" #nameddest=", StringComparison.Ordinal);
            string path = (split < 0 ? command : command.Substring(0, split)).Trim('"');
            string destination = split < 0 ? "" : command.Substring(split + " #nameddest=".Length);
            if (!File.Exists(path)) return false;
            if (Viewer != null) Viewer(path, destination);
            else Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            return true;
        }
    }
}
