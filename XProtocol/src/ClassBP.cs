/*
 * Adds a shifted value into one byte of a buffer, driven by a tab-separated control line. The ref
 * overload seeds and returns the address used when field 1 is not valid hex.
 */
using System;

namespace XProtocol
{
    class ClassBP
    {
        int _iAddress = 0;

        public void MakeValue(byte[] ba, string sCtrl, ref int iAddress)
        {
            _iAddress = iAddress;
            MakeValue(ba, sCtrl);
            iAddress = _iAddress;
        }


        public void MakeValue(byte[] ba, string sCtrl)
        {
            string[] spLine;
            byte iDataLen, iAddr, iRxTxType, iRepType;
            short iCHValue;

            spLine = sCtrl.Split(new char[] { '\t' });
            
            iDataLen = Convert.ToByte(spLine[0]);
            try
            {
                iAddr = Convert.ToByte(spLine[1], 16);
                _iAddress = iAddr;
            }
            catch
            {
                iAddr = Convert.ToByte(_iAddress);
            }
            iRxTxType = Convert.ToByte(spLine[2]);
            iRepType = Convert.ToByte(spLine[3]);
            iCHValue = Convert.ToByte(spLine[4]);

            // Adding rather than storing lets several lines set bits of one byte: value 1 with
            // field 2 = 3 adds 8.
            iCHValue <<= iRxTxType;
            ba[iAddr] = (byte)(ba[iAddr] + iCHValue);
            
        }
    }
}
