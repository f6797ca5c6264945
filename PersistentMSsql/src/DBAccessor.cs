using System;
using System.Data.SqlClient;
using System.Data;


namespace PersistentMSsql
{
    public class DBAccessor
        : IDisposable
    {
        private const string PARAMS_FAILED = "Could not attach parameters.";

        private SqlConnection _connection;
        public SqlConnection Connection
        {
            get
            {
                // The getter opens the connection lazily and reopens it after the close that
                // follows each call made outside a transaction. With a null or empty connection
                // string it fails on open.
                if(_connection == null)
                {
                    _connection = new SqlConnection(_connectionString);
                    _connection.Open();
                }
                else if(_connection.State != ConnectionState.Open)
                    _connection.Open();
                return _connection;
            }
            // A connection assigned here is opened by the getter on its next use if it is not
            // already open.
            set { _connection = value; }
        }
        private SqlTransaction _transaction;
        public SqlTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }
        private string _connectionString;
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        private int _commandTimeout = 120;
        public int CommandTimeout
        {
            get { return _commandTimeout; }
            set { _commandTimeout = value; }
        }
        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="connectionString">ConnString</param>
        public DBAccessor(string connectionString)
        {
            // A null or empty string leaves the field unset so a ConnectionString can be assigned
            // later.
            if (!String.IsNullOrEmpty(connectionString))
                _connectionString = connectionString;
        }
        /// <summary>
        /// Execute a 'NonQuery'
        /// </summary>
        /// <param name="query">A TSQL string.</param>
        /// <param name="queryType">A CommandTye enum.</param>
        /// <param name="param">A param array.</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string query, CommandType queryType, SqlParameter[] param)
        {
            string errMsg = string.Empty;
            // Only this method runs the SQL check first. A rejected statement throws with the
            // checker's message on a new line, before any connection is opened.
            bool bApprove = CommLibrary.ClChkSQL.CheckExecuteSQL(query, ref errMsg);
            if(! bApprove)
            {
                 errMsg = "\n" + errMsg;
                throw new Exception(errMsg);
            }
            errMsg = string.Empty;
            SqlCommand _cmd = Connection.CreateCommand();
            _cmd.CommandText = query;
            _cmd.CommandType = queryType;
            _cmd.CommandTimeout = _commandTimeout;
            AppendParameters(param, _cmd);
            _cmd.Transaction = _transaction;
            int result = 0;
            _cmd.ExecuteNonQuery();
            // Every command gets a parameter named ReturnValue appended last, so this read always
            // finds it. The cast assumes the value came back as an int, which for a stored
            // procedure is its return code.
            result = (int)_cmd.Parameters["ReturnValue"].Value;
            // The connection is closed only outside a transaction. Inside one it must stay open
            // until commit or rollback, and the next call reuses it through Connection.
            if (_transaction == null)
            {
                _connection.Close();
            }
            _cmd.Dispose();
            return result;
        }
        /// <summary>
        /// Executes a query, and returns a result
        /// </summary>
        /// <param name="query">A TSQL string.</param>
        /// <param name="queryType">A CommandTye enum.</param>
        /// <param name="param">A param array.</param>
        /// <param name="ds">The executed results.</param>
        /// <returns></returns>
        public int ExecuteQuery(string query, CommandType queryType, SqlParameter[] param, ref DataSet ds)
        {
            SqlCommand _cmd = Connection.CreateCommand();
            _cmd.CommandText = query;
            _cmd.CommandType = queryType;
            _cmd.CommandTimeout = _commandTimeout;
            AppendParameters(param, _cmd);
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = _cmd;
            _cmd.Transaction = _transaction;
            da.Fill(ds);
            if (_transaction == null)
                _connection.Close();
            // The return value is read after Fill, because output and return parameters are only
            // filled once the results have been consumed.
            int result = (int)_cmd.Parameters["ReturnValue"].Value;
            _cmd.Dispose();
            return result;
        }
        /// <summary>
        /// Executes a query, and returns a single result
        /// </summary>
        /// <param name="query">A TSQL string.</param>
        /// <param name="queryType">A CommandTye enum.</param>
        /// <param name="param">A param array.</param>
        /// <returns></returns>
        public object ExecuteScalar(string query, CommandType queryType, SqlParameter[] param)
        {
            SqlCommand _command = Connection.CreateCommand();
            _command.CommandText = query;
            _command.CommandType = queryType;
            _command.CommandTimeout = _commandTimeout;
            AppendParameters(param, _command);
            _command.Transaction = _transaction;
            object result = _command.ExecuteScalar();
            if (_transaction == null)
                _connection.Close();
            _command.Dispose();
            return result;
        }
        /// <summary>
        /// Execute a query, and returns an active reader
        /// </summary>
        /// <param name="query">A TSQL string.</param>
        /// <param name="queryType">A CommandTye enum.</param>
        /// <param name="param">A param array.</param>
        /// <returns></returns>
        public SqlDataReader GetReader(string query, CommandType queryType, SqlParameter[] param)
        {
            SqlCommand _cmd = Connection.CreateCommand();
            _cmd.CommandText = query;
            _cmd.CommandType = queryType;
            _cmd.CommandTimeout = _commandTimeout;
            AppendParameters(param, _cmd);
            _cmd.Transaction = _transaction;
            // The command is disposed while the reader is open, but the connection is not closed
            // here. Outside a transaction the caller owns the open connection until the reader is
            // done.
            SqlDataReader reader = _cmd.ExecuteReader();
            _cmd.Dispose();
            return reader;
        }

