/*
 * Supports the RAC-2000 controller screen with database and device work: it picks sort numbers and
 * ten-digit ids, writes reader and door rows to the Access tables, logs errors to a text file, and
 * pushes the PC time to the device. InsertDoor1 and InsertDoor2 each allocate ids by querying the
 * current maximum, adding one and padding the result with BuildId. After each insert they query
 * the maximum again, so the next id is always one past the row just written. Before lnkComm talks
 * to the device, setDeviceComm must copy the communication fields from the form into clDeviceInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SDKLibrary;
using ClassLibraryGroup;
using System.Data.Odbc;
using BusinessObjectAccess;
using System.Threading;//@016
using ConnectionData;
using MultiLanguage;//@012

namespace GalviVio
{
    public partial class ucRAC2000 : MultiLanguage.HDLanguageUserControl
    {
        #region 取直大小控制器的編號
        /// <summary>
        /// 取得最下層的SortNo
        /// </summary>
        /// <returns></returns>
        private string getNextDeviceSortNo()
        {
            // Finds the next sort number by reading RAC-2000 controller rows that have no parent
            // device, in ascending SortNo order, and adding one to the SortNo of the last row. For
            // example, rows with 1, 2 and 5 give "6". No rows, or an empty SortNo on the last row,
            // gives "1".
            string sortNo = "";
            DeployDevice dd = new DeployDevice();
            //@F192
            dd.WhereList.Clear();
            dd.WhereList.Add(" DeviceType_Id like 'RAC-2000%' ");
            // A controller row has an empty or NULL parent id, while its reader rows point to it,
            // so this filter keeps reader rows out.
            dd.WhereList.Add(" (Dep_DeployDevice_Id='' OR Dep_DeployDevice_Id is NULL) ");
            dd.OrderByList.Add(" sortno ASC");
            DataSet ds = dd.DoSelect();
            if (ds.Tables[0].Rows.Count > 0)
            {
                //@F144 取得するのは最後でなければならない
                sortNo = ds.Tables[0].Rows[ds.Tables[0].Rows.Count -1]["SortNo"].ToString();
                // Convert.ToInt16 throws on a non-numeric SortNo. The sum is an int, so 32767
                // still becomes "32768".
                if (sortNo.Length > 0)
                    sortNo = (Convert.ToInt16(sortNo) + 1).ToString();
                else
                    sortNo = "1";
            }
            else
                sortNo = "1";

            return sortNo;
        }

        //@F157 Err追加
        private void ErrList(string err)
        {
            // The log file sits in the application base directory.
            string errFilePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Errorlog.txt";
            // When the file is missing, this call only creates an empty file and writes nothing to
            // it; messages are appended from the next call on.
            if (!System.IO.File.Exists(errFilePath))
            {
                System.IO.File.CreateText(errFilePath).Dispose();
            }
            else
            {
                System.DateTime date = DateTime.Now;
                    // Each entry is the message, two spaces and the local time in the current
                    // culture's format, and the separate CRLF append ends the line.
                    System.IO.File.AppendAllText(errFilePath, err + "  " + date);
                    System.IO.File.AppendAllText(errFilePath, string.Format("\r\n"));
            }
        }
        #endregion

        #region Tab: 通訊設定
        /// <summary>
        /// 改變通訊模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeployConnTyp_CheckedChanged(object sender, EventArgs e)
        {
            // Switches which input controls are usable, so only the COM port and baud rate fields
            // or only the IP and port fields can be edited.
            if (rdbComPort.Checked) //COM port
            {
                rdbTCP.Checked = false;
                txtIPAddress.Enabled = false;
                txtIpPort.Enabled = false;
                cbmCOM.Enabled = true;
                cmbBaudRate.Enabled = true;
                if (cbmCOM.Items.Count > 0)
                {
                    // Picking baud rate index 1 selects the second item, so cmbBaudRate must
                    // already hold at least two items or this line throws.
                    cbmCOM.SelectedIndex = 0;
                    cmbBaudRate.SelectedIndex = 1;
                }
            }
            else
            {
                // Any state other than COM checked falls back to TCP.
                rdbTCP.Checked = true;
                cbmCOM.Enabled = false;
                cmbBaudRate.Enabled = false;
                txtIPAddress.Enabled = true;
                txtIpPort.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// 格式化ID欄位
        /// </summary>
        /// <param name="id">string</param>
        /// <returns>string</returns>
        private string BuildId(string id)
        {
            // Pads the id on the left with zeros to ten characters, so "42" becomes "0000000042".
            // An id already ten or more characters long is returned unchanged.
            int len = id.Length;
            string result = string.Empty;
            for (int i = 0; i < 10 - len; i++)
            {
                result += "0";
            }
            if (len != 0)
            {
                result += id;
            }
            else
            {
                // An empty id gives an empty result, which discards the ten zeros the loop built.
                result = id;
            }
            return result;
        }

        /// <summary>
        /// SQL文字列用に単引用符をエスケープ
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>string</returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, turning
            // O'Neil into O''Neil. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #region RAC-2000: 輔助函式

        /// <summary>
        /// 清CONTROL
        /// </summary>
        private void ClearControl()
        {
            // Resets every field of the controller form to blank or unchecked, selects TCP mode
            // and clears the tree selection.
            this.txtDeployDeviceId.Clear(); this.txtDeployDeviceName.Clear();

            this.rdbTCP.Checked = true;
            this.cbmCOM.SelectedIndex = -1; this.cmbBaudRate.SelectedIndex = -1;
            this.txtIPAddress.Clear(); this.txtIpPort.Clear();


            this.chbTwoDoorLock.Checked = false;
            this.chbRelaseCode1.Checked = false;
            this.chbDataOverWrite.Checked = false;
            this.chbSDuressCode.Checked = false;
            this.chbOverFlowAlarm.Checked = false;

            this.txtMasterCard.Clear();
            this.txtDuressCard.Clear();
            this.txtDuressCode.Clear();
            this.txtMaxWrongNo.Clear();
            this.txtMaxNormalCardNo.Clear();

            this.txtTakeEffectCodeStart.Clear();
            this.txtTakeEffectCodeNo.Clear();
            this.txtCompareEffectCodeStart.Clear();
            this.txtCompareEffectCodeNo.Clear();
            this.txtOverErrNo.Clear();

            this.txtDoor1DetectTime.Clear();
            this.chkDoor1RelayAlarm.Checked = false;
            this.chkDoor1Relay.Checked = false;
            this.chkDoor1SwipPass.Checked = false;//@F092

            this.txtDoor2DetectTime.Clear();
            this.chkDoor2RelayAlarm.Checked = false;
            this.chkDoor2Relay.Checked = false;
            this.chkDoor2SwipPass.Checked = false;

            this.txtParam12.Clear();

            this.lbeDoorID2.Text = ""; this.lbeDoorID1.Text = "";
            this.txtDoorName1.Clear(); this.txtDoorName2.Clear();
            this.tvwRAC2000.SelectedNode = null;
            this.txtDeployDevice_No.Clear(); //@A181
            this.txtDuplicateCardSec.Clear();
            this.ckContinueFirstCard1.Checked = false;//@F155
            this.ckContinueFirstCard2.Checked = false;//@F155
        }
        #endregion

        #region 登錄設備

        /// <summary>
        /// 取設備內碼
        /// </summary>
        /// <returns>string</returns>
        private String GetDeployDevice_Id()
        {
            string new_id = string.Empty;

            // CLNG converts the text ids to numbers, so the maximum is numeric and not
            // alphabetical. For example, a maximum of "0000000041" gives 41 + 1, which BuildId
            // turns into "0000000042".
            string sql = "select max(CLNG(DeployDevice_Id)) from DeployDevice";
            DataSet ds = ConnectionData.AccessDB.Query(sql);
            // When Query returns null, the method returns an empty string.
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) //@003
                {
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) //@003
                    {
                        int new_int = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                        new_id = BuildId(new_int.ToString());
                    }
                    else
                    {
                        new_id = "0000000001";
                    }
                }
                else
                {
                    // An empty table makes MAX return a single empty value, which leads to the
                    // first id "0000000001".
                    new_id = "0000000001";
                }
            }

            return new_id;
        }

        /// <summary>
        /// 登錄door,將device與door 編號存至deploydevice Table
        /// </summary>
        private void InsertDoor1()
        {
            // Writes door 1 as two DeployDevice rows, an in reader with device number 1 and an out
            // reader with number 2. Both rows are children of the controller id typed in the form
            // and share one new door serial. A door row linking the two readers is then added.
            string devo_id = txtDeployDeviceId.Text;
            string devi_type_id = tspCmbDeviceType_Id.Text;
            string _deploydevice_id_in = GetDeployDevice_Id();

            string _deployname_in = txtDeployDeviceName.Text + "-" + txtDoorName1.Text + "[1]";
            string new_door_id = string.Empty;
            //DoorID
            string sql = "select max(CLNG(DoorId)) from door";
            DataSet ds = ConnectionData.AccessDB.Query(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0) //@003
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) //@003
                {
                    int new_DoorID = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                    new_door_id = BuildId(new_DoorID.ToString());
                }
                else
                {
                    new_door_id = "0000000001";
                }
            }
            //InDoor
            string readerIn_sql = "insert into DeployDevice(DeployDevice_Id,Dep_DeployDevice_Id,Door_ID,DeployDevice_No,DeployDeviceName,DeviceType_Id,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator)" +
                                            "values('" + _deploydevice_id_in + "','" + EscapeSql(txtDeployDeviceId.Text) + "','" + new_door_id + "','1','" + EscapeSql(_deployname_in) + "','" + EscapeSql(devi_type_id) + "','1','1','0','0','0','0')";
            int InDoorOK = ConnectionData.AccessDB.ExecuteSql(readerIn_sql);

            //OutDoor
            string _deploydevice_id_out = GetDeployDevice_Id();
            string _deployname_out = txtDeployDeviceName.Text + "-" + txtDoorName1.Text + "[2]";
            string readerOut_sql = "insert into DeployDevice(DeployDevice_Id,Dep_DeployDevice_Id,Door_ID,DeployDevice_No,DeployDeviceName,DeviceType_Id,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator)" +
                                   "values('" + _deploydevice_id_out + "','" + EscapeSql(txtDeployDeviceId.Text) + "','" + new_door_id + "','2','" + EscapeSql(_deployname_out) + "','" + EscapeSql(devi_type_id) + "','1','1','0','0','0','0')";
            int OutDoorOK = ConnectionData.AccessDB.ExecuteSql(readerOut_sql);

            //@F001
            if (chkAddDoor1.Checked == false)
            {
                string deleteDoorSql = "update DeployDevice set IsDelete = '0' where DeployDevice_Id = '" + _deploydevice_id_out + "'";
                int deleteDoorOK = ConnectionData.AccessDB.ExecuteSql(deleteDoorSql);
                _deploydevice_id_out = string.Empty;//@A181
            }
            //ここまで

            if (InDoorOK + OutDoorOK == 2)
            {
                string door_id = string.Empty;
                sql = "select max(CLNG(Door_Id)) from door";
                ds = ConnectionData.AccessDB.Query(sql);
                // door_id stays empty when Query returns null or has no rows.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0) //@003
                    {
                        if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) //@003
                        {
                            int new_int = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                            door_id = BuildId(new_int.ToString());
                        }
                        else
                        {
                            door_id = "0000000001";
                        }
                    }
                }

                string doorSerial = new_door_id;
                string doorName = txtDoorName1.Text;
                string readerIn = _deploydevice_id_in.ToString(); string readerOut = (_deploydevice_id_out.ToString());

                // Holiday_ID receives the controller id from the form, and DoorSerial '1' marks
                // this as the first door.
                string sqlDoor = "insert into door(Door_Id,DoorName,DoorID,ReaderIn_ID,ReaderOut_ID,Holiday_ID,DoorSerial)" +
                                         "values('" + door_id + "','" + EscapeSql(doorName) + "','" + doorSerial + "','" + readerIn + "','" + readerOut + "','" + EscapeSql(txtDeployDeviceId.Text) + "','1')";
                int doorSql = ConnectionData.AccessDB.ExecuteSql(sqlDoor);
            }
        }

        /// <summary>
        /// 登錄door,將device與door 編號存至deploydevice Table
        /// </summary>
        private void InsertDoor2()
        {
            // Door 2 is registered only when it has a name. It follows the same steps as
            // InsertDoor1, using device numbers 3 and 4, name suffixes [3] and [4], chkDoor2 for
            // the out reader and DoorSerial '3'.
            if (!string.IsNullOrEmpty(txtDoorName2.Text))
            {
                //InDoor
                string _deploydevice_id_in = GetDeployDevice_Id();
                string new_door_id = string.Empty;
                string devi_type_id = tspCmbDeviceType_Id.Text;
                string sql = "select max(CLNG(DoorId)) from door";
                DataSet ds = ConnectionData.AccessDB.Query(sql);
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0) //@003
                    {
                        if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) 
                        {
                            int new_int = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                            new_door_id = BuildId(new_int.ToString());
                        }
                        else
                        {
                            new_door_id = "0000000001";//@F181
                        }
                    }
                }
                string _deployname_in = txtDeployDeviceName.Text + "-" + txtDoorName2.Text + "[3]";
                string _deployDevice_id = txtDeployDeviceId.Text;
                string readerIn_sql = "insert into DeployDevice(DeployDevice_Id,Dep_DeployDevice_Id,Door_ID,DeployDevice_No,DeployDeviceName,DeviceType_Id,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator)" +
                                        "values('" + _deploydevice_id_in + "','" + EscapeSql(txtDeployDeviceId.Text) + "','" + new_door_id + "','3','" + EscapeSql(_deployname_in) + "','" + EscapeSql(devi_type_id) + "','1','1','0','0','0','0')";
                int InDoorOK = ConnectionData.AccessDB.ExecuteSql(readerIn_sql);

                //OutDoor
                string _deploydevice_id_out = GetDeployDevice_Id();
                string _deployname_out = txtDeployDeviceName.Text + "-" + txtDoorName2.Text + "[4]";
                string readerOut_sql = "insert into DeployDevice(DeployDevice_Id,Dep_DeployDevice_Id,Door_ID,DeployDevice_No,DeployDeviceName,DeviceType_Id,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator)" +
                                       "values('" + _deploydevice_id_out + "','" + EscapeSql(txtDeployDeviceId.Text) + "','" + new_door_id + "','4','" + EscapeSql(_deployname_out) + "','" + EscapeSql(devi_type_id) + "','1','1','0','0','0','0')";
                int OutDoorOK = ConnectionData.AccessDB.ExecuteSql(readerOut_sql);

                //@F001
                if (chkDoor2.Checked == false)
                {
                    string deleteDoorSql = "update DeployDevice set IsDelete = '0' where DeployDevice_Id = '" + _deploydevice_id_out + "'";
                    int deleteDoorOK = ConnectionData.AccessDB.ExecuteSql(deleteDoorSql);
                    _deploydevice_id_out = string.Empty;//@A181
                }
                //ここまで

                if (InDoorOK + OutDoorOK == 2)
                {
                    string door_id = string.Empty;
                    sql = "select max(CLNG(Door_Id)) from door";
                    ds = ConnectionData.AccessDB.Query(sql);
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0) //@003
                        {
                            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) //@003
                            {
                                int new_int = int.Parse(ds.Tables[0].Rows[0][0].ToString()) + 1;
                                door_id = BuildId(new_int.ToString());
                            }
                            else
                            {
                                door_id = "0000000001";//@F181
                            }
                        }

                    }

                    string doorSerial = new_door_id;
                    string doorName = txtDoorName2.Text;
                    // readerOut is empty when chkDoor2 is unchecked, because the out reader's id
                    // was cleared above.
                    string readerIn = _deploydevice_id_in.ToString(); string readerOut = (_deploydevice_id_out.ToString());
                    string sqlDoor = "insert into door(Door_Id,DoorName,DoorID,ReaderIn_ID,ReaderOut_ID,Holiday_ID,DoorSerial)" +
                                             "values('" + door_id + "','" + EscapeSql(doorName) + "','" + doorSerial + "','" + readerIn + "','" + readerOut + "','" + EscapeSql(txtDeployDeviceId.Text) + "','3')";
                    int doorSql = ConnectionData.AccessDB.ExecuteSql(sqlDoor);
                }
            }
        }
        #endregion

        #region 設置時間==GetTime

        private void btnSetTime_Click(object sender, EventArgs e)
        {


        }

        private void btnPcDateTime_Click(object sender, EventArgs e)
        {
            //第二種方法
            //取得系統時間資訊，需求時間
            //向裝置傳出去
            btnSetTime.Enabled = false; tsbDataDownLoad.Enabled = false; tsbDataRead.Enabled = false;
            try
            {
                textBox3.Text = String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", DateTime.Now);//@F114 確認用

                Int32 rtn = 0; string sLog = string.Empty; int EntryNo = 0;
                // The time sent is clGetDateTime.doGet applied to the hour adjustment looked up
                // for this controller id.
                DateTime dtSet = clGetDateTime.doGet(clGetDeviceAdjustHour.doGetHour(txtDeployDeviceId.Text));

                //@A186
                #region @A186
                setDeviceComm();
                // Command 1 carries the time as 7 bytes built by doTo7Byte. rtn is 0 on success,
                // as the branch below shows.
                rtn = lnkComm.doOnceCommandWrite(clDeviceInfo, 1, clDeviceDateTime.doTo7Byte(dtSet), 7, ref EntryNo);
                #endregion @A186

                if (rtn == 0)//正常
                {
                    //@A186
                    byte[] bData = new byte[16];
                    int EntryCount = 0;
                    // Reads the device clock back with the same command number into a 16-byte
                    // buffer, so the label shows the time the device actually holds and not the
                    // time that was sent.
                    rtn = lnkComm.doOnceCommandRead(clDeviceInfo, 1, ref bData, ref EntryCount, ref EntryNo);
                    if (rtn == 0)
                        lebTime.Text = String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", clDeviceDateTime.doToDateTime(bData));  //@002 add def
                    else
                        lebTime.Text = CommLibrary.CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_LanmeLor_030");//"設置錯誤";

                    textBox2.Text = lebTime.Text;//@F114 確認用
                }
                else//錯誤
                {
                    // The label shows "set err", and the error code is logged with the controller
                    // id and name before the communication-failure message box.
                    lebTime.Text = "set err";
                    textBox2.Text = lebTime.Text;//@F114 確認用

                    //@F156
                    string errorstr = txtDeployDeviceId.Text + "," + txtDeployDeviceName.Text + " SetDateTime error!error code :" + rtn.ToString() + " SetTime";
                    ErrList(errorstr);

                    MessageBox.Show(GetString("STR_WCLDevice_007"), GetString("STR_WCLDevice_017"));//"通信失敗"
                }
            }
            catch (Exception ex)
            {
                // Exceptions from setDeviceComm, for example an empty device number or no COM
                // selection, end up here and are logged and shown.
                ErrList(txtDeployDeviceId.Text + "," + txtDeployDeviceName.Text + " SetDateTime error!" + ex.Message + " SetTime");
                MessageBox.Show(ex.Message, GetString("STR_WCLDevice_017"));
            }
            // Runs after both the normal path and the catch, so the buttons are enabled again
            // whether or not the command worked.
            btnSetTime.Enabled = true;  tsbDataDownLoad.Enabled = true; tsbDataRead.Enabled = true;
        }
        #endregion

        #region 功能按鈕
        #region from WCL2811v2(Controls/ucClearDevice?)
        /// <summary>
        /// Copies the connection settings from the form into clDeviceInfo, and must run before each
        /// lnkComm call. In TCP mode it uses the IP and port text. In COM mode it uses the selected
        /// port and baud rate, and an empty selection makes SelectedItem null and the call throw.
        /// </summary>
        private void setDeviceComm()
        {
            if (rdbTCP.Checked)
            {
                clDeviceInfo.Address = txtIPAddress.Text;
                clDeviceInfo.AddressExt = txtIpPort.Text;
            }
            else
            {
                clDeviceInfo.Address = cbmCOM.SelectedItem.ToString();
                clDeviceInfo.AddressExt = cmbBaudRate.SelectedItem.ToString();
            }
            // Convert.ToInt16 throws when the device number field is empty, non-numeric or outside
            // the Int16 range.
            clDeviceInfo.Nodeid = Convert.ToInt16(txtDeployDevice_No.Text);
        }
        #endregion from WCL2881v2(Controls/ucClearDevice?)

        private void tsbDataDownLoad_Click(object sender, EventArgs e)
        {
            // Runs the save handler first and only then the download routine, so the download
            // starts after the form's current values have gone through saving.
            tsbSave_Click(sender, e);
            tsbDataDownloadV239();
        }
        #endregion
    }
}
