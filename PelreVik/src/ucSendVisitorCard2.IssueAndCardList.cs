/*
 * Registers visitors and manages the visitor cards (Card_Type '3') on one screen. tsbSetUp_Click
 * saves a visitor row, marks the chosen card used and renames the card's employee record in one
 * batch. It then adds that employee to every AuthGroupDU group flagged ParaPublic '1' and rebuilds
 * its elevator rights through ElvPublicAuth. btnCancelVisitor_Click frees the card again. The card
 * grid is driven by the status field, which tspNew_Click or tspEdit_Click set before
 * UseStatus(false) switches buttons; tspSave_Click branches on it. CardBind reloads both grids
 * after each successful write and overwrites the shared strSql, ds and dt fields.
 */
using BusinessObjectAccess;
using ClassLibraryGroup;
using MultiLanguage;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using LanmeLor;

namespace PelreVik
{
    public partial class ucSendVisitorCard2 : HDLanguageUserControl
    {
        /// <summary>
        /// 根據傳入的員工ID，給此員工勾選公共梯權限
        /// </summary>        
        /// <param name="empid">員工ID</param>
        private void ElvPublicAuth(string empid)
        {
            // Each normal return path below disposes elvOp before leaving.
            BusinessObjectAccess.Operation elvOp = new BusinessObjectAccess.Operation();
            //取得有權限的ElevatorRelay.FloorName和DeployDevice.RelayNo、裝置ID的集合
            strSql = "select c.FloorName, c.RelayNo,c.DeployDevice_Id from (select a.ElevatorRelayNo,a.DeployDevice_Id,a.RelayNo,a.FloorName,b.Dep_DeployDevice_Id,b.DeviceType_Id,a.ParaPublic from ElevatorRelay a left join DeployDevice b on a.DeployDevice_Id = b.DeployDevice_Id where a.IsUse =1)as c left join DeployDevice d on c.Dep_DeployDevice_Id = d.DeployDevice_Id";
            // Only relays flagged for the public period are kept. The ordering by device type,
            // device name and relay number fixes the order of the parallel lists built below.
            strSql += " Where ParaPublic='1' ";   //公共時段
            strSql += " Order by c.DeviceType_Id,DeployDeviceName,ElevatorRelayNo";
            DataTable dtAllElv = elvOp.ExecuteQuery(strSql).Tables[0];
            //dt為空則返回
            if (dtAllElv.Rows.Count <= 0) { elvOp.Dispose(); return; }
            // strall, strallRelayNo and strallId are comma-terminated lists with one entry per row
            // in the same order, so position j in each refers to the same relay. For example, rows
            // (device 7, relay 1), (device 7, relay 2) and (device 9, relay 1) give strallId
            // "7,7,9,". strURelay collects quoted, comma-terminated device ids for an SQL IN list.
            string strall = string.Empty;
            string strallRelayNo = string.Empty;
            string strallId = string.Empty;
            string strURelay = string.Empty;
            //凍結傳入DataTable的值至各個string中
            for (int i = 0; i < dtAllElv.Rows.Count; i++)
            {
                strall = strall + dtAllElv.Rows[i]["FloorName"].ToString() + ",";//FloorName
                strallRelayNo = strallRelayNo + dtAllElv.Rows[i]["RelayNo"].ToString() + ",";//RelayNo
                strallId = strallId + dtAllElv.Rows[i]["DeployDevice_Id"].ToString() + ",";//DeployDevice_Id
                strURelay += strURelay.IndexOf(dtAllElv.Rows[i]["DeployDevice_Id"].ToString() + ",") >= 0 ? "" : "'" + dtAllElv.Rows[i]["DeployDevice_Id"].ToString() + "',";
            }
            //將newemp根據情況給與公共梯授權
            string TempTG = string.Empty;
            // Takes the first time group of the elevator module whose name is not a lone newline;
            // if none is found, there is nothing to grant and the old rights are left as they are.
            string strElvSql = "select Top 1 TimeSecGP_Id,TimeSecGpName from TimeGroup where ModuleType = '" + strELVTimeModule + "' and TimeSecGpName <>'\n'";
            DataSet dstg = op.ExecuteQuery(strElvSql);
            // A null DataSet and an empty result both leave TempTG empty, which triggers the early
            // return below.
            if (dstg != null)
            {
                if (dstg.Tables[0].Rows.Count > 0)
                {
                    TempTG = dstg.Tables[0].Rows[0]["TimeSecGP_Id"].ToString();
                }
            }
            if (TempTG.Length == 0) { elvOp.Dispose(); return; }
            ArrayList sList = new ArrayList();
            //刪除電梯權限表中員工原有的記錄
            elvOp.ExecuteNoQuery("Delete  from ElevatorAuth Where EMP_ID = '" + empid + "'");
            // strURelay always ends with "'," here, because the table had at least one row.
            // Appending one more quoted item closes the IN list so it does not end on a comma.
            strURelay += "'123123'";
            // Only devices whose DeployDevice_No is 3, 4, 5 or 6 are matched by this lookup.
            string strQuerySql = "select * from DeployDevice where DeployDevice_Id IN(" + strURelay + ") and DeployDevice_No in (3,4,5,6)";
            DataSet dsAllElv = elvOp.ExecuteQuery(strQuerySql);
            strQuerySql = "select * from Card_Emp where IsDelete = '1'";
            DataSet dsAllCard = elvOp.ExecuteQuery(strQuerySql);
            strQuerySql = "select * from ElevatorAuth ";
            DataSet dsIsElv = elvOp.ExecuteQuery(strQuerySql);
            //從ElevatorRelay表和DeployDevice表中取得的總數據像以","隔開
            string[] stringFloorName = LanmeLor.ElvAuthCommon.CharacterDiversionstringArray(strall);
            string[] stringRelayNo = LanmeLor.ElvAuthCommon.CharacterDiversionstringArray(strallRelayNo);
            string[] stringDeployDeviceId = LanmeLor.ElvAuthCommon.CharacterDiversionstringArray(strallId);
            // Every inserted row gets Holiday_Id '0'.
            string tempHDId = "0";

            //刪除數據
            foreach (string Id in stringDeployDeviceId)
            {
                // One delete is queued per array entry, so a device with several relays gets
                // repeated identical deletes. They are queued before any insert, so they run
                // first.
                strElvSql = "Delete  from ElevatorAuth Where EMP_ID = '" + empid + "' and DeployDevice_Id = '" + Id + "' ";
                sList.Add(strElvSql);
            }

            //向電梯表中插入員工權限數據
            for (int j = 0; j < stringRelayNo.Length; j++)
            {
                // RelayNo and TempTG are inserted without quotes, as numbers. For example, device
                // 7, relay 2, floor 3F and time group 5 give the values
                // ('empid','7',2,'3F',5,1,'0').
                strElvSql = "insert into ElevatorAuth(EMP_ID,DeployDevice_Id,RelayNo,FloorName,TimeGroup,IsAuth,Holiday_Id)values('" + empid + "','" + stringDeployDeviceId[j] + "'," + stringRelayNo[j] + ",'" + stringFloorName[j] + "'," + TempTG + ",1,'" + tempHDId + "')";
                sList.Add(strElvSql);
            }
            if (sList.Count > 0)
            {
                // The queued statements go to ExecuteNoQuery as one list, deletes first and then
                // inserts, in the order they were added.
                elvOp.ExecuteNoQuery(sList, true);
            }
            elvOp.Dispose();
        }

