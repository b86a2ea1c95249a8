using GarviMex.Controls.Language;
using Xunit;

namespace UserControls.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void TextFollowsTheCurrentLanguageAndSwitchingRaisesLanguageChanged()
        {
            var manager = LanguageManger.Instance;
            var start = manager.Language;
            ILanguage raised = null;
            EventHandler<ILanguage> handler = (_, l) => raised = l;
            manager.LanguageChanged += handler;
            try
            {
                Assert.Equal("取消", manager.GetIDMessage("QuXiao"));

                var english = new XMLLanguage("en_US.xml");
                manager.Language = english;

                Assert.Same(english, raised);
                Assert.Equal("Cancel", manager.GetIDMessage("QuXiao", Kind.text));
            }
            finally
            {
                manager.LanguageChanged -= handler;
                manager.Language = start;
            }
        }

        [Fact]
        public void KeyWithoutEntryGivesTheDefaultTextOrElseTheKey()
        {
            var manager = LanguageManger.Instance;
            Assert.Equal("允许", manager.GetIDMessage("NoSuchKey", "text", "允许"));
            Assert.Equal("NoSuchKey", manager.GetIDMessage("NoSuchKey"));
            Assert.Equal("NoSuchKey", manager.GetIDMessage("NoSuchKey", "text", null));
            Assert.Equal("Wu", manager.GetIDMessage("Wu", "tooltip")); // no such property of an entry
        }
    }
}
