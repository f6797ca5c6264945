/*
 * Writes a fixed-width ASCII text field from a tab-separated control string. Field 0 is the width,
 * field 1 an optional hex start offset, field 4 the value, and field 5 a replacement used when the
 * value is longer than the width. The ref overload carries a running cursor between calls.
 */
using System;
using System.Text;

namespace XProtocol
{
    class ClassSB
    {
        private int _iAddress = 0;


        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] arrayOfString = sCtrl.Split('\t');
            byte iByte = Convert.ToByte(arrayOfString[0]);

            byte bStJmp = 0;
            try
            {
                bStJmp = Convert.ToByte(arrayOfString[1], 16);
                _iAddress = bStJmp;
            }
            catch
            {
                bStJmp = Convert.ToByte(_iAddress);
            }
            byte bInc = Convert.ToByte(arrayOfString[2]);
            byte bIncJmp = Convert.ToByte(arrayOfString[3]);
            string strBegin = arrayOfString[4];
            string strEnd = arrayOfString[5];

            if (strBegin.Length > iByte)
            {
                strBegin = strEnd;
            }
            for (int i = 0; i < iByte; i++)
            {
                // Pre-fills the field with 0xFF, so bytes past the text stay 0xFF; width 6 with
                // "AB" gives 'A', 'B', then four 0xFF.
                ba[bStJmp + i] = 0xFF;
            }
            Encoding.ASCII.GetBytes(strBegin, 0, strBegin.Length, ba, bStJmp);
            // Advances by the field width.
            _iAddress += iByte;
        }
    }
}
