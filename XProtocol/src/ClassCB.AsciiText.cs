/*
 * Writes ASCII text at the decimal offset in column 1 and neither uses nor moves the running
 * address. Longer text is cut to the length in column 0, and shorter text leaves the rest of the
 * field as it was.
 */
using System;
using System.Text;

namespace XProtocol
{
    class ClassCB
    {
        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] s = sCtrl.Split('\t');

            byte bLength, bStart;
            string tem;
            string[] temary;

            bLength = Convert.ToByte(s[0]);
            bStart = Convert.ToByte(s[1]);
            byte[] sba = new byte[bLength];
            // A comma after the first character selects option mode, where column 6 is a 0-based
            // index; e.g. "A,B,C" with 1 gives "B".
            if (s[5].IndexOf(',') > 0) //if -> option mode
            {
                temary = s[5].Split(',');
                tem = temary[Convert.ToByte(s[6])];
                sba = System.Text.Encoding.ASCII.GetBytes(tem);
            }
            else //if -> input mode
            {
                sba = System.Text.Encoding.ASCII.GetBytes(s[5]);		//set byte array
            }
            Array.ConstrainedCopy(sba, 0, ba, bStart, Math.Min(sba.Length, (int)bLength));
        }
    }
}
