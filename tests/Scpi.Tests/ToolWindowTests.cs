using System.Reflection;
using GarviMex.Controls.Language;
using GarviMex.Core;
using Xunit;

namespace GarviMex.Scpi.Tests
{
    /// <summary>The remote control's windows in the main window's tools menu, as the start registers them.</summary>
    [Collection("Program")]
    public class ToolWindowTests
    {
        private readonly RemoteProgram _Program;

        public ToolWindowTests(RemoteProgram program) => _Program = program;

        private T Field<T>(string name) => (T)typeof(DsoForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_Program.Form);

        [Fact]
        public void FirmwareUpdateOfAMissingFileShowsTheFailureAndGivesTheButtonBack()
        {
            var title = LanguageManger.Instance.GetIDMessage("GuJianShengJi");
            var window = _Program.OnUi(() =>
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>("_BtnTools"), new object[] { EventArgs.Empty });
                var menu = Field<ContextMenuStrip>("_ToolMenu");
                menu.Close();
                menu.Items.Cast<ToolStripItem>().Single(x => x.Text == title).PerformClick();
                return Application.OpenForms.Cast<Form>().Last(f => f.Text == title);
            });
            try
            {
                var controls = _Program.OnUi(() => window.Controls[0].Controls.Cast<Control>().ToList());
                var button = controls.OfType<Button>().Single(b => b.Text == title);
                var status = controls[controls.IndexOf(button) + 1];
                _Program.OnUi(() =>
                {
                    foreach (var path in controls.OfType<TextBox>()) path.Text = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".img");
                    button.PerformClick();
                    return true;
                });
                Assert.True(RemoteProgram.WaitFor(() => _Program.OnUi(() => button.Enabled && status.Text != "")));
                Assert.StartsWith(LanguageManger.Instance.GetIDMessage("ShiBai") + ": ", _Program.OnUi(() => status.Text));
            }
            finally
            {
                _Program.OnUi(() => { window.Close(); return true; });
            }
        }
    }
}
