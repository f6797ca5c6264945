/*
 * Keeps reference-counted communication channels (serial, HID or Ethernet) that callers share
 * through numeric handles, and turns card-reader operations into calls that return an int code.
 * OpenChannel reuses the channel whose Position matches "port:cardinal", or creates one, and
 * issues a new handle mapped to that channel's list index. CloseChannel drops one reference,
 * closes the channel when none remain, and resets every table once no channel is live. Handle
 * overloads resolve the handle to its ICommunicate, set its timeout, wrap it in a CDeviceAGC and
 * call the device's Do method. Address overloads open a temporary channel, call the handle
 * overload and then close the channel, whatever the result. The shared tables are only touched
 * under sThisLock.
 */
using CommLibrary;
using System;
using System.Collections.Generic;
using System.Text;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Return codes are 0 on success and negative otherwise; -1004 is returned when no device
    /// object can be built for a handle.
    /// </summary>
    public static class CRAC2400DLL
    {
        #region //Open & Close

        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：開啟通道
        //*****參數說明：sCommiPort開啟的COM號或IP
        //	.net framework 3.5時為字符型 "com1"
        //	.net framework 4.0時為字符數組	數據前4位(V4是字符數組) com "COM1"，
        //				eth "ETH203.0.113.134:8888" hid "hid:1235,8456"
        //*****返回說明：0:成功，<0:失敗
        ///////////////////////////////////////////////////////////////////////
        public static int OpenChannel(string sCommiPort, int cardinal, ref UInt32 hComm)
        {
            // Channel lookup, creation and handle issue all happen under the lock. Connect runs
            // after the lock is released, so a slow connect does not block other handles.
            int iret = 0;
            ICommunicate commTool = null;
            int iCTIndex = -1;
            lock (sThisLock)
            {
                // The search looks for a live entry whose tool reports a Position equal to port +
                // ":" + cardinal, e.g. "COM1" and 3 give "COM1:3". This is an exact string
                // compare, so it depends on how the tool formats Position. Slots nulled by
                // CloseChannel are skipped.
                for (int i = sCT_List.Count - 1; i >= 0; i--)
                {
                    if (sCT_List[i] != null && sCT_List[i].CommunicateTool.Position.Equals(sCommiPort + ":" + cardinal.ToString()))
                    {
                        // A reused channel gains one reference for the new handle, and no second
                        // tool is created.
                        sCT_List[i].Count += 1;
                        iCTIndex = i;
                        break;
                    }
                }
                if (iCTIndex < 0)
                {
                    // The transport is chosen by substring, ignoring case. A string containing
                    // "COM" goes to serial first, with the name upper-cased. "HID" goes to HID
                    // with the string unchanged. Anything else is treated as an Ethernet address.
                    if (sCommiPort.ToUpper().IndexOf("COM") >= 0)
                    {
                        commTool = new CSerialCommunicate(sCommiPort.ToUpper(), cardinal);
                    }
                    else if (sCommiPort.ToUpper().IndexOf("HID") >= 0)
                    {
                        commTool = new CHIDCommunicate(sCommiPort, cardinal);
                    }
                    else
                    {
                        commTool = new CEthernetCommunicate(sCommiPort, cardinal);
                    }
                    // A new entry starts with a count of 1, which stands for the handle being
                    // issued now.
                    CCT_Info newCTInfo = new CCT_Info(commTool);
                    sCT_List.Add(newCTInfo);
                    iCTIndex = sCT_List.Count - 1;
                }
                else
                {
                    commTool = sCT_List[iCTIndex].CommunicateTool;
                }
                // A handle is the incremented running counter, so the first handle after a reset
                // is 1 and 0 is never issued. The counter restarts only when CloseChannel clears
                // every table, so Add cannot meet a duplicate key.
                sCT_Count++;
                sCT_IndexTable.Add(sCT_Count, iCTIndex);
                hComm = sCT_Count;
            }

            // Connect is called for both new and reused tools. On failure the handle is released
            // at once and -1002 is returned, but hComm still holds that released value. Closing it
            // again is harmless, because its mapping is already -1.
            if (!commTool.Connect())
            {
                iret = -1002;
                CloseChannel(hComm);
            }
            return iret;
        }
        /// <summary>
        /// iStatus and iTiemout are ignored. cardinal is cast to int and passed straight to
        /// OpenChannel.
        /// </summary>
        public static int OpenChannelEX(string sCommiPort, UInt32 cardinal, int iStatus, ref UInt32 hComm, UInt32 iTiemout)
        {
            return OpenChannel(sCommiPort, (int)cardinal, ref hComm);
        }

        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：關閉通道
        //*****參數說明：hComm 串口句柄
        //*****返回說明：0:成功，<0:失敗
        ///////////////////////////////////////////////////////////////////////
        public static int CloseChannel(UInt32 hComm)
        {
            int iRet;
            bool isAllZero;
            int i;
            lock (sThisLock)
            {
                // iRet serves as the list index here and stays -1 for an unknown handle, so that
                // handle touches no entry.
                iRet = -1;
                if (sCT_IndexTable.ContainsKey(hComm))
                {
                    iRet = sCT_IndexTable[hComm];
                    // The mapping is set to -1 rather than removed. A second close of the same
                    // handle then finds -1 and cannot decrement the count twice.
                    sCT_IndexTable[hComm] = -1;
                }
                if (iRet >= 0 && iRet < sCT_List.Count && sCT_List[iRet] != null)
                {
                    // When the last reference goes, the tool is closed and its slot set to null
                    // instead of removed. Removing it would shift the indices that other handles
                    // still map to.
                    if ((--sCT_List[iRet].Count) <= 0)
                    {
                        sCT_List[iRet].CommunicateTool.Close();
                        sCT_List[iRet] = null;
                    }
                }
                //清空sCT_List和sCT_IndexTable和sCT_Count
                isAllZero = true;
                // The scan looks for any entry that still has references. If none remain, the
                // list, the handle table and the counter are all reset.
                for (i = sCT_List.Count - 1; i >= 0; i--)
                {
                    if (sCT_List[i] != null && sCT_List[i].Count > 0)
                    {
                        isAllZero = false;
                        break;
                    }
                }
                if (isAllZero)
                {
                    sCT_List.Clear();
                    sCT_IndexTable.Clear();
                    sCT_Count = 0;
                }
            }
            // This always returns 0, even for unknown or already-closed handles.
            return 0;
        }

        #endregion

        #region //Polling

        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：讀取刷卡器槽位信息(內部循環讀取)
        //*****參數說明：
        //	inDevice 讀頭對象
        //	inPrevRecord 讀頭最新值
        //	outBuffer 數據緩存區，刷卡信息存放位置，字符序列格式，至少需要1024個字節
        //	outRecord 數據緩存區中記錄的數量
        //*****返回說明：0:成功，<0:失敗，參照返回值列表
        ///////////////////////////////////////////////////////////////////////
        public static int Polling(ADeviceBase inDevice, int inPrevRecord, byte[] outBuffer, ref int outRecord)
        {
            // A null device gives -1004 before any I/O.
            if (inDevice == null) return -1004;
            int iRet = 0;
            int sysRecord = 0;
            // DoPolling fills outBuffer and sets iRet on failure. The size it reports into
            // sysRecord is discarded by this overload.
            if (!inDevice.DoPolling(inPrevRecord, outBuffer, ref sysRecord, ref iRet))
                return iRet;
            // The first byte of the filled buffer holds the number of records.
            outRecord = outBuffer[0];
            return 0;
        }
        /// <summary>
        /// Same as the overload above, but the size reported by DoPolling is passed back to the
        /// caller through tmpOutBufSize.
        /// </summary>
        public static int Polling(ADeviceBase inDevice, int inPrevRecord, byte[] outBuffer, ref int outRecord, ref int tmpOutBufSize)
        {
            if (inDevice == null) return -1004;
            int iRet = 0;
            if (!inDevice.DoPolling(inPrevRecord, outBuffer, ref tmpOutBufSize, ref iRet))
                return iRet;
            outRecord = outBuffer[0];
            return 0;
        }

        /// <summary>
        /// An unknown handle makes GetDeviceObjectByHandle return null, which the device overload
        /// maps to -1004.
        /// </summary>
        public static int Polling(int iNodeId, int iPrevRecord, byte[] stRecord, ref int iRecord,
            uint hComm, int iTimeout, string inAGC_String)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(hComm, iNodeId, iTimeout, GetAGC_ByString(inAGC_String));
            return Polling(reader, iPrevRecord, stRecord, ref iRecord);
        }

        /// <summary>
        /// Reads raw records into a local 1024-byte buffer and rewrites each one as a 72-byte ASCII
        /// slot in stRecord. No AGC bytes are passed to the device object.
        /// </summary>
        public static int PollingEx(int iNodeId, int iPrevRecord, byte[] stRecord, ref int iRecord,
            uint hComm, int iTimeout, int iCardType, int iCodeType)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(hComm, iNodeId, iTimeout, null);
            if (reader == null) return -1004;
            byte[] outBuffer = new byte[1024];
            Array.Clear(outBuffer, 0, 1024);
            int outRecord = 0;
            int iRet = 0;
            // outRecord receives the byte count reported by DoPolling, and the card-field length
            // is derived from it below.
            if (!reader.DoPolling(iPrevRecord, outBuffer, ref outRecord, ref iRet))
                return iRet;

            int iCount = outBuffer[0];
            // The buffer is taken as one count byte followed by iCount equal records, each with 8
            // fixed bytes plus a card field. Example: 37 bytes and 2 records give (36 / 2) - 8 =
            // 10. If the split is uneven or the count is 0, the length falls back to 10.
            int iLength = iCount > 0 && (outRecord - 1) % iCount == 0 ? (outRecord - 1) / iCount - 8 : 10;
            // Records are capped by how many 72-byte slots stRecord holds. A null stRecord gives
            // zero iterations and iRecord 0.
            int iMaxCount = stRecord == null ? 0 : Math.Min(iCount, stRecord.Length / 72);
            int index = 1;
            int i;
            for (i = 0; i < iMaxCount; i++)
            {
                // This guard stops before reading the 7 header bytes (status, time, interval) if
                // they would run past the buffer.
                if (index < 1 || index + 7 > outBuffer.Length) break;
                int status = 0;
                // The status is little-endian 16-bit, so bytes 0x34, 0x12 give 0x1234.
                status = outBuffer[index + 1];
                status *= 256;
                status += outBuffer[index];
                index += 2;
                // The four time bytes are unpacked by GetTimeFrom4Bytes.
                DateTime datetime = CRAC2400DLL.GetTimeFrom4Bytes(outBuffer[index], outBuffer[index + 1], outBuffer[index + 2], outBuffer[index + 3]);
                index += 4;
                int btInterval = 0;
                // An interval byte of 0 selects the 4-byte Wiegand form. Any other value selects
                // the variable-length card field followed by one code byte.
                btInterval = outBuffer[index];
                string hex = "";
                index++;
                int iLen = 0;
                int ipCode = 0;
                int itCode = 0;
                if (btInterval == 0)
                {//Wiegand
                    if (index + 4 > outBuffer.Length) break;
                    // The Wiegand value is big-endian 32-bit, so 00 12 AB CD gives 0x0012ABCD,
                    // later written as "0012ABCD". No code byte follows in this form.
                    itCode = ((outBuffer[index] & 0xff) << 24) |
                               ((outBuffer[index + 1] & 0xff) << 16) |
                               ((outBuffer[index + 2] & 0xff) << 8) |
                               ((outBuffer[index + 3] & 0xff));
                    index += 4;
                }
                else
                {//ASCII or Binary
                    if (index >= outBuffer.Length) break;
                    int subLen = 14;
                    // For card type 1 the field is read as packed nibbles, high nibble first, up
                    // to 14 digits. A byte of 0xFF ends it, and a low nibble of 0xF is skipped.
                    // Example: 0x12, 0x3F, 0xFF gives "123".
                    if (iCardType == 1)
                    {
                        for (iLen = 0; iLen < subLen && index + iLen / 2 < outBuffer.Length; iLen++)
                        {
                            if (outBuffer[index + iLen / 2] == 0xFF) break;
                            if (iLen % 2 == 0)
                                hex += (outBuffer[index + iLen / 2] >> 4).ToString("X");
                            else if ((outBuffer[index + iLen / 2] & 0xF) != 0xF)
                                hex += (outBuffer[index + iLen / 2] & 0xF).ToString("X");
                        }
                        // Skips the full derived card-field length, whatever number of digits
                        // was read.
                        index += iLength;
                    }
                    else
                    {
                        // A first byte of 0x80 or above carries a digit count in its low 7 bits.
                        // The following bytes are turned into hex text and cut to that count, so
                        // 0x86 keeps 6 characters.
                        int headChar = outBuffer[index];
                        if (headChar >= 0x80)
                        {
                            int num = headChar - 0x80;
                            byte[] tmpArr = new byte[subLen];
                            // The copy is limited to what remains in the buffer, and any unfilled
                            // tail of tmpArr stays zero.
                            int copyLen = Math.Min(subLen - 1, outBuffer.Length - index - 1);
                            Array.Copy(outBuffer, index + 1, tmpArr, 0, copyLen);
                            string tmpStr = CommMsg.Bytes2HexStr(tmpArr, false);
                            tmpStr = tmpStr.Substring(0, Math.Min(num, tmpStr.Length));
                            hex = tmpStr;
                            iLen = iLength;
                        }
                        else
                        {
                            // Otherwise the bytes are taken as ASCII characters until 0xFF or 14
                            // characters, whichever comes first.
                            for (iLen = 0; iLen < subLen && index + iLen < outBuffer.Length; iLen++)
                            {
                                if (outBuffer[index + iLen] == 0xFF) break;
                                hex += Convert.ToChar(outBuffer[index + iLen]);
                            }
                            // Both non-nibble branches advance by the derived field length,
                            // however many characters were kept.
                            iLen = iLength;
                        }
                        index += iLen;
                    }
                    // The code byte after the card field is only read when iCodeType is 1. The
                    // index still moves past it either way, so the next record stays aligned.
                    if (iCodeType == 1 && index >= 0 && index < outBuffer.Length)
                        ipCode = outBuffer[index] & 0xFF;
                    index++;
                }
                // Each slot is zeroed first, so unused bytes act as terminators. The layout is:
                // offset 0 code text, 12 time, 32 card text, 52 status, 62 interval as two hex
                // digits.
                Array.Clear(stRecord, i * 72, 72);
                // The Wiegand value is written as 8 hex digits. The code byte is written in hex
                // with no padding, so 0x0A gives "A".
                string itStr = btInterval == 0 ? itCode.ToString("X8") : ipCode.ToString("X");
                byte[] tByte = System.Text.Encoding.ASCII.GetBytes(itStr);
                Array.Copy(tByte, 0, stRecord, i * 72, tByte.Length);
                // Month and day are zero-padded by keeping the last two characters, so 3 gives
                // "03". The time text is then 19 characters, like "2024/03/15 10:30:45".
                string mon = "0" + datetime.Month.ToString();
                mon = mon.Substring(mon.Length - 2, 2);
                string day = "0" + datetime.Day.ToString();
                day = day.Substring(day.Length - 2, 2);
                string slTimeDate = datetime.Year.ToString() + "/" + mon + "/" + day + datetime.ToString(" HH:mm:ss");
                byte[] timeByte = System.Text.Encoding.ASCII.GetBytes(slTimeDate);
                Array.Copy(timeByte, 0, stRecord, i * 72 + 12, timeByte.Length);
                byte[] decbyte = System.Text.Encoding.ASCII.GetBytes(hex);
                Array.Copy(decbyte, 0, stRecord, i * 72 + 32, decbyte.Length);
                // A status below 255 is written in decimal; anything larger is written in hex, so
                // 300 gives "12C".
                string statusstr = (status >= 0 && status < 0xff) ? status.ToString("D") : status.ToString("X");
                byte[] status_byte = System.Text.Encoding.ASCII.GetBytes(statusstr);
                Array.Copy(status_byte, 0, stRecord, i * 72 + 52, status_byte.Length);
                string strTimeInvl = btInterval.ToString("X2");
                byte[] TimeInvlasicc = System.Text.Encoding.ASCII.GetBytes(strTimeInvl);
                Array.Copy(TimeInvlasicc, 0, stRecord, i * 72 + 62, TimeInvlasicc.Length);
            }
            // The count written back is the number of slots actually filled. It can be lower than
            // the device count if a bounds guard stopped the loop.
            iRecord = i;//讀出記錄個數
            return 0;
        }
        #endregion
        #region 时间操作

        /// <summary>
        /// Handle overloads pass a CDeviceAGC here. A null device, from an unknown handle, gives
        /// -1004.
        /// </summary>
        public static int GetDateTime(ADraromexBase inDevice, ref DateTime outDateTime)
        {
            if (inDevice == null) return -1004;
            int iRet = 0;
            if (!inDevice.DoGetDateTime(ref outDateTime, ref iRet))
                return iRet;
            return 0;
        }
        /// <summary>
        /// The AGC bytes are passed through as given, while the string overload parses them with
        /// GetAGC_ByString.
        /// </summary>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return GetDateTime(reader, ref outDateTime);
        }
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            return GetDateTime(reader, ref outDateTime);
        }
        /// <summary>
        /// The channel is closed even when opening failed. In that case the handle is already
        /// released, so this second close changes nothing.
        /// </summary>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout, byte[] inSAGC)
        {
            int iRet = 0;
            UInt32 hComm = 0;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = GetDateTime(inNodeID, ref outDateTime, hComm, inTimeout, inSAGC);
            CloseChannel(hComm);
            return iRet;
        }
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = GetDateTime(inNodeID, ref outDateTime, hComm, inTimeout, inAGC_String);
            CloseChannel(hComm);
            return iRet;
        }
        /// <summary>
        /// A null device gives -1004. Otherwise the return is 0, or the code DoSetDateTime
        /// reported.
        /// </summary>
        public static int SetDateTime(ADraromexBase inDevice, DateTime inDateTime)
        {
            if (inDevice == null) return -1004;
            int iRet = 0;
            if (!inDevice.DoSetDateTime(inDateTime, ref iRet))
                return iRet;
            return 0;
        }
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return SetDateTime(reader, inDateTime);
        }

        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            return SetDateTime(reader, inDateTime);
        }
        /// <summary>
        /// This overload opens a temporary channel, sets the time through the handle overload, then
        /// closes the channel in every case.
        /// </summary>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout, byte[] inSAGC)
        {
            int iRet = 0;
            UInt32 hComm = 0;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = SetDateTime(inNodeID, inDateTime, hComm, inTimeout, inSAGC);
            CloseChannel(hComm);
            return iRet;
        }
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = SetDateTime(inNodeID, inDateTime, hComm, inTimeout, inAGC_String);
            CloseChannel(hComm);
            return iRet;
        }
        #endregion
        #region 刷卡器參數設置
        #region SetSlaveDevice - 从属设备的参数设置

        /// <summary>
        /// 功能說明：從屬設備參數設置
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="inReaderID"></param>
        /// <param name="inTable"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns>0:成功，-4004:傳遞的緩衝區大小為0，</returns>
        public static int SetSlaveDevice(int inNodeID, int inReaderID, int inTable, byte[] inBuffer,
                                        int inBufSize, UInt32 inHandle, int inTimeout, string inAGC_String)
        {
            // -4004 is returned for a null or empty buffer, a non-positive size, or a size larger
            // than the buffer. This check runs before the handle is looked up.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
                return -4004;

            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            if (reader == null) return -1004;
            // The frame is a 7-byte header followed by the payload. The header holds the reader ID
            // (little-endian 16-bit), the timeout divided by 8 (little-endian 16-bit), the table
            // byte and the payload size (little-endian 16-bit). Example: a timeout of 1000 becomes
            // 125, stored as 0x7D, 0x00.
            int tmpBufSize = inBufSize + 7;
            byte[] tmpBuffer = new byte[tmpBufSize];
            tmpBuffer[0] = (byte)((inReaderID) & 0xFF);
            tmpBuffer[1] = (byte)(((inReaderID) & 0xFF00) >> 8);
            int tmp = inTimeout / 8;
            tmpBuffer[2] = (byte)((tmp) & 0xFF);
            tmpBuffer[3] = (byte)(((tmp) & 0xFF00) >> 8);
            tmpBuffer[4] = (byte)inTable;
            tmpBuffer[5] = (byte)((inBufSize) & 0xFF);
            tmpBuffer[6] = (byte)(((inBufSize) & 0xFF00) >> 8);
            Array.Copy(inBuffer, 0, tmpBuffer, 7, inBufSize);

            int iRet = 0;
            if (!reader.DoSetSlaveDevice(tmpBuffer, ref iRet))
                return iRet;
            return 0;
        }
        /// <summary>
        /// 功能說明：從屬設備參數設置
        /// </summary>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inReaderID"></param>
        /// <param name="inTable"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns>0:成功，-4004:傳遞的緩衝區大小為0，</returns>
        public static int SetSlaveDevice(string inAddress, int inPort, int inNodeID, int inReaderID, int inTable, byte[] inBuffer,
                                        int inBufSize, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0;

            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = SetSlaveDevice(inNodeID, inReaderID, inTable, inBuffer, inBufSize, hComm, inTimeout, inAGC_String);

            CloseChannel(hComm);
            return iRet;
        }
        #endregion
        #region GetSystemParameter - 从属设备的参数获取
        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：讀取讀頭參數信息
        //*****參數說明：
        //	inDeviceRW 刷卡器對象
        //	outBuffer 數據緩存區，刷卡信息存放位置，不低於128個字節
        //	outBufSize 數據緩存區中記錄的數量
        //*****返回說明：0:成功，<0:失敗，參照返回值列表
        ///////////////////////////////////////////////////////////////////////
        public static int GetSystemParameter(ADeviceBaseRW inDeviceRW, byte[] outBuffer, ref int outBufSize)
        {
            // A null device gives -1004. outBufSize is set by DoGetSystemParameter.
            if (inDeviceRW == null) return -1004;
            int iRet = 0;
            if (!inDeviceRW.DoGetSystemParameter(outBuffer, ref outBufSize, ref iRet))
                return iRet;
            return 0;
        }
        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：讀取讀頭參數信息
        //*****參數說明：
        //	iNodeID 讀頭
        //	outBuffer 數據緩存區，刷卡信息存放位置，不低於128個字節
        //	outBufLen 數據緩存區中記錄的數量
        //	hComm 通道句柄
        //*****返回說明：0:成功，<0:失敗，參照返回值列表
        ///////////////////////////////////////////////////////////////////////
        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            return GetSystemParameter(reader, outBuffer, ref outBufSize);
        }
        /// <summary>
        /// This overload uses a temporary channel that is closed whether or not opening succeeded.
        /// </summary>
        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0; ;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, hComm, inTimeout, inAGC_String);
            CloseChannel(hComm);
            return iRet;
        }
        #endregion
        #region SetSystemParameter - 从属设备的参数设置
        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：設置刷卡器的參數信息
        //*****參數說明：
        //	inDeviceRW 刷卡器對象
        //	inBuffer 數據緩存區，待設置信息，不大於128個字節
        //	inBufSize 待設置信息的大小
        //*****返回說明：0:成功，<0:失敗，參照返回值列表
        ///////////////////////////////////////////////////////////////////////
        public static int SetSystemParameter(ADeviceBaseRW inDeviceRW, byte[] inBuffer, int inBufSize)
        {
            // A null device gives -1004. The buffer and size are passed to DoSetSystemParameter
            // without being checked here.
            if (inDeviceRW == null) return -1004;
            int iRet = 0;
            if (!inDeviceRW.DoSetSystemParameter(inBuffer, inBufSize, ref iRet))
                return iRet;
            return 0;
        }
        #endregion
        #endregion
        #region 設備信息 - 获取 "读头状态" 与 "刷卡状态(暂未)"
        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：讀取讀頭的信息
        //*****參數說明：
        //  hComm 通道句柄
        //  iNodeID 讀頭
        //*****返回說明：0:成功，<0:失敗，參照返回值列表
        ///////////////////////////////////////////////////////////////////////
        public static int GetLiveDeviece(int inNodeID, int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, UInt32 inHandle, int inTimeout, string inAGC_String)
        {
            // inStart and inEnd are passed unchanged to DoGetLiveDeviece, which fills outBuffer
            // and sets outBufSize.
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            if (reader == null) return -1004;

            int iRet = 0;
            if (!reader.DoGetLiveDeviece(inStart, inEnd, outBuffer, ref outBufSize, ref iRet))
                return iRet;
            return 0;
        }
        /// <summary>
        /// This overload opens a temporary channel, queries it and always closes it.
        /// </summary>
        public static int GetLiveDeviece(string inAddress, int inPort, int inNodeID, int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0; ;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = GetLiveDeviece(inNodeID, inStart, inEnd, outBuffer, ref outBufSize, hComm, inTimeout, inAGC_String);
            CloseChannel(hComm);
            return iRet;

        }

        ///////////////////////////////////////////////////////////////////////
        //*****功能說明：讀取讀頭的設備類型
        //*****參數說明：
        //  hComm 通道句柄
        //  iNodeID 讀頭
        //  outBytes 設備字符類型緩存區
        ///////////////////////////////////////////////////////////////////////
        public static int GetDevieceType(int inNodeID, byte[] outBuffer, ref int outBufSize, UInt32 inHandle, int inTimeout, string inAGC_String)
        {
            // DoGetDevieceType fills outBuffer and sets outBufSize. An unknown handle gives -1004.
            CDeviceAGC reader = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, GetAGC_ByString(inAGC_String));
            if (reader == null) return -1004;

            int iRet = 0;
            if (!reader.DoGetDevieceType(outBuffer, ref outBufSize, ref iRet))
                return iRet;
            return 0;
        }
        /// <summary>
        /// This overload opens a temporary channel, queries it and always closes it.
        /// </summary>
        public static int GetDevieceType(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout, string inAGC_String)
        {
            int iRet = 0;
            UInt32 hComm = 0; ;
            iRet = OpenChannel(inAddress, inPort, ref hComm);
            if (iRet == 0)
                iRet = GetDevieceType(inNodeID, outBuffer, ref outBufSize, hComm, inTimeout, inAGC_String);
            CloseChannel(hComm);
            return iRet;
        }

        /// <summary>
        /// This talks to the tool directly instead of through CDeviceAGC, so it connects on demand
        /// and returns -3002 if that fails. The caller's buffer must hold at least 3 bytes.
        /// </summary>
        public static int GetAgentCode(UInt32 inHandle, int iNodeID, byte[] outAgentData, ref int outAgentDataLen, UInt32 iTimeout)
        {
            ICommunicate commTool = GetCommunicateTool_ByHandle(inHandle);
            if (commTool == null) return -1004;
            if (!commTool.IsConnected && !commTool.Connect())
                return -3002;
            // The timeout is set on the shared tool, so it also applies to every other handle on
            // the same channel.
            commTool.Timeout = (int)iTimeout;
            Random tmpRandom = new Random((int)DateTime.Now.Ticks);
            // Random.Next excludes its upper bound, so the value is 1 to 253. It is mixed into the
            // encoded command.
            int iRandom = tmpRandom.Next(1, 0xfe);//1-253
            byte[] cmdData = new byte[] { 0x42 };//get agent code
            // The single command byte 0x42 is encoded with the node ID and the random value into
            // the frame that is sent.
            byte[] key = CAGC1991.sReadWriteEncode(iNodeID, iRandom, cmdData, null);
            int iRet = 0;
            byte[] retBuffer = commTool.Talk(key, 0, key.Length, ACommunicateBase.GCU_CheckBuffer);
            // CheckTalkReadBuffer sets iRet when the reply is missing or fails its check, and that
            // code is returned.
            if (!ADeviceBase.CheckTalkReadBuffer(retBuffer, ref iRet)) return iRet;

            byte[] tmpAgent = new byte[3];
            Array.Copy(retBuffer, 3, tmpAgent, 0, 3);
            // The three bytes at offset 3 are decrypted using reply byte 1 and the third- and
            // second-to-last bytes as further inputs.
            byte[] agentData = CAGC1991.DecryptionAgentCode(tmpAgent, retBuffer[1], retBuffer[retBuffer.Length - 3], retBuffer[retBuffer.Length - 2]);
            // -3005 is returned when decryption yields fewer than 3 bytes.
            if (agentData == null || agentData.Length < 3) return -3005;
            Array.Copy(agentData, outAgentData, 3);
            outAgentDataLen = 3;
            return 0;
        }
        /// <summary>
        /// The buffer size is checked (-1103) before any channel is opened. An open failure is
        /// reported as -9002 rather than OpenChannel's own code.
        /// </summary>
        public static int GetAgentCode(string sCommiPort, int cardinal, int iNodeID, byte[] outAgentData, ref int outAgentDataLen, UInt32 iTimeout)
        {
            if (outAgentData == null || outAgentData.Length < 3)
                return -1103;
            int iRet = 0;
            UInt32 hComm = 0;
            if (OpenChannel(sCommiPort, cardinal, ref hComm) == 0)
            {
                iRet = GetAgentCode(hComm, iNodeID, outAgentData, ref outAgentDataLen, iTimeout);
            }
            else
            {
                iRet = -9002;
            }
            CloseChannel(hComm);
            return iRet;
        }

        #endregion

        /// <summary>
        /// The four bytes form a little-endian 32-bit value. Bits 0-5 hold seconds, 6-11 minutes,
        /// 12-16 hours, 17-21 day, 22-25 month and 26-31 years after 2000, covering 2000-2063.
        /// Example: AD A7 DE 60 gives 2024-03-15 10:30:45.
        /// </summary>
        public static System.DateTime GetTimeFrom4Bytes
            (byte inByte1, byte inByte2, byte inByte3, byte inByte4)
        {
            int second = inByte1 & 0x3F;//Bit0-Bit5
            int minute = ((inByte2 & 0xF) << 2) | ((inByte1 & 0xC0) >> 6);//Bit6-Bit11
            int hour = ((inByte3 & 0x1) << 4) | ((inByte2 & 0xF0) >> 4);//Bit12-Bit16
            int day = (inByte3 & 0x3E) >> 1;//Bit17-Bit21
            int month = ((inByte4 & 0x3) << 2) | ((inByte3 & 0xC0) >> 6);//Bit22-Bit25
            int year = 2000 + ((inByte4 & 0xFC) >> 2);//Bit26-Bit31

            DateTime datetime;

            // Field values that form no valid date, such as day 0 or month 13, make the
            // constructor throw, and the result falls back to DateTime's default value.
            try
            {
                datetime = new DateTime(year, month, day, hour, minute, second);
            }
            catch
            {
                datetime = new DateTime();
            }
            return datetime;
        }
        #region some key public property - 一些重要屬性

        /// <summary>
        /// One lock guards the handle counter, the handle table and the channel list, which are
        /// always changed together.
        /// </summary>
        private static object sThisLock = new Object();
        /// <summary>
        /// This holds the last handle issued. It is reset to 0 only when every channel is gone.
        /// </summary>
        private static volatile UInt32 sCT_Count = 0;
        /// <summary>
        /// Maps each handle to its index in sCT_List. A closed handle keeps an entry of -1 until
        /// the next full reset.
        /// </summary>
        private static Dictionary<UInt32, int> sCT_IndexTable = new Dictionary<UInt32, int>();
        /// <summary>
        /// Entries stay at fixed positions, and closed ones are nulled rather than removed, so
        /// stored indices remain valid until the list is cleared.
        /// </summary>
        private static List<CCT_Info> sCT_List = new List<CCT_Info>();
        /// <summary>
        /// Pairs one communication tool with the number of open handles that refer to it.
        /// </summary>
        private class CCT_Info
        {
            private volatile int _Count;
            private ICommunicate _CommunicateTool;
            public int Count
            {
                get { return _Count; }
                set { _Count = value; }
            }
            public ICommunicate CommunicateTool
            {
                get { return _CommunicateTool; }
            }
            /// <summary>
            /// The count starts at 1, which stands for the handle that caused the entry to be
            /// created.
            /// </summary>
            public CCT_Info(ICommunicate inCT)
            {
                _CommunicateTool = inCT;
                _Count = 1;
            }
            /// <summary>
            /// The finalizer only drops the reference. Closing the tool is done in CloseChannel
            /// when the count reaches zero.
            /// </summary>
            ~CCT_Info()
            {
                _CommunicateTool = null;
            }
            public bool Equals(string inTarget)
            {
                return _CommunicateTool.Equals(inTarget);
            }
        }
        /// <summary>
        /// Returns null for an unknown handle, for a released handle mapped to -1, or for a slot
        /// that has been nulled.
        /// </summary>
        public static ICommunicate GetCommunicateTool_ByHandle(UInt32 hComm)
        {
            lock (sThisLock)
            {
                if (!sCT_IndexTable.ContainsKey(hComm)) return null;
                int iCTIndex = sCT_IndexTable[hComm];
                if (iCTIndex < 0 || iCTIndex >= sCT_List.Count || sCT_List[iCTIndex] == null)
                    return null;
                return sCT_List[iCTIndex].CommunicateTool;
            }
        }

        /// <summary>
        /// Parses a dotted string into exactly three bytes, e.g. "1.2" gives {1, 2, 0}. Parts that
        /// are missing, out of range (such as "300") or not numbers become 0. Extra parts are
        /// ignored, and null or empty input gives three zeros.
        /// </summary>
        public static byte[] GetAGC_ByString(string inAGC_String)
        {
            byte[] btAGC = new byte[3];
            if (!string.IsNullOrEmpty(inAGC_String))
            {
                string[] tmpArr = inAGC_String.Split('.');
                int tmpCnt = tmpArr.Length;
                for (int i = 0; i < tmpCnt && i < 3; i++)
                {
                    try { btAGC[i] = Convert.ToByte(tmpArr[i]); }
                    catch { btAGC[i] = 0; }
                }
            }
            return btAGC;
        }
        /// <summary>
        /// A new CDeviceAGC is built on every call. The timeout is written to the shared tool, so
        /// it applies to all handles on that channel.
        /// </summary>
        public static CDeviceAGC GetDeviceObjectByHandle(UInt32 hComm, int iNodeId, int iTimeout, byte[] inAGC)
        {
            ICommunicate commTool = GetCommunicateTool_ByHandle(hComm);
            if (commTool == null) return null;
            commTool.Timeout = iTimeout;
            return new CDeviceAGC(commTool, iNodeId, inAGC);
        }
        #endregion
    }
}
