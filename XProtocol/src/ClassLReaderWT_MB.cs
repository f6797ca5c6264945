/*
 * Writes a one-byte value into a parameter-table row chosen by field 7 of a tab-separated line:
 * field 1 at byte 4, length 1 at bytes 5-6, field 4 at byte 7.
 */
using System;

namespace XProtocol
{
    class ClassLReaderWT_MB : IClassLReaderWT
    {
        public void MakeValue(byte[,] lpdata, string sCtrl)
        {
            string[] spLine;
            string iItem;
            int iRow, iIndex;

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iItem = spLine[4];
            iRow = Convert.ToInt16(spLine[7]);
            iIndex = Convert.ToInt16(spLine[1]);

            lpdata[iRow, 4] = (byte)iIndex;
            lpdata[iRow, 5] = (byte)(1 & 0xFF);
            lpdata[iRow, 6] = (byte)(1 >> 8);
            lpdata[iRow, 7] = Convert.ToByte(iItem);
        }
    }
}
