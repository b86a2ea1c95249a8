using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;

namespace GarviMex.Oscilloscope
{
    internal static class Program
    {
        /// <summary>
        /// Setting of the acquisition hardware stand-in (signal per input), beside the program;
        /// without it every input gets its default signal. A first argument names another file.
        /// </summary>
        private const string AcquisitionSettingsFile = "Acquisition.xml";

        [STAThread]
        private static void Main(string[] args)
        {
            // The style files (Style/...) are found relative to the working directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AcquisitionSettingsFile);
            var device = new AcquisitionDevice(AcquisitionSettings.Load(file, ChannelIdExt.AnaChnlNum));
            GarviMex.Program.Oscilloscope = new DsoPrsnt(device);

            var form = new DsoForm(GarviMex.Program.Oscilloscope);
            ToolsEntry.Register(form);
            RemoteEntry.Register(form);
            SurfaceEntry.Register(form);
            VisualTriggerEntry.Register(form);
            WaveformEntry.Register(form);
            RfEntry.Register(form);
            PlatformEntry.Register(form);
            Application.Run(form);
        }
    }
}
