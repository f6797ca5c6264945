/*
 * Pushes a list of access cards (ID, password, time zone, status, name and template data F1, F2,
 * F3) to one controller and reports a result for each card. ProgressJob first checks that the
 * controller answers a clock read. It then opens a channel and stores its handle in the shared
 * device info, and runs doDownLoadCard2000. That method either deletes and re-adds cards one at a
 * time, or, when Downloadall is set, initialises the controller and adds cards, handing some
 * models to Downall960 to send them in batches. Results are raised through updateOK and updateFail
 * and also written to a daily log file, while the caller watches Progress and can clear bStarted
 * to stop the run. CardData, DeviceCommunication and systemParam must be set, and bStarted set
 * true, before the job runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CommLibrary;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using MultiLanguage;
namespace SyviDex.DeviceAuth
{
    /// <summary>
    /// Download control for fingerprint-style readers; the base class runs ProgressJob and supplies
    /// the progress-bar and label helpers used here.
    /// </summary>
    public class ucDownloadFPReader : ucDownloadBase
    {
        /// <summary>
        /// Chunk size, in bytes, that DownloadData cuts its input into.
        /// </summary>
        private const int MAXBUFFER = 240;

        /// <summary>
        /// Raised once per pass of ProgressJob with "name@address@node" followed by a localised
        /// found or not-found text.
        /// </summary>
        public virtual event doDelegateUpdate onUpdateProgress;
        public delegate void doDelegateUpdate(string label);
        /// <summary>
        /// updateOK and updateFail are raised without a null check, so handlers must be attached
        /// before any card is processed or the first result throws.
        /// </summary>
        public event updatestatusOK updateOK;
        public delegate void updatestatusOK(NormalCard nCard);
        public event updatestatusFail updateFail;
        public delegate void updatestatusFail(NormalCard nCard);

        /// <summary>
        /// Set true at the start of every card download; it becomes false only in the Downloadall
        /// per-card path, once more than five adds have failed.
        /// </summary>
        private bool CardDownloadOK = false;
        protected int MaxPercent = 100;
        /// <summary>
        /// Number of attempts DelCard2000 and AddCard2000 make for one card before giving up.
        /// </summary>
        private int TRYCOUNT = 10;
        /// <summary>
        /// Cards to send, processed in array order; the same card objects are changed in place
        /// (DLStatus, and sometimes status) and passed back through the events.
        /// </summary>
        protected NormalCard[] _CardData = null;
        public NormalCard[] CardData
        {
            get { return _CardData; }
            set { _CardData = value; }
        }
        /// <summary>
        /// Shared device info; its CommHandle is replaced by checkDeviceExists, ProgressJob and the
        /// finger-vein add path, so methods always read the handle from here rather than holding a
        /// copy.
        /// </summary>
        private clDeviceCommunicationInfo _objDevice = null;
        protected clDeviceCommunicationInfo DeviceCommunication
        {
            get { return _objDevice; }
            set { _objDevice = value; }
        }
        /// <summary>
        /// When false, each card is deleted and then re-added; when true, the controller is
        /// initialised and cards are only added.
        /// </summary>
        private bool _downloadall = false;
        public bool Downloadall
        {
            get { return _downloadall; }
            set { _downloadall = value; }
        }
        private bool _bdownloadauth = false;
        public bool Bdownloadauth
        {
            get { return _bdownloadauth; }
            set { _bdownloadauth = value; }
        }

        /// <summary>
        /// Percentage written by the download methods; volatile so that a reader on another thread
        /// sees the latest value.
        /// </summary>
        public volatile int Progress;

        /// <summary>
        /// System parameter block for the controller; byte 19 picks the card record format in
        /// AddCard2000, so the array must hold at least 20 bytes before any add is made.
        /// </summary>
        public byte[] systemParam;

        /// <summary>
        /// 中斷下載
        /// </summary>
        public bool bStarted = false;

        private System.ComponentModel.IContainer components = null;

        public ucDownloadFPReader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the download for the one device in _objDevice; the loop over _CardData only counts
        /// attempts, because a reachable device gets the whole card set in a single pass.
        /// </summary>
        protected override void ProgressJob()
        {
            // With no cards there is nothing to send, and the progress bar is left as it is.
            if (_CardData == null || _CardData.Length == 0)
            {
                return;
            }

            for (int i = 0; i < _CardData.Length; i++)
            {
                /// 將進度歸零
                InvokeIncreaseProgressBar(-MaxPercent);
                /// 取得進度清單中正處理的裝置通訊資訊
                string currentControllerAddress = _objDevice.Address;
                string currentControllerPort = _objDevice.AddressExt;
                int currentControllerID = _objDevice.Nodeid;
                string _controllername = _objDevice.Controllername;

                Labeltext = " (" + currentControllerAddress + "@" + currentControllerID.ToString() + ") "
                    + Convert.ToString(i + 1) + "/" + Convert.ToString(CardData.Length);

                /// 檢查裝置(使用裝置通訊資訊)是否存在
                byte[] bAgentcode = new byte[3];
                THDACS.hacSetAgentCode(0, bAgentcode, 3, 0, 0);
                // The check opens and then closes its own channel, which is why a fresh channel is
                // opened below before any card is written.
                if (checkDeviceExists(_objDevice))
                {
                    System.Threading.Thread.Sleep(100);
                    // the card set goes down in one pass, on a channel of its own (checkDeviceExists closes its one)
                    uint hComm = 0;
                    // The new handle goes into _objDevice so that every later call (Init, DelCard,
                    // AddCard, batch writes) uses the same channel.
                    CRAC340DLL.OpenChannel(currentControllerAddress, Convert.ToInt32(currentControllerPort), ref hComm);
                    _objDevice.CommHandle = hComm;
                    doDownLoadCard2000();
                    CRAC340DLL.CloseChannel(_objDevice.CommHandle);
                    // Setting i to the array length ends the for loop after this pass, so a
                    // successful download happens only once whatever the card count.
                    i = _CardData.Length;
                    if (onUpdateProgress != null)
                    {
                        onUpdateProgress(_controllername + "@" + currentControllerAddress + "@" +
                            currentControllerID.ToString() + CommMsg.GetTextSTRINGS("007"));
                    }
                }
                else
                {
                    /// 更新進度顯示
                    if (onUpdateProgress != null)
                    {
                        // An unreachable device only gets this message; the loop then tries the
                        // device check again for the next index, up to one check per card.
                        onUpdateProgress(_controllername + "@" + currentControllerAddress + "@" +
                            currentControllerID.ToString() + CommMsg.GetTextSTRINGS("006"));
                    }
                }
            }
            // Zeroes the bar once more after the run, whether or not the device answered.
            InvokeIncreaseProgressBar(-MaxPercent);
        }

        /// <summary>
        /// Sends _CardData to the open channel in _objDevice.CommHandle, following one of the two
        /// modes chosen by _downloadall, and sets DLStatus on each card as it goes.
        /// </summary>
        private void doDownLoadCard2000()
        {
            CardDownloadOK = true;
            int iPowerFailCount = 0;
            int iRetCode = -1;
            if (_CardData != null)
            {
                if (!_downloadall)
                {
                    // ID of the last card that was deleted; consecutive entries with the same
                    // CardID are deleted only once and then each added.
                    string UsCardID = string.Empty;
                    int iWriteCount = 0;
                    CardDownloadOK = true;
                    for (int i = 0; i < _CardData.Length; i++)
                    {
                        NormalCard nCards = _CardData[i];
                        nCards.DLStatus = "Start";
                        // Integer division happens before the conversion: with 20 cards each step
                        // adds 55 / 20 = 2, so the loop adds 40 in total.
                        Progress += Convert.ToInt32(55 / _CardData.Length);
                        // A card with no ID is reported as success with status "CardLen=0" and
                        // never reaches the device.
                        if (string.IsNullOrEmpty(nCards.CardID))
                        {
                            nCards.DLStatus = "CardLen=0";
                            updateOK(nCards);
                        }
                        else
                        {
                            // UsCardID is updated before the delete result is known, so a failed
                            // delete still counts as done for the next entry with the same ID.
                            if (UsCardID != nCards.CardID)
                            {
                                nCards.DLStatus = "Delete";
                                UsCardID = nCards.CardID;
                                try
                                {
                                    iRetCode = DelCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, nCards);
                                }
                                catch (Exception iEx)
                                {
                                    ErrList.AddErr(iEx.Message);
                                    iRetCode = -1;
                                }
                                // A failed delete skips the add for this card; the failure is
                                // logged with ID, status and time zone, and counted.
                                if (iRetCode != 0)
                                {
                                    nCards.DLStatus = "Delete Fail";
                                    updateFail(nCards);
                                    string getLog = string.Format("{0} {1}({2},{3},{4}) {5}:{6}",
                                        _objDevice.Controllerid, HDLanguageResource.GetString("STR_Rac2000Download_015", HDLanguageResource.GetString("STR_Rac2000Download_015")), nCards.CardID, nCards.status, nCards.timeIndex,
                                        HDLanguageResource.GetString("STR_Rac2000Download_016", HDLanguageResource.GetString("STR_Rac2000Download_016")), iRetCode);
                                    AppendTxtLog(getLog);
                                    iWriteCount++;
                                    iPowerFailCount++;
                                    continue;
                                }
                                nCards.DLStatus = "Delete OK";
                                // Cards marked DeleteOnly end here with status "DELOK" after a
                                // successful delete.
                                if (nCards.DeleteOnly)
                                {
                                    nCards.DLStatus = "DELOK";
                                    updateOK(nCards);
                                    continue;
                                }
                                UsCardID = nCards.CardID;
                            }

                            // The add is sent after a successful delete, or straight away when
                            // this ID was already deleted for an earlier entry.
                            nCards.DLStatus = "Add";
                            try
                            {
                                iRetCode = AddCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, nCards);
                            }
                            catch (Exception iEx)
                            {
                                ErrList.AddErr(iEx.Message);
                                iRetCode = -1;
                            }
                            if (iRetCode != 0)
                            {
                                nCards.DLStatus = "Add Fail";
                                updateFail(nCards);
                                iWriteCount++;
                                iPowerFailCount++;
                            }
                            else
                            {
                                nCards.DLStatus = "OK";
                                updateOK(nCards);
                                // The stop flag and the failure count are checked only after a
                                // successful add; once either holds, a stop message is logged and
                                // the loop ends.
                                if (bStarted == false || iPowerFailCount > 10)
                                {
                                    AppendTxtLog(string.Format("{0} {1}.", _objDevice.Controllerid,
                                        HDLanguageResource.GetString("STR_Rac2000Download_002", HDLanguageResource.GetString("STR_Rac2000Download_002"))));
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    int iWriteCount = 0;
                    // Picks the write-count value for Init by model: 3 for the listed 960, 970,
                    // 971, 852 and 820 families, 4 for the 940 models, and 0 for any model not
                    // listed, e.g. "RAC-940PMD" gives 4.
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-960PEF") || _objDevice.ControllerModel.Equals("RAC-960PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PEF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PEF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMDF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-850PMFA"))
                        iWriteCount = 3;
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-960PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PMD") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PME") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMD"))
                        iWriteCount = 3;
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-940PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-940PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-940PMD"))
                        iWriteCount = 4;
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-852PEFV") || _objDevice.ControllerModel.ToUpper().Equals("RAC-852PMFV") || _objDevice.ControllerModel.ToUpper().Equals("RAC-820PMFV"))
                        iWriteCount = 3;

                    int iTimeout = 20000;
                    // Init is tried once more after waiting ControllerTimeout milliseconds; a
                    // second failure is not checked, and the download goes on anyway.
                    iRetCode = CRAC960_DLL.Init(_objDevice.Nodeid, iWriteCount, _objDevice.CommHandle, iTimeout, _objDevice.BAgentCode);
                    System.Threading.Thread.Sleep(_objDevice.ControllerTimeout);
                    if (iRetCode != 0)
                        iRetCode = CRAC960_DLL.Init(_objDevice.Nodeid, iWriteCount, _objDevice.CommHandle, iTimeout, _objDevice.BAgentCode);

                    string DeviceType940960 = "RAC-960PE,RAC-960PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-940PM,RAC-940PE,RAC-960PMD,RAC-970PMD,RAC-940PMD,RAC-960PME";
                    // A substring test, so any model name that appears inside the list matches,
                    // e.g. "RAC-960PMD", while "RAC-960PMF" does not; matching models are sent in
                    // batches and this method returns without the per-card loop.
                    if (DeviceType940960.IndexOf(_objDevice.ControllerModel.ToUpper()) >= 0)
                    {
                        System.Threading.Thread.Sleep(500);
                        Downall960(_objDevice.CommHandle, _objDevice.ControllerModel.ToUpper());
                        return;
                    }
                    CardDownloadOK = true;
                    int iPowerFailWriteCount = 0;
                    for (int i = 0; i < _CardData.Length; i++)
                    {
                        NormalCard nCards = _CardData[i];
                        nCards.DLStatus = "Start";
                        // Checked before each card, so clearing bStarted or passing ten failed
                        // adds stops the run before the next card is touched.
                        if (bStarted == false || iPowerFailCount > 10)
                            break;
                        Progress += Convert.ToInt32(55 / _CardData.Length);
                        // Cards with no ID are skipped with DLStatus left at "Start" and no event
                        // raised.
                        if (string.IsNullOrEmpty(nCards.CardID)) { continue; }

                        // In this mode DeleteOnly cards are reported as OK without any call to the
                        // device.
                        if (nCards.DeleteOnly)
                        {
                            nCards.DLStatus = "OK";
                            updateOK(nCards);
                        }
                        else
                        {
                            nCards.DLStatus = "Add";
                            try
                            {
                                iRetCode = AddCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, nCards);
                            }
                            catch (Exception iEx)
                            {
                                ErrList.AddErr(iEx.Message);
                                iRetCode = -1;
                            }
                            if (iRetCode != 0)
                            {
                                nCards.DLStatus = "Add Fail";
                                updateFail(nCards);
                                iPowerFailCount++;
                                iPowerFailWriteCount++;
                            }
                            else
                            {
                                nCards.DLStatus = "OK";
                                updateOK(nCards);
                                // Five or fewer failures are tolerated; on the first successful
                                // add after the sixth failure, CardDownloadOK is cleared and the
                                // remaining cards are left unsent.
                                if (iPowerFailWriteCount > 5)
                                {
                                    CardDownloadOK = false;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one card, trying up to TRYCOUNT times and logging each attempt; returns 0 on the
        /// first success or the last error code.
        /// </summary>
        private int DelCard2000(int iNodeID, string DeviceType, NormalCard aCard)
        {
            int iRetCode = -1;
            AppendTxtLog("記錄[Del],Card:" + aCard.CardID + ",Name:" + aCard.CardName + ",DeviceID:" + aCard.DeviceID
                + ",EmpID:" + aCard.EmpID + ",TimeZone:" + aCard.timeIndex.ToString() + ",Status:" + aCard.status.ToString());

            for (int i = 0; i < TRYCOUNT; i++)
            {
                string DeviceType960 = "RAC-960PE,RAC-960PM,RAC-960PMF,RAC-960PEF,RAC-940PE,RAC-940PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-970PMF,RAC-970PEF,RAC-971PMF,RAC-971PEF,RAC-820PMF,RAC-960PMD,RAC-970PMD,RAC-940PMD,RAC-970PMDF,RAC-820PEF,RAC-960PME,RAC-850PMFA";
                // DeviceType is matched case-sensitively as a substring of the list, unlike the
                // ToUpper comparison used for the finger-vein models below.
                if (DeviceType960.IndexOf(DeviceType) >= 0)
                    iRetCode = THDACS.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                if (DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-820PMFV"))
                {
                    iRetCode = THDACS.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                }
                // The success line logs the loop index i, while the failure line below logs i + 1.
                if (iRetCode == 0)
                {
                    AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}", _objDevice.Controllerid,
                        CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015"), aCard.CardID,
                        CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), i));
                    return iRetCode;
                }
                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", _objDevice.Controllerid,
                    CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_015"), CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"),
                    iRetCode, CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), i + 1));
            }
            // A model that matches neither test never calls the device, so iRetCode stays -1 and
            // all ten attempts are logged as failures.
            return iRetCode;
        }

        /// <summary>
        /// Adds one card, choosing the command by model and by systemParam[19], and retries up to
        /// TRYCOUNT times; returns 0 on success or the last error code.
        /// </summary>
        private int AddCard2000(int iNodeID, string DeviceType, NormalCard aCard)
        {
            int iRetCode = -1;
            byte iF1Before = 0;
            AppendTxtLog("記錄[Add],Card:" + aCard.CardID + ",Name:" + aCard.CardName + ",DeviceID:" + aCard.DeviceID
                + ",EmpID:" + aCard.EmpID + ",TimeZone:" + aCard.timeIndex.ToString() + ",Status:" + aCard.status.ToString());

            List<NormalCard> nCards = new List<NormalCard>();
            nCards.Add(aCard);
            for (int i = 0; i < TRYCOUNT; i++)
            {
                string DeviceType940_960 = "RAC-960PE,RAC-960PM,RAC-940PE,RAC-940PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-960PMD,RAC-970PMD,RAC-940PMD,RAC-960PME";
                // Models without templates: only when systemParam[19] is 1 is a 32-byte record
                // with name sent; with any other value no command is issued and every attempt
                // fails with -1.
                if (DeviceType940_960.IndexOf(DeviceType.ToUpper()) >= 0)
                {
                    byte[] bArrayTmpOne = new byte[32];

                    if (systemParam[19] == 1)
                    {
                        Construct960Cards(aCard, bArrayTmpOne, systemParam[19].ToString("00"));
                        iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.SingleAddCardWrite05(iNodeID, bArrayTmpOne, bArrayTmpOne.Length,
                            _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                }
                else
                {
                    // Template models; the two lists are joined before the test, and a model
                    // outside both lists also leaves iRetCode at -1 for every attempt.
                    string DeviceType852L = "RAC-960PEF,RAC-960PMF,RAC-970PEF,RAC-970PMF,RAC-971PEF,RAC-971PMF,RAC-820PMF,RAC-820PEF";
                    string DeviceType852FV = "RAC-852PEFV,RAC-852PMFV,RAC-820PMFV";
                    if ((DeviceType852L + DeviceType852FV).IndexOf(DeviceType) >= 0)
                    {
                        // Remembers whether status bit value 2 was set; the bit is cleared below
                        // when the matching template is absent. On a retry the bit is already
                        // gone, so it is not subtracted twice.
                        iF1Before = (byte)(aCard.status & 2);
                        if (DeviceType852L.IndexOf(DeviceType) >= 0)
                        {
                            // F1 counts as empty when it is null or bytes 3 to 9 are all 255; F1
                            // must then hold at least 10 bytes.
                            if (aCard.F1 == null || (aCard.F1[3] == 255 & aCard.F1[4] == 255 & aCard.F1[5] == 255 & aCard.F1[6] == 255 & aCard.F1[7] == 255 & aCard.F1[8] == 255 & aCard.F1[9] == 255))
                            { if (iF1Before == 2) aCard.status -= 2; } //因為沒有載入指靜脈資訊故清除權限2
                            if (aCard.F2 == null || (aCard.F2[3] == 255 & aCard.F2[4] == 255 & aCard.F2[5] == 255 & aCard.F2[6] == 255 & aCard.F2[7] == 255 & aCard.F2[8] == 255 & aCard.F2[9] == 255))
                            { }
                        }
                        // For the finger-vein models, a missing F3 also clears bit value 2 from
                        // status.
                        if ((aCard.F3 == null) && (DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-820PMFV")))
                        { if (iF1Before == 2) aCard.status -= 2; } //因為沒有載入指靜脈資訊故清除權限2

                        // Byte 19 equal to 1 selects the extended commands that carry the name;
                        // any other value uses the shorter commands in the else branch.
                        if (systemParam[19] == 1)
                        {
                            // bIsNull true means template data is present and the template command
                            // is used; it turns false when F1 is null on a model whose name lacks
                            // "852", which includes RAC-820PMFV, or when F3 is null on a
                            // finger-vein model.
                            bool bIsNull = true;
                            if (aCard.F1 == null && DeviceType.ToUpper().IndexOf("852") < 0) bIsNull = false;
                            if (aCard.F3 == null && (DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-820PMFV"))) bIsNull = false;

                            if (bIsNull == false)
                            {
                                Thread.Sleep(300);
                                // A card with a name gets the 32-byte record (format "01"), one
                                // without gets the 16-byte record (format "00").
                                byte[] bArrayTmpOne = new byte[aCard.CardName.Length > 0 ? 32 : 16];
                                Construct960Cards(aCard, bArrayTmpOne, aCard.CardName.Length > 0 ? "01" : "00");

                                Thread.Sleep(300);
                                iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.SingleAddCardWrite05(iNodeID, bArrayTmpOne, bArrayTmpOne.Length,
                                    _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                            }
                            else
                            {
                                if (DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-820PMFV"))
                                {
                                    // Buffer is 35 header bytes plus the template: an F3 of 552
                                    // bytes gives 587, any other length gives 35 + 1072 = 1107.
                                    int iPixLenght = aCard.F3.Length == 552 ? 552 : 1072;
                                    int iPixGroup = 35 + iPixLenght;
                                    byte[] PxFVCards = new byte[iPixGroup];
                                    // The two length arguments are passed for an 8-character ID as
                                    // 8 and 5; the name field is 16 bytes.
                                    Construct852PxFVCards(aCard, aCard.CardID.Length, 13 - (aCard.CardID.Length), 16, ref PxFVCards);
                                    iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.PxF_AddCard(iNodeID, PxFVCards, PxFVCards.Length,
                                        _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                                }
                                else
                                {
                                    // The name is padded with 15 spaces and sent with length 16,
                                    // e.g. "AB" becomes 17 characters, of which the call is given
                                    // 16.
                                    iRetCode = THDACS.hacAddCardFingerPrintEx(iNodeID, aCard.CardID, aCard.CardID.Length,
                                        aCard.Password, aCard.Password.Length,
                                       (aCard.CardName + "               "), 16,
                                        aCard.timeIndex, aCard.status, aCard.F1, aCard.F2,
                                        _objDevice.CommHandle, _objDevice.ControllerTimeout);
                                }
                            }
                        }
                        else
                        {
                            // Without the needed template data, only ID, password, time zone and
                            // status are sent, with status cast to char.
                            if (aCard.F1 == null || (aCard.F3 == null && (DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-820PMFV"))))
                            {
                                iRetCode = THDACS.AddCard(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, aCard.timeIndex, (char)aCard.status, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                            }
                            else
                            {
                                if (DeviceType.ToUpper().Equals("RAC-852PEFV") || DeviceType.ToUpper().Equals("RAC-852PMFV") || DeviceType.ToUpper().Equals("RAC-820PMFV"))
                                {
                                    // The FV template write goes over a channel of its own, opened
                                    // from Address with AddressExt as the port and closed right
                                    // after the write; the shared CommHandle is closed first and
                                    // opened again after it.
                                    THDACS.CloseChannel(_objDevice.CommHandle);

                                    int iPixLenght = aCard.F3.Length == 552 ? 552 : 1072;
                                    int iPixGroup = 35 + iPixLenght;
                                    byte[] PxFVCards = new byte[iPixGroup];
                                    Construct852PxFVCards(aCard, aCard.CardID.Length, 13 - (aCard.CardID.Length), 16, ref PxFVCards);
                                    uint iNewCommHandle = 0;
                                    CRAC960_DLL.OpenChannel(_objDevice.Address, Convert.ToInt16(_objDevice.AddressExt), ref iNewCommHandle);

                                    iRetCode = CRAC960_DLL.PxF_AddCard(iNodeID, PxFVCards, PxFVCards.Length,
                                        iNewCommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                                    CRAC960_DLL.CloseChannel(iNewCommHandle);
                                    CRAC340DLL.OpenChannel(_objDevice.Address, Convert.ToInt32(_objDevice.AddressExt), ref iNewCommHandle);
                                    _objDevice.CommHandle = iNewCommHandle;
                                }
                                else
                                {
                                    iRetCode = THDACS.hacAddCardFingerPrint(iNodeID, aCard.CardID, aCard.CardID.Length,
                                        aCard.Password, aCard.Password.Length, aCard.timeIndex, aCard.status, aCard.F1, aCard.F2,
                                        _objDevice.CommHandle, _objDevice.ControllerTimeout);
                                }
                            }
                        }
                    }
                }
                // Only a zero return ends the retries early; every other result logs the attempt
                // number and tries again.
                if (iRetCode == 0)
                {
                    return iRetCode;
                }
                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", _objDevice.Controllerid,
                    CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_017"), CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016"),
                    iRetCode, CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_022"), i + 1));
            }
            return iRetCode;
        }

        /// <summary>
        /// Sends every non-DeleteOnly card in batches over _objDevice.CommHandle, raising updateOK
        /// or updateFail for each card in a batch, then closes that handle; Progress goes from 40
        /// up by one per full batch and to 100 when the last part succeeds.
        /// </summary>
        public void Downall960(uint cHandle, string sDeviceType)
        {
            int iRetCode = 0;
            byte[] bReturn = new byte[128];
            int iRetLen = 0;
            int imax = 0;
            bool bAddCard = false;
            Progress = 40;

            byte[] bReturnNew = new byte[256];
            uint nCommHandle = 0;
            SDKLibrary.CommunicateTools.CRAC960_DLL.OpenChannel(_objDevice.Address, Convert.ToInt32(_objDevice.AddressExt), ref nCommHandle);
            // Reads the controller's system parameters; byte 19 of the reply sets both the batch
            // size and whether names are sent.
            iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.GetSystemParameter(_objDevice.Nodeid, bReturn, ref iRetLen, _objDevice.CommHandle, 500, _objDevice.BAgentCode);
            // Batch size fits the 512-byte buffer: 30 records of 16 bytes give 1 + 480 = 481
            // bytes, and 10 records of 32 bytes with names give 1 + 320 = 321.
            if (bReturn[19] == 0)
            {
                imax = 30;
            }
            else
            {
                imax = 10;
            }

            int iwriteCount = 0;
            string tempCardid = string.Empty;

            double iScolePecent = 1;
            double iPercentInit = 40;
            int iAddCount = 0;
            string[] strCardID = new string[imax + 1];
            List<HMSCardFormat> nHMS = new List<HMSCardFormat>();
            int ioverflow = 0;
            NormalCard[] tmp_Card = new NormalCard[imax];
            for (int i = 0; i < _CardData.Length; i++)
            {
                NormalCard nCards = _CardData[i];
                nCards.DLStatus = "Start";
                // The slot is written before the DeleteOnly test but ioverflow only moves on for
                // added cards, so a DeleteOnly card is overwritten by the next card and gets no
                // event.
                tmp_Card[ioverflow] = nCards;
                if (nCards.DeleteOnly)
                { }
                else
                {
                    HMSCardFormat hms = new HMSCardFormat();
                    hms.card_id = nCards.CardID;
                    hms.personname = nCards.CardName;

                    hms.pwd = nCards.Password;
                    hms.Status = nCards.status;
                    hms.Tz = nCards.timeIndex;
                    hms.emp_no = nCards.EmpNo;

                    nHMS.Add(hms);
                    strCardID[ioverflow] = nCards.CardID;
                    ioverflow++;

                    // ioverflow is reset to 0 after every full batch, so it always stays below
                    // imax when used as an index into tmp_Card.
                    if (ioverflow >= imax)
                    {
                        byte[] bArray = new byte[512];
                        byte[] bTemp = new byte[512];
                        int iCardNums = 0;

                        // Only the exact names RAC-940PE and RAC-940PM use the 940 write command;
                        // other 940 variants use MultiAddCard.
                        if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                        {
                            if (bReturnNew[19] == 0)
                            {
                                iCardNums = Construct960Cards(nHMS, 10, 3, 0, bArray);
                            }
                            else
                            {
                                iCardNums = Construct960Cards(nHMS, 10, 3, 16, bArray);
                            }
                        }
                        else
                        {
                            if (bReturn[19] == 0)
                            {
                                iCardNums = Construct960Cards(nHMS, 10, 3, 0, bArray);
                            }
                            else
                            {
                                iCardNums = Construct960Cards(nHMS, 10, 3, 16, bArray);
                            }
                        }

                        iRetCode = -1;
                        int iRePowerFailCount = 0;
                        // Each batch is sent at most three times and stops at the first zero
                        // return.
                        while ((iRetCode != 0) && (iRePowerFailCount < 3))
                        {
                            if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                            {
                                iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.Multi940AddCardWrite39(_objDevice.Nodeid, bArray, iCardNums,
                                    _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                            }
                            else
                            {
                                iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.MultiAddCard(_objDevice.Nodeid, bArray, iCardNums,
                                    _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                            }
                            iRePowerFailCount++;
                        }

                        // A batch succeeds or fails as a whole: every card in it is logged and
                        // raised with the same result.
                        if (iRetCode != 0)
                        {
                            AppendTxtLog("Log下載錯誤,---Start--- Code:" + iRetCode.ToString() + " !!");
                            for (int j = 0; j < ioverflow; j++)
                            {
                                tmp_Card[j].DLStatus = "Fail";
                                AppendTxtLog("錯誤,Card:" + tmp_Card[j].CardID + ",Name:" + tmp_Card[j].CardName + ",DeviceID:" + tmp_Card[j].DeviceID
                                    + ",EmpID:" + tmp_Card[j].EmpID + ",TimeZone:" + tmp_Card[j].timeIndex.ToString());
                                updateFail(tmp_Card[j]);
                            }
                            AppendTxtLog("Log下載錯誤.---End---");
                        }
                        else
                        {
                            for (int j = 0; j < ioverflow; j++)
                            {
                                tmp_Card[j].DLStatus = "OK";
                                AppendTxtLog("成功,Card:" + tmp_Card[j].CardID + ",Name:" + tmp_Card[j].CardName + ",DeviceID:" + tmp_Card[j].DeviceID
                                   + ",EmpID:" + tmp_Card[j].EmpID + ",TimeZone:" + tmp_Card[j].timeIndex.ToString());
                                updateOK(tmp_Card[j]);
                            }

                            iAddCount += ioverflow;
                            Thread.Sleep(0);
                        }
                        // Checked only after a whole batch, so clearing bStarted stops at a batch
                        // boundary; the count is zeroed, so nothing is sent after the loop.
                        if (bStarted == false)
                        {
                            AppendTxtLog(string.Format("{0} {1}.", _objDevice.Controllerid,
                                CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_002")));
                            ioverflow = 0;
                            break;
                        }
                        {
                            ioverflow = 0;
                            // For example, 95 cards with imax 30 give three full batches, taking
                            // Progress from 40 to 43 before the last five cards.
                            iPercentInit += iScolePecent;
                            Progress = (int)iPercentInit;
                            nHMS = new List<HMSCardFormat>();
                        }
                    }
                }
            }
            // This sends the leftover cards, fewer than imax. If the tail fails, a log line is
            // written and updateFail is raised for each of these cards. Progress reaches 100 only
            // when the tail succeeds.
            if (ioverflow > 0)
            {
                byte[] bArray = new byte[512];
                byte[] bTemp = new byte[512];
                int iCardNums = 0;
                if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                {
                    if (bReturnNew[19] == 0)
                    {
                        iCardNums = Construct960Cards(nHMS, 10, 3, 0, bArray);
                    }
                    else
                    {
                        iCardNums = Construct960Cards(nHMS, 10, 3, 16, bArray);
                    }
                }
                else
                {
                    if (bReturn[19] == 0)
                    {
                        iCardNums = Construct960Cards(nHMS, 10, 3, 0, bArray);
                    }
                    else
                    {
                        iCardNums = Construct960Cards(nHMS, 10, 3, 16, bArray);
                    }
                }

                iRetCode = -1;
                int iRePowerFailCount = 0;
                while ((iRetCode != 0) && (iRePowerFailCount < 3))
                {
                    if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                    {
                        iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.Multi940AddCardWrite39(_objDevice.Nodeid, bArray, iCardNums,
                            _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    else
                    {
                        iRetCode = SDKLibrary.CommunicateTools.CRAC960_DLL.MultiAddCard(_objDevice.Nodeid, bArray, iCardNums,
                            _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    iRePowerFailCount++;
                }

                if (iRetCode != 0)
                {
                    AppendTxtLog("下載錯誤,Code:" + iRetCode.ToString() + " !!");
                    for (int k = 0; k < ioverflow; k++)
                    {
                        tmp_Card[k].DLStatus = "Fail";
                        updateFail(tmp_Card[k]);
                    }
                }
                else
                {
                    for (int k = 0; k < ioverflow; k++)
                    {
                        tmp_Card[k].DLStatus = "OK";
                        updateOK(tmp_Card[k]);
                    }
                    // A failed last part leaves Progress at the batch count reached above.
                    Progress = 100;

                    iAddCount += ioverflow;
                }
            }

            // The channel is closed with the library that matches the command set used for the
            // writes.
            if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
            {
                CHTA_DLL.CloseChannel(_objDevice.CommHandle);
            }
            else
            {
                CRAC960_DLL.CloseChannel(_objDevice.CommHandle);
            }
        }

        /// <summary>
        /// Builds a finger-vein add packet in bReturn, which must hold 35 bytes plus the F3 length;
        /// the length arguments for ID and password are not read, and the method returns 1.
        /// </summary>
        public int Construct852PxFVCards(NormalCard FVCard, int iCardLenght, int ipwdlenth, int imsgLenth, ref byte[] bReturn)
        {
            int iByteReturn = 1;
            int Return = 1;

            // Byte 0 is set to 1, the number of cards in the packet.
            bReturn[0] = Convert.ToByte(iByteReturn);

            byte[] bCMsg = new byte[imsgLenth];
            byte[] bCardName = new byte[imsgLenth];
            byte[] bRFU = new byte[4];

            int commandlenght = 1;

            bCMsg = System.Text.Encoding.Default.GetBytes(FVCard.CardName);

            // The name field starts as 16 spaces (byte 32), and the name's bytes in the system
            // default encoding are copied over it, cut to 16 bytes.
            for (int x = 0; x < imsgLenth; x++)
            {
                bCardName[x] = Convert.ToByte(32);
            }

            if (FVCard.CardName.Length > 0)
            {
                if (bCMsg.Length > imsgLenth)
                    Array.Copy(bCMsg, 0, bCardName, 0, imsgLenth);
                else
                    Array.Copy(bCMsg, 0, bCardName, 0, bCMsg.Length);
            }

            commandlenght = 1;
            FVCard.doGenCard14();
            // Layout: bytes 1 to 14 hold the 14-byte card block from doGenCard14, byte 15 the time
            // zone, and byte 16 the status.
            Array.Copy(FVCard.bCard14, 0, bReturn, commandlenght, 14);
            commandlenght += 14;
            bReturn[commandlenght] = Convert.ToByte(FVCard.timeIndex);

            commandlenght += 1;
            bReturn[commandlenght] = Convert.ToByte(FVCard.status);

            commandlenght += 1;
            // Bytes 17 and 18 are skipped and stay zero, so the name starts at byte 19 and ends at
            // byte 34.
            commandlenght += 2;
            Array.Copy(bCardName, 0, bReturn, commandlenght, imsgLenth);

            commandlenght += imsgLenth;
            string ss = "";
            for (int i = 0; i <= 34; i++)
                ss += Convert.ToChar(bReturn[i]).ToString();

            try
            {
                // The template goes from byte 35, matching the 35 + template size the callers
                // allocate.
                Array.Copy(FVCard.F3, 0, bReturn, commandlenght, FVCard.F3.Length);
            }
            catch
            {
            }
            return Return;
        }

        /// <summary>
        /// Packs the cards into one multi-card buffer and returns the number of bytes used, which
        /// the batch senders pass as the length argument.
        /// </summary>
        public int Construct960Cards(List<HMSCardFormat> HMSCards, int iCardLenght, int ipwdlenth, int imsgLenth, byte[] bReturn)
        {
            byte[] bTemp = new byte[64];
            int iCardNum = HMSCards.Count;
            int iByteReturn = 1;
            // Byte 0 holds the card count, so a list must hold at most 255 cards.
            bReturn[0] = Convert.ToByte(iCardNum);

            byte[] bCardLenght = new byte[iCardLenght];
            byte[] bPwd = new byte[ipwdlenth];
            byte[] bCMsg = new byte[imsgLenth];
            byte[] bCardName = new byte[imsgLenth];
            byte[] bRFU = new byte[4];

            int precord = 1;
            foreach (HMSCardFormat HMSCard in HMSCards)
            {
                byte[] bCardid = System.Text.Encoding.Default.GetBytes(HMSCard.card_id);

                for (int i = 0; i < iCardLenght; i++)
                {
                    bCardLenght[i] = Convert.ToByte(255);
                }

                // IDs longer than iCardLenght are cut to 10 characters on the card object itself,
                // so the copy below never takes more than 10 bytes.
                if (HMSCard.card_id.Length > iCardLenght)
                    HMSCard.card_id = HMSCard.card_id.Substring(0, 10);

                Array.Copy(bCardid, 0, bCardLenght, 0, HMSCard.card_id.Length);


                for (int i = 0; i < ipwdlenth; i++)
                {
                    bPwd[i] = Convert.ToByte(255);
                }

                if (HMSCard.pwd.Length > 0)
                {
                    int j = 0;
                    // The password is padded with "FFFF", cut to four characters and read as two
                    // hex bytes: "12" gives 0x12, 0xFF, and "1234" gives 0x12, 0x34, while the
                    // third byte stays 255. A non-hex character throws.
                    string sPwd = (HMSCard.pwd + "FFFF").Substring(0, 4);
                    for (int i = 0; i < sPwd.Length; i = i + 2)
                    {
                        int itemp = Convert.ToInt32(sPwd.Substring(i, 2), 16);
                        bPwd[j] = Convert.ToByte(itemp);
                        j++;
                    }
                }
                else
                {
                    for (int i = 0; i < ipwdlenth; i++)
                    {
                        bPwd[i] = Convert.ToByte(255);
                    }
                }

                if (imsgLenth > 0)
                {
                    bCMsg = System.Text.Encoding.Default.GetBytes(HMSCard.personname);
                }

                for (int x = 0; x < imsgLenth; x++)
                {
                    bCardName[x] = Convert.ToByte(32);
                }

                if (HMSCard.personname.Length > 0)
                {
                    if (bCMsg.Length > imsgLenth)
                        Array.Copy(bCMsg, 0, bCardName, 0, imsgLenth);
                    else
                        Array.Copy(bCMsg, 0, bCardName, 0, bCMsg.Length);
                }

                int byteReturn = 0;
                // The first 14 bytes are reset to 255 for each card because bTemp is reused; the
                // ID bytes follow, then a ':' byte (58), then three password bytes.
                for (int i = 0; i < 14; i++) bTemp[byteReturn + i] = 255; Array.Copy(bCardLenght, 0, bTemp, byteReturn, HMSCard.card_id.Length);
                byteReturn = byteReturn + HMSCard.card_id.Length;
                bTemp[byteReturn] = Convert.ToByte(58);
                byteReturn++;

                Array.Copy(bPwd, 0, bTemp, byteReturn, ipwdlenth);
                byteReturn = byteReturn + ipwdlenth;

                // Moves to offset 14 however long the ID is, e.g. an 8-character ID fills bytes 0
                // to 11 and leaves 12 and 13 at 255; time zone and status take bytes 14 and 15.
                byteReturn = byteReturn + 13 - ipwdlenth - HMSCard.card_id.Length;
                bTemp[byteReturn] = Convert.ToByte(HMSCard.Tz);
                byteReturn += 1;
                bTemp[byteReturn] = Convert.ToByte(HMSCard.Status);
                byteReturn = byteReturn + 1;


                Array.Copy(bCardName, 0, bTemp, byteReturn, imsgLenth);
                byteReturn = byteReturn + imsgLenth;

                // Each record is 16 bytes, or 32 with a 16-byte name, and is appended right after
                // the previous one, starting at byte 1.
                Array.Copy(bTemp, 0, bReturn, iByteReturn, byteReturn);

                iByteReturn = iByteReturn + byteReturn;
                precord++;
            }
            // For example, 30 records without names return 1 + 30 × 16 = 481.
            return iByteReturn;
        }

        /// <summary>
        /// Builds a single-card record in bReturn from the card's 14-byte block, time zone and
        /// status; format "01" also adds the 16-byte name block.
        /// </summary>
        public int Construct960Cards(NormalCard nCards, byte[] bReturn, string sSys13)
        {
            int iReturn = 0;
            nCards.doGenCard14();
            if (sSys13 == "01")
            {
                int iCommandlenght = 0;
                byte[] bArray = new byte[32];
                Array.Copy(nCards.bCard14, 0, bArray, iCommandlenght, 14);

                iCommandlenght += 14;
                bArray[iCommandlenght] = Convert.ToByte(nCards.timeIndex);
                iCommandlenght += 1;
                bArray[iCommandlenght] = Convert.ToByte(nCards.status);
                iCommandlenght += 1;

                Array.Copy(nCards.bCardName16, 0, bArray, iCommandlenght, 16);

                iCommandlenght += 16;
                // bReturn must hold at least 32 bytes for this format.
                Array.Copy(bArray, bReturn, 32);
                iReturn = 32;
            }
            else
            {
                int iCommandlenght = 0;
                byte[] bArray = new byte[16];
                Array.Copy(nCards.bCard14, 0, bArray, iCommandlenght, 14);

                iCommandlenght += 14;
                bArray[iCommandlenght] = Convert.ToByte(nCards.timeIndex);
                iCommandlenght += 1;
                bArray[iCommandlenght] = Convert.ToByte(nCards.status);
                Array.Copy(bArray, bReturn, 16);
                // Resizing the parameter only replaces the local reference; the caller's array
                // keeps its own length, and only its first 16 bytes are written.
                Array.Resize(ref bReturn, 16);
                iReturn = 16;
            }
            return iReturn;
        }

        /// <summary>
        /// Opens a channel, tries to read the controller's date and time, then closes the channel;
        /// returns true when a read succeeded.
        /// </summary>
        private bool checkDeviceExists(clDeviceCommunicationInfo inCDNCardData)
        {
            string sIP = inCDNCardData.Address;
            string sPort = inCDNCardData.AddressExt;
            int iNodeID = inCDNCardData.Nodeid;
            /// [通訊管理員]
            uint h = 0U;

            string strWeekDay = ((int)DateTime.Now.DayOfWeek).ToString();
            if (strWeekDay == "0")
            {
                strWeekDay = "7";
            }
            string y = DateTime.Now.Year.ToString();
            string m = DateTime.Now.ToString("MMdd");
            string w = (y + m + strWeekDay);
            string t = DateTime.Now.ToString("HHmmss");

            /// [開啟連線並從入參中還回通訊管理員]
            CRAC340DLL.OpenChannel(_objDevice.Address,
                Convert.ToInt32(_objDevice.AddressExt), ref h);
            // The handle is stored in the shared device info, but it is closed again before the
            // method returns.
            _objDevice.CommHandle = h;

            int iTimeOutCheck = 3000;
            int iRet = -1;
            int iCount = 0;

            byte[] bReceiveOne = new byte[10];
            byte[] bReceiveTwo = new byte[10];

            DateTime xtime;
            do
            {
                /// [回復錯誤訊息]
                iRet = -1;
                /// [時間存在新增的變數中]
                xtime = new DateTime();

                // Each read waits up to 3000 ms.
                iRet = CRAC340DLL.GetDateTime(_objDevice.Nodeid, ref xtime, h, iTimeOutCheck);
                iCount++;
                // iCount goes past 3 after the fourth failed read, so there are at most four
                // reads, or about 12 seconds before giving up.
                if (iCount > 3)
                { break; }
            } while (iRet != 0);

            Thread.Sleep(50);
            // The pauses around the close come before and after the channel is released and add
            // 150 ms to every check.
            CRAC340DLL.CloseChannel(h);
            Thread.Sleep(100);

            if (iRet == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Splits iEELen bytes of cEEData into MAXBUFFER-sized chunks and loops over them; returns
        /// -99 when bStarted is cleared.
        /// </summary>
        private int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
        {
            int sRet = -1;

            // The chunk count rounds up: 500 bytes give 500 / 240 = 2 with 20 left over, so three
            // chunks.
            int icount = iEELen / MAXBUFFER;
            if (iEELen % MAXBUFFER != 0)
                icount++;

            for (int i = 0; i < icount; i++)
            {
                byte[] bSubEE = new byte[MAXBUFFER];
                // Every chunk is full except the last one: for 500 bytes the chunks are 240, 240
                // and 20.
                int ipillen = iEELen > (i + 1) * MAXBUFFER ? MAXBUFFER : iEELen - i * MAXBUFFER;
                Array.Copy(cEEData, i * MAXBUFFER, bSubEE, 0, ipillen);

                for (int k = 0; k < TRYCOUNT; k++)
                {
                    sRet = 1;

                    if (sRet == 0)
                    {
                        iEEAddr += ipillen;
                        break;
                    }
                    if (bStarted == false)
                        return -99;
                }

            }
            return sRet;
        }

        /// <summary>
        /// Appends a line to Logs\yyyyMMdd.log under the application folder, creating the folder
        /// the first time, so each day has its own file.
        /// </summary>
        private void AppendTxtLog(string content)
        {
            string dir = Application.StartupPath + "\\Logs";
            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);
            string filename = dir + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            clWriteFileWithThreadSafe.doWriteToFileThreadSafe(content, filename);
        }

        /// <summary>
        /// Frees designer components, then lets the base class dispose the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucDownloadCombine";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Flat card record used only to build batch packets; every string defaults to empty and
        /// every number to zero, and id_no is never filled here.
        /// </summary>
        public class HMSCardFormat
        {
            private string _card_id = string.Empty;
            public string card_id
            {
                get { return _card_id; }
                set { _card_id = value; }
            }
            private string _pwd = string.Empty;
            public string pwd
            {
                get { return _pwd; }
                set { _pwd = value; }
            }
            private int _Tz = 0;
            public int Tz
            {
                get { return _Tz; }
                set { _Tz = value; }
            }
            private int _Status = 0;
            public int Status
            {
                get { return _Status; }
                set { _Status = value; }
            }
            private string _personname = string.Empty;
            public string personname
            {
                get { return _personname; }
                set { _personname = value; }
            }
            private string _id_no = string.Empty;
            public string id_no
            {
                get { return _id_no; }
                set { _id_no = value; }
            }
            private string _emp_no = string.Empty;
            public string emp_no
            {
                get { return _emp_no; }
                set { _emp_no = value; }
            }
        }

    }
}
