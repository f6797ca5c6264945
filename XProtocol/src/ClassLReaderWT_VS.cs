/*
 * Writes field 4 of a tab-separated line as ASCII text into a parameter-table row,
 * length-prefixed: byte 7 holds the character count and the text follows.
 */
using System;
using System.Text;

namespace XProtocol
{
    class ClassLReaderWT_VS : IClassLReaderWT
    {
        public void MakeValue(byte[,] lpdata, string sCtrl)
        {
            string[] spLine;
            string iItem;
            int iRow,iIndex;
            

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iItem = spLine[4];
            iRow = Convert.ToInt16(spLine[7]);
            iIndex = Convert.ToInt16(spLine[1]);

            byte[] bVersion = new byte[255];
            
            int bVSLen = iItem.Length;
            bVersion[0] = (byte)bVSLen;
            // The stored length counts the prefix byte too: "1.2" gives 3 characters and a length
            // of 4.
            ++bVSLen;
            System.Text.Encoding.ASCII.GetBytes(iItem, 0, iItem.Length, bVersion, 1);

            lpdata[iRow, 4] = (byte)iIndex;

            lpdata[iRow, 5] = (byte)(bVSLen & 0xFF);
            lpdata[iRow, 6] = (byte)(bVSLen >> 8);
            for (int i = 0; i < bVSLen; i++)
            {
                lpdata[iRow, 7 + i] = bVersion[i];
            }
        }
    }
}
