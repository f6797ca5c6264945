using System;
using System.Runtime.InteropServices;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Helpers shared by the downloaders and monitors that read fixed-layout records out of a
    /// device buffer (LanmeLor Rac2000ELDownload, CaldeVik ucAccessMonitorV23).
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

        /// <summary>
        /// An ASCII text field of a record, one character per byte (so 0xFF reads as 'ÿ').
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            if (bytes == null) return string.Empty;
            char[] chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++) chars[i] = (char)bytes[i];
            return new string(chars);
        }

        /// <summary>
        /// The event code field of a RAC-2000G record: the text up to its first NUL (the field is
        /// not cleared behind a shorter code).
        /// </summary>
        public static string ByteArrayToStringFor2000G(byte[] bytes)
        {
            string s = ByteArrayToString(bytes);
            int end = s.IndexOf('\0');
            return end >= 0 ? s.Substring(0, end) : s;
        }
    }
}
