// Part of the stand-in for System.Data.OleDb (Jet/ACE OLE DB, not here): the Excel driver that a
// connection string with "Extended Properties=Excel ..." reaches. The workbook is read with NPOI into
// an in-memory SQLite database, each sheet a table "Name$" whose first row names its columns, so the
// statements run as they do on an Access file; a table that CREATE TABLE adds is written to the file
// as a new sheet (first row its column names) when the connection closes. A missing file is a new,
// empty workbook (.xlsx for that extension, .xls otherwise).
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace System.Data.OleDb
{
    internal sealed class ExcelWorkbook
    {
        private readonly string _file;
        private readonly IWorkbook _book;
        private readonly HashSet<string> _sheets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Whether the connection string's Extended Properties name the Excel driver.</summary>
        internal static bool IsExcel(string connectionString)
        {
            string p;
            return OleDbConnection.ParseConnectionString(connectionString).TryGetValue("extended properties", out p)
                && p.TrimStart().StartsWith("Excel", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Reads the file's sheets into the (open, empty) database.</summary>
        internal ExcelWorkbook(string file, SqliteConnection db)
        {
            _file = file;
            if (!File.Exists(file))
                _book = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            else
                try
                {
                    using (FileStream fs = File.OpenRead(file)) _book = WorkbookFactory.Create(fs);
                }
                catch (Exception e) when (!(e is IOException))
                {
                    throw new OleDbException("External table is not in the expected format.", e);
                }
            using (SqliteTransaction tx = db.BeginTransaction())
            {
                for (int i = 0; i < _book.NumberOfSheets; i++) Load(_book.GetSheetAt(i), db);
                tx.Commit();
            }
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private void Load(ISheet sheet, SqliteConnection db)
        {
            string table = sheet.SheetName + "$";
            _sheets.Add(table);
            IRow head = sheet.GetRow(sheet.FirstRowNum);
            List<string> names = new List<string>();
            for (int c = 0; c < (head == null ? 1 : Math.Max((int)head.LastCellNum, 1)); c++)
            {
                // As in Jet, a header cell that is empty (or repeats one before it) names its column Fn.
                string name = head == null ? "" : Convert.ToString(Value(head.GetCell(c))).Trim();
                names.Add(name.Length == 0 || names.Contains(name) ? "F" + (c + 1) : name);
            }
            using (SqliteCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "create table " + Quote(table) + " (" + string.Join(", ", names.ConvertAll(Quote)) + ")";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "insert into " + Quote(table) + " values (" + string.Join(", ", names.ConvertAll(n => "?")) + ")";
                for (int r = sheet.FirstRowNum + 1; head != null && r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    cmd.Parameters.Clear();
                    for (int c = 0; c < names.Count; c++) cmd.Parameters.Add(new SqliteParameter { Value = Value(row.GetCell(c)) });
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>A cell's value as Jet gives it: text, number, date, yes/no, or DBNull.</summary>
        private static object Value(ICell cell)
        {
            if (cell == null) return DBNull.Value;
            switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
            {
                case CellType.String: return cell.StringCellValue;
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
            }
            return DBNull.Value;
        }

        /// <summary>Writes each table that was not a sheet when the file was read as a new sheet, and saves the file.</summary>
        internal void Save(SqliteConnection db)
        {
            List<string> added = new List<string>();
            using (SqliteCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "select name from sqlite_master where type = 'table' and name not like 'sqlite%' order by rowid";
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read()) if (!_sheets.Contains(r.GetString(0))) added.Add(r.GetString(0));
            }
            if (added.Count == 0) return;
            foreach (string table in added)
            {
                ISheet sheet = _book.CreateSheet(table.TrimEnd('$'));
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = "select * from " + Quote(table);
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        IRow head = sheet.CreateRow(0);
                        for (int c = 0; c < r.FieldCount; c++) head.CreateCell(c).SetCellValue(r.GetName(c));
                        for (int n = 1; r.Read(); n++)
                        {
                            IRow row = sheet.CreateRow(n);
                            for (int c = 0; c < r.FieldCount; c++)
                            {
                                object v = r.GetValue(c);
                                if (v is string) row.CreateCell(c).SetCellValue((string)v);
                                else if (v is long || v is double) row.CreateCell(c).SetCellValue(Convert.ToDouble(v));
                                else if (v is bool) row.CreateCell(c).SetCellValue((bool)v);
                            }
                        }
                    }
                }
                _sheets.Add(table);
            }
            using (FileStream fs = File.Create(_file)) _book.Write(fs);
        }
    }
}
