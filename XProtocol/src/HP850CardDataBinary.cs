/*
 * Encodes comma-separated card records into three fixed layouts: a 34-byte card record, a 16-byte
 * deletion entry holding only the card number, and an 807-byte record with a leading byte, a flag
 * byte and two 386-byte blocks given as hex. Each list overload calls its single-record overload
 * and places the results at a fixed stride. Card numbers longer than 11 characters are written
 * from xNormalCard's bCardID7 after CardID is set, instead of as ASCII text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace XProtocol
{
    public class HP850CardDataBinary
    {
        /// <summary>
        /// The getter resets this to 34, but a value stored through the setter is used by GetBinary
        /// and GetBinaryFP until the getter is next read.
        /// </summary>
        private int _StdCardLen = 34;
        public int StdCardLen
        {
            get
            {
                _StdCardLen = 34;
                return _StdCardLen;
            }
            set { _StdCardLen = value; }
        }

        public byte[] GetBinary(List<string> inDataList)
        {
            byte[] result = new byte[_StdCardLen * inDataList.Count];
            int offset = 0;
            foreach (string record in inDataList)
            {
                // The field starts at the standard card length of 34 bytes.
                Array.ConstrainedCopy(GetBinary(record), 0, result, offset, _StdCardLen);
                offset += _StdCardLen;
            }
            return result;
        }

        /// <summary>
        /// Layout: bytes 0-15 card number, 16-17 zero, 18-33 name padded with spaces.
        /// </summary>
        public byte[] GetBinary(string inData)
        {
            byte[] val = new byte[_StdCardLen];
            string[] fields = inData.Split(',');
            // At most the first 16 characters go in as ASCII, unlike getCardBin, which keeps the
            // last ones; bytes 16 and 17 are never written and stay zero.
            int len = Math.Min(fields[1].Length, 16);
            Encoding.ASCII.GetBytes(fields[1], 0, len, val, 0);
            if (fields[1].Length > 11)
            {
                xNormalCard card = new xNormalCard();
                card.CardID = fields[1];
                // A bCardID7 longer than len is cut to len bytes; otherwise the first len bytes
                // are cleared and the whole array is copied over them.
                if (card.bCardID7.Length > len)
                    Array.Copy(card.bCardID7, 0, val, 0, len);
                else
                {
                    for (int i = 0; i < len; i++)
                        val[i] = 0;
                    Array.Copy(card.bCardID7, 0, val, 0, card.bCardID7.Length);
                }
            }

            // The name slot is filled with spaces first, so a short name is space-padded; only the
            // first 16 bytes of the default-encoded name are kept.
            for (int i = 18; i < 34; i++)
                val[i] = 32;
            byte[] nameBytes = Encoding.Default.GetBytes(fields[3]);
            Array.ConstrainedCopy(nameBytes, 0, val, 18, Math.Min(nameBytes.Length, 16));
            return val;
        }

        public byte[] GetDelCardBinary(List<string> inDataList)
        {
            int delCardlen = 16;
            byte[] buff = new byte[delCardlen * inDataList.Count];
            int offset = 0;
            foreach (string record in inDataList)
            {
                string[] fields = record.Split(',');
                getCardBin(fields[1], buff, delCardlen, offset);
                offset += delCardlen;
            }
            return buff;
        }

        /// <summary>
        /// Keeps the last indelCardlen characters of the number; an empty value writes nothing, so
        /// the entry stays all zeros.
        /// </summary>
        private void getCardBin(string sValue, byte[] inBinary, int indelCardlen, int address)
        {
            if (string.IsNullOrEmpty(sValue)) return;
            if (sValue.Length > indelCardlen) sValue = sValue.Substring(sValue.Length - indelCardlen, indelCardlen);

            byte[] cardBytes = new byte[indelCardlen];
            Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, cardBytes, 0);
            if (sValue.Length > 11)
            {
                xNormalCard card = new xNormalCard();
                card.CardID = sValue;
                if (card.bCardID7.Length > indelCardlen)
                    Array.Copy(card.bCardID7, 0, cardBytes, 0, indelCardlen);
                else
                {
                    for (int i = 0; i < indelCardlen; i++)
                        cardBytes[i] = 0;
                    Array.Copy(card.bCardID7, 0, cardBytes, 0, card.bCardID7.Length);
                }
            }
            Array.ConstrainedCopy(cardBytes, 0, inBinary, address, indelCardlen);
        }

        public byte[] GetBinaryFP(List<string> inDataList)
        {
            // 1 + 34 + 772 = 807 per record, matching each 807-byte card.
            int cardLen = 1 + _StdCardLen + 386 + 386;
            byte[] result = new byte[cardLen * inDataList.Count];
            int offset = 0;
            foreach (string record in inDataList)
            {
                Array.ConstrainedCopy(GetBinaryFP(record), 0, result, offset, cardLen);
                offset += cardLen;
            }
            return result;
        }

        /// <summary>
        /// Same 807-byte layout as the HP860 format, but byte 18 comes from field 4 ("1" gives 1,
        /// anything else 0) and the name is always written.
        /// </summary>
        public byte[] GetBinaryFP(string inData)
        {
            // Byte 0 is always 1, bytes 1 to 16 hold the card number, and byte 17 is 0.
            byte[] val = new byte[1 + _StdCardLen + 386 + 386];
            string[] fields = inData.Split(',');
            val[0] = 1;
            int len = Math.Min(fields[1].Length, 16);
            Encoding.ASCII.GetBytes(fields[1], 0, len, val, 1);
            if (fields[1].Length > 11)
            {
                for (int i = 1; i < 17; i++)
                    val[i] = 0;
                xNormalCard card = new xNormalCard();
                card.CardID = fields[1];
                if (card.bCardID7.Length > len)
                    Array.Copy(card.bCardID7, 0, val, 1, len);
                else
                {
                    for (int i = 1; i < len; i++)
                        val[i] = 0;
                    // Zeros only bytes 1 to len-1 before copying the shorter bCardID7.
                    Array.Copy(card.bCardID7, 0, val, 1, card.bCardID7.Length);
                }
            }
            val[17] = 0;
            val[18] = fields[4].Equals("1") ? (byte)1 : (byte)0;

            for (int i = 19; i < 35; i++)
                val[i] = 32;
            byte[] nameBytes = Encoding.Default.GetBytes(fields[3]);
            Array.ConstrainedCopy(nameBytes, 0, val, 19, Math.Min(nameBytes.Length, 16));

            // Fields 9 and 10 must each hold at least 772 hex digits; the first 386 bytes of each
            // go to offsets 35 and 421, and a shorter string makes ConstrainedCopy throw.
            Array.ConstrainedCopy(HexStrToBytes(fields[9]), 0, val, 35, 386);
            Array.ConstrainedCopy(HexStrToBytes(fields[10]), 0, val, 421, 386);
            return val;
        }

        /// <summary>
        /// Two hex digits give one byte and an odd last digit is dropped, so "0aF" gives { 0x0A }.
        /// </summary>
        private byte[] HexStrToBytes(string hexString)
        {
            byte[] result = new byte[hexString.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return result;
        }
    }
}
