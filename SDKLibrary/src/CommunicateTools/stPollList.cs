/*
 * Describes one polling record as five fixed-size byte arrays; the default sequential layout puts
 * no padding between byte data, so the marshalled form is 10+20+20+10+10 = 70 bytes.
 */
using System.Runtime.InteropServices;

namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// POLLING封包內容
    /// </summary>
    internal struct stPollList {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] cEventCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] cDateTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] cCard;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] cDeviceID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] cStatusCode;
    }
}
