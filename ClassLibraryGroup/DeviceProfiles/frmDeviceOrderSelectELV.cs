/*
 * Lets the user reorder controllers and saves the new order as SortNo. The constructor loads the
 * matching top-level, non-deleted rows into the list box in their current SortNo order. The up and
 * down buttons move the selected item one place through MoveSelected. OK writes each row's new
 * position, and Cancel writes nothing. Each list item carries its row's id, so the order shown is
 * the order written.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using MultiLanguage;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// 電梯控制器排序: lists the top-level controllers of the given device types (a quoted, comma
    /// separated list, as in "DeviceType_Id IN (...)") in SortNo order; the user moves them up and
    /// down, and OK writes SortNo 1, 2, 3, ... in the shown order.
    /// </summary>
    public partial class frmDeviceOrderSelectELV : HDLanguageForm
    {
        /// <summary>
        /// A list entry whose ToString returns the name, so the list box shows names while each
        /// entry also holds its row id.
        /// </summary>
        private class DeviceItem
        {
            public string Id;
            public string Name;
            public override string ToString() { return Name; }
        }

        private Operation _op = new Operation();

        public frmDeviceOrderSelectELV(string strDraromexDevice)
        {
            InitializeComponent();
            DeployDevice DD = new DeployDevice();
            // The type list is placed into the IN clause as given; only rows with an empty Door_ID
            // and an empty parent are listed.
            DD.WhereList.Add("DeviceType_Id IN (" + strDraromexDevice + ") and Door_ID ='' and Dep_DeployDevice_Id='' ");
            DD.WhereList.Add("IsDelete='1'");
            DD.OrderByList.Add(" sortno ASC");
            DataSet ds = DD.DoSelect();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                DeviceItem item = new DeviceItem();
                item.Id = dr["DeployDevice_Id"].ToString();
                item.Name = dr["DeployDeviceName"].ToString();
                lstDevice.Items.Add(item);
            }
            if (lstDevice.Items.Count > 0) lstDevice.SelectedIndex = 0;
        }

        private void MoveSelected(int iStep)
        {
            int idx = lstDevice.SelectedIndex;
            int target = idx + iStep;
            // Moves past either end are ignored. For example, item 0 with step -1 gives target -1,
            // and nothing changes.
            if (idx < 0 || target < 0 || target >= lstDevice.Items.Count) return;
            object item = lstDevice.Items[idx];
            lstDevice.Items.RemoveAt(idx);
            lstDevice.Items.Insert(target, item);
            // The moved item stays selected, so repeated clicks keep moving the same item.
            lstDevice.SelectedIndex = target;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDevice.Items.Count; i++)
            {
                DeviceItem item = (DeviceItem)lstDevice.Items[i];
                // Position i becomes SortNo i+1; after reordering to B, A, C, B gets 1, A gets 2
                // and C gets 3. One UPDATE runs per item, in list order.
                _op.ExecuteNoQuery("UPDATE DeployDevice SET SortNo=? WHERE DeployDevice_Id=?",
                    new System.Data.OleDb.OleDbParameter("@SortNo", i + 1), Operation.NewParameter("@DeployDevice_Id", item.Id));
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
