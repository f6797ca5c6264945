using System.Net.Http;
using Newtonsoft.Json;

namespace HAC990APIClient.attendance
{
    /// <summary>
    /// 考勤控制設定
    /// </summary>
    public class AttendanceSetting
    {
        /// <summary>
        /// 卡號記錄覆蓋
        /// </summary>
        [JsonProperty("cardRecordOverride", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardRecordOverride { get; set; }

        /// <summary>
        /// 自動恢復班別輸出
        /// </summary>
        [JsonProperty("autoRecoverShift", NullValueHandling = NullValueHandling.Ignore)]
        public int? AutoRecoverShift { get; set; }

        /// <summary>
        /// 離線式人臉比對
        /// </summary>
        [JsonProperty("faceMatching", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaceMatching { get; set; }
    }

    /// <summary>
    /// 考勤控制設定更新請求
    /// </summary>
    public class AttendanceUpdateRequest
    {
        /// <summary>
        /// 卡號記錄覆蓋
        /// </summary>
        [JsonProperty("cardRecordOverride", NullValueHandling = NullValueHandling.Ignore)]
        public int? CardRecordOverride { get; set; }

        /// <summary>
        /// 自動恢復班別輸出
        /// </summary>
        [JsonProperty("autoRecoverShift", NullValueHandling = NullValueHandling.Ignore)]
        public int? AutoRecoverShift { get; set; }

        /// <summary>
        /// 離線式人臉比對
        /// </summary>
        [JsonProperty("faceMatching", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaceMatching { get; set; }
    }
}
