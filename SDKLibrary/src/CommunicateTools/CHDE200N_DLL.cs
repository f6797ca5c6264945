/*
 * Wraps the THDACS library calls for an HDE-200N controller as static methods that return the
 * library's integer status, where 0 means success. Each handle-based method logs in with the
 * shared NCU_Password, runs one operation only if the login returned 0, and then calls hsLogoutNCU
 * whatever status came back. Each address-based overload opens a channel, calls its handle-based
 * twin only if the open returned 0, and closes the channel afterwards. PollingEx turns one
 * received log entry into a fixed 72-byte ASCII record. The table and parameter methods send an
 * offset and a length as little-endian 16-bit values ahead of any data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using CommLibrary;

using NCU_HANDLE = System.UInt32;

namespace SDKLibrary.CommunicateTools
{
    #region CHDE200N_DLL
    /// <summary>
    /// TCP/IP 通訊函式庫 (HDACS.dll)
    /// HDE-200N
    /// </summary>
    public static class CHDE200N_DLL
    {
        #region Field Constant - 狀態碼/預設值

        /// <summary>開啟一個 TCP 連線。</summary>
        /// <returns>0=Success</returns>
        public static int OpenChannel(string inAddress, int inPort, ref UInt32 outHandle)
        {
            // The fixed 10000u sits where the other library calls pass a timeout, and the same
            // constant is used for every login and logout in this class. outHandle is filled by
            // this call and must be passed to the handle-based methods and finally to
            // CloseChannel.
            return THDACS.hsNCUOpenSocket(ref outHandle, inAddress, inPort, 10000u);
        }

        /// <summary>關閉該 TCP 連線。</summary>
        /// <returns>0=Success</returns>
        public static int CloseChannel(UInt32 inHandle)
        {
            int r = THDACS.hsNCUCloseSocket(inHandle);
            // Blocks the calling thread for 100 ms after the close; the status returned is the one
            // from before the pause.
            System.Threading.Thread.Sleep(100);
            return r;
        }
        #endregion Field Constant - 狀態碼/預設值

        #region System Status
        /// <summary>
        /// 從 NCU 內，取得一筆 Reader Polling 紀錄。
        /// </summary>
        /// <param name="inNodeID">連結的節點 (-1 or 255 = 無作用)</param>
        /// <param name="inPrevRecord">該點請求的數量上限</param>
        /// <param name="outBuffer">One record = 72 byte</param>
        /// <param name="outRecord">成功得的紀錄總數量</param>
        /// <returns>0=Success</returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, UInt32 inHandle, int inTimeout)
        {
            // p_OpResult, the date and time buffers, the note buffer and the two card values are
            // all filled by hsReceiveLog in one call; at most one log entry is read per call.
            Int32 p_OpResult = 0;
            Byte[] tmpDateBuf = new Byte[256];
            Byte[] tmpTimeBuf = new Byte[256];

            Int32 tmpNoteLen = 0;
            Byte[] tmpNoteBuf = new Byte[256];

            Int32 tmpCardDec = 0;
            Int32 tmpCardHex = 0;

            Int32 tmpReaderID = 0;

            Byte[] tmpSelectNode = new Byte[256];
            Array.Clear(tmpSelectNode, 0, tmpSelectNode.Length);

            // login to HD-ACS
            int iResult = THDACS.hsLoginNCU(inHandle, 3, NCU_Password, ref tmpReaderID, 10000u);
            // The receive is tried only after a successful login, and its status replaces the
            // login status, so iResult reports whichever step failed first.
            if (iResult == 0) iResult = THDACS.hsReceiveLog(inHandle, 3, ref p_OpResult, tmpDateBuf, tmpTimeBuf,
                ref tmpNoteLen, tmpNoteBuf, ref tmpCardDec, ref tmpCardHex, ref tmpReaderID, (UInt32)inTimeout);
            // Logout runs even when login or receive failed, and its own status is discarded.
            THDACS.hsLogoutNCU(inHandle, 0, ref tmpReaderID, 10000u);  // logout
            // The record count is 0 or 1, so the loop writes at most the first 72 bytes of
            // outBuffer; the caller must supply at least 72 bytes when a record comes back.
            int tmpRecordCount = (iResult != 0) ? 0 : 1;
            for (int i = 0; i < tmpRecordCount; i++)
            {
                // Time
                String tmpDate = DataConvert.ByteArrayToString(tmpDateBuf).Trim() + DataConvert.ByteArrayToString(tmpTimeBuf).Trim();
                // NULs become spaces and CR/LF are dropped. The parse format needs one space
                // between date and time and a trailing space, which a NUL at the end of the time
                // text supplies. Any mismatch is caught below and leaves the default DateTime.
                tmpDate = tmpDate.Replace("\0", " ").Replace("\r", "").Replace("\n", "");
                DateTime tmpDateTime = new DateTime();
                try
                {
                    // A failed parse leaves new DateTime() (year 1, January 1, midnight), and that
                    // value is still written into the record below.
                    tmpDateTime = DateTime.ParseExact(tmpDate, "yyyy/MM/dd HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch { tmpDateTime = new DateTime(); }
                
                // Note => UID
                string tmpNoteString = "";
                // j bounds the scan: the note is read only when tmpNoteLen is nonzero, and at most
                // 12 bytes are taken, stopping early at the first 0xff byte. NULs inside are
                // removed afterwards, so the text can be shorter than the bytes scanned.
                int j = 0;
                if (tmpNoteLen != 0)
                {
                    int tmpMaxLength = 12;
                    for (j = 0; j < tmpMaxLength && tmpNoteBuf[j] != 0xff; j++)
                        tmpNoteString += Convert.ToChar(tmpNoteBuf[j]);
                    tmpNoteString = tmpNoteString.Replace("\0", "");
                }

                // Zeroing this record's 72-byte slot NUL-pads every field shorter than its region.
                // The layout is: card at 0, date-time at 12, note at 32, reader value at 52, and a
                // two-character note length at 62.
                Array.Clear(outBuffer, i * 72, 72);

                // CardDec
                string tmpCardDes = (tmpNoteLen == 0) ? tmpCardHex.ToString("X8") : tmpCardDec.ToString("X");
                // With no note, the card text is tmpCardHex padded to 8 hex digits (0x1A2B gives
                // "00001A2B"). Otherwise it is tmpCardDec in hex without padding.
                byte[] tmpCardDesBuf = System.Text.Encoding.ASCII.GetBytes(tmpCardDes);
                Array.Copy(tmpCardDesBuf, 0, outBuffer, i * 72, tmpCardDesBuf.Length);

                // Date+Time = 20 bytes
                String tmpMonth = "0" + tmpDateTime.Month.ToString(); tmpMonth = tmpMonth.Substring(tmpMonth.Length - 2, 2);
                String tmpDay = "0" + tmpDateTime.Day.ToString(); tmpDay = tmpDay.Substring(tmpDay.Length - 2, 2);
                // Month and day are zero-padded by prefixing "0" and keeping the last two
                // characters (3 gives "03", and 11 gives "011" then "11"). The year is not padded,
                // so the default DateTime produces "1/01/01 00:00:00".
                String tmpDateTime_20 = tmpDateTime.Year.ToString() + "/" + tmpMonth + "/" + tmpDay + tmpDateTime.ToString(" HH:mm:ss");
                byte[] tmpDateTimeBuf = System.Text.Encoding.ASCII.GetBytes(tmpDateTime_20);
                // A four-digit year gives 19 characters, which fit the 20 bytes between offsets 12
                // and 32.
                Array.Copy(tmpDateTimeBuf, 0, outBuffer, i * 72 + 12, tmpDateTimeBuf.Length);

                // CardUID
                byte[] tmpNoteBuf2 = System.Text.Encoding.ASCII.GetBytes(tmpNoteString);
                // The note text is at most 12 bytes, which stays inside the 20 bytes between
                // offsets 32 and 52.
                Array.Copy(tmpNoteBuf2, 0, outBuffer, i * 72 + 32, tmpNoteBuf2.Length);

                // ReaderID
                string tmpReaderIDString = (0 <= p_OpResult && p_OpResult < 255) ? p_OpResult.ToString("D") : p_OpResult.ToString("X");
                // The log's p_OpResult is stored in the reader field: in decimal for 0 through
                // 254, and in hex otherwise. So 7 gives "7", 300 gives "12C" and -1 gives
                // "FFFFFFFF", the longest form at 8 characters.
                byte[] tmpReaderIDBuf = System.Text.Encoding.ASCII.GetBytes(tmpReaderIDString);
                Array.Copy(tmpReaderIDBuf, 0, outBuffer, i * 72 + 52, tmpReaderIDBuf.Length);

                // CardFormat = 2 bytes
                String tmpCardFormat = tmpNoteLen.ToString("X2");
                // The note length is written as two hex digits at offset 62, so 12 gives "0C". A
                // value of "00" marks a record whose card text came from tmpCardHex.
                byte[] tmpCardFormatBuf = System.Text.Encoding.ASCII.GetBytes(tmpCardFormat);
                Array.Copy(tmpCardFormatBuf, 0, outBuffer, i * 72 + 62, tmpCardFormatBuf.Length);
            }

            // outRecord is set even on failure, to 0, so callers can rely on it after any return.
            outRecord = tmpRecordCount;
            return (iResult);
        }

        /// <summary>
        /// 從 NCU 內，取得連接於其上的 Reader Polling 紀錄。
        /// </summary>
        /// <param name="inNodeID">連結的節點 (-1 or 255 = 無作用)</param>
        /// <param name="inPrevRecord">該點請求的數量上限</param>
        /// <param name="outBuffer">紀錄資料</param>
        /// <param name="outRecord">成功得的紀錄總數量</param>
        /// <returns>0=Success</returns>
        public static int PollingExEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, UInt32 inHandle, int inTimeout)
        {
            // Unlike PollingEx, login and logout here pass 1 as the second argument.
            // hsReceiveRecord writes straight into the caller's outBuffer and outRecord, with no
            // reformatting in this class.
            Int32 tmpCardNode = 0;
            // login to HD-ACS
            int iResult = THDACS.hsLoginNCU(inHandle, 1, NCU_Password, ref tmpCardNode, 10000u);
            if (iResult == 0) iResult = THDACS.hsReceiveRecord(inHandle, 1, outBuffer, ref outRecord, ref tmpCardNode, (UInt32)inTimeout);
            THDACS.hsLogoutNCU(inHandle, 1, ref tmpCardNode, 10000u);  // logout

            return (iResult);
        }

        /// <summary>
        /// 取得 NCU 的系統時間
        /// </summary>
        /// <param name="inNodeID">節點代碼</param>
        /// <param name="outDateTime">取得的節點時間</param>
        /// <returns>0=Success</returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, UInt32 inHandle, int inTimeout)
        {
            byte[] date = new byte[256];
            byte[] time = new byte[256];
            int nc = 0;

            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref nc, 10000u);
            if (r == 0)
            {
                // date and time receive the controller's text, and nc is reused as the node out
                // value for login, read and logout.
                r = THDACS.hsReadNCUDateTime(inHandle, date, time, ref nc, (uint)inTimeout);
                if (r == 0)
                {
                    String tmpDate = DataConvert.ByteArrayToString(date).Trim() + DataConvert.ByteArrayToString(time).Trim();
                    // After the NULs are removed, the two characters at index 10 are dropped, so
                    // the text must be a 10-character date followed by two separator characters
                    // before the time. If the rest does not match the format exactly, ParseExact
                    // throws a FormatException, which this method does not catch, unlike
                    // PollingEx.
                    tmpDate = tmpDate.Replace("\0", "").Remove(10,2);
                    outDateTime = DateTime.ParseExact(tmpDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            THDACS.hsLogoutNCU(inHandle, 0, ref nc, 10000u);
            return r;
        }

        /// <summary>
        /// 取得 NCU 的系統時間
        /// </summary>
        /// <param name="outDateTime">取得的節點時間</param>
        /// <returns>0=Success</returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = GetDateTime(inNodeID, ref outDateTime, inHandle, inTimeout);
            // CloseChannel runs even when the open failed, with whatever handle value the open
            // left. The status from closing is not returned; the same pattern appears in every
            // address-based overload below.
            CloseChannel(inHandle);
            return r;
        }

        /// <summary>
        /// 設定 NCU（節點）的時間
        /// </summary>
        /// <param name="inNodeID">節點代碼</param>
        /// <param name="inDateTime">欲設定的節點時間</param>
        /// <returns>0=Success</returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, UInt32 inHandle, int inTimeout)
        {
            string tmpDate = inDateTime.ToString("yyyyMMdd");
            // The weekday digit is appended after yyyyMMdd, with Monday as 1 and Sunday as 7 in
            // place of .NET's 0, so Saturday gives 6. The date string is always 9 characters.
            if (inDateTime.DayOfWeek == DayOfWeek.Sunday) tmpDate += "7";
            else tmpDate += ((int)inDateTime.DayOfWeek).ToString();

            // The time is sent as six 24-hour digits with no separators.
            string tmpTime = inDateTime.ToString("HHmmss");

            int nc = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref nc, 10000u);
            if (r == 0)
                r = THDACS.hsWriteNCUDateTime(inHandle, tmpDate, tmpTime, ref nc, (uint)inTimeout);
            THDACS.hsLogoutNCU(inHandle, 0, ref nc, 10000u);
            return r;
        }

        /// <summary>
        /// 設定 NCU（節點）的時間
        /// </summary>
        /// <param name="inNodeID">節點代碼</param>
        /// <param name="inDateTime">欲設定的節點時間</param>
        /// <returns>0=Success</returns>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = SetDateTime(inNodeID, inDateTime, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        public static int GetVersion(int inNodeID, ref String outVersion, UInt32 inHandle,  int inTimeout)
        {
            // inLength passes the 256-byte buffer size into hsGetNCUInfo and receives the returned
            // data length back through the same variable.
            Int32 inLength = 256;
            byte[] buf = new byte[inLength];

            int iLength = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref iLength, 10000u);
            if (r == 0)
            {
                r = THDACS.hsGetNCUInfo(inHandle, buf, ref inLength, ref iLength, (uint)inTimeout);
                if (r == 0)
                {
                    // With 16 or more bytes returned, the text uses bytes 1, 2, 4, 5 and 6. Byte 1
                    // is shown in decimal and the others as two hex digits, with "20" placed
                    // before byte 4. For example, byte 1 = 2 and byte 2 = 0x05 give a version part
                    // of "2.05".
                    if (inLength >= 16)
                        outVersion = String.Format("{0}.{1} , 20{2}/{3}/{4}",
                            (buf[1]).ToString(),
                            (buf[2]).ToString("X2"),
                            (buf[4]).ToString("X2"), (buf[5]).ToString("X2"), (buf[6]).ToString("X2"));
                    else outVersion = String.Format("Return Length of Version Data: {0}", inLength);
                }
            }
            THDACS.hsLogoutNCU(inHandle, 0, ref iLength, 10000u); // logout

            return r;
        }

        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref String outVersion, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = GetVersion(inNodeID, ref outVersion, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        public static int SetPollingID(int inNodeID, List<int> inPollingList, UInt32 inHandle, int inTimeout)
        {
            // A null or empty list returns -4004 without contacting the controller.
            if (inPollingList == null || inPollingList.Count <= 0) return -4004;
            int tmpReaders = 0;
            int tmpTotalReader = inPollingList.Count;
            // The layout is one count byte followed by one two-byte slot per accepted reader. Only
            // the first byte of each slot is set, and the second stays 0 from the clear.
            Byte[] tmpPollingList = new Byte[inPollingList.Count * 2 + 1];
            Array.Clear(tmpPollingList, 0, tmpPollingList.Length);
            for (int i = 0; i < tmpTotalReader; i++)
            {
                Int32 tmpNode = inPollingList[i];
                // Entries outside 0..31 are skipped, so fewer slots may be filled than the list
                // holds. For example, [3, 40, 5] gives a count of 2 and the bytes {2,3,0,5,0}, and
                // the unused last slot is not sent.
                if (tmpNode < 0 || 32 <= tmpNode) continue;
                Int32 k = tmpReaders * 2 + 1;
                tmpPollingList[k] = (Byte)tmpNode;
                tmpReaders = tmpReaders + 1;
            }
            tmpPollingList[0] = (Byte)tmpReaders;   // 設備的數量

            int nc = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref nc, 10000u);
            if (r == 0)
                r = THDACS.hsSetDeivePollingID(inHandle, tmpPollingList, tmpReaders * 2 + 1, ref nc, (uint)inTimeout);
            THDACS.hsLogoutNCU(inHandle, 0, ref nc, 10000u);
            return r;
        }

        public static int SetPollingID(string inAddress, int inPort, int inNodeID, List<int> inPollingList, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = SetPollingID(inNodeID, inPollingList, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        public static int Init(int inNodeID, int inMode, UInt32 inHandle, int inTimeout)
        {
            int tmpCardNode = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref tmpCardNode, 10000u);
            if (r == 0)
                r = THDACS.hsInitialNCU(inHandle, (Byte)inMode, ref tmpCardNode, (uint)inTimeout);

            THDACS.hsLogoutNCU(inHandle, 0, ref tmpCardNode, 10000u);
            return r;
        }

        public static int Init(string inAddress, int inPort, int inNodeID, int inMode, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = Init(inNodeID, inMode, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        /// <summary>
        /// 寫入數值(單一)到 NCU Table
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">table 偏址</param>
        /// <param name="inBuffer">參數數值</param>
        /// <param name="inBufSize">參數大小</param>
        /// <returns>0=Success</returns>
        public static int SetTable(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {
            // Returns -4004 without contacting the controller if the buffer is null or empty, the
            // size is not positive, or the size exceeds the buffer length.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize) return -4004;
            byte[] tmpSendBuf = new byte[inBufSize + 4];
            // The header is offset low, offset high, size low, size high, so only the lower 16
            // bits of each are sent. For example, offset 0x0123 and size 4 give 23 01 04 00,
            // followed by the 4 data bytes.
            tmpSendBuf[0] = (byte)((inOffset & 0xff) >> 0);
            tmpSendBuf[1] = (byte)((inOffset & 0xff00) >> 8);
            tmpSendBuf[2] = (byte)((inBufSize & 0xff) >> 0);
            tmpSendBuf[3] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tmpSendBuf, 4, inBufSize);

            // The 128-byte reply buffer and its length are handed to the library, but only the
            // status is returned to the caller.
            int tmpLength = 128;
            byte[] tmpRecieveBuf = new byte[tmpLength];
            Array.Clear(tmpRecieveBuf, 0, tmpRecieveBuf.Length);
            int tmpCardNode = 0;
            
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref tmpCardNode, 10000u);
            if (r == 0)
                r = THDACS.hsNCUSet(inHandle, 521, tmpSendBuf, tmpSendBuf.Length, tmpRecieveBuf, ref tmpLength, ref tmpCardNode, (uint)inTimeout);

            THDACS.hsLogoutNCU(inHandle, 0, ref tmpCardNode, 10000u);
            return r;
        }

        /// <summary>
        /// 寫入數值(單一)到 NCU Table
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">table 偏址</param>
        /// <param name="inBuffer">參數數值</param>
        /// <param name="inBufSize">參數大小</param>
        /// <returns>0=Success</returns>
        public static int SetTable(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = SetTable(inNodeID, inOffset, inBuffer, inBufSize, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        /// <summary>
        /// 從 NCU table 內讀出數值(單一)
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">table 偏址</param>
        /// <param name="outBuffer">參數數值</param>
        /// <param name="ioLength">參數大小</param>
        /// <returns>0=Success</returns>
        public static int GetTable(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, UInt32 inHandle, int inTimeout)
        {
            // Returns -4005 without contacting the controller if outBuffer is null or empty or the
            // requested length is not positive.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0) return -4005;
            byte[] tmpSendBuf = new byte[4];
            tmpSendBuf[0] = (byte)((inOffset & 0xff) >> 0);
            tmpSendBuf[1] = (byte)((inOffset & 0xff00) >> 8);
            // The requested byte count goes in the length field of the four-byte header, and no
            // data follows it.
            tmpSendBuf[2] = (byte)((ioLength & 0xff) >> 0);
            tmpSendBuf[3] = (byte)((ioLength & 0xff00) >> 8);

            // inLength enters as the 1024-byte reply capacity and comes back as the reply length.
            int inLength = 1024;
            byte[] tmpRecieveBuf = new byte[inLength];
            Array.Clear(tmpRecieveBuf, 0, tmpRecieveBuf.Length);
            int tmpCardNode = 0;

            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref tmpCardNode, 10000u);
            if (r == 0)
            {
                r = THDACS.hsNCUSet(inHandle, 522, tmpSendBuf, tmpSendBuf.Length, tmpRecieveBuf, ref inLength, ref tmpCardNode, (uint)inTimeout);
                if (r == 0)
                {
                    // The data starts after a 12-byte prefix in the reply. ioLength shrinks to
                    // what the reply holds beyond that prefix, so a 20-byte reply with ioLength 16
                    // copies 8 bytes and returns ioLength 8. outBuffer must hold ioLength bytes,
                    // or Array.Copy throws.
                    ioLength = (inLength - 12 < ioLength) ? inLength - 12 : ioLength;
                    Array.Copy(tmpRecieveBuf, 12, outBuffer, 0, ioLength);
                }
            }
            THDACS.hsLogoutNCU(inHandle, 0, ref tmpCardNode, 10000u);
            return r;
        }

        /// <summary>
        /// 從 NCU table 內讀出數值(單一)
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">table 偏址</param>
        /// <param name="outBuffer">參數數值</param>
        /// <param name="ioLength">參數大小</param>
        /// <returns>0=Success</returns>
        public static int GetTable(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = GetTable(inNodeID, inOffset, outBuffer, ref ioLength, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        /// <summary>
        /// 寫入數值(單一)到 NCU 參數裡
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">參數偏址</param>
        /// <param name="inBuffer">參數數值</param>
        /// <param name="inBufSize">參數大小</param>
        /// <returns>0=Success</returns>
        public static int SetParameter(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {
            // Applies the same argument checks and -4004 result as SetTable.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize) return -4004;
            byte[] tmpSendBuf = new byte[inBufSize + 4];
            tmpSendBuf[0] = (byte)((inOffset & 0xff) >> 0);
            tmpSendBuf[1] = (byte)((inOffset & 0xff00) >> 8);
            tmpSendBuf[2] = (byte)((inBufSize & 0xff) >> 0);
            tmpSendBuf[3] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tmpSendBuf, 4, inBufSize);

            int tmpLength = 128;
            byte[] tmpRecieveBuf = new byte[tmpLength];
            Array.Clear(tmpRecieveBuf, 0, tmpRecieveBuf.Length);
            int iLength = 0;

            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref iLength, 10000u);
            if (r == 0)
                r = THDACS.hsNCUSet(inHandle, 523, tmpSendBuf, tmpSendBuf.Length, tmpRecieveBuf, ref tmpLength, ref iLength, (uint)inTimeout);

            THDACS.hsLogoutNCU(inHandle, 0, ref iLength, 10000u);
            return r;
        }

        /// <summary>
        /// 寫入數值(單一)到 NCU 參數裡
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">參數偏址</param>
        /// <param name="inBuffer">參數數值</param>
        /// <param name="inBufSize">參數大小</param>
        /// <returns>0=Success</returns>
        public static int SetParameter(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = SetParameter(inNodeID, inOffset, inBuffer, inBufSize, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        /// <summary>
        /// 從 NCU 參數內讀出數值(單一)
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">參數偏址</param>
        /// <param name="outBuffer">參數數值</param>
        /// <param name="ioLength">參數大小</param>
        /// <returns>0=Success</returns>
        public static int GetParameter(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, UInt32 inHandle, int inTimeout)
        {
            // Applies the same checks and -4005 result as GetTable.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0) return -4005;
            byte[] tmpSendBuf = new byte[4];
            tmpSendBuf[0] = (byte)((inOffset & 0xff) >> 0);
            tmpSendBuf[1] = (byte)((inOffset & 0xff00) >> 8);
            tmpSendBuf[2] = (byte)((ioLength & 0xff) >> 0);
            tmpSendBuf[3] = (byte)((ioLength & 0xff00) >> 8);

            int inLength = 1024;
            byte[] tmpRecieveBuf = new byte[inLength];
            Array.Clear(tmpRecieveBuf, 0, tmpRecieveBuf.Length);
            int iLength = 0;

            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref iLength, 10000u);
            if (r == 0)
            {
                // This is the same four-byte request as GetTable, sent with code 524. Its reply is
                // trimmed by the same 12-byte prefix rule below.
                r = THDACS.hsNCUSet(inHandle, 524, tmpSendBuf, tmpSendBuf.Length, tmpRecieveBuf, ref inLength, ref iLength, (uint)inTimeout);
                if (r == 0)
                {
                    ioLength = (inLength - 12 < ioLength) ? inLength - 12 : ioLength;
                    Array.Copy(tmpRecieveBuf, 12, outBuffer, 0, ioLength);
                }
            }
            THDACS.hsLogoutNCU(inHandle, 0, ref iLength, 10000u);
            return r;
        }

        /// <summary>
        /// 從 NCU 參數內讀出數值(單一)
        /// </summary>
        /// <param name="inNodeID">目標設備</param>
        /// <param name="inOffset">參數偏址</param>
        /// <param name="outBuffer">參數數值</param>
        /// <param name="ioLength">參數大小</param>
        /// <returns>0=Success</returns>
        public static int GetParameter(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = GetParameter(inNodeID, inOffset, outBuffer, ref ioLength, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        public static int SetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {
            int tmpCardNode = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref tmpCardNode, 10000u);
            if (r == 0)
                r = THDACS.hsWriteDevice(inHandle, inReaderID, inTimeout / 2, inTable, inBuffer, inBufSize, ref tmpCardNode, (uint)inTimeout);

            THDACS.hsLogoutNCU(inHandle, 0, ref tmpCardNode, 10000u);
            return r;
        }

        public static int SetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = SetSlaveDevice(inNodeID, inReaderID, inTable, inBuffer, inBufSize, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }

        public static int GetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] outBuffer, ref int ioLength, UInt32 inHandle, int inTimeout)
        {
            int tmpCardNode = 0;
            int r = THDACS.hsLoginNCU(inHandle, 0, NCU_Password, ref tmpCardNode, 10000u);
            if (r == 0)
                r = THDACS.hsReadDevice(inHandle, inReaderID, inTimeout / 2, inTable, outBuffer, ref ioLength, ref tmpCardNode, (uint)inTimeout);
            THDACS.hsLogoutNCU(inHandle, 0, ref tmpCardNode, 10000u);
            return r;
        }

        public static int GetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int r = 0;
            uint inHandle = 0;
            r = OpenChannel(inAddress, inPort, ref inHandle);
            if (r == 0) r = GetSlaveDevice(inNodeID, inReaderID, inTable, outBuffer, ref ioLength, inHandle, inTimeout);
            CloseChannel(inHandle);
            return r;
        }
        #endregion System System Status

        #region Field NCU
        /// <summary>設置 ACS 的訪問密碼。</summary>
        public static String NCU_Password = String.Empty;
        /// <summary>此 dll 可接受的設備類型</summary>
        public readonly static String[] DEVICE_TYPE_LIST = new String[] { "HDE-200N" };
        #endregion Field NCU

        #region NCU Function
        public static bool IsAllowDevice(String inDeviceType)
        {
            Boolean rIsAllow = false;
            // Scans from the last entry and stops at the first exact, case-sensitive match. Null
            // or any other text gives false.
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i && !rIsAllow; i--)
                rIsAllow = inDeviceType == DEVICE_TYPE_LIST[i];
            return rIsAllow;
        }
        #endregion NCU Function
    }
    #endregion CHDE200N_DLL
}
