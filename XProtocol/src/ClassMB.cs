/*
 * Writes one byte from field 4 of a tab-separated control line into the buffer, or 0 when that
 * field is empty. The offset is the hex field 1, or the running address if that field fails to
 * parse. The running address then moves on by one, and the ref overload carries it between calls.
 */
using System;

namespace XProtocol
{
    class ClassMB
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
                // Field 1 is hex: "1A" puts this byte at offset 26, and the next line without an
                // address lands at 27.
                iSp = Convert.ToByte(ctrlValue[1], 16);
                this._iAddress = iSp;
            }
            catch
            {
                iSp = Convert.ToByte(this._iAddress);
            }

            iLen = Convert.ToByte(ctrlValue[2]);
            iMax = Convert.ToByte(ctrlValue[3]);
            if (string.IsNullOrEmpty(ctrlValue[4]))
                ba[iSp] = 0;
            else
                ba[iSp] = Convert.ToByte(ctrlValue[4]);

            //准备循环取值
            this._iAddress++;
        }
    }
}
