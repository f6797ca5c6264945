/*
 * Issues cards into the database, either as a batch of generated card numbers or one at a time,
 * pairing each card with an employee ID taken from a counter. Batch numbers come from
 * doGenContinueData, which joins the prefix, a counter and the suffix and zero-pads the counter to
 * the chosen length. btnContinueTest previews the first three numbers before the batch group is
 * shown. AddCard writes or revives the Card row, links it to the employee in Card_Emp, recreates a
 * placeholder Emp row named after the card, and then calls SetUploadData to queue UploadData rows
 * for the devices that employee or department can reach. sAutoEmpID is the shared counter, and it
 * advances only after AddCard reports success.
 */
using System;
using System.Windows.Forms;
using CommLibrary;
using ConnectionData;
using System.Data;
using System.IO;

namespace PelreVik
{
    public partial class frmAddMasCard : MultiLanguage.HDLanguageForm
    {
        /// <summary>
        /// Department code written into the Dep_Id column of every placeholder Emp row that AddCard
        /// inserts.
        /// </summary>
        private string sDeptCode = ""; 
        private string sAutoCardNo = "";
        private string strCardType = "";
        /// <summary>
        /// When true, Load locks the type list to one entry, and AddCard writes Card_Type '3' and
        /// Card_Status '0' instead of the mapped type and '1'.
        /// </summary>
        private bool bEVS = true;
        /// <summary>
        /// Next employee ID to assign. It is formatted as ten zero-padded digits (42 becomes
        /// "0000000042") and incremented after each successful AddCard.
        /// </summary>
        private UInt64 sAutoEmpID = 0;

        /// <summary>
        /// These three values must be set here, because Load and the click handlers read them
        /// later.
        /// </summary>
        public frmAddMasCard(bool _bevs, string _sdept, UInt64 _sempidstart)
        {
            InitializeComponent();
            base.RMMessageResource = PelreVik.Properties.Resources.ResourceManager;
            bEVS = _bevs;
            sDeptCode = _sdept;
            sAutoEmpID = _sempidstart;
        }

        /// <summary>
        /// Fills the card type list in bEVS mode, then replaces the designer captions with text
        /// looked up by key through CommMsg. The two tabs share the keys for their card-number
        /// label and their OK and Cancel buttons.
        /// </summary>
        private void frmAddCard_Load(object sender, EventArgs e)
        {
            lbl_CardType.Text = gpbCardProperty.Text;
            if (bEVS)
            {
                // Outside bEVS mode the list stays empty, so SelectedIndex is -1 and AddCard falls
                // through to its default type "1".
                comb_cardtype.Items.Clear();
                comb_cardtype.Items.Add(CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_106"));
                comb_cardtype.SelectedIndex = 0;
                comb_cardtype.Enabled = false;
            }

            this.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_001");
            tabPage1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_tabpage1");
            tabPage2.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_tabpage2");
            label1.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_label1");
            label3.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_label1");
            label2.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_002");
            label27.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_010");
            label29.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_003");
            label30.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_004");
            label31.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_005");
            label32.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_006");
            label33.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_007");
            btnContinueTest.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_008");
            groupBox1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmAddMasCard_009");
            btnOk.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_btnOk");
            btnOK2.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_btnOk");
            btnCancel.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_btnCancel");
            btnCancel2.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmAddCard_Text_Control_btnCancel");
        }

        /// <summary>
        /// Batch add. Gap and start are parsed as Int16, so text that is not numeric or lies
        /// outside -32768..32767 shows a message and returns before anything is disabled. Card i
        /// uses counter start + gap * i; for example start 1, gap 5 and count 3 give counters 1, 6
        /// and 11.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            int iGap;
            int iStart;
            try
            {
                iGap = Convert.ToInt16(txtIssue_Gap.Text);
                iStart = Convert.ToInt16(txtIssue_StartValue.Text);
            }
            catch
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_SydeLia_008"));
                return;
            }

            // The form stays disabled for the whole loop so no second batch can start. DoEvents
            // inside the loop keeps the progress bar repainting.
            this.Enabled = false;
            progressBar1.Visible = true;

