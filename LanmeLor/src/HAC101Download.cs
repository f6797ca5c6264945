/*
 * Pushes week schedules, holidays and door cards from a HAC101Info (an alias of Rac2000Info) to
 * one controller, on a background thread that the constructor starts. DownloadNow opens a channel
 * through CRAC340DLL and wraps the handle in a clDeviceCommunicationInfo. It then runs the steps
 * chosen by characters 1 to 3 of DownloadTag, each through uc340DownloadProgressBySDK helpers.
 * Door cards may first be deleted one by one; they are then queued in dicMultiCard and sent in
 * batches by AddMultiCard. While the thread runs, Progress, CardDownloadOK and the updateOK,
 * updateFail and onAppLog events report back to the caller, and steps log through AppendTxtLog to
 * a daily file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using System.IO;
using HAC101Info = LorsaTia.Rac2000Info;

namespace LanmeLor
{
  /// <summary>
  /// An instance is a one-shot download: creating it starts the work, and stop ends it.
  /// </summary>
  internal class HAC101Download : MultiLanguage.HDLanguageUserControl
  {
    #region "Private Declares"
    /// <summary>
    /// Device settings and card list; DownloadNow sets DLStatus on its DoorCard entries as each
    /// card moves through delete and add.
    /// </summary>
    private HAC101Info _hac101;

    /// <summary>
    /// Worker running DownloadNow; stop aborts it and drops the reference.
    /// </summary>
    private Thread thrDownload;
    /// <summary>
    /// Set true before the thread starts and cleared by stop; the card loop, DownloadData and
    /// DownloadData100 poll it and return early, the latter two with -99.
    /// </summary>
    private bool bStarted;

    /// <summary>
    /// Filled by OpenChannel in DownloadNow and closed in its finally blocks; DownloadData and
    /// DelCard read this field directly, so they rely on the channel DownloadNow opened.
    /// </summary>
    private uint racHandle;
    private byte[] systemParam = new byte[20];
    private int systemParamResult = 0;

    /// <summary>
    /// Replaced in DownloadNow with CommLibrary.clHamsInfo.cAgentCode before any transfer;
    /// DownloadData passes it to SetFlashMemory.
    /// </summary>
    private Byte[] cAgentCode = new Byte[3];

    /// <summary>
    /// Timeout DelCard passes to SingleDeleteCard.
    /// </summary>
    private const int TIMEOUT = 5000;
    public int TIMEOUTforFP = 6000;
    /// <summary>
    /// Largest chunk DownloadData sends in one SetFlashMemory call.
    /// </summary>
    private const int MAXBUFFER = 240;
    /// <summary>
    /// Attempt limit for opening the channel, for each DownloadData chunk and for DelCard.
    /// </summary>
    private const int TRYCOUNT = 3;
    private int iCardTry = 0;
    private const int CARDLENG = 8;
    private const int CARDLENP = 16;
    /// <summary>
    /// Incremented on each failed delete attempt and reset to 0 on a successful delete and after
    /// every add outcome; volatile so another thread can read it while the download runs.
    /// </summary>
    public volatile int iTotalErrorCount = 0;

    /// <summary>
    /// Prefix of most log lines, built once in the constructor from the device fields.
    /// </summary>
    string DeviceTag;
    #endregion

    /// <summary>
    /// False until the channel opens; DownloadNow's inner finally sets it true whatever the later
    /// steps return, while an open failure leaves it false.
    /// </summary>
    public volatile bool CardDownloadOK;
    /// <summary>
    /// Rough percentage for a polling caller: 5 after opening, 20 to 35 across the table steps, 40
    /// plus a share per card, 95 after the cards and 100 at the very end.
    /// </summary>
    public volatile int Progress;

    public delegate void updatestatusOK(NormalCard nCard);
    /// <summary>
    /// Raised on the download thread for cards judged added or delete-only; a card only queued for
    /// a batch is reported here once when queued and again by AddMultiCard when its batch is sent.
    /// </summary>
    public event updatestatusOK updateOK;
    public delegate void AppLogCallback(String loginfo);
    /// <summary>
    /// Receives each timestamped line written by the one-argument AppendTxtLog.
    /// </summary>
    public event AppLogCallback onAppLog;

    public delegate void updatestatusFail(NormalCard nCard);
    /// <summary>
    /// Raised on the download thread for each card whose delete or add failed.
    /// </summary>
    public event updatestatusFail updateFail;
    /// <summary>
    /// Pending cards keyed by their DoorCard index as a string; filled in the card loop and emptied
    /// after each AddMultiCard call.
    /// </summary>
    Dictionary<string, NormalCard> dicMultiCard = new Dictionary<string, NormalCard>();


    /// <summary>LorsaTia's HDE-120 download (ucHDE120Download): the same Universal steps; no make-up days.</summary>
    public HAC101Download(LorsaTia.HDE120Info info)
      : this(new HAC101Info { DeviceType = info.DeviceType, DeviceName = info.DeviceName, IPCom = info.IPCom, PortBandrate = info.PortBandrate, DeviceID = info.DeviceID, AllDownload = info.AllDownload, DownloadTag = info.DownloadTag, DoorCard = info.DoorCard, TimeSec = info.TimeSec, Week = info.Week, Holiday = info.Holiday, HACWeek = info.HACWeek, HACHoliday = info.HACHoliday, HACMakeupDay = new List<byte[]>(), DeploydevieID = info.DeploydevieID })
    {
    }

    /// <summary>
    /// Builds DeviceTag and starts the download thread before returning, so DownloadNow runs
    /// alongside whatever the caller does next, including attaching event handlers.
    /// </summary>
    public HAC101Download(HAC101Info hac101)
    {
      MultiLanguage.HDLanguageResource.AppName = "LorsaTiaV4";
      CardDownloadOK = false;
      _hac101 = hac101;

      string sItemDesp = CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_001");
      // Gives "<label> (DeviceType,DeviceName,IPCom:PortBandrate,DeviceID) " with a trailing
      // space, so log text can be appended directly.
      DeviceTag = String.Format("{0} ({1},{2},{3}:{4},{5}) ",
        MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_001", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_001")),
        _hac101.DeviceType,
        _hac101.DeviceName,
        _hac101.IPCom,
        _hac101.PortBandrate,
        _hac101.DeviceID);

      // bStarted must be true before Start, or the card loop and the chunked senders would return
      // at their first check.
      this.bStarted = true;
      this.Progress = 0;
      thrDownload = new System.Threading.Thread(new ThreadStart(DownloadNow));
      thrDownload.Start();
    }

    /// <summary>
    /// Clears bStarted first so a loop reaching its check can exit by itself, logs, then aborts the
    /// thread; the abort runs DownloadNow's finally blocks, which close the channel and set
    /// Progress to 100.
    /// </summary>
    public void stop()
    {
      bStarted = false;
      AppendTxtLog(String.Format("{0} {1}.", DeviceTag, CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_002")));
      thrDownload.Abort();
      thrDownload = null;
    }

    /// <summary>
    /// 開始下載
    /// </summary>
    private void DownloadNow()
    {
      AppendTxtLog(String.Format("{0} {1}", DeviceTag, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_003")));
      Progress = 0;
      try
      {
        // Indexes 1 to 3 are read below, so a tag under four characters returns at once; the outer
        // finally still logs the end, sets Progress to 100 and closes racHandle.
        if (_hac101.DownloadTag.Length < 4)
        {
          return;
        }

        racHandle = 0;
        int iResult = -1;
        cAgentCode = CommLibrary.clHamsInfo.cAgentCode;

        // Up to TRYCOUNT (3) attempts; each closes whatever handle is held and waits 500 ms before
        // reopening, and errors from the close are ignored. iResult keeps the last OpenChannel
        // result, 0 meaning open.
        for (int lc = 0; lc < TRYCOUNT; lc++)
        {
          try
          {
            CRAC340DLL.CloseChannel(racHandle);
            System.Threading.Thread.Sleep(500);
          }
          catch
          {
          }
          iResult = CRAC340DLL.OpenChannel(_hac101.IPCom, _hac101.PortBandrate, ref racHandle);
          if (iResult == 0)
            break;
          // Logs the failing result with the 0-based attempt index lc.
          AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_004")), iResult, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_005", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_005")), lc));
        }
        Progress = 5;

        // All attempts failed: the last result is logged and CardDownloadOK stays false. Returning
        // here skips the inner finally, but the outer one still closes the handle and reports 100.
        if (iResult != 0)
        {
          AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_004")), iResult));
          if ((_hac101.DoorCard == null) || (_hac101.DoorCard.Length >= 0))
          {
            CardDownloadOK = false;
          }
          return;
        }

        try
        {
          // Describes the target controller to every SDK helper below; CommHandle carries the open
          // handle and Controllerid the deploy ID.
          clDeviceCommunicationInfo deviceinfo = new clDeviceCommunicationInfo();
          deviceinfo.Address = _hac101.IPCom;
          deviceinfo.AddressExt = _hac101.PortBandrate.ToString();
          deviceinfo.Nodeid = _hac101.DeviceID;
          deviceinfo.CommHandle = racHandle;
          deviceinfo.Controllerid = _hac101.DeploydevieID;
          #region 上傳星期表
          // Character 1 of DownloadTag selects the week-schedule step; any other character skips
          // it.
          if (_hac101.DownloadTag[1] == '1')
          {
            AppendTxtLog("下載星期表:", false);
            ICommunicate MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(racHandle);
            // Each byte[] in HACWeek is sent as one SET_SCHEDULE record of length 264; a failure
            // ends the whole download here, leaving the holiday and card steps undone.
            iResult = DownloadData100(deviceinfo, _hac101.HACWeek, UniCommandList.Cmd.SET_SCHEDULE, 264, MyCommunicate);
            if (iResult != 0)
            {
              AppendTxtLog(string.Format("{0} 1 {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_008", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_008")), iResult));
              return;
            }
            else
            {
              AppendTxtLog(String.Format("{0} 1 {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_009", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_009"))));//成功
            }
            Progress = 20;
          }
          #endregion

          // Reached whether or not the week step ran.
          Progress = 25;
          #region 上傳節日表
          // Character 2 selects holidays and, when present, make-up days.
          if (_hac101.DownloadTag[2] == '1')
          {
            AppendTxtLog("下載假日表:", false);
            ICommunicate MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(racHandle);
            // Record length 10 * 40 + 2 = 402; a failure returns before the card step.
            iResult = DownloadData100(deviceinfo, _hac101.HACHoliday, UniCommandList.Cmd.SET_EXCEPTIONAL_DAY, 10 * 40 + 2, MyCommunicate);
            if (iResult != 0)
            {
              AppendTxtLog(string.Format("{0} 1 {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_010", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_010")), iResult));
              return;
            }

            // Skipped for the empty list the HDE120Info constructor supplies; the success line
            // below follows whatever this call returns.
            if (_hac101.HACMakeupDay.Count > 0)
              iResult = DownloadData100(deviceinfo, _hac101.HACMakeupDay, UniCommandList.Cmd.SET_SUBSTITUTIVE_DAY, 104, MyCommunicate);

            AppendTxtLog(String.Format("{0} 1 {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_011", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_011"))));//成功
            Progress = 30;
          }
          #endregion

          Progress = 35;
          #region 上傳門卡
          // Character 3 selects the door-card step.
          if (_hac101.DownloadTag[3] == '1')
          {
            bool suc = false;

            ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK uc340Progress = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK();
            // With AllDownload, doDelAllCard510 wipes every card at once and the per-card delete
            // below is skipped; frmWorking is then shown modally with 30000 as its second
            // argument, blocking this thread until the dialog closes.
            if (_hac101.AllDownload)
            {
              ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK uc340DownloadProgressBySDK = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK();
              bool bDoDelAllCard = uc340DownloadProgressBySDK.doDelAllCard510(deviceinfo);
              if (bDoDelAllCard)
              {
                string _WaitingMSGTitle = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmWorking_001");

                ClassLibraryGroup.Forms.frmWorking working = new ClassLibraryGroup.Forms.frmWorking(_WaitingMSGTitle, 30000);
                working.ShowDialog();

                string _msg = String.Format("{0} {1}{2}{3}", DeviceTag,
                  CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_030"), //[刪除所有卡片]
                  "，",
                  CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_028"));

                AppendTxtLog(_msg);
              }
              else
              {
                // A failed wipe ends the download; the logged iResult is whatever the channel open
                // or the last table step left.
                AppendTxtLog(String.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_012"), iResult));
                return;
              }
            }

            Progress = 40;
            // A null DoorCard skips the card loop, and Progress goes from 40 straight to 95.
            if (_hac101.DoorCard != null)
            {
              for (int i = 0; i < _hac101.DoorCard.Length; i++)//逐一檢查門卡清單
              {
                try
                {
                  // Checked once per card, so stop ends the loop between cards.
                  if (!bStarted) return;
                  // Integer share of 55 points per card: 7 cards give 55 / 7 = 7 each and reach
                  // 89, while more than 55 cards give 0, so Progress stays at 40 through the loop.
                  Progress += Convert.ToInt32(55 / _hac101.DoorCard.Length);

                  // Cards with no ID are skipped before any device call and are reported neither
                  // OK nor failed.
                  if (_hac101.DoorCard[i].CardID == null || _hac101.DoorCard[i].CardID == "")
                  {
                    continue;
                  }

                  ICommunicate MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(racHandle);

                  // No bulk wipe ran, so each card is first deleted individually.
                  if (!this._hac101.AllDownload)
                  {
                    //刪除卡機資料
                    int delResult = -1;
                    bool bDoDel = false;

                    _hac101.DoorCard[i].DLStatus = "Delete";
                    int successNo = -1;
                    try
                    {
                      string 充電 = CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_015");
                      string 刪除失敗 = CommLibrary.CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_016");
                      string _ResultDesp = 刪除失敗;
                      // nTotalTry counts delete attempts; the check after a failure breaks once it
                      // passes 3, so at most four attempts run, and a success breaks at once.
                      int nTotalTry = 0;
                      do
                      {
                        _ResultDesp = 刪除失敗;
                        byte[] uCardid = new byte[10];
                        // IDs longer than 11 characters get a length marker: CardID.Length + 128
                        // as two hex digits, then the ID, then F padding up to 20 digits. A
                        // 12-digit ID gives 140 = "8C", the 12 digits and 8 F's, 22 hex digits
                        // from which 10 bytes are copied. An ID over 20 characters makes Substring
                        // throw, which ends as a failed delete.
                        if (_hac101.DoorCard[i].CardID.Length > 11)
                        {
                          // 卡片長度不固定 為了加上第一格存卡片長度
                          int temp = _hac101.DoorCard[i].CardID.Length + 128;
                          byte[] temp1 = new byte[8];
                          string template = "FFFFFFFFFFFFFFFFFFFF";

                          temp1 = CommLibrary.clExchangeByteString.HexStrToBytes(temp.ToString("X2") + _hac101.DoorCard[i].CardID + template.Substring(0, 20 - _hac101.DoorCard[i].CardID.Length));
                          Array.Copy(temp1, 0, uCardid, 0, 10);
                        }
                        else
                        {
                          // Shorter IDs are converted by StringToByteArray and copied over a
                          // 10-byte block of 0xFF, taking at most 10 bytes.
                          byte[] temp1 = CommLibrary.CommMsg.StringToByteArray(_hac101.DoorCard[i].CardID);
                          string template = "FFFFFFFFFFFFFFFFFFFF";
                          uCardid = CommLibrary.clExchangeByteString.HexStrToBytes(template);
                          Array.Copy(temp1, 0, uCardid, 0, temp1.Length > 10 ? 10 : temp1.Length);
                        }

                        // The delete itself receives the whole NormalCard; a fresh helper object
                        // is created for each attempt.
                        bDoDel = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK().doDelOneCard510(deviceinfo, _hac101.DoorCard[i]);

                        nTotalTry++;

                        // A failed attempt raises the error count and retries unless the attempt
                        // limit is reached.
                        if (!bDoDel)
                        {
                          _hac101.DoorCard[i].DLStatus = "Delete Fail";
                          string _msg = string.Format("{0} {1}({2},{3},{4}) {5}:{6}",

                            DeviceTag,
                            MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015")),
                            _hac101.DoorCard[i].CardID,
                            _hac101.DoorCard[i].status,
                            _hac101.DoorCard[i].timeIndex,
                            MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016")),
                            delResult);

                          AppendTxtLog(_msg);
                          iTotalErrorCount++;
                          _ResultDesp = 充電;
                        }
                        else
                        {
                          // A successful delete clears iTotalErrorCount and sets successNo to 0,
                          // the marker checked after the loop.
                          iTotalErrorCount = 0;
                          _hac101.DoorCard[i].DLStatus = "Delete OK";

                          string _msg = String.Format("{0} {1}! {2}:{3}", DeviceTag,
                            CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_028"),
                            CommLibrary.CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"),  //"卡號",
                            _hac101.DoorCard[i].CardID);
                          AppendTxtLog(_msg);
                          _ResultDesp = 刪除失敗;
                          successNo = 0;
                          break;
                        }

                        if (nTotalTry > 3)
                        {
                          break;
                        }
                      } while (!bDoDel);
                    }
                    catch (Exception eDelAll)
                    {
                      CommLibrary.ErrList.AddErr(eDelAll.Message);
                    }

                    // successNo is still -1 after four failed attempts or an exception; the card
                    // is reported failed and DownloadNow returns, so later DoorCard entries are
                    // not processed and cards already queued in dicMultiCard are not sent.
                    if (successNo != 0)
                    {
                      _hac101.DoorCard[i].DLStatus = "Delete Fail";
                      updateFail(_hac101.DoorCard[i]);
                      return;
                    }
                    _hac101.DoorCard[i].DLStatus = "Delete OK";
                  }

                  // Delete-only cards end after the delete with DLStatus "DELOK" and are never
                  // queued for adding.
                  if (_hac101.DoorCard[i].DeleteOnly)
                  {
                    _hac101.DoorCard[i].DLStatus = "DELOK";
                    updateOK(_hac101.DoorCard[i]);
                    continue;
                  }

                  // While fewer than 15 cards are queued, a card is only added to the queue, which
                  // is sent early only for the last DoorCard entry. The 16th card takes the else
                  // branch, so full batches hold 16 cards.
                  if (dicMultiCard.Count < 15)
                  {
                    dicMultiCard.Add(i.ToString(), _hac101.DoorCard[i]);
                    if (i == _hac101.DoorCard.Length - 1)
                    {
                      NormalCard[] _ncard = new NormalCard[dicMultiCard.Count];
                      int _index = 0;
                      foreach (KeyValuePair<string, NormalCard> pair in dicMultiCard)
                      {
                        _ncard[_index] = pair.Value;
                        _index++;
                      }

                      suc = this.AddMultiCard(deviceinfo, MyCommunicate, _ncard, racHandle, _hac101.AllDownload);
                      dicMultiCard.Clear();
                    }
                    else
                    {
                      // A card that is only queued counts as success for now, so the block after
                      // the try reports it OK before its batch is sent.
                      suc = true;
                    }
                  }
                  else
                  {
                    // The queue already holds 15; this card makes 16 and the batch is sent now.
                    dicMultiCard.Add(i.ToString(), _hac101.DoorCard[i]);
                    NormalCard[] _ncard = new NormalCard[dicMultiCard.Count];
                    int _index = 0;
                    foreach (KeyValuePair<string, NormalCard> pair in dicMultiCard)
                    {
                      _ncard[_index] = pair.Value;
                      _index++;
                    }
                    suc = this.AddMultiCard(deviceinfo, MyCommunicate, _ncard, racHandle, _hac101.AllDownload);
                    dicMultiCard.Clear();
                  }
                }
                catch (Exception eRAC2000Download)
                {
                  // An exception on this card is recorded, and iResult becomes -1 so the failure
                  // line below shows -1.
                  CommLibrary.ErrList.AddErr(eRAC2000Download.Message);
                  iResult = -1;
                }
                // Reports card i from its own queueing result or from the result of the batch it
                // completed.
                if (suc == true)
                {
                  _hac101.DoorCard[i].DLStatus = "OK";

                  iTotalErrorCount = 0;
                  updateOK(_hac101.DoorCard[i]);
                }
                else
                {
                  // iTotalErrorCount is reset on an add failure as well as on success.
                  iTotalErrorCount = 0;
                  _hac101.DoorCard[i].DLStatus = "Add Fail";

                  string _msg2 = string.Format("{0} {1}({2},{3},{4}) {5}:{6}",

                    DeviceTag,
                    MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_017", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017")),
                    _hac101.DoorCard[i].CardID,
                    _hac101.DoorCard[i].status,
                    _hac101.DoorCard[i].timeIndex,
                    MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_026"),
                    iResult);

                  AppendTxtLog(_msg2);
                  updateFail(_hac101.DoorCard[i]);
                }
              }
              // Sends cards still queued when the loop ends, which happens when the last DoorCard
              // entry was skipped for an empty ID or was delete-only, so the last-card send above
              // never ran; AddMultiCard reports each of these cards itself.
              if (dicMultiCard.Count > 0)
              {
                NormalCard[] _rest = new NormalCard[dicMultiCard.Count];
                dicMultiCard.Values.CopyTo(_rest, 0);
                this.AddMultiCard(deviceinfo, CRAC2400DLL.GetCommunicateTool_ByHandle(racHandle), _rest, racHandle, _hac101.AllDownload);
                dicMultiCard.Clear();
              }
              // The count logged is DoorCard.Length, including skipped and delete-only entries.
              if (!_hac101.AllDownload)
              {
                AppendTxtLog(String.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_018"), _hac101.DoorCard.Length)); //筆數.
              }
            }
          }
          #endregion
          Progress = 95;
        }
        finally
        {
          // Runs on every exit after a successful open, including early returns from failed steps
          // and a thread abort.
          CardDownloadOK = true;
          // The outer finally closes the same handle again.
          CRAC340DLL.CloseChannel(racHandle);
        }
      }
      finally
      {
        // Also runs after the short-tag and open-failure returns, so the end line and Progress 100
        // follow those returns too.
        AppendTxtLog(String.Format("{0} {1}.", DeviceTag, CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_Rac2000Download_020")));//結束    
        Progress = 100;
        CRAC340DLL.CloseChannel(racHandle);
      }
      return;
    }

    #region DownloadData
    /// <summary>
    /// Writes iEELen bytes of cEEData to flash from iEEAddr in MAXBUFFER chunks through
    /// SetFlashMemory, using the racHandle field and cAgentCode. Example: 500 bytes give 500 / 240
    /// = 2 plus 1 for the remainder, so chunks of 240, 240 and 20, and the address moves by 240
    /// after each success. An iEELen of 0 sends nothing and returns -1. Otherwise returns the last
    /// SetFlashMemory result.
    /// </summary>
    private int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
    {
      int iResult = -1;

      int lc = iEELen / MAXBUFFER;

      if ((iEELen % MAXBUFFER) != 0) lc++;

      for (int count = 0; count < lc; count++)
      {
        int _len = (iEELen > ((count + 1) * MAXBUFFER)) ? MAXBUFFER : iEELen - count * MAXBUFFER;
        byte[] _data = new byte[_len];

        Array.Copy(cEEData, count * MAXBUFFER, _data, 0, _len);

        // Each chunk gets TRYCOUNT attempts, with a 500 ms pause after every attempt, successful
        // or not.
        for (int i = 0; i < TRYCOUNT; i++)
        {
          iResult = CRAC960_DLL.SetFlashMemory(iNodeID, iEEAddr, _data, _data.Length, racHandle, iTimeout, cAgentCode);
          System.Threading.Thread.Sleep(500);
          if (iResult == 0)
          {
            iEEAddr += _len;
            break;
          }
          else
          {
            // Only the final failed attempt is logged, with the result, attempt index and chunk
            // index.
            if (i == TRYCOUNT - 1)
            {
              AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}, {5}:{6}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_021", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_021")), iResult, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022")), i, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_023", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_023")), count));
            }
          }

          // Reached only after a failed attempt, because a success breaks first; a stop during a
          // run of successful chunks is not seen here.
          if (!bStarted) return -99;
        }
      }
      return iResult;
    }
    #endregion

    #region AppendDataToTxt
    /// <summary>
    /// Overwrites FVData\&lt;filename&gt;.bin under the startup folder using
    /// BinaryWriter.Write(string), which stores a length prefix before the UTF-8 text. Returns
    /// false if opening or writing the file throws; the folder is created outside the try, so its
    /// exceptions reach the caller.
    /// </summary>
    private bool AppendDataToTxt(string filename, string content)
    {
      string PathDir = Application.StartupPath + "\\FVData";
      if (!Directory.Exists(PathDir))
        Directory.CreateDirectory(PathDir);
      string PathFile = PathDir + "\\" + filename + ".bin";
      try
      {
        FileStream fs = new FileStream(PathFile, FileMode.Create);

        BinaryWriter w = new BinaryWriter(fs);
        w.Write(content);
        w.Close();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
    #endregion

    #region DelCard
    /// <summary>
    /// Logs the card, then tries SingleDeleteCard up to TRYCOUNT times and returns 0 at the first
    /// success. The model names are compared after ToUpper, so case is ignored. Both lists make the
    /// same call with the same arguments, and any other DeviceType leaves iResult at -1 through
    /// three logged failed attempts.
    /// </summary>
    private int DelCard(int iNodeID, string DeviceType, NormalCard aCard)
    {
      int iResult = -1;
      AppendTxtLog("記錄[Del],Card:" + aCard.CardID +
                    ",Name:" + aCard.CardName + ",DeviceID:" + aCard.DeviceID + ",EmpID:" + aCard.EmpID + ",TimeZone:" + aCard.timeIndex.ToString() + ",Status:" + aCard.status.ToString(), false);
      for (int i = 0; i < TRYCOUNT; i++)
      {
        if (DeviceType.ToUpper().Equals("RAC-960PE") ||
        DeviceType.ToUpper().Equals("RAC-960PM") ||
        DeviceType.ToUpper().Equals("RAC-960PMF") ||
        DeviceType.ToUpper().Equals("RAC-960PEF") || DeviceType.ToUpper().Equals("RAC-940PE") ||
        DeviceType.ToUpper().Equals("RAC-940PM") ||
        DeviceType.ToUpper().Equals("RAC-960PME") || DeviceType.ToUpper().Equals("RAC-960PMD") || DeviceType.ToUpper().Equals("RAC-970PMD") || DeviceType.ToUpper().Equals("RAC-940PMD") || DeviceType.ToUpper().Equals("RAC-970PMDF") ||
         DeviceType.ToUpper().Equals("RAC-970PE") ||
        DeviceType.ToUpper().Equals("RAC-970PM") ||
        DeviceType.ToUpper().Equals("RAC-971PE") || DeviceType.ToUpper().Equals("RAC-971PM") || DeviceType.ToUpper().Equals("RAC-970PMF") || DeviceType.ToUpper().Equals("RAC-970PEF") || DeviceType.ToUpper().Equals("RAC-971PMF") || DeviceType.ToUpper().Equals("RAC-971PEF") || DeviceType.ToUpper().Equals("RAC-820PMF") || DeviceType.ToUpper().Equals("RAC-820PEF") || DeviceType.ToUpper().Equals("RAC-850PMFA") || DeviceType.ToUpper().Equals("RAC-810PMF")
        )
        {
          iResult = CRAC960_DLL.SingleDeleteCard(iNodeID, aCard.CardID, racHandle, TIMEOUT, CommLibrary.clHamsInfo.cAgentCode);
        }

        if (DeviceType.ToUpper().Equals("RAC-852PMFV") ||
        DeviceType.ToUpper().Equals("RAC-852PEFV") ||
        DeviceType.ToUpper().Equals("RAC-820PMFV")
        )
        {
          iResult = CRAC960_DLL.SingleDeleteCard(iNodeID, aCard.CardID, racHandle, TIMEOUT, CommLibrary.clHamsInfo.cAgentCode);
        }

        // The success line shows the 0-based attempt index, and the failure line the 1-based
        // count.
        if (iResult == 0)
        {

          AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015"), aCard.CardID, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), i));
          return iResult;
        }
        else
        {
          AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", DeviceTag, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015"), CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"), iResult, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), i + 1));
        }
      }
      return iResult;
    }
    #endregion

    /// <summary>
    /// Appends "yyyy/MM/dd HH:mm:ss,content" to Logs\yyyyMMdd.log under the startup folder, then
    /// passes the same line to onAppLog. If opening or writing the file throws, for example while
    /// another instance has it open for writing, it returns false and no event is raised.
    /// </summary>
    private bool AppendTxtLog(String content)
    {
      string PathDir = Application.StartupPath + "\\Logs";

      if (!Directory.Exists(PathDir))
        Directory.CreateDirectory(PathDir);

      // One file per local calendar day, named by the date when the line is written.
      string PathFile = PathDir + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";

      try
      {
        FileStream fs = new FileStream(PathFile, FileMode.Append, FileAccess.Write, FileShare.Read);
        StreamWriter sw = new StreamWriter(fs);
        try
        {
          // Pads month and day to two digits by prefixing "0" and keeping the last two characters:
          // 3 becomes "03", and 11 becomes "011" and then "11".
          string month = "0" + DateTime.Now.Month.ToString();
          month = month.Substring(month.Length - 2, 2);
          string day = "0" + DateTime.Now.Day.ToString();
          day = day.Substring(day.Length - 2, 2);
          string TimeString = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");

          sw.WriteLine(String.Format("{0},{1}", TimeString, content));


        }
        finally
        {
          sw.Close();
          fs.Close();
        }

        // The timestamp is rebuilt from a second DateTime.Now read, so across a second boundary
        // the event line can differ from the file line.
        if (onAppLog != null)
        {
          string month = "0" + DateTime.Now.Month.ToString();
          month = month.Substring(month.Length - 2, 2);
          string day = "0" + DateTime.Now.Day.ToString();
          day = day.Substring(day.Length - 2, 2);
          string TimeString = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");


          onAppLog(String.Format("{0},{1}", TimeString, content));

        }

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Writes the same file line as the one-argument overload but never raises onAppLog, whatever
    /// bFlag holds; DownloadNow uses it for the step headings and DelCard for its card record.
    /// </summary>
    private bool AppendTxtLog(String content, bool bFlag)
    {
      string PathDir = Application.StartupPath + "\\Logs";

      if (!Directory.Exists(PathDir))
        Directory.CreateDirectory(PathDir);

      string PathFile = PathDir + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";

      try
      {
        FileStream fs = new FileStream(PathFile, FileMode.Append, FileAccess.Write, FileShare.Read);
        StreamWriter sw = new StreamWriter(fs);
        try
        {
          string month = "0" + DateTime.Now.Month.ToString();
          month = month.Substring(month.Length - 2, 2);
          string day = "0" + DateTime.Now.Day.ToString();
          day = day.Substring(day.Length - 2, 2);
          string TimeString = DateTime.Now.Year.ToString() + "/" + month + "/" + day + DateTime.Now.ToString(" HH:mm:ss");

          sw.WriteLine(String.Format("{0},{1}", TimeString, content));


        }
        finally
        {
          sw.Close();
          fs.Close();
        }

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Designer-style setup that sets only scaling and the control name.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
      this.Name = "HAC101Download";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Plain settable card record; its strings start empty and its ints start at 0, so an unset
    /// instance yields no null strings.
    /// </summary>
    public class HMSCardFormat
    {
      public string card_id
      {
        get { return _card_id; }
        set { _card_id = value; }
      }
      public string pwd
      {
        get { return _pwd; }
        set { _pwd = value; }
      }

      public int Tz
      {
        get { return _Tz; }
        set { _Tz = value; }
      }

      public int Status
      {
        get { return _Status; }
        set { _Status = value; }
      }
      public string personname
      {
        get { return _personname; }
        set { _personname = value; }
      }
      public string id_no
      {
        get { return _id_no; }
        set { _id_no = value; }
      }

      private string _card_id = string.Empty;
      private string _pwd = string.Empty;
      private int _Tz = 0;
      private int _Status = 0;
      private string _personname = string.Empty;
      private string _id_no = string.Empty;
    }

    /// <summary>
    /// Sends each record of HoliWeek with the given command and record length. A null or empty
    /// list counts as success (0). Failures on earlier records are only logged; the value
    /// returned is the result of the last record sent.
    /// </summary>
    private int DownloadData100(clDeviceCommunicationInfo deviceinfo, List<byte[]> HoliWeek, UniCommandList.Cmd cmd, int iLength, ICommunicate _MyCommunicate)
    {
      int iResult = -1;
      if (HoliWeek == null || HoliWeek.Count == 0)
      {
        return 0;
      }
      for (int pos = 0; pos < HoliWeek.Count; pos++)
      {
        // A new helper is created for each record, and iLength goes to doAddSchedule unchanged
        // with every record array.
        iResult = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK().doAddSchedule(deviceinfo, cmd, HoliWeek[pos], iLength, _MyCommunicate);

        if (iResult != 0)
        {
          AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_021", CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_021")), iResult));
        }
        // Checked after every record, so a stop returns -99 even if the record just sent
        // succeeded, and DownloadNow then logs the step as failed and returns.
        if (!bStarted) return -99;
      }
      return iResult;
    }

    /// <summary>
    /// Adds one card with doAddOneCardUni in up to four attempts (nTotalTry passes 3 after the
    /// fourth failure), then sets DLStatus to "OK" or "Add Fail" and raises updateOK or updateFail.
    /// iResult becomes 0 only on success, so an exception ends in failure.
    /// </summary>
    public bool AddCard(clDeviceCommunicationInfo deviceinfo, ICommunicate MyComm, NormalCard nCard, uint iHandle, bool bIsAll)
    {
      nCard.DLStatus = "Start";
      bool suc = false;
      int iResult = -1;

      nCard.DLStatus = "Add";
      try
      {
        string 充電 = string.Empty;
        string 卡號已在資料庫 = string.Empty;
        // Message texts come from the product's own table when ProductName contains "SAMS",
        // otherwise from the shared STRINGS table.
        if (System.Windows.Forms.Application.ProductName.IndexOf("SAMS") >= 0)
        {
          充電 = CommLibrary.CommMsg.GetText(System.Windows.Forms.Application.ProductName, "", "STRING", "STR_HDMS20_015");
          卡號已在資料庫 = CommLibrary.CommMsg.GetText(System.Windows.Forms.Application.ProductName, "", "STRING", "STR_HDMS20_016");
        }
        else
        {
          充電 = CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_027");
          卡號已在資料庫 = CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_026");
        }

        string _msg;


        int nTotalTry = 0;

        do
        {
          _msg = 卡號已在資料庫;
          byte[] uCardid = new byte[13];

          uCardid[0] = 0xFF;
          // Same length-marker layout as the delete step in DownloadNow, but placed at offset 1 of
          // a 13-byte buffer after a leading 0xFF.
          if (nCard.CardID.Length > 11)
          {
            // 卡片長度不固定 為了加上第一格存卡片長度
            int temp = nCard.CardID.Length + 128;
            byte[] temp1 = new byte[8];
            string template = "FFFFFFFFFFFFFFFFFFFF";
            temp1 = CommLibrary.clExchangeByteString.HexStrToBytes(temp.ToString("X2") + nCard.CardID + template.Substring(0, 20 - nCard.CardID.Length));
            Array.Copy(temp1, 0, uCardid, 1, 10);
          }
          else
          {
            byte[] temp = CommLibrary.CommMsg.StringToByteArray(nCard.CardID);
            string temp1 = CommLibrary.clExchangeByteString.Bytes2HexStr(temp, false);
            string template = "FFFFFFFFFFFFFFFFFFFF";
            temp = CommLibrary.clExchangeByteString.HexStrToBytes(temp1 + template);
            Array.Copy(temp, 0, uCardid, 1, 10);
          }
          // Controller name is set from DeviceType before each attempt, ahead of the SDK add call.
          deviceinfo.Controllername = _hac101.DeviceType;
          ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK uc340DownloadProgressBySDK = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK();
          suc = uc340DownloadProgressBySDK.doAddOneCardUni(deviceinfo, nCard);

          if (!suc)
          {

            _msg = 充電;
            nTotalTry++;
            // The logged result is iResult, still -1 here, together with the attempt count and
            // card ID.
            AppendTxtLog(string.Format("{0} {1}:{6},{2}:{3}, {4}:{5}", DeviceTag, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017"), CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"), iResult, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), nTotalTry, nCard.CardID.ToString()));
          }
          else
          {
            AppendTxtLog(string.Format("{0} {1}! {2}:{3}", DeviceTag, _msg, CommLibrary.CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"), nCard.CardID));
            iResult = 0;
            break;
          }

          if (nTotalTry > 3)
          {

            break;
          }
        } while (!suc);
      }

      catch (Exception eNormalCardReader)
      {
        CommLibrary.ErrList.AddErr(eNormalCardReader.Message);
      }

      if (iResult != 0)
      {
        nCard.DLStatus = "Add Fail";
        updateFail(nCard);
        return false;
      }
      else
      {
        nCard.DLStatus = "OK";

        updateOK(nCard);
        return true;
      }
    }

    /// <summary>
    /// Batch form of AddCard: the whole array goes to doAddOneCardUni in one call, with up to four
    /// attempts, and every card in it gets the same final DLStatus and event. Each failed attempt
    /// logs one line per card.
    /// </summary>
    public bool AddMultiCard(clDeviceCommunicationInfo deviceinfo, ICommunicate MyComm, NormalCard[] nCard, uint iHandle, bool bIsAll)
    {
      for (int i = 0; i < nCard.Length; i++)
      {
        nCard[i].DLStatus = "Start";
        nCard[i].DLStatus = "Add";
      }
      bool suc = false;
      int iResult = -1;

      try
      {
        string 充電 = string.Empty;
        string 卡號已在資料庫 = string.Empty;
        if (System.Windows.Forms.Application.ProductName.IndexOf("SAMS") >= 0)
        {
          充電 = CommLibrary.CommMsg.GetText(System.Windows.Forms.Application.ProductName, "", "STRING", "STR_HDMS20_015");
          卡號已在資料庫 = CommLibrary.CommMsg.GetText(System.Windows.Forms.Application.ProductName, "", "STRING", "STR_HDMS20_016");
        }
        else
        {
          充電 = CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_027");
          卡號已在資料庫 = CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_026");
        }

        string _msg;


        int nTotalTry = 0;
        do
        {
          _msg = 卡號已在資料庫;

          // Each card's ID layout is built as in AddCard.
          for (int i = 0; i < nCard.Length; i++)
          {
            byte[] uCardid = new byte[13];
            uCardid[0] = 0xFF;
            if (nCard[i].CardID.Length > 11)
            {
              // 卡片長度不固定 為了加上第一格存卡片長度
              int temp = nCard[i].CardID.Length + 128;
              byte[] temp1 = new byte[8];
              string template = "FFFFFFFFFFFFFFFFFFFF";
              temp1 = CommLibrary.clExchangeByteString.HexStrToBytes(temp.ToString("X2") + nCard[i].CardID + template.Substring(0, 20 - nCard[i].CardID.Length));
              Array.Copy(temp1, 0, uCardid, 1, 10);
            }
            else
            {
              byte[] temp = CommLibrary.CommMsg.StringToByteArray(nCard[i].CardID);
              string temp1 = CommLibrary.clExchangeByteString.Bytes2HexStr(temp, false);
              string template = "FFFFFFFFFFFFFFFFFFFF";
              temp = CommLibrary.clExchangeByteString.HexStrToBytes(temp1 + template);
              Array.Copy(temp, 0, uCardid, 1, 10);
            }
          }
          deviceinfo.Controllername = _hac101.DeviceType;
          ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK uc340DownloadProgressBySDK = new ClassLibraryGroup.AuthDownload.RAC340.uc340DownloadProgressBySDK();
          // Success or failure applies to the batch as a whole; no per-card result comes back from
          // this call.
          suc = uc340DownloadProgressBySDK.doAddOneCardUni(deviceinfo, nCard);

          if (!suc)
          {
            _msg = 充電;
            nTotalTry++;
            for (int i = 0; i < nCard.Length; i++)
            {
              string msg1 = string.Format("{0} {1}:{6},{2}:{3}, {4}:{5}", DeviceTag, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017"), CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"), iResult, CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), nTotalTry, nCard[i].CardID.ToString());
              AppendTxtLog(msg1);
            }
          }
          else
          {
            for (int i = 0; i < nCard.Length; i++)
            {
              string msg2 = string.Format("{0} {1}! {2}:{3}", DeviceTag, _msg, CommLibrary.CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"), nCard[i].CardID);
              AppendTxtLog(msg2);
            }
            iResult = 0;
            break;
          }

          if (nTotalTry > 3)
          {

            break;
          }
        } while (!suc);
      }

      catch (Exception eNormalCardReader)
      {
        CommLibrary.ErrList.AddErr(eNormalCardReader.Message);
      }

      // iResult is 0 only after a successful call, so an exception marks every card in the batch
      // "Add Fail" and raises updateFail for each.
      if (iResult != 0)
      {
        for (int i = 0; i < nCard.Length; i++)
        {
          nCard[i].DLStatus = "Add Fail";
          updateFail(nCard[i]);
        }
        return false;
      }
      else
      {
        for (int i = 0; i < nCard.Length; i++)
        {
          nCard[i].DLStatus = "OK";

          updateOK(nCard[i]);
        }
        return true;
      }
    }
  }
}
