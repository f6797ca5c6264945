/*
 * Wraps one family of card-reader devices behind static calls that return integer result codes,
 * where 0 means success and negative values are errors. Channels are opened and closed through
 * CRAC2400DLL, and the handle it issues is the shared key. Each handle-based method uses that
 * handle to look up the communicator, wraps it in a fresh CDeviceRAC340 with the caller's timeout,
 * and runs one Do* command. A false result from the command becomes the device's error code. Each
 * address-based overload opens a channel, runs the handle-based version, then closes the channel
 * again. The file also holds model-name tables for version strings and a helper that builds an SQL
 * IN clause over supported model names.
 */
using System;
using System.Linq;
using System.Text;

namespace SDKLibrary.CommunicateTools
{
    public static class CRAC340DLL
    {
        #region Constant

        /// <summary>
        /// 設備列表(英)
        /// </summary>
        public static readonly string[] DEVICE_LIST_EN = new string[]
        {
            "RAC-340PM", "RAC-340PE", "RAC-520PM", "RAC-520PE", "Undefined","SHR-100", "RAC-920PM", "RAC-920PE", "RAC-820PM", "RAC-820PE", 
            "RAC-930PM", "RAC-930PE", "RAC-920BM", "RAC-930BM", "RAC-A10PM", "RAC-A10PE", "RAC-A20PM", "RAC-A20PE", "RAC-920PM-W","RAC-930PM-W"
        };
        /// <summary>
        /// 設備列表(中)
        /// </summary>
        public static readonly string[] DEVICE_LIST_CH = new string[]
        {
            "RAC-340PM", "RAC-340PE", "RAC-520PM", "RAC-520PE", "Undefined","SHR-100", "RAC-920PM", "RAC-920PE", "RAC-820PM", "RAC-820PE", 
            "RAC-930PM", "RAC-930PE", "RAC-920BM", "RAC-930BM", "RAC-A10PM", "RAC-A10PE", "RAC-A20PM", "RAC-A20PE", "RAC-920PM-W","RAC-930PM-W"
        };
        /// <summary>
        /// 設備型號列表字串
        /// </summary>
        public static readonly string DEVICE_TYPE_LIST = "'RAC-340PE','RAC-340PM','RAC-520PE','RAC-520PM','RAC-820PE','RAC-820PM','RAC-920PE','RAC-920PM','SHR-100','RAC-930PE','RAC-930PM','RAC-920BM','RAC-510PE','RAC-510PM','RAC-530PE','RAC-530PM','RAC-550PM','RAC-A20PM','RAC-A10PM','HAC-510PE','HAC-510PM','HAC-512PE','HAC-512PM'";

        #endregion

        #region Common

