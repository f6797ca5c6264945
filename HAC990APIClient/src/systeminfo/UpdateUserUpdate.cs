/*
 * Carries account, password and email strings; with default settings, unset ones are written as
 * JSON null.
 */
using Newtonsoft.Json;

namespace HAC990APIClient.systeminfo {
    public class UpdateUserUpdate {
        [JsonProperty("account")]
        public string? Account { get; set; } = null;
        [JsonProperty("pwd")]
        public string? Pwd { get; set; } = null;
        [JsonProperty("email")]
        public string? Email { get; set; } = null;
    }
}
