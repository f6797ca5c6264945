/*
 * Splits a raw image of a controller's settings memory into fixed sections. Each section is kept
 * as a byte array, and its records are turned into string entries in one dictionary per section.
 * Each section has an absolute address, a total length and a record size, and the sections lie
 * back to back from 0x100 to 0xcfc. doExplodeAll takes an image starting at 0x100 and fills every
 * section. doExplodeNonTime takes an image starting at 0x8d8 and fills only the sections from
 * bContinueOpen through bTimeAlarm, leaving the others as they were. Both methods clear a
 * dictionary before adding to it, so a repeated call replaces its entries rather than adding
 * duplicate keys.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SDKLibrary
{
    public class clDecode960Flash
    {
        /// <summary>
        /// Raw copy of each section. Each decode replaces these with new arrays, so arrays taken
        /// earlier keep their old bytes. Neither decode method fills bParam.
        /// </summary>
        public byte[] bParam;
        public byte[] bWeekTime;
        public byte[] bTimeZone;
        public byte[] bHoliday;
        public byte[] bContinueOpen;
        public byte[] bBell;
        public byte[] bAnti;
        public byte[] bShift;
        public byte[] bMessage;
        public byte[] bTimePass;
        public byte[] bTimeAlarm;
        public byte[] bWeekTime2;
        public byte[] bTimeZone2;

        /// <summary>
        /// Section table, giving for each section its absolute address, total length in bytes and
        /// bytes per record. Each address plus its length is the next address (0x100 + 0x380 =
        /// 0x480, and so on up to 0xafc + 0x200 = 0xcfc), so the sections are contiguous. The
        /// decode methods subtract their own start address to locate a section inside bSource.
        /// </summary>
        int iAddrWeekTime = 0x100; int iWeekTimeLen = 0x380; int iWeekTimeByte = 7;
        int iAddrTimeZone = 0x480; int iTimeZoneLen = 0x200; int iTimeZoneByte = 4;
        int iAddrHoliday = 0x680; int iHolidayLen = 0x258; int iHolidayByte = 3;
        int iAddrContinueOpen = 0x8d8; int iContinueOpenLen = 0x08; int iContinueOpenByte = 1;
        int iAddrBell = 0x8e0; int iBellLen = 0xa0; int iBellByte = 5;
        int iAddrAnti = 0x980; int iAntiLen = 0x20; int iAntiByte = 2;
        int iAddrShift = 0x9a0; int iShiftLen = 0x60; int iShiftByte = 3;
        int iAddrMessage = 0xa00; int iMessageLen = 0x80; int iMessageByte = 0x10;
        int iAddrTimePass = 0xa80; int iTimePassLen = 0x08; int iTimePassByte = 1;
        int iAddrTimeAlarm = 0xa88; int iTimeAlarmLen = 0x04; int iTimeAlarmByte = 4;
        int iAddrWeekTime2 = 0xa8c; int iWeekTime2Len = 0x70; int iWeekTime2Byte = 7;
        int iAddrTimeZone2 = 0xafc; int iTimeZone2Len = 0x200; int iTimeZone2Byte = 32;

        /// <summary>
        /// One dictionary per section, keyed by record index as a string. Each value holds the
        /// record's bytes joined with a trailing comma. Neither decode method writes _dicParam.
        /// </summary>
        private Dictionary<string, string> _dicParam = new Dictionary<string, string>();
        private Dictionary<string, string> _dicWeekTime = new Dictionary<string, string>();
        private Dictionary<string, string> _dicTimeZone = new Dictionary<string, string>();
        private Dictionary<string, string> _dicHoliday = new Dictionary<string, string>();
        private Dictionary<string, string> _dicContinueOpen = new Dictionary<string, string>();
        private Dictionary<string, string> _dicBell = new Dictionary<string, string>();
        private Dictionary<string, string> _dicAnti = new Dictionary<string, string>();
        private Dictionary<string, string> _dicShift = new Dictionary<string, string>();
        private Dictionary<string, string> _dicMessage = new Dictionary<string, string>();
        private Dictionary<string, string> _dicTimePass = new Dictionary<string, string>();
        private Dictionary<string, string> _dicTimeAlarm = new Dictionary<string, string>();
        private Dictionary<string, string> _dicWeekTime2 = new Dictionary<string, string>();
        private Dictionary<string, string> _dicTimeZone2 = new Dictionary<string, string>();
        /// <summary>
        /// 外部使用的键值对(常规开关量、时段开关量，参数)
        /// </summary>
        public Dictionary<string, string> DicParam
        {
            // Like the other dictionary properties, the setter swaps the backing field, so the
            // next decode clears and refills whichever dictionary was assigned last.
            get { return _dicParam; }
            set { _dicParam = value; }
        }
        /// <summary>
        /// 锁第(每周时段)
        /// </summary>
        public Dictionary<string, string> DicWeekTime
        {
            get { return _dicWeekTime; }
            set { _dicWeekTime = value; }
        }
        /// <summary>
        /// 时段
        /// </summary>
        public Dictionary<string, string> DicTimeZone
        {
            get { return _dicTimeZone; }
            set { _dicTimeZone = value; }
        }
        /// <summary>
        /// 假日
        /// </summary>
        public Dictionary<string, string> DicHoliday
        {
            get { return _dicHoliday; }
            set { _dicHoliday = value; }
        }
        /// <summary>
        /// 持续开门
        /// </summary>
        public Dictionary<string, string> DicContinueOpen
        {
            get { return _dicContinueOpen; }
            set { _dicContinueOpen = value; }
        }
        /// <summary>
        /// 报警
        /// </summary>
        public Dictionary<string, string> DicBell
        {
            get { return _dicBell; }
            set { _dicBell = value; }
        }
        /// <summary>
        /// 反潜返
        /// </summary>
        public Dictionary<string, string> DicAnti
        {
            get { return _dicAnti; }
            set { _dicAnti = value; }
        }
        /// <summary>
        /// 班次
        /// </summary>
        public Dictionary<string, string> DicShift
        {
            get { return _dicShift; }
            set { _dicShift = value; }
        }
        /// <summary>
        /// 留言
        /// </summary>
        public Dictionary<string, string> DicMessage
        {
            get { return _dicMessage; }
            set { _dicMessage = value; }
        }
        /// <summary>
        /// 超时进出禁止
        /// </summary>
        public Dictionary<string, string> DicTimePass
        {
            get { return _dicTimePass; }
            set { _dicTimePass = value; }
        }
        /// <summary>
        /// 超时报警
        /// </summary>
        public Dictionary<string, string> DicTimeAlarm
        {
            get { return _dicTimeAlarm; }
            set { _dicTimeAlarm = value; }
        }
        /// <summary>
        /// 锁系列（每周时段）
        /// </summary>
        public Dictionary<string, string> DicWeekTime2
        {
            get { return _dicWeekTime2; }
            set { _dicWeekTime2 = value; }
        }
        /// <summary>
        /// 锁系列（时段）
        /// </summary>
        public Dictionary<string, string> DicTimeZone2
        {
            get { return _dicTimeZone2; }
            set { _dicTimeZone2 = value; }
        }

        public void doAssembly()
        {

        }

        /// <summary>
        /// 读取网口的时候赋值
        /// </summary>
        /// <param name="bSource"></param>
        public void doExplodeAll(byte[] bSource)
        {
            // bSource[0] holds absolute address 0x100, so each section is read at its address
            // minus 0x100. The week-time section lands at offset 0 and the last section at 0xafc -
            // 0x100 = 0x9fc.
            int iRevise = 0x100;
            // A shorter source leaves every array and dictionary untouched.
            if (bSource.Length >= 0xbfb)
            {
                //每周时段
                bWeekTime = new byte[iWeekTimeLen];
                Array.Copy(bSource, (iAddrWeekTime - iRevise), bWeekTime, 0, iWeekTimeLen);
                _dicWeekTime.Clear();
                // Only 15 records of 7 bytes (105 of the 0x380 bytes copied) become entries, keyed
                // "0" to "14". Values are decimal, so bytes 8 and 30 give "8,30,".
                for (int i = 0; i < 15; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iWeekTimeByte; j++)
                    {
                        stmp = stmp + bWeekTime[i * iWeekTimeByte + j].ToString() + ",";
                    }
                    _dicWeekTime.Add(i.ToString(), stmp);
                }

                //时段
                bTimeZone = new byte[iTimeZoneLen];
                Array.Copy(bSource, (iAddrTimeZone - iRevise), bTimeZone, 0, iTimeZoneLen);
                _dicTimeZone.Clear();
                // Time-zone records use two-digit hex, so bytes 0x08 and 0x1E give "08,1E,". There
                // are 15 records of 4 bytes, using 60 of the 512 bytes copied.
                for (int i = 0; i < 15; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iTimeZoneByte; j++)
                    {
                        stmp = stmp + bTimeZone[i * iTimeZoneByte + j].ToString("X2") + ",";
                    }
                    _dicTimeZone.Add(i.ToString(), stmp);
                }

                //日计划
                bHoliday = new byte[iHolidayLen];
                Array.Copy(bSource, (iAddrHoliday - iRevise), bHoliday, 0, iHolidayLen);
                _dicHoliday.Clear();
                // 128 records of 3 bytes each, using 384 of the 600 bytes copied.
                for (int i = 0; i < 128; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iHolidayByte; j++)
                    {
                        stmp = stmp + bHoliday[i * iHolidayByte + j].ToString("X2") + ",";
                    }
                    _dicHoliday.Add(i.ToString(), stmp);
                }

                //持续开门
                bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, (iAddrContinueOpen - iRevise), bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                // One entry per byte, holding the byte's decimal value with no trailing comma.
                for (int i = 0; i < 8; i++)
                {
                    _dicContinueOpen.Add(i.ToString(), Convert.ToInt16(bContinueOpen[i]).ToString());
                }

                //报警
                bBell = new byte[iBellLen];
                Array.Copy(bSource, (iAddrBell - iRevise), bBell, 0, iBellLen);
                _dicBell.Clear();
                // 32 records of 5 bytes cover all 0xa0 bytes of this section.
                for (int i = 0; i < 32; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iBellByte; j++)
                    {
                        stmp = stmp + bBell[i * iBellByte + j].ToString("X2") + ",";
                    }
                    _dicBell.Add(i.ToString(), stmp);
                }

                //反潜返
                bAnti = new byte[iAntiLen];
                Array.Copy(bSource, (iAddrAnti - iRevise), bAnti, 0, iAntiLen);
                _dicAnti.Clear();
                // 8 records of 2 bytes, so only the first 16 of the 32 bytes copied appear in
                // entries.
                for (int i = 0; i < 8; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iAntiByte; j++)
                    {
                        stmp = stmp + bAnti[i * iAntiByte + j].ToString("X2") + ",";
                    }
                    _dicAnti.Add(i.ToString(), stmp);
                }

                //班次
                bShift = new byte[iShiftLen];
                Array.Copy(bSource, (iAddrShift - iRevise), bShift, 0, iShiftLen);
                _dicShift.Clear();
                // 32 records of 3 bytes fill the 0x60-byte section exactly.
                for (int i = 0; i < 32; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iShiftByte; j++)
                    {
                        stmp = stmp + bShift[i * iShiftByte + j].ToString("X2") + ",";
                    }
                    _dicShift.Add(i.ToString(), stmp);
                }

                //留言
                bMessage = new byte[iMessageLen];
                Array.Copy(bSource, (iAddrMessage - iRevise), bMessage, 0, iMessageLen);
                _dicMessage.Clear();
                // Each of the 8 records is a fixed 16-byte text field. It is decoded as GB2312
                // when the configuration flag is set and the language is ZH-CHS, and as Big5
                // otherwise; Trim then strips surrounding whitespace from the decoded string.
                for (int i = 0; i < 8; i++)
                {
                    string stmp = "";
                    byte[] btmp = new byte[iMessageByte];
                    Array.Copy(bMessage, i * iMessageByte, btmp, 0, 16);
                    bool busername = false;
                    if (CommLibrary.clHamsConfig.bdlUsernameByOS && CommLibrary.clHamsInfo.pLanguage == "ZH-CHS")
                        busername = true;
                    stmp = Encoding.GetEncoding((busername == true) ? "gb2312" : "BIG5").GetString(btmp).Trim();
                    _dicMessage.Add(i.ToString(), stmp);
                }

                //超时禁止
                bTimePass = new byte[iTimePassLen];
                Array.Copy(bSource, (iAddrTimePass - iRevise), bTimePass, 0, iTimePassLen);
                _dicTimePass.Clear();
                // One decimal entry per byte, as for bContinueOpen.
                for (int i = 0; i < 8; i++)
                {
                    _dicTimePass.Add(i.ToString(), Convert.ToInt16(bTimePass[i]).ToString());
                }

                //超时报警
                bTimeAlarm = new byte[iTimeAlarmLen];
                Array.Copy(bSource, (iAddrTimeAlarm - iRevise), bTimeAlarm, 0, iTimeAlarmLen);
                _dicTimeAlarm.Clear();
                // All four bytes form a single hex entry under key "0", not one entry per record.
                string stimealarm = "";
                for (int i = 0; i < iTimeAlarmByte; i++)
                {
                    stimealarm = stimealarm + bTimeAlarm[i].ToString("X2") + ",";
                }
                _dicTimeAlarm.Add("0", stimealarm);

                //锁系列（每周时段）
                bWeekTime2 = new byte[iWeekTime2Len];
                Array.Copy(bSource, (iAddrWeekTime2 - iRevise), bWeekTime2, 0, iWeekTime2Len);
                _dicWeekTime2.Clear();
                // 15 records of 7 decimal bytes, using 105 of the 0x70 bytes. Keys start at 128,
                // giving "128" to "142" instead of "0" to "14".
                for (int i = 0; i < 15; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iWeekTime2Byte; j++)
                    {
                        stmp = stmp + bWeekTime2[i * iWeekTime2Byte + j].ToString() + ",";
                    }
                    _dicWeekTime2.Add((i + 128).ToString(), stmp);
                }

                //锁系列时段
                bTimeZone2 = new byte[iTimeZone2Len];
                Array.Copy(bSource, (iAddrTimeZone2 - iRevise), bTimeZone2, 0, iTimeZone2Len);
                _dicTimeZone2.Clear();
                // 15 records of 32 decimal bytes, using 480 of the 512 bytes copied.
                for (int i = 0; i < 15; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iTimeZone2Byte; j++)
                    {
                        stmp = stmp + bTimeZone2[i * iTimeZone2Byte + j].ToString() + ",";
                    }
                    // Keys are the index in two-digit hex, "00" to "0E"; for example, index 10
                    // becomes "0A".
                    _dicTimeZone2.Add(i.ToString("X2"), stmp);
                }
            }
        }

        /// <summary>
        /// 读取USB的时候赋值
        /// </summary>
        /// <param name="bSource"></param>
        public void doExplodeNonTime(byte[] bSource)
        {
            // Here bSource[0] holds address 0x8d8, the start of the bContinueOpen section, so
            // offsets are the address minus 0x8d8. The week-time, time-zone, holiday and second
            // week-time and time-zone sections are not touched and keep whatever an earlier call
            // left in them.
            int iRevise = 0x8d8;
            // 0x1b4 equals 0xa8c - 0x8d8, the end of the bTimeAlarm section measured from this
            // image's start, so a source of this size holds every section read below. Shorter
            // sources change nothing.
            if (bSource.Length >= 0x1b4)
            {
                //持续开门
                bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, (iAddrContinueOpen - iRevise), bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                for (int i = 0; i < 8; i++)
                {
                    _dicContinueOpen.Add(i.ToString(), Convert.ToInt16(bContinueOpen[i]).ToString());
                }

                //报警
                bBell = new byte[iBellLen];
                Array.Copy(bSource, (iAddrBell - iRevise), bBell, 0, iBellLen);
                _dicBell.Clear();
                // Only 8 records of 5 bytes (40 of the 160 bytes copied) become entries here,
                // whereas doExplodeAll makes 32.
                for (int i = 0; i < 8; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iBellByte; j++)
                    {
                        stmp = stmp + bBell[i * iBellByte + j].ToString("X2") + ",";
                    }
                    _dicBell.Add(i.ToString(), stmp);
                }

                //反潜返
                bAnti = new byte[iAntiLen];
                Array.Copy(bSource, (iAddrAnti - iRevise), bAnti, 0, iAntiLen);
                _dicAnti.Clear();
                // 16 records of 2 bytes use the whole 32-byte section, whereas doExplodeAll stops
                // after 8.
                for (int i = 0; i < 16; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iAntiByte; j++)
                    {
                        stmp = stmp + bAnti[i * iAntiByte + j].ToString("X2") + ",";
                    }
                    _dicAnti.Add(i.ToString(), stmp);
                }

                //班次
                bShift = new byte[iShiftLen];
                Array.Copy(bSource, (iAddrShift - iRevise), bShift, 0, iShiftLen);
                _dicShift.Clear();
                // Same 32 hex records of 3 bytes as in doExplodeAll.
                for (int i = 0; i < 32; i++)
                {
                    string stmp = "";
                    for (int j = 0; j < iShiftByte; j++)
                    {
                        stmp = stmp + bShift[i * iShiftByte + j].ToString("X2") + ",";
                    }
                    _dicShift.Add(i.ToString(), stmp);
                }

                //留言
                bMessage = new byte[iMessageLen];
                Array.Copy(bSource, (iAddrMessage - iRevise), bMessage, 0, iMessageLen);
                _dicMessage.Clear();
                // Each 16-byte text record is decoded with the same GB2312 or Big5 choice as in
                // doExplodeAll, based on the configuration flag and language.
                for (int i = 0; i < 8; i++)
                {
                    string stmp = "";
                    byte[] btmp = new byte[iMessageByte];
                    Array.Copy(bMessage, i * iMessageByte, btmp, 0, 16);
                    bool busername = false;
                    if (CommLibrary.clHamsConfig.bdlUsernameByOS && CommLibrary.clHamsInfo.pLanguage == "ZH-CHS")
                        busername = true;
                    stmp = Encoding.GetEncoding((busername == true) ? "gb2312" : "BIG5").GetString(btmp).Trim();
                    _dicMessage.Add(i.ToString(), stmp);
                }

                //超时禁止
                bTimePass = new byte[iTimePassLen];
                Array.Copy(bSource, (iAddrTimePass - iRevise), bTimePass, 0, iTimePassLen);
                _dicTimePass.Clear();
                // One decimal entry per byte, matching doExplodeAll.
                for (int i = 0; i < 8; i++)
                {
                    _dicTimePass.Add(i.ToString(), Convert.ToInt16(bTimePass[i]).ToString());
                }

                //超时报警
                bTimeAlarm = new byte[iTimeAlarmLen];
                Array.Copy(bSource, (iAddrTimeAlarm - iRevise), bTimeAlarm, 0, iTimeAlarmLen);
                _dicTimeAlarm.Clear();
                // The four bytes again form a single hex entry under key "0".
                string stimealarm = "";
                for (int i = 0; i < iTimeAlarmByte; i++)
                {
                    stimealarm = stimealarm + bTimeAlarm[i].ToString("X2") + ",";
                }
                _dicTimeAlarm.Add("0", stimealarm);
            }
        }
    }
}
