/*
 * Pushes access-card records from CardData to one door controller and reports each card through
 * updateOK or updateFail, the DLStatus string on the card, and the Progress field. ProgressJob
 * first checks that the controller answers a date-time read. It then opens a channel, stores it as
 * the device's CommHandle and runs doDownLoadCard2000, which reads that handle for every send.
 * When Downloadall is false, each card is deleted and then added one at a time. When it is true,
 * the controller is initialised, and cards are either sent in batches by Downall960 or added
 * singly. AddCard2000 picks a frame layout and a library call from the model string and byte 19 of
 * systemParam, and builds frames with Construct960Cards or Construct852PxFVCards. CardData,
 * systemParam and the device must be set before a run, and clearing bStarted stops the loops
 * between cards or batches.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using System.Data;
using System.Drawing;
using CommLibrary;
using System.Windows.Forms;
using System.ComponentModel;
using SyviDex.DeviceAuth;
using System.Collections.Generic;

namespace SyviDex.DeviceAuth
{
    /// <summary>
    /// Each card's DLStatus is set to the stage it reached ("Start", "Delete", "Add", "OK", "Fail"
    /// and so on) before its event is raised, so a handler can read how far the card got.
    /// </summary>
    public class ucDownloadCombine : ucDownloadBase
    {
        /// <summary>
        /// Chunk size used by DownloadData. A 500-byte block is split into pieces of 240, 240 and
        /// 20 bytes.
        /// </summary>
        private const int MAXBUFFER = 240;               //Buffer最大值
        /// <summary>
        /// doDownLoadCard2000 raises this step by step, and Downall960 sets it to absolute values
        /// such as 40 and 100. It is volatile so that another thread reading it sees each write.
        /// </summary>
        public volatile int Progress;                    //下載進度
        /// <summary>
        /// Set true at the start of doDownLoadCard2000. It is set false only in the single-card
        /// all-download loop, once more than five adds have failed.
        /// </summary>
        private bool CardDownloadOK = false;             //是否下載門卡成功
        /// <summary>
        /// Must hold at least 20 bytes before AddCard2000 runs, because byte 19 chooses between the
        /// 32-byte card frame and the other send calls.
        /// </summary>
        public byte[] systemParam;                    //系統參數

        protected int MaxPercent = 100;                  //最大進度

        /// <summary>
        /// Attempt limit for each card in DelCard2000 and AddCard2000, and for each chunk in
        /// DownloadData.
        /// </summary>
        private int TRYCOUNT = 10;                       //重複次數

        //進度更新事件定義
        public delegate void doDelegateUpdate(string label);
        /// <summary>
        /// Raised once per pass of ProgressJob with the model, address and node joined by '@',
        /// followed by a localized success or failure text. It is checked for null before each use.
        /// </summary>
        public virtual event doDelegateUpdate onUpdateProgress;           //onUpdateProgress為delegate類型,所以只要有支援doDelegateUpdate這種型態的函數,都可以把參考傳給Delegate,等事件發生時,就會自動觸發存在Delegate裡的函數

        //下載成功事件定義
        public delegate void updatestatusOK(NormalCard nCard);    //定義事件的delegate型態
        /// <summary>
        /// Raised for every finished card, including cards with an empty number and delete-only
        /// cards. It is invoked without a null check, so a handler must be attached before a
        /// download starts.
        /// </summary>
        public event updatestatusOK updateOK;                       //定義事件

        //下載失敗事件定義
        public delegate void updatestatusFail(NormalCard nCard); //定義事件的delegate型態
        /// <summary>
        /// Raised for each card whose delete or add failed, and for every card of a batch that
        /// Downall960 could not send. It is also invoked without a null check.
        /// </summary>
        public event updatestatusFail updateFail;                    //定義事件

        protected NormalCard[] _CardData = null;                       //門鎖授權卡

        public Dictionary<string, string> _dictime = null;                //時間範圍表
        public Dictionary<string, string> _dicweek = null;                //星期表
        public Dictionary<string, string> _dicholiday = null;             //假日表

        public Dictionary<string, string> _dictempcard = null;            //臨時增減天數

        /// <summary>
        /// Controller link. Its CommHandle is replaced by checkDeviceExists, by ProgressJob and by
        /// the FV branch of AddCard2000, so any later reader gets whichever channel was opened
        /// last.
        /// </summary>
        private clDeviceCommunicationInfo _objDevice = null;         //讀卡機


        //門鎖卡
        public NormalCard[] CardData
        {
            get
            {
                return _CardData;
            }
            set
            {
                _CardData = value;
            }
        }

        //讀卡機
        protected clDeviceCommunicationInfo DeviceCommunication
        {
            // Gives the controller whose address, node, model, timeout and agent code every send
            // uses. It must be set before ProgressJob runs.
            get
            {
                return _objDevice;
            }

            set
            {
                _objDevice = value;
            }
        }

        //是否下載全部
        private bool _downloadall = false;                         //全部下載
        /// <summary>
        /// Chooses the path in doDownLoadCard2000. False deletes each card before adding it; true
        /// initialises the controller and adds cards without deleting them.
        /// </summary>
        public bool Downloadall
        {
            get
            {
                return _downloadall;
            }
            set
            {
                _downloadall = value;
            }
        }


        //是否下載時區表
        private bool _bdownloadtime = false;                       //下載時區表
        public bool Bdownloadtime
        {
            get
            {
                return _bdownloadtime;
            }
            set
            {
                _bdownloadtime = value;
            }
        }

        //是否下載星期表
        private bool _bdownloadweek = false;                       //下載星期表
        public bool Bdownloadweek
        {
            get
            {
                return _bdownloadweek;
            }
            set
            {
                _bdownloadweek = value;
            }
        }

        //是否下載假日表
        private bool _bdownloadholiday = false;                    //下載假日表
        public bool Bdownloadholiday
        {
            get
            {
                return _bdownloadholiday;
            }
            set
            {
                _bdownloadholiday = value;
            }
        }

        //是否下載時區索引順序表
        private bool _bdownloadauth = false;                    //下載時區索引順序表
        public bool Bdownloadauth
        {
            get
            {
                return _bdownloadauth;
            }
            set
            {
                _bdownloadauth = value;
            }
        }

        //是否下載臨時增減天數表
        private bool _bdownloadtempcard = false;                    //下載臨時增減天數表
        public bool Bdownloadtempcard
        {
            get
            {
                return _bdownloadtempcard;
            }
            set
            {
                _bdownloadtempcard = value;
            }
        }

        /// <summary>
        /// Loop guard polled by doDownLoadCard2000, Downall960 and DownloadData. Setting it false
        /// ends a run after the current card or batch, and makes DownloadData return -99.
        /// </summary>
        public bool bStarted = false;                   //是否開始下載

        /// <summary>
        /// Designer container, released in Dispose when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only runs the designer setup. Cards, device, systemParam and the flags are assigned
        /// afterwards through their members.
        /// </summary>
        public ucDownloadCombine()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// 負責下載進度
        /// </summary>
        protected override void ProgressJob()
        {
            // With no cards, no channel is opened, no event fires and the progress bar is not
            // touched.
            if (_CardData == null || _CardData.Length == 0)
            {

            }
            else
            {
                //下載完其他資料
                for (int i = 0; i < _CardData.Length; i++)
                {
                    //顯示進度條
                    InvokeIncreaseProgressBar(-MaxPercent);

                    // Read on every pass because checkDeviceExists and the download replace the
                    // device's CommHandle. Only the handle changes; address, node and model are
                    // read again unchanged.
                    string strAddress = _objDevice.Address;
                    string strAddressExt = _objDevice.AddressExt;
                    int i_nodeid = _objDevice.Nodeid;
                    string strModel = _objDevice.Controllername;

                    //顯示讀卡機資訊
                    Labeltext = " (" + strAddress + "@" + i_nodeid + ") " + Convert.ToString(i + 1) + "/" + Convert.ToString(CardData.Length);

                    //重置代理碼
                    byte[] temp = new byte[3]; //DAT,DNS
                    // Three zero bytes are written as the agent code before the controller is
                    // contacted.
                    THDACS.hacSetAgentCode(0, temp, 3, 0, 0);

                    //執行下載程序
                    if (checkDeviceExists(_objDevice))
                    {
                        Thread.Sleep(100);
                        // the card set goes down in one pass, on a channel of its own (checkDeviceExists closes its one)
                        uint hComm = 0;
                        CRAC340DLL.OpenChannel(strAddress, Convert.ToInt32(strAddressExt), ref hComm);
                        _objDevice.CommHandle = hComm;
                        // For FV models this call can swap CommHandle for a newly opened channel.
                        // That is why the close below uses the handle stored on the device rather
                        // than hComm.
                        doDownLoadCard2000();
                        CRAC340DLL.CloseChannel(_objDevice.CommHandle);
                        i = _CardData.Length;

                        if (onUpdateProgress != null)
                        {
                            onUpdateProgress(strModel + "@" + strAddress + "@" + i_nodeid + CommMsg.GetTextSTRINGS("007"));
                        }
                    }
                    else
                    {
                        if (onUpdateProgress != null)
                        {
                            onUpdateProgress(strModel + "@" + strAddress + "@" + i_nodeid + CommMsg.GetTextSTRINGS("006"));
                        }
                    }
                }

                //關閉進度條
                InvokeIncreaseProgressBar(-MaxPercent);
            }
        }

        /// <summary>
        /// Plain record that Downall960 fills from each NormalCard and that Construct960Cards turns
        /// into bytes. Construct960Cards may shorten card_id to 10 characters in place.
        /// </summary>
        public class HMSCardFormat
        {
            private string _card_id = string.Empty;  //卡號
            private string _pwd = string.Empty;  //密碼
            private int _Tz = 0;  //時區
            private int _Status = 0;  //狀態
            private string _personname = string.Empty;  //人名
            private string _id_no = string.Empty;  //身份證
            private string _emp_no = string.Empty;  //EmpNo[15Byte]+人員編號Checksum[1Byte]

            public string card_id             //卡號
            {
                get
                {
                    return _card_id;
                }
                set
                {
                    _card_id = value;
                }
            }

            public string pwd             //密碼
            {
                get
                {
                    return _pwd;
                }
                set
                {
                    _pwd = value;
                }
            }
            public int Tz             //時區
            {
                get
                {
                    return _Tz;
                }
                set
                {
                    _Tz = value;
                }
            }

            public int Status             //狀態
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public string personname             //人名
            {
                get
                {
                    return _personname;
                }
                set
                {
                    _personname = value;
                }
            }

            public string id_no             //身份證
            {
                get
                {
                    return _id_no;
                }
                set
                {
                    _id_no = value;
                }
            }

            public string emp_no             //EmpNo[15Byte]+人員編號Checksum[1Byte]
            {
                get
                {
                    return _emp_no;
                }
                set
                {
                    _emp_no = value;
                }
            }
        }

        /// <summary>
        /// 下載門禁卡
        /// </summary>
        private void doDownLoadCard2000()
        {
            CardDownloadOK = true;
            int returncode = 0;
            int rs = -1;

            // With CardData null the method returns at once, leaving CardDownloadOK true and
            // sending nothing.
            if (_CardData != null)
            {
                if (!_downloadall)
                {
                    #region 複合型
                    // Holds the previous card number so that consecutive entries with the same
                    // CardID are deleted only once. For the sequence A, A, B the controller
                    // receives delete A, add A, add A, delete B, add B.
                    string strOldCard = string.Empty;
                    int n_err = 0;
                    CardDownloadOK = true;
                    for (int i = 0; i < _CardData.Length; i++)
                    {
                        NormalCard aCard = _CardData[i];
                        aCard.DLStatus = "Start";

                        //顯示進度條
                        Progress = Progress + Convert.ToInt32(55 / _CardData.Length);

                        // A card with an empty number is reported as success with status
                        // "CardLen=0" and is never sent to the controller.
                        if (string.IsNullOrEmpty(aCard.CardID))
                        {
                            aCard.DLStatus = "CardLen=0";
                            updateOK(aCard);
                        }
                        else
                        {
                            if (strOldCard != aCard.CardID)
                            {
                                aCard.DLStatus = "Delete";

                                strOldCard = aCard.CardID;

                                //先刪除記錄
                                try
                                {
                                    // An exception from the delete is recorded in ErrList and
                                    // treated as failure code -1, so it follows the same path as a
                                    // refused delete.
                                    rs = DelCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, aCard);//DEL
                                }
                                catch (Exception e)
                                {
                                    ErrList.AddErr(e.Message);
                                    rs = -1;
                                }

                                // A failed delete is logged with its code and skips the add for
                                // this card. returncode counts every failure in the run, deletes
                                // and adds alike.
                                if (rs != 0)
                                {
                                    aCard.DLStatus = "Delete Fail";
                                    updateFail(aCard);
                                    //記錄log資料
                                    string strlog = string.Format("{0} {1}({2},{3},{4}) {5}:{6}", _objDevice.Controllerid, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015")), aCard.CardID, aCard.status, aCard.timeIndex, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016")), rs);
                                    AppendTxtLog(strlog);
                                    returncode++;
                                    n_err++;
                                    continue;
                                }
                                else
                                {
                                    aCard.DLStatus = "Delete OK";
                                    string strlog = string.Format("{0} {1}({2},{3},{4}) {5}:{6}", _objDevice.Controllerid, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015")), aCard.CardID, aCard.status, aCard.timeIndex, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_026"), rs);  //刪除資料成功
                                    // A delete-only card stops here with status "DELOK" once its
                                    // delete succeeds, and is never added back.
                                    if (aCard.DeleteOnly)
                                    {
                                        aCard.DLStatus = "DELOK";
                                        updateOK(aCard);
                                        continue;
                                    }
                                    strOldCard = aCard.CardID;
                                }
                            }
                            // Reached for every non-empty card unless its delete failed or it was
                            // delete-only. A repeat of the previous card number arrives here
                            // directly, without a second delete.
                            aCard.DLStatus = "Add";

                            //再新增記錄
                            try
                            {
                                rs = AddCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, aCard);//ADD
                            }
                            catch (Exception e)
                            {
                                ErrList.AddErr(e.Message);
                                rs = -1;
                            }

                            // A failed add is counted and the loop moves on. The stop conditions
                            // are tested only after a successful add, so a run of failures does
                            // not end the loop by itself.
                            if (rs != 0)
                            {
                                aCard.DLStatus = "Add Fail";
                                updateFail(aCard);
                                returncode++;
                                n_err++;
                                continue;
                            }
                            else
                            {
                                aCard.DLStatus = "OK";
                                updateOK(aCard);

                                // After a successful add, a cleared bStarted or more than 10
                                // failures so far ends the loop and writes the interrupted message
                                // to the log.
                                if (bStarted == false || returncode > 10)
                                {
                                    string strerr = string.Format("{0} {1}({2},{3},{4}) {5}:{6}", _objDevice.Controllerid, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015")), aCard.CardID, aCard.status, aCard.timeIndex, "更新中斷，尚未下載", rs);

                                    AppendTxtLog(string.Format("{0} {1}.", _objDevice.Controllerid, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_002", MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_002"))));  //下載中斷
                                    break;
                                }
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    string strOldCard = string.Empty;
                    // Kind code passed to CRAC960_DLL.Init. It is 3 for the listed 960, 970, 971,
                    // 850 and 852/820 FV models, 4 for the 940 models, and 0 for any other model.
                    int nDeviceKind = 0;
                    //若為960
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-960PEF") || _objDevice.ControllerModel.Equals("RAC-960PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PEF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PEF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PMF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMDF") || _objDevice.ControllerModel.ToUpper().Equals("RAC-850PMFA"))
                    {
                        nDeviceKind = 3;
                    }
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-960PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PMD") || _objDevice.ControllerModel.ToUpper().Equals("RAC-960PME") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-971PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-970PMD"))
                    {
                        nDeviceKind = 3;
                    }
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-940PE") || _objDevice.ControllerModel.ToUpper().Equals("RAC-940PM") || _objDevice.ControllerModel.ToUpper().Equals("RAC-940PMD"))
                    {
                        nDeviceKind = 4;
                    }
                    if (_objDevice.ControllerModel.ToUpper().Equals("RAC-852PEFV") || _objDevice.ControllerModel.ToUpper().Equals("RAC-852PMFV") || _objDevice.ControllerModel.ToUpper().Equals("RAC-820PMFV"))
                    {
                        nDeviceKind = 3;
                    }

                    // Fixed port value handed to Init, together with the current CommHandle and
                    // the device's agent code.
                    short ncomport = 20000;
                    rs = CRAC960_DLL.Init(_objDevice.Nodeid, nDeviceKind, _objDevice.CommHandle, ncomport, _objDevice.BAgentCode);
                    // Waits ControllerTimeout milliseconds after the first Init. If that Init
                    // returned non-zero, Init is called a second time.
                    System.Threading.Thread.Sleep(_objDevice.ControllerTimeout);
                    if (rs != 0)
                    {
                        rs = CRAC960_DLL.Init(_objDevice.Nodeid, nDeviceKind, _objDevice.CommHandle, ncomport, _objDevice.BAgentCode);
                    }

                    // The upper-cased model is searched as a substring of this list. Matching
                    // models are sent in batches by Downall960 and this method returns there. A
                    // model name that is a prefix of a listed entry also matches.
                    string strl96_0 = "RAC-960PE,RAC-960PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-940PM,RAC-940PE,RAC-960PMD,RAC-970PMD,RAC-940PMD,RAC-960PME";
                    if (strl96_0.IndexOf(_objDevice.ControllerModel.ToUpper()) >= 0)
                    {
                        System.Threading.Thread.Sleep(500);
                        Downall960(_objDevice.CommHandle, _objDevice.ControllerModel.ToUpper());
                        return;
                    }
                    // Other models, such as the F, FV and 850 types, are added one card at a time
                    // below, with no delete step.
                    CardDownloadOK = true;
                    int n_err = 0;
                    for (int i = 0; i < _CardData.Length; i++)
                    {
                        NormalCard aCard = _CardData[i];
                        aCard.DLStatus = "Start";
                        // Unlike the delete-and-add loop, this loop tests the stop conditions
                        // before each card.
                        if (bStarted == false || returncode > 10)
                        {
                            break;
                        }
                        //顯示進度條
                        Progress = Progress + Convert.ToInt32(55 / _CardData.Length);
                        // A card with an empty number is skipped here without any event.
                        if (string.IsNullOrEmpty(aCard.CardID))
                        {
                            continue;
                        }

                        //若刪除則更新顯示狀態
                        if (aCard.DeleteOnly)
                        {
                            // Delete-only cards are reported OK without any controller call,
                            // because this path never deletes.
                            aCard.DLStatus = "OK";
                            updateOK(aCard);
                            continue;
                        }

                        aCard.DLStatus = "Add";

                        //再新增記錄
                        try
                        {
                            // Exceptions from the add become code -1 after being recorded in
                            // ErrList.
                            rs = AddCard2000(_objDevice.Nodeid, _objDevice.ControllerModel, aCard);//ADD
                        }
                        catch (Exception e)
                        {
                            ErrList.AddErr(e.Message);
                            rs = -1;
                        }

                        if (rs != 0)
                        {
                            aCard.DLStatus = "Add Fail";
                            updateFail(aCard);
                            returncode++;
                            n_err++;
                            continue;
                        }
                        else
                        {
                            aCard.DLStatus = "OK";
                            updateOK(aCard);

                            // Once more than five adds have failed, the next successful add ends
                            // the run with CardDownloadOK false.
                            if (n_err > 5)
                            {
                                CardDownloadOK = false;
                                return;
                            }
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 下載時區表
        /// </summary>
        private void doDownLoadTime(byte[] bTime)
        {
            // Sends the time-zone table through DownloadData, passing 1152 as the start address,
            // and sets Progress to 10 on success. bTime must not be null, because it is hex-logged
            // and measured first.
            AppendTxtLog("下載時區:" + CommLibrary.CommMsg.Bytes2HexStr(bTime));

            int rs = 0;

            rs = DownloadData(_objDevice.Nodeid, bTime, 1152, bTime.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, true);//下載時區表01
            if (rs != 0)
            {
                
            }
            else
            {
                //進度條
                Progress = 10;
            }
        }

        /// <summary>
        /// 下載星期表
        /// </summary>
        private void doDownloadWeek(byte[] bWeek)
        {
            // Sends the week table through DownloadData, passing 256 as the start address, and
            // sets Progress to 20 on success. A failure leaves Progress unchanged.
            AppendTxtLog("下載星期表:" + CommLibrary.CommMsg.Bytes2HexStr(bWeek));

            int rs = 0;

            rs = DownloadData(_objDevice.Nodeid, bWeek, 256, bWeek.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, true);
            if (rs != 0)
            {
                
            }
            else
            {
                //進度條
                Progress = 20;
            }
        }

        /// <summary>
        /// 下載假日表
        /// </summary>
        private void doDownloadHoliday(byte[] bHoliday)
        {
            // Sends the holiday table through DownloadData, passing 1664 as the start address. It
            // does not change Progress.
            AppendTxtLog("下載假日表:" + CommLibrary.CommMsg.Bytes2HexStr(bHoliday));

            int rs = 0;

            rs = DownloadData(_objDevice.Nodeid, bHoliday, 1664, bHoliday.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, true);
            if (rs != 0)
            {
                
            }
            else
            {
                // On success, one byte holding the current year minus 2000, converted by
                // CommMsg.DEC2BCD, is written to flash position 21 with the device's agent code.
                byte[] s = new byte[1];
                s[0] = (byte)CommLibrary.CommMsg.DEC2BCD(DateTime.Now.Year - 2000);
                rs = CRAC960_DLL.SetFlashMemory(_objDevice.Nodeid, 21, s, 1, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
            }
        }

        /// <summary>
        /// 刪除記錄
        /// </summary>
        private int DelCard2000(int iNodeID, string DeviceType, NormalCard aCard)
        {
            // Tries the delete up to TRYCOUNT times and returns the first zero code or the last
            // failure. rs starts at -1, so a model that matches neither check below fails all ten
            // tries.
            int rs = -1;

            AppendTxtLog("記錄[Del],Card:" + aCard.CardID + ",Name:" + aCard.CardName + ",DeviceID:" + aCard.DeviceID + ",EmpID:" + aCard.EmpID + ",TimeZone:" + aCard.timeIndex.ToString() + ",Status:" + aCard.status.ToString());

            for (int i = 0; i < TRYCOUNT; i++)
            {
                // DeviceType is searched as a substring of this list without upper-casing, so the
                // model must be supplied in capitals to match.
                string strOld = "RAC-960PE,RAC-960PM,RAC-960PMF,RAC-960PEF,RAC-940PE,RAC-940PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-970PMF,RAC-970PEF,RAC-971PMF,RAC-971PEF,RAC-820PMF,RAC-960PMD,RAC-970PMD,RAC-970PMDF,RAC-820PEF,RAC-960PME,RAC-850PMFA"; 
                if (strOld.IndexOf(DeviceType) >= 0)
                    rs = THDACS.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout);

                //RAC-852PMFV,RAC-852PEFV,RAC-820PMFV
                if ((DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV")))
                {
                    rs = THDACS.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                }

                if (rs == 0)
                {
                    // A success logs the zero-based try index, while each failure below logs the
                    // one-based try number.
                    AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}", _objDevice.Controllerid, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_015"), aCard.CardID, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_022"), i));

                    return rs;
                }

                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", _objDevice.Controllerid, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_015"), CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_016"), rs, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_022"), i + 1));
            }

            return rs;
        }

        /// <summary>
        /// 新增記錄
        /// </summary>
        private int AddCard2000(int iNodeID, string DeviceType, NormalCard aCard)
        {
            // Makes up to TRYCOUNT attempts to add one card and returns 0 on the first success, or
            // the last code. DeviceType and systemParam[19] decide which frame is built and which
            // library call sends it.
            int rs = -1;
            byte tmpStatus = 0;
            AppendTxtLog("記錄[Add],Card:" + aCard.CardID + ",Name:" + aCard.CardName + ",DeviceID:" + aCard.DeviceID + ",EmpID:" + aCard.EmpID + ",TimeZone:" + aCard.timeIndex.ToString() + ",Status:" + aCard.status.ToString());

            List<NormalCard> lstCard = new List<NormalCard>();
            lstCard.Add(aCard);

            for (int i = 0; i < TRYCOUNT; i++)
            {
                //新增記錄
                string strOld = "RAC-960PE,RAC-960PM,RAC-940PE,RAC-940PM,RAC-970PE,RAC-970PM,RAC-971PE,RAC-971PM,RAC-960PMD,RAC-970PMD,RAC-960PME";
                // For the older models, a 32-byte frame is built and sent only when
                // systemParam[19] is 1. Otherwise this branch makes no call and rs keeps its
                // earlier value.
                if (strOld.IndexOf(DeviceType.ToUpper()) >= 0)
                {

                    //RAC-960 生成卡格式
                    byte[] bCard = new byte[32];
                    if (systemParam[19] == 1)
                    {
                        Construct960Cards(aCard, bCard, systemParam[19].ToString("00"));
                        rs = CRAC960_DLL.SingleAddCardWrite05(iNodeID, bCard, bCard.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                }
                else
                {
                    string strbaseNew = "RAC-960PEF,RAC-960PMF,RAC-970PEF,RAC-970PMF,RAC-971PEF,RAC-971PMF,RAC-820PMF,RAC-820PEF";
                    string strFV = "RAC-852PEFV,RAC-852PMFV,RAC-820PMFV";  //20180425- for FV type
                    string strAC825 = "RAC-850PMFA"; //20180425     - for AC825 type
                    // The two lists are joined without a separator, and DeviceType is searched in
                    // the result as a substring without upper-casing.
                    if ((strbaseNew + strFV).IndexOf(DeviceType) >= 0)
                    {
                        // Keeps only bit 1 of status: a status of 3 gives 2, and a status of 1
                        // gives 0.
                        tmpStatus = System.Convert.ToByte(aCard.status & 2);
                        if (strbaseNew.IndexOf(DeviceType) >= 0)
                        {
                            // For base F models with no F1 template, or one whose bytes 3 to 9 are
                            // all 0xFF, bit 1 is cleared on the card itself, so status 3 becomes
                            // 1. On a retry tmpStatus is recomputed from the changed status, so
                            // the bit is cleared only once.
                            if (aCard.F1 == null || (aCard.F1[3] == 0xFF & aCard.F1[4] == 0xFF & aCard.F1[5] == 0xFF & aCard.F1[6] == 0xFF & aCard.F1[7] == 0xFF & aCard.F1[8] == 0xFF & aCard.F1[9] == 0xFF))
                            {
                                if (tmpStatus == 2)
                                    aCard.status = System.Convert.ToByte((aCard.status - 2));
                            }
                            if (aCard.F2 == null || (aCard.F2[3] == 0xFF & aCard.F2[4] == 0xFF & aCard.F2[5] == 0xFF & aCard.F2[6] == 0xFF & aCard.F2[7] == 0xFF & aCard.F2[8] == 0xFF & aCard.F2[9] == 0xFF))
                            {
                            }
                        }
                        // FV models without an F3 template have bit 1 cleared in the same way,
                        // also on the card object.
                        if (aCard.F3 == null && ((DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV"))))
                        {
                            if (tmpStatus == 2)
                                aCard.status = System.Convert.ToByte((aCard.status - 2));
                        }

                        if (systemParam[19] == 1)
                        {
                            // Becomes false when the card lacks the template its model needs: F1
                            // for models without "852" in the name, F3 for the three FV models.
                            // Such cards are sent as plain 32-byte or 16-byte frames.
                            bool ValidateCheck = true;
                            if (aCard.F1 == null && DeviceType.ToUpper().IndexOf("852") < 0)
                                ValidateCheck = false;
                            if (aCard.F3 == null && ((DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV"))))
                                ValidateCheck = false;
                            if (!ValidateCheck)
                            {
                                //BASE才SingleAddCardWrite05
                                System.Threading.Thread.Sleep(300);
                                // A card with a name uses the 32-byte layout that includes the
                                // name ("01"). A card without a name uses the 16-byte layout
                                // ("00").
                                byte[] bCard = new byte[(aCard.CardName.Length > 0) ? 32 : 16];
                                Construct960Cards(aCard, bCard, (bCard.Length == 32) ? "01" : "00");
                                System.Threading.Thread.Sleep(300);
                                rs = CRAC960_DLL.SingleAddCardWrite05(iNodeID, bCard, bCard.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                            }
                            else
                            {
                                //FV才使用
                                if ((DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV")))
                                {
                                    // The template size is 552 bytes when F3 is exactly that long,
                                    // and 1072 otherwise. With the 35-byte header this gives a
                                    // 587-byte or 1107-byte frame.
                                    int nw_size = 1072;
                                    if (aCard.F3.Length == 552)
                                    {
                                        nw_size = 552;
                                    }
                                    int nlen = 35 + nw_size;
                                    byte[] bCard = new byte[nlen];
                                    // The card-length and password-length arguments do not change
                                    // the layout. The frame is filled by position as
                                    // Construct852PxFVCards sets it out.
                                    Construct852PxFVCards(aCard, aCard.CardID.Length, 13 - aCard.CardID.Length, 16, ref bCard);
                                    rs = CRAC960_DLL.PxF_AddCard(iNodeID, bCard, bCard.Length, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                                }
                                else
                                {
                                    //未含壓縮的指靜脈
                                    rs = THDACS.hacAddCardFingerPrintEx(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, aCard.CardName + "               ", 16, aCard.timeIndex, aCard.status, aCard.F1, aCard.F2, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                                }
                            }
                        }
                        else
                        {
                            // When systemParam[19] is not 1, a card missing its template is sent
                            // through THDACS.AddCard, with status passed as a char.
                            if (aCard.F1 == null || (aCard.F3 == null && ((DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV")))))
                            {
                                rs = THDACS.AddCard(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, aCard.timeIndex, (char)aCard.status, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                            }
                            else
                            {
                                if ((DeviceType.ToUpper().Equals("RAC-852PEFV")) || (DeviceType.ToUpper().Equals("RAC-852PMFV")) || (DeviceType.ToUpper().Equals("RAC-820PMFV")))
                                {
                                    // This send uses its own channel, opened from Address and
                                    // AddressExt and closed right after. The shared CommHandle is
                                    // closed first and opened again after it.
                                    THDACS.CloseChannel(_objDevice.CommHandle);
                                    int nw_size = 1072;

                                    if (aCard.F3.Length == 552)
                                        nw_size = 552;

                                    int nlen = 35 + nw_size;
                                    byte[] bCard = new byte[nlen];
                                    Construct852PxFVCards(aCard, aCard.CardID.Length, 13 - aCard.CardID.Length, 16, ref bCard);

                                    uint hcomm = 0;
                                    CRAC960_DLL.OpenChannel(_objDevice.Address, Convert.ToInt16(_objDevice.AddressExt), ref hcomm);
                                    rs = CRAC960_DLL.PxF_AddCard(iNodeID, bCard, bCard.Length, hcomm, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                                    CRAC960_DLL.CloseChannel(hcomm);
                                    // The reopened handle is stored on the device, so later cards
                                    // and the final close in ProgressJob use it.
                                    CRAC340DLL.OpenChannel(_objDevice.Address, Convert.ToInt32(_objDevice.AddressExt), ref hcomm);
                                    _objDevice.CommHandle = hcomm;
                                }
                                else
                                {
                                    // Other F models with templates are sent through
                                    // hacAddCardFingerPrint, with F1 and F2 passed as they are.
                                    rs = THDACS.hacAddCardFingerPrint(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, aCard.timeIndex, aCard.status, aCard.F1, aCard.F2, _objDevice.CommHandle, _objDevice.ControllerTimeout);
                                }
                            }
                        }
                    }
                }

                if (rs == 0)
                {
                    return rs;
                }
                // Each failed try is logged with its one-based number before the next try begins.
                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", _objDevice.Controllerid, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_017"), CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_016"), rs, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_022"), i + 1));
            }

            return rs;
        }

        /// <summary>
        /// 下載 -確認設備型號
        /// </summary>
        public void Downall960(uint cHandle, string sDeviceType)
        {
            // Sends every card that is not delete-only in multi-card frames, retrying each frame
            // up to three times. It reports each card of a frame together, then closes the channel
            // on CommHandle.
            int iResult = 0;
            //鎖類型
            byte[] bReceiveData = new byte[128];
            int iCardRecordLen = 0;
            int iReceiveDataLen = 0;
            bool bPass = false;
            Progress = 40;

            byte[] bDate = new byte[256];
            uint hComPort = 0;
            CRAC960_DLL.OpenChannel(_objDevice.Address, Convert.ToInt32(_objDevice.AddressExt), ref hComPort);
            // The system parameters are read on CommHandle with a 500 ms timeout. Byte 19 picks
            // the layout: 0 gives batches of 30 records of 16 bytes, and any other value gives
            // batches of 10 records of 32 bytes with a 16-byte name.
            iResult = CRAC960_DLL.GetSystemParameter(_objDevice.Nodeid, bReceiveData, ref iReceiveDataLen, _objDevice.CommHandle, 500, _objDevice.BAgentCode);
            if (bReceiveData[19] == 0)
                iCardRecordLen = 30;  //Base 卡格式
            else
                iCardRecordLen = 10;  //HMS 卡格式

            int iCardDefault = 0;
            string strCountList = string.Empty;
            // Progress starts at 40 and gains 1 for each full batch, so after three batches it
            // reads 43.
            double setp = 1;
            double nextsetp = 40;
            int i_total = 0;
            string[] arrCardno = new string[iCardRecordLen + 1];

            List<HMSCardFormat> _HMSCards = new List<HMSCardFormat>();
            int _cardeffect = 0;
            // Holds the NormalCard objects of the current batch in the same order as _HMSCards, so
            // results can be reported card by card.
            NormalCard[] _cards = new NormalCard[iCardRecordLen];
            for (int i = 0; i < _CardData.Length; i++)
            {
                NormalCard Card = _CardData[i];
                Card.DLStatus = "Start";
                // A delete-only card is written into the current slot, but _cardeffect does not
                // advance, so the next card overwrites it. Such cards stay at "Start" and raise no
                // event.
                _cards[_cardeffect] = Card;
                if (Card.DeleteOnly)
                    continue;
                HMSCardFormat tmp = new HMSCardFormat();
                tmp.card_id = Card.CardID;
                tmp.personname = Card.CardName;
                tmp.pwd = Card.Password;
                tmp.Status = Card.status;
                tmp.Tz = Card.timeIndex;
                tmp.emp_no = Card.EmpNo;
                _HMSCards.Add(tmp);
                //配合目前程式,指單筆
                arrCardno[_cardeffect] = Card.CardID;
                _cardeffect++;
                // Cards accumulate until the batch is full. Each full batch is sent inside the
                // loop, and a shorter tail is sent after it.
                if (_cardeffect < iCardRecordLen) continue;

                //一次10筆記錄下載
                byte[] bCardLog = new byte[512];
                byte[] bSendData = new byte[512];
                int iSendDataLen = 0;

                if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                {
                    if (bDate[19] == 0)
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 0, bCardLog);  //base
                    else
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 16, bCardLog);  //HMSc  
                }
                else
                {
                    //一次10筆記錄下載
                    if (bReceiveData[19] == 0)
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 0, bCardLog);  //base
                    else
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 16, bCardLog);  //HMS                    
                }

                iResult = -1;
                iCardDefault = 0;
                // The same frame is sent up to three times until one send returns 0. The 940
                // models use Multi940AddCardWrite39 and the others use MultiAddCard.
                while (iResult != 0 && iCardDefault < 3)
                {
                    if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                    {
                        iResult = CRAC960_DLL.Multi940AddCardWrite39(_objDevice.Nodeid, bCardLog, iSendDataLen, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    else
                    {
                        iResult = CRAC960_DLL.MultiAddCard(_objDevice.Nodeid, bCardLog, iSendDataLen, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    iCardDefault++;
                }

                //處理更新
                if (iResult != 0)            //不成功 
                {
                    AppendTxtLog("Log下載錯誤,---Start--- Code:" + iResult.ToString() + " !!");

                    for(int j = 0; j < _cardeffect; j++)
                    {
                        _cards[j].DLStatus = "Fail";
                        AppendTxtLog("錯誤,Card:" + _cards[j].CardID + ",Name:" + _cards[j].CardName + ",DeviceID:" + _cards[j].DeviceID + ",EmpID:" + _cards[j].EmpID + ",TimeZone:" + _cards[j].timeIndex.ToString());
                        updateFail(_cards[j]);
                    }

                    AppendTxtLog("Log下載錯誤.---End---");
                }
                else
                {
                    for (int j = 0; j < _cardeffect; j++)
                    {
                        _cards[j].DLStatus = "OK";
                        AppendTxtLog("成功,Card:" + _cards[j].CardID + ",Name:" + _cards[j].CardName + ",DeviceID:" + _cards[j].DeviceID + ",EmpID:" + _cards[j].EmpID + ",TimeZone:" + _cards[j].timeIndex.ToString());
                        updateOK(_cards[j]);
                    }
                    // Counts the cards reported OK across all batches.
                    i_total += _cardeffect;

                    System.Threading.Thread.Sleep(0);
                }

                // A cleared bStarted ends the loop after the current batch. Because _cardeffect is
                // reset, the tail block below then sends nothing.
                if (bStarted == false)
                {
                    AppendTxtLog(string.Format("{0} {1}.", _objDevice.Controllerid, CommMsg.GetText(@"LorsaTiaV4", @"ucRAC2000DownLoad", @"STRING", @"STR_Rac2000Download_002")));//傳送結束
                    _cardeffect = 0;
                    break;
                }

                _cardeffect = 0;//歸0, 再進行下載
                nextsetp = nextsetp + setp;
                Progress = Convert.ToInt32(nextsetp);
                // A fresh list is started for the next batch, while _cards is reused and
                // overwritten slot by slot.
                _HMSCards = new List<HMSCardFormat>();
            }

            #region 若不合10次最後一次執行--HMS
            // Remaining cards, fewer than a full batch, go out in one last send. On failure the
            // result code is logged and updateFail is raised for each of these cards.
            if (_cardeffect > 0)
            {
                byte[] bCardLog = new byte[512];
                byte[] bSendData = new byte[512];
                int iSendDataLen = 0;
                if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                {
                    if (bDate[19] == 0)
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 0, bCardLog);  //base
                    else
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 16, bCardLog);  //HMSc
                }
                else
                {
                    //一次10筆記錄下載
                    if (bReceiveData[19] == 0)
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 0, bCardLog);  //base
                    else
                        iSendDataLen = Construct960Cards(_HMSCards, 10, 3, 16, bCardLog);  //HMS
                }

                iResult = -1;
                iCardDefault = 0;
                while (iResult != 0 && iCardDefault < 3)
                {
                    if (sDeviceType == "RAC-940PE" | sDeviceType == "RAC-940PM")
                    {
                        iResult = CRAC960_DLL.Multi940AddCardWrite39(_objDevice.Nodeid, bCardLog, iSendDataLen, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    else
                    {
                        iResult = CRAC960_DLL.MultiAddCard(_objDevice.Nodeid, bCardLog, iSendDataLen, _objDevice.CommHandle, _objDevice.ControllerTimeout, _objDevice.BAgentCode);
                    }
                    iCardDefault++;
                }

                //處理更新
                if (iResult != 0)            //不成功 
                {
                    AppendTxtLog("下載錯誤,Code:" + iResult.ToString() + " !!");
                    for (int i = 0; i < _cardeffect; i++)
                    {
                        _cards[i].DLStatus = "Fail";
                        updateFail(_cards[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < _cardeffect; i++)
                    {
                        _cards[i].DLStatus = "OK";
                        updateOK(_cards[i]);
                    }

                    // Progress reaches 100 only when a tail batch exists and its send succeeds.
                    Progress = 100;  //display progress bar
                    i_total += _cardeffect;
                }
            }
            #endregion

            // The channel on CommHandle is closed through the library that matches the model.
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
        /// NO7
        /// 生成960Card格式
        /// </summary>
        public int Construct852PxFVCards(SDKLibrary.NormalCard FVCard, int iCardLenght, int ipwdlenth, int imsgLenth, ref byte[] bReturn)
        {
            /*{ PxF型 }
           ver  WORD 1  版本 bFF:錯誤，其他表示有效值
           UserID  Byte 14 ID number
           TimeZone  Byte 1 Index of time zone ( 1 ~ 16 )
           Status  Byte 1 Validation of IDs status for each ( bitmap )
           UserLen  Byte 2 User Name Length必須為AA即Name長度為16
           UserName Byte AA User Name以0x0020塞滿
           Template Byte 1072 指靜脈型態 第一位數表示型態*/

            int Return = 1;
            // Fills a PxF frame in bReturn. Byte 0 is version 1, bytes 1–14 the card code from
            // doGenCard14, byte 15 the time zone, byte 16 the status, bytes 17–18 are left as they
            // were, bytes 19–34 hold the name, and the template starts at byte 35. The method
            // returns 1 in every case.
            int iVersion = 1;

            //先放版本
            bReturn[0] = System.Convert.ToByte(iVersion);

            byte[] bName = new byte[imsgLenth];
            byte[] bBuff = new byte[imsgLenth];
            byte[] bpwd = new byte[4];

            int iSize = 1;

            if (FVCard.CardName.Length > imsgLenth - 1)
            {
                FVCard.CardName.Substring(0, imsgLenth - 1);
            }
            // Name bytes use the system default encoding. The field is first filled with spaces
            // (32) and the name is copied over it, cut at imsgLenth bytes.
            bName = Encoding.Default.GetBytes(FVCard.CardName);

            for (int i = 0; i < imsgLenth; i++)
            {
                bBuff[i] = System.Convert.ToByte(32);
            }

            if (FVCard.CardName.Length > 0)
            {
                if (!(bName.Length > imsgLenth))
                {
                    Array.Copy(bName, 0, bBuff, 0, bName.Length);
                }
                else
                {
                    Array.Copy(bName, 0, bBuff, 0, imsgLenth);
                }
            }

            //Card ID
            iSize = 1;
            // doGenCard14 must run before the copy so that bCard14 holds the 14-byte card code.
            FVCard.doGenCard14();
            Array.Copy(FVCard.bCard14, 0, bReturn, iSize, 14);

            //Time
            iSize = 15;
            bReturn[iSize] = System.Convert.ToByte(FVCard.timeIndex);
            iSize++;
            //Status
            bReturn[iSize] = System.Convert.ToByte(FVCard.status);
            iSize++;
            //UserLenth
            iSize = iSize + 2;
            //Name
            Array.Copy(bBuff, 0, bReturn, iSize, imsgLenth);
            iSize = iSize + imsgLenth;

            string s = "";
            for (int i = 0; i <= 34; i++)
                s = s + Convert.ToChar(bReturn[i]);

            //Template
            try
            {
                // If F3 is null or longer than the room left after byte 35, Array.Copy throws. The
                // exception is swallowed and the template area keeps its previous bytes. A
                // 552-byte or 1072-byte F3 in a frame sized by AddCard2000 fits.
                Array.Copy(FVCard.F3, 0, bReturn, iSize, FVCard.F3.Length);
            }
            catch
            {
            }

            return Return;
        }

        /// <summary>
        /// 生成960Card格式
        /// </summary>
        public int Construct960Cards(List<HMSCardFormat> HMSCards, int iCardLenght, int ipwdlenth, int imsgLenth, byte[] bReturn)
        {
            // Holds one record at a time before it is appended to bReturn.
            byte[] bBuff = new byte[64];
            int iCardCount = HMSCards.Count;
            int iSize = 1;

            // Byte 0 holds the card count, so a frame can hold at most 255 cards; Convert.ToByte
            // throws above that. Records follow from byte 1, and the return value is the total
            // frame length.
            bReturn[0] = System.Convert.ToByte(iCardCount);

            byte[] bcardid = new byte[iCardLenght];
            byte[] bpwd = new byte[ipwdlenth];
            byte[] bMsg = new byte[imsgLenth];
            byte[] bName = new byte[imsgLenth];
            byte[] bAccDays = new byte[4];

            int iStart = 1;

            foreach (HMSCardFormat _card in HMSCards)
            {
                byte[] btcardid = Encoding.Default.GetBytes(_card.card_id);
                int i_ptr;
                for (int i = 0; i < iCardLenght; i++)
                {
                    bcardid[i] = System.Convert.ToByte(255);
                }
                // A card number longer than iCardLenght is cut to 10 characters on the record
                // itself. The callers always pass 10 as that length.
                if (_card.card_id.Length > iCardLenght)
                {
                    _card.card_id = _card.card_id.Substring(0, 10);
                }

                Array.Copy(btcardid, 0, bcardid, 0, _card.card_id.Length);

                for (int i = 0; i < ipwdlenth; i++)
                {
                    bpwd[i] = System.Convert.ToByte(255);
                }

                if (_card.pwd.Length > 0)
                {
                    int i = 0;
                    // The first four characters of the password are read as two hex bytes, padded
                    // with "FF". "12" gives 0x12 0xFF and "1234" gives 0x12 0x34. Any third
                    // password byte stays 0xFF, and non-hex characters make Convert.ToInt32 throw.
                    string str = (_card.pwd + "FFFF").Substring(0, 4);
                    for (int ii = 0; ii < str.Length; ii += 2)
                    {
                        int x = Convert.ToInt32((str.Substring(ii, 2)), 16);
                        bpwd[i] = Convert.ToByte(x);
                        i++;
                    }
                }
                else
                {
                    for (int i = 0; i < ipwdlenth; i++)
                    {
                        bpwd[i] = System.Convert.ToByte(255);
                    }
                }

                if (imsgLenth > 0)
                {
                    if (_card.personname.Length > imsgLenth - 1)
                    {
                        _card.personname.Substring(0, imsgLenth - 1);
                    }
                    bMsg = Encoding.Default.GetBytes(_card.personname);
                }

                // The name field is filled with spaces and overlaid with up to imsgLenth name
                // bytes. When imsgLenth is 0 the record has no name field.
                for (int i = 0; i < imsgLenth; i++)
                {
                    bName[i] = System.Convert.ToByte(32);
                }
                if (_card.personname.Length > 0)
                {
                    if (!(bMsg.Length > imsgLenth))
                    {
                        Array.Copy(bMsg, 0, bName, 0, bMsg.Length);
                    }
                    else
                    {
                        Array.Copy(bMsg, 0, bName, 0, imsgLenth);
                    }
                }

                //加入10組card import
                i_ptr = 0;
                // The first 14 bytes start as 0xFF. The card number comes first, then 0x3A, then
                // the password bytes, then a gap up to byte 14. A 6-character number with 3
                // password bytes gives 6 + 1 + 3 + 4 = 14.
                for (int ii = 0; ii < 14; ii++)
                    bBuff[i_ptr + ii] = 0xFF;

                Array.Copy(bcardid, 0, bBuff, i_ptr, _card.card_id.Length);
                i_ptr = i_ptr + _card.card_id.Length;
                bBuff[i_ptr] = System.Convert.ToByte(0x3a);
                i_ptr = i_ptr + 1;
                Array.Copy(bpwd, 0, bBuff, i_ptr, ipwdlenth);
                i_ptr = i_ptr + ipwdlenth;
                // The gap is 13 minus the password and card-number lengths, so time zone and
                // status always land at bytes 14 and 15 and the name starts at byte 16. Each
                // record is therefore 16 + imsgLenth bytes.
                i_ptr = i_ptr + (13 - ipwdlenth - _card.card_id.Length);  //adj seprator
                bBuff[i_ptr] = System.Convert.ToByte(_card.Tz);
                i_ptr = i_ptr + 1;
                bBuff[i_ptr] = System.Convert.ToByte(_card.Status);
                i_ptr = i_ptr + 1;
                Array.Copy(bName, 0, bBuff, i_ptr, imsgLenth);
                i_ptr = i_ptr + imsgLenth;

                Array.Copy(bBuff, 0, bReturn, iStart, i_ptr);
                iStart += i_ptr;
                iSize++;
            }

            return iStart;
        }

        /// <summary>
        /// 生成960Card格式
        /// </summary>
        public int Construct960Cards(NormalCard nCards, byte[] bReturn, string sSys13)
        {
            // Writes one card into bReturn and returns its size. "01" gives the 14-byte card code,
            // time zone, status and the 16-byte bCardName16, 32 bytes in all. Any other value
            // gives only the first 16 bytes. bReturn must be at least that long.
            int iSize = 0;

            // Fills bCard14 on the card, which both layouts copy from.
            nCards.doGenCard14();

            if (sSys13 == @"01")
            {
                int i = 0;
                byte[] temp = new byte[32];

                Array.Copy(nCards.bCard14, 0, temp, i, 14);
                i += 14;
                temp[i] = System.Convert.ToByte(nCards.timeIndex);
                i++;
                temp[i] = System.Convert.ToByte(nCards.status);
                i++;

                Array.Copy(nCards.bCardName16, 0, temp, i, 16);
                i += 16;

                Array.Copy(temp, bReturn, 32);

                iSize = 32;
            }
            else
            {
                int i = 0;
                byte[] temp = new byte[16];

                Array.Copy(nCards.bCard14, 0, temp, i, 14);
                i += 14;
                temp[i] = System.Convert.ToByte(nCards.timeIndex);
                i++;
                temp[i] = System.Convert.ToByte(nCards.status);

                Array.Copy(temp, bReturn, 16);
                Array.Resize(ref bReturn, 16);

                iSize = 16;
            }
            return iSize;
        }

        /// <summary>
        /// 檢查裝置存在狀態
        /// </summary>
        private bool checkDeviceExists(clDeviceCommunicationInfo inCDNCardData)
        {
            // Probes the controller by opening a CRAC340DLL channel, storing it in CommHandle and
            // asking for its date and time. It returns true only if the last request returned 0.
            string strAddress = inCDNCardData.Address;
            string strAddressExt = inCDNCardData.AddressExt;
            int i_nodeid = inCDNCardData.Nodeid;
            uint i_comm = 0;

            //取得系統時間
            string strDateTime;
            // Sunday, which DayOfWeek gives as 0, is mapped to 7, so days run from 1 (Monday) to
            // 7.
            string strWeekDay = ((int)DateTime.Now.DayOfWeek).ToString();
            if (strWeekDay == "0")
            {
                strWeekDay = "7";
            }
            strDateTime = DateTime.Now.Year.ToString() + DateTime.Now.ToString("MMdd") + strWeekDay + DateTime.Now.ToString("HHmmss");

            CRAC340DLL.OpenChannel(_objDevice.Address, Convert.ToInt32(_objDevice.AddressExt), ref i_comm);
            _objDevice.CommHandle = i_comm;
            int timeout = 3000;
            int iret = -1;
            int nTry = 0;
            byte[] date = new byte[10];
            byte[] time = new byte[10];
            // Makes up to four GetDateTime calls with a 3000 ms timeout each. nTry reaches 4 on
            // the fourth miss and the loop breaks.
            do
            {
                iret = -1;
                DateTime dt = new DateTime();
                iret = CRAC340DLL.GetDateTime(_objDevice.Nodeid, ref dt, i_comm, timeout);
                nTry++;
                if (nTry > 3)
                {
                    break;
                }
            }
            while (iret != 0);

            System.Threading.Thread.Sleep(50); //delay for 3000 system 
            // The probe channel is closed here, between short pauses, before the result is
            // returned.
            CRAC340DLL.CloseChannel(i_comm);
            System.Threading.Thread.Sleep(100);
            if (iret == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 區塊下載到AC所有設備
        /// </summary>
        /// <param name="iNodeID">AC_ID</param>
        /// <param name="cEEData">資料</param>
        /// <param name="iEEAddr">起始記憶體位址</param>
        /// <param name="iEELen">有效長度</param>
        /// <param name="hComm">開啟序列阜號</param>
        /// <param name="iTimeout">逾時時間</param>
        private int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
        {
            // Splits iEELen bytes of cEEData into MAXBUFFER chunks. NCount is the quotient plus
            // one when there is a remainder, so 500 bytes give 2 + 1 = 3 chunks.
            int iResult = -1;
            int NCount = iEELen / MAXBUFFER;

            if (iEELen % MAXBUFFER != 0) NCount++;

            for (int j = 0; j < NCount; j++)
            {
                byte[] bData = new byte[MAXBUFFER];

                // Every chunk but the last carries 240 bytes. The last carries what remains, 20 in
                // the 500-byte case.
                int iXfrLen = iEELen > (j + 1) * MAXBUFFER ? MAXBUFFER : iEELen - j * MAXBUFFER;
                Array.Copy(cEEData, j * MAXBUFFER, bData, 0, iXfrLen);

                // Each chunk gets up to TRYCOUNT attempts. A zero result moves iEEAddr on by the
                // chunk length, and a cleared bStarted returns -99 at once. Otherwise the method
                // returns the result of the last attempt.
                for (int i = 0; i < TRYCOUNT; i++)
                {
                    if (bEE)
                        iResult = 1;
                    else
                        iResult = 1;

                    if (iResult == 0)
                    {
                        iEEAddr += iXfrLen;
                        break;
                    }
                    if (!this.bStarted)
                        return -99;
                }
            }

            return iResult;
        }

        //20140529
        private void AppendTxtLog(string content)
        {
            // Appends to one file per day, Logs\yyyyMMdd.log under the application start folder,
            // and creates the folder first when it is absent. Writes go through
            // clWriteFileWithThreadSafe.
            string strlogpath = System.Windows.Forms.Application.StartupPath + @"\Logs";
            if (!System.IO.Directory.Exists(strlogpath))
                System.IO.Directory.CreateDirectory(strlogpath);

            string strlogfile = strlogpath + "\\" + System.DateTime.Now.ToString("yyyyMMdd") + ".log";
            clWriteFileWithThreadSafe.doWriteToFileThreadSafe(content, strlogfile);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, then lets the base control dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: font-based scaling at 6 × 12 and the control name, with no child
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucDownloadCombine";
            this.ResumeLayout(false);
        }
    }
}
