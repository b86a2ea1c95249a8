using System.Reflection;
using GarviMex.ComModel;
using GarviMex.Config.Tool;
using Xunit;

namespace ConfigTool.Tests
{
    public class ConfigToolTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static void Invoke(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        // Runs the form's own Load, grid edit and save click, closing each notice the save shows.
        private static void InForm(Action<ConfigToolForm, DataGridView> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using var form = new ConfigToolForm();
                    var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                    timer.Tick += (_, _) => { foreach (var box in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList()) box.Close(); };
                    form.Show();
                    body(form, Field<DataGridView>(form, "ConfigDataGridView"));
                    timer.Dispose();
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000));
            if (error != null) throw new Exception(error.ToString(), error);
        }

        private static string Cell(DataGridView grid, string name) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value == name).Select(r => (string)r.Cells[1].Value).SingleOrDefault();

        [Fact]
        public void SavedValueIsWrittenToTheSettingsFileAndShownAtTheNextStart()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            AppConfig.GetIntance(file);
            AppConfig.GetIntance("").PRODUCT = "";
            AppConfig.GetIntance("").ENABLE_LA = true;

            InForm((form, grid) =>
            {
                Assert.Equal("True", Cell(grid, nameof(AppConfig.ENABLE_LA)));
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == nameof(AppConfig.ENABLE_LA));
                // A double-click on a bool value toggles it.
                Invoke(form, "ConfigDataGridView_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, row.Index));
                Invoke(form, "SaveBtn_Click", form, EventArgs.Empty);
            });
            Assert.Contains("<ENABLE_LA>false</ENABLE_LA>", File.ReadAllText(file));

            // The product the code names hides the AWG2 and LA rows.
            AppConfig.GetIntance("").PRODUCT = "TorroTra_UPO7000L";
            AppConfig.GetIntance("").SaveConfig();
            AppConfig.UpdateInstance();
            InForm((form, grid) =>
            {
                Assert.Null(Cell(grid, nameof(AppConfig.ENABLE_LA)));
                Assert.Null(Cell(grid, nameof(AppConfig.ENABLE_AWG2)));
                Assert.NotNull(Cell(grid, nameof(AppConfig.PRODUCT)));
            });
            Assert.False(AppConfig.GetIntance("").ENABLE_LA);
            File.Delete(file);
        }
    }
}
