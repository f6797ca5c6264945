/*
 * Only repositions the running address. A hex offset in column 1 becomes the new address,
 * otherwise the address is left unchanged; nothing is written or advanced, so the next field
 * without an offset starts there.
 */
using System;

namespace XProtocol
{
    class ClassSBZIP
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

            bLength = Convert.ToByte(s[0]);
            bStart = 0;
            try
            {
                bStart = Convert.ToByte(s[1], 16);
                _iAddress = bStart;
            }
            catch
            {
                bStart = Convert.ToByte(_iAddress);
            }
        }
    }

}
