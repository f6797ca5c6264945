using System.Data;
using System.Windows.Forms;

namespace WCLPatrol
{
    /// <summary>
    /// Door-lock view of customer 104070021: one row per controller (DoorKey) with its
    /// connection, door state and the time they were last seen.
    /// </summary>
    public class ucCust104070021 : UserControl
    {
        public DataGridView dgvPatrol = new DataGridView();

        public ucCust104070021()
        {
            Name = "ucCust104070021";
            dgvPatrol.Name = "dgvPatrol";
            dgvPatrol.Dock = DockStyle.Fill;
            dgvPatrol.ReadOnly = true;
            dgvPatrol.AllowUserToAddRows = false;
            dgvPatrol.RowHeadersVisible = false;
            foreach (string col in new[] { "DoorKey", "DoorName", "DoorConnect", "DoorStatus", "DoorTime" })
                dgvPatrol.Columns.Add(col, col);
            dgvPatrol.Columns["DoorKey"].Visible = false;
            Controls.Add(dgvPatrol);
        }

        /// <summary>
        /// Lists the top-level controllers that are not deleted, as the monitor polls them.
        /// </summary>
        public void LoadData()
        {
            DataSet ds = ConnectionData.AccessDB.Query("SELECT DeployDevice_Id, DeployDeviceName FROM DeployDevice WHERE (Dep_DeployDevice_Id is null or Dep_DeployDevice_Id='') and IsDelete='1'");
            dgvPatrol.Rows.Clear();
            if (ds == null || ds.Tables.Count == 0) return;
            foreach (DataRow dr in ds.Tables[0].Rows)
                dgvPatrol.Rows.Add(dr["DeployDevice_Id"].ToString(), dr["DeployDeviceName"].ToString(), "", "", "");
        }

        /// <summary>
        /// A polled state of a controller: updates its row. Called from the polling thread.
        /// </summary>
        public void AddPollingData(class104070021 data)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => AddPollingData(data)));
                return;
            }
            foreach (DataGridViewRow row in dgvPatrol.Rows)
            {
                if (row.Cells["DoorKey"].Value == null || row.Cells["DoorKey"].Value.ToString() != data.DoorKey) continue;
                row.Cells["DoorConnect"].Value = data.DoorConnect;
                if (!string.IsNullOrEmpty(data.DoorStatus)) row.Cells["DoorStatus"].Value = data.DoorStatus;
                row.Cells["DoorTime"].Value = data.DoorTime;
            }
        }
    }
}
