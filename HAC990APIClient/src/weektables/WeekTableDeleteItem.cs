/*
 * Json.NET model for one entry of a week-table delete result, giving its index, status, error code
 * and message, with a WeekTableResult under data.
 */
using System.Net.Http;
using HAC990APIClient.systeminfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace HAC990APIClient.weektables
{
    public class WeekTableDeleteItem
    {
        [JsonProperty("item")]
        public int? Item { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("data")]
        public WeekTableResult Data { get; set; }
    }
}
