/*
 * Gives the rest of the program static OLE DB helpers for the HAMS database. Most statement
 * helpers build a new connection from CommLibrary.clHAMSConnection.HAMSString, screen the SQL with
 * CommLibrary.ClChkSQL, run it and report failures either by throwing or through a ref ErrorMsg.
 * Query helpers return a DataSet whose first table is named "ds" and is case-insensitive. Import
 * and export helpers move a DataSet to and from delimited text files and Excel workbooks,
 * screening each imported cell with ClChkSQL.CheckParam. Static fields hold session state, such as
 * the department and employee filter clauses built by GetUserDeptRight, and the Monitor helpers
 * target a per-year database file that is copied from a template when it is absent.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.IO;
using System.Collections;


namespace ConnectionData
{
    public class AccessDB
    {
 
        /// <summary>
        /// Read once for each instance when the object is created; the static helpers below read
        /// HAMSString again on every call instead.
        /// </summary>
        private string connectionString = CommLibrary.clHAMSConnection.HAMSString; 

        /// <summary>
        /// Backing store for SqlConnect, shared by every caller and left open between uses.
        /// </summary>
        private static OleDbConnection FSqlConnect;
  

        //为避免多次申请、释放资源，共用一个对象
        public static OleDbConnection SqlConnect
        {
            // Opens the connection on first access. If HAMSString has changed since then, the same
            // object is closed, pointed at the new string and reopened, so callers get a
            // connection to the current database.
            get
            {
                if (FSqlConnect == null)
                {
                    FSqlConnect = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString);
                    FSqlConnect.Open();
                }
                else
                    if (FSqlConnect.ConnectionString != CommLibrary.clHAMSConnection.HAMSString)
                    {
                        FSqlConnect.Close();
                        FSqlConnect.ConnectionString = CommLibrary.clHAMSConnection.HAMSString;
                        FSqlConnect.Open();
                    }

                return FSqlConnect;
            }
        }

 
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql( string SQLString)
        {
            // Each call gets its own connection, and the using blocks dispose the command and the
            // connection on every exit path, including the throws below.
            using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
            {
                using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
                {

                    string sMsg = string.Empty;
                    // The statement is screened before the connection opens. A rejected statement
                    // throws with the checker's message after a newline and never reaches the
                    // database.
                    bool result = CommLibrary.ClChkSQL.CheckExecuteSQL(SQLString, ref sMsg);
                    if (!result)
                    {
                        sMsg = "\n" + sMsg;
                        throw new Exception(sMsg);
                    }
                    else
                        sMsg = string.Empty;



                    try
                    {
                        connection.Open();
                        // ExecuteNonQuery returns the number of rows changed by INSERT, UPDATE or
                        // DELETE and -1 for other statements.
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.OleDb.OleDbException E)
                    {
                        connection.Close();
                        // Only OLE DB errors are caught here. The message and the statement are
                        // logged under the _Query tag, then rethrown as a plain Exception carrying
                        // only the message, so callers never see the OleDbException itself.
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + E.Message, CommLibrary.DebugTag._Query);
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + SQLString, CommLibrary.DebugTag._Query);
                        throw new Exception(E.Message);
                    }
                }
            }
        }
        /// <summary>
        /// 执行带返回值（消息）的SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSqlMsg(string SQLString, ref string ErrorMsg)
        {
            using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
            {
                using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
                {
                    // Unlike ExecuteSql, a database error returns 0 and puts the provider message
                    // in ErrorMsg. A statement rejected by the checker still throws, because only
                    // OleDbException is caught.
                    try
                    {

                        string sMsg = string.Empty;
                        bool result = CommLibrary.ClChkSQL.CheckExecuteSQL(SQLString, ref sMsg);
                        if (!result)
                        {
                            sMsg = "\n" + sMsg;
                            throw new Exception(sMsg);
                        }
                        else
                            sMsg = string.Empty;

                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.OleDb.OleDbException E)
                    {
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSqlMsg:" + E.Message, CommLibrary.DebugTag._Query);
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSqlMsg:" + SQLString, CommLibrary.DebugTag._Query);

                        connection.Close();
                        ErrorMsg = E.Message;
                        // 0 is also a valid row count, so callers must read ErrorMsg to tell a
                        // failure from a statement that matched no rows.
                        return 0;
                    }
                }
            }
        }
        /// <summary>
        /// 在事务中执行多条SQL语句，返回是否成功
        /// </summary>
        /// <param name="SQLStringList">SQL语句列表</param>
        /// <returns>是否成功</returns>
        public static bool ExecuteSqlTran(ArrayList SQLStringList, ref string ErrorMsg)
        {
            // All statements share one connection and one transaction, and nothing is committed
            // unless the whole list runs.
            using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
            {
                connection.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = connection;
                // Once a local transaction is open on the connection, a command must carry that
                // transaction, or ADO.NET refuses to execute it.
                OleDbTransaction tx = connection.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n].ToString();
                        // Entries that are empty or one character long after trimming are skipped,
                        // so blank list items do not stop the batch; for example " ; " trims to
                        // ";" and is skipped.
                        if (strsql.Trim().Length > 1)
                        {
                            string sMsg = string.Empty;
                            bool result = CommLibrary.ClChkSQL.CheckExecuteSQL(strsql, ref sMsg);
                            // A rejected statement returns false before Commit. Leaving the using
                            // block disposes the connection with the transaction still open, so
                            // statements already run in this batch are not committed.
                            if (!result)
                            {
                                ErrorMsg = sMsg;
                                return false;
                            }
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Commit is reached only after every entry has run or been skipped.
                    tx.Commit();
                    return true;
                }
                catch (System.Data.OleDb.OleDbException E)
                {
                    // On a database error the whole statement list is logged, not only the failing
                    // entry, and the transaction is never committed.
                    CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + E.Message, CommLibrary.DebugTag._Query);
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + SQLStringList[n].ToString(), CommLibrary.DebugTag._Query);
                    }
                    ErrorMsg = E.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs a statement with one VarChar parameter holding content. OleDb matches parameters by
        /// position, so the first placeholder in SQLString gets content whatever name it has.
        /// </summary>
        public static int ExecuteSql(string SQLString, string content)
        {
            string sMsg = string.Empty;
            // The check runs before any connection is created, so a rejected statement does no
            // database work.
            bool result = CommLibrary.ClChkSQL.CheckExecuteSQL(SQLString, ref sMsg);
            if (!result)
            {
                sMsg = "\n" + sMsg;
                throw new Exception(sMsg);
            }
            else
                sMsg = string.Empty;

            using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
            {
                OleDbCommand cmd = new OleDbCommand(SQLString, connection);
                System.Data.OleDb.OleDbParameter myParameter = new System.Data.OleDb.OleDbParameter("@content", OleDbType.VarChar);
                myParameter.Value = content;
                cmd.Parameters.Add(myParameter);

                try
                {
                    connection.Open();
                    int rows = cmd.ExecuteNonQuery();
                    return rows;
                }
                catch (System.Data.OleDb.OleDbException E)
                {
                    CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + E.Message, CommLibrary.DebugTag._Query);
                    CommLibrary.clHamsDebug.doOutConsole("AccessDB.ExecuteSql:" + SQLString, CommLibrary.DebugTag._Query);
                    throw new Exception(E.Message);
                }
                finally
                {
                    // The command is not in a using block, so it is disposed here. The connection
                    // is closed here and again by the using block's Dispose, and the second close
                    // has no further effect.
                    cmd.Dispose();
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString)
        {
            using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
            {
                using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
                {
                    try
                    {
                        string sMsg = string.Empty;
                        // This uses the query checker, not the execute checker. A rejection throws
                        // to the caller because the catch below takes only OleDbException.
                        bool result = CommLibrary.ClChkSQL.CheckQuerySQL(SQLString, ref sMsg);
                        if (!result)
                        {
                            throw new Exception(sMsg);
                        }
                        connection.Open();
                        // ExecuteScalar returns the first column of the first row. An empty result
                        // and a NULL value both come back as null, so callers cannot tell them
                        // apart.
                        object obj = cmd.ExecuteScalar();
                        if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (System.Data.OleDb.OleDbException E)
                    {
                        // A database error is logged and also returns null, the same result as no
                        // data.
                        connection.Close();
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.GetSingle:" + E.Message, CommLibrary.DebugTag._Query);
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.GetSingle:" + SQLString, CommLibrary.DebugTag._Query);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other helpers, this does not run the SQL check. The caller owns the returned
        /// reader and must close it. Closing the reader also closes the connection, because
        /// CommandBehavior.CloseConnection is passed.
        /// </summary>
        public static OleDbDataReader ExecuteReader(string strSQL)
        {
            OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString);
            OleDbCommand cmd = new OleDbCommand(strSQL, connection);
            try
            {
                connection.Open();
                OleDbDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return myReader;
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                // If opening or executing fails there is no reader to own the connection, so it is
                // closed here. On success the reader takes over the connection's lifetime.
                connection.Close();
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Lock shared by the two Query overloads, so only one of them runs at a time across
        /// threads. The other helpers do not take it.
        /// </summary>
        private static object objlock = new object();
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString)
        {
            lock (objlock)
            {
                using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
                {

                    DataSet ds = new DataSet();
                    try
                    {
                        string sMsg = string.Empty;
                        bool result = CommLibrary.ClChkSQL.CheckQuerySQL(SQLString, ref sMsg);
                        if (!result)
                        {
                            throw new Exception(sMsg);
                        }
                        connection.Open();
                        // Only this overload logs each statement before running it.
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.Query:" + SQLString, CommLibrary.DebugTag._Query);
                        OleDbDataAdapter command = new OleDbDataAdapter(SQLString, connection);
                        // Fill adds a table named "ds", which is Tables[0] because the DataSet is
                        // new. CaseSensitive false makes string comparisons in Select and filters
                        // on that table ignore case.
                        command.Fill(ds, "ds");
                        ds.Tables[0].CaseSensitive = false;
                    }
                    catch (System.Data.OleDb.OleDbException E)
                    {
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.Query:" + E.Message, CommLibrary.DebugTag._Query);
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.Query:" + SQLString, CommLibrary.DebugTag._Query);
                        // The rethrown message is prefixed with "AccessDB:". A checker rejection
                        // throws its own Exception, which passes through without the prefix.
                        throw new Exception("AccessDB:" + E.Message);
                    }

                    finally
                    {
                        connection.Close();
                    }
                    return ds;
                }
            }
        }

        /// <summary>
        /// Works like Query, except that a database error goes to ErrorMsg and the DataSet is still
        /// returned, possibly with no tables, so callers should check ErrorMsg before reading
        /// Tables[0]. A checker rejection sets ErrorMsg and also throws, because that Exception is
        /// not an OleDbException.
        /// </summary>
        public static DataSet Query(string SQLString, ref string ErrorMsg)
        {
            lock (objlock)
            {
                using (OleDbConnection connection = new OleDbConnection(CommLibrary.clHAMSConnection.HAMSString))
                {

                    DataSet ds = new DataSet();
                    try
                    {
                        string sMsg = string.Empty;
                        bool result = CommLibrary.ClChkSQL.CheckQuerySQL(SQLString, ref sMsg);
                        if (!result)
                        {
                            ErrorMsg = sMsg;
                            throw new Exception(sMsg);
                        }
                        connection.Open();
                        OleDbDataAdapter command = new OleDbDataAdapter(SQLString, connection);
                        command.Fill(ds, "ds");
                        ds.Tables[0].CaseSensitive = false;
                    }
                    catch (System.Data.OleDb.OleDbException E)
                    {
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.Query2:" + E.Message, CommLibrary.DebugTag._Query);
                        CommLibrary.clHamsDebug.doOutConsole("AccessDB.Query2:" + SQLString, CommLibrary.DebugTag._Query);
                        ErrorMsg = E.Message;
                    }

                    finally
                    {
                        connection.Close();
                    }
                    return ds;
                }
            }
        }

        /// <summary>
        /// Reads a delimited text file into one table. Each non-empty line is split on separator,
        /// and each field is trimmed and loses one Limit character at its start and one at its end.
        /// Example with separator ',' and Limit '"': the line "a", "b" gives the fields a and b,
        /// and a field "" becomes empty.
        /// </summary>
        public static DataSet GetDataFromTxt(string txtFileName, char separator,char Limit, Boolean ColumnLine, ref string ErrorMsg)
        {
            StreamReader myReader = null;
            try
            {
                // Encoding.Default is the platform's default encoding, the same one SaveDataToText
                // writes with.
                myReader = new StreamReader(txtFileName, System.Text.Encoding.Default);
                string currentString = "";
                string[] cols;
                DataSet rds = new DataSet();
                DataTable myTable = new DataTable();
                int columnsCount = 0;

                while (!myReader.EndOfStream)
                {
                    currentString = myReader.ReadLine();
                    // Only lines that are exactly empty are skipped; a line of spaces still
                    // becomes a row with one empty field.
                    if (currentString == "") continue;
                    cols = currentString.Split(separator);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        cols[i] = cols[i].Trim();
                        if (cols[i] == "") continue;
                        // Each side is stripped after trimming, one character at most. A field
                        // that is only the Limit character becomes empty, and the check below
                        // skips the second strip.
                        if (cols[i][0] == Limit)
                            if (cols[i].Length == 1) cols[i] = "";
                            else cols[i] = cols[i].Substring(1, cols[i].Length - 1);
                        if (cols[i] == "") continue;
                        if (cols[i][cols[i].Length - 1] == Limit)
                            if (cols[i].Length == 1) cols[i] = "";
                            else cols[i] = cols[i].Substring(0, cols[i].Length - 1);
                        // Trimmed again so that spaces inside the Limit characters are removed
                        // too.
                        cols[i] = cols[i].Trim();
                    }
                    // The first non-empty line fixes the column count for the whole file.
                    if (columnsCount == 0)
                    {
                        columnsCount = cols.Length;
                        for (int i = 0; i < cols.Length; i++)
                        {
                            DataColumn myColumn = new DataColumn();
                            // With ColumnLine false, or when a header field is blank, the name is
                            // left empty and DataTable gives the column a default name such as
                            // Column1.
                            if (cols[i] == "" || !ColumnLine) myColumn.ColumnName = "";
                            else
                            {
                                myColumn.ColumnName = cols[i];
                                // A repeated header name is replaced by "Column" plus its
                                // zero-based index; for example a third column also named Qty
                                // becomes Column2.
                                if (myTable.Columns.IndexOf(myColumn.ColumnName) >= 0) myColumn.ColumnName = "Column" + i;
                            }
                            myTable.Columns.Add(myColumn);

                        }

                        // With ColumnLine set, the first line is used only for headers. Otherwise
                        // it falls through and also becomes the first data row.
                        if (ColumnLine) continue;
                    }


                    string sMsg = string.Empty;
                    DataRow myRow = myTable.NewRow();
                    for (int i = 0; i < columnsCount; i++)
                    {
                        // Lines shorter than the first line are padded with empty strings, and
                        // fields beyond columnsCount are dropped.
                        if (cols.Length <= i)
                        {
                            myRow[i] = "";
                            continue;
                        }
                        // The first field that CheckParam rejects ends the filling of this row.
                        bool result = CommLibrary.ClChkSQL.CheckParam(cols[i], ref sMsg);
                        if (!result)
                        {
                            break;
                        }
                        else
                            myRow[i] = cols[i];
                    }
                    // Any message other than empty or "OK" ends the whole import. It returns null
                    // with ErrorMsg set, so no partly built DataSet is returned.
                    if (sMsg != string.Empty && sMsg != "OK")
                    {
                        ErrorMsg = sMsg;
                        return null;
                    }
                    else
                        myTable.Rows.Add(myRow);
                }

                rds.Tables.Add(myTable);
                rds.Tables[0].CaseSensitive = false;
                return rds;
            }
            catch (System.IO.IOException e)
            {
                // IOException and its subclasses, such as a missing file or folder, are reported
                // through ErrorMsg; other exceptions propagate to the caller.
                ErrorMsg = e.Message;
                return null;
            }
            finally
            { 
                if (myReader != null) myReader.Close(); 
            }
        }
     
        /// <summary>
        /// Loads each worksheet of a workbook into its own table, named after the sheet, using the
        /// ACE OLE DB provider. The connection string sets no HDR option, so the provider takes
        /// each sheet's first row as column names. check tells whether that is right; when it is
        /// false, the names are put back as the first data row.
        /// </summary>
        public static DataSet GetDataFromExcel(string excelFileName, Boolean check,ref string ErrorMsg)
        {
            OleDbConnection myConnection = null;
            try
            {
                //连结Excel的字符
                string str = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFileName + ";Extended Properties=Excel 12.0;";

                myConnection = new OleDbConnection(str);
                myConnection.Open();
                string commandString = "";
                // Restricting TABLE_TYPE to "Table" lists the workbook's worksheets and named
                // ranges.
                DataTable tables = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                OleDbDataAdapter myDC = null;
                DataSet myFrom = new DataSet();
                foreach (DataRow dr in tables.Rows)
                {
                    //创建数据集,返回DATASET
                    string name = dr["TABLE_NAME"].ToString();
                    // Names without a '$' are skipped, and so are names that contain "$_" after
                    // their first character.
                    if (name.IndexOf('$') == -1) continue;
                    if (name.IndexOf("$_") > 0) continue;

                    commandString = "select * from [" + name + "]";
                    //对EXCEL进行查询
                    myDC = new OleDbDataAdapter(commandString, myConnection);

                    DataSet ds = new DataSet();
                    myDC.Fill(ds);
                    //判断是否第一行包含列名
                    DataRow maNewRow = ds.Tables[0].NewRow();
                    if (!check)
                    {
                        DataTable strTable = ds.Tables[0].Clone();
                        // Clone copies only the structure. Every column is made a string before
                        // any row is imported, so ImportRow turns each value into text and the
                        // header names fit as values.
                        foreach (DataColumn strColumn in strTable.Columns) strColumn.DataType = typeof(string);
                        foreach (DataRow strRow in ds.Tables[0].Rows) strTable.ImportRow(strRow);
                        ds.Tables.Clear();
                        ds.Tables.Add(strTable);
                        maNewRow = strTable.NewRow();

                        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        {
                            maNewRow[i] = ds.Tables[0].Columns[i].ColumnName.ToString();
                        }
                        // Inserting at index 0 places the provider's column names ahead of the
                        // data rows.
                        ds.Tables[0].Rows.InsertAt(maNewRow, 0);
                    }

                    DataTable maNewTable = ds.Tables[0].Copy();
                    string sMsg = string.Empty;
                    // Every cell is screened. A rejection breaks only out of the current row's
                    // loop, and the result is read from sMsg after all rows have been checked.
                    foreach (DataRow dr1 in maNewTable.Rows)
                    {
                        for (int i = 0; i < maNewTable.Columns.Count; i++)
                        {
                            bool result = CommLibrary.ClChkSQL.CheckParam(dr1[i].ToString(), ref sMsg);
                            if (!result)
                            {
                                break;
                            }
                        }
                    }
                    // A rejected sheet returns null for the whole workbook, dropping any sheets
                    // already loaded.
                    if (sMsg != string.Empty && sMsg != "OK")
                    {
                        ErrorMsg = sMsg;
                        return null;
                    }


                    maNewTable.TableName = name;
                    myFrom.Tables.Add(maNewTable);
                }
                // Only the first table is made case-insensitive. A workbook with no matching sheet
                // makes Tables[0] throw here, and the catch turns that into ErrorMsg and null.
                myFrom.Tables[0].CaseSensitive = false;
                return myFrom;
            }
            catch (Exception ex)
            {
                // Any exception, for example an unreadable file or a missing provider, is reported
                // through ErrorMsg with a null result.
                ErrorMsg = ex.Message;
                return null;
            }
            finally
            {
                // Disposing closes the workbook connection on every exit path.
                if (myConnection != null) myConnection.Dispose();
            }

        }

        /// <summary>
        /// Writes the first table of source as delimited text, the reverse of GetDataFromTxt. Each
        /// value is wrapped in Limit and the values are joined by separator. Example with separator
        /// "," and Limit "\"": a row holding 1 and ab is written as "1","ab".
        /// </summary>
        public static bool SaveDataToText(DataSet source, string txtFileName, string separator, string Limit, Boolean ColumnLine, ref string ErrorMsg)
        {
            // A DataSet with no tables returns false without creating a file or setting ErrorMsg.
            if (source.Tables.Count == 0) return false;

            // ".txt" is added unless the name already ends with it, in any letter case.
            if (!txtFileName.ToLower().EndsWith(".txt")) txtFileName += ".txt";

            StreamWriter myWriter = null;
            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                myWriter = new StreamWriter(txtFileName, false, System.Text.Encoding.Default); 
                string currentString = "";
                DataTable myTable = source.Tables[0];
                int columnsCount = myTable.Columns.Count;
                if (ColumnLine)
                {
                    foreach (DataColumn myColumn in myTable.Columns) 
                        currentString += Limit + myColumn.ColumnName.Replace(" ", "") + Limit + separator;
                    // Removes the trailing separator; using separator.Length handles separators
                    // longer than one character.
                    currentString = currentString.Remove(currentString.Length - separator.Length);
                    myWriter.WriteLine(currentString);
                }
                foreach (DataRow myRow in myTable.Rows)
                {
                    currentString = "";
                    for (int i = 0; i < columnsCount; i++) 
                        currentString += Limit+(myRow[i]==null?"":myRow[i].ToString())+Limit + separator;
                    currentString = currentString.Remove(currentString.Length - separator.Length);
                    myWriter.WriteLine(currentString);
                }

                return true;
            }
            catch (System.IO.IOException e)
            {
               // Only IO errors are reported through ErrorMsg; other exceptions propagate to the
               // caller.
               ErrorMsg = e.Message; 
               return false;
            }
            finally
            {
                // Closing flushes the buffered text, so the file is complete only after this runs.
                if (myWriter != null) myWriter.Close(); 
            }

        }

        public static bool SaveDataToExcel(DataSet source, string excelFileName, ref string ErrorMsg)
        {
            // ".xls" is added unless already present. An existing file is deleted before
            // clSaveExcelData.doSave writes the data in the configured ExcelDataFormat, and its
            // result and ErrorMsg pass straight back to the caller.
            if (!excelFileName.ToLower().EndsWith(".xls")) excelFileName += ".xls";
            //如果文件存在则删除            
            if (File.Exists(excelFileName))
            {
                File.Delete(excelFileName);
            }
            return CommLibrary.clSaveExcelData.doSave(CommLibrary.clHamsConfig.ExcelDataFormat, source, excelFileName, ref ErrorMsg);
        }
        
        /// <summary>
        /// 获得 单位管理员权限的部门号，员工列表                             
        /// 调用该方法：获得单位登陆的权限                                     
        /// </summary>    
        public static string strUser = null;
        public static int iEdit;
        public static int iOpen;



        public static string strAdmin = null;

        /// <summary>
        /// 系统管理员， 单位管理员权限的部门号，员工中表                    
        /// </summary>          
        public static string strUserId = null;

        public static string strDBPW = "";
        /// <summary>
        /// 获得 单位管理员权限的部门号，员工列表 将DataSet构造成 SQL 语句支持的列表                        
        /// 调用该方法：获得单位登陆的权限                                                                  
        /// </summary>                                    
        public static void GetUserDeptRight()
        { 
            // Code always starts with the fixed value '0000000001', followed by the user's
            // departments.
            string Code = "Code in ('0000000001', ";
            // This local hides the static field of the same name; its final text is copied to
            // AccessDB.strUserId at the end.
            string strUserId = "dep_ID in (";


            // Selects the DeptID rows granted to the account in clHamsInfo.strAdmin. Single quotes
            // are doubled so the account stays one SQL literal, and a null account is treated as
            // empty.
            string sqlStr = string.Format("Select DeptID from UserDeptRight " +
                                            " where UserId = (select UserID from Users where " +
                                            "UserAccount='" + (CommLibrary.clHamsInfo.strAdmin ?? "").Replace("'", "''") +

                                            "')");

            DataSet sds = null;
            sds = Query(sqlStr);


            // With no rows, the lists end in '', so the dep_ID filter matches nothing. Example
            // with two rows D1 and D2: Code becomes "Code in ('0000000001', 'D1','D2')" and
            // strUserId becomes "dep_ID in ('D1','D2')".
            if (sds.Tables[0].Rows.Count == 0)
            {
                Code = Code + "''";
                strUserId = strUserId + "''";
            }
            else
            {
                for (int i = 0; i < sds.Tables[0].Rows.Count; i++)
                {
                    if (i == sds.Tables[0].Rows.Count - 1)
                    {
                        Code = Code + "'" + sds.Tables[0].Rows[i]["DeptID"].ToString() + "'";
                        strUserId = strUserId + "'" + sds.Tables[0].Rows[i]["DeptID"].ToString() + "'";
                    }
                    else
                    {
                        Code = Code + "'" + sds.Tables[0].Rows[i]["DeptID"].ToString() + "',";
                        strUserId = strUserId + "'" + sds.Tables[0].Rows[i]["DeptID"].ToString() + "',"; 
                    }
                }
            }
            Code = Code + ")";
            strUserId = strUserId + ")";

            AccessDB.strUserId = strUserId;
            AccessDB.strUser = Code;
            // The employee filter puts the department clause inside a subquery on emp.
            strEmpID = "emp_id in (Select emp_ID from emp where " + strUserId + ")";
        }

        public static string strEmpID = null;
        public static string strOPRole = null;
        public static string strAppName = null;

        /// <summary>
        /// 计量软用，在对应的HAMS_+年份.mdb进行执行Sql语句                                   
        /// </summary>           
        public static int ExecuteSql_Monitor(string SQLString, ref string ErrorMsg,string strYear)
        {   
            // Starts at -1. It ends as the row count, or -2 after a database error, with the
            // message in ErrorMsg.
            int rowIndex = -1;
            string CYear = strYear;
            // Each year has its own file HAMS_<year>.mdb under HamsPath. A missing file is created
            // by copying the template HAMS_.mdb.
            string sFile = CommLibrary.clHAMSConnection.HamsPath + "HAMS_" + CYear + ".mdb";
            if (!File.Exists(sFile))
            {
                File.Copy(CommLibrary.clHAMSConnection.HamsPath + "HAMS_" + ".mdb", sFile, true); 
            }
            string sHAMSConnectionYear = CommLibrary.clHAMSConnection.HAMSYearString;
            CommLibrary.XmlINI ini = new CommLibrary.XmlINI();
            var ss = ini.GetKey("HAMSYearString", "");
            // When the config key HAMSYearString holds more than 10 characters, the Jet 4.0
            // provider in the connection template is replaced by ACE 12.0.
            if (ss.Length>10)
            {
                sHAMSConnectionYear = sHAMSConnectionYear.Replace("Provider=Microsoft.Jet.OLEDB.4.0", "Provider=Microsoft.ACE.OLEDB.12.0");
            }
            // The template's {0} placeholder is filled with the year.
            sHAMSConnectionYear = string.Format(sHAMSConnectionYear, CYear);


            using (OleDbConnection connection = new OleDbConnection(sHAMSConnectionYear))
            {
                string sMsg = string.Empty;
                bool result = CommLibrary.ClChkSQL.CheckExecuteSQL(SQLString, ref sMsg);
                if (!result)
                {
                    ErrorMsg = sMsg;
                    // A rejected statement sets ErrorMsg and also throws, before any connection
                    // opens.
                    throw new Exception(sMsg);
                }

                using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        rowIndex = rows;
                    }
                    catch (OleDbException E)
                    {
                   
                        ErrorMsg = E.Message;
                        rowIndex = -2; 
                    }
                }
            }
            return rowIndex;
        }

        /// <summary>
        /// 计量软用，在对应的HAMS_+年份.mdb进行执行Sql操作，并返回查询的Dataset                                    
        /// </summary>        
        public static DataSet Query_Monitor(string SQLString, ref string ErrorMsg)
        {
            // Always uses the current year, unlike ExecuteSql_Monitor, which takes the year as an
            // argument; no provider swap is done here.
            string CYear = DateTime.Now.Year.ToString();
            string sFile = CommLibrary.clHAMSConnection.HamsPath + "HAMS_" + CYear + ".mdb";
            if (!File.Exists(sFile))
            {
                File.Copy(CommLibrary.clHAMSConnection.HamsPath + "HAMS_" + ".mdb", sFile, true);
            }
            string sHAMSConnectionYear = CommLibrary.clHAMSConnection.HAMSYearString;
            sHAMSConnectionYear = string.Format(sHAMSConnectionYear, CYear);

            using (OleDbConnection connection = new OleDbConnection(sHAMSConnectionYear))
            {
                DataSet ds = new DataSet();
                try
                {
                    string sMsg = string.Empty;
                    bool result = CommLibrary.ClChkSQL.CheckQuerySQL(SQLString, ref sMsg);
                    if (!result)
                    {
                        sMsg = "\n" + sMsg;
                        throw new Exception(sMsg);
                    }
                    else
                        sMsg = string.Empty;

                    connection.Open();
                    OleDbDataAdapter command = new OleDbDataAdapter(SQLString, connection);
                    command.Fill(ds, "ds");
                }

                catch (System.Data.OleDb.OleDbException E)
                {
                    // A database error goes to ErrorMsg and the DataSet is still returned. A
                    // checker rejection throws instead.
                    ErrorMsg = E.Message;
                }

                finally
                {
                    connection.Close();
                }
                // Guarded because a failed Fill can leave the DataSet without tables.
                if (ds.Tables.Count > 0)
                    ds.Tables[0].CaseSensitive = false;
                return ds;
            }
        }  

        /// <summary>
        /// Each flag is a distinct power of two, so flags can be combined into one mask with
        /// bitwise OR.
        /// </summary>
        public static int sHAMS10_FLAG = 1, sHAMS19_FLAG = 2, sHAMS20_FLAG = 4, sHAMS22_FLAG = 8, sHAMS24_FLAG = 16, sHEMS68_FLAG = 65536, sHTMS86_FLAG = 16777216;
        public static int sAppFlag = 0;
        /// <summary>                                    
        /// 得到软件appName
        /// </summary>        
        public static string GetAppNameByNUM_V2(int inNUM)
        {
            System.Text.StringBuilder sbStr = new System.Text.StringBuilder();
            // A value with its own case maps straight to a single name, with 0 giving "HAMS".
            // Every other value goes to the default branch.
            switch (inNUM)
            {
                case 0:
                    sbStr.Append("HAMS");
                    break;
                case 1:
                    sbStr.Append("HAMS-10");
                    break;
                case 2:
                    sbStr.Append("HAMS-19");
                    break;
                case 16777219:
                    sbStr.Append("HAMS-19");
                    break;
                case 4:
                    sbStr.Append("HAMS-20");
                    break;
                case 16777223:
                    sbStr.Append("HAMS-20");
                    break;
                case 8:
                    sbStr.Append("HAMS-22");
                    break;
                case 16777227:
                    sbStr.Append("HAMS-22");
                    break;
                case 16:
                    sbStr.Append("HAMS-24");
                    break;
                case 16777235:
                    sbStr.Append("HAMS-24");
                    break;
                case 65536:
                    sbStr.Append("HEMS-68");
                    break;
                case 16777216:
                    sbStr.Append("HTMS-86");
                    break;
                default:
                    // Tests the 32 bits one at a time, lowest first, and appends the suffix for
                    // each known flag that is set; unknown bits add nothing. Example: 3 (1 | 2)
                    // gives "HIMS-1019", 65537 (1 | 65536) gives "HIMS-1068", and a value with no
                    // known bit gives just "HIMS-".
                    int allFlag = 1; 
                    sbStr.Append("HIMS-");
                    for (int i = 1; i <= 32; i++)
                    {
                        if ((allFlag & inNUM) != 0)
                        {
                            switch (allFlag)
                            {
                                case 1:
                                    sbStr.Append("10");
                                    break;
                                case 2:
                                    sbStr.Append("19");
                                    break;
                                case 4:
                                    sbStr.Append("20");
                                    break;
                                case 8:
                                    sbStr.Append("22");
                                    break;
                                case 16:
                                    sbStr.Append("24");
                                    break;
                                case 65536:
                                    sbStr.Append("68");
                                    break;
                                case 16777216:
                                    sbStr.Append("86");
                                    break;
                            }
                        }
                        allFlag <<= 1;
                    }
                    break;
            }
            return sbStr.ToString();
        }
    }
}
