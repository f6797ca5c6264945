using System.Collections.Generic;
using System.Runtime.InteropServices;
using HAC990APIClient.makeupDays;
using HAC990APIClient.weektables;

namespace WCLAPIDevice
{
    /// <summary>
    /// One HAC-990 terminal's download job, the sibling of LorsaTia's Rac2000Info: the device, the
    /// stages to run (DownloadTag) and what each stage sends over the web API: week tables,
    /// holiday dates (yyyy-MM-dd), make-up days and the cards.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HAC990Info
    {
        public string DeviceType;
        public string DeviceName;
        public string IPCom;
        public int PortBandrate;
        public int DeviceID;
        public bool AllDownload;
        public string DownloadTag;
        public SDKLibrary.NormalCard[] DoorCard;
        /// <summary>The API login JSON ({"userID":...,"pwd":...}), the device row's Param1.</summary>
        public string Loginuser;
        public List<WeekTableRequest> WeekAPI;
        public List<string> HolidayAPI;
        public List<MakeupDay> MakupDayAPI;
        public string DeploydevieID;
    }
}
