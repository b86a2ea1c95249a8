using System.Collections.Concurrent;
using System.Reflection;
using Xunit;

// Windows Forms and the process-wide style manager, language and hot knob: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarviMex.Tests.Shared
{
    /// <summary>
    /// Runs test bodies on one long-lived UI thread (Windows Forms wants one thread for its
    /// windows) and drives controls the way a user's input reaches them.
    /// </summary>
    internal static partial class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Files the program loads relative to the working directory (Style/...) ship next to it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        private static Exception StepError;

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

        /// <summary>
        /// Runs step once the message loop of a modal dialog is running (after showing it).
        /// </summary>
        public static void WhenIdle(Action step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                timer.Stop();
                timer.Dispose();
                try
                {
                    step();
                }
                catch (Exception e)
                {
                    StepError ??= e;
                    // Leaves the dialog the step was driving, so the test does not wait on it.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>The field at a path of field names ("_LabelPage.CbxDataRelation"), base classes included.</summary>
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

        public static void MouseDown(Control control, Point p) =>
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });

        public static void MouseUp(Control control, Point p) =>
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });

        /// <summary>
        /// Puts a key press (WM_KEYDOWN) into the window's message queue, as the keyboard does.
        /// </summary>
        public static void PostKey(Control target, Keys key)
        {
            const int WM_KEYDOWN = 0x100;
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono's Windows Forms keep their own message queue (XplatUI).
                var xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                var msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
                var post = xplat.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
                post.Invoke(null, new object[] { target.Handle, Enum.ToObject(msg, WM_KEYDOWN), (IntPtr)(int)key, IntPtr.Zero });
            }
            else
            {
                PostMessage(target.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();
    }
}
