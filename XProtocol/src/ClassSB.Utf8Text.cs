using System;
using System.Text;

namespace XProtocol
{
    /// <summary>
    /// Writes a text field, or, when the type column is nonzero, picks the type-th entry of a comma
    /// list as a decimal byte.
    /// </summary>
    class ClassSB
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
            string sBitStatus;
            string tem;
            string[] temary;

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
            bStartB = Convert.ToByte(s[2]); //bit start
            bEndB = Convert.ToByte(s[3]);   //bit stop
            bType = Convert.ToByte(s[4]);   //type

            // A value of "0" means an empty field.
            if (s[5]=="0")  //轉成空白
            {
                s[5]="";
            }
            sBitStatus = s[6];
            byte[] sba = new byte[bLength];		//set byte array
            if (bType > 0) //if number
            {
                temary = s[5].Split(',');
                tem = temary[bType - 1];
                // This clears the field with the zeroed sba, then writes the picked byte.
                Array.ConstrainedCopy(sba, 0, ba, bStart, bLength);
                ba[bStart] = Convert.ToByte(tem);
            }
            else
            {
                // UTF-8 bytes are cut to bLength; shorter text is padded with zeros.
                byte[] sbt = System.Text.Encoding.UTF8.GetBytes(s[5]);
                Array.Copy(sbt, 0, sba, 0, Math.Min(sbt.Length, (int)bLength));		//set byte array
                Array.ConstrainedCopy(sba, 0, ba, bStart, bLength);
            }

            _iAddress += bLength;
        }
    }
}
