/*
 * Formats the current date or a given date as strings, checks date and time strings by trying to
 * parse them, and computes weekday numbers and differences in minutes or days. All parsing goes
 * through Convert.ToDateTime, so the accepted formats follow the current culture. Output dates use
 * "/" and times use "HH:mm:ss". getDateTime option "2" relies on calcWeekday, and both time checks
 * rely on getToday.
 */
using System;

namespace CommLibrary
{
    /// <summary>
    /// 日期時間處理 function lib
    /// </summary>
    public class DateTimeFunction
    {
        //取得月份
        public string getTodayMonth()
        {
            DateTime current = DateTime.Today;

            // The "{0:00}" format pads the month to two digits, so month 3 becomes "03".
            return current.Year.ToString() + "/" + string.Format("{0:00}", current.Month);
        }
                                                                 
        //取得日期
        public string getToday()
        {
            DateTime current = DateTime.Now;

            // The date parts are joined with a literal "/" instead of a "yyyy/MM/dd" format
            // string, because "/" inside a custom format is replaced by the culture's date
            // separator.
            return current.ToString("yyyy") + "/" + current.ToString("MM") + "/" + current.ToString("dd");
        }
        //取得日期 yyyyMMDD
        public string getTodayYYYYMMDD()
        {
            DateTime current = DateTime.Now;
            return current.ToString("yyyyMMdd");
        }
        //取得時間
        public string getNow()
        {
            DateTime current = DateTime.Now;

            // HH is the 24-hour clock, so 2 pm gives "14".
            return current.ToString("HH:mm:ss");
        }
        //取得日期時間組合
        /// <summary>
        /// 取得時間時間
        /// </summary>
        /// <param name="sOption">1 取得日期內碼 yyyyMMdd HHmmss  /2 取得星期一~日(1-7) 內碼yyyyMMdd7HHmmss /其他 yyyy/MM/dd HH:mm:ss </param>
        /// <param name="dtSource">時間 DateTime 時間原</param>
        /// <returns></returns>
        public string getDateTime(string sOption,DateTime dtSource)
        {
            DateTime current = dtSource;

            string strDateTime="";
               
            // Option "1" gives "yyyyMMdd HHmmss". Option "2" puts a weekday digit from 1 to 7
            // between the date and the time with no spaces, so a Wednesday at 14:05:09 ends in
            // "3140509". Any other option gives "yyyy/MM/dd HH:mm:ss".
            switch (sOption)
            {
                case "1":
                strDateTime = current.ToString("yyyyMMdd HHmmss");
                    break;
                case "2":
                    // The weekday is obtained by rebuilding the date as a string and parsing it
                    // back inside calcWeekday.
                    strDateTime = current.ToString("yyyyMMdd") + calcWeekday(current.ToString("yyyy") + "/" + current.ToString("MM") + "/" + current.ToString("dd")) + current.ToString("HHmmss");
                    break;
                default:
                strDateTime = current.ToString("yyyy") + "/" + current.ToString("MM") + "/" + current.ToString("dd") + " " + current.ToString("HH:mm:ss");
                    break;
            }
                return strDateTime;
          
        }
        //檢查是否為正確日期格式
        public bool isValidDate(string sDate)
        {
            try
            {
                // Only lengths 10 and 8 can pass. An 8-character value is read as yyyyMMdd and
                // split into yyyy/MM/dd before parsing. A null string throws on Length, which the
                // catch turns into false.
                if (sDate.Length == 10)
                {
                    System.DateTime dTemp = System.Convert.ToDateTime(sDate);
                        return true;
                }
                else if (sDate.Length == 8)
                {
                    System.DateTime dTemp = System.Convert.ToDateTime(sDate.Substring(0,4)  + "/" + sDate.Substring(4,2) + "/" + sDate.Substring(6,2));
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
            
        }
        //檢查時間時分秒格式
        public bool isValidTime(string sTime)
        {
            try
            {

                // The time is prefixed with today's date so that it is parsed as a full date and
                // time; an impossible time such as "25:00:00" makes the parse fail and returns
                // false.
                string sTemp = getToday() + " " + sTime;
                System.DateTime dTemp = System.Convert.ToDateTime(sTemp); ;

                return true;
            }
            catch
            {
                return false;
            }

        }
        //檢查時間時分格式

        public bool isValidTimeMM(string sTime)
        {
            try
            {

                // The input is expected as "HH:mm". Adding ":00" turns "08:30" into a full time
                // before parsing.
                string sTemp = getToday() + " " + sTime + ":00";
                System.DateTime dTemp = System.Convert.ToDateTime(sTemp); ;
                return true;
            }
            catch
            {
                return false;
            }

        }
        //演算下一日期
        public string getNextDate(string strDate, int iDays)
        {
            // A negative iDays moves the date back. An unparseable strDate throws, and the result
            // is zero-padded with "/" separators.
            DateTime current = Convert.ToDateTime(strDate);

            current = current.AddDays(iDays);

            return current.Year.ToString() + "/" + string.Format("{0:00}", current.Month) + "/" + string.Format("{0:00}", current.Day);
        }
        /// <summary>
        /// 演算兩日期時間相差分鐘數
        /// </summary>
        public double calcTimeDiff(string strDT1, string strDT2)
        {
            DateTime dtDT1;
            // A 19-character value, as in "yyyy/MM/dd HH:mm:ss", is cut to 16 characters, so its
            // seconds are dropped. For example, "10:30:59" against "10:00:00" gives 30, not 30.98.
            // Values of other lengths keep their seconds.
            if (strDT1.Length == 19)
            {
                dtDT1 = Convert.ToDateTime(strDT1.Substring(0, 16).ToString());
            }
            else
            {
                dtDT1 = Convert.ToDateTime(strDT1);
            }

            DateTime dtDT2;
            if (strDT2.Length == 19)
            {
                dtDT2 = Convert.ToDateTime(strDT2.Substring(0, 16).ToString());
            }
            else
            {
                dtDT2 = Convert.ToDateTime(strDT2);
            }

            // The result is signed: it is negative when the first value is earlier than the
            // second.
            TimeSpan ts = dtDT1 - dtDT2;

            return ts.TotalMinutes;
        }
        /// <summary>
        /// 演算兩日期時間相差分鐘數
        /// </summary>
        public double calcTimeDiff(DateTime dtDT1, DateTime dtDT2)
        {
            TimeSpan ts;
            ts = new TimeSpan();
            // Always subtracts the earlier value from the later one, so the result is never
            // negative and keeps fractions; a 90-second gap gives 1.5.
            if (DateTime.Compare(dtDT1, dtDT2) > 0)
            {
                ts = dtDT1 - dtDT2;
            }
            else
            {
                ts = dtDT2 - dtDT1;
            }
            return ts.TotalMinutes;
        }
        //計算星期(1-7)
        public int calcWeekday(string sdate)
        {
            int nW = 0;
            DateTime d = System.Convert.ToDateTime(sdate);
            // Maps DayOfWeek to Monday = 1 through Sunday = 7, whereas DayOfWeek numbers Sunday as
            // 0. All seven days are covered, so the initial 0 is never returned. An unparseable
            // string throws.
            switch (d.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    nW = 1;
                    break;
                case DayOfWeek.Tuesday:
                    nW = 2;
                    break;
                case DayOfWeek.Wednesday:
                    nW = 3;
                    break;
                case DayOfWeek.Thursday:
                    nW = 4;
                    break;
                case DayOfWeek.Friday:
                    nW = 5;
                    break;
                case DayOfWeek.Saturday:
                    nW = 6;
                    break;
                case DayOfWeek.Sunday:
                    nW = 7;
                    break;
            }
            return nW;
        }
        //計算兩日距離(day)
        public double calc2DayDiff(string sDate1, string sDate2)
        {
            try
            {
                DateTime dtDT1 = System.Convert.ToDateTime(sDate1);
                DateTime dtDT2 = System.Convert.ToDateTime(sDate2);

                TimeSpan ts;
                ts = new TimeSpan();
                // The result is signed and fractional when times are included. A parse failure
                // returns -1, which is also the result when the first date is exactly one day
                // before the second.
                ts = (dtDT1 - dtDT2);

                return ts.TotalDays;
            }
            catch (Exception Ex)
            {
                return -1;
            }
        }
        //是否位於時間範圍值 (格式 HH:mm:ss)
        public bool IsBetweenTimeRange(string sInTime, string sBeginTime, string sEndTime)
        {
            // The strings are compared as text, which orders zero-padded "HH:mm:ss" values the
            // same way as time. Both ends are inclusive. When sBeginTime is later than sEndTime,
            // as in a range that crosses midnight, no input satisfies both tests, so the result is
            // false.
            if (sInTime.CompareTo(sBeginTime) >= 0 & sEndTime.CompareTo(sInTime) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
