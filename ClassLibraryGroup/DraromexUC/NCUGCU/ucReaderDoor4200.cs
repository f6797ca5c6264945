using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup.DraromexUC.NCUGCU
{
    /// <summary>
    /// 讀卡機門 HAC-4200N: the door as the controller's screen keeps it. The master and slave
    /// lists offer the reader parameters (ReaderParameter) after a "none" entry, the time-action
    /// lists the time actions (TimeAction). DataOutput gives the door as one text, stored in the
    /// door's reader row (AddToDatabase4200N.StringList) and handed back through DataInput:
    /// "reader index (2 digits):master key:slave key:time action:time action 2:door name".
    /// The reader index leads, so the screen's sorted list is in door order. btnRefresh asks the
    /// screen (onRefreshJob) to reload the lists of all its doors.
    /// </summary>
    public class ucReaderDoor4200 : ucReaderDoor
    {
        public delegate void doRefreshJob();
        public event doRefreshJob onRefreshJob;

        public ucReaderDoor4200()
        {
            // the lists bind before the control is on a form
            this.BindingContext = new BindingContext();
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            doLoadComBoxAll();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (onRefreshJob != null)
                onRefreshJob();
            else
                doLoadComBoxAll();
        }

        /// <summary>Reloads the four lists from the database; the chosen entries stay chosen.</summary>
        public void doLoadComBoxAll()
        {
            TorleRel.DataSourceAccessCmd cmd = new TorleRel.DataSourceAccessCmd();
            Operation op = new Operation();
            DataTable dtReader = op.ExecuteQuery(cmd.sReaderParam).Tables[0];
            DataRow drNone = dtReader.NewRow();
            drNone["PKey"] = "";
            drNone["PKeyName"] = "";
            dtReader.Rows.InsertAt(drNone, 0);
            DataTable dtAction = op.ExecuteQuery(cmd.sTimeAction).Tables[0];

            LoadComBox(cbMaterP, dtReader.Copy());
            LoadComBox(cbSlaveP, dtReader.Copy());
            LoadComBox(cbTimeAction, dtAction.Copy());
            LoadComBox(cbTimeAction2, dtAction.Copy());
        }

        private static void LoadComBox(ComboBox cb, DataTable dt)
        {
            string sKey = Convert.ToString(cb.SelectedValue);
            cb.DataSource = null;
            cb.DisplayMember = "PKeyName";
            cb.ValueMember = "PKey";
            cb.DataSource = dt;
            SelectKey(cb, sKey);
        }

        /// <summary>Chooses the entry of the key; the first entry when the key is not in the list.</summary>
        private static void SelectKey(ComboBox cb, string sKey)
        {
            DataTable dt = cb.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0) return;
            int idx = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
                if (dt.Rows[i]["PKey"].ToString() == sKey) { idx = i; break; }
            cb.SelectedIndex = idx;
        }

        /// <summary>Shows a door text of DataOutput (empty: a door not in use) for the device.</summary>
        public void DataInput(string sData, TreeNodeDeviceProfile inDeviceProfile)
        {
            _DeviceProfile = inDeviceProfile;
            string[] re = (sData ?? "").Split(new char[] { ':' }, 6);
            SelectKey(cbMaterP, re.Length > 1 ? re[1] : "");
            SelectKey(cbSlaveP, re.Length > 2 ? re[2] : "");
            SelectKey(cbTimeAction, re.Length > 3 ? re[3] : "");
            SelectKey(cbTimeAction2, re.Length > 4 ? re[4] : "");
            txtDoorName.Text = re.Length > 5 ? re[5] : "";
        }

        public string DataOutput()
        {
            return Readerindex.ToString("D2") + ":" + Convert.ToString(cbMaterP.SelectedValue) + ":" + Convert.ToString(cbSlaveP.SelectedValue) + ":" +
                Convert.ToString(cbTimeAction.SelectedValue) + ":" + Convert.ToString(cbTimeAction2.SelectedValue) + ":" + txtDoorName.Text;
        }
    }
}
