/*
 * Manages visitor cards and visitor QR passes in a WinForms user control. Grid edits queue
 * card-table SQL in the shared ListSql field. The cancel and batch-recycle toolbar actions run
 * their own five-statement transactions through AccessDB.ExecuteSqlTran and then rebind the grid
 * with CardBind. The QR button encrypts the selected visitor's card number and validity window
 * into a string that qrCodeImgControl1 renders. Printing and mailing read that image, so they are
 * enabled only after the QR button runs. Printing lays out the pass on a page, while mailing first
 * saves the same layout to visitorqrcode.jpg and embeds that file in an HTML message.
 */
namespace PelreVik
{
    #region "NameSpace"
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using BusinessObjectAccess;
    using CommLibrary;
    using ConnectionData;
    using MultiLanguage;
    using Gma.QrCodeNet.Encoding.Windows.Forms;
    #endregion

    public partial class ucSendVisitorCard2 : HDLanguageUserControl
    {
        /// <summary>
        /// Doubles each single quote so the value can be placed inside a single-quoted SQL literal,
        /// for example O'Neil becomes O''Neil; null is returned unchanged and becomes empty text
        /// when concatenated.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region "dgvTempCardManage"
        /// <summary>
        /// Turns an edit in the temp-card grid into SQL statements appended to the shared ListSql
        /// field; apart from the lookup query nothing is executed here. strCardId is read as the
        /// card id being replaced but is not set in this handler.
        /// </summary>
        private void dgvTempCardManage_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only when status is 1; in any other state the edit changes the grid alone.
            if (status == 1)
            {
                // Rows whose third column shows the localized STR_PelreVik_010 text are left
                // without any queued SQL.
                if (dgvTempCardManage.CurrentRow.Cells[2].Value.ToString() == GetString("STR_PelreVik_010"))
                    return;
                DataGridViewRow r = dgvTempCardManage.CurrentRow;

                // Column 1 holds the new card id and column 0 the Card_UseNo value written into
                // the card rows.
                string strNewCardId = dgvTempCardManage.CurrentRow.Cells[1].Value.ToString().Trim();

                strSql = string.Format("select card_id,IsDelete from card where card_id='" + SqlValue(strNewCardId) + "'");
                DataSet ds = AccessDB.Query(strSql);
                // Three outcomes: the new id exists and is not flagged IsDelete='1', the new id
                // exists with IsDelete='1', or the new id is not in the table.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Both rows exist, so ids are swapped by flags: the old card strCardId gets
                    // IsDelete='0' and the new card gets IsDelete='1', both stamped with card_type
                    // 3 and the same Card_UseNo.
                    if (ds.Tables[0].Rows[0]["IsDelete"].ToString() != "1")
                    {
                        strSql = string.Format("update card set IsDelete='0',card_type='3',Card_UseNo='" + SqlValue(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()) + "' " +
                                               "  ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                               "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'" +
                                               "  ,MODIFYMAN='" + clHamsInfo.strAdmin + "'  where card_id='" + SqlValue(strCardId) + "' ");
                        ListSql.Add(strSql);
                        strSql = string.Format("update card set IsDelete='1',card_type='3',Card_UseNo='" + SqlValue(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()) + "' " +
                                               "  ,MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                               "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'" +
                                               "  ,MODIFYMAN='" + clHamsInfo.strAdmin + "'  where card_id='" + SqlValue(strNewCardId) + "' ");
                        ListSql.Add(strSql);
                    }
                    else
                    {
                        // The new id's row is flagged IsDelete='1', so the old row is renamed in
                        // place: {0} is the new id from column 1, {1} is strCardId, {2} is the
                        // Card_UseNo from column 0.
                        strSql = string.Format("update card set card_id='{0}',Card_UseNo='{2}',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                                "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'" +
                                                 "  ,MODIFYMAN='" + clHamsInfo.strAdmin + "' where card_id='{1}'",
                                                 SqlValue(dgvTempCardManage.CurrentRow.Cells[1].Value.ToString()), SqlValue(strCardId), SqlValue(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()));
                        ListSql.Add(strSql);
                    }
                }
                else
                {
                    // Same rename as the IsDelete='1' branch, used when no row carries the new id
                    // yet.
                    strSql = string.Format("update card set card_id='{0}',Card_UseNo='{2}',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                               "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'" +
                                               "  ,MODIFYMAN='" + clHamsInfo.strAdmin + "' where card_id='{1}'",
                                               SqlValue(dgvTempCardManage.CurrentRow.Cells[1].Value.ToString()), SqlValue(strCardId), SqlValue(dgvTempCardManage.CurrentRow.Cells[0].Value.ToString()));
                    ListSql.Add(strSql);
                }
            }
        }

        /// <summary>
        /// Any formatting or parsing error in the grid cancels the pending edit; only the Column9
        /// and Column7 columns also show a message.
        /// </summary>
        private void dgvTempCardManage_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvTempCardManage.Columns[e.ColumnIndex].Name == "Column9" || dgvTempCardManage.Columns[e.ColumnIndex].Name == "Column7")
            {
                MessageBox.Show(GetString("STR_PelreVik_015"), GetString("STR_PelreVik_036"));
            }
            dgvTempCardManage.CancelEdit();
        }
        #endregion
        #region "數字驗證"
        /// <summary>
        /// Returns true only when every byte is an ASCII digit (48 to 57) or an ASCII letter (65 to
        /// 90, 97 to 122), so "A12b" passes and "12.5" fails. ASCIIEncoding turns each non-ASCII
        /// character into '?', which fails the test, and null or empty input returns false.
        /// </summary>
        public bool IsNumeric(string str)
        {
            if (str == null || str.Length == 0)    //驗證這個參數是否為空
                return false;
            ASCIIEncoding ascii = new ASCIIEncoding();//new ASCIIEncoding 的執行個體
            byte[] bytestr = ascii.GetBytes(str);         //把string類型的參數保存到數組裡
            foreach (byte c in bytestr)                   //遍歷這個數組裡的內容
            {
                if (c < 48 || c > 57)                          //判斷是否為數字
                {
                    if ((c < 65 || c > 90) && (c < 97 || c > 122))////判斷是不是字母
                        return false;
                }
            }
            return true;
        }
        #endregion
        #region "tsbCancelVisitorCard_Click"
        /// <summary>
        /// Cancels the selected visitor's card after a Yes/No confirmation, running five statements
        /// in one transaction so either all take effect or none do.
        /// </summary>
        private void tsbCancelVisitorCard_Click(object sender, EventArgs e)
        {

            if (dgvVisitorData.SelectedRows.Count == 0 || dgvVisitorData.Rows.Count == 0)
                return;
            DataGridViewRow r = dgvVisitorData.CurrentRow;

            // The index is kept before the grid is rebound so selection can be moved back near the
            // cancelled row afterwards.
            int iRow = dgvVisitorData.CurrentRow.Index;
            if (MessageBox.Show(GetString("STR_PelreVik_038"), GetString("STR_PelreVik_041"), MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // A local list, separate from the ListSql field that the grid edit handler fills.
            ArrayList ListSql = new ArrayList();
            strSql = string.Format("update card set Card_Status='0',MODIFYMAN='" + clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                               "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'  where Card_Id='{0}'",
                                                SqlValue(dgvVisitorData.CurrentRow.Cells["VisitorCard"].Value.ToString()));
            ListSql.Add(strSql);


            // SQL evaluates the SET right-hand sides against the row before the update, so
            // UsedCard_Id receives the old card id before Card_Id is cleared.
            strSql = string.Format("update Visitor set UsedCard_Id=Card_Id, Card_Id='',Visit_Leave_Date='" +
                                     DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                               "  ,Visit_Leave_Time='" + DateTime.Now.ToString("HH:mm:ss") +
            "' where Card_Id='{0}'",
                                                SqlValue(dgvVisitorData.CurrentRow.Cells["VisitorCard"].Value.ToString()));

            ListSql.Add(strSql);

            strSql = "update Emp set Emp_Cname =Emp_EName where Emp_ID='" +
            SqlValue(dgvVisitorData.CurrentRow.Cells["VisitorCard_EmpID"].Value.ToString()) +
            "'";
            ListSql.Add(strSql);

            string Sql1 = "DELETE FROM AuthGroupUsers WHERE Emp_Id='" + SqlValue(dgvVisitorData.CurrentRow.Cells["VisitorCard_EmpID"].Value.ToString()) + "' ";
            ListSql.Add(Sql1);

            // Carries no WHERE clause, so every AuthGroupDU row gets ChkAuthByEmp='1'.
            string Sql2 = "UPDATE AuthGroupDU SET ChkAuthByEmp='1' ";
            ListSql.Add(Sql2);
            RetureBool = AccessDB.ExecuteSqlTran(ListSql, ref ErrorMsg);

            if (RetureBool)
            {
                CardBind();
                MessageBox.Show(GetString("STR_PelreVik_003") + "\n" + CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_002"), GetString("STR_PelreVik_036"));
                // After CardBind the selection moves to the row above the cancelled index; when
                // the cancelled row was first, the selection is left as the rebind sets it.
                if (iRow != 0)
                    dgvVisitorData.CurrentCell = dgvVisitorData.Rows[iRow - 1].Cells[0];
            }
            else
            {
                MessageBox.Show(GetString("STR_PelreVik_002"), GetString("STR_PelreVik_036"));
            }
        }
        #endregion
        #region "批次回收已過期來賓證"

        /// <summary>
        /// Recycles every grid row whose visit end has passed, with one transaction per row. A
        /// failing row clears bAllOk but the loop continues, and the grid is rebound once at the
        /// end.
        /// </summary>
        private void tsbRefreshVisitorRecord_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_001"), GetString("STR_PelreVik_036"), MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            bool bAllOk = true;
            foreach (DataGridViewRow r in dgvVisitorData.Rows)
            {

                // Default is one day ahead, so a row whose end date or time cannot be parsed is
                // never treated as expired.
                DateTime dt = DateTime.Now.AddDays(1);
                try
                {
                    string st = r.Cells["Column15"].Value.ToString();
                    string s2 = r.Cells["Column16"].Value.ToString() + ":59";
                    // Column15 is read positionally: characters 0-3 as year, 5-6 as month and 8-9
                    // as day, whatever separators sit at 4 and 7. Column16 "HH:mm" gains ":59", so
                    // an end of 17:30 counts as expired from 17:30:59.
                    dt = Convert.ToDateTime(st.Substring(0, 4) + "/" + st.Substring(5, 2) + "/" + st.Substring(8, 2) + " " + s2);
                }
                catch (Exception exe)
                {

                }

                if (dt <= DateTime.Now)
                {

                    ArrayList ListSql = new ArrayList();
                    // Here the card id comes from cell index 4 rather than the named "VisitorCard"
                    // cell used by the cancel handler.
                    strSql = string.Format("update card set Card_Status='0',MODIFYMAN='" + clHamsInfo.strAdmin + "',MODIFYDATE='" + DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                                       "  ,MODIFYTIME='" + DateTime.Now.ToString("HH:mm:ss") + "'  where Card_Id='{0}'",
                                                        SqlValue(r.Cells[4].Value.ToString()));
                    ListSql.Add(strSql);


                    // Unlike the single-card cancel, this update clears Card_Id without copying it
                    // into UsedCard_Id.
                    strSql = string.Format("update Visitor set Card_Id='',Visit_Leave_Date='" +
                                             DateTime.Now.Date.ToString("yyyyMMdd") + "' " +
                                                       "  ,Visit_Leave_Time='" + DateTime.Now.ToString("HH:mm:ss") +
                    "' where Card_Id='{0}'",
                                                        SqlValue(r.Cells[4].Value.ToString()));

                    ListSql.Add(strSql);

                    strSql = "update Emp set Emp_Cname =Emp_EName where Emp_ID='" +
                   SqlValue(r.Cells["VisitorCard_EmpID"].Value.ToString()) +
                   "'";
                    ListSql.Add(strSql);


                    string Sql1 = "DELETE FROM AuthGroupUsers WHERE Emp_Id='" + SqlValue(r.Cells["VisitorCard_EmpID"].Value.ToString()) + "' ";
                    ListSql.Add(Sql1);

                    string Sql2 = "UPDATE AuthGroupDU SET ChkAuthByEmp='1' ";
                    ListSql.Add(Sql2);
                    RetureBool = AccessDB.ExecuteSqlTran(ListSql, ref ErrorMsg);
                    if (!RetureBool)
                        bAllOk = false;
                }

            }

            CardBind();
            if (bAllOk)
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_007") + "\n" + CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_002"));
            else
                MessageBox.Show(GetString("STR_PelreVik_002"), GetString("STR_PelreVik_036"));

        }
        #endregion
        #region "tsbQRCode_Click"
        /// <summary>
        /// Shows the QR control and sets its Text to the generated string, which the control
        /// encodes as the QR image. It then enables the mail and print buttons, which both read
        /// qrCodeImgControl1.Image.
        /// </summary>
        private void tsbQRCode_Click(object sender, EventArgs e)
        {

            qrCodeImgControl1.Visible = true;
            string s = genQRCodeImage();
            qrCodeImgControl1.Text = s;
            tsbSendmail.Enabled = true;
            tsbPrintQR.Enabled = true;


        }

        /// <summary>
        /// Builds the QR payload in two encryption passes. The card number is encrypted with the
        /// McardKey bytes, and that result is wrapped with the visit start and end times and the
        /// VerifyKey bytes; the final bytes are returned as an ASCII string. Returns an empty
        /// string when no grid row is selected.
        /// </summary>
        private string genQRCodeImage()
        {
            if (dgvVisitorData.CurrentRow == null)
            {

                return "";
            }

            try
            {
                // Label failures are swallowed so a missing column header or cell never stops the
                // QR generation.
                lblQRInfo.Text = dgvVisitorData.Columns["Visitor_CName"].HeaderText + ":" + dgvVisitorData.CurrentRow.Cells["Visitor_CName"].Value.ToString() + "\r\n" +
                dgvVisitorData.Columns["VisitorCard"].HeaderText + ":" + dgvVisitorData.CurrentRow.Cells["VisitorCard"].Value.ToString();

            }
            catch
            {
            }
            Byte[] myKeyBeijing = new Byte[24];
            Byte[] myKeyShanghai = new Byte[24];
            string sql = @"SELECT [ModifyDate]
,[ModifyMan]
,[ModifyTime]
,[ParamCode]
,[ParamGroup]
,[ParamId]
,[ParamName]
,[ParamValue] 
 FROM Parameter where ParamCode in ('McardKey','VerifyKey')";
            DataTable tb = op.ExecuteQueryDataTable(sql);
            int keycode = 0;
            // The keys are filled only when exactly two Parameter rows come back; the first row's
            // ParamCode decides which row is McardKey, since the query imposes no order.
            if (tb.Rows.Count == 2)
            {
                try
                {
                    if (tb.Rows[0]["ParamCode"].ToString() == "McardKey")
                    {
                        // Each key is the ASCII bytes of ParamValue, truncated to 24 bytes; a
                        // shorter value leaves the remaining bytes of the 24-byte array as zero.
                        Byte[] mbyte = System.Text.Encoding.ASCII.GetBytes(tb.Rows[0]["ParamValue"].ToString());
                        Array.Copy(mbyte, 0, myKeyBeijing, 0, mbyte.Length > 24 ? 24 : mbyte.Length);
                        Byte[] @sbyte = System.Text.Encoding.ASCII.GetBytes(tb.Rows[1]["ParamValue"].ToString());
                        Array.Copy(@sbyte, 0, myKeyShanghai, 0, @sbyte.Length > 24 ? 24 : @sbyte.Length);
                    }
                    else
                    {
                        Byte[] mbyte = System.Text.Encoding.ASCII.GetBytes(tb.Rows[1]["ParamValue"].ToString());
                        Array.Copy(mbyte, 0, myKeyBeijing, 0, mbyte.Length > 24 ? 24 : mbyte.Length);
                        Byte[] @sbyte = System.Text.Encoding.ASCII.GetBytes(tb.Rows[0]["ParamValue"].ToString());
                        Array.Copy(@sbyte, 0, myKeyShanghai, 0, @sbyte.Length > 24 ? 24 : @sbyte.Length);
                    }

                }
                catch { }
            }
            EmpData data = new EmpData();
            // Start is Column13 date plus Column14 time with ":00" appended, and end uses Column15
            // and Column16 with ":59", so 08:30 to 17:30 becomes 08:30:00 to 17:30:59.
            data.Starttime = dgvVisitorData.CurrentRow.Cells["Column13"].Value.ToString() + " " + dgvVisitorData.CurrentRow.Cells["Column14"].Value.ToString()+":00";
            data.Endtime = dgvVisitorData.CurrentRow.Cells["Column15"].Value.ToString() + " " + dgvVisitorData.CurrentRow.Cells["Column16"].Value.ToString()+":59";

            Byte[] ret = new Byte[1024];
            int nretlen = 0;
            Byte[] cardNOdata = new Byte[0];
            int cardType = 0;
            // Card ids longer than 11 characters use card type 1: an 11-character id encrypts as
            // type 0 and a 12-character one as type 1.
            if (dgvVisitorData.CurrentRow.Cells["VisitorCard"].Value.ToString().Length > 11)
            {
                cardType = 1;
            }
            cardNOdata = System.Text.Encoding.UTF8.GetBytes(dgvVisitorData.CurrentRow.Cells["VisitorCard"].Value.ToString());
            // Output goes into the 1024-byte buffer ret and its length into nretlen, which the
            // next lines use to trim the buffer.
            DraromexSDK.mCardEncryptionData(cardNOdata, cardNOdata.Length, cardType, myKeyBeijing, ret, ref nretlen);

            Array.Resize<byte>(ref ret, nretlen);
            Byte[] ttTB = new Byte[nretlen];
            Array.Copy(ret, ttTB, nretlen);

            DateTime dtStart = DateTime.Now;
            DateTime dtEnd = Convert.ToDateTime(data.Starttime);
            DateTime dt2 = Convert.ToDateTime(data.Endtime);
            // 加入時間驗證
            String stStart = dtEnd.ToString("yyyyMMddHHmmss");
            String stEnd = dt2.ToString("yyyyMMddHHmmss");

            Byte[] retMore = new Byte[1024];
            int nretMoreLen = 0;
            Byte[] bstStart = System.Text.Encoding.ASCII.GetBytes(stStart);
            Byte[] bstEnd = System.Text.Encoding.ASCII.GetBytes(stEnd);
            // Takes the first pass's trimmed output as input and writes the final payload into
            // retMore, with its length in nretMoreLen.
            int dwretMultiLen = DraromexSDK.mCardTimeLimitedEncryptionData(ttTB, nretlen, bstStart, bstEnd, myKeyShanghai, retMore, ref nretMoreLen);
            Array.Resize<byte>(ref retMore, nretMoreLen);

            string strdidhex = System.Text.Encoding.ASCII.GetString(retMore);

            return strdidhex;

        }

        #endregion

        #region "qrCode列印"
        /// <summary>
        /// printFont, titleFont and pringIMG are set before Print because pd_PrintPage reads those
        /// fields rather than building its own; zero margins let the layout coordinates start at
        /// the page edge.
        /// </summary>
        private void tsbPrintQR_Click(object sender, EventArgs e)
        {
            try
            {
                printFont = new Font(Control.DefaultFont.FontFamily.Name, 10);
                titleFont = new Font(Control.DefaultFont.FontFamily.Name, 15);

                PrintDocument pd = new PrintDocument();

                Margins margins = new Margins(0, 0, 0, 0);
                pd.DefaultPageSettings.Margins = margins;
                pringIMG = qrCodeImgControl1.Image;
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();

            }
            finally
            {
            }
        }
        // 實際列印區塊
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {

            // The department name comes from the first dept row with a null parentCode; with no
            // such row the title shows only the localized heading.
            DataTable tb = op.ExecuteQueryDataTable("select * from dept where parentCode is null");
            string dept = "";
            if (tb.Rows.Count > 0)
            {
                dept = tb.Rows[0]["name"].ToString().Trim();
            }

            string title = dept + "\r\n訪客單";
            // The literal heading is a placeholder replaced by the STR_ucSendVisitorCard_Print1
            // resource, giving a two-line title of department over heading.
            title = title.Replace("訪客單", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print1"));

            StringFormat stringFormat = new StringFormat();
            Font f1 = new Font(Control.DefaultFont.FontFamily.Name, 16);
            SolidBrush b = new SolidBrush(Color.Black);

            int leftMar = 30;
            float topMar = 50;
            RectangleF box1 = new RectangleF(0, 10, 300, topMar);
            stringFormat.Alignment = StringAlignment.Center;

            ev.Graphics.DrawString(title, titleFont, b, box1, stringFormat);

            double dmetor = 39.37007874015748;
            topMar += 30;
            // The QR image is square, 6 × 39.370… ≈ 236.2 units a side, drawn at x 30, y 80;
            // topMar then moves to 80 + 236.2 + 30 = 346.2.
            ev.Graphics.DrawImage(pringIMG, leftMar, topMar, (float)(6f * dmetor), (float)(6f * dmetor));
            topMar += (float)(6f * dmetor) + 30f;
            stringFormat.Alignment = StringAlignment.Near;
            // Only the later Far alignment applies to the label block, right-aligned in a 100-wide
            // box so the labels end where the values box starts at x 130.
            box1 = new RectangleF(leftMar, topMar, 100, 80);
            stringFormat.Alignment = StringAlignment.Far;

            // Each literal label is a placeholder swapped for its STR_ucSendVisitorCard_Print2 to
            // Print4 resource, keeping the three-line layout that matches the values drawn beside
            // it.
            title = "訪客姓名:\r\n受訪者:\r\n拜訪日期:";
            title = title.Replace("訪客姓名:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print2"));
            title = title.Replace("受訪者:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print3"));
            title = title.Replace("拜訪日期:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print4"));


            ev.Graphics.DrawString(title, printFont, b, box1, stringFormat);

            box1 = new RectangleF(100 + leftMar, topMar, 200, 80);
            title = dgvVisitorData.CurrentRow.Cells["Visitor_CName"].Value.ToString() + "\r\n" +
                dgvVisitorData.CurrentRow.Cells["dataGridViewTextBoxColumn3"].Value.ToString();

            title+="\r\n"+dgvVisitorData.CurrentRow.Cells["Column13"].Value.ToString() +" "+dgvVisitorData.CurrentRow.Cells["Column14"].Value.ToString();
            stringFormat.Alignment = StringAlignment.Near;
            ev.Graphics.DrawString(title, printFont, b, box1, stringFormat);


            // Adds 60 plus the 30 left margin, moving from 346.2 to 436.2 for the signature label.
            topMar += 60 + leftMar;
            box1 = new RectangleF(leftMar, topMar, 100, 20);
            title = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print5");
            stringFormat.Alignment = StringAlignment.Far;
            ev.Graphics.DrawString(title, printFont, b, box1, stringFormat);

            Pen p = new Pen(Color.Black, 1);
            topMar += 20;
            // The signature line sits 20 units below the label, at 456.2, running from x 130 to
            // 250.
            ev.Graphics.DrawLine(p, 100 + leftMar, (int)topMar, 250, (int)topMar);
            ev.HasMorePages = false;

        }
        #endregion
        #region "Send emai"
        /// <summary>
        /// Mails the visitor a pass with the rendered layout embedded inline. doSaveQRFormToImage
        /// must run first because the message links visitorqrcode.jpg from the working directory.
        /// loadMail is called before the struMail settings are read.
        /// </summary>
        private void tsbSendmail_Click(object sender, EventArgs e)
        {
            doSaveQRFormToImage();

            EmpData emp = new EmpData();
            try
            {
                // Starttime and Endtime here hold Column13 and Column14, so the mail shows those
                // two values joined by " ～ " rather than a start and end pair.
                emp.EmpName = dgvVisitorData.CurrentRow.Cells["Visitor_CName"].Value.ToString();
                emp.Starttime = dgvVisitorData.CurrentRow.Cells["Column13"].Value.ToString();
                emp.Endtime = dgvVisitorData.CurrentRow.Cells["Column14"].Value.ToString();

                emp.EmpMail = dgvVisitorData.CurrentRow.Cells["Column17"].Value.ToString();

            }
            catch (Exception exee)
            {

            }
            // A visitor without an e-mail address gets a message and nothing is sent.
            if (emp.EmpMail.Length == 0)
            {
                string strMsg = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_003");
                MessageBox.Show(strMsg);
                return;
            }
            loadMail();

            // 設置郵件主體
            string mailbody =
@"<html>
                         <body>
                         <img src='cid:EmbeddedContent_1' />
                         </body>
                         </html>";
            mailbody = @"<html>
                        <p>{0} 先生/小姐您好：</p>
<p><br /> 您的拜訪資訊如下:&nbsp;<br /> 拜訪時間:{1}&nbsp;<br />受訪人:{2} <br />請於 {1} 至櫃檯辦理換證 <br /> 以下為二維碼門禁進出憑證，請自行列印或拍照存於手機中。&nbsp;</p>
                         <body>
                         <img src='cid:EmbeddedContent_1' />
                         </body>
                         </html>";
            // The resource text replaces both literal templates; {0} is the visitor name, {1} the
            // Column13 ～ Column14 text, {2} the value from dataGridViewTextBoxColumn3.
            mailbody = CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_mailbody");
            mailbody = mailbody.Replace("{0}", emp.EmpName);
            mailbody = mailbody.Replace("{1}", emp.Starttime+" ～ "+emp.Endtime);
            mailbody = mailbody.Replace("{2}", dgvVisitorData.CurrentRow.Cells["dataGridViewTextBoxColumn3"].Value.ToString());


            // 開始連線
            int port = 25;
            try
            {
                // A missing or non-numeric Smtpport keeps the default port 25.
                port = Convert.ToInt32(struMail.Smtpport);
            }
            catch
            {
            }
            try
            {
                SmtpClient smtpclient = new SmtpClient(struMail.Smtpserver, port);//設定使用 SMTP server

                NetworkCredential networkcredential = new NetworkCredential(struMail.Loginid, struMail.Loginpass);// 登入 SMTP server

                smtpclient.Credentials = networkcredential;
                using (MailMessage mmessage = new MailMessage(struMail.Mailfrom, emp.EmpMail))
                {

                MemoryStream ms = new MemoryStream();
                // Writes the bare QR image to hamsqr.jpg in the working directory; only
                // visitorqrcode.jpg is attached to the message.
                qrCodeImgControl1.Image.Save("hamsqr.jpg", ImageFormat.Jpeg);

                mmessage.Subject = struMail.Mailsubject;

                // textView carries the HTML body and htmlView the tag-stripped plain text produced
                // by the regex.
                AlternateView textView = AlternateView.CreateAlternateViewFromString(mailbody, Encoding.UTF8, MediaTypeNames.Text.Html);
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(Regex.Replace(mailbody, "<[^>]+?>", string.Empty),
                Encoding.UTF8, MediaTypeNames.Text.Plain);

                string mediaType = MediaTypeNames.Image.Jpeg;

                // The linked image gets ContentId EmbeddedContent_1 so the body's
                // cid:EmbeddedContent_1 reference shows it inline; it is attached to the HTML
                // view, not the message.
                LinkedResource logo = new LinkedResource("visitorqrcode.jpg", mediaType);
                logo.ContentId = "EmbeddedContent_1";
                logo.ContentType.MediaType = mediaType;
                logo.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
                logo.ContentType.Name = logo.ContentId;
                logo.ContentLink = new Uri("cid:" + logo.ContentId);
                textView.LinkedResources.Add(logo);

                // In multipart/alternative the last part added is the preferred one, so the HTML
                // view comes after the plain one.
                mmessage.AlternateViews.Add(htmlView);
                mmessage.AlternateViews.Add(textView);
                mmessage.IsBodyHtml = true;

                smtpclient.Send(mmessage);//寄出信件   
                string strMsg = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_001");
                MessageBox.Show(strMsg);
                }

            }
            catch (Exception ce)
            {
                // Any failure in connecting, reading the attachment file or sending is reported
                // with the exception text appended.
                string strMsg = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_002");
                MessageBox.Show(strMsg + ce.Message);
            }
        }
        #endregion
        #region "doSaveQRFormToImage"
        /// <summary>
        /// Redraws the printed pass onto a 400 × 600 white bitmap and saves it as visitorqrcode.jpg
        /// in the working directory for the mail handler. It also sets printFont, titleFont and
        /// pringIMG from the current QR image.
        /// </summary>
        private void doSaveQRFormToImage()
        {
            printFont = new Font(Control.DefaultFont.FontFamily.Name, 10);
            titleFont = new Font(Control.DefaultFont.FontFamily.Name, 15);

            pringIMG = qrCodeImgControl1.Image;


            Image pic = new Bitmap(400, 600);
            Graphics pic_g = Graphics.FromImage(pic);
            pic_g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            pic_g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            pic_g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            pic_g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            pic_g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            pic_g.Clear(Color.White);
            DataTable tb = op.ExecuteQueryDataTable("select * from dept where parentCode is null");
            string dept = "";
            if (tb.Rows.Count > 0)
            {
                dept = tb.Rows[0]["name"].ToString();
            }

            string title = dept + "\r\n訪客單";
            title = title.Replace("訪客單", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print1"));


            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            Font f1 = new Font(Control.DefaultFont.FontFamily.Name, 16);
            SolidBrush b = new SolidBrush(Color.Black);

            float topMar = 50;
            RectangleF box1 = new RectangleF(0, 10, 400, topMar);

            pic_g.DrawString(title, titleFont, b, box1, stringFormat);

            double dmetor = 39.37007874015748;
            topMar += 30;

            // The same 236.2-unit QR square as the printout, moved to x 100 so it sits roughly
            // centred on the 400-wide bitmap; topMar again becomes 346.2.
            pic_g.DrawImage(pringIMG, 100, topMar, (float)(6f * dmetor), (float)(6f * dmetor));
            topMar += (float)(6f * dmetor) + 30f;
            stringFormat.Alignment = StringAlignment.Near;
            // Labels are right-aligned in the left half (0-200) and values left-aligned in the
            // right half (200-400), meeting at the centre line.
            box1 = new RectangleF(0, topMar, 200, 80);
            stringFormat.Alignment = StringAlignment.Far;

            title = "訪客姓名:\r\n受訪者:\r\n拜訪日期:";
            title = title.Replace("訪客姓名:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print2"));
            title = title.Replace("受訪者:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print3"));
            title = title.Replace("拜訪日期:", CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print4"));


            pic_g.DrawString(title, printFont, b, box1, stringFormat);

            box1 = new RectangleF(200, topMar, 200, 80);
            title = dgvVisitorData.CurrentRow.Cells["Visitor_CName"].Value.ToString() + "\r\n" +
                dgvVisitorData.CurrentRow.Cells["dataGridViewTextBoxColumn3"].Value.ToString();

            title += "\r\n" + dgvVisitorData.CurrentRow.Cells["Column13"].Value.ToString() + " " + dgvVisitorData.CurrentRow.Cells["Column14"].Value.ToString();
            stringFormat.Alignment = StringAlignment.Near;
            pic_g.DrawString(title, printFont, b, box1, stringFormat);


            // Moves from 346.2 to 476.2; the signature line then lands at 496.2, from x 100 to
            // 300, inside the 600-high bitmap.
            topMar += 130;
            box1 = new RectangleF(0, topMar, 100, 20);
            title = CommLibrary.CommMsg.GetTextSTRINGS("STR_ucSendVisitorCard_Print5");
            stringFormat.Alignment = StringAlignment.Far;
            pic_g.DrawString(title, printFont, b, box1, stringFormat);

            Pen p = new Pen(Color.Black, 1);
            topMar += 20;
            pic_g.DrawLine(p, 100, (int)topMar, 300, (int)topMar);

            pic_g.Save();
            pic_g.Dispose();

            // An older file is deleted first so the new JPEG replaces it.
            if (File.Exists("visitorqrcode.jpg"))
            {
                File.Delete("visitorqrcode.jpg");
            }

            pic.Save("visitorqrcode.jpg", ImageFormat.Jpeg);
            pic.Dispose();

        }

        #endregion
    }
}
