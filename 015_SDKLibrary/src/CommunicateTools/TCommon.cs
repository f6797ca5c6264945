using System;
using System.Runtime.InteropServices;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Record helpers of the polled buffers: a fixed-layout record read out of a byte buffer, and
    /// the ASCII text fields of a record (one character per byte, so 0xFF reads as 'ÿ').
    /// </summary>
    public static class TCommon
    {
        /// <summary>
        /// The struct of the given type read from bytes at offset; null when the buffer holds
        /// fewer bytes than the struct from there.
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

        public static string ByteArrayToString(byte[] bytes)
        {
            if (bytes == null) return string.Empty;
            char[] chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++) chars[i] = (char)bytes[i];
            return new string(chars);
        }

        /// <summary>
        /// The event code field of a RAC-2000G record: the text up to its first NUL (the field
        /// is not cleared behind a shorter code).
        /// </summary>
        public static string ByteArrayToStringFor2000G(byte[] bytes)
        {
            string s = ByteArrayToString(bytes);
            int end = s.IndexOf('\0');
            return end >= 0 ? s.Substring(0, end) : s;
        }
    }
}
