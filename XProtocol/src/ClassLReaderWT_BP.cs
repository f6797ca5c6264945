/*
 * Fills one row of a shared 2D parameter table from a tab-separated control line: the row comes
 * from field 7, byte 4 holds field 1, bytes 5-6 a 16-bit length of 1 low byte first, and byte 7
 * collects bits.
 */
using System;

namespace XProtocol
{
    class ClassLReaderWT_BP:IClassLReaderWT
    {
        public void MakeValue(byte[,] lpdata, string sCtrl)
        {
            string[] spLine;
            int iRow,iIndex,iFrame;
            byte byAnt, byLine, bySFN,bySubFn,byBitValue;
            spLine = sCtrl.Split(new char[] { '\t' });
            iRow = Convert.ToInt16(spLine[7]);
            iIndex = Convert.ToInt16(spLine[1]);

            
            byAnt = Convert.ToByte(spLine[0]);
            byLine = Convert.ToByte(spLine[1]);
            bySFN = Convert.ToByte(spLine[2]);
            bySubFn = Convert.ToByte(spLine[3]);
            byBitValue = Convert.ToByte(spLine[4]);
            byBitValue <<= bySFN;
            
            iFrame = 1;
            lpdata[iRow, 4] = (byte)iIndex;
            lpdata[iRow, 5] = (byte)(iFrame & 0xFF);
            lpdata[iRow, 6] = (byte)(iFrame >> 8);
            
            // Adding lets several lines set separate bits of the same row: value 1 with field 2 =
            // 5 adds 32.
            lpdata[iRow, 7+0] = (byte)(lpdata[iRow, 7+0] + (byte)byBitValue);

        }
    }
}
