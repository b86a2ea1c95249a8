using GarviMex.UserControls;
using Xunit;
using GarviMex.Tests.Shared;

namespace UserControls.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SubMenuWithASeparatorOpensWithItsItemsStyled()
        {
            Ui.Run(() =>
            {
                using var host = new Form { ClientSize = new Size(200, 100) };
                host.Show();
                using var menu = new GarviMexContextMenuStrip { ItemHeight = 30 };
                var sub = new ToolStripMenuItem("sub");
                sub.DropDownItems.Add(new ToolStripMenuItem("one"));
                sub.DropDownItems.Add(new ToolStripSeparator());
                sub.DropDownItems.Add(new ToolStripMenuItem("two"));
                menu.Items.Add(sub);
                menu.Items.Add(new ToolStripMenuItem("last"));
                try
                {
                    menu.Show(host, Point.Empty);
                    sub.ShowDropDown();
                    Assert.Equal(30, sub.DropDownItems[0].Height);
                    Assert.Equal(30, sub.DropDownItems[2].Height);
                }
                finally
                {
                    menu.Close();
                }
            });
        }
    }
}
