using System;
using ElvaNex;
using SDKLibrary;

namespace ElvaNex.RAC2200
{
    /// <summary>
    /// Per-card record for this namespace; it is separate from the SDKLibrary card type used by the
    /// other Rac2000Info.
    /// </summary>
    public struct NormalCard
    {
        public string CardID;
        public string Password;
        public byte status;
        public int timeIndex;
        public bool DeleteOnly;
        public string CardName;
        public Byte[] F1;
        public Byte[] F2;
        public string DLStatus;
    }

    /// <summary>
    /// Same name as ElvaNex.Rac2000Info but without the door password flags and with this
    /// namespace's card type, so the two cannot be swapped.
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
        public NormalCard[] DoorCard;
        public byte[] TimeSec;
        public byte[] Week;
        public byte[] Holiday;
        public string DeploydevieID;
    }
   
}
