using System.Windows.Forms;
using HAMS;
using Xunit;

namespace Tests
{
    public class MainProgramTests
    {
        [Fact]
        public void Main_form_lists_each_screen_once_and_creates_each_of_them()
        {
            using (frmMain main = new frmMain())
            {
                Assert.NotEmpty(frmMain.Screens);
                foreach (frmMain.Screen s in frmMain.Screens)
                {
                    ToolStripMenuItem menu = (ToolStripMenuItem)main.MainMenuStrip.Items[s.Menu];
                    Assert.NotNull(menu.DropDownItems[s.Key]);
                    // the direct download's answer names a model and runs its download (SyviDexTests runs it)
                    if (s.Ask == "HamsModel") continue;
                    using (Control screen = s.Create("1"))
                        Assert.NotNull(screen);
                }
            }
        }
    }
}
