/*
 * Writes field 4 of a tab-separated control line as little-endian bytes at the hex address in
 * field 1, using as many bytes as field 3 needs when read as a bit count.
 */
using System;

namespace XProtocol
{
    class ClassCB
    {
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] spLine;
            byte iDataLen, iAddr, iRxTxType, iRepType, iChYLen;
            short iCHValue;

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iDataLen = Convert.ToByte(spLine[0]);
            iAddr = Convert.ToByte(spLine[1],16);
            iRxTxType = Convert.ToByte(spLine[2]);
            iRepType = Convert.ToByte(spLine[3]);
            iCHValue = Convert.ToInt16(spLine[4]);

            // Rounds the bit count up to whole bytes: 12 bits gives 2.
            iChYLen = (byte)(iRepType / 8);
            if (iRepType % 8 != 0) iChYLen++;

            for (int i = 0; i < iChYLen; i++)
            {
                iCHValue >>= (i * 8);
                ba[iAddr+i] = (byte)(iCHValue & 0xFF);
            }
        }
    }
}
