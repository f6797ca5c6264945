/*
 * Exports a DataSet or grid to delimited text or Excel files, and adds lookup, filter and
 * difference helpers for DataTables. Text export writes only the first table and appends to the
 * target file in an encoding chosen from the UI language and a configuration flag. The DataSet
 * Excel export sends SQL through an OLE DB connection, creating one sheet per table and inserting
 * each row with positional parameters. The grid export drives Excel through COM and releases its
 * COM objects in a finally block. The lookup helpers turn errors into empty results, and the
 * compare helpers return the rows of the first table that have no match in the second.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CommLibrary
{
    public class DataSetFunction
    {        

        /// <summary>
        /// Writes only Tables[0], with each value wrapped in Limit and values joined by separator.
        /// For example, columns A and B with Limit "\"" and separator "," give the header line
        /// "\"A\",\"B\"". The file is opened in append mode, so repeated calls add lines to an
        /// existing file. Only IOException is caught and reported through ErrorMsg; other
        /// exceptions propagate to the caller.
        /// </summary>
        public bool SaveToTextEx(DataSet source, string txtFileName, string separator,string Limit,bool ColumnLine, ref string ErrorMsg)
        {
            // The default extension comes from the INI key, with ".TXT" as the fallback, and is
            // added only when the name contains no dot at all. So "report" becomes "report.TXT",
            // but a dot anywhere in the path, even in a folder name, prevents it.
            CommLibrary.XmlINI oXmlIni = new CommLibrary.XmlINI();
            string sExportFileExt = oXmlIni.GetKey("ScheduleExportFileExt", ".TXT");
            if (txtFileName.IndexOf('.') < 0) txtFileName = txtFileName + sExportFileExt;

            // The check runs before any stream is opened, so an empty table creates no file and
            // leaves ErrorMsg unchanged. A DataSet with no tables throws here, outside the try
            // block.
            if (source.Tables[0].Rows.Count == 0) { return false; }
            StreamWriter stream = null;
            try
            {
                var sLanguage = CommLibrary.CommMsg.Language();
                // With the ASCII flag set, both branches use code page 437. Without it, ZH-CHT
                // writes Big5 and every other language writes Encoding.Unicode (UTF-16).
                if (sLanguage.ToUpper() == "ZH-CHT")
                {
                    if (CommLibrary.clHamsConfig.bExportTXTAscii)
                    {
                        stream = new StreamWriter(txtFileName, true, System.Text.Encoding.GetEncoding(437));
                    }
                    else
                    {
                        stream = new StreamWriter(txtFileName, true, System.Text.Encoding.GetEncoding("big5"));
                    }
                }
                else
                {
                    if (CommLibrary.clHamsConfig.bExportTXTAscii)
                    {
                        stream = new StreamWriter(txtFileName, true, System.Text.Encoding.GetEncoding(437));
                    }
                    else
                    {
                        stream = new StreamWriter(txtFileName, true, System.Text.Encoding.Unicode);
                    }
                    
                }


           
                string outputString = "";
                DataTable dt = source.Tables[0];
                int fieldN = dt.Columns.Count;
                if (ColumnLine)
                {
                    foreach (System.Data.DataColumn col in dt.Columns)
                    {
                        // The header uses each column's Caption, not its ColumnName.
                        outputString += Limit + col.Caption + Limit + separator;
                    }
                    // Strips the separator left after the last field. With an empty separator
                    // nothing was appended, so nothing is removed.
                    if (separator.Length > 0) outputString = outputString.Remove(outputString.Length - separator.Length);
                    stream.WriteLine(outputString);
                }
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    outputString = "";
                    // DBNull values become empty strings through ToString, so null cells still
                    // produce an empty, Limit-wrapped field.
                    for (int i = 0; i < fieldN; i++ ) outputString += Limit + row[i].ToString() + Limit + separator;
                    if (separator.Length > 0) outputString = outputString.Remove(outputString.Length - separator.Length);
                    stream.WriteLine(outputString);                    
                }
                return true;
            }
            catch (IOException Ie)
            {
                ErrorMsg = Ie.Message;
                return false;
            }
            finally {
                // The stream is null when its constructor threw, so Close runs only when a file
                // was actually opened, whether the writes succeeded or failed.
                if (stream != null)
                    stream.Close();
            }
        }
        /// <summary>
        /// Writes every table in the DataSet into the workbook through the ACE OLE DB provider.
        /// Each table becomes a sheet created with CREATE TABLE, and every value is inserted as a
        /// string. Only OleDbException is caught and reported through ErrorMsg.
        /// </summary>
        public bool SaveToExcelEx(DataSet source, string excelFileName, ref string ErrorMsg)
        {
            // The check is case-insensitive, so "Report" becomes "Report.xls" and "Report.XLS" is
            // left as it is.
            if (!excelFileName.ToLower().EndsWith(".xls")) excelFileName += ".xls";
            try
            {
                string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFileName + ";Extended Properties=Excel 12.0;";
                OleDbConnection conn = new OleDbConnection(strConn);
                conn.Open();
                OleDbCommand command = new OleDbCommand();
                OleDbDataAdapter adapter = new OleDbDataAdapter();
                command.Connection = conn;
                foreach (System.Data.DataTable dt in source.Tables)
                {
                    string sTableString = "";
                    string sValueString = "";
                    string sInsertString = "";
                    int fieldN = dt.Columns.Count;
                    foreach (System.Data.DataColumn col in dt.Columns)
                    {
                        // Every column is declared as varchar(200), named by its Caption, so the
                        // sheet's schema does not reflect the DataTable column types.
                        sTableString = sTableString + "[" + col.Caption + "] varchar(200),";
                        sInsertString = sInsertString + "[" + col.Caption + "],";
                    }
                    // Removes the trailing comma. A table with no columns makes the length 0, and
                    // Remove(-1) then throws ArgumentOutOfRangeException.
                    sTableString = sTableString.Remove(sTableString.Length - 1);
                    sInsertString = sInsertString.Remove(sInsertString.Length - 1);
                    // create table
                    command.Parameters.Clear();
                    // The sheet takes the DataTable's TableName.
                    command.CommandText = "create table [" + dt.TableName + "] (" + sTableString + ")";
                    command.ExecuteNonQuery();
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        sValueString = "";
                        // The same command object is reused for every row, so its parameters are
                        // cleared first; otherwise each row's values would pile up behind those of
                        // the rows before it.
                        command.Parameters.Clear();
                        for (int i = 0; i < fieldN; i++)
                        {
                            sValueString = sValueString + "?,";
                            // OLE DB binds "?" placeholders by position, not by name. The "@p"
                            // names are only labels, and the order of AddWithValue must follow the
                            // column order.
                            command.Parameters.AddWithValue("@p" + i, row[i].ToString());
                        }
                        sValueString = sValueString.Remove(sValueString.Length - 1);
                        // For table T with columns A and B this builds "INSERT INTO [T] ([A],[B])
                        // VALUES(?,?)".
                        command.CommandText = "INSERT INTO [" + dt.TableName + "] (" + sInsertString + ") VALUES(" + sValueString + ")";
                        command.ExecuteNonQuery();
                   }
                }
                conn.Close();
                return true;
            }
            catch (OleDbException Oe)
            {
                ErrorMsg = Oe.Message;
                return false;
            }
        }
        /// <summary>
        /// Writes the grid to a single sheet named "Export", with the HeaderText values in row 1
        /// and the data from row 2. Any exception is reported through ErrorMsg as false, and the
        /// COM objects are released on every path that reaches the try block.
        /// </summary>
        public bool SaveToExcelEx(DataGridView source, string excelFileName, ref string ErrorMsg)
        {
            if (!excelFileName.ToLower().EndsWith(".xls")) excelFileName += ".xls";
            // Removes any earlier file at that path before the workbook is saved there.
            if (System.IO.File.Exists(excelFileName))
            {
                System.IO.File.Delete(excelFileName);
            }
            // Creates the COM object from a fixed CLSID and uses it through the Excel interop
            // interface. This happens before the try block, so a creation failure throws instead
            // of returning false.
            Microsoft.Office.Interop.Excel._Application application =
                (Microsoft.Office.Interop.Excel._Application)
                Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            Microsoft.Office.Interop.Excel._Workbook workbook =
                application.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet worksheet = null;
            try
            {
                worksheet = workbook.ActiveSheet;
                worksheet.Name = "Export";
                // Excel cell indexes start at 1, so grid column 0 is sheet column 1.
                for (int i = 0; i < source.Columns.Count; i++)
                {
                    worksheet.Cells[1, i + 1] = source.Columns[i].HeaderText; 
                }
                // Grid row i goes to sheet row i + 2, below the header; grid row 0 lands in sheet
                // row 2. A cell whose Value is null makes ToString throw, and the catch turns that
                // into false.
                for (int i = 0; i < source.Rows.Count; i++)
                {
                    for (int j = 0; j < source.Columns.Count; j++)
                    {
                        // The text format "@" is set before the value is assigned, so Excel keeps
                        // the string as typed, for example with leading zeros, instead of
                        // converting it.
                        worksheet.Cells[i + 2, j + 1].NumberFormat = "@";
                        worksheet.Cells[i + 2, j + 1] = source.Rows[i].Cells[j].Value.ToString();
                    }
                }
                // Passes xlNoChange as the access mode and leaves the other SaveAs arguments at
                // their defaults through Type.Missing.
                workbook.SaveAs(excelFileName, Type.Missing, 
                    Type.Missing, Type.Missing, Type.Missing,Type.Missing,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing,Type.Missing, Type.Missing);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
            finally
            {
                // The worksheet, workbook and application are released in that order. Close(false)
                // discards unsaved changes, so it does not save the workbook a second time after
                // SaveAs.
                if (worksheet != null) Marshal.ReleaseComObject(worksheet);
                workbook.Close(false, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(workbook);
                application.Quit();
                Marshal.ReleaseComObject(application);
                workbook = null;
                application = null;
            }
        }
        /// <summary>
        /// Scans the rows in order and returns strGetColumn from the first row whose strKeyColumn
        /// text equals strFind, using a case-sensitive, ordinal comparison. It returns "" for a
        /// null table, for no match, or for any exception such as an unknown column name. A match
        /// whose value is empty cannot be told apart from no match.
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
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Starts scanning at iStartRow and, on a match, sets iStartRow to that row's index. To
        /// find the next match, the caller passes iStartRow + 1. For example, with matches at rows
        /// 2 and 5: start 0 gives row 2, start 3 gives row 5, and start 6 gives "" with iStartRow
        /// set to -1.
        /// </summary>
        public string dataTableFind(DataTable dtFind, string strKeyColumn, string strGetColumn, string strFind, ref int iStartRow)
        {
            string strReturn = null;
            try
            {
                if (dtFind != null)
                {
                    for (int i = iStartRow; i <= dtFind.Rows.Count - 1; i++)
                    {
                        if (dtFind.Rows[i][strKeyColumn].ToString() == strFind)
                        {
                            iStartRow = i;
                            strReturn = dtFind.Rows[i][strGetColumn].ToString();
                            return strReturn;
                        }
                    }
                    // No match, a null table and any exception all set -1. Passing -1 back in
                    // makes Rows[-1] throw, which the catch turns into "" and -1 again.
                    iStartRow = -1;
                    strReturn = "";
                }
                else
                {
                    iStartRow = -1;
                    strReturn = "";
                }
            }
            catch
            {
                iStartRow = -1;
                strReturn = "";
            }
            return strReturn;
        }
        /// <summary>
        /// Applies a DataTable.Select filter expression to the first table. An invalid expression,
        /// a null DataSet or a DataSet without tables all yield an empty array instead of an
        /// exception.
        /// </summary>
        public DataRow[] dataTableSelect(DataSet dsIn, string strSelectSQL)
        {
            DataRow[] drSelectResult = new DataRow[0];
            try
            {
                drSelectResult = dsIn.Tables[0].Select(strSelectSQL);
            }
            catch { }
            return drSelectResult;
        }
        /// <summary>
        /// Returns the rows of first that have no row in second equal to them in every column,
        /// pairing the columns by position. Rows present only in second are not reported. For
        /// example, first {1,a},{2,b} and second {1,a} give {2,b}. Both tables need the same number
        /// of columns with matching types, otherwise building the relation throws.
        /// </summary>
        public DataTable CompareDataTables(DataTable first, DataTable second)
        {
            // The caller's tables are renamed and keep these names afterward. Their copies then
            // have distinct names, which one DataSet requires.
            first.TableName = "FirstTable";
            second.TableName = "SecondTable";

            DataTable table = new DataTable("Difference");
            try
            {
                using (DataSet ds = new DataSet())
                {
                    //Copy the tables to the dataset
                    ds.Tables.AddRange(new DataTable[] { first.Copy(), second.Copy() });

                    DataColumn[] firstcols = new DataColumn[ds.Tables[0].Columns.Count];
                    for (int i = 0; i < firstcols.Length; i++)
                    {
                        firstcols[i] = ds.Tables[0].Columns[i];
                    }

                    DataColumn[] secondcols =
                      new DataColumn[ds.Tables[1].Columns.Count];
                    for (int i = 0; i < secondcols.Length; i++)
                    {
                        secondcols[i] = ds.Tables[1].Columns[i];
                    }

                    // Passing false creates no unique constraint on the parent columns, so
                    // duplicate rows in first are allowed, and each duplicate that has no match is
                    // reported.
                    DataRelation r1 = new DataRelation(string.Empty, firstcols, secondcols, false);
                    ds.Relations.Add(r1);

                    for (int i = 0; i < first.Columns.Count; i++)
                    {
                        // The result copies only the column names and types of first.
                        table.Columns.Add(first.Columns[i].ColumnName, first.Columns[i].DataType);
                    }

                    //For Inserted rows
                    table.BeginLoadData();

                    foreach (DataRow parentrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = parentrow.GetChildRows(r1);
                        if (childrows == null || childrows.Length == 0)
                            table.LoadDataRow(parentrow.ItemArray, true);
                    }

                    table.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return table;
        }
        /// <summary>
        /// comparefields lists the column names to match on, and the rows of first whose values in
        /// those columns appear in no row of second are returned. An empty list matches on all
        /// columns by position. A name missing from either table makes building the relation fail.
        /// </summary>
        public DataTable CompareDataTables(DataTable first, DataTable second,System.Collections.ArrayList comparefields)
        {
            first.TableName = "FirstTable";
            second.TableName = "SecondTable";

            DataTable table = new DataTable("Difference");
            try
            {
                using (DataSet ds = new DataSet())
                {
                    //Copy the tables to the dataset
                    ds.Tables.AddRange(new DataTable[] { first.Copy(), second.Copy() });

                    // For example, with comparefields {"ID"} both arrays have length 1 and hold
                    // each table's ID column, so the rows of first whose ID is absent from second
                    // are returned.
                    DataColumn[] firstcols = new DataColumn[(comparefields.Count >0)? comparefields.Count : ds.Tables[0].Columns.Count];
                    for (int i = 0; i < ((comparefields.Count > 0) ? comparefields.Count : firstcols.Length); i++)
                    {
                        if(comparefields.Count >0)
                            firstcols[i] = ds.Tables[0].Columns[comparefields[i].ToString()];
                        else
                            firstcols[i] = ds.Tables[0].Columns[i];
                    }

                    DataColumn[] secondcols =
                      new DataColumn[(comparefields.Count > 0) ? comparefields.Count : ds.Tables[0].Columns.Count];
                    for (int i = 0; i < ((comparefields.Count > 0) ? comparefields.Count : secondcols.Length); i++)
                    {
                        if (comparefields.Count > 0)
                            secondcols[i] = ds.Tables[1].Columns[comparefields[i].ToString()];
                        else
                            secondcols[i] = ds.Tables[1].Columns[i];
                    }

                    DataRelation r1 = new DataRelation(string.Empty, firstcols, secondcols, false);
                    ds.Relations.Add(r1);

                    for (int i = 0; i < first.Columns.Count; i++)
                    {
                        table.Columns.Add(first.Columns[i].ColumnName, first.Columns[i].DataType);
                    }

                    //For Inserted rows
                    table.BeginLoadData();

                    foreach (DataRow parentrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = parentrow.GetChildRows(r1);
                        if (childrows == null || childrows.Length == 0)
                            table.LoadDataRow(parentrow.ItemArray, true);
                    }

                    table.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return table;
        }
        public object DataSetFirstLast(string strStartDate, string strEndDate)
        {
            object objReturn = null;
            try
            {
            }
            catch (Exception ex)
            {

            }

            return objReturn;
        }

    }
}
