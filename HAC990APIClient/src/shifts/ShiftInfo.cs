/*
 * Models the shift API: ShiftResponse reads a list of shifts, ShiftRequest creates or changes one,
 * batch and delete responses report totals plus one item per entry, and a delete request lists
 * shift ids. Each shift has an id, a code, a name and a start time, all kept as strings, so the
 * start time passes through as text without parsing. Per-item outcomes name the affected shift by
 * id through ShiftTimeResult.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace HAC990APIClient.shifts {
    /// <summary>
    /// Used for reading; its fields are not marked to ignore nulls, so serializing this type would
    /// write missing values as JSON null.
    /// </summary>
    public class ShiftTime {
        [JsonProperty("shiftId")]
        public string? ShiftId { get; set; } = null;
        [JsonProperty("shiftCode")]
        public string? ShiftCode { get; set; } = null;
        [JsonProperty("shiftName")]
        public string? ShiftName { get; set; } = null;
        [JsonProperty("startTime")]
        public string? StartTime { get; set; } = null;
    }

    public class ShiftResponse {
        [JsonProperty("shifts")]
        public List<ShiftTime>? Shifts { get; set; } = null;
    }

    /// <summary>
    /// Every field is dropped when null, so a partial update carries only what the caller set, for
    /// example just a new shiftName.
    /// </summary>
    public class ShiftRequest {
        [JsonProperty("shiftId", NullValueHandling = NullValueHandling.Ignore)]
        public string? ShiftId { get; set; } = null;
        [JsonProperty("shiftCode", NullValueHandling = NullValueHandling.Ignore)]
        public string? ShiftCode { get; set; } = null;
        [JsonProperty("shiftName", NullValueHandling =NullValueHandling.Ignore)]
        public string? ShiftName { get; set; } = null;
        [JsonProperty("startTime", NullValueHandling = NullValueHandling.Ignore)]
        public string? StartTime { get; set; } = null;
    }

    /// <summary>
    /// Total, Success and Failed are nullable and read as null when the reply leaves them out.
    /// </summary>
    public class ShiftBatchResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("shifts")]
        public List<ShiftBatchItem>? Shifts { get; set; } = null;
    }

    /// <summary>
    /// Data holds only the shift id; Status and ErrorCode stay raw strings for the caller to
    /// interpret.
    /// </summary>
    public class ShiftBatchItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public ShiftTimeResult? Data { get; set; } = null;
    }

    public class ShiftDeleteRequest {
        [JsonProperty("shiftIds")]
        public List<string>? ShiftIds { get; set; } = null;
    }

    public class ShiftDeleteResponse {
        [JsonProperty("total")]
        public int? Total { get; set; } = null;
        [JsonProperty("success")]
        public int? Success { get; set; } = null;
        [JsonProperty("failed")]
        public int? Failed { get; set; } = null;
        [JsonProperty("shifts")]
        public List<ShiftDeleteItem>? Shifts { get; set; } = null;
    }

    public class ShiftDeleteItem {
        [JsonProperty("item")]
        public int? Item { get; set; } = null;
        [JsonProperty("status")]
        public string? Status { get; set; } = null;
        [JsonProperty("errorCode")]
        public string? ErrorCode { get; set; } = null;
        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; } = null;
        [JsonProperty("data")]
        public ShiftTimeResult? Data { get; set; } = null;
    }

    public class ShiftTimeResult {
        [JsonProperty("shiftId")]
        public string? ShiftId { get; set; } = null;
    }

}
