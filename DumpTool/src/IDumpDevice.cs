using System;

namespace DumpTool
{
    /// <summary>
    /// One reader whose swipe memory and card table are dumped to files: the members Dump24,
    /// Dump85 and Dump86 share.
    /// </summary>
    public interface IDumpDevice
    {
        string Address { get; set; }
        string AddressExt { get; set; }
        int Nodeid { get; set; }
        string Pathcard { get; set; }
        string PathTable { get; set; }
        string Devicetype { get; set; }
        int Timeout { get; set; }
        bool IsAgent { get; set; }
        int FlashStarAddr { get; set; }
        int FlashDataLen { get; set; }
        bool HAMSNewEvent { get; set; }

        int GetSwipBin(byte[] bSwipData);
        int GetTableBin();
        int DecodeSwip(byte[] bSwipData);
        string DownloadSwip();
        string DownloadSwipGarbetix3(string sDeviceID, string sDeviceType);
        string DownloadTable();
    }
}
