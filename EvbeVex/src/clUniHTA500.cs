/*
 * Wraps the clUniBase command methods for one device family. Most public methods forward to a
 * matching Base method, passing this class's key-description strings for commands 20-01, 20-07,
 * 25-09 and 25-04. doGET_INFO2001 then rewrites the raw hex values the base left in dicSYS01 into
 * decimal or text. Date/time, add-card and delete-card payloads are built here as raw byte arrays.
 * The structs after the class are plain field holders.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using CommLibrary;
using SDKLibrary;
namespace EvbeVex
{
    public class clUniHTA500 : clUniBase
    {
        public bool doGET_INFO2001(byte[] inData, ref int iError)
        {
            // The base result is kept and returned unchanged. The conversions below run afterwards
            // whether or not it succeeded, and the catch ignores any exception from a missing key
            // or a short value. If one step fails, the entries converted before it stay decimal
            // and the rest stay as they were.
            bool msg = doGET_INFO2001Base(inData, sCMD20_01, ref iError);
            try
            {
                byte[] bResult = CommMsg.HexStrToBytes(dicSYS01["0004"]);
                // The first three bytes are read little-endian. For example, bytes 0x10, 0x27,
                // 0x00 give 16 + 39*256 + 0 = 10000.
                dicSYS01["0004"] = (bResult[0] + (bResult[1] * 256) + (bResult[2] * 256 * 256)).ToString(); //合法卡容量筆數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0005"]);
                dicSYS01["0005"] = (bResult[0] + (bResult[1] * 256) + (bResult[2] * 256 * 256)).ToString(); //刷卡記錄容量筆數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0003"]);
                // The first two bytes become "major.minor"; bytes 1 and 5 give "1.5".
                dicSYS01["0003"] = bResult[0] + "." + bResult[1]; //韌體版本

                // This value is used as a string, not converted from hex. Its first six characters
                // YYMMDD become "20YY/MM/DD", so it needs at least six characters.
                dicSYS01["0020"] = "20" + dicSYS01["0020"].Substring(0, 2) + "/" + dicSYS01["0020"].Substring(2, 2) + "/" + dicSYS01["0020"].Substring(4, 2); //韌體日期

                bResult = CommMsg.HexStrToBytes(dicSYS01["0002"]);
                // All decoded bytes are read as ASCII text, not as a number.
                dicSYS01["0002"] = Encoding.ASCII.GetString(bResult); //裝置型號

                bResult = CommMsg.HexStrToBytes(dicSYS01["0006"]);
                // From here on, each single-value field keeps only its first byte as a decimal
                // string.
                dicSYS01["0006"] = bResult[0].ToString(); //以太網路埠數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0007"]);
                dicSYS01["0007"] = bResult[0].ToString(); //RS485埠數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0008"]);
                dicSYS01["0008"] = bResult[0].ToString(); //RS232埠數

                bResult = CommMsg.HexStrToBytes(dicSYS01["000A"]);
                dicSYS01["000A"] = bResult[0].ToString(); //門數

                bResult = CommMsg.HexStrToBytes(dicSYS01["000B"]);
                dicSYS01["000B"] = bResult[0].ToString(); //讀卡機數

                bResult = CommMsg.HexStrToBytes(dicSYS01["000C"]);
                // Flag fields keep the whole byte as a decimal; 5 means bit 0 and bit 2 are set.
                dicSYS01["000C"] = bResult[0].ToString(); //Bit0群組卡,Bit1雙重卡,Bit2黑名單

                bResult = CommMsg.HexStrToBytes(dicSYS01["0010"]);
                dicSYS01["0010"] = bResult[0].ToString(); //Bit0 AntiPassback,Bit1 支援門互鎖

                bResult = CommMsg.HexStrToBytes(dicSYS01["0015"]);
                dicSYS01["0015"] = bResult[0].ToString(); //合法卡最大位數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0016"]);
                dicSYS01["0016"] = bResult[0].ToString(); //密碼最大位數

                bResult = CommMsg.HexStrToBytes(dicSYS01["0017"]);
                dicSYS01["0017"] = bResult[0].ToString(); //合法卡顯示訊息容量

                bResult = CommMsg.HexStrToBytes(dicSYS01["0018"]);
                // The stored number counts 32-byte units, so 4 means 128 bytes.
                dicSYS01["0018"] = bResult[0].ToString(); //通訊緩衝區容量；1單位代表 32Bytes

                bResult = CommMsg.HexStrToBytes(dicSYS01["0019"]);
                dicSYS01["0019"] = bResult[0].ToString(); //Bit0 IPv6,Bit1主動式TCP/IP

                bResult = CommMsg.HexStrToBytes(dicSYS01["001A"]);
                dicSYS01["001A"] = bResult[0].ToString(); //合法卡是否支持有效期限

                bResult = CommMsg.HexStrToBytes(dicSYS01["001B"]);
                dicSYS01["001B"] = bResult[0].ToString(); //Relay數量

                bResult = CommMsg.HexStrToBytes(dicSYS01["001C"]);
                dicSYS01["001C"] = bResult[0].ToString(); //是否支援指紋 0:不支援   1:支援

                bResult = CommMsg.HexStrToBytes(dicSYS01["001D"]);
                dicSYS01["001D"] = bResult[0].ToString(); //讀卡機介面

                bResult = CommMsg.HexStrToBytes(dicSYS01["001E"]);
                dicSYS01["001E"] = bResult[0].ToString(); //記憶體模式(0: 標準漢軍模式,1: 精簡模式,2: 共通卡)
            }
            catch { }


            return msg;
        }

        //先FF07拿開啟的"門號" 才能用2006
        public bool doSET_TIMECAL2004(ref byte[] inData)
        {
            bool msg = doSET_TIMECAL2004Base(ref inData);
            return msg;

        }
        public bool doGET_TIMECAL2005(byte[] inData, ref int iError)
        {
            bool msg = doGET_TIMECAL2005Base(inData, ref iError);
            return msg;
        }

        public bool doSET_UIFORMAT2006(ref byte[] inData)
        {
            // Setting and reading the UI format both use sHTA500CMD20_07 as the key description.
            bool msg = doSET_UIFORMAT2006Base(ref inData, sHTA500CMD20_07);
            return msg;
        }
        public bool doGET_UIFORMAT2007(byte[] inData, ref int iError)
        {
            bool msg = doGET_UIFORMAT2007Base(inData, sHTA500CMD20_07, ref iError);
            return msg;
        }

        //一定要先拿到"門號"
        //TCP/IP 第二通道開啟DIDO功能
        //FF07
        public byte[] doSET_DOORIO2103()
        {
            byte[] msg = doSET_DOORIO2103Base();
            return msg;
        }
        public bool doGET_DOORIO2104(byte[] inData, ref int iError)
        {
            bool msg = doGET_DOORIO2104Base(inData, ref iError);
            return msg;
        }

        //HTA考勤專用
        public bool doGET_TAPARAM2509(byte[] inData, int inLen, ref int iError)
        {
            int iCMDitemcount = inData[1];
            bool msg = doGET_TAPARAM2509Base(inData, inLen, sCMD25_09, ref iError);
            return msg;
        }
        public bool doSET_TAPARAM2508(ref byte[] inData)
        {
            // Setting uses the same sCMD25_09 description that doGET_TAPARAM2509 reads with.
            bool msg = doSET_TAPARAM2508Base(ref inData, sCMD25_09);
            return msg;
        }
        public bool doGET_TOTAL2200(byte[] inData, ref int outCard, ref int outSwip, ref int iError)
        {
            bool msg = doGET_TOTAL2200Base(inData, ref outCard, ref outSwip, ref iError);
            return msg;
        }
        public bool doREADCARD2203(byte[] inData, ref clUniCardAccess[] cards, ref int iError)
        {
            bool msg = doREADCARD2203Base(inData, ref cards, ref iError);
            return msg;
        }
        public bool doREADTRANS2204(byte[] inData, ref clUniSwip[] swips, ref int iError)
        {
            bool msg = doREADTRANS2204Base(inData, ref swips, ref iError);
            return msg;
        }
        public byte[] doCMD_SET_DATETIME_2002(DateTime inDT)
        {
            byte[] msg = new byte[7];
            // Builds 14 digits: yyMMdd, a two-digit weekday, then HHmmss. DayOfWeek gives
            // Monday..Saturday as 01..06, and Sunday (0) is sent as 07. A Sunday at 13:05:09
            // therefore ends in "07130509". Seven bytes are expected from those 14 digits.
            string sDTWeek = inDT.ToString("yyMMdd") + ((int)inDT.DayOfWeek != 0 ? ((int)inDT.DayOfWeek).ToString("00") : "07") + inDT.ToString("HHmmss");
            msg = CommMsg.HexStrToBytes(sDTWeek);

            return msg;
        }
        public byte[] doCMD_ADDCARD_2201(NormalCard inCard, int imaxsize)
        {
            // Largest length passed for the F51 and F52 items.
            int iCard51Max = 498;
            // The working buffer is 8 bytes smaller than imaxsize. Every item must fit inside it
            // or Array.Copy throws.
            imaxsize -= 8;
            int iLen = 0;

            byte[] newcard = new byte[imaxsize];
            // Layout: a leading 1, the 16-byte card id at offsets 1-16, an item-count byte at
            // offset 17, then the items.
            newcard[iLen++] = 1;
            Array.Copy(inCard.bUniCardId, 0, newcard, iLen, 16);
            iLen += 16;
            int iAuthMode = 1;
            if (inCard.F51 != null && inCard.F51.Length > 0)
            {
                // Keeps the offset of the item-count byte so the validity item can bump it later.
                iAuthMode = iLen;
                // Three items follow: name (type 4, 16 bytes), F51 (type 128) and F52 (type 129).
                newcard[iLen++] = 3;
                //"卡片名稱"
                byte[] bBuffer = inCard.doUniGenAuthItem(4, 16, inCard.bCardName16);
                Array.Copy(bBuffer, 0, newcard, iLen, bBuffer.Length);
                iLen += bBuffer.Length;
                //"卡片51"
                bBuffer = inCard.doUniGenAuthItem(128, iCard51Max, inCard.F51);
                Array.Copy(bBuffer, 0, newcard, iLen, bBuffer.Length);
                iLen += bBuffer.Length;
                //"卡片52"
                bBuffer = inCard.doUniGenAuthItem(129, iCard51Max, inCard.F52);
                Array.Copy(bBuffer, 0, newcard, iLen, bBuffer.Length);
                iLen += bBuffer.Length;
            }
            else
            {
                //14-20
                iAuthMode = iLen;
                // Only the name item follows. doGenCard14 is called before bCardName16 is read.
                newcard[iLen++] = 1;
                inCard.doGenCard14();
                byte[] bBuffer = inCard.doUniGenAuthItem(4, 16, inCard.bCardName16);
                Array.Copy(bBuffer, 0, newcard, iLen, bBuffer.Length);
                iLen += bBuffer.Length;
            }

            if (inCard.bUniValidTime != null)
            {
                // The validity item (type 9) is added only when bUniValidTime is exactly 10 bytes.
                // Any other length, or null, leaves the count unchanged.
                if (inCard.bUniValidTime.Length == 10)
                {
                    byte[] bBuffer = inCard.doUniGenAuthItem(9, 10, inCard.bUniValidTime);
                    Array.Copy(bBuffer, 0, newcard, iLen, bBuffer.Length);
                    iLen += bBuffer.Length;

                    // Raises the item count, from 3 to 4 or from 1 to 2.
                    newcard[iAuthMode]++;
                }
            }

            // After the resize, the returned array ends with one zero byte after the last item.
            iLen++;
            newcard[iLen] = 0;//保留設定 for future
            Array.Resize(ref newcard, iLen);

            return newcard;
        }

        //int imaxsize : Max buffer size for command
        //FF07 先這樣設定 <- 因為Bit-Mask 關係
        public byte[] doCMD_DELCARD_2202(NormalCard inCard, int imaxsize)
        {
            // As in doCMD_ADDCARD_2201, imaxsize minus 8 must hold the payload, here at least 19
            // bytes.
            imaxsize -= 8;
            int iLen = 0;

            byte[] newcard = new byte[imaxsize];
            newcard[iLen++] = 1;
            Array.Copy(inCard.bUniCardId, 0, newcard, 1, 16);
            iLen += 16;
            iLen++;
            newcard[iLen] = 0;//保留設定 for future
            // Returns 19 bytes: the leading 1, the 16-byte id at offsets 1-16, then two zero
            // bytes.
            Array.Resize(ref newcard, iLen + 1);

            return newcard;
        }

        //讀取 電鈴表 for HTA500
        public bool doREADSIRENTABLE2502(byte[] inData, int inDataLen, int ikey, ref int iError)
        {
            bool msg = doREADSIRENTABLE2502Base(inData, inDataLen, ikey, ref iError);
            return msg;
        }
        //讀取 換班表 for HTA500
        public bool doREADSHIFTTABLE2507(byte[] inData, int inDataLen, int ikey, ref int iError)
        {
            bool msg = doREADSHIFTTABLE2507Base(inData, inDataLen, ikey, ref iError);
            return msg;
        }
        public bool doSETDAYSAVE2503(ref byte[] inData)
        {
            // Setting and reading use the same sCMD25_04 description.
            bool msg = doSETDAYSAVE2503Base(ref inData, sCMD25_04);
            return msg;
        }
        public bool doGETDAYSAVE2504(byte[] inData,int inDataLen, ref int iError)
        {
            bool msg = doGETDAYSAVE2504Base(inData, inDataLen, sCMD25_04, ref iError);
            return msg;
        }
        


        public byte[] doCMD_SET_MIFARE_210C(strUniMifare stInMifare)
        {
            // Only forwards to the base; no payload work is done here.
            return doSET_MIFARE210CBase(stInMifare);
        }        

        /// <summary>
        /// Key description for command 20-01 passed to the base. Each entry is {hexKey:label}.
        /// doGET_INFO2001 rewrites the values for these keys, except 0000 and 0001, which are left
        /// untouched.
        /// </summary>
        public string sCMD20_01 = "\r\n{0000:結束};\r\n{0001:裝置代號};\r\n{0002:裝置型號 (18=RAC-510PE , 19=RAC-510PM,20=RAC-530PM )};\r\n{0003:韌體版本};\r\n{0004:合法卡容量筆數};\r\n{0005:刷卡紀錄容量筆數};\r\n{0006:乙太網路埠數};\r\n{0007:RS485埠數};\r\n{0008:RS232埠數};\r\n{000A:門數};\r\n{000B:讀卡機數};\r\n{000C:Bit0群組卡,Bit1雙重卡,Bit2黑名單};\r\n{0010:Bit0 AntiPassback,Bit1 支援門互鎖}; \r\n{0015:合法卡最大位數};\r\n{0016:密碼最大位數};\r\n{0017:合法卡顯示訊息容量};\r\n{0018:通訊緩衝區容量；1單位代表 32Bytes};\r\n{0019:Bit0 IPv6,Bit1主動式TCP/IP};\r\n{001A:合法卡是否支持有效期限};\r\n{001B:Relay數量};\r\n{001C:是否支援指紋 0:不支援   1:支援};\r\n{001D:讀卡機介面};\r\n{001E:記憶體模式(0: 標準漢軍模式, 1: 精簡模式, 2: 共通卡)};\r\n{0020:韌體日期時間 (BCD)};";
        /// <summary>
        /// Entries cover keys 0002-0009, matching the first eight fields of struUIFormat.
        /// </summary>
        private string sHTA500CMD20_07 = "{0002:門號};\r\n{0003:語系選擇};\r\n{0004:日期顯示格式};\r\n{0005:LCD背光模式};\r\n{0006:按鍵背光模式};\r\n{0007:設定訊息顯示時間};\r\n{0008:鎖定數字按鍵};\r\n{0009:鎖定功能按鍵};\r\n";
        /// <summary>
        /// Entries take the form {key-number:label}. The key 0001 entry has 16 after the dash, and
        /// the others have 1.
        /// </summary>
        private string sCMD25_09 = "{0001-16:考勤管理號碼};\r\n{0011-1:刷卡紀錄};\r\n{0012-1:班別自動回覆};\r\n{0013-1:比對模式};\r\n{0014-1:QRCode 加密};\r\n";
        /// <summary>
        /// The four entries match the four fields of strDaySave.
        /// </summary>
        private string sCMD25_04 = "{0001-1:功能啟動};\r\n{0002-4:起始月日時分};\r\n{0006-4:結束月日時分};\r\n{0010-2:調整時間};\r\n";
    }

    /// <summary>
    /// Holds the same four settings that sCMD25_04 describes: the enable flag, the start and end
    /// times, and the adjustment.
    /// </summary>
    public struct strDaySave
    {
        public int iFunction;
        public DateTime dStartTime;
        public DateTime dEndTime;
        public DateTime dAdjTime;
    }
    //HTA500's Preset Class
    public struct strUniShift
    {
        /// <summary>
        /// Time, display text and code are all kept as strings.
        /// </summary>
        public string sActionTime;
        public string sDisplay;
        public string sShiftCode;
    }
    public struct strUniBell
    {
        /// <summary>
        /// The action time and its sActionMS part are strings, followed by seven separate iW1-iW7
        /// integers.
        /// </summary>
        public string sActionTime;
        public string sActionMS;
        public Int32 iW1;
        public Int32 iW2;
        public Int32 iW3;
        public Int32 iW4;
        public Int32 iW5;
        public Int32 iW6;
        public Int32 iW7;
    }
    public struct strUniRelay
    {
        public int iDoorRelayTime;
    }
    public struct strUniFloorCTRL
    {
        public int iDoorRelayTime;
        public int iSaveIllegal;
        public int iMode;
        public int iPublicFloor;
    }
    public struct strUniFlrParam
    {
        /// <summary>
        /// Despite their i prefix, these fields are strings.
        /// </summary>
        public string iFloor;
        public string iUnrestrictedTime;
        public string iHolidayNoUnrestrictedTime;
    }
    public struct strUniTimeCal
    {
        /// <summary>
        /// Hour and seconds adjustment are separate integers.
        /// </summary>
        public int iTimeHour;
        public int iTimeAdjustSecond;
    }
    public struct strUniInitial
    {
        //CMD 26
        public int iInitLegalCard;
        /// <summary>
        /// Swipe-record setting, kept beside the legal-card and default settings for command 26.
        /// </summary>
        public int iInitSwip;
        public int iInitDefault;
        //CMD 25 "精簡模式"
        public int iMemoryMode;
    }
    public struct strUniMifare
    {
        //19 '210C
        public int iReadMothod;
        public int iStart;
        public int iDigital;
        public int iCompress;
        public int iBlock;
        /// <summary>
        /// The key is kept as a string; all other Mifare settings are integers.
        /// </summary>
        public string sKey;
    }
    //HTA500's Prest Class
    public struct strUniDoorIO
    {
        /// <summary>
        /// Door number, followed by relay, alarm, push, case and sensor settings, two detection
        /// values and two mode or alarm flags.
        /// </summary>
        public int iDoorNo;
        public int iDoorRelay;
        public int iDoorAlarm;
        public int iDoorPush;
        public int iDoorCase;
        public int iDoorSensor;
        public int iDoorDetectTime;
        public int iDoorDetectAlarm;
        public int iDoorRelayMode;
        public int iCaseDetectAlarm;
    }
    public struct strUniDoorStatus
    {
        /// <summary>
        /// Door number, followed by one status value each for push button, door, case, relay, alarm
        /// and force.
        /// </summary>
        public int iDoorNo;
        public int iStatusPush;
        public int iStatusDoor;
        public int iStatusCase;
        public int iStatusRelay;
        public int iStatusAlarm;
        public int iStatusforce;
    }
    /// <summary>
    /// Sequential layout with Pack = 1 and twelve byte fields, so it marshals to exactly 12 bytes
    /// with no padding. Field order is the byte order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct struUIFormat
    {
        public byte bDoorNo;
        public byte bLanguage;  //0=>Chinese 1=>English 2=>Japanese
        public byte bDateDisplayFormat;  //0=>"CE/YY/MM/DD" 1=>"TH/YY/MM/DD" 2=>"YY/MM/DD"
        public byte bLCDBacklightMode;  //0=>Close 1=>Open 2=>Auto
        public byte bKeypadBacklightMode;  //0=>Close 1=>Open 2=>Auto
        /// <summary>
        /// The fields from here on take their meaning from the device and have no listed values.
        /// </summary>
        public byte bMsgTimeout;
        public byte bLockNumberKeypad;
        public byte bLockFunctionKey;
        public byte bCardDisplayMode;
        public byte bBackgroundMode;
        public byte bVolume;
        public byte bVoice;
    }
    public struct strUniDoorsProperty
    {
        public Int32 iDoorNo;
        /// <summary>
        /// One dictionary of string properties per door, paired with iDoorNo.
        /// </summary>
        public Dictionary<string, string> dicDoorProperty;
    }
}
