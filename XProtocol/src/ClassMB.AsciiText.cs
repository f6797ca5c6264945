/*
 * Writes an ASCII field at the hex offset in column 1 or at the running address, then advances
 * that address by the length in column 0. A type in column 4 above zero picks a 1-based item from
 * the comma list in column 5, while type zero writes column 5 itself; text is cut or zero-padded
 * to the field length.
 */
using System;
using System.Text;

namespace XProtocol
{
    class ClassMB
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

            byte bLength, bStart, bStartB, bEndB, bType;
            string bStatus;
            string[] temary;
            string tem;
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
            bType = Convert.ToByte(s[4]);
            // A lone "0" stands for no value.
            if (s[5]=="0")
            {
                s[5]="";
            }
            bStatus = s[6];
            byte[] sba = new byte[bLength];		//set byte array
            if (bType > 0) //if number
            {
                if ((s[5] != "")&&(s[5]!="0"))
                {
                    // "NON" leaves the field as it was, yet its length is still skipped.
                    if (s[5] != "NON")
                    {
                        temary = s[5].Split(',');
                        // E.g. list "AB,CD" with type 2 gives "CD"; a type beyond the list throws.
                        tem = temary[bType - 1];
                        // The chosen option's ASCII bytes are cut or zero-padded to bLength.
                        byte[] temb = System.Text.Encoding.ASCII.GetBytes(tem);
                        Array.ConstrainedCopy(temb, 0, sba, 0, Math.Min(temb.Length, (int)bLength));
                        Array.ConstrainedCopy(sba, 0, ba, bStart, bLength);
                    }
                }
                else
                {
                    // With no list, status "all" in column 6 fills the field with 0xFF; any other
                    // status leaves it unchanged.
                    if (bStatus == "all")
                    {
                        for (byte temx = 0; temx < bLength; temx++)
                        {
                            ba[bStart + temx] = 255;
                        }
                    }
                }
            }
            else
            {
                // E.g. "AB" in a 4-byte field gives 41 42 00 00.
                byte[] temb = System.Text.Encoding.ASCII.GetBytes(s[5]);
                Array.ConstrainedCopy(temb, 0, sba, 0, Math.Min(temb.Length, (int)bLength));		//set byte array
                Array.ConstrainedCopy(sba, 0, ba, bStart, bLength);
            }
            _iAddress += bLength;
        }
    }
}
