/*
 * Manages elevator-controller devices in a WinForms control. It lists top-level deploy devices
 * from the database in the tree view, and adds, edits, reorders and deletes them. It also talks to
 * the selected controller to read or set its clock, read its info block and read or write its
 * floor parameters. Each device exchange follows the same order: setDeviceComm, open a channel
 * with lnkComm, store the handle in clDeviceInfo.CommHandle, send one or two commands, decode the
 * reply through obj, and close the channel in finally. The shared state is selectNode, obj and the
 * byte buffers _eeAnti and _eeContinue. ClearControl resets all of these whenever the tree
 * selection changes. The floor write sends the bytes that the floor read left in _eeAnti.
 */
using ClassLibraryGroup;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.Forms;
using CommLibrary;
using ConnectionData;
using MultiLanguage;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCLAccessAuthority;
using EvbeVex;

namespace LanmeLor
{
    public partial class ucHAC101ElevatorDeviceSetUp : HDLanguageUserControl
    {
        #region 一些輔助 funtion

        /// <summary>
        /// Sets a localized header on each floor-grid column, looked up by column name, and hides
        /// the id column. Every named column must exist: a missing name makes the indexer return
        /// null, and the assignment then throws.
        /// </summary>
        private void setGridViewHeader()
        {
            dgvFloorControl.Columns["iFloor"].HeaderText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctlColumn9"); ;
            dgvFloorControl.Columns["iFloorName"].HeaderText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE028"); ;
            dgvFloorControl.Columns["IsHolidayControl"].HeaderText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_chkHoliday"); ;
            dgvFloorControl.Columns["IsControled"].HeaderText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE030"); ;
            dgvFloorControl.Columns["id"].Visible = false;
            dgvFloorControl.Columns["IsUse"].HeaderText = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE026"); ;
        }

        /// <summary>
        /// Left-pads the decimal text of the number with zeros to 10 characters, so 42 becomes
        /// "0000000042". Text already 10 or more characters long is returned unchanged.
        /// </summary>
        private string GetElevatorRelayNo(int iElevatorRelayNo)
        {
            string str = string.Empty;

            for (int i = 0; i < 10 - iElevatorRelayNo.ToString().Length; i++)
            {
                str += "0";
            }

            return str + iElevatorRelayNo.ToString();
        }

        /// <summary>
        /// Asks the database for the highest ElevatorRelayNo, converted with CLNG, and returns one
        /// more than it. For example, a stored maximum of 41 yields 42. An empty table makes MAX
        /// return null, which reads as an empty string, so the default of 1 is kept.
        /// </summary>
        private int GetElevatorRelayNo()
        {
            int iElevatorRelayNo = 1;

            string strSql = "select max(CLNG(ElevatorRelayNo)) from ElevatorRelay";
            DataSet DS = op.ExecuteQuery(strSql);
            if (DS.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(DS.Tables[0].Rows[0][0].ToString()))
                {
                    int iDR = int.Parse(DS.Tables[0].Rows[0][0].ToString());
                    iElevatorRelayNo = iDR + 1;
                }
            }

            return iElevatorRelayNo;
        }

