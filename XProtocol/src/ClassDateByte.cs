/*
 * Encodes one tab-separated control line into two bytes of the parameter buffer. Field 4 holds a
 * date given as yyyyMMdd. The date is packed as a 7-bit year counted from 2000, a 4-bit month and
 * a 5-bit day, and written high byte first; an empty date writes 0xFF 0xFF instead. The write
 * offset is the hex field 1, or the running address when that field fails to parse. The running
 * address then moves on by two, and the ref overload carries it in and out.
 */
using System;

namespace XProtocol
{
    class ClassDateByte
    {
        int _iAddress = 0;

        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            this._iAddress = iAddress;
            this.MakeValue(ba, sCtrl);
            iAddress = this._iAddress;
        }

        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] ctrlValue = sCtrl.Split('\t');
            byte iSeq, iLen, iMax, iSp;
            iSeq = Convert.ToByte(ctrlValue[0]);
            iSp = 0;
            try
            {
                iSp = Convert.ToByte(ctrlValue[1], 16);
                this._iAddress = iSp;
            }
            catch
            {
                // Any failure to parse the address field falls back to the running address. That
                // address must stay within 0-255, or this conversion throws.
                iSp = Convert.ToByte(this._iAddress);
            }

            iLen = Convert.ToByte(ctrlValue[2]);
            iMax = Convert.ToByte(ctrlValue[3]);


            string sYear, sDay;

            sYear = ctrlValue[4];
            sDay = ctrlValue[5];
            if (string.IsNullOrEmpty(sYear))
            {
                ba[iSp] = 0XFF;
                ba[iSp + 1] = 0XFF;
            }
            else
            {
                // Example "20240315": year 24, month 3, day 15 gives 15 + (3 << 5) + (24 << 9) =
                // 12399 = 0x306F, stored as 0x30 then 0x6F. The masks silently drop out-of-range
                // parts, so year 2128 wraps to 0.
                int iYear = Convert.ToInt32(sYear.Substring(0, 4)) - 2000;
                iYear = iYear & 0X7F;

                int iMonth = Convert.ToInt32(sYear.Substring(4, 2));
                iMonth = iMonth & 0X0F;
                int iDay = Convert.ToInt32(sYear.Substring(6, 2));
                iDay = iDay & 0X1f;
                int iValue = (iDay + (iMonth << 5) + (iYear << 9));
                ba[iSp] = (byte)(iValue>>8);
                ba[iSp+1] = (byte)(iValue&0xFF);
            }

            _iAddress += 2;
        }

    }
}
