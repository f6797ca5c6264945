using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace HAC990APIClient.characteristic
{
    /// <summary>
    /// 取得用戶特徵資料請求
    /// </summary>
    public class CharacteristicRequest
    {
        /// <summary>
        /// 需要查詢的特徵資料類型 (最多4種)
        /// </summary>
        [JsonProperty("characteristic")]
        public List<string> Characteristic { get; set; }
    }

    /// <summary>
    /// 特徵資料內容
    /// </summary>
    public class CharacteristicData
    {
        /// <summary>
        /// 人臉照片的二進位資料 (Base64編碼)
        /// </summary>
        [JsonProperty("facePic", NullValueHandling = NullValueHandling.Ignore)]
        public string FacePic { get; set; }

        /// <summary>
        /// 人臉特徵資料的二進位資料 (Base64編碼)
        /// </summary>
        [JsonProperty("faceChara", NullValueHandling = NullValueHandling.Ignore)]
        public string FaceChara { get; set; }

        /// <summary>
        /// 指紋資料的二進位資料 (Base64編碼)
        /// </summary>
        [JsonProperty("finger", NullValueHandling = NullValueHandling.Ignore)]
        public string Finger { get; set; }

        /// <summary>
        /// 掌靜脈資料的二進位資料 (Base64編碼)
        /// </summary>
        [JsonProperty("palmarVein", NullValueHandling = NullValueHandling.Ignore)]
        public string PalmarVein { get; set; }
    }
}
