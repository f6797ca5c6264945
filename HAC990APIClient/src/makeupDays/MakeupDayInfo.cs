/*
 * Models the makeup day API on the same pattern as holidays: a wrapper for reading all makeup
 * tables, a table with an id, a name and its days, a request to create or change one, batch and
 * delete responses with counts and per-item outcomes, and a delete request listing ids. Each
 * MakeupDay pairs a date string with a weekday string, both kept as text and not parsed here.
 * Per-item results point back to the affected table through MakeupDayTableResult.
 */
using HAC990APIClient.systeminfo;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace HAC990APIClient.makeupDays {
    /// <summary>
    /// Used in both reads and requests; its two fields are dropped when null, so a day with only a
    /// date set serializes without a weekday key.
    /// </summary>
    public class MakeupDay {
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        public string? Date { get; set; } = null;
        [JsonProperty("weekday", NullValueHandling = NullValueHandling.Ignore)]
        public string? Weekday { get; set; } = null;
    }



    public class MakeupDayTableAll {
        [JsonProperty("makeupDays")]
        public List<MakeupDayTable>? MakeupDays { get; set; } = null;
    }
    public class MakeupDayTable {
        [JsonProperty("makeupId")]
        public string? MakeupId { get; set; } = null;
        [JsonProperty("makeupName")]
        public string? MakeupName { get; set; } = null;
        [JsonProperty("makeupDays")]
        public List<MakeupDay>? MakeupDays { get; set; } = null;
    }

    /// <summary>
    /// Every field is skipped when null, letting a request send just the name or just the days.
    /// </summary>
    public class MakeupDayRequest {
        [JsonProperty("makeupId", NullValueHandling = NullValueHandling.Ignore)]
        public string? MakeupId { get; set; } = null;
        [JsonProperty("makeupName", NullValueHandling = NullValueHandling.Ignore)]
        public string? MakeupName { get; set; } = null;
        [JsonProperty("makeupDays", NullValueHandling = NullValueHandling.Ignore)]
        public List<MakeupDay>? MakeupDays { get; set; } = null;
    }

    public class MakeupDayBatchResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("makeupDays")]
        public List<MakeupDayBatchItem>? MakeupDays { get; set; } = null;
    }

    public class MakeupDayBatchItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public MakeupDayTableResult? Data { get; set; } = null;
    }

    /// <summary>
    /// The id list has no null handling set, so leaving it unset sends makeupIds as JSON null under
    /// default settings.
    /// </summary>
    public class MakeupDayDeleteRequest {
        [JsonProperty("makeupIds")]
        public List<string>? MakeupIds { get; set; } = null;
    }

    public class MakeupDayDeleteResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("makeupDays")]
        public List<MakeupDayDeleteItem>? MakeupDays { get; set; } = null;
    }

    public class MakeupDayDeleteItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public MakeupDayTableResult? Data { get; set; } = null;
    }

    /// <summary>
    /// The id key is not marked to ignore nulls, unlike HolidayTableResult.
    /// </summary>
    public class MakeupDayTableResult {
        [JsonProperty("makeupId")]
        public string? MakeupId { get; set; } = null;
    }

}
