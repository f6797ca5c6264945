/*
 * Encodes and decodes the byte payloads of a device's numbered commands, such as door I/O, relays,
 * cards, swipe records, attendance tables and floors. Each reader checks a leading status byte,
 * where zero means success, and on failure copies an error code into iError. On success it decodes
 * the reply into this class's public fields or dictionaries. Each writer builds a request byte
 * array from those same fields, so a read, an edit and a write all pass through shared state.
 * Several commands take a spec string of "{key:value}" groups. The spec seeds a dictionary that
 * readers fill from reply bytes and writers turn back into bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CommLibrary;

namespace EvbeVex
{
    /// <summary>
    /// Holds the last decoded state of every command in public members, so the value a get method
    /// leaves is what the matching set method sends unless the caller changes it in between.
    /// </summary>
    public class clUniBase
    {
        #region 宣告
        /// <summary>
        /// Filled by doGET_DOORIO2104Base. doSET_DOORIO2103Base sends only element 0.
        /// </summary>
        public strUniDoorIO[] stUniDoorIO;
        /// <summary>
        /// doGET_RELAY2101Base replaces this with a one-element array, and doSET_RELAY2100Base
        /// reads element 0.
        /// </summary>
        public strUniRelay[] stUniRelay;
        /// <summary>
        /// Sized by the door count in a 2105 reply, one entry per door.
        /// </summary>
        public strUniDoorStatus[] stUniDoorStatus;
        public strUniDoorsProperty[] stUniDoorsProperty;
        /// <summary>
        /// Filled by the 210D reader. The 210C writer takes its settings as a parameter instead of
        /// reading this field.
        /// </summary>
        public strUniMifare stUniMifare;
        /// <summary>
        /// Set by doGET_TIMECAL2005Base and read by doSET_TIMECAL2004Base.
        /// </summary>
        public strUniTimeCal stUniTimeCal;
        /// <summary>
        /// Only read, by doSET_INITIAL2008, so the caller must fill it before that call.
        /// </summary>
        public strUniInitial stUniInitial;
        /// <summary>
        /// Filled by the 2601 reader and sent back by the 2600 writer in the same five-byte layout.
        /// </summary>
        public strUniFloorCTRL stUniFloorCTRL;
        /// <summary>
        /// After a 2603 read this holds the last floor decoded, while listUniFlrParam holds them
        /// all.
        /// </summary>
        public strUniFlrParam stUniFlrParam;
        /// <summary>
        /// The full floor table: the 2603 reader fills it and the 2602 writer sends it.
        /// </summary>
        public List<strUniFlrParam> listUniFlrParam;

        /// <summary>
        /// Keys are opcodes written as four uppercase hex digits. Values are the hex text of each
        /// opcode's value bytes.
        /// </summary>
        public Dictionary<string, string> dicSYS01 = new Dictionary<string, string>(); //1.3.1	取得系統資訊2001
        /// <summary>
        /// Keys are decimal item numbers 1 to 12 and values two hex digits. This dictionary is
        /// shared by the 2007 reader and the 2006 writer.
        /// </summary>
        public Dictionary<string, string> dicUI05 = new Dictionary<string, string>();  //1.3.4.2	設定使用者UI格式2006
        /// <summary>
        /// Keys "0001" to "0026" hold the 26 advanced-control fields as hex text, shared by the
        /// 2107 reader and the 2106 writer.
        /// </summary>
        public Dictionary<string, string> dicDoorPorperty = new Dictionary<string, string>();
        /// <summary>
        /// Each key gives a byte range of the attendance parameter block, and its value is the hex
        /// text of those bytes.
        /// </summary>
        public Dictionary<string, string> dicTaParam = new Dictionary<string, string>();  //1.3.5.9	設定考勤參數2509
        /// <summary>
        /// Keyed by the caller's ikey, so each table entry read is kept under its own number.
        /// </summary>
        public Dictionary<int, strUniBell> dicHTABell = new Dictionary<int, strUniBell>();  //1.3.5.2	设定响铃时段表2502
        /// <summary>
        /// Keyed by the caller's ikey, like dicHTABell.
        /// </summary>
        public Dictionary<int, strUniShift> dicHTAShift = new Dictionary<int, strUniShift>();  //1.3.5.7	设定班次表2507
        /// <summary>
        /// Same offset-and-length key form as dicTaParam, filled by the 2504 reader and written out
        /// by the 2503 writer.
        /// </summary>
        public Dictionary<string, string> dicDaySave = new Dictionary<string, string>();  //1.3.5.12	设定考勤天数保存设置2503

        public Dictionary<string, clUniCardAccess[]> dicCard = new Dictionary<string, clUniCardAccess[]>();  //1.1.2	讀取卡片權限2203
        public int[] UIFORMAT_ItemLength = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        //UI格式長度

        //20/01 取得系統資訊2001	取得系統資訊2001
        protected bool doGET_INFO2001Base(byte[] inData, string sCMD20_01, ref int iError)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD20_01, "{.+?}", RegexOptions.IgnoreCase);
            dicSYS01.Clear();
            // On success the reply after the status byte is a run of records. Each record is a
            // 1-byte opcode, a 1-byte length and that many value bytes, and the run ends at a zero
            // opcode or at the end of the buffer.
            if (inData[0] == 0)
            {
                Int32 ipos = 1;
                int iOpcode = 0, iOpLen = 0;
                do
                {
                    // This check and the one after the opcode stop a reply cut off mid-header
                    // without reading past the array.
                    if (ipos >= inData.Length)
                        break;
                    iOpcode = inData[ipos];
                    if (iOpcode == 0x00)
                        break;
                    ipos += 1;
                    if (ipos >= inData.Length)
                        break;
                    iOpLen = inData[ipos];
                    ipos += 1;
                    try
                    {
                        string stmpvalue = "";
                        // Opcode 0x12 becomes key "0012". A repeated opcode overwrites the earlier
                        // value instead of adding a second entry.
                        if (dicSYS01.TryGetValue(iOpcode.ToString("X04"), out stmpvalue))
                            dicSYS01[iOpcode.ToString("X04")] = CommMsg.Bytes2HexStr(inData, ipos, iOpLen, false);
                        else
                            dicSYS01.Add(iOpcode.ToString("X04"), CommMsg.Bytes2HexStr(inData, ipos, iOpLen, false));
                    }
                    catch { }
                    // ipos moves past the value even when storing it threw, so a value running
                    // past the end makes the next bounds check end the loop.
                    ipos += iOpLen;
                } while (iOpcode != 0x00);
            }
            else
            {
                bRes = false;
                // The error code is taken from byte 1, the byte after the status.
                iError = inData[1];
            }
            return bRes;
        }

        //20 03 要求目前時間 2003 目前時間應答
        //inDataLen 指傳回資料長度
        //outDateTime指傳回日期時間
        //iError 指傳回錯誤代碼
        public bool doGET_DATETIME2003(byte[] inData, ref DateTime outDateTime, ref int iError)
        {
            bool bRes = true;
            try
            {//1.3.1.5
                // The reply holds year, month and day in bytes 1 to 3, skips byte 4, and holds
                // hour, minute and second in bytes 5 to 7. Each byte is printed as two hex digits,
                // so 0x09 becomes "09", and the resulting digits are parsed as a decimal date.
                if (inData[0] == 0)
                {
                    // The century comes from the first two digits of the current year. A byte with
                    // a nibble above 9, or an impossible date, fails the parse and lands in the
                    // catch, returning false with outDateTime unchanged.
                    outDateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy").Substring(0, 2) + inData[1].ToString("X02") + "-" + inData[2].ToString("X02") + "-" + inData[3].ToString("X02") + " " + inData[5].ToString("X02") + ":" + inData[6].ToString("X02") + ":" + inData[7].ToString("X02"));
                }
                else
                {
                    bRes = false;
                }
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        //20 04 設定時間校正及校正時間 2004 時間校正設定應答
        //inData 指設定資料 
        //inDataLen 指設定資料長度 
        //iError 指傳回錯誤代碼 
        protected bool doSET_TIMECAL2004Base(ref byte[] outData)
        {
            bool bRes = true;
            try
            {//1.3.1.8
                // The buffer is resized to exactly three bytes: a zero, the calibration hour, then
                // the adjustment seconds, each cut to one byte by its cast.
                Array.Resize(ref outData, 3);
                outData[0] = 0x00;
                outData[1] = (byte)stUniTimeCal.iTimeHour;
                outData[2] = (byte)stUniTimeCal.iTimeAdjustSecond;
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        //20 05 讀取時間校正及校正時間 2005 時間校正讀取應答
        //inDataLen 指設定資料長度 
        //iError 指傳回錯誤代碼 
        protected bool doGET_TIMECAL2005Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            // Bytes 1 and 2 mirror what doSET_TIMECAL2004Base sends. stUniTimeCal is replaced only
            // on a zero status.
            if (inData[0] == 0)
            {//1.3.1.8
                stUniTimeCal = new strUniTimeCal();
                stUniTimeCal.iTimeHour = inData[1];
                stUniTimeCal.iTimeAdjustSecond = inData[2];
            }
            else
            {
                bRes = false;
                // Here the error code is the status byte itself, not the byte after it.
                iError = inData[0];
            }
            return bRes;
        }

        //20 07 讀取使用者UI格式 2007 讀取使用者UI格式應答
        //inData 指讀取資料
        //inDataLen 指讀取資料長度 
        //sCMD20_07 指定傳入參數取得 
        //iError 指傳回錯誤代碼 
        protected bool doGET_UIFORMAT2007Base(byte[] inData, string sCMD20_07, ref int iError)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            // Each "{key:value}" group becomes one entry. The lazy pattern stops at the first
            // closing brace, and any text after a second colon in a group is dropped.
            MatchCollection mc = Regex.Matches(sCMD20_07, "{.+?}", RegexOptions.IgnoreCase);
            // Clearing first means the spec alone decides which items are read. A spec with a
            // repeated key makes Add throw out of the method, because this loop runs before the
            // try.
            dicUI05.Clear();
            if (dicUI05.Count == 0)
                foreach (Match m in mc)
                { string[] s = m.Value.Substring(1, m.Length - 2).Split(':'); dicUI05.Add(s[0], s[1]); }

            try
            {//1.3.4.2
                struUIFormat stTemp = new struUIFormat();
                // clSturctByte.Deserialize unpacks the whole reply into struUIFormat, so the reply
                // layout must match that struct.
                stTemp = clSturctByte.Deserialize<struUIFormat>(inData);
                foreach (KeyValuePair<String, String> kv in dicUI05.ToArray())
                {
                    // Keys must be decimal numbers. Items 1 to 12 are overwritten with their
                    // struct field as two hex digits, and any other key keeps the value the spec
                    // gave it. A non-numeric key ends the whole read in the catch.
                    int iSwitch = Convert.ToInt16(kv.Key);
                    switch (iSwitch)
                    {
                        case 1: dicUI05[kv.Key] = stTemp.bDoorNo.ToString("X02"); break;
                        case 2: dicUI05[kv.Key] = stTemp.bLanguage.ToString("X02"); break;
                        case 3: dicUI05[kv.Key] = stTemp.bDateDisplayFormat.ToString("X02"); break;
                        case 4: dicUI05[kv.Key] = stTemp.bLCDBacklightMode.ToString("X02"); break;
                        case 5: dicUI05[kv.Key] = stTemp.bKeypadBacklightMode.ToString("X02"); break;
                        case 6: dicUI05[kv.Key] = stTemp.bMsgTimeout.ToString("X02"); break;
                        case 7: dicUI05[kv.Key] = stTemp.bLockNumberKeypad.ToString("X02"); break;
                        case 8: dicUI05[kv.Key] = stTemp.bLockFunctionKey.ToString("X02"); break;
                        case 9: dicUI05[kv.Key] = stTemp.bCardDisplayMode.ToString("X02"); break;
                        case 10: dicUI05[kv.Key] = stTemp.bBackgroundMode.ToString("X02"); break;
                        case 11: dicUI05[kv.Key] = stTemp.bVolume.ToString("X02"); break;
                        case 12: dicUI05[kv.Key] = stTemp.bVoice.ToString("X02"); break;
                    }
                }
            }
            catch
            {
                bRes = false;
                // A failed parse reports byte 1 of the reply as the error.
                iError = inData[1];
            }
            return bRes;
        }

        //20 06 設定使用者UI格式 2006 設定使用者UI格式應答
        //inData 指設定資料 
        //inDataLen 指設定資料長度 
        //sCMD20_06 指定傳入參數設定 
        //iError 指傳回錯誤代碼 
        protected bool doSET_UIFORMAT2006Base(ref byte[] inData, string sCMD20_06)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD20_06, "{.+?}", RegexOptions.IgnoreCase);

            // The dictionary is seeded from the spec only when it is empty. Items read by 2007 or
            // edited by the caller since then are sent as they stand, and the spec's values are
            // ignored.
            if (dicUI05.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicUI05.Add(s[0], s[1]);
                }
            int ipos = 0;
            // Items missing from the dictionary leave their struct field at zero. A value that
            // fails to parse or exceeds FF also leaves its field at zero, because each item's
            // failure is caught on its own and the loop goes on.
            struUIFormat stTemp = new struUIFormat();


            foreach (KeyValuePair<String, String> kv in dicUI05.ToArray())
            {
                try
                {
                    int iSwitch = Convert.ToInt16(kv.Key);
                    switch (iSwitch)
                    {
                        // Values are read as hex, as the read method writes them, so "1E" gives
                        // 30 and a value read back is set unchanged.
                        case 1: stTemp.bDoorNo = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 2: stTemp.bLanguage = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 3: stTemp.bDateDisplayFormat = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 4: stTemp.bLCDBacklightMode = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 5: stTemp.bKeypadBacklightMode = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 6: stTemp.bMsgTimeout = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 7: stTemp.bLockNumberKeypad = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 8: stTemp.bLockFunctionKey = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 9: stTemp.bCardDisplayMode = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 10: stTemp.bBackgroundMode = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 11: stTemp.bVolume = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        case 12: stTemp.bVoice = Convert.ToByte(Convert.ToInt16(dicUI05[kv.Key], 16)); break;
                        default: break;
                    }
                }
                catch
                {
                }
            }

            //將 UIFORMAT  struct 結構轉成 byte[] 準備填資料
            inData = clSturctByte.Serialize(stTemp);
            // inData now holds the serialized struct in place of the caller's array. The method
            // returns true even when items were skipped.
            return bRes;
        }

        //25 03 設定考勤天數保存設置 2503 设定考勤天数保存设置应答
        //inData 指設定資料  
        //SCMD25_03 指定傳入參數設定 
        protected bool doSETDAYSAVE2503Base(ref byte[] inData, string SCMD25_03)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(SCMD25_03, "{.+?}", RegexOptions.IgnoreCase);

            if (dicUI05.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicUI05.Add(s[0], s[1]);
                }

            // In each key, characters 0 to 3 are the offset in hex and everything after character
            // 4 is the length in decimal. A key starting "0010" therefore writes at byte 16 of the
            // caller's buffer, which must already be long enough, since it is never resized.
            foreach (KeyValuePair<String, String> kv in dicDaySave.ToArray())
            {
                try
                {
                    int ipos = Convert.ToInt16(kv.Key.Substring(0, 4), 16);
                    int i = ipos;
                    int ilen = Convert.ToInt16(kv.Key.Substring(5));
                    byte[] btemp = new byte[ilen]; //ilen 資料長度
                    btemp = CommMsg.HexStrToBytes(dicDaySave[kv.Key]);
                    // The number of bytes copied is the value's own length, not the key's. A bad
                    // key or a copy past the buffer end is swallowed, the remaining keys still go,
                    // and true is returned.
                    Array.Copy(btemp, 0, inData, i, btemp.Length);
                }
                catch { }
            }
            return bRes;
        }

        //20 08 設定系統初始化 2008 應答
        //inData 指設定資料
        //inDataLen 指設定資料長度
        //iLegalCardType 指定傳入參數設定
        //iError 指傳回錯誤代碼
        public bool doSET_INITIAL2008(ref byte[] outData)
        {
            bool bRes = true;
            Array.Resize(ref outData, 2);
            try
            {
                // The three init values are added into one byte, so values 1, 2 and 4 give 7.
                outData[0] = (byte)(stUniInitial.iInitLegalCard + stUniInitial.iInitDefault + stUniInitial.iInitSwip);
                outData[1] = (byte)stUniInitial.iMemoryMode;
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        //21 04 要求門口輸出入參數 2104 門口輸出入參數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度 
        //iError 指傳回錯誤代碼
        protected bool doGET_DOORIO2104Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            // Byte 1 is a door count, but only the first 13-byte door record, starting at byte 2,
            // is decoded. It goes into element 0 of a fresh four-element array.
            if (inData[0] == 0)
            {//1.3.2.2
                int DoorCnt = inData[1];
                int[] DoorLen = new int[10] { 1, 2, 2, 1, 1, 1, 2, 1, 1, 1 };
                stUniDoorIO = new strUniDoorIO[4];
                int ipos = 2;
                try
                {
                    // A reply shorter than the record throws inside the try and is swallowed.
                    // Later fields stay unset and the method still returns true.
                    int i = 0;
                    stUniDoorIO[i].iDoorNo = inData[ipos]; //門號碼
                    // Two-byte fields are little-endian, low byte first, so 0x03 0x00 gives 3 and
                    // 0x00 0x01 gives 256.
                    stUniDoorIO[i].iDoorRelay = inData[ipos + 1] + inData[ipos + 2] * 256;//繼電器
                    stUniDoorIO[i].iDoorAlarm = inData[ipos + 3] + inData[ipos + 4] * 256;//外接警報
                    stUniDoorIO[i].iDoorPush = inData[ipos + 5];//門內強 推門 (0)不檢查(1)NO(2)NC
                    stUniDoorIO[i].iDoorCase = inData[ipos + 6];//門內強 外盒  (0)不檢查(1)NO(2)NC
                    stUniDoorIO[i].iDoorSensor = inData[ipos + 7];//門內強 門磁  (0)不檢查(1)NO(2)NC
                    stUniDoorIO[i].iDoorDetectTime = inData[ipos + 8] + inData[ipos + 9] * 256;//開門偵側時間
                    stUniDoorIO[i].iDoorDetectAlarm = inData[ipos + 10];//開門後逾時警鈴
                    stUniDoorIO[i].iDoorRelayMode = inData[ipos + 11];//繼電器 控制方式
                    stUniDoorIO[i].iCaseDetectAlarm = inData[ipos + 12];//外盒逾時警報
                }
                catch { }
                ipos += 13;
            }
            else
            {
                bRes = false;
                iError = inData[1];
            }
            return bRes;
        }

        //21 00 設定繼電器控制參數 2100 繼電器控制參數設定應答
        //inData 指設定資料 
        //inDataLen 指設定資料長度
        //iError 指傳回錯誤代碼
        protected byte[] doSET_RELAY2100Base()
        {
            // The request is five bytes: door 1 fixed, two zero bytes, then the relay time from
            // stUniRelay[0], low byte first. A time of 500 is sent as 0xF4 0x01.
            byte[] outData = new byte[5];
            outData[0] = (byte)(0x01);//DoorNo
            outData[1] = (byte)(0x00);//Low-Word Msec 0xFFFF 進行切換
            outData[2] = (byte)(0x00);//Hi-Word  Msec 每100ms 為單位
            try
            {
                // If stUniRelay is null or empty, the catch leaves bytes 3 and 4 at zero and the
                // buffer is still returned.
                outData[3] = (byte)(stUniRelay[0].iDoorRelayTime % 256);
                outData[4] = (byte)(stUniRelay[0].iDoorRelayTime / 256);
            }
            catch
            { }
            return outData;
        }

        //21 01 讀取繼電器控制參數 2101 繼電器控制參數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //iError 指傳回錯誤代碼 
        protected bool doGET_RELAY2101Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            // No status byte is checked. The relay time comes from bytes 3 and 4, and a shorter
            // reply throws out of the method because there is no try.
            stUniRelay = new strUniRelay[1];
            stUniRelay[0].iDoorRelayTime = inData[3] + inData[4] * 256;
            return bRes;
        }

        //21 03 設定門口輸出入參數 2103 門口輸出入參數設定應答
        //inData 指設定資料
        //inDataLen 指設定資料長度 
        //iError 指傳回錯誤代碼
        protected byte[] doSET_DOORIO2103Base()
        {//1.3.2.2
            // The request is sixteen bytes: a zero, a door count fixed at 1, then door 0's record
            // in the order the 2104 reader decodes it, with two-byte values split low byte first.
            byte[] outData = new byte[16];
            outData[0] = (byte)0;//Error
            outData[1] = 1;//count

            bool bRes = true;
            try
            {
                // Any exception here, for example stUniDoorIO being null, leaves the remaining
                // bytes at zero. The partly filled buffer is returned either way.
                int ipos = 2;
                outData[ipos] = (byte)stUniDoorIO[0].iDoorNo;
                outData[ipos + 1] = (byte)(stUniDoorIO[0].iDoorRelay % 256);
                outData[ipos + 2] = (byte)(stUniDoorIO[0].iDoorRelay / 256);
                outData[ipos + 3] = (byte)(stUniDoorIO[0].iDoorAlarm % 256);
                outData[ipos + 4] = (byte)(stUniDoorIO[0].iDoorAlarm / 256);
                outData[ipos + 5] = (byte)stUniDoorIO[0].iDoorPush;
                outData[ipos + 6] = (byte)stUniDoorIO[0].iDoorCase;
                outData[ipos + 7] = (byte)stUniDoorIO[0].iDoorSensor;
                outData[ipos + 8] = (byte)(stUniDoorIO[0].iDoorDetectTime % 256);
                outData[ipos + 9] = (byte)(stUniDoorIO[0].iDoorDetectTime / 256);
                outData[ipos + 10] = (byte)stUniDoorIO[0].iDoorDetectAlarm;
                outData[ipos + 11] = (byte)stUniDoorIO[0].iDoorRelayMode;
                outData[ipos + 12] = (byte)0;
                outData[ipos + 11] = (byte)stUniDoorIO[0].iDoorRelayMode;
                outData[ipos + 12] = (byte)stUniDoorIO[0].iCaseDetectAlarm;
                outData[ipos + 13] = (byte)0;//強制撬門狀態 保留               
            }
            catch
            {
                bRes = false;
            }
            return outData;
        }

        //21 05 要求門磁狀態 2105 門磁狀態應答
        //inData 指取得資料
        //inDataLen 指取得資料長度 
        //iError 指傳回錯誤代碼
        protected bool doGET_DOORSEN2105Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            if (inData[0] == 0)
            {//1.3.2.5
                int DoorCnt = inData[1];
                // Each door takes seven bytes starting at byte 2, so door i begins at 2 + 7*i.
                stUniDoorStatus = new strUniDoorStatus[DoorCnt];
                int ipos = 2;
                for (int i = 0; i < DoorCnt; i++)
                {
                    // A reply shorter than the count promises is caught door by door. Those
                    // entries stay as the array created them and the method still returns true.
                    try
                    {
                        stUniDoorStatus[i].iDoorNo = inData[ipos]; //門號碼
                        stUniDoorStatus[i].iStatusPush = inData[ipos + 1]; //推門狀態
                        stUniDoorStatus[i].iStatusDoor = inData[ipos + 2]; //門狀態
                        stUniDoorStatus[i].iStatusCase = inData[ipos + 3]; //外盒狀態
                        stUniDoorStatus[i].iStatusRelay = inData[ipos + 4]; //繼電器狀態
                        stUniDoorStatus[i].iStatusAlarm = inData[ipos + 5]; //外接警報狀態
                        stUniDoorStatus[i].iStatusforce = inData[ipos + 6]; //強制撬門狀態
                    }
                    catch { }
                    ipos += 7;
                }
            }
            else
            {
                bRes = false;
                iError = inData[1];
            }
            return bRes;
        }

        //21 06 設定進階控制參數 2106 進階控制參數應答
        //inData 指設定資料
        //inDataLen 指設定資料長度
        //sCMD21_06 指定傳入參數設定
        //iError 指傳回錯誤代碼
        protected bool doSET_MCODE2106Base(ref byte[] inData, string sCMD21_06)
        {
            bool bRes = true;
            MatchCollection mc = Regex.Matches(sCMD21_06, "{.+?}", RegexOptions.IgnoreCase);
            ArrayList myAL = new ArrayList();
            // Seeded from the spec only when empty, so values from a 2107 read or caller edits are
            // what get sent.
            if (dicDoorPorperty.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicDoorPorperty.Add(s[0], s[1]);
                }
            // The hex text starts with the fixed "001A" and then appends fields 1 to 26 in order.
            // One-byte fields take two hex digits and two-byte fields take four, with zeros for
            // any field absent from the dictionary.
            string stmpdoorporperty = "001A";
            for (int i = 1; i <= 26; i++)
            {
                string stmpfiled = "";
                switch (i)
                {
                    case 1: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    // Fields 2, 6, 9, 10 and 18 are two bytes wide. Only a value of exactly four
                    // characters is used; anything else is sent as "0000".
                    case 2: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) { if (stmpfiled.Length == 4) stmpdoorporperty += stmpfiled.Substring(0, 4); else stmpdoorporperty += "0000"; } else stmpdoorporperty += "0000"; break;
                    case 3: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 4: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 5: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 6: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) { if (stmpfiled.Length == 4) stmpdoorporperty += stmpfiled.Substring(0, 4); else stmpdoorporperty += "0000"; } else stmpdoorporperty += "0000"; break;
                    case 7: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 8: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 9: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) { if (stmpfiled.Length == 4) stmpdoorporperty += stmpfiled.Substring(0, 4); else stmpdoorporperty += "0000"; } else stmpdoorporperty += "0000"; break;
                    case 10: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) { if (stmpfiled.Length == 4) stmpdoorporperty += stmpfiled.Substring(0, 4); else stmpdoorporperty += "0000"; } else stmpdoorporperty += "0000"; break;
                    case 11: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            // Fields 11 to 13 are 16 bytes each. A 32-character value is used as
                            // is, and a shorter one is padded on the right with zeros and cut to
                            // 32, so "12AB" becomes "12AB" followed by 28 zeros.
                            if (stmpfiled.Length == 32) stmpdoorporperty += stmpfiled.Substring(0, 32); else
                            {
                                stmpfiled += "00000000000000000000000000000000";
                                stmpfiled = stmpfiled.Substring(0, 32);
                                stmpdoorporperty += stmpfiled;
                            }
                        }
                        else stmpdoorporperty += "00000000000000000000000000000000"; break;
                    case 12: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            if (stmpfiled.Length == 32) stmpdoorporperty += stmpfiled.Substring(0, 32); else
                            {
                                stmpfiled += "00000000000000000000000000000000";
                                stmpfiled = stmpfiled.Substring(0, 32);
                                stmpdoorporperty += stmpfiled;
                            }
                        }
                        else stmpdoorporperty += "00000000000000000000000000000000"; break;
                    case 13: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            if (stmpfiled.Length == 32) stmpdoorporperty += stmpfiled.Substring(0, 32); else
                            {
                                stmpfiled += "00000000000000000000000000000000";
                                stmpfiled = stmpfiled.Substring(0, 32);
                                stmpdoorporperty += stmpfiled;
                            }
                        }
                        else stmpdoorporperty += "00000000000000000000000000000000"; break;
                    case 14: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 15: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 16: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 17: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 18: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) { if (stmpfiled.Length == 4) stmpdoorporperty += stmpfiled.Substring(0, 4); else stmpdoorporperty += "0000"; } else stmpdoorporperty += "0000"; break;
                    case 19: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 20: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 21: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 22: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 23: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled)) stmpdoorporperty += stmpfiled; else stmpdoorporperty += "00"; break;
                    case 24: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            try
                            {
                                // Fields 24 and 26 are kept only if they parse as a 16-bit hex
                                // number, and field 25 only if it parses as a 32-bit one.
                                // Otherwise zeros of the field's width are sent, and the parsed
                                // number itself is not used.
                                int ii = Convert.ToInt16(stmpfiled, 16);
                                stmpdoorporperty += stmpfiled;
                            }
                            catch { stmpdoorporperty += "00"; }
                        }
                        else stmpdoorporperty += "00"; break;
                    case 25: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            try
                            {
                                int ii = Convert.ToInt32(stmpfiled, 16);
                                stmpdoorporperty += stmpfiled;
                            }
                            catch { stmpdoorporperty += "0000"; }
                        }
                        else stmpdoorporperty += "0000"; break;
                    case 26: if (dicDoorPorperty.TryGetValue(i.ToString("0000"), out stmpfiled))
                        {
                            try
                            {
                                int ii = Convert.ToInt16(stmpfiled, 16);
                                stmpdoorporperty += stmpfiled;
                            }
                            catch { stmpdoorporperty += "00"; }
                        }
                        else stmpdoorporperty += "00"; break;
                }
            }

            // inData is replaced by the bytes of the hex text, and true is returned whatever the
            // fields held.
            if (stmpdoorporperty.Length > 0)
                inData = CommMsg.HexStrToBytes(stmpdoorporperty);
            return bRes;
        }

        //21 07 讀取進階控制參數 2107 進階控制參數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度 
        //sCMD21_07 指定傳入參數取得 
        //iError 指傳回錯誤代碼
        protected bool doGET_MCODE2107Base(byte[] inData, int inDataLen, string sCMD21_07, ref int iError)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD21_07, "{.+?}", RegexOptions.IgnoreCase);
            // The spec resets the dictionary, and reply fields then overwrite entries "0001" to
            // "0026" in turn.
            dicDoorPorperty.Clear();
            if (dicDoorPorperty.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicDoorPorperty.Add(s[0], s[1]);
                }
            // The reply is walked as hex text, two characters per byte, cutting each field off the
            // front with the widths the 2106 builder uses. For example, field 2 takes four
            // characters and fields 11 to 13 take 32.
            string stemp = CommMsg.Bytes2HexStr(inData, false);
            int istep = 1;
            int istr = 2;
            do
            {
                switch (istep)
                {
                    case 1: istr = 2; dicDoorPorperty["0001"] = stemp.Substring(0, istr); break;
                    case 2: istr = 4; dicDoorPorperty["0002"] = stemp.Substring(0, istr); break;
                    case 3: istr = 2; dicDoorPorperty["0003"] = stemp.Substring(0, istr); break;
                    case 4: istr = 2; dicDoorPorperty["0004"] = stemp.Substring(0, istr); break;
                    case 5: istr = 2; dicDoorPorperty["0005"] = stemp.Substring(0, istr); break;
                    case 6: istr = 4; dicDoorPorperty["0006"] = stemp.Substring(0, istr); break;
                    case 7: istr = 2; dicDoorPorperty["0007"] = stemp.Substring(0, istr); break;
                    case 8: istr = 2; dicDoorPorperty["0008"] = stemp.Substring(0, istr); break;
                    case 9: istr = 4; dicDoorPorperty["0009"] = stemp.Substring(0, istr); break;
                    case 10: istr = 4; dicDoorPorperty["0010"] = stemp.Substring(0, istr); break;
                    case 11: istr = 4 * 8; dicDoorPorperty["0011"] = stemp.Substring(0, istr); break;
                    case 12: istr = 4 * 8; dicDoorPorperty["0012"] = stemp.Substring(0, istr); break;
                    case 13: istr = 4 * 8; dicDoorPorperty["0013"] = stemp.Substring(0, istr); break;
                    case 14: istr = 2; dicDoorPorperty["0014"] = stemp.Substring(0, istr); break;
                    case 15: istr = 2; dicDoorPorperty["0015"] = stemp.Substring(0, istr); break;
                    case 16: istr = 2; dicDoorPorperty["0016"] = stemp.Substring(0, istr); break;
                    case 17: istr = 2; dicDoorPorperty["0017"] = stemp.Substring(0, istr); break;
                    case 18: istr = 4; dicDoorPorperty["0018"] = stemp.Substring(0, istr); break;
                    case 19: istr = 2; dicDoorPorperty["0019"] = stemp.Substring(0, istr); break;
                    case 20: istr = 2; dicDoorPorperty["0020"] = stemp.Substring(0, istr); break;
                    case 21: istr = 2; dicDoorPorperty["0021"] = stemp.Substring(0, istr); break;
                    case 22: istr = 2; dicDoorPorperty["0022"] = stemp.Substring(0, istr); break;
                    case 23: istr = 2; dicDoorPorperty["0023"] = stemp.Substring(0, istr); break;
                    case 24: istr = 2; dicDoorPorperty["0024"] = stemp.Substring(0, istr); break;
                    // Fields 25 and 26 are stored only when enough text remains, so a reply that
                    // stops after field 24 ends the walk without error. A reply cut short before
                    // that makes Substring throw out of the method.
                    case 25: istr = 4; if (stemp.Length < istr) break; dicDoorPorperty["0025"] = stemp.Substring(0, istr); break;
                    case 26: istr = 2; if (stemp.Length < istr) break; dicDoorPorperty["0026"] = stemp.Substring(0, istr); break;//1.3.2.7
                    // Text beyond field 26 is consumed two characters per step and not stored.
                    default: istr = 2; break;
                }
                // The walk ends as soon as the text runs out, so it never reads past the data the
                // reply carried.
                if (stemp.Length < istr) break;
                stemp = stemp.Substring(istr);
                if (stemp.Length == 0) break;
                istep++;
            }
            while (stemp.Length > 0);
            return bRes;
        }

        //22 02 讀取MIFARE快取卡結構 210E 讀取MIFARE快取卡結構應答
        //inData 指取得資料
        //inDataLen 指取得資料長度 
        //iError 指傳回錯誤代碼
        protected bool doGET_MIFARE210DBase(byte[] inData, ref int iError)
        {
            bool bRes = true;
            // Bytes 1 to 5 map to the five settings in the order 210C sends them. stUniMifare is
            // replaced only on a zero status.
            if (inData[0] == 0)
            {//1.3.2.13
                stUniMifare = new strUniMifare();
                stUniMifare.iReadMothod = inData[1];
                stUniMifare.iStart = inData[2];
                stUniMifare.iDigital = inData[3];
                stUniMifare.iCompress = inData[4];
                stUniMifare.iBlock = inData[5];
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //22 03 設定MIFARE快取卡結構 210F 設定MIFARE快取卡結構應答
        //inData 由傳入參數 stInMifare 進行設值
        //inMifare 指設定 Mifare 卡片結構
        protected byte[] doSET_MIFARE210CBase(strUniMifare stInUniMifare)
        {//1.3.2.13
            // The request is eleven bytes: the five settings, then a six-byte key taken two hex
            // digits at a time from a 12-character string. "0102030405FF" is sent as 01 02 03 04
            // 05 FF.
            byte[] outData = new byte[11];
            outData[0] = Convert.ToByte(stInUniMifare.iReadMothod);
            outData[1] = Convert.ToByte(stInUniMifare.iStart);
            outData[2] = Convert.ToByte(stInUniMifare.iDigital);
            outData[3] = Convert.ToByte(stInUniMifare.iCompress);
            outData[4] = Convert.ToByte(stInUniMifare.iBlock);
            // A missing key, or one of any other length, sends six 0xFF bytes. A 12-character key
            // with a non-hex digit, or a setting above 255, throws out of the method.
            if (string.IsNullOrEmpty(stInUniMifare.sKey) || stInUniMifare.sKey.Length != 12)
            {
                outData[5] = 0xFF;
                outData[6] = 0xFF;
                outData[7] = 0xFF;
                outData[8] = 0xFF;
                outData[9] = 0xFF;
                outData[10] = 0xFF;
            }
            else
            {
                outData[5] = Convert.ToByte(stInUniMifare.sKey.Substring(0, 2), 16);
                outData[6] = Convert.ToByte(stInUniMifare.sKey.Substring(2, 2), 16);
                outData[7] = Convert.ToByte(stInUniMifare.sKey.Substring(4, 2), 16);
                outData[8] = Convert.ToByte(stInUniMifare.sKey.Substring(6, 2), 16);
                outData[9] = Convert.ToByte(stInUniMifare.sKey.Substring(8, 2), 16);
                outData[10] = Convert.ToByte(stInUniMifare.sKey.Substring(10, 2), 16);
            }
            return outData;
        }

        //22 00 要求記錄總數 2200 記錄總數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //outCardRecord 指傳回卡片刷卡記錄 
        //outSwipRecords 指傳回事件刷卡記錄
        //iError 指傳回錯誤代碼
        protected bool doGET_TOTAL2200Base(byte[] inData, ref int outCardRecord, ref int outSwipRecords, ref int iError)
        {
            bool bRes = true;
            if (inData[0] == 0)
            {//1.1.1
                // Each count is a four-byte little-endian number, starting at byte 1 and byte 5.
                // Bytes 10 27 00 00 give 0x2710, which is 10000.
                outCardRecord = inData[1] + inData[2] * 256 + inData[3] * 256 * 256 + inData[4] * 256 * 256 * 256;
                outSwipRecords = inData[5] + inData[6] * 256 + inData[7] * 256 * 256 + inData[8] * 256 * 256 * 256;
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //22 03 讀取卡片權限 2203 讀取卡片權限應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //cards 指傳回卡用格式
        //iError 指傳回錯誤代碼
        protected bool doREADCARD2203Base(byte[] inData, ref clUniCardAccess[] cards, ref int iError)
        {//1.1.2
            bool bRes = true;
            // The reply is a status byte and a card count, then for each card a 16-byte number, an
            // item count, and that many items. Each item is a 1-byte opcode, a 2-byte
            // little-endian length and the value.
            if (inData[0] == 0)//1.1.1.5
            {//前2BYTE不讀取
                int DoorCnt = inData[1];
                // cards is resized to the promised count, and entries after an early stop stay
                // null.
                Array.Resize(ref cards, DoorCnt);
                int ipos = 2;
                //卡號
                for (int i = 0; i < DoorCnt; i++)
                {//一次好幾個卡號也不怕解析出錯
                    // A card needs 17 bytes for its number and item count. With fewer left, the
                    // read is marked failed and stops.
                    if (ipos + 17 > inData.Length) { bRes = false; break; }

                    clUniCardAccess termodel = new clUniCardAccess();
                    // A first byte above 128 marks a hex number whose low seven bits give its
                    // digit count. Otherwise the 16 bytes are read as text, with NULs and spaces
                    // stripped.
                    termodel.Cardno = inData[ipos] > 128 ? CommMsg.Bytes2HexStr(inData, ipos, 16, false) : CommMsg.ByteArrayToString(inData, ipos, 16);
                    termodel.Cardno = termodel.Cardno.Replace('\0', ' ');
                    termodel.Cardno = termodel.Cardno.Replace(" ", "");
                    // A number made entirely of F digits ends the list early without an error.
                    if (termodel.Cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF") break;
                    if (inData[ipos] > 128)
                    {
                        int removelen = inData[ipos] & 0x7F;
                        // The first two hex characters, the marker byte itself, are dropped and
                        // the digit count is taken from there. A first byte 0x86 followed by 12 34
                        // 56 keeps "123456", and Math.Min keeps a count larger than the remaining
                        // digits from throwing.
                        termodel.Cardno = termodel.Cardno.Substring(2, Math.Min(removelen, termodel.Cardno.Length - 2));
                    }
                    ipos += 16;
                    int item = inData[ipos];//有多少 item 數
                    ipos += 1;
                    //抓取返回該卡號的資料
                    //{0x02	必要	卡原始碼	1	HEX	}
                    //{0x03	必要	卡顯示碼	1	HEX	}
                    //{0x04	非必要	顯示訊息	X	ASCII	由管理人員設定、刷卡後LCD顯示的文字	}
                    //{0x80	非必要	特徵值51版	196 or 256	BYTE	}
                    //{0x81	非必要	特徵值52版	196 or 256	BYTE	}
                    //{0x90	非必要	大頭照	(根據管理人員登錄的圖片)	HEX	}

                    for (int j = 0; j < item; j++)
                    {
                        // An item header needs three bytes and its value oplen more. Running past
                        // the buffer in either fails the whole read, and the card in progress is
                        // not stored.
                        if (ipos + 3 > inData.Length) { bRes = false; break; }
                        int opcode = inData[ipos];
                        int oplen = (inData[ipos + 1] + 256 * inData[ipos + 2]);
                        ipos += 3;
                        if (ipos + oplen > inData.Length) { bRes = false; break; }
                        switch (opcode)
                        {
                            // Opcodes 0x02 and 0x03 both write their value's first byte to
                            // Cardtype, so whichever comes later in the reply decides it.
                            case 0x02: termodel.Cardtype = inData[ipos]; ipos += oplen; break;
                            case 0x03: termodel.Cardtype = inData[ipos]; ipos += oplen; break;
                            // Message, fingerprint and photo values are kept as hex text of their
                            // bytes. An unknown opcode is skipped by its length, so later items
                            // stay aligned.
                            case 0x04: byte[] bb = new byte[oplen];
                                Array.Copy(inData, ipos, bb, 0, oplen);
                                termodel.Displaymsg = CommMsg.Bytes2HexStr(bb, false);
                                ipos += oplen; break;
                            case 0x80: byte[] b80 = new byte[oplen];
                                Array.Copy(inData, ipos, b80, 0, oplen);
                                termodel.Fp51 = CommMsg.Bytes2HexStr(b80, false);
                                ipos += oplen;
                                break;
                            case 0x81: byte[] b81 = new byte[oplen];
                                Array.Copy(inData, ipos, b81, 0, oplen);
                                termodel.Fp52 = CommMsg.Bytes2HexStr(b81, false);
                                ipos += oplen;
                                break;
                            case 0x90: byte[] b90 = new byte[oplen];
                                Array.Copy(inData, ipos, b90, 0, oplen);
                                string face = CommMsg.Bytes2HexStr(b90, false);
                                termodel.Face = face;
                                ipos += oplen;
                                break;
                            default:
                                ipos += oplen; break;
                        }
                    }
                    if (!bRes) break;
                    // A card is stored only after all of its items have parsed.
                    cards[i] = termodel;
                }
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //22 04 讀取事件及刷卡記錄 2204 讀取事件及刷卡記錄應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //swips 指傳回交易格式
        //iError 指傳回錯誤代碼
        protected bool doREADTRANS2204Base(byte[] inData, ref clUniSwip[] swips, ref int iError)
        {
            bool bRes = true;
            // The reply is a status byte, a record count, and one column count shared by every
            // record. Each record then has that many fields, each a 1-byte opcode, a 1-byte length
            // and the value.
            if (inData[0] == 0)
            {//1.1.1.5_1
                int iRecord = inData[1];
                Array.Resize(ref swips, iRecord);
                int ipos = 2;
                // A reply that ends after byte 1 gives zero columns, so every record becomes an
                // empty clUniSwip.
                int icol = ipos < inData.Length ? inData[ipos] : 0;
                ipos += 1;
                for (int i = 0; i < iRecord; i++)
                {
                    clUniSwip termodel = new clUniSwip();
                    termodel.Inout = "";
                    string stemp = "";
                    // These defaults give a record with no 0x03 or 0x0B field node "0" and an
                    // empty in/out value.
                    termodel.Eventnodeno = "0";
                    for (int j = 0; j < icol; j++)
                    {
                        // A field header past the buffer end stops the read with false. The
                        // current record is still stored partly filled, and any later records stay
                        // null.
                        if (ipos + 2 > inData.Length) { bRes = false; break; }
                        int opcode = inData[ipos];
                        int oplen = inData[ipos + 1];
                        ipos += 2;


                        try
                        {
                            // Each field is written to the console before it is decoded.
                            System.Console.WriteLine("irow=" + i.ToString() + ",icol=" + j.ToString() + ",idx=" + opcode.ToString("X02") + "icollen=" + oplen.ToString());
                            switch (opcode)
                            {
                                // The first 14 hex digits of the date value are read as year (4
                                // digits), then month, day, hour, minute and second (2 each).
                                // Fewer digits or an invalid date throws, and only this field is
                                // skipped.
                                case 0x01: string d = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); termodel.Swipdate = Convert.ToDateTime(d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) + " " + d.Substring(8, 2) + ":" + d.Substring(10, 2) + ":" + d.Substring(12, 2)); System.Console.WriteLine("swipdate:" + termodel.Swipdate.ToString()); break;
                                case 0x02: termodel.Eventtype = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;
                                // Only the second byte of the node value is kept, as a decimal
                                // number.
                                case 0x03: stemp = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); termodel.Eventnodeno = inData[ipos + 1].ToString(); break;
                                case 0x04: termodel.Eventcode = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;
                                case 0x05: termodel.Inputmode = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;
                                case 0x07: termodel.Cardevent = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;
                                // Card numbers use the same marker rule as doREADCARD2203Base: a
                                // first byte above 128 means hex, with the digit count in its low
                                // seven bits.
                                case 0x08: termodel.Cardno = inData[ipos] > 128 ? CommMsg.Bytes2HexStr(inData, ipos, oplen, false) : CommMsg.ByteArrayToString(inData, ipos, oplen);
                                    termodel.Cardno = termodel.Cardno.Replace('\0', ' ');
                                    termodel.Cardno = termodel.Cardno.Replace(" ", "");
                                    if (inData[ipos] > 128)
                                    {
                                        int removelen = inData[ipos] & 0x7F;
                                        // Unlike the card reader, the length is not clamped, so a
                                        // count longer than the number throws and that field is
                                        // skipped.
                                        termodel.Cardno = termodel.Cardno.Substring(2, removelen);
                                    }
                                    System.Console.WriteLine("Cardevent:" + termodel.Cardno); break;
                                case 0x0A: termodel.Shiftcode = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;//1.1.1.10
                                case 0x0B: termodel.Inout = CommMsg.Bytes2HexStr(inData, ipos, oplen, false); break;
                                default: break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Decoding errors are logged and caught field by field, so one bad
                            // field does not lose the rest of the record.
                            System.Console.WriteLine("ex:" + ex.Message);
                        }
                        // ipos moves past the value whether or not the field parsed.
                        ipos += oplen;
                    }
                    // The record is stored before the failure check, so a truncated last record is
                    // kept.
                    swips[i] = termodel;
                    if (!bRes) break;
                }
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        /// <summary>
        /// Uses the same layout as doREADTRANS2204Base, but slices values from one hex text of the
        /// whole reply at offset ipos*2 and prints each finished record. Opcodes 0x03 and 0x0B are
        /// not decoded here, so Eventnodeno and Inout keep whatever a new clUniSwip holds.
        /// </summary>
        protected bool doREADTRANS2204DumpBase(byte[] inData, ref clUniSwip[] swips, ref int iError)
        {
            bool bRes = true;
            if (inData[0] == 0)
            {//1.1.1.5_1

                string s = CommMsg.Bytes2HexStr(inData, false);
                int iRecord = inData[1];
                Array.Resize(ref swips, iRecord);
                int ipos = 2;
                int icol = ipos < inData.Length ? inData[ipos] : 0;
                ipos += 1;
                for (int i = 0; i < iRecord; i++)
                {
                    clUniSwip termodel = new clUniSwip();
                    for (int j = 0; j < icol; j++)
                    {
                        if (ipos + 2 > inData.Length) { bRes = false; break; }
                        int opcode = inData[ipos];
                        int oplen = inData[ipos + 1];
                        ipos += 2;
                        try
                        {
                            switch (opcode)
                            {
                                // Slicing past the end of the text throws and is caught, so a
                                // short value skips that field rather than failing the read.
                                case 0x01: string d = s.Substring(ipos * 2, oplen * 2); termodel.Swipdate = Convert.ToDateTime(d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) + " " + d.Substring(8, 2) + ":" + d.Substring(10, 2) + ":" + d.Substring(12, 2)); break;
                                case 0x02: termodel.Eventtype = s.Substring(ipos * 2, oplen * 2); break;
                                case 0x04: termodel.Eventcode = s.Substring(ipos * 2, oplen * 2); break;
                                case 0x05: termodel.Inputmode = s.Substring(ipos * 2, oplen * 2); break;
                                case 0x07: termodel.Cardevent = s.Substring(ipos * 2, oplen * 2); break;
                                case 0x08: termodel.Cardno = inData[ipos] > 128 ? s.Substring(ipos * 2, oplen * 2) : CommMsg.ByteArrayToString(inData, ipos, oplen);
                                    termodel.Cardno = termodel.Cardno.Replace('\0', ' ');
                                    termodel.Cardno = termodel.Cardno.Replace(" ", "");
                                    if (inData[ipos] > 128)
                                    {
                                        int removelen = inData[ipos] & 0x7F;
                                        termodel.Cardno = termodel.Cardno.Substring(2, removelen);
                                    }
                                    break;
                                case 0x0A: termodel.Shiftcode = s.Substring(ipos * 2, oplen * 2); break;//1.1.1.10
                                default: break;
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine("ex:" + ex.Message);
                        }
                        ipos += oplen;
                    }
                    swips[i] = termodel;
                    System.Console.WriteLine(termodel.ToString());
                    if (!bRes) break;
                }
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //25 08 設定考勤參數 2508 考勤參數應答
        //inData 指設定資料
        //inDataLen 指設定資料長度
        protected bool doSET_TAPARAM2508Base(ref byte[] inData, string sCMD25_09)
        {//1.3.5.9
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD25_09, "{.+?}", RegexOptions.IgnoreCase);

            // Seeded from the spec only when empty, so values read by 2509 or set by the caller
            // are the ones written.
            if (dicTaParam.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicTaParam.Add(s[0], s[1]);
                }
            foreach (KeyValuePair<String, String> kv in dicTaParam.ToArray())
            {
                try
                {
                    // In each key, characters 0 to 3 are the byte offset in hex and everything
                    // after character 4 is the length in decimal. The value's bytes are copied
                    // into the caller's buffer at that offset, so the buffer must already be long
                    // enough.
                    int ipos = Convert.ToInt16(kv.Key.Substring(0, 4), 16);
                    int i = ipos;
                    int ilen = Convert.ToInt16(kv.Key.Substring(5));
                    byte[] btemp = new byte[ilen]; //ilen 資料長度
                    btemp = CommMsg.HexStrToBytes(dicTaParam[kv.Key]);
                    // The copy uses the value's own byte count. Any failure marks the result
                    // false, but the loop goes on with the other keys.
                    Array.Copy(btemp, 0, inData, i, btemp.Length);
                }
                catch { bRes = false; }
            }
            return bRes;
        }

        //25 04 讀取考勤天數保存設置 2504 考勤天數保存設置應答
        //inData 指取得資料
        //inDataLen 指取得長度
        //sCMD25_04 指定傳入參數取得
        protected bool doGETDAYSAVE2504Base(byte[] inData, int inDataLen, string sCMD25_04, ref int iError)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD25_04, "{.+?}", RegexOptions.IgnoreCase);
            // The spec resets dicDaySave and decides which byte ranges are read.
            dicDaySave.Clear();
            if (dicDaySave.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicDaySave.Add(s[0], s[1]);
                }
            foreach (KeyValuePair<String, String> kv in dicDaySave.ToArray())
            {
                try
                {
                    // Here the four-digit offset is read as decimal, so a key starting "0010"
                    // reads from byte 10. A range past the end of the reply fails that key, leaves
                    // its spec value in place and sets the result to false.
                    int ipos = Convert.ToInt16(kv.Key.Substring(0, 4));
                    int i = ipos;
                    int ilen = Convert.ToInt16(kv.Key.Substring(5));
                    byte[] btemp = new byte[ilen]; //ilen 資料長度
                    Array.Copy(inData, ipos, btemp, 0, ilen);
                    dicDaySave[kv.Key] = CommMsg.Bytes2HexStr(btemp, false);
                    // Every "FF" pair in the hex text becomes "00", so a range of 0xFF bytes reads
                    // back as zeros.
                    if (dicDaySave[kv.Key].IndexOf("FF") >= 0) dicDaySave[kv.Key] = dicDaySave[kv.Key].Replace("FF", "00");
                }
                catch { bRes = false; }
            }
            return bRes;
        }

        //25 09 讀取考勤參數 2509 考勤參數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //sCMD25_09 指定傳入參數取得 
        //iError 指傳回錯誤代碼 
        protected bool doGET_TAPARAM2509Base(byte[] inData, int inDataLen, string sCMD25_09, ref int iError)
        {
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            MatchCollection mc = Regex.Matches(sCMD25_09, "{.+?}", RegexOptions.IgnoreCase);
            // The spec resets dicTaParam. Each key's hex offset and decimal length pick a byte
            // range of the reply, stored as hex text in the key form the 2508 writer copies back.
            dicTaParam.Clear();
            if (dicTaParam.Count == 0)
                foreach (Match m in mc)
                {
                    string[] s = m.Value.Substring(1, m.Length - 2).Split(':');
                    dicTaParam.Add(s[0], s[1]);
                }
            foreach (KeyValuePair<String, String> kv in dicTaParam.ToArray())
            {
                try
                {
                    int ipos = Convert.ToInt16(kv.Key.Substring(0, 4), 16);
                    int i = ipos;
                    int ilen = Convert.ToInt16(kv.Key.Substring(5));
                    byte[] btemp = new byte[ilen]; //ilen 資料長度
                    // A range past the end of the reply fails only that key: its value stays as
                    // the spec gave it and the result becomes false.
                    Array.Copy(inData, ipos, btemp, 0, ilen);
                    dicTaParam[kv.Key] = CommMsg.Bytes2HexStr(btemp, false);
                }
                catch { bRes = false; }
            }
            return bRes;
        }

        //25 02 讀取響鈴時段表 2502 讀取響鈴時段應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //ikey 指取得 key 數值 
        //iError 指傳回錯誤代碼 
        protected bool doREADSIRENTABLE2502Base(byte[] inData, int inDataLen, int ikey, ref int iError)
        {//1.3.5.12
            bool bRes = true;
            ArrayList myAL = new ArrayList();
            strUniBell stTemp = new strUniBell();

            // A nonzero status returns false with nothing stored, and iError is set from it.
            if (inData[0] == 0)
            {
                try
                {
                    // Bytes 1 and 2 are the action time as hex text, and bytes 3 and 4 the second
                    // value. Bytes 5 to 11 hold one byte per weekday.
                    stTemp.sActionTime = CommMsg.Bytes2HexStr(inData, 1, 2, false);
                    // The two digit pairs are parsed as decimal and combined as first * 60 +
                    // second, so "0130" gives 90. "FFFF" is kept as "-1", and a pair containing A
                    // to F throws, returning false with nothing stored.
                    stTemp.sActionMS = CommMsg.Bytes2HexStr(inData, 3, 2, false);
                    //警報延遲長度 = MSB才有做倍率，LSB是分鐘
                    if (stTemp.sActionMS == "FFFF")
                        stTemp.sActionMS = "-1";
                    else
                        stTemp.sActionMS = (Convert.ToInt32(stTemp.sActionMS.Substring(0, 2)) * 60 + Convert.ToInt32(stTemp.sActionMS.Substring(2, 2))).ToString();
                    stTemp.iW1 = inData[5];
                    stTemp.iW2 = inData[6];
                    stTemp.iW3 = inData[7];
                    stTemp.iW4 = inData[8];
                    stTemp.iW5 = inData[9];
                    stTemp.iW6 = inData[10];
                    stTemp.iW7 = inData[11];
                    // Reading the same ikey again replaces the earlier entry instead of adding a
                    // second one.
                    if (dicHTABell.ContainsKey(ikey))
                        dicHTABell[ikey] = stTemp;
                    else
                        dicHTABell.Add(ikey, stTemp);
                }
                catch
                {
                    bRes = false;
                }
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //25 07 讀取班次表 2507 讀取班次表應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //ikey 指取得 key 數值 
        //iError 指傳回錯誤代碼 
        protected bool doREADSHIFTTABLE2507Base(byte[] inData, int inDataLen, int ikey, ref int iError)
        {//1.3.5.7
            bool bRes = true;
            strUniShift stTemp = new strUniShift();
            if (inData[0] == 0)
            {
                try
                {
                    // Bytes 1 and 2 are the action time as hex text and bytes 3 to 18 a 16-byte
                    // name. A reply shorter than 19 bytes fails in the copy and stores nothing.
                    stTemp.sActionTime = CommMsg.Bytes2HexStr(inData, 1, 2, false);
                    byte[] bTmp = new byte[16];
                    Array.Copy(inData, 3, bTmp, 0, 16);
                    bool bGBK = false;
                    if (CommLibrary.clHamsConfig.bdlUsernameByOS & CommLibrary.clHamsInfo.pLanguage == "ZH-CHS")
                    { bGBK = true; }

                    // The name is decoded as GB2312 when clHamsConfig.bdlUsernameByOS is set and
                    // clHamsInfo.pLanguage is "ZH-CHS". Otherwise it is decoded as BIG5, and in
                    // both cases trimmed.
                    string s1 = Encoding.GetEncoding(bGBK ? "gb2312" : "BIG5").GetString(bTmp).Trim();
                    bool bContent = false;//false=>無內容，不解碼
                    foreach (byte b in bTmp.ToArray())
                    { if (b != 0xff) bContent = true; break; }
                    if (!bContent)
                        stTemp.sDisplay = string.Empty;
                    else
                        stTemp.sDisplay = s1;
                    // Byte 19 is the shift code. Its own try lets the entry be stored without it
                    // when reading it throws.
                    try
                    {
                        stTemp.sShiftCode = CommMsg.Bytes2HexStr(inData, 19, 1, false);
                    }
                    catch { }

                    if (dicHTAShift.ContainsKey(ikey))
                        dicHTAShift[ikey] = stTemp;
                    else
                        dicHTAShift.Add(ikey, stTemp);
                }
                catch
                {
                    bRes = false;
                }
            }
            else
            {
                bRes = false;
                iError = inData[0];
            }
            return bRes;
        }

        //26 01 讀取樓層控制參數 2601 讀取樓層控制參數應答
        //inData 指取得資料
        //inDataLen 指取得資料長度
        //outData 指取得陣列資料
        //iError 指傳回錯誤代碼
        protected bool doGET_FLOOCTRL2601Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            try
            {//1.3.3.2
                // No status byte here: bytes 0 and 1 are the relay time, low byte first, followed
                // by three one-byte settings. A short reply is caught and returns false, with
                // stUniFloorCTRL already replaced and partly filled.
                stUniFloorCTRL = new strUniFloorCTRL();
                stUniFloorCTRL.iDoorRelayTime = inData[0] + inData[1] * 256;
                stUniFloorCTRL.iSaveIllegal = inData[2];
                stUniFloorCTRL.iMode = inData[3];
                stUniFloorCTRL.iPublicFloor = inData[4];
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        //26 00 設定樓層控制參數 2600 樓層控制參數應答
        //inData 指設定資料 
        //inDataLen 指設定資料長度
        //iError 指傳回錯誤代碼
        protected byte[] doSET_FLOOCTRL2600Base()
        {//1.3.3.2
            byte[] outData = new byte[5];
            try
            {
                // Mirrors the 2601 layout, so a relay time of 300 is sent as 0x2C 0x01.
                outData[0] = (byte)(stUniFloorCTRL.iDoorRelayTime % 256);
                outData[1] = (byte)(stUniFloorCTRL.iDoorRelayTime / 256);
                outData[2] = (byte)stUniFloorCTRL.iSaveIllegal;
                outData[3] = (byte)stUniFloorCTRL.iMode;
                outData[4] = (byte)stUniFloorCTRL.iPublicFloor;// 0 => '不检查, 1 => '检查 需刷卡
            }
            catch { }
            return outData;
        }

        //26 03 讀取個別樓層參數 2603 讀取個別樓層參數應答
        //inData 指設定資料
        //inDataLen 指設定資料長度
        //iError 指傳回錯誤代碼
        protected bool doGET_FLRPARAM2603Base(byte[] inData, ref int iError)
        {
            bool bRes = true;
            try
            {//1.3.3.5 26 03 讀取個別樓層參數 2603 讀取個別樓層參數應答
                // Byte 0 is the floor count, and each floor takes four bytes from byte 1: floor
                // number, unrestricted time (low byte first) and the holiday setting, all stored
                // as decimal strings. A short reply returns false but keeps the floors already
                // added.
                listUniFlrParam = new List<strUniFlrParam>();
                for (int i = 0; i < inData[0]; i++)
                {
                    // Each floor is built in the shared field before being added, which leaves
                    // stUniFlrParam holding the last one.
                    stUniFlrParam = new strUniFlrParam();
                    stUniFlrParam.iFloor = inData[i * 4 + 1].ToString();
                    stUniFlrParam.iUnrestrictedTime = (inData[i * 4 + 2] + inData[i * 4 + 3] * 256).ToString();
                    stUniFlrParam.iHolidayNoUnrestrictedTime = inData[i * 4 + 4].ToString();
                    listUniFlrParam.Add(stUniFlrParam);
                }
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        //26 02 設定個別樓層參數 2602 樓層參數應答
        //inData 指設定資料
        //inDataLen 指設定資料長度
        //iError 指傳回錯誤代碼
        protected byte[] doSET_FLRPARAM2602Base()
        {//1.3.3.5 26 02 設定個別樓層參數 2602 樓層參數應答
            // Built from listUniFlrParam in the same four-bytes-per-floor layout, and a null list
            // throws here, before the try. A string that fails to parse stops the filling, later
            // bytes stay zero, and the buffer is still returned.
            byte[] outData = new byte[listUniFlrParam.Count * 4 + 1];
            try
            {
                outData[0] = (byte)listUniFlrParam.Count;
                for (int i = 0; i < listUniFlrParam.Count; i++)
                {
                    outData[i * 4 + 1] = (byte)Convert.ToInt32(listUniFlrParam[i].iFloor);
                    outData[i * 4 + 2] = (byte)(Convert.ToInt32(listUniFlrParam[i].iUnrestrictedTime) % 256);
                    outData[i * 4 + 3] = (byte)(Convert.ToInt32(listUniFlrParam[i].iUnrestrictedTime) / 256);
                    outData[i * 4 + 4] = (byte)Convert.ToInt32(listUniFlrParam[i].iHolidayNoUnrestrictedTime);
                }
            }
            catch { }
            return outData;
        }

        //09 登入設定 09 登入設定應答
        //inUserNo 指使用者帳號
        //inPassword 指使用者密碼
        //iError 指傳回錯誤代碼
        protected byte[] doLOGIN2009Base(string inUserNo, string inPassword, ref int iError)
        {
            // The request is twenty bytes: the user number in bytes 0 to 9 and the password in
            // bytes 10 to 19. Both are ASCII-encoded, so non-ASCII characters become '?', cut at
            // 10 bytes, and zero-padded when shorter. A null argument makes GetBytes throw before
            // either copy, so the catch returns all zeros.
            byte[] outData = new byte[20];
            try
            {
                byte[] userBytes = System.Text.Encoding.ASCII.GetBytes(inUserNo);
                byte[] passwordBytes = System.Text.Encoding.ASCII.GetBytes(inPassword);

                Array.Copy(userBytes, 0, outData, 0, userBytes.Length > 10 ? 10 : userBytes.Length);
                Array.Copy(passwordBytes, 0, outData, 10, passwordBytes.Length > 10 ? 10 : passwordBytes.Length);
            }
            catch { }
            return outData;
        }
        #endregion
    }
}
