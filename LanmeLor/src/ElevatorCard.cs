using System.Runtime.InteropServices;

namespace LanmeLor
{
    /// <summary>
    /// One card of an elevator controller: its floors (ElvAuth, one bit per relay, 8 bytes), time
    /// group and holiday, and the download status the download reports back.
    /// </summary>
    public struct NormalCardEL
    {
        public string DLStatus;
        public string EmpID;
        public string EmpNo;
        public string DeviceID;
        public string CardID;
        public byte[] ElvAuth;
        public byte Holiday;
        public int timeIndex;
        public bool DeleteOnly;
        public int iCardType;
    }

    /// <summary>
    /// A card as Rac2000ELDownload packs it for MultiAddCard: 32 bytes (type, 12-byte card number,
    /// holiday, time group, 8 floor bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct multiCard
    {
        public int iType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] cCardNo;
        public int iHoliday;
        public int iTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] cActiveFloor;
    }

    /// <summary>
    /// What Rac2000ELDownload sends to one elevator controller: where it is, which steps
    /// (DownloadTag), the time, week and holiday tables and the cards.
    /// </summary>
    public struct Rac2000Info
    {
        public string DeviceType;
        public string DeviceName;
        public string IPCom;
        public int PortBandrate;
        public int DeviceID;
        public bool AllDownload;
        public string DownloadTag;
        public NormalCardEL[] DoorCard;
        public byte[] TimeSec;
        public byte[] Week;
        public byte[] Holiday;
        public string DeploydevieID;
    }
}
