/*
 * Keeps a process-wide table of device connections and hands out numeric handles for them, then
 * sends login, logout, polling, date-time and raw command frames through the device a handle
 * resolves to. OpenChannel appends a device and returns its one-based slot number. The
 * handle-based calls resolve that number with GetDeviceObjectByHandle, which also pushes the
 * caller's timeout into the device's communicate tool. The address-based overloads run Login, the
 * handle-based call, then Logout, and Logout always closes the channel, so each such call uses a
 * fresh handle. Every read or change of the table happens under one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SDKLibrary.CommunicateTools
{
    public static class CNCU_DLL
    {
        /// <summary>
        /// Guards both sNCU_List and sNCU_Count. The two change together only while it is held, so
        /// the count always equals the list length and handle N always names slot N - 1.
        /// </summary>
        private static object sThisLock = new object();
        /// <summary>
        /// Last handle issued. It grows by one per OpenChannel and returns to 0 only when every
        /// slot has been closed, so handles are not reused while any channel stays open. After a
        /// full reset, numbering restarts at 1.
        /// </summary>
        private static volatile uint sNCU_Count = 0;
        /// <summary>
        /// Slot i holds the device for handle i + 1. Closing a channel leaves a null in its slot
        /// instead of removing it, so later handles keep their positions.
        /// </summary>
        private static List<CDeviceNCU> sNCU_List = new List<CDeviceNCU>();

        public static int OpenChannel(string inAddress, ref uint outHandle)
        {
            return OpenChannel(inAddress, CNCU_Communicate.DEFAULT_PORT_1, CNCU_Communicate.DEFAULT_PORT_2, ref outHandle);
        }

        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            return OpenChannel(inAddress, inPort, CNCU_Communicate.DEFAULT_PORT_2, ref outHandle);
        }

        /// <summary>
        /// Builds the device object outside the lock, then appends it and issues its handle in one
        /// locked step. Example: with three slots present, the new device lands at index 3 and the
        /// caller gets handle 4. Always returns 0.
        /// </summary>
        public static int OpenChannel(string inAddress, int inPort1, int inPort2, ref uint outHandle)
        {
            CDeviceNCU theDevice = new CDeviceNCU(inAddress, inPort1, inPort2);

            lock (sThisLock)
            {
                sNCU_Count++;
                sNCU_List.Add(theDevice);
                outHandle = sNCU_Count;
            }

            return 0;
        }

        /// <summary>
        /// Closes the device's communicate tool and nulls its slot; an unknown or already closed
        /// handle is ignored. Whatever the handle, the list is then scanned from the end, and if no
        /// live slot remains the table is cleared. Example: with handles 1 and 2 open, closing 2
        /// leaves [dev, null]; closing 1 then empties the table, so the next OpenChannel returns 1.
        /// Always returns 0.
        /// </summary>
        public static int CloseChannel(uint inHandle)
        {
            int iIndex;
            bool isEmpty;
            int i;
            lock (sThisLock)
            {
                if (inHandle > 0 && inHandle <= sNCU_List.Count)
                {
                    iIndex = (int)inHandle - 1;
                    if (sNCU_List[iIndex] != null)
                    {
                        sNCU_List[iIndex].CommunicateTool.Close();
                        sNCU_List[iIndex] = null;
                    }
                }

                isEmpty = true;

                for (i = sNCU_List.Count - 1; i >= 0; i--)
                {
                    if (sNCU_List[i] != null)
                    {
                        isEmpty = false;
                        break;
                    }
                }

                if (isEmpty)
                {
                    sNCU_List.Clear();
                    sNCU_Count = 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int Login(string inAddress, int inPort, string inPassword, ref uint outHandle, int inTimeout)
        {
            // The channel is opened before anything can fail, so outHandle is set even when login
            // fails, and the handle still has to reach Logout or CloseChannel. -1004 means the new
            // handle did not resolve; otherwise a device error from command 0x01/0x01 is returned
            // as is.
            OpenChannel(inAddress, inPort, ref outHandle);
            CDeviceNCU theDevice = GetDeviceObjectByHandle(outHandle, inTimeout);
            byte[] btBuffer = null;
            int iBuffSize = 0;
            int iBufSize2 = 0;
            int iErrorCode = 0;

            if (theDevice == null)
            {
                return -1004;
            }

            // The password is converted with the platform's default encoding. A null or empty
            // password sends a null buffer of size 0.
            if (!string.IsNullOrEmpty(inPassword))
            {
                btBuffer = Encoding.Default.GetBytes(inPassword);
                iBuffSize = btBuffer.Length;
            }

            if (!theDevice.DoCommand(0x01, 0x01, btBuffer, iBuffSize, null, ref iBufSize2, ref iErrorCode))
            {
                return iErrorCode;
            }
            return 0;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int Logout(uint inHandle, int inTimeout)
        {
            // Sends command 0x01/0x02 when the handle resolves, then closes the channel in every
            // case, so the handle is dead afterwards even if the logout command failed. The result
            // is the command's error code, -1004 for an unknown handle, or 0.
            int iRet = 0;
            int iErrorCode;
            int iBufSize1;
            CDeviceNCU theDevice = GetDeviceObjectByHandle(inHandle, inTimeout);

            if (theDevice != null)
            {
                iErrorCode = 0;
                iBufSize1 = 0;

                if (!theDevice.DoCommand(0x01, 0x02, null, 0, null, ref iBufSize1, ref iErrorCode))
                {
                    iRet = iErrorCode;
                }
            }
            else
            {
                iRet = -1004;
            }

            CloseChannel(inHandle);

            return iRet;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int Polling(int inPollingType, string inPassword, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            CDeviceNCU theDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            byte[] btPassword = null;
            int iBufSize;
            int iErrCode;

            if (theDevice == null)
            {
                return -1004;
            }

            if (!string.IsNullOrEmpty(inPassword))
                btPassword = Encoding.Default.GetBytes(inPassword);

            iBufSize = 0;
            iErrCode = 0;

            // The same timeout goes both to the handle lookup, which stores it on the device, and
            // to DoPolling itself.
            if (!theDevice.DoPolling(inPollingType, btPassword, outBuffer, ref iBufSize, ref iErrCode, inTimeout))
            {
                return iErrCode;
            }
            else
            {
                // The first two reply bytes form a little-endian record count. Example: bytes
                // 0x34, 0x12 give (0x12 << 8) + 0x34 = 0x1234 = 4660, so outBuffer must hold at
                // least two bytes.
                outRecord = outBuffer[1];
                outRecord = (outRecord << 8) + outBuffer[0];
                return 0;
            }
        }

        /// <summary>
        /// The looked-up device is null for an unknown or closed handle and is passed on unchanged,
        /// so the result for a bad handle is whatever CRAC2400DLL.GetDateTime returns for null.
        /// </summary>
        public static int GetDateTime(ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceNCU theDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            return CRAC2400DLL.GetDateTime(theDevice, ref outDateTime);
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int GetDateTime(string inAddress, int inPort, string inPassword, ref DateTime outDateTime, int inTimeout)
        {
            int iRet = 0;
            uint uiHandle = 0;

            iRet = Login(inAddress, inPort, inPassword, ref uiHandle, inTimeout);
            if (iRet == 0)
                iRet = GetDateTime(ref outDateTime, uiHandle, inTimeout);

            // Logout runs even when Login failed, because Login opens a channel before it can fail
            // and Logout is what closes it. A Logout error is not reported; the first failure's
            // code is returned.
            Logout(uiHandle, inTimeout);

            return iRet;
        }

        public static int SetDateTime(DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeviceNCU theDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            return CRAC2400DLL.SetDateTime(theDevice, inDateTime);
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int SetDateTime(string inAddress, int inPort, string inPassword, DateTime inDateTime, int inTimeout)
        {
            int iRet = 0;
            uint uiHandle = 0;

            iRet = Login(inAddress, inPort, inPassword, ref uiHandle, inTimeout);
            if (iRet == 0)
                iRet = SetDateTime(inDateTime, uiHandle, inTimeout);

            // Same login, call, logout sequence as the address-based GetDateTime: Logout always
            // runs and its own result is dropped.
            Logout(uiHandle, inTimeout);

            return iRet;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int SetDateTime(string inAddress, string inPort, string inPassword, DateTime inDateTime, int inTimeout)
        {
            // Port text that Convert.ToInt32 rejects, whether non-numeric or beyond int range,
            // falls back to 3195. A null string converts to 0 without throwing and is passed on as
            // port 0.
            int iPort = 3195;

            try
            {
                iPort = Convert.ToInt32(inPort);
            }
            catch
            {
                iPort = 3195;
            }

            return SetDateTime(inAddress, iPort, inPassword, inDateTime, inTimeout);
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int Command(int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout)
        {
            CDeviceNCU theDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            int iErrCode;

            if (theDevice == null)
            {
                return -1004;
            }

            iErrCode = 0;

            // outBufSize goes through by reference, so the size DoCommand writes back reaches the
            // caller. The return value is 0 or the device error code.
            if (!theDevice.DoCommand(inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, ref iErrCode))
            {
                return iErrCode;
            }

            return 0;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int Command(string inAddress, int inPort, string inPassword, int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int iRet = 0;
            uint uiHandle = 0;

            iRet = Login(inAddress, inPort, inPassword, ref uiHandle, inTimeout);
            if (iRet == 0)
                iRet = Command(inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, uiHandle, inTimeout);

            Logout(uiHandle, inTimeout);

            return iRet;
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int GetOtherParameter(string inAddress, int inPort, string inPassword, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            // -4005 rejects a missing or empty output buffer, or a non-positive requested length,
            // before any connection is made.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
                return -4005;

            byte[] btBuffer = new byte[4];

            // The request holds the offset, then the length, each as a 16-bit little-endian value,
            // and bits above 16 are dropped. Example: offset 0x0123 and length 16 give 23 01 10
            // 00. ioLength is then passed by reference as the reply size of command 2/12.
            btBuffer[0] = (byte)(inOffset & 0xFF);
            btBuffer[1] = (byte)((inOffset & 0xFF00) >> 8);
            btBuffer[2] = (byte)(ioLength & 0xFF);
            btBuffer[3] = (byte)((ioLength & 0xFF00) >> 8);

            return Command(inAddress, inPort, inPassword, 2, 12, btBuffer, btBuffer.Length, outBuffer, ref ioLength, inTimeout);
        }

        /// <summary>
        /// [EHC Only]
        /// </summary>
        public static int SetOtherParameter(string inAddress, int inPort, string inPassword, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            if (inBuffer == null || inBuffer.Length <= 0)
                return -4004;

            // The write length is clamped to the buffer. Example: a 10-byte inBuffer with
            // inBufSize 20 sends 10 data bytes after the 4-byte header, 14 bytes in all, and the
            // header's length field says 10.
            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;

            byte[] btBuffer = new byte[inBufSize + 4];
            int iRetBufSize = 0;

            btBuffer[0] = (byte)(inOffset & 0xFF);
            btBuffer[1] = (byte)((inOffset & 0xFF00) >> 8);
            btBuffer[2] = (byte)(inBufSize & 0xFF);
            btBuffer[3] = (byte)((inBufSize & 0xFF00) >> 8);

            Array.Copy(inBuffer, 0, btBuffer, 4, inBufSize);

            // Command 2/11 writes the block; it expects no reply data, so outBuffer is null.
            return Command(inAddress, inPort, inPassword, 2, 11, btBuffer, btBuffer.Length, null, ref iRetBufSize, inTimeout);
        }

        /// <summary>
        /// Besides resolving the handle, every successful lookup assigns inTimeout to the device's
        /// communicate tool. The device object is shared by all holders of the handle, so each
        /// lookup overwrites what the previous caller assigned.
        /// </summary>
        public static CDeviceNCU GetDeviceObjectByHandle(uint inHandle, int inTimeout)
        {
            // This check is done under the lock, and a closed handle, whose slot is null, returns
            // null.
            lock (sThisLock)
            {
                // inHandle is unsigned, so the <= 0 test only catches handle 0. Any handle above
                // the slot count is unknown.
                if (inHandle <= 0 || sNCU_List.Count < inHandle)
                    return null;

                int iIndex = (int)inHandle - 1;
                CDeviceNCU theDevice = sNCU_List[iIndex];
                if (theDevice == null)
                    return null;
                theDevice.CommunicateTool.Timeout = inTimeout;
                return theDevice;
            }
        }
    }
}
