/*
 * Models the holiday table API in Newtonsoft.Json types: a list wrapper for reading all tables,
 * one table, a request to create or change one, a batch response with counts and per-item
 * outcomes, and a delete request by id list with a response of the same shape. Batch and delete
 * items both carry a HolidayTableResult, which holds only the holidayId that the item refers to.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace HAC990APIClient.holidays {
    public class HolidayTableAll {
        [JsonProperty("holidays")]
        public List<HolidayTable>? Holidays { get; set; } = null;
    }
    public class HolidayTable {
        [JsonProperty("holidayId")]
        public string? HolidayId { get; set; } = null;
        [JsonProperty("holidayGroup")]
        public string? HolidayGroup { get; set; } = null;
        [JsonProperty("holidays")]
        public List<string>? Holidays { get; set; } = null;
    }

    /// <summary>
    /// Unlike HolidayTable, which is used for reading, each field here is dropped when null, so a
    /// request sends only the fields the caller set.
    /// </summary>
    public class HolidayTableRequest {
        [JsonProperty("holidayId", NullValueHandling = NullValueHandling.Ignore)]
        public string? HolidayId { get; set; } = null;
        [JsonProperty("holidayGroup", NullValueHandling = NullValueHandling.Ignore)]
        public string? HolidayGroup { get; set; } = null;
        [JsonProperty("holidays", NullValueHandling = NullValueHandling.Ignore)]
        public List<string>? Holidays { get; set; } = null;
    }

    /// <summary>
    /// Counts are nullable, so a count missing from the reply reads as null rather than 0.
    /// </summary>
    public class HolidayBatchResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("holidays")]
        public List<HolidayBatchItem>? Holidays { get; set; } = null;
    }

    /// <summary>
    /// Status and error fields are plain strings as the server sends them; Data stays null when the
    /// reply has no data object.
    /// </summary>
    public class HolidayBatchItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public HolidayTableResult? Data { get; set; } = null;
    }

    public class HolidayDeleteRequest {
        /// <summary>
        /// Not marked to ignore nulls, so with default settings a null list is written as JSON null
        /// instead of being left out.
        /// </summary>
        [JsonProperty("holidayIds")]
        public List<string>? HolidayIds { get; set; } = null;
    }

    public class HolidayDeleteResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("holidays")]
        public List<HolidayDeleteItem>? Holidays { get; set; } = null;
    }

    public class HolidayDeleteItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public HolidayTableResult? Data { get; set; } = null;
    }

    public class HolidayTableResult {
        [JsonProperty("holidayId", NullValueHandling = NullValueHandling.Ignore)]
        public string? HolidayId { get; set; } = null;
    }

}
