/*
 * Edits rows of the parameter table, grouped by category. Loading fills the combo with the
 * top-level categories. Choosing a category shows one of three editors and fills it from the
 * database: the grid, the gBoxParam radio group or the grpShowMode radio group. Save acts on
 * whichever editor is visible and writes to the database through ConnectionData.AccessDB. For
 * category 5 the grid shows a mask string instead of most values, and save skips the key and
 * amount rows that still show it. Save and delete both reload the grid by calling
 * cmbParam_SelectedIndexChanged directly, and every grid cell index here assumes the paramid
 * column that the constructor inserts.
 */
using MultiLanguage;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PelreVik.Properties;
using CommLibrary;
using System.Collections;
namespace PelreVik
{
    //依照類別顯示是否有料且為修改為何種顯示模式
    public partial class frmParameter : HDLanguageForm
    {
        /// <summary>
        /// Shared SQL text. Load, delete and each grid category overwrite it just before running
        /// their query.
        /// </summary>
        string strSql;
        int iRows;
        object rows;
        /// <summary>
        /// Holds the result of the latest query. Load binds the combo to its first table; later
        /// grid queries replace ds, but the combo keeps the table it was first bound to.
        /// </summary>
        System.Data.DataSet ds;
        bool RetureBool;
        string ErrorMsg = "";

        /// <summary>
        /// InitializeComponent must run first so that dgvParam exists. The inserted column moves
        /// the designer columns to indices 1 to 4, giving Cells[1] ParamCode, Cells[2] paramName,
        /// Cells[3] ParamValue and Cells[4] clparamID, which the save and delete code rely on.
        /// </summary>
        public frmParameter()
        {
            InitializeComponent();
            // The grid's first cell is paramid, the column .NET generates ahead of the designer's
            // (Mono appends generated columns), as the save reads it.
            dgvParam.Columns.Insert(0, new DataGridViewTextBoxColumn { Name = "paramid", DataPropertyName = "paramid", HeaderText = "paramid", ReadOnly = true });
            //工具列change
            CommLibrary.clToolStripText.doChange(this.tspParameter, CommLibrary.clHamsConfig.ShowToopStripText);
            //欄位說明
            RMMessageResource = PelreVik.Properties.Resources.ResourceManager;
        }

        #region 以下是事件

        /// <summary>
        /// Lists only parameters with no paramgroup whose paramCode does not start with "Visit",
        /// ordered by paramID; their paramID values are the category keys that the selection
        /// handler switches on.
        /// </summary>
        private void frmParameter_Load(object sender, EventArgs e)
        {
            //秀出參數類別
            strSql = "select paramID,paramName from parameter where ( paramgroup is null or  paramgroup='') Order by paramID ";
            strSql = "select paramID,paramName from parameter where ( paramgroup is null or  paramgroup='') ";
            strSql += " and  paramCode not like 'Visit%' ";
            strSql += "Order by paramID ";
            try
            {
                ds = ConnectionData.AccessDB.Query(strSql);
                // With no categories the method returns here, which also skips the radio caption
                // setup at the end.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                cmbParam.DataSource = ds.Tables[0];
                System.Data.DataRow dr;
                // Adds a blank first entry with paramID -1. Selecting it parses cleanly but
                // matches no case in the selection handler, so the editors stay as they were.
                dr = ds.Tables[0].NewRow();

                dr["paramID"] = "-1";
                dr["paramName"] = "";
                ds.Tables[0].Rows.InsertAt(dr, 0);

                // ValueMember is paramID, so SelectedValue yields the category key compared as a
                // string ("5", "13" and so on) in the handlers.
                cmbParam.ValueMember = "paramID";
                cmbParam.DisplayMember = "paramName";
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, GetString("STR_PelreVik_036"));
            }

            // These resource captions replace the designer's fixed texts whenever loading gets
            // this far.
            rbShow1.Text = GetString("STR_PelreVik_077"); // "姓名";
            rbShow2.Text = GetString("STR_PelreVik_077") + GetString("STR_PelreVik_124"); //"姓名(僅顯示一字, 用O)";
            rbShow3.Text = GetString("STR_PelreVik_080"); //"員工編號";
            rbShow4.Text = GetString("STR_PelreVik_078"); //"卡號";
        }

