/*
 * Runs a Windows Forms maintenance tool for OLE DB (Access/Jet) databases. Its tabs cover an
 * ad-hoc query grid, a verify-then-upgrade of the local schema (ConnStr) against a standard
 * database (ConnStrStand), a dump-file decoder and table clearer, generators that turn
 * schema-based SQL templates into C# snippets, a designer-file control-type rewriter, and a helper
 * that matches designer Text assignments to language keys. Verify and Upgrade run on worker
 * threads and log through SetText into lbMess. Verify fills dtCompareTable, dtCompareColumn and
 * dtCompareEventCode, and Upgrade reads them, so Upgrade is only enabled after a Verify that found
 * differences. doGetOLETableSchema seeds every generator tab from one INSERT/UPDATE/SELECT
 * template built from the chosen table's columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Data.OleDb;
using CommLibrary;

namespace HAMSDBManager
{
    public partial class frmDBMain : Form
    {
        /// <summary>
        /// Matches SetText's signature, so SetText can hand itself to Control.Invoke when a worker
        /// thread calls it.
        /// </summary>
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Log target for SetText. It is static, so every instance of the form shares it. The
        /// Verify and Upgrade buttons set it to lbMess before starting their thread, because
        /// SetText dereferences it on every call.
        /// </summary>
        public static ListBox _ListBox;
     
        /// <summary>
        /// Holds the worker most recently started by Verify or Upgrade. Each click starts a new
        /// thread and overwrites this reference; nothing joins it.
        /// </summary>
        private Thread othread;

        /// <summary>
        /// Context menu shown by dgvData_MouseClick. The same instance is reused for every
        /// right-click on the query grid.
        /// </summary>
        ContextMenu m = new ContextMenu();
        /// <summary>
        /// Schema table of the local database. Verify fills it with the table list first and then
        /// reuses it for the column list.
        /// </summary>
        DataTable dtFirst;
        /// <summary>
        /// Schema table of the standard database, filled in the same two stages as dtFirst.
        /// </summary>
        DataTable dtSecond;
        /// <summary>
        /// Tables found by CompareTables as needing to be added. CompareColumns, CompareEventCode,
        /// AddTable and Verify's final summary all read it.
        /// </summary>
        DataTable dtCompareTable;
        /// <summary>
        /// Columns to add, produced by CompareColumns. UpdateColumn reads TABLE_NAME, COLUMN_NAME,
        /// DATA_TYPE and CHARACTER_MAXIMUM_LENGTH from each of its rows.
        /// </summary>
        DataTable dtCompareColumn;
        /// <summary>
        /// Rows of the compared data table, produced by CompareEventCode. UpdateEventCode reads its
        /// row count, so Verify must run before Upgrade.
        /// </summary>
        DataTable dtCompareEventCode;
        /// <summary>
        /// Full contents of the compared table in the local database (first) and the standard
        /// database (second).
        /// </summary>
        DataTable dtFirstEventCode;
        DataTable dtSecondEventCode;
        /// <summary>
        /// Key columns handed to CompareDataTables. clear() gives it one slot, which CompareTables
        /// fills. CompareColumns and CompareEventCode replace it with two-slot arrays.
        /// </summary>
        DataColumn[] dcCompare;

        /// <summary>
        /// Builds the designer layout only; the database table list is loaded later in
        /// frmDBMain_Load.
        /// </summary>
        public frmDBMain()
        {
            InitializeComponent();
        }


      


        /// <summary>
        /// Retrieve button. Runs the query text against op and binds the result to dgvData.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string strSQL = "SELECT * FROM " + this.tsbTableList.Text + " ";
            // The query comes from txtSelect, which picking a table fills with a SELECT TOP 100
            // statement. The trailing space keeps it apart from any condition appended next.
            strSQL = txtSelect.Text + " ";
            // The placeholder "where condition", in any letter case, means no filter. Any other
            // text is appended verbatim, so it must start with WHERE or another valid clause.
            if (txtWhere.Text.ToLower() != "where condition")
            {
                strSQL += txtWhere.Text;
            }
            try
            {
                // Binds the first table of the returned DataSet. The placeholder comes back only
                // after success, so on any exception the grid and the typed condition are left as
                // they were.
                dgvData.DataSource = op.ExecuteQuery(strSQL).Tables[0];
                txtWhere.Text = "where condition";
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// 視窗開啟時讀取DB，並出現資料表名稱
        /// </summary>
        private void frmDBMain_Load(object sender, EventArgs e)
        {
            //初始路徑
            tslbldbfile.Text = clHAMSConnection.HamsPath;

            // Lets the Verify and Upgrade threads touch tsbUpgrade and call Close without
            // marshalling. Log lines still go through SetText's Invoke path.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Clears the table selection before doLoadTable rebinds the list.
            tsbTableList.SelectedIndex = -1;
            // Sets the default name prefix for generated parameter code. Editing tsPreFix or
            // tsSufFix later overwrites it through tsPreFix_TextChanged.
            clMDBFunction.sPreFix = "txt";
            // Opens clHAMSConnection.HAMSString at once. A connection failure here is not caught
            // inside the handler.
            doLoadTable();
        }
        /// <summary>
        /// 讀取資料表清單
        /// </summary>
        private void doLoadTable()
        {
            // Lists user tables of the current HAMS database into the query tab's combo box and
            // points op at the same database.
            DataTable dt = null;
            // Gets the OLE DB provider factory by its invariant name, so the connection is created
            // through the generic DbConnection API.
            DbProviderFactory fac = DbProviderFactories.GetFactory("System.Data.OleDb");

            using (DbConnection cnn = fac.CreateConnection())
            {
                cnn.ConnectionString = clHAMSConnection.HAMSString;
                cnn.Open();

                // The four-part restriction array filters on TABLE_TYPE only. Its value "Table"
                // keeps views and system tables out of the list.
                dt = cnn.GetSchema("Tables", new String[] { null, null, null, "Table", });
            }
            
            List<string> t = new List<string>();
            // Column index 2 of the OLE DB Tables schema is TABLE_NAME; only the names go into the
            // list.
            for (int i = 0; i < dt.Rows.Count; i++) t.Add(dt.Rows[i][2].ToString());
            // Binds the list of names to the combo box inside the tool strip item.
            tsbTableList.ComboBox.DataSource = t;
            // Queries from the Retrieve button now run against the same database whose tables were
            // just listed.
            op.ConnStr = clHAMSConnection.HAMSString;
          
        }

        /// <summary>
        /// Builds and shows a context menu on a right-click in the query grid. Other mouse buttons
        /// do nothing.
        /// </summary>
        private void dgvData_MouseClick(object sender, MouseEventArgs e)
        {
         
            if (e.Button == MouseButtons.Right)
            {
                MenuItem mi = new MenuItem("Add to where conditon");

                mi.MenuItems.Add(mi);
                // Only this first item is wired; clicking it copies its caption into txtWhere
                // through mi_Click.
                mi.Click += new System.EventHandler(this.mi_Click);
                // Inserted at the top of the menu, then shown at once at the click point relative
                // to the sender grid.
                m.MenuItems.Add(0, mi);
                if (sender != null)
                {
                    m.Show(sender as DataGridView, new Point(e.X, e.Y));
                }

                // These extra entries have no Click handler attached here, so choosing them
                // changes nothing.
                m.MenuItems.Add(new MenuItem("Add to where conditon"));
                m.MenuItems.Add(new MenuItem("Copy"));

                m.MenuItems.Add(new MenuItem("Paste"));
                // HitTest gives -1 for RowIndex when the click is outside any data row, such as on
                // a header. The row-specific entry is then left out.
                int currentMouseOverRow = this.dgvData.HitTest(e.X, e.Y).RowIndex;
                if (currentMouseOverRow >= 0)
                {
                    m.MenuItems.Add(new MenuItem(string.Format("Do something to row {0}", currentMouseOverRow.ToString())));
                }
                // Shown at the mouse position in grid coordinates, after the extra entries were
                // added.
                m.Show(this.dgvData, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Replaces the whole condition box with the caption of the menu item that raised the
        /// event.
        /// </summary>
        void mi_Click(object sender, EventArgs e)
        { 
            this.txtWhere.Text= ((MenuItem)sender).Text;
        }

        /// <summary>
        /// Wired to CellDoubleClick. Turns the double-clicked cell into an equality condition on
        /// its column.
        /// </summary>
        private void dgvData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // DataPropertyName is the bound DataTable column name, so the condition uses the
            // database field name and not the header text.
            string s = dgvData.Columns[e.ColumnIndex].DataPropertyName;
           
           
            if (txtWhere.Text.ToLower() == "where condition")
            {

              
                // Starts a fresh condition when only the placeholder is present. The value is
                // trimmed and single quotes are doubled, so a cell holding it's becomes where
                // col='it''s'.
                this.txtWhere.Text = "where " + s + "='" + this.dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim().Replace("'", "''") + "'";
                 
                
            }
           
             else    
           {

                // A condition already exists, so the new term is appended. The column's type is
                // looked up in the bound DataTable by name.
                DataTable dt=(DataTable)this.dgvData.DataSource;
               string sType= dt.Columns[dgvData.Columns[e.ColumnIndex].DataPropertyName].DataType.ToString();

               switch (sType)
               {
                   // Only string columns add a term, and no connector is inserted. Press +And or
                   // +Or first so the appended text stays valid SQL.
                   case "System.String":
                this.txtWhere.Text += s + "='" + this.dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim().Replace("'", "''") + "'";
                       break;
               }
           
           
           }
        }

        /// <summary>
        /// Double-clicking the condition box restores the placeholder, which the Retrieve handler
        /// reads as "no filter".
        /// </summary>
        private void txtWhere_DoubleClick(object sender, EventArgs e)
        {
            this.txtWhere.Text = "where condition";
        }
       

        /// <summary>
        /// Double-clicking the path box on the Other tab opens a file picker for the dump file that
        /// dorb01 reads.
        /// </summary>
        private void toolStripTextBox1_DoubleClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.tstxtFile.Text = openFileDialog1.FileName;
            }
        }


        #region[多Tab功能]

        /// <summary>
        /// Execute button. Runs the routine for each option button that is checked.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (rbOther01.Checked) {
                dorb01();
            }
            if (rbOther02.Checked)
            {
                dorb02(); 
            
            }
        }
        /// <summary>
        /// <para>營渡定義分析</para>
        /// <para>瞭解系統檔案格式並轉出可已分析格式</para>
        /// </summary>
        private void dorb01() { 
        
           // Reads the dump file line by line and writes one CSV line per input line.
           string[] lines= File.ReadAllLines(this.tstxtFile.Text);
           string[] executeOutput = new string[lines.Length];  
            
           for (int i = 0; i < lines.Length; i++)
           {
               // Drops the first seven characters of each line and strips the spaces; the rest is
               // parsed as hex. A line shorter than seven characters throws, and that stops the
               // whole run.
               string sData = lines[i].Substring(7).Replace(" ", "");
               byte[] temp = CommLibrary.CommMsg.HexStrToBytes(sData);
               
               // Bytes 0 to 9 become the identifier string.
               string sID = CommLibrary.CommMsg.ByteArrayToString(temp,0,10);
               // Bytes 10 to 13 hold a packed timestamp and are passed in reverse order, so byte
               // 13 becomes inByte1 inside GetTimeFrom4Bytes.
               DateTime outDateTime = GetTimeFrom4Bytes(temp[13], temp[12], temp[11], temp[10]);
               // Keeps only the low nibble of byte 14 as two hex digits; a byte of 0x25 gives
               // "05".
               string sDelete = (temp[14] & 0x0F).ToString("X2"); 
               // The output line has the form id,yyyy/MM/dd,HH:mm:ss,flag. A timestamp that failed
               // to decode prints as the default DateTime.
               executeOutput[i] = sID + "," + outDateTime.ToString("yyyy/MM/dd") + "," + outDateTime.ToString("HH:mm:ss") + "," + sDelete; 


           }

           // The output goes beside the input with ".out" appended to its name, and replaces any
           // earlier output file.
           File.WriteAllLines(this.tstxtFile.Text + ".out", executeOutput);  
        
        }

        /// <summary>
        /// Deletes every row from each table in the query tab's table list, apart from the listed
        /// exceptions.
        /// </summary>
        private void dorb02()
        {
            for (int i = 0; i < tsbTableList.Items.Count; i++) {
                 
               string sTableName=tsbTableList.Items[i].ToString();

                // The check uses IndexOf on a comma-joined string. A table whose upper-cased name
                // appears anywhere inside it is kept, so a table named EVENT is skipped too
                // because it occurs in EVENTCODE.
                string except = "CUSTOMDEVICE,EVENTCODE,PARAMETER,SCHEDULECLASSIFY,SCHEDULEEXPORTFIELD,SYSTEMPROGRAM,USERPGM,";
                if (except.IndexOf(sTableName.ToUpper())<0)
                {
                     
                    string strSQL = "DELETE FROM " + sTableName + " ";
                    try
                    {
                        // A failed DELETE on one table is ignored and the loop moves on, so the
                        // final "OK!" does not mean every table was emptied.
                        op.ExecuteNoQuery(strSQL);
                    }
                    catch
                    {
                    }
                
                }   
           
           
           }
            MessageBox.Show("OK!");
        }

        /// <summary>
        /// 將4 bytes轉成時間格式
        /// </summary>
        /// <param name="inByte1"></param>
        /// <param name="inByte2"></param>
        /// <param name="inByte3"></param>
        /// <param name="inByte4"></param>
        /// <returns></returns>
        private DateTime GetTimeFrom4Bytes(byte inByte1,byte inByte2,byte inByte3,byte inByte4)
        {


            // Unpacks a bit-field timestamp: 6 bits of second, 6 of minute, 5 of hour, 5 of day, 4
            // of month and 6 of year offset, spread across the four bytes. For example inByte1..4
            // = 0x85,0xC3,0x44,0x41 gives second 5, minute 14, hour 12, day 2, month 5 and year
            // offset 16.
            int second = inByte1 & 0x3F;
            // Minute takes the low nibble of inByte2 as its high four bits and the top two bits of
            // inByte1 as its low two bits.
            int min = ((inByte2 & 0x0F) << 2) | ((inByte1 & 0xC0) >> 6);
            // Hour takes bit 0 of inByte3 as its high bit and the high nibble of inByte2 as its
            // low four bits.
            int hour = ((inByte3 & 0x01) << 4) | ((inByte2 & 0xF0) >> 4);
            int day = (inByte3 & 0x3E) >> 1;
            // Month takes the low two bits of inByte4 as its high bits and the top two bits of
            // inByte3 as its low bits.
            int month = ((inByte4 & 0x03) << 2) | ((inByte3 & 0xC0) >> 6);
            // The top six bits of inByte4 are years after 2000, so the year range is 2000 to 2063.
            int year = 2000+((inByte4 & 0xFC) >> 2);
            DateTime dt;
            try
            {
                dt = new DateTime(year, month, day, hour, min, second);
            }
            catch
            {
                // Any field combination that is not a real date, such as month 0 or day 31 in a
                // 30-day month, yields the default DateTime instead of throwing.
                dt = new DateTime();
            }
            return dt;

           

        }

        
        /// <summary>
        /// Reads six BCD bytes starting at istart, in the order year, month, day, hour, minute,
        /// second.
        /// </summary>
        private DateTime GetTimeFrom6Bytes(byte[] inByte, int istart)
        {
            if (inByte.Length >= 6)
            {
                //依BCD code轉換值
                int second = BCD2Int32(inByte[5 + istart]);
                int min = BCD2Int32(inByte[4 + istart]);
                int hour = BCD2Int32(inByte[3 + istart]);
                int day = BCD2Int32(inByte[2 + istart]);
                int month = BCD2Int32(inByte[1 + istart]);
                int year = (2000 + BCD2Int32(inByte[0 + istart]));
                DateTime dt;
                try
                {
                    dt = new DateTime(year, month, day, hour, min, second);
                }
                catch
                {
                    // A decoded combination that is not a valid date returns DateTime.MinValue.
                    dt = DateTime.MinValue;
                }

                return dt;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
        private int BCD2Int32(byte inByte)
        {
            // Treats the high nibble as tens and the low nibble as units, so 0x59 becomes 59.
            return ((inByte & 0xF0) >> 4) * 10 + (inByte & 0x0F);
        }
        #endregion

        #region [Verion Manger]
        /// <summary>
        /// Verify button. Clears the log and compare keys, then runs Verify on a new background
        /// thread so the UI stays responsive while it logs.
        /// </summary>
        private void tsbVerify_Click(object sender, EventArgs e)
        {
            clear();
            // Must be set before the thread starts, because the first SetText call dereferences
            // _ListBox.
            _ListBox = lbMess;
            othread = new Thread(new ThreadStart(Verify));
            this.othread.Start();
        }

        /// <summary>
        /// Resets the one-slot key array that CompareTables fills, and empties the message log.
        /// </summary>
        private void clear()
        {
            dcCompare = new DataColumn[1];
            lbMess.Items.Clear();
        }

        /// <summary>
        /// The order matters. CompareTables must run before CompareColumns, which drops columns of
        /// tables that will be added whole, and before CompareEventCode, which skips its check when
        /// the table itself is missing.
        /// </summary>
        public void Verify()
        {
            string strFirst = "本地";
            string strSecond = "標準";

            try
            {               
                SetText("==========開始驗證資料庫==========");
                // CheckConn throws on a connection failure, which jumps straight to the catch
                // below and ends the verification.
                CheckConn();
                dtFirst = ShowTables(Properties.Settings.Default.ConnStr, strFirst);
                dtSecond = ShowTables(Properties.Settings.Default.ConnStrStand, strSecond);
                CompareTables();

                // dtFirst and dtSecond are reused: after the table comparison they hold the full
                // column schema of each database.
                dtFirst = ShowColumns(Properties.Settings.Default.ConnStr, strFirst);
                dtSecond = ShowColumns(Properties.Settings.Default.ConnStrStand, strSecond);
                CompareColumns();

                // The table whose rows are compared comes from the CompareTable setting.
                CompareEventCode(Properties.Settings.Default.CompareTable);

                SetText("==========驗證完成==========");

                // All three result tables exist by now, because each compare step creates its
                // result first. No differences anywhere means nothing to upgrade.
                if (dtCompareColumn.Rows.Count == 0 && dtCompareTable.Rows.Count == 0 && dtCompareEventCode.Rows.Count == 0)
                {
                    DialogResult result = MessageBox.Show("當前資料庫已是最新！", "資料庫檢查完成", MessageBoxButtons.OK);
                }
                else
                {
                    // Set from the worker thread. Upgrade is enabled only through this path.
                    this.tsbUpgrade.Enabled = true;
                    DialogResult result = MessageBox.Show("資料庫檢查完成！可以開始Upgrade！", "提示", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {

                // Any failure is logged as two lines and leaves the Upgrade button's state
                // unchanged.
                SetText(ex.Message.ToString());
                SetText("比對已停止！");
            }
        }

        /// <summary>
        /// EventCode與Schedule Export 內容檢查
        /// </summary>
        /// <param name="strTableName"></param>
        public void CompareEventCode(string strTableName)
        {
            // Created before any early return, so Verify and UpdateEventCode always see a table
            // and read a row count of 0 when the check is skipped.
            dtCompareEventCode = new DataTable();
            //確認當DB內沒有EventCode時不進行比對
            foreach (DataRow r in dtCompareTable.Rows)
            {
                // When the table is itself missing locally it will be copied whole, so row-level
                // comparison is skipped.
                if (r["TABLE_NAME"].Equals(strTableName))
                    return;
            }


            SetText("");
            SetText("==========開始檢查是否有新增" + strTableName + "==========");
        



            // Loads every row of the table from both databases through ShowData.
            dtFirstEventCode = ShowData(Properties.Settings.Default.ConnStr, strTableName);
            dtSecondEventCode = ShowData(Properties.Settings.Default.ConnStrStand, strTableName);

            //Eventcode與Scheudel Exp 
            dcCompare = new DataColumn[2];
            dcCompare[0] = dtFirstEventCode.Columns["EventCode_Id"];
            dcCompare[1] = dtFirstEventCode.Columns["Product_Id"];


            DataTableFunctions funOne = new DataTableFunctions();
            // The standard table goes first and the local table second. The rows returned are
            // reported as rows to add locally.
            dtCompareEventCode = funOne.CompareDataTables(dtSecondEventCode, dtFirstEventCode, dcCompare);



            if (dtCompareEventCode.Rows.Count > 0)
            {
                SetText("本次更新共需要新增" + dtCompareEventCode.Rows.Count.ToString() + "筆資料到" + strTableName);
                foreach (DataRow dr in dtCompareEventCode.Rows)
                {

                    // Each log line shows both key column names with their values and the
                    // EventCode_Name value, so the table must have that column.
                    SetText(dcCompare[0].ToString() + ": [" + dr["EventCode_Id"].ToString() + "] " +
                            dcCompare[1].ToString() + ": [" + dr["Product_Id"].ToString() +
                             "] Name: [" + dr["EventCode_Name"].ToString() + "]");

                }
            }
            else
                SetText(strTableName + "比對OK！");

            SetText("");
            
        }

        /// <summary>
        /// 比較[資料欄位],DataColumn內容皆為TABLE_NAME,COLUMN_NAME
        /// </summary>
        public void CompareColumns()
        {

            // Finds columns that the standard database has and the local one lacks, keyed on table
            // name plus column name.
            SetText("");
            SetText("==========開始檢查是否有新增欄位==========");
            //比對Column
            dtCompareColumn = new DataTable();

            dcCompare = new DataColumn[2];
            dcCompare[0] = dtFirst.Columns["TABLE_NAME"];
            dcCompare[1] = dtFirst.Columns["COLUMN_NAME"];


            DataTableFunctions fun = new DataTableFunctions();
            // The standard schema goes first and the local schema second. The rows returned become
            // the columns that UpdateColumn adds.
            dtCompareColumn = fun.CompareDataTables(dtSecond, dtFirst, dcCompare);

            //比較內容予dtCompareTable相同時移除,因為dtCompareTable已包含所有內容
            foreach (DataRow r in dtCompareTable.Rows)
            {
                // Walks backwards so RemoveAt does not shift rows that are still to be checked.
                // Columns of tables listed in dtCompareTable are removed, because AddTable copies
                // those tables with all their columns.
                for (int i = dtCompareColumn.Rows.Count - 1; i >= 0; i--)
                {

                    if (r["TABLE_NAME"].ToString().Equals(dtCompareColumn.Rows[i]["TABLE_NAME"]))
                    {

                        dtCompareColumn.Rows.RemoveAt(i);
                    }

                }
            }



            if (dtCompareColumn.Rows.Count > 0)
            {
                // The count is taken after the removal, so it covers only columns to add to tables
                // that already exist.
                SetText("本次更新共需要新增" + dtCompareColumn.Rows.Count.ToString() + "個欄位");
                foreach (DataRow dr in dtCompareColumn.Rows)
                {
                    SetText("[Table:" + dr["TABLE_NAME"] + "   Column: " + dr["COLUMN_NAME"] + "]");
                }
            }
            else
                SetText("資料欄位比對OK！");

        }

       /// <summary>
        /// 取得 COLUMN_NAME DATA_TYPE CHARACTER_MAXIMUM_LENGTH
        /// </summary>
        /// <param name="strConn">連線字串</param>
        /// <param name="str">LOCAL || STANDARD</param>
        /// <returns></returns>
        public DataTable ShowColumns(string strConn, string str)
        {

            
            // Returns the OLE DB Columns schema for the whole database. Its rows carry TABLE_NAME,
            // COLUMN_NAME, DATA_TYPE and CHARACTER_MAXIMUM_LENGTH, which CompareColumns and
            // UpdateColumn rely on.
            DataTable dt = new DataTable();

            using (OleDbConnection sqlCn = new OleDbConnection(strConn))
            {
                sqlCn.Open();
                dt = (sqlCn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, null }));
            }
            return dt;

        }

        /// <summary>
        /// 比較[資料表],DataColumn內容皆為TABLE_NAME
        /// </summary>
        public void CompareTables()
        {
            // Finds tables that the standard database has and the local one lacks, comparing on
            // TABLE_NAME alone.
            SetText("");
            SetText("==========開始比對資料表==========");

            dtCompareTable = new DataTable();

            // Writes slot 0 of the array that clear() sized to one, so clear() must run before
            // this method.
            dcCompare[0] = dtFirst.Columns["TABLE_NAME"];

                   
            DataTableFunctions fun = new DataTableFunctions();
            // The standard list goes first and the local list second. The rows returned are the
            // tables that AddTable creates.
            dtCompareTable = fun.CompareDataTables(dtSecond, dtFirst, dcCompare);
       
            if (dtCompareTable.Rows.Count > 0)
            {
                SetText("本次更新共需要增加" + dtCompareTable.Rows.Count.ToString() + "張Table");
                foreach (DataRow dr in dtCompareTable.Rows)
                {
                    SetText("[Table:" + dr["TABLE_NAME"] + "]");
                }
            }
            else
                SetText("資料表比對成功！");
        }

        /// <summary>
        /// 取得 資料庫內所有資料表之資料類型
        /// </summary>
        /// <param name="strConn"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public  DataTable ShowTables(string strConn, string str )
        {

            //DataTable表[TABLES],目的是為了取得[TABLES]中包含之所有[TABLE_NAME]
            //以利之後的比較
            
            try
            {
                // The TABLE_TYPE restriction "TABLE" limits the schema to user tables.
                DataTable dt = new DataTable();

                using (OleDbConnection sqlCn = new OleDbConnection(strConn))
                {
                    sqlCn.Open();
                    dt = (sqlCn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }));
                }
                return dt;

            }
            catch (Exception ex)
            {

                // Rethrows with a connection-failure prefix; Verify's catch logs the message.
                throw new Exception("資料庫連線失敗! " + ex.Message);
            }
            
        }
        /// <summary>
        /// 把指定table的內容直接取出來儲存為dtable
        /// </summary>
        /// <param name="strConn">連線字串</param>
        /// <param name="strTableName">欲取出資料表的名稱</param>
        /// <returns></returns>
        public DataTable ShowData(string strConn, string strTableName)
        {

            // Loads every row of one table. Fill opens and closes the adapter's connection itself.
            try
            {
                DataTable dt = new DataTable();
                // The table name is concatenated into the SQL as given.
                OleDbDataAdapter dA = new OleDbDataAdapter("select * from " + strTableName, new OleDbConnection(strConn));
                dA.Fill(dt);

                return dt;

            }
            catch (Exception ex)
            {
                // Failures are rethrown with the table name so the log shows which load failed.
                throw new Exception("取得" + strTableName + "失敗! " + ex.Message);
            }
        }



        /// <summary>
        /// 連線測試
        /// </summary>
        public void CheckConn()
        {

            // Opens each configured connection once and logs success. Any failure is rethrown with
            // a prefix, which stops Verify or Upgrade.
            try
            {

                SetText("");
                SetText("==========取得本地資料庫中==========");
                // The local test runs only when ConnStr is not empty.
                if (Properties.Settings.Default.ConnStr != String.Empty)
                {
                   
                    using (OleDbConnection cnnOne = new OleDbConnection(Properties.Settings.Default.ConnStr))
                    {
                        cnnOne.Open();
                        SetText("本地資料庫連線成功！"+cnnOne.ConnectionString);

                    }
                  
                }

                SetText("");
                SetText("==========取得標準資料庫中==========");
                // This test is gated on op.ConnStr, but the connection it opens uses ConnStrStand.
                if (op.ConnStr != String.Empty)
                {
                     
                    using (OleDbConnection cnnTwo = new OleDbConnection(Properties.Settings.Default.ConnStrStand))
                    {
                        cnnTwo.Open();
                        SetText("標準資料庫連線成功！" + Properties.Settings.Default.ConnStrStand);
                    }

                }
            }
            catch (Exception ex)
            {
                // Wraps any open failure; the callers log it and stop.
                throw new Exception("資料庫連線失敗! " + ex.Message);
            }
        }
        #endregion

        #region [Upgrade]
        /// <summary>
        /// 以[dtTable]內容對應本次更新表格
        /// 逐一更新
        /// </summary>
        private void tsbUpgrade_Click(object sender, EventArgs e)
        {
            // clear() resets the log and key array but leaves the dtCompare tables from the last
            // Verify, which Upgrade consumes.
            clear();
            _ListBox = lbMess;
            othread = new Thread(new ThreadStart(Upgrade));
            this.othread.Start();

        }
        /// <summary>
        /// Applies the verified differences in the order tables, then columns, then the data table.
        /// Columns are added only to tables that existed before, and the data copy may rely on the
        /// table existing.
        /// </summary>
        private void Upgrade()
        {
            try
            {

                SetText("==========開始Upgrade==========");
                // The connections are checked again, since time may have passed since Verify.
                CheckConn();

                //開始更新最新資料表
                AddTable(Properties.Settings.Default.ConnStrStand);

                //開始更新資料欄位
                UpdateColumn(Properties.Settings.Default.ConnStrStand);

                // Uses the same CompareTable setting that Verify compared.
                UpdateEventCode(Properties.Settings.Default.ConnStrStand, Properties.Settings.Default.CompareTable);

                SetText("==========Upgrade已完成==========");
                // Offers to close the form. Close is called from the worker thread, which the load
                // handler's cross-thread setting permits.
                DialogResult r = MessageBox.Show("恭喜您已完成資料庫更新！\r\n請問是否離開本程式?", "更新完成", MessageBoxButtons.YesNo);
                if (r == DialogResult.Yes)
                    this.Close();
            }
            catch (Exception ex)
            {
                SetText(ex.Message.ToString());
                SetText("Upgrade失敗，已停止！");
                // After a failure Upgrade is disabled, so Verify must run again before another
                // attempt; steps already applied stay applied.
                this.tsbUpgrade.Enabled = false;
            }
        }

        /// <summary>
        /// 更新Eventcode
        /// </summary>
        /// <param name="strConn"></param>
        /// <param name="strTable"></param>
        private void UpdateEventCode(string strConn, string strTable)
        {
            // Replaces the local copy of strTable with the standard copy through a staging table.
            string strTypeToAdd = string.Empty;
            SetText("");
            SetText("==========開始新增" + strTable + "==========");

            // Only logs when nothing was found; the replacement below still runs.
            if (dtCompareEventCode.Rows.Count == 0)
            {
                SetText("==========經檢查，" + strTable + "已是最新，不需新增==========");
            }

            OleDbCommand commandExt;

            OleDbConnection cnnOne = new OleDbConnection(Properties.Settings.Default.ConnStr);
            cnnOne.Open();

            try
            {
                // The standard table (CopyString followed by the bracketed table name) is first
                // copied in beside the local one as strTable_Upgrade, so a failed copy leaves the
                // local table as it was. Then the local table is dropped and recreated from that
                // copy, so every local row is replaced by the standard rows.
                commandExt = new OleDbCommand("SELECT * into " + strTable + "_Upgrade FROM " + Properties.Settings.Default.CopyString + ".[" + strTable + "];", cnnOne);
                commandExt.ExecuteNonQuery();
                commandExt = new OleDbCommand("Drop table " + strTable, cnnOne);
                commandExt.ExecuteNonQuery();

                // The table is always dropped and recopied, including when the check above found
                // nothing missing.
                commandExt = new OleDbCommand("SELECT * into " + strTable + " FROM " + strTable + "_Upgrade;", cnnOne);
                commandExt.ExecuteNonQuery();
                commandExt = new OleDbCommand("Drop table " + strTable + "_Upgrade", cnnOne);
                commandExt.ExecuteNonQuery();
                SetText("更新" + strTable + "成功！");
            }
            catch (Exception ex)
            {
                // Any failed step is rethrown with the table name. If it fails after the drop, the
                // staging table named strTable_Upgrade may remain.
                throw new Exception(strTable + "更新失敗! " + ex.Message);
            }

        }

        /// <summary>
        /// 以汪的長度[nvarchar(?)]進行
        /// </summary>
        private void UpdateColumn(string strConn)
        {

            // Adds each column in dtCompareColumn to the local database with ALTER TABLE, mapping
            // its type code to a Jet type.
            string strTypeToAdd = string.Empty;
            SetText("");
            SetText("==========開始新增資料欄位==========");

            OleDbCommand commandExt;

            OleDbConnection cnnOne = new OleDbConnection(Properties.Settings.Default.ConnStr);
            cnnOne.Open();
            try
            {

                // An empty list only logs; the loop below then does nothing.
                if (dtCompareColumn.Rows.Count == 0)
                {
                    SetText("");
                    SetText("==========經檢查，資料欄位已是最新，不需新增==========");
                }

                foreach (DataRow r in dtCompareColumn.Rows)
                {
                    strTypeToAdd = string.Empty;
                    // DATA_TYPE is the OLE DB type code from the schema row. 130 becomes TEXT with
                    // the schema length, so length 50 gives TEXT(50). Codes 3 and 5 both become
                    // NUMBER.
                    switch (r["DATA_TYPE"].ToString())
                    {
                        case "130":
                            strTypeToAdd = "TEXT(" + r["CHARACTER_MAXIMUM_LENGTH"] + ")";
                            break;
                        case "3":
                            strTypeToAdd = "NUMBER";
                            break;
                        case "5":
                            strTypeToAdd = "NUMBER";
                            break;
                        default:
                            break;
                    }

                    // Any other type code throws and stops the upgrade. Columns added earlier in
                    // this loop are not undone.
                    if (strTypeToAdd.Equals(string.Empty))
                    {
                        throw new Exception("更新Table:["
                                    + r["TABLE_NAME"] + "]的Column:["
                                    + r["COLUMN_NAME"] + "]失敗！ 無法辨識的資料類型:"
                                    + r["DATA_TYPE"].ToString()
                                    );
                    }


                    SetText("正在新增Table:["
                        + r["TABLE_NAME"] + "]內Column:["
                        + r["COLUMN_NAME"] + "]，請稍候。。。");
                    // Builds, for example, ALTER TABLE Person ADD COLUMN Tag TEXT(50); with the
                    // names used as given.
                    commandExt = new OleDbCommand("ALTER TABLE "
                        + r["TABLE_NAME"] + " ADD COLUMN " + r["COLUMN_NAME"] + " "
                        + strTypeToAdd + ";"
                        , cnnOne);
                    commandExt.ExecuteNonQuery();
                    SetText("新增Table:["
                        + r["TABLE_NAME"] + "]的Column:["
                        + r["COLUMN_NAME"] + "]成功！");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("資料庫新增失敗! " + ex.Message);
            }

        }


        /// <summary>
        /// dtCompareTable為比對出的新增table,標準用來新增至本地
        /// </summary>
        private void AddTable(string strConn)
        {
            try
            {

                // Creates each table from dtCompareTable locally by copying its structure from the
                // standard database.
                OleDbConnection cnnOne = new OleDbConnection(Properties.Settings.Default.ConnStr);

                cnnOne.Open();


                OleDbCommand commandExt;
                SetText("");
                // An empty list only logs a message; the loop then does nothing.
                if (dtCompareTable.Rows.Count == 0)
                    SetText("==========沒有資料表需要新增==========");
                else
                    SetText("==========開始新增資料表==========");

                foreach (DataRow r in dtCompareTable.Rows)
                {


                    SetText("正在新增Table:[" + r["TABLE_NAME"] + "]，請稍候。。。");
                    // SELECT INTO with where 1=0 copies the column layout but no rows. CopyString
                    // names the external standard database, and the bracketed name lets a table
                    // name contain spaces.
                    commandExt = new OleDbCommand("SELECT * into "
                        + r["TABLE_NAME"] + " FROM "
                         + Properties.Settings.Default.CopyString + ".["
                        + r["TABLE_NAME"] + "] where 1=0;", cnnOne);
                    commandExt.ExecuteNonQuery();
                    SetText("新增Table:[" + r["TABLE_NAME"] + "]成功！");

                }
                // Reached only when every table was created; an exception skips it and rethrows
                // with a prefix.
                cnnOne.Close();

            }
            catch (Exception ex)
            {
                throw new Exception("資料庫新增失敗! " + ex.Message);
            }

        }
        #endregion


        #region
        /// <summary>
        /// Adds a line to the log list box from any thread.
        /// </summary>
        private void SetText(string text)
        {
            // On a worker thread the call is marshalled to the UI thread through Invoke, which
            // re-enters this method there.
            if (_ListBox.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                _ListBox.Invoke(d, new object[] { text });
            }
            else
            {

                // The newest line goes to the top.
                _ListBox.Items.Insert(0, text);
                // Once the list holds more than 30 lines it is emptied completely, so only recent
                // messages stay visible.
                if (_ListBox.Items.Count > 30) _ListBox.Items.Clear();

            }
            // Sleeps 100 ms on every call. A worker call sleeps once inside the invoked call on
            // the UI thread and once more on its return, so 50 log lines add about 10 seconds.
            Thread.Sleep(100);

        }

        
        #endregion

        /// <summary>
        /// Opens the database location form without blocking this form.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            frmDBLocation s= new frmDBLocation();
            s.Show();

        }

        /// <summary>
        /// Appends an AND connector, so the next double-clicked cell term reads as an extra
        /// condition.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            txtWhere.Text += " and ";
        }

        /// <summary>
        /// Appends an OR connector in the same way.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            txtWhere.Text += " or ";
        }

        /// <summary>
        /// Change DB button. Points the query tab at a chosen Access file.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The password is empty, so the password clause below is never added.
            string strPassword = "";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Builds a Jet 4.0 connection string for the chosen file and stores it in the
                // shared HAMS connection string.
                CommLibrary.clHAMSConnection.HAMSString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
            "Data Source=" + dlg.FileName + (strPassword.Length > 0 ? ";Jet OLEDB:Database Password="
            + strPassword : "");

                // op and the table list both follow the new file. Verify, Upgrade and the SQL
                // generator tab still use the settings connection strings.
                op.ConnStr = CommLibrary.clHAMSConnection.HAMSString;

                doLoadTable();
               

            }
        }

    
        private void tsbTableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a table rewrites the query box to its first 100 rows; the Retrieve button
            // runs this text.
            txtSelect.Text = "SELECT TOP 100 * From "+tsbTableList.Text;
        }

        #region [Code and Table 架構關聯]



        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox8_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {

        }



        private void txtSQLDeleteSrc_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSQLSelectSrc_DoubleClick(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 取得Table的Schema得到欄位型態
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a table rebuilds the preview grid and every generator template.
            doGetOLETableSchema(sender, e);

        }

        /// <summary>
        /// Loads the selected table into dataGridView1, then builds INSERT, UPDATE and SELECT
        /// templates from its column schema and copies them into the generator tabs.
        /// </summary>
        private void doGetOLETableSchema(object sender, EventArgs e)
        {
            DataTable sqlDataColumn = new System.Data.DataTable();


            OleDbConnection onlCon = new OleDbConnection(Properties.Settings.Default.ConnStr);

            #region [//取得Table資料]
            DataTable dt = new DataTable();



            // The table name comes from lbTables, which tbMain_SelectedIndexChanged fills from the
            // same ConnStr.
            OleDbCommand oleCommand = new OleDbCommand("SELECT * FROM " + lbTables.SelectedItem.ToString(), onlCon);
            onlCon.Open();
            //執行 SQL
            OleDbDataAdapter oleAdapter = new OleDbDataAdapter(oleCommand);
            oleAdapter.Fill(dt);

            onlCon.Close();
            oleAdapter.Dispose();

            // Bound as a DataView. listBox1_Click casts DataSource back to DataView to filter it.
            dataGridView1.DataSource = dt.DefaultView;
            #endregion


            using (OleDbConnection sqlCn = new OleDbConnection(Properties.Settings.Default.ConnStr))
            {
                try
                {
                    sqlCn.Open();
                    string tableName = lbTables.SelectedItem.ToString();
                    // The third restriction limits the Columns schema to the selected table.
                    sqlDataColumn = (sqlCn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName }));
                }
                catch (Exception errMsg)
                {
                    // On failure the schema table stays empty, so the templates below come out
                    // with no columns.
                    System.Windows.Forms.MessageBox.Show(errMsg.Message, "Connection Error");
                }

            }

            string strSQLFields = "";
            string strSQLValue = "";
            string strSQLFieldUpdate = "";
            string strSQL;
            foreach (DataRow r in sqlDataColumn.Rows)
            {
                // Each column adds "[Name]," to the field list.
                strSQLFields += "[" + r["COLUMN_NAME"].ToString() + "],";
                // Each column also adds a placeholder of the form <Name,type(length),>. A text
                // column Tag with type code 130 and length 50 gives <Tag,130(50),>, which the
                // generators later parse with the \<.+?\> pattern.
                strSQLValue += "<" + r["COLUMN_NAME"].ToString() + "," + r["DATA_TYPE"].ToString() + "(" + r["CHARACTER_MAXIMUM_LENGTH"].ToString() + "),>,";

                // The UPDATE list pairs each bracketed name with the same placeholder, e.g. [Tag]
                // = <Tag,130(50),>,.
                strSQLFieldUpdate += "[" + r["COLUMN_NAME"].ToString() + "] = <" + r["COLUMN_NAME"].ToString() + "," + r["DATA_TYPE"].ToString() + "(" + r["CHARACTER_MAXIMUM_LENGTH"].ToString() + "),>,";  
            }

            // Only the field list loses its trailing comma; the value and update lists keep
            // theirs.
            if (strSQLFields.Length > 0)
            {
                strSQLFields = strSQLFields.Substring(0, strSQLFields.Length - 1);
            }


            // {0} is left for the table name, which string.Format fills on the next line.
            strSQL = "INSERT INTO [dbo].[{0}] (" + strSQLFields + ") VALUES (" + strSQLValue + ")";

            this.txtSQL.Text = string.Format(strSQL, this.lbTables.SelectedItem.ToString());

            // One INSERT template seeds the Select field source, Delete, Insert and Create tabs.
            // The Insert and Delete TextChanged handlers parse it into their field lists.
            this.txtSQLSelectFieldSrc.Text = this.txtSQL.Text;
            this.txtSQLDeleteSrc.Text = this.txtSQL.Text;
            this.txtSQLInsertSrc.Text = this.txtSQL.Text;
            this.txtCreate.Text = this.txtSQL.Text;
           
            // The WHERE part is a placeholder; txtSQLUpdateSrc_TextChanged reads field names only
            // between SET and WHERE.
            strSQL = "UPDATE [dbo].[{0}] SET {1} WHERE <搜尋條件,,>";

            this.txtSQLUpdate.Text = string.Format(strSQL, this.lbTables.SelectedItem.ToString(), strSQLFieldUpdate);
            this.txtSQLUpdateSrc.Text = this.txtSQLUpdate.Text;



            strSQL = "SELECT {0} FROM {1}";

            // The SELECT template lists the bracketed fields, which textBox3_TextChanged extracts
            // into the display and condition lists.
            this.txtSQLSelectSrc.Text = string.Format(strSQL, strSQLFields, this.lbTables.SelectedItem.ToString());
           
            // Called directly, because it refreshes the Select tab lists from the text just
            // written.
            textBox3_TextChanged(sender, e);
        }

        /// <summary>
        /// Fills the Select tab's display and condition lists with the bracketed names between
        /// SELECT and FROM.
        /// </summary>
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
           
            string sSelectPart = clMDBFunction.doSearchGapStringByKeyword(this.txtSQLSelectSrc.Text, "SELECT", "FROM");

            this.lsbSelectDisplay.DataSource = clMDBFunction.doRegexMatch(@"\[.+?\]", sSelectPart);

            // Both lists get their own result list, so what is picked in one does not change the
            // other.
            this.lsbSelectCond.DataSource = clMDBFunction.doRegexMatch(@"\[.+?\]", sSelectPart);
        }

        /// <summary>
        /// Insert tab "to C#". Builds a parameterised INSERT for the fields picked in
        /// lsbInsertField, wraps it in a #region and copies the code to the clipboard.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {


            string strSrcOne = this.txtSQLInsertSrc.Text;
            // The text before the first "(" is trimmed to what follows INSERT INTO, and newlines
            // and [dbo]. are removed. For INSERT INTO [dbo].[Tag] ([A]) VALUES (...) the name is
            // [Tag].
            string strTableNameIns = strSrcOne.Substring(0, strSrcOne.IndexOf("("));
            strTableNameIns = strTableNameIns.Substring(strSrcOne.IndexOf("INSERT INTO ")).Replace("INSERT INTO ", "").Replace("\r\n", "").Replace("[dbo].", "").Trim();


            // The field list runs from the first "(" through the first ")".
            string strFieldSrcIns = strSrcOne.Substring(strSrcOne.IndexOf("("), strSrcOne.IndexOf(")") - strSrcOne.IndexOf("(")+1);
            // The values part starts at the first ")" and is then cut to start at the next "(",
            // i.e. the VALUES list.
            string strValueSrcIns= strSrcOne.Substring(strSrcOne.IndexOf(")"));
            strValueSrcIns = strValueSrcIns.Substring(strValueSrcIns.IndexOf("("));


            Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();
            
            // Builds a dictionary from the <...> placeholders of the VALUES list. It supplies the
            // type text that doCreateOLEParameter uses.
            dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", strValueSrcIns);

            List<string> listFieldSrcIns = clMDBFunction.doRegexMatch(@"\[.+?\]", strFieldSrcIns);

          
            // The column list holds the selected entries of lsbInsertField in their bracketed
            // form.
            string strInsertSQLOne = "INSERT INTO " + strTableNameIns + "("
                                      + string.Join(",", clMDBFunction.doListBoxOutString(this.lsbInsertField,true)) + ")";
            
            string[] strTemp= clMDBFunction.doListBoxOutString(this.lsbInsertField, true);  

            for (int i = 0; i < strTemp.Length; i++)
            {
                // Dropping the first and last character turns [Tag] into @Tag, so the parameter
                // names match the columns.
                strTemp[i] = "@" + strTemp[i].Substring(1,strTemp[i].Length-2); 
            }


            strInsertSQLOne += "\r\nVALUES\r\n("
                             + string.Join(",", strTemp) + ")";




            String strTemp2 = "#region " + this.txtRegionInsert.Text + "\r\nstring strInsertSQL=@\""
                + strInsertSQLOne + "\";";


            // Appends the parameter-building code for the selected fields, typed from the
            // placeholder dictionary.
            strTemp2 += "\r\n" + clMDBFunction.doCreateOLEParameter(this.lsbInsertField, dicFieldSrcIns);


            strTemp2 += "\r\n#endregion";
            // ExecuteString is a format setting: {0} receives the SQL variable name and {1} the
            // command name.
            strTemp2 += "\r\n" + string.Format( Properties.Settings.Default.ExecuteString,"strInsertSQL","sSQLcmd");
            this.txtSQLInsertTarget.Text = strTemp2;
            Clipboard.SetText(strTemp2);

        }

        /// <summary>
        /// Select tab "to C#". Builds a SELECT with a parameterised WHERE and a class with one
        /// property per placeholder plus a doGetData mapper.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string strSrcOne = this.txtSQLSelectSrc.Text;


            // Takes the text from the first "FROM " to the end, or the whole text when there is
            // none, and strips FROM, newlines, GO and [dbo]. to leave the table name.
            string strTableNameIns = strSrcOne.Substring(strSrcOne.IndexOf("FROM ") >= 0 ? strSrcOne.IndexOf("FROM ") : 0);
            strTableNameIns = strTableNameIns.Replace("FROM ", "").Replace("\r\n", "").Replace("GO", "").Replace("[dbo].", "").Trim();




            string strFieldSrcIns = "";
            //取得String Parameter dictionary
            Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();

            // Types come from txtSQLSelectFieldSrc, the INSERT template, since the SELECT text has
            // no placeholders.
            dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", this.txtSQLSelectFieldSrc.Text);

            
            // Builds parameter code for the selected condition fields only.
            string strParaOne = clMDBFunction.doCreateOLEParameter(this.lsbSelectCond, dicFieldSrcIns);
            
            string strSqlWhere ="";
            string strWhere = "";

            string strField = "";
            // Each selected display field goes on its own line with a leading comma.
            strField = string.Join("\r\n,", clMDBFunction.doListBoxOutString(this.lsbSelectDisplay,true));





            //加Where條件句組合SQL
            if (lsbSelectCond.SelectedItems.Count > 0)
            {
                strSqlWhere = "#region " + this.txtRegionSelect.Text + "\r\nstring strSelectSQL =@\"SELECT {0} \r\n FROM {1} \r\n WHERE {2}";
                foreach (var s in lsbSelectCond.SelectedItems)
                {
                    string strTemp = s.ToString().Replace("\r", "").Replace("\n", "").Trim();
                    // Each condition adds "and [X]=@X" on its own line.
                    strWhere += "and " + strTemp + "=@" + strTemp.Replace("[","").Replace("]","") + "\r\n";

                }
                if (strWhere.Length > 0)
                {

                    // Substring(4) removes the leading "and ". Picking [A] and [B] gives "[A]=@A",
                    // a line break, then "and [B]=@B".
                    strWhere = strWhere.Substring(4);

                }
                strSqlWhere = string.Format(strSqlWhere, strField, strTableNameIns, strWhere);

            }
            else
            {

                strSqlWhere = "#region " + this.txtRegionSelect.Text + "\r\nstring strSelectSQL =@\"SELECT {0} \r\n FROM {1} \r\n";
                strSqlWhere = string.Format(strSqlWhere, strField, strTableNameIns);
            }


                // The quote and semicolon close the verbatim SQL string that the region header
                // opened.
                this.txtSQLSelectTarget.Text = strSqlWhere + "\";\r\n" + strParaOne + "\r\n";
                this.txtSQLSelectTarget.Text += "DataTable dtSelect = dbHelper.GetDataTable(dbHelper.Connstr, strSelectSQL, sSQLcmd);";
                this.txtSQLSelectTarget.Text += "\r\n#endregion";

                 

            // The class is named after the table plus "Select"; for a table Tag it is TagSelect.
            string strTemp2 = "#region " + this.txtRegionSelect.Text + "\r\nclass " + strTableNameIns + "Select\r\n{ \r\n";

            string strTypePara = "";




            foreach (KeyValuePair<string, string> kvp in dicFieldSrcIns)
            {
                // Every placeholder adds a private field and a public property with a [typestring]
                // token, which the type checks below replace.
                strTypePara += "\r\nprivate [typestring] _" + kvp.Key + ";\r\npublic [typestring] "
                               + kvp.Key + "\r\n{\r\nget { return _" + kvp.Key + ";}\r\nset { _" + kvp.Key + "=value;}\r\n }";
                if (kvp.Value.IndexOf("bigint") >= 0)
                {

                    // Replace runs over all accumulated text, so it also fills tokens left by
                    // earlier entries whose types matched nothing.
                    strTypePara = strTypePara.Replace("[typestring]", "int");   
                }
                // The "varchar" test also matches "nvarchar", so both map to string.
                if (kvp.Value.IndexOf("nvarchar") >= 0 | kvp.Value.IndexOf("varchar") >= 0)
                {
                    strTypePara = strTypePara.Replace("[typestring]", "string");
                  
                }

            }

            strTemp2 += strTypePara + "\r\n";

            strTemp2 += "//將資料轉成類\r\n";
            strTemp2 += "private " + strTableNameIns + "Select[] doGetData(DataTable dtIn) {\r\n";
            strTemp2 += strTableNameIns + "Select[] cRetData = new " + strTableNameIns + "Select[dtIn.Rows.Count ];\r\n";
            strTemp2 += " int irow = 0;\r\n";
            strTemp2 += "foreach (DataRow dr in dtIn.Rows)\r\n";
          
            strTemp2 += "{\r\n";
            strTemp2 += strTableNameIns + "Select cData = new "+strTableNameIns+"Select();\r\n";
            
            foreach (KeyValuePair<string, string> kvp in dicFieldSrcIns)
            {
                if (kvp.Value.IndexOf("bigint") >= 0)
                {

                  
                    // bigint fields are read with Convert.ToInt32.
                    strTemp2 += "cData._" + kvp.Key + "=Convert.ToInt32(dtIn.Rows[irow][\"" + kvp.Key + "\"]);\r\n";

                    
                }
                // Text-like types are read with ToString. A field of any other type gets no
                // assignment in the generated mapper.
                if (kvp.Value.IndexOf("nvarchar") >= 0 | kvp.Value.IndexOf("varchar") >= 0 | kvp.Value.IndexOf("nchar") >= 0)
                {

                    
                    strTemp2 += "cData._" + kvp.Key + "=dtIn.Rows[irow][\"" + kvp.Key + "\"].ToString();\r\n";

                  
                    
                }
            }

            strTemp2 += "cRetData[irow]=cData;\r\n";
            strTemp2 += "irow ++;\r\n";
            strTemp2 += "}\r\n";
            strTemp2 += "return cRetData;\r\n";
            strTemp2 += "}\r\n";
            strTemp2 += "}";

            // The mapper class is closed in its own region, followed by the formatted execute
            // line, and the result is also copied to the clipboard.
            this.txtSQLSelectClass.Text = strTemp2 + "\r\n#endregion";
            this.txtSQLSelectClass.Text += "\r\n" + string.Format(Properties.Settings.Default.ExecuteString, "strSelectSQL", "sSQLcmd");
            Clipboard.SetText(this.txtSQLSelectClass.Text);
        }

        /// <summary>
        /// Same generator as button2_Click, with extra type mappings and with the parameter code
        /// adjusted for class fields.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            string strSrcOne = this.txtSQLSelectSrc.Text;


            string strTableNameIns = strSrcOne.Substring(strSrcOne.IndexOf("FROM ") >= 0 ? strSrcOne.IndexOf("FROM ") : 0);
            strTableNameIns = strTableNameIns.Replace("FROM ", "").Replace("\r\n", "").Replace("GO", "").Replace("[dbo].", "").Trim();




            string strFieldSrcIns = "";
            //取得String Parameter dictionary
            Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();

            dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", this.txtSQLSelectFieldSrc.Text);


            string strParaOne = clMDBFunction.doCreateOLEParameter(this.lsbSelectCond, dicFieldSrcIns);

            // Rewrites txt_ to _ and drops .Text in the parameter code, so the generated lines
            // refer to underscore-named fields instead of text boxes.
            strParaOne = strParaOne.Replace("txt_", "_");
            strParaOne = strParaOne.Replace(".Text", "");

            string strSqlWhere = "";
            string strWhere = "";

            string strField = "";
            strField = string.Join("\r\n,", clMDBFunction.doListBoxOutString(this.lsbSelectDisplay, true));





            //加Where條件句組合SQL
            if (lsbSelectCond.SelectedItems.Count > 0)
            {
                strSqlWhere = "#region " + this.txtRegionSelect.Text + "\r\nstring strSelectSQL =@\"SELECT {0} \r\n FROM {1} \r\n WHERE {2}";
                foreach (var s in lsbSelectCond.SelectedItems)
                {
                    string strTemp = s.ToString().Replace("\r", "").Replace("\n", "").Trim();
                    strWhere += "and " + strTemp + "=@" + strTemp.Replace("[", "").Replace("]", "") + "\r\n";

                }
                if (strWhere.Length > 0)
                {

                    strWhere = strWhere.Substring(4);

                }
                strSqlWhere = string.Format(strSqlWhere, strField, strTableNameIns, strWhere);

            }
            else
            {

                strSqlWhere = "#region " + this.txtRegionSelect.Text + "\r\nstring strSelectSQL =@\"SELECT {0} \r\n FROM {1} \r\n";
                strSqlWhere = string.Format(strSqlWhere, strField, strTableNameIns);
            }


            this.txtSQLSelectTarget.Text = strSqlWhere + "\";\r\n" + strParaOne + "\r\n";
            this.txtSQLSelectTarget.Text += "DataTable dtSelect = dbHelper.GetDataTable(dbHelper.Connstr, strSelectSQL, sSQLcmd);";
            this.txtSQLSelectTarget.Text += "\r\n#endregion";



            string strTemp2 = "#region " + this.txtRegionSelect.Text + "\r\nclass " + strTableNameIns + "Select\r\n{ \r\n";

            string strTypePara = "";




            foreach (KeyValuePair<string, string> kvp in dicFieldSrcIns)
            {
                strTypePara += "\r\nprivate [typestring] _" + kvp.Key + ";\r\npublic [typestring] "
                               + kvp.Key + "\r\n{\r\nget { return _" + kvp.Key + ";}\r\nset { _" + kvp.Key + "=value;}\r\n }";
                if (kvp.Value.IndexOf("bigint") >= 0)
                {

                    strTypePara = strTypePara.Replace("[typestring]", "int");
                    strTypePara = strTypePara.Replace("[typevalue]", "0");
                }
                if (kvp.Value.IndexOf("nvarchar") >= 0 | kvp.Value.IndexOf("varchar") >= 0)
                {
                    strTypePara = strTypePara.Replace("[typestring]", "string");
                    strTypePara = strTypePara.Replace("[typevalue]", "\"\"");
                }
                // These tests match type text with empty parentheses, mapping int(), decimal() and
                // datetime() to int, decimal and DateTime.
                if (kvp.Value.IndexOf("int()") >= 0)
                {
                    strTypePara = strTypePara.Replace("[typestring]", "int");
                    strTypePara = strTypePara.Replace("[typevalue]", "0");
                }
                if (kvp.Value.IndexOf("decimal()") >= 0)
                {
                    strTypePara = strTypePara.Replace("[typestring]", "decimal");
                    strTypePara = strTypePara.Replace("[typevalue]", "0");
                }
                if (kvp.Value.IndexOf("datetime()") >= 0)
                {
                    strTypePara = strTypePara.Replace("[typestring]", "DateTime");
                    strTypePara = strTypePara.Replace("[typevalue]", "0");
                }

            }

            strTemp2 += strTypePara + "\r\n";

            strTemp2 += "//將資料轉成類\r\n";
            strTemp2 += "private " + strTableNameIns + "Select[] doGetData(DataTable dtIn) {\r\n";
            strTemp2 += strTableNameIns + "Select[] cRetData = new " + strTableNameIns + "Select[dtIn.Rows.Count ];\r\n";
            strTemp2 += " int irow = 0;\r\n";
            strTemp2 += "foreach (DataRow dr in dtIn.Rows)\r\n";

            strTemp2 += "{\r\n";
            strTemp2 += strTableNameIns + "Select cData = new " + strTableNameIns + "Select();\r\n";

            foreach (KeyValuePair<string, string> kvp in dicFieldSrcIns)
            {
                if (kvp.Value.IndexOf("bigint") >= 0)
                {


                    strTemp2 += "cData._" + kvp.Key + "=Convert.ToInt32(dtIn.Rows[irow][\"" + kvp.Key + "\"]);\r\n";


                }
                if (kvp.Value.IndexOf("nvarchar") >= 0 | kvp.Value.IndexOf("varchar") >= 0 | kvp.Value.IndexOf("nchar") >= 0)
                {


                    strTemp2 += "cData._" + kvp.Key + "=dtIn.Rows[irow][\"" + kvp.Key + "\"].ToString();\r\n";



                }
            }

            strTemp2 += "cRetData[irow]=cData;\r\n";
            strTemp2 += "irow ++;\r\n";
            strTemp2 += "}\r\n";
            strTemp2 += "return cRetData;\r\n";
            strTemp2 += "}\r\n";
            strTemp2 += "}";

           

            this.txtSQLSelectClass.Text = strTemp2 + "\r\n#endregion";
            this.txtSQLSelectClass.Text += "\r\n" + string.Format(Properties.Settings.Default.ExecuteString, "strSelectSQL", "sSQLcmd");
            Clipboard.SetText(this.txtSQLSelectClass.Text);
        }


        /// <summary>
        /// Update tab "to C#". Builds an UPDATE that sets the fields picked in lsbUpdateField and
        /// filters on those picked in lsbUpdateCond.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            string strSrcOne = this.txtSQLUpdateSrc.Text;


            // The table name is the text between "UPDATE " and "SET ", with [dbo]. and newlines
            // removed.
            string strTableNameIns = clMDBFunction.doSearchGapStringByKeyword(strSrcOne, "UPDATE ", "SET ");

            strTableNameIns = strTableNameIns.Replace("[dbo].", "").Replace("\r\n", "");

            string strSqlIns = "UPDATE " + strTableNameIns + "\r\n SET ";

            string[] lsbString = clMDBFunction.doListBoxOutString(this.lsbUpdateField, true);


            for (int i = 0; i < lsbString.Length; i++)
            {

                // Each selected field becomes "[X]=@X," on its own line.
                strSqlIns += " " + lsbString[i] + "=@" + lsbString[i].Substring(1, lsbString[i].Length - 2) + ",\r\n"; 

            }
             

            // Drops the comma and line break after the last SET item.
            if (strSqlIns.Substring(strSqlIns.Length-3)==",\r\n")
            {
                strSqlIns = strSqlIns.Substring(0, strSqlIns.Length - 3) + "\r\n";
            }

            string[] lsbString2 = clMDBFunction.doListBoxOutString(this.lsbUpdateCond, true);

            strSqlIns += " WHERE \r\n";

            for (int i = 0; i < lsbString2.Length; i++)
            {

                // Each condition field becomes "[X]=@X and" with a line break.
                strSqlIns += " " + lsbString2[i] + "=@" + lsbString2[i].Substring(1, lsbString2[i].Length - 2) + " and \r\n";

            }

            // Removing six characters drops the final "and " and its line break, leaving the space
            // before it.
            strSqlIns=strSqlIns.Substring(0,strSqlIns.Length-6);  


            string strVarcharOne = "#region " + this.txtRegionUpdate.Text + "\r\nstring strUpdateSQL=@\"" + strSqlIns + "\";";

            Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();


            // Type placeholders come from the whole update source text.
            dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", strSrcOne);    

            ListBox lsbTemp= new ListBox();

          
            string[] output=clMDBFunction.doListBoxOutString(this.lsbUpdateField, true);
            string[] output2 = clMDBFunction.doListBoxOutString(this.lsbUpdateCond, true);

            // Parameters are needed for both SET and WHERE fields, so the two selections are
            // merged into one throw-away list box.
            string[] output3= clMDBFunction.doCombineStringArray(output, output2);
            foreach (string s in output3) 
            {
                lsbTemp.Items.Add(s);

            }

            // Selects every entry in the temporary list, the same call the select-all box makes,
            // so doCreateOLEParameter covers every merged field.
            clMDBFunction.doChangeListBox(lsbTemp, true);    

            strVarcharOne += clMDBFunction.doCreateOLEParameter(lsbTemp, dicFieldSrcIns);

            strVarcharOne += "\r\n#endregion";
            strVarcharOne += "\r\n" + string.Format(Properties.Settings.Default.ExecuteString, "strUpdateSQL", "sSQLcmd");
            this.txtSQLUpdateTarget.Text = strVarcharOne;
            Clipboard.SetText(strVarcharOne);  
        }

       

        /// <summary>
        /// Refreshes lbTables whenever the fourth main tab, the SQL generator, is shown.
        /// </summary>
        private void tbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 is the fourth tab page added to tbMain.
            if (this.tbMain.SelectedIndex == 3)
            {
                try
                {
                    string script = "SELECT * FROM info";
                    lbTables.Items.Clear();
                    using (OleDbConnection connection = new OleDbConnection(Properties.Settings.Default.ConnStr))
                    {
                        // command
                        OleDbCommand sqlCommand = new OleDbCommand(script, connection);
                        connection.Open();

                        // Lists the user tables of the ConnStr database.
                        DataTable dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                        Console.WriteLine("The tables are:");
                        foreach (DataRow r in dt.Rows)
                        {
                            // The table names are also written to the console.
                            Console.Write("  {0}", r[2]);
                            lbTables.Items.Add(r["TABLE_NAME"].ToString());


                        }

                        connection.Close();

                    }
                }
                catch
                {
                }
            
            }
        
        }

        /// <summary>
        /// Opens the database setup dialog modally, then reloads lbTables from ConnStr.
        /// </summary>
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            frmSQLDBSetup a = new frmSQLDBSetup(); 
            a.ShowDialog();  
            

            // Runs after the dialog closes, so it reads ConnStr as it stands then.
            try
            {
                string script = "SELECT * FROM info";
                lbTables.Items.Clear();
                using (OleDbConnection connection = new OleDbConnection(Properties.Settings.Default.ConnStr))
                {
                    // command
                    OleDbCommand sqlCommand = new OleDbCommand(script, connection);
                    connection.Open();

                    DataTable dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                    Console.WriteLine("The tables are:");
                    foreach (DataRow r in dt.Rows)
                    {
                        Console.Write("  {0}", r[2]);
                        lbTables.Items.Add(r["TABLE_NAME"].ToString());

                    }

                    connection.Close();
                }
            }
            catch
            {
            }


        }

        /// <summary>
        /// Reparses the Insert tab source on every edit and rebinds lsbInsertField to its bracketed
        /// field names.
        /// </summary>
        private void txtSQLInsertSrc_TextChanged(object sender, EventArgs e)
        {

            // Half-typed text makes the Substring calls throw. The catch keeps the previous field
            // list instead of clearing it.
            try
            {
                string strSrcOne = this.txtSQLInsertSrc.Text;
                string strTableNameIns = strSrcOne.Substring(0, strSrcOne.IndexOf("("));
                strTableNameIns = strTableNameIns.Substring(strSrcOne.IndexOf("INSERT INTO ")).Replace("INSERT INTO ", "").Replace("\r\n", "").Replace("[dbo].", "").Trim();


                string strFieldSrcIns = strSrcOne.Substring(strSrcOne.IndexOf("("), strSrcOne.IndexOf(")") - strSrcOne.IndexOf("(") + 1);
                string strValueSrcIns = strSrcOne.Substring(strSrcOne.IndexOf(")"));
                strValueSrcIns = strValueSrcIns.Substring(strValueSrcIns.IndexOf("("));


                Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();

                dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", strValueSrcIns);

                List<string> listFieldSrcIns = clMDBFunction.doRegexMatch(@"\[.+?\]", strFieldSrcIns);

                this.lsbInsertField.DataSource = listFieldSrcIns;   
            }
            catch
            { 
            
            }
        }

        private void txtSQLUpdateSrc_TextChanged(object sender, EventArgs e)
        {
            
            string strSrcOne = this.txtSQLUpdateSrc.Text;
            
            // Field names are read only between "SET " and "WHERE ", matching the template from
            // doGetOLETableSchema.
            strSrcOne = clMDBFunction.doSearchGapStringByKeyword(strSrcOne, "SET ", "WHERE ");
           
            this.lsbUpdateField.DataSource = clMDBFunction.doRegexMatch(@"\[.+?\]", strSrcOne);

            // The update field list and the condition list both get the same names as separate
            // lists, so they can be picked independently.
            this.lsbUpdateCond.DataSource = clMDBFunction.doRegexMatch(@"\[.+?\]", strSrcOne);
        }

        /// <summary>
        /// The Delete tab is seeded with the INSERT template, so its field list is parsed exactly
        /// like the Insert tab's.
        /// </summary>
        private void txtSQLDeleteSrc_TextChanged_1(object sender, EventArgs e)
        {

            try
            {
                string strSrcOne = this.txtSQLDeleteSrc.Text;
                string strTableNameIns = strSrcOne.Substring(0, strSrcOne.IndexOf("("));
                strTableNameIns = strTableNameIns.Substring(strSrcOne.IndexOf("INSERT INTO ")).Replace("INSERT INTO ", "").Replace("\r\n", "").Replace("[dbo].", "").Trim();


                string strFieldSrcIns = strSrcOne.Substring(strSrcOne.IndexOf("("), strSrcOne.IndexOf(")") - strSrcOne.IndexOf("(") + 1);
                string strValueSrcIns = strSrcOne.Substring(strSrcOne.IndexOf(")"));
                strValueSrcIns = strValueSrcIns.Substring(strValueSrcIns.IndexOf("("));


                Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();

                dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", strValueSrcIns);

                List<string> listFieldSrcIns = clMDBFunction.doRegexMatch(@"\[.+?\]", strFieldSrcIns);

                this.lsbDeleteCond.DataSource = listFieldSrcIns;  
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete tab "to C#". Builds a DELETE whose WHERE compares each selected field with a
        /// parameter of the same name.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {

            string strSrcOne = this.txtSQLDeleteSrc.Text;



            string strTableNameIns = strSrcOne.Substring(0, strSrcOne.IndexOf("("));
            // The table name is taken from the INSERT template text, in the same way as on the
            // Insert tab.
            strTableNameIns = strTableNameIns.Substring(strSrcOne.IndexOf("INSERT INTO ")).Replace("INSERT INTO ", "").Replace("\r\n", "").Replace("[dbo].", "").Trim();

            string strFieldSrcIns = strSrcOne.Substring(strSrcOne.IndexOf("("), strSrcOne.IndexOf(")") - strSrcOne.IndexOf("(") + 1);
            string strValueSrcIns = strSrcOne.Substring(strSrcOne.IndexOf(")"));
            strValueSrcIns = strValueSrcIns.Substring(strValueSrcIns.IndexOf("("));


            Dictionary<string, string> dicFieldSrcIns = new Dictionary<string, string>();

            dicFieldSrcIns = clMDBFunction.doRegexMatch(@"\<.+?\>", ",", strValueSrcIns);

            List<string> listFieldSrcIns = clMDBFunction.doRegexMatch(@"\[.+?\]", strFieldSrcIns);


            string strDeleteSQLOne = "DELETE FROM " + strTableNameIns + "\r\n";

            string[] strTemp = clMDBFunction.doListBoxOutString(this.lsbDeleteCond, true);


            string strWhereIns = "";
            foreach (var s in lsbDeleteCond.SelectedItems)
            {
                string strTemp2 = s.ToString().Replace("\r", "").Replace("\n", "").Trim();
                // Each selected field becomes "and [X]=@X" on its own line.
                strWhereIns += "and " + strTemp2 + "=@" + strTemp2.Replace("[", "").Replace("]", "") + "\r\n";

            }
            if (strWhereIns.Length > 0)
            {

                // Removes the leading "and ". Picking [A] gives DELETE FROM [Tag], a blank line,
                // WHERE, then [A]=@A.
                strWhereIns = strWhereIns.Substring(4);

            }
            


            strDeleteSQLOne += "\r\nWHERE\r\n"
                             + strWhereIns;

           



            String strOutPut = "#region " + this.txtRegionDelete.Text + "\r\nstring strDeleteSQL=@\""
                + strDeleteSQLOne + "\";";


            // Parameter code covers the selected condition fields, typed from the VALUES
            // placeholders.
            strOutPut += "\r\n" + clMDBFunction.doCreateOLEParameter(this.lsbDeleteCond, dicFieldSrcIns);


            strOutPut += "\r\n#endregion";
            strOutPut += "\r\n" + string.Format(Properties.Settings.Default.ExecuteString, "strDeleteSQL", "sSQLcmd");
            this.txtSQLDeleteTarget.Text = strOutPut;
            Clipboard.SetText(strOutPut);
          
        }

        /// <summary>
        /// Select-all box. Selects every delete condition and unticks the clear-all box; unticking
        /// it leaves the list as it is.
        /// </summary>
        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox8.Checked)
            {
                clMDBFunction.doChangeListBox(this.lsbDeleteCond, true);
                checkBox7.Checked = false;   
            } 

        }

        /// <summary>
        /// Clear-all box. Deselects every delete condition and unticks the select-all box.
        /// </summary>
        private void checkBox7_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkBox7.Checked)
            {
                clMDBFunction.doChangeListBox(this.lsbDeleteCond, false);
                checkBox8.Checked = false;  
            }
        }

        private void tsPreFix_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Handles both the prefix and suffix boxes, copying both values each time into the
        /// generator's shared settings.
        /// </summary>
        private void tsPreFix_TextChanged(object sender, EventArgs e)
        {
            clMDBFunction.sPreFix = tsPreFix.Text;
            clMDBFunction.sSufFix = tsSufFix.Text;

        }

        
        #endregion

        #region //其他
        /// <summary>
        /// Loads a designer file for control-type conversion, reading it with the system default
        /// ANSI encoding.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            if (ofile.ShowDialog() == DialogResult.OK)
            {
                // ofile keeps this path; both save buttons write back to it.
                txtSource.Text = System.IO.File.ReadAllText(ofile.FileName,System.Text.Encoding.Default);    

            }

        }

        private void button13_Click(object sender, EventArgs e)
        {
            // Swaps standard control types for the replacement control library's types by plain
            // text replacement.
            txtCopy.Text = txtSource.Text.Replace("System.Windows.Forms.TabControl", "CHQFormUI.HunTabControl");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.Button", "CHQFormUI.HunButton");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.CheckBox", "CHQFormUI.HunCheckBox");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.CheckedListBox", "CHQFormUI.HunCheckedListBox");
            // The "()" forms match only constructor calls, so names such as ComboBoxStyle or
            // ToolStripItem are left unchanged.
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.ComboBox()", "CHQFormUI.HunComboBox()");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.GroupBox", "CHQFormUI.HunGroupBox");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.Label", "CHQFormUI.HunLabel");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.ListBox", "CHQFormUI.HunListBox");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.MenuStrip", "CHQFormUI.HunMenuStrip");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.PictureBox", "CHQFormUI.HunPictureBox");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.RadioButton", "CHQFormUI.HunRadioButton");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.ReportKey", "CHQFormUI.HunReportKey");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.TabControl", "CHQFormUI.HunTabControl");
            txtCopy.Text = txtCopy.Text.Replace("System.Windows.Forms.ToolStrip()", "CHQFormUI.HunToolStrip()");

        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Writes the source box back to the loaded file in the same default encoding. Without
            // a prior load the path is empty.
            System.IO.File.WriteAllText(ofile.FileName, txtSource.Text,System.Text.Encoding.Default);   

            MessageBox.Show("OK");   
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Writes the converted text over the file that was loaded.
            System.IO.File.WriteAllText(ofile.FileName, txtCopy.Text, System.Text.Encoding.Default);   
            MessageBox.Show("OK");    


        }

        /// <summary>
        /// Loads a designer file and lists its lines that assign a Text property.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored; the file name read next is whatever the dialog holds,
            // and a read failure is swallowed.
            openFileDialog1.ShowDialog();

            try
            {
                listBox1.Items.Clear();

                string[] outPut= System.IO.File.ReadAllLines(openFileDialog1.FileName);

                foreach (string j in outPut)
                {
                    // Keeps lines containing ".Text ", such as this.label1.Text = "Name";.
                    if (j.IndexOf(".Text ") >= 0) {


                        listBox1.Items.Add(j);



                    } 
                
                }
                
            }
            catch
            {
            }
            
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // Finds and loads the language spreadsheet into dataGridView2.
            string strFileLoc = openFileDialog2.FileName;
            strFileLoc = "D:\\tordetra\\HAMS\\Standard\\多語工具\\LanguageProject\\LanguageConsole\\bin\\Debug\\NewLanguage\\NewTable.xls";

            // Tries the fixed path first, then NewTable.xls beside the executable, then asks the
            // user. If the user cancels, the missing path is used and Open throws.
            if (!System.IO.File.Exists(strFileLoc))
            {
                strFileLoc = Application.StartupPath + "\\NewTable.xls";
                if (!System.IO.File.Exists(strFileLoc))
                {
                     if (ofExcel.ShowDialog() == DialogResult.OK) 
                    { 
                      strFileLoc = ofExcel.FileName;
                   }
                }
            }

            // Shows the chosen path in label2, a label on the Select generator tab.
            label2.Text = strFileLoc;

            // Opens the .xls file through the ACE 12 OLE DB provider in Excel 8.0 mode.
            string sConnectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0}; Extended Properties=Excel 8.0;", strFileLoc);
            OleDbConnection conn = new OleDbConnection(sConnectionString);


            conn.Open();

            OleDbCommand cmd = new OleDbCommand();

            cmd.Connection = conn;
            // Reads the worksheet named Multi-Language; the $ suffix addresses a sheet in Excel
            // OLE DB SQL.
            cmd.CommandText = "select * from [Multi-Language$]";

            OleDbDataAdapter da = new OleDbDataAdapter(cmd);

            // Fills the form-level tempDS, and the grid shows its first table.
            da.Fill(tempDS);
            dataGridView2.DataSource = tempDS.Tables[0].DefaultView;
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Saves the listed Text lines to save.txt in the startup folder, replacing any earlier
            // file.
            string s1 = Application.StartupPath + "\\save.txt";

            System.IO.StreamWriter f1 = new System.IO.StreamWriter(s1);

            foreach (object s in listBox1.Items)
            {
                f1.WriteLine(s.ToString());
            }

            f1.Close();

            MessageBox.Show("Programs saved!");  
 
        }

      
        #region 多語對應
        /// <summary>
        /// Builds a language-key call from the current row of dataGridView1, with the ZH_CHT text
        /// as a trailing comment.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            try
            {
               
                string s = dataGridView1.CurrentRow.Cells["HAMS_KEY"].Value.ToString();
                // For key K and text T the output is CommMsg.GetUniqueText("K") ; then a line
                // break and //T. A missing row or column is swallowed.
                textBox1.Text = "CommMsg.GetUniqueText(\"" + s + "\") ;\r\n  //" + dataGridView1.CurrentRow.Cells["ZH_CHT"].Value.ToString() + "\r\n";

                
            }
            catch
            {
            }

            
        }
        /// <summary>
        /// listbox的指定string是abc.text="內容"
        /// 根據內容取出c，再合併abc為CommMsg.GetUniqueText(cValue)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //代替內容
                string sAfter = dataGridView2.CurrentRow.Cells["HAMS_KEY"].Value.ToString();
                //原始內容
                string sListBoxText = listBox1.Items[listBox1.SelectedIndex].ToString();
                //原始內容之OleValue
                string sOleValue = sListBoxText.Substring(sListBoxText.IndexOf("\"") + 1, sListBoxText.Length - (sListBoxText.IndexOf("\"")+1)-2);

                // Inserts the call right after ".Text =" (7 characters). The line becomes
                // this.label1.Text =CommMsg.GetUniqueText("KEY") ; // "Name"; and the old literal
                // stays as a comment.
                textBox1.Text = sListBoxText.Insert(sListBoxText.IndexOf(".Text =")+7, "CommMsg.GetUniqueText(\"" + sAfter + "\") ; //").Trim() + "\r\n";    
            }
            catch
            { 
            }



        }

        /// <summary>
        /// Prepares a key call for the clicked Text line and looks up its text in the language
        /// table shown in dataGridView1.
        /// </summary>
        private void listBox1_Click(object sender, EventArgs e)
        {
            string sOletext = listBox1.Items[listBox1.SelectedIndex].ToString();
            // Extracts the quoted text in the same way as dataGridView2_CellDoubleClick.
            string strValue = sOletext.Substring(sOletext.IndexOf("\"") + 1, sOletext.Length - (sOletext.IndexOf("\"") + 1) - 2);
            // Writes a call with an empty key first, so the box has output even when no match is
            // found.
            textBox1.Text = sOletext.Insert(sOletext.IndexOf(".Text =") + 7, "CommMsg.GetUniqueText(\"\") ; //").Trim() + "\r\n";

            // Relies on doGetOLETableSchema having bound a DataView that has ZH_CHT and HAMS_KEY
            // columns.
            DataView dv = (DataView)dataGridView1.DataSource;
            if (dv != null)
            {
                // Tries an exact match first, with single quotes doubled for the filter
                // expression.
                dv.RowFilter = "ZH_CHT = '" + strValue.Replace("'", "''") + "'";
                if (dv.Count == 1)
                {
                    // With exactly one match, the grid's current row supplies the key.
                    string s = dataGridView1.CurrentRow.Cells["HAMS_KEY"].Value.ToString();
                    textBox1.Text = sOletext.Insert(sOletext.IndexOf(".Text =") + 7, "CommMsg.GetUniqueText(\"" + s + "\") ; //").Trim() + "\r\n";

                }
                else
                {
                    // Otherwise it falls back to a contains match and leaves the grid filtered, so
                    // the user can pick a row and use Gen Code.
                    dv.RowFilter = "ZH_CHT like '%" + strValue.Replace("'", "''") + "%'";
                    if (dv.Count == 0)
                    {
                        // With no match at all, the text is copied into the search box and the
                        // filter is cleared.
                        txtSearch.Text = strValue;
                        dv.RowFilter = "";

                    }


                }
            }
            

            
        }
        #endregion
        #endregion


        #region Create 
        /// <summary>
        /// Create tab "to C#". Converts the Create tab text.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            string sCreate = "CREATE TABLE [dbo].[PubUserGroupAuth](\r\n" +
            "	[rowAutoID] [bigint] IDENTITY(1,1) NOT NULL,\r\n" +
            "	[personID] [nvarchar](50) NOT NULL,\r\n" +
            "	[UserGroupID] [nvarchar](50) NOT NULL,\r\n" +
           "	[weekTimeID] [nvarchar](50) NULL,\r\n" +
            "	[holidayGroupID] [nvarchar](50) NULL,\r\n" +
            "	[tag] [nvarchar](50) NULL,\r\n" +
             "	[reserve1] [int] NULL,\r\n" +
              "	[reserve2] [int] NULL,\r\n" +
              "	[reserve3] [nvarchar](50) NULL,\r\n" +
              "	[reserve4] [nvarchar](50) NULL,\r\n" +
              "	[modifyTime] [datetime] NULL,\r\n" +
              "	[operator] [nvarchar](30) NULL\r\n" +
               ")";
            // Starts from the Create tab text, which doGetOLETableSchema seeds with the INSERT
            // template, and replaces INSERT INTO with CREATE TABLE.
            sCreate = txtCreate.Text.Replace("INSERT INTO", "CREATE TABLE");
            sCreate = sCreate.Replace("â€‹", "");


        }
        #endregion

    }
}
