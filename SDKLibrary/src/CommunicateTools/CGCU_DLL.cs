/*
 * Exposes GCU device operations as static calls that return integer status codes. A call returns 0
 * on success, -1004 when no communicator is registered for the handle, -4004 for a bad input
 * buffer, -9004 for an empty card ID, and otherwise a code from CRAC2400DLL or the device object.
 * Most operations come in pairs. The handle form builds a fresh CDeviceGCU through
 * GetDeviceObjectByHandle on every call. The address/port form opens a channel, runs the handle
 * form, then closes the channel. Where requests are not delegated whole to CRAC2400DLL, 16-bit
 * fields are packed into frames low byte first.
 */
using System;
using System.Text;
using System.Threading;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;

using CommLibrary;

namespace SDKLibrary.CommunicateTools {
    #region

    public static class CGCU_DLL {

        #region -- Override Methods --

        /// <summary>
        /// Channel handles come from CRAC2400DLL, and GetDeviceObjectByHandle looks up the
        /// communicator for a handle through the same class.
        /// </summary>
        public static int OpenChannel(string inAddress, int inPort, ref UInt32 outHandle) { return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle); }
        public static int CloseChannel(UInt32 inHandle) { return CRAC2400DLL.CloseChannel(inHandle); }


        /// <summary>
        /// Unlike PollingEx, this passes the device object on even when the handle lookup returned
        /// null, leaving that case to CRAC2400DLL.Polling.
        /// </summary>
        public static int Polling(int iNodeId, int iPrevRecord, byte[] stRecord, ref int iRecord, UInt32 hComm, int iTimeout) 
        {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(hComm, iNodeId, iTimeout);
            return CRAC2400DLL.Polling(pDeviceGCU, iPrevRecord, stRecord, ref iRecord);
        }
        /// <summary>
        /// Decodes the device's polling response into fixed 72-byte ASCII records in stRecord and
        /// sets iRecord to the number filled. iCardType selects EM nibble decoding for non-Wiegand
        /// codes, and an iCodeType of 1 keeps each entry's trailing code byte.
        /// </summary>
        public static int PollingEx(int iNodeId, int iPrevRecord, byte[] stRecord, ref int iRecord, UInt32 hComm, int iTimeout, int iCardType, int iCodeType)
        {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(hComm, iNodeId, iTimeout);
            if (pDeviceGCU != null)
            {
                // Do Polling
                byte[] outBuffer = new Byte[1024];
                Array.Clear(outBuffer, 0, 1024);
                int outBufSize = 0;
                int ioErrorCode = 0;
                if (!pDeviceGCU.DoPolling(iPrevRecord, outBuffer, ref outBufSize, ref ioErrorCode))
                {
                    return ioErrorCode;
                }

                // Byte 0 of the response is the entry count. It is capped by how many whole
                // 72-byte records fit in stRecord, so a null or short stRecord yields zero records
                // rather than an overflow; a 200-byte stRecord takes at most 2 entries.
                int iPollCount = Math.Min((int)outBuffer[0], stRecord == null ? 0 : stRecord.Length / 72);
                int offset = 1;
                int iParsed = 0;

                for (int i = 0; i < iPollCount; i++)
                {
                    // ReaderId, PollingCheckTime and CardType must be present
                    if (offset + 7 > outBuffer.Length) break;

                    // Each entry holds a 2-byte reader id (low byte first), a 4-byte time, a
                    // 1-byte card type, then a type-dependent code. The bytes 0x2C 0x01 give
                    // reader id 300.
                    int iReaderId = 0;

                    // ReaderId 2Byte
                    iReaderId = outBuffer[offset + 1];
                    iReaderId *= 256;
                    iReaderId += outBuffer[offset];
                    offset += 2;
                    // PollingCheckTime 4Byte
                    DateTime dt = CRAC2400DLL.GetTimeFrom4Bytes(outBuffer[offset], outBuffer[offset + 1], outBuffer[offset + 2], outBuffer[offset + 3]);
                    offset += 4;

                    //CardType 1Byte
                    int iCardType1 = 0;
                    iCardType1 = outBuffer[offset];
                    offset++;

                    string sCardCode = "";
                    int dwCardCode = 0;

                    int dwCode = 0;
                    // The entry's own card type picks the code format. Extended Wiegand carries a
                    // fixed 4-byte code with the most significant byte first, so 00 12 AB CD gives
                    // 0x0012ABCD, and no trailing code byte follows.
                    if ((Byte)iCardType1 == (Byte)CARD_TYPE_1.CT_WIEGANDEX)
                    {
                        if (offset + 4 > outBuffer.Length) break;
                        dwCardCode = 0;
                        dwCardCode = ((int)outBuffer[offset] & 0xFF) << 24;
                        dwCardCode |= ((int)outBuffer[offset + 1] & 0xFF) << 16;
                        dwCardCode |= ((int)outBuffer[offset + 2] & 0xFF) << 8;
                        dwCardCode |= (int)outBuffer[offset + 3] & 0xFF;
                        offset += 4;
                    }
                    else
                    {
                        // Other types carry a code of at most 14 characters, or 14 nibbles for EM,
                        // that a 0xFF byte can end early. Which decoding applies depends on the
                        // iCardType argument, not on the entry's card type.
                        int maxbyte = 14;
                        if (iCardType == (int)CARD_TYPE.CT_EM)
                        {
                            // Two digits per byte, high nibble first. A low nibble of 0xF pads an
                            // odd-length code. For example, 0x12 0x3F gives the digits "123".
                            int pos = 0;
                            for (pos = 0; pos < maxbyte && offset + pos / 2 < outBuffer.Length; pos++)
                            {
                                if (outBuffer[offset + pos / 2] == (byte)0xff)
                                {
                                    break;
                                }
                                else if (pos % 2 == 0)
                                {
                                    sCardCode += (outBuffer[offset + pos / 2] >> 4).ToString("X");
                                }
                                else if ((outBuffer[offset + pos / 2] & 0x0F) != 0x0F)
                                {
                                    sCardCode += (outBuffer[offset + pos / 2] & 0x0F).ToString("X");
                                }
                            }

                            // offset advances by the whole bytes consumed, pos/2. A 0xFF byte that
                            // stopped the loop is not skipped, so it becomes the code byte read
                            // next. For 0x12 0x3F 0xFF the loop stops at pos 4 and offset moves by
                            // 2.
                            offset += pos / 2;
                        }
                        else
                        {
                            int pos = 0;
                            // Each byte is taken as one character until a 0xFF byte or 14 bytes; a
                            // 0xFF stopper is again left in place for the code-byte read below.
                            for (pos = 0; pos < maxbyte && offset + pos < outBuffer.Length; pos++)
                            {
                                if (outBuffer[offset + pos] == 0xff)
                                {
                                    break;
                                }
                                sCardCode += Convert.ToChar(outBuffer[offset + pos]);
                            }

                            offset += pos;
                        }

                        // The byte after a non-Wiegand code is consumed whether or not it is kept,
                        // which keeps later entries aligned. It is stored in dwCode only when
                        // iCodeType is 1; otherwise dwCode stays 0.
                        if (offset >= outBuffer.Length) break;

                        if (iCodeType == 1)
                        {
                            dwCode = outBuffer[offset] & 0xFF;
                        }
                        offset++;
                    }

                    // Each record is ASCII with zero fill: the code string at offset 0, the time
                    // at 12, the card code at 32, the reader id at 52 and the card type at 62.
                    // Clearing the 72 bytes first blanks whatever the caller's array held.
                    Array.Clear(stRecord, i * 72, 72);
                    //Keypad
                    string strKeypadResult = (Byte)iCardType1 == (Byte)CARD_TYPE_1.CT_WIEGANDEX ? dwCardCode.ToString("X8") : dwCode.ToString("X");
                    Byte[] byteResult = Encoding.ASCII.GetBytes(strKeypadResult);
                    Array.Copy(byteResult, 0, stRecord, i * 72, byteResult.Length);
                    //Polling Time
                    string str_month = "0" + dt.Month.ToString();
                    str_month = str_month.Substring(str_month.Length - 2, 2);
                    string str_day = "0" + dt.Day.ToString();
                    str_day = str_day.Substring(str_day.Length - 2, 2);
                    string strTemp = dt.Year.ToString() + "/" + str_month + "/" + str_day + dt.ToString(" HH:mm:ss");
                    byteResult = Encoding.ASCII.GetBytes(strTemp);
                    Array.Copy(byteResult, 0, stRecord, i * 72 + 12, byteResult.Length);
                    //Card Code
                    byteResult = Encoding.ASCII.GetBytes(sCardCode);
                    Array.Copy(byteResult, 0, stRecord, i * 72 + 32, byteResult.Length);
                    //Reader ID
                    string strReaderID = "";
                    // Reader ids from 0 to 254 are written in decimal and all others in hex, so
                    // 300 becomes "12C".
                    if (iReaderId < 255 && iReaderId >= 0)
                    {
                        strReaderID = iReaderId.ToString("D");
                    }
                    else
                    {
                        strReaderID = iReaderId.ToString("X");
                    }
                    byteResult = Encoding.ASCII.GetBytes(strReaderID);
                    Array.Copy(byteResult, 0, stRecord, i * 72 + 52, byteResult.Length);
                    //Card Type
                    string strCardType = ((Byte)iCardType1).ToString("X2");
                    byteResult = Encoding.ASCII.GetBytes(strCardType);
                    Array.Copy(byteResult, 0, stRecord, i * 72 + 62, byteResult.Length);
                    iParsed++;
                }
                // Entries cut off by a truncation break are not counted, so iRecord can be below
                // the announced count while the method still returns 0.
                iRecord = iParsed;

                return 0;
            }
            else
            {
                return -1004;
            }
        }

