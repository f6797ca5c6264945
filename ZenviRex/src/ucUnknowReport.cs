/*******************************************************************************
newTitle:  不可辨識報表 Unknow Report Data View
*******************************************************************************/
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using CommLibrary;
using BusinessObjectAccess;
using ConnectionData;
using MultiLanguage;
using System.Data.OleDb;
using System.Diagnostics;

namespace ZenviRex
{
    public partial class ucUnknowReport : HDLanguageUserControl
    {
        /// <summary>
        /// Null until a search succeeds; btnSearch_Click fills it, the export guards check it, and
        /// tsbReCheck_Click and tsbSave_Click read and change the rows of its first table.
        /// </summary>
        private DataSet dsAttForm = null;
        private DataSet dsRpt = null;
        private ATTUtility attuty = new ATTUtility();
        private XmlINI xini = new XmlINI();
        private Operation op = new Operation();
        /// <summary>
        /// Set by the constructor and copied into tst_Title on Load, replacing the title that
        /// MultiLanguageTrans chose.
        /// </summary>
        private string strReportTitle;
        /// <summary>
        /// Saved column order and visibility from the per-report XML file. If a later read fails,
        /// the value from the previous read stays.
        /// </summary>
        private DataTable dtSortColumns;
        private ToolStripTextBox tst_Title;
        private ProgressBar progressBar1;
        private ToolStripLabel tsbTitle;
        private ToolStripButton tsbPrView;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbPrint;
        public SaveFileDialog saveFile;
        private ToolStripButton tsbReCheck;
        private Panel pnlCondition;
        private GroupBox gpbExport;
        private Button button1;
        private Button btnExport;
        private Label lblPath;
        private TextBox txtSaveFile;
        private CheckBox ckbTxt;
        private CheckBox ckbExcel;
        private GroupBox gpbCondition;
        private Label label2;
        private DateTimePicker dtEnd;
        private DateTimePicker dtStart;
        private Button btnSearch;
        private TextBox txtEndDate;
        private TextBox txtStartDate;
        private Label lblMonth;
        private Panel pnl_Data;
        private ToolStripButton tsbSave;
        private DGVShowSN dgvReport;
        private ToolStripButton tsbSelectCol;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the toolstrip and labels exist before their texts
        /// change. The title is only stored here and shown later by ucUnknowReport_Load.
        /// </summary>
        public ucUnknowReport(string strrpt)
        {
            this.InitializeComponent();
            clToolStripText.doChange(toolStrip1, clHamsConfig.ShowToopStripText );
            this.MultiLanguageTrans();
            this.strReportTitle = strrpt;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal or a
        /// DataTable.Select filter, e.g. O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void MultiLanguageTrans()
        {
            this.tsbPrint.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_001");
            this.tsbPrView.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_002");
            this.tsbTitle.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_003");

            this.lblMonth.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_007");
            this.btnSearch.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_008");
            this.gpbCondition.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_009");
            this.gpbExport.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_010");
            this.ckbTxt.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_011");
            this.ckbExcel.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_012");
            this.btnExport.Text = CommMsg.GetText("SydeLiaV4", "ucAttendReport", "", "btnExport");
            this.lblPath.Text = CommMsg.GetText("SydeLiaV4", "ucAttendReport", "", "lblPath");
            // Products whose name contains "SAMS" read the title from their own resource section;
            // all others use the HAMS section.
            if (Application.ProductName.IndexOf("SAMS") >= 0)
            {
                tst_Title.Text = CommMsg.GetText(Application.ProductName, "frmMain19", "", "tsmUnknowReport");
            }
            else
            {
                tst_Title.Text = CommMsg.GetText("HAMS", "frmMain", "", "tsmUnknowReport");
            }
            this.tsbReCheck.Text = CommMsg.GetTextSTRINGS("STR_ucUnknowReport_001");
            this.tsbSave.Text = CommMsg.GetTextSTRINGS("STR_ucUnknowReport_002");
            this.tsbSelectCol.Text = CommMsg.GetTextFormsUI("schsetup712");
        }

        /// <summary>
        /// Mirrors the picker into the hidden txtStartDate as yyyy/MM/dd. The {0:00} format pads
        /// month and day, so 5 March 2024 becomes "2024/03/05". The query, print subtitle, database
        /// year and save path all read this text, not the picker.
        /// </summary>
        private void dtStart_ValueChanged(object sender, EventArgs e)
        {
            this.txtStartDate.Text = String.Format("{0:00}", this.dtStart.Value.Year) + "/" +
                String.Format("{0:00}", this.dtStart.Value.Month) + "/" + String.Format("{0:00}", this.dtStart.Value.Day);
        }

        /// <summary>
        /// Same as dtStart_ValueChanged, for the hidden end-date text.
        /// </summary>
        private void dtEnd_ValueChanged(object sender, EventArgs e)
        {
            this.txtEndDate.Text = String.Format("{0:00}", this.dtEnd.Value.Year) + "/" +
                String.Format("{0:00}", this.dtEnd.Value.Month) + "/" + String.Format("{0:00}", this.dtEnd.Value.Day);
        }

        /// <summary>
        /// The file filter follows the format checkbox. If the dialog is cancelled, the current
        /// path in txtSaveFile stays unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            saveFile.Title = GetString("STR_SydeLia_001");
            saveFile.FileName = "";
            if (this.ckbTxt.Checked)
            {
                saveFile.Filter = "Text Document(*.txt)|*.txt";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    this.txtSaveFile.Text = saveFile.FileName;
                }
            }
            else
            {
                saveFile.Filter = "Excel File(*.xls)|*.xls";
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    this.txtSaveFile.Text = saveFile.FileName;
                }
            }
        }

        /// <summary>
        /// Exports what the grid shows, as converted by clReportExportData.doExhangeDGV, rather
        /// than dsRpt itself. dsRpt is only checked for null, so nothing is written before a search
        /// has run.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            string aFileName = this.txtStartDate.Text;

            DataTable reportTable = clReportExportData.doExhangeDGV(dgvReport);
            if (reportTable == null) return;
            DataSet  dsReport =new DataSet();
            dsReport.Tables.Add(reportTable);

            // If both checkboxes are unchecked, the else branch runs and the export is written as
            // Excel.
            if (this.ckbTxt.Checked)
            {
                if (dsRpt == null) return;
                // An empty path falls back to a file name taken from the string resources.
                if (this.txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004");
                }
                else
                    saveFile.FileName = this.txtSaveFile.Text;

                if (!attuty.SaveDataToTextEx(dsReport, saveFile.FileName, ",", "", true, ref strMsg))
                    MessageBox.Show(strMsg);
                else
                {
                    // The path and type are saved only on success, under the same keys that
                    // ucUnknowReport_Load reads back.
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileType", "TXT");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_WCLPatrol_017"));
                }
            }
            else
            {
                if (this.dsRpt == null) return;
                if (this.txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004");
                }
                else
                    saveFile.FileName = this.txtSaveFile.Text;

                if (!AccessDB.SaveDataToExcel(dsReport, saveFile.FileName, ref strMsg))
                    MessageBox.Show(strMsg);
                else
                {
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendRptDuty_FileType", "XLS");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_WCLPatrol_016"));
                }
            }
        }

        /// <summary>
        /// Reads the widths of six bound columns by name. Those columns exist only after
        /// btnSearch_Click has built them, and tsbPrint stays disabled until then. The subtitle
        /// joins the two hidden date texts, e.g. "2024/03/01-2024/03/05".
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            DGVPrinter printer = new DGVPrinter();
            printer.Title = tst_Title.Text;
            printer.SubTitle = txtStartDate.Text + "-" + txtEndDate.Text;
            printer.ColumnWidths.Add("eventDate", dgvReport.Columns["eventDate"].Width);
            printer.ColumnWidths.Add("eventTime", dgvReport.Columns["eventTime"].Width);
            printer.ColumnWidths.Add("personName", dgvReport.Columns["personName"].Width);
            printer.ColumnWidths.Add("deptName", (float)dgvReport.Columns["deptName"].Width);
            printer.ColumnWidths.Add("deviceName", (float)dgvReport.Columns["deviceName"].Width);
            printer.ColumnWidths.Add("eventCard", (float)dgvReport.Columns["eventCard"].Width);

            printer.PrintPreviewDataGridView(dgvReport);
        }

        /// <summary>
        /// Assigning today to the pickers raises ValueChanged when the value changes, and that
        /// rewrites the date texts in the padded yyyy/MM/dd form.
        /// </summary>
        private void ucUnknowReport_Load(object sender, EventArgs e)
        {
            this.txtStartDate.Text = attuty.getToday();
            this.txtEndDate.Text = attuty.getToday();
            this.dtStart.Value = DateTime.Today;
            this.dtEnd.Value = DateTime.Today;

            string strSaveType = "";
            strSaveType = xini.GetKey("SydeLia_ucAttendRptDuty_FileType", "TXT");
            // Any stored type other than "TXT" selects Excel.
            if (strSaveType == "TXT")
            {
                this.ckbTxt.Checked = true;
                this.ckbExcel.Checked = false;
            }
            else
            {
                this.ckbTxt.Checked = false;
                this.ckbExcel.Checked = true;
            }
            // This runs after the checkboxes are set, because their CheckedChanged handlers reset
            // txtSaveFile to a default path. Restoring the saved path last keeps it from being
            // overwritten.
            this.tst_Title.Text = this.strReportTitle;
            this.txtSaveFile.Text = xini.GetKey("SydeLia_ucAttendRptDuty_FileName", "C:\\EXPORT.TXT");
        }

        /// <summary>
        /// The buttons are disabled while the query runs. Only a successful run enables them again,
        /// and it also enables tsbSelectCol.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = 1000;

            this.btnSearch.Enabled = false;
            tsbPrint.Enabled = false;
            tsbReCheck.Enabled = false;
            tsbSave.Enabled = false;

            // Each year's events live in their own HAMS_yyyy.mdb file, so a range crossing years
            // is rejected without a message. For example, 2023/12/30 to 2024/01/02 compares "2023"
            // with "2024" and returns. Only the search button is re-enabled.
            if (this.txtStartDate.Text.Substring(0, 4).CompareTo(this.txtEndDate.Text.Substring(0, 4)) != 0)
            {

                this.btnSearch.Enabled = true;
                return;
            }

            string strDate = this.txtStartDate.Text;
            // The start year picks the file, e.g. "2024/03/05" opens HamsPath + "HAMS_2024.mdb".
            string dbFile = clHAMSConnection.HamsPath + "HAMS_" + strDate.Substring(0, 4) + ".mdb";
            Operation op = new Operation();
            try
            {
                // The query keeps type-'1' events whose personid is empty or null and whose card
                // field is non-empty. These are card reads that no person was matched to.
                op.ConnStr = string.Format(clHAMSConnection.HAMSFileString, dbFile);
                //搜尋實際資料
                string strsql = @"SELECT  eventDate,rowAutoID, eventTime, eventCard, eventCode,personID,personName,deptID, deptCode, deptName,deviceName,logpic " +
                @"FROM pubevent WHERE EventType='1' and  (personid='' OR personid is null) AND eventDate BETWEEN '" + EscapeSql(txtStartDate.Text) + "' ";
                strsql = strsql + "AND '" + EscapeSql(this.txtEndDate.Text) + "' AND LEN(eventcard) > 0";
                this.dsRpt = op.ExecuteQuery(strsql);
            }
            catch (Exception ex)
            {
                // If the query throws, dsRpt keeps its previous value and the grid is left as it
                // was.
                this.btnSearch.Enabled = true;
                return;
            }

            // Columns are rebuilt on every search. Only deptName and personName pass "Sys", and
            // those are the columns tsbSelectCol_Click later offers for arranging.
            dgvReport.Columns.Clear();
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("deptName", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "deptName", "Sys", true, true, 1, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("personName", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004"), "personName", "Sys", true, true, 2, 0));

            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("eventCard", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_013"), "eventCard", "", true, true, 10, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("eventDate", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_007"), "eventDate", "", true, true, 11, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rowAutoID", "rowAutoID", "rowAutoID", "", true, false, 12, 0));

            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("eventTime", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_019"), "eventTime", "", true, true, 12, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("eventCode", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "eventCode", "", true, false, 13, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("personID", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006"), "personID", "", true, false, 14, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("deptID", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "deptID", "", true, false, 15, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("deptCode", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "deptCode", "", true, false, 15, 0));

            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("deviceName", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "deviceName", "", true, false, 15, 0));
            this.dgvReport.Columns.Add(clDatagridviewColumn.doCreate("logpic", "logpic", "logpic", "", true, false, 12, 0));

            // The image button column is not bound to data and is inserted at position 0. Its
            // per-row text is adjusted in dgvReport_CellFormatting and its clicks are handled in
            // dgvReport_CellContentClick.
            DataGridViewButtonColumn btnCol = new DataGridViewButtonColumn();
            btnCol.Name = "btnShow";
            btnCol.HeaderText = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_077");
            btnCol.Text = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_077");
            btnCol.UseColumnTextForButtonValue = true;
            btnCol.DataPropertyName = "";
            btnCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvReport.Columns.Insert(0, btnCol);

            // The saved order and visibility are applied to the newly created columns before
            // binding.
            doreloadColDefine();

            // With auto-generation off, only the columns defined above appear, even though the
            // query returns the same fields.
            this.dgvReport.AutoGenerateColumns = false;
            this.dgvReport.DataSource = this.dsRpt.Tables[0];

            this.btnSearch.Enabled = true;
            tsbPrint.Enabled = true;
            tsbSave.Enabled = true;
            tsbReCheck.Enabled = true;
            tsbSelectCol.Enabled = true;
        }

        /// <summary>
        /// Together with ckbExcel_CheckedChanged this keeps at most one format checked. Checking
        /// either box resets the path to its default, and unchecking one does not check the other.
        /// </summary>
        private void ckbTxt_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbTxt.Checked)
            {
                this.txtSaveFile.Text = "C:\\EXPORT.TXT";
                this.ckbExcel.Checked = false;
            }
        }

        private void ckbExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbExcel.Checked)
            {
                this.txtSaveFile.Text = "C:\\EXPORT.XLS";
                this.ckbTxt.Checked = false;
            }
        }

        /// <summary>
        /// Loads the card, employee and department records where all three IsDelete flags are '1'.
        /// For each unmatched event it copies the first match for its card into the event row. The
        /// changes stay in memory until tsbSave_Click writes them.
        /// </summary>
        private void tsbReCheck_Click(object sender, EventArgs e)
        {
            string sql = @"SELECT Dept.parentCode,Dept.code, Dept.deptID, Dept.name, Emp.Emp_Id, Emp.Emp_CName, Card_Emp.Card_Id, Card.Card_Type " +
                 " FROM (Dept INNER JOIN (Emp INNER JOIN Card_Emp ON Emp.Emp_Id = Card_Emp.Emp_Id) ON Dept.code = Emp.Dep_Id) INNER JOIN Card ON Card_Emp.Card_Id = Card.Card_Id" +
                 " WHERE (((Card_Emp.IsDelete)='1') AND ((Emp.IsDelete)='1') AND ((Card.IsDelete)='1'))";
            DataSet ds = AccessDB.Query(sql);
            foreach (DataRow dr in dsRpt.Tables[0].Rows)
            {
                String cardNo = dr["eventCard"].ToString();
                if (cardNo.Length > 0)
                {
                    // The filter uses Card_Id, while the lookups below use emp_id and emp_CName.
                    // DataRow column names match without regard to case when the name is unique,
                    // so these resolve to Emp_Id and Emp_CName.
                    DataRow[] rows = ds.Tables[0].Select("Card_Id='" + EscapeSql(cardNo) + "'");
                    if (rows.Length > 0)
                    {
                        dr["personID"] = rows[0]["emp_id"].ToString();
                        dr["personName"] = rows[0]["emp_CName"].ToString();
                        // The department's code goes into deptID, and its parentCode goes into
                        // deptCode.
                        dr["deptID"] = rows[0]["code"].ToString();
                        dr["deptName"] = rows[0]["name"].ToString();
                        dr["deptCode"] = rows[0]["parentCode"].ToString();
                    }
                }

            }
            // Rebinding to the table's view refreshes the grid with the filled-in names.
            this.dgvReport.DataSource = dsRpt.Tables[0].DefaultView;

            string strsmg = CommMsg.GetTextSTRINGS("007");
            MessageBox.Show(strsmg);
        }

        /// <summary>
        /// The search returns only rows with an empty personID, so a non-empty personID here comes
        /// from tsbReCheck_Click. Only those rows produce an UPDATE, keyed by the numeric
        /// rowAutoID, and each one also sets Card_Type to '1'.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            ArrayList arrSql = new ArrayList();
          
            foreach (DataRow dr in dsRpt.Tables[0].Rows)
            {
                string rowAutoId = dr["rowAutoID"].ToString();
                string personID = dr["personID"].ToString();
                if (personID.Length > 0)
                {
                    string deptID = dr["deptID"].ToString();
                    string deptCode = dr["deptCode"].ToString();
                    string deptName = dr["deptName"].ToString();
                    string personName = dr["personName"].ToString();
                    string sql = "UPDATE pubevent SET personName='" + EscapeSql(personName) + "',personID='" + EscapeSql(personID) + "',deptID='" + EscapeSql(deptID) + "',deptCode='" + EscapeSql(deptCode) + "',deptName='" + EscapeSql(deptName)
                       + "',Card_Type='1' WHERE rowAutoID=" + rowAutoId;

                    arrSql.Add(sql);
                }
            }
            // The statements go to the same yearly file that the search used, chosen from the
            // start-date text. Nothing is sent when no row was matched, and no message is shown on
            // success.
            if (arrSql.Count > 0)
            {
                Operation op = new Operation();
                string dbFile = clHAMSConnection.HamsPath + "HAMS_" + txtStartDate.Text.Substring(0, 4) + ".mdb";

                op.ConnStr = string.Format(clHAMSConnection.HAMSFileString, dbFile);
                try
                {
                    op.ExecuteNoQuery(arrSql, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the current state of the "Sys" columns to the per-report XML file, then opens the
        /// selection dialog under the same report name, then reloads the file into the grid. Each
        /// click overwrites the file with what the grid shows at that moment.
        /// </summary>
        private void tsbSelectCol_Click(object sender, EventArgs e)
        {


            DataTable sortColumns = clReportColSort.doCreate();
            int iSort = 1;
            foreach (DataGridViewColumn col in dgvReport.Columns)
            {
                try
                {
                    // Columns with no Tag, such as the button column, make ToString throw. The
                    // empty catch skips them, so only tagged "Sys" columns are listed.
                    if (col.Tag.ToString() == "Sys")
                    {
                        DataRow dr = sortColumns.Rows.Add();
                        dr["itemno"] = iSort.ToString();
                        dr["itemname"] = col.HeaderText;
                        dr["sortno"] = col.DisplayIndex.ToString();
                        dr["itemcheck"] = col.Visible ? "1" : "0";
                        dr["itemfield"] = col.DataPropertyName;
                        dr["itemdefault"] = "0";
                        dr["colname"] = col.Name;
                        iSort++;
                    }
                }
                catch
                {
                }
            }
            // The file name comes from the control name, so with Name "ucUnknowReport" it is
            // HamsPath + "RptCol_ucUnknowReportColumns.xml".
            sortColumns.WriteXml(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml");

            frmReportColumnSelect frm = new frmReportColumnSelect();
            frm.sReportName = this.Name;
            frm.ShowDialog();

            doreloadColDefine();

        }
        /// <summary>
        /// Called after every search and after the column dialog closes. Each saved row sets that
        /// column's DisplayIndex from sortno and makes the column visible only when itemcheck is
        /// "1".
        /// </summary>
        private void doreloadColDefine()
        {
            if (System.IO.File.Exists(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml"))
            {
                try
                {
                    this.dtSortColumns = cXmlDataTable.getAttSelectFieldData(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml", "");
                }
                catch
                {
                }
            }

            if (dtSortColumns != null)
            {
                foreach (DataRow dr in dtSortColumns.Rows)
                {
                    this.dgvReport.Columns[dr["colname"].ToString()].DisplayIndex = Convert.ToInt16(dr["sortno"].ToString());
                    this.dgvReport.Columns[dr["colname"].ToString()].Visible = dr["itemcheck"].ToString() == "1";
                }
            }
        }

        /// <summary>
        /// Clicks on the header row have index -1 and are ignored.
        /// </summary>
        private void dgvReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0) return;


            if (dgvReport.Columns[e.ColumnIndex].Name == "btnShow")
            {
                DataGridViewRow row = dgvReport.Rows[e.RowIndex];
                string fileName = row.Cells["logpic"].Value?.ToString();
                string LogDate = row.Cells["eventDate"].Value?.ToString();
                // Removes date separators to name the image folder, e.g. "2024/03/05" becomes
                // "20240305" under RecImage\HAC990 in the current directory.
                LogDate = LogDate.Replace("-", "").Replace("/", "");
                if (!string.IsNullOrEmpty(fileName))
                {
                    string directory = System.IO.Directory.GetCurrentDirectory() + "\\RecImage\\HAC990\\" + LogDate;

                    // 組合完整檔案路徑
                    string fullPath = directory + "\\" + fileName;

                    // Hands the image path to Process.Start to open the file, and only when logpic
                    // is non-empty.
                    Process.Start(fullPath);
                }
            }
        }

      

        /// <summary>
        /// Blanks the button label on rows without a logpic value, so only rows that have an image
        /// show the button text.
        /// </summary>
        private void dgvReport_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvReport.Columns[e.ColumnIndex].Name == "btnShow")
            {
                DataGridViewRow row = dgvReport.Rows[e.RowIndex];
                object value = row.Cells["logpic"].Value;

                // 判斷 null 或空白
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                }
                else
                {
                    e.Value = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_077");
                }
            }
        }
    }
}
