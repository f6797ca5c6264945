/*
 * Converts a device memory image between raw bytes and string dictionaries keyed by record number
 * or by address and bit. doExplodeAll slices a buffer that starts at device address 0x100 into
 * week-time, time-zone, holiday, continuous-open and second week-time/time-zone tables. It keeps
 * each raw slice in a public byte array and formats the records as comma-terminated text.
 * doExplodeNonTime reads only the continuous-open bytes, from a buffer that starts at 0x8D8.
 * doExplodeParam fills DicParam with label text and then decoded values from the parameter block,
 * and doImplodeParam writes those values back, so it relies on the keys the explode step creates.
 * The Wiegand methods convert between a 480-byte table of ten-byte records, DicWiegand and a
 * "{key:value};" text form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommLibrary;
using System.Text.RegularExpressions;
using System.Collections;

namespace SDKLibrary
{
    /// <summary>
    /// One instance holds both the raw slices and their decoded dictionaries, so it is the shared
    /// state between the explode, implode and export calls. Each explode call clears and refills
    /// only the tables it handles.
    /// </summary>
    public class clDecode2000Flash
    {
        #region Fields
        public byte[] bParam;

        /// <summary>
        /// Raw 896-byte week-time area set by doExplodeAll; it holds 128 seven-byte records, of
        /// which the first 15 are decoded into DicWeekTime.
        /// </summary>
        public byte[] bWeekTime;

        /// <summary>
        /// Raw 512-byte time-zone area (128 four-byte records) set by doExplodeAll.
        /// </summary>
        public byte[] bTimeZone;

        /// <summary>
        /// Raw 600-byte holiday area; decoding reads its first 384 bytes (128 three-byte records).
        /// </summary>
        public byte[] bHoliday;

        /// <summary>
        /// Raw 8-byte continuous-open area, set by either doExplodeAll or doExplodeNonTime.
        /// </summary>
        public byte[] bContinueOpen;

        public byte[] bWeekTime2;

        public byte[] bTimeZone2;

        public byte[] bWiegand;

        /// <summary>
        /// The addresses here are device addresses. Each explode method subtracts its own base
        /// offset to get a buffer index: 256 for a buffer starting at 0x100, 2264 for one starting
        /// at 0x8D8. For example, 0x100 - 256 = 0.
        /// </summary>
        private int iAddrWeekTime = 0x100;
        /// <summary>
        /// 896 bytes = 128 records of iWeekTimeByte (7) bytes.
        /// </summary>
        private int iWeekTimeLen = 896;
        private int iWeekTimeByte = 7;

        /// <summary>
        /// 0x480 - 256 = 896, so in the buffer the time-zone area directly follows the week-time
        /// area.
        /// </summary>
        private int iAddrTimeZone = 0x480; // 0x0480
        /// <summary>
        /// 512 bytes = 128 records of 4 bytes.
        /// </summary>
        private int iTimeZoneLen = 512;
        private int iTimeZoneByte = 4;

        /// <summary>
        /// Buffer index 0x680 - 256 = 1408; the 600 bytes give 200 three-byte slots.
        /// </summary>
        private int iAddrHoliday = 0x680; // 0x0680
        private int iHolidayLen = 600;
        private int iHolidayByte = 3;

        /// <summary>
        /// Buffer index 2008 in doExplodeAll, but 0 in doExplodeNonTime, because 0x8D8 = 2264
        /// equals that method's offset.
        /// </summary>
        private int iAddrContinueOpen = 0x8D8; // 0x08D8
        private int iContinueOpenLen = 8;
        private int iContinueOpenByte = 1;

        /// <summary>
        /// Buffer index 0xA8C - 256 = 2444.
        /// </summary>
        private int iAddrWeekTime2 = 0xA8C;
        private int iWeekTime2Len = 112;
        private int iWeekTime2Byte = 7;

        /// <summary>
        /// Buffer index 0xAFC - 256 = 2556, so this slice covers indexes 2556 to 3067.
        /// </summary>
        private int iAddrTimeZone2 = 0xAFC;
        private int iTimeZone2Len = 512;
        /// <summary>
        /// 512 bytes = 16 records of 32 bytes.
        /// </summary>
        private int iTimeZone2Byte = 32;

        /// <summary>
        /// Keys are hex addresses such as "0004" or address-bit pairs such as "0003-02". Values
        /// hold label text from doExplodeParam's template, replaced by numeric text for the keys it
        /// decodes.
        /// </summary>
        private Dictionary<string, string> _dicParam = new Dictionary<string, string>();
        /// <summary>
        /// Keys are decimal record numbers "0" to "14", filled by doExplodeAll.
        /// </summary>
        private Dictionary<string, string> _dicWeekTime = new Dictionary<string, string>();
        /// <summary>
        /// Keys "0" to "14"; values are two-digit hex bytes.
        /// </summary>
        private Dictionary<string, string> _dicTimeZone = new Dictionary<string, string>();
        /// <summary>
        /// Keys "0" to "127".
        /// </summary>
        private Dictionary<string, string> _dicHoliday = new Dictionary<string, string>();
        /// <summary>
        /// Keys "0" to "7"; each value is one byte in decimal.
        /// </summary>
        private Dictionary<string, string> _dicContinueOpen = new Dictionary<string, string>();
        /// <summary>
        /// Keys "128" to "142", so they never collide with DicWeekTime keys.
        /// </summary>
        private Dictionary<string, string> _dicWeekTime2 = new Dictionary<string, string>();
        /// <summary>
        /// Keys are two-digit hex record numbers "00" to "0E".
        /// </summary>
        private Dictionary<string, string> _dicTimeZone2 = new Dictionary<string, string>();
        /// <summary>
        /// After doExplodeWiegand the keys are "26" to "73"; after doImplodeWiegand they are
        /// whatever keys the imported text carries.
        /// </summary>
        private Dictionary<string, string> _dicWiegand = new Dictionary<string, string>();
        #endregion
        #region Property
        /// <summary>
        /// Each setter replaces the instance that later explode calls clear and refill, so a
        /// dictionary passed in here is modified by the next explode call.
        /// </summary>
        public Dictionary<string, string> DicParam { get { return _dicParam; } set { _dicParam = value; } }

        public Dictionary<string, string> DicWeekTime { get { return _dicWeekTime; } set { _dicWeekTime = value; } }

        public Dictionary<string, string> DicTimeZone { get { return _dicTimeZone; } set { _dicTimeZone = value; } }

        public Dictionary<string, string> DicHoliday { get { return _dicHoliday; } set { _dicHoliday = value; } }

        public Dictionary<string, string> DicContinueOpen { get { return _dicContinueOpen; } set { _dicContinueOpen = value; } }

        public Dictionary<string, string> DicWeekTime2 { get { return _dicWeekTime2; } set { _dicWeekTime2 = value; } }

        public Dictionary<string, string> DicTimeZone2 { get { return _dicTimeZone2; } set { _dicTimeZone2 = value; } }

        public Dictionary<string, string> DicWiegand { get { return _dicWiegand; } set { _dicWiegand = value; } }
        #endregion
        #region Public Methods
        public void doAssembly()
        {

        }

        /// <summary>
        /// Expects buffer index 0 to be device address 0x100 (hence iOffset 256). Buffers shorter
        /// than 3067 bytes are ignored and leave every table unchanged.
        /// </summary>
        public void doExplodeAll(byte[] bSource)
        {
            int iOffset = 256;
            if (bSource.Length >= 3067)
            {
                // Weektime
                this.bWeekTime = new byte[iWeekTimeLen];
                // Week-time copies buffer indexes 0 to 895.
                Array.Copy(bSource, iAddrWeekTime - iOffset, bWeekTime, 0, iWeekTimeLen);
                _dicWeekTime.Clear();
                // Record i starts at i*7, so entry "2" reads bytes 14 to 20.
                for (int i = 0; i < 15; i++)
                {
                    string s = "";
                    for (int j = 0; j < iWeekTimeByte; j++)
                    {
                        // Each byte is written in decimal with a trailing comma, so bytes 1 to 7
                        // become "1,2,3,4,5,6,7,".
                        s = s + bWeekTime[i * this.iWeekTimeByte + j].ToString() + ",";
                    }
                    // The Clear above keeps repeat calls from throwing on duplicate keys.
                    _dicWeekTime.Add(i.ToString(), s);
                }

                // Timezone
                this.bTimeZone = new byte[iTimeZoneLen];
                Array.Copy(bSource, iAddrTimeZone - iOffset, bTimeZone, 0, iTimeZoneLen);
                _dicTimeZone.Clear();
                for (int i = 0; i < 15; i++)
                {
                    string s = "";
                    for (int j = 0; j < iTimeZoneByte; j++)
                    {
                        // Time-zone bytes are written as two-digit uppercase hex, e.g. 0x0A gives
                        // "0A,", unlike the decimal week-time text.
                        s = s + bTimeZone[i * this.iTimeZoneByte + j].ToString("X2") + ",";
                    }
                    _dicTimeZone.Add(i.ToString(), s);
                }

                // Holiday
                this.bHoliday = new byte[iHolidayLen];
                Array.Copy(bSource, iAddrHoliday - iOffset, bHoliday, 0, iHolidayLen);
                _dicHoliday.Clear();
                // 128 records of 3 bytes read 384 of the 600 copied bytes.
                for (int i = 0; i < 128; i++)
                {
                    string s = "";
                    for (int j = 0; j < iHolidayByte; j++)
                    {
                        s = s + bHoliday[i * this.iHolidayByte + j].ToString("X2") + ",";
                    }
                    _dicHoliday.Add(i.ToString(), s);
                }

                // Continuous
                this.bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, iAddrContinueOpen - iOffset, bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                for (int i = 0; i < 8; i++)
                {
                    // Each byte becomes its decimal value, e.g. 0xFF gives "255".
                    _dicContinueOpen.Add(i.ToString(), (Convert.ToInt16(bContinueOpen[i])).ToString());
                }

                // Weektime2
                // 0x0A8C ~ 0x0AFB，共 112 Bytes，以 7 Bytes 為一組，共計 16 組
                this.bWeekTime2 = new byte[iWeekTime2Len];
                Array.Copy(bSource, iAddrWeekTime2 - iOffset, bWeekTime2, 0, iWeekTime2Len);
                _dicWeekTime2.Clear();
                for (int i = 0; i < 15; i++)
                {
                    string s = "";
                    for (int j = 0; j < iWeekTime2Byte; j++)
                    {
                        s = s + bWeekTime2[i * this.iWeekTime2Byte + j].ToString() + ",";
                    }
                    // The +128 puts these keys at "128" to "142".
                    _dicWeekTime2.Add((i + 128).ToString(), s);
                }

                // Timezone2
                // 0x0AFC ~ 0x0CFB，共 512 Bytes，以 32 Bytes 為一組，共計有 16 組
                this.bTimeZone2 = new byte[iTimeZone2Len];
                Array.Copy(bSource, iAddrTimeZone2 - iOffset, bTimeZone2, 0, iTimeZone2Len);
                _dicTimeZone2.Clear();
                for (int i = 0; i < 15; i++)
                {
                    string s = "";
                    for (int j = 0; j < iTimeZone2Byte; j++)
                    {
                        // Decimal text with 32 values per entry.
                        s = s + bTimeZone2[i * this.iTimeZone2Byte + j].ToString() + ",";
                    }
                    // The key is two-digit hex, e.g. i = 10 gives "0A".
                    _dicTimeZone2.Add(i.ToString("X2"), s);
                }
            }
        }

        /// <summary>
        /// Buffer index 0 is device address 0x8D8 (2008 + 256 = 2264 = 0x8D8), so the
        /// continuous-open bytes are the first 8. Buffers shorter than 436 bytes are ignored.
        /// </summary>
        public void doExplodeNonTime(byte[] bSource)
        {
            int iOffset = 2008 + 256;
            if (bSource.Length >= 436)
            {
                // Continuous
                this.bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, iAddrContinueOpen - iOffset, bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                for (int i = 0; i < 8; i++)
                {
                    // Same formatting as doExplodeAll, so DicContinueOpen looks the same whichever
                    // method filled it.
                    _dicContinueOpen.Add(i.ToString(), (Convert.ToInt16(bContinueOpen[i])).ToString());
                }
            }
        }

        /// <summary>
        /// bSource is indexed directly by parameter address, with no offset. The highest index read
        /// is 0x0B, so it needs at least 12 bytes.
        /// </summary>
        public void doExplodeParam(byte[] bSource)
        {
            // A template of "{key:label};" entries. Each one becomes a DicParam entry whose value
            // is the label, so keys not decoded below keep their label text.
            string sParam = "\r\n{0000:EEPROM Test};\r\n"
                + "{0002:機器代碼};\r\n"
                + "{0004:取碼有效位數};\r\n"
                + "{0006:比較有效位數};\r\n"
                + "{0008:Master Card(不用的位數補FFH)};\r\n"
                + "{0016:脅迫卡(不用的位數補FFH)};\r\n"
                + "{0024-0:刷脅迫卡後是否要輸入脅迫碼,Door1};\r\n"
                + "{0024-1:輸入脅迫碼後是否要刷卡,Door1};\r\n"
                + "{0024-4:刷脅迫卡後是否要輸入脅迫碼,Door2};\r\n"
                + "{0024-5:輸入脅迫碼後是否要刷卡,Door2};\r\n"
                + "{0025-0:門1刷脅迫卡後 Relay 指定輸出Door1 Relay};\r\n"
                + "{0025-1:門1刷脅迫卡後 Relay 指定輸出Alarm1 Relay};\r\n"
                + "{0025-2:門1刷脅迫卡後 Relay 指定輸出Door2 Relay};\r\n"
                + "{0025-3:門1刷脅迫卡後 Relay 指定輸出Alarm2 Relay};\r\n"
                + "{0025-4:門2刷脅迫卡後 Relay 指定輸出Door1 Relay};\r\n"
                + "{0025-5:門2刷脅迫卡後 Relay 指定輸出Alarm1 Relay};\r\n"
                + "{0025-6:門2刷脅迫卡後 Relay 指定輸出Door2 Relay};\r\n"
                + "{0025-7:門2刷脅迫卡後 Relay 指定輸出Alarm2 Relay};\r\n"
                + "{0026:脅迫碼(不用的位數補FFH)};\r\n"
                + "{0034:Door1動作時間};\r\n"
                + "{0035:Door2動作時間};\r\n"
                + "{0036:解除碼(不用的位數補FFH);\r\n"
                + "{0044:持續開門時段 8組*2門};\r\n"
                + "{0054:Relay9 Pulse時間};\r\n"
                + "{005A:內定的ID WS機型使用};\r\n"
                + "{005B:鮑率 1-6=1200,2400,4800,9600,19200,38400 WS機型使用};\r\n"
                + "{005D-0:Door1 黑名單是否要啟動 0不啟動,1啟動};\r\n"
                + "{005D-4:Door2 黑名單是否要啟動 0不啟動,1啟動};\r\n"
                + "{005E:解除碼要帶卡號 0=不帶卡號,1=帶卡號};\r\n"
                + "{005F-0:Door1 Door Sensor 是否要啟動 Reader Buzzer 警報 0不啟動,1啟動};\r\n"
                + "{005F-1:Door1 Door Sensor 是否要啟動 Alarm Relay 警報 0不啟動,1啟動};\r\n"
                + "{005F-4:Door2 Door Sensor 是否要啟動 Reader Buzzer 警報 0不啟動,1啟動};\r\n"
                + "{005F-5:Door2 Door Sensor 是否要啟動 Alarm Relay 警報 0不啟動,1啟動};\r\n"
                + "{0060:Door Sensor1偵測的秒數};\r\n"
                + "{0061:Door Sensor2偵測的秒數};\r\n"
                + "{0062-0:儲存資料達90%警告 0不啟動,1啟動};\r\n"
                + "{0062-1:儲存資料不可覆蓋 0不啟動,1啟動};\r\n"
                + "{0062-2:儲存資料滿時起動 Alarm Relay 0不啟動,1啟動};\r\n"
                + "{0063:設定錯誤次數};\r\n"
                + "{0064:達到錯誤次數時系統要停止操作的秒數};\r\n"
                + "{0065-0:Case Sensor1 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-1:Case Sensor2 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-2:Case Sensor3 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-3:Case Sensor4 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-4:PushButton1 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-5:DoorSensor1 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-6:PushButton2 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0065-7:DoorSensor2 輸入是否要反相 0=不要,1=要};\r\n"
                + "{0066-0:Door 1 Case Sensor 啟動Reader Buzzer 警報 0=不要,1=要};\r\n"
                + "{0066-1:Door 1 Case Sensor 啟動Alarm Relay 警報 0=不要,1=要};\r\n"
                + "{0066-4:Door 2 Case Sensor 啟動Reader Buzzer 警報 0=不要,1=要};\r\n"
                + "{0066-5:Door 2 Case Sensor 啟動Alarm Relay 警報 0=不要,1=要};\r\n"
                + "{0068-00:無Anti};\r\n"
                + "{0068-01:Anti By Door 只動作 Door1 Relay IN/OUT,Reader1-2 IN,Reader3-4 OUT};\r\n"
                + "{0068-02:Anti By Reader Door1 Relay IN/OUT,Reader1 IN,Reader2 OUT Door2 Relay IN/OUT Reader3 IN,Reader4 OUT};\r\n"
                + "{0068-03:Anti By Door Door1 Relay IN Door2 Relay OUT Reader1-2 IN,Reader3-4 OUT};\r\n"
                + "{0069:重複刷卡檢查的秒數 0=關閉 1~255=1~255秒};\r\n"
                + "{006C-0:雙門互鎖,0=Disable,1=Enable};\r\n"
                + "{006F-2:Reader 數字鍵狀態,0=Disable,1=Enable};\r\n"
                + "{006F-3:Reader 功能鍵狀態,0=Disable,1=Enable};\r\n"
                + "{006F-7:Reader Case Sensor,0=Disable,1=Enable};\r\n"
                + "{0070-00:Door Relay恢復時間設定,Door Relay動作時間結束才關閉Door Relay};\r\n"
                + "{0070-01:Door Relay恢復時間設定,Door SENSOR恢復即關閉Door Relay};\r\n"
                + "{0071-00:副刷卡槽檢查時段};\r\n"
                + "{0071-01:副刷卡槽不檢查時段};\r\n"
                + "{0074-00:Wiegand 26Bit 8碼卡,前面不補 2 碼 0 成為 10碼卡};\r\n"
                + "{0074-01:Wiegand 26Bit 8碼卡,前面補 2 碼 0 成為 10碼卡};\r\n"
                + "{0075-00:無合法卡時 刷任意卡開門};\r\n"
                + "{0075-01::無合法卡時 刷任意卡不開門};\r\n"
                + "{007B:Weigand 讀頭是否啟動同位元檢查(設定為00H為不檢查, 其他值就檢查)};\r\n";

            ArrayList m_arrAllInfo = new ArrayList();

            // Parsing
            MatchCollection m = Regex.Matches(sParam, "{.+?}", RegexOptions.IgnoreCase);

            DicParam.Clear();
            if (DicParam.Count == 0)
            {
                foreach (Match mt in m)
                {
                    // Strips the braces and splits on ':'. sMsg[1] is only the text up to any
                    // second colon, so a label written after "::" ends up empty. Keys must be
                    // unique or Add throws.
                    string[] sMsg = mt.Value.Substring(1, mt.Length - 2).Split(':');
                    DicParam.Add(sMsg[0], sMsg[1]);
                }
            }

            // From here on, numbers read at the matching address overwrite labels or add new keys
            // such as "0001" and "0003-00".
            DicParam["0000"] = (Convert.ToInt16(bSource[0x0000])).ToString();
            DicParam["0001"] = (Convert.ToInt16(bSource[0x0001])).ToString();
            // Bits 0 to 3 of byte 3 become separate "0"/"1" entries. For 0x0A: 0003-00=0,
            // 0003-01=1, 0003-02=0, 0003-03=1.
            DicParam["0003-00"] = ((bSource[0x0003] & 0x01)).ToString();
            DicParam["0003-01"] = ((bSource[0x0003] & 0x02) >> 1).ToString();
            DicParam["0003-02"] = ((bSource[0x0003] & 0x04) >> 2).ToString();
            DicParam["0003-03"] = ((bSource[0x0003] & 0x08) >> 3).ToString();
            // Written as two-digit hex, unlike the decimal neighbours.
            DicParam["0004"] = (Convert.ToInt16(bSource[0x0004])).ToString("X2");
            // Only bit 0 is exposed; doImplodeParam keeps bits 1 to 7 when writing back.
            DicParam["0005-00"] = (bSource[0x0005] & 0x01).ToString();
            DicParam["0006-00"] = (bSource[0x0006] & 0x01).ToString();
            DicParam["0006-01"] = ((bSource[0x0006] & 0x02) >> 1).ToString();
            DicParam["0006-02"] = ((bSource[0x0006] & 0x04) >> 2).ToString();
            DicParam["0006-03"] = ((bSource[0x0006] & 0x08) >> 3).ToString();
            DicParam["0007"] = (Convert.ToInt16(bSource[0x0007])).ToString();
            // Bytes 8 and 9 form a little-endian 16-bit word; its low 12 bits and bit 15 are
            // stored separately. For 0x34,0x82: the word is 0x8234, so 0008-0011=564 and
            // 0008-15=1. Bits 12 to 14 are not kept.
            DicParam["0008-0011"] = ((bSource[0x0009] * 256 + bSource[0x0008]) & 0x0FFF).ToString();
            DicParam["0008-15"] = (((bSource[0x0009] * 256 + bSource[0x0008]) & 0x8000) >> 15).ToString();
            // Same layout for the word at 0x0A/0x0B.
            DicParam["000A-0011"] = ((bSource[0x000B] * 256 + bSource[0x000A]) & 0x0FFF).ToString();
            DicParam["000A-15"] = (((bSource[0x000B] * 256 + bSource[0x000A]) & 0x8000) >> 15).ToString();
        }

        /// <summary>
        /// Writes DicParam values back into the buffer in place, at the addresses doExplodeParam
        /// read. Every key used here must exist and hold numeric text, as after doExplodeParam, or
        /// the indexer or Parse throws. "0004" and "0007" are not written.
        /// </summary>
        public void doImplodeParam(ref byte[] bSource)
        {
            // Decimal text back to a byte; Convert.ToByte throws OverflowException for values
            // above 255.
            bSource[0] = Convert.ToByte(Int16.Parse(_dicParam["0000"]));
            bSource[1] = Convert.ToByte(Int16.Parse(_dicParam["0001"]));
            // Rebuilt only from four flags, so bits 4 to 7 of byte 3 become 0. Each flag must be 0
            // or 1, since a 2 would land in the next bit.
            bSource[3] = Convert.ToByte(
                Int16.Parse(_dicParam["0003-00"]) +
                Int16.Parse(_dicParam["0003-01"]) * 2 +
                Int16.Parse(_dicParam["0003-02"]) * 4 +
                Int16.Parse(_dicParam["0003-03"]) * 8 +
                0);

            // Masks off bit 0, then adds the flag, leaving bits 1 to 7 as they were.
            bSource[5] = Convert.ToByte(Convert.ToInt16(bSource[5] & 0xFE) + Int16.Parse(_dicParam["0005-00"]));

            bSource[6] = Convert.ToByte(
                Int16.Parse(_dicParam["0006-00"]) +
                Int16.Parse(_dicParam["0006-01"]) * 2 +
                Int16.Parse(_dicParam["0006-02"]) * 4 +
                Int16.Parse(_dicParam["0006-03"]) * 8 +
                0);

            // The low byte of the 12-bit value, taken from index 0 of GetBytesInt32.
            bSource[8] = GetBytesInt32(Int32.Parse(_dicParam["0008-0011"]))[0];
            // The high byte is masked to 7 bits and the bit-15 flag goes into bit 7. 564 (0x234)
            // with flag 1 gives byte 8 = 0x34 and byte 9 = 0x02 + 0x80 = 0x82, reversing the
            // explode example.
            bSource[9] = Convert.ToByte(
                (Convert.ToInt16(GetBytesInt32(Int32.Parse(_dicParam["0008-0011"]))[1]) & 0x7F) +
                (Int16.Parse(_dicParam["0008-15"]) << 7)
                );
            bSource[10] = GetBytesInt32(Int32.Parse(_dicParam["000A-0011"]))[0];
            bSource[11] = Convert.ToByte(
                (Convert.ToInt16(GetBytesInt32(Int32.Parse(_dicParam["000A-0011"]))[1]) & 0x7F) +
                (Int16.Parse(_dicParam["000A-15"]) << 7)
                );
        }
        /// <summary>
        /// BitConverter.GetBytes returns four bytes in platform byte order
        /// (BitConverter.IsLittleEndian), so index 0 is the low byte on little-endian machines.
        /// </summary>
        private byte[] GetBytesInt32(Int32 argument)
        {
            //將數字轉成 byte[] 陣列
            return BitConverter.GetBytes(argument);
        }
        /// <summary>
        /// Accepts only a buffer of exactly 480 bytes; any other length leaves DicWiegand
        /// unchanged.
        /// </summary>
        public void doExplodeWiegand(byte[] bSource)
        {
            if (bSource.Length == 480)
            {
                // wiegand
                int ibitLen = 26;
                // Record n is added under the key 26+n; the table is cleared first.
                DicWiegand.Clear();
                for (int i = 0; i < 480; i += 10)
                {
                    byte[] bTmp = new byte[10];
                    Array.Copy(bSource, i, bTmp, 0, 10);
                    // Each 10-byte slice becomes CommMsg.Bytes2HexStr text with its spaces turned
                    // into commas. The slice at index 30 is the fourth record, so its key is "29".
                    DicWiegand.Add((ibitLen + i / 10).ToString(), CommMsg.Bytes2HexStr(bTmp).Replace(" ", ","));
                }
            }
        }
        /// <summary>
        /// Parses "{key:hex,hex,...}" entries such as doExportWiegandDicString produces. It
        /// replaces DicWiegand's contents and packs each record into a new 480-byte array.
        /// </summary>
        public byte[] doImplodeWiegand(string sWiegand72)
        {
            ArrayList m_arrAllInfo = new ArrayList();

            // Parsing
            byte[] bSource576 = new byte[480];
            MatchCollection m = Regex.Matches(sWiegand72, "{.+?}", RegexOptions.IgnoreCase);
            DicWiegand.Clear();
            int i = 0;
            foreach (Match mt in m)
            {
                string[] sMsg = mt.Value.Substring(1, mt.Length - 2).Split(':');
                // Values are stored as given; a repeated key makes Add throw.
                DicWiegand.Add(sMsg[0], sMsg[1]);
                // Commas are removed so CommMsg.HexStrToBytes gets continuous hex text.
                byte[] b = CommMsg.HexStrToBytes(sMsg[1].Replace(",", ""));
                // 轉換至 2000 格式
                Array.Copy(b, 0, bSource576, i * 10, 10);
                // Records are placed by their order in the text, not by key, so the third entry
                // fills bytes 20 to 29 whatever its key. An entry decoding to fewer than 10 bytes,
                // or more than 48 entries, makes Array.Copy throw; fewer entries leave zeros at
                // the end.
                i++;
            }

            return bSource576;
        }
        /// <summary>
        /// Serializes DicWiegand as "{key:value}" items joined by ";", the shape doImplodeWiegand's
        /// pattern reads. Items follow the dictionary's enumeration order, which doImplodeWiegand
        /// then uses as record order.
        /// </summary>
        public string doExportWiegandDicString()
        {
            string sWiegand72 = "";
            sWiegand72 = string.Join(";", this.DicWiegand.Select(x => "{" + x.Key + ":" + x.Value + "}").ToArray());

            return sWiegand72;
        }
        #endregion
    }
}
