/*
 * Declares two stdcall entry points in a native DLL that take card bytes plus key bytes and write
 * their output into a caller-supplied buffer, with the output size passed by reference.
 */
using System.Runtime.InteropServices;   

namespace PelreVik
{
       class DraromexSDK
    {
         [DllImport("mCardKey_DLL.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int mCardEncryptionData(byte[] inCardData, int inCardDataSize, int inCardType, byte[] inKeyData, byte[] outContextData, ref int outContextDataSize);

         /// <summary>
         /// Same output convention, but also takes start and end time byte arrays.
         /// </summary>
         [DllImport("mCardKey_DLL.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int mCardTimeLimitedEncryptionData(byte[] inmCardData, int inmCardDataSize, byte[] inStartTime, byte[] inEndTime, byte[] inVerifyKeyData,
                                                                                 byte[] outContextData, ref int outContextDataSize);
    }
}
