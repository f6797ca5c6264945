using System;

namespace DumpTool
{
    /// <summary>
    /// One decoded swipe on its way into the HAMS event table (PubEvent of HAMS_yyyy.mdb); the
    /// dump decoders fill it and Swip2Hams.HamsMDB24 stores it. Dates are "yyyy/MM/dd", times
    /// "HH:mm:ss", as PubEvent keeps them.
    /// </summary>
    public class clHamsPubevent
    {
        public string DeviceID = string.Empty;
        public string DeviceType = string.Empty;
        public string EventShift = string.Empty;    //班次
        public string Orgeventshift = string.Empty; //班次 as decoded, before padding
        public string EventCode = string.Empty;
        public string EventCard = string.Empty;
        public string EventDate = string.Empty;
        public string EventTime = string.Empty;
        public string ReaderNo = string.Empty;
        public string InOut = string.Empty;         //進出
    }
}
