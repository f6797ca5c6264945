/*
 * Manages temporary cards, the card rows with Card_Type '2', on two tabs: issuing a free card to a
 * person and keeping the card list. Issuing marks the card in card and card_emp in one
 * ExecuteSqlTran call, then writes one UploadData row per device the person can reach; cancelling
 * reverses those three tables. On the list tab the `status` field picks add (0) or change (1)
 * mode, UseStatus switches the buttons between browse and edit, and change-mode cell edits queue
 * UPDATE text in ListSql that tspSave_Click runs. Every query is string-built, with values passed
 * through EscapeQuotes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace PelreVik
{
    public partial class ucSendTempCard : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Scratch SQL text shared by most handlers; each one overwrites it before use, so it holds
        /// no state between calls.
        /// </summary>
        string strSql;
        int iRows;
        /// <summary>
        /// Result of the last ExecuteSqlTran call, read right after it.
        /// </summary>
        bool RetureBool;
        /// <summary>
        /// Shared result set, replaced by every query that assigns it; SetUploadData and the save
        /// and edit paths declare their own local ds instead.
        /// </summary>
        DataSet ds;
        DataRow drow;
        /// <summary>
        /// Padded number built by GetMaxId; the add path in tspSave_Click also sets it to "0" as
        /// the Card_UseNo of new cards.
        /// </summary>
        string strid;
        /// <summary>
        /// Receives ExecuteSqlTran and ExecuteSqlMsg error text through ref; no shown code displays
        /// it.
        /// </summary>
        string ErrorMsg = "";
        /// <summary>
        /// UPDATE statements queued in change mode: a new list is made by tsbChange_Click,
        /// CellEndEdit appends to it, and tspSave_Click runs it as one batch. It stays null until
        /// tsbChange_Click first runs.
        /// </summary>
        System.Collections.ArrayList ListSql;
        /// <summary>
        /// Card id as it stood when a change-mode edit began; CellEndEdit uses it as the WHERE key
        /// of the rename it queues.
        /// </summary>
        string strCardId = "";
        /// <summary>
        /// 0 means add mode and 1 means change mode; it starts at 1, so the constructor's UseStatus
        /// call runs the per-row lock loop, not the add-row switch.
        /// </summary>
        int status = 1;

        public ucSendTempCard()
        {
            InitializeComponent();
            // The resource manager is assigned before any bind, and CardBind and UseStatus already
            // call GetString.
            RMMessageResource = Properties.Resources.ResourceManager;

            DataBind();
            // CardBind fills the list grid before UseStatus runs, because UseStatus reads the
            // status cell of each of its rows.
            CardBind();
            UseStatus(true);
            // The person grid opens on people who hold a temporary card; the first search replaces
            // it with a filtered list.
            ExistCardBind();
        } 

        #region 查詢
        /// <summary>
        /// Lists non-deleted people left-joined to their active temporary-card link, so b.card_id
        /// is null for anyone without one. The name filter is LIKE '%text%', so an empty box
        /// matches every name; a quote in either box is doubled, e.g. a'b becomes a''b.
        /// </summary>
        private void tsbSearch_Click(object sender, EventArgs e)
        {
            // DataBind puts a blank row first and selects it, so an empty department text means no
            // department filter.
            if (tscDep.ComboBox.Text == "")
            {
                strSql = string.Format("select a.Emp_CName,a.name,b.card_id,a.emp_id from  (select dept.name,Emp_CName,emp_id,dep_Id from emp left join dept on emp.dep_ID=dept.code where emp.IsDelete='1') a left join  (select card_id,emp_id from Card_Emp where card_id in (select card_id from card where Card_Type='2' and IsDelete='1')  and IsDelete='1') b  on a.emp_id=b.emp_id  where a.Emp_CName like '%{0}%' and " + ConnectionData.AccessDB.strUserId, tstName.Text.Replace("'", "''"));
            }
            else
            {
                // Department is matched by its display name (dept.name), not by code.
                strSql = string.Format("select a.Emp_CName,a.name,b.card_id,a.emp_id from  (select dept.name,Emp_CName,emp_id,dep_Id from emp left join dept on emp.dep_ID=dept.code where emp.IsDelete='1') a left join  (select card_id,emp_id from Card_Emp where card_id in (select card_id from card where Card_Type='2' and IsDelete='1') and IsDelete='1' ) b  on a.emp_id=b.emp_id  where a.Emp_CName like '%{0}%' and a.name ='{1}' and " + ConnectionData.AccessDB.strUserId, tstName.Text.Replace("'", "''"), tscDep.ComboBox.Text.Replace("'", "''"));

            }

            // On a failed query only the message is shown and the grid keeps its old rows.
            try
            {
                ds = ConnectionData.AccessDB.Query(strSql);
                dgvEmpData.DataSource = ds.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

       #region  按鈕權限
        /// <summary>
        /// Edit=true is browse mode (Add, Change, Delete on; Save, Cancel off) and false is edit
        /// mode, the reverse. The card id column can be typed into only in edit mode.
        /// </summary>
        public void UseStatus(bool Edit)
        {
            tsbAdd.Enabled = Edit;
            tsbChange.Enabled = Edit;
            tsbDel.Enabled = Edit;
            tspSave.Enabled = !Edit;
            tspCancel.Enabled = !Edit;
            dgvTempCardManage.Columns[0].ReadOnly = Edit;
            // In add mode, turning edit on shows the grid's blank new row, and browse mode removes
            // it again; the status value is still 0 when save or cancel calls back in.
            if (status == 0)
            {
                dgvTempCardManage.AllowUserToAddRows = !Edit;
            }
            else
            {
                // In change mode, rows whose status text is the one CardBind gives Card_Status '1'
                // have their card id cell locked, so an issued card cannot be renumbered even
                // while the column is editable.
                for (int i = 0; i < dgvTempCardManage.Rows.Count; i++)
                {
                    DataGridViewRow dgvrow = dgvTempCardManage.Rows[i];
                    if (dgvrow.Cells[1].Value.ToString() == GetString("STR_PelreVik_010"))
                    {
                        dgvrow.Cells[0].ReadOnly = true;
                    }
                }
            }

        }

        #endregion

        #region  下拉列表
        /// <summary>
        /// Fills the department combo from dept rows matching the strUser condition text and not
        /// deleted.
        /// </summary>
        public void DataBind()
        {
            strSql = string.Format("select deptId,name from dept where  " + ConnectionData.AccessDB.strUser + " and IsDelete='1'");
            ds = ConnectionData.AccessDB.Query(strSql);
            tscDep.ComboBox.DataSource = ds.Tables[0];

            // A blank row (deptId "-1", empty name) is inserted at index 0 of the bound table and
            // selected, so the combo starts empty and searches start unfiltered.
            drow = ds.Tables[0].NewRow();
            drow["deptId"] = "-1";
            drow["name"] = "";
            ds.Tables[0].Rows.InsertAt(drow, 0);  //插入某行某列
            tscDep.ComboBox.DisplayMember = "name";  //顯示
            tscDep.ComboBox.ValueMember = "deptId";  //vlaue值
            tscDep.ComboBox.SelectedIndex = 0;
        }

        #endregion


        #region 臨時卡綁定
        //全部臨時卡不包括已發卡的
        public void CardBind()
        {
            // First query: temporary cards with an active card_emp link whose holder passes the
            // strUserId condition, for the issued-card list under the person grid.
            strSql = string.Format("select card_id from card where card_id  in (select card_id from card_emp where IsDelete='1') and Card_Type='2'  and card_id in (select card_id from emp a left join card_Emp b on a.emp_id=b.emp_id where "+ ConnectionData.AccessDB.strUserId +") order by card_id ");

            ds = ConnectionData.AccessDB.Query(strSql);
            dgvVVCard.DataSource = ds.Tables[0];

            //脱机发卡 显示未发卡的卡
            strSql = string.Format("select Card_UseNo,card_id,switch(Card_Status='0','" + GetString("STR_PelreVik_011") + "',Card_Status='1','" + GetString("STR_PelreVik_010") + "') as Status from card where card_id not in (select card_id from card_emp where IsDelete='1') and  Card_Type='2' and IsDelete='1' ORDER BY card_id ");
            // Second query: active temporary cards with no active link, i.e. the cards offered for
            // issuing. Access switch() turns Card_Status '0' and '1' into localized text, and
            // other code compares against that text.
            ds = ConnectionData.AccessDB.Query(strSql);
            dgvTempCard.DataSource = ds.Tables[0];

            // Third query feeds the list tab; its column order card_id, Status, Card_UseNo must
            // stay the same as the grid's Column7, Column8, Column10.
            strSql = string.Format(" select card_id, switch(Card_Status='0','" + GetString("STR_PelreVik_011") + "',Card_Status='1','" + GetString("STR_PelreVik_010") + "') as Status,Card_UseNo from card where Card_Type='2' and IsDelete='1' order by card_id");
            ds = ConnectionData.AccessDB.Query(strSql);
            // The rows are filled, not bound: Mono's grid adds rows of its own to a bound table when its new row is entered.
            dgvTempCardManage.Rows.Clear();
            // Rows.Add fills cells by position from ItemArray, and the rows come ordered by
            // card_id; tspSave_Click relies on the first rows being exactly the stored cards.
            foreach (DataRow dr in ds.Tables[0].Rows) dgvTempCardManage.Rows.Add(dr.ItemArray);
        }

        #endregion


        #region 編輯臨時卡發卡時候顯示已發卡信息
        /// <summary>
        /// Shows everyone holding an active temporary card; unlike the search, it does not filter
        /// out deleted people.
        /// </summary>
        public void ExistCardBind()
        {
            // The null check on b.card_id keeps only the people whose left join found a card.
            strSql = string.Format("select a.Emp_CName,a.name,b.card_id,a.emp_id from  (select dept.name,Emp_CName,emp_id,dep_id from emp left join dept on emp.dep_ID=dept.code ) a left join  (select card_id,emp_id from Card_Emp where card_id in (select card_id from card where Card_Type='2' and IsDelete='1') and IsDelete='1' ) b  on a.emp_id=b.emp_id  where b.card_id is not null and " + ConnectionData.AccessDB.strUserId + " ");
            ds = ConnectionData.AccessDB.Query(strSql);
            dgvEmpData.DataSource = ds.Tables[0];
        }

        #endregion

        #region  設定
        /// <summary>
        /// Issues the selected free card to the selected person. The card row gets Card_Status '1'
        /// and modify stamps (date yyyyMMdd, time HH:mm:ss), and card_emp is either reused or
        /// inserted; both go through one ExecuteSqlTran call. Device rows are written afterwards by
        /// SetUploadData, outside that call.
        /// </summary>
        private void tsbSetUp_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgvrow = dgvTempCard.CurrentRow;
            DataGridViewRow dgvrow1 = dgvEmpData.CurrentRow;

            ArrayList strArray = new ArrayList();
            string strsql = "";
            string strsql1 = "";

            // The && short-circuits, so the person's card cell is read only when both grids have a
            // selection. A person with no card has DBNull there, whose ToString() is "", so a
            // person who already holds a card is skipped.
            if (!(dgvTempCard.SelectedRows.Count == 0 || dgvEmpData.SelectedRows.Count == 0) && (dgvrow1.Cells[2].Value.ToString() == ""))
            {
                // The row index is kept because the search below rebinds the person grid, and
                // selection is restored by position.
                int index = dgvEmpData.CurrentRow.Index;

                //Card表当前选择的发卡
                strsql = "update card set Card_Status='1',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}'";
                // Cells[1] is Card_Id; cell 0 of dgvTempCard is the hidden Card_UseNo.
                strsql = string.Format(strsql, EscapeQuotes(dgvrow.Cells[1].Value.ToString()));
                strArray.Add(strsql);

                // Looks for any card_emp row for this card, deleted or not, so a card issued
                // before gets its old link row reused and no second row is inserted.
                strSql = string.Format("select * from card_emp where Card_Id='" + EscapeQuotes(dgvrow.Cells[1].Value.ToString()) + "'");  //是否回收过
                ds = ConnectionData.AccessDB.Query(strSql);

                // Reuse: the old link is made active again and pointed at the selected person's
                // emp_id (hidden column 3).
                if (ds.Tables[0].Rows.Count > 0)
                {
                    //card_emp表发卡
                    strsql1 = "update card_emp set IsDelete = '1',Emp_Id='" + EscapeQuotes(dgvrow1.Cells[3].Value.ToString()) + "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" +
                        DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}' ";
                    strsql1 = string.Format(strsql1, EscapeQuotes(dgvrow.Cells[1].Value.ToString()));
                    strArray.Add(strsql1);
                }

                else  //未發卡就新增
                {
                    // First issue of this card: a new active link row.
                    strsql1 = "insert into card_emp(Card_Id,Emp_Id,IsDelete,MODIFYMAN,MODIFYDATE,MODIFYTIME) values('{0}','{1}','1','{2}','{3}','{4}') ";
                    strsql1 = string.Format(strsql1, EscapeQuotes(dgvrow.Cells[1].Value.ToString()), EscapeQuotes(dgvrow1.Cells[3].Value.ToString()), CommLibrary.clHamsInfo.strAdmin, DateTime.Now.Date.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"));
                    strArray.Add(strsql1);
                }

                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(strArray, ref ErrorMsg);
                if (RetureBool)
                {
                    // Gets emp_id and the card id; it runs only when the batch reports success.
                    SetUploadData(dgvrow1.Cells[3].Value.ToString(), dgvrow.Cells[1].Value.ToString());
                    MessageBox.Show(GetString("STR_PelreVik_004"), GetString("STR_PelreVik_036")); //提示消息框"設置成功"

                    //刷新狀態
                    CardBind();
                    tsbSearch_Click(sender, e);

                    // Selects the same row position after the search has rebound the grid.
                    dgvEmpData.CurrentCell = dgvEmpData.Rows[index].Cells[0];
                }
                else
                {
                    MessageBox.Show(GetString("STR_PelreVik_002"), GetString("STR_PelreVik_036")); //"設置失敗"
                }
            }

        }

        /// <summary>
        /// 绑定人员信息后设定数据到数据下发表
        /// </summary>
        /// <param name="strId">人员id</param>
        private void SetUploadData(string strId,string Card_Id)
        {
            // Builds UploadData rows for every device this person can reach with the card.
            // Elevator grants are written directly here; door grants from the department and from
            // the person are gathered into a quoted id list and passed to the seven-argument
            // overload.
            string empName = string.Empty;
            // Starts as the emp_id and is replaced below by Emp_No, which is written as WorkNo;
            // strId stays the key for all Emp_Id lookups.
            string empid = strId;
            string deptid = string.Empty;
            string deptName = string.Empty;
            string doorid = string.Empty;
            string deviceid = string.Empty;
            string[] DeviceType_Id;
            string[] DeployDevice_Id;
            // Local set that hides the field of the same name.
            DataSet ds = new DataSet();

            //姓名、部门、工号
            string sql = "select Emp_CName,Dep_Id,Emp_No from emp where Emp_Id = '" + EscapeQuotes(strId) + "'";
            DataSet dsTemp = ConnectionData.AccessDB.Query(sql);
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                // Names get their quotes doubled here, once, so the SQL below joins them in
                // without EscapeQuotes.
                empName = dsTemp.Tables[0].Rows[0][0].ToString().Replace("'", "''");
                deptid = dsTemp.Tables[0].Rows[0][1].ToString();
                // If no emp row is found, empid keeps the emp_id; an empty Emp_No makes it "" and
                // skips the door section below.
                empid = dsTemp.Tables[0].Rows[0][2].ToString();
            }

            //部门名称
            if (!string.IsNullOrEmpty(deptid))
            {
                // Everything in this block needs the person's department code; without one, no
                // elevator rows and no department door ids are produced.
                sql = "select name from dept where code = '" + EscapeQuotes(deptid) + "'";
                DataSet deptDs = ConnectionData.AccessDB.Query(sql);
                if (deptDs.Tables[0].Rows.Count > 0)
                {
                    deptName = deptDs.Tables[0].Rows[0][0].ToString().Replace("'", "''");
                }
                //人员的电梯授权
                sql = "select DeployDevice_Id from ElevatorAuth where EMP_ID = '" + EscapeQuotes(strId) + "'";
                // Each elevator grant gives one UploadData row keyed by card id and
                // DeployDevice_Id.
                DataSet elevatorAuthDs = ConnectionData.AccessDB.Query(sql);
                if (elevatorAuthDs.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < elevatorAuthDs.Tables[0].Rows.Count; i++)
                    {
                        string id = elevatorAuthDs.Tables[0].Rows[i][0].ToString();
                        string deviceTypeId = string.Empty;
                        // The device type is looked up per grant and stays "" when the device row
                        // is missing.
                        sql = "select DeviceType_Id from DeployDevice where DeployDevice_Id = '" + EscapeQuotes(id) + "'";
                        DataSet deployDeviceDs = ConnectionData.AccessDB.Query(sql);
                        if (deployDeviceDs.Tables[0].Rows.Count > 0)
                        {
                            deviceTypeId = deployDeviceDs.Tables[0].Rows[0][0].ToString();
                        }
                        string cardId = Card_Id;
                        // Upsert: the existing card-and-device row is reset to Action '1',
                        // IsDownLoad '1' with current details; a count of 0 changed rows leads to
                        // the insert.
                        sql = "update UploadData set [Action] = '1',IsDownLoad='1',DeptName = '" + deptName + "', [Name] = '" + empName + "',DeptId = '" + EscapeQuotes(deptid) + "',DeviceType ='" + EscapeQuotes(deviceTypeId) + "', WorkNo ='" + EscapeQuotes(empid) + "' where CardId = '" + EscapeQuotes(cardId) + "' and DeployDevice_Id = '" + EscapeQuotes(id) + "'";
                        int num = ConnectionData.AccessDB.ExecuteSql(sql);
                        if (num <= 0)
                        {
                            sql = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values('"
                                + EscapeQuotes(cardId) + "','" + empName + "','" + EscapeQuotes(empid) + "','" + EscapeQuotes(deptid) + "','" + deptName + "','" + EscapeQuotes(deviceTypeId) + "','" + EscapeQuotes(id) + "','1','1')";
                            num = ConnectionData.AccessDB.ExecuteSql(sql);
                        }
                    }
                }
                //通过部门拥有的权限
                sql = "select doorID from DoorDepAuth where deptID = '" + EscapeQuotes(deptid) + "'";
                // Department door grants start the quoted list; each id ends with a comma, e.g.
                // rows D1 and D2 give 'D1','D2',.
                ds = ConnectionData.AccessDB.Query(sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        doorid = doorid + "'" + EscapeQuotes(ds.Tables[0].Rows[i][0].ToString()) + "',";
                    }
                }
                //通过指定门禁开门的通过权限
                sql = "select DoorId from DoorDDAuth where DepId = '" + EscapeQuotes(deptid) + "'";
                // Doors granted to the department through DoorDDAuth are appended to the same
                // list.
                ds = ConnectionData.AccessDB.Query(sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        doorid = doorid + "'" + EscapeQuotes(ds.Tables[0].Rows[i][0].ToString()) + "',";
                    }
                }
            }

            //工号不为空则为正课人员
            if (!string.IsNullOrEmpty(empid))
            {
                //拥有权限的门
                sql = "select doorid from DoorPersonAuth where EMP_ID = '" + EscapeQuotes(strId) + "'";
                // Doors granted to the person directly are appended after the department doors.
                ds = ConnectionData.AccessDB.Query(sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        doorid = doorid + "'" + EscapeQuotes(ds.Tables[0].Rows[i][0].ToString()) + "',";
                    }
                }
                sql = "select doorid from DoorDPAuth where Emp_Id = '" + EscapeQuotes(strId) + "'";
                ds = ConnectionData.AccessDB.Query(sql);
                // No row-count check is needed: a loop over zero rows adds nothing.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    doorid = doorid + "'" + EscapeQuotes(ds.Tables[0].Rows[i][0].ToString()) + "',";
                }

                // Only the person section reaches this point, so department doors are used only
                // when empid is not empty.
                if (!string.IsNullOrEmpty(doorid))
                {
                    // Cuts the trailing comma: 'D1','D2', becomes 'D1','D2' for the IN list.
                    doorid = doorid.Substring(0, doorid.LastIndexOf(","));
                    // A door listed twice in the grants only appears twice in the IN list, and
                    // distinct keeps device rows from repeating.
                    sql = "select distinct(Dep_DeployDevice_Id),DeviceType_Id from DeployDevice where Door_ID in ("+doorid+")";
                    ds = ConnectionData.AccessDB.Query(sql);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DeployDevice_Id = new string[ds.Tables[0].Rows.Count];
                        DeviceType_Id = new string[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // deviceid is only tested for being non-empty in the check below.
                            deviceid = deviceid + "'" + ds.Tables[0].Rows[i][0].ToString() + "'";
                            DeployDevice_Id[i] = ds.Tables[0].Rows[i][0].ToString();
                            DeviceType_Id[i] = ds.Tables[0].Rows[i][1].ToString();
                        }
                        // All five values must be present; a missing department name, for example,
                        // means no door-based rows are written.
                        if (!string.IsNullOrEmpty(empName) && !string.IsNullOrEmpty(empid) && !string.IsNullOrEmpty(deptid) && !string.IsNullOrEmpty(deptName) && !string.IsNullOrEmpty(deviceid))
                        {
                            SetUploadData(empid, empName, deptid, deptName, DeviceType_Id, DeployDevice_Id, Card_Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 設定數據到數據下發表
        /// </summary>
        /// <param name="empid">人員工号</param>
        /// <param name="empName">人員姓名</param>
        /// <param name="deptid">部门代码</param>
        /// <param name="deptName">部门名称</param>
        /// <param name="DeviceType">设备类型代码</param>
        /// <param name="DeployDevice_Id">下发设备ID</param>
        private void SetUploadData(string empid, string empName, string deptid, string deptName, string[] DeviceType, string[] DeployDevice_Id,string cardid)
        {
            // For each device, an existing UploadData row for this card only gets Action '1' and
            // IsDownLoad '1'; the insert with full details runs only when the update changes no
            // rows.
            if (DeployDevice_Id.Length > 0)
            {
                for (int i = 0; i < DeployDevice_Id.Length; i++)
                {
                    string sql = "update UploadData set [Action] = '1',IsDownLoad = '1' where CardId = '" + EscapeQuotes(cardid) + "' and DeployDevice_Id = '" + EscapeQuotes(DeployDevice_Id[i]) + "'";
                    int num = ConnectionData.AccessDB.ExecuteSql(sql);
                    if (num <= 0)
                    {
                        //添加未上传的记录不发卡
                        sql = "insert into UploadData(CardId,[Name],WorkNo,DeptId,DeptName,DeviceType,DeployDevice_Id,IsDownLoad,[Action])values('"
                            + EscapeQuotes(cardid) + "','" + empName + "','" + EscapeQuotes(empid) + "','" + EscapeQuotes(deptid) + "','" + deptName + "','" + EscapeQuotes(DeviceType[i]) + "','" + EscapeQuotes(DeployDevice_Id[i]) + "','1','1')";
                        num = ConnectionData.AccessDB.ExecuteSql(sql);
                        // If the insert also changes no rows, a message is shown and the card_emp
                        // row for this card and empid is marked deleted. The empid here is the
                        // Emp_No value passed by the caller.
                        if (num <= 0)
                        {
                            MessageBox.Show(GetString("STR_PelreVik_044"), GetString("STR_PelreVik_036"));
                            sql = "update Card_Emp set IsDelete = '0' where Card_Id = '" + EscapeQuotes(cardid) + "' and Emp_Id = '" + EscapeQuotes(empid) + "'";
                            num = ConnectionData.AccessDB.ExecuteSql(sql);
                        }
                    }
                }
            }
        }

        #endregion

        #region  註銷臨時卡
        /// <summary>
        /// Takes back the temporary card of the selected person in one batch: the card returns to
        /// Card_Status '0', its link gets IsDelete '0', and every UploadData row for the card is
        /// set to Action '0', IsDownLoad '1'.
        /// </summary>
        private void tsbCancelTempCard_Click(object sender, EventArgs e) //註銷臨時卡
        {
            DataGridViewRow dgvrow = dgvEmpData.CurrentRow;
            // The || short-circuits, so the card cell is read only when a row is selected; a
            // person with no card ("") is ignored.
            if (!(dgvEmpData.SelectedRows.Count == 0 || dgvrow.Cells[2].Value.ToString() == ""))
            {
                int index = dgvEmpData.CurrentRow.Index;

                ArrayList strArray = new ArrayList();
                string strsql = "";
                string strsql1 = "";

                strsql = "update card set Card_Status='0' ,MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}'";
                // The card id comes from column 2 of the person grid, the b.card_id of the join.
                strsql = string.Format(strsql, EscapeQuotes(dgvrow.Cells[2].Value.ToString()));
                strArray.Add(strsql);

                strsql1 = "update card_emp set IsDelete = '0',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "' where Card_Id='{0}' ";
                strsql1 = string.Format(strsql1, EscapeQuotes(dgvrow.Cells[2].Value.ToString()));
                strArray.Add(strsql1);

                // Matches on CardId alone, so the rows for all of this card's devices change.
                strSql = string.Format("update UploadData set [Action] = '0',IsDownLoad = '1' where CardId = '" + EscapeQuotes(dgvrow.Cells[2].Value.ToString()) + "'");
                strArray.Add(strSql);

                RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(strArray, ref ErrorMsg);
                if (RetureBool)
                {
                    MessageBox.Show(GetString("STR_PelreVik_003"), GetString("STR_PelreVik_036")); //提示消息框"註銷成功"

                    CardBind();
                    tsbSearch_Click(sender, e);

                    // Restores the selection by position after the rebind.
                    dgvEmpData.CurrentCell = dgvEmpData.Rows[index].Cells[0];
                }
                else
                {
                    MessageBox.Show(GetString("STR_PelreVik_002"), GetString("STR_PelreVik_036")); //"註銷失敗"
                }

            }
        }
        #endregion

        #region 新增臨時卡
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            status = 0;
            // Edit mode with status 0 makes the grid show its blank new row, which is then the
            // last row.
            UseStatus(false);

            // Puts the cursor in the card id cell of that new row, ready for typing.
            dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[dgvTempCardManage.Rows.Count - 1].Cells[0];
            dgvTempCardManage.BeginEdit(true);
        }

        //得到組態生成卡號
        public void GetMaxId(int i)
        {
            // Next number is the largest numeric Card_UseNo plus 1 plus i, padded on the left with
            // zeros to ten characters: max 41 and i=2 give "44", then "0000000044". A number
            // already ten or more digits long is left as it is.
            strSql = "select max(CLNG(Card_UseNo))+1+" + i.ToString() + " from Card";

            ds = ConnectionData.AccessDB.Query(strSql);
            strid = ds.Tables[0].Rows[0][0].ToString();
            int len = strid.Length;

            for (int j = 0; j < 10 - len; j++)
            {
                strid = "0" + strid;
            }
            // An empty table makes max() null, so the result is "" and strid becomes i without
            // padding.
            if (ds.Tables[0].Rows[0][0].ToString() == "")
            {
                int a = i;
                strid = a.ToString();
            }
        }
        //保存
        private void tspSave_Click(object sender, EventArgs e)
        {
            // Moving the current cell off the card id cell ends its edit, so the typed value is
            // stored in Cells[0] before it is read; in change mode this also raises CellEndEdit,
            // which queues the rename before ListSql runs.
            dgvTempCardManage.CurrentCell = dgvTempCardManage.CurrentRow.Cells[1];
            dgvTempCardManage.BeginEdit(true);
            // An empty card id in the current row stops both modes and puts the cursor back in
            // that cell.
            if (Convert.ToString(dgvTempCardManage.CurrentRow.Cells[0].Value) != "")
            {
                if (status == 0)//新增
                {
 
                    if (dgvTempCardManage.Rows.Count == 0) return;
                    if (dgvTempCardManage.SelectedRows.Count == 0) return;
                    // The count of stored active cards marks where new rows begin: with 5 cards
                    // and 8 grid rows, rows 5 and 6 are new and row 7 is the grid's blank new row.
                    strSql = string.Format(" select card_id from card where Card_Type='2' and IsDelete='1'");
                    DataSet dsTemp = ConnectionData.AccessDB.Query(strSql);

                    string strnewcardid;
                    ArrayList strArray = new ArrayList();
                    // With the cursor on a stored row and no new row typed (cards = rows - 1),
                    // there is nothing to save and a failure message is shown.
                    if (dgvTempCardManage.CurrentRow.Index < dsTemp.Tables[0].Rows.Count && dsTemp.Tables[0].Rows.Count == dgvTempCardManage.Rows.Count - 1)
                    {
                        MessageBox.Show(GetString("STR_PelreVik_002"), GetString("STR_PelreVik_036")); //提示消息框"保存失敗"
                        return;

                    }

                    // All statements for the new rows are collected and then sent in one
                    // ExecuteSqlTran call.
                    try
                    {
                        for (int i = dsTemp.Tables[0].Rows.Count; i < dgvTempCardManage.Rows.Count - 1; i++) //dgv第一行就是數據庫的卡表
                        {
                            DataGridViewRow dgvR = dgvTempCardManage.Rows[i];
                            if (dgvR != null)
                            {
                                strnewcardid = dgvR.Cells[0].Value.ToString().Trim();
                                string warning = string.Empty;
                                // A row that fails CheckParam is skipped with its warning, and the
                                // other rows still go into the batch.
                                bool allRight = CommLibrary.ClChkSQL.CheckParam(strnewcardid, ref warning);
                                if (!allRight)
                                {
                                    MessageBox.Show(warning);
                                    continue;
                                }

                                strSql = string.Format("select card_id,IsDelete from card where card_id='" + EscapeQuotes(strnewcardid) + "'"); //有此卡號
                                DataSet ds = ConnectionData.AccessDB.Query(strSql);

                                // An empty, too long or already active card id stops the whole
                                // save and returns the cursor to that cell, so nothing is written.
                                if (strnewcardid == "")
                                {
                                    MessageBox.Show(GetString("STR_PelreVik_016"), GetString("STR_PelreVik_036")); //提示消息框 "卡號不能為空!"
                                    dgvTempCardManage.CurrentCell = dgvR.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }

                                else if (strnewcardid.Length > 20)
                                {
                                    MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036")); //卡號太長
                                    dgvTempCardManage.CurrentCell = dgvR.Cells[0];
                                    dgvTempCardManage.BeginEdit(true);
                                    return;
                                }
                                else if (ds.Tables[0].Rows.Count > 0)  //有此卡號
                                {
                                    // An existing card row with IsDelete '1' is active, so the
                                    // number is taken.
                                    if (ds.Tables[0].Rows[0]["IsDelete"].ToString() == "1")
                                    {
                                        MessageBox.Show(GetString("STR_PelreVik_027"), GetString("STR_PelreVik_036")); //此卡號已存在!
                                        dgvTempCardManage.CurrentCell = dgvR.Cells[0];
                                        dgvTempCardManage.BeginEdit(true);
                                        return;

                                    }
                                    else  //有此卡號已刪除
                                    {
                                        // A deleted card with this number is brought back as an
                                        // active temporary card instead of a second row being
                                        // inserted.
                                        strSql = "update card set IsDelete='1',card_type='2' ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                                            "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + EscapeQuotes(strnewcardid) + "' ";
                                        strArray.Add(strSql);
                                    }
                                }
                                else  //無此卡號
                                {
                                    // New cards get Card_UseNo "0" and Card_Status '0'.
                                    strid = "0";
                                    //Card_UseNo更改自動生成方式 dgv暫觀自編號，0也無所謂
                                    strSql = string.Format("insert into card(card_id,card_type,Card_Status,MODIFYMAN,MODIFYDATE,MODIFYTIME,Card_UseNo,IsDelete) values('{0}','2','0','{1}','{2}','{3}','{4}','1')", EscapeQuotes(strnewcardid), CommLibrary.clHamsInfo.strAdmin, DateTime.Now.Date.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), strid);
                                    strArray.Add(strSql);
                                }

                            }

                        }

                        // Success rebinds the grids, repeats the search and returns to browse
                        // mode; failure leaves the grid in add mode with the typed rows.
                        RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(strArray, ref ErrorMsg);
                        if (RetureBool)
                        {
                            MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036")); //保存成功
                            CardBind();
                            tsbSearch_Click(sender, e);  //更新查詢

                            UseStatus(true);
                        }
                        else
                        {
                            MessageBox.Show(GetString("STR_PelreVik_001"), GetString("STR_PelreVik_036")); //保存失敗
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }


                }
                else  //修改 
                {
               
                    // Change mode checks only the current row's id: at most 20 characters and, by
                    // IsNumeric, ASCII letters and digits; both failures show the same message.
                    int index = dgvTempCardManage.CurrentRow.Index;
                    string strnewcardid = dgvTempCardManage.CurrentRow.Cells[0].Value.ToString().Trim();
                    
                    if (strnewcardid.Length > 20)
                    {
                        MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036")); //卡號太長
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[index].Cells[0];
                        dgvTempCardManage.BeginEdit(true);
                    }
                    else if (!IsNumeric(strnewcardid))
                    {
                        MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036")); //卡號太長
                        dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[index].Cells[0];
                        dgvTempCardManage.BeginEdit(true);
                    }
                    else
                    {
                        // Runs every rename queued by CellEndEdit since tsbChange_Click, in the
                        // order they were queued.
                        RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(ListSql, ref ErrorMsg);
                        if (RetureBool)
                        {
                            MessageBox.Show(GetString("STR_PelreVik_034"), GetString("STR_PelreVik_036")); //保存成功
                            CardBind();
                            tsbSearch_Click(sender, e);

                            UseStatus(true);
                            dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[index].Cells[0];
                        }
                        else
                        {
                            // After a failed batch the grid is refilled, edit mode stays on, and a
                            // new empty queue replaces the old one so the failed statements are
                            // not run again.
                            MessageBox.Show(GetString("STR_PelreVik_068"), GetString("STR_PelreVik_036")); //保存失敗
                            //刷新状态
                            CardBind();
                            dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[index].Cells[0];
                            dgvTempCardManage.BeginEdit(true);
                            ListSql = new ArrayList();
                        }
                    }
                }

            }
            else
            {

                // Runs for an empty card id in the current row, in either mode.
                MessageBox.Show(GetString("STR_PelreVik_016"), GetString("STR_PelreVik_036")); //提示消息框 "卡號不能為空!"
                dgvTempCardManage.CurrentCell = dgvTempCardManage.CurrentRow.Cells[0];
                dgvTempCardManage.BeginEdit(true);
                
            }
 
        }

        //判斷是否為數字或字母
        public bool IsNumeric(string str)
        {
            // Accepts only ASCII letters and digits, not just digits: "A1b" gives true and "12-3"
            // gives false ('-' is 45).
            if (str == null || str.Length == 0)    //验证这个参数是否为空
                return false;                           //是，就返回False
            // Characters outside ASCII are encoded as '?' (63), so they fail the test.
            ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding 的实例
            byte[] bytestr = ascii.GetBytes(str);         //把string类型的参数保存到数组里

            foreach (byte c in bytestr)                   //遍历这个数组里的内容
            {
                // && binds tighter than ||, so this reads c < '0', or c > '9' and not A–Z and not
                // a–z.
                if (c < 48 || c > 57 && (c < 65 || c > 90) && (c < 97 || c > 122))                          //判断是否为数字或字母
                {
                    return false;                       //不是，就返回False
                }
            }
            return true;                                //是，就返回True
        }

        //字串中的單引號加倍
        private static string EscapeQuotes(string value)
        {
            // Doubles single quotes so the value fits inside a '...' SQL literal, e.g. a'b becomes
            // a''b; null gives "".
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        //取消
        private void tspCancel_Click(object sender, EventArgs e)
        {
            // The grid is filled again from the database, so unsaved new rows and edits are discarded.
            // ListSql is not cleared here; tsbChange resets it on the next edit.
            // The edit ends first: Mono's grid, left editing its new row, opens none on the next add.
            dgvTempCardManage.CancelEdit();
            // UseStatus runs while `status` still holds the mode being left, so in add mode the
            // blank new row is removed before CardBind refills the rows.
            UseStatus(true);
            CardBind();
        }
        #endregion

        #region 刪除臨時卡
        /// <summary>
        /// Deletes the current card by setting IsDelete '0'; the row stays in the card table.
        /// </summary>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvrow = dgvTempCardManage.CurrentRow;
                // Needs a current row with a card id; an empty id does nothing.
                if (dgvTempCardManage.Rows.Count > 0 && dgvTempCardManage.SelectedRows.Count > 0 && !dgvrow.Cells[0].Value.ToString().Equals(""))
                {

                    // A card whose status text is the Card_Status '1' text is still issued and
                    // must be cancelled first.
                    if (dgvrow.Cells[1].Value.ToString() == GetString("STR_PelreVik_010")) //該卡已發放，不能刪除
                    {
                        MessageBox.Show(GetString("STR_PelreVik_026"), GetString("STR_PelreVik_036")); //提示消息框 "卡號已有人使用，刪除前請先註銷！"
                        return;
                    }

                    if (MessageBox.Show(GetString("STR_PelreVik_033"), GetString("STR_PelreVik_041"), //提示消息框 "是否確認刪除該臨時卡?"
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        strSql = "update card set IsDelete='0' ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                           "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + EscapeQuotes(dgvrow.Cells[0].Value.ToString()) + "' ";
                        // ExecuteSqlMsg returns the changed row count; 0 means the card id matched
                        // no row.
                        iRows = ConnectionData.AccessDB.ExecuteSqlMsg(strSql, ref ErrorMsg);
                        if (iRows > 0)
                        {
                            MessageBox.Show(GetString("STR_PelreVik_030"), GetString("STR_PelreVik_036")); //提示消息框"提示：刪除成功"
                            CardBind();

                            tsbSearch_Click(sender, e);  //重新查詢
                        }
                        else
                        {
                            MessageBox.Show(GetString("STR_PelreVik_031"), GetString("STR_PelreVik_036")); //提示消息框"提示：刪除失敗"
                        }
                    }
                }
            }
            catch
            {
            }


        }
        #endregion


        //修改
        private void tsbChange_Click(object sender, EventArgs e)
        {
            // Starts change mode with a new, empty rename queue.
            if (dgvTempCardManage.Rows.Count != 0)
            {
                ListSql = new ArrayList();

                status = 1;
                UseStatus(false);

                // An issued card stays in edit mode without an edit started, because UseStatus has
                // locked its card id cell.
                if (dgvTempCardManage.CurrentRow.Cells[1].Value.ToString() == GetString("STR_PelreVik_010")) return;

                dgvTempCardManage.CurrentCell = dgvTempCardManage.Rows[dgvTempCardManage.CurrentRow.Index].Cells[0];
                dgvTempCardManage.BeginEdit(true);

            }

        }
        
        /// <summary>
        /// Raised when the grid cannot take a cell value; the message is shown only for the card id
        /// column, and the edit is cancelled in every case.
        /// </summary>
        private void dgvTempCardManage_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvTempCardManage.Columns[e.ColumnIndex].Name == "Column7")
            {
                MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036")); //卡號太長,请输入不超过20位数字或者字母
            }
            dgvTempCardManage.CancelEdit();
        }
        //修改開始記錄之前的卡號
        private void dgvTempCardManage_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only change mode records the old id; for an issued card the message is shown and
            // strCardId keeps its previous value.
            if (status == 1)
            {
                if (dgvTempCardManage.CurrentRow.Cells[1].Value.ToString() == GetString("STR_PelreVik_010"))
                {
                    MessageBox.Show(GetString("STR_PelreVik_026"), GetString("STR_PelreVik_036")); //提示消息框 "卡號已有人使用，刪除前請先註銷！"
                }
                else
                    strCardId = dgvTempCardManage.CurrentRow.Cells[0].Value.ToString();

            }


        }

        //修改卡號記錄之後編好的卡號
        private void dgvTempCardManage_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Queues what a change-mode edit of the card id needs; nothing reaches the database
            // until save. Two edits of the same row queue in order: A→B, then B→C, because
            // CellBeginEdit records B as the old id.
            if (status == 1)
            {
                // An issued row queues nothing.
                if (dgvTempCardManage.CurrentRow.Cells[1].Value.ToString() == GetString("STR_PelreVik_010")) return;

                DataGridViewRow dgvrow = dgvTempCardManage.CurrentRow;
                string strnewcardid = dgvTempCardManage.CurrentRow.Cells[0].Value.ToString().Trim();
                string warning = string.Empty;
                // A value that fails CheckParam is shown as a warning, and nothing is queued.
                bool allRight = CommLibrary.ClChkSQL.CheckParam(strnewcardid, ref warning);
                if (!allRight)
                {
                    MessageBox.Show(warning);
                    return;
                }

                strSql = string.Format("select card_id,IsDelete from card where card_id='" + EscapeQuotes(strnewcardid) + "'"); //有此卡號
                DataSet ds = ConnectionData.AccessDB.Query(strSql);
                // The typed id is looked up first, because renaming onto an id that already exists
                // is not allowed.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The new id belongs to a deleted card: the old card is marked deleted and
                    // that deleted card is brought back, instead of a rename.
                    if (ds.Tables[0].Rows[0]["IsDelete"].ToString() != "1")  //已刪除的
                    {
                        strSql = "update card set IsDelete='0',card_type='2' ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                            "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + EscapeQuotes(strCardId) + "' ";
                        strSql = string.Format(strSql);
                        ListSql.Add(strSql);


                        strSql = "update card set IsDelete='1',card_type='2' ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                            "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "'  where card_id='" + EscapeQuotes(strnewcardid) + "' ";
                        strSql = string.Format(strSql);
                        ListSql.Add(strSql);


                    }
                    else
                    {
                        // The new id is active; if it differs from the old id other than in case,
                        // the cell goes back to the old id and nothing is queued.
                        if (!string.Equals(strnewcardid, strCardId.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show(GetString("STR_PelreVik_027"), GetString("STR_PelreVik_036")); //此卡號已存在!
                            dgvTempCardManage.CurrentRow.Cells[0].Value = strCardId;
                            return;
                        }
                        // Same id (unchanged or only a case change, e.g. ab12 to AB12): a rename
                        // to the cell value is queued, which also updates the modify stamps.
                        strSql = "update card set card_id='{0}',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                          "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "' where card_id='{1}'";
                        // The cell value goes in as typed, while the lookup above used its trimmed
                        // form.
                        strSql = string.Format(strSql, EscapeQuotes(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()), EscapeQuotes(strCardId));
                        ListSql.Add(strSql);
                    }
                }
                else
                {
                    // An unused id that is not letters and digits queues nothing, and save then
                    // rejects it if it is still in the current row.
                    if (!IsNumeric(strnewcardid))
                    {
                        return;
                    }
                    strSql = "update card set card_id='{0}',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") +
                        "',MODIFYMAN='" + CommLibrary.clHamsInfo.strAdmin + "' where card_id='{1}'";
                    strSql = string.Format(strSql, EscapeQuotes(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()), EscapeQuotes(strCardId));

                    ListSql.Add(strSql);
                }


            }

        }
    }
}
