/*
 * Pushes one HAC990 device's access data over its HTTP API on a background task that starts as
 * soon as the control is constructed. The steps run in order: the week time tables, then the
 * holiday and make-up-day tables, then the user cards, each chosen by a '1' at index 0, 1 or 2 of
 * DownloadTag. DownloadNowAsync runs the steps through a lazily created HAC990ApiClient and
 * replaces each table by deleting ids before adding the new rows. It sends cards in batches of up
 * to ten through AddMultiCard, which reports each card's result through the updateOK and
 * updateFail events. Progress and CardDownloadOK are public volatile fields that track the run,
 * and most failures log a message, drop the client and jump to a shared exit that always logs the
 * end. Log lines go to a dated file under the Logs folder, and the one-argument AppendTxtLog also
 * forwards them to onAppLog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using System.Threading.Tasks;
using HAC990APIClient;
using System.Collections.Generic;
using HAC990APIClient.weektables;
using System.Linq;
using ClassLibraryGroup;
using ClassLibraryGroup.Forms;
using CommLibrary;
using MultiLanguage;
using SDKLibrary;
using HAC990APIClient.holidays;
using HAC990APIClient.makeupDays;
using System.Threading;
using Newtonsoft.Json;
using System.Net.Http;
using HAC990APIClient.Users;
using System.Net.NetworkInformation;
using HAC990APIClient.systeminfo;


namespace WCLAPIDevice
{
    /// <summary>
    /// The constructor alone starts the download, and stop() is the only member here that halts it
    /// early.
    /// </summary>
    internal class HAC990AuthDownload : HDLanguageUserControl
    {
        /// <summary>
        /// Holds the device settings and the data to send: DownloadTag, the week, holiday and
        /// make-up lists, DoorCard and AllDownload. The DLStatus of each DoorCard entry is
        /// overwritten as the download proceeds.
        /// </summary>
        HAC990Info _hac990;
        uint racHandle = 0;
        const int TIMEOUT = 5000;
        const int MAXBUFFER = 240;
        const int TRYCOUNT = 3;
        const int CARDLENG = 8;
        const int CARDLENP = 16;
        String DeviceTag;
        /// <summary>
        /// Written only by the finally block around the download steps. It is true only when the
        /// run reached the end of the card step without an abort or exception.
        /// </summary>
        public volatile bool CardDownloadOK;
        public delegate void AppLogCallback(string loginfo);
        public delegate void updatestatusOK(NormalCard nCard);
        public delegate void updatestatusFail(NormalCard nCard);
        /// <summary>
        /// Raised with each dated log line by the one-argument AppendTxtLog; the two-argument
        /// overload does not raise it.
        /// </summary>
        public event AppLogCallback onAppLog;
        /// <summary>
        /// Raised per card after a successful add, or after a DeleteOnly card was handled;
        /// updateFail is raised for a card whose delete or add failed.
        /// </summary>
        public event updatestatusOK updateOK;
        public event updatestatusFail updateFail;

        private Task thrDownload = null;
        /// <summary>
        /// Cleared by stop(). The card loop reads it before queuing each card and leaves the
        /// download once it is false.
        /// </summary>
        private bool bStarted = false;
        /// <summary>
        /// Moves through fixed values: 5 once the client exists, 20 after a replaced week table,
        /// then 25, 30 after the holiday tables, 35, and 40 before the cards. Each card adds a
        /// share, 95 marks the end of the card step, and 100 is set on every exit.
        /// </summary>
        public volatile int Progress = 0;
        private byte[] systemParam = new byte[20];
        private int systemParamResult = 0;
        public int TIMEOUTforFP = 6000;
        /// <summary>
        /// Incremented when a card delete fails and reset to 0 after each successful delete.
        /// </summary>
        public volatile int iTotalErrorCount = 0;
        /// <summary>
        /// Cancelled by stop(). Its token is only handed to Task.Run, which uses it to skip
        /// starting the task if it was cancelled before the task began.
        /// </summary>
        CancellationTokenSource cts = new CancellationTokenSource();
        /// <summary>
        /// Created on demand by GetOrInitalHAC990 and set to null after a failed API step or an
        /// exception, so a later call to GetOrInitalHAC990 builds a new client.
        /// </summary>
        HAC990ApiClient obj990A = null;
        int iCardTry = 0;
        /// <summary>
        /// Employee rows cached by GetPersonPhoto on first use. The rows are loaded again whenever
        /// the first table is empty.
        /// </summary>
        DataSet dsEmp = null;
        public HAC990AuthDownload(HAC990Info hac990)
        {
            // The resource application name is set before any localized text is read for
            // DeviceTag.
            HDLanguageResource.AppName = "LorsaTiaV4";
            CardDownloadOK = false;
            _hac990 = hac990;
            String sAdapter = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_001");
            // DeviceTag reads as the localized label followed by "(type,name,address:port,id) "
            // with a trailing space. It prefixes most log lines.
            DeviceTag = String.Format("{0} ({1},{2},{3}:{4},{5}) ",
                HDLanguageResource.GetString("STR_Rac2000Download_001",
                CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_001")),
                            _hac990.DeviceType, _hac990.DeviceName, _hac990.IPCom, _hac990.PortBandrate, _hac990.DeviceID);

            // bStarted must be true before the task starts, because the card loop ends the
            // download as soon as it reads false.
            bStarted = true;
            Progress = 0;

            // Starts DownloadNowAsync on the thread pool at once. The task is kept in thrDownload
            // and not awaited, so the constructor returns while the download runs.
            thrDownload = Task.Run(DownloadNowAsync, cts.Token);


        }

        /// <summary>
        /// Clearing bStarted ends the card loop at its next card, while a table step that is
        /// already running completes. The stop message is logged before the cancel.
        /// </summary>
        public void stop()
        {
            //運算開關
            bStarted = false;
            AppendTxtLog(string.Format("{0} {1}.", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_002")));
            cts.Cancel();
        }


        /// <summary>
        /// Creates the API client only when none exists, so an existing client and its login are
        /// reused.
        /// </summary>
        private void GetOrInitalHAC990(string sIP,string sPort, string sJsonUPW)
        {

            this.Cursor = Cursors.WaitCursor;

            if (this.obj990A == null)
            {
                // Any other port is replaced, so the client is always built for port 5500 whatever
                // PortBandrate holds.
                if (sPort != "5500") sPort = "5500";
                this.obj990A = new HAC990ApiClient("http://" + sIP + ":" + sPort, sJsonUPW);
            }
        }


       

        /// <summary>
        /// Two try blocks nest here. The inner finally copies bCompleted into CardDownloadOK
        /// whenever the steps exit. The outer finally logs the end message and sets Progress to 100
        /// even after a return or a jump to EndOfSub.
        /// </summary>
        private async Task DownloadNowAsync()
        {
            AppendTxtLog(string.Format("{0} {1}", DeviceTag, CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_003")));
            Progress = 0;
            try
            {
                // A DownloadTag shorter than three characters ends the run at once. The outer
                // finally still logs the end and sets Progress to 100, and CardDownloadOK stays
                // false.
                if (_hac990.DownloadTag.Length < 3) return;
                
                bool bCompleted = false;

                
                // Must run before any step below, since every API call goes through obj990A.
                GetOrInitalHAC990(_hac990.IPCom, _hac990.PortBandrate.ToString(), _hac990.Loginuser);
                Progress = 5;

                #region 下載時段、假日、補班表
                try
                {
                    //時段表，下載
                    if (_hac990.DownloadTag[0] == '1')
                    {
                        AppendTxtLog("下載星期表:", false);
                        //刪除時段表
                        WeekTableDeleteRequest objDelWeek = new WeekTableDeleteRequest();
                        objDelWeek.WeekIds = new List<string>();
                        // All week ids from 1 to 255 go into one delete request, so every id in
                        // that range is cleared before the WeekAPI rows are added.
                        for (int i = 1; i <= 255; i++)
                        {
                            objDelWeek.WeekIds.Add(i.ToString());
                        }
                        var resp = await this.obj990A.DeleteWeekTableBatch(objDelWeek);
                        // A failed delete logs the device error text, drops the client and skips
                        // all later steps, so WeekAPI is never added on top of the old rows.
                        if (!resp.Success)
                        {
                            AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_008", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_008")), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                            this.obj990A = null;
                            goto EndOfSub;
                        }
                        var resp1 = await this.obj990A.AddWeekTableBatch(_hac990.WeekAPI);
                        if (resp1.Success)
                        {
                            AppendTxtLog(String.Format("{0} 1 {1}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_009", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_009"))));
                        }
                        else
                        {
                            AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_008", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_008")), clHAC990Msg.GetHAC990ErrMsg(resp1.Message)));
                            this.obj990A = null;
                            goto EndOfSub;
                        }
                        // 20 marks a replaced week table; 25 follows whether or not this step ran.
                        Progress = 20;
                    }
                    Progress = 25;

                    //假日表，先刪後下載保留1,2是系統假日、補班表
                    if (_hac990.DownloadTag[1] == '1')
                    {
                        AppendTxtLog("下載假日表:", false);
                        // Only holiday ids 1 and 2 are deleted. The new rows are added back under
                        // id 1 as a single group holding every entry of HolidayAPI.
                        HolidayDeleteRequest delHoliday = new HolidayDeleteRequest()
                        {
                            HolidayIds = new List<string>() { "1", "2" }
                        };
                        var rsp2 = await this.obj990A.DeleteHolidayBatch(delHoliday);
                        if (!rsp2.Success)
                        {
                            this.obj990A = null;
                            AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_010", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_010")), clHAC990Msg.GetHAC990ErrMsg(rsp2.Message)));
                            goto EndOfSub;
                        }
                        // One request carries the whole HolidayAPI list under group id 1, so the
                        // device receives all holidays in a single call.
                        List<HolidayTableRequest> holiday = new List<HolidayTableRequest>() { 
                                new HolidayTableRequest(){HolidayId="1",HolidayGroup="假日表" ,
                                Holidays=_hac990.HolidayAPI }
                        };
                        var rsp3 = await this.obj990A.AddHolidayBatch(holiday);
                        if (rsp3.Success)
                        {
                            AppendTxtLog(String.Format("{0} 1 {1}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_011", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_011"))));
                        }


                        //補班表
                        AppendTxtLog("下載補班表:", false);
                        // Make-up days follow the same delete-then-add pattern with the single id
                        // 1. This part runs only when the holiday flag is set, since both share
                        // index 1 of DownloadTag.
                        MakeupDayDeleteRequest delMakeup = new MakeupDayDeleteRequest()
                        {
                            MakeupIds = new List<string>() { "1" }
                        };
                        var rsp4 = await this.obj990A.DeleteMakeupDayBatch(delMakeup);
                        // A failed make-up delete leaves through return instead of the jump to
                        // EndOfSub. Both exits run the two finally blocks, so the outcome is the
                        // same.
                        if (!rsp4.Success)
                        {
                            this.obj990A = null;
                            AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_026", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_026")), clHAC990Msg.GetHAC990ErrMsg(rsp4.Message)));
                            return;
                        }

                        // The new make-up days are sent as one group with id 1 built from
                        // MakupDayAPI.
                        List<MakeupDayRequest> makeup = new List<MakeupDayRequest> { new MakeupDayRequest() {
                            MakeupId="1",MakeupName="補班表",MakeupDays = _hac990.MakupDayAPI }
                       };

                        var rsp5 = await this.obj990A.AddMakeupDayBatch(makeup);
                        if (rsp5.Success)
                        {
                            CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_068");
                            AppendTxtLog(String.Format("{0} 1 {1}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_027", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_027"))));
                        }
                        else
                        {
                            this.obj990A = null;
                            AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_026", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_026")), clHAC990Msg.GetHAC990ErrMsg(rsp5.Message)));
                            goto EndOfSub;
                        }



                        Progress = 30;
                    }
                    #endregion
                    #region 下載卡片

                    //卡片
                    
                    Progress = 35;
                    if (_hac990.DownloadTag[2] == '1')
                    {
                        // Batch size for AddMultiCard: requests are collected in objAddCard and
                        // sent ten at a time.
                        int iMaxCard = 10;
                        bool bstatus = false;

                        // With AllDownload, a SystemInit update with Card 1 and Logger and Parm 0
                        // is sent once, and the per-card deletes below are skipped.
                        if (_hac990.AllDownload)
                        {
                            
                            SystemInfoUpdate objUpdate = new SystemInfoUpdate();
                            objUpdate.SystemInit = new SystemInitUpdate();
                            objUpdate.SystemInit.Card = 1;
                            objUpdate.SystemInit.Logger = 0;
                            objUpdate.SystemInit.Parm = 0;
                            var resp = await this.obj990A.UpdateSystemInfo(objUpdate);
                            if (resp.Success)
                            {
                                string sShowHint = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmWorking_001");
                                // The working dialog is shown modally, so this task waits until
                                // the dialog closes before any card is sent.
                                frmWorking frmW = new frmWorking(sShowHint, 10000);
                                frmW.ShowDialog();

                                String sLog = String.Format("{0} {1}{2}{3}", new object[] { DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_030"), "，", CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_028") });
                                AppendTxtLog(sLog);
                            }
                            else
                            {
                                // If the update fails, no card is sent and the run ends without
                                // marking completion.
                                AppendTxtLog(String.Format("{0} {1}:{2}", DeviceTag
                                    , CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_012"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                                goto EndOfSub;
                            }


                        }
                        Progress = 40;
                        //下載卡片
                        if (_hac990.DoorCard != null)
                        {
                            List<mdUserRequest> objAddCard = new List<mdUserRequest>();
                            List<NormalCard> ncard = new List<NormalCard>();
                            // Entries with a null or empty CardID are skipped. They count toward
                            // neither Progress nor a batch.
                            for (int icard = 0; icard < _hac990.DoorCard.Length; icard++)
                            {
                                if (_hac990.DoorCard[icard].CardID == null) continue;
                                if (_hac990.DoorCard[icard].CardID.Length == 0) continue;
                                #region 下載全部時，開放清空重新下傳
                                // Without AllDownload, each card is deleted by its id first, so
                                // any record for that id is removed before the add.
                                if (!_hac990.AllDownload)
                                {
                                    try
                                    {
                                        string sDelNotOK = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_015");
                                        string sDelOK = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_016");
                                        string aAction = sDelOK;

                                        //刪除主卡號
                                        MdBatchDeleteRequest delCard = new MdBatchDeleteRequest()
                                        {
                                            CardIds = new List<string>() { _hac990.DoorCard[icard].CardID }
                                        };

                                        var resp = await this.obj990A.DeleteUserBatch(delCard);
                                        // A failed delete stops the whole download. The card is
                                        // marked Delete Fail, updateFail is raised and the client
                                        // is dropped. Cards still waiting in the current batch are
                                        // not sent.
                                        if (!resp.Success)
                                        {
                                            string sLog = String.Format("{0} {1}({2},{3},{4}) {5}:{6}", new object[] { DeviceTag,
                                                HDLanguageResource.GetString("STR_Rac2000Download_015",CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015")),
                                                _hac990.DoorCard[icard].CardID,resp.Data.Users[0].Status, _hac990.DoorCard[icard].timeIndex,
                                                HDLanguageResource.GetString("STR_Rac2000Download_016",CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016")),
                                                clHAC990Msg.GetHAC990ErrMsg(resp.Message)});
                                            AppendTxtLog(sLog);
                                            iTotalErrorCount++;
                                            aAction = sDelNotOK;
                                            this.obj990A = null;
                                            _hac990.DoorCard[icard].DLStatus = "Delete Fail";
                                            updateFail(_hac990.DoorCard[icard]);
                                            goto EndOfSub;
                                        }
                                        else
                                        {
                                            // A successful delete resets the error count, so
                                            // iTotalErrorCount only counts failures since the last
                                            // success.
                                            iTotalErrorCount = 0;
                                            _hac990.DoorCard[icard].DLStatus = "Delete OK";
                                            string sLog = String.Format("{0} {1}! {2}:{3}", new object[]{DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_028"),
                                        CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"),_hac990.DoorCard[icard].CardID});
                                            AppendTxtLog(sLog);
                                        }
                                        aAction = sDelOK;
                                        _hac990.DoorCard[icard].DLStatus = "Delete OK";
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception during the delete is handled like a failed
                                        // response: it is recorded in ErrList, the client is
                                        // dropped, the card is marked Delete Fail and the run
                                        // ends.
                                        ErrList.AddErr(ex.Message);
                                        obj990A = null;
                                        _hac990.DoorCard[icard].DLStatus = "Delete Fail";
                                        updateFail(_hac990.DoorCard[icard]);
                                        goto EndOfSub;
                                    }
                                }
                                #endregion

                                // DeleteOnly cards stop after the delete and are reported through
                                // updateOK as DELOK. With AllDownload set, they are reported the
                                // same way without any request for them.
                                if (_hac990.DoorCard[icard].DeleteOnly)
                                {
                                    _hac990.DoorCard[icard].DLStatus = "DELOK";
                                    updateOK(_hac990.DoorCard[icard]);
                                    continue;
                                }
                                try
                                {
                                    // A stop request is seen here, before each card is queued.
                                    // Cards already queued in objAddCard are not sent after the
                                    // jump.
                                    if (!bStarted)
                                        goto EndOfSub;
                                    // Each card adds 55 divided by the total entry count using
                                    // integer division. For example, 10 entries add 5 each (40 up
                                    // to 90), while more than 55 entries add 0.
                                    Progress += Convert.ToInt32(55 / _hac990.DoorCard.Length);
                                    string sEmpPic = _hac990.DoorCard[icard].FA4;
                                    // A card without FA4 falls back to the employee's photo file
                                    // as base64 through GetPersonPhoto, which gives an empty
                                    // string when none is found.
                                    if (sEmpPic == null || sEmpPic == string.Empty) sEmpPic = this.GetPersonPhoto(_hac990.DoorCard[icard].EmpNo);
                                    // CardType is sCard_Type plus 0x80 written as two uppercase
                                    // hex digits, so 1 gives "81". WeekId ties the card to a week
                                    // table id through timeIndex, and AuthenticationType is fixed
                                    // at 0.
                                    mdUserRequest objCard = new mdUserRequest()
                                    {
                                        CardId = _hac990.DoorCard[icard].CardID,
                                        Username = _hac990.DoorCard[icard].CardName,
                                        PersonId = _hac990.DoorCard[icard].EmpNo,
                                        CardType = (Convert.ToInt16(_hac990.DoorCard[icard].sCard_Type) + 0x80).ToString("X2"),
                                        Email = _hac990.DoorCard[icard].sEMail,
                                        WeekId = _hac990.DoorCard[icard].timeIndex.ToString(),
                                        Pwd = _hac990.DoorCard[icard].Password,
                                        CreatedSince = _hac990.DoorCard[icard].dtStartDate,
                                        ValidTill = _hac990.DoorCard[icard].dtEndDate,
                                        FacePic = sEmpPic,
                                        FaceMatching = _hac990.DoorCard[icard].iFaceMatching,
                                        AuthenticationType = 0
                                    };

                                    // With no photo, FaceMatching is forced to 2 whatever
                                    // iFaceMatching held.
                                    if (sEmpPic.Length == 0) objCard.FaceMatching = 2;
                                    objAddCard.Add(objCard);
                                    // Each queued card is marked ADD and kept in ncard beside its
                                    // request, so AddMultiCard can find it by CardID and set its
                                    // final status.
                                    _hac990.DoorCard[icard].DLStatus = "ADD";
                                    ncard.Add(_hac990.DoorCard[icard]);
                                    // A full batch of ten is sent and both lists are cleared. For
                                    // example, 23 valid entries give sends after the 10th and 20th
                                    // cards and a last send of 3 at the final index.
                                    if (objAddCard.Count == iMaxCard)
                                    {
                                        bstatus = await AddMultiCard(ncard, objAddCard);
                                        ncard.Clear();
                                        objAddCard.Clear();
                                    }
                                    else
                                    {
                                        // A partial batch is sent when the last element of
                                        // DoorCard is processed, or after the loop.
                                        if (icard == _hac990.DoorCard.Length - 1)
                                        {
                                            bstatus = await AddMultiCard(ncard, objAddCard);
                                            ncard.Clear();
                                            objAddCard.Clear();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception while building or sending a card is recorded in
                                    // ErrList, and the loop continues with the next entry.
                                    ErrList.AddErr(ex.Message);
                                }
                            }

                            // Sends what is left when the final entry did not trigger a send, as
                            // when it had no CardID, was DeleteOnly or threw before its send.
                            if (objAddCard.Count > 0)
                            {
                                bstatus = await AddMultiCard(ncard, objAddCard);
                                ncard.Clear();
                                objAddCard.Clear();
                            }

                            if (!_hac990.AllDownload)
                            {
                                // The count logged is the length of DoorCard, including entries
                                // that were skipped.
                                AppendTxtLog(String.Format("{0} {1}:{2}", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_018"), _hac990.DoorCard.Length));
                            }

                        }
                    }
                    #endregion
                    // Reached only when no step aborted; bCompleted then makes the inner finally
                    // set CardDownloadOK to true.
                    Progress = 95;
                    bCompleted = true;

                }
                catch (Exception ex)
                {
                    // Any exception escaping a step is logged with its message, drops the client
                    // and jumps to the exit, leaving CardDownloadOK false.
                    string sMsg = ex.Message;
                    CardDownloadOK = false;
                    AppendTxtLog(String.Format("{0} 1 {1}:{2}",
                               DeviceTag, HDLanguageResource.GetString("STR_Rac2000Download_008", CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_008")), ex.Message));

                    obj990A = null;
                    goto EndOfSub;
                }
                finally { CardDownloadOK = bCompleted; }


            // Shared exit for every abort. The empty block only gives the label a statement, and
            // control then leaves the outer try so its finally runs.
            EndOfSub:
                {
                }
            }
            finally
            {
                // Runs on every exit, including the early return and each abort. Progress always
                // ends at 100, and only CardDownloadOK tells success from failure.
                AppendTxtLog(string.Format("{0} {1}.", DeviceTag, CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_Rac2000Download_020")));
                Progress = 100;
            }
           

            
        }

        /// <summary>
        /// Looks up the employee's photo path in the cached Emp rows and returns the file's bytes
        /// as a base64 string, or an empty string if the employee or the file is missing.
        /// </summary>
        private string GetPersonPhoto(string sEmpNo)
        {
            string personPic = string.Empty;
            DataRow[] drs;
            // The query runs only while the cache is empty. Later lookups filter the same rows, so
            // rows added to Emp after the first load are not seen.
            if (dsEmp == null || dsEmp.Tables[0].Rows.Count == 0)
            {
                Operation obj = new Operation();
                // Only rows with IsDelete equal to '1' are loaded and searched.
                dsEmp = obj.ExecuteQuery("SELECT * FROM Emp where IsDelete='1' ");
            }
            // Single quotes in the employee number are doubled for the DataTable.Select
            // expression, so ab'c becomes ab''c. A null number is matched as an empty Emp_No.
            drs = dsEmp.Tables[0].Select("Emp_No='" + (sEmpNo ?? string.Empty).Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                // Only the first matching row is used, and Emp_Photo is read as a file path.
                string sImgPath = drs[0]["Emp_Photo"].ToString();

                if (System.IO.File.Exists(sImgPath))
                {
                    byte[] img_byte = System.IO.File.ReadAllBytes(sImgPath);
                    personPic = Convert.ToBase64String(img_byte);
                }
            }
            return personPic;

        }
        /// <summary>
        /// Appends a line to today's log file and raises onAppLog with the same text. It returns
        /// false instead of throwing when the write or a handler fails.
        /// </summary>
        private bool AppendTxtLog(string content)
        {
            string logFolder = Application.StartupPath + "\\Logs";
            // Creating the folder happens outside the try, so an error here reaches the caller.
            if (!System.IO.Directory.Exists(logFolder))
                System.IO.Directory.CreateDirectory(logFolder);

            // One file per day, named yyyyMMdd.log in the Logs folder beside the executable.
            var fileTag = DateTime.Now.ToString("yyyyMMdd");
            var fileName = $"{logFolder}\\{fileTag}.log";
            try
            {
                // Append mode creates the file when needed, and FileShare.Read lets other readers
                // open it while the line is written.
                using (System.IO.FileStream fsvar = new System.IO.FileStream(fileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fsvar))
                {
                    // Month and day are padded by prefixing 0 and keeping the last two characters,
                    // so 3 gives "03" and 11 gives "011" then "11". The line reads year/month/day
                    // time, a comma, then the text.
                    var month = "0" + DateTime.Now.Month.ToString();
                    month = month.Substring(month.Length - 2, 2);

                    var day = "0" + DateTime.Now.Day.ToString();
                    day = day.Substring(day.Length - 2, 2);
                    var datetime = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");
                    sw.WriteLine(string.Format("{0},{1}", datetime, content));
                    sw.Close();
                    fsvar.Close();
                }
                // The handler receives the same date format and text. It runs inside the try, so
                // an exception from it makes the method return false after the file was already
                // written.
                if (onAppLog != null)
                {
                    var month = "0" + DateTime.Now.Month.ToString();
                    month = month.Substring(month.Length - 2, 2);

                    var day = "0" + DateTime.Now.Day.ToString();
                    day = day.Substring(day.Length - 2, 2);
                    var datetime = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");
                    onAppLog(string.Format("{0},{1}", datetime, content));
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the same dated line to today's file as the one-argument overload but raises no
        /// onAppLog event, so these short step labels reach only the file.
        /// </summary>
        private bool AppendTxtLog(string content, bool bFlag)
        {
            string logFolder = Application.StartupPath + "\\Logs";
            if (!System.IO.Directory.Exists(logFolder))
                System.IO.Directory.CreateDirectory(logFolder);

            var fileTag = DateTime.Now.ToString("yyyyMMdd");
            var fileName = $"{logFolder}\\{fileTag}.log";
            try
            {
                using (System.IO.FileStream fsvar = new System.IO.FileStream(fileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fsvar))
                {
                    var month = "0" + DateTime.Now.Month.ToString();
                    month = month.Substring(month.Length - 2, 2);

                    var day = "0" + DateTime.Now.Day.ToString();
                    day = day.Substring(day.Length - 2, 2);
                    var datetime = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");
                    sw.WriteLine(string.Format("{0},{1}", datetime, content));
                    sw.Close();
                    fsvar.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends one batch and matches each returned user to its NormalCard by card id, setting
        /// DLStatus and raising updateOK or updateFail. nCard must hold the cards behind
        /// objAddCard. Returns true once the response was handled, even when it had no data, and
        /// false only after an exception, which is recorded in ErrList.
        /// </summary>
        public async Task<bool> AddMultiCard(List<NormalCard> nCard, List<mdUserRequest> objAddCard)
        {
            bool bRtnStatus = false;
            try
            {
                //Handle Delete + Download Card
                string sDelNotOK = string.Empty;
                string sDelOK = string.Empty;
                // Message texts come from the SAMS resources when the product name contains SAMS,
                // otherwise from the generic download strings. The success log line uses them.
                if (Application.ProductName.IndexOf("SAMS") >= 0)
                {
                   sDelNotOK = CommMsg.GetText(Application.ProductName, "", "STRING", "STR_HDMS20_015");
                   sDelOK = CommMsg.GetText(Application.ProductName, "", "STRING", "STR_HDMS20_016");
                }
                else
                {
                    sDelNotOK = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_027");
                    sDelOK = CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_026");
                }
                int iRetry = 0;

                #region 下傳資料
                string aAction = sDelOK;

                //同時下傳時，請務必先後，以免Timeout

                var resp = await obj990A.AddUserBatch(objAddCard);
                // A response without data fails the whole batch: every card is marked Add Fail and
                // reported, the device message is logged, and the method still returns true.
                if (resp.Data == null)
                {
                    foreach (var c in nCard)
                    {
                        var failCard = c;
                        failCard.DLStatus = "Add Fail";
                        updateFail(failCard);
                    }
                    AppendTxtLog(String.Format("{0} {1}:{2}", DeviceTag,
                        CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017"), clHAC990Msg.GetHAC990ErrMsg(resp.Message)));
                    return true;
                }
                foreach (var user in resp.Data.Users)
                {
                    string strsql = string.Empty;
                    //check for card status
                    var card = nCard.Find(c => c.CardID == user.Data.CardId);
                    // Success is any status containing "success" in any letter case.
                    if (user.Status.ToLower().Contains("success"))
                    {
                        //更新執行狀態
                        card.DLStatus = "OK";
                        updateOK(card);
                        strsql = String.Format("{0} {1}! {2}:{3}", new object[]{DeviceTag, sDelOK,
                CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"),card.CardID.ToString()});
                    }
                    else
                    {
                        //更新執行狀態
                        card.DLStatus = "Add Fail";
                        updateFail(card);
                        string sErrorMsg = user.ErrorMessage;
                        // Only the error text "low" gets an extra localized explanation appended;
                        // other texts are logged as received.
                        switch(sErrorMsg)
                        {
                            case "low":
                                sErrorMsg += CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_028");
                                break;
                        }
                        // The card id fills slot {6} right after the failure label, followed by
                        // the error text and iRetry, which this method leaves at 0.
                        strsql = String.Format("{0} {1}:{6},{2}:{3}, {4}:{5}", new object[]{DeviceTag,
                        CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017"),
                CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"),sErrorMsg,
                CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"),iRetry,card.CardID.ToString()});
                    }
                    AppendTxtLog(strsql);
                }

                aAction = sDelOK;
                #endregion

                bRtnStatus = true;
            }
            catch (Exception ex)
            {
                ErrList.AddErr(ex.Message);
            }
            return bRtnStatus;

        }
    }
}
