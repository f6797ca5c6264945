using System;
using System.Runtime.InteropServices;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Helpers shared by the downloaders and monitors that read fixed-layout records out of a
    /// device buffer (026 Rac2000ELDownload, 027 ucAccessMonitorV23).
    /// </summary>
    public static class TCommon
    {
        /// <summary>
        /// Reads one struct of the given type from bytes, starting at offset; null when the
        /// buffer does not hold a whole struct there.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type, int offset)
        {
            int size = Marshal.SizeOf(type);
            if (offset < 0 || offset + size > bytes.Length)
                return null;
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, offset, structPtr, size);
                return Marshal.PtrToStructure(structPtr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(structPtr);
            }
        }
    }
}
