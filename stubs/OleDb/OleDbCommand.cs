// Stand-in for the framework's System.Data.OleDb command and data adapter (Access through Jet/ACE
// OLE DB, not here): the Access SQL is translated (AccessSql) and run on SQLite through
// Mono.Data.Sqlite; parameters bind by position as in Jet.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Runs each command's Access SQL, translated, on the connection's SQLite database, with the
    /// parameters bound by position, and turns SQLite errors into OleDbException.
    /// </summary>
    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        private string _commandText = string.Empty;
        private OleDbConnection _connection;
        private OleDbTransaction _transaction;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; _connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
        {
            CommandText = cmdText; _connection = connection; _transaction = transaction;
        }

        public override string CommandText { get { return _commandText; } set { _commandText = value ?? string.Empty; } }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        /// <summary>
        /// This starts out false here, unlike the framework's OleDbCommand, where it starts out
        /// true.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection { get { return _connection; } set { _connection = value; } }
        protected override DbConnection DbConnection { get { return _connection; } set { _connection = (OleDbConnection)value; } }

        public new OleDbTransaction Transaction { get { return _transaction; } set { _transaction = value; } }
        protected override DbTransaction DbTransaction { get { return _transaction; } set { _transaction = (OleDbTransaction)value; } }

        public new OleDbParameterCollection Parameters { get { return _parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        /// <summary>
        /// Both do nothing here, unlike the framework's command, where Cancel asks the provider to
        /// stop the running command and Prepare prepares it on the provider.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        public object Clone()
        {
            OleDbCommand c = new OleDbCommand(_commandText, _connection, _transaction) { CommandTimeout = CommandTimeout, CommandType = CommandType };
            foreach (OleDbParameter p in _parameters) c.Parameters.Add((OleDbParameter)((ICloneable)p).Clone());
            return c;
        }

        public override int ExecuteNonQuery()
        {
            return Run(cmd => cmd.ExecuteNonQuery(), 0);
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            OleDbDataReader reader = Run(cmd =>
            {
                using (SqliteDataReader r = cmd.ExecuteReader())
                    return new OleDbDataReader(r);
            }, null) ?? new OleDbDataReader(null);
            // Of the behavior flags only CloseConnection has an effect here; the framework's
            // reader also honours flags such as SingleRow, SchemaOnly and KeyInfo, which this stub
            // ignores.
            if ((behavior & CommandBehavior.CloseConnection) != 0) reader.CloseOnClose = _connection;
            return reader;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        /// <summary>Translates the text, binds the parameters by position and runs it on SQLite.</summary>
        private T Run<T>(Func<SqliteCommand, T> work, T whenNoStatement)
        {
            if (_connection == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (_connection.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            if (_connection.OpenTransaction != null && _transaction == null)
                throw new InvalidOperationException("ExecuteReader requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.");
            string sql = _commandText;
            if (CommandType == CommandType.TableDirect) sql = "select * from [" + sql + "]";
            int placeholders;
            string translated = AccessSql.Translate(sql, out placeholders, _connection.Attach, _connection.IsTextColumn);
            if (translated == null) return whenNoStatement;
            if (placeholders > _parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.", null);
            using (SqliteCommand cmd = _connection.Inner.CreateCommand())
            {
                cmd.CommandText = translated;
                cmd.CommandTimeout = CommandTimeout;
                if (_transaction != null && _transaction.Inner != null) cmd.Transaction = _transaction.Inner;
                for (int i = 0; i < placeholders; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + (i + 1), _parameters[i].BoundValue()));
                try
                {
                    return work(cmd);
                }
                catch (SqliteException e)
                {
                    string m = e.Message.StartsWith("SQLite error") && e.Message.Contains("\n") ? e.Message.Substring(e.Message.IndexOf('\n') + 1) : e.Message;
                    throw new OleDbException(m.Trim(), e);
                }
            }
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        private OleDbCommand _select, _insert, _update, _delete;

        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { _select = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            _select = new OleDbCommand(selectCommandText, selectConnection);
        }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            _select = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }

        public new OleDbCommand SelectCommand { get { return _select; } set { _select = value; } }
        public new OleDbCommand InsertCommand { get { return _insert; } set { _insert = value; } }
        public new OleDbCommand UpdateCommand { get { return _update; } set { _update = value; } }
        public new OleDbCommand DeleteCommand { get { return _delete; } set { _delete = value; } }

        IDbCommand IDbDataAdapter.SelectCommand { get { return _select; } set { _select = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.InsertCommand { get { return _insert; } set { _insert = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.UpdateCommand { get { return _update; } set { _update = (OleDbCommand)value; } }
        IDbCommand IDbDataAdapter.DeleteCommand { get { return _delete; } set { _delete = (OleDbCommand)value; } }
    }
}