        /// <summary>
        /// Checks every character of str against one of three sets: mode 0 allows digits, mode 1
        /// allows ASCII letters and digits, and any other mode allows hex digits. Null or empty
        /// input returns false. For example, mode 2 accepts "0aF9" but rejects "0aG9".
        /// </summary>
        public bool IsNumeric(int i, string str) //i=0 檢核是否都為0~9 i=1 檢核是否都為英數字 i=2 檢核是否都為0~F
        {
            if (str == null || str.Length == 0)
                return false;
            // ASCIIEncoding turns non-ASCII characters into '?' (63), which lies outside all three
            // ranges, so such input always fails.
            ASCIIEncoding ascii = new ASCIIEncoding();
            Byte[] bytestr = ascii.GetBytes(str);
            foreach (Byte c in bytestr)
            {
                if (i == 0)
                {
                    // 48 to 57 are the ASCII codes of '0' to '9'.
                    if (c < 48 || c > 57)
                    {
                        return false;
                    }
                }
                else if (i == 1)
                {
                    // 65 to 90 are 'A' to 'Z' and 97 to 122 are 'a' to 'z'.
                    if ((c < 48 || c > 57) && (c < 65 || c > 90) && (c < 97 || c > 122))
                    {
                        return false;
                    }
                }
                else
                {
                    // 65 to 70 are 'A' to 'F' and 97 to 102 are 'a' to 'f'.
                    if ((c < 48 || c > 57) && (c < 65 || c > 70) && (c < 97 || c > 102))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        //存檔
        private void tsbSave_Click(object sender, EventArgs e)
        {
            //參數設定存檔
            if (dgvParam.Visible)
            {
                // The grid branch runs only when a grid category was selected last. With no rows
                // there is nothing to validate or write.
                if (dgvParam.Rows.Count == 0)
                {
                    return;
                }

                if (dgvParam.Rows.Count > 0)
                {
                    // Moving the current cell ends any edit in progress, so a value still being
                    // typed reaches Cells[3].Value before the rows below are read. Editing then
                    // restarts on the new cell.
                    if (dgvParam.CurrentCell == dgvParam.CurrentRow.Cells[1])
                    {
                        dgvParam.CurrentCell = dgvParam.CurrentRow.Cells[2];
                    }
                    else
                    {
                        dgvParam.CurrentCell = dgvParam.CurrentRow.Cells[1];
                    }
                    dgvParam.BeginEdit(true);
                }

                ArrayList mySqlArray = new ArrayList();
                // These stay empty when no McardKey or VerifyKey row is present, and two empty
                // strings compare equal in the category 5 check below.
                string McardKey = "";
                string VerifyKey = "";

                /*****先判斷門禁指紋機磁卡金鑰及指紋金鑰是否與IC卡密碼相同***/
                for (int i = 0; i < dgvParam.Rows.Count; i++)
                {
                    DataGridViewRow dgvrow = dgvParam.Rows[i];
                    if (dgvrow == null)
                        continue;
                    // Rows are matched by their ParamCode in Cells[1]; the value checked is
                    // ParamValue in Cells[3].
                    if (dgvrow.Cells[1].Value.ToString().Equals("McardKey"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "************")
                        {
                            // The two masked placeholders differ ("MKey" and "VKey"), so two keys
                            // left masked never count as equal.
                            McardKey = "MKey";
                        }
                        else
                        {
                            McardKey = dgvrow.Cells[3].Value.ToString();
                            //檢查MgKey及IC密碼是否四碼以上重覆
                            for (int j = 0; j < McardKey.Length - 4; j++)
                            {
                                String poststr = McardKey.Substring(j, 4);//取4碼比對
                                if (McardKey.Substring(j + 1).Contains(poststr))
                                {
                                    MessageBox.Show(GetString("STR_PelreVik_126"), GetString("STR_PelreVik_036"));//"磁卡金鑰不可與IC卡密碼四碼以上相同"
                                    return;
                                }
                            }
                        }
                    }
                    // Same repeat check as for McardKey, applied to the VerifyKey row.
                    if (dgvrow.Cells[1].Value.ToString().Equals("VerifyKey"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "************")
                        {
                            VerifyKey = "VKey";
                        }
                        else
                        {
                            VerifyKey = dgvrow.Cells[3].Value.ToString();
                            //檢查VerifyKey及IC密碼是否四碼以上重覆
                            for (int j = 0; j < VerifyKey.Length - 4; j++)
                            {
                                String poststr = VerifyKey.Substring(j, 4);//取4碼比對
                                if (VerifyKey.Substring(j + 1).Contains(poststr))
                                {
                                    MessageBox.Show(GetString("STR_PelreVik_126"), GetString("STR_PelreVik_036"));//"磁卡金鑰不可與IC卡密碼四碼以上相同"
                                    return;
                                }
                            }
                        }
                    }
                }

                // This compares the typed McardKey and VerifyKey, or their mask placeholders when
                // a key was left masked; only the card-key category (5) holds them.
                if (cmbParam.SelectedValue.ToString() == "5" && McardKey == VerifyKey)
                {
                    MessageBox.Show(GetString("STR_PelreVik_125"), GetString("STR_PelreVik_036"));//"磁卡金鑰及指紋不可與IC卡密碼重覆，請重新輸入"
                    return;
                }
                //************************************************************************/
                for (int i = 0; i < dgvParam.Rows.Count; i++)
                {
                    DataGridViewRow dgvrow = dgvParam.Rows[i];
                    if (dgvrow == null)
                        continue;
                    // An empty StoreValue fails here, because IsNumeric returns false for an empty
                    // string.
                    if (dgvrow.Cells[1].Value.ToString().Equals("StoreValue"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "************")
                        {
                            continue;
                        }
                        if (!IsNumeric(0, dgvrow.Cells[3].Value.ToString()))
                        {
                            MessageBox.Show(GetString("STR_PelreVik_085"), GetString("STR_PelreVik_036"));//卡片儲值金額必需大於等於0
                            dgvParam.CurrentCell = dgvrow.Cells[3];
                            dgvParam.BeginEdit(true);
                            return;
                        }
                    }
                    // BlockKey and ELVKey may be empty; otherwise they must be ASCII letters and
                    // digits only.
                    if (dgvrow.Cells[1].Value.ToString().Equals("BlockKey") || dgvrow.Cells[1].Value.ToString().Equals("ELVKey"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "************")
                        {
                            continue;
                        }
                        if (dgvrow.Cells[3].Value.ToString() != "")
                        {
                            if (!IsNumeric(1, dgvrow.Cells[3].Value.ToString()))
                            {
                                MessageBox.Show(GetString("STR_PelreVik_087"), GetString("STR_PelreVik_036"));
                                dgvParam.CurrentCell = dgvrow.Cells[3];
                                dgvParam.BeginEdit(true);
                                return;
                            }
                        }

                    }
                    // KeyA and KeyB, when not empty, must be exactly 12 hex digits. "FFFFFFFFFFFF"
                    // passes, while "FFFF" or "GGGGGGGGGGGG" fails.
                    if (dgvrow.Cells[1].Value.ToString().Equals("KeyB") || dgvrow.Cells[1].Value.ToString().Equals("KeyA"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "************")
                        {
                            continue;
                        }
                        if (dgvrow.Cells[3].Value.ToString() != "")
                        {
                            if (!IsNumeric(2, dgvrow.Cells[3].Value.ToString()) || dgvrow.Cells[3].Value.ToString().Length != 12)
                            {
                                MessageBox.Show(GetString("STR_PelreVik_092"), GetString("STR_PelreVik_036"));
                                dgvParam.CurrentCell = dgvrow.Cells[3];
                                dgvParam.BeginEdit(true);
                                return;
                            }
                        }

                    }
                    // Compress has no mask check, and category 5 leaves it unmasked on display, so
                    // its real value is always validated and written.
                    if (dgvrow.Cells[1].Value.ToString().Equals("Compress"))
                    {
                        if (dgvrow.Cells[3].Value.ToString() != "1" && dgvrow.Cells[3].Value.ToString() != "0")
                        {
                            MessageBox.Show(GetString("STR_PelreVik_091"), GetString("STR_PelreVik_036"));//Compress參數值只需為0或1
                            dgvParam.CurrentCell = dgvrow.Cells[3];
                            dgvParam.BeginEdit(true);
                            return;
                        }
                    }
                    // This skip comes after the key checks above, so a masked McardKey or
                    // VerifyKey still reaches the equality check but is never written back.
                    if ((dgvrow.Cells[1].Value.ToString().Equals("McardKey")|| dgvrow.Cells[1].Value.ToString().Equals("VerifyKey")) && dgvrow.Cells[3].Value.ToString() == "************")
                    {
                        continue;
                    }

                    // Rewrites code, name and value for the row's paramid. Single quotes are
                    // doubled so that a value such as O'Neil stays inside its SQL literal.
                    strSql = "update parameter set ParamCode='" + dgvrow.Cells[1].Value.ToString().Replace("'", "''") + "',paramName='" + dgvrow.Cells[2].Value.ToString().Replace("'", "''") + "',ParamValue='" + dgvrow.Cells[3].Value.ToString().Replace("'", "''") + "'  where paramID=" + dgvrow.Cells[0].Value.ToString() + " ";
                    mySqlArray.Add(strSql);
                }

                // All the collected updates go in one ExecuteSqlTran call. On success the category
                // is reloaded, which also masks category 5 values again.
                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(mySqlArray, ref ErrorMsg);
                if (RetureBool)
                {
                    MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                    cmbParam_SelectedIndexChanged(sender, e);
                }
                else
                {
                    MessageBox.Show(GetString("STR_PelreVik_035"), GetString("STR_PelreVik_036"));
                }
            }
            //型號設定存檔
            else if (gBoxParam.Visible)
            {
                // Writes the checked model button's text into the row with paramID 16, the same
                // row that category 15 reads.
                string sql_update = " update parameter set ParamValue='";
                // radioButton3 is hidden but can be checked on load. A stored value that matched
                // either of its two model strings is therefore written back as radioButton3's
                // text.
                if (radioButton3.Checked == true)
                {
                    sql_update = sql_update + radioButton3.Text;
                }
                else if (radioButton2.Checked == true)
                {
                    sql_update = sql_update + radioButton2.Text;
                }
                else
                {
                    // With neither of the other buttons checked, the first button is checked and
                    // its text is saved.
                    radioButton1.Checked = true;
                    sql_update = sql_update + radioButton1.Text;
                }
                sql_update = sql_update + "' where 1=1 and paramID=16 ";

                ArrayList mySqlArray = new ArrayList();
                mySqlArray.Add(sql_update);

                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(mySqlArray, ref ErrorMsg);
                if (RetureBool)
                {
                    MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                }
                else
                {
                    MessageBox.Show(GetString("STR_PelreVik_035"), GetString("STR_PelreVik_036"));
                }
            }

            //呈現模式
            else if (grpShowMode.Visible)
            {
                // The group holds one checked button, so exactly one of these sets the mode, from
                // 1 to 4, matching the values that category 30 maps back onto the buttons.
                var showMode = 1;
                if (rbShow1.Checked == true) showMode = 1;
                if (rbShow2.Checked == true) showMode = 2;
                if (rbShow3.Checked == true) showMode = 3;
                if (rbShow4.Checked == true) showMode = 4;
                var sSql = " update parameter set ParamValue='" + showMode.ToString() + "' where 1=1 and paramID=30 ";

                ArrayList alSqlArray = new ArrayList();
                alSqlArray.Add(sSql);

                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(alSqlArray, ref ErrorMsg);
                if (RetureBool)
                {
                    MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036"));
                    // The in-memory setting changes only after the database write succeeds.
                    clHamsConfig.bShowMode = showMode;
                }
                else
                {
                    MessageBox.Show(GetString("STR_PelreVik_035"), GetString("STR_PelreVik_036"));
                }
            }
        }
        //刪除
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // The designer hides this button. It deletes the current row by its paramid in
            // Cells[0].
            if (dgvParam.Rows.Count == 0 || dgvParam.SelectedRows.Count == 0)
            {
                return;
            }

            if (MessageBox.Show(GetString("STR_PelreVik_033"), GetString("STR_PelreVik_041"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)//確定刪除所選取的參數?
            {
                DataGridViewRow dgvdr = dgvParam.CurrentRow;
                // The index is captured before the reload rebinds the rows, so the selection can
                // move to the row above the deleted one.
                int rindex = dgvParam.CurrentRow.Index;
                if (dgvdr != null)
                {
                    strSql = "delete from parameter where paramID=" + dgvdr.Cells[0].Value.ToString() + " ";
                    // A result of zero affected rows is reported as a failed delete.
                    iRows = ConnectionData.AccessDB.ExecuteSqlMsg(strSql, ref ErrorMsg);
                    if (iRows != 0)
                    {
                        MessageBox.Show(GetString("STR_PelreVik_030"), GetString("STR_PelreVik_036"));//參數刪除成功
                        cmbParam_SelectedIndexChanged(sender, e);
                        if (rindex == 0) { return; }
                        // After one row is gone, index rindex - 1 still exists, so this never runs
                        // past the end.
                        dgvParam.CurrentCell = dgvParam.Rows[rindex - 1].Cells[1];
                    }
                    else
                    {
                        MessageBox.Show(GetString("STR_PelreVik_031"), GetString("STR_PelreVik_036"));
                    }
                }
            }
        }

        private void cmbParam_SelectedIndexChanged(object sender, EventArgs e)
        {


            // SelectedValue is the paramID of the chosen category.
            string ss = cmbParam.SelectedValue.ToString();
            int ii = cmbParam.SelectedIndex;

            // Any exception in this handler is swallowed, including a non-numeric SelectedValue
            // that makes int.Parse throw, or a missing row in cases 15 and 30; the editors then
            // stay as they were.
            try
            {
                int myValue = int.Parse(ss);
                switch (ss)
                {

                    case "5":
                        dgvParam.Visible = true;
                        gBoxParam.Visible = false;
                        grpShowMode.Visible = false;
                        // Category 5 loads into the grid every parameter whose paramGroup equals
                        // the category key.
                        strSql = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='" + ss + "'";
                        try
                        {
                            ds = ConnectionData.AccessDB.Query(strSql);
                            dgvParam.DataSource = ds.Tables[0].DefaultView;
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.Message, GetString("STR_PelreVik_036"));
                        }
                        DataGridViewTextBoxColumn pc1 = (DataGridViewTextBoxColumn)dgvParam.Columns["Column3"];
                        // Sets the value limit for category 5; the begin-edit handler sets it
                        // again before each edit.
                        pc1.MaxInputLength = 12; //IC密碼，儲值金額，IC金鑰皆為12碼
                        // Every value except Compress and FullName is replaced by the mask in the
                        // bound view only, not in the database. Save recognises this exact string
                        // and skips those rows.
                        for (int i = 0; i < dgvParam.Rows.Count; i++)
                        {
                            if (dgvParam.Rows[i].Cells[1].Value.ToString().Equals("Compress")
                                || dgvParam.Rows[i].Cells[1].Value.ToString().Equals("FullName"))
                            {
                                continue;
                            }
                            {
                                System.Windows.Forms.DataGridViewRow dgvrow = dgvParam.Rows[i];
                                dgvrow.Cells["Column3"].Value = "************";
                            }
                        }
                        break;

                    //檔案及目錄設定
                    case "13":
                        dgvParam.Visible = true;
                        gBoxParam.Visible = false;
                        grpShowMode.Visible = false;
                        DataGridViewTextBoxColumn pc = (DataGridViewTextBoxColumn)dgvParam.Columns["Column3"];

                        strSql = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='" + ss + "'";
                        try
                        {
                            ds = ConnectionData.AccessDB.Query(strSql);
                            dgvParam.DataSource = ds.Tables[0].DefaultView;
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.Message, GetString("STR_PelreVik_036"));
                        }
                        // Sets the value limit for category 13; the begin-edit handler replaces it
                        // before each edit.
                        pc.MaxInputLength = 20;
                        break;
                    case "17":
                        dgvParam.Visible = true;
                        gBoxParam.Visible = false;
                        grpShowMode.Visible = false;
                        DataGridViewTextBoxColumn pcol = (DataGridViewTextBoxColumn)dgvParam.Columns["Column3"];
                        strSql = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='" + ss + "'";
                        try
                        {
                            ds = ConnectionData.AccessDB.Query(strSql);
                            dgvParam.DataSource = ds.Tables[0].DefaultView;
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.Message, GetString("STR_PelreVik_036"));
                        }
                        pcol.MaxInputLength = 200;
                        break;


                    case "15"://型號設定
                        dgvParam.Visible = false;
                        gBoxParam.Visible = true;
                        grpShowMode.Visible = false;
                        // Category 15 does not fill the grid. It reads the single row with paramID
                        // 16 and checks the matching model button; any unmatched value checks
                        // radioButton1.
                        string ssql = "select * from parameter where 1=1 and ParamId=16";
                        DataSet ds_Model = ConnectionData.AccessDB.Query(ssql);
                        string str_ParamValue = ds_Model.Tables[0].Rows[0]["ParamValue"].ToString();
                        if (str_ParamValue == "HDE-960" | str_ParamValue == "HDE-970")
                        {
                            radioButton3.Checked = true;
                        }
                        else
                        {
                            if (str_ParamValue == "HDE-200")
                                radioButton2.Checked = true;
                            else
                                radioButton1.Checked = true;
                        }
                        break;


                    case "27"://自動下傳設定
                        dgvParam.Visible = true;
                        gBoxParam.Visible = false;
                        grpShowMode.Visible = false;
                        DataGridViewTextBoxColumn pcl = (DataGridViewTextBoxColumn)dgvParam.Columns["Column3"];
                        strSql = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='" + ss + "'";
                        try
                        {
                            ds = ConnectionData.AccessDB.Query(strSql);
                            dgvParam.DataSource = ds.Tables[0].DefaultView;
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.Message, GetString("STR_PelreVik_036"));
                        }
                        // Sets the value limit for category 27. The begin-edit handler replaces it
                        // with 12 (or 1 on row 2), so the 5 does not hold while editing.
                        pcl.MaxInputLength = 5;
                        break;
                    case "30"://考勤呈現模式
                        dgvParam.Visible = false;
                        gBoxParam.Visible = false;
                        grpShowMode.Visible = true;
                        // Reads paramID 30. Values "1" to "4" check the matching button, and
                        // anything else falls back to rbShow1, the same mode that save writes as
                        // 1.
                        string ssql30 = "select * from parameter where 1=1 and ParamId=30";
                        DataSet ds_Model30 = ConnectionData.AccessDB.Query(ssql30);
                        string str_ParamValue30 = ds_Model30.Tables[0].Rows[0]["ParamValue"].ToString();
                        switch (str_ParamValue30)
                        {
                            case "1":
                                rbShow1.Checked = true;
                                break;
                            case "2":
                                rbShow2.Checked = true;
                                break;
                            case "3":
                                rbShow3.Checked = true;
                                break;
                            case "4":
                                rbShow4.Checked = true;
                                break;
                            default:
                                rbShow1.Checked = true;
                                break;
                        }
                        break;
                }
            }
            catch
            {

            }
        }


