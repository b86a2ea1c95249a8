using GarviMex.UserControls;
using Xunit;
using GarviMex.Tests.Shared;

namespace UserControls.Tests
{
    public class FormTests
    {
        [Fact]
        public void FloatFormShowsItsHeaderIconsAndEscOrTheCloseIconClosesIt()
        {
            Ui.Run(() =>
            {
                using var form = new FloatForm { Title = "Tool" };
                Ui.WhenIdle(() =>
                {
                    var strip = form.TopStrip;
                    Assert.Equal("Tool", strip.Title);
                    foreach (var shown in new[] { strip.RightToolBtn, strip.MiddleToolBtn, strip.LeftToolBtn })
                    {
                        Assert.True(shown.Visible);
                        Assert.NotNull(shown.Icon);
                    }
                    Assert.False(strip.ExtraToolBtn.Visible);
                    Assert.False(strip.FourToolBtn.Visible);
                    Ui.PostKey(strip.RightToolBtn, Keys.Escape);
                });
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());

                using var second = new FloatForm();
                bool closeRaised = false;
                second.CloseClick += (_, _) => closeRaised = true;
                Ui.WhenIdle(() => Ui.Click(second.TopStrip.RightToolBtn));
                second.ShowDialog();
                Assert.True(closeRaised);
                Assert.False(second.Visible);
            });
        }

        [Fact]
        public void PinnedFloatFormIgnoresEsc()
        {
            Ui.Run(() =>
            {
                using var form = new FloatForm();
                bool stayedOpen = false;
                Ui.WhenIdle(() =>
                {
                    Ui.Click(form.TopStrip.MiddleToolBtn); // pin
                    Ui.PostKey(form.TopStrip.RightToolBtn, Keys.Escape);
                    Ui.WhenIdle(() =>
                    {
                        stayedOpen = form.Visible;
                        Ui.Click(form.TopStrip.RightToolBtn);
                    });
                });
                form.ShowDialog();
                Assert.True(form.IsFixed);
                Assert.True(stayedOpen);
            });
        }

        [Fact]
        public void DirectoryBrowserListsTheFoldersOfADirectoryAndReturnsTheChosenOne()
        {
            var root = Path.Combine(Path.GetTempPath(), "dirbrowser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "alpha"));
            Directory.CreateDirectory(Path.Combine(root, "beta"));
            // The list starts at the desktop folder, which must exist.
            var desktop = Path.Combine(root, "Desktop");
            Directory.CreateDirectory(desktop);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                DialogResult result = DialogResult.None;
                string chosen = null, chosenName = null;
                List<string> listed = null;
                Ui.Run(() =>
                {
                    using var form = new DirectoryBrowserForm(root);
                    Ui.WhenIdle(() =>
                    {
                        var page = Ui.Field<DirectoryTlv>(form, "DirectoryPage");
                        page.SynchronizeChildDir("beta");
                        var selected = page.SelectedItems.Cast<TreeListViewItem>().Single();
                        listed = selected.Parent.Items.Select(x => x.Text).ToList();
                        Ui.Click(Ui.Field<Control>(form, "BtnYes"));
                    });
                    result = form.ShowDialog();
                    chosen = form.ChoosedDirPath;
                    chosenName = form.ChoosedDirName;
                });
                Assert.Equal(DialogResult.Yes, result);
                Assert.Equal(new[] { "Desktop", "alpha", "beta" }, listed.OrderBy(x => x, StringComparer.Ordinal));
                Assert.Equal(Path.Combine(root, "beta"), chosen);
                Assert.Equal("beta", chosenName);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void DirectoryBrowserOpenedWithoutAPathListsTheDrivesWithTheDesktopChosen()
        {
            var desktop = Path.Combine(Path.GetTempPath(), "dirbrowser-" + Guid.NewGuid().ToString("N"), "Desktop");
            Directory.CreateDirectory(desktop);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                List<string> drives = null;
                string selected = null;
                Ui.Run(() =>
                {
                    using var form = new DirectoryBrowserForm();
                    Ui.WhenIdle(() =>
                    {
                        var page = Ui.Field<DirectoryTlv>(form, "DirectoryPage");
                        drives = page.Items.Select(x => x.Text).ToList();
                        selected = page.SelectedItems.Cast<TreeListViewItem>().Single().FullPath;
                        Ui.Click(Ui.Field<Control>(form, "BtnCancel"));
                    });
                    form.ShowDialog();
                });
                Assert.NotEmpty(drives);
                Assert.Equal(desktop, selected);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(desktop), true);
            }
        }
    }
}
