using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace HAC990APIClient.belltimes
{
    /// <summary>
    /// 響鈴時段詳細資料
    /// </summary>
    public class BellTime
    {
        /// <summary>
        /// 響鈴時段編號
        /// </summary>
        [JsonProperty("bellTimeId")]
        public string BellTimeId { get; set; }

        /// <summary>
        /// 動作時間（HH:mm三位數表示法）
        /// </summary>
        [JsonProperty("actionTime")]
        public string ActionTime { get; set; }

        /// <summary>
        /// 持續時間 (秒)
        /// </summary>
        [JsonProperty("duration")]
        public string Duration { get; set; }

        /// <summary>
        /// 星期一是否啟用
        /// </summary>
        [JsonProperty("MON")]
        public int? Mon { get; set; }

        /// <summary>
        /// 星期二是否啟用
        /// </summary>
        [JsonProperty("TUE")]
        public int? Tue { get; set; }

        /// <summary>
        /// 星期三是否啟用
        /// </summary>
        [JsonProperty("WED")]
        public int? Wed { get; set; }

        /// <summary>
        /// 星期四是否啟用
        /// </summary>
        [JsonProperty("THU")]
        public int? Thu { get; set; }

        /// <summary>
        /// 星期五是否啟用
        /// </summary>
        [JsonProperty("FRI")]
        public int? Fri { get; set; }

        /// <summary>
        /// 星期六是否啟用
        /// </summary>
        [JsonProperty("SAT")]
        public int? Sat { get; set; }

        /// <summary>
        /// 星期日是否啟用
        /// </summary>
        [JsonProperty("SUN")]
        public int? Sun { get; set; }
    }

    /// <summary>
    /// 取得響鈴時段回應
    /// </summary>
    public class BellTimeResponse
    {
        /// <summary>
        /// 響鈴時段列表
        /// </summary>
        [JsonProperty("bellTimes")]
        public List<BellTime> BellTimes { get; set; }
    }

    /// <summary>
    /// 單個響鈴時段新增/修改請求
    /// </summary>
    public class BellTimeRequest
    {
        /// <summary>
        /// 響鈴時段編號
        /// </summary>
        [JsonProperty("bellTimeId", NullValueHandling = NullValueHandling.Ignore)]
        public string BellTimeId { get; set; }

        /// <summary>
        /// 動作時間（HH:mm三位數表示法）
        /// </summary>
        [JsonProperty("actionTime", NullValueHandling = NullValueHandling.Ignore)]
        public string ActionTime { get; set; }

        /// <summary>
        /// 持續時間 (秒)
        /// </summary>
        [JsonProperty("duration", NullValueHandling = NullValueHandling.Ignore)]
        public string Duration { get; set; }

        /// <summary>
        /// 星期一是否啟用
        /// </summary>
        [JsonProperty("MON", NullValueHandling = NullValueHandling.Ignore)]
        public int? Mon { get; set; }

        /// <summary>
        /// 星期二是否啟用
        /// </summary>
        [JsonProperty("TUE", NullValueHandling = NullValueHandling.Ignore)]
        public int? Tue { get; set; }

        /// <summary>
        /// 星期三是否啟用
        /// </summary>
        [JsonProperty("WED", NullValueHandling = NullValueHandling.Ignore)]
        public int? Wed { get; set; }

        /// <summary>
        /// 星期四是否啟用
        /// </summary>
        [JsonProperty("THU", NullValueHandling = NullValueHandling.Ignore)]
        public int? Thu { get; set; }

        /// <summary>
        /// 星期五是否啟用
        /// </summary>
        [JsonProperty("FRI", NullValueHandling = NullValueHandling.Ignore)]
        public int? Fri { get; set; }

        /// <summary>
        /// 星期六是否啟用
        /// </summary>
        [JsonProperty("SAT", NullValueHandling = NullValueHandling.Ignore)]
        public int? Sat { get; set; }

        /// <summary>
        /// 星期日是否啟用
        /// </summary>
        [JsonProperty("SUN", NullValueHandling = NullValueHandling.Ignore)]
        public int? Sun { get; set; }
    }

    /// <summary>
    /// 響鈴時段批次新增/修改回應
    /// </summary>
    public class BellTimeBatchResponse
    {
        /// <summary>
        /// 請求總數
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// 成功數量
        /// </summary>
        [JsonProperty("success")]
        public int? Success { get; set; }

        /// <summary>
        /// 失敗數量
        /// </summary>
        [JsonProperty("failed")]
        public int? Failed { get; set; }

        /// <summary>
        /// 陣列內含各item處理結果
        /// </summary>
        [JsonProperty("bellTimes")]
        public List<BellTimeBatchItem> BellTimes { get; set; }
    }

    /// <summary>
    /// 響鈴時段批次處理結果項目
    /// </summary>
    public class BellTimeBatchItem
    {
        /// <summary>
        /// 請求陣列中的索引 (從0開始)
        /// </summary>
        [JsonProperty("item")]
        public int? Item { get; set; }

        /// <summary>
        /// 處理狀態
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 錯誤代碼
        /// </summary>
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 回傳的資料
        /// </summary>
        [JsonProperty("data")]
        public BellTimeResult Data { get; set; }
    }

    /// <summary>
    /// 響鈴時段刪除請求
    /// </summary>
    public class BellTimeDeleteRequest
    {
        /// <summary>
        /// 響鈴時段編號
        /// </summary>
        [JsonProperty("bellTimeIds")]
        public List<string> BellTimeIds { get; set; }
    }

    /// <summary>
    /// 響鈴時段刪除回應
    /// </summary>
    public class BellTimeDeleteResponse
    {
        /// <summary>
        /// 請求總數
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// 成功數量
        /// </summary>
        [JsonProperty("success")]
        public int? Success { get; set; }

        /// <summary>
        /// 失敗數量
        /// </summary>
        [JsonProperty("failed")]
        public int? Failed { get; set; }

        /// <summary>
        /// 陣列內含各item處理結果
        /// </summary>
        [JsonProperty("bellTimes")]
        public List<BellTimeDeleteItem> BellTimes { get; set; }
    }

    /// <summary>
    /// 響鈴時段刪除結果項目
    /// </summary>
    public class BellTimeDeleteItem
    {
        /// <summary>
        /// 請求陣列中的索引 (從0開始)
        /// </summary>
        [JsonProperty("item")]
        public int? Item { get; set; }

        /// <summary>
        /// 處理狀態
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 錯誤代碼
        /// </summary>
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 回傳的資料
        /// </summary>
        [JsonProperty("data")]
        public BellTimeResult Data { get; set; }
    }

    /// <summary>
    /// 響鈴時段結果
    /// </summary>
    public class BellTimeResult
    {
        /// <summary>
        /// 響鈴時段編號
        /// </summary>
        [JsonProperty("bellTimeId")]
        public string BellTimeId { get; set; }
    }
}
