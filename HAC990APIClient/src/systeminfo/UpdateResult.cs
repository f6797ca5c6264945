/*
 * Reads a success flag; a missing field leaves it false.
 */
using Newtonsoft.Json;

namespace HAC990APIClient.systeminfo {
    /// <summary>
    /// 更新操作結果
    /// </summary>
    public class UpdateResult {
        [JsonProperty("success")]
        public bool Success { get; set; }  //操作是否成功
    }
}
