namespace GarviMex.Tests.Shared
{
    internal static partial class Ui
    {
        /// <summary>Shows <paramref name="panel"/> in a form, so it loads as in the program's dialogs.</summary>
        public static Form Show(Control panel)
        {
            var form = new Form { Width = 800, Height = 900 };
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