            progressBar1.Minimum = 0;
            // Maximum is count - 1 because Value is set to the index i, which runs from 0 to count
            // - 1. With a count of 1, both bounds are 0.
            progressBar1.Maximum = (int)ndCardCount.Value - 1;

            // Stays false if every generated number is empty, so no success message appears. The
            // loop stops at the first card AddCard rejects, and cards already added stay in place.
            bool bLastOK = false;

            for (int i = 0; i < (int)ndCardCount.Value; i++)
            {
                progressBar1.Value = i;
                Application.DoEvents();

                // The counter moves only when a card was added, so an empty generated number
                // leaves the same employee ID for the next iteration.
                string sEmpid = sAutoEmpID.ToString().PadLeft(10, '0');
                // Assigning txtCardID.Text raises txtCardID_TextChanged for every generated
                // number. A prefix or suffix with multi-byte characters therefore shows that
                // warning during the loop.
                txtCardID.Text = doGenContinueData(iStart + iGap * i);

                if (string.IsNullOrEmpty(txtCardID.Text) == false)
                {
                    bLastOK = AddCard(sEmpid, txtCardID.Text);
                    if(!bLastOK) 
                    {
                        break;
                    }

                    sAutoEmpID++;
                }
            }

            this.Enabled = true;
            progressBar1.Visible = false;
            if(bLastOK) MessageBox.Show(GetString("STR_PelreVik_004"), GetString("STR_PelreVik_036"));
        }

