/// <summary>
/// RAC-K2400 讀卡器參數表格代號 (DeviceWriteKReader 寫入的 WTable), 與 GCU 表格
/// DataConvert.WriteTabName 同號。
/// </summary>
public enum RACK2400_STable
{
    /// <summary>開門(抑制)時間</summary>
    IDS_DATA_RELAYPULSE = (int)DataConvert.WriteTabName.Relay_Pulse,
    /// <summary>開門超時</summary>
    IDS_DATA_DOORTIMEOUT = (int)DataConvert.WriteTabName.DoorS_Time,
    /// <summary>脅迫字串</summary>
    IDS_DATA_DURESS = (int)DataConvert.WriteTabName.Duress,
    /// <summary>解除脅迫字串</summary>
    IDS_DATA_RELEASECODE = (int)DataConvert.WriteTabName.Release,
    /// <summary>緊急模式</summary>
    IDS_DATA_RREADPRIORITY = (int)DataConvert.WriteTabName.Dr_Mode,
    /// <summary>通訊斷線</summary>
    IDS_DATA_ALARMMODE = (int)DataConvert.WriteTabName.Off_LineTime,
    /// <summary>燈光</summary>
    IDS_DATA_ILLUMINATION = (int)DataConvert.WriteTabName.Status,
    /// <summary>續卡</summary>
    IDS_DATA_CARDDUPLEX = (int)DataConvert.WriteTabName.Card_Duples,
    /// <summary>RSSI 低限</summary>
    IDS_DATA_RSSILOW = (int)DataConvert.WriteTabName.HSK240_RSSI,
    /// <summary>POWER 時間</summary>
    IDS_DATA_DELAYPOWER = (int)DataConvert.WriteTabName.PowerDelay,
    /// <summary>警戒時間</summary>
    IDS_DATA_WARNINGTIME = (int)DataConvert.WriteTabName.WarnTime,
}
