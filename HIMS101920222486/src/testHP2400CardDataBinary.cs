/*
 * Packs comma-separated card records into fixed-size binary blocks whose layout comes from the
 * SystemParam length bytes. GetBinary(string) splits one record and writes its fields in a fixed
 * order: status, card number, password, message, start and end dates, user byte, elevator byte and
 * feature bytes. An offset advances by each enabled field's configured length, and fields whose
 * length is zero are skipped. The private get*Bin helpers each encode one field into the caller's
 * array at a given offset. The list methods concatenate per-record blocks, and SystemParam must be
 * assigned before any call because every length is read from it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using XProtocol;
using System.Text;
namespace HIMS101920222486
{
    class testHP2400CardDataBinary
    {
        private int _StdCardLen = 0;
        private byte[] _systemParam;
        /// <summary>
        /// The getter rebuilds the total from SystemParam on every read, so it follows the current
        /// parameters rather than the last value set. The card length byte is masked to its low six
        /// bits, and the validity length counts four bytes per unit, covering the two 2-byte dates.
        /// </summary>
        public int StdCardLen 
        {
            get 
            {
                _StdCardLen = 0;
                _StdCardLen++; //状态
                _StdCardLen += (SystemParam[(int)SysParamIndex.CardLen] & 0x3f); //卡号
                _StdCardLen += SystemParam[(int)SysParamIndex.PasswordLen];      //卡面密码
                _StdCardLen += SystemParam[(int)SysParamIndex.SMessageLen];      //短信
                _StdCardLen += SystemParam[(int)SysParamIndex.VaildLen] * 4; //开始有效期 结束有效期
                _StdCardLen += SystemParam[(int)SysParamIndex.UserLenLen]; //用户区
                _StdCardLen += SystemParam[(int)SysParamIndex.ElevatorLen];//梯控单元
                _StdCardLen += SystemParam[(int)SysParamIndex.FeatureLen];
                return _StdCardLen;
            }
            set 
            {
                _StdCardLen = value;
            } 
        }
        /*
         *  卡号长度，卡面密码长度，短信长度，有效期长度，用户区1长度+用户区2长度，梯控单元长度。
         *  共使用7个字节
         */
        public byte[] SystemParam 
        {
            get
            {
                return _systemParam;
            }
            set
            {
                _systemParam = value;
            }
        }
        /// <summary>
        /// Writes exactly Len bytes at address, and unused bytes stay zero. A zero systemByte or an
        /// empty value leaves the target bytes untouched.
        /// </summary>
        private void getCardBin(String sValue, byte[] inBinary, int systemByte, int address)
        {
            //该字段未定义
            if (systemByte == 0)
                return;
            if (String.IsNullOrEmpty(sValue)) 
                return;
            // Bit 0x80 selects hex digit-pair packing; when it is clear, characters are stored as
            // ASCII bytes.
            int msb = systemByte & 0x80; //是否是ASCII码显示
            int Len = (byte)(systemByte & 0x3f);//取出数据域长度
            String sStr = sValue;
            // Keeps the rightmost Len characters (2*Len digits in digit-pair mode), so the
            // low-order digits survive. For example, "123456789" with Len 6 becomes "456789".
            int MaxLen = (msb == 0) ? Len : Len * 2;
            if (sValue.Length > MaxLen)//如果数据域太大 则默认去掉数字高位
                sValue = sValue.Substring(sValue.Length - MaxLen, MaxLen);
            byte[] bValue = new byte[Len];
            if (msb == 0) //如果无字母时 !!!注意这里 ，如果是身份证号，则不能用
            {

                System.Text.Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, bValue, 0);
                // The length test uses the untruncated string. Values longer than 11 characters
                // are replaced by the first bytes of xNormalCard.bCardID7, built from the full
                // string, and any remaining bytes are zeroed.
                if (sStr.Length > 11)
                {
                    xNormalCard xCard = new xNormalCard();
                    xCard.CardID = sStr; //身份证号等 IC卡不能用纯建立xNormal
                    if (bValue.Length >= xCard.bCardID7.Length)
                    {
                        Array.Copy(xCard.bCardID7, bValue, xCard.bCardID7.Length);//除前7个字符，后面都为0;
                        for (int i = xCard.bCardID7.Length; i < bValue.Length; i++)
                            bValue[i] = 0;
                    }
                    else
                        Array.Copy(xCard.bCardID7, bValue, bValue.Length);
                }
                Array.ConstrainedCopy(bValue, 0, inBinary, address, Len);
            }
            else //如果卡号为放有字母 那么就认为为HEX格式
            {

                // Odd input is padded on the right, so "ABC" becomes "ABC0" and packs as 0xAB,
                // 0xC0. Characters that are not hex digits make Convert.ToByte throw.
                if (sValue.Length % 2 == 1) //如果不为偶数则补零 保证循环时不会溢出
                {
                    sValue = sValue + "0";
                }
                byte TempLen = (byte)(sValue.Length / 2);
                if (TempLen > Len) //如果数据超出规定长度
                    TempLen = (byte)Len;
                for (int i = 0; i < TempLen; i++)
                {
                    bValue[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 16);
                }
                Array.ConstrainedCopy(bValue, 0, inBinary, address, Len);
            }
        }

        /// <summary>
        /// Lays out one count byte followed by systemByte - 1 packed bytes, with each digit pair
        /// read as hex. For "12345" with systemByte 4, the input becomes "123450", the bytes are
        /// 0x12, 0x34, 0x50, and the count is 3*2-1 = 5.
        /// </summary>
        private void getPasswordBin(String sValue, byte[] inBinary, int systemByte, int address)
        {
            //该字段未定义
            if (systemByte == 0)
                return;
            if (String.IsNullOrEmpty(sValue))
                return;
            //由于密码最高为6为，根据存储规则放入一个字节中
            int singleP = 0;
            if (sValue.Length % 2 == 1) //如果不为偶数则补零 保证循环时不会溢出
            {
                sValue = sValue + "0";
                singleP = 1;
            }
            byte[] bValue = new byte[systemByte - 1];

            byte TempLen = (byte)(sValue.Length / 2);//取数据域的字符数 超出部分略去
            // When truncated, only the leading digits are kept, and the padding flag is cleared
            // because the padded digit was cut off. For example, "12345" with systemByte 2 stores
            // count 2 and byte 0x12.
            if (TempLen > (systemByte - 1))
            {
                singleP = 0;
                TempLen = (byte)(systemByte - 1); //matchword 规则是低位存放最先输入的密码 一个字节两位
            }
            for (int i = 0; i < TempLen; i++) //转换存储码
            {
                bValue[i] = Convert.ToByte(sValue.Substring(i * 2, 2), 16);
            }
            inBinary[address] = (byte)(TempLen*2-singleP);//密码字符总数 singleP为补位标致
            Array.ConstrainedCopy(bValue, 0, inBinary, address + 1, systemByte - 1);//不会溢出
        }
        /// <summary>
        /// Lays out a type byte followed by systemByte - 1 data bytes. Unlike the card number, an
        /// overlong message keeps its leading characters.
        /// </summary>
        private void getMessageBin(String sValue, byte[] inBinary, int systemByte, int address)
        {
            //不足位填0, 超出长度的去尾
            //该字段未定义
            if (systemByte == 0)
                return;
            if (String.IsNullOrEmpty(sValue))
                return;
            if (sValue.Length > systemByte - 1) //取出数据域长度
            {
                sValue = sValue.Substring(0, systemByte - 1);
            }
            byte[] bValue = new byte[systemByte - 1];
            int tempOp = 0;
            try
            {
                // A number from 1 to 64 is stored as a single byte with type 1. Any other number,
                // such as "100" or a negative value, is stored as ASCII text with type 2.
                tempOp = Convert.ToInt16(sValue);
                if (tempOp == 0)
                {
                    inBinary[address] = 0; //作废
                }
                else if (tempOp >= 1 & tempOp <= 64)
                {
                    inBinary[address] = 1; //临时卡操作
                    bValue[0] = Convert.ToByte(sValue);
                }
                else//3解冻
                {
                    System.Text.Encoding.ASCII.GetBytes(sValue, 0, sValue.Length, bValue, 0);
                    inBinary[address] = 2;
                }
            }
            catch
            {
                // Text that is not numeric, or that overflows Int16, is encoded with the platform
                // default encoding and gets type 2. Its byte count can exceed the field, which is
                // why the copy below is clamped.
                bValue = Encoding.Default.GetBytes(sValue);
                inBinary[address] = 2;
            }
            Array.ConstrainedCopy(bValue, 0, inBinary, address + 1, Math.Min(bValue.Length, systemByte - 1));//不会溢出
        }
        /// <summary>
        /// Always writes two bytes, whatever the nonzero systemByte is. The value must start with
        /// yyyyMMdd, and shorter strings throw.
        /// </summary>
        private void getVaildDateBin(String sValue, byte[] inBinary, int systemByte, int address)
        {
            //该字段未定义 上溢
            if (systemByte == 0)
                return;
            // A missing date is stored as 0xFFFF.
            if (String.IsNullOrEmpty(sValue))
            {
                inBinary[address] = 0xff;
                inBinary[address + 1] = 0xff;
                return;
            }
            // Subtraction binds tighter than &, so the year is (year - 2000) masked to 7 bits, and
            // years outside 2000 to 2127 wrap.
            int year = Convert.ToInt32(sValue.Substring(0, 4)) - 2000 & 0x7f;
            int month = Convert.ToInt32(sValue.Substring(4, 2)) & 0xf;
            int day = Convert.ToInt32(sValue.Substring(6, 2)) & 0x1f;
            // Big-endian packing puts the year in bits 9 to 15, the month in bits 5 to 8 and the
            // day in bits 0 to 4. For "20240315": 15 + (3<<5) + (24<<9) = 0x306F, which gives the
            // bytes 0x30 and 0x6F.
            int VaileDate = day + (month << 5) + (year << 9);
            inBinary[address] = (byte)(VaileDate >> 8);
            inBinary[address + 1] = (byte)(VaileDate & 0xff);

        }
        /// <summary>
        /// Emits only the card number from field 1 of each entry, so every entry needs at least two
        /// fields. The numbers are placed back to back, masked-length bytes each.
        /// </summary>
        public byte[] GetDelCardBinary(List<String> inDataList)
        {
            //只写操作为删除 长度为卡号长度
            int Len = SystemParam[(int)SysParamIndex.CardLen] & 0x3f; //卡号只写的情况下为卡号长度 1 
            byte[] TempBin = new byte[Len * inDataList.Count]; //数据总长度
            int addr = 0;
            foreach (String sData in inDataList)
            {
                String[] temp = sData.Split(',');
                getCardBin(temp[1], TempBin, SystemParam[(int)SysParamIndex.CardLen], addr);
                addr += Len;
            }
            return TempBin;

        }
        public byte[] GetBinary(List<String> inDataList)
        {
            #region 获取存储位数
            _StdCardLen = 0;
            _StdCardLen++; //状态
            _StdCardLen += (SystemParam[(int)SysParamIndex.CardLen] & 0x3f); //卡号
            _StdCardLen += SystemParam[(int)SysParamIndex.PasswordLen];   //卡面密码
            _StdCardLen += SystemParam[(int)SysParamIndex.SMessageLen];   //短信
            _StdCardLen += SystemParam[(int)SysParamIndex.VaildLen] * 4; //开始有效期 结束有效期
            _StdCardLen += SystemParam[(int)SysParamIndex.UserLenLen]; //用户区
            _StdCardLen += SystemParam[(int)SysParamIndex.ElevatorLen];//梯控单元
            _StdCardLen += SystemParam[(int)SysParamIndex.FeatureLen];
            #endregion
            byte[] TempBin = new byte[_StdCardLen * inDataList.Count];
            int TempAddress = 0;
            foreach (String sData in inDataList)
            {
                // Each inner call recomputes _StdCardLen from the same SystemParam, so the stride
                // used here stays the same.
                Array.ConstrainedCopy(GetBinary(sData), 0, TempBin, TempAddress, _StdCardLen);
                TempAddress += _StdCardLen;
            }
            return TempBin;
        }
        public byte[] GetBinary(String inData)
        {
            #region 获取存储位数
            _StdCardLen = 0;
            _StdCardLen++; //状态
            _StdCardLen += (SystemParam[(int)SysParamIndex.CardLen] & 0x3f); //卡号
            _StdCardLen += SystemParam[(int)SysParamIndex.PasswordLen];   //卡面密码
            _StdCardLen += SystemParam[(int)SysParamIndex.SMessageLen];   //短信
            _StdCardLen += SystemParam[(int)SysParamIndex.VaildLen] * 4; //开始有效期 结束有效期
            _StdCardLen += SystemParam[(int)SysParamIndex.UserLenLen]; //用户区
            _StdCardLen += SystemParam[(int)SysParamIndex.ElevatorLen];//梯控单元
            _StdCardLen += SystemParam[(int)SysParamIndex.FeatureLen];
            #endregion
            byte[] cardByte = new byte[_StdCardLen];
            String[] temp = inData.Split(',');
            int address = 0;
            // Field 0 must parse as a byte, because no empty check is made here.
            cardByte[address] = Convert.ToByte(temp[0]);
            address = address + 1;
            // Field positions in the split record are fixed, so disabled fields still need
            // placeholder entries when later fields are used.
            if (SystemParam[(int)SysParamIndex.CardLen] > 0)
            {
                getCardBin(temp[1], cardByte, SystemParam[(int)SysParamIndex.CardLen], address);
                // The raw byte, including its flag bits, decides whether the field is present, but
                // only the low six bits advance the offset.
                address += SystemParam[(int)SysParamIndex.CardLen] & 0x3f;
            }
            if (SystemParam[(int)SysParamIndex.PasswordLen] > 0)
            {
                getPasswordBin(temp[2], cardByte, SystemParam[(int)SysParamIndex.PasswordLen], address);
                address = address + SystemParam[(int)SysParamIndex.PasswordLen];
            }
            if (SystemParam[(int)SysParamIndex.SMessageLen] > 0)
            {
                getMessageBin(temp[3], cardByte, SystemParam[(int)SysParamIndex.SMessageLen], address);
                address = address + SystemParam[(int)SysParamIndex.SMessageLen];
            }
            if (SystemParam[(int)SysParamIndex.VaildLen] > 0)
            {
                getVaildDateBin(temp[4], cardByte, SystemParam[(int)SysParamIndex.VaildLen], address);
                // Each date takes two bytes, so the offset advances by four in total for the pair.
                address = address + 2;
                getVaildDateBin(temp[5], cardByte, SystemParam[(int)SysParamIndex.VaildLen], address);
                address = address + 2;
            }
            if (SystemParam[(int)SysParamIndex.UserLenLen] > 0)
            {
                // Only the first byte of the user area is written; any further configured bytes
                // stay zero.
                cardByte[address] = Convert.ToByte(temp[6]);
                address = address + SystemParam[(int)SysParamIndex.UserLenLen];
            }
            if (SystemParam[(int)SysParamIndex.ElevatorLen] > 0)
            {
                if (temp[7] == "")
                    cardByte[address] = 0;
                else
                {
                    // Field 8 is shifted left two bits and field 7 is added, so "1" and "3" give
                    // (3<<2)+1 = 13. Sums above 255 throw.
                    cardByte[address] = Convert.ToByte((Convert.ToInt16(temp[8]) << 2) + Convert.ToInt16(temp[7]));
                }
                address = address + SystemParam[(int)SysParamIndex.ElevatorLen];
            }
            if (SystemParam[(int)SysParamIndex.FeatureLen] > 0)
            {
                for (int i = 0; i < SystemParam[(int)SysParamIndex.FeatureLen]; i++)
                {
                    // Each feature byte comes from field 9 + i, and an empty field is stored as
                    // zero.
                    if (String.IsNullOrEmpty(temp[9 + i]))
                    {
                        cardByte[address] = 0;
                    }
                    else
                    {
                        cardByte[address] = Convert.ToByte(temp[9 + i]);
                    }
                    address = address + 1;
                }
            }

            return cardByte;
        }

    }
}
