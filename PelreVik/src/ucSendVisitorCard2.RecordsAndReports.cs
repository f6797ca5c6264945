/*
 * Backs the visitor user control's record, card and swipe-report features with Access SQL queries,
 * grids and dialogs. Search handlers build filters from text boxes, send the SQL through AccessDB
 * or Operation, reformat date and time strings in the returned rows, and bind the tables to grids.
 * The shared fields ds and dsReport hold the last loaded tables, and the print and export handlers
 * read them. The swipe report is built in a working .mdb copy: matching visitors and each day's
 * events from the yearly event files are copied in, then a join is queried. showred then colors
 * alarm and high-temperature rows, so it must run after the grid is bound.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net.Mail;
using System.IO;

using CommLibrary;
using ConnectionData;
using BusinessObjectAccess;
// 引用二维码 
using Gma.QrCodeNet.Encoding; 

namespace PelreVik
{
    public partial class ucSendVisitorCard2 : MultiLanguage.HDLanguageUserControl
    {

        #region 郵件資訊()
        /// <summary>
        /// Loads the mail settings held as ParamCode/ParamValue pairs in Parameter group 17 into
        /// struMail.
        /// </summary>
        void loadMail()
        {
            string strSql = "select * from  Parameter  where ParamGroup='17'";
            DataSet ds = AccessDB.Query(strSql);
            // Every field is cleared first, so a ParamCode with no row stays empty rather than
            // keeping an older value.
            struMail.Smtpserver = "";
            struMail.Smtpport = "";
            struMail.Loginid = "";
            struMail.Loginpass = "";
            struMail.Mailaddr = "";
            struMail.Mailfrom = "";
            struMail.Mailsubject = "";
            struMail.SendTo = "";
            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Codes are matched by exact string comparison; if a code appears twice, the
                    // later row wins, and any exception leaves the fields read so far in place.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        if (row["ParamCode"].ToString() == "SmtpServer") struMail.Smtpserver = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "SmtpPort") struMail.Smtpport = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "LoginID") struMail.Loginid = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "LoginPass") struMail.Loginpass = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "MailAddr") struMail.Mailaddr = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "MailFrom") struMail.Mailfrom = row["ParamValue"].ToString();
                        if (row["ParamCode"].ToString() == "Subject") struMail.Mailsubject = row["ParamValue"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
            }

        }
        #endregion

        #region "預約訪客紀錄 查詢方法"
        /// <summary>
        /// Searches booked visitor records by name, company and phone substrings within the
        /// dtStart2..dtEnd2 visit-date range, then binds them to dgvVisitReport.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            string strWhere = " where 1=1";
            if (txtCitaName.Text.Length > 0)
            {
                // Single quotes are doubled so the text stays inside the SQL string literal.
                strWhere = strWhere + " and Visitor_CName like '%" + txtCitaName.Text.Replace("'", "''") + "%'";
            }
            if (txtCitaCompnay.Text.Length > 0)
            {
                strWhere = strWhere + " and Visitor_Company like '%" + txtCitaCompnay.Text.Replace("'", "''") + "%'";
            }
            if (txtCitaPhone.Text.Length > 0)
            {
                strWhere = strWhere + " and Visitor_Tel1 like '%" + txtCitaPhone.Text.Replace("'", "''") + "%'";
            }
            // Visit_Date is compared as a yyyyMMdd string, which sorts in the same order as the
            // dates, and both range ends are inclusive.
            strWhere = strWhere + " and Visit_Date >= '" + dtStart2.Value.ToString("yyyyMMdd") + "' and Visit_Date <='" + dtEnd2.Value.ToString("yyyyMMdd") + "'";
            // The date condition is always appended, so the "1=1 and " pair is always present and
            // is stripped here; with only a name given, the clause becomes " where Visitor_CName
            // like '%...%' and Visit_Date >= ...".
            strWhere = strWhere.Replace("1=1 and ", "");

            // The filtered Visitor subquery is left-joined to employees and their department
            // names, so a visitor whose Emp_id has no match still appears with empty host columns.
            strSql = string.Format(" select a.Visitor_CName,b.Emp_CName,b.name ,a.Visitor_Company,a.Card_Id,a.UsedCard_Id,"
                + " a.Visit_Date,a.Visit_Time,a.Visit_OutDate,a.Visit_OutTime,Visitor_Addr1,Visit_Leave_Date,Visit_Leave_Time "
                + ",Visitor_Tel1 "
                + " from (  "
                + " select Visitor_CName,Visitor_Company,Card_Id,UsedCard_Id,Emp_id,Visit_Date,Visit_Time,Visit_OutDate,Visit_OutTime,Visitor_Addr1,Visit_Leave_Date,Visit_Leave_Time,Visitor_Tel1  from Visitor " + strWhere + ") a "
                + " left join (  select x.Emp_CName,x.Emp_Id,y.name from Emp x left join dept y on x.Dep_Id=y.code ) b  on a.Emp_id=b.Emp_id "
                , new object[0]);

            ds = AccessDB.Query(strSql + strWhere);
            // Rows are rewritten in place before binding; Visit_Date and Visit_OutDate need at
            // least 8 characters and the times at least 5, or Substring throws and nothing is
            // bound.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // A yyyyMMdd value such as "20xx0315" becomes "20xx/03/15".
                ds.Tables[0].Rows[i]["Visit_Date"] = ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(0, 4) + "/"
                   + ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(4, 2) + "/" + ds.Tables[0].Rows[i]["Visit_Date"].ToString().Substring(6, 2);
                // Keeps the first five characters, so "HH:mm:ss" becomes "HH:mm".
                ds.Tables[0].Rows[i]["Visit_Time"] = ds.Tables[0].Rows[i]["Visit_Time"].ToString().Substring(0, 5);

                ds.Tables[0].Rows[i]["Visit_OutDate"] = ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(0, 4) + "/"
                  + ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(4, 2) + "/" + ds.Tables[0].Rows[i]["Visit_OutDate"].ToString().Substring(6, 2);
                ds.Tables[0].Rows[i]["Visit_OutTime"] = ds.Tables[0].Rows[i]["Visit_OutTime"].ToString().Substring(0, 5);
                // Visit_Leave_Date may be empty for visitors who have not left, so it is only
                // reformatted when present.
                if (ds.Tables[0].Rows[i]["Visit_Leave_Date"].ToString().Length > 0)
                {
                    ds.Tables[0].Rows[i]["Visit_Leave_Date"] = ds.Tables[0].Rows[i]["Visit_Leave_Date"].ToString().Substring(0, 4) + "/"
                        + ds.Tables[0].Rows[i]["Visit_Leave_Date"].ToString().Substring(4, 2) + "/" + ds.Tables[0].Rows[i]["Visit_Leave_Date"].ToString().Substring(6, 2);
                }


                // When no card was recorded as used, the booked Card_Id is shown in its place.
                if (ds.Tables[0].Rows[i]["UsedCard_Id"].ToString() == "")
                {
                    ds.Tables[0].Rows[i]["UsedCard_Id"] = ds.Tables[0].Rows[i]["Card_Id"].ToString();
                }
            }
            dgvVisitReport.DataSource = ds.Tables[0];
        }
        #endregion

        #region "預約訪客紀錄 列印報表方法"
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // The report center prints the rows currently in dgvVisitReport with the rptvisit.rdlc
            // layout.
            ZenviRex.frmReportCenter frm = new ZenviRex.frmReportCenter(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage1"), "rptvisit.rdlc", dgvVisitReport);
            frm.ShowDialog();
        }
        #endregion

        #region "建立訪客卡號方法"
        /// <summary>
        /// Makes sure a placeholder department named EVSdraromex exists, then opens the
        /// card-creation form with the current highest employee id.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Finds or creates the EVSdraromex department and keeps its code in sDepId for the
            // card form.
            string sDepId = string.Empty;

            System.Data.DataTable dt = op.ExecuteQueryDataTable("select * from Dept where IsDelete ='1'  and Dept.name='EVSdraromex' ");

            if (dt.Rows.Count == 0)
            {
                string codeDepId = string.Empty;
                string codeDepName = string.Empty;
                string codeDepCode = string.Empty;

                // In Access, & treats Null as an empty string, so parentCode & 'abc' equals 'abc'
                // only when parentCode is Null or empty; this picks a department with no parent.
                dt = op.ExecuteQueryDataTable("select * from Dept where IsDelete ='1' and  ( parentCode & 'abc'='abc') ");
                if (dt.Rows.Count != 0)
                {
                    // If no such department exists, the three values stay empty and are inserted
                    // as empty strings.
                    codeDepId = dt.Rows[0]["deptID"].ToString();
                    codeDepName = dt.Rows[0]["name"].ToString();
                    codeDepCode = dt.Rows[0]["code"].ToString();
                }
                // The new row takes the value from GetMaxId as its code and records the parentless
                // department's id, name and code as its parent.
                string maxDeptDd = GetMaxId("Dept", "code");
                string sqlDept = " insert into dept(  "
                                 + "deptID, "  //dept id
                                 + "name, "
                                 + "inID, "
                                 + "inName, "
                                 + "code, "
                                 + "parentCode, "
                                 + "IsDelete "
                                 + " )"
                                 + "values("
                                 + "'EVSdraromex', " //dept id
                                 + "'EVSdraromex', "
                                 + "'" + codeDepId.Replace("'", "''") + "', "
                                 + "'" + codeDepName.Replace("'", "''") + "', "
                                 + "'" + maxDeptDd + "', "
                                 + "'" + codeDepCode.Replace("'", "''") + "', "
                                 + "'1' "
                                 + ") ";
                int nResult1 = op.ExecuteNoQuery(sqlDept);

                sDepId = maxDeptDd;
            }
            else
            {
                sDepId = dt.Rows[0]["code"].ToString();
            }

            // GetMaxId must return a digit string that fits in a ulong here, or Convert.ToUInt64
            // throws.
            ulong nMax = Convert.ToUInt64(GetMaxId("EMP", "Emp_ID"));
            frmAddMasCard frm = new frmAddMasCard(true,sDepId, nMax);
            frm.ShowDialog();
            // Refreshes the unused-card grid after the form closes so new cards appear.
            BindUnUserVisitorCard();
        }
        #endregion

        #region BindUnUserVisitorCard
        /// <summary>
        /// Lists visitor cards (Card_Type '3') with Card_Status '0' and their linked employee ids,
        /// ordered by card id, into dgvVisitorCard.
        /// </summary>
        private void BindUnUserVisitorCard()
        {
            // Access's switch maps status '0' and '1' to localized text; since only status '0'
            // rows are selected, the Status column always shows the STR_PelreVik_011 text.
            strSql=string.Format ("select card_useNo ,card.card_id," 
                                       + "switch(Card_Status='0','"+base.GetString("STR_PelreVik_011")+"',Card_Status='1','"+base.GetString("STR_PelreVik_010")+"') as Status, "
                                       + " Card_Emp.Emp_Id "
                                       + "  FROM card INNER JOIN " 
                                       + "Card_Emp ON card.Card_Id = Card_Emp.Card_Id " 
                                       + "WHERE(((card.[Card_Status]) = '0') AND((card.[Card_Type]) = '3') AND((card.[IsDelete]) = '1')) and Card_Emp.IsDelete='1' " 
                                       + " ORDER BY card.card_ID");

            // This replaces the shared ds field, which the print and text-export handlers check.
            ds = AccessDB.Query(strSql);
            dgvVisitorCard.DataSource = ds.Tables[0];      
        }
        #endregion

        #region 刪除訪客卡號方法
        /// <summary>
        /// After a Yes confirmation, deletes each selected card together with its employee and
        /// card-employee link rows.
        /// </summary>
        private void tsbDeleteVisitorCard_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("STR_isDelete"),
                CommLibrary.CommMsg.GetTextSTRINGS("STR_DORLEVIAPatrol_002"), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            string empId = string.Empty;
            string cardId = string.Empty;
            // Measured before the loop; with no selection the loop does nothing and the grid is
            // just reloaded.
            bool isSingle = dgvVisitorCard.SelectedRows.Count == 1;
            foreach (DataGridViewRow dgvRow in dgvVisitorCard.SelectedRows)
            {
                // Both cells must hold values; a null Value throws here and stops the remaining
                // deletions.
                cardId = dgvRow.Cells["card_id"].Value.ToString();
                empId = dgvRow.Cells["emp_id"].Value.ToString();

                frmSetDeletCardProperty frmGet = new frmSetDeletCardProperty(empId, cardId, isSingle); 
                
                strSql = "Delete from card Where Card_ID='" + cardId.Replace("'", "''") + "'"; //Get Card_ID
                op.ExecuteNoQuery(strSql);
                strSql = "Delete from emp Where Emp_ID='" + empId.Replace("'", "''") + "'"; //Get Emp_ID
                op.ExecuteNoQuery(strSql);
                // The OR removes every link row that touches either this card or this employee,
                // not only the pair itself.
                strSql = "Delete from card_Emp Where Card_ID='" + cardId.Replace("'", "''") + "' Or Emp_ID='" + empId.Replace("'", "''") + "'";  //Get Card_id,Emp_ID
                op.ExecuteNoQuery(strSql);
            }
            BindUnUserVisitorCard();
        }
        #endregion
        #region 訪客到訪填寫方法
        /// <summary>
        /// Resets the QR state on every selection change: creation is enabled, print and mail are
        /// disabled and the QR image text is cleared.
        /// </summary>
        private void dgvVisitorData_SelectionChanged(object sender, EventArgs e)
        {
            tsbQRCode.Enabled = true;
            tsbPrintQR.Enabled = false;
            tsbSendmail.Enabled = false;
            qrCodeImgControl1.Text = "";
            if (dgvVisitorData.SelectedRows.Count > 0)
            {
                try
                {
                    // Shows two "header:value" lines for name and card; a missing column or null
                    // cell is swallowed and leaves the label unchanged.
                    lblQRInfo.Text = dgvVisitorData.Columns["Visitor_CName"].HeaderText + ":"
                        + dgvVisitorData.SelectedRows[0].Cells["Visitor_CName"].Value.ToString() + "\r\n"
                        + dgvVisitorData.Columns["VisitorCard"].HeaderText + ":"
                        + dgvVisitorData.SelectedRows[0].Cells["VisitorCard"].Value.ToString();
                }
                catch
                { }
            }
        }

        private void tsbVisitorAuth_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected or the grid is empty.
            if (dgvVisitorData.SelectedRows.Count==0 || dgvVisitorData.Rows .Count ==0)
            {
                return;
            }

            // The id is read from the current row, which can differ from the selected rows when
            // several are selected.
            DataGridViewRow dvr = dgvVisitorData.CurrentRow;
            int currRowIdx = dgvVisitorData.CurrentRow.Index;
            //Get Visitor_ID
            string strVisitorID = dgvVisitorData.Rows [currRowIdx].Cells["Visitor_Id"].Value.ToString();
            frmVisitorCardAuth frm = new frmVisitorCardAuth(strVisitorID);
            frm.ShowDialog();

            // CardBind runs after the authorization dialog closes so the grid reflects its
            // changes.
            CardBind();
        }

        /// <summary>
        /// Fills the visitor entry fields from a record picked in the history search dialog and
        /// selects the host employee.
        /// </summary>
        private void tsbQueryHistory_Click(object sender, EventArgs e)
        {
            frmSearchVisitor frm = new frmSearchVisitor();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.sResult != string.Empty)
                {
                    try
                    {
                        // sResult is tab-separated: field 0 is the host employee id, 1 the name, 3
                        // the ID, 4 the phone, 5 the e-mail and 6 the company; field 2 is not
                        // used.
                        string[] aResult = frm.sResult.Split('\t');
                        // With fewer than seven fields an index exception is swallowed after the
                        // earlier fields are already filled.
                        this.txtVisitorName.Text = aResult[1];
                        this.txtVisitorID.Text = aResult[3];
                        this.txtVisitorTel.Text = aResult[4];
                        this.txtVisitorEMail.Text = aResult[5];
                        this.txtCompany.Text = aResult[6];
                        string emp = aResult[0];
                        this.dgvEmp.ClearSelection();
                        for (int i = 0; i < dgvEmp.Rows.Count; i++)
                        {
                            // Column11 holds the employee id; the first match becomes current
                            // through its Column1 cell and the search stops.
                            if (dgvEmp.Rows[i].Cells["Column11"].Value.ToString() == emp)
                            {
                                this.dgvEmp.CurrentCell = this.dgvEmp.Rows[i].Cells["Column1"];
                                this.dgvEmp.Rows[i].Selected = true;
                                break;
                            }
                        }
                    }
                    catch { }
                }
                frm.Close();
            }
       
        }
        #endregion

        #region sg 查詢刷卡記錄的方法
        private void tsbQuery_Click(object sender, EventArgs e)
        {
            reload_Report();
        }
      
        /// <summary>
        /// Builds the visitor swipe report in a fresh working database and binds it to dgvSwipCard.
        /// </summary>
        void reload_Report()//查詢結果
        {
            string destPath = clHAMSConnection.HamsPath + "HAMS_AttendReportInOut.mdb";
            // Overwrites the working file from the HAMS_EXPORT.mdb template, so events from an
            // earlier run are not carried over.
            File.Copy(clHAMSConnection.HamsPath + "HAMS_EXPORT.mdb", destPath, true);

            BusinessObjectAccess.Operation MyOp = new BusinessObjectAccess.Operation();


            string AccessFilePath = clHAMSConnection.HamsPath + "HAMS.mdb";
            string destPathAccess = clHAMSConnection.HamsPath + "HAMS_AttendReportInOut.mdb";
            // Pads to two digits by prefixing "0" and keeping the last two characters: month 3
            // gives "03", month 11 gives "011" and then "11".
            string sDate = "0" + dtStart.Value.Month.ToString();
            sDate = sDate.Substring(sDate.Length - 2, 2);

            string sDate1 = "0" + dtStart.Value.Day.ToString();
            sDate1 = sDate1.Substring(sDate1.Length - 2, 2);
            string sDate2 = dtStart.Value.Year.ToString() + "/" + sDate + "/" + sDate1;

            sDate = "0" + dtEnd.Value.Month.ToString();
            sDate = sDate.Substring(sDate.Length - 2, 2);

            sDate1 = "0" + dtEnd.Value.Day.ToString();
            sDate1 = sDate1.Substring(sDate1.Length - 2, 2);

            string sDate3 = dtEnd.Value.Year.ToString() + "/" + sDate + "/" + sDate1;
            string workStartDate = sDate2;
            string workEndDate = sDate3;
            DateTimeFunction dtf = new DateTimeFunction();
            MyOp.ConnStr = string.Format(clHAMSConnection.HAMSFileString, destPathAccess);
            HAMSCommData.MDBFunction fc = new HAMSCommData.MDBFunction();
            // The same filter is reused both for copying Visitor rows and in the final report
            // query.
            string Query = "1=1 ";
            if (txtSwipeName.Text != "")
            {
                Query = Query + "and  Visitor_CName like '%" + txtSwipeName.Text.Replace("'", "''") + "%' ";
            }
            if (txtSwipePhone.Text != "")
            {
                Query = Query + "and  Visitor_Tel1 like '%" + txtSwipePhone.Text.Replace("'", "''") + "%' ";
            }
            if (txtSwipeCompany.Text != "")
            {
                Query = Query + "and  Visitor_Company like '%" + txtSwipeCompany.Text.Replace("'", "''") + "%' ";
            }
            // Copies the matching Visitor rows from HAMS.mdb into the working database so the
            // report join can see them.
            fc.Copy2NewTable(AccessFilePath, "Visitor", destPathAccess,Query );


            // Walks day by day from the start date to the end date; being do-while, it processes
            // the start date once even when it is later than the end date.
            do
            {
                BusinessObjectAccess.Operation MyOp1 = new BusinessObjectAccess.Operation();
                // Events are kept in one file per year, HAMS_yyyy.mdb; a missing year file skips
                // the day, and continue still goes through the loop condition.
                if (!File.Exists(clHAMSConnection.HamsPath + "HAMS_" + workStartDate.Substring(0, 4) + ".mdb"))   //如果沒有刷卡檔存在
                {
                    workStartDate = dtf.getNextDate(workStartDate, 1);
                    continue;
                }
                else
                {
                    AccessFilePath = clHAMSConnection.HamsPath + "HAMS_" + workStartDate.Substring(0, 4) + ".mdb";
                }
                string destPathAccess1 = clHAMSConnection.HamsPath + "HAMS_AttendReportInOut.mdb";

                string sSqlCond = "";
                try
                {
                    // Middle days only copy events with a card number, while the first and last
                    // days of the range, or a single-day range, copy every event.
                    sSqlCond = "eventDate ='" + workStartDate + "' AND  LEN(eventcard)>0  ";
                    if (workStartDate == sDate2)
                    {
                        sSqlCond = "eventDate ='" + workStartDate + "' ";
                    }
                    if (workStartDate == sDate3)
                    {
                        sSqlCond = "eventDate ='" + workStartDate + "'  ";
                    }
                    if (sDate2 == sDate3)
                    {
                        sSqlCond = "eventDate ='" + workStartDate + "'  ";
                    }

                   
                    // Appends that day's VisitPubEvent rows into the working file; any failure
                    // just moves on to the next day.
                    fc.Copy2Table(AccessFilePath, "VisitPubEvent", destPathAccess1, sSqlCond, false);


                    workStartDate = dtf.getNextDate(workStartDate, 1);
                }
                catch (Exception)
                {
                    workStartDate = dtf.getNextDate(workStartDate, 1);
                }
            }
            while (string.Compare(workStartDate, workEndDate) <= 0); //大於所輸入結束日期
            string sTitle = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucSendVisitorCard_Report01");
            // Column captions come from a localized comma-separated list, falling back to the
            // built-in one; at least 12 entries are needed because s[0] to s[11] are used.
            if (sTitle == string.Empty) sTitle = "訪客姓名,訪客電話,訪客公司,訪客EMAIL,預計到訪日期,預計離開日期,裝置名稱,門名稱,卡號,刷卡日期,刷卡時間,事件說明,進,出,";
            string[] s = sTitle.Split(new char[] { ',' });

             // Visit_Date and Visit_Time are joined with a space into the s[4] column, which the
             // loop below reformats.
             strSql = " select Visitor.Visitor_Cname as [" + s[0] + "] ,Visitor_Tel1 as [" + s[1] + "],Visitor_Company as [" + s[2] + "] , Visit_Date  +' '+ Visit_Time as  [" + s[4] + "], "
                 + " deviceL1Name as [" + s[6] + "],  doorname as [" + s[7] + "],  eventCard as [" + s[8] + "],  eventDate as [" + s[9] + "],  eventTime as [" + s[10] + "], "
                 + " NewEventCode_Name as [" + s[11] + "],  eventCode ,devicetype,visitPubEvent.pkey,visitPubEvent.rowautoid ";
            // The left join keeps events without a visitor, but a non-empty name, phone or company
            // filter drops them, since LIKE on Null is never true.
            strSql += " FROM visitPubEvent left join Visitor ON visitPubEvent.Visitor_Id = Visitor.Visitor_Id ";
            strSql = strSql + " Where " + Query;
            sDate = "0" + dateTimePicker1.Value.Month.ToString();
            sDate = sDate.Substring(sDate.Length - 2, 2);

            sDate1 = "0" + dateTimePicker1.Value.Day.ToString();
            sDate1 = sDate1.Substring(sDate1.Length - 2, 2);
            // The displayed start uses dateTimePicker1 while the end uses dtEnd, each formatted
            // "yyyy/MM/dd HH:mm:ss".
            sDate2 = dateTimePicker1.Value.Year.ToString() + "/" + sDate + "/" + sDate1 + dateTimePicker1.Value.ToString(" HH:mm:ss"); //單獨寫入，不准別改！
            
            sDate = "0" + dtEnd.Value.Month.ToString();
            sDate = sDate.Substring(sDate.Length - 2, 2); 
            
            sDate1 = "0" + dtEnd.Value.Day.ToString();
            sDate1 = sDate1.Substring(sDate1.Length - 2, 2);
            sDate3 = dtEnd.Value.Year.ToString() + "/" + sDate + "/" + sDate1 + dtEnd.Value.ToString(" HH:mm:ss");

            tstDate.Text = sDate2;
            tstEndDate.Text = sDate3;
            if (tstDate.Text != "")
            {
                DateTime stratTime = Convert.ToDateTime(tstDate.Text);
                DateTime endTime = Convert.ToDateTime(tstEndDate.Text);
                string startTimeStr = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", stratTime); //"yyyy/MM/dd HH:mm:ss";   
                string endTimeStr = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", endTime); //"yyyy/MM/dd HH:mm:ss";   
            }
            // Sorting by the joined date and time strings gives time order as long as both parts
            // are fixed width.
            strSql += " order by eventDate+eventTime";
            try
            {
                dsReport = MyOp.ExecuteQuery(strSql);
                for (int i = 0; i < dsReport.Tables[0].Rows.Count; i++)
                {
                    try
                    {
                        // A value "yyyyMMdd HH:mm:ss" becomes "yyyy/MM/dd HH:mm:ss", since
                        // Substring(8, 9) takes " HH:mm:ss"; shorter values throw and are left
                        // unchanged.
                        dsReport.Tables[0].Rows[i][s[4]] = dsReport.Tables[0].Rows[i][s[4]].ToString().Substring(0, 4) + "/" +
                                                            dsReport.Tables[0].Rows[i][s[4]].ToString().Substring(4, 2) + "/" + 
                                                            dsReport.Tables[0].Rows[i][s[4]].ToString().Substring(6, 2) + 
                                                            dsReport.Tables[0].Rows[i][s[4]].ToString().Substring(8, 9);
                    }
                    catch
                    {
                    }
                }
                dgvSwipCard.DataSource = dsReport.Tables[0];
                // The hidden columns stay in the table because showred reads eventcode and
                // devicetype from each grid row.
                dgvSwipCard.Columns["eventCode"].Visible = false;
                dgvSwipCard.Columns["devicetype"].Visible = false;
                dgvSwipCard.Columns["pkey"].Visible = false;
                dgvSwipCard.Columns["rowautoid"].Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ErrorMsg + ex.Message);
            }
            showred();
        }
        /// <summary>
        /// Colors swipe-report rows red for alarm events and the Column10 cell red for temperatures
        /// of 37.5 or more.
        /// </summary>
        void showred()
        {
            try
            {
                CommLibrary.DevicePorductId dp = new CommLibrary.DevicePorductId();
                BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
                // Only alarm codes are loaded, so any match found below already means the row is
                // an alarm.
                DataSet ds1 = op.ExecuteQuery("SELECT eventcode_id, eventcode_name, product_id, isalarm FROM eventcode where isalarm ='1'");
                foreach (DataGridViewRow dgv in dgvSwipCard.Rows)
                {
                    //因為溫度太高!顯示為紅色字體!強制改為大於混度閥值
                    try
                    {
                        // A missing Column10 or a non-numeric value is caught, and the row still
                        // goes on to the event check.
                        decimal ttt = Convert.ToDecimal(dgv.Cells["Column10"].Value.ToString());
                        if (ttt >= Convert.ToDecimal(37.5))
                        {
                            dgv.Cells["Column10"].Style.ForeColor = Color.Red;
                        }
                    }
                    catch
                    {

                    }
                    string s = dgv.Cells["eventcode"].Value.ToString();
                    string model = dgv.Cells["devicetype"].Value.ToString();
                    // Setting DeviceModel is what dp.Productid is then read from for this row.
                    dp.DeviceModel = model;


                    // For HTA devices only the first two characters of the event code are matched;
                    // "1234" is looked up as "12".
                    if ((dp.Productid == "HTA") && (s.Length > 2))
                        s = s.Substring(0, 2);
                    DataRow[] dr = ds1.Tables[0].Select("eventcode_id='" + s + "' and product_id='" + dp.Productid + "'");
                    if (dr.Length == 1)
                    {
                        if (dr[0]["isalarm"].ToString() == "1")
                            dgv.DefaultCellStyle.ForeColor = Color.Red;
                    }else if (dr.Length > 1)
                    {
                        // With several matches the first row decides the color.
                        DataRow[] dr1 = ds1.Tables[0].Select("eventcode_id='" + s + "' and product_id='" + dp.Productid + "'");
                        if (dr1.Length!=0)
                        {
                            if (dr1[0]["isalarm"].ToString() == "1")
                                dgv.DefaultCellStyle.ForeColor = Color.Red;
                        }

                    }
                }
            }
            catch
            {

            }
        }
        #region 列印報表方法
        /// <summary>
        /// Opens the report center for the rows in dgvSwipCard.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (ds == null)
                return;
            ZenviRex.frmReportCenter frm = new ZenviRex.frmReportCenter(CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage3"), "rptvisit.rdlc", dgvSwipCard);
            frm.ShowDialog();

        }
        #endregion

        #region 轉換到Text檔方法
        private void tsbText_Click(object sender, EventArgs e)
        {
            if (ds == null || dsReport == null)
                return;
            saveFile.Title = GetString("STR_ZenviRex_044");//"資料另存新檔";
            saveFile.FileName = CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage3");
            // Works on a copy so removing the internal key columns does not change the table bound
            // to the grid; eventCode stays in the export.
            DataSet dsTxt = dsReport.Copy();
            dsTxt.Tables[0].Columns.Remove("pkey");
            dsTxt.Tables[0].Columns.Remove("rowautoid");
            dsTxt.Tables[0].Columns.Remove("devicetype");
            saveFile.Filter = "Text Document(*.txt)|*.txt";
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // Writes the rows comma-separated; on failure ErrorMsg is filled by reference and
                // shown.
                if (!AccessDB.SaveDataToText(dsTxt, saveFile.FileName, ",", "", true, ref ErrorMsg))
                    MessageBox.Show(ErrorMsg);
                else
                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_StringResource_String_STR_ZenviRex_001"),
                        CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_StringResource_String_STR_ZenviRex_003"));//"匯出檔案完畢！"
            }
        }
        #endregion

        #region 轉換到Excel檔方法
        private void tsbExcel_Click(object sender, EventArgs e)
        {
            if (dsReport == null)
                return;
            saveFile.Title = GetString("STR_ZenviRex_044"); ;//"資料另存新檔";
            saveFile.FileName = CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_tabpage3");
            saveFile.Filter = "Microsoft Excel(*.xls)|*.xls";
            // Again a copy, so the grid keeps its hidden key columns.
            DataSet dsTxt = dsReport.Copy();
            dsTxt.Tables[0].Columns.Remove("pkey");
            dsTxt.Tables[0].Columns.Remove("rowautoid");
            dsTxt.Tables[0].Columns.Remove("devicetype");
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                if (!AccessDB.SaveDataToExcel(dsTxt, saveFile.FileName, ref  ErrorMsg))
                    MessageBox.Show(ErrorMsg);
                else
                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_StringResource_String_STR_ZenviRex_001"),
                        CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_StringResource_String_STR_ZenviRex_003"));//"匯出檔案完畢！"
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Releases the designer components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
