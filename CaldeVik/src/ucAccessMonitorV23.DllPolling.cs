/*
 * Polls an access controller in a loop, decodes each batch of event records, fills in names from
 * the database and passes every record to clSaveEvent and the screen refresh. GetPolling chooses a
 * polling call from strDeviceType, keeps the read position in prevRecordEL between passes, and
 * loops while resultCode is 0 and startPolling is set. For each record a decode stage fills shared
 * fields (EventCode, StatusCode, cDate, cCard, cReaderID, strInOut, strShift), and the later
 * event-name, door, employee, card and mail stages read those fields, so the stages must keep
 * their order. After the loop the channel is closed through a call chosen by the same type tests,
 * and AccessDB.iOpen is set back from 2 to 0.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using TRAC2000DLL = SDKLibrary.THDACS;
using TRAC2000ELDLL = SDKLibrary.THDACS;
using NEventStruct = SDKLibrary.EventStruct;
using WCLPatrol;
using MultiLanguage;
#endregion

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        #region GetPolling()

        /// <summary>
        /// Runs until a poll fails or decodes badly, startPolling is cleared or bIsSchedulActive is
        /// set. obj2400n is not read in this method. All state is carried in instance fields, so a
        /// second GetPolling running at the same time on this control would overwrite the fields
        /// the first one is using.
        /// </summary>
        public void GetPolling(string strDeviceType, System.Object obj2400n)
        {
            // Debug output is written only when the monitor debug tag is Running. Further down,
            // some doOutConsole calls skip this check and are made on every record.
            if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
            {
                CommLibrary.clHamsDebug.doOutConsole(CommLibrary.clGetMethodName.GetType().Name.ToString() + "." + CommLibrary.clGetMethodName.GetCurrentMethod() + " Start " + strDeviceType, CommLibrary.DebugTag.MonitorDetail);
            }
            // Clears the lookup results left by a previous run. Inside the loop they are
            // overwritten per record, but a stage that fails or finds no row can leave values from
            // an earlier record in place.
            EventCode_Name = "";
            EventCode_Level = "";
            NewEventCode_Id = "";
            NewEventCode_Name = "";
            NewEventCode_Type = "";
            DoorName = "";
            DeviceID = "";
            DeviceName = "";
            DeviceType = "";
            Device1ID = "";
            Device1Name = "";

            datetime = "";
            // Same timeout value for every polling call below. It is passed straight to the DLL.
            timeout = 2000;


            dataBuffer.Initialize();
            recordLen = 0;
            // flag is set to 1 or 2 from the device type here and to 3 at the line further down
            // that matches str940PE. Only flag == 3 is tested later, when choosing the HMS event
            // code.
            flag = 0;

            // Both lists are matched with IndexOf on the whole text, not split on commas. Any type
            // string that occurs inside the text matches, including one that is only part of a
            // longer entry. Some entries carry quotes and some do not, which makes no difference
            // to a substring search.
            string str2000PS = "RAC-2000P,RAC-2000G,RAC-2000PS,RAC-2000PN,RAC-2000PSN,'RAC-2000WS','RAC-2000WSN','HDP-100','RAC-4600','RAC-4600N'";
            string str940PE = "'RAC-940PE','RAC-940PM','RAC-960PE','RAC-960PM','RAC-960PMF','RAC-960PEF','RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PMF','RAC-970PEF','RAC-971PMF','RAC-971PEF','RAC-852PMFV','RAC-852PEFV','RAC-820PMFV','RAC-820PMF','RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF',',RAC-820PEF','RAC-960PME','RAC-850PMFA'";
            // Appends more entries to str940PE. The comma at the front keeps the last entry of the
            // base text apart from the first new one.
            str940PE += ",'RAC-810PMF','RAC-A10PM','RAC-A10PE'";

            if (strDeviceType == "RAC-2000G") flag = 1;
            if (strDeviceType == "RAC-2200") flag = 2;

            // Starting at 0 lets the while test pass the first time. The first step of every pass
            // then sets it to -1.
            resultCode = 0;

            if (bisLogJob) AppendTxtLog("Start Polling..." + DateTime.Now.ToString());
            
            // Each decoding branch replaces this list. It is cleared at the start of every pass,
            // so an empty list means the branch did not decode into it this pass.
            List<SDKLibrary.clPubEvent> pubEventList = new List<SDKLibrary.clPubEvent>();

            // One pass reads one batch from the controller and then processes recordLen records.
            // Any non-zero resultCode ends the loop after the current pass, and the channel is
            // closed after the loop.
            while (resultCode == 0 && startPolling)
            {
                // Checked again inside the loop so that a schedule or stop request made during a
                // pass ends the loop before the next poll.
                if (bIsSchedulActive) { break; }
                if (!startPolling) { break; }
                // The display tables are trimmed through OnUIThread, so these changes run on the
                // UI thread and not on the polling thread. dt and dt2 are emptied once they pass
                // five rows, and their row pointers are reset to 0.
                OnUIThread(() => {
                if (dt.Rows.Count > 5)
                {
                    irowdt1 = 0;
                    dt.Rows.Clear();
                }
                if (dt1.Rows.Count > 6)
                {
                    // Deletes from index Count-2 down to 0, which keeps only the newest row of
                    // dt1. For example, with 8 rows it removes indexes 6 to 0. irowdt2 becomes 1
                    // because one row is left.
                    for (int i = dt1.Rows.Count-2; 0 <= i; i--) dt1.Rows.RemoveAt(i);
                    irowdt2 = 1;
                }
                
                if (dt2.Rows.Count > 5)
                {
                    irowdt3 = 0;
                    dt2.Rows.Clear();
                }
                });

                // Set to -1 so that a branch which never calls a polling function cannot leave the
                // loop running. The branch for the N-series 2400 type does not assign resultCode
                // in this method.
                resultCode = -1;
                pubEventList.Clear();
                // Zeros the whole receive buffer so that no bytes from the previous batch are left
                // behind.
                for (int i = 0; i < dataBuffer.Length; i++)
                {
                    dataBuffer[i] = 0;
                }
                if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                {
                    CommLibrary.clHamsDebug.doOutConsole("Before Polling...", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                }
                // This test, which excludes HDE-100, the RAC-2400 types and every family whose DLL
                // accepts the type, appears again further down. The copies differ: the decode
                // stage also excludes CRAC940_DLL and CRAC960_DLL types, and the door-lookup stage
                // excludes CRAC940_DLL types. A change to one copy must be checked against the
                // others.
                if (strDeviceType != "HDE-100" && CHDE200_DLL.IsAllowDevice(strDeviceType) == false
                    && CHDE200N_DLL.IsAllowDevice(strDeviceType) == false
                    && CHDE960_DLL.IsAllowDevice(strDeviceType) == false
                    && strDeviceType.IndexOf("RAC-2400") == -1 && CHTA_DLL.IsAllowDevice(strDeviceType) == false && CHTA8x0_DLL.IsAllowDevice(strDeviceType) == false && CRAC340DLL.IsAllowDevice(strDeviceType) == false)
                {
                    // Device types found in str940PE set flag 3. The event-name stage then builds
                    // an HMS code from the middle digits of EventCode for records that carry a
                    // card.
                    if (str940PE.IndexOf(strDeviceType) >= 0)
                    {
                        flag = 3;
                    }
                    int recordsCount = 0;
                    string strType = "RAC-940";
                    // Members of str2000PS use Polling and keep strType "RAC-2000", or "RAC-4600"
                    // when the type contains RAC-46. Every other type on this path uses Polling1F
                    // with "RAC-940". strType decides how decode.doDecode reads the buffer.
                    if (str2000PS.IndexOf(strDeviceType) >= 0)
                    {
                        // Reads from position prevRecordEL. recordLen comes back as the new
                        // position and recordsCount as the number of records in dataBuffer for the
                        // decoder.
                        resultCode = CRAC940_DLL.Polling(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, ref recordsCount, handle, timeout, null);
                        strType = "RAC-2000";
                        if (strDeviceType.IndexOf("RAC-46") >= 0)
                        {
                            strType = "RAC-4600";
                        }
                        if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                        {
                            CommLibrary.clHamsDebug.doOutConsole("CRAC940_DLL.Polling" + strType, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                        }
                    }
                    else
                    {
                        resultCode = CRAC940_DLL.Polling1F(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, ref recordsCount, handle, timeout, null);
                        strType = "RAC-940";
                        if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                        {
                            CommLibrary.clHamsDebug.doOutConsole("CRAC940_DLL.Polling1F" + strType, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                        }
                    }
                    // Overrides strType for one exact type string after either call, so that the
                    // decoder gets that type's own label.
                    if (strDeviceType == "RAC-2000G") strType = "RAC-2000G";
                    if (resultCode == 0)
                    {
                        try
                        {
                            
                            // The read position moves forward only after a successful poll, and is
                            // set to 0 again if decoding throws. In that case the next run starts
                            // reading from position 0.
                            prevRecordEL = recordLen;
                            // Fills pubEventList from the raw buffer. The decode stage below reads
                            // fields from this list instead of casting structs, as long as the
                            // list has at least recordLen entries.
                            pubEventList = decode.doDecode(dataBuffer, recordsCount, RAC2000Id, strType);
                            if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                            {
                                CommLibrary.clHamsDebug.doOutConsole("decode.doDecode" + pubEventList.Count.ToString(), CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            }
                        }
                        catch (Exception ex)
                        {
                            // A decode error is logged and then handled as a failed poll
                            // (resultCode -1). This ends the loop after the b104070021 step.
                            AppendTxtLog("Polling Decode Fail..." + DateTime.Now.ToString() + ", " + strType + ", Error Code:" + ex.Message);
                            prevRecordEL = 0;
                            resultCode = -1;
                        }
                    }
                    else prevRecordEL = 0;
                    if (bisLogJob) AppendTxtLog("Start Polling0..." + DateTime.Now.ToString());
                    // prevRecord tracks prevRecordEL on this path only. It is not read in this
                    // method.
                    if (resultCode == 0) prevRecord = recordLen;
                    else prevRecord = 0;
                }
                else
                {
                    // The types below are tried in a fixed order. A type that contains "RAC-2400-"
                    // is handled here, and the check for the N form comes next.
                    if (strDeviceType.IndexOf("RAC-2400-") >= 0)
                    {
                        int bSend = 0;
                        if (bisLogJob) AppendTxtLog("Start Polling0..." + DateTime.Now.ToString() + ", resultCode=" + resultCode.ToString());
                        // bSend 0 and the last argument 1 are fixed. As in the other branches,
                        // prevRecordEL moves forward to recordLen only when the call returns 0.
                        resultCode = CRAC2400DLL.PollingEx(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, handle, timeout, bSend, 1);
                        if (bisLogJob) AppendTxtLog("Start Polling1..." + DateTime.Now.ToString() + ", resultCode=" + resultCode.ToString() + ", recordLen=" + recordLen.ToString());
                        if (resultCode == 0) prevRecordEL = recordLen;
                        else prevRecordEL = 0;
                    }
                    else if (strDeviceType.IndexOf("RAC-2400N-") >= 0)
                    {
                        // Hands this device type to Dowork_PollingNCU with fixed arguments.
                        // Nothing here decodes into dataBuffer or assigns resultCode, so unless
                        // that method changes resultCode, the loop ends after this pass.
                        Dowork_PollingNCU("", address, "3196", 1, "RAC2400N", 0);

                    }
                    else if (CHDE200_DLL.IsAllowDevice(strDeviceType))
                    {
                        // The HDE200, HDE200N and HDE960 families return raw records. They are
                        // cast from dataBuffer in the decode stage, so pubEventList is left empty.
                        resultCode = CHDE200_DLL.PollingEx(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, handle, timeout);
                        if (resultCode == 0) prevRecordEL = recordLen;
                        else prevRecordEL = 0;
                    }
                    else if (CHDE200N_DLL.IsAllowDevice(strDeviceType))
                    {
                        resultCode = CHDE200N_DLL.PollingExEx(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, handle, timeout);
                        if (resultCode == 0) prevRecordEL = recordLen;
                        else prevRecordEL = 0;
                    }
                    else if (CHDE960_DLL.IsAllowDevice(strDeviceType))
                    {
                        resultCode = CHDE960_DLL.PollingEx(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, handle, timeout);
                        if (resultCode == 0) prevRecordEL = recordLen;
                        else prevRecordEL = 0;
                    }
                    else if (CRAC340DLL.IsAllowDevice(strDeviceType))//340
                    {
                        // This family is decoded into pubEventList, just like the classic path,
                        // with the same rule that prevRecordEL moves forward only on success and
                        // is set to 0 on failure.
                        int recordsCount = 0;
                        resultCode = CRAC340DLL.Polling(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, ref recordsCount, handle, timeout);
                        if (resultCode == 0)
                        {
                            try
                            {
                                prevRecordEL = recordLen;
                                pubEventList = decode.doDecode(dataBuffer, recordsCount, RAC2000Id, "RAC-340");
                            }
                            catch (Exception ex)
                            {
                                AppendTxtLog("Polling Decode Fail..." + DateTime.Now.ToString() + ", RAC-340, Error Code:" + ex.Message);
                                prevRecordEL = 0;
                                resultCode = -1;
                            }
                        }
                        else
                        {
                            prevRecordEL = 0;
                        }

                    }
                    else if (CHTA_DLL.IsAllowDevice(strDeviceType))
                    {
                        // This call is not guarded by the debug tag, so it runs on every poll.
                        CommLibrary.clHamsDebug.doOutConsole("GetPolling..PollingEx-" + strDeviceType, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                        // The last argument is a flag worked out from the same device type by
                        // CHTA_DLL.IsAGC_Device.
                        resultCode = CHTA_DLL.PollingEx(RAC2000Id,prevRecordEL, dataBuffer, ref recordLen, handle, timeout, CHTA_DLL.IsAGC_Device(strDeviceType));
                        if (resultCode == 0)
                        {
                            prevRecordEL = recordLen;
                        }
                        else prevRecordEL = 0;
                    }
                    else if (CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                    {
                        resultCode = CHTA8x0_DLL.PollingEx(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, handle, timeout);
                        if (resultCode == 0) prevRecordEL = recordLen;
                        else prevRecordEL = 0;
                    }
                    else
                    {
                        // The fallback uses CRAC340DLL.Polling. This reaches HDE-100 and any type
                        // that matched none of the families, even though that type also failed
                        // CRAC340DLL.IsAllowDevice.
                        int recordsCount = 0;
                        resultCode = CRAC340DLL.Polling(RAC2000Id, prevRecordEL, dataBuffer, ref recordLen, ref recordsCount, handle, timeout);
                        if (resultCode == 0)
                        {
                            try
                            {
                                prevRecordEL = recordLen;
                                // HDE-100 is decoded under its own label. Any other type reaching
                                // this point uses the same label as the CRAC340DLL branch.
                                if (strDeviceType == "HDE-100")
                                {
                                    pubEventList = decode.doDecode(dataBuffer, recordsCount, RAC2000Id, "HDE-100");
                                }
                                else
                                {
                                    pubEventList = decode.doDecode(dataBuffer, recordsCount, RAC2000Id, "RAC-340");
                                }
                            }
                            catch (Exception ex)
                            {
                                AppendTxtLog("Polling Decode Fail..." + DateTime.Now.ToString() + ", RAC-340, Error Code:" + ex.Message);
                                resultCode = -1;
                                prevRecordEL = 0;
                            }
                        }
                        else prevRecordEL = 0;
                    }
                }
                // After every poll, a connection entry goes to uc104070021. It runs even when the
                // poll failed, so that the disconnect is reported before the loop ends.
                if (b104070021)
                {
                    WCLPatrol.class104070021 c104070021 = new WCLPatrol.class104070021();
                    c104070021.DoorKey = DeployDevice_Id;
                    // Result 0 or -1010 counts as connected ("1"), anything else as "0". The
                    // bitwise | on two bools gives the same result as ||.
                    if (resultCode == 0 | resultCode == -1010)
                    {
                        c104070021.DoorConnect = "1";
                        c104070021.DoorStatus = "";
                    }
                    else
                    {
                        c104070021.DoorStatus = "";
                        c104070021.DoorConnect = "0";
                    }
                    // The backslashes make the slashes literal, so the date separator stays "/" in
                    // every culture.
                    c104070021.DoorTime = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", DateTime.Now);
                    uc104070021.AddPollingData(c104070021);
                }



                // Records are handled only after a successful poll. recordLen is used as the
                // record count for all families.
                if (resultCode == 0)
                {
                    if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                    {
                        CommLibrary.clHamsDebug.doOutConsole("Start 解刷卡記錄並存入資料庫", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                    }
                    SEventStruct ev;
                    EventStruct ev2400;
                    NEventStruct evNCU;
                    // Each record goes through the stages decode, event name, door and device,
                    // employee, card, mail, shift, save and refresh. A continue in any stage skips
                    // the rest of the stages for that record.
                    for (int k = 0; k < recordLen; k++)
                    {
                        // Marks the database as opened by this poll (2) only if nobody else holds
                        // it (0). The matching reset after the loop acts only on the value 2.
                        if (ConnectionData.AccessDB.iOpen == 0) ConnectionData.AccessDB.iOpen = 2;
                        // strInOut is not reset here, so a branch that leaves it unset carries on
                        // the value from the previous record.
                        EventCode = "";
                        cDate = "";
                        cCard = "";
                        cDeviceID = "";
                        cReaderID = "";
                        StatusCode = "";
                        strShift = "";
                        //********解刷卡記錄並存入資料庫***************//
                        #region 解刷卡記錄並存入資料庫
                        //2200,2400,859,460P,460PS,340--042,043,059
                        if (strDeviceType != "HDE-100" && CHDE200_DLL.IsAllowDevice(strDeviceType) == false
                            && CHDE200N_DLL.IsAllowDevice(strDeviceType) == false
                            && CHDE960_DLL.IsAllowDevice(strDeviceType) == false
                            && strDeviceType.IndexOf("RAC-2400") == -1
                            && CHTA_DLL.IsAllowDevice(strDeviceType) == false
                            && CHTA8x0_DLL.IsAllowDevice(strDeviceType) == false
                            && CRAC340DLL.IsAllowDevice(strDeviceType) == false
                            && CRAC940_DLL.IsAllowDevice(strDeviceType) == false
                            && CRAC960_DLL.IsAllowDevice(strDeviceType) == false)
                        {
                            // On the classic path, members of str2000PS read from pubEventList.
                            // Fields are set only when the list holds at least recordLen entries;
                            // if it is shorter, the fields stay empty for this record.
                            if (str2000PS.IndexOf(strDeviceType) >= 0)
                            {
                                if (pubEventList.Count >= recordLen)
                                {
                                    cDate = string.Format(new CultureInfo("en-GB"), "{0:yyyy\\/MM\\/dd HH:mm:ss}", pubEventList[k].EventDate);
                                    cDeviceID = pubEventList[k].ReaderNo;
                                    // Pads to at least four characters and keeps the last four.
                                    // For example, "5" becomes "005" (no cut, since it is not
                                    // longer than 4), and "123" becomes "00123" and then "0123".
                                    EventCode = "00" + pubEventList[k].EventCode;
                                    EventCode = EventCode.Length > 4 ? EventCode.Substring(EventCode.Length - 4, 4) : EventCode;
                                    cReaderID = pubEventList[k].ReaderNo;
                                    strInOut = pubEventList[k].InOut;
                                    cCard = pubEventList[k].EventCard;
                                    strShift = pubEventList[k].EventShift;
                                }
                            }
                            else
                            {
                                // Record k is cast from byte offset k times the size of
                                // SEventStruct. For example, with a struct size S, record 2 starts
                                // at 2*S.
                                ev = (SEventStruct)TCommon.BytesToStuct(dataBuffer, typeof(SEventStruct), Marshal.SizeOf(typeof(SEventStruct)) * k);
                                // Pads on the left and keeps the last four characters. For
                                // example, "12" becomes "000012" and then "0012". Codes shorter
                                // than four characters are always padded up to four.
                                EventCode = "0000" + TCommon.ByteArrayToStringFor2000G(ev.cEventCode).Replace("\0", "");
                                EventCode = EventCode.Substring(EventCode.Length - 4, 4);
                                cDate = TCommon.ByteArrayToString(ev.cDateTime).Replace("\0", "");
                                cCard = TCommon.ByteArrayToString(ev.cCard).Replace("\0", "");
                                cCard = TCommon.ByteArrayToString(ev.cCard).Replace("ÿ", ""); //紀錄顯示卡號不要有ÿ
                                if (strDeviceType == "RAC-940ZM")//2021-01-18:顯示卡號車號
                                {
                                    string cstring = CommLibrary.CommMsg.Bytes2HexStr(ev.cCard, false);
                                    // The hex form of the card bytes is tested. If it has at least
                                    // 20 characters and characters 15 to 19 are "F0000", only the
                                    // first 15 hex characters are kept as the card.
                                    if (cstring.Length >= 20) //真實卡號前15碼，後5碼是車號。
                                    {
                                        if (cstring.Substring(15, 5) == "F0000")
                                        {
                                            cCard = cstring.Substring(0, 15);
                                        }
                                    }
                                }
                                cDeviceID = TCommon.ByteArrayToString(ev.cDeviceID).Replace("\0", "");
                                cReaderID = TCommon.ByteArrayToString(ev.cReaderID).Replace("\0", "");
                                // The default shift is the middle two characters of the code. For
                                // example, "0122" gives "12". When a card is present, the next
                                // test overrides it with the first two characters, here "01".
                                strShift = EventCode.Substring(1, 2); //2021/02/20: ELV,AMF,AHE Product Id 第二碼解析比較錯誤，Ex:0007,Ex:0122,但第一碼沒有確保能改，只好用這個方式解析。
                                if (strDeviceType == "RAC-2200")
                                {
                                    string cstr = cReaderID;
                                    // The raw reader id is mapped through ConvertRAC2200ReaderID.
                                    // When job logging is on, the old and new ids are logged.
                                    cReaderID = ConvertRAC2200ReaderID(cReaderID);
                                    if (bisLogJob) AppendTxtLog("2200Reader-->" + cDate + " " + cCard + " Old:" + cstr + " New:" + cReaderID);
                                }
                                if (cCard.Length > 0 & EventCode.Length == 4) strShift = EventCode.Substring(0, 2); //有打卡記錄，後兩碼帶該事件幾號班。

                                // For HDP types, event codes 0505 and 0506 are dropped before any
                                // lookup or save.
                                if (strDeviceType.IndexOf("HDP") >= 0 && (EventCode == "0505" || EventCode == "0506")) continue; //--PDA 1090,1096事件不存檔

                                // Reader 1 takes the R0INOUT column of this device's row in
                                // dst.Tables[0], and any other reader takes R1INOUT.
                                // Convert.ToInt16 throws if cReaderID is not numeric, and there is
                                // no catch here.
                                if (Convert.ToInt16(cReaderID) == 1)
                                {
                                    strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                }
                                else
                                {
                                    strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                }
                            }
                        }
                        else if (strDeviceType.IndexOf("RAC-2400") >= 0)
                        {
                            // --2400--
                            ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                            // The 2400 family is always cast from the raw buffer. Its event code
                            // is kept unpadded and is rebuilt from StatusCode in the event-name
                            // stage.
                            EventCode = TCommon.ByteArrayToString(ev2400.EventCode).Replace("\0", "");
                            cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                            cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                            cReaderID = cDeviceID; //20180118 因目前1486E-02韌體會回收費站編號，未來會改回通道編號，但程式已經更新請求韌體端先將通道編號放到本欄位上這是因為PC端卡號欄位過長所以把通道編號放到讀卡編號裡面。
                            StatusCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                            // The card is read only when StatusCode is not "00". Otherwise cCard
                            // stays empty from the reset at the top of the record.
                            if (StatusCode != "00") cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                            // Reader "FFFF" leaves strInOut unchanged. Other readers below 16 are
                            // In ("0") and 16 or above are Out ("1"). For example, reader 3 gives
                            // "0" and reader 18 gives "1".
                            if (cReaderID != "FFFF")
                            {
                                if (Convert.ToInt16(cReaderID) < 16)
                                {
                                    strInOut = "0"; //IN
                                }
                                else
                                {
                                    strInOut = "1"; //OUT 
                                }
                            }
                        }
                        else if (CHDE200_DLL.IsAllowDevice(strDeviceType))
                        {
                            ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                            EventCode = TCommon.ByteArrayToString(ev2400.EventCode).Replace("\0", "");
                            cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                            cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                            cReaderID = cDeviceID; //20180118 因目前1486E-02韌體會回收費站編號，未來會改回通道編號，但程式已經更新請求韌體端先將通道編號放到本欄位上這是因為PC端卡號欄位過長所以把通道編號放到讀卡編號裡面。
                            StatusCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                            // Unlike the 2400 branch, records whose StatusCode is "00" are skipped
                            // entirely for this family.
                            if (StatusCode != "00") cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                            else continue;
                        }
                        else if (CHDE200N_DLL.IsAllowDevice(strDeviceType))
                        {
                            // The HDE200N family uses the NEventStruct layout, so the offsets step
                            // by that struct's size and not by EventStruct's.
                            evNCU = (NEventStruct)TCommon.BytesToStuct(dataBuffer, typeof(NEventStruct), Marshal.SizeOf(typeof(NEventStruct)) * k);
                            EventCode = TCommon.ByteArrayToString(evNCU.EventCode).Replace("\0", "");
                            cDate = TCommon.ByteArrayToString(evNCU.DateTime).Replace("\0", "");
                            cDeviceID = TCommon.ByteArrayToString(evNCU.DeviceID).Replace("\0", "");
                            cReaderID = cDeviceID; //20180118 因目前1486E-02韌體會回收費站編號，未來會改回通道編號，但程式已經更新請求韌體端先將通道編號放到本欄位上這是因為PC端卡號欄位過長所以把通道編號放到讀卡編號裡面。
                            StatusCode = TCommon.ByteArrayToString(evNCU.StatusCode).Replace("\0", "");
                            if (StatusCode != "00") cCard = TCommon.ByteArrayToString(evNCU.Card).Replace("\0", "");
                            else continue;
                        }
                        else if (CHDE960_DLL.IsAllowDevice(strDeviceType))
                        {
                            ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                            EventCode = TCommon.ByteArrayToString(ev2400.EventCode).Replace("\0", "");
                            cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                            cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                            cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                            StatusCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                            // For code "0000", bits 1 and 2 of the first StatusCode byte give the
                            // reader. For example, "0A" is 10; 10 & 6 is 2, shifted right gives 1,
                            // plus 1 gives reader "2" with strInOut "4". Other codes use the
                            // device id as reader and set strInOut to "0".
                            if (EventCode == "0000")
                            {
                                int ireaderNum = Convert.ToInt32(StatusCode.Substring(0, 2), 16);
                                int irlsdoor = (ireaderNum & 0x06) >> 1;
                                irlsdoor += 1;
                                cReaderID = irlsdoor.ToString();
                                strInOut = cReaderID == "1" ? "3" : "4";
                            }
                            else
                            {
                                cReaderID = cDeviceID;
                                strInOut = "0";
                            }
                        }
                        else
                        {
                            if (CRAC340DLL.IsAllowDevice(strDeviceType))
                            {
                                // This family takes its fields from pubEventList. Bit 8 of the hex
                                // code picks reader "1" with R1INOUT, and otherwise reader "0"
                                // with R0INOUT. For example, code "0C" is 12, and 12 & 8 = 8 gives
                                // reader "1".
                                if (pubEventList.Count >= recordLen)
                                {
                                    cDate = cDate = string.Format(new CultureInfo("en-GB"), "{0:yyyy\\/MM\\/dd HH:mm:ss}", pubEventList[k].EventDate);
                                    cDeviceID = pubEventList[k].ReaderNo;
                                    EventCode = pubEventList[k].EventCode;
                                    StatusCode = pubEventList[k].EventCode;
                                    if ((Convert.ToInt16(StatusCode, 16) & 8) == 8)
                                    {
                                        cReaderID = "1";
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                    }
                                    else
                                    {
                                        cReaderID = "0";
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                    }
                                    cCard = pubEventList[k].EventCard;
                                }
                            }
                            else if (CRAC940_DLL.IsAllowDevice(strDeviceType))
                            {
                                // This branch is reached for types that CRAC940_DLL accepts,
                                // because the first decode test excludes them. InOut "1" maps to
                                // reader "2" and R1INOUT, and any other value maps to reader "1"
                                // and R0INOUT.
                                if (pubEventList.Count >= recordLen)
                                {
                                    cDate = cDate = string.Format(new CultureInfo("en-GB"), "{0:yyyy\\/MM\\/dd HH:mm:ss}", pubEventList[k].EventDate);
                                    cDeviceID = pubEventList[k].ReaderNo;
                                    EventCode = "00" + pubEventList[k].EventCode;
                                    if (pubEventList[k].InOut == "1")
                                    {
                                        cReaderID = "2";
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                    }
                                    else
                                    {
                                        cReaderID = "1";
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                    }
                                    cCard = pubEventList[k].EventCard;
                                    strShift = pubEventList[k].EventShift;
                                }

                            }
                            else if (CHTA_DLL.IsAllowDevice(strDeviceType))
                            {
                                // Here the StatusCode field holds the whole code. Its first two
                                // characters become StatusCode, the third character becomes the
                                // shift, and the fourth character, read as a hex digit, picks the
                                // reader.
                                ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                                cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                                cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                                cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("ÿ", ""); //紀錄顯示卡號不要有ÿ
                                cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                                EventCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                                StatusCode = EventCode.Substring(0, 2);
                                // An even hex digit (0, 2, ..., E) in the fourth position means
                                // reader "1", and an odd one means "2". For example, "0105" ends
                                // in 5, which gives reader "2" and strInOut "4". The code must
                                // have at least four characters, or the index throws.
                                cReaderID = EventCode[3] == '0' | EventCode[3] == '2' | EventCode[3] == '4' | EventCode[3] == '6' | EventCode[3] == '8' | EventCode[3] == 'A' | EventCode[3] == 'C' | EventCode[3] == 'E' ? "1" : "2";
                                strShift = EventCode.Substring(2, 1);
                                strInOut = cReaderID == "1" ? "3" : "4";
                            }
                            else if (CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                            {
                                ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                                cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                                cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                                cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                                EventCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                                // The code is parsed as hex. Bit 0 becomes StatusCode as two hex
                                // digits, and bits 2 and 3 pick the shift letter. For example,
                                // "0D" is 13: 13 & 1 gives "01", and (13 & 12) >> 2 = 3 gives "D".
                                int IstatusCode = Convert.ToInt32(EventCode,16);
                                StatusCode = (IstatusCode & 1).ToString("X2");
                                int iShift = (IstatusCode & 12) >> 2;
                                switch (iShift)
                                {
                                    case 1:
                                        strShift = "B";
                                        break;
                                    case 2:
                                        strShift = "C";
                                        break;
                                    case 3:
                                        strShift = "D";
                                        break;
                                    default:
                                        strShift = "A";
                                        break;
                                }
                                cReaderID = "1";
                                strInOut = "3";
                            }
                            else
                            {
                                // Any other type here reads pubEventList when it is long enough.
                                // strInOut taken from the list is then replaced by the R0INOUT or
                                // R1INOUT lookup for reader 1 or any other reader.
                                if (pubEventList.Count >= recordLen)
                                {
                                    cDate = string.Format(new CultureInfo("en-GB"), "{0:yyyy\\/MM\\/dd HH:mm:ss}", pubEventList[k].EventDate);
                                    cDeviceID = pubEventList[k].ReaderNo;
                                    cReaderID = pubEventList[k].ReaderNo;
                                    EventCode = pubEventList[k].EventCode;
                                    StatusCode = pubEventList[k].EventCode;
                                    cCard = pubEventList[k].EventCard;
                                    strShift = pubEventList[k].EventShift;
                                    strInOut = pubEventList[k].InOut;
                                    if (Convert.ToInt16(cReaderID) == 1)
                                    {
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R0INOUT", DeployDevice_Id);
                                    }
                                    else
                                    {
                                        strInOut = dsfun.dataTableFind(dst.Tables[0], "DeployDevice_Id", "R1INOUT", DeployDevice_Id);
                                    }
                                    if (b104070021)//修改判斷條件
                                    {
                                        // Events 0318 and 0319 also post a door status to
                                        // uc104070021, "0" for 0318 and "1" for 0319, with
                                        // DoorConnect "1".
                                        if (EventCode == "0318" | EventCode == "0319")//更換判斷依據由設備鑰匙判斷改為RAC-340&RAC-460P&RAC-460PS，無法更改
                                        {
                                            WCLPatrol.class104070021 cdsn = new WCLPatrol.class104070021();
                                            cdsn.DoorKey = DeployDevice_Id;
                                            cdsn.DoorConnect = "1";
                                            cdsn.DoorStatus = EventCode == "0318" ? "0" : "1";
                                            cdsn.DoorTime = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", DateTime.Now);
                                            uc104070021.AddPollingData(cdsn);
                                        }
                                    }
                                }
                                else
                                {
                                    // When pubEventList is shorter than recordLen, the record is
                                    // cast from the raw buffer as an EventStruct instead.
                                    ev2400 = (EventStruct)TCommon.BytesToStuct(dataBuffer, typeof(EventStruct), Marshal.SizeOf(typeof(EventStruct)) * k);
                                    EventCode = TCommon.ByteArrayToString(ev2400.EventCode).Replace("\0", "");
                                    cDate = TCommon.ByteArrayToString(ev2400.DateTime).Replace("\0", "");
                                    cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("\0", "");
                                    cCard = TCommon.ByteArrayToString(ev2400.Card).Replace("ÿ", ""); //紀錄顯示卡號不要有ÿ
                                    cDeviceID = TCommon.ByteArrayToString(ev2400.DeviceID).Replace("\0", "");
                                    StatusCode = TCommon.ByteArrayToString(ev2400.StatusCode).Replace("\0", "");
                                }
                            }
                        }
#endregion
                        //***************************************//
                        try
                        {
                            #region 查詢事件名、事件級別
                            //事件級
                            if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                            {
                                CommLibrary.clHamsDebug.doOutConsole("Start 查詢事件名、事件級別", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            }
                            // This copy of the family test does not exclude CRAC940_DLL types, so
                            // those types build their HMS query here even though they were decoded
                            // in the fallback branch.
                            if (strDeviceType != "HDE-100" && CHDE200_DLL.IsAllowDevice(strDeviceType) == false
                                && CHDE200N_DLL.IsAllowDevice(strDeviceType) == false
                            && CHDE960_DLL.IsAllowDevice(strDeviceType) == false
                            && strDeviceType.IndexOf("RAC-2400") == -1 && CHTA_DLL.IsAllowDevice(strDeviceType) == false && CHTA8x0_DLL.IsAllowDevice(strDeviceType) == false && CRAC340DLL.IsAllowDevice(strDeviceType) == false)
                            {
                                // For flag 3 records with a card, the lookup key is "00" plus the
                                // third and fourth characters. For example, EventCode "0123" gives
                                // "0023". For a code shorter than four characters, "00" is simply
                                // added in front.
                                if (flag == 3 & cCard.Length > 0)
                                {
                                    string tstrEventCodeSet = "00" + EventCode;
                                    if (EventCode.Length >= 4) tstrEventCodeSet = "00" + EventCode.Substring(2, 2);
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='HMS' and EventCode_Id='" + tstrEventCodeSet.Replace("'", "''") + "'");
                                }
                                else
                                {
                                    // Codes longer than four characters lose their first two. For
                                    // example, "00123" is looked up as "123". Single quotes are
                                    // doubled inside every lookup key.
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='HMS' and EventCode_Id='" + (EventCode.Length > 4 ? EventCode.Substring(2) : EventCode).Replace("'", "''") + "'");
                                }
                            }
                            else
                            {

                                if (strDeviceType.IndexOf("RAC-2400") >= 0)
                                {
                                    // A non-"00" status replaces the event code. For example,
                                    // status "03" gives "00030000". Codes that start with 0303,
                                    // 0302 or 031D keep their first four characters and end in
                                    // "0000" for the lookup, while EventCode itself stays whole
                                    // for the ID suffix added later.
                                    if (StatusCode != "00") EventCode = "00" + StatusCode + "0000";
                                    string sEventCode = EventCode;
                                    if (EventCode.IndexOf("0303") == 0 || EventCode.IndexOf("0302") == 0 || EventCode.IndexOf("031D") == 0)
                                    {
                                        sEventCode = EventCode.Substring(0, 4) + "0000";
                                    }
                                    // Codes containing 001F are not stored. This test runs after
                                    // the rewrite above, so it looks at the rebuilt code.
                                    if (EventCode.IndexOf("001F") >= 0) { continue; } //狀態查詢Ack不記錄
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='NCU' and EventCode_Id='" + sEventCode.Replace("'", "''") + "'");
                                }
                                else if (CHDE200_DLL.IsAllowDevice(strDeviceType) || CHDE200N_DLL.IsAllowDevice(strDeviceType))
                                {
                                    // Status "20" is renumbered to "04" before the code is built.
                                    // Any other status is used as it is.
                                    if (StatusCode == "20") StatusCode = "04"; //遊網跳抬桿的狀態碼碼的代號會是0x20跟開門的代號0x04相重複，所以將事件代碼的狀態碼上的代號往前挪。
                                    if (StatusCode != "00") EventCode = "00" + StatusCode + "0000";
                                    string sEventCode = EventCode;
                                    if (EventCode.IndexOf("0303") == 0 || EventCode.IndexOf("0302") == 0 || EventCode.IndexOf("031D") == 0)
                                    {
                                        sEventCode = EventCode.Substring(0, 4) + "0000";
                                    }
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='NCU' and EventCode_Id='" + sEventCode.Replace("'", "''") + "'");
                                }
                                else if (CHDE960_DLL.IsAllowDevice(strDeviceType))
                                {
                                    // With a card, the key is "00" plus the third and fourth
                                    // StatusCode characters. If StatusCode is shorter than four
                                    // characters, the key stays empty.
                                    if (cCard.Length > 0)
                                    {
                                        string tstrEventCodeSet = "";
                                        if (StatusCode.Length >= 4) tstrEventCodeSet = "00" + StatusCode.Substring(2, 2);
                                        strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='HMS' and EventCode_Id='" + tstrEventCodeSet.Replace("'", "''") + "'");
                                    }
                                    else
                                    {
                                        strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='HMS' and EventCode_Id='" + EventCode.Replace("'", "''") + "'");
                                    }
                                }
                                else if (CRAC340DLL.IsAllowDevice(strDeviceType))
                                {
                                    //"RAC-340"
                                    string sEventCode = EventCode;
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='R34' and EventCode_Id='" + sEventCode.Replace("'", "''") + "'");
                                }
                                else if (CHTA_DLL.IsAllowDevice(strDeviceType))
                                {
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='HTA' and EventCode_Id='" + StatusCode.Replace("'", "''") + "'");
                                }
                                else if (CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                                {
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='8X0' and EventCode_Id='" + StatusCode.Replace("'", "''") + "'");
                                }
                                else
                                {
                                    // The last fallback queries ELV codes. A non-"00" status
                                    // replaces the code, with "00" added in front when the
                                    // original code had two characters.
                                    if (StatusCode != "00")
                                    {
                                        EventCode = EventCode.Length == 2 ? "00" + StatusCode : StatusCode;
                                    }
                                    strSql = string.Format("select EventCode_Name,EventCode_Level , COMPANYID,NewEventCode_Id,NewEventCode_Name,NewEventCode_Type from EventCode where Product_Id='ELV' and EventCode_Id='" + EventCode.Replace("'", "''") + "'");
                                }
                            }
                            if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                            {
                                CommLibrary.clHamsDebug.doOutConsole("SQL-" + strSql, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            }
                            // If no row is found, companyid stays "AD". Only the value "Disable"
                            // from the EventCode row stops a record.
                            string companyid = "AD";
                            ds.Clear();
                            // ds now holds the event row. It is replaced later by the door, device
                            // and employee queries, so any use of ds depends on which query ran
                            // last.
                            ds = ConnectionData.AccessDB.Query(strSql);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                companyid = ds.Tables[0].Rows[0]["COMPANYID"].ToString().Trim();
                                EventCode_Name = ds.Tables[0].Rows[0]["EventCode_Name"].ToString().Trim();
                                EventCode_Level = ds.Tables[0].Rows[0]["EventCode_Level"].ToString().Trim();
                                NewEventCode_Id = ds.Tables[0].Rows[0]["NewEventCode_Id"].ToString().Trim();
                                NewEventCode_Name = ds.Tables[0].Rows[0]["NewEventCode_Name"].ToString().Trim();
                                NewEventCode_Type = ds.Tables[0].Rows[0]["NewEventCode_Type"].ToString().Trim();
                                // For the 2400, HDE200 and HDE200N families, a 0303 or 0302 code
                                // gets its fifth and sixth characters, read as hex, added to the
                                // names when they are 0 to 31. For example, "03031A..." adds ",
                                // ID:26". A bad parse is ignored.
                                if ((strDeviceType.IndexOf("RAC-2400") >= 0 || CHDE200_DLL.IsAllowDevice(strDeviceType) || CHDE200N_DLL.IsAllowDevice(strDeviceType))
                                    && (EventCode.IndexOf("0303") == 0 || EventCode.IndexOf("0302") == 0)
                                    )
                                {
                                    int iTemp = -1;
                                    try
                                    {
                                        iTemp = Convert.ToInt32(EventCode.Substring(4, 2), 16);
                                        if (0 <= iTemp && iTemp <= 31)
                                        {
                                            EventCode_Name += ", ID:" + iTemp.ToString("00");
                                            NewEventCode_Name += ", ID:" + iTemp.ToString("00");
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                EventCode_Name = "";
                                EventCode_Level = "";
                                NewEventCode_Id = "";
                                NewEventCode_Name = "";
                                NewEventCode_Type = "";
                            }
                            // Event codes whose EventCode row carries COMPANYID "Disable" are
                            // logged with their SQL and skipped, so nothing is saved and the
                            // screen is not refreshed for them.
                            if (companyid == "Disable")//2021/12/01
                            {
                                if (CommLibrary.clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.Running)
                                {
                                    CommLibrary.clHamsDebug.doOutConsole("排除事件-" + EventCode, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                                }
                                AppendTxtLog(string.Format("Netpool Remove Record By SQL:{0}", strSql));
                                continue;
                            }
                            #endregion
                        }
                        catch (Exception e)
                        {
                            CommLibrary.clHamsDebug.doOutConsole("查詢事件Exception-" + e.Message, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            AppendTxtLog(string.Format("{0}:{1}", "In-Polling-info_1", e.Message.ToString()));
                        }
                        try
                        {
                            CommLibrary.clHamsDebug.doOutConsole("查詢門禁地點", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            //**********查詢門禁地點**************//
                            #region 查詢門禁地點
                            if (strDeviceType != "HDE-100" && CHDE200_DLL.IsAllowDevice(strDeviceType) == false
                                && CHDE200N_DLL.IsAllowDevice(strDeviceType) == false
                            && CHDE960_DLL.IsAllowDevice(strDeviceType) == false
                            && strDeviceType.IndexOf("RAC-2400") == -1 && CHTA_DLL.IsAllowDevice(strDeviceType) == false && CHTA8x0_DLL.IsAllowDevice(strDeviceType) == false && CRAC940_DLL.IsAllowDevice(strDeviceType) == false && CRAC340DLL.IsAllowDevice(strDeviceType) == false)
                            {
                                strSql = "select doorname from door where door_id in (";
                                strSql = strSql + "  select door_id from DeployDevice where Dep_DeployDevice_Id ='" + DeployDevice_Id + "' ";
                                strSql = strSql + "  and  DeployDevice_NO=" + Convert.ToInt32(cReaderID).ToString() + ")";
                                ds = ConnectionData.AccessDB.Query(strSql);
                                bool doorflag = false;
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                }
                                else
                                {
                                    // If no door matches the reader number, it tries the number
                                    // RAC2000Id. doorflag records that this fallback matched, so
                                    // that the device query below uses the same number.
                                    strSql = "select doorname from door where door_id in (";
                                    strSql = strSql + "  select door_id from DeployDevice where Dep_DeployDevice_Id ='" + DeployDevice_Id + "' ";
                                    strSql = strSql + "  and  DeployDevice_NO=" + RAC2000Id.ToString() + ")"; //RAC2000Id
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    if (ds.Tables[0].Rows.Count <= 0)
                                    {
                                        DoorName = "";
                                    }
                                    else
                                    {
                                        DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                        doorflag = true;
                                    }
                                }
                                // The joined query takes the sub-device (a) with the chosen number
                                // under the deployed device (b), which provides the Device1
                                // columns.
                                strSql = "select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_Id='" + DeployDevice_Id + "' ) b ";
                                if (doorflag)
                                {
                                    strSql = strSql + "where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + RAC2000Id.ToString();
                                }
                                else
                                {
                                    strSql = strSql + "where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + Convert.ToInt32(cReaderID).ToString();
                                }
                                ds = ConnectionData.AccessDB.Query(strSql);
                                // Builds the current time as yyyy/MM/dd HH:mm:ss with zero-padded
                                // month and day, used only in the debug log. For example, month 3
                                // becomes "03".
                                string tmonth = "0" + DateTime.Now.Month.ToString();
                                tmonth = tmonth.Substring(tmonth.Length - 2, 2);
                                string tday = "0" + DateTime.Now.Day.ToString();
                                tday = tday.Substring(tday.Length - 2, 2);
                                string temp = DateTime.Now.Year.ToString() + "/" + tmonth + "/" + tday + DateTime.Now.ToString(" HH:mm:ss");
                                if (bisLogJob) AppendTxtLog("Debug-->" + temp + strSql);
                                // When no device row matches, the device fields keep their values
                                // from the previous record.
                                if (ds.Tables[0].Rows.Count != 0)
                                {
                                    DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                    DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                    DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                    Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                    Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                }
                            }
                            else  //2400.2400
                            {

                                if (strDeviceType.IndexOf("RAC-2400") >= 0)
                                {

                                    // A reader id that begins with "FF" stands for the controller
                                    // itself, so the deployed device's own id, name and type are
                                    // used and the door name is left empty.
                                    if (cReaderID.IndexOf("FF") == 0)
                                    {
                                        DeviceID = DeployDevice_Id;
                                        DeviceName = DeployDevice_Name;
                                        DeviceType = DeployDevice_Type;
                                        Device1ID = DeployDevice_Id;
                                        Device1Name = DeployDevice_Name;
                                        DoorName = "";
                                    }
                                    else
                                    {
                                        // The device row is matched by IP address, device id and
                                        // reader number. The door name is then read from door
                                        // using that row's Door_ID.
                                        strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + Convert.ToInt32(cReaderID).ToString());
                                        ds = ConnectionData.AccessDB.Query(strSql);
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
                                            if (ds.Tables[0].Rows.Count == 0) DoorName = "";
                                            else DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                        }
                                    }
                                }
                                else if (CHDE200_DLL.IsAllowDevice(strDeviceType) || CHDE200N_DLL.IsAllowDevice(strDeviceType))
                                {
                                    if (cReaderID.IndexOf("FF") == 0)
                                    {
                                        DeviceID = DeployDevice_Id;
                                        DeviceName = DeployDevice_Name;
                                        DeviceType = DeployDevice_Type;
                                        Device1ID = DeployDevice_Id;
                                        Device1Name = DeployDevice_Name;
                                        DoorName = "";
                                    }
                                    else
                                    {
                                       
                                        // The reader id is reduced modulo 16 before the lookup.
                                        // For example, 17 becomes "1". If it cannot be parsed,
                                        // cReaderID is left as it is, and the Convert in the query
                                        // below throws into the catch at the end of this stage.
                                        try
                                        {
                                            int icReaderID = Convert.ToInt32(cReaderID);
                                            cReaderID = (icReaderID % 16).ToString();
                                        }
                                        catch
                                        {
                                        }
                                        strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + Convert.ToInt32(cReaderID).ToString());
                                        ds = ConnectionData.AccessDB.Query(strSql);
                                        if (ds.Tables[0].Rows.Count != 0)
                                        {
                                            DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                            DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                            DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                            Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                            Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        }
                                    }

                                }
                                else if (CHDE960_DLL.IsAllowDevice(strDeviceType) | strDeviceType == "HDE-100")
                                {
                                    strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + Convert.ToInt32(cReaderID).ToString());
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    if (ds.Tables[0].Rows.Count != 0)
                                    {
                                        DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                        DeviceName = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                        Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                        Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        DoorName = Device1Name;
                                        strInOut = "0";
                                    }
                                    else
                                    {
                                        DeviceID = DeployDevice_Id;
                                        DeviceName = DeployDevice_Name;
                                        DeviceType = strDeviceType;
                                        Device1ID = DeployDevice_Id;
                                        Device1Name = DeployDevice_Name;
                                    }
                                }
                                else if (CRAC340DLL.IsAllowDevice(strDeviceType) | CRAC940_DLL.IsAllowDevice(strDeviceType))
                                {
                                    // These families always look up sub-device number 1, whatever
                                    // the reader. The door name comes from that row's Door_ID.
                                    strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, a.Door_ID as DoorID , b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=1");
                                    ds = ConnectionData.AccessDB.Query(strSql);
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
                                        if (ds.Tables[0].Rows.Count == 0) DoorName = "";
                                        else DoorName = ds.Tables[0].Rows[0]["doorname"].ToString();
                                    }
                                }
                                else if (CHTA_DLL.IsAllowDevice(strDeviceType) || CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                                {
                                    // Reader "2" is looked up as number 1, and the door name is
                                    // set to the device name that is found.
                                    strSql = string.Format("select a.DeployDevice_NO,a.DeployDevice_ID as DeviceID,a.DeployDeviceName as DeviceName,a.DeviceType_Id as DeviceType, b.DeployDevice_ID as Device1ID,b.DeployDeviceName as Device1Name,b.DeviceType_Id as Device1Type from DeployDevice a ,  ( SELECT DeployDevice_ID,DeployDeviceName,DeviceType_Id FROM DeployDevice WHERE DeployDevice_IP='" + address + "' and DeployDevice_Id='" + DeployDevice_Id + "' ) b where a.Dep_DeployDevice_Id=b.DeployDevice_ID and a.DeployDevice_NO=" + (cReaderID == "2" ? "1" : cReaderID));
                                    ds = ConnectionData.AccessDB.Query(strSql);
                                    if (ds.Tables[0].Rows.Count != 0)
                                    {
                                        DeviceID = ds.Tables[0].Rows[0]["DeviceID"].ToString();
                                        DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString();
                                        DeviceType = ds.Tables[0].Rows[0]["DeviceType"].ToString();
                                        Device1ID = ds.Tables[0].Rows[0]["Device1ID"].ToString();
                                        Device1Name = ds.Tables[0].Rows[0]["Device1Name"].ToString();
                                        DoorName = DeviceName;
                                    }
                                }
                                else
                                {
                                    DeviceID = DeployDevice_Id;
                                    DeviceName = DeployDevice_Name;
                                    DeviceType = strDeviceType;
                                    Device1ID = DeployDevice_Id;
                                    Device1Name = DeployDevice_Name;
                                }
                            }
                            #endregion
                        }
                        catch (Exception e)
                        {
                            // A failed location lookup is logged, and the record is still saved
                            // with the last field values.
                            AppendTxtLog(string.Format("{0}:{1}", "In-Polling-info_2", e.Message.ToString()));
                        }
                        CommLibrary.clHamsDebug.doOutConsole("查詢人名", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                        //********查詢人名****************//
                        #region 查詢人名
                        datetime = cDate;

                        // cDate must have a date of 10 characters and a separator before it can be
                        // split. A shorter value skips the record without saving it.
                        if (cDate.Length < 11) continue;
                        string dateTemp = cDate.Substring(0, 10).ToString();

                        // Removes the date and separator, leaving only the time. For example, a
                        // value shaped "yyyy/MM/dd HH:mm:ss" leaves "HH:mm:ss". datetime keeps the
                        // full value.
                        cDate = cDate.Remove(0, 11);

                        // Looks up the active employee linked to the card. Quotes are stripped
                        // from the card here, while the card queries below double them. ds keeps
                        // this result all the way to the save step.
                        strSql = "SELECT a.Emp_Photo,a.emp_NO, a.emp_ID, a.Emp_CName, b.code, b.Name, b.parentCode, a.IsDelete\r\nFROM emp AS a LEFT JOIN dept AS b ON a.dep_id = b.code\r\nWHERE (((a.[emp_id]) In (select emp_Id from Card_Emp where  IsDelete='1' and len(emp_Id)>0 and card_id='{0}')) AND ((a.IsDelete)='1'));";
                        if (cCard.IndexOf("'") >= 0)
                        {
                            strSql = string.Format(strSql, cCard.Replace("'", ""));
                        }
                        else
                        {
                            strSql = string.Format(strSql, cCard);
                        }
                        CommLibrary.clHamsDebug.doOutConsole("SQL-" + strSql, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                        ds = ConnectionData.AccessDB.Query(strSql);
                        string cardtype = "";
                        string cardgroup = "";

                        // cardtype and cardgroup stay empty when there is no card or the query
                        // fails. The group query has its own catch, so it cannot undo a card type
                        // that was already read.
                        if (cCard.Length > 0)
                        {
                            try
                            {
                                CommLibrary.clHamsDebug.doOutConsole("查詢卡別SELECT card_type FROM card WHERE card_id='" + cCard + "'", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                                cardtype = (string)ConnectionData.AccessDB.GetSingle("SELECT card_type FROM card WHERE card_id='" + cCard.Replace("'", "''") + "'");
                                try
                                {
                                    object objcardgroup = ConnectionData.AccessDB.GetSingle("SELECT cardGroup FROM card WHERE card_id='" + cCard.Replace("'", "''") + "'");
                                    if (objcardgroup != null) cardgroup = objcardgroup.ToString(); else cardgroup = "";
                                }
                                catch { }
                            }
                            catch (Exception e)
                            {
                                if (bisLogJob)
                                {
                                    AppendTxtLog("Debug-->" + strSql + "--" + e.Message);
                                }
                                CommLibrary.clHamsDebug.doOutConsole(strSql + "--" + e.Message, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            }
                        }
                        ErrorMsg = string.Empty;

                        #region Sent E-mail

                        try
                        {
                            CommLibrary.clHamsDebug.doOutConsole("非法卡發送信件0014,003E,", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            //EventCode:0014,非法卡;003C,力道不足門也開啟;003E,門超時關未關上，供應商增加 IsMail 欄位設定是否發送信件
                            string sSendResult = "";
                            // Default mail codes are used only when no eventcode row has IsMail=1.
                            // Otherwise the list is rebuilt from those rows' NewEventCode_Id
                            // values, each followed by a comma.
                            string smail = "0014,003E,";
                            strSql = "SELECT * FROM eventcode WHERE IsMail=1 ";
                            System.Data.DataSet ds1 = ConnectionData.AccessDB.Query(strSql);
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                smail = "";
                                foreach (System.Data.DataRow dr in ds1.Tables[0].Rows)
                                {
                                    smail = smail + dr["NewEventCode_Id"].ToString().Trim() + ",";
                                }
                            }                                    
                            
                            // The id plus a trailing comma is searched in the list, so an empty id
                            // never sends mail. Mail is sent per record, so a batch with several
                            // matching events sends several mails.
                            if (NewEventCode_Id.Length > 0 && smail.IndexOf(NewEventCode_Id + ",") >= 0)
                            {
                                try
                                {
                                    // 邮件模板
                                    mailbody = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucAccessMonitor_mailbody");
                                    // {CRLF} in the template becomes an HTML line break.
                                    // Placeholder {0} is then filled with the door name and {1}
                                    // with the event name.
                                    mailbody = mailbody.Replace("{CRLF}", "<br/>");
                                    mailbody = string.Format(mailbody, DoorName, EventCode_Name);

                                    // The smtpport text is converted to a short. Any exception
                                    // here or in the template step is swallowed, so a mail failure
                                    // never stops the save.
                                    bool bSendMail = CommLibrary.clSendMail.SendMailMessageEx(mailaddr, loginpass, loginid, smtpserver, Convert.ToInt16(smtpport), mailfrom, sSendTo, "", "", mailsubject, mailbody, ref sSendResult);
                                    if (bSendMail)
                                    {
                                        AppendTxtLog(string.Format("寄送{0}:{1}成功!", sSendTo,DateTime.Now.ToString()));
                                    }
                                    else
                                    {
                                        AppendTxtLog(string.Format("寄送{0}:{1}失敗!", sSendTo, DateTime.Now.ToString()));
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }
                        #endregion

                        // Keeps the shift before the changes below. doSave receives both strShift1
                        // and the changed strShift.
                        string strShift1 = strShift;

                        try
                        {
                            CommLibrary.clHamsDebug.doOutConsole("改變班別代碼", CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            //2024/05/12 有些設備 error.rtf 與 eventcode.txt 班別迭相反的現象 =>改；
                            //change DeviceType to deployDevice.DeviceType_Id
                            if (CHTA_DLL.IsAllowDevice(DeviceType) & strShift.Length == 1)
                            {
                                strShift = "0" + strShift;
                            }

                            string vstrSD = "('RAC-940PE','RAC-940PM','RAC-960PE','RAC-960PM','RAC-960PEF','RAC-960PMF','RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF','RAC-852PEFV','RAC-852PMFV','RAC-820PMFV','RAC-2000P','RAC-2000WS','RAC-2000WSN','RAC-4600','RAC-4600N','RAC-820PMF','RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF',',RAC-820PEF','RAC-960PME','RAC-810PMF','RAC-850PMFA')";

                            // For device types in vstrSD, the shift is lowered by one. For
                            // example, "03" becomes "02", while "00" or a negative value is
                            // treated as 100, which gives "99". A shift that is not a number
                            // throws and is left as it is.
                            if (vstrSD.IndexOf(DeviceType) >= 0)
                            {
                                strShift = ((Convert.ToInt16(strShift) <= 0 ? 100 : Convert.ToInt16(strShift)) - 1).ToString("00");
                            }
                        }
                        catch
                        {
                        }

                        // With bRAC9600306 set, event 0480 from one exact device type sets DiagUp
                        // to 960 on this deployed device. Errors are ignored.
                        if (bRAC9600306)
                        {
                            CommLibrary.clHamsDebug.doOutConsole("檢查EventCode:" + EventCode + "," + strDeviceType, CommLibrary.DebugTag.MonitorDetail);//2024-06-04
                            try
                            {
                                if (EventCode == "0480" & strDeviceType == "RAC-960PMF")
                                {
                                    string supdstr = "UPDATE deploydevice set DiagUp=960 WHERE DeployDevice_Id='" + DeployDevice_Id + "'";
                                    ConnectionData.AccessDB.ExecuteSql(supdstr);
                                }
                            }
                            catch
                            {
                            }
                        }

                        {
                            // A new saver is used per record. It receives the CCTV settings and
                            // the employee DataSet in ds, along with all the per-record fields in
                            // the order doSave expects.
                            clSaveEvent cSaveEvent = new clSaveEvent();
                            cSaveEvent.opcctv = opcctv;
                            cSaveEvent.bCCTV = bCCTV;

                            //--儲存刷卡記錄--
                            cSaveEvent.doSave(ds, EventCode_Level, cDate, EventCode_Name, EventCode, cCard, DoorName, DeviceID, DeviceName, DeviceType, Device1ID, Device1Name, dateTemp, cReaderID, strShift, strInOut, cardtype, strShift1, NewEventCode_Id, NewEventCode_Name, NewEventCode_Type, cardgroup, "");

                            // Card type "4" with a matching employee is also passed on to
                            // ucPatrol, with the employee id and name from the employee query and
                            // the time-only cDate.
                            if (cardtype == "4" && ds.Tables[0].Rows.Count > 0)
                            {
                                classPatrolMonitor cpatrol = new classPatrolMonitor(ds.Tables[0].Rows[0]["emp_ID"].ToString(), cCard, ds.Tables[0].Rows[0]["Emp_CName"].ToString(), cDate, DeviceID);
                                ucPatrol.AddPollingData(cpatrol);
                            }
                        }

                        #endregion

                        // The screen is refreshed after every record, not once per batch.
                        doRefreshScreen(strDeviceType);

                    }
                }
            }
            if (bisLogJob) AppendTxtLog("Stop Polling1..." + DateTime.Now.ToString());
            // The channel is closed through the same type tests as the polling branches. Members
            // of str2000PS close through CRAC2400DLL; other classic types close through
            // TRAC2000DLL only when bUseHDACS is set, and that flag is then cleared.
            if (strDeviceType != "HDE-100" && CHDE200_DLL.IsAllowDevice(strDeviceType) == false
                && CHDE200N_DLL.IsAllowDevice(strDeviceType) == false
                && CHDE960_DLL.IsAllowDevice(strDeviceType) == false
                && strDeviceType.IndexOf("RAC-2400") == -1 && CHTA_DLL.IsAllowDevice(strDeviceType) == false && CHTA8x0_DLL.IsAllowDevice(strDeviceType) == false && CRAC340DLL.IsAllowDevice(strDeviceType) == false)
            {
                if (str2000PS.IndexOf(strDeviceType) >= 0)
                {
                    SDKLibrary.CommunicateTools.CRAC2400DLL.CloseChannel(handle);
                }
                else
                {
                    if (bUseHDACS)
                    {
                        TRAC2000DLL.CloseChannel(handle);
                        bUseHDACS = false;
                    }
                }
            }
            else
            {
                if (strDeviceType.IndexOf("RAC-2400-") >= 0)
                    SDKLibrary.CommunicateTools.CRAC2400DLL.CloseChannel(handle);
                else if (strDeviceType.IndexOf("RAC-2400N-") >= 0)
                {
                    SDKLibrary.CommunicateTools.CRAC2400N_DLL.CloseChannel(handle);
                }
                else if (CHDE200_DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CHDE200_DLL.CloseChannel(handle);
                else if (CHDE200N_DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CHDE200N_DLL.CloseChannel(handle);
                else if (CHDE960_DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CHDE960_DLL.CloseChannel(handle);
                else if (CRAC340DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CRAC340DLL.CloseChannel(handle);
                else if (CHTA_DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CHTA_DLL.CloseChannel(handle);
                else if (CHTA8x0_DLL.IsAllowDevice(strDeviceType))
                    SDKLibrary.CommunicateTools.CHTA8x0_DLL.CloseChannel(handle);
                else
                {
                    // Types that matched none of the family tests are closed through
                    // TRAC2000ELDLL, which is an alias of THDACS, like TRAC2000DLL.
                    TRAC2000ELDLL.CloseChannel(handle);//正常關閉連線
                }
            }
            if (bisLogJob) AppendTxtLog("Stop Polling2..." + DateTime.Now.ToString());
            // Gives back the database marker only if this poll still holds it (2). A value of 1 or
            // 0 set by anything else is left alone.
            if (ConnectionData.AccessDB.iOpen == 2)  ConnectionData.AccessDB.iOpen = 0;
        }
        #endregion
    }
}
