using System;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Thin wrapper over the base read/write calls that gives each controller operation a name and
    /// a fixed function code. Overloads without a size argument send the whole array, so a null
    /// inBuffer throws before anything is sent.
    /// </summary>
    public class CDeviceGCU : ADeviceBaseRW, IDeviceAGC
    {
        #region 欄位定義

        private string _address;
        private int _addressExt;
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public int AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        #endregion //欄位定義

        // 建構子,供內部用
        internal CDeviceGCU()
        {
        }

        // 建構子
        public CDeviceGCU(ICommunicate inCommunicate, int inNodeid)
        {
            // All the setup is done by the base class for this communicator and node ID.
            Initialize(inCommunicate, inNodeid);
        }

        // 解構子
        ~CDeviceGCU()
        {
            // Runs on the finalizer thread. It calls TerminateBase even for instances made with
            // the internal constructor, where InitializeBase never ran.
            Terminate();
        }

        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            InitializeBase(inCommunicate, inNodeid);
        }
        private void Terminate()
        {
            TerminateBase();
        }
        /// <summary>
        /// CMD02RW 讀寫數據
        /// </summary>
        /// <param name="inFunction">功能位置</param>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="outBuffer">讀取出來的數據</param>
        /// <param name="outBufSize">讀取數據的長度</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoReadWrite(int inFunction, byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Sends the whole inBuffer. To send only part of a reused buffer, use the base
            // overload that takes a length.
            return DoReadWrite(inFunction, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD02RW 讀寫數據
        /// </summary>
        /// <param name="inFunction">功能位置</param>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="outBuffer">讀取出來的數據的緩衝區</param>
        /// <param name="outBufSize">讀取數據的長度</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoReadWrite(int inFunction, byte[] inBuffer, ref byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadWrite(inFunction, inBuffer, inBuffer.Length, ref outBuffer, ref outBufSize, ref ioErrorCode);
         }

        /// <summary>
        /// PM00SetSystemParameter 設定控制器參數-測試用
        /// </summary>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoSetSystemParameter(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetSystemParameter(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        /// <summary>
        /// PM06MultiAddCard 批次寫入人員卡號資料檔(由0編號,高速版)
        /// </summary>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoMultiAddCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// PM07SingleDeleteCard 單筆刪除人員資料檔(依卡號/碼) 
        /// </summary>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoSingleDeleteCard(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSingleDeleteCard(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// PM08SingleQueryCard 單筆查詢人員資料檔
        /// </summary>
        /// <param name="inBuffer">寫入的數據</param>
        /// <param name="outBuffer">讀取出來的數據</param>
        /// <param name="outBufSize">讀取數據的大小</param>
        /// <param name="ioErrorCode">返回的錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoSingleQueryCard(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoSingleQueryCard(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD04SetTable 批次寫入表格
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]表格代碼<para></para> inBuffer[1]內容</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        /// <returns></returns>
        public bool DoSetTable(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetTable(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// CMD04SetTable 批次寫入表格
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]表格代碼<para></para> inBuffer[1]內容</param>
        /// <param name="inBufSize">資料長度</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoSetTable(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Goes through DoRWWrite with the check flag set. Only the first inBufSize bytes of
            // inBuffer are meant to be sent.
            return DoRWWrite(9, inBuffer, inBufSize, ref ioErrorCode, true);
        }
        /// <summary>
        /// Same as DoSetTable, except that it sends function code 7 instead of 9.
        /// </summary>
        public bool DoSetTableEL(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoRWWrite(7, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// CMD10GetTable 批次讀取表格
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]表格代碼</param>
        /// <param name="outBuffer">outBuffer[0]表格代碼<para></para>[1]~[*]內容</param>
        /// <param name="outBufSize">資料長度</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoGetTable(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoGetTable(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        ///  CMD10GetTable 批次讀取表格
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]表格代碼</param>
        /// <param name="inBufSize">資料長度</param>
        /// <param name="outBuffer">outBuffer[0]表格代碼<para></para>[1]~[*]內容</param>
        /// <param name="outBufSize">資料長度</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoGetTable(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Function code 10 with the check flag set. outBufSize carries back the reply length.
            return DoReadWrite(10, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// CMD11SetDataByAddress 設定指定記憶體位址中的資料
        /// </summary>
        /// <param name="inBuffer">inBuffer[0],[1]記憶體位址<para></para> inBuffer[2]~[N]資料內容</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>返回是否成功</returns>
        public bool DoSetDataByAddress(byte[] inBuffer, ref int ioErrorCode)
        {
            // 0x0B is 11, matching CMD11. The 512-byte reply buffer is local and dropped, so only
            // success and ioErrorCode reach the caller.
            byte[] outBuffer = new byte[512];
            int outBufSize = 0;
            return DoCMD02_ReadWrite(0x0B, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD12GetDataByAddress 讀取指定記憶體位址 
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]要讀取的記憶體位址長度 
        ///						   inBuffer[1],[2]要讀取的記憶體開始位址 
        ///						   inBuffer[3],[4]要讀取的記憶體結束位址</param>
        /// <param name="outBuffer">outBuffer[0]回傳狀態 
        ///							outBuffer[1]~[N-1]讀取回來的記憶體資料</param>
        /// <param name="outBufSize">資料長度</param>
        /// <param name="ioErrorCode">返回錯誤碼</param>
        /// <returns>回傳値為失敗或成功</returns><remarks>注意記憶體長度與資料長度</remarks>
        public bool DoGetDataByAddress(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // 0x0C is 12, matching CMD12. The whole inBuffer is sent, so it should hold exactly
            // the length byte and the two addresses.
            return DoReadWrite(0x0C, inBuffer, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        ///  CMD13SetParameter 控制器參數值設定
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]參數代號<para> </para>inBuffer[1]~[N]參數資料,參照PM11SetParameter.doc</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoSetParameter(byte[] inBuffer, ref int ioErrorCode)
        {
            // 0x0D is 13, matching CMD13. The reply is dropped the same way as in
            // DoSetDataByAddress.
            byte[] outBuffer = new byte[512];
            int outBufSize = 0;
            return DoCMD02_ReadWrite(0x0D, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD14GetParameter 取得控制器參數值
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]參數代號,參照 PM12GetParameter.doc</param>
        /// <param name="outBuffer">outBuffer[0]返回狀態<para> </para>outBuffer[1]~[N]參數資料,參照PM12GetParameter.doc</param>
        /// <param name="outBufSize">資料長度</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoGetParameter(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // 0x0E is 14, matching CMD14. outBuffer[0] holds the device status and is not checked
            // here.
            return DoReadWrite(0x0E, inBuffer, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// CMD15SetPollingID 設定控制器輪詢卡號資料 
        /// </summary>
        /// <param name="inBuffer">inBuffer[0]輪詢編號<para> </para>inBuffer[1]表格(0正常 1黑名單 2周休 3假日表)<para> </para>
        ///																				inBuffer[2]輪詢類別(1~9)</param>
        public bool DoSetPollingID(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetPollingID(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoSetPollingID(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // 0x0F is 15, matching CMD15. The check flag is set, the same as for the table writes.
            return DoRWWrite(0x0F, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
		/// CMD16GetPollingID 取得控制器輪詢卡號資料
		/// </summary>
		/// <param name="outBuffer">無須輸入任何數值
		///						outBuffer[0]輪詢編號<para> </para>outBuffer[1]表格(0正常 1黑名單 2周休 3假日表)<para> </para>outBuffer[2]輪詢類別(1~9)</param>
		public bool DoGetPollingID(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {

            // 0x10 is 16, matching CMD16. The request carries no payload, and the status in
            // outBuffer[0] is left for the caller to check.
            return DoRWRead(0x10, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD17SetPollingIDTimeOut 設定控制器輪詢逾時值
        /// </summary>
        public bool DoSetPollingIDTimeOut(int inTimeOut, ref int ioErrorCode)
        {
            // Timeout goes out as two bytes, low byte first, and only its low 16 bits are kept.
            // For example, 300 (0x012C) is sent as 0x2C, 0x01, and 70000 is sent as 4464.
            byte[] inBuffer = new byte[2];
            inBuffer[0] = (byte)(inTimeOut & 0xFF);
            inBuffer[1] = (byte)((inTimeOut & 0xFF00) >> 8);
            byte[] outBuffer = new byte[512];
            int outBufSize = 0;
            // 0x11 is 17, matching CMD17. The reply lands in a local buffer that is then dropped,
            // so the caller only gets the success flag and the error code.
            return DoCMD02_ReadWrite(0x11, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD18GetPollingIDTimeOut 取得控制器輪詢逾時值
        /// </summary>
        /// <param name="outTimeOut">輸出的逾時值</param>
        /// <param name="ioErrorCode">錯誤碼</param>
        public bool DoGetPollingIDTimeOut(ref int outTimeOut, ref int ioErrorCode)
        {
            int outBufSize = 0;
            byte[] outBuffer = new byte[3];
            // A transport failure returns here with ioErrorCode as the read left it, and
            // outTimeOut is not changed.
            if (!DoRWRead(0x12, outBuffer, ref outBufSize, ref ioErrorCode))
                return false;
            else if (outBufSize < 3 || outBuffer[0] != 0)
            {
                ioErrorCode = FAULT_READ_FUNCTION_TALK;
                return false;
            }
            else
            {
                // Rebuilds the value low byte first, the same layout DoSetPollingIDTimeOut sends.
                // For example, outBuffer[1] = 0x2C and outBuffer[2] = 0x01 give 300.
                outTimeOut = outBuffer[2];
                outTimeOut = (outTimeOut << 8 | outBuffer[1]);
                // The error code is cleared only on this success path.
                ioErrorCode = 0;
                return true;
            }
        }

        /// <summary>
        /// CMD19GetLiveDevice 檢查連線設備
        /// </summary>
        /// <param name="inStart">要確認的設備編號範圍起點</param>
        /// <param name="inEnd">要確認的設備編號範圍終點</param>
		/// <param name="outBuffer">返回值 代表有發現設備連線</param>
        public bool DoGetLiveDeviece(int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            byte[] inBuffer = new byte[2];
            // Each bound is cut to its low 8 bits, so device numbers only range from 0 to 255. For
            // example, 300 becomes 44.
            inBuffer[0] = (byte)inStart;
            inBuffer[1] = (byte)inEnd;
            return DoReadWrite(0x13, inBuffer, outBuffer, ref outBufSize, ref ioErrorCode, true);

        }

        /// <summary>
        /// CMD20GetDeviceType 取得設備類型 
        /// </summary>
        /// <param name="outBuffer">輸出設備類型
		///						outBuffer[0]返回狀態<para> </para>
		///						outBuffer[1]設備型號代碼 (Low Byte)<para> </para>
		///						outBuffer[2]設備型號代碼 (High Byte)<para> </para>
		///						outBuffer[3]設備型號後碼<para> </para>
		///						outBuffer[4]材質型號代碼<para> </para>
		///						outBuffer[5]硬體版本類型<para> </para>
		///						outBuffer[6]硬體版本編號1<para> </para>
		///						outBuffer[7]硬體版本編號2<para> </para>
		///						outBuffer[8]韌體版本類型<para> </para>
		///						outBuffer[9]韌體版本編號1<para> </para>
		///						outBuffer[10]韌體版本編號2</param>
        public bool DoGetDevieceType(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            byte[] inBuffer = new byte[512];
            int inBufSize = 0;
            return DoCMD02_ReadWrite(0x14, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD23 SetAntiActivate 設定控制器進出方式及連動設定
        /// </summary>
        /// <param name="inMode">進出方式
		///						 1.連動模式-建議使用
		///						 2.獨立運作(1進1出)-與連動模式只能二擇一
		///						 3.由主設備決定開門方向(不允許連動模式)
		///						 4.內部單向(直接開門)
		///						 5.順逆時鐘轉梭結構
		///						 6.內部單向(2進0出)</param>
        public virtual bool DoSetAntiActivate(int inMode, ref int ioErrorCode)
        {
            byte[] inBuffer = new byte[1];
            // Only the low 8 bits of inMode are sent. Values outside 0 to 255 wrap instead of
            // being rejected.
            inBuffer[0] = (byte)inMode;
            // 0x17 is 23, matching CMD23. The reply is dropped and only success and ioErrorCode
            // are returned.
            byte[] outBuffer = new byte[512];
            int outBufSize = 0;
            return DoCMD02_ReadWrite(0x17, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// CMD24 獲取控制器進出方式
        /// </summary>
        /// <param name="outMode">讀取到的進出方式</param>
		/// <param name="ioErrorCode">錯誤碼,成功時為0</param>
        public virtual bool DoGetAntiStatus(ref int outMode, ref int ioErrorCode)
        {
            int outBufSize = 0;
            byte[] outBuffer = new byte[2];
            // Same checks as DoGetPollingIDTimeOut, but the reply here is a status byte and a
            // single mode byte.
            if (!DoRWRead(0x18, outBuffer, ref outBufSize, ref ioErrorCode))
                return false;
            else if (outBufSize < 2 || outBuffer[0] != 0)
            {
                ioErrorCode = FAULT_READ_FUNCTION_TALK;
                return false;
            }
            else
            {
                // outMode gets the raw byte, 0 to 255. It is not checked against the modes listed
                // in the summary.
                outMode = outBuffer[1];
                ioErrorCode = 0;
                return true;
            }
        }

        /// <summary>
        /// CMD25 SetSlaveDevice 配置連動器1和連動器2的地址
        /// </summary>
        /// <param name="inBuffer"> inBuffer[0] 連動器1在485總線上的RS485地址(1~254) 如果位置是0不啟用
		///						inBuffer[1] 連動器2在485總線上的RS485地址(1~254) 如果位置是0不啟用</param>
		///						<param name="ioErrorCode"> 錯誤回傳碼</param>
		public bool DoSetSlaveDevice(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetSlaveDevice(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoSetSlaveDevice(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // 0x19 is 25, matching CMD25. Addresses are sent exactly as given, with no check of
            // the 1 to 254 range.
            return DoRWWrite(0x19, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// CMD26 GetSlaveDevice 獲取連動器1和連動器2的地址
        /// </summary>
        /// <param name="inBuffer">寫入的數據</param>
		/// <param name="outBuffer">存放連動器設定結果</param>
		public bool DoGetSlaveDevice(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoGetSlaveDevice(inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        public bool DoGetSlaveDevice(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // 0x1A is 26, matching CMD26. The reply status is left in outBuffer for the caller.
            return DoReadWrite(0x1A, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// CMD27 GetAntiStatus By Card 讀取刷卡進出方式
        /// </summary>
        /// <param name="inMode">0:不允許刷卡進出方式 1:允許刷卡進出方式</param>
		/// <param name="outBuffer">
		///						outBuffer[0] 狀態<para> </para>
		///						outBuffer[1] 進出方式<para> </para>
		///						outBuffer[2] 連動設定情況(0.無連動設定 1.連動設定中)</param>
		public virtual bool DoGetAntiStatusByCard(int inMode, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            byte[] inBuffer = new byte[1];
            // As with DoSetAntiActivate, only the low byte of inMode is sent.
            inBuffer[0] = (byte)inMode;
            return DoReadWrite(0x1B, inBuffer, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// DoMultiAddCard39 批次寫入人員卡號(高速版)
        /// </summary>
        public bool DoMultiAddCard39(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard39(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// DoMultiAddCard39_W 批次寫入控制器的卡號資料檔
        /// </summary>
        public bool DoMultiAddCard39_W(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard39_W(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// DoMultiAddCard5_W 批次寫入控制器的卡號資料檔
        /// </summary>
        public bool DoMultiAddCard5_W(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard5_W(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
		/// DoMultiAddCard22_W 批次寫入控制器的卡號資料檔
		/// </summary>
		public bool DoMultiAddCard22_W(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard22_W(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// DoMultiAddCard3 批次寫入控制器的卡號資料檔
        /// </summary>
        public bool DoMultiAddCard3(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoMultiAddCard3(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// Shared by the getters that build or receive a complete request array. The whole inBuffer
        /// is sent, with the check flag the caller chooses.
        /// </summary>
        protected bool DoReadWrite(int inFunction, byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode,
        bool inCheck)
        {
            return DoReadWrite(inFunction, inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref ioErrorCode, inCheck);
        }


        /// <summary>
        /// CMD00 讀取數據
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufferLen"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        public bool DoReadCommand(int inFunction, byte[] outBuffer, ref int outBufferLen, ref int ioErrorCode)
        {
            // Read-only command, so no request payload is sent and the reply length comes back in
            // outBufferLen.
            return DoCMD00_Read(inFunction, outBuffer, ref outBufferLen, ref ioErrorCode);
        }

        /// <summary>
        /// CMD01 寫入數據
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBuffLen"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        public bool DoWriteCommand(int inFunction, byte[] inBuffer, int inBuffLen, ref int ioErrorCode)
        {
            // The reply goes into a local 256-byte buffer that is dropped, and the check flag is
            // false, unlike the table and polling writes.
            byte[] bReceive = new byte[256];
            int iReceive = 0;
            return DoCMD01_Write(inFunction, inBuffer, inBuffLen, bReceive, ref iReceive, ref ioErrorCode, false);
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the reply buffer and gets its length
        /// back in iReceive.
        /// </summary>
        public bool DoWriteCommand(int inFunction, byte[] inBuffer, int inBuffLen, byte[] bReceive, ref int iReceive, ref int ioErrorCode)
        {
            return DoCMD01_Write(inFunction, inBuffer, inBuffLen, bReceive, ref iReceive, ref ioErrorCode, false);
        }
    }
}
