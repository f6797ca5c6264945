/*
 * Two structs each hold one device's connection settings, download flags, door cards and
 * byte-array schedule tables; the second adds a second time table and a list of makeup days.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorsaTia
{
    /// <summary>
    /// Being a struct, a copy shares its arrays and lists with the original, so changing a table
    /// through one copy also changes it for the other.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HDE120Info
    {
        public string DeviceType;
        public string DeviceName;
        public string IPCom;
        public int PortBandrate;
        public int DeviceID;
        public bool AllDownload;
        public string DownloadTag;
        public SDKLibrary.NormalCard[] DoorCard;
        public byte[] TimeSec;
        public byte[] Week;
        public byte[] Holiday;
        public List<byte[]> HACWeek;
        public List<byte[]> HACHoliday;
        public string DeploydevieID;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Rac2000Info
    {
        public string DeviceType;
        public string DeviceName;
        public string IPCom;
        public int PortBandrate;
        public int DeviceID;
        public bool AllDownload;
        public string DownloadTag;
        public SDKLibrary.NormalCard[] DoorCard;
        public byte[] TimeSec;
        public byte[] TimeSec2;
        public byte[] Week;
        public byte[] Holiday;
        public List<byte[]> HACWeek;
        public List<byte[]> HACHoliday;
        public List<byte[]> HACMakeupDay;
        public string DeploydevieID;
    }
}
