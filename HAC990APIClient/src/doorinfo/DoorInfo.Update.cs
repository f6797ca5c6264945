/*
 * Defines the JSON bodies for updating a door's settings and for reading the result. A request
 * groups four optional sections: relay, door I/O, door control and Mifare card settings. Every
 * request member drops out of the JSON when null, so a caller can send only the sections and
 * fields it wants to change. The response carries an overall success flag and message, plus a list
 * of per-section results, each holding its own success flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HAC990APIClient.doorinfo
{
    /// <summary>
    /// 門禁控制設定
    /// </summary>
    public class DoorControlSetting
    {
        /// <summary>
        /// Nullable, so an unset door id is left out of the body rather than sent as 0 or null; for
        /// example, DoorId = 1 with CardMode = 2 and nothing else set serializes as
        /// {"doorId":1,"cardMode":2}.
        /// </summary>
        [JsonProperty("doorId", NullValueHandling = NullValueHandling.Ignore)]
        public int? DoorId { get; set; }

        /// <summary>
        /// The week-id fields are strings while the mode and flag fields are nullable ints, and the
        /// JSON carries them quoted or unquoted to match, so a type change here changes the wire
        /// format.
        /// </summary>
        [JsonProperty("alwaysOpenWeekId", NullValueHandling = NullValueHandling.Ignore)]
        public string AlwaysOpenWeekId { get; set; }

        [JsonProperty("alwaysOpenFirst", NullValueHandling = NullValueHandling.Ignore)]
        public int? AlwaysOpenFirst { get; set; }

        [JsonProperty("saveMethod", NullValueHandling = NullValueHandling.Ignore)]
        public int? SaveMethod { get; set; }

        [JsonProperty("alwaysOpenHoliday", NullValueHandling = NullValueHandling.Ignore)]
        public int? AlwaysOpenHoliday { get; set; }

        [JsonProperty("buttonOpenWeekId", NullValueHandling = NullValueHandling.Ignore)]
        public string ButtonOpenWeekId { get; set; }

        [JsonProperty("subReaderControlWeekId", NullValueHandling = NullValueHandling.Ignore)]
        public string SubReaderControlWeekId { get; set; }

        [JsonProperty("subReaderPwdCheckWeekId", NullValueHandling = NullValueHandling.Ignore)]
        public string SubReaderPwdCheckWeekId { get; set; }

        /// <summary>
        /// Card and password values are plain strings that are written into the JSON exactly as set
        /// whenever they are non-null.
        /// </summary>
        [JsonProperty("masterCard", NullValueHandling = NullValueHandling.Ignore)]
        public string MasterCard { get; set; }

        [JsonProperty("releasePwd", NullValueHandling = NullValueHandling.Ignore)]
        public string ReleasePwd { get; set; }

        [JsonProperty("duressPwd", NullValueHandling = NullValueHandling.Ignore)]
        public string DuressPwd { get; set; }

        [JsonProperty("duressAlarm", NullValueHandling = NullValueHandling.Ignore)]
        public int? DuressAlarm { get; set; }

        [JsonProperty("cardMode", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardMode { get; set; }

        [JsonProperty("mainReaderPwdCheckWeekId", NullValueHandling = NullValueHandling.Ignore)]
        public string MainReaderPwdCheckWeekId { get; set; }

        /// <summary>
        /// Like the other int? members, leaving this null keeps the device's current value out of
        /// the request instead of sending a default.
        /// </summary>
        [JsonProperty("repeatCardCheckTime", NullValueHandling = NullValueHandling.Ignore)]
        public int? RepeatCardCheckTime { get; set; }

        [JsonProperty("subReaderMode", NullValueHandling = NullValueHandling.Ignore)]
        public int? SubReaderMode { get; set; }

        [JsonProperty("mainReaderDirection", NullValueHandling = NullValueHandling.Ignore)]
        public int? MainReaderDirection { get; set; }

        [JsonProperty("subReaderDirection", NullValueHandling = NullValueHandling.Ignore)]
        public int? SubReaderDirection { get; set; }

        [JsonProperty("buttonHint", NullValueHandling = NullValueHandling.Ignore)]
        public int? ButtonHint { get; set; }

        [JsonProperty("invalidCardAlarm", NullValueHandling = NullValueHandling.Ignore)]
        public int? InvalidCardAlarm { get; set; }
    }

    /// <summary>
    /// Mifare 卡設定
    /// </summary>
    public class MifareSetting
    {
        /// <summary>
        /// Every Mifare field is a string, including the numeric-looking ones, so values such as a
        /// block number are serialized in quotes.
        /// </summary>
        [JsonProperty("blockNo", NullValueHandling = NullValueHandling.Ignore)]
        public string BlockNo { get; set; }

        [JsonProperty("cb", NullValueHandling = NullValueHandling.Ignore)]
        public string Cb { get; set; }

        [JsonProperty("cardNoStart", NullValueHandling = NullValueHandling.Ignore)]
        public string CardNoStart { get; set; }

        [JsonProperty("cardNoDigit", NullValueHandling = NullValueHandling.Ignore)]
        public string CardNoDigit { get; set; }

        [JsonProperty("compress", NullValueHandling = NullValueHandling.Ignore)]
        public string Compress { get; set; }

        /// <summary>
        /// Omitted when null, like the other Mifare fields.
        /// </summary>
        [JsonProperty("key", NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
    }

    /// <summary>
    /// 門禁設定請求
    /// </summary>
    public class DoorInfoUpdateRequest
    {
        /// <summary>
        /// A null section is dropped entirely, so setting only DoorControl produces a body whose
        /// only key is "doorControl".
        /// </summary>
        [JsonProperty("relay", NullValueHandling = NullValueHandling.Ignore)]
        public RelaySetting Relay { get; set; }

        [JsonProperty("doorIo", NullValueHandling = NullValueHandling.Ignore)]
        public DoorIoSetting DoorIo { get; set; }

        [JsonProperty("doorControl", NullValueHandling = NullValueHandling.Ignore)]
        public DoorControlSetting DoorControl { get; set; }

        [JsonProperty("mifare", NullValueHandling = NullValueHandling.Ignore)]
        public MifareSetting Mifare { get; set; }
    }

    /// <summary>
    /// 門鎖參數設定回應
    /// </summary>
    public class DoorInfoUpdateResponse
    {
        /// <summary>
        /// 回應成功或失敗
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        /// <summary>
        /// 回應訊息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 錯誤代碼
        /// </summary>
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 資料內容
        /// </summary>
        [JsonProperty("data")]
        public List<DoorInfoUpdateResult> Data { get; set; }
    }

    /// <summary>
    /// 更新結果資料
    /// </summary>
    public class DoorInfoUpdateResult
    {
        /// <summary>
        /// When reading a result, a section that is missing or null in the JSON leaves this
        /// property null, so check it before reading Success.
        /// </summary>
        [JsonProperty("relay", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult Relay { get; set; }

        [JsonProperty("doorIo", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult DoorIo { get; set; }

        [JsonProperty("doorControl", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult DoorControl { get; set; }

        [JsonProperty("mifare", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult Mifare { get; set; }
    }

    /// <summary>
    /// 單一參數更新結果
    /// </summary>
    public class UpdateResult
    {
        /// <summary>
        /// A non-nullable bool, so a result object that has no "success" key reads as false, the
        /// same as a reported failure.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }
    }
}
