/*
 * Turns comma-separated text rows into fixed-size binary tables for time sections, time groups and
 * holidays. Each method first fills its table with 0xFF, so slots no row touches keep that value.
 * The first field of a row picks where the row starts. The remaining fields are written in order:
 * "HHMM" times become two BCD bytes, group entries become one plain byte each. Holiday rows write
 * three bytes at an offset built from two index fields.
 */
using System;
using System.Collections.Generic;

namespace XProtocol
{
    public class HP2400TimeHoliday
    {
        /// <summary>
        /// Reads a packed BCD byte: 0x59 gives 5 * 10 + 9 = 59. This only holds when both nibbles
        /// are 0-9.
        /// </summary>
        public int BCD2DEC(int x)
        {
            return ((x & 0xF0) >> 4) * 10 + (x & 0x0F);
        }
        /// <summary>
        /// Packs a decimal value as BCD: 59 gives (5 &lt;&lt; 4) | 9 = 0x59. Two-digit values 0-99
        /// fit one byte this way.
        /// </summary>
        public int DEC2BCD(int x)
        {
            return ((x / 10) << 4) | (x % 10);
        }

        //门禁2000时间段数据解析
        public byte[] BinaryTimeSecforHDE200(List<string> inList)
        {
            // This table holds 256 slots of 32 bytes. The row number is 1-based, so row 1 starts
            // at 0 and row 0 would give a negative index.
            int iSecMaxLen = 1024 * 8;
            byte[] retBinary = new byte[iSecMaxLen];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xff;
            }
            int tmpV = 0, iIdx = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');

                // Example "1,0830,1730" writes 0x08 0x30 0x17 0x30 at offset 0. Each row holds up
                // to 16 times. An empty token does not advance the index, so later times shift up
                // into its place.
                iIdx = (Convert.ToByte(values[0]) - 1) * 4 * 8;

                for (i = 1; i < values.Length; i++)
                {
                    if (string.IsNullOrEmpty(values[i]))
                        continue;
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(0, 2)));
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(2, 2)));
                    iIdx++;
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    iIdx++;
                }
            }
            return retBinary;
        }

        //解析时间数据
        public byte[] BinaryTimeSec(List<string> inList)
        {
            int iSecMaxLen = 1024 * 8;
            byte[] retBinary = new byte[iSecMaxLen];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xff;
            }
            int tmpV = 0, iIdx = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');

                // Here the row number is 0-based: row 3 starts at 96. Row 255 starts at 8160,
                // still inside the 8192-byte table.
                iIdx = Convert.ToByte(values[0]) * 32;

                for (i = 1; i < values.Length; i++)
                {
                    if (string.IsNullOrEmpty(values[i]))
                        continue;
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(0, 2)));
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(2, 2)));
                    iIdx++;
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    iIdx++;
                }
            }
            return retBinary;
        }
        //解析时间组数据
        public byte[] BinaryTimeGroup(List<string> inList)
        {
            // Each group takes 7 bytes, so group numbers 0 to 253 fit in these 1778 bytes. A row
            // with more than seven values spills into the next group.
            int iSecMaxLen = 254 * 7;
            byte[] retBinary = new byte[iSecMaxLen];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xff;
            }
            int iAddress = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');
                iAddress = Convert.ToByte(values[0]) * 7;

                for (i = 1; i < values.Length; i++)
                {
                    retBinary[iAddress] = Convert.ToByte(values[i]);
                    iAddress++;
                }
            }
            return retBinary;
        }
        //解析时间段假日
        public byte[] BinaryHoliday(List<string> inList)
        {
            int iSecMaxLen = 100;
            // The table has 600 bytes: the first field selects a 300-byte half, the second a
            // 3-byte entry. Example "1,2,12,25,3" writes 0x12, 0x25, 3 at offset 306. The largest
            // index that fits is 1 * 300 + 99 * 3 = 597.
            byte[] retBinary = new byte[iSecMaxLen * 6];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xFF;
            }
            int iIdx = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');
                iIdx = Convert.ToByte(values[0]) * 300 + Convert.ToByte(values[1]) * 3;
                retBinary[iIdx] = Convert.ToByte(DEC2BCD(Convert.ToInt16(values[2])));
                iIdx++;
                retBinary[iIdx] = Convert.ToByte(DEC2BCD(Convert.ToInt16(values[3])));
                iIdx++;
                retBinary[iIdx] = Convert.ToByte(values[4]);
            }
            return retBinary;
        }
        //解析时间段假日
        public byte[] BinaryHoliday2000(List<string> inList)
        {
            int iSecMaxLen = 100;
            byte[] retBinary = new byte[iSecMaxLen * 6];
            for (int i = 0; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xFF;
            }
            int iIdx = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');
                // Same layout and ranges as BinaryHoliday.
                iIdx = Convert.ToByte(values[0]) * 300 + Convert.ToByte(values[1]) * 3;
                retBinary[iIdx] = Convert.ToByte(DEC2BCD(Convert.ToInt16(values[2])));
                iIdx++;
                retBinary[iIdx] = Convert.ToByte(DEC2BCD(Convert.ToInt16(values[3])));
                iIdx++;
                retBinary[iIdx] = Convert.ToByte(values[4]);
            }
            return retBinary;
        }
        //解析时间数据
        public byte[] BinaryTimeSecfor2000(List<string> inList)
        {
            // This table holds 128 slots of 4 bytes, so each row holds two times. A third time
            // runs into the next row's slot.
            int iSecMaxLen = 128 * 4;
            byte[] retBinary = new byte[iSecMaxLen];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xff;
            }
            int tmpV = 0, iIdx = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');

                iIdx = Convert.ToByte(values[0]) * 4;

                for (i = 1; i < values.Length; i++)
                {
                    if (string.IsNullOrEmpty(values[i]))
                        continue;
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(0, 2)));
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    tmpV = DEC2BCD(Convert.ToInt16(values[i].Substring(2, 2)));
                    iIdx++;
                    retBinary[iIdx] = Convert.ToByte(tmpV);
                    iIdx++;
                }
            }
            return retBinary;
        }
        //解析时间组数据
        public byte[] BinaryTimeGroupfor2000(List<string> inList)
        {
            // Each group takes 7 bytes, so group numbers 0-127 fill these 896 bytes.
            int iSecMaxLen = 128 * 7;
            byte[] retBinary = new byte[iSecMaxLen];
            int i = 0;
            for (; i < retBinary.Length; i++)
            {
                retBinary[i] = 0xff;
            }
            int iAddress = 0;
            foreach (string s in inList)
            {
                string[] values = s.Split(',');
                iAddress = Convert.ToByte(values[0]) * 7;

                for (i = 1; i < values.Length; i++)
                {
                    retBinary[iAddress] = Convert.ToByte(values[i]);
                    iAddress++;
                }
            }
            return retBinary;
        }
    }
}
