/*
 * Packs a hex-digit string from field 4 of a tab-separated control line into a block of field 0
 * bytes: a count of digits, then the digits two per byte. Each call advances the running address
 * by field 0, and a line whose field 1 is not hex uses that address, so the ref overload lets
 * consecutive lines fill consecutive blocks.
 */
using System;

namespace XProtocol
{
    class ClassGcuPassword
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
            byte iDataLen, iAddr, iRxTxType, iBytesLen;
            string s_bApassword,s_bCpassword;
            int b_add = 0;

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

            iBytesLen = Convert.ToByte(spLine[3]);
            
            s_bApassword = spLine[4];
            s_bCpassword = spLine[5];

            if (string.IsNullOrEmpty(s_bApassword))
            {
                ba[iAddr] = 0;
                _iAddress += iDataLen;
                return;
            }
            // An odd digit count is padded with '0', and b_add makes the length byte report the
            // real count: "123" becomes 0x12 0x30 with length 3.
            if (s_bApassword.Length % 2 == 1)
            {
                s_bApassword += "0";
                b_add = 1;
            }
            byte[] tmpbty = new byte[iDataLen - 1];
            byte iTL = (byte)(s_bApassword.Length / 2);
            // Digits beyond the block are cut off, leaving an even count, so b_add no longer
            // applies.
            if (iTL > iDataLen-1)
            {
                b_add = 0;
                iTL = (byte)(iDataLen - 1);
            }


            for (int ii=0; ii <iTL; ii++)
            {
                tmpbty[ii] = Convert.ToByte(s_bApassword.Substring(ii * 2, 2), 16);
            }

            ba[iAddr] = (byte)(iTL * 2 - b_add);

            Array.ConstrainedCopy(tmpbty, 0, ba, iAddr + 1, iDataLen - 1);
           
            
            _iAddress += iDataLen;
        }
    }
}
