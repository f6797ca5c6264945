/*
 * Defines the JSON shapes for reading and writing door settings with Newtonsoft.Json.
 * DoorInfoCommand carries a list of command type names, while DoorInfoData groups relay, door
 * sensor, lock and card settings into optional sections. Every section and every setting field
 * shown here is marked to drop null values when serialized, so a caller can fill only the parts it
 * wants to change and the rest are left out of the JSON entirely. Sensor and alarm options travel
 * as plain strings, and nothing here checks them against the listed choices.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HAC990APIClient.doorinfo {
    /// <summary>
    /// Its one list is not marked to ignore nulls, so with default serializer settings an unset
    /// list is written as "commandType": null rather than omitted.
    /// </summary>
    public class DoorInfoCommand {
        /// <summary>
        /// The JSON key is commandType; the C# property name does not affect the wire format.
        /// </summary>
        [JsonProperty("commandType")]
        public List<string>? CommandType { get; set; } = null;
    }
    /// <summary>
    /// Each of the four sections is nullable and skipped when null; on reading, a section absent
    /// from the reply stays null, so callers must check before using it.
    /// </summary>
    public class DoorInfoData {
        // 繼電器相關參數
        [JsonProperty("relay", NullValueHandling = NullValueHandling.Ignore)]
        public RelaySetting? Relay { get; set; }

        // 門磁設定相關參數
        [JsonProperty("doorIo", NullValueHandling = NullValueHandling.Ignore)]
        public DoorIoSetting? DoorIo { get; set; }

        // 門鎖控制相關參數
        [JsonProperty("doorControl", NullValueHandling = NullValueHandling.Ignore)]
        public DoorControlSetting? DoorControl { get; set; }

        // 卡片設定相關參數
        [JsonProperty("mifare", NullValueHandling = NullValueHandling.Ignore)]
        public MifareSetting? Mifare { get; set; }

    }

    /// <summary>
    /// 繼電器設定
    /// </summary>
    public class RelaySetting {
        /// <summary>
        /// 指定要控制哪一個繼電器。1代表繼電器一、2代表繼電器二
        /// </summary>
        [JsonProperty("relayNo", NullValueHandling = NullValueHandling.Ignore)]
        public int? RelayNo { get; set; } = null;

        /// <summary>
        /// 繼電器驅動時間（毫秒），若無此參數，則會使用門鎖控制參數的驅動時間設定
        /// </summary>
        [JsonProperty("actionTime", NullValueHandling = NullValueHandling.Ignore)]
        public string? ActionTime { get; set; } = null;
    }

    /// <summary>
    /// 門磁設定
    /// </summary>
    public class DoorIoSetting {
        /// <summary>
        /// 門磁打開時的動作模式。可選值：Nothing、UlockAction、ErlyWarning
        /// </summary>
        [JsonProperty("openActionMode", NullValueHandling = NullValueHandling.Ignore)]
        public string? OpenActionMode { get; set; } = null;

        /// <summary>
        /// 門磁警報模式。可選值：Nothing、Instant、Delay
        /// </summary>
        [JsonProperty("alarmActionMode", NullValueHandling = NullValueHandling.Ignore)]
        public string? AlarmActionMode { get; set; } = null;

        /// <summary>
        /// 門磁感應器類型。可選值：NormalOpen、NormalClose
        /// </summary>
        [JsonProperty("doorSensorType", NullValueHandling = NullValueHandling.Ignore)]
        public string? DoorSensorType { get; set; } = null;

        /// <summary>
        /// 外部門壓警報時間。可選值：Disable、1~99秒
        /// </summary>
        [JsonProperty("externalOpenAlarm", NullValueHandling = NullValueHandling.Ignore)]
        public string? ExternalOpenAlarm { get; set; } = null;

        /// <summary>
        /// 異常觸發偵測設定。可選值：Disable、Enable
        /// </summary>
        [JsonProperty("tamperSensor", NullValueHandling = NullValueHandling.Ignore)]
        public string? TamperSensor { get; set; } = null;

        /// <summary>
        /// 異常觸發警報啟動模式。可選值：Instant、Delay
        /// </summary>
        [JsonProperty("tamperAlarmMode", NullValueHandling = NullValueHandling.Ignore)]
        public string? TamperAlarmMode { get; set; } = null;

        /// <summary>
        /// 如果此門沒有關閉，在此時間後會發出強制鎖定警報
        /// </summary>
        [JsonProperty("doorNotCloseTime", NullValueHandling = NullValueHandling.Ignore)]
        public string? DoorNotCloseTime { get; set; } = null;

        /// <summary>
        /// 當此門沒有關閉時是否啟動警報
        /// </summary>
        [JsonProperty("doorNotCloseAlarm", NullValueHandling = NullValueHandling.Ignore)]
        public string? DoorNotCloseAlarm { get; set; } = null;

        /// <summary>
        /// 繼電器動作模式
        /// </summary>
        [JsonProperty("relayActionMode", NullValueHandling = NullValueHandling.Ignore)]
        public string? RelayActionMode { get; set; } = null;
    }
}
