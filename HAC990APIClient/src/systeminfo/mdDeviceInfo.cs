/*
 * Json.NET models for the device's system settings, plus the date converter that the user models
 * also use. DeviceInfo is the read shape and SystemInfoUpdate the write shape.
 * DeviceInfoUpdateResponse returns one UpdateResult per section under the same nine keys as
 * SystemInfoUpdate. The section classes mark their properties NullValueHandling.Ignore, so an
 * update carries only the sections and fields a caller has set, and a null section is not sent at
 * all. CustomDateTimeConverter writes dates without fractions or offset and reads the device's two
 * text forms, throwing on anything else.
 */
using System;
using System.Collections.Generic;

using HAC990APIClient.systeminfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace HAC990APIClient.systeminfo
{
    /// <summary>
    /// Has no Ignore setting, so a null list is written as JSON null.
    /// </summary>
    public class mdCommand
    {
        [JsonProperty("commandType")]
        public List<string> CommandType { get; set; }
    }

    /// <summary>
    /// FuncCollect and the two sections textParm1 and textParm2 appear here but not in
    /// SystemInfoUpdate, which has a single textParm plus systemInit and updateUser.
    /// </summary>
    public class DeviceInfo
    {
        [JsonProperty("sysInfo", NullValueHandling = NullValueHandling.Ignore)]
        public SysInfo SysInfo { get; set; }

        [JsonProperty("network", NullValueHandling = NullValueHandling.Ignore)]
        public Network Network { get; set; }

        [JsonProperty("getNtpServer", NullValueHandling = NullValueHandling.Ignore)]
        public GetNtpServer GetNtpServer { get; set; }

        [JsonProperty("parameter", NullValueHandling = NullValueHandling.Ignore)]
        public Parameter Parameter { get; set; }

        [JsonProperty("qrKey", NullValueHandling = NullValueHandling.Ignore)]
        public QrKey QrKey { get; set; }

        [JsonProperty("funcCollect", NullValueHandling = NullValueHandling.Ignore)]
        public FuncCollectInfo FuncCollect { get; set; }

        [JsonProperty("uiParm", NullValueHandling = NullValueHandling.Ignore)]
        public UiParmInfo UiParm { get; set; }

        [JsonProperty("textParm1", NullValueHandling = NullValueHandling.Ignore)]
        public TextParmInfo TextParm1 { get; set; }

        [JsonProperty("textParm2", NullValueHandling = NullValueHandling.Ignore)]
        public TextParmInfo TextParm2 { get; set; }
    }

    /// <summary>
    /// Each section left null is dropped, so setting only Network sends just a "network" object
    /// with the fields set inside it.
    /// </summary>
    public class SystemInfoUpdate
    {
        [JsonProperty("sysInfo", NullValueHandling = NullValueHandling.Ignore)]
        public SysInfo SysInfo { get; set; }

        [JsonProperty("network", NullValueHandling = NullValueHandling.Ignore)]
        public Network Network { get; set; }

        [JsonProperty("getNtpServer", NullValueHandling = NullValueHandling.Ignore)]
        public GetNtpServer GetNtpServer { get; set; }

        [JsonProperty("parameter", NullValueHandling = NullValueHandling.Ignore)]
        public Parameter Parameter { get; set; }

        [JsonProperty("qrKey", NullValueHandling = NullValueHandling.Ignore)]
        public QrKey QrKey { get; set; }

        [JsonProperty("uiParm", NullValueHandling = NullValueHandling.Ignore)]
        public UiParmInfo UiParm { get; set; }

        [JsonProperty("textParm", NullValueHandling = NullValueHandling.Ignore)]
        public TextParmInfo TextParm { get; set; }

        [JsonProperty("systemInit", NullValueHandling = NullValueHandling.Ignore)]
        public SystemInitUpdate SystemInit { get; set; }

        [JsonProperty("updateUser", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateUserUpdate UpdateUser { get; set; }
    }
    /// <summary>
    /// Keyed like SystemInfoUpdate; a section absent from the device's reply stays null.
    /// </summary>
    public class DeviceInfoUpdateResponse
    {
        [JsonProperty("sysInfo", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult SysInfo { get; set; }
        [JsonProperty("network", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult Network { get; set; }
        [JsonProperty("getNtpServer", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult GetNtpServer { get; set; }
        [JsonProperty("parameter", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult Parameter { get; set; }
        [JsonProperty("qrKey", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult QrKey { get; set; }
        [JsonProperty("uiParm", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult UiParm { get; set; }
        [JsonProperty("textParm", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult TextParm { get; set; }
        [JsonProperty("systemInit", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult SystemInit { get; set; }
        [JsonProperty("updateUser", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateResult UpdateUser { get; set; }
    }

    public class SysInfo
    {
        /// <summary>
        /// Non-nullable; when left at its default (unset) the date is not written, so an update that
        /// sets only the card totals sends no date.
        /// </summary>
        [JsonProperty("dateTime", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Nullable counts, dropped when null, so an update can send the date alone or the counts
        /// alone.
        /// </summary>
        [JsonProperty("totalLegalCard", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalLegalCard { get; set; }
        [JsonProperty("totalRecordCard", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalRecordCard { get; set; }
    }

    /// <summary>
    /// Applied per property through JsonConverter attributes, so it affects only the properties
    /// that name it.
    /// </summary>
    public class CustomDateTimeConverter : JsonConverter<DateTime>
    {
        // Write format (what we output to the device)
        private const string WriteFormat = "yyyy-MM-ddTHH:mm:ss";

        // Accepted formats from the device (including "space" version)
        private static readonly string[] ReadFormats = new[]
        {
        "yyyy-MM-ddTHH:mm:ss",  // API says ISO-ish with T
        "yyyy-MM-dd HH:mm:ss"     // But reality: space separator
    };
        /// <summary>
        /// The invariant culture keeps digits and separators independent of the machine's culture.
        /// Fractions of a second, Kind and any time zone are dropped, so 12:30:45.678 is written as
        /// 12:30:45.
        /// </summary>
        public override void WriteJson(JsonWriter writer, DateTime value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString(WriteFormat, System.Globalization.CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// JSON null and blank strings give default(DateTime). A token Json.NET has already parsed
        /// as a date is returned as it is. Any other value is turned to text and must match one of
        /// ReadFormats exactly. With Json.NET's default date parsing, an ISO string with a T can
        /// arrive here already as a Date token, while the space form stays a string and is parsed
        /// below.
        /// </summary>
        public override DateTime ReadJson(
             JsonReader reader,
             Type objectType,
             DateTime existingValue,
             bool hasExistingValue,
             JsonSerializer serializer)
        {
            // Null safety
            if (reader.TokenType == JsonToken.Null)
                return default(DateTime);

            // Sometimes Json.NET may already give you a DateTime (if target is DateTime)
            if (reader.TokenType == JsonToken.Date)
            {
                // A DateTimeOffset arrives when the serializer parses dates as offsets; its
                // DateTime keeps the clock time and drops the offset.
                switch (reader.Value)
                {
                    case DateTime dt: return dt;
                    case DateTimeOffset dto: return dto.DateTime;
                }
            }

            // Non-string tokens also reach this point: a number such as 0 becomes "0", matches
            // neither format and throws below.
            var s = reader.Value?.ToString();
            if (string.IsNullOrWhiteSpace(s))
                return default(DateTime);

            // Try exact formats first (fastest and strict)
            if (DateTime.TryParseExact(
                    s, ReadFormats, System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out var parsed))
            {
                // DateTimeStyles.None gives Kind Unspecified and rejects surrounding spaces, so
                // text with padding or fractional seconds falls through to the exception, which
                // stops the whole deserialization.
                return parsed;
            }

            // Avoid DateTime.Parse by default because it's culture-sensitive and could succeed with weird inputs.
            throw new JsonSerializationException($"Invalid DateTime format: {s}");
        }
    }

    /// <summary>
    /// Address fields are strings and Port is a nullable number, so each can be left out of an
    /// update on its own.
    /// </summary>
    public class Network
    {
        [JsonProperty("gateway", NullValueHandling = NullValueHandling.Ignore)]
        public string Gateway { get; set; }

        [JsonProperty("ip", NullValueHandling = NullValueHandling.Ignore)]
        public string Ip { get; set; }

        [JsonProperty("ipSetting", NullValueHandling = NullValueHandling.Ignore)]
        public string IpSetting { get; set; }

        [JsonProperty("port", NullValueHandling = NullValueHandling.Ignore)]
        public int? Port { get; set; }

        [JsonProperty("subMask", NullValueHandling = NullValueHandling.Ignore)]
        public string SubMask { get; set; }
    }

    public class GetNtpServer
    {
        [JsonProperty("ntpServer", NullValueHandling = NullValueHandling.Ignore)]
        public string NtpServer { get; set; }

        [JsonProperty("timezone", NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone { get; set; }

        [JsonProperty("action", NullValueHandling = NullValueHandling.Ignore)]
        public string Action { get; set; }
    }

    /// <summary>
    /// Every setting is typed as a string, so numeric or on/off values must be supplied as text.
    /// </summary>
    public class Parameter
    {
        [JsonProperty("irDet", NullValueHandling = NullValueHandling.Ignore)]
        public string IrDet { get; set; }

        [JsonProperty("qrCodeEnable", NullValueHandling = NullValueHandling.Ignore)]
        public string QrCodeEnable { get; set; }

        [JsonProperty("qrCodeEncrypt", NullValueHandling = NullValueHandling.Ignore)]
        public string QrCodeEncrypt { get; set; }

        [JsonProperty("qrCodeShow", NullValueHandling = NullValueHandling.Ignore)]
        public string QrCodeShow { get; set; }

        [JsonProperty("antiActWkId", NullValueHandling = NullValueHandling.Ignore)]
        public string AntiActWkId { get; set; }

        [JsonProperty("antiRepSwpDly", NullValueHandling = NullValueHandling.Ignore)]
        public string AntiRepSwpDly { get; set; }

        [JsonProperty("faceShot", NullValueHandling = NullValueHandling.Ignore)]
        public string FaceShot { get; set; }

        [JsonProperty("standbyTime", NullValueHandling = NullValueHandling.Ignore)]
        public string StandbyTime { get; set; }
    }

    public class QrKey
    {
        [JsonProperty("qrCodeMkey", NullValueHandling = NullValueHandling.Ignore)]
        public string QrCodeMkey { get; set; }

        [JsonProperty("qrCodeVkey", NullValueHandling = NullValueHandling.Ignore)]
        public string QrCodeVkey { get; set; }
    }

    /// <summary>
    /// Read through DeviceInfo.FuncCollect. Counts are nullable ints, while versions and FwDate are
    /// plain strings, so FwDate does not pass through CustomDateTimeConverter.
    /// </summary>
    public class FuncCollectInfo
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int? Id { get; set; }

        [JsonProperty("deviceModel", NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceModel { get; set; }

        [JsonProperty("fwVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string FwVersion { get; set; }

        [JsonProperty("apiVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string ApiVersion { get; set; }

        [JsonProperty("dbVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string DbVersion { get; set; }

        [JsonProperty("guiVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string GuiVersion { get; set; }

        [JsonProperty("m0Version", NullValueHandling = NullValueHandling.Ignore)]
        public string M0Version { get; set; }

        [JsonProperty("fwDate", NullValueHandling = NullValueHandling.Ignore)]
        public string FwDate { get; set; }

        [JsonProperty("doorNo", NullValueHandling = NullValueHandling.Ignore)]
        public int? DoorNo { get; set; }

        [JsonProperty("readerNo", NullValueHandling = NullValueHandling.Ignore)]
        public int? ReaderNo { get; set; }

        [JsonProperty("relayCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? RelayCount { get; set; }

        [JsonProperty("netPorts", NullValueHandling = NullValueHandling.Ignore)]
        public int? NetPorts { get; set; }

        [JsonProperty("rs485Ports", NullValueHandling = NullValueHandling.Ignore)]
        public int? Rs485Ports { get; set; }

        [JsonProperty("rs232Ports", NullValueHandling = NullValueHandling.Ignore)]
        public int? Rs232Ports { get; set; }

        [JsonProperty("totalCards", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCards { get; set; }

        [JsonProperty("totalCardRecord", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCardRecord { get; set; }

        [JsonProperty("cardNoMaxDigits", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardNoMaxDigits { get; set; }

        [JsonProperty("passwdMaxDigits", NullValueHandling = NullValueHandling.Ignore)]
        public int? PasswdMaxDigits { get; set; }

        [JsonProperty("cardMessageContent", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardMessageContent { get; set; }

        [JsonProperty("cardValidateDate", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardValidateDate { get; set; }

        [JsonProperty("holidayTabNos", NullValueHandling = NullValueHandling.Ignore)]
        public int? HolidayTabNos { get; set; }

        [JsonProperty("onDutyTabNos", NullValueHandling = NullValueHandling.Ignore)]
        public int? OnDutyTabNos { get; set; }
    }
}
