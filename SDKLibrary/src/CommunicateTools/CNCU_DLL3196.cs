/*
 * Keeps a static list of CDeviceNCU3196 objects under a lock and hands out 1-based handles into
 * it. OpenChannel appends a device and returns its position, and GetDeviceObjectByHandle resolves
 * a handle and sets the device's timeout. CloseChannel closes a device's communication tool,
 * clears its slot, and resets the list once every slot is empty. The one- and two-port OpenChannel
 * overloads, Login, Logout and the address form of Command go through CNCU_DLL instead, so their
 * handles belong to that class rather than to this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// NCU設備命令。
    /// </summary>
    public static class CNCU_DLL3196
    {
        /// <summary>
        /// 開啟Channel，此Channel等同於指定Driver跟特定設備通訊連接。
        /// </summary>
        /// <param name="inAddress">設備IP位址。例如：192.168.1.10。</param>
        /// <param name="outHandle">傳回開啟的Channel號碼，為Driver跟設備通訊連接用途。</param>
        /// <returns>
        /// 0  操作成功。
        /// 負值  操作失敗。
        /// </returns>
        public static int OpenChannel(string inAddress, ref uint outHandle)
        {
            // This overload and the next call CNCU_DLL.OpenChannel, not the three-port version
            // here, so their handles index CNCU_DLL's table rather than sNCU_List.
            return CNCU_DLL.OpenChannel(inAddress, CNCU_Communicate.DEFAULT_PORT_1, CNCU_Communicate.DEFAULT_PORT_2, ref outHandle);
        }

        /// <summary>
        /// 開啟Channel，此Channel等同於指定Driver跟特定設備通訊連接。
        /// </summary>
        /// <param name="inAddress">設備IP位址。例如：192.168.1.10。</param>
        /// <param name="inPort">設備Port號。例如：3196。</param>
        /// <param name="outHandle">傳回開啟的Channel號碼，為Driver跟設備通訊連接用途。</param>
        /// <returns>
        /// 0  操作成功。
        /// 負值  操作失敗。
        /// </returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            // The second port falls back to CNCU_Communicate.DEFAULT_PORT_2.
            return CNCU_DLL.OpenChannel(inAddress, inPort, CNCU_Communicate.DEFAULT_PORT_2, ref outHandle);
        }

        /// <summary>
        /// 開啟Channel，此Channel等同於指定Driver跟特定設備通訊連接。
        /// </summary>
        /// <param name="inAddress">設備IP位址。例如：192.168.1.10。</param>
        /// <param name="inPort1">NCU Port 2。例如：3195。</param>
        /// <param name="inPort2">NCU Port 1。例如：3196。</param>
        /// <param name="outHandle">傳回開啟的Channel號碼，為Driver跟設備通訊連接用途。</param>
        /// <returns>
        /// 0  操作成功。
        /// 負值  操作失敗。
        /// </returns>
        public static int OpenChannel(string inAddress, int inPort1, int inPort2, ref uint outHandle)
        {
            // The device object is built outside the lock, and the method returns ERR_NONE in
            // every case.
            CDeviceNCU3196 _NCU = new CDeviceNCU3196(inAddress, inPort1, inPort2);
            lock (sThisLock)
            {
                // The count and the list grow together, so the new handle equals the list length
                // and handle h maps to index h - 1.
                sNCU_Count++;
                sNCU_List.Add(_NCU);
                outHandle = sNCU_Count;
            }
            return (int)CNCU0226.ERROR_TYPE.ERR_NONE;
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
            lock (sThisLock)
            {
                // A handle of 0, a handle beyond the list, or an already closed handle is ignored,
                // and ERR_NONE is still returned.
                if (inHandle > 0 && inHandle <= sNCU_List.Count)
                {
                    int iIndex = (int)inHandle - 1;
                    if (sNCU_List[iIndex] != null)
                    {
                        sNCU_List[iIndex].CommunicateTool.Close();
                        // The slot is set to null rather than removed, so the other handles keep
                        // their indexes.
                        sNCU_List[iIndex] = null;
                    }
                }

                Boolean bNotHaveNCU = true;
                for (int i = sNCU_List.Count - 1; 0 <= i; i--)
                {
                    if (sNCU_List[i] != null)
                    {
                        bNotHaveNCU = false;
                        break;
                    }
                }
                
                // Once every slot is null, the list is emptied and the counter reset, so the next
                // OpenChannel here returns handle 1 again.
                if (bNotHaveNCU)
                {
                    sNCU_List.Clear();
                    sNCU_Count = 0;
                }
            }

            return (int)CNCU0226.ERROR_TYPE.ERR_NONE;
        }

        /// <summary>
        /// Login功能。
        /// </summary>
        /// <param name="inAddress">設備IP位址。例如：192.168.1.10。</param>
        /// <param name="inPort">設備Port號。例如：3196。</param>
        /// <param name="inPassword">密碼。</param>
        /// <param name="outHandle">傳回開啟的Channel號碼，為Driver通訊連接的編號。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int Login(string inAddress, int inPort, string inPassword, ref uint outHandle, int inTimeout)
        {
            // Opens through CNCU_DLL, so outHandle is a CNCU_DLL handle, which Logout later closes
            // through CNCU_DLL.
            CNCU_DLL.OpenChannel(inAddress, inPort, ref outHandle);
            CDeviceNCU _NCU = CNCU_DLL.GetDeviceObjectByHandle(outHandle, inTimeout);
            // A handle CNCU_DLL cannot resolve is reported as RETURN_DEVICE_ID_ERROR.
            if (_NCU == null) { return (int)CNCU0226.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            Byte[] inBuffer = null;
            int inBufSize = 0;
            // The password is encoded with the system default encoding; a null or empty password
            // sends command 1/1 with no data.
            if (!string.IsNullOrEmpty(inPassword))
            {
                inBuffer = System.Text.Encoding.Default.GetBytes(inPassword);
                inBufSize = inBuffer.Length;
            }

            int outReValue = 0;
            int outErrCode = 0;
            if (!_NCU.DoCommand(1, 1, inBuffer, inBufSize, null, ref outReValue, ref outErrCode)) { return outErrCode; }

            return (int)CNCU0226.ERROR_TYPE.ERR_NONE;
        }

        /// <summary>
        /// Logout功能。
        /// </summary>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int Logout(uint inHandle, int inTimeout)
        {
            int iRet = 0;
            CDeviceNCU _NCU = CNCU_DLL.GetDeviceObjectByHandle(inHandle, inTimeout);
            if (_NCU != null)
            {
                int outReValue = 0;
                int outErrCode = 0;
                // Logout is command 1, sub-command 2, with no data.
                if (!_NCU.DoCommand(1, 2, null, 0, null, ref outReValue, ref outErrCode)) { iRet = outErrCode; }
            }
            else { iRet = (int)CNCU0226.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }
            
            // The channel is closed even when the lookup or the logout command failed, and the
            // logout result is what is returned.
            CNCU_DLL.CloseChannel(inHandle);
            return iRet;
        }

        /// <summary>
        /// 設備Polling功能。
        /// </summary>
        /// <param name="inPollingType">選擇要Polling的類型，可為Alarm或First In。</param>
        /// <param name="inPassword">密碼。</param>
        /// <param name="outBuffer">傳出的資料內容。其中格式共6欄，每欄12 Bytes，各欄位資料皆採ASCII格式。
        ///                         第1欄為Panel號碼與報警編號，長度為12Bytes，補空白。
        ///                         第2欄為時間，格式為"yyyy/MM/dd HH:mm:ss"，長度為20Bytes，補空白。
        ///                         第3欄為Zone號碼與使用者號碼，長度為12Bytes，補空白。
        ///                         第4欄為報警事件號碼，長度為12Bytes，補空白。
        ///                         第5欄為款機號碼，長度為12Bytes，補空白。
        ///                         第6欄為設備號碼與使用者卡號長度，長度為12Bytes。</param>
        /// <param name="outRecord">傳出的資料筆數。</param>
        /// <param name="inHandle">指定欲執行命令的通訊Channel。</param>
        /// <param name="inTimeout">指定Timeout時間(單位:毫秒)。</param>
        /// <returns>
        /// 0  成功。
        /// 負值  失敗。
        /// </returns>
        public static int Polling(int inPollingType, string inPassword, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            // Resolves the handle through this class's own list, unlike Login.
            CDeviceNCU3196 _NCU = GetDeviceObjectByHandle(inHandle, inTimeout);
            if (_NCU == null) {  return (int)CNCU0226.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            Byte[] inPasswordBuf = null;
            if (!string.IsNullOrEmpty(inPassword)) { inPasswordBuf = System.Text.Encoding.Default.GetBytes(inPassword); }

            int outReValue = 0;
            int outBufSize = 0;
            // On failure, the device's outReValue is returned as the error code.
            if (!_NCU.DoPolling(inPollingType, inPasswordBuf, outBuffer, ref outBufSize, ref outReValue, inTimeout)) { return outReValue; }
            // The record count is read from the first two bytes of outBuffer, low byte first: 05
            // 01 gives 261.
            outRecord = outBuffer[1]; outRecord = (outRecord << 8) + outBuffer[0];
            return (int)CNCU0226.ERROR_TYPE.ERR_NONE;
        }

        public static int Command(int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout)
        {
            CDeviceNCU3196 _NCU = GetDeviceObjectByHandle(inHandle, inTimeout);
            if (_NCU == null) { return (int)CNCU0226.ERROR_TYPE.RETURN_DEVICE_ID_ERROR; }

            int outReValue = 0;
            return (int)CNCU0226.ERROR_TYPE.ERR_NONE;
        }

        /// <summary>
        /// Logs in, runs CNCU_DLL.Command on the new handle only if the login returned 0, and
        /// always logs out, which closes the channel. The login result or the command result is
        /// returned.
        /// </summary>
        public static int Command(string inAddress, int inPort, string inPassword, int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int iRet = 0;
            uint hHandle = 0;
            iRet = Login(inAddress, inPort, inPassword, ref hHandle, inTimeout);
            if (iRet == 0) { iRet = CNCU_DLL.Command(inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, hHandle, inTimeout); }
            Logout(hHandle, inTimeout);
            return iRet;
        }

        public static CDeviceNCU3196 GetDeviceObjectByHandle(uint inHandle, int inTimeout)
        {
            lock (sThisLock)
            {
                // Valid handles run from 1 to the list length; a closed slot returns null.
                if (inHandle <= 0 || sNCU_List.Count < inHandle) { return null; }
                int iIndex = (int)inHandle - 1;
                CDeviceNCU3196 _NCU = sNCU_List[iIndex];
                // The timeout is set on the device's shared communication tool, so it stays in
                // effect for later calls on the same handle.
                if (_NCU != null) { _NCU.CommunicateTool.Timeout = inTimeout; }
                return _NCU;
            }
        }

        /// <summary>
        /// 同步處理Object。
        /// </summary>
        private static object sThisLock = new object();

        /// <summary>
        /// 開啟的NCU個數。
        /// </summary>
        private static volatile uint sNCU_Count = 0;

        /// <summary>
        /// 開啟後NCU列表。
        /// </summary>
        private static List<CDeviceNCU3196> sNCU_List = new List<CDeviceNCU3196>();
    }
}
