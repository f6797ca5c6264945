/*
 * Holds user interface settings such as backlight, message time, key locks, volume, date format
 * and door count, all as nullable integers.
 */
using Newtonsoft.Json;

namespace HAC990APIClient.systeminfo
{
    /// <summary>
    /// Every field is dropped when null, so an update can send one setting, such as only
    /// msgShowtime, and leave the rest out of the JSON.
    /// </summary>
    public class UiParmInfo
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int? Id { get; set; }
        [JsonProperty("lang", NullValueHandling = NullValueHandling.Ignore)]
        public int? Lang { get; set; }
        [JsonProperty("backlightModePanel", NullValueHandling = NullValueHandling.Ignore)]
        public int? BacklightModePanel { get; set; }
        [JsonProperty("backlightModeBtn", NullValueHandling = NullValueHandling.Ignore)]
        public int? BacklightModeBtn { get; set; }
        [JsonProperty("msgShowtime", NullValueHandling = NullValueHandling.Ignore)]
        public int? MsgShowtime { get; set; }
        [JsonProperty("noKeyLock", NullValueHandling = NullValueHandling.Ignore)]
        public int? NoKeyLock { get; set; }
        [JsonProperty("funcKeyLock", NullValueHandling = NullValueHandling.Ignore)]
        public int? FuncKeyLock { get; set; }
        [JsonProperty("showCardNo", NullValueHandling = NullValueHandling.Ignore)]
        public int? ShowCardNo { get; set; }
        /// <summary>
        /// The JSON key is volumn exactly as written in the attribute; renaming the property leaves
        /// the key unchanged.
        /// </summary>
        [JsonProperty("volumn", NullValueHandling = NullValueHandling.Ignore)]
        public int? Volumn { get; set; }
        [JsonProperty("dateFormat", NullValueHandling = NullValueHandling.Ignore)]
        public int? DateFormat { get; set; }
        [JsonProperty("doorNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? DoorNumber { get; set; }
    }




}
