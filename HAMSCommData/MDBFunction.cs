using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using CommLibrary;

namespace HAMSCommData
{
    /// <summary>
    /// Copies the rows of one table from one Access file to another (PelreVik's visitor swipe report
    /// gathers the visitors and each day's events into a working file this way).
    /// </summary>
    public class MDBFunction
    {
        /// <summary>
        /// Makes sTable anew in sDestFile (an older one is dropped) and fills it with the rows of
        /// sSrcFile's sTable that meet sWhere.
        /// </summary>
        public void Copy2NewTable(string sSrcFile, string sTable, string sDestFile, string sWhere)
        {
            DataTable dt = ReadTable(sSrcFile, sTable, sWhere);
            using (OleDbConnection cn = Open(sDestFile))
            {
                try { new OleDbCommand("DROP TABLE [" + sTable + "]", cn).ExecuteNonQuery(); }
                catch { }
                List<string> cols = new List<string>();
                foreach (DataColumn c in dt.Columns)
                    cols.Add("[" + c.ColumnName + "] " + FieldType(c.DataType));
                new OleDbCommand("CREATE TABLE [" + sTable + "] (" + string.Join(",", cols.ToArray()) + ")", cn).ExecuteNonQuery();
                InsertRows(cn, sTable, dt);
            }
        }

        /// <summary>
        /// Adds the rows of sSrcFile's sTable that meet sWhere to sDestFile's sTable; bClear empties
        /// the destination table first.
        /// </summary>
        public void Copy2Table(string sSrcFile, string sTable, string sDestFile, string sWhere, bool bClear)
        {
            DataTable dt = ReadTable(sSrcFile, sTable, sWhere);
            using (OleDbConnection cn = Open(sDestFile))
            {
                if (bClear)
                    new OleDbCommand("DELETE FROM [" + sTable + "]", cn).ExecuteNonQuery();
                InsertRows(cn, sTable, dt);
            }
        }

        private static OleDbConnection Open(string sFile)
        {
            OleDbConnection cn = new OleDbConnection(string.Format(clHAMSConnection.HAMSFileString, sFile));
            cn.Open();
            return cn;
        }

        private static DataTable ReadTable(string sFile, string sTable, string sWhere)
        {
            DataTable dt = new DataTable(sTable);
            using (OleDbConnection cn = Open(sFile))
            {
                string sql = "SELECT * FROM [" + sTable + "]" + (string.IsNullOrEmpty(sWhere) ? "" : " WHERE " + sWhere);
                new OleDbDataAdapter(sql, cn).Fill(dt);
            }
            return dt;
        }

        private static void InsertRows(OleDbConnection cn, string sTable, DataTable dt)
        {
            if (dt.Columns.Count == 0) return;
            List<string> names = new List<string>();
            List<string> marks = new List<string>();
            foreach (DataColumn c in dt.Columns)
            {
                names.Add("[" + c.ColumnName + "]");
                marks.Add("?");
            }
            string sql = "INSERT INTO [" + sTable + "] (" + string.Join(",", names.ToArray()) + ") VALUES (" + string.Join(",", marks.ToArray()) + ")";
            foreach (DataRow row in dt.Rows)
            {
                OleDbCommand cmd = new OleDbCommand(sql, cn);
                foreach (DataColumn c in dt.Columns)
                    cmd.Parameters.AddWithValue("@" + c.ColumnName, row[c]);
                cmd.ExecuteNonQuery();
            }
        }

        private static string FieldType(Type t)
        {
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)) return "LONG";
            if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) return "DOUBLE";
            if (t == typeof(DateTime)) return "DATETIME";
            if (t == typeof(bool)) return "BIT";
            return "TEXT(255)";
        }
    }
}
