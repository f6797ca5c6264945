/*
 * Carries a language number and a list of text maps; null fields are omitted.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace HAC990APIClient.systeminfo
{
    /// <summary>
    /// Each map in Text is sent as one JSON object.
    /// </summary>
    public class TextParmInfo
    {
        [JsonProperty("lang", NullValueHandling = NullValueHandling.Ignore)]
        public int? Lang { get; set; }
        /// <summary>
        /// T1~T9、S01~S20、U01~U03、X01~X20
        /// </summary>
        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public List<Dictionary<string, string>>? Text { get; set; }
    }
}
