/*
 * Wraps one OLE DB connection and an optional transaction so callers can run non-query, query,
 * scalar and reader commands through a single object. The Connection property opens the connection
 * on demand. Each command method builds an OleDbCommand from the query text, the command type, the
 * shared timeout and any parameters, then attaches the stored transaction. When no transaction is
 * stored, ExecuteNonQuery, ExecuteQuery and ExecuteScalar close the connection after running, and
 * the next Connection access reopens it. While a transaction is stored, the connection stays open
 * until CommitTransaction or RollBackTransaction clears it, and Dispose releases whatever
 * transaction and connection remain.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace PersistentAccess
{
    /// <summary>
    /// Holds the connection and transaction it creates, so an instance is meant to be disposed once
    /// its work is done.
    /// </summary>
    public class DBAccessor : IDisposable
    {
        #region const
        /// <summary>
        /// Message of the exception AppendParameters throws, with the original failure kept as the
        /// inner exception.
        /// </summary>
        private const string PARAMS_FAILED = "Could not attach parameters.";
        #endregion
        #region フィールド
        /// <summary>
        /// 接続文字列
        /// </summary>
        private string _connectionString = null;

        /// <summary>
        /// コネクションオブジェクト
        /// </summary>
        private OleDbConnection _connection = null;

        /// <summary>
        /// トランザクションオブジェクト
        /// </summary>
        private OleDbTransaction _transaction = null;
        #endregion
        #region プロパティ
        /// <summary>
        /// 接続文字列
        /// </summary>
        public string ConnectionString
        {
            set { this._connectionString = value; }
            get { return this._connectionString; }
        }

        /// <summary>
        /// コネクションオブジェクト
        /// </summary>
        public OleDbConnection Connection
        {
            // Replaces the connection without opening or closing either one; the getter opens the
            // new one if it is not open.
            set { this._connection = value; }
            get
            {
                if (this._connection == null)
                {
                    // Built lazily from the stored connection string on first access, so
                    // ConnectionString must be set before any command runs when the constructor
                    // received null or empty.
                    this._connection = new OleDbConnection(this._connectionString);
                    this._connection.Open();
                }
                else
                {
                    // A connection closed by an earlier command is reopened here, which lets the
                    // command methods close it after each call and still work on the next one.
                    if (this._connection.State != ConnectionState.Open)
                        this._connection.Open();
                }
                return this._connection;
            }
        }

        /// <summary>
        /// トランザクションオブジェクト
        /// </summary>
        public OleDbTransaction Transaction
        {
            // Setting this directly bypasses BeginTransaction; command methods use whatever is
            // stored here, and they skip the close-after-call step whenever it is non-null.
            set { this._transaction = value; }
            get { return this._transaction; }
        }

        /// <summary>
        /// Default of 120 seconds, copied onto every command the four command methods create.
        /// </summary>
        private int _commandTimeout = 120; // 秒
        /// <summary>
        /// CommandTimeout
        /// </summary>
        public int CommandTimeout
        {
            get { return this._commandTimeout; }
            set { this._commandTimeout = value; }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionString"></param>
        public DBAccessor(string connectionString)
        {
            // A null or empty argument leaves the connection string null, to be supplied later
            // through ConnectionString.
            if (!String.IsNullOrEmpty(connectionString))
                this._connectionString = connectionString;
        }
        #endregion
        #region メソッド
        /// <summary>
        /// 指定されたコマンドを実行し、影響を受けた行数を返します。（主に、INSERT、UPDAATE、DELETE文に使用）
        /// </summary>
        /// <param name="query">(必須） 実行SQL文</param>
        /// <param name="queryType">(必須） CommandTypeの種類を指定してください。</param>
        /// <param name="param">実行Query文の引数を指定してください。</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string query, CommandType queryType, OleDbParameter[] param)
        {
            // Stays -1 when the command cannot be created, which includes failure to open the
            // connection, and also when execution raises an OleDbException.
            int ret = -1;
            OleDbCommand cmd = null;
            try
            {
                cmd = this.Connection.CreateCommand();
            }
            catch (Exception)
            {
                return ret;
            }

            // The SQL text check runs only for calls without parameters; a failed check throws
            // ArgumentException carrying the message it filled in, before anything is executed.
            if (param == null)
            {
                string MSG = String.Empty;
                bool chkSQL = CommLibrary.ClChkSQL.CheckExecuteSQL(query, ref MSG);
                if (!chkSQL)
                {
                    throw new System.ArgumentException(MSG);
                }

            }

            cmd.CommandText = query;
            cmd.CommandType = queryType;
            cmd.CommandTimeout = this._commandTimeout;
            this.AppendParameters(param, cmd);
            cmd.Transaction = this._transaction;
            try
            {
                ret = cmd.ExecuteNonQuery();
            }
            catch (OleDbException)
            {

            }
            // With a transaction stored, the connection stays open because the transaction is
            // bound to it; otherwise it is closed here and reopened by the next Connection access.
            if (this._transaction == null)
            {
                this._connection.Close();
            }
            cmd.Dispose();
            return ret;
        }

        /// <summary>
        /// 指定されたコマンドにより戻り値をDataSetに格納します。
        /// </summary>
        /// <param name="query">(必須） 実行SQL文</param>
        /// <param name="queryType">(必須） CommandTypeの種類を指定してください。</param>
        /// <param name="param">実行Query文の引数を指定してください。</param>
        /// <param name="ds">(必須） 戻り値を格納するDataTableを取得するDataSet</param>
        /// <returns></returns>
        public int ExecuteQuery(string query, CommandType queryType, OleDbParameter[] param, ref DataSet ds)
        {
            // As in ExecuteNonQuery, only calls without parameters are checked, here with the
            // query-specific check.
            if (param == null)
            {
                string MSG = String.Empty;
                bool chkSQL = CommLibrary.ClChkSQL.CheckQuerySQL(query, ref MSG);
                if (!chkSQL)
                {
                    throw new System.ArgumentException(MSG);
                }

            }

            OleDbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = query;
            cmd.CommandType = queryType;
            cmd.CommandTimeout = this._commandTimeout;

            this.AppendParameters(param, cmd);

            OleDbDataAdapter da = new OleDbDataAdapter();
            da.SelectCommand = cmd;
            // Assigned before Fill so the select runs inside any stored transaction.
            cmd.Transaction = this._transaction;

            // Returns the row count Fill reports; exceptions from Fill are not caught here and
            // reach the caller.
            int result = da.Fill(ds);
            if (this._transaction == null)
                this._connection.Close();
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// 指定されたコマンドでの戻り値をObjectとして返します。（主に、単一テーブル単一フィールドで使用）
        /// </summary>
        /// <param name="query">(必須） 実行SQL文</param>
        /// <param name="queryType">(必須） CommandTypeの種類を指定してください。</param>
        /// <param name="param">実行Query文の引数を指定してください。</param>
        /// <returns></returns>
        public object ExecuteScalar(string query, CommandType queryType, OleDbParameter[] param)
        {
            // Unlike the other two execute methods, no SQL text check runs here, whether or not
            // parameters are passed.
            OleDbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = query;
            cmd.CommandType = queryType;
            cmd.CommandTimeout = this._commandTimeout;

            this.AppendParameters(param, cmd);
            cmd.Transaction = this._transaction;

            // Gives the first column of the first row, or null when the result set has no rows.
            object result = cmd.ExecuteScalar();

            if (this._transaction == null)
                this._connection.Close();
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// 指定されたコマンドを実行し、OleDbDataReaderオブジェクトを返します。
        /// ※使用する場合、DataReaderはcloseメソッドを呼び出さない限りコネクションを使用し続ける
        /// </summary>
        /// <param name="query">(必須） 実行SQL文</param>
        /// <param name="queryType">(必須） CommandTypeの種類を指定してください。</param>
        /// <param name="param">実行Query文の引数を指定してください。</param>
        /// <returns></returns>
        public OleDbDataReader GetReader(string query, CommandType queryType, OleDbParameter[] param)
        {
            // The connection is not closed here even without a transaction, because the returned
            // reader still reads through it.
            OleDbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = query;
            cmd.CommandType = queryType;
            cmd.CommandTimeout = this._commandTimeout;

            this.AppendParameters(param, cmd);
            // The current transaction, if any, is assigned to the command before the reader is created.
            cmd.Transaction = this._transaction;
            OleDbDataReader result = cmd.ExecuteReader();
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// OleDbParameterを作成します。
        /// <param name="ParamName"></param>パラメータ名（sql文に記述した名前）</param>
        /// <param name="DbType"></param>dbのデータ型</param>
        /// <param name="Size"></param>パラメータ長さ</param>
        /// <param name="Value"></param>パラメータ値（入力パラメータ時のみ使用） </param>
        /// <returns></returns>
        public OleDbParameter MakeInParam(string ParamName, OleDbType DbType, int Size, object Value)
        {
            // Fixes the direction to Input; MakeParam is private, so this is the only public way
            // to build parameters in this class.
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
        }

        /// <summary>
        /// OleDbParameterを作成します。
        /// <param name="ParamName"></param>パラメータ名（sql文に記述した名前）</param>
        /// <param name="DbType"></param>dbのデータ型</param>
        /// <param name="Size"></param>パラメータ長さ</param>
        /// <param name="Direction"></param>パラメータ方向</param>
        /// <param name="Value"></param>パラメータ値（入力パラメータ時のみ使用） </param>
        /// <returns></returns>
        private OleDbParameter MakeParam(string ParamName, OleDbType DbType, int Size, ParameterDirection Direction, object Value)
        {
            OleDbParameter param;
            // Size applies only when positive: for example, Size 50 gives a parameter of length
            // 50, while 0 uses the name-and-type constructor and leaves the size unset.
            if (Size > 0)
                param = new OleDbParameter(ParamName, DbType, Size);
            else
                param = new OleDbParameter(ParamName, DbType);
            param.Direction = Direction;
            // Value is skipped only for an output parameter whose value is null; every other case,
            // including an input with a null value, assigns it.
            if (!(Direction == ParameterDirection.Output && Value == null))
                param.Value = Value;
            return param;
        }

        /// <summary>
        /// トランザクションを開始します。
        /// </summary>
        /// <returns>開始したトランザクション</returns>
        public OleDbTransaction BeginTransaction()
        {
            // Only one transaction is held at a time: a second call while one is stored returns
            // the existing one instead of starting another.
            if (this._transaction == null)
                this._transaction = this.Connection.BeginTransaction();

            return this._transaction;
        }
        /// <summary>
        /// Both RollBackTransaction and CommitTransaction require BeginTransaction to have been
        /// called first; both clear the stored transaction, so later commands run without it and a
        /// new transaction can be started.
        /// </summary>
        public void RollBackTransaction()
        {
            this._transaction.Rollback();
            this._transaction.Dispose();
            // Clearing the field makes later commands close the connection after running again.
            this._transaction = null;
        }

        public void CommitTransaction()
        {
            this._transaction.Commit();
            this._transaction.Dispose();
            this._transaction = null;
        }

        /// <summary>
        /// Commandにパラメータを追加します
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="cmd">コマンド</param>
        private void AppendParameters(OleDbParameter[] param, OleDbCommand cmd)
        {
            try
            {
                // A null array adds nothing, so callers pass null for commands without parameters.
                if (param != null)
                {
                    foreach (OleDbParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while adding, such as a parameter that already belongs to another
                // command's collection or a null element, is rethrown with PARAMS_FAILED.
                throw new Exception(PARAMS_FAILED, e);
            }
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            // A stored transaction is disposed here without a commit or rollback being called
            // first.
            if (this._transaction != null)
                this._transaction.Dispose();
            if (this._connection != null)
            {
                // Connection が Open 状態ならば Close とする
                if(this._connection.State == ConnectionState.Open)
                    this._connection.Close();
                // Closing only when open and then disposing lets Dispose handle both an open
                // connection and one an earlier command already closed.
                this._connection.Dispose();
            }
        }
        #endregion
    }
}
