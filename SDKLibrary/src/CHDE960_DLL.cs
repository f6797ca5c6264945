/*
 * Exposes HDE-960/970 device commands as static methods that return integer result codes. Each
 * handle-based method gets a CDeviceHDE960 bound to the communication object registered for that
 * handle, with the caller's timeout applied. It then either passes the device to a CRAC2400DLL
 * helper or calls one of the device's Do* methods, and turns a false return into the sw2 status it
 * reported. Each address-based overload opens a channel, runs its handle-based twin only when
 * opening returned 0, closes the handle in every case and returns the result. PollingEx unpacks
 * raw event records into fixed 72-byte ASCII slots, and the flash methods move data in 512-byte
 * chunks.
 */
using System;
using System.Text;
using CommLibrary;

namespace SDKLibrary
{
    /// <summary>
    /// 生成編號 3.1.3.2
    /// </summary>
    public enum DeviceDowmloadMode
    {
        /// <summary>
        /// The values start at 1, so a default(DeviceDowmloadMode), which is 0, matches no named
        /// member.
        /// </summary>
        AllDownload = 1,
        DiffDowmload = 2,
        AllDownloadfp = 3,
        DiffDowmloadfp = 4
    }
}

namespace SDKLibrary.CommunicateTools
{

    /// <summary>
    /// HDE-960JE/HDE-970JM-R Library V3.0
    /// 
    /// This file include all functions
	/// If near-ip device is HDE-960JE / HDE-970JM-R / HDE-972JM-R, rs-485 device maybe include HDE-960, HDE-970-R, HDE-972
    /// </summary>
    public static class CHDE960_DLL
    {

        /// <summary>
        /// 檢查是否為許可設備類型
        /// </summary>
        /// <param name="inDevice">設備類型</param>
        /// <returns>true:允許</returns>
        public static bool IsAllowDevice(string inDevice)
        {
            // Matches a model name anywhere inside inDevice, not only as a prefix, scanning the
            // list from its last entry and stopping at the first hit. For example "HDE-970PE-R v2"
            // contains "HDE-970PE-R" and returns true. A null inDevice throws on IndexOf.
            bool result = false;
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i; i--)
            {
                result = inDevice.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
                if (result) break;
            }
            return result;
        }

