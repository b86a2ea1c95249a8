using GarviMex.Touch;
using GarviMex.WaveForm.Tool;
using PDFViewer;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The tool windows of the main window's tools menu: the waveform file tool (GarviMex.WaveForm.Tool), the help
    /// document in the PDF viewer (PDFViewer) and touch on/off (GarviMex.Touch).
    /// </summary>
    public static class ToolsEntry
    {
        /// <summary>The help document the program ships (Help/Help.pdf beside it).</summary>
        public static string HelpDocument => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Help.pdf");

        public static void Register(DsoForm form)
        {
            form.AddTool("BoXingWenJianGongJu", () => OpenWaveformTool(form));
            form.AddTool("BangZhuWenDang", () => OpenHelp(form));
            form.AddTool("ChuMoKaiGuan", () => TouchController.EnableTouch(!TouchController.IsTouchable()));
        }

        /// <summary>The waveform file tool; the help icon of its header opens the help document.</summary>
        public static WfmTool OpenWaveformTool(Form owner)
        {
            var tool = new WfmTool { IsShowHelp = true };
            tool.HelpClick += (s, e) => OpenHelp(owner);
            tool.Show(owner);
            return tool;
        }

        public static ViewerForm OpenHelp(Form owner)
        {
            var viewer = new ViewerForm();
            viewer.Open(HelpDocument);
            viewer.Show(owner);
            return viewer;
        }
    }
}
