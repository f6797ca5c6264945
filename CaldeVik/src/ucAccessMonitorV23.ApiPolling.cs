/*
 * Polls a HAC-990 controller through its API for events newer than the device's stored start date,
 * turning each event into a saved PubEvent row, an optional swipe photo, patrol data and a screen
 * refresh. GetAPIPollingAsync runs the loop and keeps dtLast as a cursor: every handled event
 * advances it, and it is written back to DeployDevice_StartDate when the loop ends with a
 * non-negative resultCode. WriteToImage is reached from the polling code and marshals onto the UI
 * thread. StopPollingAsync stops the loop through the startPolling flag and the cancellation
 * source, then awaits the task so the cursor is saved before teardown.
 */
using BusinessObjectAccess;
using CommLibrary;
using ConnectionData;
using HAC990APIClient;
using HAC990APIClient.events;
using MultiLanguage;
using SDKLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WCLAPIDevice;
using WCLPatrol;
using static HAC990APIClient.HAC990ApiClient;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote. For example
        /// O'Neil becomes O''Neil, and null becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private async Task GetAPIPollingAsync(CancellationToken token)
        {
            try
            {
                // The stored start date is the polling cursor. Each run resumes from the time
                // saved by the previous run.
                DataSet dsDevice = ConnectionData.AccessDB.Query("Select DeployDevice_StartDate from DeployDevice where DeployDevice_ID='" + DeployDevice_Id + "'");

                // If the device has no DeployDevice row, the first query starts at
                // DateTime.MinValue.
                DateTime dtLast= DateTime.MinValue;

                if (dsDevice.Tables[0].Rows.Count > 0)
                {
                    try
                    {
                        dtLast = Convert.ToDateTime(dsDevice.Tables[0].Rows[0]["DeployDevice_StartDate"].ToString());
                    }
                    catch
                    {
                        // An unparsable stored date falls back to one year before now rather than
                        // stopping the poll.
                        dtLast = DateTime.Now.AddYears(-1);
                    }
                }
                
                string sLangType = clHamsInfo.pLanguage.ToLower();
                // The API is asked for English only when the UI language is "en". Every other
                // language is sent as zh-tw.
                if (sLangType != "en") sLangType = "zh-tw";
                bool bFlag = await GetOrInitalHAC990Async(address, port.ToString(),sJsonAuth);
                List<clPubEvent> lsPubEvent = new List<clPubEvent>();
                // bFlag turns false when a request fails or a page comes back empty, so one empty
                // page ends this run.
                while (bFlag && (bAutoFlag || startPolling))
                {
                    if (bIsSchedulActive)
                    {
                        break;
                    }

                    // StopPollingAsync clears startPolling before cancelling. This check therefore
                    // stops the loop even though the token is only observed by the Task.Delay
                    // further down.
                    if (!startPolling)
                    {
                        break;
                    }

                    // Grid trimming runs on the UI thread because the tables are bound to
                    // controls. dt and dt2 are emptied once they exceed 5 rows. dt1 keeps only its
                    // last row: with 7 rows, indices 5 down to 0 are removed and the row at index
                    // 6 stays.
                    OnUIThread(() => {
                    if (dt.Rows.Count > 5)
                    {
                        irowdt1 = 0;
                        dt.Rows.Clear();
                    }
                    if (dt1.Rows.Count > 6)
                    {
                        int tempcount = dt1.Rows.Count - 2;
                        for (int i = tempcount; i >= 0; i--)
                            dt1.Rows.RemoveAt(i);
                        irowdt2 = 1;
                    }
                    if (dt2.Rows.Count > 5)
                    {
                        irowdt3 = 0;
                        dt2.Rows.Clear();
                    }
                    });
                    // resultCode is reset on each pass, so the value checked after the loop
                    // reflects only the last pass.
                    resultCode = -1;
                    lsPubEvent.Clear();
                    EventQueryRequest objQ = new EventQueryRequest();
                    // Each request asks for the first page of 10 events between the cursor and
                    // now. Because the cursor moves to each handled event, the next pass picks up
                    // where this one stopped.
                    objQ.StartTime = dtLast;
                    objQ.EndTime = DateTime.Now;
                    objQ.Language = sLangType;
                    objQ.PageSize = 10;
                    objQ.Page = 1;
                    objQ.IncludePic = true;
                    ApiResponse<EventPageResult> resp = await obj990A.GetEvents(objQ);
                     
                    if (!resp.Success)
                    {
                        // On a failed response the client object is dropped and bFlag is cleared.
                        // The continue then ends the loop with resultCode -1, so the cursor is not
                        // saved.
                        bFlag = false;
                        resultCode = -1;
                        obj990A = null;
                        AppendTxtLog("Polling Decode Fail_1..." + DateTime.Now.ToString() + ",HAC-990:" + address + ", Error Code:" + clHAC990Msg.GetHAC990ErrMsg(resp.Message));
                        continue;
                    }

                    resultCode = 0;

                    try
                    {
                        if (clHamsDebug.pDebugMonitor == DebugTag.Message)
                            clHamsDebug.doOutConsole("decode.doDecode" + resp.Data.TotalCount, DebugTag.debugDisplay);

                        if (resp.Data.TotalCount > 0)
                        {
                            foreach (var clEvent in resp.Data.Events)
                            {                            
                                // The cursor advances before the event is processed. An event that
                                // is later skipped or fails is still counted as consumed.
                                dtLast = clEvent.EventTime;
                                //2024/02/01 14:29:30
                                cDate = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", clEvent.EventTime);
                                cDeviceID = clEvent.DoorId.ToString();
                                
                                EventCode = clEvent.EventCode;
                                StatusCode = clEvent.InputMode.ToString();
                                // Reader ids map to a reader number and a direction. 00 and 01
                                // give reader 0 in, 02 gives reader 0 out, 11 gives reader 1 in,
                                // and 10 and 12 give reader 1 out. Any other id leaves both fields
                                // as they were for the previous event.
                                switch (clEvent.ReaderId)
                                {
                                    case "00":
                                    case "01":
                                        cReaderID = "0";
                                        strInOut = "0";                                    
                                        break;
                                    case "02":
                                        strInOut = "1";
                                        cReaderID = "0";                                    
                                        break;
                                    case "11":
                                        cReaderID = "1";
                                        strInOut = "0";                                    
                                        break;
                                    case "10":
                                    case "12":
                                        strInOut = "1";
                                        cReaderID = "1";
                                        break;
                                    default:
                                        break;
                                }
                                cCard = clEvent.CardId == null ? "" : clEvent.CardId;
                                strShift = clEvent.ShiftCode == null ? "0" : clEvent.ShiftCode;
                                string sorgshift = strShift;
                                // Shift codes are shifted down by one and zero-padded. For example
                                // "3" becomes "02", while "0" or a missing code becomes 100 - 1 =
                                // "99". A non-numeric code throws here and lands in the catch near
                                // the end of the loop. The unshifted value is kept in sorgshift.
                                strShift = ((Convert.ToInt16(strShift) <= 0 ? 100 : Convert.ToInt16(strShift)) - 1).ToString("00");
                                string sSwipePic = string.Empty;
                                // The photo is saved under the device id and the event time. An
                                // empty result means no file was written.
                                if (clEvent.LogPic != null) sSwipePic = WriteToImage(DeployDevice_Id, clEvent.EventTime.ToString("yyyyMMdd_HHmmss"), cCard, clEvent.LogPic);
                               
                                string sDeviceType_ID = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "DeviceType_ID", DeployDevice_Id);

                                // Finds the sub-device with DeployDevice_NO 1 under this
                                // controller's address and id, along with its door. If no row
                                // matches, the device and door fields keep their values from the
                                // previous event.
                                strSql = "select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice   WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id = b.DeployDevice_ID and a.DeployDevice_NO = 1";

                                ds = ConnectionData.AccessDB.Query(strSql);
                                if (ds.Tables[0].Rows.Count != 0)
                                {  // 取得資料
                                    DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                    DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                    DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();

                                    Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                    Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();

                                    string tempDoorId = ds.Tables[0].Rows[0]["DoorID"].ToString();
                                    strSql = "select doorname from door where 1=1 and DoorID= '"+tempDoorId+"' ";
                                    ds = ConnectionData.AccessDB.Query(strSql);

                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                    }
                                    else
                                        DoorName = "";
                                }

                                datetime = cDate;
                                string eventDate = cDate.Substring(0, 10).ToString();

                                // The employee lookup matches active card holders of the card. The
                                // result replaces ds, which doSave and the patrol step below read
                                // as the card holder.
                                strSql = "SELECT a.Emp_Photo,a.emp_No, a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode, a.IsDelete\r\n" +
                                    "FROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code\r\n" +
                                    "WHERE (((a.[emp_id]) In (select emp_Id from Card_Emp where  IsDelete='1' and len(emp_Id)>0 and card_id='{0}')) AND ((a.IsDelete)='1'));";
                                    // An empty card is replaced by x_x so the literal is never
                                    // empty. A card containing quotes has them stripped instead of
                                    // escaped.
                                    if (cCard.IndexOf("'") < 0)
                                {
                                    strSql = string.Format(strSql, cCard.Length > 0 ? cCard : "x_x");
                                }
                                else
                                {
                                    strSql = string.Format(strSql, cCard.Replace("'", ""));
                                }

                                clHamsDebug.doOutConsole("SQL-" + strSql, DebugTag.debugDisplay);
                                ds = ConnectionData.AccessDB.Query(strSql);

                                string strCard_Type = "";
                                string strCardGroup= "";
                                if (cCard!=null && cCard.Length>0)
                                {
                                    try
                                    {
                                        clHamsDebug.doOutConsole("查詢卡別" + "SELECT card_type FROM card WHERE card_id='" + cCard + "'", DebugTag.debugDisplay);
                                        // The card type and card group are read separately. A
                                        // failure reading the group leaves it empty without losing
                                        // the type, while a failure reading the type is only
                                        // logged.
                                        strCard_Type = (string)ConnectionData.AccessDB.GetSingle("SELECT card_type FROM card WHERE card_id='" + SqlQuote(cCard) + "'");
                                        try
                                        {
                                            var tmpGroup = ConnectionData.AccessDB.GetSingle("SELECT cardGroup FROM card WHERE card_id='" + SqlQuote(cCard) + "'");
                                            if (tmpGroup != null)
                                                strCardGroup = tmpGroup.ToString();
                                            else
                                                strCardGroup = "";
                                        }
                                        catch
                                        {
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        if (bisLogJob)
                                        {
                                            AppendTxtLog("Debug-->" + strSql + "--" + ex.Message);
                                        }
                                        clHamsDebug.doOutConsole(strSql + "--" + ex.Message, DebugTag.debugDisplay);
                                    }
                                }
                                // Some 8-character codes are generalised before lookup. Codes
                                // starting 0206 or 0403 keep their first four and last two
                                // characters, so 02061234 becomes 0206XX34. Codes starting 04, 02,
                                // 0101 or 012A keep only their prefix, so 04011234 becomes
                                // 0401XXXX.
                                if (EventCode.Length.Equals(8) && (EventCode.IndexOf("0206").Equals(0) || EventCode.IndexOf("0403").Equals(0)))
                                {
                                    EventCode = EventCode.Substring(0, 4) + "XX" + EventCode.Substring(6, 2);
                                }
                                else if (EventCode.Length.Equals(8) && (EventCode.IndexOf("04").Equals(0) || EventCode.IndexOf("02").Equals(0) || EventCode.IndexOf("0101").Equals(0) || EventCode.IndexOf("012A").Equals(0)))
                                {
                                    EventCode = EventCode.Substring(0, 4) + "XXXX";
                                }
                                // This check is separate from the branches above. Codes starting
                                // 0102 move their last two characters forward, so 01021234 becomes
                                // 010234XX.
                                if (EventCode.Length.Equals(8) && EventCode.IndexOf("0102").Equals(0))
                                {
                                    EventCode = EventCode.Substring(0, 4) + EventCode.Substring(6, 2) + "XX";
                                }
                                strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='UNI' and EventCode_Id='" + SqlQuote(EventCode) + "'");
                                // When the code has no EventCode row, the names are blanked but
                                // the company id stays "AD". The event is therefore still saved.
                                string tmpCOMPANYID = "AD";
                                DataSet dsevent = ConnectionData.AccessDB.Query(strSql);
                                if (dsevent.Tables[0].Rows.Count > 0)
                                {
                                    EventCode_Name = dsevent.Tables[0].Rows[0]["EventCode_Name"].ToString().Trim();
                                    EventCode_Level = dsevent.Tables[0].Rows[0]["EventCode_Level"].ToString().Trim();
                                    NewEventCode_Id = dsevent.Tables[0].Rows[0]["NewEventCode_Id"].ToString().Trim();
                                    NewEventCode_Name = dsevent.Tables[0].Rows[0]["NewEventCode_Name"].ToString().Trim();
                                    NewEventCode_Type = dsevent.Tables[0].Rows[0]["NewEventCode_Type"].ToString().Trim();
                                    tmpCOMPANYID = dsevent.Tables[0].Rows[0]["COMPANYID"].ToString().Trim();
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
                                    if (clHamsDebug.pDebugMonitor == DebugTag.Message)
                                    {
                                        clHamsDebug.doOutConsole("Start 查詢事件名、事件級別", DebugTag.debugDisplay);
                                    }
                                    // A company id of "Disable" skips the event: it is neither
                                    // saved nor shown. The cursor has already advanced past it,
                                    // and any photo has already been written.
                                    if (tmpCOMPANYID == "Disable")
                                    {
                                        if (clHamsDebug.pDebugMonitor == DebugTag.Message)
                                        {
                                            clHamsDebug.doOutConsole("排除事件-" + EventCode, DebugTag.debugDisplay);
                                        }
                                        AppendTxtLog(string.Format("Netpool Remove Record By SQL:{0}", strSql));
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    clHamsDebug.doOutConsole("查詢事件Exception-" + ex.Message, DebugTag.debugDisplay);
                                    AppendTxtLog(string.Format("{0}:{1}", "In-Polling-info_1", ex.Message.ToString()));
                                }

                                // A fresh saver is created per event with the current CCTV
                                // settings. Its row count is not checked.
                                clSaveEvent saveevent = new clSaveEvent();
                                saveevent.opcctv = opcctv;
                                saveevent.bCCTV = bCCTV;
                                saveevent.doSave(ds, EventCode_Level, clEvent.EventTime.ToString("HH:mm:ss"), EventCode_Name, EventCode, cCard, DoorName,
                                                    DeviceID, DeviceName, DeviceType, Device1ID, Device1Name, eventDate, cReaderID, strShift, strInOut,
                                                    strCard_Type, sorgshift, NewEventCode_Id, NewEventCode_Name, NewEventCode_Type, strCardGroup,sSwipePic);

                                //--巡更
                                if (strCard_Type == "4" && ds.Tables[0].Rows.Count > 0)
                                {
                                    // Card type 4 with a matched holder is passed to the patrol
                                    // control as holder id, card, name, time and device.
                                    classPatrolMonitor cPatrolMon = new classPatrolMonitor(ds.Tables[0].Rows[0]["emp_ID"].ToString(), cCard,
                                         ds.Tables[0].Rows[0]["Emp_CName"].ToString(), cDate, DeviceID);
                                    ucPatrol.AddPollingData(cPatrolMon);
                                }

                                doRefreshScreen("HAC-990");

                                if (!bAutoFlag) // only AddEvent
                                {
                                    if (sSwipePic != string.Empty)
                                    {
                                        string sPath= Directory.GetCurrentDirectory() + "\\RecImage\\HAC990\\" + clEvent.EventTime.ToString("yyyyMMdd");
                                        ptbPitcute.ImageLocation = sPath + "\\" + sSwipePic;
                                        // The 100 ms pause lets the picture show between events.
                                        // Cancelling the token here raises
                                        // OperationCanceledException, which ends the loop with
                                        // resultCode 0 so the cursor is still saved.
                                        await Task.Delay(100, token);
                                    }
                                }
                            }                        
                        }
                        else
                        {
                            // An empty page is a normal stop. resultCode stays non-negative, so
                            // the cursor is saved.
                            resultCode = 1010;
                            bFlag = false;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        resultCode = 0;
                        // Cancellation counts as success, so the cursor reached so far is
                        // persisted.
                        break;
                    }
                    catch (Exception ex)
                    {
                        AppendTxtLog("Polling Decode Fail_2..." + DateTime.Now.ToString() + ",HAC-990:" + address + ", Error Code:" + ex.Message);
                        // Other errors are logged and the loop carries on with the cursor already
                        // advanced. A later successful pass sets resultCode back to 0.
                        prevRecordEL = 0;
                        resultCode = -1;
                    }
                }

                // Saves the cursor as yyyy-MM-dd HH:mm:ss. The next run reads it back as the start
                // of its first query.
                if (resultCode >= 0)
                    ConnectionData.AccessDB.ExecuteSql("Update DeployDevice  set DeployDevice_StartDate='" + dtLast.ToString("yyyy-MM-dd HH:mm:ss")
                        + "'  where DeployDevice_ID='" + DeployDevice_Id + "' ");

            }
            catch (Exception ex)
            {
                // Any error outside the loop, including one from the cursor update, ends the run.
                // The message is kept only in a local.
                var sMsg = ex.Message;
            }
        }

        /// <summary>
        /// Returns the saved file's name, or an empty string when there is no photo, the path is
        /// rejected or decoding fails. Callers build the full path from the event date.
        /// </summary>
        private string WriteToImage(string sDeviceL1, string sEventDateTime, string sCardId, string sPhoto)
        {
            string sString = string.Empty;
            // When called off the UI thread, the call re-enters itself through Invoke and returns
            // the UI-thread result.
            if (this.InvokeRequired)
            {
                WriteToImageCallBack tdWtoImag = new WriteToImageCallBack(WriteToImage);
                sString = (string)Invoke(tdWtoImag, new object[] { sDeviceL1, sEventDateTime, sCardId, sPhoto });
                return sString;
            }

            if (sPhoto == string.Empty) return sString;
            // The folder comes from the first eight characters of the time stamp, which the caller
            // passes as yyyyMMdd_HHmmss.
            string sPath = Directory.GetCurrentDirectory() + "\\RecImage\\HAC990\\" + sEventDateTime.Substring(0, 8);
            if (!Directory.Exists(sPath)) Directory.CreateDirectory(sPath);

            // Characters not allowed in file names are replaced with underscores. For example,
            // device D1, time 20240201_142930 and card 123 give D1_20240201_142930_123.jpg.
            string sCardPart = sCardId ?? string.Empty;
            foreach (char cInvalid in Path.GetInvalidFileNameChars())
                sCardPart = sCardPart.Replace(cInvalid, '_');
            string sFileName = sDeviceL1 + "_" + sEventDateTime + "_" + sCardPart + ".jpg";
            string sBaseFull = Path.GetFullPath(sPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The combined path must still lie inside the dated folder, otherwise nothing is
            // written.
            if (!Path.GetFullPath(Path.Combine(sPath, sFileName)).StartsWith(sBaseFull, StringComparison.OrdinalIgnoreCase))
                return sString;
            Byte[] bytePhoto = new Byte[] { };
            
            try
            {                
                // The photo arrives as Base64. An invalid string or unreadable image falls into
                // the catch and returns empty.
                bytePhoto = Convert.FromBase64String(sPhoto);
                MemoryStream ms = new MemoryStream(bytePhoto);

                System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                // Saved through a FileStream: under Mono the native GDI+ save does not take the
                // backslash path that MONO_IOMAP maps for the managed file calls.
                using (FileStream fs = File.Create(sPath + "\\" + sFileName)) img.Save(fs, img.RawFormat);
                sString = sFileName;
            }
            catch (Exception ex)
            {
                var sMr = ex.Message;
                sString = string.Empty;
            }

            return sString;
        }


        /// <summary>
        /// Stopping is ordered: clear the flag, cancel the token, then await the task. Awaiting
        /// lets the loop save its cursor before the task and token source are released.
        /// </summary>
        private async Task StopPollingAsync()
        {
            startPolling = false;            
            if (cts != null && !cts.IsCancellationRequested) cts.Cancel();
            if (tdTask != null)
            {
                try
                {
                    await tdTask;
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    AppendTxtLog("Stop Polling Exception: " + ex?.ToString());
                }
                finally
                {
                    tdTask = null;
                    // The token source is disposed only after the task has finished, so the loop
                    // never sees a disposed token.
                    cts.Dispose();
                    cts = null;
                }
            }
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
