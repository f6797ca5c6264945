/*
 * Holds event codes read from JSON as a list of string-to-string maps.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HAC990APIClient.eventcodes {
    public class EventCodeData {
        [JsonProperty("eventcodes")]
        public List<Dictionary<string, string>>? EventCodes { get; set; } = null;
    }
}
