/*
 * Static helpers that read a text file into a list of trimmed lines and decode raw bytes: packed
 * calendar-time fields become a DateTime, byte ranges become strings and integers become BCD. Each
 * method works on its own and keeps no state.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommLibrary
{
    public static class CTalismanBox
    {
        /// <summary>
        /// 从文本文件中获取数据到List&lt;string&gt;，忽略空白行
        /// </summary>
        /// <param name="inFileName">输入文本文件路径</param>
        /// <returns>返回运行结果List&lt;string&gt;</returns>
        public static List<string> ReadStringListFromFile(string inFileName)
        {
            var outValue = new List<string>();
            // A missing file gives an empty list, not an exception.
            if (!File.Exists(inFileName))
                return outValue;
            // Encoding.Default is used unless the third argument lets the reader take the encoding
            // from a byte-order mark. Each line is trimmed, and a line that is empty after
            // trimming is dropped.
            var reader2 = new StreamReader(new FileStream(inFileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.Default, true);
            while (reader2.Peek() != -1)
            {
                string str = reader2.ReadLine();
                if (!string.IsNullOrEmpty(str.Trim()))
                    outValue.Add(str.Trim());
            }
            reader2.Close();
            return outValue;
        }

        public static string ByteArray2StringTrim_0(byte[] inBuffer, int inIndex, int inLength)
        {
            string tmpStr = "";
            int tmpBufLen = inBuffer.Length;
            int count = 0;
            // The loop stops at whichever comes first, inLength bytes or the end of the buffer, so
            // a length that runs past the buffer is clipped. Zero bytes are skipped wherever they
            // occur, not only at the end: bytes 'A', 0, 'B' give "AB". Every other byte becomes
            // the char with the same code.
            while ((count < inLength) && ((inIndex + count) < tmpBufLen))
            {
                if (inBuffer[inIndex + count] == 0)
                {
                    // 除去string最后的０
                }
                else
                    tmpStr += System.Convert.ToChar(inBuffer[inIndex + count]).ToString();
                count++;
            }
            return tmpStr;
        }

        /// <summary>
        /// 把是日历时间换算成时间。
        /// </summary>
        /// <param name="inByte1">　byteCalendarTimebyte0</param>
        /// <param name="inByte2">　byteCalendarTimebyte1</param>
        /// <param name="inByte3">　byteCalendarTimebyte2</param>
        /// <param name="inByte4">　byteCalendarTimebyte3</param>
        public static DateTime GetTimeFrom4Bytes(byte inByte1, byte inByte2, byte inByte3, byte inByte4)
        {
            // Bit layout: seconds are bits 0–5 of inByte1. Minutes take bits 6–7 of inByte1 as
            // their low two bits and the low nibble of inByte2 as the high four. Hours take the
            // high nibble of inByte2, with bit 0 of inByte3 as bit 4. Days are bits 1–5 of
            // inByte3. Months take bits 6–7 of inByte3 as their low bits and bits 0–1 of inByte4
            // as their high bits.
            Int32 tempSeconds = inByte1 & 0x3F;                       // 6 bit 用
            Int32 tempMinutes = ((inByte2 & 0xF) << 2) | ((inByte1 & 0xC0) >> 6);
            Int32 tempHours = ((inByte3 & 0x01) << 4) | ((inByte2 & 0xF0) >> 4);

            Int32 tempDays = ((inByte3 & 0x3E) >> 1);
            Int32 tempMonths = ((inByte4 & 0x03) << 2) | ((inByte3 & 0xC0) >> 6);

            // The year is 2000 plus the top six bits of inByte4, so it falls in 2000–2063.
            // Example: bytes 0, 0, 0x42, 0x64 give day 1, month 1, year 2000 + 25 and time
            // 00:00:00.
            Int32 tempYears = 2000 + ((inByte4 & 0xFC) >> 2);
            DateTime x;
            try
            {
                // Out-of-range fields such as month 0, day 0 or second 60 make the constructor
                // throw. The catch then returns the default DateTime (DateTime.MinValue), so
                // all-zero input bytes produce that value.
                x = new DateTime(tempYears, tempMonths, tempDays, tempHours, tempMinutes, tempSeconds);
            }
            catch
            {
                x = new DateTime();
            }
            return x;
        }

        /// <summary>
        /// 十进制数转换为BCD码
        /// </summary>
        /// <param name="inInt32">０－９９的整数</param>
        /// <returns>Ｂｙｔｅ</returns>
        public static byte Int32ToBCD(int inInt32)
        {
            // Only the last two decimal digits are kept. tempTens holds the low digit, which goes
            // in the low nibble, and tempUnits holds the high digit. Example: 147 → 47 → tempTens
            // 7, tempUnits 4 → 0x47.
            int tempTmp = inInt32 % 100;
            int tempTens = tempTmp % 10;
            int tempUnits = (tempTmp - tempTens) / 10;
            return (byte)((tempUnits << 4) + tempTens);
        }
    }
}
