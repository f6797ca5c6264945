/*
 * JSON models for the device's user calls, bound to camelCase keys by Json.NET: user lists, search
 * requests and pages, user request bodies, and batch results with one entry per item. Read models
 * carry their keys plainly. Request models mark keys NullValueHandling.Ignore, so a property left
 * null is dropped from the body. Dates on both sides go through CustomDateTimeConverter, which
 * writes yyyy-MM-ddTHH:mm:ss and reads that form or the same with a space in place of the T.
 * ImageHelper edits a list of requests in place, moving face text that is not a base64 JPEG from
 * facePic to faceChara, so it only changes what is sent if it runs before the list is serialized.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

using HAC990APIClient.systeminfo;
namespace HAC990APIClient.Users
{
    /// <summary>
    /// Total is nullable, so a response without the key leaves it null rather than zero.
    /// </summary>
    public class mdUsersAll
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("users")]
        public List<mdUser> Users { get; set; }
    }

    public class mdUserOnly
    {
        [JsonProperty("users")]

        public List<mdUser> Users { get; set; }

    }

    /// <summary>
    /// One user as the device returns it; with no Ignore settings, null fields are written as JSON
    /// null if this object is serialized again.
    /// </summary>
    public class mdUser
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("personId")]
        public string PersonId { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("authenticationType")]
        public int? AuthenticationType { get; set; }

        [JsonProperty("cardId")]
        public string CardId { get; set; }

        [JsonProperty("cardType")]
        public string CardType { get; set; }

        [JsonProperty("weekId")]
        public string WeekId { get; set; }

        [JsonProperty("holidayId")]
        public int? HolidayId { get; set; }

        [JsonProperty("makeupId")]
        public int? MakeupId { get; set; }

        /// <summary>
        /// Non-nullable, so a missing key and a JSON null both end up as default(DateTime), year
        /// 0001 at midnight.
        /// </summary>
        [JsonProperty("createdSince")]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime CreatedSince { get; set; }

        [JsonProperty("validTill")]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime ValidTill { get; set; }
    }


    public class mdUserAddResult
    {
        [JsonProperty("personId")]
        public string PersonId { get; set; }

        [JsonProperty("cardId")]
        public string CardId { get; set; }
    }

    public class mdUserDeleteResult
    {
        [JsonProperty("cardId")]
        public string CardId { get; set; }
    }

    /// <summary>
    /// Unset filters are left out, so an all-null request is sent as an empty object.
    /// </summary>
    public class mdSearchUserRequest
    {
        [JsonProperty("page", NullValueHandling = NullValueHandling.Ignore)]
        public int? Page { get; set; }
        [JsonProperty("pageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? PageSize { get; set; }
        [JsonProperty("username", NullValueHandling = NullValueHandling.Ignore)]
        public string Username { get; set; }
        [JsonProperty("personId", NullValueHandling = NullValueHandling.Ignore)]
        public string PersonId { get; set; }
        [JsonProperty("cardId", NullValueHandling = NullValueHandling.Ignore)]
        public string CardId { get; set; }

    }

    public class mdSearchUserResponse
    {
        [JsonProperty("page")]
        public int? Page { get; set; }
        [JsonProperty("pageSize")]
        public int? PageSize { get; set; }
        [JsonProperty("totalPages")]
        public int? TotalPages { get; set; }
        [JsonProperty("users")]
        public List<mdUser> Users { get; set; }

    }

    /// <summary>
    /// User body sent to the device; only the fields that were set reach the JSON.
    /// </summary>
    public class mdUserRequest
    {
        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }
        [JsonProperty("authenticationType", NullValueHandling = NullValueHandling.Ignore)]
        public int? AuthenticationType { get; set; }
        [JsonProperty("username", NullValueHandling = NullValueHandling.Ignore)]
        public string Username { get; set; }
        [JsonProperty("personId", NullValueHandling = NullValueHandling.Ignore)]
        public string PersonId { get; set; }
        [JsonProperty("cardId", NullValueHandling = NullValueHandling.Ignore)]
        public string CardId { get; set; }
        [JsonProperty("cardType", NullValueHandling = NullValueHandling.Ignore)]
        public string CardType { get; set; }
        [JsonProperty("weekId", NullValueHandling = NullValueHandling.Ignore)]
        public string WeekId { get; set; }
        [JsonProperty("pwd", NullValueHandling = NullValueHandling.Ignore)]
        public string Pwd { get; set; }
        /// <summary>
        /// NullValueHandling has no effect on a non-nullable DateTime. An unset value is still
        /// written through the converter as year 0001 at midnight. SysInfo.DateTime is different,
        /// because it also ignores default values.
        /// </summary>
        [JsonProperty("createdSince", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime CreatedSince { get; set; }
        [JsonProperty("validTill", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime ValidTill { get; set; }
        [JsonProperty("faceMatching", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaceMatching { get; set; }
        /// <summary>
        /// Holds face data as text; ImageHelper.ChangeFaceChara moves it to FaceChara when it does
        /// not decode to a JPEG.
        /// </summary>
        [JsonProperty("facePic", NullValueHandling = NullValueHandling.Ignore)]
        public string FacePic { get; set; }
        [JsonProperty("faceChara", NullValueHandling = NullValueHandling.Ignore)]
        public string FaceChara { get; set; }
        [JsonProperty("finger", NullValueHandling = NullValueHandling.Ignore)]
        public string Finger { get; set; }
        [JsonProperty("palmarVein", NullValueHandling = NullValueHandling.Ignore)]
        public string PalmarVein { get; set; }
    }

    /// <summary>
    /// Counts plus a per-item list, where each item's Data has the personId and cardId shape of
    /// mdUserAddResult.
    /// </summary>
    public class mdBatchUserResponse
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("success")]
        public int? Success { get; set; }

        [JsonProperty("failed")]
        public int? Failed { get; set; }

        [JsonProperty("users")]
        public List<mdBatchUserItem> Users { get; set; }
    }
    public class mdBatchUserItem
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
        public mdUserAddResult Data { get; set; }
    }

    public class MdBatchDeleteResponse
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("success")]
        public int? Success { get; set; }

        [JsonProperty("failed")]
        public int? Failed { get; set; }

        [JsonProperty("users")]
        public List<MdBatchDeleteUserItem> Users { get; set; }
    }

    public class MdBatchDeleteRequest
    {
        [JsonProperty("cardIds")]
        public List<string> CardIds { get; set; }
    }

    public class MdBatchDeleteUserItem
    {

        [JsonProperty("Item")]
        public int? Item { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("data")]
        public mdUserDeleteResult Data { get; set; }
    }
    public class ImageHelper
    {
        /// <summary>
        /// Walks the list by index and changes the request objects in place, returning the same
        /// list instance. Entries with a null or empty FacePic are skipped. For the rest, text that
        /// fails IsJpegBase64 overwrites FaceChara and FacePic is cleared. A null list or a null
        /// entry throws NullReferenceException.
        /// </summary>
        public List<mdUserRequest> ChangeFaceChara(List<mdUserRequest> lsUserRequest)
        {
            for (int i = 0; i < lsUserRequest.Count; i++)
            {
                if (!string.IsNullOrEmpty(lsUserRequest[i].FacePic))
                {
                    bool isJpeg = IsJpegBase64(lsUserRequest[i].FacePic);
                    if (!isJpeg)
                    {
                        lsUserRequest[i].FaceChara = lsUserRequest[i].FacePic;
                        lsUserRequest[i].FacePic = "";
                    }
                }
            }
            return lsUserRequest;
        }
        /// <summary>
        /// True exactly when the decoded bytes begin FF D8 FF; false for blank input, bad base64 or
        /// fewer than three bytes. For example, "data:image/jpeg;base64,/9j/4AAQ" is cut after the
        /// first comma, and "/9j/" decodes to FF D8 FF, so the result is true.
        /// </summary>
        public bool IsJpegBase64(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
                return false;

            try
            {
                string data = base64.Trim();
                // The comma is found before the prefix test. A "data:" string with no comma is
                // therefore passed whole to the decoder and fails there.
                int idx = data.IndexOf(',');
                if (data.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && idx >= 0)
                    data = data.Substring(idx + 1);

                // Throws FormatException on text that is not valid base64, such as a bad length or
                // bad characters; the catch turns that into false.
                byte[] bytes = Convert.FromBase64String(data);

                // minimální kontrola: JPEG SOI header + EOI footer
                if (bytes == null || bytes.Length < 3)
                    return false;

                bool hasJpegHeader = bytes[0] == 0xFF && bytes[1] == 0xD8 && bytes[2] == 0xFF;
                if (bytes.Length < 4) return hasJpegHeader; // extra safety

                bool hasJpegFooter = bytes[bytes.Length - 2] == 0xFF && bytes[bytes.Length - 1] == 0xD9;

                if (hasJpegHeader && hasJpegFooter)
                    return true;

                if (hasJpegHeader)
                    return true; // fallback: někteří ho uznají jen podle SOI

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
