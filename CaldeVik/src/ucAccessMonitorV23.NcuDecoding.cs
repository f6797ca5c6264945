/*
 * Decodes event records polled from an NCU controller and stores them. _SendNCU_OnCallbackDecode
 * receives the reply buffer and its return code, records the per-type record count in
 * baDecodeGetCount, and passes the buffer to DecodePollingData_NCU, which parses each binary
 * record into one tab-separated text line. The callback then splits each line back into fields and
 * looks up event names, door, devices, employee and card data in the access database. It may send
 * a mail, then saves the event through clSaveEvent and refreshes the screen.
 * _SendNCU.IsDecodeCheckOK ends true only when the decoded count matches the reply's count and
 * every line is handled without an exception; RefreshStatus updates matching device rows in the
 * grid under a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using CommLibrary;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using MultiLanguage;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, so "O'Neil"
        /// becomes "O''Neil"; null stays null. The quoted values in the queries below go through
        /// it, except the card id in the employee query, which has its quotes removed instead.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Handles one polling reply. PType is a DecodePollType index into baDecodeGetCount and is
        /// also passed to the decoder as its layout selector; cReceiveData is the raw reply. The
        /// return code comes from _SendNCU.ReturnCode, not from the arguments.
        /// </summary>
        private void _SendNCU_OnCallbackDecode(int PType, int reclen, byte[] cReceiveData)
        {
            // Starts as false so every early return below leaves the reply marked as not decoded;
            // only the end of a full pass with no exception sets it true.
            _SendNCU.IsDecodeCheckOK = false;

            int pollingtype = 1;
            int ret = _SendNCU.ReturnCode;

            // A return code of -1000 clears the stored count for this poll type; any other code
            // but 1 also returns without decoding.
            if (ret == -1000)
            {
                _SendNCU.IsDecodeCheckOK = false;

                baDecodeGetCount[PType] = 0;
                // When the I2 poll gets this code and the E2 count is also zero, isforNCUPolling
                // is cleared; an E2 reply never clears the flag in this branch.
                if (PType == (int)DecodePollType.SendPollingI2)
                {
                    if (baDecodeGetCount[(int)DecodePollType.SendPollingE2] +
                      baDecodeGetCount[(int)DecodePollType.SendPollingI2] == 0)
                    {
                        isforNCUPolling = false;
                    }
                }

                return;
            }
            else if (ret != 1)
            {
                _SendNCU.IsDecodeCheckOK = false;
                return;
            }

            byte[] PollingBuffer = cReceiveData;
            //判斷數據是否正常收取
            if (PollingBuffer != null && PollingBuffer.Length >= 0)
            {
                List<string> OutSideSendData = new List<string>();//放置外面要送出的資料
                // Bytes 0 and 1 hold the record count, low byte first, read the same way as in
                // the decoder.
                int nodenum = (PollingBuffer[1] << 8) + PollingBuffer[0];

                // Example: bytes 0x05 0x01 give 0x0105 = 261 records. The count is stored per type
                // before any decoding, so it reflects the reply even when decoding later fails.
                baDecodeGetCount[PType] = nodenum;
                // After an I2 reply, polling is flagged off when neither queue reports records or
                // when startPolling is false.
                if (PType == (int)DecodePollType.SendPollingI2)
                {
                    int sum = baDecodeGetCount[(int)DecodePollType.SendPollingE2] +
                       baDecodeGetCount[(int)DecodePollType.SendPollingI2];
                    if (sum == 0)
                        isforNCUPolling = false;
                    if (!startPolling)
                        isforNCUPolling = false;
                }

                // A reply reporting zero records does no decoding and leaves IsDecodeCheckOK
                // false.
                if (nodenum > 0)
                {
                    int nodecount = 0;
                    string sDecodeTrace = string.Empty;

                    try
                    {
                        // OutSideSendData starts empty, so the decoder's return value, the list
                        // count, can be compared directly with the count read from bytes 0 and 1.
                        nodecount = DecodePollingData_NCU("", pollingtype, "RAC2400N", _SendNCU.iParamCardLen,
                                                                   PollingBuffer, OutSideSendData, address, PType, null);

                        // Any mismatch drops the whole reply: no record from it is saved.
                        if (nodecount != nodenum)
                        {
                            _SendNCU.IsDecodeCheckOK = false;
                            CommMsg.MyConsolewrite("DecodeNcu", string.Format("解碼筆數：{0},回應資料筆數:{1} ,不吻合", nodecount, nodenum));
                            return;
                        }

                        CommMsg.MyConsolewrite("DecodeNcu", string.Format("解碼筆數：{0}", nodecount));

                        foreach (string value in OutSideSendData)
                        {
                            // sDecodeTrace collects a letter at each stage. If a record throws, ERR4
                            // shows the raw line and how far it got.
                            sDecodeTrace = value + "\n";

                            clSaveEvent clsaveevent = new clSaveEvent();

                            // Fields of each line as the decoder builds them: 0 the type code
                            // joined to the model text, 1 device id (empty here), 2 IP, 3 reader
                            // id as four hex digits, 4 time as yyyyMMddHHmmss, 5 event code as
                            // four hex digits, 6 card number for E2 or the eight-digit register
                            // code for I2, and for E2 a field 7 with the in/out byte.
                            string[] sTempSaveData = value.Split(new char[] { '\t' });
                            //保存日期
                            string cEventDate = "";
                            string card_type = "";
                            string cCompany = "";
                            string cGroup = "";

                            //產生刷卡事件EventCode
                            this.EventCode = sTempSaveData[5] + "0000";

                            if (PType == (int)(DecodePollType.SendPollingI2))
                            {
                                EventCode = sTempSaveData[6];
                            }

                            string EventCodeBase = EventCode;
                            sDecodeTrace += "a";

                            // Codes starting with one of these three prefixes are looked up by
                            // prefix alone: "03030A00" is searched as "03030000".
                            if (this.EventCode.IndexOf("0303") == 0 ||
                                this.EventCode.IndexOf("0302") == 0 ||
                                this.EventCode.IndexOf("031D") == 0)
                            {
                                EventCodeBase = EventCode.Substring(0, 4) + "0000";
                            }

                            //過濾Hub即時通知訊息
                            if (EventCode.IndexOf("001F") < 0)
                            {
                                // Name, level and the new-code fields come from the first matching
                                // NCU row. They are instance fields, so they feed the mail text
                                // and the save call below.
                                strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='NCU' and EventCode_Id='" +
                                                        SqlText(EventCodeBase) + "'");

                                ds.Clear();
                                ds = ConnectionData.AccessDB.Query(strSql);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    this.EventCode_Name = ds.Tables[0].Rows[0]["EventCode_Name"].ToString().Trim();
                                    this.EventCode_Level = ds.Tables[0].Rows[0]["EventCode_Level"].ToString().Trim();
                                    this.NewEventCode_Id = ds.Tables[0].Rows[0]["NewEventCode_Id"].ToString().Trim();
                                    this.NewEventCode_Name = ds.Tables[0].Rows[0]["NewEventCode_Name"].ToString().Trim();
                                    this.NewEventCode_Type = ds.Tables[0].Rows[0]["NewEventCode_Type"].ToString().Trim();

                                    // For I2 codes, characters 4 and 5 are read as a hex number
                                    // and, when 0 to 31, appended to both names: "03030A00" adds
                                    // ", ID:10". A parse failure is ignored and the names stay as
                                    // found.
                                    if (PType == (int)(DecodePollType.SendPollingI2))
                                    {
                                        int ncuid = -1;
                                        try
                                        { //get ncu id
                                            ncuid = Convert.ToInt32(EventCode.Substring(4, 2), 16);

                                            if (ncuid >= 0 && ncuid <= 31)
                                            {
                                                this.EventCode_Name += ", ID:" + ncuid.ToString("00");
                                                this.NewEventCode_Name += ", ID:" + ncuid.ToString("00");
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                else
                                {
                                    // With no matching row the names are blanked, so values from
                                    // the previous line do not carry into this one.
                                    this.EventCode_Name = "";
                                    this.EventCode_Level = "";
                                    this.NewEventCode_Id = "";
                                    this.NewEventCode_Name = "";
                                    this.NewEventCode_Type = "";
                                }

                                sDecodeTrace += "b";

                                // Time text "20090403160023" gives cEventDate "2009/04/03",
                                // datetime "2009/04/03 16:00:23" and cDate "16:00:23". A field
                                // shorter than 14 characters throws, which ends the loop through
                                // the outer catch.
                                cEventDate = sTempSaveData[4].Substring(0, 4) + "/" + sTempSaveData[4].Substring(4, 2) + "/" + sTempSaveData[4].Substring(6, 2);//2009/04/03
                                datetime = sTempSaveData[4].Substring(0, 4) + "/" + sTempSaveData[4].Substring(4, 2) + "/"
                                                      + sTempSaveData[4].Substring(6, 2) + " " + sTempSaveData[4].Substring(8, 2)
                                                      + ":" + sTempSaveData[4].Substring(10, 2) + ":" + sTempSaveData[4].Substring(12, 2);

                                this.cDate = sTempSaveData[4].Substring(8, 2) + ":" + sTempSaveData[4].Substring(10, 2) + ":" + sTempSaveData[4].Substring(12, 2);//16:00:23
                                // NUL characters are stripped from the card text before it is used
                                // in queries and saved.
                                this.cCard = sTempSaveData[6].Replace("\0", "");

                                sDecodeTrace += "c";

                                // The hex reader id is kept as decimal text: "0011" becomes "17".
                                // That text goes unquoted into the queries below as a number and
                                // drives the in/out choice.
                                cReaderID = Convert.ToInt32((sTempSaveData[3] == "FFFF") ? "999" : sTempSaveData[3], 16).ToString();
                                // The door is first looked up by the child device numbered
                                // cReaderID under this control's deployed device; when none is
                                // found, the device numbered RAC2000Id is tried, and failing that
                                // DoorName is blank.
                                strSql = "select doorname from door where door_id in (  select door_id from DeployDevice where Dep_DeployDevice_Id ='" + SqlText(DeployDevice_Id) + "' ";

                                if (cReaderID == "999")
                                {
                                    strSql += ")";
                                }
                                else
                                {
                                    strSql = strSql + "  and  DeployDevice_NO=" + cReaderID + ")";
                                }

                                ds = ConnectionData.AccessDB.Query(strSql);
                                if (ds.Tables[0].Rows.Count > 0)
                                    DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                else
                                {
                                    strSql = "select doorname from door where door_id in (  select door_id from DeployDevice where Dep_DeployDevice_Id ='" + SqlText(DeployDevice_Id) + "' ";
                                    strSql = strSql + "  and  DeployDevice_NO=" + RAC2000Id.ToString() + ")";
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                    }
                                    else { DoorName = ""; }
                                }

                                //判斷是否為NCU事件；如果是，讀卡機為FFFF
                                if (sTempSaveData[3] == "FFFF")
                                {
                                    DeviceID = this.DeployDevice_Id;
                                    DeviceName = this.DeployDevice_Name;
                                    DeviceType = this.DeployDevice_Type;
                                    Device1ID = this.DeployDevice_Id;
                                    Device1Name = this.DeployDevice_Name;
                                    DoorName = "";
                                }
                                else
                                {
                                    // Joins the child device with this reader number (a) to the
                                    // parent device (b) matched by both IP address and device id.
                                    // If no row matches, the device fields and DoorName keep the
                                    // values they already held.
                                    strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName," +
                                                          "a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name," +
                                                          "b.DeviceType_Id as Device1Type from DeployDevice a ,  " +
                                                          "( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + SqlText(address) +
                                                          "' and DeployDevice_Id='" + SqlText(DeployDevice_Id) + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + cReaderID);
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    if (ds.Tables[0].Rows.Count != 0)
                                    {
                                        DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                        DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                        DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                        Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                        Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();

                                        // The door is looked up again by the child device's door
                                        // id, and this result replaces the name found earlier.
                                        string doorid = ds.Tables[0].Rows[0]["DoorID"].ToString();
                                        strSql = string.Format("select doorname from door where 1=1 and DoorID='{0}' ", SqlText(doorid));
                                        ds = ConnectionData.AccessDB.Query(strSql);
                                        if (ds.Tables[0].Rows.Count > 0)
                                            DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                        else DoorName = "";
                                    }
                                }

                                /**********取出人員基本資料Begin***********/

                                strSql = "SELECT a.Emp_Photo,a.emp_No, a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode, a.IsDelete\r\n" +
                                         "FROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code\r\n" +
                                         "WHERE (((a.[emp_id]) In (select emp_Id from Card_Emp where  IsDelete='1' and len(emp_Id)>0 and card_id='{0}')) AND ((a.IsDelete)='1'));";

                                // The card id goes into the employee query with quotes removed
                                // rather than doubled. Only rows with IsDelete '1' in both the
                                // card link and the employee are returned, and this DataSet is the
                                // one handed to doSave.
                                if (cCard.IndexOf("'") >= 0)
                                {
                                    strSql = string.Format(strSql, cCard.Replace("'", ""));
                                }
                                else
                                {
                                    strSql = string.Format(strSql, cCard);
                                }
                                clHamsDebug.doOutConsole("SQL-" + strSql, CommLibrary.DebugTag.AccessMonitorV23);
                                ds = ConnectionData.AccessDB.Query(strSql);
                                //加卡別

                                card_type = "";
                                // Card type and group are read only for a non-empty card. A
                                // failure reading the group is ignored; a failure reading the type
                                // is logged and skips the group read, leaving cGroup empty.
                                if (cCard.Length > 0)
                                {
                                    try
                                    {
                                        clHamsDebug.doOutConsole("查詢卡別" + "SELECT card_type FROM card WHERE card_id='" + cCard + "'",
                                                                  CommLibrary.DebugTag.AccessMonitorV23);

                                        card_type = (string)ConnectionData.AccessDB.GetSingle(@"SELECT card_type FROM card WHERE card_id='" + SqlText(cCard) + "'");

                                        try
                                        {
                                            Object objcardGroup = ConnectionData.AccessDB.GetSingle(@"SELECT cardGroup FROM card WHERE card_id='" + SqlText(cCard) + "'");

                                            if (objcardGroup != null)
                                                cGroup = objcardGroup.ToString();
                                            else
                                                cGroup = "";
                                        }
                                        catch { }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (bisLogJob)
                                        {
                                            AppendTxtLog("Debug-->" + strSql + "--" + ex.Message);
                                        }
                                        clHamsDebug.doOutConsole(strSql + "--" + ex.Message, DebugTag.AccessMonitorV23);
                                        CommMsg.MyConsolewrite("DecodeNcu", "Err2:" + strSql + "--" + ex.Message);
                                    }
                                }

                                /**********取出人員基本資料End***********/

                                try//非法卡發送信件
                                {
                                    clHamsDebug.doOutConsole("非法卡發送信件0014,003E,", CommLibrary.DebugTag.AccessMonitorV23);

                                    string RetMessage = "";
                                    // This fallback list is used only when no eventcode row has
                                    // IsMail=1. Otherwise it is rebuilt from those rows'
                                    // NewEventCode_Id values, each followed by a comma, such as
                                    // "0014,003E,".
                                    string retEmailCodeId = "0014,003E,"; //寫死
                                    strSql = "SELECT * FROM eventcode WHERE IsMail=1 ";

                                    DataSet dsc = ConnectionData.AccessDB.Query(strSql);

                                    if (dsc.Tables[0].Rows.Count > 0)
                                    {
                                        retEmailCodeId = "";
                                        foreach (DataRow dr in dsc.Tables[0].Rows)
                                        {
                                            retEmailCodeId = retEmailCodeId + dr["NewEventCode_Id"].ToString().Trim() + ",";
                                        }
                                    }

                                    // The comma appended to the id marks where the id ends in the
                                    // list. A mail goes out only when this event's NewEventCode_Id
                                    // is non-empty and found; the body takes the door name and
                                    // event name, with {CRLF} turned into <br/>.
                                    if (!string.IsNullOrEmpty(this.NewEventCode_Id) && retEmailCodeId.IndexOf(this.NewEventCode_Id + ",") >= 0)
                                    {
                                        try
                                        {
                                            mailbody = CommMsg.GetTextSTRINGS("STR_ucAccessMonitor_mailbody");
                                            mailbody = mailbody.Replace("{CRLF}", "<br/>");

                                            mailbody = string.Format(mailbody, this.DoorName, this.EventCode_Name);

                                            // The send result is only written to the text log, and
                                            // any exception in the mail step is swallowed so the
                                            // event is still saved.
                                            bool bRet = clSendMail.SendMailMessageEx(mailaddr, loginpass, loginid, smtpserver, Convert.ToInt16(smtpport), mailfrom,
                                                                               sSendTo, "", "", mailsubject, mailbody, ref RetMessage);

                                            if (bRet)
                                            {
                                                AppendTxtLog(string.Format("寄送{0}:{1}成功!", sSendTo, DateTime.Now.ToString()));
                                            }
                                            else
                                            {
                                                AppendTxtLog(string.Format("寄送{0}:{1}失敗!", sSendTo, DateTime.Now.ToString()));
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                catch
                                {
                                }

                                // Reader numbers below 16 set strInOut to "0" and the rest to "1":
                                // "000F" gives 15 and "0", "0011" gives 17 and "1". strInOut is a
                                // member, so its value goes into the save call.
                                if (cReaderID != "FFFF")
                                {
                                    if (System.Convert.ToInt16(cReaderID) < 16)
                                    {
                                        strInOut = "0";
                                    }
                                    else
                                    {
                                        strInOut = "1";
                                    }
                                }

                                sDecodeTrace += "e";
                                // Saves the event from the instance fields set above, with the
                                // employee DataSet; strShift is passed as the control holds it,
                                // and cCompany is empty here.
                                clsaveevent.doSave(ds, this.EventCode_Level, this.cDate,
                                                    this.EventCode_Name, this.EventCode, this.cCard, this.DoorName, this.DeviceID,
                                                    this.DeviceName, this.DeviceType, this.Device1ID, this.Device1Name, cEventDate,
                                                        cReaderID, strShift, strInOut, card_type, cCompany,//加卡別
                                                        NewEventCode_Id, NewEventCode_Name, NewEventCode_Type, cGroup, ""); //加上原始事件編號，原始事件名稱，原始事件分類

                                sDecodeTrace += "f";
                                // The screen is refreshed once for each saved line.
                                doRefreshScreen("RAC2400N-16");
                            }
                        }

                        // Reached only when every line was handled without an exception.
                        _SendNCU.IsDecodeCheckOK = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the remaining lines, but lines already saved stay
                        // saved. ERR4 logs the raw line and the stage letters it reached.
                        _SendNCU.IsDecodeCheckOK = false;

                        CommMsg.MyConsolewrite("DecodeNcu", "ERR3:" + ex.Message);
                        CommMsg.MyConsolewrite("DecodeNcu", "ERR4:" + sDecodeTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the binary reply into one tab-separated line per record, appended to
        /// lsStringData, and returns the list count. ncueventType selects the layout: for E2 (512
        /// events) byte 2 is a flags byte and records start at offset 3; for I2 they start at
        /// offset 2.
        /// </summary>
        private int DecodePollingData_NCU(string ddid, int nodeid, string DeviceType_Id, int iCardLen,
                                                          byte[] mPollingBuffer, List<string> lsStringData, string inIP, int ncueventType, List<clPubEvent> lsclPubEvent)
        {
            int ret = 0;
            int iParameter_Cardlen = iCardLen;//讀卡機卡號長度
            string sdata = "";

            int iNCUEventType = ncueventType;//(1:0x40, 2:0x28)
            int iCardNumberLength = 0;
            // Flags byte: bit 0 means the card number is packed BCD, bit 1 means each record
            // carries one extra in/out byte.
            if (iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events)
                iCardNumberLength = mPollingBuffer[2];

            //取出事件數
            int numCount = (mPollingBuffer[1] << 8) + mPollingBuffer[0];

            // ireaderloc is the read cursor. Each field below advances it by its width, so fields
            // must be read in order, and a wrong width shifts every later record.
            int ireaderloc = ((iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events) ? 3 : 2);

            int readerid = 0;
            int eventcode = 0;
            int iRegCode = 0;
            string cardid = string.Empty;
            int csc = 0;
            int cardlength = 0;
            int iBCDCard = 0;
            int CardReaderPosition = 0;
            int iHasInOut = 0;
            if (iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events)
                ireaderloc = 3;//AD-E2機制
            else
                ireaderloc = 2;//AD-I2機制

            // Record layout: reader id in 2 bytes, low byte first; time in 4 bytes; event code in
            // 1 byte; then for E2 the card field and optional in/out byte, for I2 a 4-byte
            // register code. Reader bytes 0x11 0x00 give (0x00 << 8) + 0x11 = 17.
            for (int i = 0; i < numCount; i++)
            {
                try
                {
                    cardid = "";
                    readerid = mPollingBuffer[ireaderloc + 1];
                    readerid = (readerid << 8) + mPollingBuffer[ireaderloc];
                    ireaderloc += 2;

                    // The four time bytes are turned into a DateTime by
                    // CRAC2400DLL.GetTimeFrom4Bytes.
                    DateTime pollingdate = CRAC2400DLL.GetTimeFrom4Bytes(mPollingBuffer[ireaderloc], mPollingBuffer[ireaderloc + 1],
                                                          mPollingBuffer[ireaderloc + 2], mPollingBuffer[ireaderloc + 3]);
                    ireaderloc += 4;

                    eventcode = mPollingBuffer[ireaderloc];
                    ireaderloc += 1;

                    iRegCode = 0;
                    cardid = string.Empty;
                    csc = 0;

                    if (iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events)
                    {
                        cardlength = 0;
                        iBCDCard = (iCardNumberLength & 0x01) == 0x01 ? 1 : 0;
                        if (iBCDCard == 1)
                        {
                            // BCD gives two digits per byte, high nibble first. Reading stops
                            // after iParameter_Cardlen digits or at a 0xFF byte, and a low nibble
                            // of 0xF is dropped. With length 10 and bytes 12 34 5F FF FF the card
                            // is "12345".
                            cardlength = 0;
                            //因為後面都是FFFFFF，會產生卡號後面的FF
                            for (; cardlength < iParameter_Cardlen && mPollingBuffer[ireaderloc + cardlength / 2] != 0xFF; ++cardlength)
                            {
                                if (cardlength % 2 == 0)
                                    cardid += (mPollingBuffer[ireaderloc + cardlength / 2] >> 4).ToString("X");
                                else
                                    if ((mPollingBuffer[ireaderloc + cardlength / 2] & 0x0F) != 0x0F)
                                    cardid += (mPollingBuffer[ireaderloc + cardlength / 2] & 0x0F).ToString("X");
                            }

                            // The whole card field is skipped here, including the filler bytes
                            // after the card number.
                            ireaderloc += ((iParameter_Cardlen + 1) / 2);
                        }
                        else
                        {
                            // A first byte of 0x80 or more marks a hex card: its low nibble is how
                            // many hex characters are kept, so 0x88 keeps 8. The cursor moves past
                            // all iParameter_Cardlen bytes.
                            if (mPollingBuffer[ireaderloc] >= 128)//將卡號轉為HEX
                            {
                                CardReaderPosition = (mPollingBuffer[ireaderloc] % 0x10);
                                byte[] data1 = new byte[iParameter_Cardlen];
                                Array.Copy(mPollingBuffer, ireaderloc, data1, 0, iParameter_Cardlen);
                                cardid = CommMsg.Bytes2HexStr(data1, 1, iParameter_Cardlen - 1, false);
                                cardid = cardid.Substring(0, CardReaderPosition);
                                ireaderloc += (iParameter_Cardlen);
                            }
                            else
                            {
                                //如果第一個字元為數字則轉字串，因為後面都是FFFFFF，會產生卡號後面的FF
                                for (cardlength = 0; cardlength < iParameter_Cardlen && mPollingBuffer[ireaderloc + cardlength] != 0xFF; ++cardlength)
                                    cardid += System.Convert.ToChar(mPollingBuffer[ireaderloc + cardlength]).ToString();

                                // Text cards take one character per byte up to the first 0xFF, but
                                // the cursor always moves past the full iParameter_Cardlen bytes.
                                ireaderloc += iParameter_Cardlen;
                            }
                        }

                        //是否有進出
                        iHasInOut = (iCardNumberLength & 0x02) == 0x02 ? 1 : 0;
                        // With flag bit 1 set, one in/out byte follows the card; it is kept in csc
                        // and written to the line.
                        if (iHasInOut == 1)
                        {
                            csc = mPollingBuffer[ireaderloc] & 0xFF;
                            ireaderloc += 1;
                        }
                    }
                    else
                        if (iNCUEventType == (int)AlarmPollingType.AlarmPolling_I2_64Events)
                    {//( 0x28 )

                        // The register code is four bytes, high byte first: 03 03 0A 00 gives
                        // 0x03030A00, written as "03030A00" as both card and code.
                        iRegCode = (((mPollingBuffer[ireaderloc] & 0xFF) << 24) | (((mPollingBuffer[ireaderloc + 1]
                                                        & 0xFF) << 16)) | (((mPollingBuffer[ireaderloc + 2] & 0xFF) << 8)
                                                        | ((mPollingBuffer[ireaderloc + 3]) & 0xFF)));
                        ireaderloc += 4;

                    }

                    // Month and day are padded by prefixing "0" and keeping the last two
                    // characters: "4" becomes "04", and "12" becomes "012" and then "12".
                    string sMonth = "0" + pollingdate.Month.ToString();
                    sMonth = sMonth.Substring(sMonth.Length - 2, 2);
                    string sDay = "0" + pollingdate.Day.ToString();
                    sDay = sDay.Substring(sDay.Length - 2, 2);

                    // Builds the yyyyMMddHHmmss text the callback splits apart, such as
                    // "20090403160023".
                    string logtime = pollingdate.Year.ToString() + sMonth + sDay + pollingdate.ToString("HHmmss");

                    clPubEvent nPubEvent = new clPubEvent();

                    // Type code "40" for E2 and "41" for I2 is written first with no tab before
                    // the model text, so the two share field 0 once the line is split.
                    nPubEvent.Card_Type = (iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events) ? "40" : "41";

                    #region old logic

                    sdata = "";

                    //1:Card_Type
                    sdata += nPubEvent.Card_Type;

                    //2:機型
                    sdata = sdata + "RAC2400N" + sTabChar;

                    //3:裝置ID
                    sdata = sdata + ddid + sTabChar;

                    //4:IP
                    sdata = sdata + inIP + sTabChar;

                    //5:讀卡機號
                    sdata = sdata + readerid.ToString("X4") + sTabChar;

                    //6:刷卡時間
                    sdata = sdata + logtime + sTabChar;

                    //7:事件類別
                    sdata = sdata + eventcode.ToString("X4") + sTabChar;

                    // E2 lines carry the card id and the in/out byte; I2 lines carry only the
                    // register code. Both end with nPubEvent.InOut and a newline.
                    if (iNCUEventType == (int)AlarmPollingType.AlarmPolling_E2_512Events)
                    {
                        sdata = sdata + cardid + sTabChar + csc.ToString() + sTabChar;
                        nPubEvent.EventCard = cardid;
                        nPubEvent.EventCode = eventcode.ToString("X4");
                    }
                    else
                    {
                        nPubEvent.EventCard = iRegCode.ToString("X8");
                        nPubEvent.EventCode = iRegCode.ToString("X8");
                        sdata = sdata + nPubEvent.EventCard + sTabChar;
                    }

                    sdata = sdata + nPubEvent.InOut + Environment.NewLine;

                    lsStringData.Add(sdata);
                    // ret is the list count, which equals the records decoded here only when the
                    // list arrived empty.
                    ret = lsStringData.Count;
                    #endregion
                }
                catch (Exception ex)
                {
                    // A record that throws is logged and not added; ret drops to 0, but a later
                    // record that succeeds sets it back to the list count.
                    CommMsg.WriteEvenLog("DecodeNcu", "Exception", ex.StackTrace);
                    ret = 0;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the status cell, in the column named by the localized STR_ucAccessMonitor_021 text,
        /// of every grid row whose DeployDevice_Id matches. objlockRefresh lets only one caller at
        /// a time update the grid. Any exception is caught and logged only when bisLogJob is set.
        /// </summary>
        public void RefreshStatus(string sDeployDevice_Id, string sStatus)
        {
            lock (objlockRefresh)
            {
                if (CommLibrary.clHamsDebug.pDebugMonitor == DebugTag.Monitor)
                {
                    clHamsDebug.doOutConsole("RefreshStatus" + sDeployDevice_Id + "," + sStatus, DebugTag.Monitor);
                }
                try
                {
                    foreach (DataGridViewRow dgvrow in dgvReceiveGroup.Rows)
                    {
                        if (dgvrow.Cells["DeployDevice_Id"].Value.ToString().Equals(sDeployDevice_Id))
                        {
                            dgvrow.Cells[GetString("STR_ucAccessMonitor_021")].Value = sStatus;
                            if (bisLogJob)
                            {
                                // The log line names the row by the value of its third cell.
                                AppendTxtLog(string.Format("RefreshStatus:{0}:{1}", DateTime.Now.ToString(), dgvrow.Cells[2].Value.ToString() + " --> " + sStatus));
                            }
                        }
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    if (bisLogJob)
                    {
                        AppendTxtLog(string.Format("RefreshStatus:--{0}:{1}", DateTime.Now.ToString(), "ErrArgumentOutOfRangeException --> " + ex.Message));
                    }
                }
                catch (Exception ex)
                {
                    if (bisLogJob)
                    {
                        AppendTxtLog(string.Format("RefreshStatus:--{0}:{1}", DateTime.Now.ToString(), "Err --> " + ex.Message));
                    }
                }

            }
        }

    }
}