        /// <summary>
        /// Returns false when the hex check fails, when the card is already active, when the Card
        /// insert fails, when Card_Emp shows another employee's active link, or when the Emp insert
        /// fails. It returns true otherwise, including the case where the Card_Emp write affected
        /// no rows: that case shows a message and skips the Emp and upload steps.
        /// </summary>
        private bool AddCard(string Emp_id, string sCard)
        {
            string edpName = string.Empty;
            string cardtype = string.Empty;
            string state = string.Empty;
            string sValue = string.Empty;
            string sDate = string.Empty;
            string sql = string.Empty;
            // Written to Card_UseNo, quoted in the update and unquoted in the insert.
            string edpno = "0";

            // When the configuration flag is set, the card must parse as a base-16 UInt64. "1A2B"
            // passes, while "12G4" or more than 16 hex digits throw and are refused. An empty
            // string skips the parse, and the parsed value is not kept.
            if (CommLibrary.clHamsConfig.bCheckHexCard)
            {
                try
                {
                    if (sCard.Length > 0)
                    {
                        UInt64 bb = Convert.ToUInt64(sCard, 16);
                    }
                }
                catch
                {
                    MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036"));
                    txtCardID.Focus();
                    return false;
                }
            }

            // Doubles single quotes so the card text can sit inside the quoted SQL literals below;
            // for example, A'1 becomes A''1.
            sCard = sCard.Replace("'", "''");

            try
            {
                // Index 0 maps to "1", 1 to "4", 2 to "5" and 3 to "6"; any other index, including
                // -1, maps to "1". bEVS then overrides the result with "3".
                switch (comb_cardtype.SelectedIndex)
                {
                    case 0:
                        cardtype = "1";
                        break;
                    case 1:
                        cardtype = "4";
                        break;
                    case 2:
                        cardtype = "5";
                        break;
                    case 3:
                        cardtype = "6";
                        break;
                    default:
                        cardtype = "1";
                        break;
                }
                if (bEVS)
                {
                    cardtype = "3";
                }
            }
            catch
            {

            }
            state = "1";

            if (bEVS)
            {
                state = "0";
            }

            sDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
            sValue = "1";

            // A missing Card row counts as status "0". Only an existing row with status "1" stops
            // the add.
            sql = "select Card_Status from Card where Card_Id = '" + sCard + "'";
            DataSet ds = AccessDB.Query(sql);
            if (ds.Tables[0].Rows.Count != 0)
                edpName = ds.Tables[0].Rows[0]["Card_Status"].ToString();
            else
                edpName = "0";
            if (edpName == "1")
            {
                MessageBox.Show(GetString("STR_PelreVik_027"), GetString("STR_PelreVik_036"));
                return false;
            }

                string EmpIsValidate = "";
                string cardGroup = "";

                // Tries to revive an existing Card row first and inserts only when no row was
                // updated. With cardGroup empty, the conditional emits just the closing quote, so
                // Need_MainCard is set to '' and no CardGroup column appears.
                string updatesql = "update Card set Card_UseNo='" + edpno + "',Card_Type = '" + cardtype + "',Need_MainCard='" + EmpIsValidate + ((cardGroup.Length > 0) ? "',CardGroup=" + cardGroup : "'") + ",Card_Status='" + state + "',IsDelete='1' where card_id ='" + sCard + "'";
                int affected = AccessDB.ExecuteSql(updatesql);

                if (affected <= 0)
                {
                    sql = "insert into card(Card_id,Card_Type,Card_Status,IsDelete,Card_UseNo,Need_MainCard" + ((cardGroup.Length > 0) ? ",CardGroup" : "") + ") values('" + sCard + "','" + cardtype + "','" + state + "','" + sValue + "'," + edpno + ",'" + EmpIsValidate + ((cardGroup.Length > 0) ? "'," + cardGroup : "'") + ")";
                    affected = AccessDB.ExecuteSql(sql);
                    if (affected <= 0)
                    {
                        MessageBox.Show(GetString("STR_PelreVik_037"), GetString("STR_PelreVik_036"));
                        return false;
                    }
                }

                // Resets IsDelete to '0' on every link for this card, then reads the links back to
                // choose one Card_Emp statement. Only the last statement chosen is executed.
                string sqlupdate = "update Card_Emp set IsDelete = '0' where Card_Id ='" + sCard + "'";
                affected = AccessDB.ExecuteSql(sqlupdate);
                sql = "select * from Card_Emp where Card_Id = '" + sCard + "'";
                DataSet ds1 = AccessDB.Query(sql);
                string sqlCard_Emp = string.Empty;

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow rw in ds1.Tables[0].Rows)
                    {
                        string empno = rw["Emp_Id"].ToString();
                        string iszt = rw["IsDelete"].ToString();
                        // A link to another employee with IsDelete "1" stops the add. Otherwise,
                        // if the table also has a row for Emp_id, that row is reactivated; if not,
                        // the other employee's row is reassigned to Emp_id. The loop ends at the
                        // first other-employee link.
                        if (empno != Emp_id)
                        {
                            if (iszt == "1")
                            {
                                MessageBox.Show(GetString("STR_PelreVik_037"), GetString("STR_PelreVik_036"));
                                return false;
                            }
                            DataRow[] drs = ds1.Tables[0].Select("Emp_id='" + Emp_id + "' and Card_Id='" + sCard + "'");
                            if (drs.Length != 0)
                            {
                                sqlCard_Emp = "update Card_Emp set IsDelete = '1' where Card_Id ='" + sCard + "' and Emp_id='" + Emp_id + "'";
                            }
                            else
                            {
                                sqlCard_Emp = "update Card_Emp set IsDelete = '1',Emp_id='" + Emp_id + "' where Card_Id ='" + sCard + "' and Emp_id='" + empno + "'";
                            }
                            break;
                        }
                        else
                        {
                            // A link already owned by Emp_id is reactivated, and the loop goes on
                            // to check the remaining links.
                            sqlCard_Emp = "update Card_Emp set IsDelete = '1' where Card_Id ='" + sCard + "' and Emp_id='" + empno + "'";
                        }
                    }
                }
                else
                {
                    // The card has no links, so a new active link to Emp_id is inserted.
                    sqlCard_Emp = "insert into Card_Emp(Card_Id,Emp_Id,IsDelete)values('" + sCard + "','" + Emp_id + "','1')";
                }
                affected = AccessDB.ExecuteSql(sqlCard_Emp);
                if (affected <= 0)
                {
                    MessageBox.Show(GetString("STR_PelreVik_037"), GetString("STR_PelreVik_036"));
                }
                else
                {
                    // Removes any earlier placeholder with the same Emp_No so that re-adding a
                    // card leaves one such row. The placeholder's Emp_No, Emp_CName and Emp_EName
                    // are all "EVS_" plus the card number.
                    sql = "Delete from  Emp Where Emp_No='EVS_" + sCard + "' ";
                    affected = AccessDB.ExecuteSql(sql);

                    string sYMD = DateTime.Now.ToString("yyyyMMdd");
                    string sHMS = DateTime.Now.ToString("HHmmss");

                    sql = "insert into Emp(emp_id,Dep_Id,Emp_No,Emp_CName,Emp_EName,ModifyDate,ModifyTime,Emp_BuildDate,IsDelete,UseFingerPinter)values('" + Emp_id + "','" + SqlText(sDeptCode) + "','EVS_" + sCard + "' ,'EVS_" + sCard + "','EVS_" + sCard + "','" + sYMD + "','" + sHMS + "','" + sYMD + "','1','0')";
                    affected = AccessDB.ExecuteSql(sql);
                    // Undoes the Card and Card_Emp writes for this card, deleting every Card_Emp
                    // row with this Card_Id, so a failed Emp insert leaves no half-added card.
                    if (affected <= 0)
                    {
                        sql = "Delete Card_Emp Where Card_Id ='" + sCard + "'";
                        AccessDB.ExecuteSql(sql);
                        sql = "Delete card Where Card_Id ='" + sCard + "'";
                        AccessDB.ExecuteSql(sql);
                        MessageBox.Show(GetString("STR_PelreVik_037"), GetString("STR_PelreVik_036"));
                        return false;
                    }
                    // Called after the Emp insert because SetUploadData reads the employee's name
                    // and department from that row.
                    SetUploadData(Emp_id, sCard);
                }

                return true;
        }

        /// <summary>
        /// Shared by both tabs' Cancel buttons.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so database values can be passed in
        /// directly before their quotes are doubled.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads the employee's name, department and Emp_No. When the department is set, it queues
        /// elevator devices and collects door IDs from the department door tables. When Emp_No is
        /// set, it adds door IDs from the person door tables, finds the devices for all collected
        /// doors and passes them to the overload below.
        /// </summary>
        private void SetUploadData(string strId, string cardid)
        {
            string empName = string.Empty;
            string empid = string.Empty;
            string deptid = string.Empty;
            string deptName = string.Empty;
            string doorId = string.Empty;
            string DeployDevice_Id = string.Empty;
            string[] DeviceType;
            string[] strDeployDevice_Id;
            DataSet retDs = new DataSet();
            // Column 0 is the name, 1 the department and 2 the Emp_No, which is stored in empid
            // and written as WorkNo. Each value is escaped because it is reused inside later SQL
            // strings.
            string sqlquery = "select Emp_CName,Dep_Id,Emp_No from emp where Emp_Id = '" + strId + "'";
            DataSet ds = AccessDB.Query(sqlquery);
            if (ds.Tables[0].Rows.Count > 0)
            {
                empName = ds.Tables[0].Rows[0][0].ToString().Replace("'", "''");
                deptid = ds.Tables[0].Rows[0][1].ToString().Replace("'", "''");
                empid = ds.Tables[0].Rows[0][2].ToString().Replace("'", "''");
            }
            if (string.IsNullOrEmpty(deptid) == false)
            {
                sqlquery = "select name from dept where code = '" + deptid + "'";
                DataSet dsDept = AccessDB.Query(sqlquery);
                if (dsDept.Tables[0].Rows.Count > 0)
                {
                    deptName = dsDept.Tables[0].Rows[0][0].ToString().Replace("'", "''");
                }

                sqlquery = "select distinct DeployDevice_Id from ElevatorAuth where EMP_ID = '" + strId + "'";
                DataSet ds2 = AccessDB.Query(sqlquery);
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    //此权限人员，是电梯权限，添加到上传列表中
                    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                    {
                        string DeployDevice_Id1 = SqlText(ds2.Tables[0].Rows[i][0]);
                        string deviceType = string.Empty;
                        sqlquery = "select DeviceType_Id from DeployDevice where DeployDevice_Id = '" + DeployDevice_Id1 + "'";
                        DataSet ds1 = AccessDB.Query(sqlquery);
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            deviceType = SqlText(ds1.Tables[0].Rows[0][0]);
                        }

                        // For this device type, one UploadData row is written per in-use relay.
                        // DeptName holds the relay number and DeployDevice_Id holds the parent
                        // device ID read from Dep_DeployDevice_Id.
                        if (deviceType.IndexOf("HAC-101") > -1)
                        {
                            string sDepdevice_Id = string.Empty;
                            sqlquery = "select Dep_DeployDevice_Id from DeployDevice where DeployDevice_Id = '" + DeployDevice_Id1 + "'";
                            ds1 = AccessDB.Query(sqlquery);
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                sDepdevice_Id = SqlText(ds1.Tables[0].Rows[0][0]);
                            }
                            sqlquery = "select relayno from ELEVATORRELAY where DeployDevice_Id ='" + DeployDevice_Id1 + "' and ISUSE =1";
                            ds1 = AccessDB.Query(sqlquery);
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                for (int j = 0; j < ds1.Tables[0].Rows.Count; j++)
                                {
                                    string relayNo = SqlText(ds1.Tables[0].Rows[j][0]);
                                    // Each relay row is updated if present and inserted only when
                                    // the update touched nothing.
                                    sqlquery = "update UploadData set [Action] = '1',IsDownLoad='1',DeptName = '" + relayNo + "', [Name] = '" + empName + "',DeptId = '" + deptid + "',DeviceType ='" + deviceType + "', WorkNo ='" + empid + "' where CardId = '" + cardid + "' and DeployDevice_Id = '" + sDepdevice_Id + "' AND DEPTNAME='" + relayNo + "'";
                                    int affected = AccessDB.ExecuteSql(sqlquery);
                                    if (affected <= 0)
                                    {
                                        sqlquery = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values('" + cardid + "','" + empName + "','" + empid + "','" + deptid + "','" + relayNo + "','" + deviceType + "','" + sDepdevice_Id + "','1','1')";
                                        affected = AccessDB.ExecuteSql(sqlquery);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every other device type gets one row per device, carrying the
                            // department name.
                            sqlquery = "update UploadData set [Action] = '1',IsDownLoad='1',DeptName = '" + deptName + "', [Name] = '" + empName + "',DeptId = '" + deptid + "',DeviceType ='" + deviceType + "', WorkNo ='" + empid + "' where CardId = '" + cardid + "' and DeployDevice_Id = '" + DeployDevice_Id1 + "'";
                            int affected = AccessDB.ExecuteSql(sqlquery);
                            if (affected <= 0)
                            {
                                sqlquery = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values('" + cardid + "','" + empName + "','" + empid + "','" + deptid + "','" + deptName + "','" + deviceType + "','" + DeployDevice_Id1 + "','1','1')";
                                affected = AccessDB.ExecuteSql(sqlquery);
                            }
                        }
                    }
                }
                //此权限人员，不是电梯权限,添加到上传列表中

                sqlquery = "select doorID from DoorDepAuth where deptID = '" + deptid + "'";
                retDs = AccessDB.Query(sqlquery);
                if (retDs.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < retDs.Tables[0].Rows.Count; i++)
                    {
                        // Builds a quoted, comma-separated list for the IN clause below. Doors 3
                        // and 7 give "'3','7',", and the trailing comma is removed later.
                        doorId = doorId + "'" + SqlText(retDs.Tables[0].Rows[i][0]) + "',";
                    }
                }

                sqlquery = "select DoorId from DoorDDAuth where DepId = '" + deptid + "'";
                retDs = AccessDB.Query(sqlquery);
                if (retDs.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < retDs.Tables[0].Rows.Count; i++)
                    {
                        doorId = doorId + "'" + SqlText(retDs.Tables[0].Rows[i][0]) + "',";
                    }
                }

            }

            // Person-level door grants are collected only when the Emp row gave a non-empty
            // Emp_No.
            if (string.IsNullOrEmpty(empid) == false)
            {
                sqlquery = "select doorid from DoorPersonAuth where EMP_ID = '" + strId + "'";
                retDs = AccessDB.Query(sqlquery);
                if (retDs.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < retDs.Tables[0].Rows.Count; i++)
                    {
                        doorId = doorId + "'" + SqlText(retDs.Tables[0].Rows[i][0]) + "',";
                    }
                }

                sqlquery = "select doorid from DoorDPAuth where Emp_Id = '" + strId + "'";
                retDs = AccessDB.Query(sqlquery);
                for (int i = 0; i < retDs.Tables[0].Rows.Count; i++)
                {
                    doorId = doorId + "'" + SqlText(retDs.Tables[0].Rows[i][0]) + "',";
                }

                if (string.IsNullOrEmpty(doorId) == false)
                {
                    // Cuts the list at its last comma, so "'3','7'," becomes "'3','7'".
                    doorId = doorId.Substring(0, doorId.LastIndexOf(","));
                    sqlquery = "select distinct(Dep_DeployDevice_Id),DeviceType_Id from DeployDevice where Door_ID in (" + doorId + ")";
                    retDs = AccessDB.Query(sqlquery);
                    if (retDs.Tables[0].Rows.Count > 0)
                    {
                        // The two arrays are filled in parallel so that index i pairs a device
                        // with its own type.
                        strDeployDevice_Id = new string[retDs.Tables[0].Rows.Count];
                        DeviceType = new string[retDs.Tables[0].Rows.Count];
                        for (int i = 0; i < retDs.Tables[0].Rows.Count; i++)
                        {
                            DeployDevice_Id = DeployDevice_Id + "'" + SqlText(retDs.Tables[0].Rows[i][0]) + "'";
                            strDeployDevice_Id[i] = SqlText(retDs.Tables[0].Rows[i][0]);
                            DeviceType[i] = SqlText(retDs.Tables[0].Rows[i][1]);
                        }
                        // The overload runs only when all five strings are non-empty, so a
                        // department code missing from the dept table means no door devices are
                        // queued.
                        if ((string.IsNullOrEmpty(empName) == false) && (string.IsNullOrEmpty(empid) == false) && (string.IsNullOrEmpty(deptid) == false) && (string.IsNullOrEmpty(deptName) == false) && (string.IsNullOrEmpty(DeployDevice_Id) == false))
                        {
                            SetUploadData(empid, empName, deptid, deptName, DeviceType, strDeployDevice_Id, cardid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each device, sets Action and IsDownLoad on an existing row and otherwise inserts a
        /// full row. If the insert also fails, it shows a message, logs the card and name, and sets
        /// IsDelete '0' on the Card_Emp row matching the card and the empid passed in. DeviceType
        /// must have at least as many entries as DeployDevice_Id.
        /// </summary>
        private void SetUploadData(string empid, string empName, string deptid, string deptName, string[] DeviceType, string[] DeployDevice_Id, string cardid)
        {
            if (DeployDevice_Id.Length != 0)
            {
                for (int i = 0; i < DeployDevice_Id.Length; i++)
                {
                    string sql1 = "update UploadData set [Action] = '1',IsDownLoad = '1' where CardId = '" + cardid + "' and DeployDevice_Id = '" + DeployDevice_Id[i] + "'";
                    int affected = AccessDB.ExecuteSql(sql1);
                    if (affected <= 0)
                    {
                        sql1 = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values('" + cardid + "','" + empName + "','" + empid + "','" + deptid + "','" + deptName + "','" + DeviceType[i] + "','" + DeployDevice_Id[i] + "','1','1')";
                        affected = AccessDB.ExecuteSql(sql1);
                        if (affected <= 0)
                        {
                            MessageBox.Show(GetString("STR_PelreVik_044"), GetString("STR_PelreVik_036"));
                            string strLog = cardid + " " + empName + " set UploadData err ";
                            SetReadDataErr(strLog);
                            sql1 = "update Card_Emp set IsDelete = '0' where Card_Id = '" + cardid + "' and Emp_Id = '" + empid + "'";
                            affected = AccessDB.ExecuteSql(sql1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each entry is the text, two spaces, the current time and " AddCard", followed by CRLF.
        /// If the file does not exist yet, it is only created empty and this entry is not written.
        /// </summary>
        private void SetReadDataErr(string err)
        {
            string LogPath;
            LogPath = clHAMSConnection.HamsPath + "Errorlog.txt";
            if (!File.Exists(LogPath))
            {
                File.CreateText(LogPath).Dispose();
            }
            else
            {
                DateTime dt = DateTime.Now;
                File.AppendAllText(LogPath, err + "  " + dt.ToString() + " AddCard");
                File.AppendAllText(LogPath, string.Format("\r\n"));
            }
        }

        /// <summary>
        /// Shows the counters start, start + gap and start + 2 * gap; start 1 and gap 1 give 1, 2
        /// and 3. The batch group, with its OK button, becomes visible only after a preview that
        /// parsed without error.
        /// </summary>
        private void btnContinueTest_Click(object sender, EventArgs e)
        {
            groupBox1.Visible = false;
            lblIssue_ShowData2.Visible = true;
            lblIssue_ShowData3.Visible = true;
            try
            {
                int iGap = Convert.ToInt16(txtIssue_Gap.Text);
                int iStart = Convert.ToInt16(txtIssue_StartValue.Text);
                lblIssue_ShowData1.Text = doGenContinueData(iStart);
                lblIssue_ShowData2.Text = doGenContinueData(iStart + iGap);
                lblIssue_ShowData3.Text = doGenContinueData(iStart + iGap * 2);
                txtCardID.Text = lblIssue_ShowData1.Text;
            }
            catch
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_SydeLia_008"));
                return;
            }
            groupBox1.Visible = true;
        }

        /// <summary>
        /// Builds prefix + counter + suffix. If the result is shorter than the chosen length, the
        /// counter is zero-padded to fill the difference. With prefix "A", suffix "Z", length 10
        /// and counter 7, the result is "A00000007Z". A longer result is returned unchanged.
        /// Parsing gap and start here means bad input shows "Fail" and returns "".
        /// </summary>
        private string doGenContinueData(int iContine)
        {
            string sRetData = "";
            try
            {
                int iGap = Convert.ToInt16(txtIssue_Gap.Text);
                int iStart = Convert.ToInt16(txtIssue_StartValue.Text);

                // -1 selects the start value itself.
                if (iContine == -1) iContine = iStart;
                int iLength = (int)ndCardLen.Value;
                sRetData = txtIssue_PreValue.Text + iContine.ToString() + txtIssue_NextValue.Text;


                if (sRetData.Length < iLength) sRetData = txtIssue_PreValue.Text + iContine.ToString().PadLeft(iLength - (txtIssue_PreValue.Text + txtIssue_NextValue.Text).Length, '0') + txtIssue_NextValue.Text;
            }
            catch
            {
                MessageBox.Show("Fail");
            }
            return sRetData;
        }

        /// <summary>
        /// Any character that takes more than one byte in the system default encoding makes the
        /// byte count exceed the character count, which shows the warning and disables the batch OK
        /// button until the text changes again.
        /// </summary>
        private void txtCardID_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.Encoding.Default.GetByteCount(txtCardID.Text) != txtCardID.Text.Length)
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_099"));
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// Adds the typed card under the current counter value, and advances the counter only when
        /// AddCard returns true.
        /// </summary>
        private void btnOK2_Click(object sender, EventArgs e)
        {
            string sEmpid = sAutoEmpID.ToString().PadLeft(10, '0');
            bool bLastOK = AddCard(sEmpid, txtSingleCard.Text);
            if (bLastOK)
            {
                MessageBox.Show(GetString("STR_PelreVik_004"), GetString("STR_PelreVik_036"));
                sAutoEmpID++;
            }
        }

        /// <summary>
        /// Runs the same multi-byte check as txtCardID_TextChanged, gating the single-card OK
        /// button.
        /// </summary>
        private void txtSingleCard_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.Encoding.Default.GetByteCount(txtSingleCard.Text) != txtSingleCard.Text.Length)
            {
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_099"));
                btnOK2.Enabled = false;
            }
            else
            {
                btnOK2.Enabled = true;
            }
        }
    }
}
