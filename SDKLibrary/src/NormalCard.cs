/*
 * Holds one card holder's record for download to access-control devices and turns its text fields
 * into the byte layouts those devices take. Setting CardID, Password or MultiTimeIndex re-encodes
 * the value at once into bCardID7/bUniCardId, bPassWord/bUniPassword or bMultiTimeIndex. Setting
 * CardName rebuilds bCard14 and bCardName16 from the card and password arrays. doGenFPReader packs
 * these bytes, with the time index, status and vein or face templates, into one register buffer,
 * and doUniGenAuthItem wraps single values as item/length/data records. Parse errors in the
 * setters are swallowed, so the previous byte arrays stay in place.
 */
using System;
using CommLibrary;
using System.Text;

namespace SDKLibrary
{
    /// <summary>
    /// As a value type, setters and doGen calls made on a copy change only that copy's fields, so
    /// callers must work on the stored variable itself.
    /// </summary>
    public struct NormalCard
    {
        public string DLStatus;     //(1020) "Download","New","Update"
        public string EmpID;
        public string DeviceID;

        private string _CardID; //卡號,8位或14位
        public string CardID
        {
            get { return _CardID; }
            set
            {
                _CardID = value;
                try
                {
                    string subStr = "0000000000000000000000000000";
                    string subStr2 = "00000000000000000000000000000000";
                    byte[] B1 = new byte[14];
                    byte[] U1 = new byte[16];
                    //計算實際長度
                    int iLen = (_CardID.Length + 1) / 2 + 1;
                    // iLen counts one type byte plus the packed hex digits; a 14-digit ID gives
                    // (15)/2+1 = 8. IDs over 11 digits are packed as hex behind a type byte, and
                    // over 28 digits the Substring throws and the arrays keep their old values.
                    if (_CardID.Length > 11)
                    {
                        // The type byte is the digit count plus 0x80: a 14-digit ID gives 142,
                        // written as "8E", so bCardID7 becomes 8E followed by the 7 packed bytes
                        // of the ID.
                        int iType = _CardID.Length + 128;
                        byte[] tmpB1 = new byte[14];
                        tmpB1 = myHexStrToBytes(iType.ToString("X2") + _CardID + subStr.Substring(0, 28 - _CardID.Length));
                        Array.Copy(tmpB1, 0, B1, 0, iLen > 14 ? 14 : iLen);
                        tmpB1 = myHexStrToBytes(iType.ToString("X2") + _CardID + subStr2.Substring(0, 32 - _CardID.Length));
                        Array.Copy(tmpB1, 0, U1, 0, iLen > 16 ? 16 : iLen);
                    }
                    else
                    {
                        // Up to 11 characters take the CommMsg conversion instead, in a
                        // zero-filled 14-byte buffer, and bCardID7 is sized to the character
                        // count. Any bytes beyond the converted ones stay zero.
                        byte[] tmpU2 = CommMsg.StringToByteArray(_CardID);
                        B1 = myHexStrToBytes(subStr);
                        Array.Copy(tmpU2, 0, B1, 0, tmpU2.Length > 14 ? 14 : tmpU2.Length);
                        iLen = _CardID.Length;
                        Array.Copy(tmpU2, 0, U1, 0, tmpU2.Length > 16 ? 16 : tmpU2.Length);
                    }
                    // Resizing happens only after all parsing succeeded, so a failed value never
                    // leaves half-built arrays.
                    Array.Resize(ref bCardID7, iLen);
                    Array.Copy(B1, 0, bCardID7, 0, iLen > 14 ? 14 : iLen);
                    Array.Resize(ref bUniCardId, 16);
                    Array.Copy(U1, 0, bUniCardId, 0, 16);
                }
                catch
                {
                }
            }
        }

        public byte[] ElvAuth;

