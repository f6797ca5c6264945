/*
 * Builds binary card records from comma-separated card lines, where field 1 is the card number and
 * field 3 the name. GetBinary makes standard records whose size depends on the name flag in system
 * parameter 19. GetBinaryFP makes 807-byte records that add two hex-encoded templates from fields
 * 9 and 10. GetDelCardBinary makes 16-byte records holding only the number, for deletion. Each
 * list overload concatenates the per-card records in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace XProtocol
{
    public class HP860CardDataBinary : ICardDataBin
    {
        private int _StdCardLen = 0;
        public int StdCardLen
        {
            get
            {
                // Name flag at parameter 19 times 16 plus 18 bytes for the number and flags, e.g.
                // 1 gives 34 and 0 gives 18. The getter also stores this value; GetBinary reads it
                // when it has not been read or set.
                _StdCardLen = _systemParam[19] * 16 + 2 + 16;
                return _StdCardLen;
            }
            set { _StdCardLen = value; }
        }

        private byte[] _systemParam;

        public byte[] SystemParam
        {
            get { return _systemParam; }
            set { _systemParam = value; }
        }

        #region ICardDataBin 成员

        public byte[] GetBinary(List<string> inDataList)
        {
            // Uses the stored length, reading StdCardLen first when it has not been read or set.
            if (_StdCardLen == 0) _StdCardLen = StdCardLen;
            // Records are laid end to end; three lines with a record length of 34 give 102 bytes.
            byte[] val = new byte[_StdCardLen * inDataList.Count];
            int nStart = 0;
            foreach (string line in inDataList)
            {
                Array.ConstrainedCopy(GetBinary(line), 0, val, nStart, _StdCardLen);
                nStart += _StdCardLen;
            }
            return val;
        }
        /// <summary>
        /// 获取指定列表的二进制编码。包括SVIP卡和标准卡
        /// </summary>
        /// <param name="inDataList"></param>
        /// <returns></returns>
        public byte[] GetBinaryFP(List<string> inDataList)
        {
            // Each record is the 35-byte header plus two 386-byte templates, 807 bytes as built
            // per card, whether the name is on or off.
            int cardLen = 35 + 2 * 193 * 2;
            byte[] val = new byte[cardLen * inDataList.Count];
            int nStart = 0;
            foreach (string line in inDataList)
            {
                Array.ConstrainedCopy(GetBinaryFP(line), 0, val, nStart, cardLen);
                nStart += cardLen;
            }
            return val;
        }
        /// <summary>
        /// 获取指定卡的二进制编码。包括SVIP卡和标准卡
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public byte[] GetBinaryFP(string inData)
        {
            byte[] val = new byte[807];
            string[] arrayOfString = inData.Split(',');
            int length = 0;
            // Byte 0 is set to 1 and bytes 17 and 18 to 0 and 1, so the number occupies bytes 1 to
            // 16.
            val[0] = 1;
            if (arrayOfString[1].Length < 16)
                length = arrayOfString[1].Length;
            else
                length = 16;
            Encoding.ASCII.GetBytes(arrayOfString[1], 0, length, val, 1);
            // Numbers longer than 11 characters are replaced by the bCardID7 bytes that
            // xNormalCard gives for that number, after bytes 1 to 16 are cleared.
            if (arrayOfString[1].Length > 11)
            {
                for (int i = 1; i < 17; i++)
                    val[i] = 0;
                xNormalCard localCard = new xNormalCard();
                localCard.CardID = arrayOfString[1];
                if (localCard.bCardID7.Length > length)
                    Array.Copy(localCard.bCardID7, 0, val, 1, length);
                else
                {
                    for (int i = 1; i < length; i++)
                        val[i] = 0;
                    Array.Copy(localCard.bCardID7, 0, val, 1, localCard.bCardID7.Length);
                }
            }
            val[17] = 0;
            val[18] = 1;
            if (_systemParam[19] == 1)
            {
                if (arrayOfString[3].Length < 16)
                    length = arrayOfString[3].Length;
                else
                    length = 16;
                byte[] arrayOfByte1 = new byte[length];
                // The name area is filled with spaces first, so a short name is space-padded; the
                // name is encoded with the default code page and cut to 16 bytes.
                for (int i = 19; i < 35; i++)
                    val[i] = 32;
                arrayOfByte1 = Encoding.Default.GetBytes(arrayOfString[3]);
                Array.ConstrainedCopy(arrayOfByte1, 0, val, 19, Math.Min(arrayOfByte1.Length, 16));
            }
            // Fields 9 and 10 must each hold at least 772 hex digits; their first 386 bytes go at
            // offsets 35 and 421, ending at byte 807.
            Array.ConstrainedCopy(HexStrToBytes(arrayOfString[9]), 0, val, 35, 193 * 2);
            Array.ConstrainedCopy(HexStrToBytes(arrayOfString[10]), 0, val, 421, 193 * 2);
            return val;
        }

        /// <summary>
        /// Converts each pair of hex digits to one byte; an odd trailing digit is dropped, so "ABC"
        /// gives the single byte 0xAB.
        /// </summary>
        private byte[] HexStrToBytes(string hexString)
        {
            byte[] b1;
            b1 = new byte[hexString.Length / 2];
            for (int i = 0; i < b1.Length; i++)
                b1[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16); ;
            return b1;
        }

        /// <summary>
        /// 获取指定卡的二进制编码。包括SVIP卡和标准卡
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public byte[] GetBinary(string inData)
        {
            // Sized from the stored _StdCardLen, so StdCardLen must be read or set before this
            // overload is called directly.
            byte[] val = new byte[_StdCardLen];
            string[] arrayOfString = inData.Split(',');
            int len = 0;
            if (arrayOfString[1].Length >= 16)
                len = 16;
            else
                len = arrayOfString[1].Length;
            Encoding.ASCII.GetBytes(arrayOfString[1], 0, len, val, 0);
            // For numbers longer than 11 characters, the ASCII text is overwritten by the bCardID7
            // bytes of xNormalCard, at most len of them.
            if (arrayOfString[1].Length > 11)
            {
                xNormalCard originalCard = new xNormalCard();
                originalCard.CardID = arrayOfString[1];
                if (originalCard.bCardID7.Length > len)
                    Array.Copy(originalCard.bCardID7, 0, val, 0, len);
                else
                {
                    // Clears the first len bytes before bCardID7 is copied, so no ASCII digits
                    // remain within that span.
                    for (int i = 0; i < len; i++)
                        val[i] = 0;
                    Array.Copy(originalCard.bCardID7, 0, val, 0, originalCard.bCardID7.Length);
                }
            }

            // The name is written when the parameter array has 12 bytes or fewer, in which case
            // index 19 is not read, or when parameter 19 is 1; it fills bytes 18 to 33.
            if (_systemParam.Length <= 12 || _systemParam[19] == 1)
            {
                if (arrayOfString[3].Length >= 16)
                    len = 16;
                else
                    len = arrayOfString[3].Length;
                byte[] arrayOfByte = new byte[len];
                for (int i = 18; i < 34; i++)
                    val[i] = 32;
                arrayOfByte = Encoding.Default.GetBytes(arrayOfString[3]);
                Array.ConstrainedCopy(arrayOfByte, 0, val, 18, Math.Min(arrayOfByte.Length, 16));
            }
            return val;
        } 
        /// <summary>
        /// 获取要删除卡的二进制编码。
        /// </summary>
        /// <param name="inDataList"></param>
        /// <returns></returns>
        public byte[] GetDelCardBinary(List<string> inDataList)
        {
            // Each deleted card takes 16 bytes holding only its number, taken from field 1 of its
            // line.
            int delCardlen = 16;
            byte[] buff = new byte[delCardlen * inDataList.Count];
            int nStart = 0;
            foreach (string line in inDataList)
            {
                string[] keyValue = line.Split(',');
                getCardBin(keyValue[1], buff, delCardlen,  nStart);
                nStart += delCardlen;
            }
            return buff;
        }
        
        private void getCardBin(string sValue, byte[] inBinary, int indelCardlen, int address)
        {
            // An empty number leaves its 16-byte slot all zero.
            if (string.IsNullOrEmpty(sValue)) return;
            // Keeps the rightmost characters, so a 20-character number keeps its last 16.
            if (sValue.Length > indelCardlen) sValue = sValue.Substring(sValue.Length - indelCardlen, indelCardlen);

            byte[] bytes = new byte[indelCardlen];
            Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, bytes, 0);
            // Numbers of 12 or more characters use the bCardID7 bytes of xNormalCard instead, with
            // the rest of the slot zeroed.
            if (sValue.Length > 11)
            {
                xNormalCard originalCard = new xNormalCard();
                originalCard.CardID = sValue;
                if (originalCard.bCardID7.Length > indelCardlen)
                    Array.Copy(originalCard.bCardID7, 0, bytes, 0, indelCardlen);
                else
                {
                    for (int i = 0; i < indelCardlen; i++)
                        bytes[i] = 0;
                    Array.Copy(originalCard.bCardID7, 0, bytes, 0, originalCard.bCardID7.Length);
                }

            }
            Array.ConstrainedCopy(bytes, 0, inBinary, address, indelCardlen);
        }

        #endregion
    }
}
