/*
 * Fills a parameter-table row from a tab-separated control line with space-separated byte values
 * from field 5, followed by field 4 as a little-endian number whose width comes from the bit count
 * in field 3. Bytes 5-6 hold the total length of both parts.
 */
using System;

namespace XProtocol
{
    class ClassLReaderWT_PDB : IClassLReaderWT
    {
        public void  MakeValue(byte[,] lpdata, string sCtrl)
        {
            string[] spLine;
            string iItem,sValue;
            int  iIndex, iBitLen, iValueLen, iControlByte;
            string[] sRecord;
            int iRow, iNode; 

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iItem = spLine[4];
            iNode = Convert.ToInt16(spLine[4]);
            sValue = spLine[5];
            sRecord = sValue.Split(new Char[]{' '});
            iRow = Convert.ToInt16(spLine[7]);
           
            iIndex = Convert.ToInt16(spLine[1]);
            iBitLen = Convert.ToInt16(spLine[3]);
            // Bit count rounded up to bytes: 16 bits gives 2, 9 gives 2.
            iControlByte = iBitLen / 8;
            if (iBitLen % 8 > 0) iControlByte++;
            iValueLen = sRecord.Length + iControlByte;

            lpdata[iRow, 4] = (byte)iIndex;
            lpdata[iRow, 5] = (byte)(iValueLen & 0xFF);
            lpdata[iRow, 6] = (byte)(iValueLen >> 8);
            
            for (int i = 0; i < sRecord.Length;i++ )
            {
                lpdata[iRow, 7 + i] = Convert.ToByte(sRecord[i]);
            }

            for (int i = 0; i < iControlByte; i++)
            {
                iNode >>= (i * 8);
                lpdata[iRow, 7 + sRecord.Length + i] = (byte)(iNode & 0xFF);
            }
            
            
        }
    }
}
