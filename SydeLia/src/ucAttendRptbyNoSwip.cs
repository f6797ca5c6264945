/*
 * Builds and shows a report of attendance rows that have a chosen status code in the clock-in or
 * clock-out slots, filtered by name, department, employee number range and date range. A search
 * checks the filter text, orders the two dates, and calls reload_report. reload_report assembles
 * the SQL, binds the result to the grid, and then applies any saved column layout through
 * doreloadColDefine. Export, print and column selection all read the grid or dsRpt, so they only
 * have data after a search. The export path and format are saved through xini and restored on
 * load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ConnectionData;
using MultiLanguage;
using BusinessObjectAccess;
using CommLibrary;

namespace SydeLia
{
    public partial class ucAttendRptbyNoSwip : HDLanguageUserControl
    {
        DataSet dsAttForm = null;
        /// <summary>
        /// Result of the last query; it stays null until the first search, and both export branches
        /// return early while it is null.
        /// </summary>
        private DataSet dsRpt = null;
        /// <summary>
        /// Column layout last read from the per-report XML file; it is kept between calls, so a
        /// missing or unreadable file leaves the previous layout in effect.
        /// </summary>
        private DataTable dtSortColumns = null;
        private ATTUtility attuty = new ATTUtility();
        /// <summary>
        /// Holds the export file name and type keys that btnExport_Click writes and the Load
        /// handler reads back.
        /// </summary>
        private XmlINI xini = new XmlINI();
        private Operation op = new Operation();

        /// <summary>
        /// Runs InitializeComponent first because both following calls change controls it creates:
        /// tool strip text display follows the configuration, and then all captions are translated.
        /// </summary>
        public ucAttendRptbyNoSwip()
        {
            InitializeComponent();
            clToolStripText.doChange(this.toolStrip1, clHamsConfig.ShowToopStripText);
            MultiLanguageTrans();
        }

        /// <summary>
        /// Replaces the designer captions with translated strings; the grid headers are set by
        /// index in AddRange order (Column1, Column2, Column4, Column3, Column5 to Column8), so
        /// index 2 gets the department text and index 3 gets the name text.
        /// </summary>
        private void MultiLanguageTrans()
        {
            tsbPrint.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_001");
            tsbPrView.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_002");
            tsbTitle.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_003");
            lblName.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004");
            lblDep.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005");
            lblEmpNo.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006");
            lblMonth.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_007");
            btnSearch.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_008");
            gpbCondition.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_009");
            gpbExport.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_010");
            ckbTxt.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_011");
            ckbExcel.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_012");
            btnExport.Text = CommMsg.GetText("GarnoRia", "ucAttendReport", "", "btnExport"); //"匯出";
            lblPath.Text = CommMsg.GetText("GarnoRia", "ucAttendReport", "", "lblPath");
            tsbSelectCol.Text = CommMsg.GetTextFormsUI("schsetup712");
            // The report title key depends on whether the running product name contains "SAMS";
            // any other product uses the frmMain key.
            if (Application.ProductName.IndexOf("SAMS") >= 0)
                tst_Title.Text = CommMsg.GetText(Application.ProductName, "frmMain19", "", "tsmAttendRptNotSwip");//Report - 未刷卡報表
            else
                tst_Title.Text = CommMsg.GetText("HAMS", "frmMain", "", "tsmAttendRptNotSwip");//Report - 未刷卡報表
            ckbStatus1.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_001");
            ckbStatus2.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_002");
            this.dgvReport.Columns[0].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_007");
            this.dgvReport.Columns[1].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006");
            this.dgvReport.Columns[2].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005");
            this.dgvReport.Columns[3].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004");
            this.dgvReport.Columns[4].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_003") + "(1)";
            this.dgvReport.Columns[5].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_004") + "(1)";
            this.dgvReport.Columns[6].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_003") + "(2)";
            this.dgvReport.Columns[7].HeaderText = CommMsg.GetTextSTRINGS("STR_ucAttendRptbyNoSwip_004") + "(2)";
        }

        /// <summary>
        /// Validates the four free-text filters as one concatenated string; on failure only the
        /// message is shown and no query runs.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // 檢查輸入條件中是否有非法字元。
            // ---------------------------------------
            string sErrText = string.Empty;
            bool result = ClChkSQL.CheckParam(txtName.Text + txtWork1.Text + txtWork2.Text + txtDep.Text, ref sErrText);
            if (result == false)
                MessageBox.Show(sErrText);
            else
            {
                string dtstart = txtStartDate.Text;
                string dtend = txtEndDate.Text;
                // The dates are yyyy/MM/dd text, so an ordinal string compare orders them by date;
                // for example "2009/05/10" and "2009/05/04" are swapped so the start is the
                // earlier one.
                if (string.Compare(dtstart, dtend) > 0)
                {
                    string tmp = dtstart;
                    dtstart = dtend;
                    dtend = tmp;
                }
                // Writes the ordered dates back into the boxes, so the print subtitle later shows
                // the range in order.
                txtStartDate.Text = dtstart;
                txtEndDate.Text = dtend;
                // Rebuilds the grid font from every property of lblPath's font, so the grid uses
                // the same face, size and style as the panel text.
                dgvReport.Font = new Font(lblPath.Font.Name, lblPath.Font.Size, lblPath.Font.Style,
                                         lblPath.Font.Unit, lblPath.Font.GdiCharSet, lblPath.Font.GdiVerticalFont);
                reload_report(txtStartDate.Text, txtEndDate.Text);
                // Column selection is enabled only after a search because reload_report is where
                // the columns get the Tags that tsbSelectCol_Click reads.
                tsbSelectCol.Enabled = true;
            }
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any embedded quote, so O'Neil becomes
        /// 'O''Neil'; null becomes ''.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Uses two sets of filter strings: SqlStr and SqlStr2 name AttendReport columns, and
        /// SqlStr3 and SqlStr4 name the same columns on AttendReportModify, so each half of the
        /// UNION can be filtered separately.
        /// </summary>
        private void reload_report(string sdstart, string sdend)
        {
            string empname = txtName.Text;
            string depname = txtDep.Text;
            string empnoworking1 = txtWork1.Text;
            string empnoworking2 = txtWork2.Text;
            string SqlStr = "";
            string SqlStr2 = "";

            string SqlStr3 = "";
            string SqlStr4 = "";
            DateTimeFunction dfu = new DateTimeFunction();

            // Repeats the date ordering so the method stays correct when called with unordered
            // strings.
            if (string.Compare(sdstart, sdend) > 0)
            {
                string smtmp = sdstart;
                sdstart = sdend;
                sdend = smtmp;
            }

            // Checkbox 1 matches code '05' in the Status_am and Status_am2 columns, and checkbox 2
            // matches it in the Status_all and Status_all2 columns; both checked ORs all four, and
            // neither checked adds no status filter at all.
            if (ckbStatus1.Checked)
            {
                if (ckbStatus2.Checked)
                {
                    SqlStr2 += " AND (AttendReport.Status_all='05' OR AttendReport.Status_am='05' OR AttendReport.Status_all2='05' OR AttendReport.Status_am2='05')";
                    SqlStr4 += " AND (AttendReportModify.Status_all='05' OR AttendReportModify.Status_am='05' OR AttendReportModify.Status_all2='05' OR AttendReportModify.Status_am2='05')";
                }
                else
                {
                    SqlStr2 += " AND (AttendReport.Status_am='05' OR AttendReport.Status_am2='05')";
                    SqlStr4 += " AND (AttendReportModify.Status_am='05' OR AttendReportModify.Status_am2='05')";
                }
            }
            else
            {
                if (ckbStatus2.Checked)
                {
                    SqlStr2 += " AND  (AttendReport.Status_all='05' or AttendReport.Status_all2='05')";
                    SqlStr4 += " AND  (AttendReportModify.Status_all='05' or AttendReportModify.Status_all2='05')";
                }
            }

            // Name and department match as substrings with LIKE '%text%'. The employee number is a
            // BETWEEN range only when both boxes are filled; with one box filled, for example
            // "A01" and "", it becomes LIKE '%A01%'.
            if (empname.Length > 0 || empnoworking1.Length > 0 || empnoworking2.Length > 0 || depname.Length > 0)
            {
                if (empname.Length > 0)
                {
                    SqlStr += " AND AttendReport.Emp_CName like " + QuoteSql("%"+ empname + "%");
                    SqlStr3 += " AND AttendReportModify.Emp_CName like " + QuoteSql("%" + empname + "%");
                }
                if (depname.Length > 0)
                {
                    SqlStr += " AND AttendReport.DepName like "+ QuoteSql("%" + depname + "%");
                    SqlStr3 += " AND AttendReportModify.DepName like " + QuoteSql("%" + depname + "%");
                }
                if (empnoworking1.Length > 0 & empnoworking2.Length > 0)
                {
                    SqlStr += " AND AttendReport.Emp_No BETWEEN " + QuoteSql(empnoworking1) + " AND " + QuoteSql(empnoworking2);
                    SqlStr3 += " AND AttendReportModify.Emp_No BETWEEN " + QuoteSql(empnoworking1) + " AND " + QuoteSql(empnoworking2);
                }
                if (empnoworking1.Length > 0 & empnoworking2.Length == 0)
                {
                    SqlStr += " AND AttendReport.Emp_No like " + QuoteSql("%" + empnoworking1 + "%");
                    SqlStr3 += " AND AttendReportModify.Emp_No like " + QuoteSql("%" + empnoworking1 + "%");
                }
                if (empnoworking1.Length == 0 & empnoworking2.Length > 0)
                {
                    SqlStr += " AND AttendReport.Emp_No like " + QuoteSql("%" + empnoworking2 + "%");
                    SqlStr3 += " AND AttendReportModify.Emp_No like " + QuoteSql("%" + empnoworking2 + "%");
                }
            }

            Operation myop = new Operation();
            // This is the second half of the UNION: rows from AttendReportModify in the range,
            // with both status codes joined to their names in AttendStatus.
            string Sql2 = "union (SELECT AttendReportModify.DepName, AttendReportModify.Emp_No, AttendReportModify.Emp_CName, AttendReportModify.AttendDate, sts_a.statusName as status1, sts_b.statusName as status2,AttendReportModify.Status_amExt2,AttendReportModify.Status_allExt2 FROM AttendReportModify, AttendStatus as sts_a, AttendStatus as sts_b WHERE AttendReportModify.Status_am = sts_a.statusCode AND AttendReportModify.Status_all = sts_b.statusCode AND  AttendDate Between " + QuoteSql(sdstart) + " AND " + QuoteSql(sdend) + SqlStr3 + SqlStr4 + ") ";

            // Takes AttendReport rows in the range but leaves out any date and employee pair found
            // in AttendReportModify, so a modified row replaces its original instead of appearing
            // next to it.
            string Sql3 = "SELECT AttendReport.DepName, AttendReport.Emp_No, AttendReport.Emp_CName, AttendReport.AttendDate, sts_a.statusName as status1, sts_b.statusName as status2,AttendReport.Status_amExt2,AttendReport.Status_allExt2 FROM AttendReport, AttendStatus as sts_a, AttendStatus as sts_b WHERE AttendReport.Status_am = sts_a.statusCode AND AttendReport.Status_all = sts_b.statusCode AND  AttendDate Between " + QuoteSql(sdstart) + " AND " + QuoteSql(sdend) + SqlStr + SqlStr2 +
                          " and attendDate+Emp_No not in (SELECT attenddate+emp_no FROM attendReportModify WHERE  AttendDate Between " + QuoteSql(sdstart) + " AND " + QuoteSql(sdend) + SqlStr + ")";

            Sql3 += Sql2;
            dsRpt = myop.ExecuteQuery(Sql3);
            // Column1 gets an empty Tag and Column2 to Column4 get "Sys", which decides which
            // columns tsbSelectCol_Click offers. The display order is set here before
            // doreloadColDefine, so a saved layout overrides these defaults.
            dgvReport.Columns["Column1"].Tag = "";            dgvReport.Columns["Column1"].DisplayIndex = 3;
            dgvReport.Columns["Column2"].Tag = "Sys";           dgvReport.Columns["Column2"].DisplayIndex = 1;
            dgvReport.Columns["Column3"].Tag = "Sys";           dgvReport.Columns["Column3"].DisplayIndex = 2;
            dgvReport.Columns["Column4"].Tag = "Sys";           dgvReport.Columns["Column4"].DisplayIndex = 0;
            dgvReport.Columns["Column5"].DisplayIndex = 4;
            dgvReport.Columns["Column6"].DisplayIndex = 5;
            dgvReport.Columns["Column7"].DisplayIndex = 6;
            dgvReport.Columns["Column8"].DisplayIndex = 7;
            doreloadColDefine();
            // Turning off column auto-generation keeps the grid to its eight designer columns,
            // which bind through DataPropertyName.
            dgvReport.AutoGenerateColumns = false;
            if (dsRpt != null && dsRpt.Tables.Count > 0)
                dgvReport.DataSource = dsRpt.Tables[0];
        }

        /// <summary>
        /// Keeps the hidden text box in sync with the picker in yyyy/MM/dd form; {0:00} pads month
        /// and day, so 4 May 2009 becomes "2009/05/04".
        /// </summary>
        private void dtStart_ValueChanged(object sender, EventArgs e)
        {
            txtStartDate.Text = string.Format("{0:00}", dtStart.Value.Year) + "/" + string.Format("{0:00}", dtStart.Value.Month) + "/" + string.Format("{0:00}", dtStart.Value.Day);
        }

        private void dtEnd_ValueChanged(object sender, EventArgs e)
        {
            txtEndDate.Text = string.Format("{0:00}", dtEnd.Value.Year) + "/" + string.Format("{0:00}", dtEnd.Value.Month) + "/" + string.Format("{0:00}", dtEnd.Value.Day);
        }

        /// <summary>
        /// Checking one format unchecks the other and resets the path to that format's default.
        /// Unchecking a box does not check the other, so both can end up unchecked.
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

        /// <summary>
        /// The dialog filter follows the text checkbox; any state other than text checked,
        /// including both boxes unchecked, offers .xls.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            saveFile.Title = GetString("STR_SydeLia_001");
            if (ckbTxt.Checked)
            {
                saveFile.Filter = "Text Document(*.txt)|*.txt";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    txtSaveFile.Text = saveFile.FileName;
                }
            }
            else
            {
                saveFile.Filter = "Excel File(*.xls)|*.xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    txtSaveFile.Text = saveFile.FileName;
                }
            }
        }

        /// <summary>
        /// Exports what the grid shows rather than dsRpt directly: doExhangeDGV builds a table from
        /// dgvReport, and a null table stops the export.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string err = "";
            DataTable dataTable = CommLibrary.clReportExportData.doExhangeDGV(this.dgvReport);
            if (dataTable == null)
                return;

            DataSet dswrt = new DataSet();
            dswrt.Tables.Add(dataTable);

            // The text branch runs only when ckbTxt is checked; every other state goes to the
            // Excel branch.
            if (ckbTxt.Checked)
            {
                if (dsRpt == null) return;
                // An empty path falls back to a translated default file name. Otherwise the typed
                // path is used, and it is copied into the dialog's FileName, which the save calls
                // read.
                if (txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004");
                }
                else
                    saveFile.FileName = txtSaveFile.Text;
                // Writes comma-separated text; the extra arguments go to SaveDataToTextEx as
                // given. On success the path and type "TXT" are stored for the next Load.
                if (attuty.SaveDataToTextEx(dswrt, saveFile.FileName, ",", "", true, ref err) == false)
                    MessageBox.Show(err);
                else
                {
                    xini.SaveKey("SydeLia_ucAttendReport_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendReport_FileType", "TXT");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_DORLEVIAPatrol_017"));
                }
            }
            else
            {
                if (dsRpt == null) return;
                if (txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004");
                }
                else
                    saveFile.FileName = txtSaveFile.Text;
                // On success the path and type "XLS" are stored, so the Load handler selects Excel
                // next time.
                if (ConnectionData.AccessDB.SaveDataToExcel(dswrt, saveFile.FileName, ref err) == false)
                    MessageBox.Show(err);
                else
                {
                    xini.SaveKey("SydeLia_ucAttendReport_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendReport_FileType", "XLS");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_DORLEVIAPatrol_016"));
                }
            }
        }

        /// <summary>
        /// AutoResizeColumns runs before the widths are read, so each of Column1 to Column6 is
        /// printed 10 units wider than its fitted width.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (dgvReport.DataSource == null) return;
            DGVPrinter printer = new DGVPrinter();
            dgvReport.AutoResizeColumns();
            printer.Title = tst_Title.Text;
            printer.SubTitle = txtStartDate.Text + "-" + txtEndDate.Text;

            printer.ColumnWidths.Add("Column1", dgvReport.Columns["Column1"].Width + 10);
            printer.ColumnWidths.Add("Column2", dgvReport.Columns["Column2"].Width + 10);
            printer.ColumnWidths.Add("Column3", dgvReport.Columns["Column3"].Width + 10);
            printer.ColumnWidths.Add("Column4", dgvReport.Columns["Column4"].Width + 10);
            printer.ColumnWidths.Add("Column5", dgvReport.Columns["Column5"].Width + 10);
            printer.ColumnWidths.Add("Column6", dgvReport.Columns["Column6"].Width + 10);
            printer.PrintPreviewDataGridView(dgvReport);
        }

        /// <summary>
        /// Setting dtStart.Value and dtEnd.Value can raise ValueChanged, which rewrites the date
        /// boxes in yyyy/MM/dd form.
        /// </summary>
        private void ucAttendRptbyNoSwip_Load(object sender, EventArgs e)
        {
            txtStartDate.Text = attuty.getToday();
            txtEndDate.Text = attuty.getToday();
            dtStart.Value = DateTime.Today;
            dtEnd.Value = DateTime.Today;

            string ft = "";
            // Any stored value other than "TXT" selects Excel. The saved path is loaded only after
            // the checkboxes are set, because their CheckedChanged handlers overwrite txtSaveFile
            // with a default path.
            ft = xini.GetKey("SydeLia_ucAttendReport_FileType", "TXT");
            if (ft == "TXT")
            {
                ckbTxt.Checked = true; ckbExcel.Checked = false;
            }
            else
            {
                ckbTxt.Checked = false; ckbExcel.Checked = true;
            }
            txtSaveFile.Text = xini.GetKey("SydeLia_ucAttendReport_FileName", "C:\\EXPORT.TXT");
            doreloadColDefine();
        }

        private void gpbCondition_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lists only the columns tagged "Sys", numbered from 1, with their current order,
        /// visibility, bound field and name. It writes them to the per-report XML file that
        /// frmReportColumnSelect opens by report name, then reapplies whatever layout that form
        /// saved.
        /// </summary>
        private void tsbSelectCol_Click(object sender, EventArgs e)
        {
            DataTable dtColSort = clReportColSort.doCreate();
            int k = 1;
            // 欄位控制
            for (int i = 0; i < dgvReport.Columns.Count; i++)
            {
                try
                {
                    // A column whose Tag is null throws here, and the empty catch skips it, so
                    // Column5 to Column8 are never listed.
                    if (dgvReport.Columns[i].Tag.ToString() == "Sys")
                    {
                        DataRow dr = dtColSort.Rows.Add();
                        dr["itemno"] = k.ToString();
                        dr["itemname"] = dgvReport.Columns[i].HeaderText;
                        dr["sortno"] = dgvReport.Columns[i].DisplayIndex.ToString();
                        dr["itemcheck"] = dgvReport.Columns[i].Visible ? "1" : "0";
                        dr["itemfield"] = dgvReport.Columns[i].DataPropertyName;
                        dr["itemdefault"] = "0";
                        dr["colname"] = dgvReport.Columns[i].Name;
                        k++;
                    }
                }
                catch { }
            }
            //增加報表欄位資料
            dtColSort.WriteXml(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml");
            frmReportColumnSelect frmCol = new frmReportColumnSelect();
            frmCol.sReportName = this.Name;

            frmCol.ShowDialog();
            doreloadColDefine();
        }

        /// <summary>
        /// Reads the layout from the per-report XML file when it exists. Each row must name a grid
        /// column in colname; sortno becomes its DisplayIndex, and itemcheck "1" makes it visible
        /// while any other value hides it.
        /// </summary>
        private void doreloadColDefine()
        {
            string sFileName = clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml";
            if (File.Exists(sFileName))
            {
                try
                {
                    dtSortColumns = cXmlDataTable.getAttSelectFieldData(sFileName, "");
                }
                catch
                {
                }
            }
            if (dtSortColumns != null)
                foreach (DataRow dr in dtSortColumns.Rows)
                {
                    dgvReport.Columns[dr["colname"].ToString()].DisplayIndex = Convert.ToInt16(dr["sortno"].ToString());
                    dgvReport.Columns[dr["colname"].ToString()].Visible = dr["itemcheck"].ToString() == "1";
                }
        }
    }
}
