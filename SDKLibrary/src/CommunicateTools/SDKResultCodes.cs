/*
 * Gives each device facade its own result-code names while taking the values from ADraromexBase,
 * so a code returned through one facade compares equal to the same condition under another. Every
 * success name shown with a literal is 0, and several failure names across facades share the
 * single RETURN_DEVICE_ID_ERROR value, so callers cannot tell those cases apart by number. Enum
 * members and const fields need compile-time constants, so the ADraromexBase members used here
 * must stay constants.
 */
namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 通用協議設備(AUniversalBase)的回傳碼, 與 ADraromexBase 的錯誤代碼同值
    /// </summary>
    public enum DRAROMEX_SDK_RESULT
    {
        SUCCESS = 0,
        /// <summary>
        /// These members copy int constants directly. The ERROR_TYPE members used further down need
        /// an (int) cast because that type is an enum.
        /// </summary>
        ERROR_NULL_COMMAND_BUFFER = ADraromexBase.NULL_COMMAND_BUFFER,
        ERROR_NULL_OUT_BUFFER = ADraromexBase.NULL_OUT_BUFFER,
        ERROR_NULL_READ_BUFFER = ADraromexBase.NULL_READ_BUFFER,
        ERROR_READ_BUFFER_LENGTH = ADraromexBase.ERROR_READ_BUFFER_LENGTH,
        ERROR_READ_BUFFER_END_CHAR = ADraromexBase.ERROR_READ_BUFFER_END_CHAR,
        ERROR_READ_BUFFER_CRC16 = ADraromexBase.ERROR_READ_BUFFER_CRC16,
        ERROR_READ_BUFFER_LENGTH_BCC = ADraromexBase.ERROR_READ_BUFFER_LENGTH_BCC,
        ERROR_READ_BUFFER_AGENG_CODE = ADraromexBase.ERROR_READ_BUFFER_AGENG_CODE,
        ERROR_READ_BUFFER_CODE_01 = ADraromexBase.ERROR_READ_BUFFER_CODE_01,
        ERROR_WRITE_BUFFER_CRC16 = ADraromexBase.ERROR_WRITE_BUFFER_CRC16,
        ERROR_WRITE_BUFFER_COMMAND = ADraromexBase.ERROR_WRITE_BUFFER_COMMAND,
        ERROR_READ_BUFFER_CODE_04 = ADraromexBase.ERROR_READ_BUFFER_CODE_04,
        /// <summary>
        /// Same value as CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT, so a poll with no records reads
        /// the same under either name.
        /// </summary>
        FAULT_WITHOUT_POLLING_RECORD = ADraromexBase.FAULT_WITHOUT_POLLING_RECORD,
    }

    /// <summary>PxF 門禁指令表格代號 (CDeviceHTA 同號: 31 加卡, 33 版本, 35 管理卡)</summary>
    public enum PXF_ACCESSCONTROL
    {
        AC_AddCard = 31,
        AC_QueryCard = 32,
        AC_GetVersion = 33,
        AC_UserMCard = 35,
    }

    /// <summary>CRAC960_DLL 回傳值 (Error.h)</summary>
    public static class Error
    {
        public const int CE_OK = 0;
        /// <summary>
        /// Shares its value with emERROR_EXCEPTION, MSG_CHANNEL_INVALID, ERR_OBJECT_IS_NULL,
        /// CNCU0226 RETURN_DEVICE_ID_ERROR and RC_ChannelError.
        /// </summary>
        public const int CE_PARAMETER = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR;
        public const int CE_EMPTY = (int)ADraromexBase.ERROR_TYPE.RETURN_CARD_ID_NULL_ERROR;
        public const int CE_WRITEOVERRATING = ADraromexBase.ERROR_WRITE_MEMORY_LENGTH;
    }

    /// <summary>CHTA8x0_DLL / CRCU_D01_DLL 回傳值</summary>
    public enum emErrorCode_900
    {
        emERROR_NONE = 0,
        /// <summary>
        /// A failure to open the channel surfaces under this name.
        /// </summary>
        emERROR_NOT_FOUND_DEVICE = ADraromexBase.FAULT_OPEN_CHANNEL,
        emERROR_EXCEPTION = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR,
    }

    /// <summary>CRAC2400N_DLL 回傳值; 讀卡逾時即 CDeviceNCU.DoPolling 的「沒有記錄」</summary>
    public static class CCommandErrorCode
    {
        public const int MSG_OK = 0;
        public const int MSG_CHANNEL_INVALID = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR;
        public const int MSG_CARDPOLLING_TIMEOUT = ADraromexBase.FAULT_WITHOUT_POLLING_RECORD;
    }

    /// <summary>CECU680DLL 回傳值</summary>
    public static class CallBackErrorCode
    {
        public enum CRAC2400_ErrorCode
        {
            ERR_SUCCESS = 0,
            ERR_OBJECT_IS_NULL = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR,
            ERR_INVALID_CARD_CODE = (int)ADraromexBase.ERROR_TYPE.RETURN_CARD_ID_NULL_ERROR,
        }
    }

    /// <summary>CNCU_DLL3196 回傳值 (與 ADraromexBase.ERROR_TYPE 同值)</summary>
    public static class CNCU0226
    {
        public enum ERROR_TYPE
        {
            /// <summary>
            /// Mirrors ERROR_TYPE.ERR_NONE rather than a literal 0, so it follows whatever value
            /// that member has.
            /// </summary>
            ERR_NONE = (int)ADraromexBase.ERROR_TYPE.ERR_NONE,
            RETURN_DEVICE_ID_ERROR = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR,
        }
    }

    /// <summary>CHDE960_DLL 回傳值</summary>
    public enum ReturnCode
    {
        RC_Ok = 0,
        RC_ChannelError = (int)ADraromexBase.ERROR_TYPE.RETURN_DEVICE_ID_ERROR,
        /// <summary>
        /// Equal to DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_LENGTH, so both names denote the same
        /// reply-length failure.
        /// </summary>
        RC_DevCommError = ADraromexBase.ERROR_READ_BUFFER_LENGTH,
    }

    /// <summary>CHTA_DLL 回傳值</summary>
    public static class ExceptionCode
    {
        public const int NO_ERROR = 0;
    }

    public static class BufferSize
    {
        public const int SIZEOF_512B = 512;
    }

    /// <summary>CRAC2400N_SDK / ADeviceBaseTB 的成功代碼</summary>
    public static class DB
    {
        public const int NO_ERROR = 0;
    }

    /// <summary>輪詢時呼叫端指定的卡號格式 (CT_EM: 每 byte 兩位數字)</summary>
    public enum CARD_TYPE
    {
        CT_EM = 1,
    }

    /// <summary>GCU 輪詢記錄中的卡片類型 byte</summary>
    public enum CARD_TYPE_1
    {
        CT_WIEGANDEX = 0x0A,
    }
}