        /// <summary>
        /// 開啟 Channel 取得 Channel Handle
        /// </summary>        
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">連線Port</param>
        /// <param name="outHandle">Channel Handle</param>
        /// <returns>執行結果</returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            // The handle written to outHandle is what GetDeviceObjectByHandle later resolves
            // through CRAC2400DLL.GetCommunicateTool_ByHandle, so handles from here work with
            // every handle-based method in this class.
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// 關閉開啟過的 Channel
        /// </summary>
        /// <param name="inHandle">Channel Handle</param>
        /// <returns>執行結果</returns>
        public static int CloseChannel(uint inHandle)
        {
            // The returned code is passed through unchanged; the address-based overloads below
            // ignore it.
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        #endregion

        #region Device Common Function

        /// <summary>
        /// 取得設備記錄
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inPrevRecord">前次取得的記錄數</param>
        /// <param name="outBuffer">回傳資料</param>
        /// <param name="outRecord">記錄數</param>
        /// <param name="outBuffSize">回傳資料大小</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, ref int outBuffSize, uint inHandle, int inTimeout)
        {
            // This overload has no null check of its own. The device, null included when the
            // handle is unknown, goes as returned to CRAC2400DLL.Polling, which produces the
            // result.
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.Polling(device, inPrevRecord, outBuffer, ref outRecord, ref outBuffSize);
        }

        /// <summary>
        /// 取得設備記錄，並以每筆72 Bytes的文字格式回傳
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inPrevRecord">前次取得的記錄數</param>
        /// <param name="outBuffer">回傳資料</param>
        /// <param name="outRecord">記錄數</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            // -1004 means no communicator is registered for the handle; the other handle-based
            // methods use the same code for this case.
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            // Raw reply buffer. Byte 0 is the record count and length-prefixed records follow it;
            // every index below is checked against these 256 bytes.
            byte[] abytBuffer = new byte[256];
            Array.Clear(abytBuffer, 0, abytBuffer.Length);
            int outLen = 0;
            int errorCode = 0;
            // On failure the device's own error code is returned as is, and outBuffer and
            // outRecord stay untouched.
            bool bRtn = device.DoPolling(inPrevRecord, abytBuffer, ref outLen, ref errorCode);
            if (bRtn == false) return errorCode;

            int recordCount = abytBuffer[0];
            int pos = 1;
            for (int i = 0; i < recordCount; i++)
            {
                // Each converted record takes a 72-byte slot at i * 72, so n records need n * 72
                // bytes; for example, 3 records need 216. A null or shorter buffer returns -4005,
                // and slots already filled for earlier records stay written.
                if (outBuffer == null || i * 72 + 72 > outBuffer.Length) return -4005;
                // -1103 means the reply ended before the record count was reached.
                if (pos >= abytBuffer.Length) return -1103;

                // This length byte counts only the record body that follows it, not itself.
                int recLen = abytBuffer[pos];
                pos++;

                // Eight is the fixed part of a record: two header bytes plus six time bytes.
                // Shorter records, or records that would run past the 256-byte buffer, give -1103.
                if (recLen < 8 || pos + recLen > abytBuffer.Length) return -1103;

                int idx = 0;
                // The card number length is the high nibble of the first header byte, so it is 0
                // to 15.
                int cardLen = (abytBuffer[pos + idx] & 0xF0) >> 4;
                idx++;
                // The function code is the low nibble of the second header byte, 0 to 15; the high
                // nibble is dropped.
                int funcCode = abytBuffer[pos + idx] & 0x0F;
                idx++;

                int timePos = pos + idx;
                // Bytes 2 to 7 of the record body are the timestamp, decoded by
                // ADraromexBase.GetTimeFrom6Bytes.
                DateTime recTime = ADraromexBase.GetTimeFrom6Bytes(abytBuffer[timePos], abytBuffer[timePos + 1], abytBuffer[timePos + 2], abytBuffer[timePos + 3], abytBuffer[timePos + 4], abytBuffer[timePos + 5]);
                idx += 6;

                // The nibble length is capped to the bytes left after the 8 fixed bytes. For
                // example, recLen 12 with a nibble of 10 leaves 4 card bytes.
                cardLen = (recLen - idx < cardLen) ? recLen - idx : cardLen;
                int cardPos = pos + idx;
                StringBuilder cardNo = new StringBuilder();
                // Each card byte is turned straight into a char, with no decoding.
                for (int k = 0; k < cardLen; k++)
                    cardNo.Append(Convert.ToChar(abytBuffer[cardPos + k]));

                // Moves past the whole body, so any bytes after the card number are skipped.
                pos += recLen;

                int recOffset = i * 72;
                // Clears the slot so the gaps between fields and the unused tail are zero bytes.
                Array.Clear(outBuffer, recOffset, 72);

                // Text such as "2024/03/05 14:07:09" is 19 characters at slot offset 12, so it
                // ends before the card field at 32. The year is not padded, and in the time part
                // ':' is the current culture's time separator.
                string dateText = string.Format("{0}/{1}/{2}{3}", recTime.Year.ToString(), recTime.Month.ToString("00"), recTime.Day.ToString("00"), recTime.ToString(" HH:mm:ss"));
                byte[] dateBytes = Encoding.ASCII.GetBytes(dateText);
                Array.Copy(dateBytes, 0, outBuffer, recOffset + 12, dateBytes.Length);

                byte[] cardBytes = Encoding.ASCII.GetBytes(cardNo.ToString());
                // The card number, at most 15 characters, sits at slot offset 32, and the node ID
                // in decimal at offset 52.
                Array.Copy(cardBytes, 0, outBuffer, recOffset + 32, cardBytes.Length);

                byte[] nodeBytes = Encoding.ASCII.GetBytes(inNodeID.ToString("D"));
                Array.Copy(nodeBytes, 0, outBuffer, recOffset + 52, nodeBytes.Length);

                byte[] funcBytes = Encoding.ASCII.GetBytes(funcCode.ToString("X2"));
                // The function code is written as two hex digits at slot offset 62; for example,
                // 10 becomes "0A".
                Array.Copy(funcBytes, 0, outBuffer, recOffset + 62, funcBytes.Length);
            }

            // outRecord is set only after every record converts. Any early return leaves it as the
            // caller passed it.
            outRecord = abytBuffer[0];
            return 0;
        }

