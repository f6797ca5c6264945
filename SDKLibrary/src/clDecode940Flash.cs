/*
 * Splits a block of controller flash into sections at fixed addresses. Each section is copied into
 * its own public byte array, and a matching string-keyed dictionary of records is rebuilt from it.
 * doExplodeAll expects an image that begins at flash address 256 and decodes every section from
 * the week table through the second time-zone table. doExplodeNonTime expects an image that begins
 * at address 2264 and decodes only the continue-open through time-alarm sections. Records become
 * comma-terminated lists of decimal or two-digit hex byte values, single decimal values, or
 * decoded text. Input shorter than a method's minimum leaves the arrays and dictionaries
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SDKLibrary
{
    public class clDecode940Flash
    {
        public byte[] bParam;
        /// <summary>
        /// Each section is described by three private fields: iAddrX is its flash address, iXLen
        /// its length in bytes and iXByte the size of one record. The public bX array receives a
        /// fresh copy of that section on each decode.
        /// </summary>
        private int iAddrWeekTime = 256;
        private int iWeekTimeLen = 112;
        private int iWeekTimeByte = 7;
        public byte[] bWeekTime;
        private int iAddrTimeZone = 1152;
        private int iTimeZoneLen = 64;
        private int iTimeZoneByte = 4;
        public byte[] bTimeZone;
        private int iAddrHoliday = 1664;
        private int iHolidayLen = 384;
        private int iHolidayByte = 3;
        public byte[] bHoliday;
        private int iAddrContinueOpen = 2264;
        private int iContinueOpenLen = 8;
        private int iContinueOpenByte = 1;
        public byte[] bContinueOpen;
        private int iAddrBell = 2272;
        private int iBellLen = 40;
        private int iBellByte = 5;
        public byte[] bBell;
        private int iAddrAnti = 2432;
        private int iAntiLen = 16;
        private int iAntiByte = 2;
        public byte[] bAnti;
        private int iAddrShift = 2464;
        private int iShiftLen = 96;
        private int iShiftByte = 3;
        public byte[] bShift;
        private int iAddrMessage = 2560;
        private int iMessageLen = 128;
        private int iMessageByte = 16;
        public byte[] bMessage;
        private int iAddrTimePass = 2688;
        private int iTimePassLen = 8;
        private int iTimePassByte = 1;
        public byte[] bTimePass;
        private int iAddrTimeAlarm = 2696;
        private int iTimeAlarmLen = 4;
        private int iTimeAlarmByte = 4;
        public byte[] bTimeAlarm;
        private int iAddrWeekTime2 = 2700;
        private int iWeekTime2Len = 112;
        private int iWeekTime2Byte = 7;
        public byte[] bWeekTime2;
        private int iAddrTimeZone2 = 2812;
        private int iTimeZone2Len = 512;
        private int iTimeZone2Byte = 32;
        public byte[] bTimeZone2;

        /// <summary>
        /// There is one dictionary per section, keyed by record number as a string; the decoders
        /// clear and refill them rather than replace them.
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
        /// Assigning through a setter swaps the instance the decoders write into, so a later decode
        /// clears and fills the caller's dictionary.
        /// </summary>
        public Dictionary<string, string> DicParam
        {
            get { return _dicParam; }
            set { _dicParam = value; }
        }

        public Dictionary<string, string> DicWeekTime
        {
            get { return _dicWeekTime; }
            set { _dicWeekTime = value; }
        }

        public Dictionary<string, string> DicTimeZone
        {
            get { return _dicTimeZone; }
            set { _dicTimeZone = value; }
        }

        public Dictionary<string, string> DicHoliday
        {
            get { return _dicHoliday; }
            set { _dicHoliday = value; }
        }

        public Dictionary<string, string> DicContinueOpen
        {
            get { return _dicContinueOpen; }
            set { _dicContinueOpen = value; }
        }

        public Dictionary<string, string> DicBell
        {
            get { return _dicBell; }
            set { _dicBell = value; }
        }

        public Dictionary<string, string> DicAnti
        {
            get { return _dicAnti; }
            set { _dicAnti = value; }
        }

        public Dictionary<string, string> DicShift
        {
            get { return _dicShift; }
            set { _dicShift = value; }
        }

        public Dictionary<string, string> DicMessage
        {
            get { return _dicMessage; }
            set { _dicMessage = value; }
        }

        public Dictionary<string, string> DicTimePass
        {
            get { return _dicTimePass; }
            set { _dicTimePass = value; }
        }

        public Dictionary<string, string> DicTimeAlarm
        {
            get { return _dicTimeAlarm; }
            set { _dicTimeAlarm = value; }
        }

        public Dictionary<string, string> DicWeekTime2
        {
            get { return _dicWeekTime2; }
            set { _dicWeekTime2 = value; }
        }

        public Dictionary<string, string> DicTimeZone2
        {
            get { return _dicTimeZone2; }
            set { _dicTimeZone2 = value; }
        }

        public void doAssembly()
        {
            
        }

        public void doExplodeAll(byte[] bSource)
        {
            // Source index = flash address − 256, so the week table at address 256 starts at index
            // 0 and the second time-zone table at 2812 starts at index 2556.
            int Int_Offset = 256;
            // With fewer than 3067 bytes nothing is decoded and no exception is raised; the
            // previous arrays and dictionaries stay as they were.
            if (bSource.Length >= 3067)
            {
                bWeekTime = new byte[iWeekTimeLen];
                Array.Copy(bSource, iAddrWeekTime - Int_Offset, bWeekTime, 0, iWeekTimeLen);
                // Clear is needed because Dictionary.Add throws on a key that already exists,
                // which would happen on every decode after the first.
                _dicWeekTime.Clear();
                // Decodes the first 15 seven-byte records under keys "0" to "14" in decimal:
                // record bytes 1,2,3,4,5,6,7 become "1,2,3,4,5,6,7,".
                for (int i = 0; i < 15; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iWeekTimeByte; j++)
                    {
                        sTemp += bWeekTime[i * iWeekTimeByte + j].ToString() + ",";
                    }
                    _dicWeekTime.Add(i.ToString(), sTemp);
                }

                bTimeZone = new byte[iTimeZoneLen];
                Array.Copy(bSource, iAddrTimeZone - Int_Offset, bTimeZone, 0, iTimeZoneLen);
                _dicTimeZone.Clear();
                // Time-zone records are four bytes each, shown as two-digit hex: bytes 0x08, 0x1E
                // contribute "08,1E,". Here 15 records are decoded.
                for (int i = 0; i < 15; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iTimeZoneByte; j++)
                    {
                        sTemp += bTimeZone[i * iTimeZoneByte + j].ToString("X2") + ",";
                    }
                    _dicTimeZone.Add(i.ToString(), sTemp);
                }

                bHoliday = new byte[iHolidayLen];
                Array.Copy(bSource, iAddrHoliday - Int_Offset, bHoliday, 0, iHolidayLen);
                _dicHoliday.Clear();
                // Holiday table: 128 records of 3 bytes fill the 384-byte section exactly.
                for (int i = 0; i < 128; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iHolidayByte; j++)
                    {
                        sTemp += bHoliday[i * iHolidayByte + j].ToString("X2") + ",";
                    }
                    _dicHoliday.Add(i.ToString(), sTemp);
                }

                bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, iAddrContinueOpen - Int_Offset, bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                for (int i = 0; i < 8; i++)
                {
                    // One byte per entry, stored as its plain decimal value, e.g. 0x0A becomes
                    // "10".
                    _dicContinueOpen.Add(i.ToString(), Convert.ToInt16(bContinueOpen[i]).ToString());
                }

                bBell = new byte[iBellLen];
                Array.Copy(bSource, iAddrBell - Int_Offset, bBell, 0, iBellLen);
                _dicBell.Clear();
                // Eight bell records of five hex bytes fill the 40-byte section.
                for (int i = 0; i < 8; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iBellByte; j++)
                    {
                        sTemp += bBell[i * iBellByte + j].ToString("X2") + ",";
                    }
                    _dicBell.Add(i.ToString(), sTemp);
                }

                bAnti = new byte[iAntiLen];
                Array.Copy(bSource, iAddrAnti - Int_Offset, bAnti, 0, iAntiLen);
                _dicAnti.Clear();
                // Eight anti records of two hex bytes fill the 16-byte section.
                for (int i = 0; i < 8; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iAntiByte; j++)
                    {
                        sTemp += bAnti[i * iAntiByte + j].ToString("X2") + ",";
                    }
                    _dicAnti.Add(i.ToString(), sTemp);
                }

                bShift = new byte[iShiftLen];
                Array.Copy(bSource, iAddrShift - Int_Offset, bShift, 0, iShiftLen);
                _dicShift.Clear();
                // Thirty-two shift records of three hex bytes each fill the 96-byte section.
                for (int i = 0; i < 32; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iShiftByte; j++)
                    {
                        sTemp += bShift[i * iShiftByte + j].ToString("X2") + ",";
                    }
                    _dicShift.Add(i.ToString(), sTemp);
                }

                bMessage = new byte[iMessageLen];
                Array.Copy(bSource, iAddrMessage - Int_Offset, bMessage, 0, iMessageLen);
                _dicMessage.Clear();
                for (int i = 0; i < 8; i++)
                {
                    string sMes = "";
                    byte[] bMess = new byte[iMessageByte];
                    // Each message is a 16-byte slice, so message i starts at i × 16 within the
                    // 128-byte section.
                    Array.Copy(bMessage, i * iMessageByte, bMess, 0, 16);
                    bool Is = false;
                    // The non-short-circuit & evaluates both operands. GB2312 is chosen only when
                    // the configuration flag is set and the language is exactly "ZH-CHS";
                    // otherwise Big5 is used. Trim then strips leading and trailing white space
                    // from the decoded text.
                    if (CommLibrary.clHamsConfig.bdlUsernameByOS & CommLibrary.clHamsInfo.pLanguage == "ZH-CHS")
                    {
                        Is = true;
                    }
                    sMes = Encoding.GetEncoding(Is ? "gb2312" : "BIG5").GetString(bMess).Trim();
                    _dicMessage.Add(i.ToString(), sMes);
                }

                bTimePass = new byte[iTimePassLen];
                Array.Copy(bSource, iAddrTimePass - Int_Offset, bTimePass, 0, iTimePassLen);
                _dicTimePass.Clear();
                for (int i = 0; i < 8; i++)
                {
                    _dicTimePass.Add(i.ToString(), Convert.ToInt16(bTimePass[i]).ToString());
                }

                bTimeAlarm = new byte[iTimeAlarmLen];
                Array.Copy(bSource, iAddrTimeAlarm - Int_Offset, bTimeAlarm, 0, iTimeAlarmLen);
                _dicTimeAlarm.Clear();
                // The alarm section is one four-byte record, stored under key "0" as hex.
                string sAlarm = "";
                for (int j = 0; j < iTimeAlarmByte; j++)
                {
                    sAlarm += bTimeAlarm[j].ToString("X2") + ",";
                }
                _dicTimeAlarm.Add("0", sAlarm);

                bWeekTime2 = new byte[iWeekTime2Len];
                Array.Copy(bSource, iAddrWeekTime2 - Int_Offset, bWeekTime2, 0, iWeekTime2Len);
                _dicWeekTime2.Clear();
                for (int i = 0; i < 15; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iWeekTime2Byte; j++)
                    {
                        sTemp += bWeekTime2[i * iWeekTime2Byte + j].ToString() + ",";
                    }
                    // Keys start at 128, so these records appear as "128" to "142" and never share
                    // a key with the first week table.
                    _dicWeekTime2.Add((i + 128).ToString(), sTemp);
                }

                bTimeZone2 = new byte[iTimeZone2Len];
                // Address 2812 maps to index 2556; the section is 512 bytes of 32-byte records, of
                // which 15 are decoded.
                Array.Copy(bSource, iAddrTimeZone2 - Int_Offset, bTimeZone2, 0, iTimeZone2Len);
                _dicTimeZone2.Clear();
                for (int i = 0; i < 15; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iTimeZone2Byte; j++)
                    {
                        sTemp += bTimeZone2[i * iTimeZone2Byte + j].ToString() + ",";
                    }
                    // Keys are two-digit hex ("00" to "0E"), while the values are decimal byte
                    // lists.
                    _dicTimeZone2.Add(i.ToString("X2"), sTemp);
                }
            }
        }

        /// <summary>
        /// Add doExplodeNonTime
        /// </summary>
        public void doExplodeNonTime(byte[] bSource)
        {
            // Source index = flash address − 2264. Continue-open maps to index 0, bell to 8, anti
            // to 168, shift to 200, message to 296, time pass to 424 and time alarm to 432.
            int Int_Offset = 2264; 
            // 436 is where the time-alarm section ends: 2696 + 4 − 2264; shorter input leaves all
            // state untouched.
            if (bSource.Length >= 436 )
            {
                // The week, time-zone, holiday and second tables are not read here, so their
                // arrays and dictionaries keep whatever an earlier doExplodeAll produced.
                bContinueOpen = new byte[iContinueOpenLen];
                Array.Copy(bSource, iAddrContinueOpen - Int_Offset, bContinueOpen, 0, iContinueOpenLen);
                _dicContinueOpen.Clear();
                for (int i = 0; i < 8; i++)
                {
                    _dicContinueOpen.Add(i.ToString(), Convert.ToInt16(bContinueOpen[i]).ToString());
                }

                bBell = new byte[iBellLen];
                Array.Copy(bSource, iAddrBell - Int_Offset, bBell, 0, iBellLen);
                _dicBell.Clear();
                for (int i = 0; i < 8; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iBellByte; j++)
                    {
                        sTemp += bBell[i * iBellByte + j].ToString("X2") + ",";
                    }
                    _dicBell.Add(i.ToString(), sTemp);
                }

                bAnti = new byte[iAntiLen];
                Array.Copy(bSource, iAddrAnti - Int_Offset, bAnti, 0, iAntiLen);
                _dicAnti.Clear();
                for (int i = 0; i < 8; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iAntiByte; j++)
                    {
                        sTemp += bAnti[i * iAntiByte + j].ToString("X2") + ",";
                    }
                    _dicAnti.Add(i.ToString(), sTemp);
                }

                bShift = new byte[iShiftLen];
                Array.Copy(bSource, iAddrShift - Int_Offset, bShift, 0, iShiftLen);
                _dicShift.Clear();
                for (int i = 0; i < 32; i++)
                {
                    string sTemp = "";
                    for (int j = 0; j < iShiftByte; j++)
                    {
                        sTemp += bShift[i * iShiftByte + j].ToString("X2") + ",";
                    }
                    _dicShift.Add(i.ToString(), sTemp);
                }

                bMessage = new byte[iMessageLen];
                Array.Copy(bSource, iAddrMessage - Int_Offset, bMessage, 0, iMessageLen);
                _dicMessage.Clear();
                for (int i = 0; i < 8; i++)
                {
                    string sMes = "";
                    byte[] bMess = new byte[iMessageByte];
                    Array.Copy(bMessage, i * iMessageByte, bMess, 0, 16);
                    bool Is = false;
                    if (CommLibrary.clHamsConfig.bdlUsernameByOS & CommLibrary.clHamsInfo.pLanguage == "ZH-CHS")
                    {
                        Is = true;                        
                    }
                    sMes = Encoding.GetEncoding(Is ? "gb2312" : "BIG5").GetString(bMess).Trim();
                    _dicMessage.Add(i.ToString(), sMes);
                }

                bTimePass = new byte[iTimePassLen];
                Array.Copy(bSource, iAddrTimePass - Int_Offset, bTimePass, 0, iTimePassLen);
                _dicTimePass.Clear();
                for (int i = 0; i < 8; i++)
                {
                    _dicTimePass.Add(i.ToString(), Convert.ToInt16(bTimePass[i]).ToString());
                }

                bTimeAlarm = new byte[iTimeAlarmLen];
                Array.Copy(bSource, iAddrTimeAlarm - Int_Offset, bTimeAlarm, 0, iTimeAlarmLen);
                _dicTimeAlarm.Clear();
                string sAlarm = "";
                for (int j = 0; j < iTimeAlarmByte; j++)
                {
                    sAlarm += bTimeAlarm[j].ToString("X2") + ",";
                }
                _dicTimeAlarm.Add("0", sAlarm);
                
            }
        }
    }
}
