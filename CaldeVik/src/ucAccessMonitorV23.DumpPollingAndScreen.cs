/*
 * Replays a device's stored event records for a chosen date range into the event database and the
 * on-screen grids, and keeps the list of devices waiting for such a replay. LoadDumpDevice reads
 * that list from DumpDeviceList.xml into dicDumpDevice. GetUniDumpPolling takes one entry, asks
 * the device for record batches, decodes them, looks up device, door, person, card and event
 * names, saves each event and calls doRefreshScreen. Instance fields such as ds, EventCode,
 * DeviceName and strInOut carry each record from the poll loop to doRefreshScreen. When the device
 * returns no more records, the entry is marked finished and the whole list is written back.
 * DownloadAuto stops the poll through bIsSchedulActive before a permission download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using System.IO.Ports;
using System.Threading.Tasks;
using System.IO;
using CommLibrary;
using ConnectionData;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using WCLPatrol;
using SyviDex;
using EvbeVex;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Runs the record replay for one dicDumpDevice entry. It returns at once, after closing
        /// the channel it opened, when sdeviceid has no entry. Any exception escaping the inner
        /// handlers ends the method silently through the outer catch.
        /// </summary>
        public void GetUniDumpPolling(string strDeviceType, string sdeviceid)
        {
            try
            {
                // The ":HTA-500" suffix is added only when the address is exactly "HID"; any other
                // address is passed unchanged. The handle this fills is copied into clDeviceInfo,
                // which every later device command uses.
                lnkComm.doOpenChannel(address + (address == "HID" ? ":HTA-500" : ""), this.port.ToString(), ref handle);
                this.clDeviceInfo.Address = address;
                this.clDeviceInfo.AddressExt = this.port.ToString();
                this.clDeviceInfo.Nodeid = RAC2000Id;
                this.clDeviceInfo.CommHandle = handle;
                string sTemp = "";
                if (dicDumpDevice.TryGetValue(sdeviceid, out sTemp))
                {
                    // A state change only happens when the marker is found. The stored value
                    // begins with the marker.
                    if (sTemp.IndexOf("未執行") >= 0)
                    {
                        // 255 goes into byte 0 of the first record command, and that byte is what
                        // starts the replay. Later passes send the count of the last decoded batch
                        // instead.
                        this.clDeviceInfo.PrevRecord = (byte)255;
                        dicDumpDevice[sdeviceid] = sTemp.Replace("未執行","執行中");
                        this.AppendTxtLog("執行Dump回存作業.." + sdeviceid + "," + sTemp);
                    }
                }
                else { lnkComm.doCloseChannel(this.handle); return; }
                // The stored value is marker, start date, end date and a fourth field, so
                // sSplit[1] and sSplit[2] give the date range used to filter records below.
                string[] sSplit = sTemp.Split(',');
                if (clHamsDebug.pDebugMonitor == DebugTag.Debug)
                {
                    clHamsDebug.doOutConsole(clGetMethodName.GetType().Name.ToString() + "." + clGetMethodName.GetCurrentMethod() + " Start " + strDeviceType, DebugTag.Warning);
                }
                // Receives the raw reply of each record command. It is zero-filled once here, not
                // on every pass.
                byte[] swipEvent = new byte[2048];
                CommMsg.FillMemory(swipEvent, swipEvent.Length, (byte)0x00);
                int iResultBuffer = 0;
                int i10ResultBufferLength = -1;
                string s;
                int msg;

                this.clDeviceInfo.Nodeid = RAC2000Id;
                int iTick=0;
                // Allows five failed commands. Each failure closes the channel and keeps the loop
                // going until the count reaches zero.
                int iRetry = 5;
                List<clPubEvent> lpubevent = new List<clPubEvent>();
                // resultCode is set to -1 at the top of each pass. It is set back to 0 only when
                // the command succeeds with a zero result length, or on a retry. A decode error
                // leaves -1, an empty batch sets 1010, and either ends the loop.
                while (resultCode == 0 && startPolling)
                {
                    this.RefreshStatus(sdeviceid, "Dump..." + iTick.ToString());
                    iTick++;
                    // bIsSchedulActive is set by DownloadAuto, so a scheduled download stops the
                    // replay before the next device command.
                    if (bIsSchedulActive)
                    {
                        break;
                    }
                    if (!startPolling)
                    {
                        break;
                    }
                    // Keeps the grids short. dt and dt2 are emptied once they pass 5 rows. dt1,
                    // once past 6 rows, loses every row but its last, so irowdt2 becomes 1.
                    OnUIThread(() => {
                    if (dt.Rows.Count > 5)
                    {
                        irowdt1 = 0;
                        dt.Rows.Clear();
                    }
                    if (dt1.Rows.Count > 6)
                    {
                        for (int i = dt1.Rows.Count - 2; i >= 0; i--) dt1.Rows.RemoveAt(i);
                        irowdt2 = 1;

                    }
                    if (dt2.Rows.Count > 5)
                    {
                        irowdt3 = 0;
                        dt2.Rows.Clear();
                    }
                    });
                    resultCode = -1;
                    lpubevent.Clear();
                    for (int k = 0; k < dataBuffer.Length; k++)
                    {
                        dataBuffer[k] = 0;
                    }

                    // Only one byte of the ten is sent (length 1), and it holds the record
                    // position taken from PrevRecord.
                    byte[] bCmd = new byte[10];
                    bCmd[0] = (byte)this.clDeviceInfo.PrevRecord;
                    int iResult = lnkComm.doUniCommnad(this.clDeviceInfo, SDKLibrary.UniCommandList.Cmd.cmdUni2076_Records, bCmd, 1, swipEvent, ref iResultBuffer, ref i10ResultBufferLength);
                    // The single & evaluates both sides. The loop keeps running only when the
                    // device reports success and an empty result length.
                    if (iResult == 0 & i10ResultBufferLength == 0)
                        resultCode = 0;

                    if (iResult == 0)
                    {
                        try
                        {
                            if (clHamsDebug.pDebugMonitor == DebugTag.Debug)
                            {
                                clHamsDebug.doOutConsole("decode.doDecode" + lpubevent.Count.ToString(), DebugTag.Warning);
                            }

                            // A 50-slot array is passed by reference. The decoder may replace it,
                            // and its final Length is what counts as the batch size.
                            clUniSwip[] objswip = new clUniSwip[50];
                            this.obj510.doREADTRANS2204Dump(swipEvent, ref objswip, ref i10ResultBufferLength);
                            // The batch size becomes the next request's byte 0. For example, 50
                            // decoded records make the next command send 50.
                            this.clDeviceInfo.PrevRecord = objswip.Length;
                            // A non-empty batch is saved record by record. An empty one means the
                            // replay is done and goes to the else branch.
                            if (objswip.Length != 0)
                            {
                                foreach (clUniSwip item in objswip)
                                {
                                    // The slashes are escaped so they stay '/' under any culture.
                                    // Substring(0, 10) below then yields the date part
                                    // "yyyy/MM/dd".
                                    this.cDate = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", item.Swipdate);
                                    // Keeps only records from the start of sSplit[1] to the last
                                    // second of sSplit[2], both days included. Records outside the
                                    // range are skipped without saving or showing.
                                    if (!(item.Swipdate >= Convert.ToDateTime(sSplit[1] + " 00:00:00") & item.Swipdate <= Convert.ToDateTime(sSplit[2] + " 23:59:59")))
                                    {
                                        continue;
                                    }
                                    cDeviceID = item.Nodeno;
                                    EventCode = item.Cardevent;
                                    StatusCode = item.Eventcode;
                                    cReaderID = "1";
                                    // Inout "0000" reads the R0INOUT column and "0001" reads
                                    // R1INOUT for this DeployDevice_Id. Any other value leaves
                                    // strInOut as the previous record set it.
                                    if (item.Inout == "0000")
                                    {
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                    }
                                    if (item.Inout == "0001")
                                    {
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                    }
                                    this.cCard = item.Cardno;
                                    // Finds the device row at this address and Id (b) and its
                                    // child row numbered 1 (a). If no row matches, the device and
                                    // door fields keep the previous record's values.
                                    this.strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + (address ?? "").Replace("'", "''") + "' and DeployDevice_Id='" + (DeployDevice_Id ?? "").Replace("'", "''") + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=1");
                                    this.ds = ConnectionData.AccessDB.Query(this.strSql);
                                    if (this.ds.Tables[0].Rows.Count != 0)
                                    {
                                        this.DeviceID = this.ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                        this.DeviceName = this.ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                        this.DeviceType = this.ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                        this.Device1ID = this.ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                        this.Device1Name = this.ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        string sDoorid = this.ds.Tables[0].Rows[0]["DoorID"].ToString();
                                        this.strSql = string.Format("select doorname from door where 1=1 and DoorID='{0}' ", sDoorid.Replace("'", "''"));
                                        this.ds = ConnectionData.AccessDB.Query(this.strSql);
                                        if (this.ds.Tables[0].Rows.Count > 0)
                                            this.DoorName = this.ds.Tables[0].Rows[0]["doorname"].ToString();
                                        else
                                            this.DoorName = "";
                                    }
                                    clHamsDebug.doOutConsole("查詢人名", DebugTag.Warning);
                                    this.datetime = this.cDate;
                                    s = this.cDate.Substring(0, 10).ToString();
                                    msg = this.cDate.Length;
                                    // The {0} placeholder is filled with the card number on the
                                    // next line. Only employees and card links whose IsDelete is
                                    // '1' are returned.
                                    this.strSql = "SELECT a.Emp_Photo,a.emp_NO, a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode, a.IsDelete\r\nFROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code\r\nWHERE (((a.[emp_id]) In (select emp_Id from Card_Emp where  IsDelete='1' and len(emp_Id)>0 and card_id='{0}')) AND ((a.IsDelete)='1'));";
                                    this.strSql = string.Format(this.strSql, (this.cCard ?? "").Replace("'", "''"));
                                    clHamsDebug.doOutConsole("SQL-" + this.strSql, DebugTag.Warning);
                                    // This result stays in ds on purpose. doSave receives it, and
                                    // doRefreshScreen reads Emp_CName and Emp_Photo from its first
                                    // row, so no other query may be assigned to ds before those
                                    // calls.
                                    this.ds = ConnectionData.AccessDB.Query(this.strSql);
                                    string card_type = "";
                                    string sCardGroup = "";
                                    // For event type "01", the status code is used as the event
                                    // code instead of the card-event code.
                                    if (item.Eventtype != null && item.Eventtype.Equals("01"))
                                    {
                                        this.EventCode = this.StatusCode;
                                    }
                                    if (this.cCard != null && this.cCard.Length > 0)
                                    {
                                        try
                                        {
                                            clHamsDebug.doOutConsole("查詢卡別SELECT card_type FROM card WHERE card_id='" + this.cCard + "'", DebugTag.Warning);
                                            // The card group lookup has its own empty catch, so a
                                            // failure there leaves sCardGroup empty without
                                            // skipping the card type result.
                                            card_type = (string)ConnectionData.AccessDB.GetSingle("SELECT card_type FROM card WHERE card_id='" + this.cCard.Replace("'", "''") + "'");
                                            try
                                            {
                                                object oCardG = ConnectionData.AccessDB.GetSingle("SELECT cardGroup FROM card WHERE card_id='" + this.cCard.Replace("'", "''") + "'");
                                                if (oCardG != null)
                                                    sCardGroup = oCardG.ToString();
                                                else
                                                    sCardGroup = "";
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (bisLogJob)
                                            {
                                                this.AppendTxtLog("Debug-->" + strSql + "--" + ex.Message);
                                            }
                                            clHamsDebug.doOutConsole(this.strSql + "--" + ex.Message, DebugTag.Warning);
                                        }
                                    }
                                    string sShift = string.Empty;
                                    // Only event type "00" carries a shift code. Every other type
                                    // clears strShift, so no shift from an earlier record is
                                    // reused.
                                    if (item.Eventtype != null && item.Eventtype.Equals("00"))
                                    {
                                        sShift = item.Shiftcode;
                                        this.strShift = sShift;

                                    }
                                    else this.strShift = sShift;
                                    // Eight-character codes starting "0206" or "0403" mask
                                    // characters 4-5. For example, "02061234" becomes "0206XX34".
                                    if (EventCode.Length.Equals(8) && (EventCode.IndexOf("0206").Equals(0) || EventCode.IndexOf("0403").Equals(0)))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + "XX" + EventCode.Substring(6, 2);
                                    }
                                    else
                                    if ((EventCode.Length.Equals(8) && (EventCode.IndexOf("04").Equals(0) || EventCode.IndexOf("02").Equals(0) || EventCode.IndexOf("0101").Equals(0) || EventCode.IndexOf("012A").Equals(0))))
                                    {
                                        // Other eight-character codes starting "04", "02", "0101"
                                        // or "012A" keep only their first four characters. For
                                        // example, "04051234" becomes "0405XXXX".
                                        EventCode = EventCode.Substring(0, 4) + "XXXX";
                                    }
                                    // This check runs on its own. A "0102" code moves characters
                                    // 6-7 forward and masks the end, so "01021234" becomes
                                    // "010234XX". None of the patterns above matches "0102", so
                                    // nothing is masked twice.
                                    if (EventCode.Length.Equals(8) && (EventCode.IndexOf("0102").Equals(0)))
                                    {
                                        EventCode = EventCode.Substring(0, 4) + EventCode.Substring(6, 2) + "XX";
                                    }
                                    // The masked code must match an EventCode_Id row for product
                                    // UNI. With no match, all names and the type are empty, and
                                    // doRefreshScreen then puts the record in dt2.
                                    this.strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='UNI' and EventCode_Id='" + EventCode.Replace("'", "''") + "'");
                                    DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
                                    if (dataSet.Tables[0].Rows.Count > 0)
                                    {
                                        this.EventCode_Name = dataSet.Tables[0].Rows[0]["EventCode_Name"].ToString().Trim();
                                        this.EventCode_Level = dataSet.Tables[0].Rows[0]["EventCode_Level"].ToString().Trim();
                                        this.NewEventCode_Id = dataSet.Tables[0].Rows[0]["NewEventCode_Id"].ToString().Trim();
                                        this.NewEventCode_Name = dataSet.Tables[0].Rows[0]["NewEventCode_Name"].ToString().Trim();
                                        this.NewEventCode_Type = dataSet.Tables[0].Rows[0]["NewEventCode_Type"].ToString().Trim();
                                    }
                                    else
                                    {
                                        this.EventCode_Name = "";
                                        this.EventCode_Level = "";
                                        this.NewEventCode_Id = "";
                                        this.NewEventCode_Name = "";
                                        this.NewEventCode_Type = "";
                                    }
                                    clSaveEvent cSavaEvent = new clSaveEvent();
                                    cSavaEvent.opcctv = opcctv;
                                    cSavaEvent.bCCTV = bCCTV;
                                    string sShiftDec = this.strShift;
                                    // A shift code is read as hex and saved in decimal, so "0A" is
                                    // saved as "10". An empty code and "99" are passed unchanged.
                                    if (this.strShift != null && String.Empty != this.strShift && this.strShift != "99")
                                    {
                                        sShiftDec = Convert.ToInt32(this.strShift,16).ToString();
                                    }
                                    cSavaEvent.doSave(ds, this.EventCode_Level, item.Swipdate.ToString("HH:mm:ss"), this.EventCode_Name, EventCode, this.cCard, this.DoorName, this.DeviceID, this.DeviceName, this.DeviceType, this.Device1ID, this.Device1Name, s, this.cReaderID,
                                        sShiftDec, this.strInOut, card_type, sShift, NewEventCode_Id, this.NewEventCode_Name, NewEventCode_Type, sCardGroup, "");
                                    // Runs after each saved record, so the grids show the record
                                    // just decoded.
                                    this.doRefreshScreen(strDeviceType);
                                }
                            }
                            else
                            {
                                // 1010 ends the loop. The entry is marked finished with the third
                                // marker, and the whole list is written back.
                                this.resultCode = 1010;
                                try
                                {
                                    string sLogFile = clHAMSConnection.HamsPath + @"\DumpDeviceList.xml";
                                    dicDumpDevice[sdeviceid] = dicDumpDevice[sdeviceid].Replace("執行中", "執行完成");
                                    int iIndex = 0;
                                    // The file is reset to an empty <Settings> root and refilled
                                    // as Dump0, Dump1 and so on, in dictionary order. Each value
                                    // is "key,value", the same five comma fields LoadDumpDevice
                                    // splits.
                                    System.IO.File.WriteAllText(sLogFile, @"<Settings></Settings>");
                                    foreach (var keyValuePair in dicDumpDevice)
                                    {
                                        xini.SaveFileKey(sLogFile, "Dump" + iIndex.ToString(), keyValuePair.Key + "," + keyValuePair.Value);
                                        iIndex++;
                                    }
                                }
                                catch
                                {

                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // A decode failure resets prevRecordEL and sets resultCode to -1,
                            // which ends the loop after this pass.
                            this.AppendTxtLog("Polling Decode Fail..." + DateTime.Now.ToString() + ", RAC-510/HAC-510, Error Code:" + ex.Message);
                            this.prevRecordEL = 0;
                            resultCode = -1;
                        }
                    }
                    else
                    {
                        clHamsDebug.doOutConsole("GetUinDumpPolling:" + iResult.ToString() + ",Retry:" + iRetry.ToString(), DebugTag.Warning);
                        if (iRetry > 0)
                        {
                            // The close result is overwritten with 0 so the loop goes on. Once
                            // iRetry reaches zero, resultCode stays -1 and the loop ends.
                            resultCode = lnkComm.doCloseChannel(this.handle);
                            resultCode = 0;
                            this.clDeviceInfo.CommHandle = 0;
                            this.prevRecordEL = 0;
                            iRetry--;
                        }
                    }
                }
                // Reached after any loop exit: break, end of records, decode failure or spent
                // retries.
                resultCode = lnkComm.doCloseChannel(this.handle);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Picks the grid by NewEventCode_Type: "1" goes to dt, "0" goes to dt1, and any other
        /// value, including empty from a failed lookup, goes to dt2. Every row reads the fields the
        /// poll loop just set, and ds must still hold the employee query. Invoke is synchronous, so
        /// the polling thread waits for this to finish.
        /// </summary>
        private void doRefreshScreen(string strDeviceType)
        {
            // The polling thread calls this: the grid tables change on the UI thread.
            if (this.InvokeRequired) { this.Invoke((MethodInvoker)(() => doRefreshScreen(strDeviceType))); return; }
            if (this.NewEventCode_Type == "1")
            {
                try
                {
                    // The index of the new row is kept in irowdt1, which the trimming in
                    // GetUniDumpPolling resets when it empties dt.
                    DataRow dataRow = this.dt.Rows.Add();
                    irowdt1 = this.dt.Rows.IndexOf(dataRow);
                    dataRow["address"] = this.DeviceName;
                    dataRow["deviceL1Name"] = this.Device1Name;

                    // With no matching employee, the name is blank and the photo is cleared, so
                    // the previous person's picture is not left showing.
                    if (this.ds.Tables[0].Rows.Count == 0)
                    {
                        dataRow["personName"] = "";
                        this.ptbPitcute.ImageLocation = null;
                    }
                    else
                    {
                        dataRow["personName"] = this.ds.Tables[0].Rows[0]["Emp_CName"].ToString();
                        this.ptbPitcute.ImageLocation = this.ds.Tables[0].Rows[0]["Emp_Photo"].ToString();

                    }
                    dataRow["Card"] = this.cCard;
                    dataRow["Date"] = this.datetime;
                    dataRow["Event"] = this.NewEventCode_Name;
                    // Moves the current cell to column 1 of the last row, which keeps the newest
                    // entry in view. The Rows.Count check keeps the index from going below zero.
                    if (this.dgvHardwareEvent.Rows.Count > 0)
                    {
                        if (this.dgvHardwareEvent.InvokeRequired)
                        {
                            this.dgvHardwareEvent.Invoke((MethodInvoker)(() => this.dgvHardwareEvent.CurrentCell = this.dgvHardwareEvent.Rows[this.dgvHardwareEvent.Rows.Count - 1].Cells[1]));
                        }
                        else
                        {
                            this.dgvHardwareEvent.CurrentCell = this.dgvHardwareEvent.Rows[this.dgvHardwareEvent.Rows.Count - 1].Cells[1];
                        }
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource1_AddArgumentOutOfRangeException", ex.Message.ToString()));
                }
                catch (Exception ex2)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource1_Add", ex2.Message.ToString()));
                }
            }
            else if (this.NewEventCode_Type == "0")
            {
                try
                {
                    DataRow dataRow2 = this.dt1.Rows.Add();
                    irowdt2 = this.dt1.Rows.IndexOf(dataRow2);
                    // The door name is preferred when one was found, and the device name is used
                    // otherwise.
                    dataRow2["address"] = ((this.DoorName.Length > 0) ? this.DoorName : this.DeviceName);
                    dataRow2["deviceL1Name"] = this.Device1Name;

                    if (this.ds.Tables[0].Rows.Count == 0)
                    {
                        dataRow2["personName"] = "";
                        this.ptbPitcute.ImageLocation = null;
                    }
                    else
                    {
                        dataRow2["personName"] = this.ds.Tables[0].Rows[0]["Emp_CName"].ToString();
                        this.ptbPitcute.ImageLocation = this.ds.Tables[0].Rows[0]["Emp_Photo"].ToString();

                    }
                    dataRow2["Card"] = this.cCard;
                    dataRow2["Date"] = this.datetime;
                    dataRow2["Event"] = this.NewEventCode_Name;
                    // The Shift column holds the decimal value of the hex shift code, so "0A" is
                    // shown as 10. It stays unset for empty and "99".
                    if (strShift != null && String.Empty != strShift && strShift != "99") dataRow2["Shift"] = Convert.ToInt32(strShift,16);
                    // Device families are checked in order: CHTA types map "3" and "4" to
                    // localized strings; RAC-920, RAC-930 and RAC-A10PM use the first character of
                    // strInOut, where "0" means in and "1" means out; all other types treat "0" as
                    // in and everything else as out.
                    if (CHTA_DLL.IsAllowDevice(strDeviceType) || CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                    {
                        if (this.strInOut == "3")
                        {
                            dataRow2["InOut"] = CommMsg.GetTextSTRINGS("STR_ucAccessMonitor_005");
                        }
                        else if (this.strInOut == "4")
                        {
                            dataRow2["InOut"] = CommMsg.GetTextSTRINGS("STR_ucAccessMonitor_006");
                        }
                    }
                    else if (CRAC340DLL.IsAllowDevice(strDeviceType))
                    {
                        if (strDeviceType.IndexOf("RAC-920") >= 0 || strDeviceType.IndexOf("RAC-930") >= 0 || strDeviceType.IndexOf("RAC-A10PM") >= 0)
                        {
                            if (this.strInOut.Substring(0, 1) == "0")
                                dataRow2["InOut"] = this.sLangIn;
                            else if (this.strInOut.Substring(0, 1) == "1")
                                dataRow2["InOut"] = this.sLangOut;
                        }
                    }
                    else
                    {
                        if (this.strInOut == "0")
                        {
                            dataRow2["InOut"] = this.sLangIn;
                        }
                        else
                        {
                            dataRow2["InOut"] = this.sLangOut;
                        }
                    }
                    if (this.dfvEventRecord.Rows.Count > 0)
                    {
                        if (this.dfvEventRecord.InvokeRequired)
                        {
                            this.dfvEventRecord.Invoke((MethodInvoker)(() => this.dfvEventRecord.CurrentCell = this.dfvEventRecord.Rows[this.dfvEventRecord.Rows.Count - 1].Cells[1]));
                        }
                        else
                        {
                            this.dfvEventRecord.CurrentCell = this.dfvEventRecord.Rows[this.dfvEventRecord.Rows.Count - 1].Cells[1];
                        }
                    }
                }
                catch (ArgumentOutOfRangeException ex3)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource2_AddArgumentOutOfRangeException", ex3.Message.ToString()));
                }
                catch (Exception ex4)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource2_Add", ex4.Message.ToString()));
                }
            }
            else
            {
                try
                {
                    // This branch also catches events whose type is neither "1" nor "0", including
                    // those with no EventCode row.
                    DataRow dataRow3 = this.dt2.Rows.Add();
                    irowdt3 = this.dt2.Rows.IndexOf(dataRow3);
                    dataRow3["address"] = ((this.DoorName.Length > 0) ? this.DoorName : this.DeviceName);
                    dataRow3["deviceL1Name"] = this.Device1Name;

                    if (this.ds.Tables[0].Rows.Count == 0)
                    {
                        dataRow3["personName"] = "";
                        this.ptbPitcute.ImageLocation = null;
                    }
                    else
                    {
                        dataRow3["personName"] = this.ds.Tables[0].Rows[0]["Emp_CName"].ToString();
                        this.ptbPitcute.ImageLocation = this.ds.Tables[0].Rows[0]["Emp_Photo"].ToString();

                    }
                    dataRow3["Card"] = this.cCard;
                    dataRow3["Date"] = this.datetime;
                    dataRow3["Event"] = this.NewEventCode_Name;
                    if (this.dgvAlarmEvent.Rows.Count > 0)
                    {
                        if (this.dgvAlarmEvent.InvokeRequired)
                        {
                            this.dgvAlarmEvent.Invoke((MethodInvoker)(() => this.dgvAlarmEvent.CurrentCell = this.dgvAlarmEvent.Rows[this.dgvAlarmEvent.Rows.Count - 1].Cells[1]));
                        }
                        else
                        {
                            this.dgvAlarmEvent.CurrentCell = this.dgvAlarmEvent.Rows[this.dgvAlarmEvent.Rows.Count - 1].Cells[1];
                        }
                    }
                }
                catch (ArgumentOutOfRangeException ex5)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource3_AddArgumentOutOfRangeException", ex5.Message.ToString()));
                }
                catch (Exception ex6)
                {
                    this.AppendTxtLog(string.Format("{0}:{1}", "In-Polling-BindingSource3_Add", ex6.Message.ToString()));
                }
            }

        }

        /// <summary>Runs a change of the grid tables (dt, dt1, dt2) on the UI thread.</summary>
        private void OnUIThread(MethodInvoker job)
        {
            // Invoke blocks until the job finishes, so in GetUniDumpPolling the grids are trimmed
            // before the next device command is sent.
            if (this.InvokeRequired) this.Invoke(job); else job();
        }

        private void ckOpenAndAdjTime_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state as "Y" or "N" under chActiveSyncTime each time it changes.
            this.xini.SaveKey("chActiveSyncTime", ckOpenAndAdjTime.Checked ? "Y" : "N");
        }

        /// <summary>
        /// Rebuilds dicDumpDevice from DumpDeviceList.xml. Nothing is loaded when the file is
        /// missing.
        /// </summary>
        private void LoadDumpDevice()
        {
            this.dicDumpDevice.Clear();
            string sLogFile = clHAMSConnection.HamsPath + @"\DumpDeviceList.xml";
            if (!File.Exists(sLogFile))
            {
                return;
            }
            int i = 0;
            // Reads keys Dump0 to Dump998 and stops at the first empty key, so the numbering must
            // have no gaps. This matches the order GetUniDumpPolling writes.
            while (i < 999)
            {
                try
                {
                    string sSeeting = this.xini.GetFileKey(sLogFile, "Dump" + i.ToString(), "");
                    if (sSeeting.Length == 0)
                    {
                        return;
                    }
                    string[] ssplit = sSeeting.Split(',');
                    string sTempValue = "";

                    // When a device Id appears twice, the first entry is kept. An entry with fewer
                    // than five comma fields raises an index exception, and the catch then stops
                    // loading.
                    if (!this.dicDumpDevice.TryGetValue(ssplit[0], out sTempValue))
                    {
                        // The device Id is dropped from the value, leaving
                        // "marker,start,end,fourth field". GetUniDumpPolling splits that form.
                        this.dicDumpDevice.Add(ssplit[0], ssplit[1] + "," + ssplit[2] + "," + ssplit[3] + "," + ssplit[4]);
                    }
                }
                catch (Exception)
                {
                    return;
                }
                i++;
            }
        }

        /// <summary>
        /// Runs a permission download only when no polling task is running. If tdTask is still
        /// running, it sets bIsSchedulActive so the poll loop breaks, and returns a not-stopped
        /// message unless iIsStopPolling is already set. The caller then tries again.
        /// </summary>
        public string DownloadAuto(string sType, string DeviceList, bool _bIsDiff)
        {
            System.Windows.Forms.Application.DoEvents();
            // Pumps pending UI messages and waits 2 seconds before checking the polling state.
            System.Threading.Thread.Sleep(2000);
            if (this.frmDL == null)
            {
                if (this.tdTask != null)
                {
                    if (!this.tdTask.IsCompleted)
                    {
                        this.bIsSchedulActive = true;
                    }
                    else
                    {
                        this.iIsStopPolling = 1;
                    }
                }
                else
                {
                    this.iIsStopPolling = 1;
                }
                if (this.iIsStopPolling == 0)
                    return "Polling Thread 尚未停止";
                if (this.frmDL != null)
                {
                    this.frmDL.Dispose();
                    this.frmDL = null;
                    this.bIsSchedulActive = false;
                    return "Close Download Thread";
                }
                string result = string.Empty;
                result += string.Format("{0}\n", "------重下權限------");
                this.frmDL = new frmDirectDownload(sType, true, _bIsDiff);
                this.frmDL.sDLDeviceID = DeviceList;
                this.frmDL.bIsAuto = true;
                this.frmDL.doDownloadJob();
                // ShowDialog is modal, so the method waits until the download form closes before
                // reading sResult. bIsSchedulActive stays set until then.
                this.frmDL.ShowDialog();
                this.bIsSchedulActive = true;
                result += this.frmDL.sResult;
                this.frmDL.Dispose();
                this.frmDL = null;
                this.bIsSchedulActive = false;
                return result;
            }
            else return "Download" + sType +" -frmDL is not null";
        }

        /// <summary>
        /// Creates the HAC990 client only once. When it already exists, the method returns true
        /// without contacting the device.
        /// </summary>
        async Task<bool> GetOrInitalHAC990Async(string sIP, string sPort, string sJsonUPW)
        {
            bool bflag = true;
            if (this.obj990A == null)
            {
                if (sPort != "5500") sPort = "5500";
                obj990A = new HAC990APIClient.HAC990ApiClient("http://" + sIP + ":" + sPort, sJsonUPW);
                HAC990APIClient.systeminfo.mdCommand systemRequest = new HAC990APIClient.systeminfo.mdCommand()
                {
                    CommandType = new List<string> { "funcCollect" }
                };
                var resp = await obj990A.GetSystemInfo(systemRequest);
                // A failed system-info request discards the client, so the next call builds and
                // tests a new one.
                if (!resp.Success) obj990A = null;
                bflag = resp.Success;
            }
            return bflag;
        }


    }
}
