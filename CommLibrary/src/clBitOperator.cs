/*
 * Bit helpers for single bytes, plus conversion between byte arrays and strings of 0 and 1, most
 * significant bit first, with the first 8 characters forming the first byte.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CommLibrary
{
    public static class clBitOperator
    {
        /// <summary>
        /// Position 0 is the lowest bit: with aByte 5 (00000101), setting position 1 gives 7 and
        /// clearing position 0 gives 4.
        /// </summary>
        public static void doSetBit(ref Byte aByte, int iPos, Boolean value)
        {
            if (value == true)
            {
                aByte = (Byte)(aByte | (1 << iPos));
            }
            else
            {
                aByte = (Byte)(aByte & ~(1 << iPos));
            }
        }

        public static Boolean doGetBit(Byte aByte, int pos)
        {
            return ((aByte & (1 << pos)) != 0);
        }

        /// <summary>
        /// Left-pads with zeros to a multiple of 8, so "100000001" becomes 0000000100000001 and
        /// yields {1, 1}; empty text gives an empty array and true. A non-binary character returns
        /// false after bOut was already resized, and null returns false with bOut untouched.
        /// </summary>
        public static bool doBinStringToByte(string sBin, ref byte[] bOut)
        {
            bool bResult = false;
            try
            {
                int iMod = sBin.Length % 8;

                if (iMod != 0)
                {
                    sBin = ("00000000" + sBin).Substring(iMod, sBin.Length + (8 - iMod));
                }

                Array.Resize(ref bOut, sBin.Length / 8);
                int iLoop = 0;

                for (int i = 0; i < sBin.Length; i += 8)
                {
                    bOut[iLoop] = Convert.ToByte(sBin.Substring(i, 8), 2);
                    iLoop++;
                }
                bResult = true;
            }
            catch
            {
 
            }

            return bResult;
        }

        /// <summary>
        /// Each byte becomes 8 characters, most significant bit first: {5, 255} gives
        /// 0000010111111111.
        /// </summary>
        public static string doBytesToBinString(byte[] inByte)
        {
            string sOut = string.Join("", Array.ConvertAll(inByte, b => Convert.ToString(b, 2).PadLeft(8, '0')));

            if (sOut.Length % 8 != 0)
            {
                sOut = "00000000" + sOut;                
                sOut = sOut.Substring(8 - (sOut.Length % 8), sOut.Length - (sOut.Length % 8));
            }

            return sOut;
        }
    }
}