        /// <summary>
        /// create an input type parameter.
        /// </summary>
        /// <param name="ParamName">The name of the parameter (with or without @).</param>
        /// <param name="DbType">The parameter's datatype.</param>
        /// <param name="Size">The size of the parameter.</param>
        /// <param name="Value">The value of the parameter.</param>
        /// <returns>A Sql parameter used to execute your sql with.</returns>
        public SqlParameter MakeInParam(string ParamName, SqlDbType DbType, Int32 Size, Object Value)
        {
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
        }
        /// <summary>
        /// Create a parameter object.
        /// </summary>
        /// <param name="ParamName">The name of the parameter (with or without @).</param>
        /// <param name="DbType">The type of sql param.</param>
        /// <param name="Size">Size of the param.</param>
        /// <param name="Direction">What the param is for.</param>
        /// <param name="Value">The value the param holds.</param>
        /// <returns></returns>
        private SqlParameter MakeParam(string ParamName, SqlDbType DbType, Int32 Size, ParameterDirection Direction, object Value)
        {
            SqlParameter param;
            // A Size of zero or less leaves the size to the provider's default for DbType.
            if (Size > 0)
                param = new SqlParameter(ParamName, DbType, Size);
            else
                param = new SqlParameter(ParamName, DbType);
            param.Direction = Direction;
            // An output parameter given a null value keeps its unset value instead of being set to
            // null.
            if (!(Direction == ParameterDirection.Output && Value == null))
                param.Value = Value;
            return param;
        }
        /// <summary>
        /// Append parameters to a command.
        /// </summary>
        /// <param name="param">The params to be appended.</param>
        /// <param name="cmd">The command to have the params appended.</param>
        private void AppendParameters(SqlParameter[] param, SqlCommand cmd)
        {
            try
            {
                if (param != null)
                {
                    foreach (SqlParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
                // Any ReturnValue parameter already in the array would clash by name with this
                // one, and that failure is wrapped into PARAMS_FAILED.
                cmd.Parameters.Add(new SqlParameter("ReturnValue",
                    SqlDbType.Int, 4, ParameterDirection.ReturnValue,                                                        
                    false, 0, 0, String.Empty, DataRowVersion.Default, null));
            }
            catch(Exception ex)
            { 
                 throw new Exception(PARAMS_FAILED, ex); 
             }
         }
 

        /// <summary>
        /// Start a transaction.
        /// </summary>
        /// <returns></returns>
        public SqlTransaction BeginTransaction()
        {
            // A second call returns the open transaction, so nested begins share one transaction.
            if (_transaction == null)
                _transaction = Connection.BeginTransaction();
            return _transaction;
        }
        /// <summary>
        /// Commits the specified transaction.
        /// 
        /// Note!  If this is called it assumes a BeginTransaction was performed.
        /// </summary>
        public void CommitTransaction()
        {
            // Throws NullReferenceException without an earlier BeginTransaction. The field is
            // cleared afterwards, so later calls run outside a transaction.
            _transaction.Commit();
            _transaction.Dispose();
            _transaction = null;
        }
        /// <summary>
        /// RollsBack the specified transaction.
        /// 
        /// Note!  If this is called it assumes a BeginTransaction was performed.
        /// </summary>
        public void RollBackTransaction()
        {
            _transaction.Rollback();
            _transaction.Dispose();
            _transaction = null;
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        public void Dispose()
        {
            // The transaction is disposed before the connection is closed, so work that was never
            // committed is rolled back with it.
            if (_transaction != null)
                _transaction.Dispose();
            if (_connection != null)
            {
                if (_connection.State == ConnectionState.Open)
                    _connection.Close();
                _connection.Dispose();
            }
        }
    }
}
