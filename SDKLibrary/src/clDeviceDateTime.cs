/*
 * Converts between DateTime and the device's 7-byte time frame of year, month, day, weekday, hour,
 * minute and second, with each byte produced by ADraromexBase.Int32ToBCD.
 */
using System;
using SDKLibrary.CommunicateTools;

namespace SDKLibrary
{
    /// <summary>
    /// 程序中所有时间都要使用此类进行组帧和恢复!!!
    /// </summary>
    public static class clDeviceDateTime
    {

        public static byte[] doTo7Byte(DateTime inDateTime)
        {
            //以7字节数组返回,周日==7
            byte[] _bDataTime = new byte[7];
            // The year is stored as an offset from 2000, so 2024 becomes 24 before conversion.
            _bDataTime[0] = ADraromexBase.Int32ToBCD(inDateTime.Year - 2000);
            _bDataTime[1] = ADraromexBase.Int32ToBCD(inDateTime.Month);
            _bDataTime[2] = ADraromexBase.Int32ToBCD(inDateTime.Day);
            int wDay = (int)inDateTime.DayOfWeek;
            // DayOfWeek gives 0 for Sunday, which becomes 7, so weekdays run from 1 to 7.
            wDay = (wDay == 0 ? 7 : wDay);
            _bDataTime[3] = ADraromexBase.Int32ToBCD(wDay);
            _bDataTime[4] = ADraromexBase.Int32ToBCD(inDateTime.Hour);
            _bDataTime[5] = ADraromexBase.Int32ToBCD(inDateTime.Minute);
            _bDataTime[6] = ADraromexBase.Int32ToBCD(inDateTime.Second);
            return _bDataTime;
        }

        /// <summary>
        /// bDateTime 7字节表示的时间 或者 年～秒的形式
        /// </summary>
        /// <param name="bDateTime"></param>
        /// <returns></returns>
        public static DateTime doToDateTime(byte[] bDateTime)
        {
            DateTime _dtInitialValue = DateTime.MinValue;
            int _nBegin = 0;
            // A 7-byte array is read from index 0; any other length is read from index 1, skipping
            // a leading byte. The weekday at begin+3 is not used, and an array too short for
            // begin+6 throws IndexOutOfRangeException.
            if (bDateTime.Length == 7) _nBegin = 0; else _nBegin = 1;
            _dtInitialValue = ADraromexBase.GetTimeFrom6Bytes(bDateTime[_nBegin], bDateTime[_nBegin+1], bDateTime[_nBegin + 2], bDateTime[_nBegin + 4], bDateTime[_nBegin + 5], bDateTime[_nBegin + 6]);
            return _dtInitialValue;
        }
    }
}
