/*
 * Edits which doors the authorization group identified by Authpkey may use and, for each door, up
 * to eight time groups, kept in the AuthGroupDoors table. On load it reads the time groups for the
 * configured module type plus a blank entry with id -1, lists the doors whose device type is in a
 * fixed set, and marks the doors this group already holds. The user selects time groups on the
 * left and doors on the right; Set copies the selected groups into a door's eight slot columns and
 * Clear resets them, all in memory. OK then compares every door row with the stored rows, updates
 * or inserts, and closes with DialogResult.OK. Authpkey must be set before the form loads, because
 * both the load query and the save filter on it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WCLAccessAuthority.RAC960
{
    public partial class frmComboAuthDoor : MultiLanguage.HDLanguageForm
    {
        private string _authpkey;

        /// <summary>
        /// Key of the authorization group being edited; SqlText turns a null key into an empty
        /// string in every query.
        /// </summary>
        public string Authpkey
        {

            get { return _authpkey; }
            set { _authpkey = value; }

        }

        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        /// <summary>
        /// Table whose key column feeds GetTableMaxKeyValue when OK inserts new rows.
        /// </summary>
        public readonly string strTableName_Door = "AuthGroupDoors";

        string sTimeModuleType = "";

        /// <summary>
        /// One table shared by the time group grid and by all eight slot combo columns, so the
        /// extra -1 row added on load shows up in both.
        /// </summary>
        DataSet dsTimeGroup = new DataSet();


        public frmComboAuthDoor()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        private void frmComboAuthDoor_Load(object sender, EventArgs e)
        {
            sTimeModuleType = CommLibrary.clHamsConfig.TimeModuleType;

            // AND binds before OR here, so rows with a null moduleType are returned whatever their
            // name, while the other rows must match the configured type and have a name.
            dsTimeGroup = op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='" + SqlText(sTimeModuleType) + "' or moduleType is null");

            // The -1 row gives slot cells that still hold the door query's default -1 a matching
            // combo item, which it shows as an empty name. It is added before the config check, so
            // it is present even when loading stops there.
            DataRow drNodata = dsTimeGroup.Tables[0].NewRow();
            drNodata["TimeSecGP_Id"] = -1;
            drNodata["TimeSecGpName"] = "";
            dsTimeGroup.Tables[0].Rows.Add(drNodata);

            // With no module type, neither grid is bound and the OK button stays enabled; OK then
            // walks an empty door list, saves nothing and still closes with OK.
            if (sTimeModuleType.Length == 0)
            {
                MessageBox.Show("Please check config.xml(Time_ModuleType) value!");
            }
            else
            {
                // Any load failure is swallowed and leaves the door grid partly filled; saving is
                // then disabled.
                try
                {
                    LoadTimeGroup();
                    LoadDoorList();
                }
                catch { btn_ok.Enabled = false; }
            }
        }

        private void LoadTimeGroup()
        {
            dgvTimeGroup.DataSource = dsTimeGroup.Tables[0].DefaultView;
        }

        private void LoadDoorList()
        {
            // Adds the slot columns DoorTS1 to DoorTS8, whose names match the DoorTS aliases in
            // the door query below, so binding fills each slot from that query.
            for (int i = 1; i < 9; i++)
            {
                AddDgvDoorCombo(i.ToString());
            }

            // Added after the eight designer columns and the eight slot columns, so it is column
            // 16, the index toolStripButton1_Click reads for the device type.
            DataGridViewTextBoxColumn dgvtxtTemp = new DataGridViewTextBoxColumn();
            dgvtxtTemp.Name = "devicetype_id";
            dgvtxtTemp.HeaderText = "devicetype_id";
            dgvtxtTemp.DataPropertyName = "devicetype_id";
            dgvtxtTemp.ReadOnly = true;
            dgvtxtTemp.Visible = false;
            dgvDoorList.Columns.Add(dgvtxtTemp);

            // Every door starts unchecked, with empty status and TimeNo and all eight slots at -1;
            // the stored assignments are applied to the bound rows afterwards.
            string strSql = "SELECT DISTINCT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, DoorSerial,'' as DoorStatus, '' as TimeNo, "
                + "-1 as DoorTS1,  -1 as DoorTS2, -1 as DoorTS3, -1 as DoorTS4, -1 as DoorTS5, -1 as DoorTS6, -1 as DoorTS7, -1 as DoorTS8 "
                + ",deploydevice.devicetype_id as devicetype_id"
                + " FROM door,deploydevice WHERE door.door_id = "
				+"deploydevice.door_id "
                + "AND devicetype_id IN ('RAC-940PE','RAC-940PM','RAC-960PE','RAC-960PM','RAC-960PEF','RAC-960PMF','RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF',"
				+ " 'RAC-852PMFV','RAC-852PEFV','RAC-820PMFV','RAC-820PMF',"
                + " 'RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF','RAC-820PEF','RAC-960PME','RAC-810PMF',"
                + " 'HAC-100PM','HAC-100PE','HAC-710PM','HAC-710PE','HAC-710PMF','HAC-710PEF',"
				+ "'RAC-850PMFA',"
                + "'HAC-A12PE-BE','HAC-A12PM-BE' "
                 + ",'HAC-971PE','HAC-971PEF','HAC-971PM','HAC-971PMF','HAC-971PMFA','HAC-971PEFA'"
                + ",'HAC-971QM' "+
				  ",'HAC-300QM' "
				+") ";


            // Sorting by Holiday_Id and then DoorSerial keeps the rows for one deployed device
            // next to each other.
            strSql += " ORDER BY Holiday_Id, DoorSerial ";

            DataSet dsDoorList = op.ExecuteQuery(strSql);
            dgvDoorList.DataSource = dsDoorList.Tables[0].DefaultView;

            // Fetches this group's stored assignments, joining on AuthGroupDoors.DeployDevice_Id =
            // Door.Holiday_ID, the same value the door grid keeps in its Holiday_Id column.
            string strSql2 = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id,   "
                + "AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.TimeSecGP_Id, AuthGroupDoors.TimeSecEx1, "
                + "AuthGroupDoors.TimeSecEx2, AuthGroupDoors.TimeSecEx3, AuthGroupDoors.TimeSecEx4, AuthGroupDoors.TimeSecEx5, "
                + "AuthGroupDoors.TimeSecEx6, AuthGroupDoors.TimeSecEx7, AuthGroupDoors.TimeSecEx8 FROM AuthGroupDoors "
                + "INNER JOIN Door ON AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID WHERE (((AuthGroupDoors.Aut_Pkey)='"
                + SqlText(Authpkey) + "'))";

            DataSet dsCheckedDoor = op.ExecuteQuery(strSql2);

            for (int iRow = 0; iRow < dgvDoorList.Rows.Count; iRow++)
            {
                string sHolidayid = dgvDoorList.Rows[iRow].Cells["Holiday_Id"].Value.ToString();

                // Only the first stored row for a device is used, so if a device has several
                // stored rows (for instance with different DoorSerial values), the others are not
                // shown.
                DataRow[] drTemp = dsCheckedDoor.Tables[0].Select("DeployDevice_Id='" + sHolidayid + "'");

                if (drTemp.Length != 0)
                {
                    dgvDoorList.Rows[iRow].Cells["DoorCheck"].Value = "1";
                    dgvDoorList.Rows[iRow].Cells["TimeNo"].Value = drTemp[0]["TimeSecGP_Id"].ToString();

                    dgvDoorList.Rows[iRow].Cells["DoorTS1"].Value = drTemp[0]["TimeSecEx1"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS2"].Value = drTemp[0]["TimeSecEx2"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS3"].Value = drTemp[0]["TimeSecEx3"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS4"].Value = drTemp[0]["TimeSecEx4"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS5"].Value = drTemp[0]["TimeSecEx5"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS6"].Value = drTemp[0]["TimeSecEx6"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS7"].Value = drTemp[0]["TimeSecEx7"].ToString();
                    dgvDoorList.Rows[iRow].Cells["DoorTS8"].Value = drTemp[0]["TimeSecEx8"].ToString();
                }
            }
        }

        private void AddDgvDoorCombo(string sColumnId)
        {
            DataGridViewComboBoxColumn dgvCombo = new DataGridViewComboBoxColumn();
            dgvCombo.DisplayMember = "TimeSecGpName";
            dgvCombo.ValueMember = "TimeSecGP_Id";
            dgvCombo.Name = "DoorTS" + sColumnId;
            // The header is a localized prefix followed by the slot number and a closing bracket,
            // e.g. prefix + "3" + "]" for slot 3.
            dgvCombo.HeaderText = GetString("STR_WCLAccessAuthority_021") + sColumnId + "]";
            dgvCombo.DataPropertyName = "DoorTS" + sColumnId;
            dgvCombo.DataSource = dsTimeGroup.Tables[0];

            // Being read-only, the cell shows the group name for the stored id but cannot be
            // edited in place; slots change only through the Set and Clear buttons.
            dgvCombo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            dgvCombo.ReadOnly = true;
            dgvCombo.DisplayStyleForCurrentCellOnly = true;
            
            dgvDoorList.Columns.Add(dgvCombo);
        }

        private void dgvDoorList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With no current time group row, CurrentRow is null and the outer catch quietly
                // ignores the click.
                string sTimePeriod = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGpName"].Value.ToString();
                string sTimeID = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGP_Id"].Value.ToString();
                if (dgvDoorList.Columns[e.ColumnIndex].Name == "DoorCheck")
                {
                    try
                    {
                        //檢查目前點選的Row的DoorCheck Value是不是1,如果是就把DoorStaus欄位清空，把DoorCheck Value設為0
                        if (dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "1")
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = "";
                        }
                        else
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = sTimePeriod;
                            dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value = sTimeID;
                        }
                    }
                    catch
                    {
                        dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                    }
                }
            }
            catch { }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // More than eight selected groups would need a ninth slot column, which does not
            // exist, so Set refuses the whole operation.
            if (dgvTimeGroup.SelectedRows.Count > 8)
            {
                MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
                return;
            }

            try
            {                
                // A failure on one door ends the loop in the silent catch below, so doors after it
                // stay as they were.
                foreach (DataGridViewRow dgvRow in dgvDoorList.SelectedRows)
                {
                    int iCombocount = 1;
                    // Slots are filled in the grid's row order, not in the order the groups were
                    // selected. Example: selecting time group rows 0, 3 and 5 for a RAC door gives
                    // DoorTS1, DoorTS2 and DoorTS3 those ids, TimeNo the id of row 0, and DoorTS4
                    // to DoorTS8 the value -1.
                    for (int i = 0; i < dgvTimeGroup.RowCount; i++)
                    {
                        if (dgvTimeGroup.Rows[i].Selected == true)
                        {
                            // HAC-100, HAC-710 and HAC-A12 devices take one time group only. On
                            // the second selected group a message names the device and the loop
                            // stops, so slot 1 keeps the first group and slots 2 to 8 are reset to
                            // -1 below.
                            if ((dgvRow.Cells[16].Value.ToString().IndexOf("HAC-100") > -1 || dgvRow.Cells[16].Value.ToString().IndexOf("HAC-710") > -1 || dgvRow.Cells[16].Value.ToString().IndexOf("HAC-A12") > -1) &&
                                iCombocount > 1)
                            {
                                MessageBox.Show(dgvRow.Cells[16].Value.ToString() + " " + GetString("STR_WCLAccessAuthority_024"));
                                break;
                            }
                            string sTimePeriod = dgvTimeGroup.Rows[i].Cells["TimeSecGpName"].Value.ToString();
                            string sTimeID = dgvTimeGroup.Rows[i].Cells["TimeSecGp_Id"].Value.ToString();

                            dgvRow.Cells["doorcheck"].Value = "1";
                            // The id is stored as an integer so it matches the combo's value
                            // member; OK later reads it back as text.
                            dgvRow.Cells["DoorTS" + iCombocount.ToString()].Value = Convert.ToInt32(sTimeID);

                            //add the first selected time group id to datagridviewrow cell "TimeNo"
                            if (iCombocount == 1)
                            {
                                dgvRow.Cells["TimeNo"].Value = sTimeID;
                            }
                            iCombocount++;
                        }
                    }

                    //clear the time group columns that were not set
                    for (int iClearTS = iCombocount; iClearTS < 9; iClearTS++)
                    {
                        // Slots from iCombocount to 8 are reset to -1. If no time group is
                        // selected, all eight are reset while the check mark and TimeNo keep their
                        // old values.
                        dgvRow.Cells["DoorTS" + iClearTS.ToString()].Value = -1;
                    }
                }


            }
            catch
            {
            }

        }

        /// <summary>
        /// Resets the selected door rows to the unchecked state the door query starts with, in
        /// memory only; OK then saves them with every slot at -1.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow dgvRow in dgvDoorList.SelectedRows)
                { 
                    dgvRow.Cells["doorcheck"].Value = "0";
                    dgvRow.Cells["DoorStatus"].Value = "";

                    dgvRow.Cells["TimeNo"].Value = "";
                    for (int k = 1; k < 9; k++)
                    {
                        dgvRow.Cells["DoorTS" + k.ToString()].Value = -1;
                    }                    
                }
            }
            catch { }
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Loads every stored row of this group once, so each grid row can be matched in memory
            // rather than by a separate query.
            string sGetAuthGroupDoor = "SELECT '1'as DelMark, * FROM AuthGroupDoors WHERE Aut_Pkey='" + SqlText(Authpkey) + "'";
            DataSet dsGetAuthGroupDoor = op.ExecuteQuery(sGetAuthGroupDoor);

            // Initial key for inserts; it is advanced only after an insert, so updates use no key.
            string Pkey = GetTableMaxKeyValue(strTableName_Door, "pkey", 1);


            // Every listed door is processed. Stored rows are updated only when a value differs,
            // rows without a match are inserted, and nothing is deleted. An unchecked door is
            // saved with every slot at -1, as Clear leaves it, so it grants nothing.
            for (int i = 0; i < dgvDoorList.Rows.Count; i++)
            {
                string sTimeNo = dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();
                string sDeployDevice_Id = dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                string sDoorSerial = dgvDoorList.Rows[i].Cells["DoorSerial"].Value.ToString();
                string sDoorName = dgvDoorList.Rows[i].Cells["DoorName"].Value.ToString();
                string sDoorStatus = dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();

                // Defaults for blank cells: DoorSerial and TimeNo become "1", and an empty
                // DoorStatus takes the TimeNo text. Set never fills DoorStatus, so rows set there
                // save their TimeNo text as the group name.
                if (sDoorSerial.Length == 0) sDoorSerial = "1";
                if (sTimeNo.Length == 0) sTimeNo = "1";
                if (sDoorStatus.Length == 0) sDoorStatus = sTimeNo;

                // Index 0 is unused, so sTimesec[n] lines up with DoorTSn and TimeSecExn.
                string[] sTimesec = new string[9];

                for (int iCol = 1; iCol < 9; iCol++)
                {
                    sTimesec[iCol] = Convert.ToString(dgvDoorList.Rows[i].Cells["DoorCheck"].Value) != "1" ? "-1" : dgvDoorList.Rows[i].Cells["DoorTS" + iCol].Value.ToString();
                }

                // A stored row matches on group key, deployed device and door serial, using the
                // defaulted serial from above.
                DataRow[] drCompare = dsGetAuthGroupDoor.Tables[0].Select("Aut_Pkey='" + SqlText(Authpkey) + "' AND DeployDevice_Id='" + SqlText(sDeployDevice_Id) + "' AND DoorSerial='" + SqlText(sDoorSerial) + "'");

                if (drCompare.Length != 0)
                {
                    // Values are compared as text. Example: a slot holding the integer 5 reads as
                    // "5" and matches a stored TimeSecEx of 5, so an unchanged door causes no
                    // UPDATE.
                    if (sTimeNo.CompareTo(drCompare[0]["TimeSecGP_Id"].ToString()) != 0
                        || sTimesec[1].CompareTo(drCompare[0]["TimeSecEx1"].ToString()) != 0
                        || sTimesec[2].CompareTo(drCompare[0]["TimeSecEx2"].ToString()) != 0
                        || sTimesec[3].CompareTo(drCompare[0]["TimeSecEx3"].ToString()) != 0
                        || sTimesec[4].CompareTo(drCompare[0]["TimeSecEx4"].ToString()) != 0
                        || sTimesec[5].CompareTo(drCompare[0]["TimeSecEx5"].ToString()) != 0
                        || sTimesec[6].CompareTo(drCompare[0]["TimeSecEx6"].ToString()) != 0
                        || sTimesec[7].CompareTo(drCompare[0]["TimeSecEx7"].ToString()) != 0
                        || sTimesec[8].CompareTo(drCompare[0]["TimeSecEx8"].ToString()) != 0)
                    {
                        // The ids go into the SQL unquoted as numbers, and the stored row is
                        // addressed by its own Pkey.
                        string sUpdate = "UPDATE AuthGroupDoors SET TimeSecGP_Id=" + sTimeNo +
                            ", TimeSecEx1=" + sTimesec[1] + ",TimeSecEx2=" + sTimesec[2] + ", TimeSecEx3=" + sTimesec[3] +
                            ", TimeSecEx4=" + sTimesec[4] + ", TimeSecEx5=" + sTimesec[5] + ",TimeSecEx6=" + sTimesec[6] +
                            ", TimeSecEx7=" + sTimesec[7] + ", TimeSecEx8=" + sTimesec[8] +
                            " WHERE Pkey='" + SqlText(drCompare[0]["Pkey"].ToString()) + "'";

                        op.ExecuteNoQuery(sUpdate);
                    }
                }
                else
                {
                    // DoorStatus is written to the TimeSecGpName column.
                    string sSql = "INSERT INTO AuthGroupDoors (pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName,TimeSecGpName,TimeSecGP_Id,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8) VALUES( '"
                        + SqlText(Pkey) + "','" + SqlText(Authpkey) + "','" + SqlText(sDeployDevice_Id) + "','" + SqlText(sDoorSerial) + "','" + SqlText(sDoorName) + "','" + SqlText(sDoorStatus) + "'," + sTimeNo + "," + sTimesec[1] + "," + sTimesec[2] + "," + sTimesec[3] + "," + sTimesec[4] + "," + sTimesec[5] + "," + sTimesec[6] + "," + sTimesec[7] + "," + sTimesec[8] + ")";

                    op.ExecuteNoQuery(sSql);

                    // Each insert takes the next ten-digit key, e.g. "0000000041" becomes
                    // "0000000042".
                    Pkey = IncKey(Pkey);
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Asks a new Operation for a key through NewGen10 on the given column and table; if that
        /// throws, it falls back to "0000000001".
        /// </summary>
        private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
        {
            string sMax = "";

            BusinessObjectAccess.Operation op_1 = new BusinessObjectAccess.Operation();
            try
            {
                sMax = op_1.NewGen10(sKey, sTable);
            }
            catch
            {
                sMax = "0000000001";
            }
            return sMax;
        }

        /// <summary>
        /// Parses the key as an Int32, adds one and pads the result to ten digits, e.g.
        /// "0000000009" gives "0000000010". Text that does not parse, or a value past the Int32
        /// range, returns "0000000000" instead.
        /// </summary>
        private string IncKey(string sorgkey)
        {
            string sMax = "0000000000";
 
            try
            {
                sMax = string.Format("{0:0000000000}", Convert.ToInt32(sorgkey) + 1);
            }
            catch
            {
            }

            return sMax;
        }

        private void dgvTimeGroup_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Only warns; the selection is left as it is, and Set rejects it later.
                if (dgvTimeGroup.SelectedRows.Count > 8)
                {
                    MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
                }
            }
            catch { }
        }

        private void dgvTimeGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a time group runs Set with the current selections in both grids.
            toolStripButton1_Click(sender, e);
        }

    }
}
