/*
 * Gives the header cell of each visible column a new 9.75 point regular font of the named face,
 * while hidden columns keep their header style.
 */
using System.Windows.Forms;

namespace CommLibrary
{
    public class clDataGridViewHeadText
    {
        public static void doChange(DataGridView dgv)
        {
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible == true)
                {
                    col.HeaderCell.Style.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular);
                }
            }
        }
    }
}