        /// <summary>
        /// 綁定訪客及其拜訪的員工信息
        /// </summary>
        public void CardBind()
        {
            //綁定與員工關聯的訪客信息
            strSql = "SELECT a.Visitor_CName, b.Emp_CName, b.name, a.Visitor_Company, a.Card_Id, a.Visit_Date, a.Visit_Time, a.Visit_OutDate, a.Visit_OutTime, a.Visitor_Addr1, a.Visitor_Tel1, a.Visitor_ID,\r\nCard_Emp.Emp_Id as VisitorCard_EmpID\r\nFROM((select Visitor_CName, Visitor_Company, Card_Id, Emp_id, Visit_Date, Visit_Time, Visit_OutDate, Visit_OutTime, Visitor_Addr1, Visitor_Tel1, Visitor_ID from Visitor\r\n                )  AS a LEFT JOIN(select x.Emp_CName, x.Emp_Id, y.name from Emp x left join dept y on x.Dep_Id= y.code\r\n                )  AS b ON a.Emp_id = b.Emp_id) INNER JOIN Card_Emp ON a.Card_Id = Card_Emp.Card_Id\r\nWHERE a.Card_Id Is Not Null And a.Card_Id <> '' ";
            // The INNER JOIN to Card_Emp keeps only visitors whose card has a Card_Emp row. The
            // WHERE clause drops visitors with a null or empty Card_Id, which is how
            // btnCancelVisitor_Click marks a visitor as gone.
            ds = ConnectionData.AccessDB.Query(strSql);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Dates are stored as yyyyMMdd text and shown as yyyy/MM/dd. A value shorter than
                // eight characters makes Substring throw ArgumentOutOfRangeException, and nothing
                // here catches it.
                ds.Tables[0].Rows[i]["Visit_Date"] = ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(0, 4) + "/" + ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(4, 2) + "/" + ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(6, 2);
                // Times are stored as HH:mm:ss, the format tsbSetUp_Click writes, and cut to HH:mm
                // for display.
                ds.Tables[0].Rows[i]["Visit_Time"] = ds.Tables[0].Rows[i]["Visit_Time"].ToString().Substring(0, 5);
                ds.Tables[0].Rows[i]["Visit_OutDate"] = ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(0, 4) + "/" + ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(4, 2) + "/" + ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(6, 2);
                ds.Tables[0].Rows[i]["Visit_OutTime"] = ds.Tables[0].Rows[i]["Visit_OutTime"].ToString().Substring(0, 5);
            }
            dgvVisitorData.DataSource = ds.Tables[0];

