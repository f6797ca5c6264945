/*
 * Runs one download job to a device on its own thread. The constructor starts DownloadNow, which
 * opens a channel through CHDE100DLL, sends the time, week and holiday tables and the card list as
 * chosen by the four flag characters of DownloadTag, and then closes the channel. Cards go out in
 * batches of up to ten, and each card is reported through updateOK or updateFail with its DLStatus
 * set. Log lines go to a daily file and to onAppLog. Progress and CardDownloadOK are volatile so
 * another thread can poll them, and stop clears bStarted before aborting the worker.
 */
using SDKLibrary.CommunicateTools;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommLibrary;
using System.Collections.Generic;

namespace LanmeLor
{
    public class Rac2000ELDownload
    {
        //迴圈通訊
        #region 自我通訊

        public delegate void updatestatusOK(NormalCardEL nCard);
        /// <summary>
        /// Raised on the download thread for a rejected card, with DLStatus set to "CardLen&gt;20",
        /// "Delete Fail" or "Add Fail".
        /// </summary>
        public delegate void updatestatusFail(NormalCardEL nCard);
        /// <summary>
        /// Receives each log line, already prefixed with its timestamp, right after the line has
        /// been written to the log file.
        /// </summary>
        public delegate void AppLogCallback(string loginfo);

        /// <summary>
        /// Device settings read by DownloadNow: address, port, node ID, DownloadTag flags, the
        /// tables and the card list.
        /// </summary>
        private Rac2000Info _rac2000;
        /// <summary>
        /// Channel handle filled by OpenChannel and passed to each later device call until
        /// CloseChannel.
        /// </summary>
        private UInt32 racHandle = 0;
        /// <summary>
        /// Timeout value passed to each device call.
        /// </summary>
        private const int TIMEOUT = 5000;
        /// <summary>
        /// Table chunk size; DownloadData's packet count is the table length divided by this,
        /// rounded up.
        /// </summary>
        private const int MAXBUFFER = 240;
        /// <summary>
        /// Number of attempts for opening the channel and for each device command before giving up.
        /// </summary>
        private const int TRYCOUNT = 3;
        private const int CARDLENG = 8;
        private const int CARDLENP = 16;
        /// <summary>
        /// Prefix for each log line, naming the device type, name, address, port and node ID.
        /// </summary>
        private string DeviceTag;
        /// <summary>
        /// Set true only after every DoorCard entry has been handled and the last batch accepted;
        /// volatile because the caller reads it from another thread.
        /// </summary>
        public volatile bool CardDownloadOK;

        /// <summary>
        /// Worker running DownloadNow; stop sets it to null.
        /// </summary>
        private Thread thrDownload;
        /// <summary>
        /// 動作狀態，背景執行緒可透過此於指定時間中斷
        /// </summary>
        private bool bStarted;
        /// <summary>
        /// 動作進度，可透過此取出目前執行的進度
        /// </summary>
        public volatile int Progress;

