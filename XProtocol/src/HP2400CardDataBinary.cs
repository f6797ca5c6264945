/*
 * Turns comma-separated card records into fixed-width binary records whose layout is set by the
 * SystemParam byte array. Indexes 2 to 8 of SystemParam give the width of each field.
 * GetBinary(string) walks the fields in order, and each private get*Bin helper writes one field
 * into the shared output buffer at the current offset, which then advances by that field's width.
 * The list overloads join the per-record buffers back to back, and GetDelCardBinary packs only
 * card numbers. SystemParam must be set, with at least nine entries, before any of these is
 * called; a zero width skips its field and leaves zeros.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace XProtocol
{
    public class HP2400CardDataBinary
    {
        /// <summary>
        /// The getter and both GetBinary overloads recompute this field from SystemParam, so a
        /// value stored through the setter is replaced on the next read or encode.
        /// </summary>
        private int _StdCardLen = 0;
        public int StdCardLen
        {
            get {
                // Example: with SystemParam[2..8] = 0x8A, 4, 5, 1, 1, 1, 2 the length is 1 + 10 +
                // 4 + 5 + 4 + 1 + 1 + 2 = 28.
                _StdCardLen = 0;
                _StdCardLen++;
                // One type byte plus the width of each field from the system parameters: card
                // number (low 6 bits of index 2), password, message, two dates (index 5 times 4),
                // then indexes 6, 7 and 8.
                _StdCardLen += SystemParam[2] & 0x3F;
                _StdCardLen += SystemParam[3];
                _StdCardLen += SystemParam[4];
                _StdCardLen += SystemParam[5] * 4;
                _StdCardLen += SystemParam[6];
                _StdCardLen += SystemParam[7];
                _StdCardLen += SystemParam[8];
                return _StdCardLen;
            }
            set { _StdCardLen = value; }
        }

        /// <summary>
        /// Holds the layout bytes; only indexes 2 to 8 are read here.
        /// </summary>
        private byte[] _systemParam;

        public byte[] SystemParam
        {
            get { return _systemParam; }
            set { _systemParam = value; }
        }

        /// <summary>
        /// Writes a card number into a slot of (systemByte &amp; 0x3F) bytes at address. A zero
        /// parameter byte or an empty value returns without writing, so the slot keeps whatever the
        /// caller's buffer held.
        /// </summary>
        private void getCardBin(string sValue, byte[] inBinary, int systemByte, int address)
        {
            int CodeRule;
            byte cardNoByte;
            if (systemByte == 0x00)
                return;
            if (string.IsNullOrEmpty(sValue))
                return;
            
            // Bit 7 picks BCD over ASCII; the low 6 bits give the width in bytes.
            CodeRule = systemByte & 0x80;
            cardNoByte = (byte)(systemByte & 0x3F);
            string oldStr = sValue;
            // ASCII stores one character per byte and BCD two digits per byte; a number that is
            // too long keeps its rightmost characters, so with BCD width 5 only the last 10 digits
            // remain.
            int maxLen = (CodeRule == 0x00) ? cardNoByte : cardNoByte * 2;
            if (sValue.Length > maxLen) sValue = sValue.Substring(sValue.Length - maxLen, maxLen);
            byte[] bytes = new byte[cardNoByte];
            if (CodeRule == 0x00/*ASCII*/)
            {
                Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, bytes, 0);
                // The test uses the untruncated string, so for numbers over 11 characters the
                // ASCII text is replaced by xNormalCard's bCardID7 after CardID is assigned. That
                // array is cut to the slot width, or copied in whole with zeros after it.
                if (oldStr.Length > 11)
                {
                    xNormalCard originalCard = new xNormalCard();
                    originalCard.CardID = oldStr;
                    if (bytes.Length >= originalCard.bCardID7.Length)
                    {
                        Array.Copy(originalCard.bCardID7, bytes, originalCard.bCardID7.Length);
                        for (int i = originalCard.bCardID7.Length; i < bytes.Length; i++)
                            bytes[i] = 0;
                    }
                    else
                        Array.Copy(originalCard.bCardID7, bytes, bytes.Length);

                }
                Array.ConstrainedCopy(bytes, 0, inBinary, address, cardNoByte);
            }
            else//BCD
            {
                if ((sValue.Length % 2) == 1)
                {
                    sValue += "0";

                }
                byte len = (byte)(sValue.Length / 2);

                if (len > cardNoByte)
                {
                    len = cardNoByte;
                }

                for (int i = 0; i < len; i++)
                {
                    // Each digit pair is stored as one BCD byte, so "12" becomes 0x12. A
                    // trailing 0 is added to an odd length.
                    bytes[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 16);
                }
                // Bytes beyond the digits stay 0, so "123" in a 3-byte slot gives 12 30 00.
                Array.ConstrainedCopy(bytes, 0, inBinary, address, cardNoByte);
            }
        }
        #region ICardDataBin 成员
        /// <summary>
        /// The slot is systemByte bytes: one leading byte with the digit count, then systemByte-1
        /// bytes of BCD digits, left-aligned.
        /// </summary>
        private void getPasswordBin(string sValue, byte[] inBinary, int systemByte, int address)
        {

            if (systemByte == 0x00)
                return;
            if (string.IsNullOrEmpty(sValue))
                return;

            int fillZero = 0;
            if ((sValue.Length % 2) == 1)
            {
                sValue += "0";
                fillZero = 1;

            }
            //去掉长度标识位
            byte[] bytes = new byte[systemByte-1];
            byte len = (byte)(sValue.Length / 2);

            // Too many digits keep the leftmost ones, and the count then reports every stored
            // digit. Example: systemByte 3 and "12345" pad to "123450", len 3 is cut to 2, bytes
            // 12 34, count 4.
            if (len > systemByte - 1)
            {
                fillZero = 0;
                len = (byte)(systemByte - 1);
            }

            for (int i = 0; i < len; i++)
            {
                bytes[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 16);
            }
            // Length in digits excludes the padding 0, e.g. "12345" gives 5 with bytes 12 34 50.
            inBinary[address] = (byte)(len * 2 - fillZero);
            Array.ConstrainedCopy(bytes, 0, inBinary, address+1, systemByte-1);
        }

        /// <summary>
        /// The slot is one type byte followed by systemByte-1 payload bytes; text longer than
        /// systemByte-1 characters is cut first, counting characters, not bytes.
        /// </summary>
        private void getMessageBin(string sValue, byte[] inBinary, int systemByte, int address)
        {
            if (systemByte == 0x00)
                return;
            if (string.IsNullOrEmpty(sValue))
                return;
            if (sValue.Length > systemByte-1)
            {
                sValue = sValue.Substring(0, systemByte-1);
            }

            byte[] bytes = new byte[systemByte-1];
            int number=0;
            try
            {
                // 0 gives type 0; 1-64 gives type 1 and one byte; other numbers go out as ASCII
                // with type 2. Text that is not a number is encoded with the default code page as
                // type 2; only its first systemByte-1 bytes are copied, so it stays in its slot.
                number = Convert.ToInt16(sValue);
                if (number == 0)
                {
                    inBinary[address] = 0;
                }
                else if (number >= 1 & number <= 64)
                {
                    inBinary[address] = 1;
                    bytes[0] = Convert.ToByte(sValue);
                }
                else
                {
                    Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, bytes, 0);
                    inBinary[address] = 2;
                }
            }
            catch
            {
                bytes = Encoding.Default.GetBytes(sValue);
                inBinary[address] = 2;
            }
            // The Math.Min caps the copy at the slot for a default-encoded result, and it also
            // limits the copy to the bytes produced.
            Array.ConstrainedCopy(bytes, 0, inBinary, address+1, Math.Min(bytes.Length, systemByte-1));

        }

        /// <summary>
        /// Writes a fixed 2-byte date; systemByte only turns the field on, it does not set its
        /// width. A non-empty value needs at least 8 characters in yyyyMMdd order.
        /// </summary>
        private void getVaildDateBin(string sValue, byte[] inBinary, int systemByte, int address)
        {
            if (systemByte == 0x00)
                return;
            if (string.IsNullOrEmpty(sValue))
            {
                //byte两字节为1，表示不启用
                inBinary[address] = 0xFF;
                inBinary[address + 1] = 0xFF;
                return;
            }
            // Packs the date as yyyyMMdd into 16 bits: day in bits 0-4, month in 5-8, year minus
            // 2000 in 9-15. Example: 20240315 gives (24<<9)|(3<<5)|15 = 0x306F.
            UInt16 day = (UInt16)((Convert.ToInt32(sValue.Substring(6, 2)) & 0x1F)
            | (Convert.ToInt32(sValue.Substring(4, 2)) & 0x0F) << 5
            | (0x07F & (Convert.ToInt32(sValue.Substring(0, 4)) - 2000)) << 9);
            // High byte first, so 0x306F is stored as 0x30 then 0x6F.
            inBinary[address] = (byte)(day >> 8);
            inBinary[address + 1] = (byte)(day & 0xFF);
        }

        /// <summary>
        /// Field 1 of each record is the card number; the records are packed back to back, so width
        /// 8 and three records give 24 bytes.
        /// </summary>
        public byte[] GetDelCardBinary(List<string> inDataList)
        {
            // Slot width is the low 6 bits; the full byte is passed so the coding bit is kept.
            int delCardlen =  SystemParam[2]& 63;
            byte[] buff = new byte[delCardlen * inDataList.Count];
            int nStart = 0;
            foreach (string line in inDataList)
            {
                string[] keyValue = line.Split(',');
                getCardBin(keyValue[1], buff, SystemParam[2], nStart);
                nStart += delCardlen;
            }
            return buff;
        }
        /// <summary>
        /// 获取指定列表的二进制编码。包括SVIP卡和标准卡
        /// </summary>
        /// <param name="inDataList"></param>
        /// <returns></returns>
        public byte[] GetBinary(List<string> inDataList)
        {
            // This is the same sum as the StdCardLen getter. It is taken before the loop because
            // it is both the copy length and the step between records, and it matches the length
            // each GetBinary(line) call returns.
            _StdCardLen = 0;
            _StdCardLen++;
            _StdCardLen += SystemParam[2] & 0x3F;
            _StdCardLen += SystemParam[3];
            _StdCardLen += SystemParam[4];
            _StdCardLen += SystemParam[5] * 4;
            _StdCardLen += SystemParam[6];
            _StdCardLen += SystemParam[7];
            _StdCardLen += SystemParam[8];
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
        /// 获取指定卡的二进制编码。包括SVIP卡和标准卡
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public byte[] GetBinary(string inData)
        {
            _StdCardLen = 0;
            _StdCardLen++;
            _StdCardLen += SystemParam[2] & 0x3F;
            _StdCardLen += SystemParam[3];
            _StdCardLen += SystemParam[4];
            _StdCardLen += SystemParam[5] * 4;
            _StdCardLen += SystemParam[6];
            _StdCardLen += SystemParam[7];
            _StdCardLen += SystemParam[8];
            byte[] bOut = new byte[_StdCardLen];
            int iLen = 0;
            // Record fields: 0 type byte, 1 card number, 2 password, 3 message, 4 and 5 dates, 6
            // one byte, 7 and 8 combined into one byte, 9 onward one byte each. Each index is read
            // only when its width is non-zero.
            string[] sCardInfo = inData.Split(',');
            // The type byte must be a decimal number from 0 to 255, or Convert.ToByte throws.
            bOut[iLen] = Convert.ToByte(sCardInfo[0]);
            iLen++;

            if (SystemParam[2] > 0)
            {
                getCardBin(sCardInfo[1], bOut, SystemParam[2],iLen);
                // The offset moves by the width without the coding bit, even when getCardBin
                // returned early on an empty number.
                iLen += SystemParam[2]&0x3F;
            }
            if (SystemParam[3] > 0)
            {
                getPasswordBin(sCardInfo[2], bOut, SystemParam[3], iLen);
                iLen += SystemParam[3];
            }
            if (SystemParam[4] > 0)
            {
                getMessageBin(sCardInfo[3], bOut, SystemParam[4], iLen);
                iLen += SystemParam[4];
            }
            if (SystemParam[5] > 0)
            {
                getVaildDateBin(sCardInfo[4], bOut, SystemParam[5], iLen);
                // Each date takes 2 bytes, so start and end dates fill 4 bytes when index 5 is 1.
                iLen += 2;
                getVaildDateBin(sCardInfo[5], bOut, SystemParam[5], iLen);
                iLen += 2;
            }
            if (SystemParam[6] > 0)
            {
                // Only the first byte is written; if SystemParam[6] is above 1, the rest of that
                // field stays 0.
                bOut[iLen] = Convert.ToByte(sCardInfo[6]);
                iLen += SystemParam[6];
            }
            if (SystemParam[7] > 0)
            {
                // An empty field 7 writes 0 without reading field 8.
                if (sCardInfo[7] == "")
                    bOut[iLen] = 0x00;
                else
                {
                    // Field 8 is shifted left by two and field 7 added; the sum must fit in one
                    // byte.
                    bOut[iLen] = Convert.ToByte((Convert.ToInt16(sCardInfo[8]) << 2) + Convert.ToInt16(sCardInfo[7]));
                }
                // As with field 6, a width above 1 leaves the extra bytes zero.
                iLen += SystemParam[7];
            }
            if (SystemParam[8] > 0)
            {

                // SystemParam[8] sets how many trailing fields are read, so the record must have
                // at least 9 + SystemParam[8] fields.
                for (int i = 0; i < SystemParam[8]; i++)
                {
                    
                    // Indexes 9 and up take one byte each; an empty field gives 0.
                    if(string.IsNullOrEmpty(sCardInfo[9 + i]))
                    {
                        bOut[iLen] = 0x00;
                    }
                    else
                    {
                        bOut[iLen] = Convert.ToByte(sCardInfo[9 + i]);
                    }
                    iLen++;
                    
                }
            }
            
            return bOut;
        } 
        #endregion
    }
}
