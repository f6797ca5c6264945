/*
 * Switches every ToolStrip item that has an image between showing the icon only and showing the
 * icon followed by its text.
 */
using System.Windows.Forms;

namespace CommLibrary
{
    public static class clToolStripText
    {
        public static void doChange(ToolStrip ts, bool bShow)
        {
            foreach (ToolStripItem tsi in ts.Items)
            {
                // Items without an image are skipped, so text-only items stay readable in both
                // modes.
                if (tsi.Image != null)
                    if (bShow)
                    {
                        tsi.DisplayStyle=ToolStripItemDisplayStyle.ImageAndText;
                        tsi.TextImageRelation = TextImageRelation.ImageBeforeText;
                    }
                    else
                    {
                        tsi.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        tsi.TextImageRelation = TextImageRelation.ImageBeforeText;
                    }
            }
        }
    }
}
