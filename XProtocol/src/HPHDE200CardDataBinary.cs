/*
 * Turns text card records into fixed-size binary records. GetDelCardBinary takes the second comma
 * field of each entry as a card number and packs it into 12-byte slots. GetBinary(list)
 * concatenates GetBinary(string) results, each StdCardLen bytes long, so StdCardLen must be set
 * first. A record has leading comma fields up to the first '@', then '@'-separated groups of comma
 * fields. SystemParam is only stored and read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace XProtocol
{
    public class HPHDE200CardDataBinary
    {
        int _StdCardLen = 0;
        byte[] _systemParam;
        public int StdCardLen//标准卡长，不同标准的协议长不一样。
        {
            set { this._StdCardLen = value; }
            get { return this._StdCardLen; }
        }
        public byte[] SystemParam//参数区
        {
            set { this._systemParam = value; }
            get { return this._systemParam; }
        }
        /// <summary>
        /// 解析删除卡，删除卡只要卡号
        /// </summary>
        /// <param name="inDataList"></param>
        /// <returns></returns>
        public byte[] GetDelCardBinary(List<string> inDataList)
        {
            int iDelItem = 12;
            byte[] retBinary = new byte[iDelItem * inDataList.Count];

            int iAddress = 0;
            foreach (string s in inDataList)
            {
                string[] values = s.Split(',');
                // An entry with no second field throws here. An empty card number leaves its
                // 12-byte slot as zeros.
                getCardBin(values[1], retBinary, iDelItem, iAddress);
                iAddress += iDelItem;
            }
            return retBinary;
        }

        public byte[] GetBinary(List<string> inDataList)
        {
            byte[] retBinary = new byte[this._StdCardLen * inDataList.Count];
            int iAddress = 0;
            foreach (string s in inDataList)
            {
                Array.ConstrainedCopy(
                    this.GetBinary(s),
                    0,
                    retBinary, iAddress, this._StdCardLen);
                iAddress += this._StdCardLen;
            }

            return retBinary;
        }

        /// <summary>
        ///卡号所占位置只取最后系统支持的位数。
        ///标准卡：[卡号],[卡密],[卡机掩码],[允许过数次数值]
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public byte[] GetBinary(string inData)
        {
            int iLen = inData.Length;
            int iIdx = inData.IndexOf('@');
            string X = null;
            // A record without '@' makes IndexOf return -1, and this throws. sValue2 keeps the
            // leading '@', so the first split part is empty and is skipped below.
            string sValue1 = inData.Substring(0, iIdx);
            string sValue2 = inData.Substring(iIdx, iLen - iIdx);
            byte[] bytes = new byte[this._StdCardLen];
            //创建一个返回的数组


            sValue1 = sValue1.Substring(0, sValue1.Length - 1);
            // The character just before '@' was cut off above, so "1,123,4567,2,@..." splits into
            // 1, 123, 4567, 2.
            string[] sdValue1 = sValue1.Split(',');

            string[] sdValue2 = sValue2.Split('@');

            int iAddress = 0;
            //取卡号
            bytes[iAddress] = Convert.ToByte(sdValue1[0]);
            iAddress++;

            getCardBin(sdValue1[1], bytes, 12, iAddress);
            iAddress += 12;

            getPasswordBin(sdValue1[2], bytes, 4, iAddress);
            iAddress += 4;



            bytes[iAddress] = Convert.ToByte(sdValue1[3]);
            iAddress++;

            for (int i = 0; i < sdValue2.Length; i++)
            {
                if (sdValue2[i] == "")
                    continue;
                // Each group's last character is dropped as well, as with the header part.
                X = sdValue2[i].Substring(0, sdValue2[i].Length - 1);
                string[] sdValue3 = X.Split(',');
                // A group begins with a hex byte, then a decimal byte, which is 0 when that field
                // is empty.
                bytes[iAddress] = Convert.ToByte(sdValue3[0], 16);
                iAddress++;
                if (sdValue3[1] != "")
                    bytes[iAddress] = Convert.ToByte(sdValue3[1]);
                else
                    bytes[iAddress] = 0;
                iAddress++;
                int iMapCount = Convert.ToByte(sdValue3[0], 16);
                iMapCount = iMapCount >> 4;
                // From the third field on, values alternate. At even j, (j - 2) % 2 is 0 and one
                // decimal byte is written; at odd j, two bytes low-first are written, or two zeros
                // when the field is empty. Example "1F,3,7,300," gives 0x1F, 3, 7, 0x2C, 0x01.
                for (int j = 0; j < sdValue3.Length - 2; j++)
                {
                    if ((j - 2) % 2 == 0)
                    {
                        bytes[iAddress] = Convert.ToByte(sdValue3[j + 2]);
                        iAddress++;
                    }
                    else
                    {
                        if (sdValue3[j + 2] == "")
                        {
                            bytes[iAddress] = 0;
                            iAddress++;
                            bytes[iAddress] = 0;
                            iAddress++;
                        }
                        else
                        {
                            bytes[iAddress] = (byte)(Convert.ToInt32(sdValue3[j + 2]) &0XFF);
                            iAddress++;
                            bytes[iAddress] = (byte)(Convert.ToInt32(sdValue3[j + 2])>>8);
                            iAddress++;
                        }
                    }
                }
            }

            return bytes;
        }

        private void getCardBin(string sValue, byte[] inBinary, int systemByte, int address)
        {
            // An early return leaves the target bytes as they were.
            if (systemByte == 0) return;
            if (string.IsNullOrEmpty(sValue)) return;

            int bASCII = 0; // 设置是否采用 ASCII
            int iMax = systemByte;
            // Only the tail is kept: with 12 bytes, "ABCDEFGHIJKLMN" becomes "CDEFGHIJKLMN".
            if (sValue.Length > iMax) sValue = sValue.Substring(sValue.Length - iMax, iMax);
            byte[] bytes = new byte[iMax];

            if (bASCII == 0)
            {
                // ASCII bytes go first, and the rest of the slot stays zero.
                System.Text.Encoding.ASCII.GetBytes(sValue, 0,
                    sValue.Length, bytes, 0);
                //如果卡号长超过标准卡的11个字节，取后11位。
                if (sValue.Length > 11)
                {
                    // For numbers longer than 11 characters, the slot comes from
                    // xNormalCard.bCardID7 instead. It is cut to iMax bytes or zero-padded up to
                    // iMax.
                    xNormalCard bytesStruct = new xNormalCard();
                    bytesStruct.CardID = sValue;
                    if (bytesStruct.bCardID7.Length > iMax)
                    {
                        Array.Copy(bytesStruct.bCardID7, 0,
                            bytes, 0, iMax);
                    }
                    else
                    {
                        for (int i = 0; i < iMax; i++)
                        {
                            bytes[i] = 0;
                        }
                        Array.Copy(bytesStruct.bCardID7, 0, bytes, 0, bytesStruct.bCardID7.Length);
                    }
                }
                Array.ConstrainedCopy(bytes, 0, inBinary, address, iMax);
            }
            else
            {
                if (sValue.Length % 2 == 1)
                {
                    sValue = sValue + "0";
                }
                byte bValueLen = (byte)(sValue.Length / 2);

                if (bValueLen > iMax)
                {
                    bValueLen = (byte)iMax;
                }

                for (int i = 0; i < bValueLen; i++)
                {
                    bytes[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 10);
                }

                Array.ConstrainedCopy(bytes, 0, inBinary, address, iMax);
            }
        }

        private void getPasswordBin(string sValue, byte[] inBinary, int systemByte, int address)
        {
            if (systemByte == 0) return;
            if (string.IsNullOrEmpty(sValue)) return;

            int bAscii = 0;
            // An odd digit count is padded with '0', and the length byte is then reduced by one.
            // Example "12345" stores length 5 and bytes 0x12 0x34 0x50.
            if (sValue.Length % 2 == 1)
            {
                sValue = sValue + "0";
                bAscii = 1;
            }

            // The first byte holds the digit count, so the remaining systemByte - 1 bytes carry
            // digit pairs: 4 gives room for 6 hex digits.
            byte[] bytes = new byte[systemByte - 1];

            byte bValueLen = (byte)(sValue.Length / 2);

            // Unlike the card number, an over-long password keeps its leading digits. "12345678"
            // stores length 6 and 0x12 0x34 0x56. The odd-length flag is cleared, so the count is
            // always even here.
            if (bValueLen > systemByte - 1)
            {
                bAscii = 0;
                bValueLen = (byte)(systemByte - 1);
            }

            for (int i = 0; i < bValueLen; i++)
            {
                bytes[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 16);
            }

            inBinary[address] = (byte)(bValueLen * 2 - bAscii);

            Array.ConstrainedCopy(bytes, 0, inBinary, address + 1, systemByte - 1);
        }

    }

}
