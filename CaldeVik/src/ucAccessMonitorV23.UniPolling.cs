/*
 * Polls one controller for card and event records and turns each record into a saved, displayed
 * event, and also handles two grid clicks and loads mail settings. GetUniPolling opens a channel
 * through lnkComm and repeatedly sends command 0x2204. It decodes each reply with obj510 into
 * clUniSwip records, then resolves device, door, person, card type, shift and event code through
 * database queries before passing them to clSaveEvent.doSave. The steps of one record share
 * instance fields such as cDate, EventCode, strInOut, DeviceName and ds. When a lookup finds no
 * row, those fields keep the previous record's values. EventList_DGV_CellContentClick writes the
 * COMPANYID value that the polling loop checks to drop disabled events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;


using MultiLanguage;

using CommLibrary;
using HAMSCommData;

using SyviDex;
using EvbeVex;
using BusinessObjectAccess;

using SDKLibrary;

using System.Runtime.InteropServices;
using WCLPatrol;
using System.Data.SqlClient;
using System.Net.Mail;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {        

        #region Frequently Use



        /// <summary>
        /// Only the editable check box in column 1 of a data row reacts. A header click arrives
        /// with RowIndex -1 and is ignored.
        /// </summary>
        void EventList_DGV_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1 || e.RowIndex < 0)
                return;

            EventList_DGV.Enabled = false;
            // Cell 2 holds NewEventCode_Id. EditedFormattedValue is read because during
            // CellContentClick the tick has not yet been committed to Value, so the edited value
            // is the new state.
            String fullData = EventList_DGV.Rows[e.RowIndex].Cells[2].Value.ToString();
            Boolean Is_Enabled = Boolean.Parse(EventList_DGV.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString());
            // One update covers every EventCode row that shares the NewEventCode_Id, so a single
            // tick enables or disables all raw codes mapped to it. "AD" is the enabled marker, the
            // same default that GetUniPolling assumes for unmapped codes.
            string sql = @"update EventCode set COMPANYID='{0}' where 1=1 And NewEventCode_Id='{1}'";
            if (Is_Enabled)
            {
                // Doubling quotes keeps the id inside the SQL literal. For example, O'K becomes
                // O''K.
                sql = string.Format(sql, "AD", fullData.Replace("'", "''"));
            }
            else
            {
                sql = string.Format(sql, "Disable", fullData.Replace("'", "''"));
            }

            EventList_DGV.Enabled = true;

            // GetUniPolling reads COMPANYID again for every record, so the new state applies to
            // records decoded after this update.
            int iRes = ConnectionData.AccessDB.ExecuteSql(sql);
        }

        #region  Smtp 

        /// <summary>
        /// Every mail field is reset first, so a ParamCode missing from group 17 leaves that field
        /// empty instead of keeping an earlier value. The parameter query runs before the try
        /// block, so only failures after it reach the message box.
        /// </summary>
        void loadMail()
        {
            string sqlstr = "select * from  Parameter  where ParamGroup='17'";
            DataSet dsParam = ConnectionData.AccessDB.Query(sqlstr);
            smtpserver = "";
            smtpport = "";
            loginid = "";
            loginpass = "";
            mailaddr = "";
            mailfrom = "";
            mailsubject = "";
            sSendTo = "";
            // The template holds {0} and {1} placeholders for a later String.Format and is not
            // filled here.
            mailbody = "您好:<br/>{0} : 產生{1}事件, 請進一步確認.<br/>           門禁管理系統 啟";

            try
            {
                if (dsParam.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsParam.Tables[0].Rows)
                    {
                        // Each row is tested against every known code. Unknown codes are ignored,
                        // and if a code appears twice, the later row wins.
                        if (dr["ParamCode"].ToString() == "SmtpServer") smtpserver = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "SmtpPort") smtpport = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "LoginID") loginid = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "LoginPass") loginpass = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "MailAddr") mailaddr = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "MailFrom") mailfrom = dr["ParamValue"].ToString();
                        if (dr["ParamCode"].ToString() == "Subject") mailsubject = dr["ParamValue"].ToString();
                    }
                }

                //取出需接收通知的人員
                sqlstr = "select * from  Users  where len(MailAddr)>0";
                // Only users with a non-empty MailAddr become recipients.
                DataSet dsUser = ConnectionData.AccessDB.Query(sqlstr);
                if (dsUser.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsUser.Tables[0].Rows)
                    {
                        // Each address gets a trailing comma, so two users give "a,b," and no
                        // users leave sSendTo empty.
                        sSendTo += dr["MailAddr"].ToString() + ",";
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the failure keep their values, and the error text is
                // appended to the message.
                MessageBox.Show("相關訊息設定有誤,請檢查!" + ex.Message);
            }
        }
        /// <summary>
        /// The check box column is read-only, so this handler flips the tick itself and mirrors the
        /// new state into _ActiveList and DeviceOnLine.
        /// </summary>
        void dgvReceiveGroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 勾選欄: 勾選 -> 加入 _ActiveList, DeviceOnLine='1'; 取消勾選 -> 移出, DeviceOnLine='0'
            if (e.ColumnIndex != 1 || e.RowIndex < 0)
                return;

            DataGridViewRow row = dgvReceiveGroup.Rows[e.RowIndex];
            string sDeployDevice_Id = row.Cells[0].Value.ToString();
            // Cell 1 was filled with a bool in DataBindNew, so the cast reads the current tick,
            // and the new state is its negation.
            bool bOnLine = !(bool)row.Cells[1].Value;
            row.Cells[1].Value = bOnLine;
            // Removing before the conditional add keeps this handler from adding a second copy of
            // the id. Remove does nothing when the id is absent.
            _ActiveList.Remove(sDeployDevice_Id);
            if (bOnLine)
                _ActiveList.Add(sDeployDevice_Id);
            // The statement uses positional ? markers, so the two parameters are passed in the
            // order they appear.
            new Operation().ExecuteNoQuery("update DeployDevice set DeviceOnLine=? where DeployDevice_Id=?",
                Operation.NewParameter("@DeviceOnLine", bOnLine ? "1" : "0"), Operation.NewParameter("@DeployDevice_Id", sDeployDevice_Id));
        }

        #endregion




        /// <summary>
        /// Runs a blocking loop until polling stops, a scheduled job becomes active, or a poll or
        /// decode fails. The final status is left in resultCode.
        /// </summary>
        public void GetUniPolling(string strDeviceType)
        {
            try
            {
                // Only the address "HID" gets the ":HTA-500" suffix, giving "HID:HTA-500". The
                // port is passed as a string, and handle is filled through ref.
                lnkComm.doOpenChannel(address + (address == "HID" ? ":HTA-500" : ""), port.ToString(), ref handle);

                // clDeviceInfo carries the address, port, node id and channel handle for every
                // doUniCommnad call in the loop.
                clDeviceInfo.Address = address;
                clDeviceInfo.AddressExt = port.ToString();
                clDeviceInfo.Nodeid = RAC2000Id;
                clDeviceInfo.CommHandle = handle;
                if (clHamsDebug.pDebugMonitor == DebugTag.Show)
                {
                    clHamsDebug.doOutConsole(clGetMethodName.GetType().Name.ToString() + "." + clGetMethodName.GetCurrentMethod() + " Start " + strDeviceType, DebugMode.InfoS);
                }
                // recbuff is zeroed once here and reused by every poll without being cleared
                // again.
                byte[] recbuff = new byte[2048];
                CommMsg.FillMemory(recbuff, recbuff.Length, (byte)0);
                int RepLen = 0;
                // comport starts at -1 and is read after the call, so resultCode only returns to 0
                // when the call reports comport 0.
                int comport = -1;


                clDeviceInfo.Nodeid = RAC2000Id;
                List<clPubEvent> lstEvent = new List<clPubEvent>();

                // Each pass sets resultCode to -1 and restores 0 only after a successful command.
                // A failed command, an empty read (1010) or a decode exception therefore ends the
                // loop on the next check.
                while ((resultCode == 0) & (startPolling == true))
                {
                    // An active scheduled job takes priority and stops polling at once.
                    if (bIsSchedulActive)
                    {
                        break;
                    }
                    if (!startPolling)
                    {
                        break;
                    }

                    // The lambda trims the three bound display tables. dt and dt2 are cleared once
                    // they reach six rows. dt1 keeps only its last row once it exceeds six: with
                    // seven rows, i runs from 5 down to 0, leaving the former row 6. irowdt2 is
                    // then set to 1 to match that single row.
                    OnUIThread(() => {
                    if (dt.Rows.Count > 5)
                    {                        
                        irowdt1 = 0;
                        dt.Rows.Clear();
                    }
                    if (dt1.Rows.Count > 6)
                    {
                        for (int i = dt1.Rows.Count - 2; i >= 0; i--)
                            dt1.Rows.RemoveAt(i);
                        irowdt2 = 1;
                    }
                    if (dt2.Rows.Count > 5)
                    {
                        irowdt3 = 0;
                        dt2.Rows.Clear();
                    }
                    });
                    resultCode = -1;
                    lstEvent.Clear();
                    for (int i = 0; i < dataBuffer.Length; i++)
                    {
                        dataBuffer[i] = 0x00;
                    }
                    byte[] sendbuff = new byte[10];
                    // Only the first byte is sent (length 1). It carries the record count from the
                    // previous read, cast to byte, so 50 is sent as 50 and 256 would wrap to 0.
                    // Failures reset that count to 0.
                    sendbuff[0] = (byte)prevRecordEL;
                    int res = lnkComm.doUniCommnad(clDeviceInfo, (UniCommandList.Cmd)0x2204, sendbuff, 1, recbuff, ref RepLen, ref comport);
                    if ((res == 0) & (comport == 0)) resultCode = 0;


                    // Records are still decoded when res is 0 but comport is not, although
                    // resultCode then stays -1 and the loop ends after this pass.
                    if (res == 0)
                    {
                        try
                        {
                            if (clHamsDebug.pDebugMonitor == DebugTag.Show)
                            {
                                clHamsDebug.doOutConsole("decode.doDecode" + lstEvent.Count.ToString(), DebugMode.InfoS);
                            }
                            
                            clUniSwip[] clSwipData = new clUniSwip[50];
                            obj510.doREADTRANS2204(recbuff, ref clSwipData, ref comport);
                            // The length of the decoded array becomes the count sent with the next
                            // poll.
                            prevRecordEL = clSwipData.Length;
                            if (clSwipData.Length > 0)
                            {
                                foreach (clUniSwip data in clSwipData)
                                {
                                    // The escaped slashes stay literal whatever the culture's date
                                    // separator, giving "yyyy/MM/dd HH:mm:ss". The first ten
                                    // characters are later used as the date alone.
                                    cDate = String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", data.Swipdate);
                                    cDeviceID = data.Nodeno;
                                    EventCode = data.Cardevent;
                                    StatusCode = data.Eventcode;
                                    cReaderID = "1";
                                  
                                    // The device type of the polled DeployDevice_Id is looked up
                                    // in dst.Tables[0] and decides both how the direction is
                                    // resolved and which child device row is used.
                                    string opendoortype = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "DeviceType_ID", DeployDevice_Id);
                                    string EventNodeno = "1";
                                    // Matches HAC-4200N exactly, or any type containing HAC-2100.
                                    if (opendoortype == "HAC-4200N" 
                                        || opendoortype.Contains("HAC-2100"))
                                    {
                                        EventNodeno = data.Eventnodeno;
                                        // Even node numbers 2, 4, 6 and 8 fold to the odd number
                                        // below them, so both readers of a door find the same
                                        // child row. For example, "4" becomes "3". Other values
                                        // pass unchanged.
                                        switch (EventNodeno)
                                        {
                                            case "2":
                                                EventNodeno = "1";
                                                break;
                                            case "4":
                                                EventNodeno = "3";
                                                break;
                                            case "6":
                                                EventNodeno = "5";
                                                break;
                                            case "8":
                                                EventNodeno = "7";
                                                break;
                                        }
                                        // Convert.ToInt32 throws on a non-numeric node, which
                                        // reaches the decode catch and ends polling.
                                        strSql = "SELECT * FROM DeployDevice where Dep_DeployDevice_ID='" + DeployDevice_Id + "' and DeployDevice_No=" + Convert.ToInt32(EventNodeno).ToString();
                                        DataSet dd = ConnectionData.AccessDB.Query(strSql);
                                        if (dd.Tables[0].Rows.Count > 0)
                                        {
                                            // The unfolded node number picks the column. "3" finds
                                            // "3," and reads R0INOUT, while "4" and "0" are not in
                                            // the list and read R1INOUT. Without a child row,
                                            // strInOut keeps the previous record's value.
                                            if ("1,3,5,7,".IndexOf(data.Eventnodeno + ",") > -1)
                                            {
                                                strInOut = dd.Tables[0].Rows[0]["R0INOUT"].ToString();
                                            }
                                            else
                                            {
                                                strInOut = dd.Tables[0].Rows[0]["R1INOUT"].ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other devices read the parent row with the opposite
                                        // parity: an even node gives R0INOUT and an odd node gives
                                        // R1INOUT. A negative odd node gives -1 from %, matches
                                        // neither test, and keeps the previous strInOut.
                                        if ((Convert.ToInt32(data.Eventnodeno) % 2) == 0)
                                        {
                                            strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                        }
                                        if ((Convert.ToInt32(data.Eventnodeno) % 2) == 1)
                                        {
                                            strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                        }
                                    }

                                    cCard = data.Cardno;
                                    string EventDeviceNo = data.Eventnodeno;
                                   
                                    #region column Eventnodeno
                                    // Applies only to event type "01", after the direction was
                                    // already resolved from the raw node. Node 0 uses the
                                    // controller's node id, while node n becomes (n-1)*2+1, so
                                    // 1→1, 2→3, 3→5. The rewritten value is also what the
                                    // door-name checks below see.
                                    if (data.Eventtype == "01")
                                    {
                                        if (Convert.ToInt16(data.Eventnodeno) == 0) //門磁
                                        {
                                            EventDeviceNo = clDeviceInfo.Nodeid.ToString();
                                        }
                                        else
                                        {
                                            data.Eventnodeno = ((Convert.ToInt16(data.Eventnodeno) - 1) * 2 + 1).ToString();
                                            EventDeviceNo = data.Eventnodeno;
                                        }
                                    }
                                    #endregion

                                    string hac4200 = "";
                                    if (opendoortype == "HAC-4200N" 
                                        | opendoortype.Contains("HAC-2100"))
                                        hac4200 = "where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + Convert.ToInt32(EventDeviceNo).ToString();
                                    else
                                        hac4200 = "where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=1";

                                    // Self-join: b is the polled device matched by IP and id, and
                                    // a is the child row whose parent is b, which supplies both
                                    // the child's and the parent's names.
                                    strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID ," +
                                        " b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ," +
                                        "  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b " + hac4200);
                                    // ds is a shared field that is overwritten by the door query
                                    // and then by the person query. The employee rows from the
                                    // person query are what doSave and the patrol check receive.
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    // With no matching row, DeviceID, DeviceName and the other
                                    // device fields keep the previous record's values.
                                    if (ds.Tables[0].Rows.Count != 0)
                                    {
                                        DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                        DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                        DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                        Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                        Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        string doorid = ds.Tables[0].Rows[0]["DoorID"].ToString();

                                        strSql = string.Format("select doorname from door where 1=1 and DoorID='{0}' ", doorid);
                                        ds = ConnectionData.AccessDB.Query(strSql);

                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();

                                            // A positive node shows the door name as the device
                                            // name, while node 0 shows the parent device's name
                                            // for both device and door.
                                            if (Convert.ToInt16(data.Eventnodeno) > 0)
                                            {
                                                DeviceName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                            }
                                            if (Convert.ToInt16(data.Eventnodeno) == 0)
                                            {
                                                DeviceName = Device1Name;
                                                DoorName = Device1Name;
                                            }

                                        }
                                        else
                                            DoorName = "";
                                    }


                                    clHamsDebug.doOutConsole("查詢人名", DebugMode.InfoS);
                                    datetime = cDate;
                                    string cCurDate = cDate.Substring(0, 10).ToString();

                                    strSql = "SELECT a.Emp_Photo,a.emp_No, a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode, a.IsDelete\r\n" +
                                          "FROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code\r\n" +
                                         "WHERE (((a.[emp_id]) In (select emp_Id from Card_Emp where  IsDelete='1' and len(emp_Id)>0 and card_id='{0}')) AND ((a.IsDelete)='1'));";

                                    if (cCard == null)
                                    {
                                        cCard = "";
                                    }

                                    // Quotes are stripped here rather than doubled, so A'B is
                                    // searched as AB.
                                    if (cCard.IndexOf("'") >= 0)
                                        strSql = string.Format(strSql, cCard.Replace("'", ""));
                                    else
                                        strSql = string.Format(strSql, (cCard.Length > 0 ? cCard : "x_x"));   //在訪客通行時,查詢不到person會errr
                                    
                                    clHamsDebug.doOutConsole("SQL-" + strSql, DebugMode.InfoS);

                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    string cardtypes = "";
                                    string cardGroup = "";
                                    // For event type "01", the raw Eventcode replaces Cardevent as
                                    // the code that is looked up.
                                    if (data.Eventtype != null && data.Eventtype.Equals("01"))
                                    {
                                        this.EventCode = StatusCode;
                                    }
                                    if (cCard != null && cCard.Length > 0)
                                    {
                                        try
                                        {
                                            clHamsDebug.doOutConsole("查詢卡別" + "SELECT card_type FROM card WHERE card_id='" + cCard + "'", DebugMode.InfoS);
                                            // Card type and card group are read separately. A
                                            // failed type lookup is logged and leaves cardtypes
                                            // empty, while a failed group lookup is ignored.
                                            cardtypes = (string)ConnectionData.AccessDB.GetSingle("SELECT card_type FROM card WHERE card_id='" + cCard.Replace("'", "''") + "'");
                                            try
                                            {
                                                Object objcardGroup = ConnectionData.AccessDB.GetSingle("SELECT cardGroup FROM card WHERE card_id='" + cCard.Replace("'", "''") + "'");
                                                if (objcardGroup != null)
                                                    cardGroup = objcardGroup.ToString();
                                                else
                                                    cardGroup = "";
                                            }
                                            catch { }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (bisLogJob)
                                            {
                                                AppendTxtLog("Debug-->" + strSql + "--" + ex.Message);
                                            }
                                            clHamsDebug.doOutConsole(strSql + "--" + ex.Message, DebugMode.InfoS);
                                        }
                                    }

                                    string shift = string.Empty;
                                    // Only event type "00" carries a shift code. Every other type
                                    // sets strShift to empty.
                                    if (data.Eventtype != null && data.Eventtype.Equals("00"))
                                    {
                                        shift = data.Shiftcode;
                                        strShift = shift;
                                    }
                                    else { strShift = shift; }

                                    try
                                    {
                                        // The shift is stored one lower as two hex digits unless
                                        // it is "99": "11" becomes "0A" and "0" is clamped to
                                        // "00". An empty shift throws, is caught, and leaves
                                        // strShift empty.
                                        int intshift = Convert.ToInt16(shift) - 1;
                                        if (intshift < 0) intshift = 0;
                                        if (shift != "99") strShift = intshift.ToString("X2");
                                    }
                                    catch { }

                                    // Eight-character codes are masked to match the generic rows
                                    // in EventCode. "0206AB12" becomes "0206XX12", and "0412ABCD"
                                    // becomes "0412XXXX". The later checks run on the result of
                                    // the first block. "0102AB12" becomes "010212XX". The last
                                    // check uses Contains rather than a prefix, so "AB0101CD"
                                    // becomes "AB01XXCD".
                                    if (EventCode.Length.Equals(8) &&
                                        (EventCode.IndexOf("0206").Equals(0) || EventCode.IndexOf("0403").Equals(0)))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + "XX" + EventCode.Substring(6, 2);
                                    }
                                    else if (EventCode.Length.Equals(8) &&
                                        (EventCode.IndexOf("04").Equals(0) || EventCode.IndexOf("02").Equals(0) || EventCode.IndexOf("012A").Equals(0)))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + "XXXX";
                                    }
                                    if (EventCode.Length.Equals(8) && EventCode.IndexOf("0102").Equals(0))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + EventCode.Substring(6, 2) + "XX";
                                    }
                                    if (EventCode.Length.Equals(8) && EventCode.Contains("0101"))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + "XX" + EventCode.Substring(6, 2);
                                    }

                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='UNI' and EventCode_Id='" + EventCode.Replace("'", "''") + "'");
                                    // An unmapped code stays enabled and is saved with empty name,
                                    // level and new-code fields.
                                    string COMPANYID = "AD";
                                    DataSet d3 = ConnectionData.AccessDB.Query(strSql);
                                    if (d3.Tables[0].Rows.Count > 0)
                                    {
                                        EventCode_Name = d3.Tables[0].Rows[0]["EventCode_Name"].ToString().Trim();
                                        EventCode_Level = d3.Tables[0].Rows[0]["EventCode_Level"].ToString().Trim();
                                        NewEventCode_Id = d3.Tables[0].Rows[0]["NewEventCode_Id"].ToString().Trim();
                                        NewEventCode_Name = d3.Tables[0].Rows[0]["NewEventCode_Name"].ToString().Trim();
                                        NewEventCode_Type = d3.Tables[0].Rows[0]["NewEventCode_Type"].ToString().Trim();
                                        COMPANYID = d3.Tables[0].Rows[0]["COMPANYID"].ToString().Trim();
                                    }
                                    else
                                    {
                                        EventCode_Name = "";
                                        EventCode_Level = "";
                                        NewEventCode_Id = "";
                                        NewEventCode_Name = "";
                                        NewEventCode_Type = "";
                                    }

                                    try
                                    {
                                        if (clHamsDebug.pDebugMonitor == DebugTag.Show)
                                        {
                                            clHamsDebug.doOutConsole("Start 查詢事件名、事件級別", DebugMode.InfoS);
                                        }

                                        // A disabled event type is logged and skipped with
                                        // continue, so nothing is saved or refreshed for that
                                        // record.
                                        if (COMPANYID == "Disable")
                                        {
                                            if (clHamsDebug.pDebugMonitor == DebugTag.Show)
                                            {
                                                clHamsDebug.doOutConsole("排除事件-" + EventCode, DebugMode.InfoS);
                                            }
                                            AppendTxtLog(string.Format("Netpool Remove Record By SQL:{0}", strSql));
                                            continue;
                                        }
                                    }
                                    catch (Exception er4)
                                    {
                                        clHamsDebug.doOutConsole("查詢事件Exception-" + er4.Message, DebugMode.InfoS);
                                        AppendTxtLog(string.Format("{0}:{1}", "In-Polling-info_1", er4.Message.ToString()));
                                    }                                                                      

                                    clSaveEvent sev = new clSaveEvent();
                                    sev.opcctv = opcctv;
                                    sev.bCCTV = bCCTV;

                                    string sShiftDec = strShift;
                                    if (strShift != null && string.Empty != strShift && strShift != "99")
                                    {
                                        // The hex shift is turned back to decimal for saving, so
                                        // shift "11" ends up as "10" via "0A". A value of "99" or
                                        // an empty value passes unchanged.
                                        sShiftDec = Convert.ToInt32(strShift, 16).ToString();
                                    }
                                    clHamsDebug.doOutConsole("EventCode-" + EventCode, DebugMode.InfoS);
                                    sev.doSave(ds, EventCode_Level,
                                        data.Swipdate.ToString("HH:mm:ss"),
                                        EventCode_Name, EventCode, cCard, DoorName,
                                        DeviceID, DeviceName, DeviceType,
                                        Device1ID, Device1Name, cCurDate, cReaderID.ToString(), sShiftDec, strInOut, cardtypes, shift, NewEventCode_Id, NewEventCode_Name, NewEventCode_Type, cardGroup, "");
                                    // A card of type "4" that resolves to an employee is also sent
                                    // to the patrol watch.
                                    if (cardtypes == "4" && ds.Tables[0].Rows.Count > 0)
                                    {
                                        classPatrolMonitor pmpatrol
                                            = new classPatrolMonitor(ds.Tables[0].Rows[0]["emp_ID"].ToString(), cCard, ds.Tables[0].Rows[0]["Emp_CName"].ToString(),
                                            cDate, DeviceID);
                                        ucPatrol.AddPollingData(pmpatrol);
                                    }

                                    // The display is refreshed after every saved record, not once
                                    // per batch.
                                    doRefreshScreen(strDeviceType);
                                }
                            }
                            else
                            {
                                // An empty read sets 1010, which ends the loop.
                                resultCode = 1010;
                            }

                        }
                        catch (Exception ex)
                        {
                            AppendTxtLog("Polling Decode Fail..." + DateTime.Now.ToString() + ", RAC-510/HAC-510, Error Code:" + ex.Message);
                            // Clearing the count means the next run of this method starts by
                            // sending 0 in its first poll.
                            prevRecordEL = 0;
                            resultCode = -1;
                        }
                    }
                    else
                    {
                        // A failed command leaves resultCode at -1, so the loop ends after
                        // clearing the count.
                        prevRecordEL = 0;
                    }
                }
                // The channel is closed only after the loop exits normally, and its return value
                // becomes the final resultCode.
                resultCode = lnkComm.doCloseChannel(handle);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
