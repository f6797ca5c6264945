using System;
using System.Text;
using System.Threading;

using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 提供HTA-8XX 操作介面
    /// </summary>
    public static class CHTA8x0_DLL
    {
        /// <summary>
        /// HTA-8x0 型號列表
        /// </summary>
        public static readonly string[] DEVICE_LIST =
        new string[]{ 
            "HTA-810"
            , "HTA-820"
            , "HTA-830"
            , "HTA-840"
            , "Unknow"
        };

        ////////////////////////////
        // Client API
        // Start of Channel Specific Functions

        /// <summary>
        /// 開啟頻道連線
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備 Port 號</param>
        /// <param name="outHandle"> 回傳Handle </param>
        /// <returns> 回傳 0 代表連線成功, 其餘則 負值代表 Error Code </returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            // This only forwards to CRAC2400DLL, so HTA handles and RAC2400 handles come from the
            // same handle table.
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        /// <summary>
        /// 關閉頻道連線
        /// </summary>
        /// <param name="inHandle"> Channel Handle </param>
        /// <returns> 回傳 0 代表成功關閉連線, 其餘則 負值代表 Error Code </returns>
        public static int CloseChannel(uint inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        /// <summary>
        /// Ping 設備確定連線是否正常
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> Port號 </param>
        /// <param name="inNodeID"> Node ID </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳 0 代表確定連線為通的 , 其餘則 負值代表錯誤 </returns>
        public static int PingDevice(string inAddress, int inPort, int inNodeID, int inTimeout)
        {
			// 一開始先給予設備連線阻隔值
            int _iRet = (int)emErrorCode_900.emERROR_NOT_FOUND_DEVICE;
            // 若傳入數值不對，則直接回傳錯誤值
			if (string.IsNullOrEmpty(inAddress) || inPort < 0 || inNodeID < 0)
                return _iRet;

            // 進行網路連線測試
            if (inAddress.ToUpper().IndexOf("COM") < 0)
            {
                // 必須有最低要求時間 CPingUtil.MIN_TIMEOUT
                int iTimeout = (inTimeout < CPingUtil.MIN_TIMEOUT) ? CPingUtil.MIN_TIMEOUT : inTimeout;
                // IsIP_Alive receives iTimeout by ref; the code below treats the value it hands
                // back as the time the ping used.
                if (!CPingUtil.IsIP_Alive(inAddress, ref iTimeout))
                    return _iRet;

                // 檢查可用發送時間是否足夠
                inTimeout = (CPingUtil.MIN_TIMEOUT < (inTimeout - iTimeout)) ? (inTimeout - iTimeout) : (CPingUtil.MIN_TIMEOUT);
            }
			
			// 進行簡易通訊測試 , 測試連線狀態
            DateTime _date = new DateTime();
            // Reading the clock is the real test of the link: a ping answer alone does not count
            // as the device being found.
            int _res = GetDateTime(inAddress, inPort, inNodeID, ref _date, inTimeout);

            // Any failure of the clock read is folded into "device not found", so the real error
            // code is lost.
            _iRet = (_res == (int)emErrorCode_900.emERROR_NONE) ? (_res) : ((int)emErrorCode_900.emERROR_NOT_FOUND_DEVICE);

            return _iRet;
        }

        /// <summary>
        /// 點名通訊程序
        /// </summary>
        /// <param name="inNodeID"> 控制器位置 </param>
        /// <param name="inPrevRecord"> 設備用來取出的指標 </param>
        /// <param name="outBuffer"> 回傳讀取的記錄 </param>
        /// <param name="outRecord"> 回傳讀取記錄中有效記錄數 </param>
        /// <param name="inHandle"> 設備專用Handle </param>
        /// <param name="inTimeout"> 逾時時間 </param>
        /// <returns> 回傳O_W_O  如果是負數則回傳Error Code 請參考Error.h </returns>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.Polling(_trs, inPrevRecord, outBuffer, ref outRecord);
        }

        /// <summary>
        /// 也是點名的動作，只是他的資料不一樣
        /// </summary>
        /// <param name="inNodeID"> 設備撥碼位置 </param>
        /// <param name="inPrevRecord"> 指向記錄指標 </param>
        /// <param name="outBuffer"> 輸出緩衝區</param>
        /// <param name="outRecord"> 輸出緩衝區有效長度</param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功取得資料, 其餘則 負值代表 Error Code </returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {
            // This reads 8 bytes at device memory offset 230; byte [1] of that block selects how
            // card numbers are decoded below.
            int _uiLength = 8;
            byte[] cardTypeCBAB = new byte[_uiLength];

            int _iRet = GetMemoryData(inNodeID, 230, cardTypeCBAB, ref _uiLength, inHandle, inTimeout);
            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = PollingEx(inNodeID, inPrevRecord, outBuffer, ref outRecord, inHandle, inTimeout, cardTypeCBAB[1]);

            return _iRet;
        }

        /// <summary>
        /// 也是點名的動作，只是他的資料不一樣，需先知道卡片類型
        /// </summary>
        /// <param name="inNodeID"> 設備撥碼位置 </param>
        /// <param name="inPrevRecord"> 指向記錄指標 </param>
        /// <param name="outBuffer"> 輸出緩衝區</param>
        /// <param name="outRecord"> 輸出緩衝區有效長度</param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <param name="inCardType"> 卡片類型 </param>
        /// <returns> 回傳 0 代表成功取得資料, 其餘則 負值代表 Error Code </returns>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, int inCardType)
        {
            // 轉型設備溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 建立通訊緩衝區
            byte[] _sendData = new byte[1024];
            System.Array.Clear(_sendData, 0, _sendData.Length);

            int _iRecordCount = 0;
            // 錯誤代碼
            int _iErrCode = 0;
            if (!_trs.DoPolling(inPrevRecord, _sendData, ref _iRecordCount, ref _iErrCode))
                return _iErrCode;

            // 處理回傳封包
            int _iNodeID = inNodeID;
            int _iCardLen = 0;
            int _iIndex = 0;
            int _iCardType = 0;
            int _iOutCount = 0;
            // 讀取的資料筆數
            for (int i = _sendData[_iIndex++], k = 0; k < i; k++)
            {
                // Each output record takes 72 bytes, so decoding stops early once outBuffer can
                // hold no more records, or once the reply buffer runs out.
                if (outBuffer.Length < (k + 1) * 72 || _sendData.Length <= _iIndex)
                    break;
                _iNodeID = inNodeID;
                _iCardLen = (_sendData[_iIndex] & 0xF0) >> 4;
                _iCardType = _sendData[_iIndex] & 0x0D;
                // If a record would run past the end of the reply buffer, decoding stops there;
                // the records already written are still reported.
                if (_sendData.Length < _iIndex + 5 + _iCardLen)
                    break;
                _iIndex++;
                DateTime dt = CRAC2400DLL.GetTimeFrom4Bytes(_sendData[_iIndex + 0], _sendData[_iIndex + 1], _sendData[_iIndex + 2], _sendData[_iIndex + 3]);
                _iIndex += 4;
                string strCardNO = "";

                // 顯示卡片ID  // 某舊機種需顯示特殊資料
                if (inCardType == 1)
                {
                    // Type 1 stores the card number as packed BCD, two digits per byte. A nibble
                    // of 0x0F is skipped and a byte of 0xFF ends the number. For example, bytes 12
                    // 34 5F give "12345".
                    for (int j = 0; j < _iCardLen * 2; j++)
                    {
                        if (_sendData[_iIndex + j / 2] == 0xFF)
                            break;
                        if (j % 2 == 0)
                            strCardNO += (_sendData[_iIndex + j / 2] >> 4);
                        else if ((_sendData[_iIndex + j / 2] & 0x0F) != 0x0F)
                            strCardNO += (_sendData[_iIndex + j / 2] & 0x0F);
                    }
                    // The index moves forward by the full card length even when a 0xFF byte ended
                    // the number early, so the next record still starts in the right place.
                    _iIndex += _iCardLen;
                }
                else // 某新機種使用ASCII資料出現
                {
                    // Other types store the card number as ASCII characters, ended early by a 0xFF
                    // byte.
                    for (int j = 0; j < _iCardLen; j++)
                    {
                        if (_sendData[_iIndex + j] == 0xFF)
                            break;
                        strCardNO += Convert.ToChar(_sendData[_iIndex + j]);
                    }
                    _iIndex += _iCardLen;
                }

                // 將資料轉成字串
                System.Array.Clear(outBuffer, k * 72, 72); // 清除用
                // Month and day are padded with zeros to two digits. For example, 2024/03/07
                // 08:05:09 gives 19 bytes.
                string _strM = "0" + dt.Month.ToString();
                _strM = _strM.Substring(_strM.Length - 2, 2);
                string _strD = "0" + dt.Day.ToString();
                _strD = _strD.Substring(_strD.Length - 2, 2);
                string _strDT = dt.Year.ToString() + "/" + _strM + "/" + _strD + dt.ToString(" HH:mm:ss");

                // 轉成Bytes資料
                byte[] _baDT = Encoding.ASCII.GetBytes(_strDT);
                byte[] _baExternelNO = Encoding.ASCII.GetBytes(strCardNO);
                string _strNodeID = _iNodeID.ToString("D");
                byte[] _baNodeID = Encoding.ASCII.GetBytes(_strNodeID);
                string _strCardType = _iCardType.ToString("X2");
                byte[] _baCardType = Encoding.ASCII.GetBytes(_strCardType);

                // 搬動到輸出緩衝區
                Array.Copy(_baDT, 0, outBuffer, k * 72 + 12, _baDT.Length);
                Array.Copy(_baExternelNO, 0, outBuffer, k * 72 + 32, Math.Min(_baExternelNO.Length, 72 - 32));
                Array.Copy(_baNodeID, 0, outBuffer, k * 72 + 52, _baNodeID.Length);
                Array.Copy(_baCardType, 0, outBuffer, k * 72 + 62, _baCardType.Length);
                // The count tracks only records actually written, so a loop that stops early gives
                // an accurate outRecord.
                _iOutCount = k + 1;
            }

            outRecord = _iOutCount;
            return (int)emErrorCode_900.emERROR_NONE;
        }

        #region 讀取時間

        /// <summary>
        /// 取得設備時間
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="outDateTime"> 回傳設備時間 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功取得設備時間, 其餘則 負值代表錯誤 </returns>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.GetDateTime(_trs, ref outDateTime);
        }

        /// <summary>
        /// 取得設備時間
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="outDateTime"> 回傳設備時間 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功取得設備時間, 其餘則 負值代表錯誤 </returns>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = GetDateTime(inNodeID, ref outDateTime, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }
        #endregion

        #region 設定時間

        /// <summary>
        /// 設定時間
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inDateTime"> 欲設定時間 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功設定設備時間, 其餘則 負值代表錯誤 </returns>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);

            return CRAC2400DLL.SetDateTime(_trs, inDateTime);
        }

        /// <summary>
        /// 設定時間
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inDateTime"> 欲設定時間 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功設定設備時間, 其餘則 負值代表錯誤 </returns>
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

        #region 讀取設備韌體版本
        /// <summary>
        /// 取得設備韌體版本
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="outVersion"> 回傳設備版本</param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功通訊, 其餘則 負值代表錯誤 </returns>
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout)
        {
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 設定讀取指標
            byte[] _sendData = new byte[4];
            _sendData[0] = 0;
            _sendData[1] = 0;
            _sendData[2] = 0;
            _sendData[3] = 10;
            int _iErrCode = 0;
            if (!_trs.DoSetMEMRY_Point(_sendData, ref _iErrCode))
                return _iErrCode;
            int _uiLength = 16;
            byte[] _baBuf = new byte[_uiLength];
            System.Array.Clear(_baBuf, 0, _baBuf.Length);

            // 讀取資料
            if (!_trs.DoGetMEMRY_Data(_baBuf, ref _uiLength, ref _iErrCode))
                return _iErrCode;

            // 修正取出資料正確性
            int _iTypeIndex = _baBuf[2] - '1';
            _iTypeIndex = (0 <= _iTypeIndex && _iTypeIndex <= (DEVICE_LIST.Length - 2)) ? (_iTypeIndex) : (DEVICE_LIST.Length - 1);
            // 輸出版本資訊
            if (10 < _uiLength) // 版本資訊長度
                outVersion = string.Format("{0}.{1} , {2}", _baBuf[9].ToString(), _baBuf[10].ToString("X2"), DEVICE_LIST[_iTypeIndex]);
            else  // 版本資訊錯誤 , 直接印出讀取長度數字
                outVersion = string.Format("Return Length of Version Data: {0}", _uiLength);

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 取得設備韌體版本
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="outVersion"> 回傳設備版本</param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功通訊, 其餘則 負值代表錯誤 </returns>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = GetVersion(inNodeID, ref outVersion, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }
        #endregion

        /// <summary>
        /// 設定設備記憶體中的資料內容 
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inOffset"> 設備記憶體位移量 </param>
        /// <param name="inBuffer"> 寫入資料緩衝區 </param>
        /// <param name="inBufSize"> 寫入資料得長度 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SetMemoryData(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 準備設定資料用緩衝區
            byte[] _sendData = new byte[inBufSize + 4];
            _sendData[0] = (byte)((inOffset & 0xFF));
            _sendData[1] = (byte)((inOffset & 0xFF00) >> 8);
            _sendData[2] = (byte)((inOffset & 0xFF0000) >> 16);
            _sendData[3] = (byte)((inBufSize & 0xFF));
            Array.Copy(inBuffer, 0, _sendData, 4, inBufSize);

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoSetMEMRY_Data(_sendData, ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 設定設備記憶體中的資料內容 
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inOffset"> 設備記憶體位移量 </param>
        /// <param name="inBuffer"> 寫入資料緩衝區 </param>
        /// <param name="inBufSize"> 寫入資料得長度 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SetMemoryData(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = SetMemoryData(inNodeID, inOffset, inBuffer, inBufSize, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 取得設備記憶體中的資料內容
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inOffset"> 設備記憶體位移量 </param>
        /// <param name="outBuffer"> 回傳資料緩衝區 </param>
        /// <param name="ioLength"> 回傳資料長度 / 欲取得資料長度 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int GetMemoryData(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 準備設定資料用緩衝區
            byte[] _sendData = new byte[4];
            // The offset is sent as three bytes, low byte first, and the requested length as one
            // byte, so a read asks for at most 255 bytes.
            _sendData[0] = (byte)((inOffset & 0xFF));
            _sendData[1] = (byte)((inOffset & 0xFF00) >> 8);
            _sendData[2] = (byte)((inOffset & 0xFF0000) >> 16);
            _sendData[3] = (byte)((ioLength & 0xFF));

            // 輸出 Error Code
            int _iErrCode = 0;
            // 設定資料讀取位置
            if (!_trs.DoSetMEMRY_Point(_sendData, ref _iErrCode))
                return _iErrCode;

            // 讀取資料
            if (!_trs.DoGetMEMRY_Data(outBuffer, ref ioLength, ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }


        /// <summary>
        /// 取得設備記憶體中的資料內容
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inOffset"> 設備記憶體位移量 </param>
        /// <param name="outBuffer"> 回傳資料緩衝區 </param>
        /// <param name="ioLength"> 回傳資料長度 / 欲取得資料長度 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int GetMemoryData(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = GetMemoryData(inNodeID, inOffset, outBuffer, ref ioLength, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 新增資料於設備內
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inBuffer"> 寫入資料緩衝區 </param>
        /// <param name="inBufSize"> 寫入資料長度 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SingleAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoAddCard(inBuffer, inBufSize, ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 新增資料於設備內
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inBuffer"> 寫入資料緩衝區 </param>
        /// <param name="inBufSize"> 寫入資料長度 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SingleAddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = SingleAddCard(inNodeID, inBuffer, inBufSize, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 刪除設備內指定卡號
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inCardID"> 刪除卡號 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SingleDeleteCard(int inNodeID, byte[] inCardID, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoDelCard(inCardID, ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 刪除設備內指定卡號
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inCardID"> 刪除卡號 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, byte[] inCardID, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = SingleDeleteCard(inNodeID, inCardID, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 刪除設備內全部卡號
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int DeleteAllCard(int inNodeID, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoDelAllCard(ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 刪除設備內全部卡號
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int DeleteAllCard(string inAddress, int inPort, int inNodeID, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = DeleteAllCard(inNodeID, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 復歸設備讀取指標
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int ReStartSet(int inNodeID, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoReStartSet(ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 復歸設備讀取指標
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int ReStartSet(string inAddress, int inPort, int inNodeID, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = ReStartSet(inNodeID, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        /// <summary>
        /// 復歸設備內控制器 (Reset Now)
        /// </summary>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inHandle"> Channel Handle </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int Reboot(int inNodeID, uint inHandle, int inTimeout)
        {
            // 檢查溝通物件
            CDeviceHTA_8x0 _trs = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout);
            if (_trs == null) return (int)emErrorCode_900.emERROR_EXCEPTION;

            // 輸出 Error Code
            int _iErrCode = 0;
            if (!_trs.DoReboot(ref _iErrCode))
                return _iErrCode;

            return (int)emErrorCode_900.emERROR_NONE;
        }

        /// <summary>
        /// 復歸設備內控制器 (Reset Now)
        /// </summary>
        /// <param name="inAddress"> 設備IP位址 </param>
        /// <param name="inPort"> 設備Port號 </param>
        /// <param name="inNodeID"> 設備控制器位置 </param>
        /// <param name="inTimeout"> 等待時間 </param>
        /// <returns> 回傳 0 代表成功呼叫, 其餘則 負值代表錯誤 </returns>
        public static int Reboot(string inAddress, int inPort, int inNodeID, int inTimeout)
        {
            int _iRet = (int)emErrorCode_900.emERROR_NONE;
            uint _uiHandle = 0;

            _iRet = OpenChannel(inAddress, inPort, ref _uiHandle);

            if (_iRet == (int)emErrorCode_900.emERROR_NONE)
                _iRet = Reboot(inNodeID, _uiHandle, inTimeout);

            CloseChannel(_uiHandle);

            return _iRet;
        }

        //################################
        //# 共用私有片段
        //################################
        private static CDeviceHTA_8x0 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout)
        {
            // A null result means the handle is not open; every caller then returns
            // emERROR_EXCEPTION, except the clock calls, which pass null on.
            ICommunicate _Com = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);

            if (_Com == null)
                return null;

            _Com.Timeout = inTimeout; // 設定逾時時間

            return new CDeviceHTA_8x0(_Com, inNodeID);
        }

        /// <summary>
        /// 可開啟連線的設備型號, 可存取實體設定或是印出於設備上目前為 : HTA-810/820/830/840
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST =
        new string[]{ 
            "HTA-810"
            , "HTA-820"
            , "HTA-830"
            , "HTA-840"
        };
        
        /// <summary>
        /// 檢查型號是否為可開啟連線型號
        /// </summary>
        /// <param name="inDeviceType"> 型號, 可存取實體設定或是印出於設備上, 如 : HTA-810 </param>
        /// <returns> 回傳比對結果 </returns>
        public static bool IsAllowDevice(string inDeviceType)
        {
            bool _bRet = false;
            // The match is a substring test, so for example "HTA-810A" is accepted. A null
            // argument throws.
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i && !_bRet; i--)
                _bRet = inDeviceType.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
            return _bRet;
        }

        /// <summary>
        /// 產生可連線設備型號的輔助文字片段
        /// </summary>
        /// <param name="inTarget"> 欲比對的欄位名稱 , 如 : T_Name </param>
        /// <returns> 回傳"輔助SQL比對文字" </returns>
        public static string GetDeviceSQL(string inTarget)
        {
            StringBuilder _sb = new StringBuilder();
            _sb.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST.Length - 1; 0 <= i; i--)
            {
                // The field name and model names go into the SQL text as they stand, with no
                // quoting.
                _sb.Append(string.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST[i], inTarget));
                if (0 < i)
                    _sb.Append(" OR ");
            }
            _sb.Append(" ) ");
            return _sb.ToString();
        }
    }
}
