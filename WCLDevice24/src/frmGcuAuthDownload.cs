/*
 * Opens the GCU authority download control so it fills the dialog, then ticks the rows of its
 * device grid. Only the controllers listed in inDeviceIds end up ticked.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibraryGroup.DraromexUC.NCUGCU;

namespace WCLDevice24
{
    /// <summary>
    /// 權限下載 of the given controllers: the GCU authority download (ucGCUAuthDownload) with only
    /// the listed DeployDevice ids checked.
    /// </summary>
    public class frmGcuAuthDownload : Form
    {
        private ucGCUAuthDownload ucDownload;

        public frmGcuAuthDownload(List<string> inDeviceIds)
        {
            ucDownload = new ucGCUAuthDownload();
            ucDownload.Dock = DockStyle.Fill;
            this.Controls.Add(ucDownload);
            this.Size = new System.Drawing.Size(640, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmGcuAuthDownload";

            // Every row is set, so the ids that are not listed get unticked. If dgvDevice cannot
            // be found, or its DataSource is not a DataTable, the grid is left as it is.
            Control[] grid = ucDownload.Controls.Find("dgvDevice", true);
            DataTable dt = grid.Length > 0 ? ((DataGridView)grid[0]).DataSource as DataTable : null;
            if (dt != null)
                foreach (DataRow dr in dt.Rows)
                    dr["chk"] = inDeviceIds.Contains(dr["DeployDevice_Id"].ToString());
        }
    }
}
