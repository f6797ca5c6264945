/*
 * Builds a per-employee late-arrival report for a date range and shows it in a grid. A search
 * first checks the filter text, then rebuilds the grid columns: fixed employee columns, one column
 * per day (up to 40), and two total columns. It loads the matching employees with placeholder '0'
 * values into dsRpt. reload_report then reads AttendReport and AttendReportModify for the range,
 * prefers a modified row for the same employee and date, and writes per-day late minutes and
 * running totals into dsRpt before binding it to the grid. The print, column-selection and export
 * handlers all work from the grid that this search produced, and the export path and format are
 * saved through XmlINI and restored on Load.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using System.IO;
using CommLibrary;
using ConnectionData;
using System.Drawing;

namespace SydeLia
{
    public partial class ucAttendRptbyLate : MultiLanguage.HDLanguageUserControl
    {
        /// <summary>
        /// InitializeComponent has to run first, because the tool strip setup and
        /// MultiLanguageTrans both use the controls it creates.
        /// </summary>
        public ucAttendRptbyLate()
        {
            InitializeComponent();
            // Shows or hides the text on the tool strip buttons, depending on the
            // ShowToopStripText setting.
            clToolStripText.doChange(toolStrip1, clHamsConfig.ShowToopStripText);
            MultiLanguageTrans();
        }

        #region 多語系
        /// <summary>
        /// Fills the control captions from localized string keys. Most of these keys belong to the
        /// ucAttendRptInOut set, and the grid headers built in btnSearch_Click reuse the same keys.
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
            // These two captions use the four-part GetText lookup under
            // "SydeLiaV4"/"ucAttendReport" instead of a STRINGS key.
            btnExport.Text = CommMsg.GetText ("SydeLiaV4", "ucAttendReport", "", "btnExport");
            lblPath.Text = CommMsg.GetText("SydeLiaV4", "ucAttendReport", "", "lblPath"); ;
            tsbSelectCol.Text = CommMsg.GetTextFormsUI("schsetup712");

            // The report title entry depends on the running product: a product name containing
            // "SAMS" reads from its own frmMain19 section, and any other product reads the HAMS
            // frmMain entry.
            if (Application.ProductName.IndexOf("SAMS") >= 0)
                tst_Title.Text = CommMsg.GetText(Application.ProductName, "frmMain19", "", "tsmAttendRptLate");
            else
                tst_Title.Text = CommMsg.GetText("HAMS", "frmMain", "", "tsmAttendRptLate");
        }
        #endregion

        #region 變數名稱
        /// <summary>
        /// Holds the AttendReport rows from the last reload_report call. btnExport_Click treats
        /// null as "no search has run yet" and exports nothing.
        /// </summary>
        private DataSet dsAttForm = null;
        /// <summary>
        /// Holds one row per employee and is the grid's data source. Its Day columns, LateMins and
        /// LateTimes start as the text '0' from the SQL, and reload_report overwrites them.
        /// </summary>
        private DataSet dsRpt = null;
        /// <summary>
        /// Supplies today's date on Load and does the text export.
        /// </summary>
        private ATTUtility attuty = new ATTUtility();
        /// <summary>
        /// Stores and reloads the last export file name and type between sessions.
        /// </summary>
        private XmlINI xini = new XmlINI();
        private Operation op = new Operation();
        #endregion

        #region 查詢
        private void tsbPrView_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 遲到搜尋
        /// <summary>
        /// Runs in a fixed order: check inputs, rebuild columns, create one column per day, load
        /// employees, then call reload_report to fill in the values. The columns must exist before
        /// reload_report, because doreloadColDefine looks them up by name.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            //檢查搜尋欄位內容值正確性
            string strErrMsg = string.Empty;
            // The four filter boxes are checked together as one string. On failure the message is
            // shown and the grid is left unchanged.
            bool blResult = ClChkSQL.CheckParam(txtName.Text + txtWork1.Text + txtWork2.Text + txtDep.Text,
                                                     ref strErrMsg);
            if (!blResult)
            {
                MessageBox.Show(strErrMsg);
                return;
            }

            // Clearing the columns removes the day columns of the previous range, so a shorter new
            // range does not leave extra DayN columns behind.
            dgvReport.Columns.Clear();
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptDepName", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_005"), "DepName", "Sys", true, true, 1, 0));
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptEmp_No", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_006"), "Emp_No", "Sys", true, true, 2, 0));
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptEmp_cName", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_004"), "Emp_cName", "Sys", true, true, 3, 0));
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptEmp_Id", "員工Id", "Emp_Id", "", true, false, 4, 0));


            //***********************************************
            // create 日期序列
            //***********************************************
            int iCounter = 0;
            DateTimeFunction uty = new DateTimeFunction();
            // The code indexes this list with calcWeekday minus 1, so it relies on a 1-based
            // weekday and on the string holding at least seven comma-separated names.
            string[] strDayName = this.GetString("STR_SydeLia_002").Split(',');
            string strSQLPart = "";
            string sStartDate = txtStartDate.Text;
            string sEndDate = txtEndDate.Text;
            // An ordinal string comparison orders the dates correctly only because the text is
            // zero-padded yyyy/MM/dd, for example "2009/05/04" < "2009/05/10". If the user picked
            // the end date first, the two are swapped here.
            if (string.Compare(sStartDate, sEndDate) > 0)
            {
                string sTemp = sStartDate;
                sStartDate = sEndDate;
                sEndDate = sTemp;
            }
            // Each pass adds grid column DayN and a matching "'0' as [DayN]" SQL column. The
            // header is the day of month from Substring(8,2) plus a weekday name, so "2009/05/04"
            // gives "04" followed by its name.
            string sDay = sStartDate;
            do
            {
                int iWeekdayPK = uty.calcWeekday(sDay);
                AddDgvReportDate(iCounter.ToString(), sDay, sDay.Substring(8, 2) + strDayName[iWeekdayPK - 1]);
                strSQLPart += "'0' as [Day" + iCounter.ToString() + "],";

                // The do-while stops when sDay reaches the day after the end date. Because the
                // check comes after the body, a one-day range still gets a Day0 column.
                sDay = uty.getNextDate(sDay, 1);
                // After Day0 through Day39 the loop breaks, so a longer range is cut to 40
                // columns. reload_report then skips dates beyond that through Columns.Contains.
                iCounter++;
                //最多顯示40天日期
                if (iCounter > 39)
                    break;
            } while (sDay.CompareTo(uty.getNextDate(sEndDate, 1)) != 0);

            // The total columns are added after the day columns, so they appear to the right of
            // the dates.
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptLateMins", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_020"), "LateMins", "", true, true, 100, 0));
            dgvReport.Columns.Add(clDatagridviewColumn.doCreate("rptLateTimes", CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_021"), "LateTimes", "", true, true, 101, 0));

            //加入條件
            //***********************************************
            string wkName = txtName.Text.Replace("'", "''");
            // Single quotes are doubled so that the filter text stays inside the SQL string
            // literals built below.
            string wkDep = txtDep.Text.Replace("'", "''");
            string wkWork1 = txtWork1.Text.Replace("'", "''");
            string wkWork2 = txtWork2.Text.Replace("'", "''");
            DateTimeFunction dtFunC = new DateTimeFunction();
            string strWHERE = "";
            // If both employee-number boxes are filled, the filter is a BETWEEN range. If only one
            // is filled, it becomes a contains LIKE on that value. These conditions use emp/dept
            // column names; reload_report rebuilds the same filters against AttendReport.
            if ((wkName.Length > 0) || (wkDep.Length > 0) || (wkWork1.Length > 0) || (wkWork2.Length > 0))
            {
                if (wkName.Length > 0)
                    strWHERE += " AND Emp_CName like '%" + wkName + "%'";
                if (wkDep.Length > 0)
                    strWHERE += " AND dept.name like '%" + wkDep + "%'";
                if ((wkWork1.Length > 0) & (wkWork2.Length > 0))
                    strWHERE += " AND Emp_No BETWEEN '" + wkWork1 + "' AND '" + wkWork2 + "'";
                if ((wkWork1.Length > 0) & (wkWork2.Length == 0))
                    strWHERE += " AND Emp_No like '%" + wkWork1 + "%'";
                if ((wkWork1.Length == 0) & (wkWork2.Length > 0))
                    strWHERE += " AND Emp_No like '%" + wkWork2 + "%'";
            }

            // The constant columns fix dsRpt's schema: a three-day range yields Day0, Day1, Day2,
            // LateMins and LateTimes, all starting as the string '0'.
            dsRpt = op.ExecuteQuery("SELECT emp_no, emp_cname, emp_id,dept.name as [depname], " + strSQLPart + "'0' as [LateMins], '0' as [LateTimes] FROM emp,dept WHERE emp.dep_id=dept.code AND emp.isDelete='1' " + strWHERE);

            // The grid takes a new font built from lblPath's current font.
            dgvReport.Font = new Font(lblPath.Font.Name, lblPath.Font.Size, lblPath.Font.Style, lblPath.Font.Unit, lblPath.Font.GdiCharSet, lblPath.Font.GdiVerticalFont);

            // The raw text dates are passed on, and reload_report swaps them again if they are
            // reversed.
            reload_report(txtStartDate.Text, txtEndDate.Text);
        }

        //增加 LateReport 日期欄
        private void AddDgvReportDate(string sDay, string sLongDate, string sDayName)
        {
            // DataPropertyName matches the SQL alias DayN, so binding to dsRpt fills the column.
            // The Tag keeps the full date for that column.
            DataGridViewTextBoxColumn item = new DataGridViewTextBoxColumn();
            item.Name = "Day" + sDay;
            item.HeaderText = sDayName;
            item.DataPropertyName = "Day" + sDay;
            item.ReadOnly = true;
            item.Tag = sLongDate;
            dgvReport.Columns.Add(item);
        }

        /// <summary>
        /// Loads the original and the modified attendance rows for the range, then walks dsRpt
        /// employee by employee and accumulates late minutes and late counts. Finally it applies
        /// the saved column layout and binds the grid.
        /// </summary>
        private void reload_report(string sdstart, string sdend)
        {
            //報表製作--
            //抓取出遲到人數包含所有 部門 & 人 & 遲到時間 

            //加入條件
            //***********************************************
            string wkName = txtName.Text.Replace("'", "''");
            string wkDep = txtDep.Text.Replace("'", "''");
            string wkWork1 = txtWork1.Text.Replace("'", "''");
            string wkWork2 = txtWork2.Text.Replace("'", "''");
            string strWHERE = "";
            DateTimeFunction uty = new DateTimeFunction();
            // The swap is repeated here because the caller passes the text boxes as they are.
            if (string.Compare(sdstart, sdend) > 0)
            {
                string sTemp = sdstart;
                sdstart = sdend;
                sdend = sTemp;
            }
            // The filters are prefixed with "AttendReport." so that one Replace below can point
            // them at AttendReportModify.
            if ((wkName.Length > 0) || (wkDep.Length > 0) || (wkWork1.Length > 0) || (wkWork2.Length > 0))
            {
                if (wkName.Length > 0)
                    strWHERE += " AND AttendReport.Emp_CName like '%" + wkName + "%'";
                if (wkDep.Length > 0)
                    strWHERE += " AND AttendReport.DepName like '%" + wkDep + "%'";
                if ((wkWork1.Length > 0) & (wkWork2.Length > 0))
                    strWHERE += " AND AttendReport.Emp_No BETWEEN '" + wkWork1 + "' AND '" + wkWork2 + "'";
                if ((wkWork1.Length > 0) & (wkWork2.Length == 0))
                    strWHERE += " AND AttendReport.Emp_No like '%" + wkWork1 + "%'";
                if ((wkWork1.Length == 0) & (wkWork2.Length > 0))
                    strWHERE += " AND AttendReport.Emp_No like '%" + wkWork2 + "%'";
            }

            //檢查查詢內容值 sWHERE
            //----[CheckQuerySQL防止SQL指令注入功能]----
            string strErrMsg = string.Empty;
            // The where fragment is checked before any query runs. On failure the message is
            // shown, and dsRpt is not bound to the grid.
            bool blResult = ClChkSQL.CheckQuerySQL(strWHERE, ref strErrMsg);
            if (!blResult)
            {
                MessageBox.Show(strErrMsg);
                return;
            }
                

            // Only the prefixed names are rewritten, so the same filter serves both tables.
            string sWHERE2 = strWHERE.Replace("AttendReport.", "AttendReportModify.");

            Operation opReport = new Operation();

            //*抓取出遲到人數Report 
            string strSQL = "SELECT AttendReport.DepName, AttendReport.Emp_No, AttendReport.Emp_Id,AttendReport.Emp_CName, AttendReport.AttendDate, AttendReport.ClassTypeNo, AttendReport.ClassStartTime, AttendReport.ClassEndTime,sts_a.statusName as status1, sts_b.statusName as status2, AttendReport.DutyOnTime, AttendReport.DutyOffTime,  AttendReport.LateMins, AttendReport.EarlyMins, AttendReport.Desc,AttendReport.DutyOnTime2,AttendReport.DutyOffTime2,AttendReport.Status_amExt2,AttendReport.Status_allExt2 FROM AttendReport, AttendStatus as sts_a, AttendStatus as sts_b WHERE AttendReport.Status_am = sts_a.statusCode AND AttendReport.Status_all = sts_b.statusCode AND  AttendDate Between '"
                + sdstart + "' AND '" + sdend + "'" + strWHERE;

            // These original rows drive the loop below. Dates with no AttendReport row get no
            // value, even if a modified row exists.
            dsAttForm = opReport.ExecuteQuery(strSQL);

            // Same columns as the first query, read from the modified table. Desc is bracketed
            // here but unbracketed in the first query.
            string strSQL2 = "SELECT AttendReportModify.DepName, AttendReportModify.Emp_No, AttendReportModify.Emp_Id,AttendReportModify.Emp_CName, AttendReportModify.AttendDate, AttendReportModify.ClassTypeNo, AttendReportModify.ClassStartTime, AttendReportModify.ClassEndTime,sts_a.statusName as status1, sts_b.statusName as status2, AttendReportModify.DutyOnTime, AttendReportModify.DutyOffTime,  AttendReportModify.LateMins, AttendReportModify.EarlyMins, AttendReportModify.[Desc],AttendReportModify.DutyOnTime2,AttendReportModify.DutyOffTime2,AttendReportModify.Status_amExt2,AttendReportModify.Status_allExt2 FROM AttendReportModify, AttendStatus as sts_a, AttendStatus as sts_b WHERE AttendReportModify.Status_am = sts_a.statusCode AND AttendReportModify.Status_all = sts_b.statusCode AND  AttendDate Between '"
            + sdstart + "' AND '" + sdend + "'" + sWHERE2;

            DataSet dsAttFormM = opReport.ExecuteQuery(strSQL2);

            #region 取得單一人(晚到次數值)

            // For each employee, every attendance row in the range is looked at once. Its late
            // minutes come from the modified table when a row with the same Emp_Id and AttendDate
            // exists there.
            for (int irow = 0; irow < dsRpt.Tables[0].Rows.Count; ++irow)
            {
                string wkEmp_Id = dsRpt.Tables[0].Rows[irow]["Emp_Id"].ToString();

                // Matches as a string literal against the Emp_Id value read from dsRpt.
                DataRow[] iFindRow = dsAttForm.Tables[0].Select("Emp_Id='" + wkEmp_Id + "'");

                if (iFindRow.Length != 0)
                {
                    for (int iR = 0; iR < iFindRow.Length; iR++)
                    {
                        string wkDate = iFindRow[iR]["AttendDate"].ToString();

                        string wkLateTimes = "";
                        string wkLateMins = "";
                        // When several modified rows match, only the first one is used.
                        DataRow[] iFindRowM = dsAttFormM.Tables[0].Select("Emp_Id='" + wkEmp_Id + "' and AttendDate='" + wkDate + "'");
                        if (iFindRowM.Length != 0) //表示修正過
                        {
                            wkLateMins = iFindRowM[0]["LateMins"].ToString();
                            // In both branches wkLateTimes is the employee's running count so far,
                            // not a per-day value.
                            wkLateTimes = dsRpt.Tables[0].Rows[irow]["LateTimes"].ToString();
                        }
                        else
                        {
                            wkLateMins = iFindRow[iR]["LateMins"].ToString();
                            wkLateTimes = dsRpt.Tables[0].Rows[irow]["LateTimes"].ToString();
                        }


                        // Only positive minutes add to the totals. Convert.ToInt16 throws if
                        // LateMins is not numeric text or is larger than 32767.
                        if (Convert.ToInt16(wkLateMins) > 0)
                        {
                            //晚到分鐘數
                            int intQty = Convert.ToInt32(dsRpt.Tables[0].Rows[irow]["LateMins"].ToString()) + Convert.ToInt32(wkLateMins);
                            // Adds the day's minutes to the running text total, for example "15" +
                            // "10" is stored as "25".
                            dsRpt.Tables[0].Rows[irow]["LateMins"] = intQty.ToString();

                            //晚到次數
                            int iChangeOnTimes = 0;
                            // Since dsRpt starts at '0', the first late day sets the count to 1,
                            // the next to 2, and so on.
                            if (wkLateTimes.Length > 0)
                            {
                                iChangeOnTimes = Convert.ToInt16(wkLateTimes) + 1;
                            }
                            else
                            {
                                iChangeOnTimes = 1;
                            }
                            dsRpt.Tables[0].Rows[irow]["LateTimes"] = iChangeOnTimes.ToString();


                        }

                        //當日晚到分鐘數
                        string wkDayCol = "Day" + uty.calc2DayDiff(wkDate, sdstart).ToString();
                        // The column index is calc2DayDiff(wkDate, sdstart). With start 2009/05/04
                        // and date 2009/05/06 it is Day2. The cell gets the minutes even when they
                        // are 0, and dates past Day39 are skipped.
                        if (dsRpt.Tables[0].Columns.Contains(wkDayCol))
                            dsRpt.Tables[0].Rows[irow][wkDayCol] = wkLateMins;
                    }
                }


            }
            #endregion




            // Applies the saved column order and visibility before binding.
            doreloadColDefine();
            
            // With auto-generation off, only the columns built in btnSearch_Click are shown, even
            // though dsRpt also has emp_id and other fields.
            dgvReport.AutoGenerateColumns = false;
            dgvReport.DataSource = dsRpt.Tables[0];

            // Print and column selection become usable only once a search has bound data.
            tsbPrint.Enabled = true;
            tsbSelectCol.Enabled = true;
        }
        #endregion

        #region 搜尋區間異動(也同時會變更txt內容)
        private void dtStart_ValueChanged(object sender, EventArgs e)
        {

            // Keeps the hidden text date in zero-padded yyyy/MM/dd form, which the string
            // comparisons and Substring(8,2) depend on. {0:00} still prints all four digits of the
            // year.
            txtStartDate.Text = string.Format("{0:00}", dtStart.Value.Year) + "/" + string.Format("{0:00}", dtStart.Value.Month) + "/" + string.Format("{0:00}", dtStart.Value.Day);
              
        }

        private void dtEnd_ValueChanged(object sender, EventArgs e)
        {
            txtEndDate.Text = string.Format("{0:00}", dtEnd.Value.Year) + "/" + string.Format("{0:00}", dtEnd.Value.Month) + "/" + string.Format("{0:00}", dtEnd.Value.Day);
        }
        #endregion

        #region 輸出報表
        /// <summary>
        /// Picks a save path with a filter that matches the checked format. Cancelling the dialog
        /// leaves txtSaveFile as it was.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            saveFile.Title = this.GetString("STR_SydeLia_001");// "匯出出勤打卡資料";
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
        /// Exports the grid's current columns and rows, not dsRpt directly. If doExhangeDGV returns
        /// null, the method stops.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string strErrMsg = "";

            DataTable expDataTable = clReportExportData.doExhangeDGV(dgvReport);
            if (expDataTable == null)
                return;
            DataSet expDataSet = new DataSet();
            expDataSet.Tables.Add(expDataTable);

            if (ckbTxt.Checked)
            {
                if (dsAttForm == null) return;
                // An empty path falls back to a localized default file name.
                if (txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004"); //"出勤打卡資料";
                }
                else
                {
                    saveFile.FileName = txtSaveFile.Text;
                }

                if (!attuty.SaveDataToTextEx(expDataSet, saveFile.FileName, ",", "", true, ref strErrMsg))
                    MessageBox.Show(strErrMsg);
                else
                {
                    // After a successful save, the path and type are stored so that Load can
                    // restore them next time.
                    xini.SaveKey("SydeLia_ucAttendReport_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendReport_FileType", "TXT");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_WCLPatrol_017"));//匯出成功!
                }
                    
            }
            else
            {
                // Reached whenever ckbTxt is unchecked, including when neither format box is
                // checked.
                if (dsAttForm == null) return;
                if (txtSaveFile.Text == "")
                {
                    saveFile.FileName = CommMsg.GetTextSTRINGS("STR_SydeLia_004");  //出勤打卡資料
                }
                else
                {
                    saveFile.FileName = txtSaveFile.Text;
                }
                if (!AccessDB.SaveDataToExcel(expDataSet, saveFile.FileName, ref strErrMsg))
                    MessageBox.Show(strErrMsg);
                else
                {
                    xini.SaveKey("SydeLia_ucAttendReport_FileName", saveFile.FileName);
                    xini.SaveKey("SydeLia_ucAttendReport_FileType", "XLS");
                    MessageBox.Show(CommMsg.GetTextSTRINGS("STR_WCLPatrol_016"));//匯出成功!
                }
                    
            }
        }
        #endregion

        #region 元件起始化
        /// <summary>
        /// Both dates start at today. Setting the pickers' values can raise ValueChanged, which
        /// rewrites the text boxes in yyyy/MM/dd form.
        /// </summary>
        private void ucAttendRptbyLate_Load(object sender, EventArgs e)
        {
            #region 搜尋區間
            txtStartDate.Text = attuty.getToday();
            txtEndDate.Text = attuty.getToday();
            dtStart.Value = DateTime.Today;
            dtEnd.Value = DateTime.Today;
            #endregion

            //取存檔格式設定
            string wkFileType = "";
            wkFileType = xini.GetKey("SydeLia_ucAttendReport_FileType", "TXT");
            // Any stored type other than "TXT" selects Excel.
            if (wkFileType == "TXT")
            {
                ckbTxt.Checked = true;
                ckbExcel.Checked = false;
            }
            else
            {
                ckbTxt.Checked = false;
                ckbExcel.Checked = true;
            }

            txtSaveFile.Text = xini.GetKey("SydeLia_ucAttendReport_FileName", "C:\\EXPORT.TXT");
        }
        #endregion

        #region 存檔格式選項
        /// <summary>
        /// The two boxes behave like radio buttons only when one of them is checked: checking one
        /// unchecks the other and resets the default path. Unchecking a box does nothing, so both
        /// can end up unchecked.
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
        #endregion

        #region 列印
        /// <summary>
        /// Sets explicit print widths from the grid for the named columns and every DayN column.
        /// Without bound data there is nothing to print, so the method returns.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (dgvReport.DataSource == null)
            {
                return;
            }

            DGVPrinter printer = new DGVPrinter();
            printer.Title = tst_Title.Text;
            printer.SubTitle = txtStartDate.Text + "-" + txtEndDate.Text;
            printer.ColumnWidths.Add("rptEmp_cName", dgvReport.Columns["rptEmp_cName"].Width);
            printer.ColumnWidths.Add("rptDepName", dgvReport.Columns["rptDepName"].Width);
            printer.ColumnWidths.Add("rptEmp_No", dgvReport.Columns["rptEmp_No"].Width);
            printer.ColumnWidths.Add("rptLateTimes", dgvReport.Columns["rptLateTimes"].Width);
            printer.ColumnWidths.Add("rptLateMins", dgvReport.Columns["rptLateMins"].Width);

            foreach (DataGridViewColumn column in dgvReport.Columns)
            {
                // All column names built here have at least three characters (rpt..., Day...), so
                // Substring(0, 3) does not throw.
                if (column.Name.Substring(0, 3) == "Day")
                {
                    printer.ColumnWidths.Add(column.Name, dgvReport.Columns[column.Name].Width);
                }
            }
            printer.PrintPreviewDataGridView(dgvReport);
        }
        #endregion
       
        #region 欄位選擇

        private void dgvReport_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// 執行欄位選擇
        /// </summary>
        private void tsbSelectCol_Click(object sender, EventArgs e)
        {
            // Lists the columns whose Tag is "Sys" with their header, display position and
            // visibility. The list is written to an XML file named after this control, the
            // column-selection form is shown, and the layout is then re-read from that file. A
            // column whose Tag is null throws inside the try and is skipped.
            DataTable tempTable = clReportColSort.doCreate();
            int k = 1;
            foreach (DataGridViewColumn dgvc in dgvReport.Columns)
            {
                try
                {
                    if (dgvc.Tag.ToString() == "Sys")
                    {
                        DataRow dr = tempTable.Rows.Add();

                        dr["itemno"] = k.ToString();
                        dr["itemname"] = dgvc.HeaderText;
                        dr["sortno"] = dgvc.DisplayIndex.ToString();
                        dr["itemcheck"] = dgvc.Visible ? "1" : "0";
                        dr["itemfield"] = dgvc.DataPropertyName;
                        dr["itemdefault"] = "0";
                        dr["colname"] = dgvc.Name;
                        k++;
                    }
                }
                catch (Exception exp)
                {

                }
            }

            // doreloadColDefine reads this same path.
            tempTable.WriteXml(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml");

            frmReportColumnSelect f = new frmReportColumnSelect();
            f.sReportName = this.Name;
            f.ShowDialog();

            doreloadColDefine();
        }

        /// <summary>
        /// If the file is missing or cannot be read, dtSortColumns keeps its previous value, which
        /// is null before the first successful load. Each saved row then sets the DisplayIndex and
        /// Visible of the grid column named in colname.
        /// </summary>
        private void doreloadColDefine()
        {
            if (File.Exists(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml"))
            {
                try
                {
                    dtSortColumns = cXmlDataTable.getAttSelectFieldData(clHAMSConnection.HamsPath + "RptCol_" + this.Name + "Columns.xml", "");
                }
                catch (Exception exp)
                {

                }
            }

            if (dtSortColumns != null)
            {
                foreach (DataRow dr in dtSortColumns.Rows)
                {
                    dgvReport.Columns[dr["colname"].ToString()].DisplayIndex = Convert.ToInt16(dr["sortno"].ToString());
                    dgvReport.Columns[dr["colname"].ToString()].Visible = dr["itemcheck"].ToString() == "1";
                }
            }
        }

        #endregion
    }
}
