using System;
using System.Text;
using System.Data;



namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Static facade over the controller protocol. Every call builds a fresh CDeviceECU680 from a
    /// channel handle, so no device state is held between calls. Results are 0 or a negative
    /// CRAC2400 error code.
    /// </summary>
    public static class CECU680DLL
    {
        #region "公有函式"

        /// <summary>
        /// 1.1 開啟通訊通道
        /// 1.1.1 開啟 Port
        /// 1.1.2 建立 Handle
        /// 1.1.3 假如沒有 Polling 時，自動啟動 Polling Thread
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="outHandle">回傳 Handle</param>
        /// <returns>
        /// 0 : 有成功
        /// -1000 : TCP Connect 失敗
        /// -3001 : 傳入 Com 物件中的 inPort 不是一個已開啟的 Port
        /// -3003 : 傳入 Com 物件是一個 Null
        /// -4003 : 建立 ICommunicate 物件 (目前有 COM、TCP 兩種) 失敗
        /// </returns>
        public static int OpenChannel(string inAddress, int inPort, ref UInt32 outHandle)
        {
            // The channel is shared with CRAC2400DLL, so handles from either class close through
            // the same table.
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// 1.2 關閉通訊通道
        /// </summary>
        /// <param name="inHandle">通道 Handle</param>
        /// <returns></returns>
        /// 0 : 通道正確關閉
        /// -3001 : 傳入 Com 物件中的 inPort 不是一個已開啟的 Port
        /// -4001 : 找不到對應的 CRAC2400_COM Handle
        public static int CloseChannel(UInt32 inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        /// <summary>
        /// 1.7.1 Mode I 取得已廢除資料
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inPrevRecord">上一筆 Record 序號</param>
        /// <param name="outBuffer">
        /// 回傳的 Data
        /// Byte 1 ~ 4 : Card ID
        /// Byte 5 ~ 8 : 時間
        /// </param>
        /// <param name="outRecord">
        /// 回傳的 Record 筆數
        /// </param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, UInt32 inHandle, int inTimeout)
        {
            // The device may be null here. The null case is passed straight to
            // CRAC2400DLL.Polling, which decides what to return.
            CDeviceECU680 ECU = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            return CRAC2400DLL.Polling(ECU, inPrevRecord, outBuffer, ref outRecord);
        }


        /// <summary>
        /// 1.7.1 Mode I 取得已廢除資料
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inPrevRecord">上一筆 Record 序號</param>
        /// <param name="outBuffer">
        /// 回傳的 Data，每筆 72 Byte
        /// 位移 12 起 : 時間
        /// 位移 32 起 : Card ID
        /// 位移 52 起 : Node ID
        /// 位移 62 起 : Event Code
        /// </param>
        /// <param name="outRecord">
        /// 回傳的 Record 筆數
        /// </param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, UInt32 inHandle, int inTimeout)
        {
            // A null device means the handle did not resolve to an open channel.
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            // Raw reply buffer of 256 bytes. Each record takes 17 bytes, so byte 0 should be at
            // most 15 for the reads below to stay inside it: 1 + 15 * 17 = 256.
            byte[] tempOutBuffer = new byte[256];
            int iOutRecord = 0;
            int nECU_Error = 0;
            if (pECU_Device.DoPolling(inPrevRecord, tempOutBuffer, ref iOutRecord, ref nECU_Error) == false)
            {
                return nECU_Error;
            }


            // Byte 0 of the reply is the record count. A count of 0 skips the loop, leaves
            // outBuffer untouched and returns success with outRecord = 0.
            int offsetLength = tempOutBuffer[0];        //資料的總數
            int bufferIndex = 1;

            for (int index = 0; index < offsetLength; index++)
            {
                int nodeNumber = inNodeID;
                // Record layout, 17 bytes: event byte, one skipped byte, 4 time bytes, 10 card
                // bytes. Only the low 7 bits of the event byte are kept, so 0x85 becomes event
                // 0x05.
                int EventCode = tempOutBuffer[bufferIndex] & 0x7F;
                bufferIndex += 2;
                DateTime tempDateTime = CRAC2400DLL.GetTimeFrom4Bytes(tempOutBuffer[bufferIndex], tempOutBuffer[bufferIndex + 1], tempOutBuffer[bufferIndex + 2], tempOutBuffer[bufferIndex + 3]);
                bufferIndex += 4;

                // The card number is copied byte for byte, including any padding or NUL bytes the
                // device sends.
                string CardID = "";
                for (int index2 = 0; index2 < 10; index2++)
                    CardID += System.Convert.ToChar(tempOutBuffer[bufferIndex + index2]);
                bufferIndex += 10;

                //輸出資料轉換開始
                Array.Clear(outBuffer, 0 + index * 72, 72);
                // Zero-pads the month to two digits. For March, "03" stays "03"; for December,
                // "012" becomes "12". The day is padded the same way.
                string MM = "0" + tempDateTime.Month;
                MM = MM.Substring(MM.Length - 2, 2);
                string DD = "0" + tempDateTime.Day;
                DD = DD.Substring(DD.Length - 2, 2);
                // Produces "yyyy/MM/dd HH:mm:ss", 19 ASCII bytes. They fit the 20-byte gap between
                // offsets 12 and 32.
                string tString = tempDateTime.Year + "/" + MM + "/" + DD + tempDateTime.ToString(" HH:mm:ss");
                byte[] tempTimeIString = Encoding.ASCII.GetBytes(tString);
                Array.Copy(tempTimeIString, 0, outBuffer, 0 + index * 72 + 12, tempTimeIString.Length);

                byte[] tempStringBYTE = Encoding.ASCII.GetBytes(CardID);
                Array.Copy(tempStringBYTE, 0, outBuffer, 0 + index * 72 + 32, tempStringBYTE.Length);

                // The node ID written is the one the caller passed, not a value read from the
                // record.
                string sNodeNumber = nodeNumber.ToString("D");
                byte[] tempNodeNumber = Encoding.ASCII.GetBytes(sNodeNumber);
                Array.Copy(tempNodeNumber, 0, outBuffer, 0 + index * 72 + 52, tempNodeNumber.Length);

                // The event code is written as two uppercase hex digits, for example 0x05 becomes
                // "05".
                string sEventCode = EventCode.ToString("X2");
                byte[] tempEventCode = Encoding.ASCII.GetBytes(sEventCode);
                Array.Copy(tempEventCode, 0, outBuffer, 0 + index * 72 + 62, tempEventCode.Length);
            }
            // The count comes from the reply header, not from the iOutRecord value that DoPolling
            // filled in.
            outRecord = tempOutBuffer[0];
            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }


        /// <summary>
        /// 1.7.1 Mode I 取得已廢除資料
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inPrevRecord">上一筆 Record 序號</param>
        /// <param name="outBuffer">
        /// 回傳的 Data，每筆 114 Byte
        /// 位移 12 起 : 時間
        /// 位移 32 起 : Card ID
        /// 位移 52 起 : Node ID
        /// 位移 62 起 : Event Code
        /// 位移 72 起 : Status
        /// 位移 82 起 : 出勤
        /// 位移 98 起 : 退勤
        /// </param>
        /// <param name="outRecord">
        /// 回傳的 Record 筆數
        /// </param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int PollingECU940Ex(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, UInt32 inHandle, int inTimeout)
        {
            // Same flow as PollingEx, but the record is wider, carrying a status byte and two
            // 4-byte attendance values.
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            // Each record here takes 1 + 2 + 4 + 14 + 4 + 4 = 29 bytes. A 256-byte buffer
            // therefore holds at most 8 whole records after the count byte.
            byte[] tempOutBuffer = new byte[256];
            int iOutRecord = 0;
            int nECU_Error = 0;
            if (pECU_Device.DoPolling(inPrevRecord, tempOutBuffer, ref iOutRecord, ref nECU_Error) == false)
            {
                return nECU_Error;
            }


            int offsetLength = tempOutBuffer[0];        //資料的總數
            int bufferIndex = 1;

            for (int index = 0; index < offsetLength; index++)
            {
                int nodeNumber = inNodeID;
                // Skips one leading byte per record before the event byte. This differs from
                // PollingEx, which skips the byte after it.
                bufferIndex++;
                int EventCode = tempOutBuffer[bufferIndex] & 0x7F;
                // The status byte is kept whole, with no mask.
                int Status = tempOutBuffer[bufferIndex + 1];

                bufferIndex += 2;


                DateTime tempDateTime = CRAC2400DLL.GetTimeFrom4Bytes(tempOutBuffer[bufferIndex], tempOutBuffer[bufferIndex + 1], tempOutBuffer[bufferIndex + 2], tempOutBuffer[bufferIndex + 3]);
                bufferIndex += 4;

                string CardID = "";
                for (int index2 = 0; index2 < 14; index2++)
                    CardID += System.Convert.ToChar(tempOutBuffer[bufferIndex + index2]);
                bufferIndex += 14;

                //出勤是4Byte
                int StartTime = tempOutBuffer[bufferIndex] + tempOutBuffer[bufferIndex + 1] * 256 + tempOutBuffer[bufferIndex + 2] * 256 * 256 + tempOutBuffer[bufferIndex + 3] * 256 * 256 * 256;
                bufferIndex += 4;

                //退勤是4Byte
                int Endtime = tempOutBuffer[bufferIndex] + tempOutBuffer[bufferIndex + 1] * 256 + tempOutBuffer[bufferIndex + 2] * 256 * 256 + tempOutBuffer[bufferIndex + 3] * 256 * 256 * 256;
                bufferIndex += 4;



                //輸出資料轉換開始
                Array.Clear(outBuffer, 0 + index * 114, 114);
                string MM = "0" + tempDateTime.Month;
                MM = MM.Substring(MM.Length - 2, 2);
                string DD = "0" + tempDateTime.Day;
                DD = DD.Substring(DD.Length - 2, 2);
                string tString = tempDateTime.Year + "/" + MM + "/" + DD + tempDateTime.ToString(" HH:mm:ss");
                byte[] tempTimeIString = Encoding.ASCII.GetBytes(tString);
                Array.Copy(tempTimeIString, 0, outBuffer, 0 + index * 114 + 12, tempTimeIString.Length);

                byte[] tempStringBYTE = Encoding.ASCII.GetBytes(CardID);
                Array.Copy(tempStringBYTE, 0, outBuffer, 0 + index * 114 + 32, tempStringBYTE.Length);

                string sNodeNumber = nodeNumber.ToString("D");
                byte[] tempNodeNumber = Encoding.ASCII.GetBytes(sNodeNumber);
                Array.Copy(tempNodeNumber, 0, outBuffer, 0 + index * 114 + 52, tempNodeNumber.Length);

                string sEventCode = EventCode.ToString("X2");
                byte[] tempEventCode = Encoding.ASCII.GetBytes(sEventCode);
                Array.Copy(tempEventCode, 0, outBuffer, 0 + index * 114 + 62, tempEventCode.Length);

                string sStatus = Status.ToString("X2");
                byte[] tempStatus = Encoding.ASCII.GetBytes(sStatus);
                Array.Copy(tempStatus, 0, outBuffer, 0 + index * 114 + 72, tempStatus.Length);

                // The two attendance values are written as decimal text at offsets 82 and 98, each
                // with a 16-byte slot.
                string sStartTime = StartTime.ToString();
                byte[] tempStartTime = Encoding.ASCII.GetBytes(sStartTime);
                Array.Copy(tempStartTime, 0, outBuffer, 0 + index * 114 + 82, tempStartTime.Length);

                string sEndtime = Endtime.ToString();
                byte[] tempEndtime = Encoding.ASCII.GetBytes(sEndtime);
                Array.Copy(tempEndtime, 0, outBuffer, 0 + index * 114 + 98, tempEndtime.Length);
            }
            outRecord = tempOutBuffer[0];
            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }


        /// <summary>
        /// 9.1.2 取得時鐘
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="outDateTime">回傳的時間 ECU 透過 TCP Client 所收到的時間已經轉換為本地時區</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, UInt32 inHandle, int inTimeout)
        {
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // A null device is passed to CRAC2400DLL.GetDateTime, which handles it.
            return CRAC2400DLL.GetDateTime(pECU_Device, ref outDateTime);
        }


        /// <summary>
        /// 9.1.2 取得時鐘
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="outDateTime">回傳的時間 ECU 透過 TCP Client 所收到的時間已經轉換為本地時區</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            // Handle starts at 0. If OpenChannel fails, CloseChannel still runs on whatever handle
            // value is left, and its result is ignored.
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = GetDateTime(inNodeID, ref outDateTime, inHandle, inTimeout);

            #region "關閉通訊通道"
            // Always runs, so the channel opened above is closed even when the device call fails.
            // Only the first error is returned.
            CloseChannel(inHandle);
            #endregion

            return nError;
        }


        /// <summary>
        /// 9.1.1 設定時間
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inDateTime">欲設定的時間 ECU 透過 TCP Client 所收到的時間，藉此會將時間轉換為本地時區</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, UInt32 inHandle, int inTimeout)
        {
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            // A null device is passed straight to CRAC2400DLL.SetDateTime.
            return CRAC2400DLL.SetDateTime(pECU_Device, inDateTime);
        }


        /// <summary>
        /// 9.1.1 設定時間
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inDateTime">欲設定的時間 ECU 透過 TCP Client 所收到的時間，藉此會將時間轉換為本地時區。</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SetDateTime(inNodeID, inDateTime, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }

        #region 回傳韌體版本
        /// <summary>
        /// 9.9.? 回傳韌體版本
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="outVersion">回傳的版本編號</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout)
        {
            int nError = 0;

            #region 建立通訊通道
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
            {
                #region 取得版本編號
                CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

                if (pECU_Device != null)
                {
                    int returnReason = 0;
                    // A full version reply is 8 bytes. Bytes 3 to 7 are used, so byte 3 is shown
                    // in decimal and the rest in hex. For example 2,0x15,0x14,0x02,0x14 gives
                    // "2.15 , 2014/02/14".
                    int outLength = 8;
                    byte[] retBytes = new byte[8];
                    if (pECU_Device.DoGetVersion(retBytes, ref outLength, ref returnReason))
                    {
                        if (outLength >= 8)
                        {
                            outVersion = string.Format("{0}.{1} , 20{2}/{3}/{4}",
                                                        retBytes[3].ToString(),
                                                        retBytes[4].ToString("X2"),
                                                        retBytes[5].ToString("X2"),
                                                        retBytes[6].ToString("X2"),
                                                        retBytes[7].ToString("X2"));
                        }
                        else
                        {
                            // A short reply is still reported as success, with its length given in
                            // place of the version text.
                            outVersion = "Return Length of Version Data: " + outLength;
                        }
                        nError = (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
                    }
                    else
                    {
                        nError = returnReason;
                    }
                }
                else
                {
                    nError = (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;
                }
                #endregion
            }

            #region 關閉通訊通道
            CloseChannel(inHandle);
            #endregion

            return nError;
        }
        #endregion

        /// <summary>
        /// 9.3.1 寫入記憶體區塊資料
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inOffset">Offset</param>
        /// <param name="inBuffer">寫入的 Data。以每64個 Byte 為單位傳送至 ECU。假如長度大於64，則分多個 Packet 傳出。</param>
        /// <param name="inBufSize">寫入 Size</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int SetMemoryData(int inNodeID, int inOffset, Byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            int returnReason = 0;

            // Buffer 過大時把資料分成多次來傳送，避免超過每次能傳送的大小 (每次最多 64 Byte)
            for (int i = 0; i < inBufSize; i += 64)
            {
                int writeSize = ((inBufSize - i) > 64) ? 64 : (inBufSize - i);  // Next Write Size
                Byte[] writeData = new Byte[writeSize];                         // Declare Write Data Array
                Array.Copy(inBuffer, i, writeData, 0, writeSize);               // Copy Data

                int nECU_Error = 0;                                             // Return Code
                if (pECU_Device.DoSetMemoryData(inOffset + i, writeData, writeSize, ref nECU_Error) == false)
                {
                    returnReason = nECU_Error;
                    // Stops at the first failed chunk, so earlier chunks remain written on the
                    // device.
                    break;
                }
            }

            // A device error of 0 on failure would be reported as success, because 0 here means no
            // error.
            return (returnReason == 0) ? (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS : returnReason;
        }


        #region 為 SRAC 開立的存取記憶體函式
        /// <summary>
        /// 9.3.1 寫入記憶體區塊資料(為了SRAC開立的相關函式)
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inOffset">Offset</param>
        /// <param name="inBuffer">寫入的 Data。以每64個 Byte 為單位傳送至 ECU。假如長度大於64，則分多個 Packet 傳出。</param>
        /// <param name="inBufSize">寫入 Size</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int SetMemoryData(string inAddress, int inPort, int inNodeID, int inOffset, Byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SetMemoryData(inNodeID, inOffset, inBuffer, inBufSize, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }


        /// <summary>
        /// 9.3.2 讀取記憶體區塊資料(為了SRAC開立的相關函式)
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inOffset">Offset</param>
        /// <param name="outBuffer">回傳的 Data</param>
        /// <param name="ioLength">(In) Output Buffer Size / (Out) Real Return Size</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int GetMemoryData(string inAddress, int inPort, int inNodeID, int inOffset, Byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int nError = 0;

            #region 建立通訊通道
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
            {
                #region 讀取记憶體
                CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

                if (pECU_Device != null)
                {
                    int returnReason = 0;
                    // The read is two steps. DoSetReadMemory sends the offset and length first,
                    // and DoReadMemoryData then fetches the result.
                    if (pECU_Device.DoSetReadMemory(inOffset, ioLength, ref returnReason))
                    {
                        int outLength = 256;
                        Byte[] retBytes = new Byte[256];
                        if (pECU_Device.DoReadMemoryData(retBytes, ref outLength, ref returnReason))
                        {
                            // Byte 0 of the reply is dropped. A reply of outLength bytes yields
                            // outLength - 1 data bytes, and ioLength is set to that count.
                            Array.Copy(retBytes, 1, outBuffer, 0, outLength - 1);
                            ioLength = (outLength - 1);
                            nError = (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
                        }
                        else
                        {
                            nError = returnReason;
                        }
                    }
                    else
                    {
                        nError = returnReason;
                    }
                }
                else
                {
                    nError = (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;
                }
                #endregion
            }

            #region 關閉通訊通道
            CloseChannel(inHandle);
            #endregion

            return nError;
        }
        #endregion

        #region "核心函式庫"

        /// <summary>
        /// 9.4 內部函式 Single Add Card
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 10 和以下的字串，防止 0 ~ 10 個字以上的字串輸入不合法的字串，此處限制只透過前 10 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inTimeZone">時區代號</param>
        /// <param name="inValidPeriod">有效日</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此程式以變數來決定 Valid Bit 的大小 (目前為 0x07FFFFFF)。
        /// </remarks>
        /// <returns></returns>
        public static int SingleAddCard(int inNodeID, string inCardID, int inTimeZone, DateTime inValidPeriod, UInt32 inHandle, int inTimeout)
        {
            // 卡號為 Null 時直接回傳錯誤
            if (string.IsNullOrEmpty(inCardID))
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_INVALID_CARD_CODE;

            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            #region 轉換行為
            int returnReason = 0;

            // Frame layout, 16 bytes: card 0-9, time zone 10, validity 11-14, and byte 15 left as
            // 0. A card number shorter than 10 is padded with NUL.
            Byte[] writeData = new Byte[16];                    // Output Byte Array
            Array.Clear(writeData, 0, 16);                      // Clear Set

            int cardLength = inCardID.Length;                   // Input Card Code Length
            cardLength = (cardLength > 10) ? 10 : cardLength;   // Limit Card Length is 10 Word

            for (int i = 0; i < cardLength; i++)
                writeData[i] = (Byte)inCardID[i];               // Copy Card Code

            writeData[10] = (Byte)inTimeZone;                   // Copy Time Zone Code

            int validBitLength1 = 0x07FFFFFF;                   // Valid Bit Compare Value -- 27 Bit

            // Get ValidBit Code Method
            int outValidPeriod = 0;
            // Years are stored as an offset from 2000 in 7 bits, covering 2000 to 2127. For
            // 2015-06-30 08:45, the packed value is (15<<20)|(6<<16)|(30<<11)|(8<<6)|45 =
            // 0x00F6F22D.
            outValidPeriod |= (((inValidPeriod.Year - 2000) & 0x007F) << 20);   // BIT 21~27 -- 7 Bit
            outValidPeriod |= ((inValidPeriod.Month & 0x000F) << 16);           // BIT 17~20 -- 4 Bit
            outValidPeriod |= ((inValidPeriod.Day & 0x001F) << 11);             // BIT 12~16 -- 5 Bit
            // The hour gets 5 bits and the minute 6; seconds are dropped.
            outValidPeriod |= ((inValidPeriod.Hour & 0x001F) << 6);             // BIT 07~11 -- 5 Bit
            outValidPeriod |= (inValidPeriod.Minute & 0x003F);                  // BIT 01~06 -- 6 Bit
            outValidPeriod &= validBitLength1;                                   // AND Valid Bit Code Length

            // Output Data to Byte Array
            if (validBitLength1 == 0x07FFFFFF)  //輸出 4 Byte
            {
                writeData[11] = (Byte)((outValidPeriod & 0xFF000000) >> 24);
                writeData[12] = (Byte)((outValidPeriod & 0x00FF0000) >> 16);
                writeData[13] = (Byte)((outValidPeriod & 0x0000FF00) >> 8);
                writeData[14] = (Byte)((outValidPeriod & 0x000000FF));
            }
            else                                //輸出 3 Byte
            {
                writeData[11] = (Byte)((outValidPeriod & 0x0F0000) >> 16);
                writeData[12] = (Byte)((outValidPeriod & 0x00FF00) >> 8);
                writeData[13] = (Byte)((outValidPeriod & 0x0000FF));
            }
            #endregion

            if (pECU_Device.DoSingleAddCard(writeData, writeData.Length, ref returnReason) == false)
                return returnReason;

            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }


        /// <summary>
        /// 9.4.1 Single Add Card (ECU-948專用)
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 14 和以下的字串，防止 0 ~ 14 個字以上的字串輸入不合法的字串，此處限制只透過前 14 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inName">卡片持有名字，上限 16 Byte，用空白作為填充</param>
        /// <param name="inTimeZone">時區代號（限定 0x00~0x7F）</param>
        /// <param name="inValidPeriod">有效日（格式為 西元年-月-日 時:分:秒）</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此程式以變數來決定 Valid Bit 的大小 (目前為 0x07FFFFFF)。
        /// </remarks>
        /// <returns></returns>
        public static int SingleAddCardECU940(int inNodeID, string inCardID, string inName, int inTimeZone, DateTime inValidPeriod, UInt32 inHandle, int inTimeout)
        {
            // 卡號為 Null 時直接回傳錯誤
            if (string.IsNullOrEmpty(inCardID))
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_INVALID_CARD_CODE;

            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            #region 轉換行為
            int returnReason = 0;

            // Frame layout, 36 bytes: card 0-13, time zone 14, validity 15-18, byte 19 zero, name
            // 20-35.
            Byte[] writeData = new Byte[36];                    // Output Byte Array
            Array.Clear(writeData, 0, 36);                      // Clear Set

            int cardLength = inCardID.Length;                   // Input Card Code Length
            cardLength = (cardLength > 14) ? 14 : cardLength;   // Limit Card Length is 14 Word

            for (int i = 0; i < cardLength; i++)
                writeData[i] = (Byte)inCardID[i];               // Copy Card Code

            writeData[14] = (Byte)inTimeZone;                   // Copy Time Zone Code

            int validBitLength1 = 0x07FFFFFF;                   // Valid Bit Compare Value -- 27 Bit

            // Get ValidBit Code Method
            int outValidPeriod = 0;
            outValidPeriod |= (((inValidPeriod.Year - 2000) & 0x007F) << 20);   // BIT 21~27 -- 7 Bit
            outValidPeriod |= ((inValidPeriod.Month & 0x000F) << 16);           // BIT 17~20 -- 4 Bit
            outValidPeriod |= ((inValidPeriod.Day & 0x001F) << 11);             // BIT 12~16 -- 5 Bit
            outValidPeriod |= ((inValidPeriod.Hour & 0x001F) << 6);             // BIT 07~11 -- 5 Bit
            outValidPeriod |= (inValidPeriod.Minute & 0x003F);                  // BIT 01~06 -- 6 Bit
            outValidPeriod &= validBitLength1;                                   // AND Valid Bit Code Length

            // Output Data to Byte Array
            if (validBitLength1 == 0x07FFFFFF)  //輸出 4 Byte
            {
                writeData[15] = (Byte)((outValidPeriod & 0xFF000000) >> 24);
                writeData[16] = (Byte)((outValidPeriod & 0x00FF0000) >> 16);
                writeData[17] = (Byte)((outValidPeriod & 0x0000FF00) >> 8);
                writeData[18] = (Byte)((outValidPeriod & 0x000000FF));
            }
            else                                //輸出 3 Byte
            {
                writeData[15] = (Byte)((outValidPeriod & 0x0F0000) >> 16);
                writeData[16] = (Byte)((outValidPeriod & 0x00FF00) >> 8);
                writeData[17] = (Byte)((outValidPeriod & 0x0000FF));
            }


            #region 2014/02/14.增加新規格函式
            // The name is encoded with the machine's default code page, so the bytes sent depend
            // on the host locale. A null name makes this call throw.
            Byte[] tempStringBYTE = Encoding.Default.GetBytes(inName);      //以系統預設編碼轉成 Byte
            // Name bytes are padded with spaces, not NULs.
            for (int i = 20; i < 36; i++)
                writeData[i] = 0x20;               // Clean 原名字位置

            // The name is cut at 16 bytes. With a multibyte code page, the cut can split a
            // character.
            Array.Copy(tempStringBYTE, 0, writeData, 20, (tempStringBYTE.Length > 16)? 16 : tempStringBYTE.Length);         // Copy Name to 放名字位置。自行判斷是否字串過長

            #endregion

            #endregion


            if (pECU_Device.DoSingleAddCard(writeData, writeData.Length, ref returnReason) == false)
                return returnReason;

            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }


        /// <summary>
        /// 9.4.1 Single Add Card
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 10 和以下的字串，防止 0 ~ 10 個字以上的字串輸入不合法的字串，此處限制只透過前 10 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inTimeZone">時區代號</param>
        /// <param name="inValidPeriod">有效日</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        /// <returns>
        /// </returns>
        public static int SingleAddCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeZone, DateTime inValidPeriod, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            // 呼叫實際的函式
            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SingleAddCard(inNodeID, inCardID, inTimeZone, inValidPeriod, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }


        /// <summary>
        /// 9.4.2 Single Add Card (ECU-948專用)
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 14 和以下的字串，此處限制只透過前 14 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inTimeZone">時區代號</param>
        /// <param name="inValidPeriod">有效日</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <param name="inName">卡片持有名字，上限 16 Byte，用空白作為填充</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        /// <returns>
        /// </returns>
        public static int SingleAddCardECU940(string inAddress, int inPort, int inNodeID, string inCardID, 
            int inTimeZone, DateTime inValidPeriod, int inTimeout, string inName)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            // 呼叫實際的函式
            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SingleAddCardECU940(inNodeID, inCardID, inName, inTimeZone, inValidPeriod, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }


        /// <summary>
        /// 9.5 內部函式 Single Delete Card
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 10 和以下的字串，防止 0 ~ 10 個字以上的字串輸入不合法的字串，此處限制只透過前 10 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int SingleDeleteCard(int inNodeID, string inCardID, UInt32 inHandle, int inTimeout)
        {
            // 卡號為 Null 時直接回傳錯誤
            if (string.IsNullOrEmpty(inCardID))
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_INVALID_CARD_CODE;

            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            #region 轉換行為
            int returnReason = 0;

            // The delete frame is only the 10-byte card field, NUL padded. It is truncated the
            // same way as in SingleAddCard.
            Byte[] writeData = new Byte[10];                    // Output Byte Array
            Array.Clear(writeData, 0, 10);                      // Clear Set

            int cardLength = inCardID.Length;                   // Input Card Code Length
            cardLength = (cardLength > 10) ? 10 : cardLength;   // Limit Card Length is 10 Word

            for (int i = 0; i < cardLength; i++)
                writeData[i] = (Byte)inCardID[i];               // Copy Card Code
            #endregion

            if (pECU_Device.DoSingleDeleteCard(writeData, writeData.Length, ref returnReason) == false)
                return returnReason;

            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }


        /// <summary>
        /// 9.5.1 Single Delete Card
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inCardID">輸入的卡號長度，可為 0 ~ 10 和以下的字串，防止 0 ~ 10 個字以上的字串輸入不合法的字串，此處限制只透過前 10 個字進行輸入，其餘自動丟棄。</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        /// <returns>
        /// </returns>
        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            // 呼叫實際的函式
            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SingleDeleteCard(inNodeID, inCardID, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }


        #region v3.2.0.0
        /// <summary>
        /// 10.1 啟動ECU(適用於ECU-48X,ECU-6XX)
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inMode">模式</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>
        public static int Init(int inNodeID, int inMode, UInt32 inHandle, int inTimeout)
        {
            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            int returnReason = 0;

            // inMode is passed through unchecked.
            if (pECU_Device.DoInit(inMode, ref returnReason) == false)
            {
                return returnReason;
            }

            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;
        }

        #endregion
        #region v2.1.0.0

        /// <summary>
        /// 18.7 設置Mifare參數
        /// </summary>
        /// <param name="inAddress">IP Address</param>
        /// <param name="inPort">TCP Port</param>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inBuffer">ㄧ個Buffer，插入卡號，共10個byte，沒有則補空白，共14個byte，固定位置</param>
        /// <param name="inBufSize">Buffer的大小，一定等於24</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <remarks>
        /// 此函式內已處理建立通訊通道(呼叫OpenChannel)和關閉通訊通道(呼叫CloseChannel)
        /// </remarks>
        public static int SetMifareParameter(string inAddress, int inPort, int inNodeID, Byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int nError = 0;

            #region "建立通訊通道"
            UInt32 inHandle = 0;
            nError = OpenChannel(inAddress, inPort, ref inHandle);
            #endregion

            if (nError == (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS)
                nError = SetMifareParameter(inNodeID, inBuffer, inBufSize, inHandle, inTimeout);

            #region "關閉通訊通道"
            CloseChannel(inHandle);
            #endregion

            return nError;
        }

        /// <summary>
        /// 18.7 設置Mifare參數
        /// </summary>
        /// <param name="inNodeID">Node ID</param>
        /// <param name="inBuffer">ㄧ個Buffer，插入卡號，共10個byte，沒有則補空白，共14個byte，固定位置</param>
        /// <param name="inBufSize">Buffer的大小，一定等於24</param>
        /// <param name="inHandle">通道 Handle</param>
        /// <param name="inTimeout">指定的 TimeOut (TimeTick)</param>
        /// <returns></returns>

        public static int SetMifareParameter(int inNodeID, Byte[] inBuffer, int inBufSize, UInt32 inHandle, int inTimeout)
        {

            CDeviceECU680 pECU_Device = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            // Check by ECU Object Not Null
            if (pECU_Device == null)
                return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_OBJECT_IS_NULL;

            int returnReason = 0;

            // inBufSize is passed through as given, with no check that it equals the documented
            // 24.
            if (pECU_Device.DoSetMifareParameter(inBuffer, inBufSize, ref returnReason) == false)
            {
                return returnReason;
            }

            return (int)CallBackErrorCode.CRAC2400_ErrorCode.ERR_SUCCESS;

        }
        #endregion



        #endregion

        #endregion


        #region "輔助性函式"
        /// <summary>
        /// 把 Handle 轉換成為 ECU 的 Device
        /// </summary>
        /// <param name="inHandle"></param>
        /// <param name="inNodeID"></param>
        /// <param name="inTimeout"></param>
        /// <returns></returns>
        public static CDeviceECU680 GetDeviceObjectByHandle(UInt32 inHandle, int inNodeID, int inTimeout)
        {
            // 透過 inHandle 求得 ECU 的物件存取路徑
            ICommunicate pCommTool = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);

            // Check Communicate Object Not Null
            if (pCommTool == null)
                return null;

            // 設置此路徑的 Timeout
            pCommTool.Timeout = inTimeout;

            // 重新創造另一個 ECU 的 Object 
            return new CDeviceECU680(pCommTool, inNodeID);
        }
        #endregion
    }
}
