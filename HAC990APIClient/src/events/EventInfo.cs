using HAC990APIClient.systeminfo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace HAC990APIClient.events {
    /// <summary>
    /// 門禁事件查詢請求
    /// </summary>
    public class EventQueryRequest {
        /// <summary>
        /// 頁碼（1-based，預設 1）
        /// </summary>
        [JsonProperty("page", NullValueHandling = NullValueHandling.Ignore)]
        public int? Page { get; set; } = null;

        /// <summary>
        /// 每頁筆數（1～200，預設 200）
        /// </summary>
        [JsonProperty("pageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? PageSize { get; set; } = null;

        /// <summary>
        /// 起始時間（包含），格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [JsonProperty("startTime", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? StartTime { get; set; } = null;

        /// <summary>
        /// 結束時間（包含），格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [JsonProperty("endTime", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? EndTime { get; set; } = null;

        /// <summary>
        /// 卡號（支援尾端前綴模糊 LIKE 'prefix%'）
        /// </summary>
        [JsonProperty("cardNo", NullValueHandling = NullValueHandling.Ignore)]
        public string? CardNo { get; set; } = null;

        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string? Name { get; set; } = null;

        /// <summary>
        /// 事件碼（逗號分隔可多碼）
        /// </summary>
        [JsonProperty("eventCode", NullValueHandling = NullValueHandling.Ignore)]
        public string? EventCode { get; set; } = null;

        /// <summary>
        /// 事件轉譯語系（"english"/"繁體中文"）
        /// </summary>
        [JsonProperty("language", NullValueHandling = NullValueHandling.Ignore)]
        public string? Language { get; set; } = null;

        /// <summary>
        /// 是否回傳事件照片
        /// </summary>
        [JsonProperty("includePic", NullValueHandling = NullValueHandling.Ignore)]
        public bool IncludePic { get; set; } = false;
    }

    /// <summary>
    /// 單筆門禁事件記錄
    /// </summary>
    public class EventRecord {
        /// <summary>事件編號（事件資料庫 Index，唯一）</summary>
        [JsonProperty("id")]
        public int? Id { get; set; } = null;

        /// <summary>事件發生時間</summary>
        [JsonProperty("event_time")]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime EventTime { get; set; }

        /// <summary>事件所屬門編號（0～"門數"− 1）</summary>
        [JsonProperty("door_id")]
        public int? DoorId { get; set; } = null;

        /// <summary>讀卡機編號（Reader2n 中的 n 值）</summary>
        [JsonProperty("reader_id")]
        public string? ReaderId { get; set; } = null;

        /// <summary>卡號（防止 JSON 數值精度遺失，以字串傳送）</summary>
        [JsonProperty("card_id")]
        public string? CardId { get; set; } = null;

        /// <summary>事件類型（事件代碼 code 除以 16）</summary>
        [JsonProperty("event_class")]
        public int? EventClass { get; set; } = null;

        /// <summary>事件代碼（請參照「事件代碼列表 API」）</summary>
        [JsonProperty("event_code")]
        public string? EventCode { get; set; } = null;

        /// <summary>事件轉譯（依系統語系動態轉譯）</summary>
        [JsonProperty("event_convert")]
        public string? EventConvert { get; set; } = null;

        /// <summary>姓名</summary>
        [JsonProperty("username")]
        public string? Username { get; set; } = null;

        /// <summary>大頭照檔案路徑</summary>
        [JsonProperty("avatar_url")]
        public string? AvatarUrl { get; set; } = null;

        /// <summary>找尋下個事件發生點（兩次查詢之間若差異大於 1，代表有事件發生）</summary>
        [JsonProperty("index_pointer")]
        public int? IndexPointer { get; set; } = null;

        /// <summary>班次代碼</summary>
        [JsonProperty("shift_code")]
        public string? ShiftCode { get; set; } = null;

        /// <summary>是否已抓取照片（0/1）</summary>
        [JsonProperty("is_fatched")]
        public int? IsFetched { get; set; } = null;

        /// <summary>目前欄位值為0</summary>
        [JsonProperty("person_id")]
        public string? PersonId { get; set; } = null;

        /// <summary>目前欄位值為0</summary>
        [JsonProperty("input_mode")]
        public int? InputMode { get; set; } = null;



        /// <summary>事件照片連結（includePic= true 才會回傳）</summary>
        [JsonProperty("logPic")]
        public string? LogPic { get; set; } = null;
    }

    /// <summary>
    /// 門禁事件分頁查詢結果
    /// </summary>
    public class EventPageResult {
        /// <summary>當前頁次</summary>
        [JsonProperty("page")]
        public int? Page { get; set; } = null;

        /// <summary>每頁筆數</summary>
        [JsonProperty("pageSize")]
        public int? PageSize { get; set; } = null;

        /// <summary>總頁數</summary>
        [JsonProperty("totalPages")]
        public int? TotalPages { get; set; } = null;

        /// <summary>符合條件的總事件筆數</summary>
        [JsonProperty("totalCount")]
        public int? TotalCount { get; set; } = null;

        /// <summary>門禁事件記錄清單</summary>
        [JsonProperty("events")]
        public List<EventRecord>? Events { get; set; } = null;
    }



}
