/*
 * Builds 32-byte card records and 13-byte delete records from comma-separated strings.
 * GetBinary(string) lays out one record: the ASCII card number followed by a colon, a byte from
 * field 1, a flag byte from fields 2 to 4, and a 16-byte name; the list overload places these
 * records end to end. GetDelCardBinary does the same for delete records through getCardBin, which
 * also converts long card numbers through xNormalCard.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace XProtocol
{
    public class HP960CardDataBinary : ICardDataBin
    {

        #region ICardDataBin 成员
        private int _StdCardLen = 32;
        public int StdCardLen
        {
            get
            {
                return _StdCardLen;
            }
            // The setter ignores its value and keeps the length at 32.
            set
            {
                _StdCardLen = 32;
            }
        }

        public byte[] GetBinary(List<string> inDataList)
        {
            byte[] ba = new byte[_StdCardLen * inDataList.Count];
            int iIndex = 0;
            foreach (string strData in inDataList)
            {
                Array.ConstrainedCopy(GetBinary(strData), 0, ba, iIndex, _StdCardLen);
                iIndex += _StdCardLen;
            }
            return ba;
        }

        public byte[] SystemParam
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
            }
        }
        #endregion



        #region ICardDataBin 成员

        public byte[] GetBinary(string inData)
        {
            byte[] ba = new byte[_StdCardLen];
            string[] spData = inData.Split(new char[] { ',' });

            int iLen = 0;

            int iCardLen = spData[0].Length;

            // Bytes 0-13 start as 0xFF; the card number's ASCII is written over the start and a
            // colon (0x3A) directly after it, so "1234" fills bytes 0-3 with the digits and byte 4
            // with the colon.
            for (int i = 0; i < 14 ; i++)
            {
                ba[i] = 255;
            }
            iLen = spData[0].Length;
            System.Text.Encoding.ASCII.GetBytes(spData[0], 0, iLen, ba, 0);
            ba[iLen] = 0x3A;

            iLen = 14;
            ba[iLen] = Convert.ToByte(spData[1]);

            // Flag byte: fields 2, 3 and 4 equal to "1" set bits 0, 2 and 3, so "1,0,1" gives 9.
            iLen = 15;
            int b1 = 0; 
            if(spData[2]=="1") b1 = b1+1;
            if(spData[3]=="1") b1 = b1+4;
            if(spData[4]=="1") b1 = b1+8;
            ba[iLen] = (byte)b1;

            
            byte[] bytData = new byte[16];//存储Name
            for (int i = 0; i < 16; i++)
            {
                bytData[i] = (byte)' ';
                ba[16 + i] = (byte)' ';
            }
            // The name is encoded with the system default encoding and cut or space-padded to 16
            // bytes.
            bytData = System.Text.Encoding.Default.GetBytes(spData[5]);
            Array.ConstrainedCopy(bytData, 0, ba, 16, Math.Min(bytData.Length, 16));
            return ba;
        }

        public byte[] GetBinaryFP(string inData)
        {
            throw new NotSupportedException();
        }

        public byte[] GetBinaryFP(List<string> inDataList)
        {
            throw new NotSupportedException();
        }

        public byte[] GetDelCardBinary(List<string> inDataList)
        {
            int iDelCardLen = 13;
            byte[] baData = new byte[iDelCardLen * inDataList.Count];

            int address = 0;

            foreach(string str in inDataList)
            {
                string[] spLine = str.Split(new char[] {','});
                
                getCardBin(spLine[0], baData, iDelCardLen, address);

                address += iDelCardLen;
            }
            return baData;
        }

        void getCardBin(string sValue, byte[] inBinary, int indelCardlen, int address)
        {
            // An empty card number leaves its 13-byte slot as the zeros the caller's array started
            // with.
            if (string.IsNullOrEmpty(sValue)) return;
            // Longer numbers keep their last 13 characters.
            if (sValue.Length > indelCardlen)
            {
                sValue = sValue.Substring(sValue.Length - indelCardlen, indelCardlen);
            }
            byte[] baData = new byte[indelCardlen];
            System.Text.Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, baData, 0);

            // Numbers of 12 or 13 characters are replaced by xNormalCard's bCardID7 bytes,
            // zero-padded or cut to 13; shorter numbers stay ASCII.
            if (sValue.Length > 11)
            {
                xNormalCard xNC = new xNormalCard();
                xNC.CardID = sValue;
                if (xNC.bCardID7.Length > indelCardlen)
                {
                    Array.Copy(xNC.bCardID7, 0, baData, 0, indelCardlen);
                }
                else
                {
                    for (int i = 0; i < indelCardlen; i++)
                    {
                        baData[i] = 0;
                    }
                    Array.Copy(xNC.bCardID7, 0, baData, 0, xNC.bCardID7.Length);
                }
            }
            Array.ConstrainedCopy(baData, 0, inBinary, address, indelCardlen);
        }


        #endregion
    }
}
