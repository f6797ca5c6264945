/*
 * Writes fixed ASCII text at the hex offset in column 1 or the running address, zero-padded to the
 * length in column 0, then advances the address by that length.
 */
using System;
using System.Text;

namespace XProtocol
{
    class ClassSBFix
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
            string tem,nor;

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
            bStartB = Convert.ToByte(s[2]);
            bEndB = Convert.ToByte(s[3]);
            tem= s[4];
            nor=s[5];

            // Text in column 4 longer than the field is replaced by column 5, which must fit or
            // GetBytes throws for lack of room. Non-ASCII characters become '?'.
            if (tem.Length>bLength)
            {
                tem=nor;
            }
            byte[] sba = new byte[bLength];		//set byte array
            System.Text.Encoding.ASCII.GetBytes(tem, 0, tem.Length, sba, 0);
            Array.ConstrainedCopy(sba, 0, ba, bStart, bLength);
            _iAddress += bLength;
        }
    }
}