        #region ETC Functions

        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.GetDateTime(pDeviceGCU, ref outDateTime);
        }
        /// <summary>
        /// The handle overload runs only when OpenChannel returned 0, and CloseChannel is called
        /// either way. The method returns the open error or the operation's result. The other
        /// address/port overloads follow the same sequence.
        /// </summary>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = GetDateTime(inNodeID, ref outDateTime, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int SetDateTime(int inNodeID, DateTime inDateTime, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.SetDateTime(pDeviceGCU, inDateTime);
        }

        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = SetDateTime(inNodeID, inDateTime, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int SetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {
            // The buffer is validated before the handle lookup, so an unknown handle with a bad
            // buffer returns -4004; SetTable and SetParameter check in the same order.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize) return -4004;

            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            // The frame holds the reader id (2 bytes), the timeout divided by 8 (2 bytes), the
            // table byte, the data length (2 bytes) and then the data. Each 16-bit field keeps
            // only its low 16 bits. inTimeout also becomes the communicator timeout, and 2000 is
            // sent as 250, the bytes 0xFA 0x00.
            byte[] data = new byte[inBufSize + 7];
            data[0] = (byte)(inReaderID & 0x00ff);
            data[1] = (byte)((inReaderID & 0xff00) >> 8);
            int nTimeout = inTimeout / 8;
            data[2] = (byte)(nTimeout & 0x00ff);
            data[3] = (byte)((nTimeout & 0xff00) >> 8);
            data[4] = (byte)inTable;
            data[5] = (byte)(inBufSize & 0x00ff);
            data[6] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, data, 7, inBufSize);

            int errorCode = 0;
            if (!pDeviceGCU.DoSetSlaveDevice(data, ref errorCode)) return errorCode;

            return 0;
        }

        public static int SetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = SetSlaveDevice(inNodeID, inReaderID ,inTable, inBuffer, inBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.GetSystemParameter(pDeviceGCU, outBuffer, ref outBufSize);
        }

        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int SetTable(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout) {
            if(inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize) return -4004;

            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            int hrCode = 0;
            // Data is sent in chunks of at most 512 bytes, and each chunk has its own device
            // offset and length header, low byte first. 1200 bytes at offset 0x100 go as 512 at
            // 0x100, 512 at 0x300 and 176 at 0x500.
            for (int start = 0; start < inBufSize; start += 512) {
                int size = (inBufSize - start >= 512) ? 512 : inBufSize - start;
                byte[] data = new byte[size + 4];
                data[0] = (byte)((inOffset + start) & 0x00ff);
                data[1] = (byte)(((inOffset + start) & 0xff00) >> 8);
                data[2] = (byte)(size & 0x00ff);
                data[3] = (byte)((size & 0xff00) >> 8);
                Array.Copy(inBuffer, start, data, 4, size);

                int errorCode = 0;
                // The first failing chunk stops the loop and its error code is returned; earlier
                // chunks have already been sent by then.
                if (size <= 0 || !pDeviceGCU.DoSetTable(data, ref errorCode)) {
                    hrCode = errorCode;
                    break;
                }
            }

            return hrCode;
        }

        public static int SetTable(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = SetTable(inNodeID, inOffset, inBuffer, inBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int SetParameter(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout) {
            if(inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize) return -4004;

            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            // Unlike SetTable, the whole buffer goes in one frame. A 600-byte write at offset 0x20
            // begins {0x20, 0x00, 0x58, 0x02}.
            byte[] data = new byte[inBufSize + 4];
            data[0] = (byte)(inOffset & 0x00ff);
            data[1] = (byte)((inOffset & 0xff00) >> 8);
            data[2] = (byte)(inBufSize & 0x00ff);
            data[3] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, data, 4, inBufSize);

            int errorCode = 0;
            if (!pDeviceGCU.DoSetParameter(data, ref errorCode)) return errorCode;

            return 0;
        }

        public static int SetParameter(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = SetParameter(inNodeID, inOffset, inBuffer, inBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        /// <summary>
        /// inStart and inEnd pass through unchanged, and the device's boolean result becomes 0 or
        /// the error code it reported, as in the other device wrappers below.
        /// </summary>
        public static int GetLiveDeviece(int inNodeID, int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            int errorCode = 0;
            if (!pDeviceGCU.DoGetLiveDeviece(inStart, inEnd, outBuffer, ref outBufSize, ref errorCode))
                return errorCode;

            return 0;
        }

        public static int GetLiveDeviece(string inAddress, int inPort, int inNodeID, int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = GetLiveDeviece(inNodeID, inStart, inEnd, outBuffer, ref outBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        /// <summary>
        /// Device info read.
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <returns></returns>
        public static int GetDevieceType(int inNodeID, byte[] outBuffer, ref int outBufSize, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            int errorCode = 0;
            if (!pDeviceGCU.DoGetDevieceType(outBuffer, ref outBufSize, ref errorCode))
                return errorCode;

            return 0;
        }

        /// <summary>
        /// Device info read.
        /// </summary>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="inTimeout"></param>
        /// <returns></returns>
        public static int GetDevieceType(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = GetDevieceType(inNodeID, outBuffer, ref outBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            int errorCode = 0;
            if (!pDeviceGCU.DoMultiAddCard(inBuffer, inBufSize, ref errorCode))
                return errorCode;

            return 0;
        }

        public static int MultiAddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = MultiAddCard(inNodeID, inBuffer, inBufSize, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }

        /// <summary>
        /// 단일 카드 삭제.
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="inCardID"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <returns></returns>
        public static int SingleDeleteCard(int inNodeID, string inCardID, UInt32 inHandle, int inTimeout) {
            // A null or empty ID returns -9004 before any device access.
            if (string.IsNullOrEmpty(inCardID)) return -9004;

            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            #region Parameter Read
            // System 환경 설정 읽기
            byte[] inBuffer = new Byte[16];
            int nBufferLength = inBuffer.Length;

            int errorCode = 0;

            // The system parameters are read first because byte 2 decides how the ID is encoded. A
            // failed read returns its error code and no delete is sent.
            if (!pDeviceGCU.DoGetSystemParameter(inBuffer, ref nBufferLength, ref errorCode))
                return errorCode;
            #endregion

            #region Check parameter for DoSingleDeleteCard
            // Bit 0x80 of byte 2 selects packed BCD digits, and the low nibble gives the number of
            // ID characters. 0x86 therefore means BCD with 6 characters.
            bool isCheckId = ((inBuffer[2] & 0x80) == 0x80) ? true : false;
            int cardIDSize = inBuffer[2] & 0x0F;

            //카드 코드를 FN10의 설정 값에 맞추어 자릿수를 맞춘다.
            int pos_start = inCardID.Length <= cardIDSize ? 0 : inCardID.Length - cardIDSize;
            byte[] codeData = null;

            if (!isCheckId)
            {
                //0으로 포멧된 배열을 기본으로 한다.
                codeData = new byte[cardIDSize];

                for (int i = pos_start; i < inCardID.Length; i++)
                {
                    codeData[i - pos_start] = (byte)inCardID[i];
                }
            }
            else
            {
                // BCD mode appends "0" and passes each two-digit pair to CTalismanBox.Int32ToBCD.
                // A size of 5 with "12345" becomes "123450", the pairs 12, 34 and 50 in 3 bytes. A
                // size of 4 with "1234" becomes "12340", and the pair count drops the added 0. A
                // non-digit pair makes Convert.ToInt32 throw FormatException.
                codeData = new byte[(cardIDSize + 1) / 2];
                //1의자리는 0으로 무시되도록 한다.
                string id_byte = string.Format("{0}0", inCardID.Substring(pos_start));
                for (int i = 0; i < id_byte.Length / 2; i++)
                {
                    codeData[i] = CommLibrary.CTalismanBox.Int32ToBCD(Convert.ToInt32(id_byte.Substring(i * 2, 2), 10));
                }
            }
            #endregion

            if (!pDeviceGCU.DoSingleDeleteCard(codeData, ref errorCode))
                return errorCode;

            return 0;
        }

        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            // Only this address/port overload closes the channel in a finally block, so the
            // channel is closed even when the delete throws, such as on a non-digit ID in BCD
            // mode.
            try {
                if (hrCode == 0) hrCode = SingleDeleteCard(inNodeID, inCardID, hHandle, inTimeout);
            }
            finally {
                CloseChannel(hHandle);
            }

            return hrCode;
        }

        /// <summary>
        /// 전체 카드 삭제.
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <returns></returns>
        public static int AllDeleteCard(int inNodeID, UInt32 inHandle, int inTimeout) {
            CDeviceGCU pDeviceGCU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (pDeviceGCU == null) return -1004;

            int errorCode = 0;
            if (!pDeviceGCU.DoAllDeleteCard(ref errorCode))
                return errorCode;

            return 0;
        }

        public static int AllDeleteCard(string inAddress, int inPort, int inNodeID, int inTimeout) {
            int hrCode = 0;
            UInt32 hHandle = 0;
            hrCode = OpenChannel(inAddress, inPort, ref hHandle);
            if (hrCode == 0) hrCode = AllDeleteCard(inNodeID, hHandle, inTimeout);
            CloseChannel(hHandle);

            return hrCode;
        }
        #endregion

        #endregion

        #region == Inner Methods ==

        /// <summary>
        /// Returns null when the handle has no communicator, and callers map that to -1004. Timeout
        /// is written onto the communicator object itself, so it stays set for later users of that
        /// object. A new CDeviceGCU is built on every call.
        /// </summary>
        private static CDeviceGCU GetDeviceObjectByHandle(UInt32 hComm, int iNodeId, int iTimeout) {
            ICommunicate pCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(hComm);
            if (pCommunicate != null) {
                pCommunicate.Timeout = iTimeout;
                return new CDeviceGCU(pCommunicate, iNodeId);
            }
            else {
                return null;
            }
        }

        #endregion
    }

    #endregion
}
