/*
 * Copies structures to and from raw byte arrays through a block of unmanaged memory sized by
 * Marshal.SizeOf. The object-based pair takes the type at run time and frees the block in a
 * finally clause. The generic pair works on value types only and zero-extends input that is too
 * short.
 */
using System;

using System.Xml.Serialization;

using System.Runtime.InteropServices;


namespace CommLibrary
{
    public static class clSturctByte
    {
        //将结构体转化成byte数组
        public static byte[] doStructToBytes(Object structObj)
        {
            // This is the marshaled size, which follows StructLayout and packing and can differ
            // from the managed size.
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        //将byte数组转化成结构
        public static object doBytesToStruct(byte[] bytes, System.Type strcutType)
        {

            int size = Marshal.SizeOf(strcutType);

            IntPtr buffer = Marshal.AllocHGlobal(size);

            try
            {
                // The array must hold at least size bytes or Marshal.Copy throws, and any extra
                // bytes are ignored.
                Marshal.Copy(bytes, 0, buffer, size);
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static Byte[] Serialize<T>(T s) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] array = new Byte[size];
            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(s, p, false);
            Marshal.Copy(p, array, 0, size);
            Marshal.FreeHGlobal(p);
            return array;
        }

        public static T Deserialize<T>(Byte[] array) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));

            // A short array is zero-extended, so an 8-byte struct read from 6 bytes gets zero in
            // its last two bytes. Resize replaces only the local reference, so the caller's array
            // is unchanged.
            if (array.Length < size)
            {
                Array.Resize(ref array, size);
            }

            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.Copy(array, 0, p, size);
            T s = (T)Marshal.PtrToStructure(p, typeof(T));
            Marshal.FreeHGlobal(p);
            return s;
        }
        
    }



}
