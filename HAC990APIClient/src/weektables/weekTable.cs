/*
 * Data shapes for the week timetable endpoints, serialized with Json.NET. WeekTableAll and
 * WeekTable carry read results, and WeekTableRequest is the body for batch add and single update.
 * The batch and delete response classes hold totals for the call and an outcome for each item.
 * WeekSchedules nests inside both the read and request shapes and maps each weekday key, plus HOL,
 * to a list of start/end ranges. Request-side properties skip nulls when written, so only the
 * values a caller sets are sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace HAC990APIClient.weektables
{
    /// <summary>
    /// 週間時間割
    /// </summary>
    public class WeekTimeRange
    {
        /// <summary>
        ///  開始時刻
        /// </summary>
        [JsonProperty("start")]
        public string Start { get; set; }

        /// <summary>
        ///  終了時刻
        /// </summary>
        [JsonProperty("end")]
        public string End { get; set; }
    }

    /// <summary>
    /// A null list for a day is left out of the JSON, but an empty list is written as [], so the
    /// two reach the server differently. Start and End stay strings and are not parsed or checked
    /// here.
    /// </summary>
    public class WeekSchedules
    {
        /// <summary>
        ///  月曜
        /// </summary>
        [JsonProperty("MON", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Mon { get; set; }

        /// <summary>
        ///  火曜
        /// </summary>
        [JsonProperty("TUE", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Tue { get; set; }

        /// <summary>
        ///  水曜
        /// </summary>
        [JsonProperty("WED", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Wed { get; set; }

        /// <summary>
        ///  木曜
        /// </summary>
        [JsonProperty("THU", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Thu { get; set; }

        /// <summary>
        ///  金曜
        /// </summary>
        [JsonProperty("FRI", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Fri { get; set; }

        /// <summary>
        ///  土曜
        /// </summary>
        [JsonProperty("SAT", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Sat { get; set; }

        /// <summary>
        ///  日曜
        /// </summary>
        [JsonProperty("SUN", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Sun { get; set; }

        /// <summary>
        ///  休日
        /// </summary>
        [JsonProperty("HOL", NullValueHandling = NullValueHandling.Ignore)]
        public List<WeekTimeRange> Hol { get; set; }
    }

    /// <summary>
    /// 週間時間割情報を取得
    /// </summary>
    public class WeekTableAll
    {
        /// <summary>
        /// Both the list call and the single-id call read into this wrapper, so a single lookup
        /// also arrives as a list.
        /// </summary>
        [JsonProperty("weekTables")]
        public List<WeekTable> WeekTables { get; set; }
    }

    /// <summary>
    /// Unlike WeekTableRequest, none of its properties set NullValueHandling, so if it were
    /// serialized its null fields would be written out explicitly.
    /// </summary>
    public class WeekTable
    {
        /// <summary>
        /// 時間割コード
        /// </summary>
        [JsonProperty("weekId")]
        public string WeekId { get; set; }

        /// <summary>
        /// 時間割名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 休日コード
        /// </summary>
        [JsonProperty("holidayId")]
        public string HolidayId { get; set; }

        /// <summary>
        /// 振替コード
        /// </summary>
        [JsonProperty("makeupId")]
        public string MakeupId { get; set; }

        /// <summary>
        /// 曜日ごとの時間割
        /// </summary>
        [JsonProperty("schedules")]
        public WeekSchedules Schedules { get; set; }

    }
    /// <summary>
    /// 設定(単一)
    /// </summary>
    public class WeekTableResult
    {
        /// <summary>
        /// Holds the weekId that the server reports for one item of a batch add, reached through
        /// WeekTableBatchItem.Data.
        /// </summary>
        [JsonProperty("weekId")]
        public string WeekId { get; set; }
    }

    /// <summary>
    /// 週間時間割設定(一括登録)
    /// </summary>
    public class WeekTableRequest
    {
        /// <summary>
        /// 時間割コード(設定時必須)
        /// </summary>
        [JsonProperty("weekId", NullValueHandling = NullValueHandling.Ignore)]
        public string WeekId { get; set; }

        /// <summary>
        /// 時間割名称
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// 休日コード(設定時必須)
        /// </summary>
        [JsonProperty("holidayId", NullValueHandling = NullValueHandling.Ignore)]
        public string HolidayId { get; set; }

        /// <summary>
        /// 振替コード(設定時必須)
        /// </summary>
        [JsonProperty("makeupId", NullValueHandling = NullValueHandling.Ignore)]
        public string MakeupId { get; set; }

        /// <summary>
        /// 曜日ごとの時間割(設定時必須)
        /// </summary>
        [JsonProperty("schedules", NullValueHandling = NullValueHandling.Ignore)]
        public WeekSchedules Schedules { get; set; }
    }

    /// <summary>
    /// 週間時間割設定(一括登録)(応答情報)
    /// </summary>
    public class WeekTableBatchResponse
    {
        /// <summary>
        /// The counts are nullable, so a field missing from the reply stays null instead of reading
        /// as 0.
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// A count of items that succeeded, unlike the bool Success on the outer ApiResponse
        /// envelope.
        /// </summary>
        [JsonProperty("success")]
        public int? Success { get; set; }

        [JsonProperty("failed")]
        public int? Failed { get; set; }

        /// <summary>
        /// Outcomes for each item of the batch call.
        /// </summary>
        [JsonProperty("weekTables")]
        public List<WeekTableBatchItem> WeekTables { get; set; }
    }

    /// <summary>
    /// 各週間時間割応答情報
    /// </summary>
    public class WeekTableBatchItem
    {
        [JsonProperty("item")]
        public int? Item { get; set; }

        /// <summary>
        /// Status and the error fields are plain strings that the client does not check against any
        /// set of values.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Carries the WeekTableResult for this item.
        /// </summary>
        [JsonProperty("data")]
        public WeekTableResult Data { get; set; }
    }

    /// <summary>
    /// 設定(一括削除)
    /// </summary>
    public class WeekTableDeleteRequest
    {
        /// <summary>
        /// Sent as the body of the DELETE request to /api/weektables/batch.
        /// </summary>
        [JsonProperty("weekIds")]
        public List<string> WeekIds { get; set; }
    }

    /// <summary>
    /// 設定(一括削除)
    /// </summary>
    public class WeekTableDeleteResponse
    {
        /// <summary>
        /// 合計件数
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// 成功件数
        /// </summary>
        [JsonProperty("success")]
        public int? Success { get; set; }

        /// <summary>
        /// 失敗件数
        /// </summary>
        [JsonProperty("failed")]
        public int? Failed { get; set; }

        /// <summary>
        /// 処理結果リスト
        /// </summary>
        [JsonProperty("weekTables")]
        public List<WeekTableDeleteItem> WeekTables { get; set; }
    }
}
