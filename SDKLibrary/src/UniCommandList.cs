/*
 * Defines the unified command set as one enum of 16-bit codes grouped by high byte: 0x20xx for
 * system, time and login, 0x21xx for relays, doors and card structures, 0x22xx for cards, time
 * tables and transactions, 0x23xx for interlock and group cards, 0x24xx for event links and
 * registration, 0x25xx for sirens, daylight saving, shifts and attendance, and 0x26xx for
 * elevators. After the main list, many alias members repeat existing codes under other names, and
 * a last few add literal codes of their own.
 */
namespace SDKLibrary {
    /// <summary>
    /// 統一格式指令清單
    /// </summary>
    public static class UniCommandList {
        /// <summary>
        /// Several members share one value, so Enum.ToString and Enum.GetName on such a value may
        /// return any of its names, and Enum.GetValues lists the value once for each name. A switch
        /// also cannot hold case labels for two aliases of one code, since they are the same
        /// constant. Parsing by name and casting to int work for every member.
        /// </summary>
        public enum Cmd {
            /// <summary>主機修改IP位址</summary>
            CHANGE_CIP = 0x2000,
            /// <summary>取得設備資訊</summary>
            GET_INFO = 0x2001,
            /// <summary>設定RTC時間日期(4byte current second since 1970)</summary>
            SET_DATETIME = 0x2002,
            /// <summary>讀回RTC的時間日期(4byte current second since 1970)</summary>
            GET_DATETIME = 0x2003,
            /// <summary>設定校正對時參數</summary>
            SET_TIMECAL = 0x2004,
            /// <summary>讀回校正對時參數</summary>
            GET_TIMECAL = 0x2005,
            /// <summary>設定UI參數</summary>
            SET_UIFORMAT = 0x2006,
            /// <summary>讀回UI參數</summary>
            GET_UIFORMAT = 0x2007,
            /// <summary>初始化(1 byte 0x3A:全部,0x01:卡片,0x02:交易,0x02:時段)</summary>
            DO_INITIAL = 0x2008,
            /// <summary>登入</summary>
            LOGIN = 0x2009,
            /// <summary>登出</summary>
            LOGOUT = 0x200A,
            /// <summary>更改登入密碼</summary>
            CHG_ACPW = 0x200B,
            /// <summary>透通通訊 (內部指令:機器透過此指令讀/寫RS485設備)</summary>
            TRANSP_COMM = 0x200F,

            /// <summary>設定繼電器(2byte)</summary>
            SET_RELAY = 0x2100,
            /// <summary>讀回繼電器</summary>
            GET_RELAY = 0x2101,
            /// <summary>搭配繼電器時間群組執行動作</summary>
            RELAYACT = 0x2102,
            /// <summary>設定各門IO配置(附加多門型機器)</summary>
            SET_DOORIO = 0x2103,
            /// <summary>讀回各門IO配置(附加多門型機器)</summary>
            GET_DOORIO = 0x2104,
            /// <summary>讀回門磁狀態(附加多門型機器)</summary>
            GET_DOORSEN = 0x2105,
            /// <summary>設定各門卡片格式(附加多門型機器)</summary>
            SET_MCODE = 0x2106,
            /// <summary>讀回各門卡片格式(附加多門型機器)</summary>
            GET_MCODE = 0x2107,
            /// <summary>設定門磁控制開關</summary>
            DOOR_CTL = 0x2108,
            /// <summary>設定韋根輸出格式</summary>
            SET_WGDECOD = 0x2109,
            /// <summary>讀回韋根輸出格式</summary>
            GET_WGDECOD = 0x210A,
            /// <summary>遙控電鎖及繼電器</summary>
            DOOR_REMOTE = 0x210B,
            /// <summary>設定M1卡結構</summary>
            SET_MIFARE = 0x210C,
            /// <summary>讀回M1卡結構</summary>
            GET_MIFARE = 0x210D,
            /// <summary>設定DESFire卡結構</summary>
            SET_DESFIRE = 0x210E,
            /// <summary>讀回DESFire卡結構</summary>
            GET_DESFIRE = 0x210F,
            /// <summary>清除反潛資料</summary>
            ANTI_INIT = 0x2110,


