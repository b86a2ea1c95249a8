using Acquisition;
using GarviMex;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The main window, opened as the start opens it. The style manager and the language are
    /// process-wide, so these tests run one after another.
    /// </summary>
    [Collection("MainWindow")]
    public class DsoFormTests
    {
        public DsoFormTests()
        {
            // As the start does: the style files are found beside the program.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        private static DsoForm OpenMainWindow(out DsoPrsnt dso)
        {
            dso = new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            var form = new DsoForm(dso);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => AllControls(c).Prepend(c));

        [Fact]
        public void MainWindowRunsTheAcquisitionLoopWhileOpen()
        {
            var form = OpenMainWindow(out var dso);
            try
            {
                WaitFor(() => dso.FrameCount >= 3 && AllControls(form).OfType<GarviMexLabel>().Any(l => l.Text.EndsWith(dso.FrameCount.ToString())));

                Assert.True(dso.Acquisition.IsRunning);
                Assert.True(dso.FrameCount >= 3);
                Assert.Same(form, dso.View);
                Assert.True(form.MultiWindowManager.GetWindow(0).IsMainForm);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
            Assert.False(dso.Acquisition.IsRunning);
            Assert.Null(dso.View);
        }

        [Fact]
        public void StyleChosenInTheMainWindowRestylesIt()
        {
            var form = OpenMainWindow(out _);
            try
            {
                var styles = form.GetStyles().ToList();
                Assert.Equal(2, styles.Count);
                var button = AllControls(form).OfType<GarviMexIconButton>().First();
                var bar = button.Parent;
                var colours = new List<(Color Button, Color Bar)>();
                foreach (var style in styles)
                {
                    form.ChooseStyle(style.Config);
                    Application.DoEvents();
                    Assert.Equal(style.Config.GetStyleFiledValue(DefaultStyleFiled.GarviMexIconButton_BackColor.ToString()), button.BackColor);
                    Assert.Equal(style.Config.GetStyleFiledValue(DefaultStyleFiled.FloatForm_HeadBackColor.ToString()), bar.BackColor);
                    colours.Add((button.BackColor, bar.BackColor));
                }
                Assert.NotEqual(colours[0], colours[1]);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void LanguageChosenInTheMainWindowRetranslatesIt()
        {
            var form = OpenMainWindow(out _);
            var before = LanguageManger.Instance.Language;
            try
            {
                var languages = form.GetLanguages().ToList();
                Assert.True(languages.Count >= 2);
                var titles = new List<string>();
                foreach (var language in languages)
                {
                    form.ChooseLanguage(language.File);
                    Application.DoEvents();
                    var table = new XMLLanguage(language.File);
                    Assert.Equal(table.Get("ShiBoQi"), form.Text);
                    Assert.Contains(AllControls(form).OfType<GarviMexIconButton>(), b => b.Text == table.Get("YangShi"));
                    titles.Add(form.Text);
                }
                Assert.Equal(titles.Count, titles.Distinct().Count());
            }
            finally
            {
                LanguageManger.Instance.Language = before;
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void MenusPaintEveryItemInTheirOwnColours()
        {
            var form = OpenMainWindow(out _);
            try
            {
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var button = (Control)typeof(DsoForm).GetField("_BtnKeyboard", flags).GetValue(form);
                typeof(Control).GetMethod("OnClick", flags).Invoke(button, new object[] { EventArgs.Empty });
                var menu = (GarviMexContextMenuStrip)typeof(DsoForm).GetField("_KeyboardMenu", flags).GetValue(form);
                WaitFor(() => menu.Visible);
                menu.Items[1].Select();
                using var bitmap = new Bitmap(menu.Width, menu.Height);
                menu.DrawToBitmap(bitmap, new Rectangle(Point.Empty, menu.Size));

                // Each row: its own background (the chosen one's in the selection colour) and its text on it.
                for (int i = 0; i < menu.Items.Count; i++)
                {
                    var row = menu.Items[i].Bounds;
                    int y = row.Top + row.Height / 2;
                    var back = (i == 1 ? menu.SelectedBackColor : menu.BackColor).ToArgb();
                    Assert.Equal(back, bitmap.GetPixel(row.Right - 2, y).ToArgb());
                    Assert.Contains(Enumerable.Range(row.Left, row.Width / 2), x => bitmap.GetPixel(x, y).ToArgb() != back);
                }
                menu.Close();
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
