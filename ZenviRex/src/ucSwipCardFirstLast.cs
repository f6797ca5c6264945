/*
 * Builds a monthly report that shows, for each employee and each day of a chosen month, the first
 * and last card-swipe time, and lets the user print it or export it as comma-separated text or
 * Excel. A search first checks the filter text and builds the fixed employee columns plus one Day
 * column per date. It then loads the matching employees, with empty Day fields, into dsRpt.
 * reload_report reads the year's event database into dsAttForm and fills each Day cell. Printing
 * and both exports work from that grid and dsRpt, so a search must run before them; each
 * successful export stores its format and path through xini, and those values are read back when
 * the control loads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CommLibrary;
using BusinessObjectAccess;
using ConnectionData;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

namespace ZenviRex
{
    public partial class ucSwipCardFirstLast : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// Localized texts are applied after InitializeComponent, so they replace the designer's
        /// default captions.
        /// </summary>
        public ucSwipCardFirstLast()
        {
            InitializeComponent();
            this.MultiLanguageTrans();
            clToolStripText.doChange(toolStrip1, true);
        }

        /// <summary>
        /// Holds the punch events that reload_report reads from the yearly database; the text
        /// export does nothing until this has been filled.
        /// </summary>
        DataSet dsAttForm = null;//出缺勤紀錄表
        /// <summary>
        /// Holds one row per employee with one DayN column per date of the searched month; the grid
        /// is bound to it, and the exports work on a copy of it.
        /// </summary>
        DataSet dsRpt = null;
        ATTUtility attuty = new ATTUtility();
        /// <summary>
        /// Stores, and reads back on load, the last export path and format under the
        /// SydeLia_ucAttendRptDuty keys.
        /// </summary>
        XmlINI xini = new XmlINI();
        Operation op = new Operation();
        DateTimeFunction dtfun = new DateTimeFunction();

        /// <summary>
        /// Replaces the designer captions with localized strings; the report title depends on
        /// whether Application.ProductName contains "SAMS".
        /// </summary>
        private void MultiLanguageTrans()
        {
            //功能
            this.tsbPrint.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_001");//列印
            this.tsbPrView.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_002");//預覽列印
            this.tsbTitle.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_003");//報表抬頭
            //條件區
            this.lblName.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004");//姓名
            this.lblDep.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005");//部門
            this.lblEmpNo.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006");//員工工號
            this.lblMonth.Text = CommMsg.GetText("SydeLiaV4", "ucClassTable", "", "lblSelecYearMonth");//選擇年月
            this.btnSearch.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_008");//搜尋

            this.gpbCondition.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_009");//報表條件
            this.gpbExport.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_010");//匯出格式
            this.ckbTxt.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_011");//文本格式
            this.ckbExcel.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_012");//EXCEL格式
            this.btnExport.Text = CommMsg.GetText("SydeLiaV4", "ucAttendReport", "", "btnExport");//匯出
            this.lblPath.Text = CommMsg.GetText("SydeLiaV4", "ucAttendReport", "", "lblPath");//儲存路徑

            if (Application.ProductName.IndexOf("SAMS") >= 0)
            {//門禁只有這功能
                this.tst_Title.Text = CommMsg.GetText(Application.ProductName, "frmMain19", "", "tsmAttendRptEmpMonth");//其他報表-月報表
            }
            else
            {//出勤系統
                this.tst_Title.Text = CommMsg.GetText("HAMS", "frmMain", "", "swipCardFirstLastToolStripMenuItem");
            }
        }

        /// <summary>
        /// Mirrors the picker into txtStartDate as zero-padded yyyy/MM/dd. For example, 4 May 2009
        /// gives "2009/05/04", the same text form the date loops compare.
        /// </summary>
        private void dtStart_ValueChanged(object sender, EventArgs e)
        {
            txtStartDate.Text = string.Format("{0:00}", dtStart.Value.Year) + "/" + string.Format("{0:00}", dtStart.Value.Month) + "/" + string.Format("{0:00}", dtStart.Value.Day);
        }

        private void dtEnd_ValueChanged(object sender, EventArgs e)
        {
            txtEndDate.Text = string.Format("{0:00}", dtEnd.Value.Year) + "/" + string.Format("{0:00}", dtEnd.Value.Month) + "/" + string.Format("{0:00}", dtEnd.Value.Day);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {


            string sSaveMsg = string.Empty;
            // The four filter boxes are checked as one joined string; when the check fails,
            // nothing is queried and the grid is left as it was.
            bool success = CommLibrary.ClChkSQL.CheckParam(txtName.Text + txtWork1.Text + txtWork2.Text + txtDep.Text, ref sSaveMsg);
            if (!success)
                MessageBox.Show(sSaveMsg);
            else
            {
                // Columns are rebuilt on every search because the number of Day columns depends on
                // the length of the month.
                dgvReport.Columns.Clear();
                DataGridViewTextBoxColumn dgvObj = new DataGridViewTextBoxColumn();
                dgvObj.Name = "rptEmp_No";
                dgvObj.HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006");
                dgvObj.DataPropertyName = "Emp_No";
                dgvObj.ReadOnly = true;
                dgvReport.Columns.Add(dgvObj);
                DataGridViewTextBoxColumn dgvObj1 = new DataGridViewTextBoxColumn();
                dgvObj1.Name = "rptEmp_cName";
                dgvObj1.HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004");
                dgvObj1.DataPropertyName = "Emp_cName";
                dgvObj1.ReadOnly = true;
                dgvReport.Columns.Add(dgvObj1);

                // Emp_Id stays hidden but must exist, because reload_report uses it to match event
                // rows to each employee.
                DataGridViewTextBoxColumn dgvObj22 = new DataGridViewTextBoxColumn();
                dgvObj22.Name = "rptEmp_Id";
                dgvObj22.HeaderText = "員工Id";  //員工ID     
                dgvObj22.DataPropertyName = "Emp_Id";
                dgvObj22.ReadOnly = true;
                dgvObj22.Visible = false;
                dgvReport.Columns.Add(dgvObj22);
                DataGridViewTextBoxColumn dgvObj33 = new DataGridViewTextBoxColumn();
                dgvObj33.Name = "rptDepName";
                dgvObj33.HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005");
                dgvObj33.DataPropertyName = "DepName";
                dgvObj33.ReadOnly = true;
                dgvReport.Columns.Add(dgvObj33);

                //動態新增日期欄位
                Int32 i = 0;
                string sWeek = base.GetString("STR_SydeLia_002");//星期一,星期二,星期三,星期四,星期五,星期六,星期日
                string[] weeks = sWeek.Split(new char[] { ',' });
                string sDayList = "";
                try
                {
                    // The combo holds a year and month, and appending "/01" makes a date. If
                    // parsing fails, the picker keeps its previous value and that month is used
                    // instead.
                    dtStart.Value = Convert.ToDateTime(cboxMonth.Text + @"/01");
                }
                catch
                { }
                string sWDate = string.Format("{0:yyyy\\/MM}", dtStart.Value) + "/01";
                txtStartDate.Text = sWDate;
                // The last day of the month is the first of the next month minus one day; for
                // example, 2024/02 gives 2024/03/01 minus one day, which is 2024/02/29.
                txtEndDate.Text = string.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(string.Format("{0:yyyy\\/MM}", dtStart.Value.AddMonths(1)) + "/01").AddDays(-1));

                // Each pass handles one date from the first to the last of the month. It adds grid
                // column DayN with the full date in Tag and the day of the month as header
                // ("2024/02/05" gives "05"), and it adds an empty '' placeholder named DayN to the
                // SQL select list.
                do
                {
                    int w = dtfun.calcWeekday(sWDate);
                    AddDgvReportDate(i.ToString(), sWDate, sWDate.Substring(8, 2));

                    sDayList = sDayList + "'' as [Day" + i.ToString() + "],"; //part 1

                    sWDate = dtfun.getNextDate(sWDate, 1);
                    i++;

                    // Once 40 columns have been added, the loop stops even if the end date was
                    // never reached.
                    if (i > 39) //設計上限,避免錯誤
                        break;

                } while (sWDate.CompareTo(dtfun.getNextDate(txtEndDate.Text, 1)) != 0);



                //條件組合
                String strname = txtName.Text.Replace("'", "''");
                String strdpt = txtDep.Text.Replace("'", "''");
                String strwork1 = txtWork1.Text.Replace("'", "''");
                String strwork2 = txtWork2.Text.Replace("'", "''");
                String sdstart = txtStartDate.Text;
                String sdend = txtEndDate.Text;
                String condition = "";

                DateTimeFunction ddfun = new DateTimeFunction();
                if (string.Compare(sdstart, sdend) > 0) ////反置
                {
                    String temp = sdstart;
                    sdstart = sdend;
                    sdend = temp;
                }

                // When both employee numbers are given, the filter is a BETWEEN on their text
                // values; when only one is given, it becomes a substring match.
                if ((strname.Length > 0) || (strdpt.Length > 0) || (strwork1.Length > 0) || (strwork2.Length > 0))
                {
                    if (strname.Length > 0)
                    {
                        condition = condition + " AND Emp_CName like '%" + strname + "%'";
                    }
                    if (strdpt.Length > 0)
                    {
                        condition = condition + " AND dept.name like '%" + strdpt + "%'";
                    }
                    if ((strwork1.Length > 0) & (strwork2.Length > 0))
                    {
                        condition = condition + " AND Emp_No BETWEEN '" + strwork1 + "' AND '" + strwork2 + "'";
                    }
                    if ((strwork1.Length > 0) & (strwork2.Length == 0))
                    {
                        condition = condition + " AND Emp_No like '%" + strwork1 + "%'";
                    }
                    if ((strwork1.Length == 0) & (strwork2.Length > 0))
                    {
                        condition = condition + " AND Emp_No like '%" + strwork2 + "%'";
                    }
                }

                // The placeholder list ends in a comma, which "1 as nouse" closes; that column is
                // removed right after the query. Only employees whose isDelete is '1' and who are
                // outside one department ID are returned, sorted by department name and then
                // employee number.
                dsRpt = op.ExecuteQuery(
                        "SELECT emp_no, emp_cname, emp_id,dept.name as [depname], " + sDayList + "1 as nouse FROM emp,dept WHERE emp.dep_id=dept.code AND emp.isDelete='1' and  Dept.DeptID <>'EVShundure' " + condition + " ORDER BY dept.name,emp.emp_no"
                            );
                // When the query returns nothing, the new columns remain but the grid keeps its
                // old data source.
                if (dsRpt == null || dsRpt.Tables.Count == 0)
                    return;

                dsRpt.Tables[0].Columns.Remove("nouse");
                // The grid font takes lblPath's family and style at size 8.
                dgvReport.Font = new Font(lblPath.Font.Name, 8, lblPath.Font.Style, lblPath.Font.Unit, lblPath.Font.GdiCharSet, lblPath.Font.GdiVerticalFont);
                // The text boxes now hold the first and last day of the month, so the DayN indexes
                // filled here line up with the columns built above.
                reload_report(txtStartDate.Text, txtEndDate.Text);

            }
        }

        /// <summary>
        /// 新增生成日期欄位
        /// </summary>
        /// <param name="sDay"></param>
        /// <param name="sLongDate"></param>
        /// <param name="sDayName"></param>
        private void AddDgvReportDate(string sDay, string sLongDate, string sDayName)
        {
            // Each Day column uses a small, centered, wrapping font so that the two-line
            // first/last cell fits in a narrow column.
            DataGridViewCellStyle dgvssStyle = new DataGridViewCellStyle();
            dgvssStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Font f = new Font("Arial", 6, FontStyle.Regular);
            dgvssStyle.Font = f;
            dgvssStyle.WrapMode = DataGridViewTriState.True;

            DataGridViewTextBoxColumn dgvObj2 = new DataGridViewTextBoxColumn();
            dgvObj2.Name = "Day" + sDay;
            dgvObj2.HeaderText = sDayName;
            dgvObj2.DataPropertyName = "Day" + sDay;
            dgvObj2.ReadOnly = true;
            dgvObj2.Tag = sLongDate;
            dgvObj2.CellTemplate.Style = dgvssStyle;
            dgvReport.Columns.Add(dgvObj2);

        }

        /// <summary>
        /// Builds the same filter as btnSearch_Click, but against the aliases e (emp) and p (event
        /// table) used in the join below.
        /// </summary>
        private void reload_report(string sdstart, string sdend)
        {
            //條件組合
            String strname = txtName.Text.Replace("'", "''");
            String strdpt = txtDep.Text.Replace("'", "''");
            String strwork1 = txtWork1.Text.Replace("'", "''");
            String strwork2 = txtWork2.Text.Replace("'", "''");
            String condition = "";

            DateTimeFunction ddfun = new DateTimeFunction();
            // Dates are yyyy/MM/dd text, so text order equals date order, and a reversed range is
            // swapped.
            if (string.Compare(sdstart, sdend) > 0) ////反置
            {
                String temp = sdstart;
                sdstart = sdend;
                sdend = temp;
            }

            if ((strname.Length > 0) || (strdpt.Length > 0) || (strwork1.Length > 0) || (strwork2.Length > 0))
            {
                if (strname.Length > 0)
                {
                    condition = condition + " AND e.emp_Cname like '%" + strname + "%'";
                }
                if (strdpt.Length > 0)
                {
                    condition = condition + " AND p.DeptName like '%" + strdpt + "%'";
                }
                if ((strwork1.Length > 0) & (strwork2.Length > 0))
                {
                    condition = condition + " AND e.Emp_No BETWEEN '" + strwork1 + "' AND '" + strwork2 + "'";
                }
                if ((strwork1.Length > 0) & (strwork2.Length == 0))
                {
                    condition = condition + " AND e.Emp_No like '%" + strwork1 + "%'";
                }
                if ((strwork1.Length == 0) & (strwork2.Length > 0))
                {
                    condition = condition + " AND e.Emp_No like '%" + strwork2 + "%'";
                }
            }

            Operation opat = new Operation();

            string sPath = clHAMSConnection.HamsPath;
            // Events sit in one Access file per year, chosen by the year of the start date; for
            // example, 2024/02/01 reads HAMS_2024.mdb. Employees come from HAMS.mdb.
            string sPathAttend = sPath + "HAMS_" + sdstart.Substring(0, 4) + ".mdb";
            string sPathEmp = sPath + "HAMS.mdb";


            opat.ConnStr = string.Format(clHAMSConnection.HAMSFileString, sPathAttend);
            string sqlAttend = " SELECT p.eventDate,p.eventTime,p.eventCard,p.personID,e.emp_no,e.emp_Cname,p.deptname FROM " +
                                    "   [sqlPubEvent].pubevent p, [sqlemp].emp e " +
                                    "   WHERE p.personID = e.emp_id AND p.eventdate Between '" + sdstart + "' AND '" + sdend + "'" + condition +
                                    " ORDER BY e.emp_no,p.eventdate+p.eventtime,p.deptname ";

            // The bracketed placeholders are replaced with file paths so that Jet reads each table
            // from its own .mdb file within one query.
            sqlAttend = sqlAttend.Replace("sqlPubEvent", sPathAttend);
            sqlAttend = sqlAttend.Replace("sqlemp", sPathEmp);

            try
            {
                // On failure the method returns without a message, leaving dsAttForm as it was and
                // the grid not rebound.
                dsAttForm = opat.ExecuteQuery(sqlAttend);
            }
            catch (Exception)
            {
                return;
            }

            string sMierDT;
            // For each employee and each date from sdstart through sdend, the events of that
            // person on that date are looked up. An event matches only if its eventdate is text in
            // the same yyyy/MM/dd form.
            for (int i = 0; i < dsRpt.Tables[0].Rows.Count; i++)
            {
                string sPersonID = dsRpt.Tables[0].Rows[i]["Emp_Id"].ToString();
                sMierDT = sdstart;
                int d = 0;
                do
                {
                    DataRow[] drs = dsAttForm.Tables[0].Select("personID='" + sPersonID + "' and eventdate='" + sMierDT + "'");

                    // A cell shows the first time above the last time. With no events it shows two
                    // "--:--" lines; with one event only the top line is filled; with more, the
                    // first and last matched rows are used. Times are cut to five characters, so
                    // "08:03:12" becomes "08:03".
                    string sMierTime = "--:--" + "\r\n" + "--:--";
                    if (drs.Length > 0)
                    {
                        if (drs.Length == 1)
                        {
                            sMierTime = drs[0]["eventtime"].ToString().Substring(0, 5) + "\r\n" + "--:--";
                        }

                        if (drs.Length > 1)
                            sMierTime = drs[0]["eventtime"].ToString().Substring(0, 5) + "\r\n" + (drs[drs.Length - 1]["eventtime"].ToString().Substring(0, 5));
                    }
                    // d counts days from sdstart, so it lines up with the DayN columns that
                    // btnSearch_Click created for the same range.
                    dsRpt.Tables[0].Rows[i]["Day" + d.ToString()] = sMierTime;

                    sMierDT = dtfun.getNextDate(sMierDT, 1);
                    d++;
                } while (sMierDT.CompareTo(dtfun.getNextDate(sdend, 1)) != 0);
            }
            // The grid is bound through the DefaultView, and its columns find their values by
            // DataPropertyName.
            dgvReport.DataSource = dsRpt.Tables[0].DefaultView;
        }

        /// <summary>
        /// 列印出勤報表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // There is nothing to print before a successful search.
            if (dgvReport.DataSource == null)
                return;

            DGVPrinter printer = new DGVPrinter();
            printer.PrintMargins.Left = 0;
            printer.PrintMargins.Right = 0;
            printer.Title = this.tst_Title.Text;
            printer.SubTitle = txtStartDate.Text + "-" + txtEndDate.Text;
            printer.PageSettings.Landscape = true;
            // Name and department keep their on-screen widths, the employee number gets 60, and
            // each DayN column gets 30, so a month fits on a landscape page with zero side
            // margins.
            printer.ColumnWidths.Add("rptEmp_cName", dgvReport.Columns["rptEmp_cName"].Width);
            printer.ColumnWidths.Add("rptDepName", dgvReport.Columns["rptDepName"].Width);
            printer.ColumnWidths.Add("rptEmp_No", 60);
            foreach (DataGridViewColumn c in dgvReport.Columns)
            {
                if (c.Name.Substring(0, 3) == "Day")
                    printer.ColumnWidths.Add(c.Name, 30);
            }

            printer.PrintPreviewDataGridView(dgvReport);
        }

        /// <summary>
        /// Checking one format unchecks the other and resets the default path. Unchecking leaves
        /// both boxes clear, and btnExport_Click then takes the Excel branch.
        /// </summary>
        private void ckbTxt_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbTxt.Checked)
            {
                txtSaveFile.Text = "C:\\EXPORT.TXT";
                ckbExcel.Checked = false;
            }
        }

        private void ckbExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbExcel.Checked)
            {
                txtSaveFile.Text = "C:\\EXPORT.XLS";
                ckbTxt.Checked = false;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string sSaveMsg = "";
            if (ckbTxt.Checked)
            { //選擇匯出TXT
                // The text branch runs only after an event query has filled dsAttForm.
                if (dsAttForm == null)
                    return;
                // An empty path falls back to a localized default file name.
                if (txtSaveFile.Text == "")
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004"); //"出勤報表."
                else
                    saveFile.FileName = txtSaveFile.Text;

                //欄位Caption
                foreach (DataColumn c in dsRpt.Tables[0].Columns)
                {
                    // Captions become the export's header row. A DayN column takes its grid header
                    // with the brackets dropped; any other column takes the header of grid column
                    // "rpt" plus its name, compared without case, so emp_no maps to rptEmp_No.
                    // First throws if no grid column matches.
                    if (c.ColumnName.Substring(0, 3) == "Day")
                    {
                        string sHeader = dgvReport.Columns[c.ColumnName].HeaderText;
                        c.Caption = sHeader.Replace("[", "_");
                        c.Caption = c.Caption.Replace("]", "");
                    }
                    else
                        c.Caption = dgvReport.Columns.Cast<DataGridViewColumn>().First(g => string.Equals(g.Name, "rpt" + c.ColumnName, StringComparison.OrdinalIgnoreCase)).HeaderText;
                }
                // emp_id is removed from a copy: the grid stays bound to dsRpt, and Mono's grid
                // fails to paint once a column it is bound to is gone.
                DataSet dsNew = dsRpt.Copy();
                try
                {
                    // The hidden id column is left out of the export, and an error from its
                    // removal is ignored.
                    dsNew.Tables[0].Columns.Remove("emp_id");
                }
                catch
                { }

                // The copy is flattened so that the two-line cells, first and last time, become one
                // line in the text file while the grid keeps its line breaks.
                foreach (DataRow r in dsNew.Tables[0].Rows)
                {
                    for (int i = 0; i < dsNew.Tables[0].Columns.Count; i++)
                    {
                        r[i] = r[i].ToString().Replace("\r\n", " ");
                    }
                }
                
                // Fields are separated by commas, with the captions as the first line. On success,
                // the path and the "TXT" format are saved for the next load.
                if (!attuty.SaveDataToTextEx(dsNew, saveFile.FileName, ",", "",true, ref sSaveMsg))// true 有標題)
                    MessageBox.Show(sSaveMsg);
                else
                {
                    //將選擇結果記錄 
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileType", "TXT");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_DORLEVIAPatrol_017"));
                }
            }
            else
            { //選擇匯出Excel
                // The Excel branch needs only dsRpt. Its cells keep their line breaks, because
                // this branch does no flattening.
                if (dsRpt == null)
                    return;
                if (txtSaveFile.Text == "")
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004"); //"出勤報表."
                else
                    saveFile.FileName = txtSaveFile.Text;

                //欄位Caption
                foreach (DataColumn c in dsRpt.Tables[0].Columns)
                {
                    if (c.ColumnName.Substring(0, 3) == "Day")
                    {
                        string sHeader = dgvReport.Columns[c.ColumnName].HeaderText;
                        c.Caption = sHeader.Replace("[", "_");
                        c.Caption = c.Caption.Replace("]", "");
                    }
                    else
                        c.Caption = dgvReport.Columns.Cast<DataGridViewColumn>().First(g => string.Equals(g.Name, "rpt" + c.ColumnName, StringComparison.OrdinalIgnoreCase)).HeaderText;
                }
                // Captions were set on dsRpt just above, so this copy carries them into the Excel
                // file.
                DataSet dsNew = dsRpt.Copy();
                try
                {
                    dsNew.Tables[0].Columns.Remove("emp_id");
                }
                catch
                { }
                // Success is handled as in the text branch, but the format is recorded as "XLS".
                if (!AccessDB.SaveDataToExcel(dsNew, saveFile.FileName, ref sSaveMsg))
                    MessageBox.Show(sSaveMsg);
                else
                {
                    //將選擇結果記錄 
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileType", "XLS");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_DORLEVIAPatrol_016"));
                }
            }
        }

        /// <summary>
        /// Browses for the export path using a filter for the current format; a cancelled dialog
        /// leaves the path box unchanged. At export time the path is read back from txtSaveFile.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            saveFile.Title = base.GetString("STR_SydeLia_001");//"儲存人員資料"
            if (ckbTxt.Checked)
            {//匯出檔文字檔
                saveFile.Filter = "Text Document(*.txt)|*.txt";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    txtSaveFile.Text = saveFile.FileName;
                }
            }
            else
            {//匯出Excel檔
                saveFile.Filter = "Excel File(*.xls)|*.xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    txtSaveFile.Text = saveFile.FileName;
                }
            }
        }

        private void ucAttendRptDuty_Load(object sender, EventArgs e)
        {
            ATTUtility uty = new ATTUtility();
            // Assigning the pickers fires their ValueChanged handlers, which rewrite these boxes
            // in yyyy/MM/dd form.
            txtStartDate.Text = uty.getToday();
            txtEndDate.Text = uty.getToday();
            dtStart.Value = DateTime.Today;
            dtEnd.Value = DateTime.Today;

            //依上次記錄　抓出匯出格式及save path
            string strFileType = "";
            // Any stored type other than "TXT" selects Excel.
            strFileType = xini.GetKey("SydeLia_ucAttendRptDuty_FileType", "TXT");
            if (strFileType == "TXT")
            {
                // These assignments fire the CheckedChanged handlers, which reset the path to a
                // default, so the stored path must be loaded after them.
                ckbTxt.Checked = true;
                ckbExcel.Checked = false;
            }
            else
            {
                ckbTxt.Checked = false;
                ckbExcel.Checked = true;
            }
            txtSaveFile.Text = xini.GetKey("SydeLia_ucAttendRptDuty_FileName", "C:\\EXPORT.TXT");
            // The combo is filled and then set to the current month; btnSearch_Click later appends
            // "/01" to its text.
            uty.genYearMonth(cboxMonth);
            cboxMonth.Text = uty.getTodayMonth();
        }

        private void tsbSelectCol_Click(object sender, EventArgs e)
        {
            // Lists every visible grid column as an item row for the column selection form, so the
            // hidden Emp_Id column is skipped.
            DataTable dt = new DataTable();
            dt.Columns.Add("itemno");
            dt.Columns.Add("sortno");
            dt.Columns.Add("itemname");
            dt.Columns.Add("itemcheck");
            dt.Columns.Add("itemfield");
            dt.Columns.Add("itemdefault");
            dt.TableName = "XmlData";
            int iCnt = 1;
            foreach (DataGridViewColumn c in dgvReport.Columns)
            {
                if (c.Visible == true)
                {
                    DataRow dr = dt.Rows.Add();
                    dr["itemno"] = iCnt.ToString();
                    dr["itemname"] = c.HeaderText;
                    // Sort numbers are two-digit text; for example, the third column gets "03".
                    dr["sortno"] = iCnt.ToString("00");
                    dr["itemcheck"] = "0";
                    dr["itemfield"] = c.DataPropertyName;
                    dr["itemdefault"] = "0";
                    iCnt++;
                }
            }

           // The file is written only when it does not exist, so an existing file keeps its
           // earlier content. With Name ucSwipCardFirstLast, the path is HamsPath plus
           // RptCol_ucSwipCardFirstLastColumns.xml.
           if(!File.Exists(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml"))
            {
                dt.WriteXml(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml");
            }
            

            // The form receives the control's Name as its report name, the same name used in the
            // XML file name above.
            frmReportColumnSelect frm1 = new frmReportColumnSelect();
            frm1.sReportName = this.Name;
            frm1.ShowDialog();
        }

        /// <summary>
        /// 列印預覽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrView_Click(object sender, EventArgs e)
        {
            
        }


    }
}
