using System.Collections.Concurrent;
using System.Reflection;
using Xunit;

// The panels use the process-wide style manager, language and hot knob: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Protocols.Tests
{
    /// <summary>
    /// Runs test bodies on one long-lived UI thread and reaches the controls inside the panels.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static Exception StepError;

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public static void Run(Action body, int timeoutMs = 60000)
        {
            Exception error = null;
            StepError = null;
            using var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            Assert.True(done.Wait(timeoutMs), "UI work timed out");
            error ??= StepError;
            if (error != null) throw new Exception("UI work failed: " + error, error);
        }

        /// <summary>Runs step once the message loop of a modal dialog is running.</summary>
        public static void WhenIdle(Action step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                timer.Stop();
                timer.Dispose();
                try { step(); }
                catch (Exception e)
                {
                    StepError ??= e;
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Shows <paramref name="panel"/> in a form, so it loads as in the program's dialogs.</summary>
        public static Form Show(Control panel)
        {
            var form = new Form { Width = 800, Height = 900 };
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>The control at a path of field names ("_LabelPage.CbxDataRelation").</summary>
        public static T Field<T>(object owner, string path)
        {
            object value = owner;
            foreach (var name in path.Split('.'))
            {
                FieldInfo field = null;
                for (var type = value.GetType(); type != null && field == null; type = type.BaseType)
                    field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field == null) throw new MissingFieldException(value.GetType().Name, name);
                value = field.GetValue(value);
            }
            return (T)value;
        }

        /// <summary>A click as the control gets it from the mouse.</summary>
        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        public static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();
    }
}