        /// <summary>
        /// 開始啓動更新工作
        /// </summary>
        /// <param name="rac2000">裝置的設定</param>
        public Rac2000ELDownload(Rac2000Info rac2000)
        {
            CardDownloadOK = false;
            _rac2000 = rac2000;
            DeviceTag = String.Format("{0} ({1},{2},{3}:{4},{5}) ", CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_001"), _rac2000.DeviceType, _rac2000.DeviceName,_rac2000.IPCom, _rac2000.PortBandrate, _rac2000.DeviceID);
            bStarted = true;                // 先將此設為 true
            Progress = 0;                   // 執行進度歸 0
            // The worker starts inside the constructor, so handlers attached afterwards can miss
            // the first log lines or even the whole run.
            thrDownload = new Thread(DownloadNow); // 建立一個執行緒，執行動作
            thrDownload.Start();            // 啓動執行緒
        }

        /// <summary>
        /// Checked at each log call, so a handler added late only sees lines written after it was
        /// added.
        /// </summary>
        public event AppLogCallback onAppLog;
        public event updatestatusOK updateOK;
        public event updatestatusFail updateFail;

        /// <summary>
        /// 停止工作。會透過停止後，工作全部停止
        /// </summary>
        public void stop()
        {
            bStarted = false;                // 會在下次工作檢查時停止工作
            this.AppendTxtLog(string.Format("{0} {1}.", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_002")));
            // Abort ends the worker even while it is blocked in a device call, and the worker's
            // finally blocks still close the channel and set Progress to 100. thrDownload is null
            // afterwards, so a second stop call throws a NullReferenceException.
            thrDownload.Abort();
            thrDownload = null;
        }

        /// <summary>
        /// 執行下位命令
        /// </summary>
        private void DownloadNow()
        {
            // Runs the whole job on the worker thread; any early return still passes through the
            // outer finally, which logs the end of the job.
            this.AppendTxtLog(String.Format("{0} {1}", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_003")));
            Progress = 0;
            try
            {
                // DownloadTag needs four flag characters, one per step: time table, week table,
                // holiday table and cards. A shorter tag ends the job before the channel is
                // opened.
                if (_rac2000.DownloadTag.Length < 4)
                    return;
                // 開啓網路通訊埠
                racHandle = 0;
                int iR = -1;
                Int32 iTimeout = TIMEOUT;
                // Up to three open attempts. Each failure is logged with its code and attempt
                // index, and the loop stops at the first zero result.
                for (int i = 0; i < TRYCOUNT; i++)
                {
                    iR = CHDE100DLL.OpenChannel(this._rac2000.IPCom, this._rac2000.PortBandrate, ref racHandle);    
                    if (iR == 0)
                    {
                        break;
                    }
                    this.AppendTxtLog(String.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_004"), iR, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_005"), i));
                }
                Progress = 5;
                // If every attempt failed, the job ends here without entering the inner try, so
                // CloseChannel is not called for a channel that never opened.
                if (iR != 0)
                {
                    this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_004"),iR));
                    return;
                }
                
                // From here the inner finally closes the channel on every exit path, including
                // early returns and an abort from stop.
                try
                {
                    //設定時間
                    if (_rac2000.DownloadTag[0] == '1')
                    {
                        XmlINI XmlIni_Rac2000ELDownload = new XmlINI();
                        // When the INI key is "Y", the raw time and week tables are logged in hex
                        // before the time table is sent; the default "N" skips this.
                        string debugTag = XmlIni_Rac2000ELDownload.GetKey("Debug_LanmeLor_Rac2000ELDownload", "N");
                        if(debugTag == "Y")
                        {
                            string hexStr = CommMsg.Bytes2HexStr(_rac2000.TimeSec);
                            AppendTxtLog(DateTime.Now.ToString("yyyy/MM/dd HH:mmss") + String.Format("-->{0} {1}:{2}", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_006"), hexStr));
                            hexStr = CommMsg.Bytes2HexStr(_rac2000.Week);
                            AppendTxtLog(String.Format(DateTime.Now.ToString("yyyy/MM/dd HH:mmss") + "-->{0} {1}:{2}", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_006"), hexStr));
                        }
                        // Sends the TimeSec table with start address 2379; a non-zero result skips
                        // all remaining steps.
                        iR = DownloadData(_rac2000.DeviceID, _rac2000.TimeSec, 2379, _rac2000.TimeSec.Length, racHandle, iTimeout, true);
                        if(iR != 0)
                        {
                            this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_006"),iR));
                            return;
                        }
                        this.AppendTxtLog(String.Format("{0} {1}",DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_007")));
                        Progress = 10;
                    }
                    // Progress moves to 15 even when the time step is skipped, so each step leaves
                    // a fixed value whether or not it ran.
                    Progress = 15;
                    if (_rac2000.DownloadTag[1] == '1')
                    {
                        // Week table with start address 601; a failure is handled the same way as
                        // for the time table.
                        iR = DownloadData(_rac2000.DeviceID, _rac2000.Week, 601, _rac2000.Week.Length, racHandle, iTimeout, true);
                        if (iR != 0)
                        {
                            this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_008"),iR));
                            return;
                        }
                        this.AppendTxtLog(string.Format("{0} {1}",DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_009")));
                        Progress = 20;
                    }
                    Progress = 25;
                    if (_rac2000.DownloadTag[2] == '1')
                    {
                        // Holiday table with start address 0.
                        iR = DownloadData(_rac2000.DeviceID, _rac2000.Holiday, 0, _rac2000.Holiday.Length, racHandle, iTimeout, true);
                        if (iR != 0)
                        {
                            this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_010"),iR));
                            return;
                        }
                        this.AppendTxtLog(string.Format("{0} {1}",DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_011")));
                        Progress = 30;
                    }
                    Progress = 35;
                    if (_rac2000.DownloadTag[3] == '1') {
                        // With AllDownload the device's cards are cleared once up front and the
                        // per-card delete below is skipped. A failed clear ends the job before any
                        // card is sent.
                        if (_rac2000.AllDownload)
                        {
                            iR = ClearAllCard(_rac2000.DeviceID);
                            if (iR != 0)
                            {
                                this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_012"),iR));
                                return;
                            }
                        }
                        Progress = 40;
                        if (_rac2000.DoorCard != null)
                        {
                            // strDel holds the ID last deleted, so consecutive entries with the
                            // same ID cause only one delete, and all of those entries are then
                            // added.
                            string strDel = String.Empty;
                            string strCardList = String.Empty;
                            int icardno = 0;
                            // aCard holds up to ten cards in 32-byte slots; ncardlist and
                            // strCardList track the same batch for reporting and logging.
                            int icardmax = 10;
                            byte[] aCard = new byte[icardmax * 32];
                            List<NormalCardEL> ncardlist = new List<NormalCardEL>();
                            foreach (NormalCardEL card in this._rac2000.DoorCard)
                            {
                                NormalCardEL wCard = card;
                                multiCard xCard;
                                xCard = default(multiCard);
                                if (!bStarted)   //檢查動作是否應該停止
                                    return;
                                // Integer division: with 20 cards each step adds 2, which moves
                                // Progress from 40 to 80. With more than 55 cards the step is 0,
                                // and Progress stays at 40 until the end.
                                Progress = Progress + Convert.ToInt32(55 / _rac2000.DoorCard.Length);  //更新進度
                                // An empty ID is reported as OK and skipped without any device
                                // call.
                                if (String.IsNullOrEmpty(card.CardID))
                                {
                                    wCard.DLStatus = "CardLen=0";
                                    updateOK?.Invoke(wCard);
                                    continue;
                                }
                                // IDs over 20 characters cannot fit the hex form below, so they
                                // are reported as failed and the loop goes on to the next card.
                                if (card.CardID.Length > 20)
                                {
                                    wCard.DLStatus = "CardLen>20";
                                    updateFail?.Invoke(wCard);
                                    continue;
                                }

                                // Without AllDownload, each new ID first goes through DelCard. A
                                // failed delete reports that card, logs the error and ends the
                                // job, so later cards are not sent.
                                if (!_rac2000.AllDownload)
                                {
                                    if (strDel != card.CardID)
                                    {
                                        iR = DelCard(_rac2000.DeviceID, _rac2000.DeviceType, card);
                                        if (iR != 0)
                                        {
                                            wCard.DLStatus = "Delete Fail";
                                            updateFail?.Invoke(wCard);
                                            this.AppendTxtLog(string.Format("{0} {1}({2},{3},{4}) {5}:{6}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_015"), card.CardID, card.Holiday, card.timeIndex,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016"),iR));
                                            return;
                                        }
                                        // A delete-only card is reported right away and is never
                                        // put into a batch or into ncardlist.
                                        if (card.DeleteOnly)
                                        {
                                            wCard.DLStatus = "DELOK";
                                            updateOK?.Invoke(wCard);
                                            continue;
                                        }
                                        // strDel is updated only after a successful delete of a
                                        // card that will also be added.
                                        strDel = card.CardID;
                                    }
                                }
                                // The card joins the current batch and is reported only once that
                                // batch has been sent.
                                ncardlist.Add(wCard);
                                strCardList += (card.CardID + ",");
                                xCard.iType = 0;
                                xCard.iType = card.iCardType;
                                xCard.cCardNo = new byte[12];
                                // IDs longer than 11 characters are stored as hex: a length byte
                                // (length + 128), then the ID padded with '0' to 20 digits, and
                                // the first 10 bytes are kept. For example, a 12-digit ID starts
                                // with 0x8C. IDs longer than 20 characters are skipped above.
                                if (card.CardID.Length > 11)
                                {
                                    int iCardNoLen = card.CardID.Length + 128;
                                    byte[] aCardNo = new Byte[8];
                                    String strZero = "00000000000000000000";
                                    aCardNo = clExchangeByteString.HexStrToBytes(iCardNoLen.ToString("X2") + card.CardID + strZero.Substring(0, 20 - card.CardID.Length));
                                    Array.Copy(aCardNo, 0, xCard.cCardNo, 0, 10);
                                }
                                else
                                {
                                    // IDs of up to 11 characters are copied as ASCII into the
                                    // 12-byte field, and the unused bytes stay zero.
                                    Array.Copy(System.Text.Encoding.ASCII.GetBytes(card.CardID), xCard.cCardNo, card.CardID.Length > 12 ? 12 : card.CardID.Length);
                                }
                                xCard.iHoliday = card.Holiday;
                                xCard.iTime = card.timeIndex;
                                xCard.cActiveFloor = new byte[8];
                                // The first 8 bytes of ElvAuth become the floor mask; ElvAuth
                                // needs at least 8 bytes or Array.Copy throws.
                                Array.Copy(card.ElvAuth, xCard.cActiveFloor, 8);
                                byte[] bCard = new byte[32];
                                // Marshals the struct into its byte layout, which is then copied
                                // into this card's 32-byte slot in aCard.
                                bCard = StructToBytes(xCard);
                                Array.Copy(bCard, 0, aCard, icardno * 32, bCard.Length);
                                icardno++;
                                // A full batch of ten is sent at once. On success each card in it
                                // is reported OK and the batch is reset; on failure each is
                                // reported "Add Fail" and the job ends.
                                if (icardno >= icardmax)
                                {
                                    iR = AddCard(_rac2000.DeviceID, _rac2000.DeviceType, aCard, icardno, strCardList);
                                    if (iR != 0)
                                    {
                                        foreach (NormalCardEL theCard in ncardlist)
                                        {
                                            NormalCardEL wtheCard = theCard;
                                            wtheCard.DLStatus = "Add Fail";
                                            updateFail?.Invoke(wtheCard);
                                        }
                                        this.AppendTxtLog(string.Format("{0} {1}({2},{3},{4}) {5}:{6}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_017"), strCardList, icardno, 0,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016"),iR));
                                        return;
                                    }
                                    foreach (NormalCardEL theCard in ncardlist)
                                    {
                                        NormalCardEL wtheCard = theCard;
                                        wtheCard.DLStatus = "OK";
                                        updateOK?.Invoke(wtheCard);
                                    }
                                    ncardlist.Clear();
                                    icardno = 0;
                                    strCardList = String.Empty;
                                }
                            }
                            // Sends the last partial batch, for example cards 21 to 23 of 23, with
                            // the same reporting as a full batch.
                            if (icardno != 0)
                            {
                                iR = AddCard(_rac2000.DeviceID, _rac2000.DeviceType, aCard, icardno, strCardList);
                                if (iR != 0)
                                {
                                    foreach (NormalCardEL theCard in ncardlist)
                                    {
                                        NormalCardEL wtheCard = theCard;
                                        wtheCard.DLStatus = "Add Fail";
                                        updateFail?.Invoke(wtheCard);
                                    }
                                    this.AppendTxtLog(string.Format("{0} {1}({2},{3},{4}) {5}:{6}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_017"), strCardList, icardno, 0, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016"),iR));
                                    return;
                                }
                                foreach (NormalCardEL theCard in ncardlist)
                                {
                                    NormalCardEL wtheCard = theCard;
                                    wtheCard.DLStatus = "OK";
                                    updateOK?.Invoke(wtheCard);
                                }
                                ncardlist.Clear();
                                icardno = 0;
                                strCardList = String.Empty;
                            }
                            // Logs the count of DoorCard entries, which includes skipped and
                            // delete-only entries.
                            this.AppendTxtLog(string.Format("{0} {1}:{2}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_018"),_rac2000.DoorCard.Length));
                            // Reached only when no card step returned early; a null DoorCard
                            // leaves this false.
                            CardDownloadOK = true;
                        }
                    }
                    // Skipped on any early return.
                    Progress = 95;
                }
                finally
                {
                    // 關閉網路通訊埠
                    CHDE100DLL.CloseChannel(racHandle);
                }
            }
            finally
            {
                // Runs after the inner finally has closed the channel, so the end-of-job line is
                // written last.
                this.AppendTxtLog(string.Format("{0} {1}.", DeviceTag, CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_020")));
                Progress = 100;
            }
        }
        /// <summary>
        /// Turns each character into one byte and pads with 0xFF up to minLen. For example, "AB"
        /// with minLen 4 gives 41 42 FF FF. A longer string keeps its full length, and a character
        /// above 255 makes Convert.ToByte throw.
        /// </summary>
        private byte[] GetByteData(string strData, int minLen)
        {
            byte[] bData = new byte[strData.Length < minLen ? minLen : strData.Length];
            for (int iI = 0; iI < strData.Length; iI++)
                bData[iI] = Convert.ToByte(strData[iI]);
            for (int iI = strData.Length; iI < minLen; iI++)
                bData[iI] = 0xff;
            return bData;
        }
        /// <summary>
        /// Packs decimal digits two per byte, high nibble first, then pads with 0xFF up to minLen.
        /// For "123" with minLen 3, iLen is 2: byte 0 is 0x12, byte 1 is 0x3F because an odd last
        /// digit gets 0xF as its low nibble, and byte 2 is padding 0xFF.
        /// </summary>
        private byte[] GetZipData(string strData, int minLen)
        {
            int iLen = strData.Length / 2;
            if (strData.Length % 2 > 0)
                iLen++;
            byte[] bData = new byte[iLen < minLen ? minLen : iLen];
            int iPos = 0;
            while (iPos < iLen)
            {
                try
                {
                    if (iPos * 2 + 1 < strData.Length)
                        bData[iPos] = Convert.ToByte((Convert.ToByte(strData[iPos * 2].ToString()) << 4) | (Convert.ToByte(strData[iPos * 2 + 1].ToString()) & 0x0f));
                    else
                        bData[iPos] = Convert.ToByte((Convert.ToByte(strData[iPos * 2].ToString()) << 4) | 0x0f);
                }
                catch
                {
                    // A pair that is not two digits makes Convert.ToByte throw, and that byte
                    // becomes 0xFF instead.
                    bData[iPos] = 0xff;
                }
                iPos++;
            }
            for (int iI = iLen; iI < minLen; iI++)
                bData[iI] = 0xff;
            return bData;
        }
        /// <summary>
        /// Computes the packet count as iEELen over 240, rounded up (500 bytes gives 3), and calls
        /// SetTableEL up to three times per packet. Returns the last call's code, 0 on success, or
        /// -99 when stop was requested during retries.
        /// </summary>
        private int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
        {
            int iR = -1;
            int iSendLen = 0;
            int iPack = iEELen / MAXBUFFER;
            if (iEELen % MAXBUFFER != 0)
                iPack++;
            for (int iI = 0; iI < iPack; iI++)
            {
                byte[] CData = new byte[244];
                int iLen = iEELen > (iI + 1) * MAXBUFFER ? MAXBUFFER : iEELen - iI * MAXBUFFER;
                Array.Copy(cEEData, iI * MAXBUFFER, CData, 4, iLen);
                CData[0] = Convert.ToByte((iEEAddr + (MAXBUFFER * (iI - 1) + iLen)) & 0xff);
                CData[1] = Convert.ToByte(((iEEAddr + (MAXBUFFER * (iI - 1) + iLen)) & 0xff00) >> 8);
                CData[2] = Convert.ToByte(iLen);
                CData[3] = 0x00;
                for (int iJ = 0; iJ < TRYCOUNT; iJ++)
                {
                    iR = CHDE100DLL.SetTableEL(iNodeID, iEEAddr, cEEData, iEELen, hComm, iTimeout);
                    if (iR == 0)
                    {
                        // Waits 300 ms after an accepted call before moving to the next packet.
                        System.Threading.Thread.Sleep(300);
                        break;
                    }
                    this.AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}, {5}:{6}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_021"), iR.ToString() + "-" + iSendLen.ToString(),CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_023"), iI));
                    // A stop request is checked only between failed attempts.
                    if (!bStarted)   //檢查動作是否應該停止
                        return -99;
                }
            }
            return iR;
        }
        /// <summary>
        /// Builds the device buffer from aCard: byte 0 is the card count, followed by a 23-byte
        /// record per card. Each record holds the type at +0, the card number at +1 to +12, the
        /// holiday at +13, the time index at +14 and the floor mask at +15 to +22, so ten cards
        /// give 231 bytes.
        /// </summary>
        private int AddCard(int iNodeID, string DeviceType, byte[] aCard, int iLength, string cardList)
        {
            int iR = -1;
            int iSendLen = 0;
            byte[] inbuf;

            inbuf = new byte[iLength * 23 + 1];
            inbuf[0] = Convert.ToByte(iLength);
            for (int iI = 0; iI < iLength; iI++)
            {
                // Reads card iI back from aCard at an offset of the marshalled struct size times
                // iI.
                multiCard xCard = (multiCard)TCommon.BytesToStuct(aCard, typeof(multiCard), Marshal.SizeOf(typeof(multiCard)) * iI);
                // Each one-byte value is written by formatting it as two hex digits and parsing
                // them back into a byte.
                Array.Copy(clExchangeByteString.HexStrToBytes(xCard.iType.ToString("X2")), 0, inbuf, iI * 23 + 1, 1);
                Array.Copy(xCard.cCardNo, 0, inbuf, iI * 23 + 2, 12);
                Array.Copy(clExchangeByteString.HexStrToBytes(xCard.iHoliday.ToString("X2")), 0, inbuf, iI * 23 + 14, 1);
                Array.Copy(clExchangeByteString.HexStrToBytes(xCard.iTime.ToString("X2")), 0, inbuf, iI * 23 + 15, 1);
                // CARDLENP is 16, which equals 1 + 15, the floor mask's offset inside a record.
                Array.Copy(xCard.cActiveFloor, 0, inbuf, iI * 23 + CARDLENP, 8);
            }
            // Up to three sends; the first success is logged and returned at once.
            for (int iJ = 0; iJ < TRYCOUNT; iJ++)
            {
                iR = CHDE100DLL.MultiAddCard(iNodeID, inbuf, inbuf.Length, racHandle, TIMEOUT);
                if (iR == 0)
                {
                    this.AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_017"), cardList + "(" + iLength.ToString() + ")",CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ));
                    return iR;
                }
                this.AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_017"), CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016"), iR.ToString() + "-" + iSendLen.ToString(),CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ));
            }
            return iR;
        }
        /// <summary>
        /// Deletes one card by its ID with up to three attempts, logging each failure. Returns 0 on
        /// success, otherwise the last error code.
        /// </summary>
        private int DelCard(int iNodeID, string DeviceType, NormalCardEL aCard)
        {
            int iR = -1;
            int iSendLen = 0;
            for (int iJ = 0; iJ < TRYCOUNT; iJ++)
            {
                iR = CHDE100DLL.SingleDeleteCard(iNodeID, aCard.CardID, racHandle, TIMEOUT);
                if (iR == 0 || ((iR == 1001 && iSendLen == 6)))
                {
                    this.AppendTxtLog(string.Format("{0} {1} {2} ,{3}:{4}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_015"), aCard.CardID,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ));
                    return 0;
                }
                this.AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_015"), CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_016"), iR.ToString() + "-" + iSendLen.ToString(),CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ));
            }
            return iR;
        }
        /// <summary>
        /// Clears all cards on the node with up to three attempts, logging each failure. Returns 0
        /// on success, otherwise the last error code.
        /// </summary>
        private int ClearAllCard(int iNodeID)
        {
            int iR = -1;
            int iSendLen = 0;
            for (int iJ = 0; iJ < TRYCOUNT; iJ++)
            {
                byte[] aCard = new byte[10];
                iR = CHDE100DLL.AllDeleteCard(iNodeID, racHandle, TIMEOUT);
                {
                     if (iR == 0)
                    {
                        return iR;
                    }
                    this.AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}",DeviceTag,CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_024"), iR.ToString() + "-" + iSendLen.ToString(),CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_022"), iJ));
                }
            }
            return iR;
        }

        /// <summary>
        /// Appends the line to Logs\yyyyMMdd.log under the program folder, one file per day, then
        /// passes the same line to onAppLog. Returns false if opening the file, writing or the
        /// handler throws.
        /// </summary>
        private bool AppendTxtLog(string content)
        {
            string logPath = Application.StartupPath + '\\' + "Logs";
            if (!Directory.Exists(logPath))
                Directory.CreateDirectory(logPath);
            string strFile = logPath + '\\' + DateTime.Now.ToString("yyyyMMdd") + ".log";
            try
            {
                // FileShare.Read lets other readers open the log while it is being written.
                FileStream obj = new FileStream(strFile, FileMode.Append, FileAccess.Write, FileShare.Read);
                StreamWriter stream = new StreamWriter(obj);
                try
                {
                    // Pads month and day to two digits by keeping the last two characters: month 3
                    // gives "03", and month 12 gives "012", then "12".
                    string tmpMonth = "0" + DateTime.Now.Month.ToString();
                    tmpMonth = tmpMonth.Substring(tmpMonth.Length - 2, 2);
                    string tmpDay = "0" + DateTime.Now.Day.ToString();
                    tmpDay = tmpDay.Substring(tmpDay.Length - 2, 2);
                    string tmpFileName = DateTime.Now.Year.ToString() + "/" + tmpMonth + "/" + tmpDay + DateTime.Now.ToString(" HH:mm:ss");
                    stream.WriteLine(String.Format("{0},{1}", tmpFileName, content));
                }
                finally
                {
                    stream.Close();
                    obj.Close();
                }
                // The handler gets the same kind of timestamped line, but the time is read again,
                // so it can differ from the file line by a second.
                if (onAppLog != null)
                {
                    string tmpMonth = "0" + DateTime.Now.Month.ToString();
                    tmpMonth = tmpMonth.Substring(tmpMonth.Length - 2, 2);
                    string tmpDay = "0" + DateTime.Now.Day.ToString();
                    tmpDay = tmpDay.Substring(tmpDay.Length - 2, 2);
                    string tmpFileName = DateTime.Now.Year.ToString() + "/" + tmpMonth + "/" + tmpDay + DateTime.Now.ToString(" HH:mm:ss");
                    onAppLog(String.Format("{0},{1}", tmpFileName, content));
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies a struct's marshalled layout into a new byte array through a temporary unmanaged
        /// buffer, which is freed before returning.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];

            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structObj, structPtr, false);
            Marshal.Copy(structPtr, bytes, 0, size);
            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }
        /// <summary>
        /// Reverse of StructToBytes, reading from offset 0; returns null when the array is shorter
        /// than the struct's marshalled size.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (size > bytes.Length)
            {
                return null;
            }

            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            object obj = Marshal.PtrToStructure(structPtr, type);
            Marshal.FreeHGlobal(structPtr);

            return obj;
        }

        #endregion
    }
}