        /// <summary>
        /// 取得設備的日期與時間
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outDateTime">日期與時間</param>
        /// <returns>執行結果</returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // As in Polling, the device goes on without a null check, and CRAC2400DLL.GetDateTime
            // decides the result.
            return CRAC2400DLL.GetDateTime(device, ref outDateTime);
        }

        /// <summary>
        /// 取得設備的日期與時間
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outDateTime">日期與時間</param>
        /// <returns>執行結果</returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            // The handle starts at 0, and the operation runs only if the open returned 0.
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                iRtnCode = GetDateTime(inNodeID, ref outDateTime, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            // Close runs whether or not the open succeeded, and its result is discarded. The
            // method returns the open's error or the operation's result.
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }

        /// <summary>
        /// 設定設備時間
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inDateTime">欲設定的時間</param>        
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            int errorCode = 0;
            // The command's result alone decides the return: false passes the device error code
            // through, true gives 0.
            bool bRtn = device.DoSetDateTime(inDateTime, ref errorCode);
            if (bRtn == false) return errorCode;

            return 0;
        }

        /// <summary>
        /// 設定設備時間
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inDateTime">欲設定的時間</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            // Same open, run, close pattern as the address-based GetDateTime.
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                iRtnCode = SetDateTime(inNodeID, inDateTime, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }

        /// <summary>
        /// 讀取設備Seep Rom內設備參數
        /// </summary>
        /// <remarks>
        /// Max 2048 Bytes
        /// </remarks>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="inOffset">欲讀取的開始位置</param>
        /// <param name="outBuffer">回傳資料</param>
        /// <param name="ioLength">欲讀取的Byte數量</param>
        /// <returns>執行結果</returns>
        public static int ReadParameterSeep(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            // -4005 is returned before any device contact when there is nowhere to copy to or
            // nothing is asked for.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
                return -4005;

            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            // TotalCnt is the requested byte count, arrayLen caps how much can be stored, and
            // ioLength is reused as the running count of bytes copied.
            int TotalCnt = ioLength;
            int arrayLen = outBuffer.Length;
            int offset = inOffset;
            int endOfseet = inOffset + TotalCnt;
            ioLength = 0;

            int page = 0;
            int iRtnCode = 0;
            // The loop stops on an error, once the requested range is read, once outBuffer is
            // full, or after 128 requests. With at most 64 bytes per request, that is 8192 bytes.
            while (iRtnCode == 0 && offset < endOfseet && ioLength < arrayLen && page < 128)
            {
                int toff = offset - inOffset;
                // Requests are at most 64 bytes each. For example, inOffset 100 with 150 requested
                // reads 64 at 100, 64 at 164 and 22 at 228.
                int len = (TotalCnt - toff > 64) ? 64 : TotalCnt - toff;
                // Request layout: 0x01, the length, then the ROM offset as a 16-bit little-endian
                // value. Offset bits above 16 are dropped.
                byte[] buffer = new byte[4] { 0x01, (byte)len, (byte)(offset & 0xFF), (byte)((offset & 0xFF00) >> 8) };
                int revLen = 0;
                byte[] rev = new byte[68];
                int revErrCode = 0;

                // A failed read ends the loop with the device's sub-error code; ioLength still
                // holds what was copied before it.
                if (len <= 0 || device.DoReadSeep(buffer, rev, ref revLen, ref revErrCode) == false)
                {
                    iRtnCode = revErrCode;
                    break;
                }

                // Reply data starts at byte 2, and the copy is cut to the room left in outBuffer.
                // For example, arrayLen 100, toff 64 and a 66-byte reply copy 36 bytes.
                int cnt = (revLen - 2 < arrayLen - toff) ? revLen - 2 : arrayLen - toff;
                if (cnt <= 0)
                {
                    // -5004 means a reply held no data bytes, or there was no room to copy into.
                    iRtnCode = -5004;
                    break;
                }

                Array.Copy(rev, 2, outBuffer, toff, cnt);

                ioLength = toff + cnt;
                // The offset moves by the bytes actually copied, so a short reply makes the next
                // request start where that data ended.
                offset += cnt;
                page++;
            }
            return iRtnCode;            
        }

        /// <summary>
        /// 讀取設備Seep Rom內設備參數
        /// </summary>
        /// <remarks>
        /// Max 2048 Bytes
        /// </remarks>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="inOffset">欲讀取的開始位置</param>
        /// <param name="outBuffer">回傳資料</param>
        /// <param name="ioLength">欲讀取的Byte數量</param>
        /// <returns>執行結果</returns>
        public static int ReadParameterSeep(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            // Same open, run, close pattern; ioLength comes back as the bytes copied even when an
            // error is returned.
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                iRtnCode = ReadParameterSeep(inNodeID, inOffset, outBuffer, ref ioLength, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }

        /// <summary>
        /// 取得設備Firmware版本
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outVersion">版本號</param>
        /// <returns>執行結果</returns>
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            // Reads 4 bytes from ROM offset 0 through the same command shape that
            // ReadParameterSeep uses.
            byte[] buffer = new byte[4] { 0x01, 0x04, 0x00, 0x00 };
            int outLen = 0;
            byte[] outBuffer = new byte[6];
            int subErrCode = 0;
            bool bRtn = device.DoReadSeep(buffer, outBuffer, ref outLen, ref subErrCode);

            if (bRtn == false) return subErrCode;

            // Reply byte 2 is the device type code, which indexes the model-name tables.
            int iDeviceType = outBuffer[2];
            // The language comes from HDLanguageResource and picks a table. The two tables hold
            // the same entries, so the chosen name is the same either way.
            if (MultiLanguage.HDLanguageResource.GetCurrentLanguage().ToLower() == "en")
            {
                // With 20 entries, codes 0 to 18 index directly, and any other code, 19 included,
                // becomes index 19. Every reply byte therefore maps to some table entry.
                iDeviceType = (0 <= iDeviceType && iDeviceType <= DEVICE_LIST_EN.Length - 2) ? iDeviceType : DEVICE_LIST_EN.Length - 1;                
            }
            else
            {
                iDeviceType = (0 <= iDeviceType && iDeviceType <= DEVICE_LIST_CH.Length - 2) ? iDeviceType : DEVICE_LIST_CH.Length - 1;      
            }

            // Byte 3 prints in decimal and byte 4 as two hex digits. For example, type 1 with
            // bytes 1 and 0x25 gives "1.25 , RAC-340PE".
            if (outLen >= 6)
            {
                if (MultiLanguage.HDLanguageResource.GetCurrentLanguage().ToLower() == "en")
                    outVersion = string.Format("{0}.{1} , {2}", outBuffer[3].ToString(), outBuffer[4].ToString("X2"), DEVICE_LIST_EN[iDeviceType]);
                else
                    outVersion = string.Format("{0}.{1} , {2}", outBuffer[3].ToString(), outBuffer[4].ToString("X2"), DEVICE_LIST_CH[iDeviceType]);
            }
            else
            {
                // A reply shorter than 6 bytes still returns 0, with a text reporting the length
                // in place of a version.
                outVersion = string.Format("Return Length of Version Data: {0}", outLen);
            }

            return 0;            
        }

        /// <summary>
        /// 取得設備Firmware版本
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outVersion">版本號</param>
        /// <returns>執行結果</returns>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                iRtnCode = GetVersion(inNodeID, ref outVersion, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;            
        }

        /// <summary>
        /// 設定設備進入反測試模式
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int InitAntiMark(int inNodeID, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            int errorCode = 0;
            // No reply data is read here; only the command's pass or fail matters.
            bool bRtn = device.DoInitAntiMark(ref errorCode);
            if (bRtn == false) return errorCode;
            return 0;
        }

        /// <summary>
        /// 設定設備進入反測試模式
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int InitAntiMark(string inAddress, int inPort, int inNodeID, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                // Same open, run, close pattern as the other address-based overloads.
                iRtnCode = InitAntiMark(inNodeID, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;            
        }

        /// <summary>
        /// 取出設備卡片及記錄剩餘數目
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outCardAmount">卡片剩餘數目</param>
        /// <param name="outRecAmount">記錄剩餘數目</param>
        /// <returns>執行結果</returns>
        public static int MeM_Stat(int inNodeID, ref int outCardAmount, ref int outRecAmount, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            int errorCode = 0;
            // An 8-byte reply buffer; only bytes 1 to 4 are read, and fewer than 5 returned bytes
            // give -1103.
            byte[] abytBuffer = new byte[8];
            int outLen = 0;
            bool bRtn = device.DoMeM_Stat(abytBuffer, ref outLen, ref errorCode);
            if (bRtn == false) return errorCode;
            if (outLen < 5) return -1103;
            // Both counts are 16-bit little-endian values. For example, byte 1 = 0x10 and byte 2 =
            // 0x02 give 0x0210, which is 528 cards.
            outCardAmount = (abytBuffer[2] << 8) | abytBuffer[1];
            outRecAmount = (abytBuffer[4] << 8) | abytBuffer[3];
            return 0;            
        }

        /// <summary>
        /// 取出設備卡片及記錄剩餘數目
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outCardAmount">卡片剩餘數目</param>
        /// <param name="outRecAmount">記錄剩餘數目</param>
        /// <returns>執行結果</returns>
        public static int MeM_Stat(string inAddress, int inPort, int inNodeID, ref int outCardAmount, ref int outRecAmount, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                // The out counts change only when the open and the command both succeed.
                iRtnCode = MeM_Stat(inNodeID, ref outCardAmount, ref outRecAmount, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }

        /// <summary>
        /// 寫入資料到RAC-340 Seep ROM
        /// </summary>
        /// <remarks>
        /// Max 2048 Bytes
        /// </remarks>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="inOffset">欲寫入的開始位置</param>
        /// <param name="inBuffer">欲寫入的資料</param>
        /// <param name="inBufSize">欲寫入Byte數量</param>
        /// <returns>執行結果</returns>
        public static int WriteParameterSeep(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // -4004 is returned before any device lookup when there is no data to write.
            if (inBuffer == null || inBuffer.Length <= 0)
                return -4004;
            
            // The size is capped to the array length. A size of zero or less makes the loop below
            // run zero times, and the method returns 0 once the device is found.
            inBufSize = (inBuffer.Length < inBufSize) ? inBuffer.Length : inBufSize;

            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            int offset = inOffset;
            int endOfsseten = inOffset + inBufSize;

            int page = 0;
            int iRtnCode = 0;
            // At most 128 write commands are sent. With chunks of at most 32 bytes, that is at
            // most 4096 bytes per call.
            while (iRtnCode == 0 && offset < endOfsseten && page < 128)
            {
                // Each chunk stops at the next 32-byte boundary, so no write crosses one. For
                // example, offset 40 with 50 bytes writes 24 bytes up to 64, then 26 bytes.
                int PageOpt = 32 - offset % 32;
                int toff = offset - inOffset;
                int len = (inBufSize - toff > PageOpt) ? PageOpt : inBufSize - toff;
                // Same 4-byte header as the read request (0x01, length, little-endian offset),
                // followed by the chunk's data.
                byte[] buffer = new byte[len + 4];
                buffer[0] = 0x01;
                buffer[1] = (byte)len;
                buffer[2] = (byte)(offset & 0xFF);
                buffer[3] = (byte)((offset & 0xFF00) >> 8);
                Array.Copy(inBuffer, toff, buffer, 4, len);
                int errCode = 0;

                if (len <= 0 || device.DoWriteSeep(buffer, ref errCode) == false)
                {
                    // A failed write stops at that chunk; earlier chunks stay written on the
                    // device.
                    iRtnCode = errCode;
                    break;
                }

                offset += len;
                page++;
            }
            return iRtnCode;            
        }

        /// <summary>
        /// 寫入資料到RAC-340 Seep ROM
        /// 
        /// </summary>
        /// <remarks>
        /// Max 2048 Bytes
        /// </remarks>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="inOffset">欲寫入的開始位置</param>
        /// <param name="inBuffer">欲寫入的資料</param>
        /// <param name="inBufSize">欲寫入Byte數量</param>
        /// <returns>執行結果</returns>
        public static int WriteParameterSeep(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                // Same open, run, close pattern as the other address-based overloads.
                iRtnCode = WriteParameterSeep(inNodeID, inOffset, inBuffer, inBufSize, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }

        /// <summary>
        /// 設定保持門鎖開啟時間
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inMinute">欲設定的保持門鎖開啟時間(單位:分鐘)</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int WriteKeepOpenTime(string inAddress, int inPort, int inNodeID, int inMinute, int inTimeout)
        {
            // Minutes are stored as seconds in 16 bits. For example, 5 minutes gives 300 = 0x012C,
            // sent as 0x2C, 0x01. Above 1092 minutes the value passes 65535 and its upper bits are
            // dropped.
            int iValue = inMinute * 60;

            byte[] abyt = new byte[2];

            abyt[0] = (byte)(iValue & 0xFF);
            abyt[1] = (byte)((iValue & 0xFF00) >> 8);

            // The value goes to ROM offset 75 through the address-based writer, which opens and
            // closes its own channel.
            return WriteParameterSeep(inAddress, inPort, inNodeID, 75, abyt, 2, inTimeout);
        }

        /// <summary>
        /// 取出設備讀卡時IO腳位狀態
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outStatus">IO狀態</param>
        /// <returns>執行結果</returns>
        public static int IO_Status(int inNodeID, ref int outStatus, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;
            int errorCode = 0;
            byte[] abytBuffer = new byte[4];
            int outLen = 0;
            // A reply of fewer than 3 bytes gives -1103.
            bool bRtn = device.DoIO_Status(abytBuffer, ref outLen, ref errorCode);
            if (bRtn == false) return errorCode;
            if (outLen < 3) return -1103;
            // The status is bytes 1 and 2 as a 16-bit little-endian value, with byte 2 as the high
            // byte.
            outStatus = (abytBuffer[2] << 8) | abytBuffer[1];
            return 0;            
        }

        /// <summary>
        /// 取出設備讀卡時IO腳位狀態
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <param name="outStatus">IO狀態</param>
        /// <returns>執行結果</returns>
        public static int IO_Status(string inAddress, int inPort, int inNodeID, ref int outStatus, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                iRtnCode = IO_Status(inNodeID, ref outStatus, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;            
        }

        /// <summary>
        /// 設定設備之Mifare讀卡參數
        /// </summary>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inBuffer">Mifare資訊</param>
        /// <param name="inBufSize">Mifare資訊大小</param>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int SetMifareParameter(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeviceRAC340 device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (device == null) return -1004;

            int errorCode = 0;
            // The buffer and size go to the device wrapper unchecked; only its pass or fail is
            // turned into the return code.
            bool bRtn = device.DoSetMifareParameter(inBuffer, inBufSize, ref errorCode);

            if (bRtn == false)
                return errorCode;
            
            return 0;            
        }

        /// <summary>
        /// 設定設備之Mifare讀卡參數
        /// </summary>
        /// <param name="inAddress">設備IP</param>
        /// <param name="inPort">鏈結Port</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inBuffer">Mifare資訊</param>
        /// <param name="inBufSize">Mifare資訊大小</param>        
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns>執行結果</returns>
        public static int SetMifareParameter(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRtnCode = 0;
            uint iHandle = 0;

            #region 開啟鏈結
            iRtnCode = OpenChannel(inAddress, inPort, ref iHandle);

            if (iRtnCode == 0)
            {
                // Same open, run, close pattern as the other address-based overloads.
                iRtnCode = SetMifareParameter(inNodeID, inBuffer, inBufSize, iHandle, inTimeout);
            }
            #endregion

            #region 結束鏈結
            CloseChannel(iHandle);
            #endregion

            return iRtnCode;
        }
        #endregion

        /// <summary>
        /// 取得設備實體
        /// </summary>
        /// <param name="inHandle">Channel Handle</param>
        /// <param name="inNodeID">設備ID</param>
        /// <param name="inTimeout">連線逾時時間(毫秒)</param>
        /// <returns></returns>
        private static CDeviceRAC340 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout)
        {
            // A handle that CRAC2400DLL does not know yields null here, which most callers report
            // as -1004.
            ICommunicate com = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (com == null) return null;

            // The timeout is written onto the communicator before each operation, so each call
            // runs with the inTimeout it was given.
            com.Timeout = inTimeout;
            // A new device wrapper is built on every call; nothing is cached between calls.
            return new CDeviceRAC340(com, inNodeID);
        }

        /// <summary>
        /// 根據設備型號，判斷是否為所支援的RAC-340系列設備
        /// </summary>
        /// <param name="inDeviceType">設備型號</param>
        /// <returns>true是;false否</returns>
        public static bool IsAllowDevice(string inDeviceType)
        {
            // This list is separate from DEVICE_TYPE_LIST and shorter; for example, it has no
            // RAC-510PE.
            string strDeviceList = "RAC-340PE,RAC-340PM,RAC-520PE,RAC-520PM,RAC-820PE,RAC-820PM,RAC-920PE,RAC-920PM,SHR-100,RAC-930PE,RAC-930PM,RAC-920BM,RAC-A20PM,RAC-A10PM";
            Boolean bIsAllow = false;
            // This is a substring test, not an exact match, so a partial name such as "RAC-340"
            // also returns true. A null argument makes IndexOf throw.
            if (strDeviceList.IndexOf(inDeviceType) >= 0) bIsAllow = true;

            return bIsAllow;
        }

        /// <summary>
        /// 依據是否支援為條件來產生SQL語法
        /// </summary>
        /// <param name="inTarget">欲加入SQL語法的欄位名稱</param>
        /// <returns>SQL語法</returns>
        public static string GetDeviceSQL(string inTarget)
        {
            StringBuilder sSQL = new StringBuilder();

            // inTarget is inserted as given. For example, "DeviceType" yields "DeviceType IN (
            // 'RAC-340PE',...,'HAC-512PM' ) ".
            sSQL.Append(inTarget + " IN ( ");
            sSQL.Append(DEVICE_TYPE_LIST);
            sSQL.Append(" ) ");

            return sSQL.ToString();
        }
    }
}
