using System.Reflection;
using Acquisition;
using EventBus;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Oscilloscope;
using GarviMex.U2;
using Veldrid.Windows.Winform;

namespace U2.Tests
{
    /// <summary>
    /// The program as its start builds it: the main presenter over the acquisition stand-in, the
    /// main window, and its waveform area joined by <see cref="WaveformEntry"/>. Frames are taken
    /// one at a time (<see cref="Frame"/>) and drawn through the plot's Render. Errors the plot
    /// logs instead of throwing are collected in <see cref="Errors"/>.
    /// </summary>
    internal sealed class Scope : IDisposable
    {
        private readonly IntPtr _Log;

        public Scope(AcquisitionSettings settings = null)
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            TriggerPrsnt.Type = TriggerType.Edge;
            TriggerPrsnt.Mode = TriggerMode.Auto;
            TriggerPrsnt.State = TriggerState.Auto;
            Dso = new DsoPrsnt(new AcquisitionDevice(settings ?? AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            GarviMex.Program.Oscilloscope = Dso;
            _Log = EventBroker.Instance.GetEvent<LogEventArgs>().Subscrip((s, e) => Errors.Add(e.Data));
            Form = new DsoForm(Dso);
            Plot = WaveformEntry.Register(Form);
            Form.Show();
            Application.DoEvents();
            // The frames are taken by the test, not by the window's loop.
            Dso.Acquisition.Stop();
            Control = Form.MultiWindowManager.GetWindow(0).Area.Controls.OfType<VeldridControl>().Single();
        }

        public DsoPrsnt Dso { get; }

        public DsoForm Form { get; }

        public WaveformGPUPlot Plot { get; }

        public VeldridControl Control { get; }

        public List<LogEventArgs> Errors { get; } = new List<LogEventArgs>();

        public T Channel<T>(ChannelId id) where T : class, IChnlPrsnt => Dso.TryGetChannel(id, out var chnl) ? chnl as T : null;

        /// <summary>Takes <paramref name="count"/> frames, drawing each.</summary>
        public void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Dso.Acquisition.Acquire();
                Plot.Render();
                Application.DoEvents();
            }
        }

        /// <summary>Everything the plot shows, of type <typeparamref name="T"/>.</summary>
        public List<T> Shown<T>() => Control.Series.Concat(Control.Cursors).Concat(Control.Sundries).Concat(Control.Axes).OfType<T>().ToList();

        /// <summary>Opens the main window's tools menu and clicks the entry of this language key; returns the window it opened.</summary>
        public Form ChooseTool(string key)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>("_BtnTools"), new object[] { EventArgs.Empty });
            var menu = Field<ContextMenuStrip>("_ToolMenu");
            var item = menu.Items.Cast<ToolStripItem>().Single(x => x.Text == LanguageManger.Instance.GetIDMessage(key));
            menu.Close();
            item.PerformClick();
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Except(before).Single();
        }

        private T Field<T>(string name) => (T)typeof(DsoForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        public static void WaitFor(Func<bool> condition, int seconds = 5)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            EventBroker.Instance.GetEvent<LogEventArgs>().UnSubscrip(_Log);
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList()) form.Close();
            Form.Close();
            Form.Dispose();
        }
    }
}
