// Stand-in for the framework's System.Data.OleDb data reader (Access through Jet/ACE OLE DB, not
// here). It reads the whole SQLite result at once and gives each column the .NET type its Access
// type has (AccessTypes), so DataTables filled from it hold the types the code expects.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly string[] _names = new string[0];
        private readonly Type[] _types = new Type[0];
        private readonly List<object[]> _rows = new List<object[]>();
        private readonly int _recordsAffected = -1;
        private int _row = -1;
        private bool _closed;
        internal OleDbConnection CloseOnClose;

        internal OleDbDataReader(SqliteDataReader r)
        {
            if (r == null) return;
            int n = r.FieldCount;
            _names = new string[n];
            _types = new Type[n];
            string[] decl = new string[n];
            for (int i = 0; i < n; i++)
            {
                _names[i] = r.GetName(i);
                decl[i] = r.GetDataTypeName(i);
            }
            while (r.Read())
            {
                object[] values = new object[n];
                for (int i = 0; i < n; i++)
                {
                    // A date the code wrote as text ("2024/01/05") is not one SQLite's reader
                    // parses; it is read as text here and parsed below.
                    try { values[i] = r.GetValue(i); }
                    catch (FormatException) { values[i] = r.GetString(i); }
                }
                _rows.Add(values);
            }
            _recordsAffected = r.RecordsAffected;
            for (int i = 0; i < n; i++)
            {
                Type t = AccessTypes.ClrTypeOf(decl[i]) ?? Infer(i);
                try
                {
                    foreach (object[] row in _rows) row[i] = To(row[i], t);
                }
                catch (Exception)
                {
                    t = typeof(object); // a value the column's type cannot hold: hand it on as it is
                }
                _types[i] = t;
            }
        }

        /// <summary>An expression's type: Access counts and whole numbers are Long (Int32).</summary>
        private Type Infer(int i)
        {
            Type t = null;
            foreach (object[] row in _rows)
            {
                object v = row[i];
                if (v == null || v is DBNull) continue;
                Type vt = v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue ? typeof(int) : v.GetType();
                if (t == null || t == vt) t = vt;
                else if ((t == typeof(int) || t == typeof(long) || t == typeof(double)) && (vt == typeof(int) || vt == typeof(long) || vt == typeof(double)))
                    t = t == typeof(double) || vt == typeof(double) ? typeof(double) : typeof(long);
                else return typeof(object);
            }
            return t ?? typeof(string);
        }

        private static object To(object v, Type t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (t == typeof(object) || t.IsInstanceOfType(v)) return v;
            if (t == typeof(DateTime)) return DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
            if (t == typeof(bool) && v is string) return ((string)v).Trim() != "0" && !string.Equals(((string)v).Trim(), "false", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(byte[])) return v is string ? System.Text.Encoding.UTF8.GetBytes((string)v) : v;
            if (t == typeof(string) && v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public override int FieldCount { get { return _names.Length; } }
        public override bool HasRows { get { return _rows.Count > 0; } }
        public override bool IsClosed { get { return _closed; } }
        public override int RecordsAffected { get { return _recordsAffected; } }
        public override int Depth { get { return 0; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            if (_closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (_row < _rows.Count) _row++;
            return _row < _rows.Count;
        }

        public override bool NextResult() { _row = _rows.Count; return false; }

        public override void Close()
        {
            _closed = true;
            if (CloseOnClose != null) { CloseOnClose.Close(); CloseOnClose = null; }
        }

        public override string GetName(int ordinal) { return _names[ordinal]; }
        public override Type GetFieldType(int ordinal) { return _types[ordinal]; }
        /// <summary>
        /// This gives the OleDbType member's name, such as "VarWChar", where the framework's reader
        /// gives the OLE DB type name, such as "DBTYPE_WVARCHAR".
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return AccessTypes.OleDbTypeOf(_types[ordinal]).ToString(); }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < _names.Length; i++) if (_names[i] == name) return i;
            for (int i = 0; i < _names.Length; i++) if (string.Equals(_names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override object GetValue(int ordinal)
        {
            if (_row < 0 || _row >= _rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return _rows[_row][ordinal];
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, _names.Length);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return (byte)GetValue(ordinal); }
        public override char GetChar(int ordinal) { return (char)GetValue(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return (decimal)GetValue(ordinal); }
        public override double GetDouble(int ordinal) { return (double)GetValue(ordinal); }
        public override float GetFloat(int ordinal) { return (float)GetValue(ordinal); }
        public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
        public override short GetInt16(int ordinal) { return (short)GetValue(ordinal); }
        public override int GetInt32(int ordinal) { return (int)GetValue(ordinal); }
        public override long GetInt64(int ordinal) { return (long)GetValue(ordinal); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])GetValue(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        /// <summary>
        /// The table has only five columns here, with ColumnSize always -1 and AllowDBNull always
        /// true. The framework's schema table also carries NumericPrecision, IsKey, BaseTableName
        /// and others taken from the provider.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            for (int i = 0; i < _names.Length; i++) t.Rows.Add(_names[i], i, -1, _types[i], true);
            return t;
        }
    }
}
