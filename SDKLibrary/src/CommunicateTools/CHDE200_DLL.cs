/*
 * Exposes static, integer-returning commands for devices on channels opened through CRAC2400DLL.
 * Each handle-based command resolves the handle to a new CDeviceHDE200 through
 * GetDeviceObjectByHandle, which also sets the channel timeout. It then packs its arguments into
 * the byte layout the device call expects and returns the device's error code when that call
 * reports failure. Each command also has an address-and-port overload that opens a channel, runs
 * the handle form only if the open returned 0, and then closes the channel. PollingEx also
 * rewrites the raw event block as fixed 72-byte ASCII records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommLibrary;
using System.Net.Sockets;
using System.Threading;

namespace SDKLibrary.CommunicateTools
{
    public static class CHDE200_DLL
    {
        /// <summary>
        /// Size of the card ID buffer that both handle-based SingleDeleteCard forms build; shorter
        /// IDs are zero-padded and longer ones are cut to this length.
        /// </summary>
        public static readonly int DEFAULT_CARD_LENGTH = 12;
        /// <summary>
        /// Names accepted by IsAllowDevice, compared exactly and case-sensitively.
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST = { "HDE-200" };

        /// <summary>
        /// 開啟Channel，此Channel等同於指定Driver跟特定設備通訊連接。
        /// </summary>
        /// <param name="inAddress">設備IP位址。例如：192.168.1.10。</param>
        /// <param name="inPort">設備Port號。例如：1470</param>
        /// <param name="outHandle">操作成功會回傳一個Channel的Integer數值，固定為1開始跳號。操作失敗不會回傳此值。此Channel數值可用於通訊相關函式。</param>
        /// <returns>
        /// 0  操作成功。
        /// 負值  操作失敗。
        /// </returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            // Handles come from CRAC2400DLL's channel table, which is the same table
            // GetDeviceObjectByHandle reads, so a handle opened here works with every command in
            // this class.
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// 關閉通訊Channel。
        /// </summary>
        /// <param name="inHandle">指定欲關閉的通訊Channel。</param>
        /// <returns>
        /// 0  操作成功。
        /// 負值  操作失敗。
        /// </returns>
        public static int CloseChannel(uint inHandle)
        {
            // Delegates to CRAC2400DLL, which owns the channel table that every command here
            // resolves handles against.
            return CRAC2400DLL.CloseChannel(inHandle);
        }


        // ----------------------------------  Polling  ----------------------------------------
        /// <summary>
        /// 設備Polling功能。
        /// </summary>
        /// <param name="inNodeID">設備代號。例如：0。</param>
        /// <param name="inPrevRecord">本次要求的第一筆資料號碼。從0開始計數。</param>
        /// <param name="outBuffer">傳出的資料內容。其中格式共6欄，每欄12 Bytes，各欄位資料皆採ASCII格式。
        ///                         第1欄為記錄號碼(RecordNo)，長度為12Bytes，補空白。
        ///                         第2欄為時間，格式為"yyyy/MM/dd HH:mm:ss"，長度為20Bytes，補空白。
        ///                         第3欄為卡號(CARD ID)，不滿12 Bytes，補空白。
        ///                         第4欄為卡片格式(Card format) + 設備號碼(Reader No.) + 狀態欄(Status)，共3 Bytes。
        ///                         第5欄為進出方向(INOUT)或其他號碼。
        ///                         第6欄為卡片類型(CardType) + 代理卡區碼(AgentCode) + 卡片類別(CardClass)，共 3 Bytes。</param>
        /// <param name="outRecord">傳出的資料筆數。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            // Parsing and output formatting are left to CRAC2400DLL.Polling; PollingEx below does
            // its own parsing instead.
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.Polling(_HDE200, inPrevRecord, outBuffer, ref outRecord);
        }

        /// <summary>
        /// Reads the raw event block from the device and rewrites each event as a 72-byte record in
        /// outBuffer. outBuffer must hold at least 72 bytes per returned event, or the clear and
        /// copy calls throw. Fields sit at offsets 0 (record number slot), 12 (time), 32 (key-in
        /// card text), 52 (reader) and 62 (format). Unused bytes stay 0 rather than spaces.
        /// </summary>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // An unknown handle returns before anything is sent to the device.
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // The device call fills this fixed 1024-byte area: byte 0 is the event count and the
            // events follow from byte 1.
            Byte[] tRecord = new Byte[1024];
            Array.Clear(tRecord, 0, tRecord.Length);
            int outReadLen = 0;
            int outErrCode = 0;
            // On failure the device's error code is returned and outBuffer and outRecord are left
            // untouched.
            if (!_HDE200.DoPolling(inPrevRecord, tRecord, ref outReadLen, ref outErrCode)) { return outErrCode; }

            int iCount = tRecord[0];                                //共幾個事件
            // idx is the running read position carried across events, because event length varies:
            // 11 bytes for a format-0 event, and 8 plus the number of key-in characters kept
            // otherwise.
            for (int i = 0, idx = 1; i < iCount; i++)
            {
                #region "解析格式"
                // The reader number is two bytes, low byte first: bytes 2C 01 give 0x012C = 300.
                Int32 iRead = 0;                                    //Reader #
                
                //Reader #
                iRead = tRecord[idx + 1]; iRead = (iRead << 8) + tRecord[idx]; idx += 2;

                //Time
                DateTime tTime = CRAC2400DLL.GetTimeFrom4Bytes(tRecord[idx], tRecord[idx + 1], tRecord[idx + 2], tRecord[idx + 3]); idx += 4;

                // The four bytes before this one are turned into a DateTime by
                // CRAC2400DLL.GetTimeFrom4Bytes. A format byte of 0 selects a 4-byte card number,
                // and any other value selects key-in text.
                int iFormat = 0;                                    //判斷卡為wiegand或keyin格式
                iFormat = tRecord[idx]; idx += 1;

                //解析卡號
                string strNumber = "";
                int iNumber = 0;
                int iCiperLen = 0;
                if (iFormat == 0)
                {
                    // The card number is big-endian, the opposite of the reader field: 00 01 E2 40
                    // gives 0x0001E240 = 123456. strNumber stays empty for this format.
                    iNumber = ((tRecord[idx] & 0xFF) << 24) | ((tRecord[idx + 1] & 0xFF) << 16) | ((tRecord[idx + 2] & 0xFF) << 8) | (tRecord[idx + 3] & 0xFF); idx += 4;
                }
                else
                {
                    // Key-in text is at most 12 bytes and stops early at a 0xFF byte; each byte
                    // kept becomes one char.
                    const int DEFAULT_KEY_IN_LENGTH = 12;
                    int iKeyInLength = DEFAULT_KEY_IN_LENGTH;
                    int j = 0;
                    for (; j < iKeyInLength; j++)
                    {
                        if (tRecord[idx + j] == 0xFF) { break; }
                        strNumber += Convert.ToChar(tRecord[idx + j]);
                    }
                    // idx moves by j, the number of characters kept, not by a fixed 12, so the
                    // byte read next into iCiperLen is the one right after the last kept
                    // character.
                    idx += j;

                    iCiperLen = tRecord[idx] & 0xFF; idx += 1;          //mifare類型
                }
                #endregion

                // Zero-fills this event's 72-byte slot so that shorter fields leave 0 bytes behind
                // instead of earlier contents.
                Array.Clear(outBuffer, i * 72, 72);

                #region "建立Format [RecordNo][Time][CardID][Status][INOUT][CardType]"
                //RecordNo
                string strRecordNo = (iFormat == 0) ? iNumber.ToString("X8") : iCiperLen.ToString("X");
                // The record number slot holds the card number as 8 hex digits for format 0
                // (123456 gives "0001E240"). Otherwise it holds the byte after the key-in text in
                // hex (12 gives "C").
                byte[] sRecordNo = System.Text.Encoding.ASCII.GetBytes(strRecordNo);
                Array.Copy(sRecordNo, 0, outBuffer, i * 72, sRecordNo.Length);

                //Time
                string strMonth = "0" + tTime.Month.ToString(); strMonth = strMonth.Substring(strMonth.Length - 2, 2);
                // Month and day are padded by prefixing "0" and keeping the last two characters: 3
                // becomes "03", and 12 becomes "012" and then "12".
                string strDay = "0" + tTime.Day.ToString(); strDay = strDay.Substring(strDay.Length - 2, 2);
                // The result follows yyyy/MM/dd HH:mm:ss, 19 characters, which fit inside the 20
                // bytes from offset 12 to 31.
                string strTime = tTime.Year.ToString() + "/" + strMonth + "/" + strDay + tTime.ToString(" HH:mm:ss");
                Byte[] strTimeByte = System.Text.Encoding.ASCII.GetBytes(strTime);
                Array.Copy(strTimeByte, 0, outBuffer, i * 72 + 12, strTimeByte.Length);

                //卡號
                Byte[] sNumber = System.Text.Encoding.ASCII.GetBytes(strNumber);
                // Key-in text goes to offset 32; for format 0 nothing is copied and the slot stays
                // zero. The slot runs to offset 51, just before the reader field.
                Array.Copy(sNumber, 0, outBuffer, i * 72 + 32, sNumber.Length);

                // Readers 0 to 254 are written in decimal and any other value in hex: 7 gives "7",
                // 255 gives "FF" and 300 gives "12C".
                string strReader = (0 <= iRead && iRead < 255) ? iRead.ToString("D") : iRead.ToString("X");
                Byte[] sReader = System.Text.Encoding.ASCII.GetBytes(strReader);
                Array.Copy(sReader, 0, outBuffer, i * 72 + 52, sReader.Length);

                // The format byte is written as two hex digits, so 0 gives "00".
                string strFormat = iFormat.ToString("X2");
                Byte[] sFormat = System.Text.Encoding.ASCII.GetBytes(strFormat);
                Array.Copy(sFormat, 0, outBuffer, i * 72 + 62, sFormat.Length);
                #endregion
            }

            // outRecord reports the device's event count; when the count is 0, outBuffer is left
            // unchanged.
            outRecord = tRecord[0];
            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }

        // ----------------------------------  GetDateTime  ----------------------------------------
        /// <summary>
        /// 取得設備時間。
        /// </summary>
        /// <param name="inNodeID">設備代號。例如：0。</param>
        /// <param name="outDateTime">取得的設備時間。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.GetDateTime(_HDE200, ref outDateTime);
        }
        /// <summary>
        /// Opens a channel just for this call. The handle form runs only if OpenChannel returned 0,
        /// and CloseChannel runs either way, with hHandle still 0 if the open failed. The open's or
        /// the command's result is returned, and the close result is dropped.
        /// </summary>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = GetDateTime(inNodeID, ref outDateTime, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }


        // ----------------------------------  SetDateTime  ----------------------------------------
        /// <summary>
        /// 設定設備時間。
        /// </summary>
        /// <param name="inNodeID">設備代號。例如：0。</param>
        /// <param name="inDateTime">欲設定的設備時間。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout)
        {
            // Converting the DateTime into device bytes happens inside CRAC2400DLL.SetDateTime.
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.SetDateTime(_HDE200, inDateTime);
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SetDateTime(inNodeID, inDateTime, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }


        // ----------------------------------  GetVersion  ----------------------------------------
        /// <summary>
        /// 取得設備版號。
        /// </summary>
        /// <param name="inNodeID">設備代號。例如：0。</param>
        /// <param name="outVersion">版本內容，內容格式大致為先後以【.】及【,】符號分隔。
        /// 如：CRAC-2400格式為Appl Version . Offset Version , Appl Date。如：5.06,2011/07/01。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout)
        {
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // bufLen is in/out: 16 tells the device call the buffer size, and the call sets it to
            // the length actually returned.
            int bufLen = 16;
            byte[] buffer = new byte[bufLen];
            int outErrCode = 0;
            if (!_HDE200.DoGetVersion(buffer, ref bufLen, ref outErrCode)) { return outErrCode; }

            // Only a reply of 16 bytes or more is decoded: buffer[1] in decimal, buffer[2] as two
            // hex digits, then "20" followed by buffer[4] to buffer[6] as two hex digits each. For
            // example, bytes 5 and 0x06 give "5.06", and a later byte 0x12 appears as "12".
            if (bufLen >= 16)
            {
                outVersion = string.Format("{0}.{1} , 20{2}/{3}/{4}", buffer[1].ToString(), buffer[2].ToString("X2"), buffer[4].ToString("X2"), buffer[5].ToString("X2"), buffer[6].ToString("X2"));
            }
            else
            {
                // A shorter reply is not treated as an error: outVersion holds a message with the
                // returned length, and ERR_NONE is still returned.
                outVersion = string.Format("Return Length of Version Data: {0}", bufLen);
            }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = GetVersion(inNodeID, ref outVersion, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  SetPollingID  ----------------------------------------
        /// <summary>
        /// 設定Polling的SALT設備列表。
        /// </summary>
        /// <param name="inNodeID">設備代號。例如：0。</param>
        /// <param name="inPollingList">欲設定Polling的SALT設備列表。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int SetPollingID(int inNodeID, List<int> inPollingList, uint inHandle, int inTimeout)
        {
            // A null or empty list is rejected before any channel lookup.
            if (inPollingList == null || inPollingList.Count <= 0) { return (int)ADraromexBase.ERROR_TYPE.RETURN_POLLING_LIST_NULL; }
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            int iCount = 0;
            int iSize = inPollingList.Count;
            // Sized for two bytes per requested ID plus a count byte; only the part holding
            // accepted IDs is sent.
            Byte[] bData = new Byte[inPollingList.Count * 2 + 1];
            Array.Clear(bData, 0, bData.Length);

            for (int i = 0; i < iSize; i++)
            {
                int iDevID = inPollingList[i];
                // IDs outside 0 to 31 are skipped without failing the call.
                if (iDevID < 0 || 32 <= iDevID) { continue; }

                // Accepted IDs go to odd positions 1, 3, 5 and so on, each followed by a 0 byte.
                // For the list {3, 40, 7}, the buffer starts 02 03 00 07 00 and 5 bytes are sent.
                int idx = iCount * 2 + 1;
                bData[idx] = (Byte)iDevID;
                iCount++;
            }

            // The count byte is written after filtering, so it counts accepted IDs only; if none
            // are accepted, a single 0 byte is still sent to the device.
            bData[0] = (Byte)iCount;

            int outErrCode = 0;
            if (!_HDE200.DoSetPollingID(bData, (iCount * 2 + 1), ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SetPollingID(string inAddress, int inPort, int inNodeID, List<int> inPollingList, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SetPollingID(inNodeID, inPollingList, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  Init  ----------------------------------------
        public static int Init(int inNodeID, int inMode, uint inHandle, int inTimeout)
        {
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            int outErrCode = 0;
            // inMode is passed to DoInit unchanged.
            if (!_HDE200.DoInit(inMode, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int Init(string inAddress, int inPort, int inNodeID, int inMode, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = Init(inNodeID, inMode, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  MultiAddCard  ----------------------------------------
        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            int iWriteLen = 0;
            // On failure, the value DoMultiAddCard left in iWriteLen is returned as this method's
            // result.
            if (!_HDE200.DoMultiAddCard(inBuffer, inBufSize, ref iWriteLen)) { return iWriteLen; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int MultiAddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = MultiAddCard(inNodeID, inBuffer, inBufSize, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  SingleDeleteCard  ----------------------------------------
        public static int SingleDeleteCard(int inNodeID, byte[] inCardID, uint inHandle, int inTimeout)
        {
            // A null or empty ID is rejected before the channel lookup.
            if(inCardID == null || inCardID.Length <= 0){ return (int)ADraromexBase.ERROR_TYPE.RETURN_CARD_ID_NULL_ERROR; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }
            
            int iWriteLen = 0;

            // The ID is copied into a zero-filled 12-byte buffer: a 5-byte ID gets 7 trailing
            // zeros, and a 15-byte ID keeps only its first 12 bytes.
            Byte[] bCardID = new Byte[DEFAULT_CARD_LENGTH];
            Array.Clear(bCardID, 0, bCardID.Length);
            int iIDLen = inCardID.Length;
            iIDLen = iIDLen > DEFAULT_CARD_LENGTH ? DEFAULT_CARD_LENGTH : iIDLen;
            Array.Copy(inCardID, bCardID, iIDLen);

            // As in MultiAddCard, a failure returns whatever DoSingleDeleteCard left in iWriteLen.
            if (!_HDE200.DoSingleDeleteCard(bCardID, ref iWriteLen)) { return iWriteLen; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, byte[] inCardID, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SingleDeleteCard(inNodeID, inCardID, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }
        public static int SingleDeleteCard(int inNodeID, string inCardID, uint inHandle, int inTimeout)
        {
            // A null or empty string is rejected before the channel lookup.
            if (string.IsNullOrEmpty(inCardID)) { return (int)ADraromexBase.ERROR_TYPE.RETURN_CARD_ID_NULL_ERROR; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }
            
            int iWriteLen = 0;

            Byte[] bCardID = new Byte[DEFAULT_CARD_LENGTH];
            Array.Clear(bCardID, 0, bCardID.Length);
            int iIDLen = inCardID.Length;
            iIDLen = iIDLen > DEFAULT_CARD_LENGTH ? DEFAULT_CARD_LENGTH : iIDLen;
            // Each char is cast to one byte, keeping its low 8 bits: "A12" becomes 41 31 32
            // followed by nine zeros.
            for(int i = 0; i< iIDLen ;i ++) { bCardID[i] = (Byte)inCardID[i]; }

            if (!_HDE200.DoSingleDeleteCard(bCardID, ref iWriteLen)) { return iWriteLen; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SingleDeleteCard(inNodeID, inCardID, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  SetTable  ----------------------------------------
        public static int SetTable(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // A null or empty buffer, a non-positive size, or a size larger than the buffer each
            // return RETURN_POLLING_LIST_NULL.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            { return (int)ADraromexBase.ERROR_TYPE.RETURN_POLLING_LIST_NULL; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // The request is a 4-byte header, offset then size, each written as two bytes with the
            // low byte first, followed by the first inBufSize bytes of inBuffer. Offset 0x0120 and
            // size 300 give 20 01 2C 01. Only the low 16 bits of each value are kept.
            byte[] bBuffer = new byte[inBufSize + 4];
            bBuffer[0] = (Byte)(inOffset & 0x000000ff);
            bBuffer[1] = (Byte)((inOffset & 0x0000ff00) >> 8);
            bBuffer[2] = (Byte)(inBufSize & 0x000000ff);
            bBuffer[3] = (Byte)((inBufSize & 0x0000ff00) >> 8);

            Array.Copy(inBuffer, 0, bBuffer, 4, inBufSize);

            int outErrCode = 0;
            if (!_HDE200.DoSetTable(bBuffer, bBuffer.Length, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SetTable(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SetTable(inNodeID, inOffset, inBuffer, inBufSize, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  GetTable  ----------------------------------------
        public static int GetTable(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            // ioLength must be positive. It is sent as the requested length and also passed by
            // reference to DoGetTable.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            { return (int)ADraromexBase.ERROR_TYPE.DATA_ERROR; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // Uses the same 4-byte offset-and-length header as SetTable, but with no payload.
            byte[] bOffset = new byte[4];
            bOffset[0] = (Byte)(inOffset & 0x000000ff);
            bOffset[1] = (Byte)((inOffset & 0x0000ff00) >> 8);
            bOffset[2] = (Byte)(ioLength & 0x000000ff);
            bOffset[3] = (Byte)((ioLength & 0x0000ff00) >> 8);


            int outErrCode = 0;
            if (!_HDE200.DoGetTable(bOffset, outBuffer, ref ioLength, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int GetTable(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = GetTable(inNodeID, inOffset, outBuffer, ref ioLength, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  SetParameter  ----------------------------------------
        public static int SetParameter(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // Same checks and error code as SetTable.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            { return (int)ADraromexBase.ERROR_TYPE.RETURN_POLLING_LIST_NULL; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // Builds the same header and payload layout as SetTable; unlike DoSetTable,
            // DoSetParameter is not given the length as a separate argument.
            byte[] bBuffer = new byte[inBufSize + 4];
            bBuffer[0] = (Byte)(inOffset & 0x000000ff);
            bBuffer[1] = (Byte)((inOffset & 0x0000ff00) >> 8);
            bBuffer[2] = (Byte)(inBufSize & 0x000000ff);
            bBuffer[3] = (Byte)((inBufSize & 0x0000ff00) >> 8);

            Array.Copy(inBuffer, 0, bBuffer, 4, inBufSize);

            int outErrCode = 0;
            if (!_HDE200.DoSetParameter(bBuffer, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        public static int SetParameter(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SetParameter(inNodeID, inOffset, inBuffer, inBufSize, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  GetParameter  ----------------------------------------
        public static int GetParameter(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            // Same checks as GetTable.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            { return (int)ADraromexBase.ERROR_TYPE.DATA_ERROR; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // Same 4-byte request layout as GetTable, sent through DoGetParameter.
            byte[] bOffset = new byte[4];
            bOffset[0] = (Byte)(inOffset & 0x000000ff);
            bOffset[1] = (Byte)((inOffset & 0x0000ff00) >> 8);
            bOffset[2] = (Byte)(ioLength & 0x000000ff);
            bOffset[3] = (Byte)((ioLength & 0x0000ff00) >> 8);


            int outErrCode = 0;
            if (!_HDE200.DoGetParameter(bOffset, outBuffer, ref ioLength, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        public static int GetParameter(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = GetParameter(inNodeID, inOffset, outBuffer, ref ioLength, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  SetSlaveDevice  ----------------------------------------
        public static int SetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // Same buffer checks and error code as SetTable.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            { return (int)ADraromexBase.ERROR_TYPE.RETURN_POLLING_LIST_NULL; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // A 7-byte header comes before the payload. It holds the reader ID (2 bytes, low
            // first), a period of inTimeout / 8 (2 bytes, low first), the table number (1 byte)
            // and the payload size (2 bytes, low first).
            byte[] bBuffer = new byte[inBufSize + 7];
            bBuffer[0] = (Byte)(inReaderID & 0x00ff);
            bBuffer[1] = (Byte)((inReaderID & 0xff00) >> 8);
            // Integer division: a 3000 ms timeout gives 375 = 0x0177, sent as 77 01. Values above
            // 65535 lose their high bits.
            int randomPollingTimePeriod = inTimeout / 8;///雙方隨機polling時間(工程預設時間),比Timout low 
            bBuffer[2] = (Byte)(randomPollingTimePeriod & 0x00ff);
            bBuffer[3] = (Byte)((randomPollingTimePeriod & 0xff00) >> 8);
            // Only the low byte of the table number is kept.
            bBuffer[4] = (Byte)(inTable);
            bBuffer[5] = (Byte)(inBufSize & 0x00ff);
            bBuffer[6] = (Byte)((inBufSize & 0xff00) >> 8);

            Array.Copy(inBuffer, 0, bBuffer, 7, inBufSize);

            int outErrCode = 0;
            if (!_HDE200.DoSetSlaveDevice(bBuffer, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE; ;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int SetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = SetSlaveDevice(inNodeID, inReaderID, inTable, inBuffer, inBufSize, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }

        // ----------------------------------  GetSlaveDevice  ----------------------------------------
        public static int GetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            { return (int)ADraromexBase.ERROR_TYPE.DATA_ERROR; }

            CDeviceHDE200 _HDE200 = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_HDE200 == null) { return (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            // Uses the same first five header bytes as SetSlaveDevice, with no size or payload;
            // outBuffer and ioLength receive the reply.
            byte[] bCommand = new byte[5];
            bCommand[0] = (Byte)(inReaderID & 0x00ff);
            bCommand[1] = (Byte)((inReaderID & 0xff00) >> 8);
            int randomPollingTimePeriod = inTimeout / 8;///雙方隨機polling時間(工程預設時間),比Timout low 
            bCommand[2] = (Byte)(randomPollingTimePeriod & 0x00ff);
            bCommand[3] = (Byte)((randomPollingTimePeriod & 0xff00) >> 8);
            bCommand[4] = (Byte)(inTable);

            int outErrCode = 0;
            if (!_HDE200.DoGetSlaveDevice(bCommand, outBuffer, ref ioLength, ref outErrCode)) { return outErrCode; }

            return (int)ADraromexBase.ERROR_TYPE.ERR_NONE;
        }
        /// <summary>
        /// Same open, run, close sequence as the GetDateTime address overload.
        /// </summary>
        public static int GetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = OpenChannel(inAddress, inPort, ref hHandle);
            if (iRet == 0) { iRet = GetSlaveDevice(inNodeID, inReaderID, inTable, outBuffer, ref ioLength, hHandle, inTimeout); }
            CloseChannel(hHandle);
            return iRet;
        }


        /// <summary>
        /// Looks up the ICommunicate for the handle in CRAC2400DLL and returns null if there is
        /// none; otherwise it sets the Timeout and wraps the channel. The timeout is set on the
        /// shared channel object, so it stays in effect for later users of the same handle, while a
        /// new CDeviceHDE200 is built on every call.
        /// </summary>
        private static CDeviceHDE200 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout)
        {
            ICommunicate _ICommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (_ICommunicate == null) { return null; }
            _ICommunicate.Timeout = inTimeout;
            return new CDeviceHDE200(_ICommunicate, inNodeID);
        }

        /// <summary>
        /// 判斷是否是允許的設備類型。
        /// </summary>
        /// <param name="inDeviceType">設備類型。</param>
        /// <returns>
        /// TRUE  允許的設備類型。
        /// FALSE  其他設備類型。
        /// </returns>
        public static Boolean IsAllowDevice(string inDeviceType)
        {
            // Scans the list from the end and stops at the first exact, case-sensitive match; a
            // null or unlisted name gives false.
            bool isAllow = false;
            for (int a = DEVICE_TYPE_LIST.Length - 1; 0 <= a && !isAllow; a--) { isAllow = (inDeviceType == DEVICE_TYPE_LIST[a]); }
            return isAllow;
        }
    }
}
