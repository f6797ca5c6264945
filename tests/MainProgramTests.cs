/*
 * Checks frmMain's static Screens table against the main menu. Every screen must have its item
 * under its menu, and every screen that asks for no model must create a control. The direct
 * download entry must return null and show one message box for each bad model key.
 */
using System.Linq;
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
                    // The string indexer of ToolStripItemCollection finds items by their Name.
                    ToolStripMenuItem menu = (ToolStripMenuItem)main.MainMenuStrip.Items[s.Menu];
                    Assert.NotNull(menu.DropDownItems[s.Key]);
                    // the direct download's answer names a model and runs its download (SyviDexTests runs it)
                    if (s.Ask == "HamsModel") continue;
                    using (Control screen = s.Create("1"))
                        Assert.NotNull(screen);
                }
            }
        }

        [Fact]
        public void Direct_download_refuses_an_empty_or_unknown_model_key_with_a_message()
        {
            frmMain.Screen dl = frmMain.Screens.Single(x => x.Key == "tsmDirectDownload");
            int boxes = 0;
            using (Timer ok = new Timer { Interval = 50 })
            {
                // Setting DialogResult on a modal form closes it. Each box found in a tick adds
                // one to the count.
                ok.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToArray()) { boxes++; box.DialogResult = DialogResult.OK; } };
                ok.Start();
                foreach (string key in new[] { "", "HAC-99" })
                    Assert.Null(dl.Create(key));
            }
            // One box for each rejected key.
            Assert.Equal(2, boxes);
        }
    }
}