            /// <summary>讀回RAM中卡片總數</summary>
            GET_TOTAL = 0x2200,
            /// <summary>新增/修改卡片</summary>
            ADDCARD = 0x2201,
            /// <summary>刪除卡片</summary>
            DELCARD = 0x2202,
            /// <summary>讀回卡片資料</summary>
            READCARD = 0x2203,
            /// <summary>讀回卡片資料</summary>
            READTRANS = 0x2204,
            /// <summary>新增/修改時段表</summary>
            ADDWEEK = 0x2205,
            /// <summary>刪除時段表</summary>
            DELWEEK = 0x2206,
            /// <summary>讀回時段表</summary>
            READWEEK = 0x2207,
            /// <summary>新增/修改假日表</summary>
            ADDHOLIDAY = 0x2208,
            /// <summary>刪除假日表</summary>
            DELHOLIDAY = 0x2209,
            /// <summary>讀回假日表</summary>
            READHOLIDAY = 0x220A,
            /// <summary>讀回交易資料</summary>
            DUMPTRANS = 0x220B,

            /// <summary>暫時停用- 關閉/開啟連鎖防盜功能</summary>
            SET_INTERLOCK = 0x2300,
            /// <summary>暫時停用- 讀回連鎖防盜功能狀態</summary>
            GET_INTERLOCK = 0x2301,
            /// <summary>暫時停用- 設定群組卡</summary>
            SET_GROUPCARD = 0x2302,
            /// <summary>暫時停用- 讀回群組卡</summary>
            GET_GROUPCARD = 0x2303,

            /// <summary>設定事件連動</summary>
            SET_EVENTREL = 0x2400,
            /// <summary>讀回事件連動</summary>
            GET_EVENTREL = 0x2401,
            /// <summary>設定事件註冊</summary>
            SET_EVENTREG = 0x2402,
            /// <summary>清除事件註冊</summary>
            EVENTREGDEL = 0x2403,
            /// <summary>讀回事件註冊</summary>
            GET_EVENTREG = 0x2404,

            /// <summary>新增/修改上下課鐘表</summary>
            ADDSIRENTABLE = 0x2500,
            /// <summary>刪除上下課鐘表</summary>
            DELSIRENTABLE = 0x2501,
            /// <summary>讀回上下課鐘表</summary>
            READSIRENTABLE = 0x2502,
            /// <summary>日光節約時數</summary>
            SETDAYSAVE = 0x2503,
            /// <summary>讀回日光節約時數</summary>
            GETDAYSAVE = 0x2504,
            /// <summary>新增/修改輪班表</summary>
            ADDSHIFTTABLE = 0x2505,
            /// <summary>刪除輪班表</summary>
            DELSHIFTTABLE = 0x2506,
            /// <summary>讀回輪班表</summary>
            READSHIFTTABLE = 0x2507,
            /// <summary>暫時停用- 出勤管理參數</summary>
            SET_TAPARAM = 0x2508,
            /// <summary>暫時停用- 出勤管理參數</summary>
            GET_TAPARAM = 0x2509,

            /// <summary>設定電梯控制</summary>
            SET_FLOOCTRL = 0x2600,
            /// <summary>讀回電梯控制</summary>
            GET_FLOOCTRL = 0x2601,
            /// <summary>設定電梯參數</summary>
            SET_FLRPARAM = 0x2602,
            /// <summary>讀回電梯參數</summary>
            GET_FLRPARAM = 0x2603,
            /// <summary>電梯觸發繼電器(暫時停用)</summary>
            FLOOR_CTRL = 0x2604,

