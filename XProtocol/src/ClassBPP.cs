/*
 * Adds column 4, shifted left by the bit position in column 2, to the byte at the hex offset in
 * column 1, or at the running address when that column fails to parse. The running address then
 * moves on by exactly one byte.
 */
using System;

namespace XProtocol
{
    class ClassBPP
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

            byte bLength, bStart;
            byte bSite;
            byte bFlag;
            byte bSiteNum;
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
            bSite = Convert.ToByte(s[2]);
            bFlag = Convert.ToByte(s[3]);
            bSiteNum = Convert.ToByte(s[4]);
            // Bits shifted past bit 7 are lost; e.g. position 3 and value 1 add 8 to the byte.
            bSiteNum <<= bSite;
            ba[bStart] = (byte)(ba[bStart] + bSiteNum);
            _iAddress++;
        }
    }
}
