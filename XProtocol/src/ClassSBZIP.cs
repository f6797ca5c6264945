/*
 * Writes a fixed-size packed BCD field from a tab-separated control string. Field 0 is the byte
 * size, field 1 an optional hex start offset, and field 4 the digit string. The ref overload
 * passes a running cursor in and out, so successive fields follow each other.
 */
using System;

namespace XProtocol
{
    class ClassSBZIP
    {
        private int _iAddress = 0;


        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] arrayOfString = sCtrl.Split('\t');
            byte iByte = Convert.ToByte(arrayOfString[0]);
            byte bStJmp = 0;
            try
            {
                bStJmp = Convert.ToByte(arrayOfString[1], 16);
                _iAddress = bStJmp;
            }
            catch
            {
                // Without a valid hex offset, the field starts at the current cursor.
                bStJmp = Convert.ToByte(_iAddress);
            }
            byte bInc = Convert.ToByte(arrayOfString[2]);
            byte bIncJmp = Convert.ToByte(arrayOfString[3]);
            string strBegin = arrayOfString[4];
            string strEnd = arrayOfString[5];
            //step 1: filled the string to even length
            if ((strBegin.Length % 2) == 1)
            {
                strBegin += "0";

            }
            byte iLen = (byte)(strBegin.Length / 2);
            // Extra digits beyond the field are dropped from the right: a size of 2 with "123456"
            // keeps only 0x12, 0x34.
            if (iLen > iByte) iLen = iByte;
            byte[] tmpbyte ;
            tmpbyte = new byte[iByte];
            for (int i = 0; i < iLen; i++)
            {
                // Each digit pair is one BCD byte ("12" gives 0x12), within the size in field 0;
                // the rest of the field stays 0.
                tmpbyte[i] = Convert.ToByte(strBegin.Substring(i * 2, 2), 16);
            }
            Array.ConstrainedCopy(tmpbyte, 0, ba, bStJmp, iByte);
            _iAddress += iByte;
        }
    }
}
