/*
 * Encodes field 4 of a tab-separated control line into a block of field 0 bytes led by a type
 * byte: 0 for empty or zero, 1 for a number from 1 to 64 stored as one byte, 2 for text. Each call
 * moves the running address on by field 0, so the ref overload lets blocks follow one another.
 */
using System;
using System.Text;


namespace XProtocol
{
    class ClassGucMessage
    {
        int _iAddress = 0;

        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }


        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] spLine;
            byte iDataLen, iAddr, iRxTxType, iRepType;
            string sValueA, sValueC;
            int iTemp;

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iDataLen = Convert.ToByte(spLine[0]);
            try
            {
                iAddr = Convert.ToByte(spLine[1], 16);
                _iAddress = iAddr;
            }
            catch
            {
                iAddr = Convert.ToByte(_iAddress);
            }
            iRxTxType = Convert.ToByte(spLine[2]);
            iRepType = Convert.ToByte(spLine[3]);
            sValueA = spLine[4];
            sValueC = spLine[5];

            if (string.IsNullOrEmpty(sValueA))
            {
                ba[iAddr] = 0;
                _iAddress += iDataLen;
                return;
            }
            // Text is cut to the field 0 minus one payload bytes after the type byte.
            if (sValueA.Length > iDataLen-1)
            {
                sValueA = sValueA.Substring(0, iDataLen-1);
            }
            byte[] bty = new byte[iDataLen - 1];
            iTemp = 0;
            try
            {
                iTemp = Convert.ToInt16(sValueA);
                if (iTemp == 0)
                {
                    ba[iAddr] = 0;
                }
                else if (iTemp >= 1 && iTemp <= 64)
                {
                    ba[iAddr] = 1;
                    bty[0] = Convert.ToByte(sValueA);
                }
                else
                {
                    // Other numbers, such as 100 or -5, are stored as their ASCII digits.
                    System.Text.Encoding.ASCII.GetBytes(sValueA, 0, sValueA.Length, bty, 0);
                    ba[iAddr] = 2;
                }
            }
            catch
            {
                // A value that is not a 16-bit number, such as "ABC" or "40000", lands here and is
                // stored as text in the system default encoding.
                bty = System.Text.Encoding.Default.GetBytes(sValueA);
                ba[iAddr] = 2;
            }
            // Copies bty, up to the iDataLen-1 bytes that follow the type byte.
            Array.ConstrainedCopy(bty, 0, ba, iAddr + 1, Math.Min(bty.Length, iDataLen - 1));
            
            _iAddress += iDataLen;
        }
    }
}
