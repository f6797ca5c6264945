// Stand-in for the framework's System.Data.OleDb connection to Access (Jet/ACE OLE DB), whose
// engine is not here (Mono's OleDb throws NotImplementedException). The "Data Source" of the
// connection string names a SQLite file that Mono.Data.Sqlite opens (with "Extended Properties=Excel
// ...", a workbook: ExcelWorkbook.cs); the password clause and the provider are ignored.
// Compiled into Parts so it takes the framework's place.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string _connectionString = string.Empty;
        private SqliteConnection _inner;
        internal OleDbTransaction OpenTransaction;
        private ExcelWorkbook _excel;

        static OleDbConnection()
        {
            AccessFunctions.Register();
        }

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner { get { return _inner; } }

        private readonly Dictionary<string, string> _attached = new Dictionary<string, string>();
        private HashSet<string> _textColumns;

        /// <summary>Whether a column of this name is text in every table of the file that has one.</summary>
        internal bool IsTextColumn(string name)
        {
            if (_textColumns == null)
            {
                HashSet<string> text = new HashSet<string>(StringComparer.OrdinalIgnoreCase), other = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow r in GetOleDbSchemaTable(OleDbSchemaGuid.Columns, null).Rows)
                    ((int)r["DATA_TYPE"] == (int)OleDbType.WChar ? text : other).Add((string)r["COLUMN_NAME"]);
                text.ExceptWith(other);
                _textColumns = text;
            }
            return _textColumns.Contains(name);
        }

        /// <summary>The schema name under which another database file is attached to this connection.</summary>
        internal string Attach(string file)
        {
            string path = FilePath(file), name;
            if (_attached.TryGetValue(path, out name)) return name;
            if (path == DataSource) return "main";
            if (!File.Exists(path)) throw new OleDbException("Could not find file '" + path + "'.", null);
            name = "db" + (_attached.Count + 1);
            using (SqliteCommand cmd = _inner.CreateCommand())
            {
                cmd.CommandText = "attach database ? as " + name;
                cmd.Parameters.Add(new SqliteParameter { Value = path });
                try { cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            }
            _attached[path] = name;
            return name;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (State == ConnectionState.Open)
                    throw new InvalidOperationException("The connection is open; close it before changing ConnectionString.");
                _connectionString = value ?? string.Empty;
            }
        }

        public override string Database { get { return string.Empty; } }

        /// <summary>The file that the "Data Source" names, with Windows separators made Unix ones.</summary>
        public override string DataSource
        {
            get
            {
                string ds;
                ParseConnectionString(_connectionString).TryGetValue("data source", out ds);
                return FilePath(ds);
            }
        }

        public string Provider
        {
            get
            {
                string p;
                ParseConnectionString(_connectionString).TryGetValue("provider", out p);
                return p ?? string.Empty;
            }
        }

        /// <summary>
        /// The version here is a fixed string and is given even on a closed connection. The
        /// framework's OleDbConnection reports the provider's version and throws
        /// InvalidOperationException while the connection is closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }

        public override ConnectionState State
        {
            get { return _inner != null && _inner.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            if (string.IsNullOrEmpty(file))
                throw new OleDbException("No Data Source was given in the connection string.", null);
            // Like Jet, a missing file is an error, not a new empty database (an Excel workbook is made).
            bool excel = ExcelWorkbook.IsExcel(_connectionString);
            if (!excel && !File.Exists(file))
                throw new OleDbException("Could not find file '" + file + "'.", null);
            _inner = new SqliteConnection(excel ? "Data Source=:memory:;Version=3" : "Data Source=" + file + ";Version=3;Default Timeout=30");
            try
            {
                _inner.Open();
                if (excel) _excel = new ExcelWorkbook(file, _inner);
            }
            catch (Exception e) when (e is SqliteException || e is OleDbException)
            {
                _inner = null;
                throw e as OleDbException ?? new OleDbException(e.Message, e);
            }
        }

        public override void Close()
        {
            ExcelWorkbook book = _excel;
            _excel = null;
            if (book != null && _inner != null) book.Save(_inner);
            if (OpenTransaction != null)
            {
                OpenTransaction.Dispose();
                OpenTransaction = null;
            }
            _attached.Clear();
            _textColumns = null;
            if (_inner != null)
            {
                _inner.Close();
                _inner.Dispose();
                _inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("An Access database has no other databases.");
        }

        public new OleDbTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// The isolation level is only stored and reported back, and the SQLite transaction is
        /// begun the same way for every level. The framework passes the level on to the provider.
        /// </summary>
        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException("BeginTransaction requires an open connection.");
            OpenTransaction = new OleDbTransaction(this, _inner.BeginTransaction(), isolationLevel);
            return OpenTransaction;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// Tables: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE ("TABLE" or "VIEW"); Columns:
        /// TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT,
        /// IS_NULLABLE, DATA_TYPE (OleDbType number), CHARACTER_MAXIMUM_LENGTH, the restrictions
        /// matched in that order (null matches all).
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException("GetOleDbSchemaTable requires an open connection.");
            // Only the Tables and Columns rowsets are built here, any other schema GUID throws
            // ArgumentException, and they have fewer columns than the framework's: its Tables
            // rowset also has TABLE_GUID, DESCRIPTION, DATE_CREATED and DATE_MODIFIED.
            DataTable dt = new DataTable(schema == OleDbSchemaGuid.Columns ? "Columns" : "Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME" })
                dt.Columns.Add(c, typeof(string));
            if (schema == OleDbSchemaGuid.Columns)
            {
                dt.Columns.Add("COLUMN_NAME", typeof(string));
                dt.Columns.Add("ORDINAL_POSITION", typeof(long));
                dt.Columns.Add("COLUMN_DEFAULT", typeof(string));
                dt.Columns.Add("IS_NULLABLE", typeof(bool));
                dt.Columns.Add("DATA_TYPE", typeof(int));
                dt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
            }
            else if (schema == OleDbSchemaGuid.Tables)
                dt.Columns.Add("TABLE_TYPE", typeof(string));
            else
                throw new ArgumentException("Only the Tables and Columns schemas are served.");

            // Only restrictions 2 and 3 are checked below: 2 is the table name, and 3 is the table
            // type or the column name. Catalog and schema restrictions at 0 and 1 are ignored,
            // where the framework's provider applies them.
            Func<int, string> want = i => restrictions != null && restrictions.Length > i && restrictions[i] != null ? restrictions[i].ToString() : null;
            List<string[]> tables = new List<string[]>();
            using (SqliteCommand cmd = _inner.CreateCommand())
            {
                cmd.CommandText = "select name, type from sqlite_master where type in ('table','view') and name not like 'sqlite%' order by name";
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read()) tables.Add(new[] { r.GetString(0), r.GetString(1).ToUpperInvariant() });
            }
            foreach (string[] t in tables)
            {
                if (want(2) != null && !string.Equals(want(2), t[0], StringComparison.OrdinalIgnoreCase)) continue;
                if (schema == OleDbSchemaGuid.Tables)
                {
                    if (want(3) != null && !string.Equals(want(3), t[1], StringComparison.OrdinalIgnoreCase)) continue;
                    // TABLE_TYPE is only TABLE or VIEW here. Jet also reports kinds such as SYSTEM
                    // TABLE, ACCESS TABLE and LINK.
                    dt.Rows.Add(null, null, t[0], t[1]);
                    continue;
                }
                using (SqliteCommand cmd = _inner.CreateCommand())
                {
                    cmd.CommandText = "pragma table_info([" + t[0] + "])";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            string name = r.GetValue(1).ToString();
                            if (want(3) != null && !string.Equals(want(3), name, StringComparison.OrdinalIgnoreCase)) continue;
                            string decl = r.GetValue(2).ToString();
                            int size = AccessTypes.DeclaredSize(decl);
                            // Jet reports text and memo columns alike as WChar (130).
                            OleDbType type = AccessTypes.OleDbTypeOf(decl);
                            if (type == OleDbType.VarWChar || type == OleDbType.LongVarWChar) type = OleDbType.WChar;
                            dt.Rows.Add(null, null, t[0], name, Convert.ToInt64(r.GetValue(0)) + 1,
                                r.IsDBNull(4) ? null : r.GetValue(4).ToString(), Convert.ToInt64(r.GetValue(3)) == 0,
                                (int)type, size > 0 ? (object)(long)size : DBNull.Value);
                        }
                }
            }
            return dt;
        }

        /// <summary>
        /// Only the Tables and Columns collections are served. The framework's connection also
        /// serves MetaDataCollections, Indexes, Procedures and others, and throws ArgumentException
        /// only for a name it does not know.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
                return GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictionValues);
            if (string.Equals(collectionName, "Columns", StringComparison.OrdinalIgnoreCase))
                return GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictionValues);
            throw new ArgumentException("Only the Tables and Columns collections are served.");
        }

        /// <summary>
        /// The parameterless GetSchema is not overridden, so it falls to DbConnection's, which
        /// throws NotSupportedException, where the framework's connection returns the
        /// MetaDataCollections table.
        /// </summary>
        public override DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, null);
        }

        /// <summary>Keys in lower case, values trimmed; quoted values lose their quotes.</summary>
        internal static Dictionary<string, string> ParseConnectionString(string s)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in (s ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                string v = part.Substring(eq + 1).Trim();
                if (v.Length >= 2 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0]) v = v.Substring(1, v.Length - 2);
                d[part.Substring(0, eq).Trim().ToLowerInvariant()] = v;
            }
            return d;
        }

        /// <summary>The code joins paths with backslashes ("dir/\HAMS.mdb"): make them one slash.</summary>
        internal static string FilePath(string ds)
        {
            if (string.IsNullOrEmpty(ds)) return ds;
            string p = ds.Trim();
            // As in the framework's OleDb, a leading |DataDirectory| is the AppDomain's "DataDirectory", else the program's folder.
            if (p.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                p = ((AppDomain.CurrentDomain.GetData("DataDirectory") as string) ?? AppDomain.CurrentDomain.BaseDirectory) + "/" + p.Substring(15);
            p = p.Replace('\\', '/');
            while (p.Contains("//")) p = p.Replace("//", "/");
            return p;
        }
    }

    /// <summary>The two schemas GetOleDbSchemaTable serves.</summary>
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("5d1e0a01-7b3c-4a52-9f00-1a2b3c4d5e01");
        public static readonly Guid Columns = new Guid("5d1e0a01-7b3c-4a52-9f00-1a2b3c4d5e02");
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection _connection;
        private SqliteTransaction _inner;
        private readonly IsolationLevel _level;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner, IsolationLevel level)
        {
            _connection = connection;
            _inner = inner;
            _level = level;
        }

        internal SqliteTransaction Inner { get { return _inner; } }

        public new OleDbConnection Connection { get { return _inner == null ? null : _connection; } }
        protected override DbConnection DbConnection { get { return Connection; } }
        public override IsolationLevel IsolationLevel { get { return _level; } }

        public override void Commit()
        {
            if (_inner == null) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            try { _inner.Commit(); }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            Done();
        }

        public override void Rollback()
        {
            if (_inner == null) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            _inner.Rollback();
            Done();
        }

        private void Done()
        {
            _inner.Dispose();
            _inner = null;
            if (_connection.OpenTransaction == this) _connection.OpenTransaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _inner != null)
            {
                try { _inner.Rollback(); } catch (Exception) { }
                Done();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>An error the database engine reported, with its message.</summary>
    [Serializable]
    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// This exception is built from a message only and has no Errors collection of provider
        /// errors, unlike the framework's OleDbException.
        /// </summary>
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Builds Jet connection strings: Provider, Data Source and any other key.</summary>
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder() { }
        public OleDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

        public string Provider
        {
            get { object v; return TryGetValue("Provider", out v) ? v.ToString() : string.Empty; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { object v; return TryGetValue("Data Source", out v) ? v.ToString() : string.Empty; }
            set { this["Data Source"] = value; }
        }
    }

    /// <summary>The provider factory that DbProviderFactories hands out for "System.Data.OleDb".</summary>
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();
        private OleDbFactory() { }

        /// <summary>
        /// CreateCommandBuilder is not overridden, so this factory gives the base class's null for
        /// it, where the framework's factory returns an OleDbCommandBuilder.
        /// </summary>
        public override DbConnection CreateConnection() { return new OleDbConnection(); }
        public override DbCommand CreateCommand() { return new OleDbCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }
        public override DbParameter CreateParameter() { return new OleDbParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new OleDbConnectionStringBuilder(); }
    }
}