        //離開
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // The form closes only when the quit confirmation returns true.
            if (CommLibrary.CommMsg.MyQuestionQuit("", true))//是否要結束此功能?
            {
                Close();
            }

        }



        /// <summary>
        /// Runs before each cell edit and sets the value limit from the category and row,
        /// overriding the limit set when the category was loaded.
        /// </summary>
        private void dgvParam_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewTextBoxColumn pc = (DataGridViewTextBoxColumn)dgvParam.Columns["Column3"];

            string str_CbParam = cmbParam.SelectedValue.ToString();
            string str_pcParamID = dgvParam.Rows[e.RowIndex].Cells["clparamID"].Value.ToString();
            if (str_CbParam == "17")
            {
                pc.MaxInputLength = 200;//檔案及目錄設定
            }
            else
            {
                // Outside category 17, the third row (index 2) in any category is limited to one
                // character.
                if (e.RowIndex == 2)
                {
                    pc.MaxInputLength = 1;
                }
                else
                {
                    // In category 5 the rows whose clparamID is 25 or 26 allow 24 characters;
                    // every other row allows 12, including rows in categories 13 and 27.
                    if (str_CbParam == "5" & (str_pcParamID == "25" | str_pcParamID == "26"))
                    {
                        pc.MaxInputLength = 24;
                    }
                    else
                    {
                        pc.MaxInputLength = 12;//IC密碼，儲值金額，IC金鑰皆為12碼
                    }
                }
            }
        }

        #endregion


    }
}
