using System.Data;
using CommLibrary;
using System.Windows.Forms;
using SDKLibrary.CommunicateTools;

/// <summary>
/// 設備寫檔路由介面
/// </summary>
public interface IDeviceWrite
{
    /// <summary>
    /// 用來寫入table 的 dr ,寫入時用來比對原始檔
    /// </summary>
    DataRow pDr
    {
        // The row being written. It is compared with the stored file when written.
        get;
        set;
    }
    /// <summary>
    /// 門禁機位址 
    /// </summary>
    string pAddress
    {
        get;
        set;
    }
    /// <summary>
    /// 文件路徑
    /// </summary>
    string pServerPath
    {
        get;
        set;
    }
    /// <summary>
    /// 不同型態設備，整合卡片格式定義
    /// 寫入table 
    /// </summary>
    int WriteTable();
    /// <summary>
    /// 設定遠端IP
    /// </summary>
    string Address { set; }
    /// <summary>
    /// 設定遠端Port
    /// </summary>
    string AddressEx { set; }
    /// <summary>
    /// 設定節點號碼
    /// </summary>
    int Nodeid { set; }

    /// <summary>
    /// 設定設備型號
    /// </summary>
    string DeviceType { get; set; }
}