        private string _Password; //密碼
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                try
                {
                    if (_Password.Length > 0)
                    {
                        string subStr = "FFFFFFFFFFFFFFFFFFFF";
                        byte[] b1 = new byte[10];
                        // The extra byte keeps one F-filled byte after the digits: "1234" pads to
                        // "1234FFFF…", and bPassWord becomes 12 34 FF.
                        int iLen = (_Password.Length + 1) / 2 + 1;
                        byte[] tmpU1 = new byte[10];
                        tmpU1 = myHexStrToBytes(_Password + subStr.Substring(0, 20 - _Password.Length));
                        Array.Copy(tmpU1, 0, b1, 0, 10);
                        Array.Resize(ref bPassWord, iLen);
                        Array.Copy(tmpU1, 0, bPassWord, 0, iLen > 10 ? 10 : iLen);
                        // bUniPassword is refreshed only for a non-empty password; the empty
                        // branch clears bPassWord alone.
                        byte[] tmpU2 = CommMsg.StringToByteArray(_Password);
                        Array.Resize(ref bUniPassword, tmpU2.Length);
                        Array.Copy(tmpU2, 0, bUniPassword, 0, tmpU2.Length);
                    }
                    else
                    {
                        bPassWord = new byte[0];
                    }
                }
                catch
                {
                }
            }
        }

        public byte status; //新增:0X00 刪除:0XFF

        public int timeIndex;

        public bool DeleteOnly;

        private string _MultiTimeIndex; //多時段代碼,最多為3把

        public string MultiTimeIndex
        {
            get { return _MultiTimeIndex; }
            set
            {
                _MultiTimeIndex = value;
                try
                {
                    if (_MultiTimeIndex.Length > 0)
                    {
                        string[] strTemp = _MultiTimeIndex.Split(',');
                        byte[] btmp = new byte[0];
                        if (strTemp.Length > 0)
                        {
                            btmp = new byte[strTemp.Length];
                            for (int i = 0; i < strTemp.Length; i++)
                            {
                                // Each comma-separated part is parsed as a decimal byte, and empty
                                // parts become 0, so "1,,3" yields 01 00 03. A non-number or a
                                // value over 255 throws and leaves bMultiTimeIndex unchanged.
                                btmp[i] = Convert.ToByte(strTemp[i].Length > 0 ? strTemp[i] : "0");
                            }
                        }
                        Array.Resize(ref bMultiTimeIndex, strTemp.Length);
                        Array.Copy(btmp, 0, bMultiTimeIndex, 0, strTemp.Length);
                    }
                    else
                    {
                        bMultiTimeIndex = new byte[0];
                    }
                }
                catch
                {
                }
            }
        }

        public byte[] F1; //指靜脈 400 Bytes
        public byte[] F2; //指靜脈 400 Bytes
        public byte[] F3; //人臉   1032 Bytes
        public byte[] F51; //人臉   1032 Bytes
        public byte[] F52; //人臉   1032 Bytes
        public byte[] FA1; //指靜脈 1032 Bytes
        public byte[] FA2; //人臉   1032 Bytes
        public byte[] FA3; //進場相片
        public string FA4; //人臉相片 (HAC-990 FacePic)
        public string EmpNo; //員工編號
        public string sEMail;
        public string sCard_Type; //卡別
        public int iFaceMatching; //人臉比對方式
        public DateTime dtStartDate; //有效期限(起)
        public DateTime dtEndDate; //有效期限(迄)

        private string _cardname; //卡片名稱
        public string CardName
        {
            get { return _cardname; }
            // doGenCard14 reads bCardID7 and bPassWord, so CardID and Password must be set before
            // CardName for them to appear in bCard14.
            set { _cardname = value; doGenCard14(); }
        }

        private byte[] myHexStrToBytes(string hexString)
        {
            // An odd trailing character is dropped. A pair that is not hex leaves its byte as 0
            // instead of failing the whole conversion.
            byte[] bsource = new byte[hexString.Length / 2];
            for (int i = 0; i < bsource.Length; i++)
            {
                try
                {
                    bsource[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
                }
                catch
                {
                }
            }
            return bsource;
        }

        public void doGenCard14()
        {
            string subStr = "FFFFFFFFFFFFFFFFFFFFFFFFFFFF";

            // Card bytes, a 3A separator and password bytes are joined as hex, then F-padded and
            // cut to 28 digits (14 bytes). A 14-digit ID (16 digits) plus 3A plus "1234FF" fills
            // 24 digits, and four F's complete it.
            bCard14 = clExchangeByteString.HexStrToBytes((clExchangeByteString.Bytes2HexStr(bCardID7, false) + "3A" + clExchangeByteString.Bytes2HexStr(bPassWord, false) + subStr).Substring(0, 28));

            string subName = "                ";
            bool bUsingTChinese = false;
            if (clHamsConfig.bdlUsernameByOS & clHamsInfo.pLanguage == "ZH-CHS")
            {
                bUsingTChinese = true;
            }

            // The name is space-padded and cut to 16 characters before encoding, so double-byte
            // characters can make bCardName16 longer than 16 bytes. gb2312 is used only when the
            // config flag is on and the language is ZH-CHS; otherwise big5 is used.
            bCardName16 = System.Text.Encoding.GetEncoding(bUsingTChinese ? "gb2312" : "big5").GetBytes((_cardname + subName).Substring(0, 16));
        }

        public void doGenCard8()
        {
            string subStr = "FFFFFFFFFF";
            // This variant works on the strings, not the byte arrays: 10 F-padded ID digits plus 4
            // password digits give 14 hex digits, or 7 bytes.
            string combineStr = (CardID + subStr).Substring(0, 10) + (Password + subStr).Substring(0, 4);
            bCard14 = clExchangeByteString.HexStrToBytes(combineStr);
        }

        //指靜脈
        //for 1020
        public byte[] doGenFPReader(bool bIsFV)
        {
            int readF1Len = 386 * 2;
            int readF3Len = 1072;
            // The header is 35 bytes: 01, the 14 card bytes at 1–14, the time index at 15 and the
            // status at 16, with 17–34 left zero. Face data then gets 1072 bytes, or vein data
            // gets 772.
            byte[] Reg = new byte[35 + (bIsFV ? readF3Len : readF1Len)];
            Reg[0] = 0x01;

            // bCard14 is rebuilt here, so any earlier doGenCard8 result is replaced by the 14-byte
            // form.
            doGenCard14();

            Array.Copy(bCard14, 0, Reg, 1, bCard14.Length > 14 ? 14 : bCard14.Length);

            Reg[15] = (byte)timeIndex;
            Reg[16] = status;

            if (bIsFV)
            {
                Array.Copy(F3, 0, Reg, 35, F3.Length);
            }
            else
            {
                Array.Copy(F1, 0, Reg, 35, F1.Length);
                // F2 starts 386 bytes after F1, so each vein template must fit in 386 bytes; a
                // longer template throws, since nothing here catches it.
                Array.Copy(F2, 0, Reg, 35 + readF1Len / 2, F2.Length);
            }

            return Reg;
        }
        //for 4600
        //iFPid:return key
        public byte[] doGenFPReader(int iFPid, bool bIsFV)
        {
            int readF1Len = 384;
            byte[] Reg = new byte[4 + readF1Len];

            // CardID must parse as a decimal integer or this throws. Only the first 4 bytes of the
            // machine-order Int64 are kept: on little-endian hardware "123456" gives 40 E2 01 00.
            byte[] cardnum = BitConverter.GetBytes(Convert.ToInt64(CardID));
            Array.Copy(cardnum, 0, Reg, 0, 4);

            try
            {
                if (iFPid == 1)
                {
                    // iFPid 1 selects F1 and any other value selects F2. The first two template
                    // bytes are skipped, and a template shorter than 386 bytes throws into the
                    // catch, leaving the 384-byte area zero.
                    Array.Copy(F1, 2, Reg, 4, readF1Len);
                }
                else
                {
                    Array.Copy(F2, 2, Reg, 4, readF1Len);
                }
            }
            catch
            {
            }
            return Reg;
        }

        public byte[] bCardID7;
        public byte[] bPassWord;
        public byte[] bMultiTimeIndex;

        //for UNIO - 4600
        public string s4600Doorid;
        public byte[] bUniCardId;
        public byte[] bUniPassword;
        public byte[] bUniValidTime;
        public byte[] doUniGenAuthItem(int iItem, int inLen, byte[] inData)
        {
            // The record is the item id, the length as a low byte then a high byte, then the data:
            // inLen 300 gives 2C 01. Data longer than inLen is cut, and shorter data leaves zero
            // fill.
            byte[] B1 = new byte[inLen + 1 + 2];
            B1[0] = (byte)iItem;
            B1[1] = (byte)(inLen % 256);
            B1[2] = (byte)(inLen / 256);
            Array.Copy(inData, 0, B1, 3, inData.Length > inLen ? inLen : inData.Length);
            return B1;
        }

        //for 2000
        public byte[] bCard14;
        public byte[] bCardName16;

        public bool bUseF3;
        public bool bUseFA;
        public bool bUseFP;

        public bool b7Byte;
        public bool bIsTz;

        public bool bIsHoliday;
    }
}
