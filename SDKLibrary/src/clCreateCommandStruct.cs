/*
 * Converts between structs and byte arrays by marshaling through a temporary unmanaged block sized
 * by Marshal.SizeOf, so the byte layout follows the struct's marshaling layout. The two methods
 * mirror each other, and each frees its block in a finally clause.
 */
using System;
using System.Runtime.InteropServices;

namespace SDKLibrary
{
    /// <summary>
    /// 用來產生結構的byte陣列，目的將struct轉成byte
    /// </summary>
    public static class clCreateCommandStruct
    {
        /// <summary>
        /// 把Struct轉成byte[]的方法
        /// </summary>
        /// <param name="structObj">Struct Object</param>
        /// <returns>return byte[]</returns>
        public static byte[] StructToBytes(object structObj)
        {
            //求出stuct的大小
            int size = Marshal.SizeOf(structObj);

            //從C#記憶體配置一段unmanage記憶體
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            // The finally clause frees the AllocHGlobal block even if StructureToPtr or Copy
            // throws. Passing false to StructureToPtr is right because the fresh block holds no
            // earlier struct to clean up.
            try
            {
                //把struct放到上面的記憶體內
                Marshal.StructureToPtr(structObj, structPtr, false);

                //宣告byte的陣列
                byte[] bytes = new byte[size];

                //把struct複製到byte的陣列
                Marshal.Copy(structPtr, bytes, 0, size);
                // The array length is the marshaled size, which can differ from the managed size.
                return bytes;
            }
            finally
            {
                //結束用不到的記憶體，很重要
                Marshal.FreeHGlobal(structPtr);
            }
        }


        /// <summary>
        /// 把byte[]轉成相對要的Structure
        /// </summary>
        /// <param name="bytes">input buffer</param>
        /// <param name="strcutType">struct type</param>
        /// <returns>return object ,necessary to convert</returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            //求出stuct的大小
            int size = Marshal.SizeOf(strcutType);

            //從C#記憶體配置一段unmanage記憶體
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // bytes must hold at least size bytes, or Marshal.Copy throws. Bytes beyond size are
            // ignored, and callers must cast the returned object.
            try
            {
                //把byte陣列複製到上述的記憶體內
                Marshal.Copy(bytes, 0, buffer, size);

                //將此記憶體轉成相對的struct
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                //結束用不到的記憶體，很重要
                Marshal.FreeHGlobal(buffer);
            }
        }


    }
}
