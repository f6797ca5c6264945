/*
 * Three nullable counters, card, logger and parm, written as JSON null when unset.
 */
using Newtonsoft.Json;

namespace HAC990APIClient.systeminfo {
    public class SystemInitUpdate {
        [JsonProperty("card")]
        public int? Card { get; set; } = null;
        [JsonProperty("logger")]
        public int? Logger { get; set; } = null;
        [JsonProperty("parm")]
        public int? Parm { get; set; } = null;
    }
}
