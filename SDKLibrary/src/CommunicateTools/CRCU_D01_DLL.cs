using System;
using System.Text;

using CommLibrary;
using SDKLibrary.CommunicateTools;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 與RCU-D01 設備溝通的程式與訊息處理
    /// </summary>
    public static class CRCU_D01_DLL
    {
        /// <summary>
        /// 可開啟連線的設備型號, 可存取實體設定或是印出於設備上目前僅為 : RCU-MSKL-D01
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST =
        new string[]{ 
			"RCU-MSKL-D01"
        };

        //################################
        //# Channel 相關動作
        //################################

        /// <summary>
        /// 開啟溝通用的Channel
        /// </summary>
        /// <param name="inAddress"> 所連接 COM Port Name </param>
        /// <param name="inPort"> 所要開啟的Port </param>
        /// <param name="outHandle"> 回傳開啟已開連線之Handle(Point to 01 9F XX XX) </param>
        /// <returns> 回傳Handle與O_W_O,如為負數回傳Error Code, 請參照Error.h </returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// 關閉溝通用的Channel
        /// </summary>
        /// <param name="inHandle"> 所要關閉的Channel Handle </param>
        /// <returns> 回傳O_W_O,如為負數回傳Error Code, 請參照Error.h </returns>
        public static int CloseChannel(uint inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        //################################
        //# 設備相關動作
        //################################
        #region 讀取時間

        /// <summary>
        /// 取得設備時間
        /// </summary>
        /// <param name="inNodeID"> 撥碼開關位置 </param>
        /// <param name="outDateTime"> 回傳設備內的目前outDateTime </param>
        /// <param name="inHandle"> 需寫入的handle </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O  如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            // When the handle is unknown this passes null on to CRAC2400DLL.GetDateTime, which has
            // to deal with it.
            CDeivceRCU_D01 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.GetDateTime(_trs, ref outDateTime);
        }

        /// <summary>
        /// 取得設備時間
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備連線Port </param>
        /// <param name="inNodeID"> 撥碼開關位置 </param>
        /// <param name="outDateTime"> 回傳設備內目前時間 </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O 如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            // The address-based overloads open a channel, run one command on it and close it
            // again, so each call pays for a full connect.
            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = GetDateTime(inNodeID, ref outDateTime, _uiHandle, inTimeout);

            // CloseChannel runs even when OpenChannel failed, and its return value is dropped so
            // the command's result is what comes back.
            CloseChannel(_uiHandle);

            return _iRet;
        }

        #endregion

        #region 設定時間

        /// <summary>
        /// 設定時間
        /// </summary>
        /// <param name="inNodeID"> 控制器位置 </param>
        /// <param name="inDateTime"> 欲寫入的時間 </param>
        /// <param name="inHandle"> 欲寫入的handle </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O  如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeivceRCU_D01 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.SetDateTime(_trs, inDateTime);
        }

        /// <summary>
        /// 設定時間
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inNodeID"> 控制器位置 </param>
        /// <param name="inDateTime"> 欲寫入的時間 </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O 如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = SetDateTime(inNodeID, inDateTime, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        #endregion

        #region 設定EE資料

        /// <summary>
        /// 使用Handle來呼叫使用SetEE_Data
        /// </summary>
        /// <param name="inNodeID"> 控制器位置 </param>
        /// <param name="inOffset"> 寫入的位址 </param>
        /// <param name="inBuffer"> 欲寫入的資料 </param>
        /// <param name="inBufSize"> 寫入資料的大小 </param>
        /// <param name="inHandle"> 欲寫入的handle </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O  如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int SetEE_Data(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            CDeivceRCU_D01 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // Frame layout: offset as three bytes, low byte first, then one length byte, then the
            // data. For example, offset 0x012345 with 10 bytes gives 45 23 01 0A followed by the
            // data.
            byte[] _sendData = new byte[inBufSize + 4];
            _sendData[0] = (byte)((inOffset & 0xFF));
            _sendData[1] = (byte)((inOffset & 0xFF00) >> 8);
            // Only the low 24 bits of the offset are sent, and the length keeps only its low 8
            // bits, so a size of 256 or more is cut in the length byte while the whole buffer is
            // still copied.
            _sendData[2] = (byte)((inOffset & 0xFF0000) >> 16);
            _sendData[3] = (byte)((inBufSize & 0xFF));
            // inBuffer must hold at least inBufSize bytes, otherwise Array.Copy throws.
            Array.Copy(inBuffer, 0, _sendData, 4, inBufSize);
            int _iErrCode = 0;

            if (!_trs.DoSetEE_Data(_sendData, ref _iErrCode))
                return _iErrCode;

            // A plain 0 here is the success value that the other paths spell as emERROR_NONE.
            return 0;
        }

        /// <summary>
        /// 使用Device 相關資料來呼叫SetEE_Data
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inNodeID"> 控制器位置 </param>
        /// <param name="inOffset"> 寫入的位址 </param>
        /// <param name="inBuffer"> 欲寫入的資料 </param>
        /// <param name="inBufSize"> 寫入資料的大小 </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O  如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int SetEE_Data(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = SetEE_Data(inNodeID, inOffset, inBuffer, inBufSize, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        #endregion

        //################################
        //# 共用私有片段
        //################################
        private static CDeivceRCU_D01 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout)
        {
            // Every call builds a new device object over the shared communicate tool and sets that
            // tool's Timeout, so the last caller's timeout stays in force on the handle.
            ICommunicate _Com = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);

            if (_Com == null)
                return null;

            _Com.Timeout = inTimeout;

            return new CDeivceRCU_D01(_Com, inNodeID);
        }

        //################################
        //# 額外輔助程式
        //################################

        /// <summary>
        /// 檢查型號是否為可開啟連線型號
        /// </summary>
        /// <param name="inDeviceType"> 型號, 可存取實體設定或是印出於設備上, 如 : RCU-MSKL-D01 </param>
        /// <returns> 回傳比對結果 </returns>
        public static bool IsAllowDevice(string inDeviceType)
        {
            bool _bRet = false;
            // The match is a substring test: any text that contains "RCU-MSKL-D01" is accepted. A
            // null inDeviceType throws.
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i && !_bRet; i--)
                _bRet = inDeviceType.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
            return _bRet;
        }

        /// <summary>
        /// 產生可用連線設備型號的用一輔助文字片段
        /// </summary>
        /// <param name="inTarget"> 欲比對的欄位名稱 , 如 : T_Name </param>
        /// <returns> 回傳比對文字 </returns>
        public static string GetDeviceSQL(string inTarget)
        {
            StringBuilder _sb = new StringBuilder();
            _sb.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i; i--)
            {
                // The result is meant for a SQL WHERE clause. inTarget and the list entries are
                // put in as they stand, so any quote character in them ends up in the query text.
                _sb.Append(string.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST[i], inTarget));
                if (0 < i)
                    _sb.Append(" OR ");
            }
            _sb.Append(" ) ");
            return _sb.ToString();
        }
    }
}
