using System;
using System.Collections.Generic;
using System.Text;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    ///  HT device DLL Interface ForCHT China only!!
    /// </summary>
    public static class CHTA_DLL
    {

        /// <summary>
        /// Default Card Length If InParam(inLength) <=0 start with this
        /// </summary>
        public static readonly int DEFAULT_CARD_LENGTH = 16;

        /// <summary>
        /// Only PF Device AGC Protocol support
        /// </summary>
        public static readonly string[] AGC_DEVICE_LIST = new string[]{
                                                            "HTA-860PE",
                                                            "HTA-860PM",
                                                            "HTA-860PEF",
                                                            "HTA-860PMF",
                                                            "HTA-870PE",
                                                            "HTA-870PM",
                                                            "HTA-870PEF",
                                                            "HTA-870PMF",
                                                            "HTA-856PE",
                                                            "HTA-856PM"
                        };

        /// <summary>
        /// Support Device For CHT
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST = new string[]{
                                                            "HTA-860PE",
                                                            "HTA-860PM",
                                                            "HTA-860PEF",
                                                            "HTA-860PMF",
                                                            "HTA-870PE",
                                                            "HTA-870PM",
                                                            "HTA-870PEF",
                                                            "HTA-870PMF",
                                                            "HTA-856PE",
                                                            "HTA-856PM",
                                                            "HTA-852",
                                                            "HTA-850PE",
                                                            "HTA-850PM",
                                                            "HTA-852PEF",
                                                            "HTA-852PMF",
                                                            "HTA-852PMFC",
                                                            "HTA-640PE",
                                                            "HTA-640PM",
                                                            "HTA-500PEF",
                                                            "HTA-500PEF-V",
                                                            "HTA-500PEF-N",
                                                            "HTA-500PEF-Y",
                                                            "HTA-502PEF-N",
                                                            "HTA-500PMF-N",
                                                            "HTA-502PMF-N",
                                                            "HTA-502PMF-V",
                                                            "HTA-502PEF-NB",
                                                            "HTA-502PEF-V",
                                                            "HTA-502PMF-NB",
                                                            "HTA-502PEF-Y",
                                                            "HTA-502PMF-Y"
                        };


        /// <summary>
        /// Support Device For China(not added "HTA-502PMF-N" and "HTA-502PEF-N")
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST_V236cht = new string[]{
                                                            "HTA-860PE",
                                                            "HTA-860PM",
                                                            "HTA-860PEF",
                                                            "HTA-860PMF",
                                                            "HTA-870PE",
                                                            "HTA-870PM",
                                                            "HTA-870PEF",
                                                            "HTA-870PMF",
                                                            "HTA-856PE",
                                                            "HTA-856PM",
                                                            "HTA-852",
                                                            "HTA-850PE",
                                                            "HTA-850PM",
                                                            "HTA-852PEF",
                                                            "HTA-852PMF",
                                                            "HTA-852PMFC",
                                                            "HTA-640PE",
                                                            "HTA-640PM",
                                                            "HTA-502PEF-V",                                                            
                                                            "HTA-502PMF-NB",
                                                            "HTA-502PEF-Y",
                                                            "HTA-502PMF-Y"
                        };


        /// <summary>
        /// Support Device For China Added new Device HTA-502PMF-N 20230605
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST_V236 = new string[]{
                                                            "HTA-860PE",
                                                            "HTA-860PM",
                                                            "HTA-860PEF",
                                                            "HTA-860PMF",
                                                            "HTA-870PE",
                                                            "HTA-870PM",
                                                            "HTA-870PEF",
                                                            "HTA-870PMF",
                                                            "HTA-856PE",
                                                            "HTA-856PM",
                                                            "HTA-852",
                                                            "HTA-850PE",
                                                            "HTA-850PM",
                                                            "HTA-852PEF",
                                                            "HTA-852PMF",
                                                            "HTA-852PMFC",
                                                            "HTA-640PE",
                                                            "HTA-640PM",
                                                            "HTA-500PEF",
                                                            "HTA-500PEF-N",
                                                            "HTA-500PEF-N",  //Skip test IsAllow()
                                                            "HTA-500PEF-V",
                                                            "HTA-502PEF-N",
                                                            "HTA-500PMF-N",
                                                            "HTA-502PMF-N",
                                                            "HTA-502PMF-V",
                                                            "HTA-502PEF-NB",
                                                            "HTA-502PEF-V",
                                                            "HTA-502PMF-NB",
                                                            "HTA-502PEF-Y",
                                                            "HTA-502PMF-Y"
                        };

        /// <summary>
        /// open  communicate comport
        /// Param -
        /// inAddress - Serial Port No.
        /// /// inPort - Not Use
        /// outHandle - Communicate channel ID
        /// </summary>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="outHandle"></param>
        /// <returns></returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// close communicate comport
        /// Param - 
        /// inHandle - to be closed of communicate channel ID
        /// </summary>
        /// <param name="inHandle"></param>
        /// <returns></returns>
        public static int CloseChannel(uint inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        /// <summary>
        /// polling attendance log from device
        /// Param - 
        /// inNodeID device ID
        /// inPrevRecord get attendance log start with inPrevRecord
        /// outBuffer get attendance log data, variable length: inPrevRecord *20
        /// outRecord is output buffer point consists of a few logs each log is 20 byes in length: eg,outRecord=2,outBuffer[]="01234567891234567890ABCDEFABCDEFABCDEFFF"
        /// inHandle communicate channel ID
        /// inTimeout If not 0 set new timeout to the UART ELSE use the default 3s
        /// inAGC_String AGC protocol string
        /// </summary>
        /// <returns></returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, string inAGC_String)
        {
            // The string overloads resolve the AGC bytes from the AGC string through CRAC2400DLL
            // instead of using the bool mapping. A null device is handed on to CRAC2400DLL to deal
            // with.
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            return CRAC2400DLL.Polling(pDev, inPrevRecord, outBuffer, ref outRecord);
        }
        
        /// <summary>
        /// Get device polling data
        /// <para>inNodeID : Node ID</para>
        /// <para>inPrevRecord : Start with inPrevReocrd Get Log</para>
        /// <para>outBuffer : log buffer return</para>
        /// <para>outRecord : Log Size of records</para>
        /// <para>inHandle : Communicate channel ID</para>
        /// <para>inTimeout : Communicate time out</para>
        /// <para>inIsAGC : is AGC protocol?</para>
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="inPrevRecord"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outRecord"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            return CRAC2400DLL.Polling(pDev, inPrevRecord, outBuffer, ref outRecord);
        }
        /// <summary>
        /// Get device polling data
        /// <para>inNodeID : Node ID</para>
        /// <para>inPrevRecord : Start with inPrevReocrd Get Log</para>
        /// <para>outBuffer : log buffer return</para>
        /// <para>outRecord : Log Size of records</para>
        /// <para>inHandle : Communicate channel ID</para>
        /// <para>inTimeout : Communicate time out</para>
        /// <para>inIsAGC : is AGC protocol?</para>
        /// </summary>
        /// <param name="inNodeID"></param>
        /// <param name="inPrevRecord"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outRecord"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, bool inIsAGC)
        {
            // Decodes the raw polling reply into fixed 72-byte ASCII records. Callers therefore
            // have to size outBuffer for at least outRecord * 72 bytes, and not for the raw
            // 20-byte layout described on Polling.
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            // The raw reply has one count byte, then 22 bytes per log: 4 time bytes, 2 status
            // bytes and 16 card bytes. 1024 bytes holds 1 + 46 * 22 = 1013 bytes, which is 46
            // logs.
            byte[] gNode = new byte[1024];
            Array.Clear(gNode, 0, gNode.Length);
            int tLength = 0;
            int tError = 0;
            // A device failure returns the device error code as it stands, and outRecord and
            // outBuffer are left untouched.
            if (!pDev.DoPolling(inPrevRecord, gNode, ref tLength, ref tError)) return tError;
            try
            {
                if (clHamsDebug.pDebugComm == DebugTag.EVENT)
                {
                    clHamsDebug.doOutConsole("CHTA_DLL.PollingEx.Data-" + CommLibrary.CommMsg.Bytes2HexStr(gNode, true), DebugTag.EVENT);
                }

                // The first byte is the record count, and the loop trusts it. The count is not
                // checked against the buffer size or against the length the device returned.
                byte ByteCount = gNode[0];
                int idx = 1;
                for (int i = 0; i < ByteCount; i++)
                {
                    int inputid = inNodeID;
                    DateTime time = CRAC2400DLL.GetTimeFrom4Bytes(gNode[idx], gNode[idx + 1], gNode[idx + 2], gNode[idx + 3]);
                    idx += 4;
                    // Status is little-endian. For example, the bytes 0x34, 0x12 give 0x1234, and
                    // the mask then gives 0x0234. The mask clears bit 7 and the top four bits
                    // before the status is written out as text.
                    int iStatus = (gNode[idx + 1] << 8) + gNode[idx];
                    iStatus = iStatus & 0x0f7f;
                    idx += 2;
                    string strTransType = "";
                    // Card byte with the high bit set: the card is stored as packed hex digits,
                    // and the low 7 bits give the digit count. For example, 0x8A means 10 hex
                    // digits.
                    int cardlen = gNode[idx];
                    if (cardlen >= 128)
                    {
                        cardlen = cardlen - 128;
                        byte[] tmpbuf = new byte[20];
                        // Takes 20 bytes starting at the length byte itself, so the hex string
                        // begins with the two digits of that length byte. Substring(2, cardlen)
                        // skips those two digits and keeps only the card digits.
                        Array.Copy(gNode, idx, tmpbuf, 0, 20);
                        string taIDs = string.Empty;
                        taIDs = CommMsg.Bytes2HexStr(tmpbuf, false);
                        taIDs = taIDs.Substring(2, cardlen);
                        strTransType = taIDs;

                    }
                    else
                    {


                        // Card byte below 128: the card is plain ASCII in the 16-byte field, and
                        // the text ends at the first 0xFF pad byte or after 16 bytes.
                        for (int n = 0; n < 16; n++)
                        {
                            if (gNode[idx + n] == 0xff) break;
                            strTransType += Convert.ToChar(gNode[idx + n]);
                        }

                    }

                    // Always advances by the full 16-byte card field, whichever encoding was used,
                    // so the next record stays aligned.
                    idx += 16;
                    // Output record layout, 72 bytes, zero-filled first: bytes 12 to 30 hold the
                    // date and time as "yyyy/MM/dd HH:mm:ss" (19 characters), bytes 32 onward hold
                    // the card, bytes 52 onward hold the node ID in decimal, and bytes 62 to 65
                    // hold the status as four hex digits.
                    Array.Clear(outBuffer, i * 72, 72);
                    // Pads the month to two digits. For example, 3 becomes "03" and 12 becomes
                    // "012", which is trimmed to "12". The day is padded the same way below.
                    string tmpTime = "0" + time.Month.ToString();
                    tmpTime = tmpTime.Substring(tmpTime.Length - 2, 2);
                    string tmpDate = "0" + time.Day.ToString();
                    tmpDate = tmpDate.Substring(tmpDate.Length - 2, 2);
                    string datetime = time.Year.ToString() + "/" + tmpTime + "/" + tmpDate + time.ToString(" HH:mm:ss");
                    byte[] Bt1 = System.Text.Encoding.ASCII.GetBytes(datetime);
                    Array.Copy(Bt1, 0, outBuffer, i * 72 + 12, Bt1.Length);

                    byte[] Bt2 = System.Text.Encoding.ASCII.GetBytes(strTransType);
                    Array.Copy(Bt2, 0, outBuffer, i * 72 + 32, Bt2.Length);

                    string tmpID = inputid.ToString("D");
                    byte[] Bt3 = System.Text.Encoding.ASCII.GetBytes(tmpID);
                    Array.Copy(Bt3, 0, outBuffer, i * 72 + 52, Bt3.Length);

                    string tmpDetail = iStatus.ToString("X4");
                    byte[] Bt4 = System.Text.Encoding.ASCII.GetBytes(tmpDetail);
                    Array.Copy(Bt4, 0, outBuffer, i * 72 + 62, Bt4.Length);
                }
                // Only set after every record has been written, so a parse failure in the middle
                // never reports a partial count.
                outRecord = gNode[0];
            }
            catch (Exception e1)
            {
                // A parse exception is logged together with the raw reply, and it reports zero
                // records and returns -5004, so callers can tell it apart from an empty poll.
                outRecord = 0;
                clHamsDebug.doOutConsole("CHTA_DLL.PollingEx" + e1.Message, DebugTag.EVENT);
                clHamsDebug.doOutConsole("CHTA_DLL.PollingEx.Data-" + CommLibrary.CommMsg.Bytes2HexStr(gNode, true), DebugTag.EVENT);
                return -5004;
            }
            return ExceptionCode.NO_ERROR;
        } 
      

        /// <summary>
        /// get device datetime
        /// </summary>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outDateTime">Date and time data buffer</param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            return CRAC2400DLL.GetDateTime(pDev, ref outDateTime);
        }
        /// <summary>
        /// get device datetime
        /// </summary>
        /// <returns>Error code</returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outDateTime">Date and time data buffer</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            return CRAC2400DLL.GetDateTime(pDev, ref outDateTime);
        }
        /// <summary>
        /// Open the devices's communicate channel then get device datetime with input node Check
        /// </summary>
        /// <returns>Error code</returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="outDateTime"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout, string inAGC_String)
        {
            // Every address-based overload below follows this pattern: open a channel, run the
            // handle-based call only if the open returned 0, then always close. The return value
            // of the close is ignored, so the caller sees the open error or the operation result.
            int ret = 0;
            uint handle = 0;
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetDateTime(inNodeID, ref outDateTime, handle, inTimeout, inAGC_String);
            }
            // Runs even when the open failed, in which case the handle is still 0.
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Open the devices's communicate channel then get device datetime with input node Check
        /// </summary>
        /// <returns>Error code</returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="outDateTime"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetDateTime(inNodeID, ref outDateTime, handle, inTimeout, inIsAGC);
            }
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// set device datetime
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inDateTime">new Date and time data buffer from PC</param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            return CRAC2400DLL.SetDateTime(pDev, inDateTime);
        }
        /// <summary>
        /// set device datetime
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inDateTime">new Date and time data buffer from PC</param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            return CRAC2400DLL.SetDateTime(pDev, inDateTime);
        }
        /// <summary>
        /// set 2000 device datetime
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inDateTime">new Date and time data buffer from PC</param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        //use cmd_01 TermWrite
        public static int SetDateTime2000(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            byte[] inBuf = new byte[7];
            // The device stores a two-digit year as BCD, so only years 2000 to 2099 fit. For
            // example, 2024 becomes 24, which is written as 0x24.
            inBuf[0] = ADraromexBase.Int32ToBCD(inDateTime.Year - 2000);
            inBuf[1] = ADraromexBase.Int32ToBCD(inDateTime.Month);
            inBuf[2] = ADraromexBase.Int32ToBCD(inDateTime.Day);
            int tmpWeekDay = (int)inDateTime.DayOfWeek;
            // .NET counts Sunday as 0, but the device expects weekdays 1 to 7 with Sunday as 7.
            tmpWeekDay = tmpWeekDay == 0 ? 7 : tmpWeekDay;  //1-7
            inBuf[3] = ADraromexBase.Int32ToBCD(tmpWeekDay);
            inBuf[4] = ADraromexBase.Int32ToBCD(inDateTime.Hour);
            inBuf[5] = ADraromexBase.Int32ToBCD(inDateTime.Minute);
            inBuf[6] = ADraromexBase.Int32ToBCD(inDateTime.Second);

            int outBufSize = 0;
            int outErrorCode = 0;
            byte[] outBuf = new byte[BufferSize.SIZEOF_512B];
            // The date and time go in a single write command with code 1, in the order year,
            // month, day, weekday, hour, minute, second. The reply buffer is allocated but not
            // read here.
            if (!pDev.DoCMD01_Write(1, inBuf, inBuf.Length, outBuf, ref outBufSize, ref outErrorCode, false))
                return outErrorCode;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then SetDateTime With Device ID check. 
        /// </summary>
        /// <returns>Error Code</returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inDateTime"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetDateTime(inNodeID, inDateTime, handle, inTimeout, inAGC_String);
            }
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Open the devices's communicate channel then SetDateTime With Device ID check. 
        /// </summary>
        /// <returns>Error Code</returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inDateTime"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetDateTime(inNodeID, inDateTime, handle, inTimeout, inIsAGC);
            }
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Open the devices's communicate channel then Get the devices's firmware version. with device ID Check.
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outHandle">Communicate channel ID</param>
        /// <param name="inIsAGC">is AGC Protocol device</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="outVersion">Version data buffer</param>
        /// <returns>Error code</returns>
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int inVersionLen = 16;
            // The buffer is fixed at 16 bytes, and the same value is passed in as the expected
            // length. The device may report a shorter length back through inVersionLen.
            byte[] outVersionBuf = new byte[16];  //上位机接OLD标准定义长度
            int outError = 0;
            if (!pDev.DoGetVersion(outVersionBuf, ref inVersionLen, ref outError)) return outError;
            // Needs at least 16 bytes back before the fields are decoded. Byte 1 is shown as the
            // major version in decimal, byte 2 as the minor version in hex, and bytes 4 to 6 as a
            // BCD-style year, month and day with "20" added in front. For example, 0x24, 0x05,
            // 0x17 gives "2024/05/17". A shorter reply still returns NO_ERROR and puts a length
            // message in outVersion.
            if (inVersionLen >= 16)
                outVersion = string.Format(@"{0}.{1} , 20{2}/{3}/{4}", new object[]{outVersionBuf[1].ToString(),
                                                        outVersionBuf[2].ToString("X2"),
                                                        outVersionBuf[4].ToString("X2"),
                                                        outVersionBuf[5].ToString("X2"),
                                                        outVersionBuf[6].ToString("X2") });
            else
                outVersion = string.Format("Return Length of Version Data: {0}", inVersionLen);
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then Get the devices's firmware version. 
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress">com port</param>
        /// <param name="inPort">com baudrate</param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outVersion">Version data buffer</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetVersion(inNodeID, ref outVersion, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// set device flash memory 
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">flash offset</param>
        /// <param name="inBuffer">flash data buffer</param>
        /// <param name="inBufSize">flash data length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SetFlashMemory(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            // A null or empty buffer returns -4004 before the channel is looked up, so nothing is
            // sent to the device.
            if (inBuffer == null || inBuffer.Length <= 0) return -4004;
            // Uses the smaller of the array length and the requested size, so a larger inBufSize
            // never reads past the array.
            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            // Sends the data in chunks of at most 512 bytes, each at inOffset plus the running
            // position. For example, 1300 bytes go as 512 at +0, 512 at +512 and 276 at +1024. The
            // first chunk that fails stops the write and returns its error code, and the chunks
            // already sent stay written.
            for (int i = 0; i < inBufSize; i += BufferSize.SIZEOF_512B) //每次512B
            {
                int lenOfPkt = inBufSize - i > BufferSize.SIZEOF_512B ? BufferSize.SIZEOF_512B : inBufSize - i;
                byte[] tmpBuf = new byte[lenOfPkt];
                Array.Copy(inBuffer, i, tmpBuf, 0, lenOfPkt);
                int tmpErrorCode = 0;
                if (lenOfPkt <= 0 ||
                    !pDev.DoSetFlash(inOffset + i, tmpBuf, lenOfPkt, ref tmpErrorCode))
                {
                    tmpError = tmpErrorCode;
                    break;
                }
            }
            // Returns 0 when every chunk succeeds, because tmpError is only set on failure.
            return tmpError;
        }
        /// <summary>
        /// Open the devices's communicate channel then SetFlashMemory with Device ID check.
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inOffset"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SetFlashMemory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetFlashMemory(inNodeID, inOffset, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// set device eeprom data
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">eeprom offset</param>
        /// <param name="inBuffer">eeprom data buffer</param>
        /// <param name="inBufSize">eeprom data Length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SetEEPROM_Memory(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoSetEEPROM(inOffset, inBuffer, inBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then set device eeprom data with device ID Check.
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">eeprom offset</param>
        /// <param name="inBuffer">eeprom data buffer</param>
        /// <param name="inBufSize">eeprom data Length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SetEEPROM_Memory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetEEPROM_Memory(inNodeID, inOffset, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Get device flash memory
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">flash offset</param>
        /// <param name="outBuffer">flash data buffer</param>
        /// <param name="ioLength">Read flash length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int GetFlashMemory(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout, bool inIsAGC)
        {
            // A null or empty buffer, or a length of zero or less, returns -4005 before any
            // exchange with the device.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0) return -4005;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tTransCounter = 0;
            int tOutBufferLength = outBuffer.Length;
            int tmpError = 0;
            // Reads in 512-byte requests. The device may return fewer bytes than asked, and the
            // count it actually returned is the one appended.
            for (int i = 0; i < ioLength; i += 512)
            {
                int tReadLength = ioLength - i > 512 ? 512 : ioLength - i;
                byte[] tmpBuf = new byte[tReadLength];
                int tmpErrorCode = 0;
                if (tReadLength <= 0 ||
                    !pDev.DoGetFlash(inOffset + i, tReadLength, tmpBuf, ref tReadLength, ref tmpErrorCode))
                {
                    tmpError = tmpErrorCode;
                    break;
                }
                // Clips each chunk to the space left in outBuffer. Once the buffer is full, the
                // next chunk returns -5004, and the bytes already copied stay in place.
                int tTempLen = tReadLength <= (tOutBufferLength - tTransCounter) ? tReadLength : tOutBufferLength - tTransCounter;
                if (tTempLen <= 0)
                {
                    tmpError = -5004;
                    break;
                }
                Array.Copy(tmpBuf, 0, outBuffer, tTransCounter, tTempLen);
                tTransCounter += tTempLen;
            }
            // On both success and failure, ioLength ends up as the number of bytes actually copied
            // into outBuffer.
            ioLength = tTransCounter;
            return tmpError;
        }

        /// <summary>
        /// Read flash memory from device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inOffset"></param>
        /// <param name="outBuffer"></param>
        /// <param name="ioLength"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int GetFlashMemory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetFlashMemory(inNodeID, inOffset, outBuffer, ref ioLength, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Get device eeprom data
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">eeprom offset</param>
        /// <param name="ioLength">eeprom data Length</param>
        /// <param name="outBuffer">eeprom data buffer</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int GetEEPROM_Memory(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            // ioLength is passed both as the requested length and as the returned length, so on
            // return it holds what the device sent.
            if (!pDev.DoGetEEPROM(inOffset, ioLength, outBuffer, ref ioLength, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then Get device eeprom data with device ID Check.
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inOffset">eeprom offset</param>
        /// <param name="ioLength">eeprom data Length</param>
        /// <param name="outBuffer">eeprom data buffer</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int GetEEPROM_Memory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetEEPROM_Memory(inNodeID, inOffset, outBuffer, ref ioLength, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Init device datas
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inMode">init item each bit match with attend cards item</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int Init(int inNodeID, int inMode, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoInit(inMode, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then Init device datas With Device ID CHECK.
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inMode">init item each bit match with attend cards item</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int Init(string inAddress, int inPort, int inNodeID, int inMode, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = Init(inNodeID, inMode, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Get system parameter from device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="outBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            return CRAC2400DLL.GetSystemParameter(pDev, outBuffer, ref outBufSize);
        }
        /// <summary>
        /// Get system parameter from device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="outBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            return CRAC2400DLL.GetSystemParameter(pDev, outBuffer, ref outBufSize);
        }
        /// <summary>
        /// Open the devices's communicate channel then Get system parameter from device With Device ID check
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="outBufSize"></param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, handle, inTimeout, inAGC_String);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Open the devices's communicate channel then Get system parameter from device With Device ID check
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="outBufSize"></param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Set system parameter to Device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="inBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetSystemParameter(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            return CRAC2400DLL.SetSystemParameter(pDev, inBuffer, inBufSize);
        }
        /// <summary>
        /// Set system parameter to Device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="inBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SetSystemParameter(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            return CRAC2400DLL.SetSystemParameter(pDev, inBuffer, inBufSize);
        }
        /// <summary>
        /// Open the devices's communicate channel then Set system parameter to Device With Device ID Check
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="inBufSize"></param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetSystemParameter(inNodeID, inBuffer, inBufSize, handle, inTimeout, inAGC_String);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Open the devices's communicate channel then Set system parameter to Device With Device ID Check
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">buffer CF41 Pages=(256 DWORD)(512 WORD)(88 Settings)(52 Settings)(0 WORDs: 0 B Padding)=1024 Bytes</param>
        /// <param name="inBufSize"></param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetSystemParameter(inNodeID, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Add mutil cards to device with 39 International type
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">card Buffer: 39 Int card has length of 5 bytes, buffer.length%5=0</param>
        /// <param name="inBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int MultiAddCard39(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            // The buffer is passed on as given. Per the parameter notes, its length is expected to
            // be a multiple of 5.
            if (!pDev.DoMultiAddCard39(inBuffer, inBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Add mutil cards to device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inBuffer">card Buffer: refer to HT Protocol document</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoMultiAddCard(inBuffer, inBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Add mutil cards to device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">card Buffer: refer to HT Protocol document</param>
        /// <param name="inBufSize"></param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int MultiAddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = MultiAddCard(inNodeID, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Delete a legal card from Device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCardID">card ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SingleDeleteCard(int inNodeID, string inCardID, uint inHandle, int inTimeout, bool inIsAGC)
        {
            // An empty or null card ID returns -9004 before the channel is looked up.
            if (string.IsNullOrEmpty(inCardID)) return -9004;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            //build input card data buffer
            int tmpError = 0;
            // The card is sent as raw characters, one byte each, and only the first 16 are used.
            // Characters above 0xFF lose their high byte when cast, and the unused tail is zero.
            byte[] cardBuf = new byte[DEFAULT_CARD_LENGTH];
            Array.Clear(cardBuf, 0, cardBuf.Length);
            int dataLen = inCardID.Length;
            dataLen = dataLen > DEFAULT_CARD_LENGTH ? DEFAULT_CARD_LENGTH : dataLen;
            for (int i = 0; i < dataLen; i++)
            {
                cardBuf[i] = (byte)inCardID[i];
            }
            if (!pDev.DoSingleDeleteCard(cardBuf, dataLen, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Delete a legal card from Device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCardID">card ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SingleDeleteCard(inNodeID, inCardID, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Query a legal card from the device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID"></param>
        /// <param name="inCardID"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="inHandle"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SingleQueryCard(int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            if (string.IsNullOrEmpty(inCardID)) return -9004;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            //build input card data buffer
            int tmpError = 0;
            // Uses the same 16-byte truncation as SingleDeleteCard, but with the literal 16
            // instead of DEFAULT_CARD_LENGTH.
            byte[] cardBuf = new byte[16];
            Array.Clear(cardBuf, 0, 16);
            int dataLen = inCardID.Length;
            dataLen = dataLen > 16 ? 16 : dataLen;
            for (int i = 0; i < dataLen; i++)
            {
                cardBuf[i] = (byte)inCardID[i];
            }
            if (!pDev.DoSingleQueryCard(cardBuf, dataLen, outBuffer, ref outBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Query a legal card from the device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inCardID"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="inTimeout"></param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int SingleQueryCard(string inAddress, int inPort, int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SingleQueryCard(inNodeID, inCardID, outBuffer, ref outBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// delete all cards
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int AllDeleteCard(int inNodeID, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoAllDeleteCard(ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Open the devices's communicate channel then delete all cards with Device ID check
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int AllDeleteCard(string inAddress, int inPort, int inNodeID, uint inHandle, int inTimeout, bool inIsAGC)
        {
            // The inHandle parameter is not used, and a new channel is opened from inAddress and
            // inPort.
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = AllDeleteCard(inNodeID, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// PxF Add Card to device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">inOffSite+inCardData.inCardData=card buffer</param>
        /// <param name="inBufSize">inBuffer.length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int PxF_AddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoPxF_AddCard(inBuffer, inBufSize, ref tmpError))
            {
                // Logs the device error code before returning it, unlike the other card
                // operations.
                clHamsDebug.doOutConsole("CHTA_DLL_PxF_AddCard...tmpErrorCode:" + tmpError.ToString(), DebugTag.EVENT);
                return tmpError;
            }
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// PxF Add Card to device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">inOffSite+inCardData,inCardData=card buffer</param>
        /// <param name="inBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int PxF_AddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = PxF_AddCard(inNodeID, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// PxF Query card from device
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCardID">card ID</param>
        /// <param name="outBuffer">Card buffer</param>
        /// <param name="outBufSize">Card buffer length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int PxF_QueryCard(int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            if (string.IsNullOrEmpty(inCardID)) return -9004;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            //build input card data buffer
            int tmpError = 0;
            byte[] cardBuf = new byte[16];
            Array.Clear(cardBuf, 0, 16);
            int dataLen = inCardID.Length;
            dataLen = dataLen > 16 ? 16 : dataLen;
            //用做转换Code
            if (dataLen > 11)
            {
                NormalCard tmpCard = new NormalCard();
                tmpCard.CardID = inCardID;
                Array.Copy(tmpCard.bCardID7, cardBuf, tmpCard.bCardID7.Length);
                dataLen = tmpCard.bCardID7.Length;
            }
            else
            {
                for (int i = 0; i < dataLen; i++)
                {
                    cardBuf[i] = (byte)inCardID[i];
                }
            }

            if (!pDev.DoPxF_QueryCard(cardBuf, dataLen, outBuffer, ref outBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }

        /// <summary>
        /// Same card encoding as PxF_QueryCard, with a face index byte placed in front of the card
        /// bytes.
        /// </summary>
        public static int PxFA_QueryCard(int inNodeID, int iFaceIndex, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            if (string.IsNullOrEmpty(inCardID)) return -9004;
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            //build input card data buffer
            int tmpError = 0;
            byte[] cardBuf = new byte[16];
            Array.Clear(cardBuf, 0, 16);
            int dataLen = inCardID.Length;
            dataLen = dataLen > 16 ? 16 : dataLen;
            //用做转换Code
            if (dataLen > 11)
            {
                NormalCard tmpCard = new NormalCard();
                tmpCard.CardID = inCardID;
                Array.Copy(tmpCard.bCardID7, cardBuf, tmpCard.bCardID7.Length);
                dataLen = tmpCard.bCardID7.Length;
            }
            else
            {
                for (int i = 0; i < dataLen; i++)
                {
                    cardBuf[i] = (byte)inCardID[i];
                }
            }

            // Grows the buffer by one and shifts the card bytes right by one, so byte 0 is free
            // for the index and the sent length becomes dataLen + 1.
            Array.Resize(ref cardBuf, cardBuf.Length + 1);
            Array.Copy(cardBuf, 0, cardBuf, 1, cardBuf.Length - 1);
            // Convert.ToByte throws OverflowException for an index outside 0 to 255, and that
            // exception is not caught here.
            cardBuf[0] = Convert.ToByte(iFaceIndex); 

            if (!pDev.DoPxF_QueryCard(cardBuf, dataLen + 1, outBuffer, ref outBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }

        /// <summary>
        /// PxF Query card from device
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCardID">card ID</param>
        /// <param name="outBuffer">Card buffer</param>
        /// <param name="outBufSize">Card buffer length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int PxF_QueryCard(string inAddress, int inPort, int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = PxF_QueryCard(inNodeID, inCardID, outBuffer, ref outBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        public static int PxFA_QueryCard(string inAddress, int inPort, int inNodeID, int iFaceIndex, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = PxFA_QueryCard(inNodeID, iFaceIndex, inCardID, outBuffer, ref outBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Replciate MC Finger from finger 1 to finger 2
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inFP1">finger1 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498)</param>
        /// <param name="inFP2">finger2 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498) use elements 1 and 2 </param>
        /// <param name="inBufSize">inFP1.Length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int ModifiedMC_FP(int inNodeID, byte[] inFP1, byte[] inFP2, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoModifiedMC_FP(inFP1, inFP2, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Replciate MC Finger from finger 1 to finger 2
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inFP1">finger1 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498)</param>
        /// <param name="inFP2">finger2 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498) use elements 1 and 2 </param>
        /// <param name="inBufSize">inFP1.Length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int ModifiedMC_FP(int inNodeID, byte[] inFP1, byte[] inFP2, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoModifiedMC_FP(inFP1, inFP2, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }

        /// <summary>
        /// Replciate MC Finger from finger 1 to finger 2
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inFP1">finger1 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498)</param>
        /// <param name="inFP2">finger2 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498) use elements 1 and 2 </param>
        /// <param name="inBufSize">inFP1.Length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int ModifiedMC_FP(string inAddress, int inPort, int inNodeID, byte[] inFP1, byte[] inFP2, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = ModifiedMC_FP(inNodeID, inFP1, inFP2, handle, inTimeout, inAGC_String);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Replciate MC Finger from finger 1 to finger 2
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inFP1">finger1 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498)</param>
        /// <param name="inFP2">finger2 Buffer length: 1+2*Extract.ANSI_LENGTH(2*498) use elements 1 and 2 </param>
        /// <param name="inBufSize">inFP1.Length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int ModifiedMC_FP(string inAddress, int inPort, int inNodeID, byte[] inFP1, byte[] inFP2, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = ModifiedMC_FP(inNodeID, inFP1, inFP2, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Delete MC Type all fingers
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int DeleteMC_FP(int inNodeID, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoDeleteMC_FP(ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Delete MC Type all fingers
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int DeleteMC_FP(int inNodeID, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoDeleteMC_FP(ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Delete MC Type all fingers
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int DeleteMC_FP(string inAddress, int inPort, int inNodeID, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = DeleteMC_FP(inNodeID, handle, inTimeout, inAGC_String);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }
        /// <summary>
        /// Delete MC Type all fingers
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inIsAGC"></param>
        /// <returns></returns>
        public static int DeleteMC_FP(string inAddress, int inPort, int inNodeID, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = DeleteMC_FP(inNodeID, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Dump Cardlist
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCBuf">Card buffer</param>
        /// <param name="inSize">Card buffer length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="outItems"></param>
        /// <returns></returns>
        public static int DumpLegalCard(int inNodeID, byte[] outBuffer, ref int outBufSize, ref int outItems, uint inHandle, int inTimeout)
        {
            // Always uses the non-AGC framing, whatever the device type.
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, false);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoDumpLegalCard(outBuffer, ref outBufSize, ref outItems, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Dump Cardlist
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inCBuf">Card buffer</param>
        /// <param name="inSize">Card buffer length</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="outItems"></param>
        /// <returns></returns>
        public static int DumpLegalCard(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, ref int outItems, int inTimeout)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = DumpLegalCard(inNodeID, outBuffer, ref outBufSize, ref outItems, handle, inTimeout);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }


        //替换原先的TryDump代码
        public static int DumpCardOnly(string inAddress, int inPort, int inNodeID, bool inIsFilter,
                                        List<string> outCardList, int inCardLength, string inDeviceType)
        {
            // Dumps into a 2 MiB buffer, with size passed as the capacity and returned as the
            // number of bytes filled. The dump always uses a 3000 timeout.
            int size = 2097152;
            byte[] cbuffer = new byte[2097152];
            int items = 0;
            //dump first
            int ret = DumpLegalCard(inAddress, inPort, inNodeID, cbuffer, ref size, ref items, 3000);
            // At most 16 leading bytes of each entry are scanned as ASCII, even when the entry
            // stride is longer.
            int userIDLength = inCardLength > 16 ? 16 : inCardLength;

            if (ret != ExceptionCode.NO_ERROR)  //dump failed
                return ret;

            int p = 0;
            // Entries are packed at a stride of inCardLength. For example, with a length of 20,
            // entry 3 starts at byte 60. Walking stops once an entry's first 16 bytes would pass
            // the filled size.
            while (p < items)
            {
                int t = p * inCardLength;
                int k = t + 16;

                if (size < k)
                {
                    break;
                }
                else
                {
                    // With filtering on, only entries whose model flag bit is set are kept: bit 1
                    // of byte 15 for the RAC types and bit 0 of byte 17 for HTA-860. Any other
                    // device type keeps no entries at all.
                    if (inIsFilter)
                    {
                        bool m = false;

                        switch (inDeviceType)
                        {
                            case "RAC-940":
                                if ((cbuffer[t + 15] & 2) == 2)
                                {
                                    m = true;
                                }
                                break;
                            case "RAC-960":
                                if ((cbuffer[t + 15] & 2) == 2)
                                {
                                    m = true;
                                }
                                break;
                            case "HTA-860":
                                if ((cbuffer[t + 17] & 1) == 1)
                                {
                                    m = true;
                                }
                                break;
                            default:
                                break;
                        }

                        if (!m)
                        {
                            p++;
                            continue;
                        }
                    }

                    StringBuilder b = new StringBuilder();

                    int numOfBytes = cbuffer[t];
                    // A first byte with the high bit set marks a packed hex card, and the low 7
                    // bits give the digit count. For example, 0x95 gives 21 digits. The first two
                    // hex digits come from that length byte and are dropped.
                    if (numOfBytes >= 0x80) //ret = 0x95(149) - 128 = 21 numOfBytes of card
                    {
                        numOfBytes = numOfBytes - 0x80;
                        byte[] util39 = new byte[inCardLength];
                        Array.Copy(cbuffer, t, util39, 0, inCardLength);
                        string a39 = CommLibrary.CommMsg.Bytes2HexStr(util39, false);  //not shift left
                        // An entry whose hex form contains a run of 14 F digits is taken as blank
                        // and skipped.
                        if (a39.IndexOf("FFFFFFFFFFFFFF").Equals(-1))
                        {
                            // The digit count is capped at the hex string length minus the two
                            // dropped digits, so an overstated length cannot overrun Substring.
                            a39 = a39.Substring(2, numOfBytes < (a39.Length - 2) ? numOfBytes : (a39.Length - 2));   //shift two left
                            b.Append(a39);
                        }
                    }
                    else
                    {
                        string a = "";

                        for (int x = 0; x < userIDLength; x++)
                        {
                            // ASCII path: bytes below '0' (0x30) and 0xFF pad bytes are skipped,
                            // and a ':' (0x3A) ends the ID.
                            if (cbuffer[t + x] < 0x30 || cbuffer[t + x] == 0xFF)
                                continue;
                            else if (cbuffer[t + x] == 0x3A)
                                break;

                            a += Convert.ToChar(cbuffer[t + x]);
                        }

                        b.Append(a);
                    }

                    // Entries that decode to an empty string are never added, so the list can hold
                    // fewer IDs than items.
                    if (!String.IsNullOrEmpty(b.ToString()))
                        outCardList.Add(b.ToString());
                }

                p++;
            }

            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Dump Cardlist without flag field
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outCardList"></param>
        /// <param name="inCardLength"></param>
        /// <param name="inDeviceType"></param>
        /// <returns></returns>
        public static int DumpCardOnly(string inAddress, int inPort, int inNodeID, List<string> outCardList, int inCardLength, string inDeviceType)
        {
            // Convenience overload that never filters by flag.
            return DumpCardOnly(inAddress, inPort, inNodeID, false, outCardList, inCardLength, inDeviceType);
        }

        /// <summary>
        /// Dump logs
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <returns></returns>
        public static int DumpRecord(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle)
        {
            // Always uses a 3000 timeout and the non-AGC framing, with no caller control over
            // either.
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, 3000, false);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoDumpRecord(outBuffer, ref outBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Dump logs
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <returns></returns>
        public static int DumpRecord(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = DumpRecord(inNodeID, outBuffer, ref outBufSize, handle);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Set mifare card reader
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inBuffer">Mifare buffer</param>
        /// <param name="inBufSize">Mifare buffer length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SetMifareReader(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, bool inIsAGC)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoSetMifareReader(inBuffer, inBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        /// <summary>
        /// Set mifare card reader
        /// </summary>
        /// <returns></returns>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inHandle">Communicate channel ID</param>
        /// <param name="inBuffer">Mifare buffer</param>
        /// <param name="inBufSize">Mifare buffer length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetMifareReader(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, string inAGC_String)
        {
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, CRAC2400DLL.GetAGC_ByString(inAGC_String));
            if (pDev == null) return -1004;
            int tmpError = 0;
            if (!pDev.DoSetMifareReader(inBuffer, inBufSize, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }

        /// <summary>
        /// Set mifare card reader
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">Mifare buffer</param>
        /// <param name="inBufSize">Mifare buffer length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inIsAGC">is AGC Protocol device?</param>
        /// <returns></returns>
        public static int SetMifareReader(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, bool inIsAGC)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetMifareReader(inNodeID, inBuffer, inBufSize, handle, inTimeout, inIsAGC);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        /// <summary>
        /// Set mifare card reader
        /// </summary>
        /// <returns></returns>
        /// <param name="inAddress"></param>
        /// <param name="inPort"></param>
        /// <param name="inNodeID">device ID</param>
        /// <param name="inBuffer">Mifare buffer</param>
        /// <param name="inBufSize">Mifare buffer length</param>
        /// <param name="inTimeout">Communicate timeout</param>
        /// <param name="inAGC_String"></param>
        /// <returns></returns>
        public static int SetMifareReader(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, string inAGC_String)
        {
            int ret = 0;
            uint handle = 0;
            //open channel
            ret = OpenChannel(inAddress, inPort, ref handle);
            if (ret == 0)
            {
                ret = SetMifareReader(inNodeID, inBuffer, inBufSize, handle, inTimeout, inAGC_String);
            }
            //close channel
            CloseChannel(handle);
            return ret;
        }

        #region
        /// <summary>
        /// Maps the boolean AGC flag onto the byte form the device object takes: an AGC device gets
        /// null, and a non-AGC device gets ADraromexBase.EMPTY_SAGC. Every bool overload in this
        /// class goes through here, so changing this mapping changes the framing for all of them at
        /// once.
        /// </summary>
        private static CDeviceHTA GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout, bool inIsAGC)
        {
            byte[] inAGC = inIsAGC ? null : ADraromexBase.EMPTY_SAGC;

            return GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inAGC);
        }

        /// <summary>
        /// Builds a fresh CDeviceHTA on every call, so no device state is kept between calls. The
        /// timeout is written onto the shared channel object found by handle, and it stays there
        /// for later calls on the same handle until another call overwrites it. An unknown handle
        /// gives null, and every caller turns that into -1004.
        /// </summary>
        private static CDeviceHTA GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout, byte[] inAGC)
        {
            ICommunicate pCom = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (pCom == null) return null;
            // This must run before the device object is built, so that the first exchange that
            // object makes already uses the caller's timeout.
            pCom.Timeout = inTimeout;
            return new CDeviceHTA(pCom, inNodeID, inAGC);
        }
        #endregion
        #region Old version functions for compatible
        /// <summary>
        /// Keeps the older parameter order working and forwards to the current Init.
        /// </summary>
        public static int Init(int inNodeID, uint inHandle, int inTimeout, int inMode, bool inIsAGC)
        {
            return Init(inNodeID, inMode, inHandle, inTimeout, inIsAGC);
        }
        public static int DoMultiAddCard(int inNodeID, uint inHandle, int inTimeout, byte[] inBuffer, bool inIsAGC)
        {
            // Sends the whole array as the card buffer, and a null array throws here.
            return MultiAddCard(inNodeID, inBuffer, inBuffer.Length, inHandle, inTimeout, inIsAGC);
        }
        public static int DoMultiAddCard39(int inNodeID, uint inHandle, int inTimeout, byte[] inBuffer, bool inIsAGC)
        {
            return MultiAddCard39(inNodeID, inBuffer, inBuffer.Length, inHandle, inTimeout, inIsAGC);
        }
        public static int DoSingleDeleteCard(int inNodeID, uint inHandle, int inTimeout, byte[] inBuffer, bool inIsAGC)
        {
            //简化后CHT方法用这个协议删除ID卡,如果不是ID卡的蹭后续换成39来取代之
            CDeviceHTA pDev = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (pDev == null) return -1004;
            int tmpError = 0;
            // Sends the caller's bytes as they are, with no 16-byte truncation, unlike
            // SingleDeleteCard.
            if (!pDev.DoSingleDeleteCard(inBuffer, inBuffer.Length, ref tmpError)) return tmpError;
            return ExceptionCode.NO_ERROR;
        }
        #endregion
        #region 一些和器件相关的函数
        /// <summary>
        /// Get device if have AGC protocol
        /// </summary>
        /// <param name="inDevice"></param>
        /// <returns></returns>
        public static bool IsAGC_Device(string inDevice)
        {
            bool tContain = false;
            // Matches by substring, so any device string that contains a listed model counts as a
            // match. For example, "HTA-860PEF" also contains "HTA-860PE". A null inDevice throws.
            for (int i = AGC_DEVICE_LIST.Length - 1; 0 <= i && !tContain; i--)
            {
                tContain = inDevice.IndexOf(AGC_DEVICE_LIST[i]) >= 0;
            }
            return tContain;
        }
        /// <summary>
        /// Get device if CHT support
        /// </summary>
        /// <param name="inDevice"></param>
        /// <returns></returns>
        public static bool IsAllowDevice(string inDevice)
        {
            bool tContain = false;
            // Uses the same substring rule against DEVICE_TYPE_LIST. That list is longer than the
            // AGC list, so every AGC device is also allowed.
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i && !tContain; i--)
            {
                tContain = inDevice.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
            }
            return tContain;
        }

        /// <summary>
        /// Builds a bracketed OR chain of "&lt;inTarget&gt; like '&lt;model&gt;%'" terms, one for
        /// each model, in reverse list order. inTarget and the model names are put into the text as
        /// they are.
        /// </summary>
        public static string GetDeviceSQL(string inTarget)
        {
            StringBuilder r = new StringBuilder();
            r.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST_V236.Length - 1; 0 <= i; i--)
            {
                r.Append(String.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST_V236[i], inTarget));
                // Puts OR only between terms, so the last term appended (index 0) has no trailing
                // OR.
                if (0 < i)
                    r.Append(" OR ");
            }
            r.Append(" ) ");

            return r.ToString();
        }

        /// <summary>
        /// Same shape as GetDeviceSQL, built over the shorter DEVICE_TYPE_LIST_V236cht list.
        /// </summary>
        public static string GetDeviceSQLCHT(string inTarget)
        {
            StringBuilder r = new StringBuilder();
            r.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST_V236cht.Length - 1; 0 <= i; i--)
            {
                r.Append(String.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST_V236cht[i], inTarget));
                if (0 < i)
                    r.Append(" OR ");
            }
            r.Append(" ) ");

            return r.ToString();
        }
        #endregion

    }
}