        /// <summary>
        /// Rebuilds the device tree from top-level devices of the listed types that have an empty
        /// Door_ID and an empty parent id, in ascending sortno order. Each node carries the device
        /// name as Text and its id as Tag. ToolTipText holds the id of the first child row, or
        /// stays empty when there is none. tspBtnDelete_Click later reads both Tag and ToolTipText.
        /// </summary>
        private void GetDeployDeviceList()
        {
            this.tvwOSL9603.Nodes.Clear();
            // DD is a shared field and is replaced inside the loop below, so both filter lists are
            // cleared before the top-level query is built.
            DD.WhereList.Clear();
            DD.WhereList.Add("DeviceType_Id IN (" + strDraromexDevice + ") and Door_ID ='' and Dep_DeployDevice_Id='' ");
            DD.WhereList.Add("IsDelete='1'");
            DD.OrderByList.Clear();
            DD.OrderByList.Add(" sortno ASC");
            DataSet deployDS = DD.DoSelect();
            if (deployDS != null)
            {
                if (deployDS.Tables[0].Rows.Count > 0)
                {
                    // Names and ids are copied out of the first result before the loop starts
                    // replacing DD with child queries.
                    string[] deployName = new string[deployDS.Tables[0].Rows.Count];
                    string[] deployId = new string[deployDS.Tables[0].Rows.Count];
                    for (int i = 0; i < deployDS.Tables[0].Rows.Count; i++)
                    {
                        deployName[i] = deployDS.Tables[0].Rows[i]["DeployDeviceName"].ToString();
                        deployId[i] = deployDS.Tables[0].Rows[i]["DeployDevice_Id"].ToString();
                    }
                    if (deployDS.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < deployDS.Tables[0].Rows.Count; i++)
                        {
                            // A fresh DeployDevice instance per row keeps the child filter from
                            // piling onto the top-level filters or onto the previous child's
                            // filter.
                            DD = new BusinessObjectAccess.DeployDevice();
                            // Single quotes in the id are doubled so that the value stays inside
                            // the SQL string literal.
                            DD.WhereList.Add(" Dep_deploydevice_id = '" + deployId[i].ToString().Replace("'", "''") + "'");
                            DataSet secondDS = DD.DoSelect();
                            TreeNode td = new TreeNode();
                            td.Text = deployName[i];
                            td.Tag = deployId[i];
                            if (secondDS.Tables[0] != null && secondDS.Tables[0].Rows.Count > 0) td.ToolTipText = secondDS.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
                            this.tvwOSL9603.Nodes.Add(td);
                        }
                    }
                }
            }
        }

        #endregion

        #region 各種按鈕

        private void btnMyDateTime_Click(object sender, EventArgs e)
        {
            // Writes the picker's date and time to the selected controller.
            SetTime(dateTimePicker1.Value);
        }

        /// <summary>
        /// Sets the controller clock, then reads it back, so the message shows the time the device
        /// actually holds. If the channel cannot open, one message appears. If the SET command
        /// returns non-zero, or anything throws, the catch shows the generic failure message
        /// instead. Nothing is done when no node is selected.
        /// </summary>
        private void SetTime(DateTime inDateTime)
        {
            if (selectNode == null) return;
            // The 256-byte reply buffer is zeroed so that unread bytes cannot carry old data into
            // the decoder.
            byte[] srByte = new byte[256];
            CommMsg.FillMemory(srByte, srByte.Length, 0);
            setDeviceComm();
            int iCount = 0;
            int rev = -1;
            byte[] sData = new byte[10];
            int ret = -1;
            uint sHandle = 0;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
                if (ret == 0)
                {
                    clDeviceInfo.CommHandle = sHandle;
                    // obj encodes the DateTime into the command payload. Seven bytes of it are
                    // sent with SET_DATETIME.
                    sData = obj.doCMD_SET_DATETIME_2002(inDateTime);
                    ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.SET_DATETIME, sData, 7, srByte, ref iCount, ref rev);
                    DateTime dt =new DateTime(); 
                    if (ret == 0)
                    {
                        // GET_DATETIME is sent with a single zero byte as its payload, reusing
                        // sData.
                        sData[0] = 0x00;
                        ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.GET_DATETIME, sData, 1, srByte, ref iCount, ref rev);
                        obj.doGET_DATETIME2003(srByte, ref dt, ref rev);
                        // Month and day are zero-padded by prefixing "0" and keeping the last two
                        // characters. Month 3 gives "03", and month 11 gives "011", which is cut
                        // to "11".
                        string month = "0" + dt.Month.ToString();
                        month = month.Substring(month.Length - 2, 2);
                        string day = "0" + dt.Day.ToString();
                        day = day.Substring(day.Length - 2, 2);
                        string strShowDateTime = dt.Year.ToString() + "/" + month + "/" + day + dt.ToString(" HH:mm:ss");
                        CommMsg.Myinformation(string.Format("{0}\n{1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E002"), strShowDateTime));
                    }
                    else
                        throw new Exception();
                }
                else
                {
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_GalviVioV4_StringResource_String_STR_WCLDevice_010"));
                }
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E001"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The close call runs even when the open failed, with sHandle still holding
                // whatever value the open left.
                lnkComm.doCloseChannel(sHandle);
            }
        }

        /// <summary>
        /// Reads the controller clock and shows it in year/month/day time form. A failed open and a
        /// failed command both show the same RAC008 message.
        /// </summary>
        private void btnDateTime_Click(object sender, EventArgs e)
        {
            if (this.selectNode == null) return;
            byte[] srByte = new byte[256];
            CommMsg.FillMemory(srByte, srByte.Length, 0);
            int iCount = 0;
            int rev = -1;
            setDeviceComm();
            byte[] sData = new byte[10];
            int ret = -1;
            uint sHandle = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
                if (ret == 0)
                {
                    clDeviceInfo.CommHandle = sHandle;
                    ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.GET_DATETIME, sData, 1, srByte, ref iCount, ref rev);
                    if (ret == 0)
                    {
                        DateTime d = new DateTime();
                        obj.doGET_DATETIME2003(srByte, ref d, ref rev);
                        string month = "0" + d.Month.ToString();
                        month = month.Substring(month.Length - 2, 2);
                        string day = "0" + d.Day.ToString();
                        day = day.Substring(day.Length - 2, 2);
                        string strShowDateTime = d.Year.ToString() + "/" + month + "/" + day + d.ToString(" HH:mm:ss");
                        CommMsg.Myinformation(string.Format("{0}\n{1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC007"), strShowDateTime));

                    }
                    else
                        throw new Exception();
                }
                else
                {
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC008"));
                }
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC008"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                lnkComm.doCloseChannel(sHandle);
            }
        }

        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            // Starts from the PC time, shifted by the adjustment hours stored for this device id.
            // Nothing happens when no device node is selected.
            if (selectNode == null) return;
            DateTime dt = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(selectNode.Tag.ToString()));
            SetTime(dt);
        }

        private void tsbGetInfo_Click(object sender, EventArgs e)
        {
            // The current tab is recorded before the exchange.
            currentPage = this.tbcDeviceValue.SelectedTab;
            byte[] sData = new byte[256];
            CommMsg.FillMemory(sData, sData.Length, 0);
            int iCount = 0;
            int rev = -1;
            setDeviceComm();
            byte[] sData2 = new byte[10];
            int ret = -1;
            uint sHandle = 0;
            // The channel is opened outside the try. A failed open only shows the RAC008 message,
            // and no close is attempted.
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
            if (ret == 0)
            {
                clDeviceInfo.CommHandle = sHandle;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // GET_INFO takes a one-byte payload. The reply length comes back in iCount.
                    ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.GET_INFO, sData2, 1, sData, ref iCount, ref rev);
                    if (ret == 0)
                    {
                        // Array.Resize creates the array when _eeContinue is null, as it is after
                        // ClearControl. The buffer then holds exactly the iCount reply bytes.
                        Array.Resize(ref _eeContinue, iCount);
                        Array.Copy(sData, 0, _eeContinue, 0, iCount);
                        obj.doGET_INFO2001(sData, ref rev);
                        // The decoded entries in obj.dicSYS01 are sorted by key so the grid rows
                        // come out in key order.
                        var dicOrder = obj.dicSYS01.OrderBy(o => o.Key)
                                                  .ToDictionary(o => o.Key, p => p.Value);
                        DataTable dt = GetFunCollectTable();
                        //將資料一一填入datatable
                        foreach (var str in dicOrder)
                        {
                            DataRow dr = dt.NewRow();
                            // The first four characters of the key are parsed as hex for the ID,
                            // and the text from index 2 onward picks the resource string. For
                            // example, key "0012" gives ID 18 and resource suffix "12". A key
                            // shorter than four characters throws, and the catch reports the read
                            // as failed.
                            dr["ID"] = Convert.ToInt16(str.Key.Substring(0, 4), 16);
                            dr["FunText"] = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_FunC2001_" + str.Key.Substring(2));
                            dr["FunData"] = str.Value;
                            dt.Rows.Add(dr);
                        }
                        uni2001.DataSource = dt;
                        // The raw reply bytes are stored against the device id shown in
                        // txtDeployDeviceId.
                        _IAddToDatabase.SetEE_Continue(txtDeployDeviceId.Text, _eeContinue);
                        CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E006"));
                    }
                    else
                        throw new Exception();
                }
                catch
                {
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"));
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    lnkComm.doCloseChannel(sHandle);
                }
            }
            else
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC008"));
            }
        }

        /// <summary>
        /// Builds the three-column table bound to the info grid. Its columns are untyped, so they
        /// hold strings. ClearControl binds an empty copy of it to blank the grid.
        /// </summary>
        private static DataTable GetFunCollectTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("FunText");
            dt.Columns.Add("FunData");
            return dt;
        }

        private void tsbNewDevice_Click(object sender, EventArgs e)
        {
            // The profile dialog is limited to the device types in strDraromexDevice through
            // Sqlwhere.
            DeviceProfile DP = new DeviceProfile();
            DP.Sqlwhere = "DraromexDevice in (" + strDraromexDevice + ")";
            frmDeviceProfile FrmDP = new frmDeviceProfile(DP);

            if (FrmDP.ShowDialog() == DialogResult.OK)
            {
                bool blisConnectUnique = false;
                // The flag is the negation of op.isConnectUnique, and the branch runs when the
                // flag is false. In effect, the new device is set up only when isConnectUnique
                // returns true. Otherwise the STR_WCLDevice_024 message is shown.
                blisConnectUnique = !(op.isConnectUnique(DP.Objid, DP.Deploydevice_ip, DP.Deploydevice_no, DP.Ip_port));
                if (!blisConnectUnique)
                {
                    txtDeployDeviceName.Text = DP.Deploydevicename;
                    myDeviceProfile.Deploydevice_ip = DP.Deploydevice_ip;
                    myDeviceProfile.Deploydevice_no = Convert.ToInt32(DP.Deploydevice_no);
                    myDeviceProfile.Deploydevicename = DP.Deploydevicename;
                    myDeviceProfile.Devicetype_id = DP.Devicetype_id.ToString();
                    myDeviceProfile.Ip_port = DP.Ip_port;
                    myDeviceProfile.Baudrate = DP.Baudrate;
                    myDeviceProfile.Deployconntype = DP.Deployconntype;
                    txtDeployDevice_No.Text = DP.Deploydevice_no.ToString();
                    txtDevice_Type.Text = DP.Devicetype_id.ToString();
                    // The new id is the highest DeployDevice_Id, converted with CLNG, plus one,
                    // padded to 10 digits by BuildId. A maximum of 17 gives "0000000018". An empty
                    // table gives "0000000001".
                    DataSet ds = op.ExecuteQuery("select max(CLNG(DeployDevice_Id)) from DeployDevice");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                        {
                            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                            {
                                int ID = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                                this.txtDeployDeviceId.Text = BuildId(ID.ToString());
                            }
                            else this.txtDeployDeviceId.Text = "0000000001";
                        }
                        else
                            this.txtDeployDeviceId.Text = "0000000001";
                        // Objid is set only when the query returned a DataSet. Otherwise it keeps
                        // its earlier value.
                        myDeviceProfile.Objid = this.txtDeployDeviceId.Text;
                    }
                    // After a successful save the tree is rebuilt. selectNode is set to null so
                    // that HaveNodeOrNot(true) selects the last node.
                    if (Save(true, false, false))
                    {
                        GetDeployDeviceList();
                        ClearControl();
                        selectNode = null;
                        HaveNodeOrNot(true);
                        setGridViewHeader();
                        tbcDeviceValue.SelectedIndex = 0;
                    }
                    tbcDeviceValue.Enabled = true;
                }
                else
                {
                    CommMsg.Myinformation(CommMsg.GetText("GalviVioV4", "ucRAC2000", "STRING", "STR_WCLDevice_024"));
                }
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (this.tvwOSL9603.SelectedNode == null) return;
            currentPage = this.tbcDeviceValue.SelectedTab;
            // EndEdit commits any cell still being edited, so Save sees the value the user typed.
            dgvFloorControl.EndEdit();
            if (Save(false, false, true))
            {
                // With false, HaveNodeOrNot reselects selectNode instead of jumping to the last
                // node.
                HaveNodeOrNot(false);
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetupMsg01"));
            }
            else
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetupMsg02"));
        }

        /// <summary>
        /// 取得下一個該控制器下的裝置排序號碼(DeployDevice table's sortNo field)
        /// </summary>
        /// <returns>下一個排序號碼</returns>
        private string getNextDeviceSortNo()
        {
            // Looks at top-level devices of the listed types whose parent id is empty or null,
            // sorted by sortno ascending, and adds one to the SortNo of the last row. No rows, or
            // an empty SortNo, gives "1". Convert.ToInt16 throws on a stored value above 32767.
            BusinessObjectAccess.DeployDevice businessObjHu450 = new BusinessObjectAccess.DeployDevice();
            string lastSortNo = "";
            businessObjHu450.WhereList.Clear();
            businessObjHu450.WhereList.Add(" (DeviceType_Id IN (" + strDraromexDevice +
                                                        ") and (Dep_DeployDevice_Id='' or Dep_DeployDevice_Id is null)) ");
            businessObjHu450.OrderByList.Add(" sortno ASC");
            DataSet sds = businessObjHu450.DoSelect();
            if (sds.Tables[0].Rows.Count > 0)
            {
                lastSortNo = sds.Tables[0].Rows[sds.Tables[0].Rows.Count - 1]["SortNo"].ToString();
                if (lastSortNo.Length > 0)
                    lastSortNo = (Convert.ToInt16(lastSortNo) + 1).ToString();
                else
                    lastSortNo = "1";
            }
            else
                lastSortNo = "1";
            return lastSortNo;
        }

        private string BuildId(string id)
        {
            // Pads a non-empty id with leading zeros to 10 characters, so "18" becomes
            // "0000000018". An id of 10 or more characters is returned as is. An empty id returns
            // an empty string, because the ten zeros built by the loop are replaced by id.
            int len = id.Length;
            string id1 = string.Empty;
            for (int i = 0; i < 10 - len; i++)
            {
                id1 += "0";
            }
            if (len != 0)
            {
                id1 += id;
            }
            else
            {
                id1 = id;
            }
            return id1;
        }

        /// <summary>
        /// 自DeployDeviceConfig table取最大的DeviceConfig_Id值(+1)
        /// </summary>
        /// <returns>最後DeviceConfig_Id值</returns>
        private string GetDeviceConfig_Id()
        {
            string device_id = string.Empty;
            string strSql = "select max(CLNG(DeviceConfig_Id)) from DeployDeviceConfig";
            DataSet DS = op.ExecuteQuery(strSql);
            // An empty table makes MAX return null, which reads as an empty string, so the first
            // id "0000000001" is used. A maximum of 9 yields "0000000010".
            if (DS.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(DS.Tables[0].Rows[0][0].ToString()))
                {
                    int iDR = int.Parse(DS.Tables[0].Rows[0][0].ToString());
                    iDR++;
                    device_id = iDR.ToString();
                    string iIDR = string.Empty;
                    for (int i = 0; i < 10 - device_id.Length; i++)
                    {
                        iIDR += "0";
                    }
                    device_id = iIDR + device_id;
                }
                else
                {
                    device_id = "0000000001";
                }
            }
            else
            {
                device_id = "0000000001";
            }
            return device_id;
        }

        private void stbCancel_Click(object sender, EventArgs e)
        {
            // Re-enables adding and the tree, then reselects the node at the remembered index, or
            // the last node when there is none.
            tsbNewDevice.Enabled = true;
            tvwOSL9603.Enabled = true;
            HaveNodeOrNot(true);
        }

        private void tsbSort_Click(object sender, EventArgs e)
        {
            // The selected node is remembered before the tree is rebuilt.
            TreeNode cNode = new TreeNode();
            cNode = tvwOSL9603.SelectedNode;
            frmDeviceOrderSelectELV f = new frmDeviceOrderSelectELV(strDraromexDevice);
            f.ShowDialog();
            // The rebuild creates new TreeNode objects, so the old selection is matched again by
            // text and tag rather than by reference.
            GetDeployDeviceList();
            if (cNode == null) return;
            foreach (TreeNode node in tvwOSL9603.Nodes)
            {
                if (node.Text == cNode.Text && node.Tag.ToString() == cNode.Tag.ToString())
                {
                    tvwOSL9603.SelectedNode = node;
                    break;
                }
            }
        }

        private void tspBtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvwOSL9603.SelectedNode != null)
                {
                    // Nothing is deleted unless the user confirms with OK.
                    DialogResult iORNo = MessageBox.Show(GetString("STR_LanmeLor_036"), GetString("STR_LanmeLor_006"),
                                       MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (iORNo == DialogResult.OK)
                    {
                        // Tag holds the device id, and ToolTipText holds the id of its first
                        // child, or an empty string. Both are quote-escaped for the SQL below.
                        string devId = tvwOSL9603.SelectedNode.Tag.ToString().Replace("'", "''");
                        string secondDevId = tvwOSL9603.SelectedNode.ToolTipText.ToString().Replace("'", "''");
                        // Deletes the device row together with every row whose parent id is this
                        // device.
                        string strSql = "delete from  DeployDevice where DeployDevice_Id = '" + devId + "' or Dep_DeployDevice_Id = '" + devId + "'";
                        int result = AccessDB.ExecuteSql(strSql);
                        // The follow-up statements run only when the delete removed at least one
                        // row. They cover the device id and the single child id from ToolTipText.
                        // If nothing was removed, a message is shown and the tree is not
                        // refreshed.
                        if (result > 0)
                        {
                            strSql = "delete from ElevatorRelay where DeployDevice_Id in ('" + devId + "','" + secondDevId + "') ";
                            result = AccessDB.ExecuteSql(strSql);
                            strSql = "update ElevatorAuth set IsAuth = 0 where DeployDevice_Id in ('" + devId + "','" + secondDevId + "') ";
                            result = AccessDB.ExecuteSql(strSql);
                            // Upload rows for both ids are marked with IsDownLoad '1' and Action
                            // '0'.
                            strSql = "update UploadData set IsDownLoad = '1',[Action] = '0' where DeployDevice_Id in ('" + devId + "','" + secondDevId + "') ";
                            result = AccessDB.ExecuteSql(strSql);
                            MessageBox.Show(GetString("STR_LanmeLor_016"), GetString("STR_LanmeLor_006"));
                        }
                        else
                        {
                            MessageBox.Show(GetString("STR_LanmeLor_020"), GetString("STR_LanmeLor_006"));
                            return;
                        }

                        GetDeployDeviceList();
                        ClearControl();
                        this.HaveNodeOrNot(true);
                        tbcDeviceValue.SelectedIndex = 0;
                    }
                }
            }
            catch { }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ClearControl()
        {
            // Drops every per-device byte buffer and replaces obj, so decoded data from the
            // previously selected device cannot leak into the next one.
            _eeAnti = null;
            _eeBell = null;
            _eeShift = null;
            _eeContinue = null;
            _eeData = null;
            obj = new clUniDevice();
            txtDevice_Type.Clear();
            txtDeployDevice_No.Clear();
            txtDeployDeviceId.Clear();
            txtDeployDeviceName.Clear();
            txtDevice_Type.Clear();
            // Resets each existing grid row in place without changing the row count. Row 0 gets
            // floor "1", and every row gets name "NoName", IsControled "None", and IsUse and
            // holiday "0".
            for (int i = 0; i < dgvFloorControl.Rows.Count; i++)
            {
                dgvFloorControl["IsUse", i].Value = "0";
                dgvFloorControl["iFloor", i].Value = (i + 1).ToString();
                dgvFloorControl["iFloorName", i].Value = "NoName";
                dgvFloorControl["IsControled", i].Value = "None";
                dgvFloorControl["IsHolidayControl", i].Value = "0";
            }
            uni2001.DataSource = GetFunCollectTable();
            dateTimePicker1.Value = DateTime.Now;
        }

        /// <summary>
        /// Chooses which tree node is selected. Assigning a different node raises
        /// tvwOSL9603_AfterSelect, which loads that node.
        /// </summary>
        private void HaveNodeOrNot(bool blNeedSelectLastNode)
        {
            if (tvwOSL9603.Nodes != null && tvwOSL9603.Nodes.Count > 0)
            {
                // When true, the node at selectNode's old index is selected if it still exists,
                // otherwise the last node. For example, with index 4 selected and 4 nodes left, 4
                // is not less than 4, so index 3 is chosen.
                if (blNeedSelectLastNode)
                {
                    this.currentPage = null;
                    if (selectNode == null)
                        tvwOSL9603.SelectedNode = tvwOSL9603.Nodes[tvwOSL9603.Nodes.Count - 1];
                    else
                        tvwOSL9603.SelectedNode = tvwOSL9603.Nodes.Count > selectNode.Index ?
                                                  tvwOSL9603.Nodes[selectNode.Index] : this.tvwOSL9603.Nodes[tvwOSL9603.Nodes.Count - 1];

                    tvwOSL9603.Focus();
                }
                else
                    this.tvwOSL9603.SelectedNode = selectNode == null ? this.tvwOSL9603.Nodes[0] : selectNode;
            }
            else
            {
                // An empty tree clears selectNode.
                selectNode = null;
                if (this.tvwOSL9603.Nodes.Count > 0)
                    this.tvwOSL9603.SelectedNode = this.tvwOSL9603.Nodes[0];
            }
        }

        private void tvwOSL9603_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Stores the selection, resets the uni2601_03_0 option, and clears the controls before
            // GetSelectMes runs, so that GetSelectMes starts from blank controls.
            if (tvwOSL9603.Nodes.Count > 0) selectNode = tvwOSL9603.SelectedNode;
            uni2601_03_0.Checked = true;
            ClearControl();
            GetSelectMes();
            tbcDeviceValue.Enabled = true;
            this.txtDeployDeviceId.Text = this.selectNode.Tag.ToString();
            foreach (TreeNode node in this.tvwOSL9603.Nodes)
            {
                // Every node is painted with window colours, and then only the selected node is
                // painted with highlight colours.
                node.BackColor = System.Drawing.SystemColors.Window;
                node.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            this.tvwOSL9603.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
            this.tvwOSL9603.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
            // Device 有無節點
            HaveNodeOrNot(false);
        }

        private string GetEveDeployDeviceID()
        {
            // Returns the id of the first row whose parent is the device in txtDeployDeviceId, or
            // "0000000001" when there is no such row.
            BusinessObjectAccess.DeployDevice businessObjHu450 = new BusinessObjectAccess.DeployDevice();
            businessObjHu450.WhereList.Add(" Dep_DeployDevice_Id = '" + txtDeployDeviceId.Text.Replace("'", "''") + "'");
            DataSet dataSetHu450 = businessObjHu450.DoSelect();
            if (dataSetHu450.Tables[0] == null || dataSetHu450.Tables[0].Rows.Count == 0) return "0000000001";
            return dataSetHu450.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
        }


        #region 梯控器相關

        /// <summary>
        /// Reads the controller clock like btnDateTime_Click, but without the selection check. The
        /// open result is overwritten by the command result, so only the command's return code
        /// decides which message appears.
        /// </summary>
        private void tsbGetTime_Click(object sender, EventArgs e)
        {
            byte[] srByte = new byte[256];
            CommMsg.FillMemory(srByte, srByte.Length, 0);
            int iCount = 0;
            int rev = -1;
            setDeviceComm();
            byte[] sData = new byte[10];
            int ret = -1;
            uint sHandle = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
                clDeviceInfo.CommHandle = sHandle;
                ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.GET_DATETIME, sData, 1, srByte, ref iCount, ref rev);

                if (ret == 0)
                {
                    DateTime d = new DateTime();
                    obj.doGET_DATETIME2003(srByte, ref d, ref rev);
                    string month = "0" + d.Month.ToString();
                    month = month.Substring(month.Length - 2, 2);
                    string day = "0" + d.Day.ToString();
                    day = day.Substring(day.Length - 2, 2);
                    string strShowDateTime = d.Year.ToString() + "/" + month + "/" + day + d.ToString(" HH:mm:ss");
                    CommMsg.Myinformation(string.Format("{0}\n{1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC007"), strShowDateTime));

                }
                else
                    throw new Exception();
                
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_RAC008"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                lnkComm.doCloseChannel(sHandle);
            }
        }

        private void tbcDeviceValue_TabIndexChanged(object sender, EventArgs e)
        {
            // Stores the sender as the current page when the sender is a TabPage, otherwise null.
            currentPage = sender as TabPage;
        }

        public bool IsNumber(string strNum)
        {
            // Matches only strings made entirely of ASCII digits. "123" is true and "12a" is
            // false. Because * allows zero repetitions, "" is also true.
            return System.Text.RegularExpressions.Regex.IsMatch(strNum, @"^[0-9]*$");
        }

        private void EnableControl(int iMode)
        {
            // Only mode 1 has a case: it enables the edit, delete, save, download and read
            // buttons. Any other value changes nothing.
            switch (iMode)
            {
                case 1:
                    tsbEdit.Enabled = true;
                    tsbDelete.Enabled = true;
                    tsbSave.Enabled = true;
                    tsbDataDownLoad.Enabled = true;
                    tsbDataRead.Enabled = true;
                    break;
            }

        }
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            if (tvwOSL9603.SelectedNode == null) return;
            if (myDeviceProfile == null) return;
            // DP is the same object as myDeviceProfile, so the dialog edits the stored profile
            // directly, and the Sqlwhere filter is written into it as well.
            DeviceProfile DP = myDeviceProfile;
            DP.Sqlwhere = "DraromexDevice in (" + strDraromexDevice + ")";

            frmDeviceProfile FrmDP = new frmDeviceProfile(DP);
            if (FrmDP.ShowDialog() == DialogResult.OK)
            {
                txtDeployDeviceName.Text = DP.Deploydevicename;
                txtDeployDevice_No.Text = DP.Deploydevice_no.ToString();
                // The name and number boxes are refreshed before Save. On success the tree is
                // rebuilt and the same index is reselected.
                if (Save(false, true, false))
                {
                    GetDeployDeviceList();
                    ClearControl();
                    HaveNodeOrNot(true);
                    setGridViewHeader();
                }
            }
        }

        private void tsbGetFloorTool_Click(object sender, EventArgs e)
        {
            // Ends the grid edit before the read, because the rows are overwritten with device
            // values.
            dgvFloorControl.EndEdit();
            byte[] srByte = new byte[512];
            CommMsg.FillMemory(srByte, srByte.Length, 0);
            int iCount = 0;
            int rev = -1;
            setDeviceComm();
            byte[] sData = new byte[10];
            int ret = -1;
            uint sHandle = 0;
            // The open result is not checked. Only the GET_FLRPARAM return code decides between
            // success and failure.
            ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
            clDeviceInfo.CommHandle = sHandle;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.GET_FLRPARAM, sData, 1, srByte, ref iCount, ref rev);
                if (ret == 0)
                {
                    // The first reply byte is skipped. For example, iCount 33 leaves 32 bytes in
                    // _eeAnti, taken from srByte[1] to srByte[32]. An iCount of 0 makes the resize
                    // size negative, which throws and shows the failure message.
                    Array.Resize(ref _eeAnti, iCount - 1);
                    Array.Copy(srByte, 1, _eeAnti, 0, iCount - 1);
                    this.obj.doGET_FLRPARAM2603(_eeAnti, ref rev);
                    // Entry i fills grid row i, so the grid needs at least as many rows as
                    // obj.listUniFlrParam. IsControled takes the combo item at index
                    // iUnrestrictedTime, and the holiday cell takes the number as text.
                    for (int i = 0; i < obj.listUniFlrParam.Count; i++)
                    {
                        dgvFloorControl["IsControled", i].Value = ((DataGridViewComboBoxCell)dgvFloorControl["IsControled", i]).Items[Convert.ToInt16(obj.listUniFlrParam[i].iUnrestrictedTime)];
                        dgvFloorControl["IsHolidayControl", i].Value = obj.listUniFlrParam[i].iHolidayNoUnrestrictedTime.ToString();
                    }
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E006"));
                }
                else
                    throw new Exception();
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                lnkComm.doCloseChannel(sHandle);
            }
        }

        private void tsbSetFloorTool_Click(object sender, EventArgs e)
        {
            dgvFloorControl.EndEdit();
            // The floor grid is saved to the database before anything is sent to the controller.
            // If the save fails, a save error message is shown and nothing is sent to the device.
            if (!Save(false, false, true))
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetupMsg02"));
                return;
            }

            byte[] srByte = new byte[512];
            CommMsg.FillMemory(srByte, srByte.Length, 0);
            int iCount = 0;
            int rev = -1;
            setDeviceComm();
            byte[] sData = new byte[10];
            int ret = -1;
            uint sHandle = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The open result is replaced by the command result. The payload is exactly the
                // current _eeAnti bytes. A null _eeAnti, as left by ClearControl without a later
                // read, throws here and shows the failure message.
                ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref sHandle);
                clDeviceInfo.CommHandle = sHandle;
                Array.Resize(ref sData, _eeAnti.Length);
                Array.Copy(_eeAnti, 0, sData, 0, _eeAnti.Length);
                ret = lnkComm.doUniCommnad(clDeviceInfo, SDKLibrary.UniCommandList.Cmd.SET_FLRPARAM, sData, sData.Length, srByte, ref iCount, ref rev);
                // Success needs both a zero return code and a zero in reply byte 1. The
                // non-short-circuit | evaluates both tests.
                if (ret != 0 | srByte[1] != 0x00)
                {
                    throw new Exception();
                }
                else
                    CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E004"));
            }
            catch
            {
                CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                lnkComm.doCloseChannel(sHandle);
            }
        }

        private void dgvFloorControl_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
        #endregion
    }
}
