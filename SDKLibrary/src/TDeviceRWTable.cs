/// <summary>
/// Holds the fields for one table read and write request to a device: node id, timeout, write and
/// read command bytes, their lengths and data buffers. The properties get and set the fields with
/// no checks.
/// </summary>
public class TDeviceRWTable
{
    private int _Device_ID;         // 设备ID
    private int _Device_Time_Out;   // 设备超时时间
    private byte _WTable;           // 写表命令
    private byte _Data_Len;         // 数据长度
    private byte[] _WTable_Data;    // 要写表的数据
    private byte _RTable;           // 读表命令
    private byte _Rec_Len;          // 接收数据长度
    private byte[] _RTable_Data;    // 读表数据 

    /// <summary>
    /// 属性:设备ID
    /// </summary>
    public int Device_ID
    {
        get { return _Device_ID; }
        set { _Device_ID = value; }
    }

    /// <summary>
    /// 属性:设备超时
    /// </summary>
    public int Device_Time_Out
    {
        get { return _Device_Time_Out; }
        set { _Device_Time_Out = value; }
    }

    /// <summary>
    /// 属性:写表命令
    /// </summary>
    public byte WTable
    {
        get { return _WTable; }
        set { _WTable = value; }
    }

    /// <summary>
    /// 属性:数据长度
    /// </summary>
    public byte Data_Len
    {
        get { return _Data_Len; }
        set { _Data_Len = value; }
    }

    /// <summary>
    /// 属性:写入的数据
    /// </summary>
    public byte[] WTable_Data
    {
        get { return _WTable_Data; }
        set { _WTable_Data = value; }
    }

    /// <summary>
    /// 属性:读表命令
    /// </summary>
    public byte RTable
    {
        get { return _RTable; }
        set { _RTable = value; }
    }

    /// <summary>
    /// 属性:接收数据长度
    /// </summary>
    public byte Rec_Len
    {
        get { return _Rec_Len; }
        set { _Rec_Len = value; }
    }

    /// <summary>
    /// 属性:读表数据
    /// </summary>
    public byte[] RTable_Data
    {
        get { return _RTable_Data; }
        set { _RTable_Data = value; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public TDeviceRWTable()
    {        
        // Lengths are bytes, so at most 255, while each buffer holds 256 bytes. Assigning an array
        // through a property replaces the buffer reference rather than copying into it.
        _RTable_Data = new byte[256];
        _WTable_Data = new byte[256];
        // Defaults: device 1, timeout 1000, and zero commands and lengths until a caller sets
        // them.
        _Device_ID = 1;
        _Device_Time_Out = 1000;
        _Rec_Len = 0;
        _Data_Len = 0;
        _WTable = 0;
        _RTable = 0;            
    }

}
