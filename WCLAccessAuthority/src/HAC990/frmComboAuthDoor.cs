/*
 * Lets a user assign time groups to the doors of one authorization group and saves the result to
 * AuthGroupDoors. On load, time groups for the current time module are read into dsTimeGroup,
 * which feeds both the left grid and the DoorTS1 combo column. Each door from door and
 * deploydevice is listed and pre-filled from the group's stored AuthGroupDoors rows, matched on
 * Holiday_Id. The user marks doors by selecting them and pressing the apply button or
 * double-clicking a time group, which writes the group id into slot 1, and the clear button resets
 * slot 1 to -1. OK walks every door row, updates the matching stored row when any time value
 * differs, or inserts a new row with a key from GetTableMaxKeyValue stepped by IncKey.
 */
using BusinessObjectAccess;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WCLAccessAuthority.HAC990
{
    public partial class frmComboAuthDoor : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// Key of the authorization group being edited; it is read during Load and again on OK to
        /// select, update and insert its AuthGroupDoors rows, so it has to be set before the form
        /// is shown.
        /// </summary>
        public string Authpkey
        {
            get { return _authpkey; }
            set { _authpkey = value; }
        }

        /// <summary>
        /// Spliced into the door query right after IN without quoting, so it must already be a
        /// parenthesized SQL list such as (1,2); it is read during Load.
        /// </summary>
        public string strDoorFilter
        {
            get { return _strDoorFilter; }
            set { _strDoorFilter = value; }
        }

        private string _authpkey;
        private string _strDoorFilter;

        /// <summary>
        /// Shared by every query and write of the form; GetTableMaxKeyValue creates its own
        /// instance.
        /// </summary>
        private Operation op = new Operation();

        /// <summary>
        /// Table name passed to GetTableMaxKeyValue when the first new key for OK is generated.
        /// </summary>
        public readonly string strTableName_Door = "AuthGroupDoors";

        /// <summary>
        /// Filled on Load from clHamsInfo.sTimeModuleAPI and used to keep only time groups whose
        /// moduleType matches.
        /// </summary>
        private string sTimeModuleType = "";

        /// <summary>
        /// Table 0 is bound both to dgvTimeGroup and as the lookup source of the DoorTS combo
        /// column, so the -1 row added on Load serves both.
        /// </summary>
        DataSet dsTimeGroup = new DataSet();

        public frmComboAuthDoor()
        {
            InitializeComponent();
        }

        private void frmComboAuthDoor_Load(object sender, EventArgs e)
        {
            sTimeModuleType = CommLibrary.clHamsInfo.sTimeModuleAPI;
            dsTimeGroup = op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup " +
                                          "where TimeSecGpName is not null and moduleType='" + SqlText(sTimeModuleType) + "'  " +
                                          "order by TimeSecGP_Id");
            // The row with id -1 and a blank name lets a slot holding -1, as loaded doors and
            // Clear set it, show as empty in the combo column, and lets the user pick it to apply
            // -1. It is added after the ordered query, so it sits last in the view.
            DataRow emptyRow = dsTimeGroup.Tables[0].NewRow();
            emptyRow["TimeSecGP_Id"] = -1;
            emptyRow["TimeSecGpName"] = "";
            dsTimeGroup.Tables[0].Rows.Add(emptyRow);
            // Load errors are swallowed, and the form opens with whatever was bound; saving is
            // then disabled.
            try
            {
                // Both run after the -1 row exists, since the combo column built in LoadDoorList
                // binds to the same table.
                LoadTimeGroup();
                LoadDoorList();
            }
            catch
            { btn_ok.Enabled = false; }
        }

        /// <summary>
        /// 載入時段組
        /// </summary>
        private void LoadTimeGroup()
        {
            dgvTimeGroup.DataSource = dsTimeGroup.Tables[0].DefaultView;
        }

        /// <summary>
        /// 載入門別
        /// </summary>
        private void LoadDoorList()
        {
            // The DoorTS1 combo column is added before the data source is set, so the query's
            // DoorTS1 field binds into it by DataPropertyName.
            AddDgvDoorCombo("1");

            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
            textColumn.Name = "devicetype_id";
            textColumn.HeaderText = "devicetype_id";
            textColumn.DataPropertyName = "devicetype_id";
            textColumn.ReadOnly = true;
            textColumn.Visible = false;
            dgvDoorList.Columns.Add(textColumn);

            // Every door starts with DoorCheck '0', blank DoorStatus and TimeNo, and DoorTS1 -1,
            // so a door with no stored row is unmarked with an empty slot; DISTINCT drops rows
            // that repeat in every selected column.
            string sSql = "SELECT DISTINCT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, " +
                               "DoorSerial,'' as DoorStatus, " +
                               "'' as TimeNo, -1 as DoorTS1,  " +
                               "deploydevice.devicetype_id as devicetype_id " +
                  "FROM door,deploydevice " +
                  "WHERE door.door_id = deploydevice.door_id " +
                  "AND devicetype_id IN   " + _strDoorFilter + " " +
                  "ORDER BY Holiday_Id, DoorSerial ";

            DataSet dsdoorlist = op.ExecuteQuery(sSql);
            dgvDoorList.DataSource = dsdoorlist.Tables[0].DefaultView;
            
            // Stored assignments are joined where DeployDevice_Id equals Door.Holiday_ID, the same
            // value the grid's Holiday_Id column carries, which the loop below matches on.
            sSql = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id,   " +
                          "AuthGroupDoors.DeployDevice_Id, " +
                          "AuthGroupDoors.TimeSecGP_Id, AuthGroupDoors.TimeSecEx1 " +
                   "FROM AuthGroupDoors INNER JOIN Door ON AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID " +
                   "WHERE (((AuthGroupDoors.Aut_Pkey)='" + SqlText(Authpkey) + "'))";

            DataSet dsAuthDoorList = op.ExecuteQuery(sSql);
            
            // Each door whose Holiday_Id has a stored row is marked and takes that row's
            // TimeSecGP_Id and TimeSecEx1; if several rows share the id only the first is used.
            // Example: a stored row with DeployDevice_Id 12, TimeSecGP_Id 3 and TimeSecEx1 3 gives
            // the door with Holiday_Id 12 DoorCheck 1, TimeNo 3 and DoorTS1 3.
            for (int i = 0; i < dgvDoorList.Rows.Count; i++)
            {
                string strID = dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                DataRow[] r = dsAuthDoorList.Tables[0].Select("DeployDevice_Id='" + strID + "'");
                if (r.Length > 0)
                {
                    dgvDoorList.Rows[i].Cells["DoorCheck"].Value = "1";
                    dgvDoorList.Rows[i].Cells["TimeNo"].Value = r[0]["TimeSecGP_Id"].ToString();
                    dgvDoorList.Rows[i].Cells["DoorTS1"].Value = r[0]["TimeSecEx1"].ToString();
                }
            }
        }

        /// <summary> 
        /// 加入門表格的可選擇式下拉清單
        /// </summary>
        /// <param name="sColumnId"></param>
        private void AddDgvDoorCombo(string sColumnId)
        {
            // Builds one combo column named DoorTS plus the given id that stores TimeSecGP_Id
            // values and shows their TimeSecGpName from dsTimeGroup; being read-only with
            // DisplayStyle Nothing it reads as plain text, and its values are set only from code.
            DataGridViewComboBoxColumn dgvCbColumn = new DataGridViewComboBoxColumn();
            dgvCbColumn.DisplayMember = "TimeSecGpName";    //顯示的欄位
            dgvCbColumn.ValueMember = "TimeSecGP_Id";       //真正的值
            dgvCbColumn.Name = "DoorTS" + sColumnId;
            dgvCbColumn.HeaderText = GetString("STR_WCLAccessAuthority_021") + sColumnId + "]";
            dgvCbColumn.DataPropertyName = "DoorTS" + sColumnId;
            dgvCbColumn.DataSource = dsTimeGroup.Tables[0];
            dgvCbColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            dgvCbColumn.ReadOnly = true;//不可編輯
            dgvCbColumn.DisplayStyleForCurrentCellOnly = true;
            dgvDoorList.Columns.Add(dgvCbColumn);
        }

        /// <summary>
        /// 選擇該門
        /// </summary>
        private void dgvDoorList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The current time-group row is read before the column test; with no current row
                // this throws and the outer catch ends the click with no change.
                string strTimeGroup = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGpName"].Value.ToString();
                string strTimeGroupNo = dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGP_Id"].Value.ToString();
                if (dgvDoorList.Columns[e.ColumnIndex].Name == "DoorCheck")//如果目前的行，是那個DoorCheck欄
                {
                    try
                    {
                        // Toggles between the strings 1 and 0, the column's TrueValue and
                        // FalseValue. Checking copies the current group's name into DoorStatus and
                        // its id into TimeNo; unchecking blanks DoorStatus but keeps TimeNo.
                        if (dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "1")
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = "";
                        }
                        else
                        {
                            dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
                            dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = strTimeGroup;
                            dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value = strTimeGroupNo;
                        }
                    }
                    catch//若執行上面語句出現錯誤則先設置為不選擇
                    {
                        dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 應用
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Same eight-group limit as SelectionChanged; only the first selected group is applied
            // below.
            if (dgvTimeGroup.SelectedRows.Count > 8)
            {
                MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
            }
            else
            {
                try
                {
                    // Each selected door is marked and gets the first selected group's id in slot
                    // 1 as an int; TimeNo and DoorStatus are left as they are, so OK falls back to
                    // the loaded TimeNo or 1. If no group is selected, SelectedRows[0] throws
                    // before any door changes and the catch ignores it.
                    foreach (DataGridViewRow r in dgvDoorList.SelectedRows)
                    {
                        int iTimeCount = 1;
                        string sTSName = dgvTimeGroup.SelectedRows[0].Cells["TimeSecGpName"].Value.ToString();
                        string sTS = dgvTimeGroup.SelectedRows[0].Cells["TimeSecGp_Id"].Value.ToString();

                        r.Cells["doorcheck"].Value = "1";
                        r.Cells["DoorTS1"].Value = Convert.ToInt32(sTS);
                        iTimeCount++;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Puts each selected door back into the state a door with no stored row loads
                // with: DoorCheck 0, blank status and TimeNo, slot 1 at -1.
                foreach (DataGridViewRow r in dgvDoorList.SelectedRows)
                {
                    r.Cells["doorcheck"].Value = "0";
                    r.Cells["DoorStatus"].Value = "";
                    r.Cells["TimeNo"].Value = "";
                    r.Cells["DoorTS1"].Value = -1;
                }
            }
            catch { }
        }

        /// <summary>
        /// 離開
        /// </summary>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            // Nothing is written before OK, so closing here leaves the stored rows untouched.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 確定
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Stored rows of this group are read once; each grid row is then matched against them
            // in memory instead of by a query per door.
            string sSql = "SELECT '1'as DelMark, * " +
                          "FROM AuthGroupDoors WHERE Aut_Pkey='" + SqlText(Authpkey) + "'";
            DataSet ds = op.ExecuteQuery(sSql);

            // Only the first new key is generated; each insert then steps it with IncKey, so keys
            // from one save are consecutive.
            string pkey = GetTableMaxKeyValue(strTableName_Door, "pkey", 1);
            for (int i = 0; i < dgvDoorList.Rows.Count; i++)
            {
                // Every door row is written. An unmarked row is written with slot 1 at -1, as Clear
                // leaves it, so it grants nothing.
                string TimeNo = dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();
                string DoorID = dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                string DoorSerial = dgvDoorList.Rows[i].Cells["DoorSerial"].Value.ToString();
                string DoorName = dgvDoorList.Rows[i].Cells["DoorName"].Value.ToString();
                string DoorStatus = dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();

                // A blank serial or TimeNo becomes 1, and a blank DoorStatus takes the TimeNo
                // text, which is stored as TimeSecGpName on insert. Example: a door marked only by
                // Apply with no stored row has TimeNo blank, so it is saved with TimeSecGP_Id 1
                // and TimeSecGpName 1.
                if (DoorSerial.Length == 0) DoorSerial = "1";
                if (TimeNo.Length == 0) TimeNo = "1";
                if (DoorStatus.Length == 0) DoorStatus = TimeNo;

                // Indexes 1 to 8 hold the slots and index 0 stays unused; only slot 1 comes from
                // the grid, the other seven are always -1.
                string[] strTSEx = new string[9];
                for (int j = 1; j < 9; j++)
                {
                    if (j == 1)
                        strTSEx[j] = dgvDoorList.Rows[i].Cells["DoorTS" + j.ToString()].Value.ToString();
                    else
                        strTSEx[j] = "-1";
                }
                // Convert.ToString keeps a null check value from throwing; any value other than 1
                // sends slot 1 to -1.
                if (Convert.ToString(dgvDoorList.Rows[i].Cells["DoorCheck"].Value) != "1") strTSEx[1] = "-1";
                
                // Matching uses the device id and serial after the fallbacks above, so a blank
                // serial matches a stored serial of 1.
                DataRow[] r = ds.Tables[0].Select("Aut_Pkey='" + Authpkey + "'" +
                                  " AND DeployDevice_Id='" + DoorID + "' AND DoorSerial='" + DoorSerial + "'");
                if (r.Length > 0)
                {
                    // True when TimeNo or any of the eight slots differs from the stored row,
                    // compared as text; an unchanged row is skipped. Example: stored TimeSecEx1 -1
                    // with slot 1 now 5 gives an UPDATE by that row's Pkey.
                    if (!(TimeNo.CompareTo(r[0]["TimeSecGP_Id"].ToString()) == 0 &&
                            strTSEx[1].CompareTo(r[0]["TimeSecEx1"].ToString()) == 0 &&
                            strTSEx[2].CompareTo(r[0]["TimeSecEx2"].ToString()) == 0 &&
                            strTSEx[3].CompareTo(r[0]["TimeSecEx3"].ToString()) == 0 &&
                            strTSEx[4].CompareTo(r[0]["TimeSecEx4"].ToString()) == 0 &&
                            strTSEx[5].CompareTo(r[0]["TimeSecEx5"].ToString()) == 0 &&
                            strTSEx[6].CompareTo(r[0]["TimeSecEx6"].ToString()) == 0 &&
                            strTSEx[7].CompareTo(r[0]["TimeSecEx7"].ToString()) == 0) || (strTSEx[8].CompareTo(r[0]["TimeSecEx8"].ToString()) != 0))

                    {
                        string sModSql = "UPDATE AuthGroupDoors SET TimeSecGP_Id=" + TimeNo + ", " +
                            "TimeSecEx1=" + strTSEx[1] + ",TimeSecEx2=" + strTSEx[2] + ", " +
                            "TimeSecEx3=" + strTSEx[3] + ", TimeSecEx4=" + strTSEx[4] + ", " +
                            "TimeSecEx5=" + strTSEx[5] + ",TimeSecEx6=" + strTSEx[6] + ", " +
                            "TimeSecEx7=" + strTSEx[7] + ", TimeSecEx8=" + strTSEx[8] + " " +
                            "WHERE Pkey='" + SqlText(r[0]["Pkey"].ToString()) + "'";
                        op.ExecuteNoQuery(sModSql);
                    }
                }
                else
                {
                    // Numeric fields go in unquoted and text fields quoted through SqlText.
                    string sInsSql = "INSERT INTO AuthGroupDoors " +
                                 "(pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName,TimeSecGpName,TimeSecGP_Id," +
                                 "TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8) " +
                                 "VALUES( '" + SqlText(pkey) + "','" + SqlText(Authpkey) + "','" + SqlText(DoorID) + "','" + SqlText(DoorSerial) + "','" + SqlText(DoorName) + "','" + SqlText(DoorStatus) + "'," + TimeNo + "," +
                                 strTSEx[1] + "," + strTSEx[2] + "," + strTSEx[3] + "," + strTSEx[4] + "," + strTSEx[5] + "," + strTSEx[6] + "," + strTSEx[7] + "," + strTSEx[8] + ")";
                    op.ExecuteNoQuery(sInsSql);
                    // Only inserts consume a key; updated rows keep their own Pkey.
                    pkey = IncKey(pkey);
                }
            }
            // OK is set only after the loop has handled every door row.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 取得這個Table目前的Key值
        /// </summary>
        /// <param name="sTable"></param>
        /// <param name="sKey"></param>
        /// <param name="iaddValue"></param>
        /// <returns></returns>
        private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
        {
            // Returns what NewGen10 gives for the key column and table, or 0000000001 if that call
            // throws.
            string sMaxValue = "";

            BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
            try
            {
                sMaxValue = op.NewGen10(sKey, sTable);
            }
            catch
            {
                sMaxValue = "0000000001";
            }
            return sMaxValue;
        }

        private string IncKey(string sorgkey)
        {
            // Parses the key as an int, adds one and pads to ten digits, so 0000000041 gives
            // 0000000042. If parsing fails, as for a non-numeric key or a ten-digit key above the
            // int range, the result is 0000000000.
            string sMaxValue = "0000000000";
            try
            {
                sMaxValue = string.Format("{0:0000000000}", Convert.ToInt32(sorgkey) + 1);
            }
            catch { }
            return sMaxValue;
        }

        /// <summary>
        /// 字串值放入SQL文字常值前，將單引號加倍
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Only doubles single quotes, so A'B becomes A''B; null stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        private void dgvTimeGroup_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Warns when more than eight time groups are selected; the selection itself is
                // left as it is.
                if (dgvTimeGroup.SelectedRows.Count > 8)
                {
                    MessageBox.Show(GetString("STR_WCLAccessAuthority_020"));
                }
            }
            catch { }
        }

        private void dgvTimeGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a time group applies it to the selected doors exactly as the apply
            // button does.
            toolStripButton1_Click(sender, e);
        }
    }
}
