/*
 * Helpers for a WinForms screen that share no state and work only on their arguments and today's
 * date. They fill combo boxes with year, year/month and day lists. They validate typed text by
 * trying a Convert call and treating any exception as invalid. They do minute-level time
 * arithmetic with seconds dropped, classify how two time ranges overlap, look up a value in a
 * DataTable, export a table or grid to delimited text, and round decimals. Dates they produce are
 * zero-padded yyyy/MM or yyyy/MM/dd, and isValidTime builds on that format.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace CommLibrary
{
    public class ATTUtility
    {
        public ATTUtility()
        {
        }

        /// <summary>
        /// Lists years as text from last year through twelve years ahead: if today is in year Y,
        /// the items are Y-1 to Y+12, 14 in all. Old items are cleared first.
        /// </summary>
        public void genYear(ToolStripComboBox ComBoxMonth)
        {
            DateTime dtToDay = DateTime.Today;

            DateTime dtBegin = dtToDay.AddYears(-1);
            DateTime dtEnd = dtToDay.AddYears(12);

            ComBoxMonth.Items.Clear();
            for (DateTime dt = dtBegin; dt <= dtEnd; dt = dt.AddYears(1))
            {
                ComBoxMonth.Items.Add(dt.Year.ToString());
            }
        } 

        /// <summary>
        /// Lists months as yyyy/MM from three months back to twelve ahead, 16 entries. A January
        /// start therefore opens with October, November and December of the previous year.
        /// </summary>
        public void genYearMonth(ComboBox ComBoxMonth)
        {
            DateTime dtToDay = DateTime.Today;

            DateTime dtBegin = dtToDay.AddMonths(-3); 
            DateTime dtEnd = dtToDay.AddMonths(12);
   
            ComBoxMonth.Items.Clear(); 
            for (DateTime dt = dtBegin; dt <= dtEnd; dt = dt.AddMonths(1)) 
            { 
                ComBoxMonth.Items.Add(dt.Year.ToString() + '/' + string.Format("{0:00}", dt.Month)); 
            } 
        }

        /// <summary>
        /// Same 16-month list as the ComboBox overload, built for a toolbar combo box.
        /// </summary>
        public void genYearMonth(ToolStripComboBox ComBoxMonth)
        {
            DateTime dtToDay = DateTime.Today;

            DateTime dtBegin = dtToDay.AddMonths(-3);
            DateTime dtEnd = dtToDay.AddMonths(12);

            ComBoxMonth.Items.Clear();
            for (DateTime dt = dtBegin; dt <= dtEnd; dt = dt.AddMonths(1))
            {
                ComBoxMonth.Items.Add(dt.Year.ToString() + '/' + string.Format("{0:00}", dt.Month));
            }
        } 

        /// <summary>
        /// Today's month in the same yyyy/MM form as the genYearMonth entries, so it equals one of
        /// them.
        /// </summary>
        public string getTodayMonth()
        {
            DateTime dtToDay = DateTime.Today;

            return dtToDay.Year.ToString() + '/' + string.Format("{0:00}", dtToDay.Month);
        }     

        /// <summary>
        /// Today as yyyy/MM/dd; isValidTime and isValidTimeMM put this in front of the time they
        /// test.
        /// </summary>
        public string getToday()
        {
            DateTime dtToDay = DateTime.Today;  

            return dtToDay.Year.ToString() + '/' + string.Format("{0:00}", dtToDay.Month) + '/' + string.Format("{0:00}", dtToDay.Day);
        }

        /// <summary>
        /// Always adds 01 to 31 as two-digit text, whatever the month, so a day like the 31st of a
        /// 30-day month has to be rejected elsewhere, for example by isValidDate.
        /// </summary>
        public void getDate31(ComboBox ComBoxDays)
        { 
            ComBoxDays.Items.Clear(); 
            for (int i = 1; i <= 31; i++) 
            { 
                ComBoxDays.Items.Add(string.Format("{0:00}", i)); 
            } 
        }

        /// <summary>
        /// True when Convert.ToDateTime parses the text under the current culture; an exception of
        /// any kind means false.
        /// </summary>
        public bool isValidDate(string sDate)          
        {
            try
            {
                System.DateTime dTest = System.Convert.ToDateTime(sDate); 
                  
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Tests a time of day by appending it to today's yyyy/MM/dd and parsing the whole: "08:30"
        /// and "08:30:15" pass, "25:00" fails.
        /// </summary>
        public bool isValidTime(string sTime)          
        {
            try
            {
                string sDate = getToday();
                sDate = sDate + ' ' + sTime; 
                
                System.DateTime dTest = System.Convert.ToDateTime(sDate); 
                  
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Expects hours and minutes only, because ":00" is appended: "08:30" becomes 08:30:00 and
        /// passes, while "08:30:15" becomes 08:30:15:00 and fails.
        /// </summary>
        public bool isValidTimeMM(string sTime)
        {
            try
            {
                string sDate = getToday();
                sDate = sDate + ' ' + sTime + ":00"; 
                
                System.DateTime dTest = System.Convert.ToDateTime(sDate); 
                  
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts only whole numbers in the 16-bit signed range -32768 to 32767, so "40000" and
        /// "1.5" both fail.
        /// </summary>
        public bool isValidNum(string sNum)
        {
            try
            {
                short iNum = System.Convert.ToInt16(sNum);
                   
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }   

        /// <summary>
        /// Accepts whatever Convert.ToDecimal parses with the current culture, so the expected
        /// decimal separator follows that culture.
        /// </summary>
        public bool isValidDecimal(string sNum)
        {
            try
            {
                decimal dNum = System.Convert.ToDecimal(sNum); 

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the Emp_Id cell of the current row as text. The outer catch covers a grid with
        /// no current row, and the inner one covers a missing Emp_Id column or a null cell. Each of
        /// these gives an empty string.
        /// </summary>
        public string getDgvEmpID(DataGridView dgvData)
        {
            try
            {
                int rowIndex = dgvData.CurrentRow.Index;
                string sReturn = "";

                try
                {
                    sReturn = dgvData.Rows[rowIndex].Cells["Emp_Id"].Value.ToString();
                }
                catch
                {
                    sReturn = "";
                }

                return sReturn;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Parses the date, adds iDays (negative values go back) and returns yyyy/MM/dd, rolling
        /// over months as AddDays does: the 30th of a 30-day month plus 1 gives day 01 of the next
        /// month. Unparseable text throws to the caller.
        /// </summary>
        public string getNextDate(string strDate, int iDays)
        {
            System.DateTime dToDay = System.Convert.ToDateTime(strDate);        

            dToDay = dToDay.AddDays(iDays);

            return dToDay.Year.ToString() + '/' + string.Format("{0:00}", dToDay.Month) + '/' + string.Format("{0:00}", dToDay.Day);

        }

        /// <summary>
        /// Signed minutes of strDT1 minus strDT2 with seconds ignored: 08:30:59 minus 08:10:00
        /// gives 20, and swapping the arguments gives -20. A 19-character value is read as date
        /// plus HH:mm:ss and cut to its first 16 characters. Other lengths are parsed whole and
        /// lose their seconds in the reformat below.
        /// </summary>
        public double calcTimeDiff(string strDT1, string strDT2)
        {
            DateTime dtDT1;

            if (strDT1.Length == 19)
            {
                dtDT1 = System.Convert.ToDateTime(strDT1.Substring(0,16).ToString());
            }
            else
            {
                dtDT1 = System.Convert.ToDateTime(strDT1);
            }

            DateTime dtDT2;
            if (strDT2.Length == 19)
            {
                dtDT2 = System.Convert.ToDateTime(strDT2.Substring(0, 16).ToString());
            }
            else
            {
                dtDT2 = System.Convert.ToDateTime(strDT2);
            }           

            //去掉秒數
            dtDT1 = System.Convert.ToDateTime(dtDT1.ToString("yyyy-MM-dd HH:mm:00"));
            dtDT2 = System.Convert.ToDateTime(dtDT2.ToString("yyyy-MM-dd HH:mm:00"));

            TimeSpan result = dtDT1 - dtDT2;
            return result.TotalMinutes; 
        }

        /// <summary>
        /// Absolute minutes between the two times after seconds are dropped, so argument order does
        /// not matter: 08:10:45 and 08:30:05 give 20.
        /// </summary>
        public double calcTimeDiff(DateTime dtDT1, DateTime dtDT2)
        {
            //去掉秒數 
            dtDT1 = System.Convert.ToDateTime(dtDT1.ToString("yyyy-MM-dd HH:mm:00"));
            dtDT2 = System.Convert.ToDateTime(dtDT2.ToString("yyyy-MM-dd HH:mm:00"));

            TimeSpan result = new TimeSpan();

            if (DateTime.Compare(dtDT1, dtDT2) > 0)
            {
                result = dtDT1 - dtDT2;
            }
            else
            {
                result = dtDT2 - dtDT1;
            }
             
            return result.TotalMinutes; 
        }

        /// <summary>
        /// With bDiff true this gives the absolute difference, as in calcTimeDiff. With bDiff false
        /// it returns dtDT1 minus dtDT2, which can be negative: 08:10 against 08:30 gives -20.
        /// </summary>
        public double calcTimeMins(DateTime dtDT1, DateTime dtDT2, bool bDiff)
        {
            //去掉秒數 
            dtDT1 = System.Convert.ToDateTime(dtDT1.ToString("yyyy-MM-dd HH:mm:00"));
            dtDT2 = System.Convert.ToDateTime(dtDT2.ToString("yyyy-MM-dd HH:mm:00"));

            TimeSpan result = new TimeSpan();

            if (bDiff)
            {
                if (DateTime.Compare(dtDT1, dtDT2) > 0)
                {
                    result = dtDT1 - dtDT2;
                }
                else
                {
                    result = dtDT2 - dtDT1;
                }
            }
            else
            {
                result = dtDT1 - dtDT2;
            }

            return result.TotalMinutes;
        }

        /// <summary>
        /// Numbers the weekday 1 for Monday through 7 for Sunday, whereas DayOfWeek numbers Sunday
        /// 0. All seven days are handled, so a parsed date never gives 0; unparseable text throws.
        /// </summary>
        public int calcWeekday(string sdate)
        {
            DateTime dt = System.Convert.ToDateTime(sdate);

            int w = 0; 

            switch (dt.DayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    w = 1;
                    break;

                case System.DayOfWeek.Tuesday:
                    w = 2;
                    break;

                case System.DayOfWeek.Wednesday:
                    w = 3;
                    break;

                case System.DayOfWeek.Thursday:
                    w = 4;
                    break;

                case System.DayOfWeek.Friday:
                    w = 5;
                    break;

                case System.DayOfWeek.Saturday:
                    w = 6;
                    break;

                case System.DayOfWeek.Sunday:
                    w = 7;
                    break;
            }

            return w;
        }

        /// <summary>
        /// Classifies range 2 against range 1, assuming each start is not after its end; bounds are
        /// inclusive and the first matching test wins. The codes are 5 identical, 1 inside, 2
        /// starting before and ending inside, 3 starting inside and ending after, 4 covering range
        /// 1, and 0 no overlap. With range 1 at 08:00-12:00, range 2 at 07:00-08:00 gives 2 and
        /// 12:00-13:00 gives 3.
        /// </summary>
        public int check2DateTimeRang(DateTime dtStart1, DateTime dtEnd1, DateTime dtStart2, DateTime dtEnd2)
        {
            if ((dtStart1 == dtStart2) && (dtEnd1 == dtEnd2))
            {
                return 5;
            }

            if ((dtStart2 >= dtStart1) && (dtStart2 <= dtEnd1) &&
                (dtEnd2 >= dtStart1) && (dtEnd2 <= dtEnd1)) 
            {
                return 1;
            }

            if ((dtStart2 <= dtStart1) && (dtStart2 <= dtEnd1) &&
                (dtEnd2 >= dtStart1) && (dtEnd2 <= dtEnd1)) 
            {
                return 2;
            }

            if ((dtStart2 >= dtStart1) && (dtStart2 <= dtEnd1) &&
                (dtEnd2 >= dtStart1) && (dtEnd2 >= dtEnd1)) 
            {
                return 3;
            }

            if ((dtStart2 <= dtStart1) && (dtStart2 <= dtEnd1) &&
                (dtEnd2 >= dtStart1) && (dtEnd2 >= dtEnd1)) 
            {
                return 4;
            }

            return 0;
        }

        /// <summary>
        /// Scans for the first row whose strKeyColumn text equals strFind exactly (case-sensitive)
        /// and returns that row's strGetColumn as text. A null table, no match and an unknown
        /// column all give an empty string, the same as a matching row with an empty value.
        /// </summary>
        public string dataTableFind(DataTable dtFind, string strKeyColumn, string strGetColumn, string strFind)
        {
            try
            {
                if (dtFind != null)
                {
                    for (int i = 0; i <= dtFind.Rows.Count - 1; i++)
                    {
                        if (dtFind.Rows[i][strKeyColumn].ToString() == strFind)
                        {
                            return dtFind.Rows[i][strGetColumn].ToString();
                        }
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Writes only the first table, one line per row, each field wrapped in Limit and joined
        /// with separator. With separator "," and Limit a double quote, a row holding a and b
        /// becomes "a","b". The file is overwritten in Encoding.Default, and .txt is appended
        /// unless the name already ends with it in any case. No tables returns false with ErrorMsg
        /// untouched; other failures return false with the exception message in ErrorMsg.
        /// </summary>
        public bool SaveDataToTextEx(DataSet source, string txtFileName, string separator, string Limit, Boolean ColumnLine, ref string ErrorMsg)
        {
            if (source.Tables.Count == 0)
            {
                return false;
            }

            if (!txtFileName.ToLower().EndsWith(".txt"))
                txtFileName += ".txt";

            System.IO.StreamWriter sw = null;
            try
            {
                sw = new System.IO.StreamWriter(txtFileName, false, System.Text.Encoding.Default);
                string strLine = "";
                DataTable ConvertTable = source.Tables[0];
                int ConvertTableColLength = ConvertTable.Columns.Count;

                if (ColumnLine == true)
                {
                    foreach (DataColumn col in ConvertTable.Columns)
                    {
                        strLine += Limit + col.Caption + Limit + separator;
                    }

                    // Each field was followed by a separator, so the last one is cut off. With no
                    // columns and a non-empty separator, the string is shorter than the separator,
                    // Remove throws and the catch returns false.
                    strLine = strLine.Remove(strLine.Length - separator.Length);
                    sw.WriteLine(strLine);
                }

                foreach (DataRow Row in ConvertTable.Rows)
                {
                    strLine = "";
                    for (int i = 0; i < ConvertTableColLength; i++)
                        strLine += Limit + Row[i].ToString() + Limit + separator;

                    strLine = strLine.Remove(strLine.Length - separator.Length);
                    sw.WriteLine(strLine);
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorMsg = e.Message;
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Same line format as the DataSet overload, taken from the grid. Headers come from
        /// HeaderText, cells are read by column index in collection order (hidden columns
        /// included), and null cell values become empty text through Convert.ToString.
        /// </summary>
        public bool SaveDataToTextEx(DataGridView source, string txtFileName, string separator, string Limit, Boolean ColumnLine, ref string ErrorMsg)
        {
            if (!txtFileName.ToLower().EndsWith(".txt"))
                txtFileName += ".txt";

            System.IO.StreamWriter sw = null;
            try
            {
                sw = new System.IO.StreamWriter(txtFileName, false, System.Text.Encoding.Default);
                string strLine = "";
                 
                int ConvertTableColLength = source.Columns.Count;

                if (ColumnLine == true)
                {
                    foreach (DataGridViewColumn col in source.Columns)
                    {                           
                        strLine += Limit + col.HeaderText + Limit + separator;
                    }

                    strLine = strLine.Remove(strLine.Length - separator.Length);
                    sw.WriteLine(strLine);
                }

                foreach (DataGridViewRow Row in source.Rows)
                {
                    strLine = "";
                    for (int i = 0; i < ConvertTableColLength; i++)
                        strLine += Limit + Convert.ToString(Row.Cells[i].Value) + Limit + separator;

                    strLine = strLine.Remove(strLine.Length - separator.Length);
                    sw.WriteLine(strLine);
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorMsg = e.Message;
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Rounds half away from zero to x decimals. It works on the absolute value and puts the
        /// sign back, so 1.25 and -1.25 with x = 1 give 1.3 and -1.3. y is an int, so x must stay
        /// in 0..9. The work is done in decimal.
        /// </summary>
        public decimal Round(decimal v, int x)
        {
            bool flag = false;
            if (v < 0)
            {
                flag = true;
                v = -v;
            }
            int y = 1;
            for (int i = 1; i <= x; i++) { y = y * 10;}

            // Adding 0.5 before Floor rounds the scaled value half up: 2.345 with x = 2 scales by
            // 100 to 234.5, floors to 235 and divides back to 2.35.
            decimal vt = Math.Floor(v * y + 0.5m);
            v = vt / y;
             
            if (flag)
            {
                v = -v;
                
            }
            return v;
        }
    
        /// <summary>
        /// Truncates toward zero to x decimals, with the same sign handling and 0..9 range for x as
        /// Round: 1.29 and -1.29 with x = 1 give 1.2 and -1.2.
        /// </summary>
        public decimal Floor(decimal v, int x)
        {
            bool flag = false;
            if (v < 0)
            {
                flag = true;
                v = -v;
            }
            int y = 1;
            for (int i = 1; i <= x; i++) { y = y * 10; }

            decimal vt = Math.Floor(v * y);
            v = vt / y;
             
            if (flag)
            {               
                v = -v;
            }
            return v;
        }
    }
}
