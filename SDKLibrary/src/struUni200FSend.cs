/*
 * Lays out an 8-byte header of channel, reader timeout, reader node, read/write command and data
 * length; Pack = 1 and all-byte fields give 1+2+2+1+2 = 8 bytes. The two-byte fields are byte
 * arrays, so whoever fills them sets their byte order.
 */
using System.Runtime.InteropServices;

namespace SDKLibrary {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct struUni200FSend {
        /// <summary>
        /// 通道號碼(0)
        /// </summary>
        public byte channelno;
        /// <summary>
        /// 讀卡機回應PC的時限
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] readertimeout;
        /// <summary>
        /// 欲讀取/寫入設備(硬體)編號，指讀卡機、門口機、iNCU
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] readernodeno;
        /// <summary>
        /// 讀取/寫入指令
        /// </summary>
        public byte commandrw;
        /// <summary>
        /// 要送到設備(RS485)的內部指令資料長度
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] datalength;
        
    }
}
