namespace BelleBex
{
    /// <summary>
    /// 控制器指令代码
    /// </summary>
    public enum RAC2000ReadIdx
    {
        //获取时间
        R_Get_Time = 1,
        //继电器状态
        R_Relay_Status = 3,
        //开关量输入状态
        R_Sensor_Status = 4,
        //获取版本
        R_Get_Version = 5,
        //读卡记录
        R_Get_Search_Card = 10,
        //读EE
        R_Get_EE_Data = 11,
        //读内存
        R_Get_RAM_Data = 15,
        //扩展设置
        R_Get_Ext_Setting = 30,
    }
    /// <summary>
    /// Write codes reuse the read code numbers 1, 10, 11, 15 and 30, so the same number is a
    /// different command depending on whether it is sent as a read or a write.
    /// </summary>
    public enum RAC2000WriteIdx
    {
        //设置时间
        W_Set_Time = 1,
        //继电器动作
        W_Relay_Action = 2,
        //新增卡
        W_Add_Card = 5,
        //删除卡
        W_Del_Card = 6,
        //删除所有卡
        W_Del_All_Card = 9,
        //指针指向首卡
        W_Search_Card = 10,  
        //设定EE指针地址
        W_Set_EE_Point = 11,
        //写EE指定地址数据
        W_Set_EE_Data = 12,
        //设定内存指针地址
        W_Set_RAM_Point = 15,
        //写内存指定地址数据
        W_Set_RAM_Data = 16, 
        //序列信号设置
        W_Set_Reader = 17,

        //工作方式设置
        W_Set_DoorMode = 21,
        //新增卡2
        W_Add_Card1=22,
        //扩展设置
        W_Set_Ext_Setting=30,

    }
    internal class clRAC2000CMDIndex
    {
    }
}
