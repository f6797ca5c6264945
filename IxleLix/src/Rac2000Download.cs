/*
 * Writes an access controller's time sections, week and holiday tables and card list through the
 * TRAC2000DLL channel calls, on a worker thread that the constructor starts at once. DownloadNow
 * opens the channel, then runs each step whose DownloadTag character is '1'. Tables go to EEPROM
 * in chunks through DownloadData, and cards go either one by one through AddCard and DelCard or as
 * one packed block in RAM followed by a new count. The worker and its caller share Progress,
 * bStarted and CardDownloadOK, and stop clears bStarted and aborts the thread. Results go out per
 * card through updateOK and updateFail, and AppendTxtLog writes each step to a daily file and to
 * onAppLog.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TRAC2000DLL = SDKLibrary.THDACS;

namespace IxleLix
{
    /// <summary>
    /// One card for the worker; the LorsaTia and ElvaNex constructors fill it from SDKLibrary
    /// cards, while the plain constructor takes it as given.
    /// </summary>
    public struct NormalCard
    {
        /// <summary>
        /// Sent as a string by AddCard and DelCard. In the packed block it is either packed two
        /// digits per byte (8-byte layout) or written character by character followed by ':'
        /// (16-byte layout). An empty ID is skipped in the one-by-one path.
        /// </summary>
        public string CardID;
        /// <summary>
        /// Packed two digits per byte into whatever room the record layout leaves; Cards turns a
        /// null password into an empty one.
        /// </summary>
        public string Password;
        /// <summary>
        /// Passed to the device as a char by AddCard and stored as the last byte of each packed
        /// record.
        /// </summary>
        public byte status;
        /// <summary>
        /// Only the low byte is stored in the 16-byte layout, since the cast to byte drops the rest
        /// (300 becomes 44); the RAC2000G add call does not send it at all.
        /// </summary>
        public int timeIndex;

        /// <summary>
        /// The entry is removed and not added: one by one it is deleted and reported DELOK, and in
        /// the packed block it is left out of both the data and the count.
        /// </summary>
        public bool DeleteOnly;
    }

    /// <summary>
    /// Settings and data for one download run, copied into the worker when the object is built.
    /// </summary>
    public struct Rac2000Info
    {
        /// <summary>
        /// Compared upper-cased: 'RAC2000G' selects the Z-card calls and the 8-byte clear, while
        /// the packed block uses 8-byte records only for 'RAC-2000G'.
        /// </summary>
        public string DeviceType;
        public string DeviceName;
        /// <summary>
        /// Passed with PortBandrate to OpenChannel.
        /// </summary>
        public string IPCom;
        public int PortBandrate;
        /// <summary>
        /// Node ID given to every device call.
        /// </summary>
        public int DeviceID;

        /// <summary>
        /// When true and the device already holds cards, those are cleared first; it also makes
        /// lists of more than 50 cards go one at a time.
        /// </summary>
        public bool AllDownload;
        /// <summary>
        /// Needs at least four characters. A '1' at positions 0 to 3 enables time sections, week
        /// table, holiday table and cards, so '1001' writes only time sections and cards.
        /// </summary>
        public string DownloadTag;

        public NormalCard[] DoorCard;
        /// <summary>
        /// Written whole to two EEPROM addresses when DownloadTag[0] is '1'.
        /// </summary>
        public byte[] TimeSec;      //計時方案
        public byte[] Week;         //星期時相表
        public byte[] Holiday;      //假日時相表
    }

    /// <summary>
    /// Each object runs one download, started by its constructor.
    /// </summary>
    public class Rac2000Download
    {
        public delegate void AppLogCallback(string loginfo);
        /// <summary>
        /// Timeout for the table, clear and packed-block writes (passed on as iTimeout) and for the
        /// card and count calls directly.
        /// </summary>
        private const int TIMEOUT = 5000;
        /// <summary>
        /// Largest chunk DownloadData sends in one call.
        /// </summary>
        private const int MAXBUFFER = 240;
        /// <summary>
        /// Attempts for opening the channel and for each device call before giving up.
        /// </summary>
        private const int TRYCOUNT = 3;

        /// <summary>
        /// Bytes per card record when the type is 'RAC-2000G' (5 for the ID, 2 for the password, 1
        /// for status), and per record in the RAC2000G clear.
        /// </summary>
        private const short CARDLENG = 8;
        /// <summary>
        /// Bytes per record otherwise: 14 shared by ID and password, one for the time index, one
        /// for status.
        /// </summary>
        private const short CARDLENP = 16;
        
        private IxleLix.Rac2000Info _rac2000;
        
        /// <summary>
        /// Channel handle set by OpenChannel and used by every later call until CloseChannel.
        /// </summary>
        private uint racHandle;
        
        private string DeviceTag;
        /// <summary>
        /// Set true only when the card step runs to its end with a non-null DoorCard.
        /// </summary>
        public volatile bool CardDownloadOK;
        private Thread thrDownload;
        /// <summary>
        /// Cleared by stop; the card loops and DownloadData's retry loop check it and return early.
        /// </summary>
        public bool bStarted;
        /// <summary>
        /// Runs 0 to 100, written by the worker and read by other threads. Table steps move it by 5
        /// up to 35, cards add up to 55 after 40, then it goes to 95 and 100.
        /// </summary>
        public volatile int Progress;
        /// <summary>
        /// Timeout for the fingerprint models' card calls, set by the download controls (6000 ms
        /// and up).
        /// </summary>
        public int TIMEOUTforFP = 6000;
        /// <summary>
        /// The download controls' cards (LorsaTia, ElvaNex), one per DoorCard entry in the
        /// same order; each is handed back through updateOK or updateFail once it is written.
        /// </summary>
        private SDKLibrary.NormalCard[] _cards;
        public delegate void updatestatusOK(SDKLibrary.NormalCard nCard);
        /// <summary>
        /// Raised on the worker thread, so a handler that touches a form has to marshal to the UI
        /// thread; the same holds for updateFail.
        /// </summary>
        public event updatestatusOK updateOK;
        public delegate void updatestatusFail(SDKLibrary.NormalCard nCard);
        public event updatestatusFail updateFail;
        /// <summary>
        /// Log event
        /// </summary>
        public event AppLogCallback onAppLog;
        

        /// <summary>
        /// Passes no SDKLibrary cards, so updateOK and updateFail are never raised for this run.
        /// </summary>
        public Rac2000Download(Rac2000Info rac2000) : this(rac2000, null)
        {
        }

        /// <summary>LorsaTia's download controls' controller settings.</summary>
        public Rac2000Download(LorsaTia.Rac2000Info info)
            : this(new Rac2000Info { DeviceType = info.DeviceType, DeviceName = info.DeviceName, IPCom = info.IPCom, PortBandrate = info.PortBandrate, DeviceID = info.DeviceID, AllDownload = info.AllDownload, DownloadTag = info.DownloadTag, DoorCard = Cards(info.DoorCard), TimeSec = info.TimeSec, Week = info.Week, Holiday = info.Holiday }, info.DoorCard)
        {
        }

        /// <summary>ElvaNex's download control's controller settings.</summary>
        public Rac2000Download(ElvaNex.Rac2000Info info)
            : this(new Rac2000Info { DeviceType = info.DeviceType, DeviceName = info.DeviceName, IPCom = info.IPCom, PortBandrate = info.PortBandrate, DeviceID = info.DeviceID, AllDownload = info.AllDownload, DownloadTag = info.DownloadTag, DoorCard = Cards(info.DoorCard), TimeSec = info.TimeSec, Week = info.Week, Holiday = info.Holiday }, info.DoorCard)
        {
        }

        /// <summary>
        /// Copies SDKLibrary cards field by field, keeping their order so index i still matches
        /// _cards[i] in Report; a null password becomes empty so later Length calls work.
        /// </summary>
        private static NormalCard[] Cards(SDKLibrary.NormalCard[] cards)
        {
            if (cards == null) return null;
            return Array.ConvertAll(cards, c => new NormalCard { CardID = c.CardID, Password = c.Password ?? "", status = c.status, timeIndex = c.timeIndex, DeleteOnly = c.DeleteOnly });
        }

        /// <summary>Hands a written card back: OK ("OK", or "DELOK" for a delete) or failed.</summary>
        private void Report(int iCard, bool bOK)
        {
            // Nothing is raised when there are no card objects or the index falls outside them.
            if (_cards == null || iCard < 0 || iCard >= _cards.Length) return;
            SDKLibrary.NormalCard nCard = _cards[iCard];
            nCard.DLStatus = bOK ? (nCard.DeleteOnly ? "DELOK" : "OK") : "Fail";
            if (bOK && updateOK != null) updateOK(nCard);
            if (!bOK && updateFail != null) updateFail(nCard);
        }

        /// <summary>
        /// Stores the settings and starts the worker at once, so handlers attached after the
        /// constructor returns can miss the first log lines and card updates.
        /// </summary>
        private Rac2000Download(Rac2000Info rac2000, SDKLibrary.NormalCard[] cards)
        {
            CardDownloadOK = false;
            
            _rac2000 = rac2000;
            _cards = cards;

            // Set before Start so the worker does not begin in a stopped state.
            bStarted = true;
            Progress = 0;

            thrDownload = new Thread(new ThreadStart(DownloadNow));
            thrDownload.Start();            
        }
        

        /// <summary>
        /// Clears bStarted first so a loop that checks it can return by itself, then aborts the
        /// thread; the abort runs whichever of DownloadNow's finally blocks the worker has entered,
        /// closing the channel and setting Progress to 100.
        /// </summary>
        public void stop()
        {
            bStarted = false;
            thrDownload.Abort();
            thrDownload = null;
        }

        /// <summary>
        /// Each step that fails logs and returns, which skips every later step; the outer finally
        /// logs the end and sets Progress to 100 in every case.
        /// </summary>
        private void DownloadNow()
        {
            AppendTxtLog(string.Format("{0} {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex","","STRING","STR_Rac2000Download_003")));
            Progress = 0;
            try
            {
                int errcode, iTimeout, i;
                // A tag shorter than four characters ends the run before the channel is opened;
                // the outer finally still reports 100.
                if (_rac2000.DownloadTag.Length < 4)
                {
                    return ;
                }
                racHandle = 0;
                errcode = -1;
                iTimeout = TIMEOUT;
                i = 0;
                // Up to three attempts, each failure logged with its attempt number.
                for (i = 0; i < TRYCOUNT; i++)
                {
                    errcode = TRAC2000DLL.OpenChannel(_rac2000.IPCom, _rac2000.PortBandrate, ref racHandle);
                    if (errcode == 0)
                    {
                        break;
                    }
                    AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_004"), errcode, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_005"), i));
                }
                // Progress moves to 5 even when all attempts failed.
                Progress = 5;//0.05                
                // This return comes before the inner try, so CloseChannel is not called for a
                // channel that never opened.
                if (errcode != 0)
                {
                    AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommLibrary.CommMsg.GetText("FenriDex","","STRING","STR_Rac2000Download_004"),errcode));
                    return ;
                }
                try
                {
                    // The time sections go whole to EEPROM at 2048 and again at 2560; a failure at
                    // either ends the run.
                    if (_rac2000.DownloadTag[0] == '1')
                    {
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.TimeSec, 2048, _rac2000.TimeSec.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}:{2}",DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_005"),errcode));
                            return ;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_007")));
                        }
                        Progress = 10;//0.1
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.TimeSec, 2560, _rac2000.TimeSec.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_006"), errcode));
                            return;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_007")));
                        }    
                    }

                    Progress = 15;//0.15
                    // The week table goes to 256 and 1152, with the same stop on failure.
                    if (_rac2000.DownloadTag[1] == '1')
                    {
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.Week, 256, _rac2000.Week.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_008"), errcode));
                            return;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_009")));
                        }
                        Progress = 20;//0.20
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.Week, 1152, _rac2000.Week.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_008"), errcode));
                            return;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_009")));
                        }
                    }

                    Progress = 25;//0.25
                    // The holiday table goes to 3072 and 3672, with the same stop on failure.
                    if (_rac2000.DownloadTag[2] == '1')
                    {
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.Holiday, 3072, _rac2000.Holiday.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_010"), errcode));
                            return;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 1 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_011")));
                        }
                        Progress = 30;//0.30
                        errcode = DownloadData(_rac2000.DeviceID, _rac2000.Holiday, 3672, _rac2000.Holiday.Length, racHandle, iTimeout, true);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_010"), errcode));
                            return;
                        }
                        else
                        {
                            AppendTxtLog(string.Format("{0} 2 {1}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_011")));
                        }
                    }

                    Progress = 35;//0.35
                    if (_rac2000.DownloadTag[3] == '1')
                    {
                        int count;
                        // Reads how many cards the device holds now; a failure ends the run before
                        // any card is touched.
                        errcode = GetCardCount(_rac2000.DeviceID, out count);
                        if (errcode != 0)
                        {
                            AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag,CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_011"), errcode));
                            return ;
                        }
                        // Clears the existing cards: zero bytes to the count, then count records
                        // of zeros into RAM at 3232, where the packed block is written later.
                        // Example: 300 cards on a RAC2000G-type device clear 2400 bytes, sent as
                        // ten chunks of 240.
                        if (_rac2000.AllDownload && count>0 )
                        {
                            // Two zero bytes, so the count at 86 becomes 0.
                            byte[] pCount = new byte[2];
                            errcode = DownloadData(_rac2000.DeviceID, pCount, 86, pCount.Length, racHandle, iTimeout, true);
                            if (errcode != 0)
                            {
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_013"), errcode));
                                return ;
                            }
                            byte[] EEData;
                            if (_rac2000.DeviceType.ToUpper().Equals("RAC2000G"))
                                EEData = new byte[count * CARDLENG];
                            else
                                EEData = new byte[count * CARDLENP];
                            errcode = DownloadData(_rac2000.DeviceID, EEData, 3232, EEData.Length, racHandle, iTimeout, false);
                            if (errcode != 0)
                            {
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_013"), errcode));
                                return ;
                            }
                            AppendTxtLog(string.Format("{0} {1}.", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_014")));
                        }

                        Progress = 40;//0.40
                        if (_rac2000.DoorCard != null)
                        {
                            // More than 50 cards with AllDownload go one at a time; any other list
                            // goes as one packed block.
                            if (_rac2000.DoorCard.Length > 50 && _rac2000.AllDownload)
                            {
                                string cardid = string.Empty;
                                // iCard follows the array index so Report finds the matching
                                // SDKLibrary card.
                                int iCard = -1;
                                foreach (NormalCard aCard in _rac2000.DoorCard)
                                {
                                    iCard++;
                                    if (!bStarted)
                                        return;
                                    // Integer division: 20 cards add 2 each (40 in all), while 56
                                    // or more cards add 0 each.
                                    Progress+=Convert.ToInt32(55 / _rac2000.DoorCard.Length);
                                    // Entries with an empty ID are skipped without a report.
                                    if (string.IsNullOrEmpty(aCard.CardID))
                                        continue;

                                    // A delete is sent only when the ID differs from the last one
                                    // kept, so consecutive entries with one ID are added again
                                    // without another delete. A failed delete ends the whole run.
                                    if (cardid != aCard.CardID)
                                    {
                                        errcode = DelCard(_rac2000.DeviceID, _rac2000.DeviceType, aCard);
                                        if (errcode != 0)
                                        {
                                            AppendTxtLog(string.Format("{0} {1}({2},{3},{4}) {5}:{6}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_015"), aCard.CardID, aCard.status, aCard.timeIndex, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_016"), errcode));
                                            Report(iCard, false);
                                            return;
                                        }
                                        // Delete-only entries are finished here and do not become
                                        // cardid.
                                        if (aCard.DeleteOnly)
                                        {
                                            Report(iCard, true);
                                            continue;
                                        }
                                        cardid = aCard.CardID;
                                    }
                                    // A failed add also ends the run, and the cards after it are
                                    // not reported.
                                    errcode = AddCard(_rac2000.DeviceID, _rac2000.DeviceType, aCard);
                                    if (errcode != 0)
                                    {
                                        AppendTxtLog(string.Format("{0} {1}({2},{3},{4}) {5}:{6}",DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_017"), aCard.CardID, aCard.status, aCard.timeIndex, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_016"), errcode));
                                        Report(iCard, false);
                                        return ;
                                    }
                                    Report(iCard, true);
                                }
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_018"), _rac2000.DoorCard.Length));
                            }
                            else
                            {
                                // Sized for every entry, though only cardcount records are sent.
                                byte[] cardData = null;
                                if (_rac2000.DeviceType.ToUpper() == "RAC-2000G")
                                    cardData = new byte[_rac2000.DoorCard.Length * CARDLENG];
                                else
                                    cardData = new byte[_rac2000.DoorCard.Length * CARDLENP];
                                
                                // Counts the records written; delete-only entries are skipped, so
                                // it can be below DoorCard.Length.
                                int cardcount = 0;
                                foreach (NormalCard aCard in _rac2000.DoorCard)
                                {
                                    if (!bStarted)
                                        return;
                                    Progress += Convert.ToInt32(55 / _rac2000.DoorCard.Length);
                                    if (aCard.DeleteOnly)
                                        continue;
                                    if (_rac2000.DeviceType.ToUpper() == "RAC-2000G")
                                    {
                                        // 8-byte record: ID packed two digits per byte into 5
                                        // bytes (ten digits, more are dropped), password into 2
                                        // bytes, then status. Example: ID '12345678' and password
                                        // '12' give 12 34 56 78 FF 12 FF and the status byte.
                                        Array.Copy(GetZipData(aCard.CardID, 5), 0, cardData, cardcount * CARDLENG, 5);//CardID 5 Byte
                                        Array.Copy(GetZipData(aCard.Password, 2), 0, cardData, cardcount * CARDLENG + 5, 2);//Password 2 Byte
                                        cardData[cardcount * CARDLENG + 7] = aCard.status;      //狀態 1 Byte
                                    }
                                    else        //raC-2000
                                    {
                                        // 16-byte record: ID characters and ':' as bytes, at most
                                        // 14, then the password packed into what is left of those
                                        // 14, then time index and status. Example: ID '12345678'
                                        // takes 9 bytes and leaves 5 for the password; an ID of 13
                                        // or more characters leaves no room for it.
                                        byte[] data = GetByteData(aCard.CardID + ":", 0);         //CardID
                                        Array.Copy(data, 0, cardData, cardcount * CARDLENP, data.Length > 14 ? 14 : data.Length);

                                        if (data.Length < 14)       //Password
                                            Array.Copy(GetZipData(aCard.Password, 14 - data.Length), 0, cardData, cardcount * CARDLENP + data.Length, 14 - data.Length);

                                        cardData[cardcount * CARDLENP + 14] = (byte)(aCard.timeIndex); //時段
                                        cardData[cardcount * CARDLENP + 15] = aCard.status;    //狀態
                                    }
                                    cardcount++;
                                }
                                // Sends only cardcount records to RAM at 3232 in one chunked
                                // write; on failure every entry is reported failed.
                                errcode = DownloadData(_rac2000.DeviceID, cardData, 3232, _rac2000.DeviceType.ToUpper() == "RAC-2000G" ? cardcount * CARDLENG : cardcount * CARDLENP, racHandle, iTimeout, false);
                                if (errcode != 0)
                                {
                                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_019"), errcode));
                                    for (int iCard = 0; iCard < _rac2000.DoorCard.Length; iCard++) Report(iCard, false);
                                    return;
                                }

                                // The new count goes to EEPROM only after the records are in;
                                // every entry, delete-only ones included, is then reported by that
                                // result.
                                errcode = SetCardCount(_rac2000.DeviceID, cardcount);
                                for (int iCard = 0; iCard < _rac2000.DoorCard.Length; iCard++) Report(iCard, errcode == 0);
                                if (errcode != 0)
                                {
                                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_019"), errcode));
                                    return ;
                                }
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_018"), cardcount));
                            }
                            CardDownloadOK = true;
                        }
                    }
                    Progress = 95;//0.95
                }
                finally
                {
                    // Runs on every exit once the channel is open, including failed steps.
                    TRAC2000DLL.CloseChannel(racHandle);
                }
            }
            finally
            {
                AppendTxtLog(string.Format("{0} {1}.", DeviceTag,CommLibrary.CommMsg.GetTextSTRINGS("STR_Rac2000Download_020"))); 
                Progress = 100;//1.00
            }

            
        }

        #region byte
        private byte[] GetByteData(string strData, int minLen)
        {
            // One byte per character, padded with 0xFF up to minLen; Convert.ToByte throws for a
            // character code above 255.
            byte[] cardData = new byte[strData.Length < minLen ? minLen : strData.Length];
            for (int i = 0; i < strData.Length; i++)
            {
                cardData[i] = Convert.ToByte(strData[i]);
            }
            for (int i = strData.Length; i < minLen; i++)
            {
                cardData[i] = 0xff;
            }
            return cardData;
        }
        /// <summary>
        /// 轉成nbytes
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="minLen"></param>
        /// <returns></returns>
        private byte[] GetZipData(string strData, int minLen)
        {
            // Bytes needed at two digits each, rounding up: 5 digits need 3.
            int len = strData.Length / 2 + ((strData.Length % 2 > 0) ? 1 : 0);
            byte[] cardData = new byte[len < minLen ? minLen : len];
            for (int i = 0; i < len; i++)
            {
                try
                {
                    // Each byte holds two decimal digits, the first in the high nibble; an odd
                    // last digit gets 0xF as its low nibble. Example: '123' gives 0x12, 0x3F.
                    if (i * 2 + 1 < strData.Length)
                        cardData[i] = Convert.ToByte(Convert.ToByte(strData[i * 2].ToString()) << 4 | Convert.ToByte(strData[i * 2 + 1].ToString()) & 0xf);
                    else
                        cardData[i] = Convert.ToByte(Convert.ToByte(strData[i * 2].ToString()) << 4 | 0xf);
                }
                catch
                {
                    // A non-digit character makes Convert.ToByte throw, and that byte becomes
                    // 0xFF.
                    cardData[i] = 0xff;     //無效值
                }

            }

            // Pads to minLen with 0xFF; a longer result is kept whole, and the callers copy only
            // minLen bytes of it.
            for (int i = len; i < minLen; i++)
            {
                cardData[i] = 0xff;
            }
            return cardData;
        }        
        #endregion

        #region function
        /// <param name="iNodeID"></param>
        /// <param name="cEEData"></param>
        /// <param name="iEEAddr"></param>
        /// <param name="iEELen"></param>
        /// <param name="bEE">true:EEPRom,false:RAM</param>
        /// <returns></returns>
        private int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
        {
            int ret = 0;
            // Splits the data into chunks of MAXBUFFER bytes. Example: 600 bytes go as 240, 240
            // and 120. With zero length nothing is sent and the result is 0.
            int n = iEELen / MAXBUFFER;
            if (iEELen % MAXBUFFER != 0)
                n++;

            byte[] indata;

            for (int i = 0; i < n; i++)
            {
                indata = new byte[MAXBUFFER];
                int outlen = iEELen > (i + 1) * MAXBUFFER ? MAXBUFFER : iEELen - i * MAXBUFFER;
                Array.Copy(cEEData, i * MAXBUFFER, indata, 0, outlen);

                // Each chunk gets up to three tries; the address advances only after a success, so
                // a retried chunk goes to the same place.
                for (int j = 0; j < TRYCOUNT; j++)
                {
                    if (bEE)
                        ret = TRAC2000DLL.SetEEData(iNodeID, indata, iEEAddr, outlen, hComm, iTimeout);
                    else
                        ret = TRAC2000DLL.SetRAMData(iNodeID, indata, iEEAddr, outlen, hComm, iTimeout);
                    if (ret == 0)
                    {
                        iEEAddr += outlen;
                        break;
                    }
                    AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}, {5}:{6}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_021"), ret, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), j, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_023"), i));
                    // A stop seen after a failed try returns -99 at once.
                    if (bStarted == false)
                        return -99;
                }
                // After three failures the last error code is returned and no later chunk is sent.
                if (ret != 0)
                    return ret;
            }
            return ret;
        }

        /// <summary>
        /// 增加卡號
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="aCard"></param>
        /// <returns></returns>
        private int AddCard(int iNodeID, string DeviceType, NormalCard aCard)
        {
            // Up to three tries, returning 0 at the first success or else the last error code.
            // RAC2000G-type devices use the Z-card call, which takes no time index.
            int ret = -1;
            for (int j = 0; j < TRYCOUNT; j++)
            {
                if (DeviceType.ToUpper().Equals("RAC2000G"))
                    ret = TRAC2000DLL.AddZCard(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, Convert.ToChar(aCard.status), racHandle, TIMEOUT);
                else
                    ret = TRAC2000DLL.AddCard(iNodeID, aCard.CardID, aCard.CardID.Length, aCard.Password, aCard.Password.Length, aCard.timeIndex, Convert.ToChar(aCard.status), racHandle, TIMEOUT);
                if (ret == 0)
                {
                    AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_017"), aCard.CardID, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), j));
                    return ret;
                }
                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_017"), CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_016"), ret, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), j));
            }
            return ret;
        }

        /// <summary>
        /// 刪除卡號
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="aCard"></param>
        /// <returns></returns>
        private int DelCard(int iNodeID, string DeviceType, NormalCard aCard)
        {
            // Same retry pattern as AddCard; RAC2000G-type devices use the Z-card delete.
            int ret = -1;
            for (int j = 0; j < TRYCOUNT; j++)
            {
                if (DeviceType.ToUpper().Equals("RAC2000G"))
                    ret = TRAC2000DLL.DelZCard(iNodeID, aCard.CardID, aCard.CardID.Length, racHandle, TIMEOUT);
                else
                    ret = TRAC2000DLL.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length, racHandle, TIMEOUT);
                if (ret == 0)
                {
                    AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_015"), aCard.CardID, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), j));
                    return ret;
                }
                AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_015"), CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_016"), ret, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), j));
            }
            return ret;
        }

        /// <summary>
        /// 取得卡數量
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <param name="icount"></param>
        /// <returns></returns>
        private int GetCardCount(int iNodeID, out int icount)
        {
            int ret = -1;
            int addr = 0;
            icount = 0;

            for (int i = 0; i < TRYCOUNT; i++)
            {
                byte[] buffer = new byte[10];
                // Two bytes, high byte first, read from 86, where SetCardCount writes: 0x01, 0x2C
                // gives 300. icount stays 0 if every try fails.
                ret = TRAC2000DLL.GetEEData(iNodeID, buffer, ref addr, 86, 2, racHandle, TIMEOUT);
                if (ret == 0)
                {
                    icount = buffer[0] * 256 + buffer[1];
                    return ret;
                }
                AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_024"), ret, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), i));
            }

            return ret;
        }

        /// <summary>
        /// 設定卡數量
        /// </summary>
        /// <param name="iNodeID"></param>
        /// <param name="icount"></param>
        /// <returns></returns>
        private int SetCardCount(int iNodeID, int icount)
        {
            int ret = -1;

            for (int i = 0; i < TRYCOUNT; i++)
            {
                byte[] buffer = new byte[10];
                // High byte first, matching GetCardCount: 300 gives 0x01, 0x2C. Convert.ToByte
                // throws for counts of 65536 or more.
                buffer[0] = Convert.ToByte(icount >> 8);
                buffer[1] = Convert.ToByte(icount & 0xff);
                ret = TRAC2000DLL.SetEEData(iNodeID, buffer, 86, 2, racHandle, TIMEOUT);
                if (ret == 0)
                {
                    return ret;
                }
                AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_025"), ret, CommLibrary.CommMsg.GetText("FenriDex", "", "STRING", "STR_Rac2000Download_022"), i));
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Appends one line to Logs\yyyyMMdd.log beside the program and passes the same line to
        /// onAppLog. Returns false if writing or the handler throws; the directory is created
        /// outside the try, so its errors reach the caller.
        /// </summary>
        private bool AppendTxtLog(string content)
        {
            string logDir = Application.StartupPath + "\\Logs";
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            string logpath = logDir + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            try
            {

                using (FileStream fs = new FileStream(logpath, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (StreamWriter fv_sw = new StreamWriter(fs))
                    {
                        // Month and day are padded to two digits: March 5 gives '03' and '05'.
                        string tempStr = "0" + DateTime.Now.Month.ToString();
                        tempStr = tempStr.Substring(tempStr.Length - 2, 2);
                        string tempDay = "0" + DateTime.Now.Day.ToString();
                        tempDay = tempDay.Substring(tempDay.Length - 2, 2);
                        string tempLogTime = DateTime.Now.Year.ToString() + "/" + tempStr + "/" + tempDay + DateTime.Now.ToString(" HH:mm:ss");
                        fv_sw.WriteLine(string.Format("{0},{1}", tempLogTime, content));
                    }
                }
                // Runs on the calling thread, which during a download is the worker.
                if (onAppLog != null)
                {
                    string tempStr = "0" + DateTime.Now.Month.ToString();
                    tempStr = tempStr.Substring(tempStr.Length - 2, 2);
                    string tempDay = "0" + DateTime.Now.Day.ToString();
                    tempDay = tempDay.Substring(tempDay.Length - 2, 2);
                    string tempLogTime = DateTime.Now.Year.ToString() + "/" + tempStr + "/" + tempDay + DateTime.Now.ToString(" HH:mm:ss");
                    onAppLog(string.Format("{0},{1}",tempLogTime,content));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
