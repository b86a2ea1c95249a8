using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using Newtonsoft.Json.Linq;
using Xunit;
using GarviMex.Tests.Shared;

namespace UserControls.Tests
{
    public class StyleTests
    {
        [Fact]
        public void RegisteredControlTakesDefaultStyleAndIsRestyledWhenTheConfigChanges()
        {
            Ui.Run(() =>
            {
                var manager = DefaultStyleManager.Instance;
                var defaults = DefaultStyleConfig.Singleton;
                Assert.Same(defaults, manager.StyleConfig);
                var userFile = Path.Combine("Style", "User", "UserStyleConfig.Json");
                var label = new GarviMexLabel { BackColor = Color.Red, ForeColor = Color.Red, Font = new Font(FontFamily.GenericSerif, 20f) };
                try
                {
                    manager.RegisterControl(label);
                    Assert.Equal(Color.FromArgb(42, 42, 42).ToArgb(), label.BackColor.ToArgb());
                    Assert.Equal(Color.FromArgb(234, 234, 234).ToArgb(), label.ForeColor.ToArgb());
                    Assert.Equal(20f, label.Font.Size); // without StyleFlag.FontSize the size stays

                    // A user style: the shipped default file with another label colour.
                    var json = JObject.Parse(File.ReadAllText(Path.Combine("Style", "Default", "DefaultStyleConfig.Json")));
                    json["colorDate"]["GarviMexLabel_BackColor"] = "10, 20, 30";
                    Directory.CreateDirectory(Path.GetDirectoryName(userFile));
                    File.WriteAllText(userFile, json.ToString());
                    int changed = 0;
                    manager.StyleChanged += (_, _) => changed++;

                    manager.StyleConfig = UserStyleConfig.Singleton;

                    Assert.Equal(1, changed);
                    Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), label.BackColor.ToArgb());
                }
                finally
                {
                    File.Delete(userFile);
                    manager.StyleConfig = defaults;
                    label.Dispose();
                }
            });
        }

        [Fact]
        public void RecursionRegistersOnlyChildrenThatAskForStyleAndKeepsTheirSizeUnlessFontSize()
        {
            Ui.Run(() =>
            {
                using var page = new StylePage();
                DefaultStyleManager.Instance.RegisterControlRecursion(page);
                Assert.Equal(Color.FromArgb(42, 42, 42).ToArgb(), page.Styled.BackColor.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), page.Unstyled.BackColor.ToArgb());
                Assert.Equal(11f, page.Sized.Font.Size); // FontSize takes the configured 11pt title font
            });
        }

        private class StylePage : UserControl
        {
            public GarviMexLabel Styled = new GarviMexLabel { StylizeFlag = true, BackColor = Color.Red };
            public GarviMexLabel Unstyled = new GarviMexLabel { StylizeFlag = false, BackColor = Color.Red };
            public GarviMexLabel Sized = new GarviMexLabel { StylizeFlag = true, StyleFlags = StyleFlag.FontSize, Font = new Font(FontFamily.GenericSerif, 20f) };
        }
    }
}
