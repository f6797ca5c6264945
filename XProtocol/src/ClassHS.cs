/*
 * Writes a hex-digit string into consecutive bytes of a buffer from the hex address in field 1 of
 * a tab-separated control line, two digits per byte.
 */
using System;

namespace XProtocol
{
    class ClassHS
    {
        
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] spLine;
            byte iDataLen, iAddr, iRxTxType, iRepType;
            string sValueA, sValueC;
            int iFLen;
            spLine = sCtrl.Split(new char[] { '\t' });

            iDataLen = Convert.ToByte(spLine[0]);
            iAddr = Convert.ToByte(spLine[1], 16);
            iRxTxType = Convert.ToByte(spLine[2]);
            iRepType = Convert.ToByte(spLine[3]);
            sValueA = spLine[4];
            sValueC = spLine[5];

            iFLen = sValueA.Length % 2;

            // An odd-length field 4 is replaced by field 5; any odd trailing digit is dropped by
            // the division below.
            if (iFLen != 0)
            {
                sValueA = sValueC;
            }

            iFLen = sValueA.Length / 2;
            for (int i = 0; i < iFLen; i++)
            {
                ba[iAddr + i] = Convert.ToByte(sValueA.Substring(i*2,2), 16);
            }
        }
    }
}
