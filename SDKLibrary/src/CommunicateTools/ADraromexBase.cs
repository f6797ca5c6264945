/*
 * A base class for device classes that talk to a controller over an ICommunicate channel in framed
 * request and reply packets. A subclass calls InitializeBase with the channel and node number
 * before any command, and TerminateBase to drop them. Each command encodes a packet with CAGC1991,
 * stamps it with NextPackNo and sends it through Talk. CheckTalkReadBuffer then validates the
 * reply, and any failure comes back as a negative code through a ref ioErrorCode. Polling runs
 * either at once through DoPolling or in the background through BeginPolling and EndPolling. The
 * agent code shared in clHamsInfo.cAgentCode is loaded from AgentCode.dat when the type is first
 * used and saved by SetAgentCodeToFile.
 */
using System;
using System.IO;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 設備基類: 通訊工具、節點號、安全碼(SAGC)、封包流水號，以及 GCU/AGC 封包
    /// (0x19 ... CRC16 0x03 送出, 0x91 ... CRC16 0x03 回應) 的共用檢查與指令。
    /// 各設備類別以 ADraromexBase 或 ADeviceBase 之名繼承同一個基類。
    /// </summary>
    public abstract class ADraromexBase
    {
        #region 錯誤代碼 (DRAROMEX_SDK_RESULT 同值)
        /// <summary>
        /// Every failure code below is negative and is handed back through ioErrorCode, or kept in
        /// LaseErrorCode for a background poll; 0 means success.
        /// </summary>
        public const int UNSUPPORTED_FUNCTION = -1001;
        public const int FAULT_OPEN_CHANNEL = -1002;
        public const int FAULT_COMMUNICATE_TALK_TIMEOUT = -1003;
        public const int NULL_COMMAND_BUFFER = -1101;
        public const int NULL_IN_BUFFER = -1102;
        public const int NULL_OUT_BUFFER = -1103;
        public const int NULL_READ_BUFFER = -1104;
        public const int ERROR_READ_BUFFER_LENGTH = -1201;
        public const int ERROR_READ_BUFFER_END_CHAR = -1202;
        public const int ERROR_READ_BUFFER_CRC16 = -1203;
        public const int ERROR_READ_BUFFER_LENGTH_BCC = -1204;
        public const int ERROR_READ_BUFFER_AGENG_CODE = -1205;
        public const int ERROR_READ_BUFFER_CODE_01 = -1211;
        public const int ERROR_READ_BUFFER_CODE_02 = -1212;
        public const int ERROR_WRITE_BUFFER_CRC16 = -1213;
        public const int ERROR_WRITE_BUFFER_COMMAND = -1214;
        public const int ERROR_READ_BUFFER_CODE_04 = -1215;
        public const int ERROR_READ_BUFFER_BUSY = -1216;
        public const int ERROR_READ_MEMORY_ADDRESS = -1301;
        public const int ERROR_READ_MEMORY_LENGTH = -1302;
        public const int ERROR_WRITE_MEMORY_ADDRESS = -1303;
        public const int ERROR_WRITE_MEMORY_LENGTH = -1304;
        public const int FAULT_WITHOUT_POLLING_RECORD = -1401;
        public const int FAULT_READ_FUNCTION_TALK = -1402;
        public const int FAULT_WRITE_FUNCTION_TALK = -1403;
        public const int FAULT_DUMP_FUNCTION_TALK = -1404;
        public const int FAULT_READ_WRITE_FUNCTION_TALK_LENGTH0 = -1405;
        public const int FAULT_WRITE_FUNCTION_RESPOND01 = -1411;
        public const int FAULT_WRITE_FUNCTION_RESPOND02 = -1412;
        public const int FAULT_WRITE_FUNCTION_RESPOND03 = -1413;
        public const int FAULT_WRITE_FUNCTION_RESPOND04 = -1414;

        /// <summary>函式集(xxx_DLL)的回傳值</summary>
        public enum ERROR_TYPE
        {
            ERR_NONE = 0,
            RETURN_DEVICE_ID_ERROR = -1004,
            RETURN_POLLING_LIST_NULL = -1005,
            RETURN_CARD_ID_NULL_ERROR = -1006,
            DATA_ERROR = -1007,
        }
        #endregion

        /// <summary>空的安全碼(不加密)</summary>
        public static readonly byte[] EMPTY_SAGC = new byte[CAGC1991.DEFAULT_AGC_LENGTH];

        /// <summary>安全碼存檔 (SetAgentCodeToFile 寫入, 載入時讀回 clHamsInfo.cAgentCode)</summary>
        private static readonly string AGENT_CODE_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AgentCode.dat");

        /// <summary>
        /// Shared by all instances; in this class it only picks the starting packet number.
        /// </summary>
        protected static Random sRandom = new Random();

        /// <summary>
        /// The channel is null before InitializeBase and after TerminateBase, and in that state
        /// CheckCommunicateTool fails with FAULT_OPEN_CHANNEL.
        /// </summary>
        protected ICommunicate _CommunicateTool;
        protected int _Nodeid;
        protected byte[] _SAGC = EMPTY_SAGC;
        protected int _PackNo;
        /// <summary>
        /// Written in this class only by InitializeBase, which resets it to 0, and by RunPolling.
        /// It is read through LaseErrorCode.
        /// </summary>
        protected int _LaseECode;
        /// <summary>
        /// Wraps RunPolling so a poll can be started with BeginInvoke and finished with EndInvoke.
        /// </summary>
        private PollingJob _PollingJob;

        /// <summary>單卡增加(指令 05)/單卡掛失(指令 06) 的功能碼, 設備類別可改</summary>
        protected int NETWORD_ADDSINGLECARD = 5;
        protected int NETWORD_DELETESINGLECARD = 6;

        /// <summary>
        /// Runs once, when the type is first used. A file shorter than DEFAULT_AGC_LENGTH is
        /// ignored and extra bytes are not copied. An I/O error is only logged, so the type still
        /// loads and keeps whatever clHamsInfo.cAgentCode held.
        /// </summary>
        static ADraromexBase()
        {
            try
            {
                if (File.Exists(AGENT_CODE_FILE))
                {
                    byte[] tCode = File.ReadAllBytes(AGENT_CODE_FILE);
                    if (tCode.Length >= CAGC1991.DEFAULT_AGC_LENGTH)
                        Array.Copy(tCode, clHamsInfo.cAgentCode, CAGC1991.DEFAULT_AGC_LENGTH);
                }
            }
            catch (Exception ex)
            {
                clHamsDebug.doOutConsole("ADraromexBase AgentCode " + ex.Message, DebugTag.ALWAYS);
            }
        }

        #region 屬性
        public int Nodeid
        {
            get { return _Nodeid; }
            set { _Nodeid = value; }
        }

        /// <summary>安全碼, null 視為空的安全碼</summary>
        public byte[] SAGC
        {
            get { return _SAGC; }
            set { _SAGC = value ?? EMPTY_SAGC; }
        }

        public int LaseErrorCode
        {
            get { return _LaseECode; }
        }

        public ICommunicate CommunicateTool
        {
            get { return _CommunicateTool; }
            set { _CommunicateTool = value; }
        }

        /// <summary>下一個封包流水號 (1~255 循環)</summary>
        protected int NextPackNo
        {
            get
            {
                // Cycles from 1 to 255 and never gives 0: 254 becomes 255, and 255 becomes (255 %
                // 255) + 1 = 1.
                _PackNo = (_PackNo % 255) + 1;
                return _PackNo;
            }
        }
        #endregion

        #region 建構與終止
        /// <summary>
        /// Must run before any command. Without it the polling job is null and the channel check
        /// fails. It also resets SAGC, so a security code has to be set again afterwards.
        /// </summary>
        protected virtual void InitializeBase(ICommunicate inCommunicate, int inNodeid)
        {
            _CommunicateTool = inCommunicate;
            _Nodeid = inNodeid;
            _SAGC = EMPTY_SAGC;
            // The upper bound of Random.Next is exclusive, so this gives 1 to 253 and the first
            // packet number is 2 to 254.
            _PackNo = sRandom.Next(1, 254);
            _LaseECode = 0;
            _PollingJob = new PollingJob(RunPolling);
        }

        /// <summary>
        /// After this call commands return FAULT_OPEN_CHANNEL, and BeginPolling and EndPolling
        /// can't be used until InitializeBase runs again.
        /// </summary>
        protected virtual void TerminateBase()
        {
            _CommunicateTool = null;
            _PollingJob = null;
        }
        #endregion

        #region 共用指令
        /// <summary>
        /// 輪詢 (0x10): 上一次取得的記錄索引, 回傳資料第一個 byte 為記錄數
        /// </summary>
        public virtual bool DoPolling(int inLastIndex, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // NextPackNo is used up here even when DoPollingCmd then rejects the buffer or the
            // channel.
            byte[] tCmdArray = CAGC1991.sPollingEncode(_Nodeid, NextPackNo, inLastIndex, _SAGC);
            return DoPollingCmd(tCmdArray, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        private bool RunPolling(int inLastCode, byte[] outBuffer, ref int outBufSize)
        {
            // The asynchronous signature has no error parameter, so the error code is written into
            // _LaseECode by reference.
            return DoPolling(inLastCode, outBuffer, ref outBufSize, ref _LaseECode);
        }

        public IAsyncResult BeginPolling(int inLastIndex, byte[] outBuffer, AsyncCallback callback, object state)
        {
            // Only a placeholder for the delegate's ref parameter; the real size comes back
            // through EndPolling.
            int outBufferSize = 0;
            return _PollingJob.BeginInvoke(inLastIndex, outBuffer, ref outBufferSize, callback, state);
        }

        /// <summary>
        /// Blocks until the poll started by BeginPolling finishes, returns DoPolling's result and
        /// sets outBufSize. Any error code is then in LaseErrorCode.
        /// </summary>
        public bool EndPolling(ref int outBufSize, IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                throw new Exception("Arggument asyncResult can't be NULL");
            return _PollingJob.EndInvoke(ref outBufSize, asyncResult);
        }

        /// <summary>
        /// 送出輪詢封包, 資料區第一個 byte 為 0 表示沒有新記錄
        /// </summary>
        protected bool DoPollingCmd(byte[] inCmdArray, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // The checks run in order (output buffer, channel, command length), so ioErrorCode
            // reports the first one that fails. outBufSize is changed only on success.
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            if (!CheckCommandArray(inCmdArray, ref ioErrorCode))
                return false;
            int tDataLength = 0;
            int tDataOffset = 0;
            // GCU_CheckBuffer lets Talk find where the reply frame starts and ends in the received
            // bytes.
            byte[] tReadBuffer = _CommunicateTool.Talk(inCmdArray, 0, inCmdArray.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(tReadBuffer, ref tDataLength, ref tDataOffset, ref ioErrorCode))
                return false;
            // The first data byte is the record count, so a count of 0, or no data at all, is
            // reported as FAULT_WITHOUT_POLLING_RECORD rather than as success.
            if (tDataLength <= 0 || tReadBuffer[tDataOffset] < 1)
            {
                ioErrorCode = FAULT_WITHOUT_POLLING_RECORD;
                return false;
            }
            // A reply longer than the buffer is cut off: with 40 data bytes and a 32-byte buffer,
            // 32 bytes are copied and outBufSize is 32.
            int tSize = (tDataLength <= outBuffer.Length ? tDataLength : outBuffer.Length);
            Array.Copy(tReadBuffer, tDataOffset, outBuffer, 0, tSize);
            outBufSize = tSize;
            ioErrorCode = 0;
            return true;
        }

        /// <summary>設備重啟 (0x11)</summary>
        public bool DoReboot(ref int ioErrorCode)
        {
            // The channel is checked before encoding, so a missing channel does not advance the
            // packet number here.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            byte[] tCmdArray = CAGC1991.sRebootEncode(_Nodeid, NextPackNo, _SAGC);
            int tDataLength = 0;
            int tDataOffset = 0;
            byte[] tReadBuffer = _CommunicateTool.Talk(tCmdArray, 0, tCmdArray.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));
            return CheckTalkReadBuffer(tReadBuffer, ref tDataLength, ref tDataOffset, ref ioErrorCode);
        }

        /// <summary>
        /// Returns UNSUPPORTED_FUNCTION unless a device class overrides it. The DateTime overloads
        /// below depend on these overrides.
        /// </summary>
        public virtual bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            ioErrorCode = UNSUPPORTED_FUNCTION;
            return false;
        }

        public virtual bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            ioErrorCode = UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>以 clDeviceDateTime 的 7 byte BCD 格式設定時間</summary>
        public bool DoSetDateTime(DateTime inDateTime, ref int ioErrorCode)
        {
            return DoSetDateTime(clDeviceDateTime.doTo7Byte(inDateTime), ref ioErrorCode);
        }

        /// <summary>讀回時間, 以 clDeviceDateTime 還原</summary>
        public bool DoGetDateTime(ref DateTime outDateTime, ref int ioErrorCode)
        {
            byte[] tBuffer = new byte[32];
            int tSize = 0;
            if (!DoGetDateTime(tBuffer, ref tSize, ref ioErrorCode))
                return false;
            // A clock value needs at least 7 bytes, so a shorter reply is a length error.
            if (tSize < 7)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            // Trimming to the received size means doToDateTime sees only the bytes that were read,
            // not the unused part of the 32-byte buffer.
            Array.Resize(ref tBuffer, tSize);
            outDateTime = clDeviceDateTime.doToDateTime(tBuffer);
            return true;
        }
        #endregion

        #region 封包檢查
        /// <summary>GCU 回應封包的接收判斷 (0x91 開頭)</summary>
        protected static bool GCU_CheckBuffer(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex)
        {
            return ACommunicateBase.GCU_CheckBuffer(inBuffer, inLength, ref outStartIndex, ref outEndIndex);
        }

        /// <summary>通訊工具需存在且已連線(未連線時嘗試連線)</summary>
        public static bool CheckCommunicateTool(ICommunicate inCommunicate, ref int ioErrorCode)
        {
            // Connect is tried only when the channel is not already connected. On success
            // ioErrorCode is reset to 0.
            if (inCommunicate == null || (!inCommunicate.IsConnected && !inCommunicate.Connect()))
            {
                ioErrorCode = FAULT_OPEN_CHANNEL;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>AGC1991 封包最短 13 byte</summary>
        protected static bool CheckCommandArray(byte[] inCmdArray, ref int ioErrorCode)
        {
            if (inCmdArray == null || inCmdArray.Length < CAGC1991.BASE_COMMAND_LENGTH)
            {
                ioErrorCode = NULL_COMMAND_BUFFER;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 檢查 GCU 回應: 0x91, 流水號, 節點, 安全碼[3], 指令, 狀態, ~長度, 長度(0 時後接 2 byte 長度),
        /// 資料, CRC16 低, CRC16 高, 0x03。CRC 以解密後的安全碼計算。
        /// </summary>
        protected static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int outDataLength, ref int outDataOffset, ref int ioErrorCode)
        {
            if (inReadBuffer == null || inReadBuffer.Length == 0)
            {
                ioErrorCode = NULL_READ_BUFFER;
                return false;
            }
            if (inReadBuffer.Length < ACommunicateBase.GCU_MIN_READ_LENGTH)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            // The first byte must be the reply head and the last the end byte; either mismatch
            // gives ERROR_READ_BUFFER_END_CHAR.
            if (inReadBuffer[0] != ACommunicateBase.GCU_HEAD_RESPONS_FLAG || inReadBuffer[inReadBuffer.Length - 1] != ACommunicateBase.END_RESPONS_FLAG)
            {
                ioErrorCode = ERROR_READ_BUFFER_END_CHAR;
                return false;
            }
            // The two bytes before the end byte hold the CRC, low byte first.
            byte tCrcL = inReadBuffer[inReadBuffer.Length - 3];
            byte tCrcH = inReadBuffer[inReadBuffer.Length - 2];
            // Works on a copy so the caller's buffer keeps its agent-code bytes as received. The
            // decoded bytes go back into positions 3 to 5 in reverse order.
            byte[] tCheck = (byte[])inReadBuffer.Clone();
            byte[] tAgent = CAGC1991.DecryptionAgentCode(new byte[] { tCheck[3], tCheck[4], tCheck[5] }, tCheck[1], tCrcL, tCrcH);
            tCheck[3] = tAgent[2];
            tCheck[4] = tAgent[1];
            tCheck[5] = tAgent[0];
            // The CRC covers every byte before the CRC pair. A low byte of 0x34 and a high byte of
            // 0x12 must equal 0x1234.
            if (((tCrcH << 8) | tCrcL) != CRC16.GenCRC16(tCheck, tCheck.Length - 3))
            {
                ioErrorCode = ERROR_READ_BUFFER_CRC16;
                return false;
            }
            // The status byte is masked with 0x7F, so 0x81 counts as 1. Codes 1, 2, 3 and 5 have
            // their own errors; 4 and 6 to 127 all give ERROR_READ_BUFFER_CODE_04.
            switch (inReadBuffer[7] & 0x7F)
            {
                case 0: break;
                case 1: ioErrorCode = ERROR_READ_BUFFER_CODE_01; return false;
                case 2: ioErrorCode = ERROR_WRITE_BUFFER_CRC16; return false;
                case 3: ioErrorCode = ERROR_WRITE_BUFFER_COMMAND; return false;
                case 5: ioErrorCode = ERROR_READ_BUFFER_BUSY; return false;
                default: ioErrorCode = ERROR_READ_BUFFER_CODE_04; return false;
            }
            int tLength, tLengN, tOffset;
            // A non-zero byte 9 is the length itself, checked against its complement: length 0x05
            // needs byte 8 to be 0xFA, and the data starts at byte 10.
            if (inReadBuffer[9] != 0)
            {
                tLength = inReadBuffer[9];
                tLengN = (tLength ^ 0xFF) & 0xFF;
                tOffset = 10;
            }
            else
            {
                // A zero byte 9 means a two-byte little-endian length. With bytes 0x2C and 0x01
                // the length is 300, byte 8 must be 0x2C ^ 0x01 ^ 0xFF = 0xD2, and the data starts
                // at byte 12.
                tLength = (inReadBuffer[11] << 8) | inReadBuffer[10];
                tLengN = (inReadBuffer[10] ^ inReadBuffer[11] ^ 0xFF) & 0xFF;
                tOffset = 12;
            }
            if (inReadBuffer[8] != tLengN)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH_BCC;
                return false;
            }
            // The data must fit between the offset and the three trailing bytes: a 20-byte reply
            // with offset 10 allows at most 7 data bytes.
            if (tLength > inReadBuffer.Length - 3 - tOffset)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            outDataLength = tLength;
            outDataOffset = tOffset;
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// Only checks the reply and drops the data length and offset.
        /// </summary>
        public static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int ioErrorCode)
        {
            int tLength = 0;
            int tOffset = 0;
            return CheckTalkReadBuffer(inReadBuffer, ref tLength, ref tOffset, ref ioErrorCode);
        }
        #endregion

        #region 共用轉換
        public static byte Int32ToBCD(int inInt32)
        {
            return CTalismanBox.Int32ToBCD(inInt32);
        }

        private static int BCDToInt32(byte inBCD)
        {
            // Reads one BCD byte: 0x25 gives 2 * 10 + 5 = 25.
            return (inBCD >> 4) * 10 + (inBCD & 0x0F);
        }

        public static int GetSafeValue(int inValue, int inMin, int inMax)
        {
            return ACommunicateBase.GetSafeValueEx(inValue, inMin, inMax);
        }

        public static DateTime GetTimeFrom4Bytes(byte inByte1, byte inByte2, byte inByte3, byte inByte4)
        {
            return CRAC2400DLL.GetTimeFrom4Bytes(inByte1, inByte2, inByte3, inByte4);
        }

        /// <summary>BCD 年(2000 起) 月 日 時 分 秒; 不合法的日期回傳 DateTime.MinValue</summary>
        public static DateTime GetTimeFrom6Bytes(byte inYear, byte inMonth, byte inDay, byte inHour, byte inMinute, byte inSecond)
        {
            // A field out of range, such as a month byte of 0x13 (13), makes the DateTime
            // constructor throw, and the catch turns that into DateTime.MinValue.
            try
            {
                return new DateTime(2000 + BCDToInt32(inYear), BCDToInt32(inMonth), BCDToInt32(inDay),
                    BCDToInt32(inHour), BCDToInt32(inMinute), BCDToInt32(inSecond));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>事件記錄的 6 byte 時間 (RAC340: BCD 年月日時分秒)</summary>
        public static DateTime GetTimeFrom6Bytes(byte[] inBuffer, string inDeviceType)
        {
            // Only the first six bytes are read; a null buffer or one shorter than 6 gives
            // DateTime.MinValue.
            if (inBuffer == null || inBuffer.Length < 6)
                return DateTime.MinValue;
            return GetTimeFrom6Bytes(inBuffer[0], inBuffer[1], inBuffer[2], inBuffer[3], inBuffer[4], inBuffer[5]);
        }

        /// <summary>保存設備安全碼(3 byte), 之後的設備物件以 clHamsInfo.cAgentCode 通訊</summary>
        public static void SetAgentCodeToFile(byte[] inAgentCode)
        {
            // A code shorter than DEFAULT_AGC_LENGTH is ignored without any error. Otherwise its
            // first bytes replace the shared clHamsInfo.cAgentCode right away, for every device
            // object.
            if (inAgentCode == null || inAgentCode.Length < CAGC1991.DEFAULT_AGC_LENGTH)
                return;
            Array.Copy(inAgentCode, clHamsInfo.cAgentCode, CAGC1991.DEFAULT_AGC_LENGTH);
            // The static constructor reads this file back on the next start. A write failure is
            // not caught and reaches the caller after the in-memory code has already changed.
            File.WriteAllBytes(AGENT_CODE_FILE, clHamsInfo.cAgentCode);
        }
        #endregion
    }

    /// <summary>
    /// ADraromexBase 的另一個名稱 (RW/TB 系列設備類別以此名繼承)
    /// </summary>
    public abstract class ADeviceBase : ADraromexBase
    {
    }
}