            if (dgvVisitorData.Rows.Count > 0)
            {
                // If a column or cell is missing or its value is null, the exception is swallowed
                // and lblQRInfo keeps its previous text.
                try
                {
                    lblQRInfo.Text = dgvVisitorData.Columns["Visitor_CName"].HeaderText + ":" + dgvVisitorData.Rows[0].Cells["Visitor_CName"].Value.ToString() + "\r\n"
                        + dgvVisitorData.Columns["VisitorCard"].HeaderText + ":" + dgvVisitorData.Rows[0].Cells["VisitorCard"].Value.ToString();
                }
                catch
                {
                }
            }

            //綁定未指派訪客卡
            BindUnUserVisitorCard();

            //綁定訪客卡的情況
            strSql = string.Format("select card_useNo,card_id,switch(Card_Status='0','" + base.GetString("STR_PelreVik_011") + "',Card_Status='1','" + base.GetString("STR_PelreVik_010") + "') as Status,rowAutoID  from card where Card_Type='3' and IsDelete='1' order by card_useNo");
            // The switch in this query maps Card_Status '0' to STR_PelreVik_011 and '1' to
            // STR_PelreVik_010. Other code compares the status cell with the STR_PelreVik_010 text
            // to tell that a card is in use.
            ds = ConnectionData.AccessDB.Query(strSql);
            // Column order card_useNo, card_id, Status, rowAutoID gives the cell indexes 0 to 3
            // that the editing handlers read.
            dgvTempCardManage.DataSource = ds.Tables[0];
            dt = ds.Tables[0];
        }

