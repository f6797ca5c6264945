/*
 * Leaves a gap in the buffer: starting at the hex offset in column 1, or at the running address,
 * it adds the column-0 length to that address. No byte of the buffer is changed.
 */
using System;

namespace XProtocol
{
    class ClassGucMessage
    {
        int _iAddress = 0;
        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            this.MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] s = sCtrl.Split('\t');

            byte bLength, bStart, bStartB, bEndB;
                bLength = Convert.ToByte(s[0]);	//byte length
            bStart = 0;			//offset
            try
            {
                bStart = Convert.ToByte(s[1], 16);
                _iAddress = bStart;
            }
            catch
            {
                bStart = Convert.ToByte(_iAddress);
            }
            // Both bit columns must be present and decimal, otherwise Convert throws.
            bStartB = Convert.ToByte(s[2]); //bit start
            bEndB = Convert.ToByte(s[3]);   //bit stop

            _iAddress += bLength;
        }
    }
}