            // 呼叫端使用的其他名稱 (同一指令碼)
            CMD_CHG_LOGIN = CHG_ACPW,
            /// <summary>
            /// Each alias is a constant equal to its base member, so CMD_LOGOUT is 0x200A and
            /// compares equal to LOGOUT.
            /// </summary>
            CMD_LOGOUT = LOGOUT,
            CMD_GET_INFO = GET_INFO,
            CMD_READ_INFOR = GET_INFO,
            /// <summary>
            /// This resolves to GET_INFO, so its value is 0x2001, the same as CMD_GET_INFO and
            /// CMD_READ_INFOR.
            /// </summary>
            CMD_SET_INFO_2001 = GET_INFO,
            EM_PH2001_FUNCTION_COMMUNICATION_SETTING = GET_INFO,
            CMD_SET_DATETIME = SET_DATETIME,
            CMD_SET_DATETIME_2002 = SET_DATETIME,
            CMD_GET_DATETIME = GET_DATETIME,
            CMD_GET_DATETIME_2003 = GET_DATETIME,
            CMD_READ_DATETIME = GET_DATETIME,
            /// <summary>
            /// The C_ aliases follow their base members one for one: C_SET_TIMECAL is 0x2004 and
            /// C_GET_TIMECAL is 0x2005.
            /// </summary>
            C_SET_TIMECAL = SET_TIMECAL,
            C_GET_TIMECAL = GET_TIMECAL,
            CMD_SET_UIFORMAT_2006 = SET_UIFORMAT,
            CMD_WRITE_UIFORMAT = SET_UIFORMAT,
            cmdSET_UIFORMAT2006 = SET_UIFORMAT,
            /// <summary>
            /// C_SET_APPTYPE shares 0x2006 with SET_UIFORMAT, so at run time it cannot be told
            /// apart from the three aliases above it.
            /// </summary>
            C_SET_APPTYPE = SET_UIFORMAT,
            /// <summary>寫回 2007 讀出的資料 (SET 在其 GET 之前一號)</summary>
            SET_2007 = SET_UIFORMAT,
            CMD_GET_UIFORMAT_2007 = GET_UIFORMAT,
            CMD_READ_UIFORMAT = GET_UIFORMAT,
            cmdGET_UIFORMAT2007 = GET_UIFORMAT,
            C_GET_APPTYPE = GET_UIFORMAT,
            GET_2007 = GET_UIFORMAT,
            /// <summary>
            /// cmdSET_UIRECOVERY2008 equals DO_INITIAL, 0x2008, as does SC_ExportResponse in the
            /// next alias.
            /// </summary>
            cmdSET_UIRECOVERY2008 = DO_INITIAL,
            /// <summary>勾選 ck_2008_01/02/04 的初始化項目</summary>
            SC_ExportResponse = DO_INITIAL,
            /// <summary>
            /// Uni200F, Uni2109 and Uni210A are named after their own values: 0x200F, 0x2109 and
            /// 0x210A.
            /// </summary>
            Uni200F = TRANSP_COMM,
            CMD_SET_RELAY_2100 = SET_RELAY,
            CMD_GET_RELAY_2101 = GET_RELAY,
            CMD_SET_DOORIO_2103 = SET_DOORIO,
            CMD_SET_IO_2103 = SET_DOORIO,
            CMD_WRITE_DOORIO = SET_DOORIO,
            C_SET_DOORIO = SET_DOORIO,
            /// <summary>寫回 2104 讀出的資料</summary>
            SET_2104 = SET_DOORIO,
            CMD_GET_DOORIO_2104 = GET_DOORIO,
            CMD_GET_IO_2104 = GET_DOORIO,
            CMD_READ_DOORIO = GET_DOORIO,
            C_GET_DOORIO = GET_DOORIO,
            GET_2104 = GET_DOORIO,
            /// <summary>
            /// This is the sixth alias of GET_DOORIO, and any of them yields the int 0x2104.
            /// </summary>
            GET_DOORIO2104 = GET_DOORIO,
            /// <summary>
            /// EM_PH2105_DOOR_SENSOR_STATUS and GET_DOORSEN2105 both equal GET_DOORSEN, 0x2105.
            /// </summary>
            EM_PH2105_DOOR_SENSOR_STATUS = GET_DOORSEN,
            GET_DOORSEN2105 = GET_DOORSEN,
            CMD_SET_MCODE_2106 = SET_MCODE,
            CMD_WRITE_MCODE = SET_MCODE,
            /// <summary>寫回 2107 讀出的資料</summary>
            SET_DOOR2107 = SET_MCODE,
            CMD_GET_MCODE_2107 = GET_MCODE,
            CMD_READ_MCODE = GET_MCODE,
            GET_DOOR2107 = GET_MCODE,
            GET_MCODE2107 = GET_MCODE,
            Uni2109 = SET_WGDECOD,
            Uni210A = GET_WGDECOD,
            /// <summary>
            /// The MIFARE aliases pair up as set 0x210C and get 0x210D.
            /// </summary>
            CMD_SET_MIFARE_CL_210C = SET_MIFARE,
            CMD_WRITE_MF = SET_MIFARE,
            CMD_GET_MIFARE_CL_210D = GET_MIFARE,
            CMD_READ_MF = GET_MIFARE,
            /// <summary>
            /// CMD_ACITON_RELOAD_2110 and CMD_SET_FDELETE both equal ANTI_INIT, 0x2110.
            /// </summary>
            CMD_ACITON_RELOAD_2110 = ANTI_INIT,
            /// <summary>RAC510 清除反潛(btnInitAnti)</summary>
            CMD_SET_FDELETE = ANTI_INIT,
            /// <summary>
            /// Five names map to GET_TOTAL, 0x2200: this one, CMD_GET_TOTAL_2200, CMD_GET_TOTOLLOG,
            /// CMD_READ_RECORDINFO and eGET_TOTAL.
            /// </summary>
            CMD_GET_TOTAL = GET_TOTAL,
            CMD_GET_TOTAL_2200 = GET_TOTAL,
            CMD_GET_TOTOLLOG = GET_TOTAL,
            CMD_READ_RECORDINFO = GET_TOTAL,
            eGET_TOTAL = GET_TOTAL,
            /// <summary>以卡號讀回卡片資料(含指紋索引), 由 doREADCARD2203 解讀</summary>
            CMD_GETONE_FP_INDEX = READCARD,
            /// <summary>
            /// SET_SCHEDULE is ADDWEEK, 0x2205, and SET_EXCEPTIONAL_DAY on the next line is
            /// ADDHOLIDAY, 0x2208.
            /// </summary>
            SET_SCHEDULE = ADDWEEK,
            SET_EXCEPTIONAL_DAY = ADDHOLIDAY,
            /// <summary>事件註冊查詢</summary>
            SC_EventQuery = GET_EVENTREG,
            /// <summary>
            /// CMD_SET_BELL_2500 equals ADDSIRENTABLE, 0x2500, while the two read aliases after it
            /// both equal READSIRENTABLE, 0x2502.
            /// </summary>
            CMD_SET_BELL_2500 = ADDSIRENTABLE,
            C_READ_SIREN_TABLE = READSIRENTABLE,
            EM_PH2502_TIME_ZONE_SETTINGS = READSIRENTABLE,
            C_READ_DAYSAVE_TABLE = GETDAYSAVE,
            C_READ_SHIFT_TABLE = READSHIFTTABLE,
            /// <summary>
            /// CMD_SET_SHIFTCODE_2508 and C_SET_TAPARAM_Ontime equal SET_TAPARAM, 0x2508; the next
            /// two equal GET_TAPARAM, 0x2509.
            /// </summary>
            CMD_SET_SHIFTCODE_2508 = SET_TAPARAM,
            C_SET_TAPARAM_Ontime = SET_TAPARAM,
            C_GET_TAPARAM = GET_TAPARAM,
            EM_PH2509_TIME_ATTENDANCE_PARAMETERS = GET_TAPARAM,
            /// <summary>
            /// CMD_SET_ELEVATOR_CTRL and eSET_ELEVINFO both equal SET_FLOOCTRL, 0x2600. The members
            /// that follow are literals rather than aliases, 0x2076, 0x220C, 0x250A and 0x250C, and
            /// none of them has a base member in the main list.
            /// </summary>
            CMD_SET_ELEVATOR_CTRL = SET_FLOOCTRL,
            /// <summary>寫回 uni2601 讀出的電梯控制</summary>
            eSET_ELEVINFO = SET_FLOOCTRL,

            // 呼叫端使用、清單上原本沒有的指令碼
            /// <summary>讀回交易記錄(輪詢, 參數為上一筆索引)</summary>
            cmdUni2076_Records = 0x2076,
            /// <summary>新增/修改補班日表 (4 byte 表頭 + 20 筆 5 byte)</summary>
            SET_SUBSTITUTIVE_DAY = 0x220C,
            /// <summary>設定班次(鍵值, 時間, 顯示字串, 班次代碼)</summary>
            CMD_SET_SHIFT_250A = 0x250A,
            /// <summary>讀回班次設定</summary>
            EM_PH250C_SHIFT_SETTINGS = 0x250C,
        }
    }
}
