/*
 * Polls a list of configured door devices in a repeating loop until polling is stopped or
 * cancelled. ReadPollingAsync loads the device rows once and then, on each pass, walks them in
 * order. For each active row it resolves the address and port, maps the device type text to a
 * model family, and opens a channel through that family's SDK class. It then runs the family's
 * polling routine, reports status, and closes the channel in a finally block. Per-row values such
 * as address, port, handle, resultCode and the DeployDevice_* fields are class fields that each
 * row overwrites. Dowork_PollingNCU repeats NCU requests on the shared _SendNCU object until a
 * call reports -902.
 */
using System;
using System.Windows.Forms;

using System.Data;
using MultiLanguage;

using System.Net;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using TRAC2000DLL = SDKLibrary.THDACS;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Threading;
using CommLibrary;
using WCLPatrol;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        /// <summary>
        /// The loop ends in four ways: startPolling turns false, cts or the caller's token is
        /// cancelled, a pass ends while bSchPolling is set, or the early return fires when there is
        /// nothing to poll. Cancelling the token during one of the token-aware delays inside the
        /// row loop throws OperationCanceledException. That exception is caught by the outer
        /// per-pass catch, which logs it; the next loop check then sees the cancelled token and
        /// breaks.
        /// </summary>
        public async Task ReadPollingAsync(CancellationToken token)
        {
            // When Receive is 1, every top-level device row with isDelete = '1' is loaded.
            // Otherwise only the row whose id equals the current DeployDevice_Id is loaded, with
            // single quotes doubled so the id stays inside the SQL literal.
            if (Receive == 1)
                strSql = "SELECT DeployDeviceName,DeployDevice_No,DeviceType_ID,DeployDevice_Id,DeployDevice_IP,DeployConnType,IP_Port,BaudRate,R0INOUT,R1INOUT,EEalarmtime,Param1 FROM DeployDevice WHERE (Dep_DeployDevice_Id is null or Dep_DeployDevice_Id='')  and isDelete = '1' ";
            else
                strSql = "SELECT DeployDeviceName,DeployDevice_No,DeviceType_ID,DeployDevice_Id,DeployDevice_IP,DeployConnType,IP_Port,BaudRate,R0INOUT,R1INOUT,EEalarmtime,Param1 FROM DeployDevice WHERE (Dep_DeployDevice_Id is null or Dep_DeployDevice_Id='')  and isDelete = '1' and DeployDevice_Id='" + (DeployDevice_Id ?? "").Replace("'", "''") + "'";
            // The table is queried only once per call, before the loop. Rows added or changed
            // later are not seen until ReadPollingAsync runs again.
            dst = ConnectionData.AccessDB.Query(strSql);

            // With no rows, or an empty _ActiveList, the method returns at once. It does not enter
            // the loop or reach the log-file check at the end.
            if (dst == null || dst.Tables == null || dst.Tables.Count == 0 || dst.Tables[0].Rows == null || dst.Tables[0].Rows.Count == 0 ||
                _ActiveList.Count == 0)
            { return; }

            // Each iteration is one pass over all rows. startPolling is a field, so clearing it
            // from elsewhere ends the loop at the next check.
            while (startPolling == true)
            {
                if (cts.IsCancellationRequested || token.IsCancellationRequested) { break; }
                // In non-auto mode each pass first waits 100 ms. Cancellation during that wait
                // leaves the loop instead of throwing.
                if (!bAutoFlag) { try { await Task.Delay(100, token); } catch (OperationCanceledException) { break; } }

                try
                {

                    if (bisLogJob) AppendTxtLog("Start ReadPolling1..." + System.DateTime.Now.ToString());
                    // If a row throws outside the per-row try, such as a bad number in
                    // DeployConnType or DeployDevice_No, the rest of that pass is skipped. The
                    // outer catch logs the error and a new pass starts.
                    for (int irow = 0; irow < dst.Tables[0].Rows.Count; irow++)
                    {
                        CRAC2400N_SDK c2400n = null;
                        // While a schedule is active, no device is polled. Each row just waits 500
                        // ms and moves on, so a full pass takes about 500 ms per row, and the loop
                        // stops if startPolling is cleared.
                        if (bIsSchedulActive)
                        {
                            await Task.Delay(500, token).ConfigureAwait(false);
                            iIsStopPolling = iIsStopPolling + 1;
                            // iIsStopPolling counts these idle waits and wraps so it stays between
                            // 1 and 1000. From 1000, adding 1 gives 1001, which is reset to 1.
                            if (iIsStopPolling > 1000) iIsStopPolling = 1;
                            if (startPolling == true)
                            {
                                continue;
                            }

                            break;
                        }
                        // The counter is zeroed as soon as a row gets past the schedule check.
                        iIsStopPolling = 0;

                        // The row's 100 ms wait in non-auto mode comes before the stop check, so
                        // stopping takes effect at most one delay later.
                        if (!bAutoFlag) await Task.Delay(100, token);
                        if (startPolling == false)
                        {

                            if (bisLogJob) AppendTxtLog("Stop ReadPolling..." + System.DateTime.Now.ToString());
                            break;
                        }
                        // Only rows whose DeployDevice_Id is in _ActiveList are polled. The list
                        // is checked per row on every pass, so changes to it apply on the next
                        // row.
                        if (!_ActiveList.Contains(dst.Tables[0].Rows[irow]["DeployDevice_Id"].ToString()))
                        {
                            continue;
                        }

                        // A non-zero DeployConnType uses DeployDevice_IP unchanged and takes the
                        // port from the BaudRate column. Type 0 resolves the host name and takes
                        // the port from IP_Port.
                        if (Int32.Parse(dst.Tables[0].Rows[irow]["DeployConnType"].ToString()) != 0)
                        {
                            address = dst.Tables[0].Rows[irow]["DeployDevice_IP"].ToString();
                            // port and handle are set only when the column is non-blank. Otherwise
                            // both keep whatever values they held from an earlier row or call.
                            if (dst.Tables[0].Rows[irow]["BaudRate"].ToString().Trim() != "" &&
                                    dst.Tables[0].Rows[irow]["BaudRate"].ToString().Trim() != null)
                            {
                                handle = 0;
                                port = Int32.Parse(dst.Tables[0].Rows[irow]["BaudRate"].ToString());
                            }
                        }
                        else
                        {
                            address = dst.Tables[0].Rows[irow]["DeployDevice_IP"].ToString();
                            try
                            {
                                // If the name resolves to several addresses, the loop leaves
                                // address set to the last one in the returned array.
                                IPAddress[] addresslist = Dns.GetHostAddresses(address);
                                foreach (IPAddress theaddress in addresslist)
                                {
                                    // IP搜尋  Add 3/16
                                    address = theaddress.ToString();
                                }
                            }
                            catch (Exception eNsl)
                            {
                                address = "0.0.0.0";
                            }

                            if (dst.Tables[0].Rows[irow]["IP_Port"].ToString().Trim() != "" &&
                                    dst.Tables[0].Rows[irow]["IP_Port"].ToString().Trim() != null)
                            {
                                handle = 0;
                                port = Int32.Parse(dst.Tables[0].Rows[irow]["IP_Port"].ToString());
                            }
                        }

                        // These fields are overwritten for each polled row. After the loop they
                        // hold the last polled row, and with Receive not 1 the next call's query
                        // filters on this DeployDevice_Id.
                        DeployDevice_Id = dst.Tables[0].Rows[irow]["DeployDevice_Id"].ToString();
                        DeployDevice_Name = dst.Tables[0].Rows[irow]["DeployDeviceName"].ToString();
                        DeployDevice_Type = dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString();
                        //Param1
                        sJsonAuth = dst.Tables[0].Rows[irow]["Param1"].ToString();

                        this.RefresgDeployDeviceName(DeployDevice_Name);

                        // RAC2000Id comes from DeployDevice_No and is passed to the HTA810 ping
                        // below.
                        RAC2000Id = int.Parse(dst.Tables[0].Rows[irow]["DeployDevice_No"].ToString());
                        string sMyDeviceType = dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString();
                        // The model checks run in order, and a later match replaces an earlier
                        // one. Because of this, the list checks from sDevice2000 through
                        // sDeviceAPI take precedence over the IsAllowDevice checks above. An empty
                        // sDeviceModel falls to the default case of each switch.
                        string sDeviceModel = "";
                        if (sMyDeviceType == "HDE-100")
                            sDeviceModel = "HDE-100";
                        if (SDKLibrary.CommunicateTools.CHDE200_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "HDE-200";
                        if (SDKLibrary.CommunicateTools.CHDE200N_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "HDE-200N";
                        if (SDKLibrary.CommunicateTools.CHDE960_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "HDE-960";
                        if (SDKLibrary.CommunicateTools.CHTA_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "HTA860";
                        if (SDKLibrary.CommunicateTools.CHTA8x0_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "HTA810";
                        if (SDKLibrary.CommunicateTools.CRAC340DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "RAC340";
                        if (SDKLibrary.CommunicateTools.CRAC940_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "RAC940";
                        if (SDKLibrary.CommunicateTools.CRAC960_DLL.IsAllowDevice(sMyDeviceType))
                            sDeviceModel = "RAC960";

                        // A type containing "RAC-2400N-" does not contain "RAC-2400-", since N
                        // follows 2400. Only the second test matches such a type.
                        if (sMyDeviceType.IndexOf("RAC-2400-") >= 0) sDeviceModel = "RAC2400";
                        if (sMyDeviceType.IndexOf("RAC-2400N-") >= 0) sDeviceModel = "RAC2400N";

                        // The device lists below are matched with IndexOf on the whole
                        // comma-joined string. A type counts as a member if its text occurs
                        // anywhere in the string, not only as a complete entry.
                        string sDeviceAgent = "RAC-2200,RAC-940PE,RAC-940PM,RAC-960PE,RAC-960PM,RAC-960PMF,RAC-960PEF,RAC-970PE,RAC-971PM,RAC-971PE,RAC-970PM,RAC-970PMF,RAC-970PEF,RAC-971PMF,RAC-971PEF,RAC-852PMFV,RAC-852PEFV,RAC-820PMFV,RAC-820PMF,RAC-820PEF,RAC-960PME";
                        sDeviceAgent += ",RAC-810PMF";

                        // Some entries in this list carry single quotes. A type text such as
                        // RAC-2000WS still matches them, because the search is by substring.
                        string sDevice2000 = "RAC-2000P,RAC-2000G,RAC-2000PS,RAC-2000PN,RAC-2000PSN,'RAC-2000WS','RAC-2000WSN','HDP-100','RAC-852PMFV','RAC-852PEFV','RAC-820PMFV','RAC-820PMF','RAC-820PEF'";
                        sDevice2000 += ",RAC-810PMF";
                        string sDevice4600 = "RAC-4600,RAC-4600N";

                        string sDeviceUni = "RAC-510PE,RAC-510PM,HTA-500PEF-V,HTA-500PEF-N,HTA-500PEF-Y,HTA-500PEF,HTA-502PEF-N,HTA-500PMF-N,HTA-502PMF-N,HTA-502PMF-V,HTA-502PEF-NB,RAC-530PM,RAC-530PE,RAC-550PM";

                        sDeviceUni += ",HAC-510PE,HAC-510PM,HAC-512PE,HAC-512PM";
                        sDeviceUni += ",HTA-502PEF-V,HTA-502PMF-NB,HTA-502PEF-Y,HTA-502PMF-Y,HAC-100PM,HAC-100PE,HAC-710PM,HAC-710PE,HAC-710PMF,HAC-710PEF";
                        sDeviceUni += ",HAC-101PM,HAC-101PE,HDE-120,HAC-4200N,HAC-A12PE-BE,HAC-A12PM-BE";
                        sDeviceUni += ",HAC-971PE,HAC-971PEF,HAC-971PM,HAC-971PMF,HAC-971PMFA,HAC-971PEFA";
                        sDeviceUni += ",HAC-C2PM,HAC-C2PE";
                        sDeviceUni += ",HAC-2100,HAC-2100N";
                        sDeviceUni += ",HAC-971QM ";
                        sDeviceUni += ",HAC-300QM ";


                        string sDeviceAPI = "HAC-990PE,HAC-990PM,HAC-990PEFA,HAC-990PMFA,";


                        // A type found in more than one list ends up with the model of the last
                        // list that contains it. For example, HAC-971PM appears only in sDeviceUni
                        // and becomes UNI510.
                        if (sDevice2000.IndexOf(sMyDeviceType) >= 0)
                        {
                            sDeviceModel = "RAC2000";
                        }
                        if (sDevice4600.IndexOf(sMyDeviceType) >= 0)
                        {
                            sDeviceModel = "RAC4600";
                        }

                        if (sDeviceUni.IndexOf(sMyDeviceType) >= 0)
                        {
                            sDeviceModel = "UNI510";
                        }
                        if (sDeviceAPI.IndexOf(sMyDeviceType) >= 0)
                        {
                            sDeviceModel = "HAC990";
                        }
                        // This switch only opens a connection and sets resultCode. A value of 0
                        // means the polling step below runs for this row; any other value reports
                        // the device as not connected.
                        switch (sDeviceModel)
                        {
                            case "RAC2400":
                                {
                                    resultCode = CRAC2400DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "RAC2400N":
                                {
                                    // RAC2400N opens no channel here, so resultCode is set to 0
                                    // and the polling step runs for this row.
                                    resultCode = 0;
                                    // A new SendNCU is created for each RAC2400N row and stored in
                                    // the shared _SendNCU field. The callback is attached to this
                                    // new object, so handlers from earlier rows stay on the
                                    // discarded instances.
                                    _SendNCU = new SendNCU();
                                    _SendNCU.Address = address;
                                    _SendNCU.AddressExt = port;
                                    _SendNCU.Nodenumber = 1;
                                    try
                                    {
                                        // The card length is read from the third byte of the
                                        // converted EEalarmtime column. If the conversion throws,
                                        // or gives fewer than three bytes, the length falls back
                                        // to 10.
                                        byte[] bParam = CommLibrary.CommMsg.HexStrToBytes(dst.Tables[0].Rows[irow]["EEalarmtime"].ToString());
                                        _SendNCU.iParamCardLen = bParam[2];
                                    }
                                    catch
                                    {
                                        _SendNCU.iParamCardLen = 10;
                                    }
                                    _SendNCU.OnCallbackDecode += _SendNCU_OnCallbackDecode;

                                    break;
                                }
                            case "HDE-100":
                                {
                                    resultCode = CRAC340DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "HDE-200":
                                {
                                    resultCode = CHDE200_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "HDE-200N":
                                {
                                    // HDE-200N always opens on port 3196. The port read from the
                                    // row is ignored for this model.
                                    resultCode = CHDE200N_DLL.OpenChannel(address, 3196, ref handle);  // Fixed Port No command
                                    break;
                                }
                            case "HDE-960":
                                {
                                    resultCode = CHDE960_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }

                            case "HTA860":
                                {
                                    resultCode = CHTA_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "HTA810":
                                {
                                    // HTA810 is pinged with a 3000 ms timeout before opening. If
                                    // the ping returns non-zero, the open is skipped and that code
                                    // becomes resultCode, so the row is reported as not connected.
                                    resultCode = CHTA8x0_DLL.PingDevice(address, port, RAC2000Id, 3000);
                                    if (resultCode != 0)
                                    {
                                        break;
                                    }
                                    resultCode = CHTA8x0_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "RAC340":
                                {
                                    resultCode = CRAC340DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "RAC940":
                                {
                                    resultCode = CRAC940_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "RAC960":
                            // RAC960, RAC2000 and RAC4600 share CRAC960_DLL for both open and
                            // close.
                            case "RAC2000":
                            case "RAC4600":
                                {
                                    resultCode = CRAC960_DLL.OpenChannel(address, port, ref handle);
                                    break;
                                }
                            case "HAC990":
                                bool bFlag = false;
                                // HAC990 has no channel handle here. Success of the async init is
                                // turned into resultCode 0, and failure into -1.
                                bFlag = await GetOrInitalHAC990Async(address, port.ToString(), sJsonAuth);
                                if (bFlag == true) resultCode = 0;
                                else resultCode = -1;
                                break;
                            // UNI510 opens nothing here, so resultCode is set to 0.
                            // The polling routine for this model makes its own connection.
                            case "UNI510":
                                resultCode = 0;
                                break;
                            default:
                                {
                                    // Types found in sDeviceAgent get the cAgentCode field as
                                    // their agent code. Any other type gets a new three-byte array
                                    // of zeros. The code is set before the channel is opened.
                                    if (sDeviceAgent.IndexOf(sMyDeviceType) >= 0)
                                    {
                                        TRAC2000DLL.hacSetAgentCode(0, cAgentCode, 3, 0, 0);
                                    }
                                    else
                                    {
                                        byte[] cAgent1 = new byte[3] { 0x00, 0x00, 0x00 };
                                        TRAC2000DLL.hacSetAgentCode(0, cAgent1, 3, 0, 0);
                                    }

                                    UInt32 iTimeouts = 2000;
                                    // The open uses a 2000 ms timeout, and the port must fit in
                                    // UInt16 or Convert throws. bUseHDACS marks that this row also
                                    // needs the TRAC2000DLL close in the finally block.
                                    resultCode = TRAC2000DLL.OpenChannelEX(address, Convert.ToUInt16(port), 2/*OpenType*/, ref handle, iTimeouts);
                                    bUseHDACS = true;
                                    break;
                                }
                        }
                        try
                        {
                            // The poll also needs startPolling to still be true, so a stop
                            // requested during a slow open skips polling but still reaches the
                            // close.
                            if (resultCode == 0 && startPolling == true)
                            {
                                try
                                {
                                    // With bCCTV on, RAC2000 and RAC960 devices get their clock
                                    // set to the local time. The device number is used as the id,
                                    // with a 5000 ms timeout. The return code is only written to
                                    // the debug console.
                                    if (bCCTV == true)
                                    {
                                        if (sDeviceModel == "RAC2000" | sDeviceModel == "RAC960")
                                        {
                                            DateTime tmpDT = DateTime.Now;
                                            int icctvid = int.Parse(dst.Tables[0].Rows[irow]["DeployDevice_No"].ToString());
                                            int iRet = -1;
                                            if (sDeviceModel == "RAC2000")
                                            {
                                                iRet = SDKLibrary.CommunicateTools.CHTA_DLL.SetDateTime2000(icctvid, tmpDT, handle, 5000, false);
                                            }
                                            else
                                            {
                                                iRet = SDKLibrary.CommunicateTools.CHTA_DLL.SetDateTime(icctvid, tmpDT, handle, 5000, false);
                                            }
                                            CommLibrary.clHamsDebug.doOutConsole("CCTV 校時卡機:" + address + " " + port.ToString() + " " + icctvid.ToString() + " " + tmpDT.ToString("yyyy-MM-dd HH:mm:ss", cultinfo) + " Return:" + iRet.ToString(), CommLibrary.DebugTag.showMsg);
                                        }
                                    }
                                    // The polling status is shown before the model's routine runs.
                                    // The routines may replace it with their own status.
                                    RefreshStatus(DeployDevice_Id, base.GetString("STR_ucAccessMonitor_018") + "...");
                                    switch (sDeviceModel)
                                    {
                                        case "UNI510":

                                            // A value from dicDumpDevice is written into
                                            // sDevice2000, replacing the model list; that list is
                                            // not used again in this row. The stored value begins
                                            // with the marker.
                                            if (dicDumpDevice.TryGetValue(dst.Tables[0].Rows[irow]["DeployDevice_Id"].ToString(), out sDevice2000) == true)
                                            {
                                                if (sDevice2000.IndexOf("未執行") >= 0)
                                                {
                                                    RefreshStatus(DeployDevice_Id, "Dump");
                                                    timer1.Enabled = false;
                                                    GetUniDumpPolling(dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString(), dst.Tables[0].Rows[irow]["DeployDevice_Id"].ToString());
                                                    timer1.Enabled = true;
                                                }
                                                else
                                                {
                                                    GetUniPolling(dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString());
                                                }
                                            }
                                            else
                                            {
                                                GetUniPolling(dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString());
                                            }
                                            break;
                                        case "HAC990":
                                            // obj990A is cleared before each HAC990 poll. The
                                            // caller's token is passed on, so cancellation reaches
                                            // the API poll.
                                            obj990A = null;
                                            await GetAPIPollingAsync(token);
                                            break;
                                        default:
                                            // Every model without its own case, including the ones
                                            // opened in the default open branch, uses GetPolling.
                                            // c2400n is still null at this point.
                                            GetPolling(dst.Tables[0].Rows[irow]["DeviceType_ID"].ToString(), c2400n);
                                            break;
                                    }

                                }
                                catch (Exception eReadPolling)
                                {
                                    // After a polling exception, both record counters are reset to
                                    // 0, and the row's status shows the exception message.
                                    prevRecordEL = 0;
                                    prevRecord = 0;

                                    if (clHamsDebug.pDebugMonitor == CommLibrary.DebugTag.enable)
                                    {
                                        CommLibrary.clHamsDebug.doOutConsole("GetPolling.Exception:" + eReadPolling.Message, CommLibrary.DebugTag.showMsg);
                                    }
                                    // With b104070021 set, a failed poll also sends a record with
                                    // DoorConnect "0" and the current time to uc104070021. The
                                    // same record is sent in the not-connected branch below.
                                    if (b104070021)
                                    {
                                        WCLPatrol.class104070021 objCustom = new WCLPatrol.class104070021();
                                        objCustom.DoorKey = DeployDevice_Id;
                                        objCustom.DoorConnect = "0";
                                        objCustom.DoorStatus = "";
                                        objCustom.DoorTime = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", DateTime.Now);
                                        uc104070021.AddPollingData(objCustom);
                                    }
                                    RefreshStatus(DeployDevice_Id, base.GetString("STR_ucAccessMonitor_018") + " :" + eReadPolling.Message);
                                }
                            }
                            else
                            {
                                // This branch covers a failed open, and also a successful open
                                // after polling was stopped. In both cases resultCode is forced to
                                // -1 and the row is shown with the not-connected message.
                                resultCode = -1;
                                if (b104070021)
                                {
                                    WCLPatrol.class104070021 objCustom = new WCLPatrol.class104070021();
                                    objCustom.DoorKey = DeployDevice_Id;
                                    objCustom.DoorConnect = "0";
                                    objCustom.DoorStatus = "";
                                    objCustom.DoorTime = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", DateTime.Now);
                                    uc104070021.AddPollingData(objCustom);
                                }
                                RefreshStatus(DeployDevice_Id, base.GetString("STR_ucAccessMonitor_017"));
                            }
                        }
                        catch (Exception eCloseChannel)
                        {
                            // This catches failures in the status and record code outside the
                            // inner polling try. resultCode is set to -1 here, but the close in
                            // the finally block then overwrites it.
                            resultCode = -1;
                            RefreshStatus(DeployDevice_Id, String.Format("{0}:{1}", "CloseChannel", eCloseChannel.Message.ToString()));

                        }
                        finally
                        {
                            //關閉設備Channel
                            switch (sDeviceModel)
                            {
                                // The close runs for every row, whether the open succeeded or not,
                                // and its result replaces resultCode. Each model is closed through
                                // the same SDK class that opened it.
                                case "RAC2400":
                                    {
                                        resultCode = CRAC2400DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "RAC2400N":
                                    {
                                        resultCode = CRAC2400N_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "HDE-100":
                                    {
                                        resultCode = CRAC340DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "HDE-200":
                                    {
                                        resultCode = CHDE200_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "HDE-200N":
                                    {
                                        resultCode = CHDE200N_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "HDE-960":
                                    {
                                        resultCode = CHDE960_DLL.CloseChannel(handle);
                                        break;
                                    }

                                case "HTA860":
                                    {
                                        resultCode = CHTA_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "HTA810":
                                    {
                                        resultCode = CHTA8x0_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "RAC340":
                                    {
                                        resultCode = CRAC340DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "RAC940":
                                    {
                                        resultCode = CRAC940_DLL.CloseChannel(handle);
                                        break;
                                    }
                                case "RAC960":
                                case "RAC4600":
                                case "RAC2000":
                                    {
                                        resultCode = CRAC960_DLL.CloseChannel(handle);
                                        break;
                                    }
                                // HAC990 keeps no channel here, so only resultCode is reset to 0.
                                case "HAC990":
                                    resultCode = 0;
                                    break;
                                // UNI510 opened nothing above, so nothing is closed and resultCode
                                // keeps its value.
                                case "UNI510":
                                    break;
                                // The default case first closes through CRAC960_DLL. When the
                                // HDACS open was used, it also closes through TRAC2000DLL and
                                // clears bUseHDACS so the next row starts without it.
                                default:
                                    resultCode = CRAC960_DLL.CloseChannel(handle);
                                    if (bUseHDACS == true)
                                    {
                                        TRAC2000DLL.CloseChannel(handle);
                                        bUseHDACS = false;
                                    }
                                    break;
                            }
                        }
                        // c2400n is cleared at the end of each row; it is declared fresh for the
                        // next row.
                        c2400n = null;
                    }//for
                    // When a stop was requested during the pass, the loop ends here without the
                    // pause or the bSchPolling handling.
                    if (startPolling == false)
                    {
                        if (bisLogJob) AppendTxtLog("Stop ReadPolling2..." + System.DateTime.Now.ToString());
                        break;
                    }

                    System.Threading.Thread.Sleep(50);  // ***CPU升高,此法,C# v4 以上有效

                    if (bisLogJob) AppendTxtLog("Start ReadPolling4..." + System.DateTime.Now.ToString());
                    // A pass started with bSchPolling set runs only once. The flag is cleared,
                    // startPolling is turned off, and cts is cancelled if it is not already, so
                    // any other loop watching cts also stops.
                    if (bSchPolling == true)
                    {
                        bSchPolling = false;

                        startPolling = false;
                        if (cts != null && !cts.IsCancellationRequested) cts.Cancel();
                        break;
                    }
                    // The flag is cleared after every normal pass, so a bSchPolling set during a
                    // pass only takes effect at the end of that pass.
                    bSchPolling = false;
                }
                catch (Exception eReadPollingAsync)
                {
                    // A failure anywhere in a pass is only logged, and the while loop goes on to
                    // the next pass after a short pause.
                    AppendTxtLog("Start ReadPollingErr..." + eReadPollingAsync.Message);
                    System.Threading.Thread.Sleep(50);
                }
            }

            // This check runs only after the loop has ended. The early return near the top skips
            // it.
            string logDirectory = Application.StartupPath + @"\Event";
            if (System.IO.File.Exists(logDirectory + @"\ReWriteSwip.log"))
            {
                string[] sFileData = System.IO.File.ReadAllLines(logDirectory + @"\ReWriteSwip.log");
            }
        }

        /// <summary>
        /// Sends NCU requests over the shared _SendNCU object and only returns when isforNCUPolling
        /// becomes false. Within this method, that happens when a request reports ReturnCode -902.
        /// </summary>
        private void Dowork_PollingNCU(
            string ddid, string address, string addressExt, int nodeid, string _DeviceType_Id, int iRowindex)
        {
            // The connection settings are written to the shared _SendNCU before the loop. Port
            // 3196 is always used; the addressExt argument is not read.
            _SendNCU.AddressExt = 3196;
            _SendNCU.Address = address;
            _SendNCU.Nodenumber = nodeid;
            _SendNCU.IsWriteHex = true;

            isforNCUPolling = true;
            // Every entry of baDecodeGetCount is zeroed before the requests start.
            for (int icl = 0; icl < baDecodeGetCount.Length; icl++) baDecodeGetCount[icl] = 0;
            // Each round sends request 1 and then request 2. An exception thrown by a request is
            // swallowed, and the do-while starts a new round while the flag is still true.
            do
            {
                try
                {
                    for (int ic = 1; ic < 3; ic++)
                    {
                        _SendNCU.NCU3196(ic);
                        // Ret<0
                        if (_SendNCU.ReturnCode == -902)
                        {
                            // Clearing the flag ends the do-while after this round, and break
                            // skips request 2 when request 1 gave -902.
                            isforNCUPolling = false;
                            break;
                        };
                    }
                }
                catch (Exception)
                {
                }
            } while (isforNCUPolling == true);

        }
    }


}
