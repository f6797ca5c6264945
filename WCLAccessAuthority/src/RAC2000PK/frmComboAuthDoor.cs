/*
 * Edits which doors an authority group may use and in which time groups, and writes the result to
 * AuthGroupDoors. On load, the time groups for the configured module type fill the left grid. The
 * same rows, plus an added blank row with id -1, also feed the lists behind eight slot columns,
 * DoorTS1 to DoorTS8, in the door grid. Stored rights for Authpkey are then copied onto the
 * matching door rows. Set copies the selected time groups into each selected door's slots, Clear
 * empties them, and OK updates or inserts one row per listed door before closing. Authpkey must be
 * set before the form loads, because both the load and the save filter by it.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace WCLAccessAuthority.RAC2000PK
{
    public partial class frmComboAuthDoor : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// Key of the authority group being edited. It is used in the WHERE clause of the load
        /// query and the save query; a null value is escaped to an empty string, so those queries
        /// match no rows.
        /// </summary>
        public string Authpkey
        {
            get
            {
                return _authpkey;
            }
            set
            {
                this._authpkey = value;
            }
        }
        /// <summary>
        /// Shared data access object used for every query and statement except key generation.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        private string _authpkey;
        /// <summary>
        /// Table that OK writes to; it is also passed to the key generator for new rows.
        /// </summary>
        public readonly string strTableName_Door = "AuthGroupDoors";
        private string sTimeModuleType = "";
        /// <summary>
        /// Shared by the left grid and all eight combo columns. Its blank row with id -1 lets a
        /// slot holding -1 show as empty.
        /// </summary>
        DataSet dsTimeGroup = new DataSet();
        /// <summary>
        /// Parenthesised list spliced into the door query's IN clause; only doors deployed on these
        /// device types are listed.
        /// </summary>
        public readonly string strDeviceType960 = "('HDP-100')";

        public frmComboAuthDoor()
        {
            // Controls must exist before the toolstrip and header helpers below adjust them.
            InitializeComponent();
            CommLibrary.clToolStripText.doChange(toolStrip1, CommLibrary.clHamsConfig.ShowToopStripText);
            CommLibrary.clToolStripText.doChange(toolStrip2, CommLibrary.clHamsConfig.ShowToopStripText);
            CommLibrary.clDataGridViewHeadText.doChange(dgvTimeGroup);
            CommLibrary.clDataGridViewHeadText.doChange(dgvDoorList);
            MultiLang();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void MultiLang()
        {
            // Replaces the designer captions of the two top buttons with localized text.
            tsbOK.Text = CommLibrary.CommMsg.GetTextFormsUI("uctpSubmit_Btn");
            tsbExit.Text = CommLibrary.CommMsg.GetTextFormsUI("btnExit");
        }

        private void frmComboAuthDoor_Load(object sender, System.EventArgs e)
        {

            // The module type limits which time groups are offered. If it is empty, the message
            // below is shown and loading stops, so neither grid gets a data source.
            sTimeModuleType = CommLibrary.clHamsConfig.TimeModuleType;
            dsTimeGroup = op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='" + EscapeSql(sTimeModuleType) + "' or moduleType is null");
            DataRow drNull = dsTimeGroup.Tables[0].NewRow();
            drNull["TimeSecGP_Id"] = -1;
            drNull["TimeSecGpName"] = "";
            // The blank row is appended after the query, so it sits last in the left grid. It is
            // also the entry that -1 slot values display against.
            dsTimeGroup.Tables[0].Rows.Add(drNull);

            if (sTimeModuleType.Length == 0)
            {
                MessageBox.Show("Please check config.xml(Time_ModuleType) value!");
                return;
            }

            // A load failure disables saving, so OK cannot overwrite the stored rights with the
            // grid's defaults.
            try
            {
                LoadTimeGroup();
                LoadDoorList();
            }
            catch
            {
                tsbOK.Enabled = false;
            }

            toolStrip1.Visible = true;
            // Window title and door column header are localized after the grids are bound.
            this.Text = CommLibrary.CommMsg.GetText("IxleLixV4", "ucParkingData", "STRING", "STR_WCLAccessAuthority_018");
            dgvDoorList.Columns["doorName"].HeaderText = CommLibrary.CommMsg.GetText("IxleLixV4", "ucParkingData", "STRING", "STR_WCLAccessAuthority_004"); 
        }

        private void LoadTimeGroup()
        {
            // Binding through DefaultView shows the time groups, blank row included, in table
            // order. Set later relies on this order to number the slots.
            dgvTimeGroup.DataSource = dsTimeGroup.Tables[0].DefaultView;
        }

        private void LoadDoorList()
        {
            // The eight combo columns are added before the DataSource is set. Their
            // DataPropertyName values match the query's DoorTS1 to DoorTS8 fields, so those fields
            // are shown through them.
            for (int i = 1; i < 9; i++)
            {
                AddDgvDoorCombo(i.ToString());
            }
            // Every door starts unchecked, with an empty TimeNo and all eight slots at -1.
            // DeployDevice_No is kept to 1 or 3, and rows are ordered by Holiday_Id and then
            // DoorSerial.
            string strSql = "SELECT DISTINCT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, DoorSerial,'' as DoorStatus, '' as TimeNo, -1 as DoorTS1,  -1 as DoorTS2, -1 as DoorTS3, -1 as DoorTS4, -1 as DoorTS5, -1 as DoorTS6, -1 as DoorTS7, -1 as DoorTS8, DeployDevice_No  " + 
                "FROM door,deploydevice WHERE door.door_id = deploydevice.door_id AND devicetype_id IN " + strDeviceType960 + " AND (DeployDevice_No =1 OR DeployDevice_No =3) ORDER BY Holiday_Id, DoorSerial";
            DataSet dsInfo = op.ExecuteQuery(strSql);
            dgvDoorList.DataSource = dsInfo.Tables[0].DefaultView;
            // Stored rights are joined to Door on DeployDevice_Id equals Holiday_ID. The form uses
            // this same pairing to match rows on load and on save.
            strSql = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id,   AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.TimeSecGP_Id, AuthGroupDoors.TimeSecEx1, AuthGroupDoors.TimeSecEx2, AuthGroupDoors.TimeSecEx3, AuthGroupDoors.TimeSecEx4, AuthGroupDoors.TimeSecEx5, AuthGroupDoors.TimeSecEx6, AuthGroupDoors.TimeSecEx7, AuthGroupDoors.TimeSecEx8 FROM AuthGroupDoors INNER JOIN Door ON AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID WHERE (((AuthGroupDoors.Aut_Pkey)='" + EscapeSql(Authpkey) + "'))";
            DataSet dsAuthDoor = op.ExecuteQuery(strSql);
            for (int i = 0; i < dgvDoorList.Rows.Count; i++)
            {
                string _holidayID = dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                string _devdoorno = dgvDoorList.Rows[i].Cells["DeployDevice_No"].Value.ToString();
                // A grid row matches a stored row when its Holiday_Id equals DeployDevice_Id and
                // its DeployDevice_No equals DoorSerial. Only the first match is copied.
                DataRow[] drAuthDoor = dsAuthDoor.Tables[0].Select("DeployDevice_Id='" + _holidayID + "' AND doorserial='" + _devdoorno + "'");
                if (drAuthDoor.Length != 0)
                {
                    dgvDoorList.Rows[i].Cells["DoorCheck"].Value = "1";
                    // TimeNo takes the stored main time group, and DoorTS1 to DoorTS8 take
                    // TimeSecEx1 to TimeSecEx8. Rows without a match keep the query defaults.
                    dgvDoorList.Rows[i].Cells["TimeNo"].Value = drAuthDoor[0]["TimeSecGP_Id"].ToString();

                    dgvDoorList.Rows[i].Cells["DoorTS1"].Value = drAuthDoor[0]["TimeSecEx1"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS2"].Value = drAuthDoor[0]["TimeSecEx2"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS3"].Value = drAuthDoor[0]["TimeSecEx3"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS4"].Value = drAuthDoor[0]["TimeSecEx4"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS5"].Value = drAuthDoor[0]["TimeSecEx5"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS6"].Value = drAuthDoor[0]["TimeSecEx6"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS7"].Value = drAuthDoor[0]["TimeSecEx7"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS8"].Value = drAuthDoor[0]["TimeSecEx8"].ToString();
                }

            }

        }
       
        /// <summary>
        /// Builds one slot column, DoorTS followed by the number, whose cells hold a TimeSecGP_Id
        /// and show the matching TimeSecGpName.
        /// </summary>
        private void AddDgvDoorCombo(string sColumnId)
        {
            DataGridViewComboBoxColumn dgvcombox = new DataGridViewComboBoxColumn();
            dgvcombox.DisplayMember = "TimeSecGpName";
            dgvcombox.ValueMember = "TimeSecGP_Id";
            dgvcombox.Name = "DoorTS" + sColumnId;

            // Header is the localized prefix, then the slot number, then a closing bracket.
            dgvcombox.HeaderText = GetString("STR_WCLAccessAuthority_021") + sColumnId + "]";
            dgvcombox.DataPropertyName = "DoorTS" + sColumnId;
            dgvcombox.DataSource = dsTimeGroup.Tables[0];
            // With no drop-down button and ReadOnly set, slot values change only through Set,
            // Clear and the load.
            dgvcombox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            dgvcombox.ReadOnly = true;
            dgvcombox.DisplayStyleForCurrentCellOnly = true;
            this.dgvDoorList.Columns.Add(dgvcombox);

        }

        /// <summary>
        /// Clicking a cell in the DoorCheck column toggles it between "1" and "0". Checking copies
        /// the current time group's name and id into DoorStatus and TimeNo; unchecking clears only
        /// DoorStatus.
        /// </summary>
        private void dgvDoorList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If the time group grid has no current row, this throws and the outer catch
                // ignores the click.
                string _timeGroupName = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGpName"].Value.ToString();
                string _timeGroupNo = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGP_Id"].Value.ToString();
                if (dgvDoorList.Columns[e.ColumnIndex].Name == "DoorCheck")
                {
                    try
                    {
                        if (dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "1")
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = "";
                        }
                        else
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = _timeGroupName;
                            dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value = _timeGroupNo;
                        }
                    }
                    catch
                    {
                        // Reached when the cell value is null; the door is then treated as
                        // unchecked.
                        dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";

                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set: for each selected door, fills the slots in order with the selected time groups,
        /// marks the door checked and sets the rest to -1.
        /// </summary>
        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            // At most eight groups fit the eight slots. With nine or more selected, the message is
            // shown and no door changes.
            if (dgvTimeGroup.SelectedRows.Count > 8)
            {
                MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
                return;
            }
            try
            {
                foreach (DataGridViewRow dgvRow in dgvDoorList.SelectedRows)
                {
                    int iColumnNo = 1;
                    // Slots follow the grid's row order, not the order of selection. For example,
                    // if rows 2 and 5 are selected, DoorTS1 gets row 2's id, DoorTS2 gets row 5's
                    // id, TimeNo gets row 2's id, and DoorTS3 to DoorTS8 get -1.
                    for (int i = 0; i < dgvTimeGroup.RowCount; i++)
                    {
                        if (dgvTimeGroup.Rows[i].Selected == true)
                        {
                            string _timeGroupName = dgvTimeGroup.Rows[i].Cells["TimeSecGpName"].Value.ToString();
                            string _timeGroupNo = dgvTimeGroup.Rows[i].Cells["TimeSecGp_Id"].Value.ToString();

                            dgvRow.Cells["doorcheck"].Value = "1";
                            dgvRow.Cells["DoorTS" + iColumnNo.ToString()].Value = Convert.ToInt32(_timeGroupNo);
                            if (iColumnNo == 1)
                            {
                                dgvRow.Cells["TimeNo"].Value = _timeGroupNo;
                            }
                            iColumnNo++;
                        }
                    }
                    // If no time group is selected, every slot is set to -1, but DoorCheck and
                    // TimeNo keep their earlier values.
                    for (int i = iColumnNo; i < 9; i++)
                    {
                        dgvRow.Cells["DoorTS" + i.ToString()].Value = -1;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clear: returns each selected door to the state the load query gives an unassigned door.
        /// </summary>
        private void toolStripButton2_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow dgvRow in dgvDoorList.SelectedRows)
                {

                    dgvRow.Cells["doorcheck"].Value = "0";
                    dgvRow.Cells["DoorStatus"].Value = "";
                    dgvRow.Cells["TimeNo"].Value = "";
                    for (int i = 1; i < 9; i++)
                    {
                        dgvRow.Cells["DoorTS" + i.ToString()].Value = -1;
                    }
                }
            }
            catch
            {

            }
        }

        private void btn_exit_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Saves every door row for Authpkey, then closes with OK. Statement errors are caught one
        /// by one, so OK is returned even when some writes fail.
        /// </summary>
        private void btn_ok_Click(object sender, System.EventArgs e)
        {
            string strSql = "SELECT '1'as DelMark, * FROM AuthGroupDoors WHERE Aut_Pkey='" + EscapeSql(Authpkey) + "'";
            DataSet dsDoor = op.ExecuteQuery(strSql);

            // First key for new rows. Each insert attempt takes the current key and then advances
            // it.
            string pkey = GetTableMaxKeyValue(strTableName_Door, "pkey", 1);
            // Every listed door is written. A row with a match is updated; any other row is
            // inserted. An unchecked door is written with every slot at -1, as Clear leaves it, so
            // it grants nothing.
            for (int i = 0; i < dgvDoorList.Rows.Count; i++)
            {
                string _timeGroupNo = dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();

                string _holidayId = dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                string _doorserial = dgvDoorList.Rows[i].Cells["DeployDevice_No"].Value.ToString();
                string _doorname = dgvDoorList.Rows[i].Cells["DoorName"].Value.ToString();
                string _doorStatus = dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();
                // Empty values fall back to defaults. An empty TimeNo, as on an unchecked door, is
                // written as 1, and an empty DoorStatus, as after Set or Clear, is stored as the
                // id text.
                if (_doorserial.Length == 0)
                {
                    _doorserial = "1";
                }
                if (_timeGroupNo.Length == 0)
                {
                    _timeGroupNo = "1";
                }
                if (_doorStatus.Length == 0)
                {
                    _doorStatus = _timeGroupNo;
                }

                string[] _timGrp = new string[9];
                for (int j = 1; j < 9; j++)
                {
                    // Convert.ToString also treats a null DoorCheck as unchecked, and an unchecked
                    // door gets -1 in all eight slots whatever its cells hold. Index 0 of the
                    // array is not used.
                    _timGrp[j] = Convert.ToString(dgvDoorList.Rows[i].Cells["DoorCheck"].Value) != "1" ? "-1" : dgvDoorList.Rows[i].Cells["DoorTS" + j.ToString()].Value.ToString();
                }

                // Uses the same Holiday_Id and DeployDevice_No pairing as the load, so a door
                // loaded with stored rights is updated rather than inserted again.
                DataRow[] dr = dsDoor.Tables[0].Select("Aut_Pkey='" + EscapeSql(Authpkey) + "' AND DeployDevice_Id='" + _holidayId + "' AND DoorSerial='" + _doorserial + "'");
                if (dr.Length != 0)
                {
                    string strSqlUpt = "UPDATE AuthGroupDoors SET TimeSecGP_Id=" + _timeGroupNo + ",DoorName='" + EscapeSql(_doorname) + "', TimeSecEx1=" + _timGrp[1] + ",TimeSecEx2=" + _timGrp[2] + ", TimeSecEx3=" + _timGrp[3] + ", TimeSecEx4=" + _timGrp[4] + ", TimeSecEx5=" + _timGrp[5] + ",TimeSecEx6=" + _timGrp[6] + ", TimeSecEx7=" + _timGrp[7] + ", TimeSecEx8=" + _timGrp[8] + " WHERE Pkey='" + EscapeSql(dr[0]["Pkey"].ToString()) + "'";
                    try
                    {
                        op.ExecuteNoQuery(strSqlUpt);
                    }
                    catch (Exception ex)
                    {
                        string strErr = ex.Message;
                    }
                }
                else
                {
                    string strInSql = "INSERT INTO AuthGroupDoors (pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName,TimeSecGpName,TimeSecGP_Id,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8) VALUES( '" + EscapeSql(pkey) + "','" + EscapeSql(Authpkey) + "','" + EscapeSql(_holidayId) + "','" + EscapeSql(_doorserial) + "','" + EscapeSql(_doorname) + "','" + EscapeSql(_doorStatus) + "'," + _timeGroupNo + "," + _timGrp[1] + "," + _timGrp[2] + "," + _timGrp[3] + "," + _timGrp[4] + "," + _timGrp[5] + "," + _timGrp[6] + "," + _timGrp[7] + "," + _timGrp[8] + ")";

                    try
                    {
                        op.ExecuteNoQuery(strInSql);
                    }
                    catch (Exception ex)
                    {
                        string strErr = ex.Message;
                    }

                    // The key advances even when the insert failed, so that key value is skipped.
                    pkey = IncKey(pkey);
                }

            }
            DialogResult = DialogResult.OK;
            Close();

        }

        /// <summary>
        /// Asks NewGen10 for the next key of the given column and table through a separate
        /// Operation instance. If that throws, it falls back to "0000000001".
        /// </summary>
        private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
        {
            string sReturn = "";
            BusinessObjectAccess.Operation opSub = new BusinessObjectAccess.Operation();
            try
            {
                sReturn = opSub.NewGen10(sKey, sTable);
            }
            catch
            {
                sReturn = "0000000001";
            }
            return sReturn;

        }

        /// <summary>
        /// Parses the key as an integer, adds one, and pads it to ten digits; for example,
        /// "0000000041" becomes "0000000042". A key that does not parse yields "0000000000".
        /// </summary>
        private string IncKey(string sorgkey)
        {
            string returnKey = "0000000000";
            try
            {
                returnKey = string.Format("{0:0000000000}", Convert.ToInt32(sorgkey) + 1);
            }
            catch
            {
            }
            return returnKey;
        }

        /// <summary>
        /// Only warns when more than eight groups are selected. The selection stays as it is, and
        /// Set repeats the check before it changes anything.
        /// </summary>
        private void dgvTimeGroup_SelectionChanged(object sender, EventArgs e)
        {
            try 
            {
                if (dgvTimeGroup.SelectedRows.Count > 8)
                {
                    MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
                    return;
                }
            }catch
            {
            }
        }
    }
}
