/*
 * Writes one card-number field into a byte buffer from a tab-separated control string, either as
 * ASCII text or as packed BCD digits. Field 0 gives the encoding and the byte size, field 1 an
 * optional hex start offset, and field 4 the value. The ref overload passes a running cursor in
 * and out, so calls made one after another place their fields back to back.
 */
using System;
using System.Text;

namespace XProtocol
{
    public class ClassGcuCardNum
    {
        /// <summary>
        /// Cursor shared by both overloads: it is set from the caller, moved to the start offset,
        /// and then advanced past the written field.
        /// </summary>
        private int _iAddress = 0;


        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            int iNum = 0;
            int CodeRule = 0;//0:ASCII;1:BCD;
            string[] arrayOfString = sCtrl.Split('\t');
            byte iByte = Convert.ToByte(arrayOfString[0]);
            // Bit 0x80 selects BCD and the low six bits give the byte count; for example, 132
            // gives BCD over 4 bytes.
            CodeRule = iByte & 0x80;
            iNum = (byte)(iByte & 0x3F);
            iByte = (byte)iNum;
            byte bStJmp = 0;
            try
            {
                bStJmp = Convert.ToByte(arrayOfString[1], 16);
                _iAddress = bStJmp;
            }
            catch
            {
                // A missing or non-hex offset keeps the current cursor as the start.
                bStJmp = Convert.ToByte(_iAddress);
            }
            byte bInc = Convert.ToByte(arrayOfString[2]);
            byte bIncJmp = Convert.ToByte(arrayOfString[3]);
            string strBegin = arrayOfString[4];
            string strEnd = arrayOfString[5];

            int iMaxLen = (CodeRule == 0x00) ? iNum : iNum * 2;
            // Keeps the rightmost characters: with 4 ASCII bytes, "123456" becomes "3456", and
            // bytes after a shorter value stay 0.
            if (strBegin.Length > iMaxLen) strBegin = strBegin.Substring(strBegin.Length - iMaxLen, iMaxLen);
            byte[] tmpbyte = new byte[iNum];
            if (CodeRule == 0x00/*ASCII*/)
            {
                Encoding.ASCII.GetBytes(strBegin, 0, strBegin.Length, tmpbyte, 0);
                Array.ConstrainedCopy(tmpbyte, 0, ba, bStJmp, iNum);
                _iAddress += iNum;
            }
            else//BCD
            {
                //step 1: filled the string to even length
                if ((strBegin.Length % 2) == 1)
                {
                    // Pads on the right, so "123" is written as 0x12, 0x30.
                    strBegin += "0";
                    
                }
                iByte = (byte)(strBegin.Length / 2);
                if (iByte > iNum)
                {
                    iByte = (byte)iNum;
                }
                

                for (int i = 0; i < iByte; i++)
                {
                    tmpbyte[i] = Convert.ToByte(strBegin.Substring(i * 2, 2), 16);
                }
                Array.ConstrainedCopy(tmpbyte, 0, ba, bStJmp, iNum);
                _iAddress += iNum;
            }
        }
    }
}
