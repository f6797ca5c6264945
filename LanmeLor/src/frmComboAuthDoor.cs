/*
 * Lets the user assign time groups to the floors of one elevator reader for a single authorization
 * group key, and saves the result to AuthGroupDoors. On load, the time-group combo and the reader
 * combo are filled. Picking a reader fills the grid with that reader's IO points and marks those
 * already stored for Authpkey with their time group. The grid's DoorCheck, DoorStatus and TimeNo
 * cells hold the pending state, which cell clicks and the two toolbar buttons change. OK turns
 * that state into UPDATE, INSERT and DELETE statements. Authpkey must be set before the form
 * loads, because both loading and saving filter on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using LanmeLor.Properties;

namespace LanmeLor
{
    public partial class frmComboAuthDoor : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// Authorization group key that scopes every AuthGroupDoors read and write; it is placed
        /// into SQL text through SqlText.
        /// </summary>
        private string _authpkey;
        private DataGridView dgvTimeGroup;
        private Panel panel1;
        private Button btn_exit;
        private Button btn_ok;
        private Panel panel2;
        private DataGridView dgvDoorList;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private DataGridViewTextBoxColumn TimeSecGpName;
        private DataGridViewTextBoxColumn TimeSecGP_Id;
        private ComboBox cbTimeGroup;
        private Label lbTimeGroup;
        private Label label1;
        private ComboBox cbReader;
        private DataGridViewCheckBoxColumn DoorCheck;
        private DataGridViewTextBoxColumn TimeNo;
        private DataGridViewTextBoxColumn Holiday_Id;
        private DataGridViewTextBoxColumn DoorSerial;
        private DataGridViewTextBoxColumn IOName;
        private DataGridViewTextBoxColumn doorName;
        private DataGridViewTextBoxColumn DoorID;
        private DataGridViewTextBoxColumn DoorStatus;
        private DataGridViewTextBoxColumn DeployDevice_Id;
        private DataGridViewTextBoxColumn DeployDevice_No;
        private DataGridViewTextBoxColumn URID;
        private DataGridViewTextBoxColumn IOID;
        public string Authpkey
        {
            get { return _authpkey; }
            set { _authpkey = value; }
        }

        /// <summary>
        /// Stays true while the reader combo is being bound, so SelectedValueChanged events raised
        /// by assigning DataSource and its members do not query floors early; only
        /// LoadHDE200_ReaderMifare clears it.
        /// </summary>
        private bool _isFirst = true;
        /// <summary>
        /// Reader rows; handlers index its first table by cbReader.SelectedIndex, which relies on
        /// the bound DefaultView keeping the table's row order, since no sort or filter is applied
        /// here.
        /// </summary>
        private DataSet _dtReader = null;

        /// <summary>
        /// Shared data-access object for every query and statement except key generation.
        /// </summary>
        private BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        public readonly string strTableName_Door = "AuthGroupDoors";

        /// <summary>
        /// Time module type that filters the time groups; Load sets it before LoadTimeGroup runs.
        /// </summary>
        private string sTimeModuleType = "";


        public frmComboAuthDoor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling apostrophes, so O'Neil
        /// becomes O''Neil; null becomes an empty literal. Only quoted string values pass through
        /// it.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads time groups before readers; a failure in either load is shown as a message and the
        /// form stays open.
        /// </summary>
        private void frmComboAuthDoor_Load(object sender, EventArgs e)
        {
            sTimeModuleType = CommLibrary.clHamsConfig.TimeModuleType;
            sTimeModuleType = "4";
            if (sTimeModuleType.Length == 0)
            {
                MessageBox.Show("Please check config.xml(Time_ModuleType) value!");
                return;
            }

            try
            {
                LoadTimeGroup();

                LoadHDE200_ReaderMifare();
            }
            catch (Exception ex)
            {
                CommLibrary.CommMsg.Myinformation(ex.Message);
            }
        }

        /// <summary>
        /// Binds the reader combo to HDE200_ReaderMifare, showing ReaderName and using
        /// DeployDevice_Id as the value.
        /// </summary>
        private void LoadHDE200_ReaderMifare()
        {
            string strSQL = "select DeployDevice_Id,ReaderID,MCUCount,McuNodeIDList,ReaderName from HDE200_ReaderMifare ";
            _dtReader = op.ExecuteQuery(strSQL);

            this.cbReader.DataSource = _dtReader.Tables[0].DefaultView;
            this.cbReader.DisplayMember = "ReaderName";
            this.cbReader.ValueMember = "DeployDevice_Id";
            // Cleared only after binding, so only later selection changes load a floor list; this
            // method itself never fills the grid.
            _isFirst = false;
        }

        /// <summary>
        /// Fills the grid with the active IO points of one HDE-200 device at one reader number,
        /// then marks those already granted to Authpkey. Each row starts as DoorCheck '0' with
        /// empty DoorStatus and TimeNo. A row whose DeployDevice_Id and URID match a stored record
        /// is set to '1' with that record's time group name and id, and only the first match is
        /// used. inReaderID is inserted unquoted, so it must be numeric text.
        /// </summary>
        private void LoadFloodList(string inDeployDevice_Id, string inReaderID)
        {
            string strSQL = " select '0' as DoorCheck, DeployDevice_Id,DeployDevice_No,IOID,URID,IOName,'' as DoorStatus, '' as TimeNo from HDE200_MCU0016  where DeployDevice_Id in " +

                                " (select   DeployDevice_Id  from DeployDevice  WHERE isdelete = '1' and Dep_DeployDevice_ID = '' and DeviceType_Id like 'HDE-200%' and DeployDevice_Id='{0}' ORDER BY DeployDevice_Id)" +
                                "  and IsUse=1 and  HDE200_MCU0016.Reader_No ={1} ORDER BY DeployDevice_Id,DeployDevice_No, IOID";

            strSQL = string.Format(strSQL, SqlText(inDeployDevice_Id), inReaderID);

            DataSet ds1 = op.ExecuteQuery(strSQL);

            this.dgvDoorList.DataSource = ds1.Tables[0].DefaultView;

            //處理時段組

            strSQL = "SELECT AuthGroupDoors.DoorSerial, HDE200_MCU0016.IOName, HDE200_MCU0016.DeployDevice_Id, HDE200_MCU0016.URID, TimeGroup.TimeSecGpName, TimeGroup.ModuleType, AuthGroupDoors.DeployDevice_Id as AuthGroupDoorsDeployDevice_Id, AuthGroupDoors.TimeSecGP_Id FROM (AuthGroupDoors INNER JOIN TimeGroup ON AuthGroupDoors.TimeSecGP_Id = TimeGroup.TimeSecGP_Id) INNER JOIN HDE200_MCU0016 ON (AuthGroupDoors.DoorSerial = HDE200_MCU0016.URID) AND (AuthGroupDoors.DeployDevice_Id = HDE200_MCU0016.DeployDevice_Id) WHERE (((AuthGroupDoors.Aut_Pkey)='" + SqlText(this.Authpkey) + "') AND ((TimeGroup.ModuleType)='4'))";

            DataSet ds = op.ExecuteQuery(strSQL);

            // The lookup pairs the grid's URID with AuthGroupDoors.DoorSerial, the same pairing
            // the join above uses, so a stored record only shows when its floor still exists in
            // HDE200_MCU0016.
            for (int i = 0; i < this.dgvDoorList.Rows.Count; i++)
            {
                string sDeployDevice_Id = this.dgvDoorList.Rows[i].Cells["DeployDevice_Id"].Value.ToString();
                string sDoorSerial = this.dgvDoorList.Rows[i].Cells["URID"].Value.ToString();


                DataRow[] drG = ds.Tables[0].Select("DeployDevice_Id='" + sDeployDevice_Id + "' AND DoorSerial='" + sDoorSerial + "'");
                if (drG.Length != 0)
                {
                    this.dgvDoorList.Rows[i].Cells["DoorStatus"].Value = drG[0]["TimeSecGpName"].ToString();
                    this.dgvDoorList.Rows[i].Cells["DoorCheck"].Value = "1";
                    this.dgvDoorList.Rows[i].Cells["TimeNo"].Value = drG[0]["TimeSecGP_Id"].ToString();
                }




            }



        }

        /// <summary>
        /// Loads time groups into cbTimeGroup. In the WHERE clause AND binds before OR, so any
        /// group with a null moduleType is listed as well, even one with a null name.
        /// </summary>
        private void LoadTimeGroup()
        {
            string strSQL = "select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='" + this.sTimeModuleType + "' or moduleType is null";
            // ComboxBing selects the first group when there is one.
            op.ComboxBing(strSQL, "TimeSecGpName", "TimeSecGP_Id", this.cbTimeGroup, false);
        }

        /// <summary>
        /// Follows the same pattern as LoadFloodList, but over the door table for RAC-2400 devices,
        /// matching rows on Holiday_Id and DoorSerial and binding the same grid.
        /// </summary>
        private void LoadDoorList()
        {
            string strSQL = "SELECT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, DoorSerial,'' as DoorStatus, '' as TimeNo " +
                            "from door " +
                            " where Holiday_ID in " +
                            " (select   DeployDevice_Id  " +
                            "from DeployDevice  " +
                            "WHERE isdelete = '1' and Dep_DeployDevice_ID = '' and DeviceType_Id like 'RAC-2400*' ORDER BY DeployDevice_Id) " +
                            " ORDER BY Holiday_Id, DoorSerial";

            DataSet ds1 = op.ExecuteQuery(strSQL);

            this.dgvDoorList.DataSource = ds1.Tables[0].DefaultView;

            //處理時段組

            strSQL = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id, TimeGroup.TimeSecGpName, TimeGroup.ModuleType, AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.TimeSecGP_Id FROM (AuthGroupDoors INNER JOIN TimeGroup ON AuthGroupDoors.TimeSecGP_Id = TimeGroup.TimeSecGP_Id) INNER JOIN Door ON (AuthGroupDoors.DoorSerial = Door.DoorSerial) AND (AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID) WHERE (((AuthGroupDoors.Aut_Pkey)='" + SqlText(this.Authpkey) + "') AND ((TimeGroup.ModuleType)='4'))";

            DataSet ds = op.ExecuteQuery(strSQL);

            for (int i = 0; i < this.dgvDoorList.Rows.Count; i++)
            {
                string sDeployDevice_Id = this.dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
                string sDoorSerial = this.dgvDoorList.Rows[i].Cells["DoorSerial"].Value.ToString();


                DataRow[] drG = ds.Tables[0].Select("DeployDevice_Id='" + sDeployDevice_Id + "' AND DoorSerial='" + sDoorSerial + "'");
                if (drG.Length != 0)
                {
                    this.dgvDoorList.Rows[i].Cells["DoorStatus"].Value = drG[0]["TimeSecGpName"].ToString();
                    this.dgvDoorList.Rows[i].Cells["DoorCheck"].Value = "1";
                    this.dgvDoorList.Rows[i].Cells["TimeNo"].Value = drG[0]["TimeSecGP_Id"].ToString();
                }




            }



        }

        /// <summary>
        /// Applies the current time group in two passes. First, every row already checked gets the
        /// selected group name and id; then every selected row is checked and given them too. Any
        /// exception, such as SelectedValue being null when no group is selected, is swallowed and
        /// leaves the rows changed so far as they are.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                string sTimeName = this.cbTimeGroup.Text;

                string sTimeNo = this.cbTimeGroup.SelectedValue.ToString();

                foreach (DataGridViewRow item in dgvDoorList.Rows)
                {
                    if (item.Cells["doorcheck"].Value == "1")
                    {
                        item.Cells["DoorStatus"].Value = sTimeName;
                        item.Cells["TimeNo"].Value = sTimeNo;
                    }
                }


                foreach (DataGridViewRow item in dgvDoorList.SelectedRows)
                {
                    item.Cells["doorcheck"].Value = "1";
                    item.Cells["DoorStatus"].Value = sTimeName;
                    item.Cells["TimeNo"].Value = sTimeNo;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unchecks the selected rows and clears their group name and id; unselected rows keep
        /// their state, and nothing reaches the database until OK.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {

            try
            {
                foreach (DataGridViewRow item in dgvDoorList.SelectedRows)
                {
                    item.Cells["doorcheck"].Value = "0";
                    item.Cells["DoorStatus"].Value = "";
                    item.Cells["TimeNo"].Value = "";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Leaves without saving, so all pending grid changes are discarded.
        /// </summary>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Saves the grid against the stored rows for Authpkey. A checked row is updated when its
        /// stored TimeSecGP_Id differs as a string, or inserted with a new key when absent; an
        /// unchecked row with a stored record is deleted. Stored records for floors not in the
        /// grid, such as those of other readers, are untouched. Statements run one at a time, so an
        /// error partway through leaves the earlier ones applied.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            ArrayList arInsert = new ArrayList();
            // DelMark is a constant column added to every row; the result serves only as a lookup
            // of what already exists.
            string strSQL = "SELECT '1'as DelMark, * FROM AuthGroupDoors WHERE Aut_Pkey='" + SqlText(this.Authpkey) + "'";

            DataSet ds = op.ExecuteQuery(strSQL);
            // One key is fetched up front and then incremented locally for each insert, so keys
            // stay consecutive within one save, for example 0000000041 then 0000000042.
            string sKey = GetTableMaxKeyValue(strTableName_Door, "pkey", 1);

            // Needs a reader to be selected; with SelectedIndex -1 this row lookup throws before
            // anything is written.
            string HDE200_ReaderMifare_ID = _dtReader.Tables[0].Rows[this.cbReader.SelectedIndex]["ReaderID"].ToString();

            // Commits any pending cell edit so the loop reads current values.
            this.dgvDoorList.EndEdit();
            for (int i = 0; i < this.dgvDoorList.Rows.Count; i++)
            {
                string sTimeSecGp_Id = this.dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();

                string DeployDevice_Id = this.dgvDoorList.Rows[i].Cells["DeployDevice_Id"].Value.ToString();
                string sDoorSerial = this.dgvDoorList.Rows[i].Cells["URID"].Value.ToString();
                string sIOName = this.dgvDoorList.Rows[i].Cells["IOName"].Value.ToString();
                string sTimeSecGpName = this.dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();

                if (this.dgvDoorList.Rows[i].Cells["doorcheck"].Value.ToString() == "1")	//有勾選各樓
                {

                    DataRow[] drG = ds.Tables[0].Select("Aut_Pkey='" + this.Authpkey + "' AND DeployDevice_Id='" + DeployDevice_Id + "' AND DoorSerial='" + sDoorSerial + "'");
                    if (drG.Length != 0)	//DataBase裏已存在
                    {
                        if (sTimeSecGp_Id.CompareTo(drG[0]["TimeSecGP_Id"].ToString()) != 0)
                        {
                            // TimeSecGP_Id is written unquoted, so the TimeNo cell must hold
                            // numeric text; the insert below does the same.
                            strSQL = "UPDATE AuthGroupDoors SET TimeSecGP_Id=" + sTimeSecGp_Id + " WHERE Pkey='" + SqlText(drG[0]["Pkey"].ToString()) + "'";
                            op.ExecuteNoQuery(strSQL);
                        }
                    }
                    else
                    {
                        strSQL = "INSERT INTO AuthGroupDoors (pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName,TimeSecGpName,TimeSecGP_Id) VALUES( '" + SqlText(sKey) + "','" + SqlText(this.Authpkey) + "','" + SqlText(DeployDevice_Id) + "','" + SqlText(sDoorSerial) + "','" + SqlText(sIOName) + "','" + SqlText(sTimeSecGpName) + "'," + sTimeSecGp_Id + ")";
                        op.ExecuteNoQuery(strSQL);

                        sKey = IncKey(sKey);
                    }
                }
                else	// 以 "1" 而 "0"
                {
                    DataRow[] drG = ds.Tables[0].Select("Aut_Pkey='" + this.Authpkey + "' AND DeployDevice_Id='" + DeployDevice_Id + "' AND DoorSerial='" + sDoorSerial + "'");
                    if (drG.Length != 0)	//DataBase裏已存在刪除掉
                    {

                        strSQL = "DELETE FROM AuthGroupDoors WHERE pkey='" + SqlText(drG[0]["pkey"].ToString()) + "'";
                        op.ExecuteNoQuery(strSQL);
                    }
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Asks NewGen10 for the next ten-digit key of the given column and table; if that call
        /// throws, it falls back to "0000000001".
        /// </summary>
        private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
        {

            string x = "";

            BusinessObjectAccess.Operation op1 = new BusinessObjectAccess.Operation();
            try
            {
                x = op1.NewGen10(sKey, sTable);
            }
            catch
            {
                x = "0000000001";
            }
            return x;
        }

        /// <summary>
        /// Parses the key as Int32, adds one and pads to ten digits, so "0000000041" becomes
        /// "0000000042". Non-numeric text, or a value above 2147483647 such as "9999999999", throws
        /// inside Convert.ToInt32, and the method then returns its initial value.
        /// </summary>
        private string IncKey(string sorgkey)
        {
            string y = "0000000000";
            try
            {
                y = string.Format("{0:0000000000}", (Convert.ToInt32(sorgkey) + 1));
            }
            catch
            {
            }

            return y;
        }

        private void cbReader_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After binding, reads the selected reader's DeployDevice_Id and ReaderID from the row at
        /// the combo's index and reloads the floor grid, replacing any unsaved checks.
        /// </summary>
        private void cbReader_SelectedValueChanged(object sender, EventArgs e)
        {
            string DeployDevice_Id = null;
            string ReaderID = null;
            string MCUCount = null;
            string McuNodeIDList = null;

            if (!_isFirst)  //第一次後續才去讀人员，因自已前一階段造成及時區的textbox異動
            {
                DeployDevice_Id = this._dtReader.Tables[0].Rows[cbReader.SelectedIndex]["DeployDevice_Id"].ToString();
                ReaderID = this._dtReader.Tables[0].Rows[cbReader.SelectedIndex]["ReaderID"].ToString();
                MCUCount = this._dtReader.Tables[0].Rows[cbReader.SelectedIndex]["MCUCount"].ToString();
                McuNodeIDList = this._dtReader.Tables[0].Rows[cbReader.SelectedIndex]["McuNodeIDList"].ToString();

                LoadFloodList(DeployDevice_Id, ReaderID);
            }
        }

        /// <summary>
        /// The grid is read-only, so a click on DoorCheck toggles its "0"/"1" value here. Checking
        /// copies the current time group name and id into the row, and unchecking clears them.
        /// Errors, such as no selected time group, are swallowed and leave the row unchanged or
        /// partly set.
        /// </summary>
        private void dgvDoorList_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvDoorList.Columns[e.ColumnIndex].Name == "DoorCheck")
            {
                try
                {
                    string sTimeName = this.cbTimeGroup.Text;

                    string sTimeNo = this.cbTimeGroup.SelectedValue.ToString();
                    if (this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "0")
                    {
                        this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";

                        this.dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = sTimeName;
                        this.dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value = sTimeNo;
                    }
                    else
                    {
                        this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                        this.dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = "";
                        this.dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value = "";
                    }
                }
                catch
                {

                }
            }
        }
    }
}