        /// <summary>
        /// 產生設備類型的SQL條件
        /// </summary>
        /// <param name="inTarget">比對欄位</param>
        /// <returns>SQL條件字串</returns>
        public static string GetDeviceSQL(string inTarget)
        {
            // Builds a parenthesised OR chain of prefix LIKE tests in reverse list order, e.g. " (
            // col like 'HDE-972PM-R%'  OR  ...  col like 'HDE-960PE%'  ) " for inTarget "col".
            // Unlike IsAllowDevice, the model must open the column value.
            StringBuilder sb = new StringBuilder();
            sb.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i; i--)
            {
                sb.Append(string.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST[i], inTarget));
                // Appends the separator only between terms, so no OR follows the last term, which
                // is index 0.
                if (0 < i) sb.Append(" OR ");
            }
            sb.Append(" ) ");
            return sb.ToString();
        }

        /// <summary>
        /// 設備類型列表
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST = { "HDE-960PE", "HDE-960PM", "HDE-970PE-R", "HDE-970PM-R", "HDE-972PM-R" };
        //開啟通訊路徑為Socket
        public static int OpenChannel(String inAddress, int inPort, ref uint outHandle)
        {
            // On success outHandle receives the handle that every handle-based method below passes
            // to GetDeviceObjectByHandle.
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }
        //關閉通訊路徑為Socket
        public static int CloseChannel(uint inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }
        //Polling
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // The device object may be null for an unknown handle and is passed to the helper as
            // it is, so the result code comes entirely from CRAC2400DLL.Polling.
            return CRAC2400DLL.Polling(dev, inPrevRecord, outBuffer, ref outRecord);
        }
        //Polling(New)
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // An unknown handle gives no communication object, so nothing is sent and a channel
            // error is returned.
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            // Raw reply buffer. Byte 0 holds the record count, and each record after it starts
            // with its own length byte.
            byte[] buf = new byte[1024];
            Array.Clear(buf, 0, buf.Length);
            int len = 0;
            int outSW2 = 0;

            // On a failed exchange the device's sw2 status is the result, and outRecord and
            // outBuffer stay untouched.
            if (!dev.DoPolling(inPrevRecord, buf, ref len, ref outSW2))
            {
                return outSW2;
            }

            #region .. get polling data ..

            int cnt = buf[0];
            int pos = 1;

            for (int i = 0; i < cnt; i++)
            {
                int wId = inNodeID;
                // Stops before reading a length byte past the end of the raw buffer.
                if (pos >= buf.Length) return (int)ReturnCode.RC_DevCommError;
                int wTotalLen = buf[pos++];
                // A record needs at least 6 bytes: one format byte, one member byte and four time
                // bytes. It must also fit inside the raw buffer, and outBuffer must have room for
                // slot i. For example, three records need outBuffer.Length of at least 216.
                if (wTotalLen < 6 || buf.Length < pos + wTotalLen || outBuffer.Length < (i + 1) * 72)
                    return (int)ReturnCode.RC_DevCommError;

                int wOfs = 0;

                // The high nibble becomes wFormat, which is later used as the number of card-ID
                // bytes. The low nibble wFmtLen carries the 0x08 flag tested below and is echoed
                // into the command field of the slot.
                int wFormat = (buf[pos + wOfs] & 0xF0) >> 4;
                int wFmtLen = buf[pos + wOfs] & 0x0f;
                wOfs += 1;

                int wMemberID = buf[pos + wOfs];
                wOfs += 1;

                int wPtr = pos + wOfs;
                int wTime1 = buf[wPtr];
                int wTime2 = buf[wPtr + 1];
                int wTime3 = buf[wPtr + 2];
                int wTime4 = buf[wPtr + 3];
                // The four bytes after the header are decoded into the event time by the shared
                // CRAC2400DLL helper.
                DateTime wDateTime = CRAC2400DLL.GetTimeFrom4Bytes((byte)wTime1, (byte)wTime2, (byte)wTime3, (byte)wTime4);
                wOfs += 4;

                // Caps the card-ID byte count to what is left in the record. With wTotalLen 8 and
                // wOfs 6, at most 2 bytes are read even if the nibble says more.
                wFormat = wTotalLen - wOfs < wFormat ? wTotalLen - wOfs : wFormat;

                int wPtr2 = pos + wOfs;
                int wCardID = 0;
                string wCardID_HID = "";
                // With flag 0x08 set, at most two card bytes are folded big-endian into a number.
                // For example 0x12, 0x34 gives 0x1234, and wCardID_HID stays empty.
                if ((wFmtLen & 0x08) == 0x08)
                {
                    wFormat = 2 < wFormat ? 2 : wFormat;
                    for (int j = 0; j < wFormat; j++)
                    {
                        wCardID = (wCardID << 8) | buf[wPtr2 + j];
                    }
                }
                else
                {
                    // When the first card byte exceeds 0x80, the bytes are rendered as hex and the
                    // first two digits, which are that byte, are dropped. For example 0x81 0x23
                    // 0x45 gives "812345" and then "2345". Otherwise each byte is taken as one
                    // character.
                    if (wFormat > 0 && buf[wPtr2] > 0x80)
                    {
                        byte[] bytesHex = new byte[wFormat];
                        Array.Copy(buf, wPtr2, bytesHex, 0, wFormat);
                        wCardID_HID = BitConverter.ToString(bytesHex).Replace("-", "").Substring(2);
                    }
                    else
                    {
                        for (int j = 0; j < wFormat; j++)
                        {
                            wCardID_HID += Convert.ToChar(buf[wPtr2 + j]);
                        }
                    }
                    wOfs += wFormat;
                }

                // Moves to the next record by the declared record length, whatever number of bytes
                // was parsed above.
                pos += wTotalLen;

                // ----------------------------------------------
                // insert one event.
                Array.Clear(outBuffer, (i * 72), 72);
                // At least four uppercase hex digits. It is "0000" when the 0x08 branch was not
                // taken, because wCardID then stays 0.
                string strCardID = wCardID.ToString("X4");
                byte[] _CardID = System.Text.Encoding.ASCII.GetBytes(strCardID);
                Array.Copy(_CardID, 0, outBuffer, i * 72, _CardID.Length);

                // Pads to two digits by prefixing "0" and keeping the last two characters: "3"
                // gives "03" and "12" gives "012", then "12".
                string TimeMonth = "0" + wDateTime.Month.ToString();
                TimeMonth = TimeMonth.Substring(TimeMonth.Length - 2, 2);

                string TimeDay = "0" + wDateTime.Day.ToString();
                TimeDay = TimeDay.Substring(TimeDay.Length - 2, 2);

                // Produces yyyy/MM/dd followed by a space and HH:mm:ss.
                string TimeData = wDateTime.Year.ToString() + "/" + TimeMonth + "/" + TimeDay +
                    wDateTime.ToString(" HH:mm:ss");
                byte[] _TimeTemp = System.Text.Encoding.ASCII.GetBytes(TimeData);
                Array.Copy(_TimeTemp, 0, outBuffer, (i * 72) + 12, _TimeTemp.Length);

                byte[] _CardHID = System.Text.Encoding.ASCII.GetBytes(wCardID_HID);
                Array.Copy(_CardHID, 0, outBuffer, (i * 72) + 32, _CardHID.Length);

                // The node ID the caller passed in is written here, not the member byte from the
                // record.
                string swMemberID = wId.ToString("D");
                byte[] _MemberID = System.Text.Encoding.ASCII.GetBytes(swMemberID);
                Array.Copy(_MemberID, 0, outBuffer, (i * 72) + 52, _MemberID.Length);

                // Packs the low nibble above the member byte. For example wFmtLen 0x8 and member
                // 0x05 give 0x0805, written as "0805".
                string strCmd = ((wFmtLen << 8) + wMemberID).ToString("X4");
                byte[] _Cmd = System.Text.Encoding.ASCII.GetBytes(strCmd);
                Array.Copy(_Cmd, 0, outBuffer, (i * 72) + 62, _Cmd.Length);

                // end of copy datas.
                // ----------------------------------------------
            }

            #endregion

            // The count is reported only after every record passed the checks above.
            outRecord = buf[0];
            return 0;
        }
        //讀取設備時間
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // Like Polling, a null device from an unknown handle goes straight to the helper,
            // which decides the result code.
            return CRAC2400DLL.GetDateTime(dev, ref outDateTime);
        }
        //讀取設備時間
        public static int GetDateTime(String inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            // The address-based overloads share one shape. Open a socket channel, run the
            // handle-based overload only when opening returned 0, and call CloseChannel even when
            // opening failed. An open failure's code is returned unchanged.
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = GetDateTime(inNodeID, ref outDateTime, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //設定設備時間
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.SetDateTime(dev, inDateTime);
        }
        //設定設備時間
        public static int SetDateTime(String inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SetDateTime(inNodeID, inDateTime, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //讀取設備版本
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            // len starts as the buffer capacity and is overwritten by the device with the number
            // of bytes it returned.
            int len = 16;
            byte[] buf = new byte[16];
            int sw2 = 0;

            if (!dev.DoGetVersion(buf, ref len, ref sw2))
                return sw2;

            // Only a full 16-byte reply is formatted. buf[1] is printed in decimal, buf[2] as two
            // hex digits, and buf[4] to buf[6] as two-digit hex after "20". For example buf[1]=3
            // and buf[2]=0x10 begin "3.10". A shorter reply still returns RC_Ok with a text that
            // reports its length.
            if (len >= 16)
                outVersion = string.Format("{0}.{1} , 20{2}/{3}/{4}", buf[1].ToString(), buf[2].ToString("X2"), buf[4].ToString("X2"), buf[5].ToString("X2"), buf[6].ToString("X2"));
            else
                outVersion = string.Format("Return Length of Version Data: {0}", len);

            return (int)ReturnCode.RC_Ok;
        }
        //讀取設備版本
        public static int GetVersion(String inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = GetVersion(inNodeID, ref outVersion, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //燒錄韌體程式
        public static int SetFlashMemory(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            //* 1. check parameters first ...
            if (inBuffer == null) return -4004;
            // A null or empty image gives -4004 before any channel lookup.
            if (inBuffer.Length <= 0) return -4004;
            // Clamps the write size to the array. A 1000-byte array with inBufSize 4096 writes
            // 1000 bytes.
            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;

            //* 2. check communicate device object first ...
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            //* 3. prepare temp buffer for download ...
            int result = 0;
            // Writes in chunks of up to 512 bytes at device offset inOffset + i. For example 1300
            // bytes are sent as 512, 512 and 276 bytes at +0, +512 and +1024. If inBufSize is 0 or
            // negative, nothing is sent and 0 is returned.
            for (int i = 0; i < inBufSize; i += 512)
            {
                int len = (inBufSize - i) > 512 ? 512 : (inBufSize - i);

                byte[] buf = new byte[len];
                Array.Copy(inBuffer, i, buf, 0, len);

                //* 4. do command func ...
                int sw2 = 0;
                // Stops at the first failed chunk and returns its sw2. Chunks sent before it have
                // already been written.
                if ((len <= 0) || !dev.DoSetFlash(inOffset + i, buf, len, ref sw2))
                {
                    result = sw2;
                    break;
                }
            }

            return result;
        }
        //燒錄韌體程式
        public static int SetFlashMemory(String inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SetFlashMemory(inNodeID, inOffset, inBuffer, inBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //讀取設備韌體
        public static int GetFlashMemory(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            //* 1. check parameters first ...
            if (outBuffer == null) return -4005;
            if (outBuffer.Length <= 0) return -4005;
            // A null or empty buffer, or a non-positive requested length, gives -4005.
            if (ioLength <= 0) return -4005;

            //* 2. check communicate device object first ...
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            //* 3. prepare temp buffer for upload ...            
            int ofs = 0;
            int len2 = outBuffer.Length;
            int result = 0;
            // Reads in chunks of up to 512 bytes from device offset inOffset + i until ioLength
            // bytes have been requested.
            for (int i = 0; i < ioLength; i += 512)
            {
                int len = (ioLength - i) > 512 ? 512 : (ioLength - i);

                byte[] buf = new byte[len];

                //* 4. do command func ...
                int sw2 = 0;
                // len goes in as the requested size and comes back as the number of bytes the
                // device actually returned.
                if ((len <= 0) || !dev.DoGetFlash(inOffset + i, len, buf, ref len, ref sw2))
                {
                    result = sw2;
                    break;
                }

                //判斷資料長度上限，若傳入資料超過輸出緩衝區長度，則補DevCommError隨後跳離迴圈
                int len3 = len <= (len2 - ofs) ? len : (len2 - ofs);
                if (len3 <= 0)
                {
                    result = (int)ReturnCode.RC_DevCommError;
                    break;
                }

                Array.Copy(buf, 0x00, outBuffer, ofs, len3);
                ofs += len3;
            }
            // ioLength is rewritten to the bytes actually copied, on failure as well as success.
            ioLength = ofs;

            return result;
        }
        //讀取設備韌體
        public static int GetFlashMemory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = GetFlashMemory(inNodeID, inOffset, outBuffer, ref ioLength, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }

        public static int Init(int inNodeID, uint inHandle, int inTimeout, int inMode)
        {
            // Same operation with the parameters in a different order, forwarded to the main Init.
            return Init(inNodeID, inMode, inHandle, inTimeout);
        }
        //初始化設備
        public static int Init(int inNodeID, int inMode, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;

            if (!dev.DoInit(inMode, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //初始化設備
        public static int Init(string inAddress, int inPort, int inNodeID, int inMode, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = Init(inNodeID, inMode, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //讀取系統參數
        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // No null check here: the device, null or not, is handed to the CRAC2400DLL helper
            // along with the caller's buffer and size.
            return CRAC2400DLL.GetSystemParameter(dev, outBuffer, ref outBufSize);
        }
        //讀取系統參數
        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //寫入系統參數
        public static int SetSystemParameter(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // Like GetSystemParameter, the helper receives the device without a null check and
            // decides the result.
            return CRAC2400DLL.SetSystemParameter(dev, inBuffer, inBufSize);
        }
        //寫入系統參數
        public static int SetSystemParameter(String inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SetSystemParameter(inNodeID, inBuffer, inBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }

        public static int DoMultiAddCard(int inNodeID, uint inHandle, int inTimeout, byte[] inBuffer)
        {
            // Sends the whole array as one multi-card block. A null inBuffer throws on Length
            // before any channel lookup.
            return MultiAddCard(inNodeID, inBuffer, inBuffer.Length, inHandle, inTimeout);
        }
        //多筆加卡
        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;

            // The caller's buffer and size go to the device as they are, and a failure returns the
            // device's sw2.
            if (!dev.DoMultiAddCard(inBuffer, inBufSize, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //多筆加卡
        public static int MultiAddCard(String inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = MultiAddCard(inNodeID, inBuffer, inBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }

        /// <summary>
        /// Takes raw card bytes and sends their full length. A null inBuffer throws only after the
        /// device lookup, when Length is read.
        /// </summary>
        public static int DoSingleDeleteCard(int inNodeID, uint inHandle, int inTimeout, byte[] inBuffer)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;

            if (!dev.DoSingleDeleteCard(inBuffer, inBuffer.Length, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //單筆刪卡
        public static int SingleDeleteCard(int inNodeID, string inCardID, uint inHandle, int inTimeout)
        {
            // A null or empty card ID gives -9004 before the handle is used.
            if (string.IsNullOrEmpty(inCardID)) return -9004;

            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int buflen = inCardID.Length;
            byte[] data = new byte[buflen];
            Array.Clear(data, 0, data.Length);
            // Each character is cast to a byte, keeping only its low 8 bits, so "A1" becomes 0x41
            // 0x31. The full string length is sent.
            for (int i = 0; i < buflen; i++) data[i] = (byte)inCardID[i];
            int sw2 = 0;
            if (!dev.DoSingleDeleteCard(data, buflen, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //單筆刪卡
        public static int SingleDeleteCard(String inAddress, int inPort, int inNodeID, string inCardID, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SingleDeleteCard(inNodeID, inCardID, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //單筆查詢
        public static int SingleQueryCard(int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout)
        {
            if (string.IsNullOrEmpty(inCardID)) return -9004;

            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;
            byte[] data = new byte[16];
            Array.Clear(data, 0, 16);
            int buflen = inCardID.Length;
            // The query key is capped at 16 characters. A 20-character ID sends its first 16, and
            // shorter IDs leave the rest of the 16-byte array zeroed, though only buflen bytes are
            // passed on.
            buflen = (buflen > 16) ? 16 : buflen;
            for (int i = 0; i < buflen; i++) data[i] = (byte)inCardID[i];
            if (!dev.DoSingleQueryCard(data, buflen, outBuffer, ref outBufSize, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //單筆查詢
        public static int SingleQueryCard(String inAddress, int inPort, int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SingleQueryCard(inNodeID, inCardID, outBuffer, ref outBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }
        //全部刪卡
        public static int AllDeleteCard(int inNodeID, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;
            // Sends a single erase command with no payload. Success maps to RC_Ok and failure to
            // the device's sw2.
            if (!dev.DoAllDeleteCard(ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //全部刪卡
        public static int AllDeleteCard(String inAddress, int inPort, int inNodeID, uint inHandle, int inTimeout)
        {
            int inResult = 0;
            uint Handle = 0;

            inResult = OpenChannel(inAddress, inPort, ref Handle);
            if (inResult == 0)
            {
                inResult = AllDeleteCard(inNodeID, Handle, inTimeout);
            }
            CloseChannel(Handle);

            return inResult;
        }
        //設定讀卡機功能
        public static int SetMifareReader(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeviceHDE960 dev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (dev == null) return (int)ReturnCode.RC_ChannelError;

            int sw2 = 0;
            // The reader settings are passed through unparsed with the caller's size.
            if (!dev.DoSetMifareReader(inBuffer, inBufSize, ref sw2))
                return sw2;

            return (int)ReturnCode.RC_Ok;
        }
        //設定讀卡機功能
        public static int SetMifareReader(String inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int inResult = 0;
            uint inHandle = 0;

            inResult = OpenChannel(inAddress, inPort, ref inHandle);
            if (inResult == 0)
            {
                inResult = SetMifareReader(inNodeID, inBuffer, inBufSize, inHandle, inTimeout);
            }
            CloseChannel(inHandle);

            return inResult;
        }

        /// <summary>
        /// Builds a new device wrapper on every call rather than caching one. It returns null when
        /// the handle has no registered communication object, and otherwise sets that object's
        /// Timeout to the caller's value before the command runs.
        /// </summary>
        private static CDeviceHDE960 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout)
        {
            ICommunicate comm = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (comm == null) return null;
            comm.Timeout = inTimeout;
            return new CDeviceHDE960(comm, inNodeID);
        }
        
    }
}
