/*
 * Maps a reader record whose sequential byte fields and byte arrays of sizes 7, 2, 10 and 4 add
 * up, with no padding, to 1+1+1+7+2+10+1+1+4+1+1 = 30 bytes when marshalled.
 */
using System.Runtime.InteropServices;

namespace SDKLibrary {
    public struct struSReaderR100 {
        public byte machinecode;
        public byte mainversion;
        public byte subversion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public byte[] reserved4_10;
        // 4 byte
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Write4;
        // 22 byte
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Write22;
        public byte Write24;
        public byte Write25;
        // 54 byte
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Write54;
        // 64 byte
        public byte Write64;
        // 57 byte
        public byte Write57;

    }
}
