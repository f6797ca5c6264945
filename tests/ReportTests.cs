using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One employee (R001, card C9001) on the 08:00-17:00 class, swipes of 2031/03/03-05 in
    /// HAMS_2031.mdb: Monday late (08:12-17:05), Tuesday on time (07:55-17:02), Wednesday only
    /// 07:50; one swipe of the card with no person on Tuesday. doGenAttend makes the three days'
    /// AttendReport rows once for all the report tests.
    /// </summary>
    public class ReportData : IDisposable
    {
        public const string Year = "2031";
        public static string YearDb;
        public DataTable Report;
        private readonly Dictionary<FieldInfo, object> saved;
        private readonly string savedConfig = XmlINI.ConfigFile;
        private readonly string dir;

        /// <summary>The databases the build makes, copied to a temp folder clHAMSConnection points at.</summary>
        public ReportData()
        {
            saved = typeof(clHAMSConnection).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .ToDictionary(f => f, f => f.GetValue(null));
            dir = Path.Combine(Path.GetTempPath(), "rpt_" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HAMS.mdb"), dir + "HAMS.mdb");
            YearDb = dir + "HAMS_" + Year + ".mdb";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HAMS_.mdb"), YearDb);
            clHAMSConnection.HamsPath = dir;
            clHAMSConnection.DbPass = "";
            XmlINI.ConfigFile = dir + "HAMS.xml";
            Assert.Empty(Closing(Insert));
            Assert.Empty(Closing(Fill));
        }

        public void Dispose()
        {
            foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
            XmlINI.ConfigFile = savedConfig;
            Directory.Delete(dir, true);
        }

        private static void Insert()
        {
            string main = clHAMSConnection.HAMSString;
            foreach (string c in new[] { "00", "01", "02", "05", "07", "99" })
                Exec(main, "INSERT INTO AttendStatus (statusCode, statusName) VALUES (?,?)", c, "S" + c);
            Exec(main, "INSERT INTO dept (code, name, deptID, parentCode, IsDelete) VALUES (?,?,?,?,?)", "RD1", "Sales", "RD1", "0", "1");
            Exec(main, "INSERT INTO emp (Emp_Id, Emp_No, Emp_CName, Dep_Id, IsDelete, IsAttend, ClassTypeNo) VALUES (?,?,?,?,?,?,?)",
                "RPT01", "R001", "Amy", "RD1", "1", "1", "RC");
            Exec(main, "INSERT INTO card (Card_Id, Card_Type, IsDelete) VALUES (?,?,?)", "C9001", "1", "1");
            Exec(main, "INSERT INTO Card_Emp (Card_Id, Emp_Id, IsDelete) VALUES (?,?,?)", "C9001", "RPT01", "1");
            Exec(main, "INSERT INTO classtype (classtypeno, classstarttime15, classendtime15, rangedutyon, earlyleave, latestarttime, lateendtime, hourperday, isflex, flexinterval, flexstoptime, isdefault, isvacation, isovernight, HourMidRest, IsShift2) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                "RC", "08:00", "17:00", 240, 0, "08:01", "12:00", 8, "0", "0", "08:00", "0", "0", "0", 0, "0");

            string year = string.Format(clHAMSConnection.HAMSFileString, YearDb);
            string ins = "INSERT INTO PubEvent (eventType, eventDate, eventTime, eventCard, personID, personName, deptID, deptName, deviceID, deviceName, eventShift, logpic) VALUES ('1',?,?,?,?,?,?,?,'D1','Door',?,'')";
            foreach (string[] s in new[] { new[] { "03", "08:12:00" }, new[] { "03", "17:05:00" }, new[] { "04", "07:55:00" }, new[] { "04", "17:02:00" }, new[] { "05", "07:50:00" } })
                Exec(year, ins, Year + "/03/" + s[0], s[1], "C9001", "RPT01", "Amy", "RD1", "Sales", "");
            Exec(year, ins, Year + "/03/04", "12:30:00", "C9001", "", "", "", "", "");
            // A second person, for the first/last report's export: two swipes on Tuesday.
            Exec(main, "INSERT INTO emp (Emp_Id, Emp_No, Emp_CName, Dep_Id, IsDelete, IsAttend, ClassTypeNo) VALUES (?,?,?,?,?,?,?)",
                "RPT02", "R002", "Bob", "RD1", "1", "1", "RC");
            foreach (string t in new[] { "08:30:00", "18:00:00" })
                Exec(year, ins, Year + "/03/04", t, "C9002", "RPT02", "Bob", "RD1", "Sales", "");
        }

        private void Fill()
        {
            Operation op = new Operation();
            op.ConnStr = clHAMSConnection.HAMSString;
            DataTable device = new DataTable();
            device.Columns.Add("DeployDevice_Id");
            device.Columns.Add("IsAttendance");
            device.Rows.Add("D1", "3");
            SydeLia.clAttendCalcV21 calc = new SydeLia.clAttendCalcV21();
            calc.Empid = "RPT01";
            calc.Startdate = new DateTime(2031, 3, 3);
            calc.Enddate = new DateTime(2031, 3, 5);
            calc.doGenAttend(op.ExecuteQueryDataTable("SELECT * FROM AttendStatus"), device,
                op.ExecuteQueryDataTable("SELECT * FROM classtable"), op.ExecuteQueryDataTable("SELECT * FROM classtype"),
                op.ExecuteQueryDataTable("SELECT * FROM AttendVacation"));
            Report = op.ExecuteQueryDataTable("SELECT AttendDate, DutyOnTime, DutyOffTime, Status_am, Status_all, LateMins, DutyHours FROM AttendReport WHERE Emp_Id='RPT01' ORDER BY AttendDate");
        }

        /// <summary>Runs the work, closing the message boxes it shows; gives their texts.</summary>
        public static List<string> Closing(Action work)
        {
            List<string> shown = new List<string>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(text == null ? f.Text : (string)text.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            try
            {
                work();
            }
            finally
            {
                t.Dispose();
            }
            return shown;
        }

        public static void Exec(string connStr, string sql, params object[] values)
        {
            Operation op = new Operation();
            op.ConnStr = connStr;
            op.ExecuteNoQuery(sql, values.Select(v => Operation.NewParameter("?", v.ToString())).ToArray());
        }
    }

    public class ReportTests : IClassFixture<ReportData>
    {
        private readonly ReportData data;

        public ReportTests(ReportData data)
        {
            this.data = data;
        }

        private static List<string> Run(Control uc, string handler)
        {
            return ReportData.Closing(() => uc.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uc, new object[] { null, EventArgs.Empty }));
        }

        private static T Field<T>(Control uc, string name)
        {
            return (T)uc.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(uc);
        }

        /// <summary>The control on a shown form, so its grid binds; the search range set.</summary>
        private static Form Host(Control uc, string start, string end)
        {
            Form f = new Form();
            f.Controls.Add(uc);
            f.Show();
            Application.DoEvents();
            Field<TextBox>(uc, "txtStartDate").Text = start;
            Field<TextBox>(uc, "txtEndDate").Text = end;
            return f;
        }

        private static DataGridView Grid(Control uc)
        {
            return Field<DataGridView>(uc, "dgvReport");
        }

        /// <summary>Exports the shown report as text, then in the default spreadsheet format; gives the text's lines and the spreadsheet.</summary>
        private static Tuple<string[], string> Export(Control uc)
        {
            string file = Path.Combine(Path.GetTempPath(), "rpt_" + Guid.NewGuid().ToString("N") + ".txt");
            Field<CheckBox>(uc, "ckbTxt").Checked = true;
            Field<TextBox>(uc, "txtSaveFile").Text = file;
            Assert.Single(Run(uc, "btnExport_Click"));
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            file = Path.ChangeExtension(file, ".xls");
            Field<CheckBox>(uc, "ckbExcel").Checked = true;
            Field<TextBox>(uc, "txtSaveFile").Text = file;
            Assert.Single(Run(uc, "btnExport_Click"));
            string xls = File.ReadAllText(file);
            File.Delete(file);
            return Tuple.Create(lines, xls);
        }

        /// <summary>Exports the shown report in the EXCEL format; gives the .xls sheet's rows, cells joined by "|".</summary>
        private static string[] Xls(Control uc)
        {
            string file = Path.Combine(Path.GetTempPath(), "rpt_" + Guid.NewGuid().ToString("N") + ".xls");
            Field<CheckBox>(uc, "ckbExcel").Checked = true;
            Field<TextBox>(uc, "txtSaveFile").Text = file;
            List<string> shown = Run(uc, "btnExport_Click");
            Assert.True(File.Exists(file), string.Join("; ", shown));
            using (FileStream fs = File.OpenRead(file))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
                File.Delete(file);
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join("|", sheet.GetRow(r).Cells.Select(c => c.StringCellValue))).ToArray();
            }
        }

        private DataRow Day(string date)
        {
            return data.Report.Select("AttendDate='" + date + "'").Single();
        }

        [Fact]
        public void DoGenAttend_makes_a_late_day_an_on_time_day_and_a_day_with_a_missing_swipe()
        {
            Assert.Equal(3, data.Report.Rows.Count);
            DataRow late = Day("2031/03/03"), onTime = Day("2031/03/04"), missing = Day("2031/03/05");
            Assert.Equal(new object[] { "08:12", "17:05", "01", "00", 12, 8.0 }, new object[] { late["DutyOnTime"], late["DutyOffTime"], late["Status_am"], late["Status_all"], Convert.ToInt32(late["LateMins"]), Convert.ToDouble(late["DutyHours"]) });
            Assert.Equal(new object[] { "07:55", "17:02", "00", "00", 0 }, new object[] { onTime["DutyOnTime"], onTime["DutyOffTime"], onTime["Status_am"], onTime["Status_all"], Convert.ToInt32(onTime["LateMins"]) });
            Assert.Equal(new object[] { "07:50", "", "00", "05" }, new object[] { missing["DutyOnTime"], missing["DutyOffTime"].ToString(), missing["Status_am"], missing["Status_all"] });
        }

        [Fact]
        public void Late_report_search_sums_the_late_minutes_by_day_and_exports_the_rows_as_text_and_spreadsheet()
        {
            // the weekday names the day headers take apart come from the shipped language file, loaded as HAMS.exe loads it
            clHamsInfo.pLanguage = CommMsg.Language();
            MultiLanguage.HDLanguageResource.doLoadLangXml();
            SydeLia.ucAttendRptbyLate uc = new SydeLia.ucAttendRptbyLate();
            using (Host(uc, "2031/03/03", "2031/03/05"))
            {
                Field<TextBox>(uc, "txtWork1").Text = "R001";
                Assert.Empty(Run(uc, "btnSearch_Click"));
                DataGridViewRow row = Grid(uc).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new[] { "R001", "12", "0", "0", "12", "1" },
                    new[] { "rptEmp_No", "Day0", "Day1", "Day2", "rptLateMins", "rptLateTimes" }.Select(c => row.Cells[c].Value.ToString()));

                Tuple<string[], string> export = Export(uc);
                Assert.Equal(2, export.Item1.Length);
                Assert.Equal("Sales,R001,Amy,12,0,0,12,1", export.Item1[1]);
                // The spreadsheet heads its columns with the grid's headers too.
                Assert.Contains(">03星期一<", export.Item2);
            }
        }

        [Fact]
        public void Late_report_over_more_than_forty_days_shows_the_first_forty_and_still_sums_the_late_minutes()
        {
            clHamsInfo.pLanguage = CommMsg.Language();
            MultiLanguage.HDLanguageResource.doLoadLangXml();
            SydeLia.ucAttendRptbyLate uc = new SydeLia.ucAttendRptbyLate();
            // the late day, 2031/03/03, is day 61 of the range
            using (Host(uc, "2031/01/01", "2031/03/05"))
            {
                Field<TextBox>(uc, "txtWork1").Text = "R001";
                Assert.Empty(Run(uc, "btnSearch_Click"));
                DataGridViewRow row = Grid(uc).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(40, Grid(uc).Columns.Cast<DataGridViewColumn>().Count(c => c.Name.StartsWith("Day")));
                Assert.Equal(new[] { "R001", "12", "1" }, new[] { "rptEmp_No", "rptLateMins", "rptLateTimes" }.Select(c => row.Cells[c].Value.ToString()));
            }
        }

        [Fact]
        public void Missing_swipe_report_lists_only_the_day_without_a_clock_out()
        {
            SydeLia.ucAttendRptbyNoSwip uc = new SydeLia.ucAttendRptbyNoSwip();
            using (Host(uc, "2031/03/03", "2031/03/05"))
            {
                Field<TextBox>(uc, "txtWork1").Text = "R001";
                Field<CheckBox>(uc, "ckbStatus1").Checked = true;
                Field<CheckBox>(uc, "ckbStatus2").Checked = true;
                Assert.Empty(Run(uc, "btnSearch_Click"));
                DataGridViewRow row = Grid(uc).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("2031/03/05", row.Cells["Column1"].Value);
                Assert.Equal("S05", row.Cells["Column6"].Value);
            }
        }

        [Fact]
        public void First_last_report_shows_each_day_first_and_last_swipe()
        {
            ZenviRex.ucSwipCardFirstLast uc = new ZenviRex.ucSwipCardFirstLast();
            using (Host(uc, "", ""))
            {
                Field<ComboBox>(uc, "cboxMonth").Text = "2031/03";
                Field<TextBox>(uc, "txtWork1").Text = "R001";
                Assert.Empty(Run(uc, "btnSearch_Click"));
                DataGridViewRow row = Grid(uc).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(31, Grid(uc).Columns.Cast<DataGridViewColumn>().Count(c => c.Name.StartsWith("Day")));
                Assert.Equal(new[] { "08:12\r\n17:05", "07:55\r\n17:02", "07:50\r\n--:--", "--:--\r\n--:--" },
                    new[] { "Day2", "Day3", "Day4", "Day5" }.Select(c => row.Cells[c].Value.ToString()));
            }
        }

        [Fact]
        public void First_last_report_of_two_people_exports_their_rows_as_text_and_spreadsheet()
        {
            ZenviRex.ucSwipCardFirstLast uc = new ZenviRex.ucSwipCardFirstLast();
            using (Host(uc, "", ""))
            {
                Field<ComboBox>(uc, "cboxMonth").Text = "2031/03";
                Assert.Empty(Run(uc, "btnSearch_Click"));
                Assert.Equal(2, Grid(uc).Rows.Count);

                // text: a header line, then each person's number, name, department and days
                Tuple<string[], string> export = Export(uc);
                Assert.Equal(3, export.Item1.Length);
                Assert.StartsWith("R001,Amy,Sales,--:-- --:--,--:-- --:--,08:12 17:05,07:55 17:02,07:50 --:--,", export.Item1[1]);
                Assert.StartsWith("R002,Bob,Sales,--:-- --:--,--:-- --:--,--:-- --:--,08:30 18:00,--:-- --:--,", export.Item1[2]);
                string xls = export.Item2;
                Assert.True(xls.IndexOf(">Amy<") > 0 && xls.IndexOf(">Bob<") > xls.IndexOf(">Amy<"), xls);
            }
        }

        /// <summary>
        /// Runs the work with the EXCEL export format and the shipped language file, loaded as
        /// HAMS.exe loads it: its grid captions name the sheet's columns.
        /// </summary>
        private static void InExcelFormat(Action work)
        {
            clHamsInfo.pLanguage = CommMsg.Language();
            MultiLanguage.HDLanguageResource.doLoadLangXml();
            System.Xml.XmlDocument lang = CommMsg.xmlhamslang;
            CommMsg.xmlhamslang = MultiLanguage.HDLanguageResource._xmllang;
            clHamsConfig.EnumExcelDataFormat format = clHamsConfig.ExcelDataFormat;
            clHamsConfig.ExcelDataFormat = clHamsConfig.EnumExcelDataFormat.EXCEL;
            try
            {
                work();
            }
            finally
            {
                clHamsConfig.ExcelDataFormat = format;
                CommMsg.xmlhamslang = lang;
            }
        }

        [Fact]
        public void Late_and_first_last_reports_export_their_rows_to_an_xls_in_the_EXCEL_format()
        {
            InExcelFormat(() =>
            {
                SydeLia.ucAttendRptbyLate late = new SydeLia.ucAttendRptbyLate();
                using (Host(late, "2031/03/03", "2031/03/05"))
                {
                    Assert.Empty(Run(late, "btnSearch_Click"));
                    Assert.Equal(new[] { "DepName|Emp_No|Emp_cName|03星期一|04星期二|05星期三|LateMins|LateTimes", "Sales|R001|Amy|12|0|0|12|1", "Sales|R002|Bob|0|0|0|0|0" }, Xls(late));
                }
                ZenviRex.ucSwipCardFirstLast firstLast = new ZenviRex.ucSwipCardFirstLast();
                using (Host(firstLast, "", ""))
                {
                    Field<ComboBox>(firstLast, "cboxMonth").Text = "2031/03";
                    Assert.Empty(Run(firstLast, "btnSearch_Click"));
                    string[] rows = Xls(firstLast);
                    Assert.Equal(3, rows.Length);
                    Assert.StartsWith("Emp_No|Emp_cName|DepName|01|02|03|04|05|06|", rows[0]);
                    Assert.StartsWith("R001|Amy|Sales|--:--\r\n--:--|--:--\r\n--:--|08:12\r\n17:05|07:55\r\n17:02|07:50\r\n--:--|", rows[1]);
                    Assert.StartsWith("R002|Bob|Sales|--:--\r\n--:--|--:--\r\n--:--|--:--\r\n--:--|08:30\r\n18:00|", rows[2]);
                }
            });
        }

        [Fact]
        public void Unknown_card_and_missing_swipe_reports_export_their_rows_to_an_xls_in_the_EXCEL_format()
        {
            InExcelFormat(() =>
            {
                // a swipe of a card that no one holds, on a day of its own; the sheet's first column is the grid's picture button
                ReportData.Exec(string.Format(clHAMSConnection.HAMSFileString, ReportData.YearDb),
                    "INSERT INTO PubEvent (eventType, eventDate, eventTime, eventCard, personID, deviceName, logpic) VALUES ('1',?,?,?,'','Door','')", "2031/03/06", "09:15:00", "C7777");
                ZenviRex.ucUnknowReport unknown = new ZenviRex.ucUnknowReport("Unknown");
                using (Host(unknown, "2031/03/06", "2031/03/06"))
                {
                    Assert.Empty(Run(unknown, "btnSearch_Click"));
                    Assert.Equal(new[] { "|DepName|Emp_cName|eventCard|eventDate|eventTime", "|||C7777|2031/03/06|09:15:00" }, Xls(unknown));
                }
                SydeLia.ucAttendRptbyNoSwip noSwipe = new SydeLia.ucAttendRptbyNoSwip();
                using (Host(noSwipe, "2031/03/03", "2031/03/05"))
                {
                    Field<CheckBox>(noSwipe, "ckbStatus2").Checked = true;
                    Assert.Empty(Run(noSwipe, "btnSearch_Click"));
                    Assert.Equal(new[] { "Emp_No|DepName|eventDate|Emp_cName|Status_am(1)|Status_all(1)|Status_am(2)|Status_all(2)", "R001|Sales|2031/03/05|Amy|S00|S05||" }, Xls(noSwipe));
                }
            });
        }

        [Fact]
        public void Unknown_report_recheck_matches_the_card_to_its_person_and_saves_it()
        {
            ZenviRex.ucUnknowReport uc = new ZenviRex.ucUnknowReport("Unknown");
            using (Host(uc, "2031/03/04", "2031/03/04"))
            {
                Assert.Empty(Run(uc, "btnSearch_Click"));
                DataGridViewRow row = Grid(uc).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("C9001", row.Cells["eventCard"].Value);
                Assert.Equal("", row.Cells["personName"].Value.ToString());

                Assert.Single(Run(uc, "tsbReCheck_Click"));
                Assert.Equal(new[] { "Amy", "Sales", "RPT01" }, new[] { "personName", "deptName", "personID" }.Select(c => Grid(uc).Rows[0].Cells[c].Value.ToString()));

                Assert.Empty(Run(uc, "tsbSave_Click"));
                Operation op = new Operation();
                op.ConnStr = string.Format(clHAMSConnection.HAMSFileString, ReportData.YearDb);
                Assert.Equal("Amy", op.ExecuteQueryDataTable("SELECT personName FROM PubEvent WHERE eventTime='12:30:00'").Rows[0][0]);
            }
        }
    }
}