        /// <summary>
        /// 根據流程控制按鈕的開閉
        /// </summary>
        /// <param name="Edit"></param>
        public void UseStatus(bool Edit)
        {
            // Edit true is browse mode, with new, edit and delete enabled. Edit false is editing
            // mode, with only save and cancel enabled.
            tspNew.Enabled = Edit;
            tspEdit.Enabled = Edit;
            tspDelete.Enabled = Edit;
            tspSave.Enabled = !Edit;
            tspCancel.Enabled = !Edit;
            // The number and card-id columns can be typed into only while editing.
            dgvTempCardManage.Columns[1].ReadOnly = Edit;
            dgvTempCardManage.Columns[0].ReadOnly = Edit;

            // status is 0 after tspNew_Click and 1 after tspEdit_Click.
            if (status == 0) //新增操作
            {
                // The blank new row appears only while adding. tspNew_Click relies on it when it
                // moves the cursor to the last row.
                dgvTempCardManage.AllowUserToAddRows = !Edit;
            }
            else
            {//編輯狀態
                for (int i = 0; i < dgvTempCardManage.Rows.Count; i++)
                {
                    DataGridViewRow tempdgvr = dgvTempCardManage.Rows[i];
                    //如果已使用，則不允許編輯
                    if (tempdgvr.Cells[2].Value.ToString() == base.GetString("STR_PelreVik_010"))
                    {
                        tempdgvr.Cells[1].ReadOnly = true;
                        tempdgvr.Cells[0].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts optional surrounding whitespace, a leading sign and one decimal point under the
        /// invariant culture. " -3.5 " and "12" pass; "1,000", "1e3" and null fail. Callers check
        /// with it before putting a value into SQL without quotes.
        /// </summary>
        private static bool IsNumberText(string value)
        {
            decimal number;
            return value != null && decimal.TryParse(value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// The name filter is a LIKE with % on both sides, so empty text lists every non-deleted
        /// employee. ConnectionData.AccessDB.strUser is appended as a further condition. Column 2
        /// (emp_id) is what tsbSetUp_Click reads from the selected row.
        /// </summary>
        private void tsbSearch_Click(object sender, EventArgs e)
        {
            //模糊查詢
            strSql = String.Format("select a.Emp_CName,a.name,a.emp_id from " +
                            " (select dept.name,Emp_CName,emp_id,code from emp left join dept on emp.dep_ID=dept.code " +
                            "where emp.IsDelete='1') a  " +
                            " where a.name <>'EVSdraromex' and a.Emp_CName like '%{0}%' and " + ConnectionData.AccessDB.strUser, SqlText(stbName.Text));
            ds = ConnectionData.AccessDB.Query(strSql);
            dgvEmp.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// 得到的最大編號
        /// </summary>
        /// <param name="sTable">表名</param>
        /// <param name="sKeyField">關鍵字</param>
        /// <returns></returns>
        public string GetMaxId(string sTable, string sKeyField)
        {
            // CLNG converts the key text to a number before taking the maximum, so "0000000041"
            // counts as 41 and the query returns 42.
            strSql = "select max(CLNG(" + sKeyField + "))+1 as " + sKeyField + " from " + sTable;
            ds = ConnectionData.AccessDB.Query(strSql);
            // An aggregate query returns one row even for an empty table. Its NULL maximum turns
            // into an empty string, so the first id becomes 0000000001.
            string strMax = ds.Tables[0].Rows[0][0].ToString();
            string strMaxID = string.Empty;
            if (ds.Tables[0].Rows.Count == 0 || strMax == "")
            {
                strMaxID = "0000000001";
            }
            else
                strMaxID = strMax;

            // Pads to ten digits; for example, 42 becomes 0000000042. PadLeft leaves longer values
            // unchanged.
            return strMaxID.PadLeft(10, '0');
        }

        private void tsbSetUp_Click(object sender, EventArgs e)
        {
            // The leave time must be strictly later than the arrival time.
            if (dateTimePicker2.Value <= dateTimePicker1.Value)
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_123"), base.GetString("STR_PelreVik_036"));
                return;
            }

            if (dgvEmp.SelectedRows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_121"), base.GetString("STR_PelreVik_036"));
                return;
            }

            if (dgvVisitorCard.SelectedRows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_122"), base.GetString("STR_PelreVik_036"));
                return;
            }

            string strVisitorCName = txtVisitorName.Text;
            string strVisitorID = txtVisitorID.Text;
            string strCompany = txtCompany.Text;
            string strTel = txtVisitorTel.Text;
            // The card and the visited employee come from each grid's current row; the selection
            // check above only ensures some row is selected.
            string strCardID = dgvVisitorCard.CurrentRow.Cells["card_id"].Value.ToString();
            // The card row's emp_id is the employee record tied to the card. Its Emp_CName is
            // overwritten with the visitor's name below.
            string strVisitorCard_EmpID = dgvVisitorCard.CurrentRow.Cells["emp_id"].Value.ToString();
            string strVisited_EmpID = dgvEmp.CurrentRow.Cells[2].Value.ToString();
            string strEMail = txtVisitorEMail.Text;

            // Name, company and phone are required; ID and e-mail may be empty.
            if (strVisitorCName != "" && strCompany != "" && strTel != "")
            {
                ArrayList sqlList = new ArrayList();
                // The new visitor id is computed before the batch runs and is passed to
                // frmVisitorCardAuth afterwards.
                string next = GetMaxId("Visitor", "Visitor_Id");

                // The e-mail goes into Visitor_Addr1. Dates and times are written as yyyyMMdd and
                // HH:mm:ss, the formats CardBind converts for display.
                strSql = string.Format("insert into Visitor(Visitor_CName,Visitor_Idno, Visitor_Company,Visitor_Tel1,Card_Id,Emp_id,Visitor_Id,Visit_Date,Visit_Time,Visitor_Addr1,Visit_OutDate,Visit_OutTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')",
                    SqlText(strVisitorCName), SqlText(strVisitorID), SqlText(strCompany), SqlText(strTel), strCardID, strVisited_EmpID, next, dateTimePicker1.Value.ToString("yyyyMMdd"), dateTimePicker1.Value.ToString("HH:mm:ss"), SqlText(strEMail), dateTimePicker2.Value.ToString("yyyyMMdd"), dateTimePicker2.Value.ToString("HH:mm:ss"));
                sqlList.Add(strSql);
                // Card_Status '1' marks the card as in use, so it shows with the STR_PelreVik_010
                // text.
                strSql = "update card set Card_Status='1',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'  where Card_Id='{0}'";
                strSql = string.Format(strSql, strCardID);
                sqlList.Add(strSql);
                strSql = "update Emp set Emp_Cname ='" + SqlText(strVisitorCName) + "' where Emp_ID='" + strVisitorCard_EmpID + "'";
                sqlList.Add(strSql);
                // All three statements go to ExecuteSqlTran together, and its boolean result alone
                // decides between the success and failure paths.
                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(sqlList, ref ErrorMsg);
                if (RetureBool)
                {
                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_004"), base.GetString("STR_PelreVik_036"));
                    // Reloading first makes the new visitor and the used card appear before the
                    // authority steps run.
                    CardBind();

                    // Any failure in the group and elevator steps is swallowed, so the
                    // authorization dialog and the field reset still happen.
                    try
                    {
                        //將員工創建人加入公共梯
                        strSql = "SELECT Pkey,PkeyName from  AuthGroupDU WHERE ParaPublic='1' ";
                        DataSet dsES = op.ExecuteQuery(strSql);
                        foreach (DataRow dr in dsES.Tables[0].Rows)
                        {
                            string Pkey = dr["pkey"].ToString();
                            // A membership is inserted only when the employee is not yet in that
                            // group, so reusing the same card adds no duplicates.
                            DataSet dsExistGU = op.ExecuteQuery("SELECT PKey FROM AuthGroupUsers where Aut_Pkey='" + Pkey + "' and Emp_Id='" + strVisitorCard_EmpID + "'");
                            if (dsExistGU.Tables[0].Rows.Count == 0)
                            {
                                string PKey = "";
                                try
                                {
                                    // If NewGen10 throws, the fixed key 0000000001 is used
                                    // instead.
                                    PKey = op.NewGen10("PKey", "AuthGroupUsers");
                                }
                                catch
                                {
                                    PKey = "0000000001";
                                }
                                string insertAuth = "INSERT INTO AuthGroupUsers (pkey, Aut_Pkey, Emp_Id,Emp_CName) VALUES( '" + PKey + "','" + Pkey + "','" + strVisitorCard_EmpID + "','" + SqlText(strVisitorCName) + "')";
                                op.ExecuteNoQuery(insertAuth);
                            }
                        }

                        //為員工創建人授予公共梯
                        ElvPublicAuth(strVisitorCard_EmpID);
                    }
                    catch
                    {

                    }

                    //調出授權按鈕
                    frmVisitorCardAuth frmTac = new frmVisitorCardAuth(next);
                    // The dialog is modal. The input fields are cleared only after it closes.
                    frmTac.ShowDialog();

                    txtVisitorName.Text = "";
                    txtVisitorID.Text = "";
                    txtCompany.Text = "";
                    txtVisitorTel.Text = "";
                    txtVisitorEMail.Text = "";
                    txtVisitorName.Focus();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_002"), base.GetString("STR_PelreVik_036"));
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_098"), base.GetString("STR_PelreVik_036"));
            }
        }

        /// <summary>
        /// Clears the visitor name, ID, company and phone boxes; the database is not touched.
        /// </summary>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            txtVisitorName.Text = "";
            txtVisitorID.Text = "";
            txtCompany.Text = "";
            txtVisitorTel.Text = "";
        }

        private void btnCancelVisitor_Click(object sender, EventArgs e)
        {
            // Returns without a message when nothing is selected.
            if (dgvVisitorData.SelectedRows.Count == 0 || dgvVisitorData.Rows.Count == 0) { return; }
            DataGridViewRow dgvr = dgvVisitorData.CurrentRow;
            // The row index is kept because CardBind rebinds the grid and the current row is lost.
            int i = dgvVisitorData.CurrentRow.Index;

            if (MessageBox.Show(base.GetString("STR_PelreVik_038"), base.GetString("STR_PelreVik_041"), MessageBoxButtons.YesNo) == DialogResult.No) return;

            ArrayList sqlList = new ArrayList();
            strSql = "update card set Card_Status='0',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}'";
            // By the CardBind query order, cell 4 holds Card_Id.
            strSql = string.Format(strSql, dgvr.Cells[4].Value.ToString());
            sqlList.Add(strSql);
            // Clearing Card_Id removes the visitor from CardBind's list, which skips empty
            // Card_Id. Card_Status '0' frees the card for the next registration.
            strSql = "update Visitor set Card_Id='',Visit_Leave_Date='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,Visit_Leave_Time='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}'";
            strSql = string.Format(strSql, dgvr.Cells[4].Value.ToString());
            sqlList.Add(strSql);
            RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(sqlList, ref ErrorMsg);
            if (RetureBool)
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_003"), base.GetString("STR_PelreVik_036"));
                CardBind();
                // After the reload the cursor moves to the row above the removed one. When the
                // first row was removed, the grid's default selection stays.
                if (i != 0)
                    dgvVisitorData.CurrentCell = dgvVisitorData.Rows[i - 1].Cells[0];
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_002"), base.GetString("STR_PelreVik_036"));
            }
        }

        //新增事件
        private void tspNew_Click(object sender, EventArgs e)
        {
            // UseStatus(false) with status 0 turns on the blank new row, so the last grid row is
            // the empty one the cursor moves to.
            status = 0;
            UseStatus(false);
            dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[dgvTempCardManage.Rows.Count - 1].Cells[0];
            dgvTempCardManage.BeginEdit(true);
        }

        //編輯事件
        private void tspEdit_Click(object sender, EventArgs e)
        {
            if (dgvTempCardManage.Rows.Count != 0)
            {
                // ListSql starts empty for each edit, and tspSave_Click later executes whatever it
                // holds.
                ListSql = new ArrayList();
                status = 1;
                UseStatus(false);
                // For a card in use, the buttons are already in editing mode, but no cell edit
                // starts and strCardUseNo is not set.
                if (dgvTempCardManage.CurrentRow.Cells[2].Value.ToString() == base.GetString("STR_PelreVik_010")) return;
                dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[dgvTempCardManage.CurrentRow.Index].Cells[1];
                dgvTempCardManage.BeginEdit(true);
                strCardUseNo = dgvTempCardManage.CurrentRow.Cells[0].Value.ToString();
            }
        }

        //保存事件
        private void tspSave_Click(object sender, EventArgs e)
        {
            // Any exception anywhere in the save returns silently, leaving the grid in editing
            // mode.
            try
            {

                //結束掉編輯事項
                dgvTempCardManage.CurrentCell = dgvTempCardManage.CurrentRow.Cells[2];
                // Moving the current cell to the status column ends any pending edit in the number
                // or card-id cell, so their values are committed before being read.
                dgvTempCardManage.BeginEdit(true);
                if (status == 0)
                {
                    strSql = string.Format(" select card_id from card where Card_Type='3' and IsDelete='1' ");
                    DataSet dsCard = ConnectionData.AccessDB.Query(strSql);
                    ArrayList list = new ArrayList();
                    ArrayList sqlarrayList = new ArrayList();
                    // j is the number of saved visitor cards. The loop assumes the first j grid
                    // rows are those cards and stops before the last row, the blank new row. For
                    // example, 5 cards plus 2 typed rows plus the blank row make 8 rows, so i
                    // takes 5 and 6.
                    int j = dsCard.Tables[0].Rows.Count;
                    for (int i = j; i < dgvTempCardManage.Rows.Count - 1; i++)
                    {
                        DataGridViewRow tempdgrv = dgvTempCardManage.Rows[i];

                        if (tempdgrv != null)
                        {
                            try
                            {
                                // sqlarrayList holds the numbers typed in this save, to catch
                                // duplicates among the new rows. Duplicates already in the
                                // database are checked further down.
                                if (sqlarrayList.Contains(tempdgrv.Cells[0].Value.ToString()))
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_083"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                else
                                {
                                    sqlarrayList.Add(tempdgrv.Cells[0].Value.ToString());
                                }//如果出現重複的值，則返回    

                                string strCardId = tempdgrv.Cells[1].Value.ToString().Trim();
                                // The card lookup runs before the empty check; its result is used
                                // only at the end of the row checks.
                                strSql = string.Format("select card_id,IsDelete from card where card_id='" + SqlText(strCardId) + "'");
                                DataSet ds1 = ConnectionData.AccessDB.Query(strSql);
                                if (strCardId == "")
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_016"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[1];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                if (tempdgrv.Cells[0].Value.ToString() == "")
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_014"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                // A number that is not numeric returns without a message and puts
                                // the cursor back on the cell.
                                if (!IsNumberText(tempdgrv.Cells[0].Value.ToString()))
                                {
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                // The number is placed in the SQL without quotes, which is why
                                // IsNumberText is checked first.
                                strSql = string.Format("select * from card where Card_useNo=" + tempdgrv.Cells[0].Value.ToString());
                                ds = ConnectionData.AccessDB.Query(strSql);
                                if (ds.Tables[0].Rows.Count != 0)
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_083"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                // A card id must be at most 20 characters and must pass IsNumeric.
                                if (strCardId.Length > 20)
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_015"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[1];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                if (!IsNumeric(strCardId))
                                {
                                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_015"), base.GetString("STR_PelreVik_036"));
                                    dgvTempCardManage.CurrentCell = tempdgrv.Cells[1];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                // An existing card with IsDelete '1' is active and is rejected.
                                // One with any other value, such as the '0' set by
                                // tspDelete_Click, is brought back as a visitor card with the new
                                // number.
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    if (ds1.Tables[0].Rows[0]["IsDelete"].ToString() == "1")
                                    {
                                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_027"), base.GetString("STR_PelreVik_036"));
                                        dgvTempCardManage.CurrentCell = tempdgrv.Cells[1];
                                        dgvTempCardManage.BeginEdit(true);
                                        return;
                                    }
                                    strSql = string.Format("update card set IsDelete='1',card_type='3',Card_useNo='{0}' " +
                                        ",MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'," +
                                        "MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + strCardId + "' "
                                        , tempdgrv.Cells[0].Value.ToString(), strCardId);
                                }
                                else
                                    strSql = string.Format("insert into card(card_id,card_type,Card_Status,Card_useNo,MODIFYMAN,MODIFYDATE,MODIFYTIME,IsDelete) values('{0}','3','0','{1}','{2}','{3}','{4}','1')",
                                        strCardId, tempdgrv.Cells[0].Value.ToString(), CommLibrary.clHamsInfo.strAdmin, DateTime.Now.Date.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"));
                                // Statements are only collected here; nothing is written until the
                                // loop ends, so a rejected row leaves the database unchanged.
                                list.Add(strSql);
                            }
                            catch { return; }
                        }
                    }

                    // When no new rows produced statements, the cursor goes back to the number
                    // cell and editing continues.
                    if (list.Count == 0)
                    {
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.CurrentRow.Cells[0];
                        dgvTempCardManage.BeginEdit(true);
                        return;
                    }

                    //批量處理事件
                    RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(list, ref ErrorMsg);
                    // All collected statements are sent together through ExecuteSqlTran. On
                    // failure the grid stays in editing mode with the typed rows.
                    if (RetureBool)
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_034"), base.GetString("STR_PelreVik_036"));
                        CardBind();
                        UseStatus(true);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_035"), base.GetString("STR_PelreVik_036"));
                    }
                }
                else
                {
                    //編輯的情況
                    int count = dgvTempCardManage.CurrentRow.Index;
                    // count keeps the row index across CardBind, which rebinds the grid.
                    string CardId = dgvTempCardManage.CurrentRow.Cells[1].Value.ToString().Trim();
                    if (CardId.Length > 20)
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_015"), base.GetString("STR_PelreVik_036"));
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[count].Cells[1];
                        dgvTempCardManage.BeginEdit(true);
                        return;
                    }

                    if (!IsNumeric(CardId))
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_015"), base.GetString("STR_PelreVik_036"));
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[count].Cells[1];
                        dgvTempCardManage.BeginEdit(true);
                        return;
                    }

                    // rowAutoID (cell 3) and the number (cell 0) are placed in the SQL without
                    // quotes, so both must pass IsNumberText.
                    if (!IsNumberText(dgvTempCardManage.CurrentRow.Cells[3].Value.ToString()) || !IsNumberText(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()))
                    {
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[count].Cells[0];
                        dgvTempCardManage.BeginEdit(true);
                        return;
                    }

                    // strCardUseNo is reloaded from the stored row, so it holds the card's number
                    // before this edit. If rowAutoID matches no row, Rows[0] throws and the outer
                    // catch returns.
                    strSql = string.Format("select * from card where rowAutoID=" + dgvTempCardManage.CurrentRow.Cells[3].Value.ToString());
                    ds = ConnectionData.AccessDB.Query(strSql);
                    strCardUseNo = ds.Tables[0].Rows[0]["Card_useNo"].ToString();

                    strSql = string.Format("select * from card where Card_useNo=" + dgvTempCardManage.CurrentRow.Cells[0].Value.ToString());
                    ds = ConnectionData.AccessDB.Query(strSql);
                    // A card already holding the typed number blocks the save unless it holds the
                    // stored number too. For example, stored 12 and typed 12 pass; typed 15, held
                    // by another card, is rejected.
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        if (strCardUseNo != ds.Tables[0].Rows[0]["Card_useNo"].ToString())
                        {
                            System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_083"), base.GetString("STR_PelreVik_036"));
                            dgvTempCardManage.CurrentCell = dgvTempCardManage.CurrentRow.Cells[0];
                            dgvTempCardManage.BeginEdit(true);
                            return;
                        }

                    }
                    // Only the statements in ListSql are executed here.
                    RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(ListSql, ref ErrorMsg);
                    if (RetureBool)
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_034"), base.GetString("STR_PelreVik_036"));
                        CardBind();
                        // The employee search is rerun with its current text so dgvEmp is
                        // refreshed as well.
                        tsbSearch_Click(sender, e);
                        UseStatus(true);
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[count].Cells[1];
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_068"), base.GetString("STR_PelreVik_036"));
                        CardBind(); dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[count].Cells[1];
                        dgvTempCardManage.BeginEdit(true);
                        // ListSql is emptied after a failure so a retry does not resend the same
                        // statements.
                        ListSql = new ArrayList();
                    }
                }
            }
            catch { return; }
        }

        //取消操作 控制提示
        private void tspCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written; reloading the grid discards every typed row and value.
            UseStatus(true);
            CardBind();
        }

        //刪除操作
        private void tspDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvr = dgvTempCardManage.CurrentRow;
                // Returns without a message when the grid is empty, the row has no number or
                // nothing is selected.
                if (dgvTempCardManage.Rows.Count <= 0 || dgvr.Cells[0].Value.ToString() == "" || dgvTempCardManage.SelectedRows.Count <= 0) { return; }

                // A card shown as in use cannot be deleted.
                if (dgvr.Cells[2].Value.ToString() == base.GetString("STR_PelreVik_010"))
                {
                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_026"), base.GetString("STR_PelreVik_036"));
                    return;
                }

                if (MessageBox.Show(base.GetString("STR_PelreVik_033"), base.GetString("STR_PelreVik_041"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Setting IsDelete to '0' keeps the card row. CardBind lists only IsDelete
                    // '1', and tspSave_Click can bring the card back when the same card id is
                    // typed again.
                    strSql = "update card set IsDelete='0' " +
                        ",MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'," +
                        "MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + SqlText(dgvr.Cells[1].Value.ToString()) + "' ";
                    iRows = ConnectionData.AccessDB.ExecuteSqlMsg(strSql, ref ErrorMsg);
                    // Zero affected rows means no card matched the id, which is reported as a
                    // failure.
                    if (iRows > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_030"), base.GetString("STR_PelreVik_036"));
                        CardBind();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_031"), base.GetString("STR_PelreVik_036"));
                    }
                }
            }
            catch { return; }
        }

        //編輯提示
        private void dgvTempCardManage_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // In edit mode, starting to edit an in-use card only shows a warning; e.Cancel is not
            // set, so the lock comes from the read-only cells set in UseStatus. Otherwise
            // strCardId keeps the card id as it was before the edit.
            if (status == 1)
            {
                if (dgvTempCardManage.CurrentRow.Cells[2].Value.ToString() == base.GetString("STR_PelreVik_010"))
                {
                    System.Windows.Forms.MessageBox.Show(base.GetString("STR_PelreVik_026"), base.GetString("STR_PelreVik_036"));
                }
                else
                    strCardId = dgvTempCardManage.CurrentRow.Cells[1].Value.ToString();
            }
        }
    }
}
